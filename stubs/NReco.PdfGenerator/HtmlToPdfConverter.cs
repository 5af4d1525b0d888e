// STAND-IN for NReco.PdfGenerator's HtmlToPdfConverter, which no package registry serves here
// (and no served package renders HTML). Only what the report window calls: Size, PageSize.A4 and
// GeneratePdf. It does not render the page: it writes, with PDFsharp, a PDF of the page's text.
// Tags are dropped (head, style and script with their content), block ends and <br> break the
// line, table cells are set apart by spaces, entities are decoded; the lines are wrapped to the
// page width and run on over as many pages as they need. The font is the Segoe WP face that the
// PDFsharp package ships, so no system font is needed on any platform.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.WPFonts;

namespace NReco.PdfGenerator
{
    public enum PageSize { A4 }

    public class HtmlToPdfConverter
    {
        private const double Margin = 40;
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        static HtmlToPdfConverter()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new PackageFontResolver();
        }

        public PageSize Size { get; set; }

        public byte[] GeneratePdf(string htmlContent)
        {
            PdfDocument document = new PdfDocument();
            XFont font = new XFont("Segoe WP", 10);
            double lineHeight = font.GetHeight();
            XGraphics gfx = null;
            double y = 0, width = 0, bottom = 0;
            foreach (string line in TextOf(htmlContent).Split('\n'))
            {
                string text = line.Trim();
                while (text.Length > 0)
                {
                    if (gfx == null || y + lineHeight > bottom)
                    {
                        if (gfx != null)
                            gfx.Dispose();
                        PdfPage page = document.AddPage();
                        page.Size = (PdfSharp.PageSize)Enum.Parse(typeof(PdfSharp.PageSize), Size.ToString());
                        gfx = XGraphics.FromPdfPage(page);
                        width = page.Width.Point - 2 * Margin;
                        bottom = page.Height.Point - Margin;
                        y = Margin;
                    }
                    int n = Fit(gfx, font, text, width);
                    gfx.DrawString(text.Substring(0, n), font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    y += lineHeight;
                    text = text.Substring(n).TrimStart();
                }
            }
            if (gfx != null)
                gfx.Dispose();
            if (document.PageCount == 0)
                document.AddPage();
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        // The text of the page, one line of output per line of text.
        private static string TextOf(string html)
        {
            string s = Regex.Replace(html ?? "", @"<!--.*?-->|<(head|style|script)\b.*?</\1\s*>", "", Options);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\b[^>]*>|</?(p|div|tr|table|h[1-6]|li|ul|ol|hr|center)\b[^>]*>", "\n", Options);
            s = Regex.Replace(s, @"</t[dh]\s*>", "   ", Options);
            s = Regex.Replace(s, "<[^>]*>", "");
            return WebUtility.HtmlDecode(s).Replace('\u00A0', ' ');
        }

        // How many characters of text fit on one line: up to the last space that fits; a word
        // longer than the line is drawn whole.
        private static int Fit(XGraphics gfx, XFont font, string text, double width)
        {
            if (gfx.MeasureString(text, font).Width <= width)
                return text.Length;
            int end = text.LastIndexOf(' ');
            while (end > 0 && gfx.MeasureString(text.Substring(0, end), font).Width > width)
                end = text.LastIndexOf(' ', end - 1);
            if (end <= 0)
                end = text.IndexOf(' ');
            return end > 0 ? end : text.Length;
        }

        private class PackageFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("SegoeWP");
            }

            public byte[] GetFont(string faceName)
            {
                return FontDataHelper.SegoeWP;
            }
        }
    }
}

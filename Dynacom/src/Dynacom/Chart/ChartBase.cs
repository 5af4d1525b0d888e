/*
 * Renders this control to a bitmap and exports it three ways: as an image on a square WPF fixed
 * page, drawn onto a new PdfSharp page, or written as a timestamped PNG in a folder. Each export
 * calls renderBitmap afresh, which runs a layout pass first, so the image shows the control's
 * current state. PNG write failures are shown in a message box rather than thrown.
 */
using System;
using System.IO;
using System.Printing;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Documents;

using PdfSharp.Pdf;
using PdfSharp.Drawing;

using System.Windows.Documents.Serialization;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Drawing.Printing;


namespace Dynacom.Chart
{
    public class ChartBase : UserControl
    {
        #region constractors
        public ChartBase()
        {

        }
        #endregion constractors

        public PageContent createChartFixedPageContent()
        {
            FixedPage fixedPage = new FixedPage();
            PageContent pageContent = new PageContent();
            Image img = new Image();

            fixedPage.Width = 816.0;
            fixedPage.Height = 816.0;

            // A 25-unit margin on each side plus the 766-unit image fills the page exactly: 25 +
            // 766 + 25 = 816, and Stretch.Fill scales the rendered bitmap to that square.
            img.Margin = new Thickness(25);

            img.Source = renderBitmap();
            img.Stretch = Stretch.Fill;
            img.Height = 766;
            img.Width = 766;

            fixedPage.Children.Add(img);
            ((System.Windows.Markup.IAddChild)pageContent).AddChild(fixedPage);

            return pageContent;
        }

        /// <summary>
        /// The page is appended to pdfDocument before anything is drawn, so it stays in the
        /// document even when no image is drawn on it.
        /// </summary>
        public PdfPage createPDFPage(PdfDocument pdfDocument)
        {
            PdfPage pdfPage = pdfDocument.AddPage();

            using (MemoryStream outStream = new MemoryStream())
            {
               
                BmpBitmapEncoder encoder = new BmpBitmapEncoder();

                RenderTargetBitmap bmp = renderBitmap();
                if (bmp != null)
                {
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(outStream);
                    // Rewind so XImage reads the encoded BMP from its start.
                    outStream.Position = 0;


                    XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
                    Image chart = new Image();
                    XImage xImage = XImage.FromStream(outStream);

                    int delta = 12;

                    // Draws a square of side width - 2 * delta, delta points from the left and
                    // (height - width) / 2 from the top; a 600 by 800 page gives side 576 placed
                    // at (12, 100).
                    gfx.DrawImage(xImage, delta,
                        ((double)pdfPage.Height - (double)pdfPage.Width) / 2, (double)pdfPage.Width - 2 * delta, (double)pdfPage.Width - 2 * delta);

                }
            }
            return pdfPage;
        }

        private RenderTargetBitmap renderBitmap()
        {
            UpdateLayout();
            // 1160 pixels at 192 DPI is 580 device-independent units, so a 580 by 580 area from
            // the control's top-left is captured at double pixel density.
            RenderTargetBitmap bmp = new RenderTargetBitmap(1160, 1160, 192, 192, PixelFormats.Default);
            bmp.Render(this);

            return bmp;
        }

        #region save charts
        public void SaveChartToFile(string folderPath, ChartCategory chartCategory)
        {
            // If the folder does not exist, nothing is written and no message is shown.
            if (Directory.Exists(folderPath))
            {
                string fileName = folderPath + "\\" + getChartFileName(chartCategory);
                saveChart(fileName);


            }
        }

        /// <summary>
        /// The MMdyyyy_HHmmss format gives a two-digit month, an unpadded day, a four-digit year
        /// and 24-hour time. Categories not listed use the daily-average prefix. Two saves of one
        /// category within the same second get the same name.
        /// </summary>
        private string getChartFileName(ChartCategory chartCategory)
        {
            switch (chartCategory)
            {
                case ChartCategory.DAILY_AVERAGE:
                    return "AVERAGE_DAILY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                   
                case ChartCategory.DAILY_MIN:
                    return "MINIMUM_DAILY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                    
                case ChartCategory.DAILY_MAX:
                    return "MAXIMUM_DAILY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                    
                case ChartCategory.WEEKLY_AVERAGE:
                    return "AVERAGE_WEEKLY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                    
                case ChartCategory.MONTHLY_AVERAGE:
                    return "AVERAGE_MONTHLY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                    
                default:
                    return "AVERAGE_DAILY" + "_" + DateTime.Now.ToString("MMdyyyy_HHmmss") + ".png";
                    

            }
        }

        private bool saveChart(string filePath)
        {
            try
            {
                // FileMode.Create overwrites a file with the same name.
                using (var fileStream = new FileStream(filePath, FileMode.Create))
                {
                    
                    PngBitmapEncoder encoder = new PngBitmapEncoder();

                    RenderTargetBitmap bmp = renderBitmap();
                    if (bmp != null)
                    {
                        encoder.Frames.Add(BitmapFrame.Create(bmp));
                        encoder.Save(fileStream);
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a bad path or denied access, is reported to the user and
                // returned as false.
                MessageBox.Show("Error saving charts", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

        }
        #endregion save charts 
    }


}

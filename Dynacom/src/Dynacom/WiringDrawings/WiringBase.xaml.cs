/*
 * Lets wiring-drawing controls render themselves to bitmaps and save a PNG. renderToBMP swaps the
 * application-wide resources for a black-on-white print set. It then renders at the control's
 * actual size at 96 DPI and puts the earlier resources back. When _hasPanel is set, it also swaps
 * two local panel brushes for grey and silver. savePNG instead renders a fixed square without the
 * print colours and writes it, reporting failures in a message box. Every setColorsToPrint call
 * must be followed by restoreColors, since only _current_rd holds the dictionary it replaced.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using System.Windows.Media.Animation;

namespace Dynacom.WiringDrawings
{
    public class WiringBase : UserControl
    {
        /// <summary>
        /// Application resources set aside by setColorsToPrint and put back by restoreColors; each
        /// print call overwrites it.
        /// </summary>
        private ResourceDictionary _current_rd;

        /// <summary>
        /// When true, renderToBMP also recolours this control's brushPanel and brushDisplay
        /// resources for the capture.
        /// </summary>
        internal bool _hasPanel = false;

        #region Render

        public RenderTargetBitmap renderToBMP()
        {
            RenderTargetBitmap renderTarget;
            if (!_hasPanel)
            {
                setColorsToPrint();
                // Forces layout so the print colours apply and ActualWidth and ActualHeight are
                // current; the int casts truncate, so a width of 300.7 renders 300 pixels.
                UpdateLayout();
                renderTarget = new RenderTargetBitmap(
                    (int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Default);
                renderTarget.Render(this);
                restoreColors();

                return renderTarget;
            }
            else
            {
                // Keeps the control's own brushes so the recolouring for print can be undone after
                // the capture.
                Brush b1 = (Brush)Resources["brushPanel"];
                Brush b2 = (Brush)Resources["brushDisplay"];
                setColorsToPrint();
                Resources["brushPanel"] = new SolidColorBrush(Colors.Gray);
                Resources["brushDisplay"] = new SolidColorBrush(Colors.Silver);
                UpdateLayout();
                renderTarget = new RenderTargetBitmap(
                    (int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Default);
                renderTarget.Render(this);
                restoreColors();
                Resources["brushPanel"] = b1;
                Resources["brushDisplay"] = b2;
                return renderTarget;
            }
        }
        private void setColorsToPrint()
        {
            ResourceDictionary __rd1 = new ResourceDictionary();
            ResourceDictionary __rd2 = new ResourceDictionary();

            Background = new SolidColorBrush(Colors.White);
            _current_rd = Application.Current.Resources;

            __rd1["WiringTitleColor"] = Colors.Black;
            __rd1["WiringLabelColor"] = Colors.Black; 
            __rd1["WiringColor"] = Colors.Black;
            __rd1["WiringShadowColor"] = Colors.White; 

            // The first existing merged dictionary comes first and the black overrides follow; in
            // WPF later merged dictionaries win, so the two skin files added after __rd1 take
            // precedence for any key they also define.
            __rd2.MergedDictionaries.Add(Application.Current.Resources.MergedDictionaries[0]);
            __rd2.MergedDictionaries.Add(__rd1);
            __rd2.MergedDictionaries.Add(Application.LoadComponent(new Uri("./Skins/Resources/ActiveBrushResource.xaml", UriKind.Relative)) as ResourceDictionary);
            __rd2.MergedDictionaries.Add(Application.LoadComponent(new Uri("./Skins/Resources/ActiveStyleResource.xaml", UriKind.Relative)) as ResourceDictionary);

            // Replaces resources for the whole application, so every element resolving dynamic
            // resources switches to the print colours until restoreColors runs.
            Application.Current.Resources = __rd2;
        }
        private void restoreColors()
        {
            Background = new SolidColorBrush(Colors.Transparent);
            // Clears the temporary print dictionary before the saved one is reattached.
            Application.Current.Resources.Clear();
            Application.Current.Resources = _current_rd;
        }
        private RenderTargetBitmap renderSimpleBMP()
        {
            UpdateLayout();
            RenderTargetBitmap renderTarget = new RenderTargetBitmap(
                 1160, 1160, 192, 192, PixelFormats.Default);
            renderTarget.Render(this);

            return renderTarget;
        }
        public bool savePNG(string filePath)
        {
            try
            {
                // The folder of a default path (WiringPaths) does not exist before the first save.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                // FileMode.Create truncates an existing file at the path before the new image is
                // written.
                using (FileStream ms = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                {
                    PngBitmapEncoder enc = new PngBitmapEncoder();
                    RenderTargetBitmap bitmapSource = renderSimpleBMP();

                    if (bitmapSource != null)
                    {
                        enc.Frames.Add(BitmapFrame.Create(bitmapSource));

                        enc.Save(ms);

                        return true;
                    }
                }
                // Reached only when no bitmap was produced, so nothing was encoded into the file.
                return false;

            }
            catch (Exception)
            {
                // Any failure in creating the folder, opening the file, rendering or encoding ends
                // here; the user sees a dialog and the caller gets false.
                MessageBox.Show("Error saving file: " + filePath, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

        }

        #endregion

    }
}

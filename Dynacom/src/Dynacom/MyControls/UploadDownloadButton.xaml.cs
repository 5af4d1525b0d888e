/*
 * Button control with a text label and a panel of animated dots. Each property setter stores its
 * value in a backing field and pushes it straight to the XAML elements. Clicks are passed on
 * through myClick only while isEnabled is true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.MyControls
{
    public partial class UploadDownloadButton : UserControl
    {
        public delegate void UploadDownloadButtonEvent(object sender, RoutedEventArgs e);
        public event UploadDownloadButtonEvent myClick;

        private string _mycontent = string.Empty;
        private bool _isEnabled = true;
        private bool _animation = false;

        public UploadDownloadButton()
        {
            InitializeComponent();
            // These run after InitializeComponent because they write to the named elements it
            // creates. They apply the field defaults: enabled, empty text and no dots.
            setEnable();
            setContent();
            setAnimation();
        }

        public bool isEnabled
        {
            get { return _isEnabled; }

            set
            {
                _isEnabled = value;
                setEnable();
            }
        }

        public string myContent
        {
            get { return _mycontent; }

            set
            {
                _mycontent = value;
                setContent();
            }
        }

        public bool animation
        {
            get { return _animation; }

            set
            {
                _animation = value;
                setAnimation();
            }
        }

        private void setContent()
        {
            labelText.Content = _mycontent;
        }

        private void setEnable()
        {
            if (_isEnabled == true)
            {
                myUploadDownloadButton.IsEnabled = true;
            }
            else
            {
                myUploadDownloadButton.IsEnabled = false;
            }
        }

        private void setAnimation()
        {
            if (_animation == true)
            {
                stackPanelAnimatedDots.Visibility = Visibility.Visible;
                // The 32 width gives the dots room to show beside the label.
                stackPanelAnimatedDots.Width = 32;
            }
            else
            {
                // Hidden alone would still reserve the panel's space in layout. Width 0 removes
                // that space as well.
                stackPanelAnimatedDots.Visibility = Visibility.Hidden;
                stackPanelAnimatedDots.Width = 0;
            }
        }

        /// <summary>
        /// Passes on the inner button as sender. Nothing happens if isEnabled is false or no
        /// handler is attached.
        /// </summary>
        private void myUploadDownloadButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isEnabled == true)
            {
                if (myClick != null)
                {
                    myClick(sender, e);
                }
            }
        }
    }
}

using System.Windows;

namespace Dynacom
{
    /// <summary>
    /// Asks before a full upload or download. The caller sets the texts of Header and Action and
    /// the caption of PerformUpDown, shows the window, then reads Answer.
    /// </summary>
    public partial class UploadDownloadWarningMessage : Window
    {
        /// <summary>
        /// 1 when the user chose the upload or download, 0 for No or a closed window.
        /// </summary>
        public int Answer { get; private set; }

        public UploadDownloadWarningMessage()
        {
            InitializeComponent();
        }

        private void PerformUpDown_Click(object sender, RoutedEventArgs e)
        {
            Answer = 1;
            Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            Answer = 0;
            Close();
        }
    }
}

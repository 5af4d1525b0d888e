using System.Windows;

namespace Dynacom
{
    /// <summary>
    /// Shown on the first connection when the open configuration may not match the flow computer.
    /// The caller sets the text of Message, shows the window, then reads Answer.
    /// </summary>
    public partial class FullDownload : Window
    {
        /// <summary>
        /// 0 disconnects, 1 keeps the connection and the PC configuration as they are (also when the
        /// window is closed), 2 uploads the flow computer configuration into the PC.
        /// </summary>
        public int Answer { get; private set; }

        public FullDownload()
        {
            InitializeComponent();
            Answer = 1;
        }

        private void Disconnect_Click(object sender, RoutedEventArgs e)
        {
            Answer = 0;
            Close();
        }

        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            Answer = 1;
            Close();
        }

        private void FullUpload_Click(object sender, RoutedEventArgs e)
        {
            Answer = 2;
            Close();
        }
    }
}

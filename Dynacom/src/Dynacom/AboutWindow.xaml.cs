/*
 * Dialog that shows the flow computer name and firmware version from the AppConfig passed in, plus
 * this application's version, and closes when Escape is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : System.Windows.Window
    {
        private AppConfig _appConf;

        public AboutWindow(AppConfig appConf)
        {
            _appConf = appConf;
            InitializeComponent();
            // Hooked on the window itself, so Escape closes the dialog from whichever child has
            // focus, unless a child marks the key handled.
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Esc_KeyDown);
        }

        private void Esc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
                this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBlockFCApplication.Text = _appConf.flowComputerName;
            textBlockFCVersion.Text = _appConf.firmwareVersion;
            textBlockVersion.Text = Information.getVersion();
        }
    }
}

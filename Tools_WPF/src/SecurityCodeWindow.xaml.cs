using System.Windows;
using System.Windows.Input;
using Tools_WPF.Properties;

namespace Tools_WPF
{
    /// <summary>
    /// Interaction logic for SecurityCodeWindow.xaml
    /// </summary>
    public partial class SecurityCodeWindow : Window
    {
        private int masterCode = 0;
        private int downloaderCode = 0;

        /// <summary>
        /// Return true si c'est OK.
        /// </summary>
        public bool IsSecurityOK { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="master">EAdressCode avec un verile à 0
        /// (Aller dans le onglet "Erase Flash" email du 09.02.2012)</param>
        /// <param name="downloader">EAdressCode avec un verile à 1
        /// (le password manager contient les valeurs en INT)</param>
        public SecurityCodeWindow(int master, int downloader)
        {
            InitializeComponent();
            masterCode = master;
            downloaderCode = downloader;
            // Focus is set in the constructor so the user can type the code straight away.
            this.passwordBoxSecurityCode.Focus();
        }

        /// <summary>
        /// Vérifie les codes master et downder.
        /// </summary>
        /// <param name="master">EAdressCode avec un verile à 0
        /// (Aller dans le onglet "Erase Flash" email du 09.02.2012)</param>
        /// <param name="downloader">EAdressCode avec un verile à 1
        /// (le password manager contient les valeurs en INT)</param>
        /// <returns>true si OK</returns>
        private bool checkCodes(int master, int downloader)
        {
            int value = 0;

            // Vérifie que l'on peut convertir ma valeur en INT.
            if (int.TryParse(this.passwordBoxSecurityCode.Password, out value))
            {
                // Le code correspond à MASTER ou DOWNLOADER.
                if (value == downloader || value == master)
                    this.IsSecurityOK = true;
                else
                    this.IsSecurityOK = false;
            }
            else
            {
                // Empty or non-numeric input, or input outside the int range, fails TryParse and
                // is always rejected.
                this.IsSecurityOK = false;
            }
            // The result is also stored in IsSecurityOK, which the caller reads after the window
            // closes. Closing the window without OK leaves it false.
            return this.IsSecurityOK;
        }

        /// <summary>
        /// Execute le check des codes.
        /// </summary>
        private void buttonSecurityCode_Click(object sender, RoutedEventArgs e)
        {
            // Check les codes.
            checkCodesEvent();
        }

        /// <summary>
        /// Execute le check des codes.
        /// </summary>
        private void checkCodesEvent()
        {
            // Check les codes.
            if (checkCodes(this.masterCode, this.downloaderCode))
                this.Close();
            else
            {
                MessageBox.Show(Properties.Resources.TOOLS_WPF_WRONG_SECURITY_CODE, Properties.Resources.TOOLS_WPF_ERROR,
                    MessageBoxButton.OK, MessageBoxImage.Hand);

                // After a wrong code the box is cleared and refocused, so the next try starts from
                // empty input.
                this.passwordBoxSecurityCode.Clear();
                this.passwordBoxSecurityCode.Focus();
            }
        }

        /// <summary>
        /// Execute le check des codes.
        /// </summary>
        private void passwordBoxSecurityCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return runs the same path as the OK button.
            if (e.Key == Key.Return)
                checkCodesEvent();
        }
    }
}

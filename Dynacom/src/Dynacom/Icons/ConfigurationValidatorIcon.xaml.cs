using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.Icons
{
    /// <summary>
    /// The icon on the configuration screen's validate button: a green tick when the minimum
    /// configuration is met, a red cross when it is not.
    /// </summary>
    public partial class ConfigurationValidatorIcon : UserControl
    {
        private bool _isValid = true;

        public ConfigurationValidatorIcon()
        {
            InitializeComponent();
        }

        public bool isValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                ellipseState.Fill = value ? Brushes.LimeGreen : Brushes.Red;
                pathValid.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                pathInvalid.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}

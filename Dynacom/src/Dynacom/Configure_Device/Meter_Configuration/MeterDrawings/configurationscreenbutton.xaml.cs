/*
 * Reusable label button for configuration screens; setting ButtonText puts the same string in both
 * the text block and its tooltip, so the label can also be read on hover.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class ConfigurationScreenButton : UserControl
    {
        private string _buttonText = string.Empty;

        public ConfigurationScreenButton()
        {
            InitializeComponent();
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set
            {
                _buttonText = value;
                textBlockExceptionTask.Text = _buttonText;
                textBlockExceptionTask.ToolTip = _buttonText;
            }
        }
    }
}

/*
 * Shows the enclosure temperature from AppConfig with two decimals and a unit suffix picked by the
 * configured measurement system; the text changes only when refresh is called.
 */
namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EnclosureTemperatureMeter.xaml
    /// </summary>
    public partial class EnclosureTemperatureMeter : UserControl
    {
        public EnclosureTemperatureMeter()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {
            // Any setting other than US customary falls to the Celsius branch. Both branches show
            // the same stored float unconverted, for example 23.456 becomes "23.46 [°C]".
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
            {
                textEnclosureTemperature.Text = appConfig.getFloat(RegisterNamesFC.ANALOG_TF_ENCLO).ToString("0.00") + " [°F]";
            }
            else
            {
                textEnclosureTemperature.Text = appConfig.getFloat(RegisterNamesFC.ANALOG_TF_ENCLO).ToString("0.00") + " [°C]";
            }
        }
    }
}

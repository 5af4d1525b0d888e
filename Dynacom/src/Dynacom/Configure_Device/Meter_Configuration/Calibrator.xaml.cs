using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// The calibration button drawn under a meter. The configuration screen shows it when live and
    /// opens the calibration menu from its MouseLeftButtonDown.
    /// </summary>
    public partial class Calibrator : UserControl
    {
        public Calibrator()
        {
            InitializeComponent();
        }
    }
}

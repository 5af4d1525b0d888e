using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Two impulse lines from the flange taps to the DP transmitter (connector 1).
    /// </summary>
    public partial class PipeConnector_8 : UserControl
    {
        public PipeConnector_8()
        {
            InitializeComponent();
        }
    }
}

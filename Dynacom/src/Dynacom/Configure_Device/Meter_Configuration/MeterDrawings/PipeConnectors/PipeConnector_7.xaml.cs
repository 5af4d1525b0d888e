using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Two impulse lines, wide apart, from the meter to the DP transmitter (connector 0).
    /// </summary>
    public partial class PipeConnector_7 : UserControl
    {
        public PipeConnector_7()
        {
            InitializeComponent();
        }
    }
}

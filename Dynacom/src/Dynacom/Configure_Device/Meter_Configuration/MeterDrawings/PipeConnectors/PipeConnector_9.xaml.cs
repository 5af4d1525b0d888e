using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// One probe stem with its manifold block under the DP transmitter (connector 2).
    /// </summary>
    public partial class PipeConnector_9 : UserControl
    {
        public PipeConnector_9()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The display contrast button of the diagnostic screen; the screen opens DisplayContrast from
    /// its MouseLeftButtonDown.
    /// </summary>
    public partial class DisplayContrastMeter : UserControl
    {
        public DisplayContrastMeter()
        {
            InitializeComponent();
        }
    }
}

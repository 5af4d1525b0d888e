using System;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Digital GE RHM80 mass meter drawing.
    /// </summary>
    public partial class DigitalGERHM80Meter : UserControl
    {
        public DigitalGERHM80Meter()
        {
            InitializeComponent();
            // Tag is the meter type number padded to two digits followed by the name, as in the
            // other meter drawings.
            this.Tag = Convert.ToUInt16(MainMeterType.GE_RHM80_MASS).ToString().PadLeft(2, '0') + "GE RHM80";
        }
    }
}

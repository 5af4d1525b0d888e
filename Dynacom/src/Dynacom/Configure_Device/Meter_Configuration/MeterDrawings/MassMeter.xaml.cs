using System;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Mass (Coriolis) meter drawing: the bent measuring tube under the pipe.
    /// </summary>
    public partial class MassMeter : UserControl
    {
        public MassMeter()
        {
            InitializeComponent();
            // Tag is the meter type number padded to two digits followed by the name, as in the
            // other meter drawings.
            this.Tag = Convert.ToUInt16(MainMeterType.MASS_METER).ToString().PadLeft(2, '0') + "Mass Meter";
        }
    }
}

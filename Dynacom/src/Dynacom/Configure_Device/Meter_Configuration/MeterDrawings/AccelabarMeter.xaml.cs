using System;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Accelabar drawing: an insertion probe with its venturi body in the pipe.
    /// </summary>
    public partial class AccelabarMeter : UserControl
    {
        public AccelabarMeter()
        {
            InitializeComponent();
            // Tag is the meter type number padded to two digits followed by the name, as in the
            // other meter drawings.
            this.Tag = Convert.ToUInt16(MainMeterType.ACCELABAR).ToString().PadLeft(2, '0') + "Accelabar";
        }
    }
}

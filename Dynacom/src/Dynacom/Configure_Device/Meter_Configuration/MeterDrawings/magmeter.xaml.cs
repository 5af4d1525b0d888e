/*
 * Drawing of a MAG meter whose Tag joins its type number, zero-padded to two digits, with its
 * display name.
 */
using System;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class MAGMeter : UserControl
    {
        public MAGMeter()
        {
            InitializeComponent();
            this.Tag = (Convert.ToUInt16(MainMeterType.MAG_METER).ToString()).PadLeft(2, '0') + "MAG Meter";
        }
    }
}

/*
 * WPF user control for the wedge meter drawing, which on construction stores a type label in its
 * Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for WedgeMeter.xaml
    /// </summary>
    public partial class WedgeMeter : UserControl
    {
        public WedgeMeter()
        {
            InitializeComponent();
            // The Tag is the WEDGE enum value zero-padded to at least two digits plus "Wedge", so
            // a value of 3 would give "03Wedge".
            this.Tag = Convert.ToUInt16(MainMeterType.WEDGE).ToString().PadLeft(2, '0') + "Wedge";
        }
    }
}

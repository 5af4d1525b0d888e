/*
 * Code-behind for the choke meter drawing. It loads the XAML and tags the control with a code
 * built from MainMeterType.CHOKE.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for ChokeMeter.xaml
    /// </summary>
    public partial class ChokeMeter : UserControl
    {
        public ChokeMeter()
        {
            InitializeComponent();

            // The tag is the CHOKE enum value as a decimal string, padded to at least two digits,
            // followed by "Choke". A value of 3 would give "03Choke".
            Tag = Convert.ToUInt16(MainMeterType.CHOKE).ToString().PadLeft(2, '0') + "Choke";
        }
    }
}

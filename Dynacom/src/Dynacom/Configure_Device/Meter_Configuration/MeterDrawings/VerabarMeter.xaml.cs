using System;

using System.Windows;
using System.Windows.Controls;

using Dynacom;
using Dynacom.BasicClasses;


namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for VerabarMeter.xaml
    /// </summary>
    public partial class VerabarMeter : UserControl
    {
        //----------------------------------------
        // Class variables
        //----------------------------------------
        private bool _animate = true;


        //----------------------------------------
        // VerabarMeter()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.VerabarMeter
        // Class: VerabarMeter
        // Description: Class constructor
        //----------------------------------------
        public VerabarMeter()
        {
            InitializeComponent();
            // The tag is the meter type number padded to two digits followed by the name, for
            // example a value of 7 gives "07Verabar". Other code reads this tag to show the help
            // button.
            this.Tag = Convert.ToUInt16(MainMeterType.VERABAR).ToString().PadLeft(2, '0') + "Verabar"; // needed in order to show the help button on the left side of the window
        }

        //----------------------------------------
        // Property: animate
        //----------------------------------------
        public bool animate
        {
            // Setting animate always calls ChangeAnimation, even when the value does not change.
            get { return _animate; }
            set
            {
                _animate = value;
                ChangeAnimation();
            }
        }

        //----------------------------------------
        // ChangeAnimation()
        // Class: VerabarMeter
        //----------------------------------------
        private void ChangeAnimation()
        {
        }
    } // end of VerabarMeter class
} // end of Dynacom.Configure_Device.Meter_Configuration.MeterDrawings namespace

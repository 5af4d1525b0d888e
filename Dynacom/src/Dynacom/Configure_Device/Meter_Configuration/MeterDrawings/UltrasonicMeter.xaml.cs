/*
 * A drawing control for an ultrasonic meter. Depending on the animate flag, it shows either an
 * animated wave path or a static wave canvas. The flag starts false, so a new control shows the
 * static waves. It tags itself with the two-digit meter type number followed by a name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for UltrasonicMeter.xaml
    /// </summary>
    public partial class UltrasonicMeter : System.Windows.Controls.UserControl
    {
        private bool _animate = false;
        public UltrasonicMeter()
        {
            InitializeComponent();
            Tag = Convert.ToUInt16(MainMeterType.ULTRASONIC).ToString().PadLeft(2,'0')+"Ultrasonic";
            // Applies the initial false state at construction, hiding the path before any setter
            // runs.
            ChangeAnimation();
        }

        public bool animate
        {
            set
            {
                _animate = value;
                ChangeAnimation();
            }
            get { return _animate; }
        }

        private void ChangeAnimation()
        {
            // Exactly one of the two is visible at a time; Hidden keeps the layout space of the
            // unseen element.
            if (_animate)
            {
                path.Visibility = Visibility.Visible;
                canvasStaticUltraWaves.Visibility = Visibility.Hidden;
            }
            else
            {
                path.Visibility = Visibility.Hidden;
                canvasStaticUltraWaves.Visibility = Visibility.Visible;
            }
        }
    }
}

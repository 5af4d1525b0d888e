/*
 * Code-behind for the vortex meter drawing: the constructor loads the XAML, tags the control with
 * its meter type and runs ChangeAnimation, which the animate setter also runs after storing each
 * new value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for VortexMeter.xaml
    /// </summary>
    public partial class VortexMeter : UserControl
    {
        private bool _animate;

        public bool animate
        {
            get { return _animate; }
            set
            {
                _animate = value;
                ChangeAnimation();
            }
        }

        public VortexMeter()
        {
            InitializeComponent();
            // The enum's numeric value is zero-padded to two digits and followed by the name, so a
            // value of 3 would give "03Vortex".
            this.Tag = Convert.ToUInt16(MainMeterType.VORTEX).ToString().PadLeft(2, '0') +  "Vortex";
            ChangeAnimation();
        }

        private void ChangeAnimation()
        {
        }
    }
}

/*
 * A drawing control for a turbine meter. It tags itself with a two-digit meter type number
 * followed by a name. Its setters show or hide the pipe connector and mirror the propellers to
 * match the flow direction.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for TurbineMeter.xaml
    /// </summary>
    public partial class TurbineMeter : UserControl
    {
        private bool _animate = true;
        private TurbineFlow _turbineFlow = TurbineFlow.RIGHT;

        public TurbineMeter()
        {
            InitializeComponent();
            // The type value is zero-padded to two digits; a value of 3 would give "03Turbine".
            Tag = Convert.ToUInt16(MainMeterType.TURBIN).ToString().PadLeft(2,'0') + "Turbine";
        }

        #region "public props"
        public bool animate
        {
            set { _animate = value; ChangeAnimation(); }
            get { return _animate; }
        }

        private void ChangeAnimation()
        {
        }

        public Visibility isPipeConnectorVisible
        {
            set { canvasPipeConnector.Visibility = value; }
        }

        public TurbineFlow TurbineFlowDirection
        {
            set{_turbineFlow=value;refreshDirection();}
        }

        private void refreshDirection()
        {
            // Any direction other than RIGHT mirrors the propellers horizontally with ScaleX set
            // to -1.
            if(_turbineFlow==TurbineFlow.RIGHT)
                transformPropelers.ScaleX=1;
            else
                transformPropelers.ScaleX = -1;
        }
        


        #endregion "public props"
    }
}

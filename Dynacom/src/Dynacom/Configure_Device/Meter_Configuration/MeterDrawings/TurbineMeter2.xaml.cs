/*
 * Drawing of a turbine meter that shows a live frequency and can mirror its propellers.
 * turbineType chooses both the tooltip and which frequency register refresh reads, with oil as the
 * default. TurbineFlowDirection sets which way the propellers are drawn. The Tag holds the
 * zero-padded meter type number followed by "Turbine".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings {
    /// <summary>
    /// Interaction logic for TurbineMeter2.xaml
    /// </summary>
    public partial class TurbineMeter2 : UserControl {
        Boolean _animate = true;
        TurbineType _turbineType;
        TurbineFlow _turbineFlow = TurbineFlow.RIGHT;
        public TurbineMeter2() {
            InitializeComponent();
            // PadLeft(2,'0') keeps the numeric prefix two digits wide, so a type value of 5 would
            // give "05Turbine".
            this.Tag = System.Convert.ToUInt16(MainMeterType.TURBIN).ToString().PadLeft(2,'0')+"Turbine";

            // This assigns the field directly, so no tooltip is set until the turbineType setter
            // is used.
            _turbineType = TurbineType.OIL;
        }

        public Boolean animate {
            get { return _animate; }
            set { 
                _animate = value;
                ChangeAnimation();
            }
        }
        public TurbineType turbineType {
            set { 
                _turbineType = value;
                if (_turbineType == TurbineType.OIL) {
                    this.ToolTip = "Oil Frequency";
                }
                else {
                    this.ToolTip = "Water Frequency";
                }

            }
        }

        private void ChangeAnimation() {
        }
        public Visibility isPipeConnectorVisible {
            set {
                canvasPipeConnector.Visibility = value;
            }
        }

        public TurbineFlow TurbineFlowDirection {
            set { _turbineFlow = value;
                refreshDirection();
            }
        }
        /// <summary>
        /// refresh frequency on turbine
        /// </summary>
        /// <param name="appConfig"></param>
        public void refresh(AppConfig appConfig) {
            // Any type other than OIL reads the M4 register, matching the setter's water tooltip.
            if (_turbineType == TurbineType.OIL) {
                textBlockFrequency.Text = appConfig.getString(RegisterNamesFC.CURR_M3_FREQUNCY);
            }
            else {
                textBlockFrequency.Text = appConfig.getString(RegisterNamesFC.CURR_M4_FREQUENCY);
            }
        }
        /// <summary>
        /// change direction of rotation, depending on Flow direction
        /// </summary>
        void refreshDirection() {
            
            // A ScaleX of -1 mirrors the propeller drawing horizontally; any direction other than
            // RIGHT is drawn mirrored.
            if (_turbineFlow == TurbineFlow.RIGHT) {
                transformPropelers.ScaleX = 1;
            }
            else {
                transformPropelers.ScaleX = -1;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Usercontrol to display the main meter upper beam frequency
    /// This one is shown in diagnostic, configure and live screens
    /// </summary>
    public partial class MainMeterFrequency : UserControl
    {
        #region Variable declaration
        /// <summary>
        /// Defaults to connector 3 so the constructor always loads a connector before any value is
        /// assigned.
        /// </summary>
        private MainMeter.PipeConnector _pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_3;
        private AppConfig _appConfig;
        #endregion

        #region Contructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MainMeterFrequency()
        {
            InitializeComponent();
            setPipeConnector();
        }
        #endregion

        #region Properties
        /// <summary>
        /// This property determines which gasket will be load in the main meter
        /// </summary>
        public MainMeter.PipeConnector pipeConnector
        {
            get
            {
                return _pipeConnector;
            }
            set
            {
                _pipeConnector = value;
                setPipeConnector();
            }
        }
        #endregion

        #region Metrhods
        /// <summary>
        /// Set pipe connector, only active for pipe_connector 3 and 4 nothing for other cases
        /// </summary>
        private void setPipeConnector()
        {
            // Other connector values leave whatever child is already in the grid, so switching to
            // them keeps the previous connector on screen.
            switch (_pipeConnector)
            {
                case MainMeter.PipeConnector.PIPECONNECTOR_3:
                    gridPipeConnector.Children.Clear();
                    PipeConnector_5 pipeConnector5 = new PipeConnector_5();
                    gridPipeConnector.Children.Add(pipeConnector5);
                    break;
                case MainMeter.PipeConnector.PIPECONNECTOR_4:
                    gridPipeConnector.Children.Clear();
                    PipeConnector_6 pipeConnector6 = new PipeConnector_6();
                    gridPipeConnector.Children.Add(pipeConnector6);
                    break;
            }
        }
        /// <summary>
        /// Method to set Variable Type Text
        /// </summary>
        /// <param name="name"></param>
        public void setVariableType(string name)
        {
            this.textBlockVariableType.Text = name;
        }


        /// <summary>
        /// Refresh view of this component on the screen.
        /// </summary>
        /// <param name="appConf"></param>
        public void refresh(AppConfig appConf)
        {
            _appConfig = appConf;
            // Other flow computer types leave the previous tag, value and unit text untouched.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    refreshFlowComputer();
                    break;
                default:
                    break;
            }
        }

        public void refreshFlowComputer()
        {
            textBlockTag.Text = "";

            String v;

            // Hz displayed on the meter is shown as an integer
            v = _appConfig.getString(RegisterNamesFC.CURRENT_DP);
            // float.Parse uses the current culture and throws on an empty, null or non-numeric
            // string.
            float f = float.Parse(v);
            Int32 iAsInt = (Int32)Math.Floor(f);
            this.textBlockValue.Text = iAsInt.ToString();
            this.textBlockUnit.Text = "[Hz]";
        }

        #endregion
    }
}

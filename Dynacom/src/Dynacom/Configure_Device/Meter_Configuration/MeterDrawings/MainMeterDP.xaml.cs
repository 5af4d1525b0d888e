/*
 * A WPF user control draws one differential-pressure meter: a dial needle, live value, tag, input
 * assignment, units, a pipe connector graphic and a flashing alarm ellipse. The owner sets
 * pipeConnector and meterType, then calls refresh with an AppConfig. refresh picks a path by flow
 * computer type: the path reads the register that assigns DP to an input, fills the text blocks
 * from that input's registers and moves the needle through refreshAnalogValue. checkAlarm runs
 * last on the alarm flag that path left behind. _min and _max persist between refreshes so the
 * range tooltips can show them on mouse-over.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for MainMeterDP.xaml
    /// </summary>
    public partial class MainMeterDP : UserControl
    {

        /// <summary>
        /// Backing field for pipeConnector; until it is set, it holds the enum's default value,
        /// which the constructor applies to the grid.
        /// </summary>
        private MainMeter.PipeConnector _pipeConnector;
        /// <summary>
        /// The configuration from the latest refresh; every register read goes through it, so
        /// refresh must run before any method that reads registers.
        /// </summary>
        private AppConfig _appConfig;
        private Alarms _alarms;
        /// <summary>
        /// Set by the refresh path for the assigned input and read afterwards by checkAlarm, so the
        /// path must run before the alarm check.
        /// </summary>
        private bool _isAlarmActive;
        /// <summary>
        /// Range of the last input shown on the dial, kept so the Min/Max tooltips can be built
        /// later on mouse-over.
        /// </summary>
        private double _min, _max;
        /// <summary>
        /// Chooses between the M1 and M2 register sets, but only on the EPLUS_TS path.
        /// </summary>
        private MeterTypeDP _meterType;

        public MainMeterDP()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs gridPipeConnector, which only exists
            // once the XAML is loaded.
            setPipeConnector();
        }

        public MainMeter.PipeConnector pipeConnector
        {
            get { return _pipeConnector; }
            // The setter redraws right away, so assigning a value swaps the connector graphic with
            // no refresh call.
            set { _pipeConnector = value; setPipeConnector(); }
        }

        public MeterTypeDP meterType
        {
            get { return _meterType; }
            set { _meterType = value; }
        }

        /// <summary>
        /// Replaces the grid's content with a new connector control for the chosen member. Each
        /// drawing case clears the grid first, so the grid holds at most one connector.
        /// PIPECONNECTOR_3 and PIPECONNECTOR_4 leave whatever the grid already holds, and NONE
        /// empties it.
        /// </summary>
        void setPipeConnector()
        {
            switch (_pipeConnector)
            {
                case MainMeter.PipeConnector.PIPECONNECTOR_0:
                    gridPipeConnector.Children.Clear();
                    PipeConnectors.PipeConnector_7 pQ = new PipeConnectors.PipeConnector_7();
                    gridPipeConnector.Children.Add(pQ);
                    break;
                case MainMeter.PipeConnector.PIPECONNECTOR_1:
                    gridPipeConnector.Children.Clear();
                    PipeConnectors.PipeConnector_8 pT = new PipeConnectors.PipeConnector_8();
                    gridPipeConnector.Children.Add(pT);
                    break;
                case MainMeter.PipeConnector.PIPECONNECTOR_2:
                    gridPipeConnector.Children.Clear();
                    PipeConnectors.PipeConnector_9 pW = new PipeConnectors.PipeConnector_9();
                    gridPipeConnector.Children.Add(pW);
                    break;
                case MainMeter.PipeConnector.PIPECONNECTOR_3:
                case MainMeter.PipeConnector.PIPECONNECTOR_4:
                    break;
                case MainMeter.PipeConnector.PIPECONNECTOR_NONE:
                    gridPipeConnector.Children.Clear();
                    break;
            }
        }

        /// <summary>
        /// Text shown as the variable-type label; refresh does not change it.
        /// </summary>
        public void setVariableType(string name) { textBlockVariableType.Text = name; }

        /// <summary>
        /// Entry point for each update cycle. A new Alarms object is built from the passed
        /// configuration each time, so the alarm states match that configuration.
        /// </summary>
        public void refresh(AppConfig appConf)
        {
            _appConfig = appConf;
            _alarms = new Alarms(_appConfig);

            // Display only the relative parameters
            // Flow computer is configured in auto refresh mode, we have to update only that parameters that
            // are displayed in Main Meter
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                    refreshEChart();
                    break;
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    refreshFlowComputer();
                    break;
                case FlowComputer.EPLUS_TS:
                    refreshEPlusTS();
                    break;
            }
            // Runs after the switch because it relies on _isAlarmActive, which the chosen refresh
            // path sets; it also runs for flow computer types the switch does not list.
            checkAlarm();
        }

        /// <summary>
        /// ECHART always treats DP as the multivariable input, so no assignment register is read;
        /// setUnit is passed the MULTIVAR value to show the DP unit in the second-value field.
        /// </summary>
        public void refreshEChart()
        {
            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_DP);
            textBlockMeterAssign.Text = "Multivariable";
            textBlockTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);

            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));

            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
            setUnit((int)Assigned.MULTIVAR);
        }

        /// <summary>
        /// EPLUS_TS has two DP meters: meterType picks which assignment register and which
        /// current-DP element are read. Units here are set directly after the switch instead of
        /// through setUnit.
        /// </summary>
        public void refreshEPlusTS()
        {
            string textBlockTemp = string.Empty;
            ushort assign = 0;

            if (_meterType == MeterTypeDP.METER1)
            {
                assign = _appConfig.getUInt16(RegisterNamesFC.M1_DP_ASSIGN);
                // The live value comes from the modbus table element, not from getString, and is
                // shown with at most four decimals, e.g. 12.345678 becomes "12.3457" and 5 becomes
                // "5".
                TextBlockLiveValue.Text = string.Format("{0:0.####}", Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_M1_DP.ToString()).valueLive));
            }
            else
            {
                assign = _appConfig.getUInt16(RegisterNamesFC.M2_DP_ASSIGN);
                TextBlockLiveValue.Text = string.Format("{0:0.####}", Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_M2_DP.ToString()).valueLive));
            }

            // The literal cases select analog inputs 1 to 3 and 10 the multivariable input; any
            // other value shows the "None" placeholders and leaves the needle where it was.
            switch (assign)
            {
                case 1:
                    textBlockMeterAssign.Text = "Analog 1";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);

                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    break;
                case 2:
                    textBlockMeterAssign.Text = "Analog 2";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN2_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_MA);

                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_2);
                    break;
                case 3:
                    textBlockMeterAssign.Text = "Analog 3";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN3_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_MA);

                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_3);
                    break;
                case 10:
                    textBlockMeterAssign.Text = "Multivariable";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                    break;
                default:
                    textBlockTemp = "Meter TAG";
                    textBlockMeterAssign.Text = "None";
                    TextBlockLiveValue.Text = "0.00";
                    triangleLive.ToolTip = "Live: 0.00";
                    secondValue(false);
                    break;
            }

            textBlockTag.Text = textBlockTemp;
            secondValue(true);
            // For the multivariable assignment the second-value field shows the DP unit instead of
            // a milliamp reading; for other assignments the units are fixed at mA and H2O whatever
            // the measurement system.
            if (assign == (int)Assigned.MULTIVAR)
            {
                TextBlockValue4_20.Text = "[H2O]";
                textBlockMainUnit.Text = "";
                textBlockUnit.Text = "";
                TextBlockValue4_20.ToolTip = "DP unit";
            }
            else
            {
                textBlockUnit.Text = "[mA]";
                textBlockMainUnit.Text = "[H2O]";
            }
        }

        /// <summary>
        /// The ECHART_PLUS, ELITE, ELITE_EXP and FLOW_PRO types share one path, which differs by
        /// device inside setTag and setUnit.
        /// </summary>
        public void refreshFlowComputer()
        {
            setTag();
        }

        /// <summary>
        /// Maps value onto a 300-degree dial sweep from 30 to 330 degrees and clamps values outside
        /// the range. Example: low 0, high 100, value 25 gives 0.25 * 300 + 30 = 105 degrees; value
        /// 150 gives 480, clamped to 330.
        /// </summary>
        private void refreshAnalogValue(double value, double low, double high)
        {
            double angle = 30;
            // The range is stored even when it is empty, so the tooltips still show it.
            _min = low;
            _max = high;

            // Skipped when high equals low, which avoids dividing by zero; the needle then keeps
            // its previous angle.
            if (high != low)
            {
                angle = ((value - low) / (high - low)) * 300 + 30;
                if (angle < 30)
                    angle = 30;
                if (angle > 330)
                    angle = 330;

                valueAngle.Angle = angle;
            }

        }

        /// <summary>
        /// Shows and animates the alarm ellipse only when alarms are not disabled (DISABLE_ALARMS
        /// is not 1), the configuration is live and the last refresh found an alarm; in any other
        /// case the ellipse is hidden and the storyboard is stopped. FindResource throws if the
        /// "StoryboardAlarm" resource cannot be found.
        /// </summary>
        private void checkAlarm()
        {
            System.Windows.Media.Animation.Storyboard StoryboardAlarm;
            ushort disableAlarm = _appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
            if ((disableAlarm != 1) && _appConfig.live)
            {
                if (_isAlarmActive)
                {
                    ellipseAlarm.Visibility = Visibility.Visible;
                    StoryboardAlarm = (System.Windows.Media.Animation.Storyboard)this.FindResource("StoryboardAlarm");
                    StoryboardAlarm.Begin(this);
                }
                else
                {
                    ellipseAlarm.Visibility = Visibility.Hidden;
                    StoryboardAlarm = (System.Windows.Media.Animation.Storyboard)this.FindResource("StoryboardAlarm");
                    StoryboardAlarm.Stop();
                }
            }
            else
            {
                ellipseAlarm.Visibility = Visibility.Hidden;
                System.Windows.Media.Animation.Storyboard StoryboardAlarme = (System.Windows.Media.Animation.Storyboard)this.FindResource("StoryboardAlarm");
                StoryboardAlarme.Stop();
            }
        }

        /// <summary>
        /// Reads which input DP is assigned to, fills the tag, assignment label, tooltip and 4-20
        /// value from that input's registers, then hands the same assignment to setUnit.
        /// </summary>
        void setTag()
        {
            string textBlockTemp = string.Empty;
            ushort assign = _appConfig.getUInt16(RegisterNamesFC.DP_ASSIGN);
            // On ELITE_EXP, inputs 5 and 6 carry DP only while their mode register is 0. For
            // example, DP assigned to input 5 with ANALOG_IN5_MODE = 1 becomes 0, which falls to
            // the default case and shows "None".
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN5_MODE) != 0 &&
                    assign == (int)Assigned.ANALOG_IN_5)
                    assign = 0;
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN6_MODE) != 0 &&
                    assign == (int)Assigned.ANALOG_IN_6)
                    assign = 0;
            }
            // Filled before the switch because CURRENT_DP is the value shown for every real
            // assignment; only the default case overwrites it with "0.00".
            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_DP);
            switch (assign)
            {
                case (int)Assigned.ANALOG_IN_1:
                    textBlockMeterAssign.Text = "Analog 1";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);

                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    break;
                case (int)Assigned.ANALOG_IN_2:
                    // On ELITE an assignment to input 2 is shown from input 1's registers and
                    // alarm, under the label "Analog In".
                    if (_appConfig.flowComputerID == FlowComputer.ELITE) // ELITE DOES NOT HAVE 2 ANALOGS, 1 ONLY
                    {
                        textBlockMeterAssign.Text = "Analog In";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    }
                    else
                    {
                        textBlockMeterAssign.Text = "Analog 2";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN2_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LIVE),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LO),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_2);
                    }
                    break;
                case (int)Assigned.ANALOG_IN_3:
                    textBlockMeterAssign.Text = "Analog 3";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN3_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_MA);

                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_3);
                    break;
                case (int)Assigned.ANALOG_IN_4:
                    // Input 4 is only drawn on ELITE_EXP; on other devices this case leaves the
                    // previous labels and needle unchanged and only textBlockTag is updated.
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP) // ELITE PLUS DOES NOT HAVE ANALOG IN 4
                    {
                        textBlockMeterAssign.Text = "Analog 4";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN4_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_4);
                    }
                    break;
                // FLOW_PRO shows its 1-5V input from the ANALOG_IN4 registers under the input 5
                // assignment; ELITE_EXP uses the real input 5 registers. Other devices change
                // nothing here apart from the tag.
                case (int)Assigned.ANALOG_IN_5: // FLOWPRO DOES NOT HAVE A DIFFERENT INPUT FOR RTD AND ANALOG
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        textBlockMeterAssign.Text = "1-5V Input";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN4_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LIVE),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LO),
                            _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_HI));
                    }
                    else if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        textBlockMeterAssign.Text = "Analog 5";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN5_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN5_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN5_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_5);
                    }
                    break;
                case (int)Assigned.ANALOG_IN_6:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP) // ELITE PLUS DOES NOT HAVE ANALOG IN 6
                    {
                        textBlockMeterAssign.Text = "Analog 6";
                        textBlockTemp = _appConfig.getString(RegisterNamesFC.ANALOG_IN6_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN6_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN6_MA);

                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_LO),
                        _appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_6);
                    }
                    break;
                case (int)Assigned.MULTIVAR: // 10
                    textBlockMeterAssign.Text = "Multivariable";
                    textBlockTemp = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                    break;
                // Any unknown assignment, including the 0 forced above for ELITE_EXP, shows
                // placeholder text and leaves the needle and alarm flag as they were.
                default:
                    textBlockTemp = "Meter TAG";
                    textBlockMeterAssign.Text = "None";
                    TextBlockLiveValue.Text = "0.00";
                    triangleLive.ToolTip = "Live: 0.00";
                    break;
            }

            textBlockTag.Text = textBlockTemp;

            // setUnit receives the assignment after the ELITE_EXP override, so a disabled input 5
            // or 6 also hides the second value.
            setUnit(assign);

        }

        /// <summary>
        /// Works out whether the second value is a voltage, a current or neither, and sets the unit
        /// label and tooltip to match. It first resets to the shown-second-value layout, then lets
        /// the assignment change it. Only some devices have a mode register per input; the others
        /// are treated as current mode. The starting value 10 is kept for the multivariable and
        /// unmatched assignments, and the last branch handles any mode that is neither VOLTAGE nor
        /// CURRENT.
        /// </summary>
        void setUnit(int assign)
        {
            ushort mode = 10;
            // Called with true first so the main unit text is cleared on every path; the
            // multivariable case calls it again with false.
            setDPUnit(true);
            secondValue(true);
            switch (assign)
            {
                case (int)Assigned.ANALOG_IN_1:
                    if ((_appConfig.flowComputerID == FlowComputer.ECHART_PLUS) ||
                        (_appConfig.flowComputerID == FlowComputer.FLOW_PRO))
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN1_MODE);
                    else
                        mode = (ushort)Mode.CURRENT;

                    break;
                case (int)Assigned.ANALOG_IN_2:
                    if ((_appConfig.flowComputerID == FlowComputer.ECHART_PLUS) ||
                        (_appConfig.flowComputerID == FlowComputer.FLOW_PRO))
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN2_MODE);
                    else
                        mode = (ushort)Mode.CURRENT;
                    break;
                case (int)Assigned.ANALOG_IN_3:
                    if ((_appConfig.flowComputerID == FlowComputer.ECHART_PLUS) ||
                        (_appConfig.flowComputerID == FlowComputer.FLOW_PRO) ||
                        (_appConfig.flowComputerID == FlowComputer.ELITE_EXP))
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN3_MODE);
                    else
                        mode = (ushort)Mode.CURRENT;
                    break;
                case (int)Assigned.ANALOG_IN_4:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN4_MODE);
                    else
                        mode = (ushort)Mode.CURRENT;
                    break;
                case (int)Assigned.ANALOG_IN_5:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN5_MODE);
                    else if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        mode = (ushort)Mode.VOLTAGE;
                    else
                        mode = (ushort)Mode.CURRENT;
                    break;
                case (int)Assigned.ANALOG_IN_6:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        mode = _appConfig.getUInt16(RegisterNamesFC.ANALOG_IN6_MODE);
                    else
                        mode = (ushort)Mode.CURRENT;
                    break;
                case (int)Assigned.MULTIVAR:
                    setDPUnit(false);
                    textBlockUnit.Text = "";
                    break;
                default:
                    // Hides the 4-20 value and unit for an unassigned meter; the mode remains 10,
                    // so the tooltip below is set to "DP unit".
                    secondValue(false);
                    break;
            }
            if (mode == (ushort)Mode.VOLTAGE)
            {
                TextBlockValue4_20.ToolTip = "[V] Value";
                textBlockUnit.Text = "[V]";
            }
            else if (mode == (ushort)Mode.CURRENT)
            {
                TextBlockValue4_20.ToolTip = "[mA] Value";
                textBlockUnit.Text = "[mA]";
            }
            else // MODE IS NONE
            {
                TextBlockValue4_20.ToolTip = "DP unit";
                textBlockUnit.Text = "";
            }
        }

        /// <summary>
        /// Works out the DP unit text from the measurement system: US customary is always "[H2O]";
        /// otherwise DP_UNITS picks mBar or KPa, and any other code gives "[N/A]". With false the
        /// unit is written into the second-value field itself, which is how the multivariable meter
        /// shows its unit; with true only the main unit text is cleared.
        /// </summary>
        void setDPUnit(bool mode)
        {
            string unit = "";
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (int)MeasurementSystem.US_CUSTOMARY)
            {
                unit = "[H2O]";
            }
            else
            {
                ushort value = _appConfig.getUInt16(RegisterNamesFC.DP_UNITS);
                switch (value)
                {
                    case (int)DPUnits.MBAR: unit = "[mBar]";
                        break;
                    case (int)DPUnits.KPA: unit = "[KPa]";
                        break;
                    default: unit = "[N/A]";
                        break;
                }
            }

            if (mode == false)
            {
                TextBlockValue4_20.Text = unit;
                textBlockMainUnit.Text = "";
                TextBlockValue4_20.ToolTip = "DP unit";
            }
            else
            {
                textBlockMainUnit.Text = "";
            }
        }
        /// <summary>
        /// Set to appear the second value in main meter.  Display 4-20 mode could be in Current or VOLT mode could be changed
        /// </summary>
        void secondValue(bool show)
        {
            if (show)
            {
                TextBlockValue4_20.Visibility = Visibility.Visible;
                TextBlockLiveValue.Margin = new Thickness(1);
                textBlockUnit.Visibility = Visibility.Visible;
            }
            else
            {
                TextBlockValue4_20.Visibility = Visibility.Collapsed;
                TextBlockLiveValue.Margin = new Thickness(5);
                textBlockUnit.Visibility = Visibility.Hidden;
                // Clearing both unit texts on hide means a later show needs setUnit or setDPUnit
                // to fill them again.
                textBlockMainUnit.Text = "";
                textBlockUnit.Text = "";
            }
        }

        /// <summary>
        /// The tooltip is built on each mouse entry, so it shows the range from the latest
        /// refreshAnalogValue call, with up to six decimals, e.g. 0.1234567 shows as "Max:
        /// 0.123457"; before any refresh it shows 0.
        /// </summary>
        private void pathMaxRange_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            pathMaxRange.ToolTip = "Max: " + string.Format("{0:0.######}", _max);
        }

        /// <summary>
        /// Same as the max tooltip but for the lower bound; it shows 0 until refreshAnalogValue has
        /// stored a range.
        /// </summary>
        private void pathMinRange_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            pathMinRange.ToolTip = "Min: " + string.Format("{0:0.######}", _min);
        }
    }
}

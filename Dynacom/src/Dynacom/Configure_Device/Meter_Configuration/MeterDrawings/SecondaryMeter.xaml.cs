/*
 * Draws one secondary gauge of a flow computer: a temperature, pressure, BS&W or spare channel
 * shown as a needle over a 300-degree arc, with tag, assignment, live value, units and a blinking
 * alarm mark. A host first calls groupsForReading to learn which register groups to fetch, then
 * calls refresh with the loaded AppConfig whenever new data arrives. refresh stores the config,
 * builds an Alarms reader and hands off to a per-model refresh method, which reads the gauge's
 * assignment register and main value. A setTag method then fills the labels, moves the needle
 * through refreshAnalogValue and sets the alarm flag, and a setUnit method decides which value and
 * unit blocks are visible. checkAlarm runs last and turns that flag into the visible alarm state;
 * meterType is read by every branch, so it should be set before refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for SecondaryMeter.xaml
    /// </summary>
    public partial class SecondaryMeter : UserControl
    {
        /// <summary>
        /// Register source for every read. It is null from the constructor until the first refresh
        /// call, so groupsForReadingEPlus and all tag and unit methods depend on refresh having
        /// stored a config first.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Quantity this gauge shows. It selects the style in setMeterType, the assignment register
        /// in the refresh methods and the branch inside each setTag method. It holds the enum's
        /// default value until the property is assigned.
        /// </summary>
        private MeterType _meterType;
        /// <summary>
        /// Built anew from the current config on each refresh call, and queried by the setTag and
        /// refreshEChart branches for the alarm of the input being shown.
        /// </summary>
        private Alarms _alarms;
        /// <summary>
        /// Backing store for the live property. checkAlarm reads the config's own live flag rather
        /// than this field.
        /// </summary>
        private bool _live;
        /// <summary>
        /// Alarm state of the input the needle follows. It is set inside the setTag and
        /// refreshEChart branches and consumed by checkAlarm at the end of refresh. Branches that
        /// do not assign it, such as an assignment the current model does not map, leave the value
        /// from the previous refresh in place.
        /// </summary>
        private bool _isAlarmActive;
        /// <summary>
        /// Last low and high bounds passed to refreshAnalogValue, kept so the min and max range
        /// markers can show them in tooltips on hover.
        /// </summary>
        private double _min;
        private double _max;
        

        /// <summary>
        /// InitializeComponent has to run first because setMeterType and the angle and text
        /// assignments touch elements created from the XAML. The needle starts at 30 degrees, the
        /// same rest position refreshAnalogValue uses for an empty range, and the config stays null
        /// until refresh supplies one.
        /// </summary>
        public SecondaryMeter()
        {
            InitializeComponent();
            _appConfig = null;
            _live = false;
            setMeterType();
            valueAngle.Angle = 30;
            textBlockMainUnit.Text = "";
        }

        public bool live
        {
            get { return _live; }
            set { _live = value; }
        }

        /// <summary>
        /// Setting the type restyles the gauge at once through setMeterType, but no register is
        /// reread here, so values for the new type appear only after the next refresh call.
        /// </summary>
        public MeterType meterType
        {
            get { return _meterType; }
            set
            {
                _meterType = value;
                setMeterType();
            }
        }

        /// <summary>
        /// Appends the names of the register groups this gauge needs for the given model, split
        /// into the static list and the live list. Several gauges can fill the same two lists,
        /// because addGroup skips names that are already present. A model not listed in the switch
        /// adds nothing. For ECHART_PLUS and FLOW_PRO the helper also reads _appConfig, so refresh
        /// must have stored a config before this is called.
        /// </summary>
        public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive, FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.ELITE:
                    groupsForReadingELite(ref groupsStatic, ref groupsLive);
                    break;
                case FlowComputer.ELITE_EXP:
                    groupsForReadingELiteEXP(ref groupsStatic, ref groupsLive);
                    break;
                case FlowComputer.ECHART_PLUS:
                // FLOW_PRO shares the ECHART_PLUS list. The helper then adds the extra fourth
                // analog tag group by checking the stored config's model, not the argument passed
                // here.
                case FlowComputer.FLOW_PRO:
                    groupsForReadingEPlus(ref groupsStatic, ref groupsLive);
                    break;
                case FlowComputer.ECHART:
                    groupsForReadingEChart(ref groupsStatic, ref groupsLive);
                    break;
                case FlowComputer.EPLUS_TS:
                    groupsForReadingEPlusTS(ref groupsStatic, ref groupsLive);
                    break;
            }
        }

        /// <summary>
        /// Group set for EPLUS_TS, the model that refreshEChartPlusTS serves. Unlike the other
        /// models, it asks for per-meter M1 to M4 assignment groups and the CURRENT_DATA_B to E
        /// blocks instead of the CURRENT_VIEW groups.
        /// </summary>
        private void groupsForReadingEPlusTS(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            addGroup(ref groupsStatic, GroupsFC.M1_ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.M2_ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.M3_ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.M4_ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.MULTI_VAR_TAGS);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_CONF);
            addGroup(ref groupsStatic, GroupsFC.MULTIVAR_LIMITS);
            addGroup(ref groupsLive, GroupsFC.CURRENT_DATA_B);
            addGroup(ref groupsLive, GroupsFC.CURRENT_DATA_C);
            addGroup(ref groupsLive, GroupsFC.CURRENT_DATA_D);
            addGroup(ref groupsLive, GroupsFC.CURRENT_DATA_E);            
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS);
            addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC);
            addGroup(ref groupsLive, GroupsFC.MULTI_VAR_LIVE);
        }

        /// <summary>
        /// Group set shared by ECHART_PLUS and FLOW_PRO. ELITE_EXP asks for its own list below,
        /// even though refresh sends it through the same display path as these two.
        /// </summary>
        private void groupsForReadingEPlus(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            addGroup(ref groupsStatic, GroupsFC.CFG_3);
            addGroup(ref groupsStatic, GroupsFC.UNITS);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_TAGS);
            addGroup(ref groupsStatic, GroupsFC.MULTI_VAR_TAGS);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_MODE);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_CONF);
            addGroup(ref groupsStatic, GroupsFC.MULTIVAR_LIMITS);
            // This test uses the stored config's model rather than the method argument, so it
            // dereferences _appConfig. ANALOG_IN4_TAG is the tag that setTagEPlus shows for the
            // FLOW_PRO 1-5V input on assignment 5.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                addGroup(ref groupsStatic, GroupsFC.ANALOG_IN4_TAG);
            }
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW1);
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW3);
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS);
            addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC);
            addGroup(ref groupsLive, GroupsFC.MULTI_VAR_LIVE);
        }

        /// <summary>
        /// ECHART gauges always show multivariable values (see refreshEChart), so no analog or
        /// assignment groups are requested.
        /// </summary>
        private void groupsForReadingEChart(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            addGroup(ref groupsStatic, GroupsFC.MULTI_VAR_TAGS);
            addGroup(ref groupsStatic, GroupsFC.MULTIVAR_LIMITS);
            addGroup(ref groupsStatic, GroupsFC.UNITS);
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW1);
            addGroup(ref groupsLive, GroupsFC.MULTI_VAR_LIVE);
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS);
        }

        /// <summary>
        /// ELITE asks for the single ASSIGNS group, where EPLUS_TS asks for per-meter assignment
        /// groups. Here CFG_3 sits in the live list, while the EPlus set puts it in the static
        /// list.
        /// </summary>
        private void groupsForReadingELite(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            addGroup(ref groupsStatic, GroupsFC.MULTI_VAR_TAGS);
            addGroup(ref groupsStatic, GroupsFC.MULTIVAR_LIMITS);
            addGroup(ref groupsStatic, GroupsFC.UNITS);
            addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_CONF);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_TAGS);
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW1);
            addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC);
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS);
            addGroup(ref groupsLive, GroupsFC.CFG_3);
        }

        /// <summary>
        /// ELITE_EXP adds the second-bank groups ANALOG_IN_CONF2, ANALOG_DIAGNOSTIC2 and
        /// CURRENT_ALARMS2 and AI_MODE_EXP on top of the ELITE set. Its display, however, goes
        /// through refreshEChartPlus and setTagEPlus, which handle assignments up to 7 for this
        /// model.
        /// </summary>
        private void groupsForReadingELiteEXP(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            addGroup(ref groupsStatic, GroupsFC.MULTI_VAR_TAGS);
            addGroup(ref groupsStatic, GroupsFC.MULTIVAR_LIMITS);
            addGroup(ref groupsStatic, GroupsFC.UNITS);
            addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_CONF);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_IN_CONF2);
            addGroup(ref groupsStatic, GroupsFC.ANALOG_TAGS);
            addGroup(ref groupsStatic, GroupsFC.AI_MODE_EXP);
            addGroup(ref groupsLive, GroupsFC.CFG_4);
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW1);
            addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW3);
            addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC);
            addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC2);
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS);
            addGroup(ref groupsLive, GroupsFC.CURRENT_ALARMS2);
        }

        /// <summary>
        /// Groups are stored by enum member name, so the list holds strings such as "UNITS". The
        /// Contains check keeps each name once: adding UNITS twice, from one gauge or from two,
        /// leaves a single entry, and the order follows first insertion.
        /// </summary>
        private void addGroup(ref List<string> groups, GroupsFC group)
        {
            if (!groups.Contains(group.ToString()))
            {
                groups.Add(group.ToString());
            }
        }

        /// <summary>
        /// Sets the title and display style from the meter type alone. It reads no register, so it
        /// works before any config is stored. All pressure kinds, DP and any type not listed take
        /// the default pressure look. FindResource throws if a named style cannot be found in the
        /// control's resource scope.
        /// </summary>
        private void setMeterType()
        {
            switch (_meterType)
            {
                case MeterType.TEMPERATURE:
                case MeterType.M1_TEMPERATURE:
                case MeterType.M2_TEMPERATURE:
                case MeterType.M3_TEMPERATURE:
                case MeterType.M4_TEMPERATURE:
                    textBlockMeterType.Text = "Temperature";
                    Display.Style = (Style)FindResource("TemperatureDisplayStyle");
                    break;
                case MeterType.BSW:
                case MeterType.M3_BSW:
                    textBlockMeterType.Text = "BS&W";
                    Display.Style = (Style)FindResource("BSWDisplayStyle");
                    break;
                // The four spare channels reuse the BS&W display style, and only the title text
                // tells them apart.
                case MeterType.SPARE_1:
                    textBlockMeterType.Text = "Spare 1";
                    Display.Style = (Style)FindResource("BSWDisplayStyle");
                    break;
                case MeterType.SPARE_2:
                    textBlockMeterType.Text = "Spare 2";
                    Display.Style = (Style)FindResource("BSWDisplayStyle");
                    break;
                case MeterType.SPARE_3:
                    textBlockMeterType.Text = "Spare 3";
                    Display.Style = (Style)FindResource("BSWDisplayStyle");
                    break;
                case MeterType.SPARE_4:
                    textBlockMeterType.Text = "Spare 4";
                    Display.Style = (Style)FindResource("BSWDisplayStyle");
                    break;
                case MeterType.PRESSURE:
                case MeterType.M1_PRESSURE:
                case MeterType.M2_PRESSURE:
                case MeterType.M3_PRESSURE:
                case MeterType.M4_PRESSURE:
                case MeterType.DP:
                // The default label sits with the pressure cases, so any unrecognised type renders
                // as a pressure gauge.
                default:
                    textBlockMeterType.Text = "Pressure";
                    Display.Style = (Style)FindResource("PressureDisplayStyle");
                    break;
            } 
        }

        /// <summary>
        /// Maps value linearly onto a 300-degree needle sweep that starts at 30 degrees, then
        /// clamps the result to 30..330. Example: low 0, high 200 and value 50 give 50/200*300+30 =
        /// 105; value 250 gives 405, clamped to 330; value -20 gives 0, raised to 30. A reversed
        /// range still maps: low 100, high 0 and value 25 give 0.75*300+30 = 255.
        /// </summary>
        private void refreshAnalogValue(double value, double low, double high)
        {
            double range = 30.0;
            // The bounds are recorded before the equality test, so the min and max tooltips
            // reflect even a degenerate range, such as the 0,0,0 call used by the reset branches.
            _min = low;
            _max = high;
            // Equal bounds would divide by zero, so the needle is parked at the 30-degree start
            // instead.
            if (high != low)
            {
                range = (((value - low) / (high - low)) * 300.0) + 30.0;
                if (range < 30.0)
                {
                    range = 30.0;
                }
                if (range > 330.0)
                {
                    range = 330.0;
                }
                valueAngle.Angle = range;
            }
            else
            {
                valueAngle.Angle = 30.0;
            }
        }

        /// <summary>
        /// Shows and animates the alarm ellipse only when three things hold: DISABLE_ALARMS is not
        /// 1, the config reports live data, and the last tag step flagged the shown input. Any
        /// other DISABLE_ALARMS value, such as 0 or 2, leaves alarms enabled. In every other case
        /// the ellipse is hidden and StoryboardAlarm is stopped, so the mark goes away as soon as
        /// any of the three conditions fails.
        /// </summary>
        private void checkAlarm()
        {
            ushort disableAlarm = _appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
            if ((disableAlarm != 1) && (_appConfig.live))
            {
                if (_isAlarmActive)
                {
                    ellipseAlarm.Visibility = Visibility.Visible;
                    Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
                    // Begin is given this control as the containing object, so the storyboard's
                    // target names resolve inside this gauge. Each refresh that finds the alarm
                    // active calls Begin again, which restarts the animation from its start.
                    storyboard.Begin(this);
                }
                else
                {
                    ellipseAlarm.Visibility = Visibility.Hidden;
                    Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
                    storyboard.Stop();
                }
            }
            else
            {
                ellipseAlarm.Visibility = Visibility.Hidden;
                Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
                storyboard.Stop();
            }
        }

        /// <summary>
        /// Fills the gauge for EPLUS_TS from the assignment read in refreshEChartPlusTS. Values 1
        /// to 3 select analog inputs, all labelled in mA; 10 selects multivariable pressure or
        /// temperature according to the M1 to M4 meter type; anything else shows None. The main
        /// value was already set by the caller. The units here are fixed strings rather than values
        /// read from the measurement-system register.
        /// </summary>
        private void setTagEPlusTS(ushort assignment)
        {
            switch (assignment)
            {
                case 1:
                    textBlockMeterAssign.Text = "Analog 1";
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                    setUnitAnalogIn(1);
                    // The tooltip shows the live engineering value as text and the secondary block
                    // shows the mA reading. The needle uses the same live value as a float, placed
                    // against the input's configured low and high.
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    break;
                case 2:
                    textBlockMeterAssign.Text = "Analog 2";
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_TAG);
                    setUnitAnalogIn(1);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN2_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_2);
                    break;
                case 3:
                    textBlockMeterAssign.Text = "Analog 3";
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_TAG);
                    setUnitAnalogIn(1);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN3_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_3);
                    break;
                // Multivariable serves only the per-meter pressure and temperature types. M3_BSW
                // and any other type take the inner default, which blanks the tag and shows 0.00.
                // The unit block is cleared because a multivariable source has no mA reading to
                // label.
                case 10:
                    textBlockMeterAssign.Text = "Multivariable";
                    textBlockUnit.Text = "";
                    switch (_meterType)
                    {
                        case MeterType.M1_PRESSURE:
                        case MeterType.M2_PRESSURE:
                        case MeterType.M3_PRESSURE:
                        case MeterType.M4_PRESSURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                            break;
                        case MeterType.M1_TEMPERATURE:
                        case MeterType.M2_TEMPERATURE:
                        case MeterType.M3_TEMPERATURE:
                        case MeterType.M4_TEMPERATURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                            break;
                        default:
                            textBlockMeterTag.Text = String.Empty;
                            textBlockMeterAssign.Text = "None";
                            TextBlockLiveValue.Text = "0.00";
                            break;
                    }
                    break;
                // Unmatched assignments, including 0, reset only the tag and label. The needle,
                // tooltip and alarm flag keep whatever the previous refresh left, and for M3_BSW
                // the well override value set by the caller stays visible.
                default:
                    textBlockMeterTag.Text = String.Empty;
                    textBlockMeterAssign.Text = "None";
                    break;
            }

            // This model always shows the secondary block, and nothing later in this path hides it
            // again.
            secondValue(true);
            string unitMult = String.Empty;
            // M1 to M4 pressure is always labelled PSIG and temperature °F, whatever US_OR_METRIC
            // holds. M3_BSW and any other type get no unit.
            switch (_meterType)
            {
                case MeterType.M1_PRESSURE:
                case MeterType.M2_PRESSURE:
                case MeterType.M3_PRESSURE:
                case MeterType.M4_PRESSURE:
                    unitMult = "[PSIG]";
                    break;
                case MeterType.M1_TEMPERATURE:
                case MeterType.M2_TEMPERATURE:
                case MeterType.M3_TEMPERATURE:
                case MeterType.M4_TEMPERATURE:
                    unitMult = "[°F]";
                    break;
                default:
                    unitMult = "";
                    break;
            }
            // When assignment equals Assigned.MULTIVAR, the unit moves into the secondary block
            // and the main unit is cleared. Otherwise the unit sits beside the main value, and the
            // secondary block keeps the mA reading written above.
            if (assignment == (int)Assigned.MULTIVAR)
            {
                TextBlockValue4_20.ToolTip = "Current Unit";
                TextBlockValue4_20.Text = unitMult;
                textBlockMainUnit.Text = "";
            }
            else
            {
                textBlockMainUnit.Text = unitMult;
            }
        }

        /// <summary>
        /// Fills the gauge for ECHART_PLUS, FLOW_PRO and ELITE_EXP from the assignment chosen in
        /// refreshEChartPlus. Inputs 1 to 3 are common to all three. Input 4 is the RTD, except on
        /// ELITE_EXP where it is a fourth analog input; 5 depends on the model; 6 and 7 exist only
        /// on ELITE_EXP; 10 is multivariable; 11 and 12 act only for spares. Spare types get their
        /// main value here, because refreshEChartPlus leaves it unset for them.
        /// </summary>
        private void setTagEPlus(ushort assignment)
        {
            switch (assignment)
            {
                case 1:
                    textBlockMeterAssign.Text = "Analog 1";
                    // Spare channels take the input's own _NUM register as their main value,
                    // whereas pressure, temperature and BSW already received a computed value from
                    // refreshEChartPlus.
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_NUM);
                    }
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                    // On ELITE_EXP, inputs 1 and 2 are always labelled mA. On the other models,
                    // the input's mode register chooses: 0 means volts and anything else means mA.
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        setUnitAnalogIn(1);
                    }
                    else
                    {
                        setUnitAnalogIn(_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN1_MODE));
                    }
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    break;
                case 2:
                    textBlockMeterAssign.Text = "Analog 2";
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_NUM);
                    }
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_TAG);
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        setUnitAnalogIn(1);
                    }
                    else
                    {
                        setUnitAnalogIn(_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN2_MODE));
                    }
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN2_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN2_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN2_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_2);
                    break;
                case 3:
                    textBlockMeterAssign.Text = "Analog 3";
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_NUM);
                    }
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_TAG);
                    // Input 3 always consults its mode register, on ELITE_EXP as well.
                    setUnitAnalogIn(_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN3_MODE));
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN3_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN3_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN3_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_3);
                    break;
                case 4:
                    // On ELITE_EXP, assignment 4 is a fourth analog input. On ECHART_PLUS and
                    // FLOW_PRO it is the RTD input, labelled in ohms, with the resistance shown in
                    // the secondary block.
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        textBlockMeterAssign.Text = "Analog 4";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_TAG);
                        setUnitAnalogIn(_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN4_MODE));
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN4_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_MA);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LO),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_4);
                    }
                    else
                    {
                        textBlockMeterAssign.Text = "RTD";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_TAG);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_RTD_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_OHM);
                        // The RTD reading is a resistance, so the unit label is set directly here
                        // rather than through setUnitAnalogIn.
                        textBlockUnit.Text = "[Ω]";
                        TextBlockValue4_20.ToolTip = "[Ω] Value";
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.RTD_INPUT);
                    }
                    break;
                case 5:
                    // FLOW_PRO maps 5 to a 1-5V input backed by the ANALOG_IN4 registers;
                    // ELITE_EXP maps it to analog input 5. Both are labelled in volts. On
                    // ECHART_PLUS neither branch runs, so every field and the alarm flag keep
                    // their previous values.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        textBlockMeterAssign.Text = "1-5V Input";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_TAG);
                        // This input is labelled in volts regardless of any mode register.
                        setUnitAnalogIn(0);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN4_LIVE);
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN4_MA);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_LO),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN4_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1_5V);
                    }
                    else if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        textBlockMeterAssign.Text = "Analog 5";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN5_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN5_TAG);                        
                        setUnitAnalogIn(0);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN5_LIVE);                        
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN5_MA);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_LO),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN5_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_5);
                    }
                    break;
                // Assignments 6 and 7 are acted on only for ELITE_EXP. On the other models the
                // display is left as it was.
                case 6:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        textBlockMeterAssign.Text = "Analog 6";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN6_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN6_TAG);                        
                        setUnitAnalogIn(0);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN6_LIVE);                        
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN6_MA);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_LO),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_IN6_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_6);
                    }
                    break;
                case 7:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        // ELITE_EXP has its RTD on assignment 7, because 4 is its fourth analog
                        // input.
                        textBlockMeterAssign.Text = "RTD";
                        if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                        {
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_NUM);
                        }
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_TAG);                        
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_RTD_LIVE);                        
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_OHM);
                        textBlockUnit.Text = "[Ω]";
                        TextBlockValue4_20.ToolTip = "[Ω] Value";
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LO),
                                           _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.RTD_INPUT);
                    }
                    break;
                // Multivariable serves PRESSURE, TEMPERATURE and the four spares. Spares show the
                // MV_DP channel, with their own SPARE_n register as the main value and the MV_DP
                // live value in the secondary block. BSW and any other type take the inner default
                // and read None.
                case 10:
                    textBlockMeterAssign.Text = "Multivariable";
                    textBlockUnit.Text = "";
                    switch (_meterType)
                    {
                        case MeterType.PRESSURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                            break;
                        case MeterType.TEMPERATURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                            break;
                        case MeterType.SPARE_1:
                            // The assignment label is overwritten, so spares read Mvar. DP instead
                            // of the generic Multivariable written above.
                            textBlockMeterAssign.Text = "Mvar. DP";
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_1);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            textBlockUnit.Text = "";
                            TextBlockValue4_20.ToolTip = "Live value";
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                            break;
                        case MeterType.SPARE_2:
                            textBlockMeterAssign.Text = "Mvar. DP";
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_2);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            textBlockUnit.Text = "";
                            TextBlockValue4_20.ToolTip = "Live value";
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                            break;
                        case MeterType.SPARE_3:
                            textBlockMeterAssign.Text = "Mvar. DP";
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_3);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            textBlockUnit.Text = "";
                            TextBlockValue4_20.ToolTip = "Live value";
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                            break;
                        case MeterType.SPARE_4:
                            textBlockMeterAssign.Text = "Mvar. DP";
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_4);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            textBlockUnit.Text = "";
                            TextBlockValue4_20.ToolTip = "Live value";
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                            break;
                        default:
                            textBlockMeterTag.Text = String.Empty;
                            textBlockMeterAssign.Text = "None";
                            TextBlockLiveValue.Text = "0.00";
                            break;
                    }
                    break;
                // Assignments 11 and 12 act only for spare channels. For other types nothing is
                // written, so the previous display and alarm flag remain, and setUnitEPlus then
                // hides the secondary block.
                case 11: // Multivariable Pressure (UNIT => 1)
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        textBlockUnit.Text = "";
                        textBlockMeterAssign.Text = "Mvar.Pressure";
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);                        
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                        // The main value comes from the spare's own SPARE_n register, while the
                        // secondary block holds the multivariable live reading.
                        switch (_meterType)
                        {
                            case MeterType.SPARE_1:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_1);
                                break;
                            case MeterType.SPARE_2:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_2);
                                break;
                            case MeterType.SPARE_3:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_3);
                                break;
                            case MeterType.SPARE_4:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_4);
                                break;
                        }
                        textBlockUnit.Text = "";
                        TextBlockValue4_20.ToolTip = "Live value";
                    }
                    break;
                case 12: // Multivariable Temperature (UNIT => 2)
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                            || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        textBlockUnit.Text = "";
                        textBlockMeterAssign.Text = "Mvar.Temp.";
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);                        
                        TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                        switch (_meterType)
                        {
                            case MeterType.SPARE_1:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_1);
                                break;
                            case MeterType.SPARE_2:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_2);
                                break;
                            case MeterType.SPARE_3:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_3);
                                break;
                            case MeterType.SPARE_4:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.SPARE_4);
                                break;
                        }
                        textBlockUnit.Text = "";
                        TextBlockValue4_20.ToolTip = "Live value";
                    }
                    break;
                // Full reset for assignment 0 or any unknown value. Labels are cleared, the alarm
                // is turned off, and refreshAnalogValue(0,0,0) parks the needle at 30 degrees and
                // zeroes the stored min and max. Only spare channels get their main value zeroed
                // here, because the other types already received one from refreshEChartPlus.
                default:
                    textBlockMeterTag.Text = String.Empty;
                    textBlockMeterAssign.Text = "None";
                    textBlockUnit.Text = "";
                    triangleLive.ToolTip = "Live: 0.00";                    
                    _isAlarmActive = false;
                    refreshAnalogValue(0.0, 0.0, 0.0);
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        TextBlockLiveValue.Text = "0.00";
                    }
                    break;
            }

            // Units are applied after the switch, so that setUnitEPlus can override the
            // secondary-block visibility left by the branches above.
            setUnitEPlus(assignment);
        }

        /// <summary>
        /// ELITE counterpart of setTagEPlus, with its own numbering: 1 is the RTD, 2 is the single
        /// analog input (always mA) and 10 is multivariable. 11 and 12 act only for SPARE_1, the
        /// one spare that refreshELite supports, and values 3 to 7 fall to the reset default. Units
        /// are left to setUnit, which, unlike setUnitEPlus, hides the secondary block for spares on
        /// 10, 11 and 12.
        /// </summary>
        private void setTagELite(ushort assignment)
        {
            switch (assignment)
            {
                case 1:
                    textBlockMeterAssign.Text = "RTD";
                    // Only SPARE_1 takes its main value from the input's _NUM register, because
                    // pressure and temperature already got theirs in refreshELite.
                    if (_meterType == MeterType.SPARE_1)
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_NUM);
                    }
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_RTD_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_RTD_OHM);
                    textBlockUnit.Text = "[Ω]";
                    TextBlockValue4_20.ToolTip = "[Ω] Value";
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_RTD_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.RTD_INPUT);
                    break;
                case 2:
                    textBlockMeterAssign.Text = "Analog In";
                    if (_meterType == MeterType.SPARE_1)
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_NUM);
                    }
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_TAG);
                    setUnitAnalogIn(1);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.ANALOG_IN1_LIVE);
                    TextBlockValue4_20.Text = _appConfig.getString(RegisterNamesFC.ANALOG_IN1_MA);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LIVE),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_LO),
                                       _appConfig.getFloat(RegisterNamesFC.ANALOG_IN1_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.ANALOG_INPUT_1);
                    break;                
                case 10:
                    textBlockMeterAssign.Text = "Multivariable";
                    textBlockUnit.Text = "";
                    switch (_meterType)
                    {
                        case MeterType.PRESSURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                            break;
                        case MeterType.TEMPERATURE:
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                            break;
                        // On this path SPARE_1 shows the MV_DP live reading itself as its main
                        // value, while the EPlus path shows the SPARE_1 register instead.
                        case MeterType.SPARE_1:
                            textBlockMeterAssign.Text = "Mvar. DP";
                            textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_DP_TAG);
                            TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_DP_LIVE);
                            refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_DP_LIVE),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_LO),
                                               _appConfig.getFloat(RegisterNamesFC.MULTIVAR_DP_HI));
                            _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_DP);
                            break;
                        default:
                            textBlockMeterTag.Text = String.Empty;
                            textBlockMeterAssign.Text = "None";
                            TextBlockLiveValue.Text = "0.00";
                            break;
                    }
                    break;
                // ELITE puts the multivariable live value in the main block, while setTagEPlus
                // puts it in the secondary block. setUnit then hides the secondary block for this
                // assignment.
                case 11: // Multivariable Pressure (UNIT => 1)
                    if (_meterType == MeterType.SPARE_1)
                    {
                        textBlockUnit.Text = "";
                        textBlockMeterAssign.Text = "Mvar.Pressure";
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                    }
                    break;
                case 12: // Multivariable Temperature (UNIT => 2)
                    if (_meterType == MeterType.SPARE_1)
                    {
                        textBlockUnit.Text = "";
                        textBlockMeterAssign.Text = "Mvar.Temp.";
                        textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                        triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                        refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                           _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                        _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                    }
                    break;
                // Same reset as in setTagEPlus. Here it also catches assignments 3 to 7, which
                // ELITE does not map.
                default:
                    textBlockMeterTag.Text = String.Empty;
                    textBlockMeterAssign.Text = "None";
                    textBlockUnit.Text = "";
                    triangleLive.ToolTip = "Live: 0.00";                    
                    _isAlarmActive = false;
                    refreshAnalogValue(0.0, 0.0, 0.0);
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        TextBlockLiveValue.Text = "0.00";
                    }
                    break;
            }

            setUnit(assignment);
        }

        /// <summary>
        /// Labels the secondary reading by input mode: exactly 0 means volts, and any other value,
        /// including an unknown mode, means milliamps. Callers pass either the mode register or a
        /// constant 1 or 0 where the model fixes the unit.
        /// </summary>
        private void setUnitAnalogIn(ushort analogUnit)
        {            
            if (analogUnit == 0)
            {
                textBlockUnit.Text = "[V]";
                TextBlockValue4_20.ToolTip = "[V] Value";
            }
            else
            {
                TextBlockValue4_20.ToolTip = "[mA] Value";
                textBlockUnit.Text = "[mA]";
            }
        }

        /// <summary>
        /// Decides, on the ELITE and ECHART paths, whether the secondary block is shown and where
        /// the unit goes. For a direct input (1 to 7) the unit sits beside the main value. For
        /// multivariable (10) it moves into the secondary block for pressure and temperature, and
        /// the block is hidden for spares. 11, 12 and anything else hide the block. secondValue
        /// always runs before the unit setters, because hiding clears the main unit.
        /// </summary>
        private void setUnit(ushort assignment)
        {            
            switch (assignment)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    secondValue(true);
                    // Only the plain TEMPERATURE and PRESSURE types get a unit from the
                    // measurement-system registers. BSW, the spares and every other type show
                    // none.
                    if (_meterType == MeterType.TEMPERATURE)
                    {
                        setTemperatureUnit(true);
                    }
                    else if (_meterType == MeterType.PRESSURE)
                    {
                        setPressureUnit(true);
                    }
                    else
                    {
                        textBlockMainUnit.Text = "";
                    }
                    break;
                // On 10, a BSW type matches none of the checks below, so its main unit text is
                // left as it was.
                case 10:
                    secondValue(true);
                    if (_meterType == MeterType.TEMPERATURE)
                    {
                        setTemperatureUnit(false);
                    }
                    if (_meterType == MeterType.PRESSURE)
                    {
                        setPressureUnit(false);
                    }
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        // Spares on the ELITE path show the multivariable value in the main block,
                        // so the secondary block is hidden again right after being shown.
                        secondValue(false);
                    }
                    break;
                case 11: // Multivariable Pressure (UNIT => 1)
                    secondValue(false);
                    break;
                case 12: // Multivariable Temperature (UNIT => 2)
                    secondValue(false);
                    break;
                default:
                    secondValue(false);
                    break;
            }
        }

        /// <summary>
        /// Same as setUnit except for multivariable spares. On 10 the secondary block stays visible
        /// for them, holding the MV_DP live value written by setTagEPlus. On 11 and 12 it is shown
        /// for spares and hidden for every other type.
        /// </summary>
        private void setUnitEPlus(ushort assignment)
        {            
            switch (assignment)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    secondValue(true);
                    if (_meterType == MeterType.TEMPERATURE)
                    {
                        setTemperatureUnit(true);
                    }
                    else if (_meterType == MeterType.PRESSURE)
                    {
                        setPressureUnit(true);
                    }
                    else
                    {
                        textBlockMainUnit.Text = "";
                    }
                    break;
                case 10:
                    secondValue(true);
                    if (_meterType == MeterType.TEMPERATURE)
                    {
                        setTemperatureUnit(false);
                    }
                    if (_meterType == MeterType.PRESSURE)
                    {
                        setPressureUnit(false);
                    }
                    break;
                case 11: // Multivariable Pressure (UNIT => 1)
                    // Spares hold the multivariable reading in the secondary block, so it must
                    // stay visible. Other types wrote nothing on 11, so the block is hidden.
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        secondValue(true);
                    }
                    else
                    {
                        secondValue(false);
                    }
                    break;
                case 12: // Multivariable Temperature (UNIT => 2)
                    if ((_meterType == MeterType.SPARE_1) || (_meterType == MeterType.SPARE_2)
                        || (_meterType == MeterType.SPARE_3) || (_meterType == MeterType.SPARE_4))
                    {
                        secondValue(true);
                    }
                    else
                    {
                        secondValue(false);
                    }
                    break;
                default:
                    secondValue(false);
                    break;
            }
        }

        /// <summary>
        /// Toggles the secondary reading and its unit. Showing gives the main value a uniform
        /// margin of 1. Hiding collapses the secondary text so it takes no space, widens the main
        /// value's margin to 5, and sets the unit to Hidden so it still reserves its space. Hiding
        /// also clears the main unit, so any unit setter must be called after this.
        /// </summary>
        private void secondValue(bool show)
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
                textBlockMainUnit.Text = "";
            }
        }

        /// <summary>
        /// Picks °F when US_OR_METRIC equals US_CUSTOMARY and °C for every other value. With mode
        /// true the unit goes next to the main value. With mode false it is written into the
        /// secondary block, which then serves as a unit label with the tooltip Current Unit, and
        /// the main unit is cleared.
        /// </summary>
        private void setTemperatureUnit(bool mode)
        {
            string unit = String.Empty;
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
            {
                unit = "[°F]";
            }
            else
            {
                unit = "[°C]";
            }
            if (!mode)
            {
                TextBlockValue4_20.Text = unit;
                TextBlockValue4_20.ToolTip = "Current Unit";
                textBlockMainUnit.Text = "";
            }
            else
            {
                textBlockMainUnit.Text = unit;
            }
        }

        /// <summary>
        /// US customary gives PSIG. Otherwise PRESSURE_UNITS selects kg/cm² for 1, kPa for 2 and
        /// bar for 0 or any other value. Example: metric with PRESSURE_UNITS 2 and mode false
        /// writes [KPa] into the secondary block and clears the main unit. The mode argument works
        /// as in setTemperatureUnit.
        /// </summary>
        private void setPressureUnit(bool mode)
        {
            string unit = "";
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
            {
                unit = "[PSIG]";
            }
            else
            {
                switch (_appConfig.getUInt16(RegisterNamesFC.PRESSURE_UNITS))
                {
                    case 1:
                        unit = "[Kg/cm²]";
                        break;
                    case 2:
                        unit = "[KPa]";
                        break;
                    default:
                        unit = "[Bar]";
                        break;
                }
            }
            if (!mode)
            {
                TextBlockValue4_20.Text = unit;
                TextBlockValue4_20.ToolTip = "Current Unit";
                textBlockMainUnit.Text = "";
            }
            else
            {
                textBlockMainUnit.Text = unit;
            }
        }

        /// <summary>
        /// Entry point for new data. It stores the config for all later reads, rebuilds the alarm
        /// reader from it and dispatches by model. ELITE_EXP and FLOW_PRO share the ECHART_PLUS
        /// path, which branches on the model inside. For a model not listed only checkAlarm runs,
        /// so the labels keep their earlier content and the alarm flag keeps its previous value.
        /// </summary>
        public void refresh(AppConfig appConf)
        {
            _appConfig = appConf;
            _alarms = new Alarms(_appConfig);
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    refreshELite();
                    break;
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    refreshEChartPlus();
                    break;
                case FlowComputer.ECHART:
                    refreshEChart();
                    break;
                case FlowComputer.EPLUS_TS:
                    refreshEChartPlusTS();
                    break;
            }
            // checkAlarm must follow the dispatch, because it consumes the _isAlarmActive value
            // that the tag methods just set.
            checkAlarm();
        }

        /// <summary>
        /// Reads the assignment register for this gauge's type. For pressure, temperature and BSW
        /// it also reads the current computed value shown as the main reading, while spare channels
        /// leave the main value to setTagEPlus. Types without a register here, such as the M1 to M4
        /// kinds, keep assignment 0 and show 0.00, which setTagEPlus treats as unassigned.
        /// </summary>
        private void refreshEChartPlus()
        {
            ushort assignment = 0;
            switch (_meterType)
            {
                case MeterType.PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_PF);
                    break;
                case MeterType.TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_TF);
                    break;
                case MeterType.BSW:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.BSW_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_BSW);
                    break;
                case MeterType.SPARE_1:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE1_ASSIGN);                    
                    break;
                case MeterType.SPARE_2:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE2_ASSIGN);
                    break;
                case MeterType.SPARE_3:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE3_ASSIGN);
                    break;
                case MeterType.SPARE_4:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE4_ASSIGN);
                    break;
                default:
                    TextBlockLiveValue.Text = "0.00";
                    break;
            }

            // On ELITE_EXP, inputs 5 and 6 are shown only while their mode register is 0. With any
            // other mode, an assignment to that input becomes 0, so setTagEPlus takes its reset
            // branch and shows None. Example: ANALOG_IN5_MODE 1 with an assignment equal to
            // Assigned.ANALOG_IN_5 ends as assignment 0.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN5_MODE) != 0)
                {
                    if (assignment == (int)Assigned.ANALOG_IN_5)
                    {
                        assignment = 0;
                    }
                }
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN6_MODE) != 0)
                {
                    if (assignment == (int)Assigned.ANALOG_IN_6)
                    {
                        assignment = 0;
                    }
                }
            }

            // setTagEPlus receives the assignment after any zeroing above, and also fills the main
            // value for spare types.
            setTagEPlus(assignment);
        }

        /// <summary>
        /// EPLUS_TS counterpart of refreshEChartPlus. It reads per-meter assignment and
        /// current-value registers for the four pressure and four temperature channels, plus
        /// BS&amp;W for M3 only. Every other type gets 0.00 and assignment 0.
        /// </summary>
        private void refreshEChartPlusTS()
        {
            ushort assignment = 0;
            switch (_meterType)
            {
                case MeterType.M1_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M1_PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M1_PF);
                    break;
                case MeterType.M2_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M2_PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M2_PF);
                    break;
                case MeterType.M3_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M3_PF);
                    break;
                case MeterType.M4_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M4_PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M4_PF);
                    break;
                case MeterType.M1_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M1_TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M1_TF);
                    break;
                case MeterType.M2_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M2_TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M2_TF);
                    break;
                case MeterType.M3_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M3_TF);
                    break;
                case MeterType.M4_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M4_TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M4_TF);
                    break;
                // With a nonzero assignment, M3 BS&W shows its measured value. With 0 it falls
                // back to the oil BS&W override of the well selected by WELL_NUMBER, 1 to 8, and
                // any other well number shows 0.00. Example: assignment 0 with WELL_NUMBER 3 shows
                // WELL3_OIL_BSW_OVERR.
                case MeterType.M3_BSW:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_BSW_ASSIGN);
                    if (assignment != 0)
                    {
                        TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURR_M3_BS_W);
                    }
                    else
                    {
                        switch (_appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER))
                        {
                            case 1:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL1_OIL_BSW_OVERR);
                                break;
                            case 2:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL2_OIL_BSW_OVERR);
                                break;
                            case 3:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL3_OIL_BSW_OVERR);
                                break;
                            case 4:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL4_OIL_BSW_OVERR);
                                break;
                            case 5:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL5_OIL_BSW_OVERR);
                                break;
                            case 6:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL6_OIL_BSW_OVERR);
                                break;
                            case 7:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL7_OIL_BSW_OVERR);
                                break;
                            case 8:
                                TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.WELL8_OIL_BSW_OVERR);
                                break;
                            default:
                                TextBlockLiveValue.Text = "0.00";
                                break;
                        }
                    }
                    break;
                default:
                    TextBlockLiveValue.Text = "0.00";
                    break;
            }

            // Assignment 0 from the well fallback reaches the default branch of setTagEPlusTS,
            // which clears only tag and label and so keeps the override value shown.
            setTagEPlusTS(assignment);
        }

        /// <summary>
        /// ELITE supports pressure, temperature and one spare channel. BSW and every other type get
        /// 0.00 and assignment 0, which setTagELite resets to None. SPARE_1's main value is filled
        /// later by setTagELite.
        /// </summary>
        private void refreshELite()
        {
            ushort assignment = 0;
            switch (_meterType)
            {
                case MeterType.PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.PF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_PF);
                    break;
                case MeterType.TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.TF_ASSIGN);
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_TF);
                    break;
                case MeterType.SPARE_1:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE1_ASSIGN);
                    break;
                default:
                    TextBlockLiveValue.Text = "0.00";
                    break;
            }

            setTagELite(assignment);
        }


        /// <summary>
        /// ECHART has no assignment registers, so pressure and temperature always come from the
        /// multivariable channel. Other types get only 0.00 as their main value; the Multivariable
        /// label is still written, while tag, needle and alarm flag keep their earlier values.
        /// </summary>
        private void refreshEChart()
        {
            textBlockMeterAssign.Text = "Multivariable";
            switch (_meterType)
            {
                case MeterType.PRESSURE:
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_PF);
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_PF_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_PF_LIVE);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_PF_LIVE),
                                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_LO),
                                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_PF_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_PF);
                    // setUnit(10) reuses the multivariable unit handling, so the unit appears in
                    // the secondary block rather than beside the main value.
                    setUnit(10);
                    break;
                case MeterType.TEMPERATURE:
                    TextBlockLiveValue.Text = _appConfig.getString(RegisterNamesFC.CURRENT_TF);
                    textBlockMeterTag.Text = _appConfig.getString(RegisterNamesFC.MV_TF_TAG);
                    triangleLive.ToolTip = "Live: " + _appConfig.getString(RegisterNamesFC.MV_TF_LIVE);
                    refreshAnalogValue(_appConfig.getFloat(RegisterNamesFC.MV_TF_LIVE),
                                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_LO),
                                        _appConfig.getFloat(RegisterNamesFC.MULTIVAR_TF_HI));
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.MULTIVAR_TF);
                    setUnit(10);
                    break;
                default:
                    TextBlockLiveValue.Text = "0.00";
                    break;
            }
        }

        /// <summary>
        /// The tooltip is rebuilt on each hover from the bound stored by the last
        /// refreshAnalogValue call. The format gives up to six decimals with no trailing zeros,
        /// using the current culture's separator: 100 shows as Max: 100, and 0.1234567 shows as
        /// Max: 0.123457.
        /// </summary>
        private void pathMaxRange_MouseEnter(object sender, MouseEventArgs e)
        {
            pathMaxRange.ToolTip = "Max: " + String.Format("{0:0.######}", _max);
        }

        /// <summary>
        /// Same as the max marker but with the low bound. After a reset branch has run, it reads
        /// Min: 0.
        /// </summary>
        private void pathMinRange_MouseEnter(object sender, MouseEventArgs e)
        {
            pathMinRange.ToolTip = "Min: " + String.Format("{0:0.######}", _min);
        }
    }
}

/*
 * Draws the E-Plus TS flow computer as one WPF screen: pressure and temperature gauges for gas 1
 * (M1), gas 2 (M2), oil (M3) and water (M4), the oil BS&W gauge, two DP meters, the well gas
 * meter, flow monitors, turbines, well, test, products, outputs and status inputs.
 * initializeConfigurationScreen stores the shared AppConfig and fills the static and live
 * register-group lists the owner reads, and refresh copies values from AppConfig into every
 * drawing. In configuration mode, clicks open settings windows; calibration, override, switch and
 * test clicks store an EventType and raise mainEvent, and the owner later calls doEvent, which
 * checks security and runs the action. The mode buttons raise changeState, and the owner answers
 * through setDiagnosticConfiguration. Expanders write their state back to the diagnostic settings
 * and set the reorganizeGroups flag, after which reorganizeGroupsMethod rebuilds the lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Dynacom.Configure_Device.Meter_Configuration.MeterDrawings;
using Dynacom.Configure_Device.Meter_Configuration;
using Dynacom.Overrides;
using Dynacom.Calibration;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Interaction logic for ConfigurationScreenEPlusTS.xaml: the E-Plus TS drawing (gas 1, gas 2,
    /// oil and water meters, well, test and products), the sibling of ConfigurationScreenEChartFamily.
    /// </summary>
    public partial class ConfigurationScreenEPlusTS : UserControl
    {
        #region variables

        /// <summary>
        /// Raised by raiseEvent with the sender and arguments of the click; the action itself runs
        /// only when doEvent is called later, using the _eventType stored just before raising.
        /// </summary>
        public event stopThreadEvent mainEvent;
        /// <summary>
        /// Raised with an activeScreen value in the sender argument rather than with this control.
        /// </summary>
        public event ChangeStateEventHandler changeState;
        /// <summary>
        /// Set true by setMode only when diagnostic mode is entered and false otherwise; the public
        /// setter lets the owner clear it after its own reads.
        /// </summary>
        private bool _firstRead = true;
        /// <summary>
        /// The action of the last click, kept between raiseEvent and doEvent; a second click before
        /// doEvent runs replaces it.
        /// </summary>
        private EventType _eventType;
        /// <summary>
        /// Settings windows open only while this is CONFIGURATION; it changes only in setMode.
        /// </summary>
        private activeScreen _screenMode = activeScreen.CONFIGURATION;
        /// <summary>
        /// Set by each expander handler and after the oil BS&amp;W override; nothing in this class
        /// sets it back to false, so the owner must reset it through reorganizeGroups.
        /// </summary>
        private bool _reorganizeGroups = false;
        /// <summary>
        /// The gas meter type last drawn; before the first setGasMeter it holds the enum's default
        /// value, which is why setGasMeter also checks the drawing count.
        /// </summary>
        private MainMeterType _mainMeterType;
        /// <summary>
        /// Shared with every window opened here and passed to each drawing's refresh; it stays null
        /// until initializeConfigurationScreen, so refresh and the click handlers need that call
        /// first.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Owner of the settings dialogs; doEvent replaces it with the window it is given.
        /// </summary>
        private Window _owner;

        #endregion

        /// <summary>
        /// Only wires events; register groups and drawings are set up later by
        /// initializeConfigurationScreen.
        /// </summary>
        public ConfigurationScreenEPlusTS()
        {
            // Must come first, since every named control used below is created by the XAML.
            InitializeComponent();

            // Null marks the screen as not yet initialized for any model.
            _appConfig = null;

            // A live switch toggle from the output meter goes through raiseEvent as LIVE_SWITCH,
            // so it passes the same override security check as the override buttons.
            switchOutputMeter1.myEvent += new stopThreadEvent(switchOutputMeter1_myEvent);

            // Wired once here: initializeConfigurationScreen runs again on every model change.
            myExpanderAnalogOutput.Expanded += new RoutedEventHandler(myExpanderAnalogOutput_Expanded);
            myExpanderAnalogOutput.Collapsed += new RoutedEventHandler(myExpanderAnalogOutput_Collapsed);
            myExpanderSW.Expanded += new RoutedEventHandler(myExpanderSW_Expanded);
            myExpanderSW.Collapsed += new RoutedEventHandler(myExpanderSW_Collapsed);
            myExpanderStatus.Expanded += new RoutedEventHandler(myExpanderStatus_Expanded);
            myExpanderStatus.Collapsed += new RoutedEventHandler(myExpanderStatus_Collapsed);
        }

        #region properties

        /// <summary>
        /// Read-only view of the mode; it changes only through setMode.
        /// </summary>
        public activeScreen activeMode
        {
            get { return _screenMode; }
        }

        /// <summary>
        /// Read by the owner to decide whether the static groups must still be read before polling
        /// the live ones.
        /// </summary>
        public bool firstRead
        {
            get { return _firstRead; }
            set { _firstRead = value; }
        }

        /// <summary>
        /// Polled by the owner; when true, it is expected to clear the lists and call
        /// reorganizeGroupsMethod.
        /// </summary>
        public bool reorganizeGroups
        {
            get { return _reorganizeGroups; }
            set { _reorganizeGroups = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets up the screen and fills the static and live register-group lists that the caller
        /// reads. The screen starts offline (live=false); another model hides the grid.
        /// </summary>
        public void initializeConfigurationScreen(ref AppConfig appConfig, ref List<String> groupsStatic, ref List<string> groupsLive, Window owner)
        {
            // The same object is kept, not copied, so changes made by the dialogs opened here are
            // seen by refresh.
            _appConfig = appConfig;
            // For another model this is the only mode setting made; for E-Plus TS, setMode sets it
            // again.
            _appConfig.live = false;
            _owner = owner;

            // Only the E-Plus TS model gets groups from this screen; for any other model the lists
            // are left exactly as passed.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                MainGrid.Visibility = Visibility.Visible;
                // Must run before ePlusTSGroups, because the ANALOG_OUT group depends on
                // analogOutputGauge.isActive, which setFlowComputer restores from the saved
                // settings.
                setFlowComputer();
                ePlusTSGroups(ref groupsStatic, ref groupsLive);
            }
            else
            {
                // Hidden, not collapsed, so the control keeps its layout space.
                MainGrid.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Tells each shared drawing control which meter it shows, then restores the mode and the
        /// expander states.
        /// </summary>
        private void setFlowComputer()
        {
            // M1 and M2 are the two gas meters, M3 is oil and M4 is water, matching the
            // calibration targets chosen in setCalibrationPopUp.
            m1PressureMeter.meterType = MeterType.M1_PRESSURE;
            m2PressureMeter.meterType = MeterType.M2_PRESSURE;
            m3PressureMeter.meterType = MeterType.M3_PRESSURE;
            m4PressureMeter.meterType = MeterType.M4_PRESSURE;
            m1TemperatureMeter.meterType = MeterType.M1_TEMPERATURE;
            m2TemperatureMeter.meterType = MeterType.M2_TEMPERATURE;
            m3TemperatureMeter.meterType = MeterType.M3_TEMPERATURE;
            m4TemperatureMeter.meterType = MeterType.M4_TEMPERATURE;
            // Only the oil meter has a BS&W gauge.
            m3BSWMeter.meterType = MeterType.M3_BSW;
            // Only the two gas meters have a DP meter.
            m1MainMeterDP.meterType = MeterTypeDP.METER1;
            m2MainMeterDP.meterType = MeterTypeDP.METER2;

            flowMonitorGas1.flowType = FlowType.GAS1;
            flowMonitorGas2.flowType = FlowType.GAS2;
            flowMonitorOil.flowType = FlowType.OIL;
            flowMonitorWater.flowType = FlowType.WATER;
            // The oil and water meters are drawn as turbines; the gas meter is drawn in
            // gridGasMeter by setGasMeter.
            turbineMeterOil.turbineType = TurbineType.OIL;
            turbineMeterWater.turbineType = TurbineType.WATER;

            // The flow type comes first: initializeFlowMonitor reads the saved per-day/hour and
            // unit choice of that flow.
            flowRateUnitMeterGas1.FlowType = FlowType.GAS1;
            flowRateUnitMeterGas2.FlowType = FlowType.GAS2;
            flowRateUnitMeterOil.FlowType = FlowType.OIL;
            flowRateUnitMeterWater.FlowType = FlowType.WATER;
            flowRateUnitMeterGas1.initializeFlowMonitor(ref _appConfig);
            flowRateUnitMeterGas2.initializeFlowMonitor(ref _appConfig);
            flowRateUnitMeterOil.initializeFlowMonitor(ref _appConfig);
            flowRateUnitMeterWater.initializeFlowMonitor(ref _appConfig);

            // Must run before setMode, whose refresh calls statusInputsMeter1.refresh without an
            // AppConfig argument.
            statusInputsMeter1.initialize(ref _appConfig);

            // Ends in a first refresh with live=false and _firstRead=false.
            setMode(activeScreen.CONFIGURATION);

            // Restores the expanders from the saved diagnostic settings; the meters follow them.
            myExpanderAnalogOutput.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled;
            myExpanderSW.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled;
            myExpanderStatus.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled;
            // Set directly because the handlers fire only when IsExpanded changes; an expander
            // already in its saved state raises no event.
            analogOutputGauge.isActive = myExpanderAnalogOutput.IsExpanded;
            switchOutputMeter1.isActive = myExpanderSW.IsExpanded;
            statusInputsMeter1.isActive = myExpanderStatus.IsExpanded;
        }

        /// <summary>
        /// Collapsing stops the gauge and flags a group rebuild, since ePlusTSGroups adds
        /// ANALOG_OUT only while the gauge is active; Handled stops the routed event from reaching
        /// enclosing elements.
        /// </summary>
        private void myExpanderAnalogOutput_Collapsed(object sender, RoutedEventArgs e)
        {
            analogOutputGauge.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled = false;
            e.Handled = true;
        }

        private void myExpanderAnalogOutput_Expanded(object sender, RoutedEventArgs e)
        {
            analogOutputGauge.isActive = true;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled = true;
            e.Handled = true;
        }

        /// <summary>
        /// Same pattern for the switch output: the flag lets the owner rebuild the lists with the
        /// switch meter's new state.
        /// </summary>
        private void myExpanderSW_Collapsed(object sender, RoutedEventArgs e)
        {
            switchOutputMeter1.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled = false;
            e.Handled = true;
        }

        private void myExpanderSW_Expanded(object sender, RoutedEventArgs e)
        {
            switchOutputMeter1.isActive = true;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled = true;
            e.Handled = true;
        }

        /// <summary>
        /// Same pattern for the status inputs meter.
        /// </summary>
        private void myExpanderStatus_Collapsed(object sender, RoutedEventArgs e)
        {
            statusInputsMeter1.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled = false;
            e.Handled = true;
        }

        private void myExpanderStatus_Expanded(object sender, RoutedEventArgs e)
        {
            statusInputsMeter1.isActive = true;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled = true;
            e.Handled = true;
        }

        /// <summary>
        /// Re-adds the groups; the caller passes cleared lists.
        /// </summary>
        public void reorganizeGroupsMethod(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            // Any other model adds nothing, so the cleared lists stay empty.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                ePlusTSGroups(ref groupsStatic, ref groupsLive);
            }
        }

        /// <summary>
        /// The groups the drawings read. The per-well oil BS&amp;W overrides (DATA_B_2) are static:
        /// all eight are read, so a change of well needs no new read.
        /// </summary>
        private void ePlusTSGroups(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            //------------------ STATIC GROUPS ---------------------
            groupsStatic.Add(GroupsFC.COMPANY_INFO.ToString());
            // CFG_1, UNITS and ANALOG_TAGS are static: they are read once rather than on every
            // poll.
            groupsStatic.Add(GroupsFC.CFG_1.ToString());
            groupsStatic.Add(GroupsFC.UNITS.ToString());
            groupsStatic.Add(GroupsFC.ANALOG_TAGS.ToString());
            // The names are built as text, so well 3 gives "WELL3_DATA_B_2"; they must match the
            // register table's group names exactly.
            for (int well = 1; well <= 8; well++)
            {
                groupsStatic.Add("WELL" + well + "_DATA_B_2");
            }
            // Read only while the analog output expander is open; toggling the expander needs the
            // rebuild that _reorganizeGroups asks for.
            if (analogOutputGauge.isActive)
            {
                groupsStatic.Add(GroupsFC.ANALOG_OUT.ToString());
            }

            //---------------------LIVE GROUPS ----------------------
            groupsLive.Add(GroupsFC.TESTING.ToString());
            // These groups are polled repeatedly in diagnostic mode: the current data, overrides,
            // frequency, alarms, clock and enclosure temperature that refresh draws.
            groupsLive.Add(GroupsFC.CURRENT_DATA_A.ToString());
            groupsLive.Add(GroupsFC.CURRENT_VIEW2.ToString());
            groupsLive.Add(GroupsFC.OVERRIDE_2.ToString());
            groupsLive.Add(GroupsFC.FREQUENCY.ToString());
            groupsLive.Add(GroupsFC.CURRENT_ALARMS2.ToString());
            groupsLive.Add(GroupsFC.DATE_TIME.ToString());
            groupsLive.Add(GroupsFC.ENCLOSURE_TEMP_LIVE.ToString());

            // One call adds the groups of all nine E-Plus TS gauges and of both DP meters.
            m1PressureMeter.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            // The output and status meters add their own groups, which reorganizeGroupsMethod adds
            // again after an expander changes.
            analogOutputGauge.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            switchOutputMeter1.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            statusInputsMeter1.groupsForReading(ref groupsStatic, ref groupsLive);
        }

        /// <summary>
        /// Copies the mode into the table functions on every redraw, so a mode change made by
        /// setMode takes effect on the next refresh.
        /// </summary>
        public void refresh()
        {
            _appConfig.modbusTableFunctions.liveReading = _appConfig.live;

            // Must come before refreshGasMeterIDs, which reads gridGasMeter.Children[0] and needs
            // the drawing setGasMeter leaves there.
            setGasMeter();

            // Each gauge reads its own registers from the shared AppConfig, chosen by the
            // meterType set in setFlowComputer.
            m1PressureMeter.refresh(_appConfig);
            m2PressureMeter.refresh(_appConfig);
            m3PressureMeter.refresh(_appConfig);
            m4PressureMeter.refresh(_appConfig);
            m1TemperatureMeter.refresh(_appConfig);
            m2TemperatureMeter.refresh(_appConfig);
            m3TemperatureMeter.refresh(_appConfig);
            m4TemperatureMeter.refresh(_appConfig);
            m3BSWMeter.refresh(_appConfig);
            m1MainMeterDP.refresh(_appConfig);
            m2MainMeterDP.refresh(_appConfig);

            refreshGasMeterIDs();

            flowMonitorGas1.refresh(_appConfig);
            flowMonitorGas2.refresh(_appConfig);
            flowMonitorOil.refresh(_appConfig);
            flowMonitorWater.refresh(_appConfig);
            turbineMeterOil.refresh(_appConfig);
            turbineMeterWater.refresh(_appConfig);

            // Well, test, products and company drawings are refreshed in both modes.
            wellSelectorMeter.refresh(_appConfig);
            testMeter.refresh(_appConfig);
            productsMeter.refresh(_appConfig);
            companyNameAndLocationMeter.refresh(_appConfig);

            // Refreshed in both modes, although setMode shows their panels only in diagnostic
            // mode.
            digitalClock.refresh(_appConfig);
            calendar.refresh(_appConfig);
            enclosureTemperature.refresh(_appConfig);

            analogOutputGauge.refresh(_appConfig);
            switchOutputMeter1.refresh(_appConfig);
            // Takes no argument; it uses the AppConfig given to initialize in setFlowComputer.
            statusInputsMeter1.refresh();

            // Overrides and calibrations come last: they set their controls' visibility from
            // isOnLine and live, after the meters have been drawn.
            refreshOverrides();

            refreshCalibrations();

            // Forces a layout pass now, so changes to visibility and to the gas meter drawing are
            // measured before the method returns.
            this.UpdateLayout();
        }

        /// <summary>
        /// Draws the gas meter of the wells from FLOW_EQ_TYPE, which the TS gas settings write
        /// (0 orifice, 1 wedge, 2 smart cone); the drawing is rebuilt only when the type changes.
        /// </summary>
        private void setGasMeter()
        {
            // Any value that the mapping does not turn into WEDGE or SMART_CONE falls to the
            // default branch below and is drawn as an orifice.
            MainMeterType meterType = EquationType.getMainMeter(_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE), FlowComputer.EPLUS_TS);
            // The count check makes the first call draw even when the new type equals the field's
            // default value.
            if (meterType == _mainMeterType && gridGasMeter.Children.Count == 1)
            {
                return;
            }
            _mainMeterType = meterType;
            // Cleared first so the grid always holds exactly one drawing, which refreshGasMeterIDs
            // relies on.
            gridGasMeter.Children.Clear();
            switch (_mainMeterType)
            {
                case MainMeterType.WEDGE:
                    {
                        // The wedge drawing is added without setting a diameter visibility.
                        gridGasMeter.Children.Add(new WedgeMeter());
                        break;
                    }
                case MainMeterType.SMART_CONE:
                    {
                        SmartConeMeter smartConeMeter = new SmartConeMeter();
                        // Shows the diameter on the smart cone drawing, as the orifice branch does
                        // below.
                        smartConeMeter.isDiameterVisible = Visibility.Visible;
                        gridGasMeter.Children.Add(smartConeMeter);
                        break;
                    }
                // ORIFICE and any unmapped type both draw an orifice.
                default:
                    {
                        OrificeMeter orificeMeter = new OrificeMeter();
                        orificeMeter.isDiameterVisible = Visibility.Visible;
                        gridGasMeter.Children.Add(orificeMeter);
                        break;
                    }
            }
        }

        /// <summary>
        /// Index 0 exists because setGasMeter runs first in refresh and leaves one child; the type
        /// test picks which drawing's refresh to call.
        /// </summary>
        private void refreshGasMeterIDs()
        {
            if (gridGasMeter.Children[0] is OrificeMeter)
            {
                (gridGasMeter.Children[0] as OrificeMeter).refresh(_appConfig);
            }
            else if (gridGasMeter.Children[0] is SmartConeMeter)
            {
                (gridGasMeter.Children[0] as SmartConeMeter).refresh(_appConfig);
            }
        }

        /// <summary>
        /// Runs the action chosen by the last click, after the owner has stopped polling. Nothing
        /// runs unless checkSecurity passes, which may show a login.
        /// </summary>
        public void doEvent(Window owner)
        {
            // Later dialogs use the window the owner passes now.
            _owner = owner;

            // A false result, including any event type that checkSecurity does not list, skips the
            // action.
            if (checkSecurity())
            {
                switch (_eventType)
                {
                    case EventType.CALIBRATION_RESET:
                        // Uses the target that setCalibrationPopUp stored in calibrationPopup.Tag
                        // when the popup was opened.
                        resetCalibration();
                        break;
                    case EventType.CALIBRATION_OFFSET:
                        // Offset and full calibration open on the popup's target; the final 0 is
                        // passed through unchanged.
                        new OffsetCalibration(ref _appConfig, calibrationTag().target, 0).ShowDialog();
                        break;
                    case EventType.CALIBRATION_FULL:
                        new FullCalibration(ref _appConfig, calibrationTag().target, 0).ShowDialog();
                        break;
                    case EventType.DATA_VERIFICATION:
                        new DataVerification(ref _appConfig).ShowDialog();
                        break;
                    case EventType.OVERRIDE_DATE_TIME:
                        new DateTimeSettings(ref _appConfig).ShowDialog();
                        break;
                    case EventType.OVERRIDE_M1_PRESSURE:
                        // The pressure and temperature overrides share one dialog, with the
                        // OverrideType choosing the meter.
                        openOverrideDialog(OverrideType.M1_PRESSURE);
                        break;
                    case EventType.OVERRIDE_M2_PRESSURE:
                        openOverrideDialog(OverrideType.M2_PRESSURE);
                        break;
                    case EventType.OVERRIDE_M3_PRESSURE:
                        openOverrideDialog(OverrideType.M3_PRESSURE);
                        break;
                    case EventType.OVERRIDE_M4_PRESSURE:
                        openOverrideDialog(OverrideType.M4_PRESSURE);
                        break;
                    case EventType.OVERRIDE_M1_TEMPERATURE:
                        openOverrideDialog(OverrideType.M1_TEMPERATURE);
                        break;
                    case EventType.OVERRIDE_M2_TEMPERATURE:
                        openOverrideDialog(OverrideType.M2_TEMPERATURE);
                        break;
                    case EventType.OVERRIDE_M3_TEMPERATURE:
                        openOverrideDialog(OverrideType.M3_TEMPERATURE);
                        break;
                    case EventType.OVERRIDE_M4_TEMPERATURE:
                        openOverrideDialog(OverrideType.M4_TEMPERATURE);
                        break;
                    case EventType.OVERRIDE_M3_BSW:
                        // The oil BS&W override needs the selected well, so it has its own method
                        // instead of openOverrideDialog.
                        startOverrideM3BSW();
                        break;
                    case EventType.OVERRIDE_SW:
                        // Flips a flag held by the switch meter; refreshOverrides sets it back to
                        // false whenever the screen is not both connected and live.
                        switchOutputMeter1.isOverrideOn = !switchOutputMeter1.isOverrideOn;
                        break;
                    case EventType.LIVE_SWITCH:
                        switchOutputMeter1.enableDisableSW();
                        break;
                    case EventType.TEST_REQUEST:
                        // Redraws right after the dialog so the test state shows without waiting
                        // for the next poll.
                        new TestRequestWindow(ref _appConfig, _owner).ShowDialog();
                        refresh();
                        break;
                }
            }
        }

        /// <summary>
        /// Calibrations need the calibration login; overrides, the switch outputs and the test
        /// request, which write to the running device, need the override login. Other types
        /// return false.
        /// </summary>
        private bool checkSecurity()
        {
            switch (_eventType)
            {
                case EventType.CALIBRATION_RESET:
                case EventType.CALIBRATION_OFFSET:
                case EventType.CALIBRATION_FULL:
                case EventType.DATA_VERIFICATION:
                    // Data verification counts as a calibration action here, not as an override.
                    return checkSecurityType(Security.SecurityTypes.CALIBRATION);
                case EventType.OVERRIDE_DATE_TIME:
                case EventType.OVERRIDE_M1_PRESSURE:
                case EventType.OVERRIDE_M2_PRESSURE:
                case EventType.OVERRIDE_M3_PRESSURE:
                case EventType.OVERRIDE_M4_PRESSURE:
                case EventType.OVERRIDE_M1_TEMPERATURE:
                case EventType.OVERRIDE_M2_TEMPERATURE:
                case EventType.OVERRIDE_M3_TEMPERATURE:
                case EventType.OVERRIDE_M4_TEMPERATURE:
                case EventType.OVERRIDE_M3_BSW:
                case EventType.OVERRIDE_SW:
                case EventType.LIVE_SWITCH:
                case EventType.TEST_REQUEST:
                    // Every action that writes to the running device shares the override login.
                    return checkSecurityType(Security.SecurityTypes.OVERRIDE);
            }
            return false;
        }

        private bool checkSecurityType(Security.SecurityTypes securityType)
        {
            // A new Security object is made on every check.
            Security.Security security = new Security.Security(ref _appConfig);
            return security.checkSecurityType(securityType);
        }

        /// <summary>
        /// Stores the event type and lets the owner stop polling and call doEvent.
        /// </summary>
        private void raiseEvent(EventType eventType, object sender, EventArgs e)
        {
            // Stored before raising, so doEvent sees it; with no subscriber the event is not
            // raised and nothing runs.
            _eventType = eventType;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        #endregion

        #region Calibration

        /// <summary>
        /// Calibration clicks only open the popup; nothing is written until one of its buttons
        /// raises an event.
        /// </summary>
        private void calibrationControlM1Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_1_METER_PRESSURE);
        }

        private void calibrationControlM1Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_1_METER_TEMPERATURE);
        }

        private void calibrationControlM1DP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_1_METER_DP);
        }

        private void calibrationControlM2Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_2_METER_PRESSURE);
        }

        private void calibrationControlM2Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_2_METER_TEMPERATURE);
        }

        private void calibrationControlM2DP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.GAS_2_METER_DP);
        }

        private void calibrationControlM3Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.OIL_METER_PRESSURE);
        }

        private void calibrationControlM3Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.OIL_METER_TEMPERATURE);
        }

        private void calibrationControlM3BSW_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.OIL_METER_BSW);
        }

        private void calibrationControlM4Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.WATER_METER_PRESSURE);
        }

        private void calibrationControlM4Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.WATER_METER_TEMPERATURE);
        }

        /// <summary>
        /// The enclosure temperature has no assignment register and is handled as its own case in
        /// setCalibrationPopUp.
        /// </summary>
        private void calibrationControlEnclosureTemperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.ENCLOSURE_TEMPERATURE);
        }

        /// <summary>
        /// The cast expects the CalibrationPopupTagInfo that setCalibrationPopUp stores before any
        /// calibration button can be shown.
        /// </summary>
        private CalibrationPopupTagInfo calibrationTag()
        {
            return (CalibrationPopupTagInfo)calibrationPopup.Tag;
        }

        /// <summary>
        /// Builds and opens the calibration menu for one input and keeps the target in
        /// calibrationPopup.Tag for the action chosen next. The meter's M*_ASSIGN register picks
        /// the input as the TS drawings read it: 1 to 3 analog inputs, 10 the multivariable (for
        /// pressure, temperature and DP only); anything else offers no action.
        /// </summary>
        private void setCalibrationPopUp(CalibrationMeter meter)
        {
            // A new tag on each opening, so no target or assignment carries over from an earlier
            // popup.
            CalibrationPopupTagInfo tag = new CalibrationPopupTagInfo();
            // Stays 0 for the enclosure temperature, which has no case in the switch below.
            UInt16 assignment = 0;
            // Left null for BS&W, so a BS&W assignment of 10 falls through to "Not assigned".
            CalibrationTarget? multivariableTarget = null;
            bool isCalibrated = true;

            // ENCLOSURE_TEMPERATURE has no case here; the test that follows handles it before
            // looking at the assignment.
            switch (meter)
            {
                case CalibrationMeter.GAS_1_METER_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M1_PF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_PF;
                    break;
                case CalibrationMeter.GAS_1_METER_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M1_TF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_TF;
                    break;
                case CalibrationMeter.GAS_1_METER_DP:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M1_DP_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_DP;
                    break;
                case CalibrationMeter.GAS_2_METER_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M2_PF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_PF;
                    break;
                case CalibrationMeter.GAS_2_METER_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M2_TF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_TF;
                    break;
                case CalibrationMeter.GAS_2_METER_DP:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M2_DP_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_DP;
                    break;
                case CalibrationMeter.OIL_METER_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_PF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_PF;
                    break;
                case CalibrationMeter.OIL_METER_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_TF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_TF;
                    break;
                // BS&W can only be calibrated through an analog input.
                case CalibrationMeter.OIL_METER_BSW:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M3_BSW_ASSIGN);
                    break;
                case CalibrationMeter.WATER_METER_PRESSURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M4_PF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_PF;
                    break;
                case CalibrationMeter.WATER_METER_TEMPERATURE:
                    assignment = _appConfig.getUInt16(RegisterNamesFC.M4_TF_ASSIGN);
                    multivariableTarget = CalibrationTarget.MULTIVARIABLE_TF;
                    break;
            }

            // Checked first, so the enclosure's assignment of 0 never reaches the "Not assigned"
            // branch.
            if (meter == CalibrationMeter.ENCLOSURE_TEMPERATURE)
            {
                calibrationPopupMenuTitle.Content = "Enclosure Temperature";
                tag.target = CalibrationTarget.ENCLOSURE_TEMPERATURE;
            }
            else if (assignment >= 1 && assignment <= 3)
            {
                calibrationPopupMenuTitle.Content = "Analog " + assignment + " Calibration";
                // Assignment 2 gives "Analog 2 Calibration" and ANALOG_INPUT_1 + 1, which is
                // ANALOG_INPUT_2; this relies on ANALOG_INPUT_1 to 3 being consecutive enum
                // values.
                tag.target = CalibrationTarget.ANALOG_INPUT_1 + (assignment - 1);
            }
            else if (assignment == 10 && multivariableTarget.HasValue)
            {
                // Only the title depends on the kind; the target is the multivariable target
                // picked in the switch.
                if (multivariableTarget == CalibrationTarget.MULTIVARIABLE_DP)
                {
                    calibrationPopupMenuTitle.Content = "Multivariable DP";
                }
                else if (multivariableTarget == CalibrationTarget.MULTIVARIABLE_PF)
                {
                    calibrationPopupMenuTitle.Content = "Multivariable Pressure";
                }
                else
                {
                    calibrationPopupMenuTitle.Content = "Multivariable Temperature";
                }
                tag.target = multivariableTarget.Value;
            }
            else
            {
                // tag.target keeps its default here, but every action button is collapsed below,
                // so this popup cannot raise a calibration event.
                calibrationPopupMenuTitle.Content = "Not assigned";
                isCalibrated = false;
            }

            // Enclosure temperature allows only reset and offset.
            Visibility all = isCalibrated ? Visibility.Visible : Visibility.Collapsed;
            // For example, an assigned pressure input shows all four buttons, the enclosure shows
            // only reset and offset, and an unassigned input shows none.
            Visibility inputOnly = isCalibrated && meter != CalibrationMeter.ENCLOSURE_TEMPERATURE ? Visibility.Visible : Visibility.Collapsed;
            myButtonResetCalibration.Visibility = all;
            myButtonOffsetCalibration.Visibility = all;
            myButtonFullCalibration.Visibility = inputOnly;
            myButtonDataVerification.Visibility = inputOnly;

            // Stores the raw assignment, which is 0 for the enclosure temperature.
            tag.assigned = assignment;
            tag.calibrationMeter = meter;
            calibrationPopup.Tag = tag;
            calibrationPopup.IsOpen = true;
        }

        /// <summary>
        /// The popup buttons only record the action; doEvent runs it after the owner stops polling
        /// and security passes.
        /// </summary>
        private void myButtonResetCalibration_Click(object sender, RoutedEventArgs e)
        {
            raiseEvent(EventType.CALIBRATION_RESET, sender, e);
        }

        private void myButtonOffsetCalibration_Click(object sender, RoutedEventArgs e)
        {
            raiseEvent(EventType.CALIBRATION_OFFSET, sender, e);
        }

        private void myButtonFullCalibration_Click(object sender, RoutedEventArgs e)
        {
            raiseEvent(EventType.CALIBRATION_FULL, sender, e);
        }

        private void myButtonDataVerification_Click(object sender, RoutedEventArgs e)
        {
            raiseEvent(EventType.DATA_VERIFICATION, sender, e);
        }

        /// <summary>
        /// Writes 0 to the calibration index register of the target chosen in the popup.
        /// </summary>
        private void resetCalibration()
        {
            CalibrationTarget calibrationTarget = calibrationTag().target;

            Logger.Logger.Info("Reset calibration button pressed. Selected calibration is " + calibrationTarget.ToString(), "Calibration");

            // Each target has its own calibration index register; a target not listed here writes
            // nothing.
            switch (calibrationTarget)
            {
                case CalibrationTarget.ANALOG_INPUT_1:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, "Analog Input 1", calibrationTarget);
                    break;
                case CalibrationTarget.ANALOG_INPUT_2:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, "Analog Input 2", calibrationTarget);
                    break;
                case CalibrationTarget.ANALOG_INPUT_3:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, "Analog Input 3", calibrationTarget);
                    break;
                case CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    // The enclosure temperature resets through CALIBRATION_INDEX_TF.
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.CALIBRATION_INDEX_TF, "Enclosure Temperature", calibrationTarget);
                    break;
                case CalibrationTarget.MULTIVARIABLE_DP:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, "Multivariable DP", calibrationTarget);
                    break;
                case CalibrationTarget.MULTIVARIABLE_PF:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, "Multivariable Pressure", calibrationTarget);
                    break;
                case CalibrationTarget.MULTIVARIABLE_TF:
                    CalibrationAdditionals.resetCalibration(_appConfig, RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, "Multivariable Temperature", calibrationTarget);
                    break;
            }
        }

        /// <summary>
        /// Calibration buttons appear only when connected and in live mode.
        /// </summary>
        private void refreshCalibrations()
        {
            // Offline or in configuration mode every calibration control is collapsed, so none of
            // them can be clicked.
            Visibility visibility = _appConfig.isOnLine && _appConfig.live ? Visibility.Visible : Visibility.Collapsed;
            calibrationControlM1Pressure.Visibility = visibility;
            calibrationControlM1Temperature.Visibility = visibility;
            calibrationControlM1DP.Visibility = visibility;
            calibrationControlM2Pressure.Visibility = visibility;
            calibrationControlM2Temperature.Visibility = visibility;
            calibrationControlM2DP.Visibility = visibility;
            calibrationControlM3Pressure.Visibility = visibility;
            calibrationControlM3Temperature.Visibility = visibility;
            calibrationControlM3BSW.Visibility = visibility;
            calibrationControlM4Pressure.Visibility = visibility;
            calibrationControlM4Temperature.Visibility = visibility;
            calibrationControlEnclosureTemperature.Visibility = visibility;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Each override control only records its type; the dialog opens in doEvent after the
        /// override login.
        /// </summary>
        private void overrideControlM1Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M1_PRESSURE, sender, e);
        }

        private void overrideControlM2Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M2_PRESSURE, sender, e);
        }

        private void overrideControlM3Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M3_PRESSURE, sender, e);
        }

        private void overrideControlM4Pressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M4_PRESSURE, sender, e);
        }

        private void overrideControlM1Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M1_TEMPERATURE, sender, e);
        }

        private void overrideControlM2Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M2_TEMPERATURE, sender, e);
        }

        private void overrideControlM3Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M3_TEMPERATURE, sender, e);
        }

        private void overrideControlM4Temperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M4_TEMPERATURE, sender, e);
        }

        private void overrideControlM3BSW_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_M3_BSW, sender, e);
        }

        private void overrideControlDateTime_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.OVERRIDE_DATE_TIME, sender, e);
        }

        private void overrideControlSwitchOutput_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The switch override toggles the meter's override flag in doEvent and opens no
            // dialog.
            raiseEvent(EventType.OVERRIDE_SW, sender, e);
        }

        private void switchOutputMeter1_myEvent(object sender, EventArgs e)
        {
            raiseEvent(EventType.LIVE_SWITCH, sender, e);
        }

        private void openOverrideDialog(OverrideType overrideType)
        {
            // Opened modally, so doEvent returns only after the dialog is closed.
            Overrides.Overrides overrideWindow = new Overrides.Overrides(ref _appConfig, overrideType);
            overrideWindow.ShowDialog();
        }

        /// <summary>
        /// The oil BS&amp;W override is the selected well's WELLn_OIL_BSW_OVERR, the value the oil
        /// BS&amp;W gauge shows when no input is assigned. With no valid well there is no register.
        /// The static groups are read again so the gauge shows the new value.
        /// </summary>
        private void startOverrideM3BSW()
        {
            // Wells 1 to 8 are valid; any other number opens nothing.
            UInt16 well = _appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER);
            if (well >= 1 && well <= 8)
            {
                // Well 5 gives "WELL5_OIL_BSW_OVERR"; Enum.Parse throws when no enum member has
                // that name.
                RegisterNamesFC register = (RegisterNamesFC)Enum.Parse(typeof(RegisterNamesFC), "WELL" + well + "_OIL_BSW_OVERR");
                Overrides.Overrides overrideWindow = new Overrides.Overrides(ref _appConfig, OverrideType.M3_BSW, register);
                overrideWindow.ShowDialog();
                // Set after the dialog closes, whether or not a value was written.
                _reorganizeGroups = true;
            }
        }

        /// <summary>
        /// Override indicators and the test request show only when connected and live. An override
        /// is in use while its register holds a value other than 0 (Reset writes 0).
        /// </summary>
        private void refreshOverrides()
        {
            if (_appConfig.isOnLine == true && _appConfig.live == true)
            {
                // Read once and used for the BS&W indicator below.
                UInt16 well = _appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER);

                // Each pressure and temperature indicator turns on when its override register is
                // not 0.
                overrideControlM1Pressure.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M1_PF) != 0;
                overrideControlM2Pressure.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M2_PF) != 0;
                overrideControlM3Pressure.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M3_PF) != 0;
                overrideControlM4Pressure.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M4_PF) != 0;
                overrideControlM1Temperature.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M1_TF) != 0;
                overrideControlM2Temperature.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M2_TF) != 0;
                overrideControlM3Temperature.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M3_TF) != 0;
                overrideControlM4Temperature.isOverridden = _appConfig.getFloat(RegisterNamesFC.OVERRIDE_M4_TF) != 0;
                // The well is checked before the name is built, so well 0 or 9 reads nothing and
                // shows as not overridden; well 3 reads "WELL3_OIL_BSW_OVERR".
                overrideControlM3BSW.isOverridden = well >= 1 && well <= 8 && _appConfig.getFloat("WELL" + well + "_OIL_BSW_OVERR") != 0;
                // Any value other than 0 in DIAG_MODE shows the switch output as overridden.
                overrideControlSwitchOutput.isOverridden = Convert.ToBoolean(_appConfig.getUInt16(RegisterNamesFC.DIAG_MODE));
            }
            else
            {
                // Outside live mode, the indicators keep their last values, but the switch meter's
                // override flag is cleared.
                switchOutputMeter1.isOverrideOn = false;
            }

            Visibility visibility = _appConfig.isOnLine && _appConfig.live ? Visibility.Visible : Visibility.Collapsed;
            overrideControlM1Pressure.Visibility = visibility;
            overrideControlM2Pressure.Visibility = visibility;
            overrideControlM3Pressure.Visibility = visibility;
            overrideControlM4Pressure.Visibility = visibility;
            overrideControlM1Temperature.Visibility = visibility;
            overrideControlM2Temperature.Visibility = visibility;
            overrideControlM3Temperature.Visibility = visibility;
            overrideControlM4Temperature.Visibility = visibility;
            overrideControlM3BSW.Visibility = visibility;
            overrideControlDateTime.Visibility = visibility;
            overrideControlSwitchOutput.Visibility = visibility;
            // The test request button follows the same rule as the override controls.
            testRequestButton.Visibility = visibility;
        }

        /// <summary>
        /// Test requests go through raiseEvent and doEvent, so they need the override login.
        /// </summary>
        private void testRequestButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            raiseEvent(EventType.TEST_REQUEST, sender, e);
        }

        #endregion

        #region Settings windows

        /// <summary>
        /// Settings windows open only in configuration mode; the screen is redrawn after each.
        /// </summary>
        private void startAssignments(MeterTypeForAssignment meterType)
        {
            // In diagnostic mode, clicks on the gauges are ignored.
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, meterType, _owner);
                assignmentsWindow.ShowDialog();
                // Redraws after the dialog closes, whatever the user did in it.
                refresh();
            }
        }

        /// <summary>
        /// Each gauge click opens the assignments window for its own meter and signal.
        /// </summary>
        private void m1PressureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M1_PRESSURE);
        }

        private void m2PressureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M2_PRESSURE);
        }

        private void m3PressureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M3_PRESSURE);
        }

        private void m4PressureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M4_PRESSURE);
        }

        private void m1TemperatureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M1_TEMPERATURE);
        }

        private void m2TemperatureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M2_TEMPERATURE);
        }

        private void m3TemperatureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M3_TEMPERATURE);
        }

        private void m4TemperatureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M4_TEMPERATURE);
        }

        private void m3BSWMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M3_BSW);
        }

        private void m1MainMeterDP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M1_MAIN_METER_DP);
        }

        private void m2MainMeterDP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.M2_MAIN_METER_DP);
        }

        /// <summary>
        /// The output and status meters open the same assignments window with their own types.
        /// </summary>
        private void analogOutputGauge_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.ANALOG_OUTPUT);
        }

        private void switchOutputMeter1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.SWITCH);
        }

        private void statusInputsMeter1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startAssignments(MeterTypeForAssignment.STATUS);
        }

        /// <summary>
        /// The gas meter drawing opens the meter settings of the drawn type for the selected well
        /// (well 1 when none is selected, as the TS gas settings do).
        /// </summary>
        private void gasMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startGasMeterForm();
            }
        }

        private void startGasMeterForm()
        {
            // Uses the type from the last setGasMeter, so the window matches the drawing on
            // screen; unmapped types open as an orifice.
            TSWellMeterType meterType;
            switch (_mainMeterType)
            {
                case MainMeterType.WEDGE:
                    meterType = TSWellMeterType.WEDGE;
                    break;
                case MainMeterType.SMART_CONE:
                    meterType = TSWellMeterType.SmartCone;
                    break;
                default:
                    meterType = TSWellMeterType.ORIFICE;
                    break;
            }
            // A WELL_NUMBER of 0 or 9, for example, opens the settings of well 1.
            int well = _appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER);
            if (well < 1 || well > 8)
            {
                well = 1;
            }
            // The window is given the drawn meter type and the well number worked out above.
            MainMeterSettingsWindowTS mainMeterSettingsWindow = new MainMeterSettingsWindowTS(ref _appConfig, _owner, meterType, well);
            mainMeterSettingsWindow.ShowDialog();
            refresh();
        }

        /// <summary>
        /// The gas flow monitors open the shared TS gas settings, which write FLOW_EQ_TYPE, so the
        /// refresh afterward may redraw the gas meter.
        /// </summary>
        private void flowMonitorGas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startGasSettingsForm();
            }
        }

        private void startGasSettingsForm()
        {
            TSGasMeterSettings gasMeterSettings = new TSGasMeterSettings(ref _appConfig, _owner);
            gasMeterSettings.ShowDialog();
            refresh();
        }

        /// <summary>
        /// The oil and water meters each open their own TS settings window.
        /// </summary>
        private void oilMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startOilSettingsForm();
            }
        }

        private void startOilSettingsForm()
        {
            TSOilMeterSettings oilMeterSettings = new TSOilMeterSettings(ref _appConfig, _owner);
            oilMeterSettings.ShowDialog();
            refresh();
        }

        private void waterMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startWaterSettingsForm();
            }
        }

        private void startWaterSettingsForm()
        {
            TSWaterMeterSettings waterMeterSettings = new TSWaterMeterSettings(ref _appConfig, _owner);
            waterMeterSettings.ShowDialog();
            refresh();
        }

        /// <summary>
        /// Opens the E-Plus TS products window and redraws once it closes.
        /// </summary>
        private void productsMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startProducts();
            }
        }

        private void startProducts()
        {
            ProductsEPlusTS productsForm = new ProductsEPlusTS(ref _appConfig, _owner);
            productsForm.ShowDialog();
            refresh();
        }

        /// <summary>
        /// The refresh after well selection redraws the per-well values, such as the oil BS&amp;W
        /// override.
        /// </summary>
        private void wellSelectorMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startWellSelection();
            }
        }

        private void startWellSelection()
        {
            WellSelectionWindow wellSelectionWindow = new WellSelectionWindow(ref _appConfig, _owner);
            wellSelectionWindow.ShowDialog();
            refresh();
        }

        #endregion

        #region Modes

        /// <summary>
        /// Diagnostic mode needs a connection. The owner handles changeState and then calls
        /// setDiagnosticConfiguration.
        /// </summary>
        private void buttonScreenMode_Click(object sender, RoutedEventArgs e)
        {
            // Diagnostic mode is offered only while connected; otherwise the user gets a message
            // and the mode stays.
            if (_appConfig.isOnLine)
            {
                if (changeState != null)
                {
                    // The owner answers by calling setDiagnosticConfiguration.
                    changeState(activeScreen.DIAGNOSTIC, e);
                }
            }
            else
            {
                MessageBox.Show("Appication need to be connected to Flow Computer to go in Diagnostic mode", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void buttonConfigurationMode_Click(object sender, RoutedEventArgs e)
        {
            // Returning to configuration needs no connection.
            if (changeState != null)
            {
                changeState(activeScreen.CONFIGURATION, e);
            }
        }

        /// <summary>
        /// Any value other than DIAGNOSTIC selects configuration mode.
        /// </summary>
        public void setDiagnosticConfiguration(activeScreen activeScreen)
        {
            if (activeScreen == activeScreen.DIAGNOSTIC)
            {
                setMode(activeScreen.DIAGNOSTIC);
            }
            else
            {
                setMode(activeScreen.CONFIGURATION);
            }
        }

        /// <summary>
        /// Diagnostic mode sets live=true, which refresh turns into polling, and _firstRead=true so
        /// the static groups are read first; configuration mode turns both off and hides the
        /// live-only date, time and enclosure temperature.
        /// </summary>
        private void setMode(activeScreen mode)
        {
            bool diagnostic = mode == activeScreen.DIAGNOSTIC;
            _screenMode = mode;
            _appConfig.live = diagnostic;
            _firstRead = diagnostic;

            // Only the button for the mode not in use is enabled: orange shows diagnostic is
            // active, green shows configuration is active, and gray marks the other button.
            buttonDiagnosticMode.IsEnabled = !diagnostic;
            buttonDiagnosticMode.Background = diagnostic ? Brushes.DarkOrange : Brushes.Gray;
            buttonConfigurationMode.IsEnabled = diagnostic;
            buttonConfigurationMode.Background = diagnostic ? Brushes.Gray : Brushes.ForestGreen;

            stackPanelDateTime.Visibility = diagnostic ? Visibility.Visible : Visibility.Collapsed;
            stackPanelEnclosureTemperature.Visibility = diagnostic ? Visibility.Visible : Visibility.Collapsed;

            // Redraws at once, so the calibration and override controls follow the new live flag.
            refresh();
        }

        #endregion
    }
}

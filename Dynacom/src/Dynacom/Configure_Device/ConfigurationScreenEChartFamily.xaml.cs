/*
 * Drives one WPF screen that draws the meters of the five FlowComputer units handled here and lets
 * the user configure, calibrate and override them, all from one shared AppConfig register table.
 * initializeConfigurationScreen stores that AppConfig, prepares every child control for the
 * connected unit and fills the static and live register-group lists that the caller polls. refresh
 * then redraws everything from the table, choosing polling, visibility and the main meter drawing
 * from the screen mode, the connection and the unit. Actions that need a login only record
 * _eventType and raise mainEvent, and doEvent later checks the login and runs the action. Expander
 * handlers save per-feature flags and set reorganizeGroups so the owner can rebuild the lists,
 * while the mode buttons raise changeState and the mode changes only in
 * setDiagnosticConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Dynacom.BasicComponents;
using Dynacom.Configure_Device.Meter_Configuration.MeterDrawings;
using Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes;
using Dynacom.Configure_Device.AdditionalOptions;
using Dynacom.Overrides;
using Dynacom.Calibration;
using Dynacom;
using Dynacom.Configure_Device.Meter_Configuration;
using Dynacom.Security;
using Logger;
using Dynacom.ConfigurationFile;
using Dynacom.Configure_Device.IO_Configuration;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Interaction logic for ConfigurationScreenEChartFamily.xaml
    /// </summary>
    public partial class ConfigurationScreenEChartFamily : UserControl
    {
        #region variables

        /// <summary>
        /// Raised with the clicked control and its event args whenever an action that needs a login
        /// is requested. Every raiser checks for a null delegate first, so with no subscriber the
        /// request is dropped without a message, and _eventType is left holding an action that
        /// never ran.
        /// </summary>
        public event stopThreadEvent mainEvent;
        /// <summary>
        /// Raised by the two mode buttons with the requested activeScreen in the sender position.
        /// Firing it changes nothing here: _screenMode moves only when setDiagnosticConfiguration
        /// is called afterwards.
        /// </summary>
        public event ChangeStateEventHandler changeState;
        /// <summary>
        /// Starts true, is cleared by setConfigurationMode and set to true again by
        /// setDiagnosticMode. Nothing in this class reads it apart from the firstRead property, so
        /// its effect depends entirely on whoever reads that property.
        /// </summary>
        private bool _firstRead = true;
        /// <summary>
        /// The last action requested by a click. Each handler overwrites it before raising
        /// mainEvent, and both checkSecurity and doEvent read it, so if two requests arrive before
        /// doEvent runs, only the later one is checked and acted on.
        /// </summary>
        private EventType _eventType;
        /// <summary>
        /// Starts in CONFIGURATION. In that mode clicks on meters open settings windows. In
        /// DIAGNOSTIC those clicks are ignored, and the calibration mode button, multivariable
        /// status and PID data popup become reachable instead.
        /// </summary>
        private activeScreen _screenMode = activeScreen.CONFIGURATION;
        /// <summary>
        /// Set to true by the expander handlers for the meters that have an isActive flag (status,
        /// switch output, both aux pipes, plunger, analog output). Nothing in this class sets it
        /// back to false, so the public setter is the only way to clear it.
        /// </summary>
        private bool _reorganizeGroups = false;
        /// <summary>
        /// The type left by setMainMeter after the per-unit correction, which can differ from the
        /// raw register value. refreshMainMeterIDs, startOverrideISO, refreshOverrides and
        /// checkISOOverrides all branch on it, so it must be set before any of them runs.
        /// </summary>
        private MainMeterType _mainMeterType;
        /// <summary>
        /// Null from the constructor until initializeConfigurationScreen assigns it, and nearly
        /// every method dereferences it, so that call must come before refresh, doEvent or any user
        /// click. Every dialog opened from this screen receives it by ref.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Owner window handed to the dialogs. It is set at initialization and replaced by the
        /// window passed to each doEvent call.
        /// </summary>
        private Window _owner;
        /// <summary>
        /// Local copy of the calibration-mode state. checkCalibrationMode reloads it from the alarm
        /// on every diagnostic, online refresh, and calibrationMode passes it to the dialog and
        /// stores the answer back before writing it.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// Built over the same AppConfig in initializeConfigurationScreen. Only
        /// checkCalibrationMode reads it, and only while in diagnostic mode and online.
        /// </summary>
        private Alarms _alarms;

        /// <summary>
        /// One-shot request to show the validation list. The tools event sets it, and the next
        /// refreshValidation in configuration mode consumes it and clears it.
        /// </summary>
        private bool _CFGMessageEnabled;

        #endregion

        #region events

        /// <summary>
        /// Only the two child events that exist on every unit are wired here. The expander handlers
        /// are wired later by setMetersToEnableDisable, because they read _appConfig, which is
        /// still null at this point.
        /// </summary>
        public ConfigurationScreenEChartFamily()
        {
            // The named child controls used throughout this class exist only after
            // InitializeComponent has loaded the XAML, so the event wiring below must follow it.
            InitializeComponent();

            _appConfig = null;

            // A history request from the plunger meter opens its popup directly. The switch output
            // meter's event is routed through mainEvent as LIVE_SWITCH instead, so it must pass
            // the override login before anything happens.
            plungerLiftMeter.plungerHistory += new PlungerLiftMeter.plungerEvent(plungerLiftMeter_plungerHistory);
            switchOutputMeter1.myEvent += new stopThreadEvent(switchOutputMeter1_myEvent);
        }

        #endregion

        #region properties

        /// <summary>
        /// Read-only. The mode changes only through setDiagnosticConfiguration, which the owner
        /// calls after handling changeState.
        /// </summary>
        public activeScreen activeMode
        {
            get { return _screenMode; }
        }

        /// <summary>
        /// Public in both directions, so an outside reader may reset it. Inside this class only the
        /// two mode-setting methods write it.
        /// </summary>
        public bool firstRead
        {
            get { return _firstRead; }
            set
            {
                _firstRead = value;
            }
        }

        /// <summary>
        /// The owner reads this after an expander change to learn that the live groups must be
        /// rebuilt.
        /// </summary>
        public bool reorganizeGroups
        {
            get { return _reorganizeGroups; }
            set { _reorganizeGroups = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets up the screen for the connected unit and fills the static and live register-group
        /// lists that the caller reads. The screen starts offline (live=false). An unknown unit
        /// hides the whole grid and adds no groups.
        /// </summary>
        public void initializeConfigurationScreen(ref AppConfig appConfig, ref List<String> groupsStatic, ref List<string> groupsLive, Window owner)
        {
            // The caller's AppConfig is kept for every later call. live is forced off so the
            // screen starts without polling, whatever mode an earlier session left it in.
            _appConfig = appConfig;
            _appConfig.live = false;
            _owner = owner;
            // A new Alarms is built on every initialization, so it always reads from the AppConfig
            // that was just stored.
            _alarms = new Alarms(_appConfig);

            // The grid is shown first because an earlier call for an unknown unit may have hidden
            // it.
            MainGrid.Visibility = System.Windows.Visibility.Visible;

            // For each known unit setFlowComputer runs before the group helper. The expanders are
            // therefore already restored and each meter's isActive is set when its
            // groupsForReading decides what to add. FLOW_PRO reuses echartPlusGroups, which tells
            // the two units apart by flowComputerID.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    {
                        setFlowComputer();
                        eLiteGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.ECHART:
                    {
                        setFlowComputer();
                        eChartGroups(ref groupsStatic, ref groupsLive);
                        break;

                    }
                case FlowComputer.ELITE_EXP:
                    {
                        setFlowComputer();
                        eLiteEXPGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.ECHART_PLUS:
                    {
                        setFlowComputer();
                        echartPlusGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.FLOW_PRO:
                    {
                        setFlowComputer();
                        echartPlusGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                default:
                    {
                        // An unknown unit gets no setup and no groups, so both lists come back
                        // exactly as they were passed in.
                        MainGrid.Visibility = System.Windows.Visibility.Hidden;
                        break;
                    }
            }
        }

        /// <summary>
        /// Prepares the child controls in a fixed order: meter kinds, the main meter drawing, first
        /// refreshes, the references handed to flowMonitor and the status meter, configuration mode
        /// (which runs a full refresh), and last the expanders and the unit-specific buttons.
        /// </summary>
        private void setFlowComputer()
        {
            // The kinds are assigned before the first refresh below, so each generic gauge is
            // refreshed as the kind it will keep.
            pressureMeter.meterType = MeterType.PRESSURE;
            temperatureMeter.meterType = MeterType.TEMPERATURE;
            // The main meter type here is taken from the CFG value and mapped per unit, before any
            // meter refresh, so the canvas has the right drawing.
            setMainMeter(EquationType.getMainMeter(Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MAIN_METER_TYPE.ToString()).valueCFG), _appConfig.flowComputerID));
            // The main, pressure and temperature meters are refreshed only after setMainMeter has
            // rebuilt the drawing and set the DP or frequency kind on mainMeter.
            mainMeter.refresh(_appConfig);
            pressureMeter.refresh(_appConfig);
            temperatureMeter.refresh(_appConfig);

            // The BS&W meter is made visible and refreshed here on every unit. Later refresh calls
            // update it only on ELITE_EXP and through the default branch, which covers ECHART_PLUS
            // and FLOW_PRO.
            BSWMeter.Visibility = Visibility.Visible;
            BSWMeter.meterType = MeterType.BSW;
            BSWMeter.refresh(_appConfig);

            analogOutputGauge.refresh(_appConfig);

            // The spare inputs only receive their kind here. Their first refresh happens inside
            // refresh, which setConfigurationMode calls a few steps later.
            secondaryMeterSpareInput1.meterType = MeterType.SPARE_1;
            secondaryMeterSpareInput2.meterType = MeterType.SPARE_2;
            secondaryMeterSpareInput3.meterType = MeterType.SPARE_3;
            secondaryMeterSpareInput4.meterType = MeterType.SPARE_4;

            productsMeter.refresh(_appConfig);

            // flowMonitor and the status meter receive the AppConfig reference once here. This is
            // why refresh later calls them without an argument.
            flowMonitor.initialize(ref _appConfig);

            statusInputsMeter1.initialize(ref _appConfig);

            // Both aux pipes are refreshed on every unit, even those whose expanders are later
            // forced closed.
            auxPipe1.refresh(_appConfig);
            auxPipe2.refresh(_appConfig);

            // Configuration mode is set before the expanders are wired, and it calls refresh, so
            // _alarms and _appConfig must already be assigned.
            setConfigurationMode();

            setMetersToEnableDisable();

            // refresh applies the same FLOW_PRO-only rule again in configuration mode, so the two
            // places must change together.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                configurationScreenButtonExceptionTask.Visibility = System.Windows.Visibility.Visible;
                configurationScreenButtonScheduledInterval.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                configurationScreenButtonExceptionTask.Visibility = System.Windows.Visibility.Collapsed;
                configurationScreenButtonScheduledInterval.Visibility = System.Windows.Visibility.Collapsed;
            }

            // This runs after setConfigurationMode has hidden the battery control. It therefore
            // shows the control again on every unit except ECHART, even though the screen is in
            // configuration mode.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                bateryControl.Visibility = Visibility.Hidden;
            }
            else
            {
                bateryControl.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Wires the expander handlers, then restores each expander from the saved diagnostic
        /// settings. Setting IsExpanded fires those handlers, so units without a feature are forced
        /// closed first, which keeps the settings from being re-enabled.
        /// </summary>
        private void setMetersToEnableDisable()
        {
            // The handlers are added with +=, so calling this more than once would run each
            // handler several times.
            myExpanderPlunger.Expanded += new RoutedEventHandler(myExpanderPlunger_Expanded);
            myExpanderPlunger.Collapsed += new RoutedEventHandler(myExpanderPlunger_Collapsed);
            myExpanderAuxPipe1.Expanded += new RoutedEventHandler(myExpanderAuxPipe1_Expanded);
            myExpanderAuxPipe1.Collapsed += new RoutedEventHandler(myExpanderAuxPipe1_Collapsed);
            myExpanderAuxPipe2.Expanded += new RoutedEventHandler(myExpanderAuxPipe2_Expanded);
            myExpanderAuxPipe2.Collapsed += new RoutedEventHandler(myExpanderAuxPipe2_Collapsed);
            myExpanderAnalogOutput.Expanded += new RoutedEventHandler(myExpanderAnalogOutput_Expanded);
            myExpanderAnalogOutput.Collapsed += new RoutedEventHandler(myExpanderAnalogOutput_Collapsed);
            myExpanderSW.Expanded += new RoutedEventHandler(myExpanderSW_Expanded);
            myExpanderSW.Collapsed += new RoutedEventHandler(myExpanderSW_Collapsed);
            myExpanderStatus.Expanded += new RoutedEventHandler(myExpanderStatus_Expanded);
            myExpanderStatus.Collapsed += new RoutedEventHandler(myExpanderStatus_Collapsed);
            myExpanderSpare1.Expanded += new RoutedEventHandler(myExpanderSpare1_Expanded);
            myExpanderSpare1.Collapsed += new RoutedEventHandler(myExpanderSpare1_Collapsed);
            myExpanderSpare2.Expanded += new RoutedEventHandler(myExpanderSpare2_Expanded);
            myExpanderSpare2.Collapsed += new RoutedEventHandler(myExpanderSpare2_Collapsed);
            myExpanderSpare3.Expanded += new RoutedEventHandler(myExpanderSpare3_Expanded);
            myExpanderSpare3.Collapsed += new RoutedEventHandler(myExpanderSpare3_Collapsed);
            myExpanderSpare4.Expanded += new RoutedEventHandler(myExpanderSpare4_Expanded);
            myExpanderSpare4.Collapsed += new RoutedEventHandler(myExpanderSpare4_Collapsed);
            myExpanderBSW.Expanded += new RoutedEventHandler(myExpanderBSW_Expanded);
            myExpanderBSW.Collapsed += new RoutedEventHandler(myExpanderBSW_Collapsed);

            // ELITE is refused analog output, switch output and status inputs, so its expanders
            // are closed whatever was saved. Every other unit restores the saved flags, and each
            // expansion raises the matching Expanded handler, which can still refuse it.
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                myExpanderAnalogOutput.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled;
                myExpanderSW.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled;
                myExpanderStatus.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled;
            }
            else
            {
                myExpanderAnalogOutput.IsExpanded = false;
                myExpanderSW.IsExpanded = false;
                myExpanderStatus.IsExpanded = false;
            }

            // Spare Input 1 is blocked only on ECHART. Spares 2 to 4 and BS&W below are blocked on
            // both ECHART and ELITE.
            if (_appConfig.flowComputerID != FlowComputer.ECHART)
            {
                myExpanderSpare1.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSpare1Enabled;
            }
            else
            {
                myExpanderSpare1.IsExpanded = false;
            }

            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                myExpanderBSW.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isBSWMeterEnabled;
                myExpanderSpare2.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSpare2Enabled;
                myExpanderSpare3.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSpare3Enabled;
                myExpanderSpare4.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isSpare4Enabled;
            }
            else
            {
                myExpanderBSW.IsExpanded = false;
                myExpanderSpare2.IsExpanded = false;
                myExpanderSpare3.IsExpanded = false;
                myExpanderSpare4.IsExpanded = false;
            }

            // Auxiliary Meter 1 is restored on ECHART too, but Aux 2 and the plunger only on the
            // later units.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                myExpanderAuxPipe1.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary1Enabled;

                if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                {
                    // On FLOW_PRO and ELITE_EXP a saved isPlungerEnabled of true still fails in
                    // myExpanderPlunger_Expanded. Its refusal collapses the expander, and through
                    // the Collapsed handler this also sets the saved flag to false and raises a
                    // rebuild request.
                    myExpanderAuxPipe2.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary2Enabled;
                    myExpanderPlunger.IsExpanded = _appConfig.appParameters.diagnosticScreenParameters.isPlungerEnabled;
                }
                else
                {
                    myExpanderAuxPipe2.IsExpanded = false;
                    myExpanderPlunger.IsExpanded = false;
                }
            }
            else
            {
                myExpanderAuxPipe1.IsExpanded = false;
                myExpanderAuxPipe2.IsExpanded = false;
                myExpanderPlunger.IsExpanded = false;
            }
        }

        /// <summary>
        /// Only the saved flag changes. The BS&amp;W and spare expanders touch neither a meter's
        /// isActive nor _reorganizeGroups, so the polled groups stay the same.
        /// </summary>
        private void myExpanderBSW_Collapsed(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.diagnosticScreenParameters.isBSWMeterEnabled = false;
        }

        /// <summary>
        /// On a refusing unit the expander is pushed back to collapsed. This raises Collapsed,
        /// whose handler sets the saved flag to false. Handled keeps the bubbling Expanded event
        /// from reaching parent elements.
        /// </summary>
        private void myExpanderBSW_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                _appConfig.appParameters.diagnosticScreenParameters.isBSWMeterEnabled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support BS&W Meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderBSW.IsExpanded = false;
                e.Handled = true;
            }
        }

        private void myExpanderSpare4_Collapsed(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.diagnosticScreenParameters.isSpare4Enabled = false;
        }

        /// <summary>
        /// Same rule as BS&amp;W: ECHART and ELITE refuse. The collapse that follows a refusal sets
        /// isSpare4Enabled to false through the Collapsed handler.
        /// </summary>
        private void myExpanderSpare4_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                _appConfig.appParameters.diagnosticScreenParameters.isSpare4Enabled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Spare Input 4!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderSpare4.IsExpanded = false;
                e.Handled = true;
            }
        }

        private void myExpanderSpare3_Collapsed(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.diagnosticScreenParameters.isSpare3Enabled = false;
        }

        /// <summary>
        /// Spare Input 3 follows the BS&amp;W rule. A refused expansion ends with isSpare3Enabled
        /// false.
        /// </summary>
        private void myExpanderSpare3_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                _appConfig.appParameters.diagnosticScreenParameters.isSpare3Enabled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Spare Input 3!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderSpare3.IsExpanded = false;
                e.Handled = true;
            }
        }

        private void myExpanderSpare2_Collapsed(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.diagnosticScreenParameters.isSpare2Enabled = false;
        }

        /// <summary>
        /// Spare Input 2 follows the BS&amp;W rule. A refused expansion ends with isSpare2Enabled
        /// false.
        /// </summary>
        private void myExpanderSpare2_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                _appConfig.appParameters.diagnosticScreenParameters.isSpare2Enabled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Spare Input 2!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderSpare2.IsExpanded = false;
                e.Handled = true;
            }
        }

        private void myExpanderSpare1_Collapsed(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.diagnosticScreenParameters.isSpare1Enabled = false;
        }

        /// <summary>
        /// Unlike the other spares, only ECHART refuses Spare Input 1, and ELITE accepts it.
        /// </summary>
        private void myExpanderSpare1_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ECHART)
            {
                _appConfig.appParameters.diagnosticScreenParameters.isSpare1Enabled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Spare Input 1!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderSpare1.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// isActive is cleared before the rebuild flag is raised, so the next rebuild already runs
        /// with the status meter inactive. Handled keeps the routed event from bubbling further.
        /// </summary>
        private void myExpanderStatus_Collapsed(object sender, RoutedEventArgs e)
        {
            statusInputsMeter1.isActive = false;
            // Flags that the live groups must be rebuilt. The owner reads reorganizeGroups and
            // calls reorganizeGroupsMethod.
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled = false;
            e.Handled = true;
        }

        /// <summary>
        /// Every unit except ELITE accepts status inputs. On ELITE the collapse that follows the
        /// refusal runs myExpanderStatus_Collapsed, which also raises a rebuild request.
        /// </summary>
        private void myExpanderStatus_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                statusInputsMeter1.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isStatusEnabled = true;
                e.Handled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Status Inputs!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderStatus.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mirrors the status handler for the switch output meter: the meter is turned off, a
        /// rebuild is requested and the saved flag is cleared.
        /// </summary>
        private void myExpanderSW_Collapsed(object sender, RoutedEventArgs e)
        {
            switchOutputMeter1.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled = false;
            e.Handled = true;
        }

        /// <summary>
        /// Switch outputs are refused only on ELITE, as with analog output and status. The collapse
        /// that follows a refusal runs myExpanderSW_Collapsed, so even a refused expansion ends
        /// with a rebuild request.
        /// </summary>
        private void myExpanderSW_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                switchOutputMeter1.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isSWOutputEnabled = true;
                e.Handled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support Switch outputs!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderSW.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The plunger meter is turned off, a rebuild is requested and the saved flag is cleared,
        /// in the same pattern as the other meters with an isActive flag.
        /// </summary>
        private void myExpanderPlunger_Collapsed(object sender, RoutedEventArgs e)
        {
            plungerLiftMeter.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isPlungerEnabled = false;
            e.Handled = true;
        }

        private void myExpanderPlunger_Expanded(object sender, RoutedEventArgs e)
        {
            // Only ECHART_PLUS accepts the plunger here, although setMetersToEnableDisable
            // restores it on more units. On those units the saved setting brings up the message
            // box at startup.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                plungerLiftMeter.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isPlungerEnabled = true;
                e.Handled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support plunger!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderPlunger.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapsing Aux 2 turns its pipe off and requests a rebuild, so the owner can drop its
        /// live groups.
        /// </summary>
        private void myExpanderAuxPipe2_Collapsed(object sender, RoutedEventArgs e)
        {
            auxPipe2.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary2Enabled = false;
            e.Handled = true;
        }

        /// <summary>
        /// Aux 2 is accepted on ECHART_PLUS, ELITE_EXP and FLOW_PRO. On every other unit a message
        /// is shown, and the collapse that follows clears the flag and requests a rebuild.
        /// </summary>
        private void myExpanderAuxPipe2_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.ELITE_EXP || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                auxPipe2.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary2Enabled = true;
                e.Handled = true;
            }
            else
            {
                // For ECHART the message reads "two" followed directly by "auxiliary", since the
                // first aux meter is allowed there.
                String twoAux = _appConfig.flowComputerID == FlowComputer.ECHART ? "two" : "";

                MessageBox.Show(_appConfig.flowComputerName + " does not support " + twoAux + "auxiliary meters!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderAuxPipe2.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapsing Aux 1 turns its pipe off and requests a rebuild. refresh can also trigger
        /// this on ECHART, by collapsing the expander when the flow equation type becomes 2.
        /// </summary>
        private void myExpanderAuxPipe1_Collapsed(object sender, RoutedEventArgs e)
        {
            auxPipe1.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary1Enabled = false;
            e.Handled = true;
        }

        /// <summary>
        /// Aux 1 has three outcomes. It is accepted outright on ECHART_PLUS, ELITE_EXP and
        /// FLOW_PRO, accepted on ECHART only when FLOW_EQ_TYPE is not 2, and refused on any other
        /// unit.
        /// </summary>
        private void myExpanderAuxPipe1_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.ELITE_EXP || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                auxPipe1.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary1Enabled = true;
                e.Handled = true;
            }
            else if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                // On ECHART, Auxiliary Meter 1 shares the frequency input. Flow equation type 2
                // (frequency) blocks it.
                UInt16 flowEquationType = _appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE);

                // Example: on ECHART a FLOW_EQ_TYPE of 0 or 1 activates the pipe and saves the
                // flag. A value of 2 shows the main-meter message and collapses the expander
                // again.
                if (flowEquationType != 2)
                {
                    auxPipe1.isActive = true;
                    _reorganizeGroups = true;
                    _appConfig.appParameters.diagnosticScreenParameters.isAuxiliary1Enabled = true;
                    e.Handled = true;
                }
                else
                {
                    MessageBox.Show("Your Main Meter use frequency input.\r\nIf you want to use auxiliary meter, you need to change Main Meter Settings!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    myExpanderAuxPipe1.IsExpanded = false;
                    e.Handled = true;
                }
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support auxiliary meters!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderAuxPipe1.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapsing the analog output turns the gauge off, requests a rebuild and clears the
        /// saved flag.
        /// </summary>
        private void myExpanderAnalogOutput_Collapsed(object sender, RoutedEventArgs e)
        {
            analogOutputGauge.isActive = false;
            _reorganizeGroups = true;
            _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled = false;
            e.Handled = true;
        }

        /// <summary>
        /// Analog output is refused only on ELITE. On other units expanding it turns the gauge on
        /// and requests a group rebuild.
        /// </summary>
        private void myExpanderAnalogOutput_Expanded(object sender, RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                analogOutputGauge.isActive = true;
                _reorganizeGroups = true;
                _appConfig.appParameters.diagnosticScreenParameters.isOutputMeterEnabled = true;
                e.Handled = true;
            }
            else
            {
                MessageBox.Show(_appConfig.flowComputerName + " does not support analog output!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                myExpanderAnalogOutput.IsExpanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-adds the groups for the current unit. The caller must pass cleared lists, because
        /// each helper only appends.
        /// </summary>
        public void reorganizeGroupsMethod(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            // Only the group helpers run here. The meter drawing and the expanders are left as
            // they are, and an unknown unit appends nothing because the switch has no default.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    {
                        eLiteGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.ECHART:
                    {
                        eChartGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.ELITE_EXP:
                    {
                        eLiteEXPGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.ECHART_PLUS:
                    {
                        echartPlusGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
                case FlowComputer.FLOW_PRO:
                    {
                        echartPlusGroups(ref groupsStatic, ref groupsLive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Group lists for ECHART_PLUS and FLOW_PRO. Each meter control then appends its own
        /// groups, which may depend on whether it is active.
        /// </summary>
        private void echartPlusGroups(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            //------------------ STATIC GROUPS ---------------------
            groupsStatic.Add(GroupsFC.NAME_LOCATION.ToString());
            groupsStatic.Add(GroupsFC.COMPANY_INFO.ToString());
            groupsStatic.Add(GroupsFC.CFG_3.ToString());
            groupsStatic.Add(GroupsFC.CFG_1.ToString());
            groupsStatic.Add(GroupsFC.CFG_2.ToString());

            groupsStatic.Add(GroupsFC.UNITS.ToString());

            groupsStatic.Add(GroupsFC.CALIBRATION_MODE.ToString());
            groupsStatic.Add(GroupsFC.ASSIGNS.ToString());
            groupsStatic.Add(GroupsFC.OVERRIDE_1.ToString());

            groupsStatic.Add(GroupsFC.UNIT_ID.ToString());

            //---------------------LIVE GROUPS ----------------------
            groupsLive.Add(GroupsFC.CURRENT_VIEW1.ToString());
            groupsLive.Add(GroupsFC.CURRENT_VIEW2.ToString());

            groupsLive.Add(GroupsFC.ANALOG_DIAGNOSTIC.ToString());

            groupsLive.Add(GroupsFC.UNITS_R.ToString());

            groupsLive.Add(GroupsFC.OVERRIDE_2.ToString());
            groupsLive.Add(GroupsFC.OVERRIDE_3.ToString());

            groupsLive.Add(GroupsFC.DENSITY.ToString());

            groupsLive.Add(GroupsFC.METER_DATA.ToString());

            groupsLive.Add(GroupsFC.FREQUENCY.ToString());

            // The analog output remote override group is added only for ECHART_PLUS, so FLOW_PRO
            // does not poll it even though both units share this helper.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                groupsLive.Add(GroupsFC.AO_REMOTE_OVERRIDE.ToString());
            }

            // The child controls append their groups last, in this order: pressure, analog output,
            // flow monitor, switch output, status, the two aux pipes and the plunger. Only the
            // pressure, analog output and switch meters also receive the unit id.
            pressureMeter.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            analogOutputGauge.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            flowMonitor.groupsForReading(ref groupsStatic, ref groupsLive);

            switchOutputMeter1.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            statusInputsMeter1.groupsForReading(ref groupsStatic, ref groupsLive);

            auxPipe1.groupsForReading(ref groupsStatic, ref groupsLive);

            auxPipe2.groupsForReading(ref groupsStatic, ref groupsLive);

            plungerLiftMeter.groupsForReading(ref groupsStatic, ref groupsLive);
        }

        /// <summary>
        /// Compared with ECHART_PLUS, ECHART has no CFG_3, UNITS, ASSIGNS or OVERRIDE_1 static
        /// groups and no ANALOG_DIAGNOSTIC. It always polls the analog output remote override group
        /// and adds no Aux 2 or plunger groups.
        /// </summary>
        private void eChartGroups(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            //------------------ STATIC GROUPS ---------------------
            groupsStatic.Add(GroupsFC.NAME_LOCATION.ToString());
            groupsStatic.Add(GroupsFC.COMPANY_INFO.ToString());
            groupsStatic.Add(GroupsFC.CFG_2.ToString());
            groupsStatic.Add(GroupsFC.CFG_1.ToString());

            groupsStatic.Add(GroupsFC.CALIBRATION_MODE.ToString());
            groupsStatic.Add(GroupsFC.UNIT_ID.ToString());

            //---------------------LIVE GROUPS ----------------------
            groupsLive.Add(GroupsFC.CURRENT_VIEW1.ToString());
            groupsLive.Add(GroupsFC.CURRENT_VIEW2.ToString());

            groupsLive.Add(GroupsFC.METER_DATA.ToString());

            groupsLive.Add(GroupsFC.UNITS_R.ToString());

            groupsLive.Add(GroupsFC.FREQUENCY.ToString());

            groupsLive.Add(GroupsFC.OVERRIDE_2.ToString());
            groupsLive.Add(GroupsFC.OVERRIDE_3.ToString());

            groupsLive.Add(GroupsFC.DENSITY.ToString());

            groupsLive.Add(GroupsFC.AO_REMOTE_OVERRIDE.ToString());

            pressureMeter.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            analogOutputGauge.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            statusInputsMeter1.groupsForReading(ref groupsStatic, ref groupsLive);

            switchOutputMeter1.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            auxPipe1.groupsForReading(ref groupsStatic, ref groupsLive);

            flowMonitor.groupsForReading(ref groupsStatic, ref groupsLive);
        }

        /// <summary>
        /// ELITE has the smallest set: three static groups, no CURRENT_VIEW1 or FREQUENCY, and only
        /// the pressure meter and flow monitor add groups of their own.
        /// </summary>
        private void eLiteGroups(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            //------------------ STATIC GROUPS ---------------------
            groupsStatic.Add(GroupsFC.NAME_LOCATION.ToString());
            groupsStatic.Add(GroupsFC.COMPANY_INFO.ToString());
            groupsStatic.Add(GroupsFC.CFG_1.ToString());

            //---------------------LIVE GROUPS ----------------------
            groupsLive.Add(GroupsFC.CURRENT_VIEW2.ToString());

            groupsLive.Add(GroupsFC.METER_DATA.ToString());

            groupsLive.Add(GroupsFC.UNITS_R.ToString());

            groupsLive.Add(GroupsFC.OVERRIDE_2.ToString());

            groupsLive.Add(GroupsFC.DENSITY.ToString());

            pressureMeter.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            flowMonitor.groupsForReading(ref groupsStatic, ref groupsLive);
        }

        /// <summary>
        /// ELITE_EXP is the only unit that reads CFG_4 and polls PORTS. It has no CALIBRATION_MODE,
        /// OVERRIDE_1, CURRENT_VIEW2, FREQUENCY, OVERRIDE_3 or plunger groups.
        /// </summary>
        private void eLiteEXPGroups(ref List<String> groupsStatic, ref List<string> groupsLive)
        {
            //------------------ STATIC GROUPS ---------------------
            groupsStatic.Add(GroupsFC.NAME_LOCATION.ToString());
            groupsStatic.Add(GroupsFC.COMPANY_INFO.ToString());
            groupsStatic.Add(GroupsFC.CFG_3.ToString());
            groupsStatic.Add(GroupsFC.CFG_4.ToString());
            groupsStatic.Add(GroupsFC.CFG_1.ToString());
            groupsStatic.Add(GroupsFC.CFG_2.ToString());

            groupsStatic.Add(GroupsFC.UNITS.ToString());

            groupsStatic.Add(GroupsFC.ASSIGNS.ToString());

            groupsStatic.Add(GroupsFC.UNIT_ID.ToString());

            //---------------------LIVE GROUPS ----------------------
            groupsLive.Add(GroupsFC.CURRENT_VIEW1.ToString());

            groupsLive.Add(GroupsFC.PORTS.ToString());

            groupsLive.Add(GroupsFC.ANALOG_DIAGNOSTIC.ToString());

            groupsLive.Add(GroupsFC.UNITS_R.ToString());

            groupsLive.Add(GroupsFC.OVERRIDE_2.ToString());

            groupsLive.Add(GroupsFC.DENSITY.ToString());

            groupsLive.Add(GroupsFC.METER_DATA.ToString());

            groupsLive.Add(GroupsFC.AO_REMOTE_OVERRIDE.ToString());

            pressureMeter.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            analogOutputGauge.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            flowMonitor.groupsForReading(ref groupsStatic, ref groupsLive);

            switchOutputMeter1.groupsForReading(ref groupsStatic, ref groupsLive, _appConfig.flowComputerID);

            statusInputsMeter1.groupsForReading(ref groupsStatic, ref groupsLive);

            auxPipe1.groupsForReading(ref groupsStatic, ref groupsLive);

            auxPipe2.groupsForReading(ref groupsStatic, ref groupsLive);
        }

        /// <summary>
        /// Redraws the whole screen from the register table. Later steps depend on earlier ones:
        /// setMainMeter decides the drawing and the DP or frequency kind that refreshOverrides,
        /// refreshCalibrations and refreshMainMeterIDs rely on. Most settings windows opened from
        /// this screen call it again when they close.
        /// </summary>
        public void refresh()
        {
            // Live reading follows the screen mode. Diagnostic mode sets _appConfig.live, and this
            // turns the table's polling back on after the PID and service toggles have paused it.
            if (_appConfig.live)
            {
                _appConfig.modbusTableFunctions.liveReading = true;
            }
            else
            {
                _appConfig.modbusTableFunctions.liveReading = false;
            }

            // The calculation type and meter type are checked against each other before the main
            // meter type is read back, so setMainMeter draws a meter that agrees with the
            // corrected configuration.
            EquationType.CheckCalcTypeAndMeterTypeAreOK(ref _appConfig);

            // In refresh the meter type comes from getUInt16, but at setup it comes from the CFG
            // value through EquationType.getMainMeter. The two paths can pick different types, so
            // keep both in mind when changing either.
            setMainMeter((MainMeterType)_appConfig.getUInt16(RegisterNamesFC.MAIN_METER_TYPE));

            mainMeter.refresh(_appConfig);

            pressureMeter.refresh(_appConfig);

            temperatureMeter.refresh(_appConfig);

            // Enclosure temperature, battery and BS&W follow the unit. ELITE refreshes only the
            // battery, ECHART none of them, ELITE_EXP all three, and the default branch serves
            // ECHART_PLUS and FLOW_PRO with all three.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    {
                        bateryControl.refresh(_appConfig);
                        break;
                    }
                case FlowComputer.ELITE_EXP:
                    {
                        bateryControl.refresh(_appConfig);
                        enclosureTemperature.refresh(_appConfig);
                        BSWMeter.refresh(_appConfig);
                        break;
                    }
                case FlowComputer.ECHART:
                    {
                        break;
                    }
                default:
                    {
                        enclosureTemperature.refresh(_appConfig);
                        bateryControl.refresh(_appConfig);
                        BSWMeter.refresh(_appConfig);
                        break;
                    }
            }

            // flowMonitor and the status meter hold the reference given at setup, so they take no
            // argument here.
            flowMonitor.refresh();

            digitalClock.refresh(_appConfig);

            calendar.refresh(_appConfig);

            // Both indicator groups appear only while online and live. Both use the meter type and
            // the DP or frequency kind that setMainMeter set earlier in this same call.
            refreshOverrides();

            refreshCalibrations();

            analogOutputGauge.refresh(_appConfig);

            plungerLiftMeter.refresh(_appConfig);

            secondaryMeterSpareInput1.refresh(_appConfig);
            secondaryMeterSpareInput2.refresh(_appConfig);
            secondaryMeterSpareInput3.refresh(_appConfig);
            secondaryMeterSpareInput4.refresh(_appConfig);

            companyNameAndLocationMeter.refresh(_appConfig);

            // The switch output meter is refreshed again after the products meter.
            switchOutputMeter1.refresh(_appConfig);

            productsMeter.refresh(_appConfig);

            switchOutputMeter1.refresh(_appConfig);

            statusInputsMeter1.refresh();

            auxPipe1.refresh(_appConfig);

            auxPipe2.refresh(_appConfig);

            // Multivariable status is recomputed on every refresh, so leaving diagnostic mode or
            // losing the connection hides it on the next pass.
            checkMultivariableStatus();

            // The PID data and plunger history popups are updated only while open, so a closed
            // popup is left untouched.
            if (popupPIDData.IsOpen == true)
            {
                pidDataMonitor.refresh(_appConfig);
            }

            if (popupPlungerHistory.IsOpen == true)
            {
                plungerHistoryControl.refresh(_appConfig);
            }

            checkCalibrationMode();

            // In configuration mode the additional-options button takes the place of the display
            // contrast control. Diagnostic mode swaps them back.
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                configurationScreenAdditionalOptions.Visibility = System.Windows.Visibility.Visible;
                displayContrastMeter.Visibility = Visibility.Collapsed;
                if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                {
                    configurationScreenButtonExceptionTask.Visibility = System.Windows.Visibility.Visible;
                    configurationScreenButtonScheduledInterval.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    configurationScreenButtonExceptionTask.Visibility = System.Windows.Visibility.Collapsed;
                    configurationScreenButtonScheduledInterval.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                configurationScreenAdditionalOptions.Visibility = System.Windows.Visibility.Collapsed;
                displayContrastMeter.Visibility = Visibility.Visible;
            }

            // This must run after setMainMeter, because it casts canvasMeter.Children[0] to the
            // drawing type chosen for _mainMeterType.
            refreshMainMeterIDs();

            // Validation runs on every refresh, but it only has a visible effect in configuration
            // mode.
            refreshValidation();

            // For ECHART a frequency flow equation (type 2) forces Auxiliary Meter 1 closed,
            // matching the refusal in myExpanderAuxPipe1_Expanded. Collapsing it also clears
            // isAuxiliary1Enabled through the Collapsed handler.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                UInt16 flowEquationType = _appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE);

                if (flowEquationType == 2)
                {
                    myExpanderAuxPipe1.IsExpanded = false;
                }
            }

            // Forces a layout pass so that the margin and visibility changes made above are
            // measured before the next poll redraws.
            this.UpdateLayout();
        }

        /// <summary>
        /// The status is shown only while in diagnostic mode and connected. The switch names all
        /// five known units, so for any other unit the control is not refreshed and keeps its
        /// previous visibility.
        /// </summary>
        private void checkMultivariableStatus()
        {
            if (_screenMode == activeScreen.DIAGNOSTIC && _appConfig.isOnLine)
            {
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.ELITE:
                    case FlowComputer.ELITE_EXP:
                    case FlowComputer.FLOW_PRO:
                        {
                            multivariableStMeter.refresh(_appConfig);
                            multivariableStMeter.Visibility = System.Windows.Visibility.Visible;
                            break;
                        }
                }
            }
            else
            {
                multivariableStMeter.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Records the main meter type and rebuilds the drawing on canvasMeter. The canvas always
        /// holds exactly one child afterwards, either a specific meter drawing or UnknownMeter,
        /// which refreshMainMeterIDs relies on.
        /// </summary>
        private void setMainMeter(MainMeterType meterType)
        {
            // Example: ELITE with a stored MAIN_METER_TYPE of TURBIN becomes API_14_3 with
            // FLOW_EQ_TYPE 0, and is drawn as an orifice meter of DP kind on connector 1. These
            // corrections change only the local table values, and this method never writes them to
            // the device.
            _mainMeterType = meterType;

            // For FLOW_PRO, any type outside the listed set is rewritten to API_14_3 in the
            // register table, and the flow equation type is reset to 0. The screen then never
            // draws a meter that this unit cannot use.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                if (_mainMeterType != MainMeterType.API_14_3 && _mainMeterType != MainMeterType.SMART_CONE && _mainMeterType != MainMeterType.MAG_METER && _mainMeterType != MainMeterType.MASS_METER &&
                        _mainMeterType != MainMeterType.TURBIN && _mainMeterType != MainMeterType.ULTRASONIC && _mainMeterType != MainMeterType.VORTEX)
                {
                    _mainMeterType = MainMeterType.API_14_3;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_mainMeterType));
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                }
            }

            // ECHART rejects only the choke, GE RHM80 mass, V-cone and venturi types. Every other
            // type is drawn as stored.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                if (_mainMeterType == MainMeterType.CHOKE || _mainMeterType == MainMeterType.GE_RHM80_MASS || _mainMeterType == MainMeterType.VEN_CONE || _mainMeterType == MainMeterType.VENTURI)
                {
                    _mainMeterType = MainMeterType.API_14_3;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_mainMeterType));
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                }
            }

            // On ELITE the eleven listed types are rewritten to API_14_3. The list includes every
            // type drawn with FREQUENCY kind, plus ISO5167_2003 and slotted DP.
            if (_appConfig.flowComputerID == FlowComputer.ELITE)
            {
                if (_mainMeterType == MainMeterType.VEN_CONE || _mainMeterType == MainMeterType.ACCELABAR || _mainMeterType == MainMeterType.CHOKE ||
                    _mainMeterType == MainMeterType.GE_RHM80_MASS || _mainMeterType == MainMeterType.ISO5167_2003 || _mainMeterType == MainMeterType.MAG_METER || _mainMeterType == MainMeterType.MASS_METER ||
                    _mainMeterType == MainMeterType.TURBIN || _mainMeterType == MainMeterType.ULTRASONIC || _mainMeterType == MainMeterType.VORTEX || _mainMeterType == MainMeterType.SLOTTED_DP)
                {
                    _mainMeterType = MainMeterType.API_14_3;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_mainMeterType));
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                }
            }

            // ELITE_EXP rejects four types, among them ISO5167_2003 and slotted DP, which ELITE
            // also rejects.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                if (_mainMeterType == MainMeterType.CHOKE ||
                    _mainMeterType == MainMeterType.GE_RHM80_MASS || _mainMeterType == MainMeterType.ISO5167_2003 || _mainMeterType == MainMeterType.SLOTTED_DP)
                {
                    _mainMeterType = MainMeterType.API_14_3;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_mainMeterType));
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                }
            }

            // Each case empties the canvas before adding its drawing, then sets the kind (DP or
            // FREQUENCY) and the pipe connector on mainMeter. The rest of the screen chooses its
            // calibration and assignment paths from those two values, not from the drawing.
            switch (_mainMeterType)
            {
                case MainMeterType.VENTURI:
                    {
                        canvasMeter.Children.Clear();
                        VenturiMeter venturiMeter = new VenturiMeter();
                        venturiMeter.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(venturiMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_0;
                        break;
                    }
                case MainMeterType.VEN_CONE:
                    {
                        canvasMeter.Children.Clear();
                        ConeMeter coneMeter = new ConeMeter();
                        coneMeter.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(coneMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_0;
                        break;
                    }
                case MainMeterType.SMART_CONE:
                    {
                        canvasMeter.Children.Clear();
                        SmartConeMeter smartConeMeter = new SmartConeMeter();
                        smartConeMeter.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(smartConeMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_0;
                        break;
                    }
                case MainMeterType.CHOKE:
                    {
                        canvasMeter.Children.Clear();
                        ChokeMeter chokeMeter = new ChokeMeter();
                        canvasMeter.Children.Add(chokeMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_1;
                        break;
                    }
                case MainMeterType.SLOTTED_DP:
                    {
                        canvasMeter.Children.Clear();
                        SlottedDPMeter slottedDP = new SlottedDPMeter();
                        slottedDP.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(slottedDP);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_1;
                        break;
                    }
                case MainMeterType.TURBIN:
                    {
                        canvasMeter.Children.Clear();
                        TurbineMeter turbineMeter = new TurbineMeter();
                        canvasMeter.Children.Add(turbineMeter);
                        // Turbine, ultrasonic, mass, MAG and vortex meters are FREQUENCY kind.
                        // That hides the DP calibrator in refreshCalibrations and makes
                        // startDPConfForm open the frequency assignment window.
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.FREQUENCY;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_4;
                        break;
                    }
                case MainMeterType.ULTRASONIC:
                    {
                        canvasMeter.Children.Clear();
                        UltrasonicMeter ultrasonicMeter = new UltrasonicMeter();
                        canvasMeter.Children.Add(ultrasonicMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.FREQUENCY;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_3;
                        break;
                    }
                case MainMeterType.MASS_METER:
                    {
                        canvasMeter.Children.Clear();
                        MassMeter massMeter = new MassMeter();
                        canvasMeter.Children.Add(massMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.FREQUENCY;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_4;
                        break;
                    }
                case MainMeterType.MAG_METER:
                    {
                        canvasMeter.Children.Clear();
                        MAGMeter magMeter = new MAGMeter();
                        canvasMeter.Children.Add(magMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.FREQUENCY;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_3;
                        break;
                    }
                // This case sets only the pipe connector. typeOfMainMeter keeps whatever value the
                // previous meter left, which affects the DP calibration visibility and the DP or
                // frequency assignment window.
                case MainMeterType.GE_RHM80_MASS:
                    {
                        canvasMeter.Children.Clear();
                        DigitalGERHM80Meter digitalGERHM80Meter = new DigitalGERHM80Meter();
                        canvasMeter.Children.Add(digitalGERHM80Meter);
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_2;
                        break;
                    }
                case MainMeterType.ANNUBAR:
                    {
                        canvasMeter.Children.Clear();
                        AnnubarMeter annubarMeter = new AnnubarMeter();
                        annubarMeter.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(annubarMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_2;
                        break;
                    }
                case MainMeterType.VERABAR:
                    {
                        canvasMeter.Children.Clear();
                        VerabarMeter verabarMeter = new VerabarMeter();
                        canvasMeter.Children.Add(verabarMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_2;
                        break;
                    }
                case MainMeterType.VORTEX:
                    {
                        canvasMeter.Children.Clear();
                        VortexMeter vortexMeter = new VortexMeter();
                        canvasMeter.Children.Add(vortexMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.FREQUENCY;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_4;
                        break;
                    }
                // All three orifice standards share one drawing. The standard only matters later,
                // in the override dialog and in the override check.
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    {
                        canvasMeter.Children.Clear();
                        OrificeMeter orificeMeter = new OrificeMeter();
                        orificeMeter.isDiameterVisible = Visibility.Visible;
                        canvasMeter.Children.Add(orificeMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_1;
                        break;
                    }
                case MainMeterType.ACCELABAR:
                    {
                        canvasMeter.Children.Clear();
                        AccelabarMeter accelabarMeter = new AccelabarMeter();
                        canvasMeter.Children.Add(accelabarMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_2;
                        break;
                    }
                case MainMeterType.WEDGE:
                    {
                        canvasMeter.Children.Clear();
                        WedgeMeter wedgeMeter = new WedgeMeter();
                        canvasMeter.Children.Add(wedgeMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_1;
                        break;
                    }
                // Unknown types are drawn as UnknownMeter but treated as DP, so the DP calibrator
                // and the DP assignment window stay reachable.
                default:
                    {
                        canvasMeter.Children.Clear();
                        UnknownMeter unknownMeter = new UnknownMeter();
                        canvasMeter.Children.Add(unknownMeter);
                        mainMeter.typeOfMainMeter = MainMeter.TypeOfMainMeter.DP;
                        mainMeter.pipeConnector = MainMeter.PipeConnector.PIPECONNECTOR_0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Refreshes the diameter text on the meter drawings that show one. The cast only matches
        /// because setMainMeter added a drawing of the same type. Types without a case are left
        /// untouched.
        /// </summary>
        private void refreshMainMeterIDs()
        {
            // The default case is listed first, which makes no difference in a C# switch. Only the
            // listed types get a drawing refresh.
            switch (_mainMeterType)
            {
                default:
                    {
                        break;
                    }
                // If Children[0] held another type, the as cast would give null and the refresh
                // call would throw NullReferenceException. This is why setMainMeter must always
                // run before this method.
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    {
                        (canvasMeter.Children[0] as OrificeMeter).refresh(_appConfig);
                        break;
                    }
                case MainMeterType.VEN_CONE:
                    {
                        (canvasMeter.Children[0] as ConeMeter).refresh(_appConfig);
                        break;
                    }
                case MainMeterType.VENTURI:
                    {
                        (canvasMeter.Children[0] as VenturiMeter).refresh(_appConfig);
                        break;
                    }
                case MainMeterType.SMART_CONE:
                    {
                        (canvasMeter.Children[0] as SmartConeMeter).refresh(_appConfig);
                        break;
                    }
                case MainMeterType.SLOTTED_DP:
                    {
                        (canvasMeter.Children[0] as SlottedDPMeter).refresh(_appConfig);
                        break;
                    }
                case MainMeterType.ANNUBAR:
                    {
                        (canvasMeter.Children[0] as AnnubarMeter).refresh(_appConfig);
                        break;
                    }
                // Choke has no diameter refresh even though it has its own drawing.
                case MainMeterType.CHOKE:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs the action chosen by the last click. The click handlers only store _eventType and
        /// raise mainEvent, and the owner then calls back here. Nothing runs unless checkSecurity
        /// passes, which may show a login.
        /// </summary>
        public void doEvent(Window owner)
        {
            // The owner passed here replaces the one stored at initialization, so the dialogs
            // opened by the action use the latest window.
            _owner = owner;

            // A failed login, or an event type that checkSecurity does not list, skips the whole
            // switch.
            if (checkSecurity())
            {
                switch (_eventType)
                {
                    // The calibration actions that follow read their target from
                    // calibrationPopup.Tag, which setCalibrationPopUp stored when the menu opened.
                    case EventType.CALIBRATION_RESET:
                        {
                            resetCalibration();
                            break;
                        }
                    case EventType.CALIBRATION_OFFSET:
                        {
                            offsetCalibration();
                            break;
                        }
                    case EventType.CALIBRATION_FULL:
                        {
                            fullCalibration();
                            break;
                        }
                    case EventType.CALIBRATION_MODE:
                        {
                            calibrationMode();
                            break;
                        }
                    case EventType.DATA_VERIFICATION:
                        {
                            dataVerification();
                            break;
                        }
                    case EventType.CALIBRATION_PRODUCT:
                        {
                            startProductCalibration();
                            break;
                        }
                    case EventType.OVERRIDE_DATE_TIME:
                        {
                            startOverrideDateTime();
                            break;
                        }
                    case EventType.OVERRIDE_PRODUCT:
                        {
                            startOverrideProduct();
                            break;
                        }
                    case EventType.OVERRIDE_ISO:
                        {
                            startOverrideISO();
                            break;
                        }
                    case EventType.OVERRIDE_PRESSURE:
                        {
                            startOverridePressure();
                            break;
                        }
                    case EventType.OVERRIDE_TEMPERATURE:
                        {
                            startOverrideTemperature();
                            break;
                        }
                    case EventType.OVERRIDE_BSW:
                        {
                            startOverrideBSW();
                            break;
                        }
                    // These event types pass the login check but trigger no action on this screen.
                    case EventType.OVERRIDE_DP:
                    case EventType.OVERRIDE_M1_TEMPERATURE:
                    case EventType.OVERRIDE_M2_TEMPERATURE:
                    case EventType.OVERRIDE_M3_TEMPERATURE:
                    case EventType.OVERRIDE_M4_TEMPERATURE:
                    case EventType.OVERRIDE_M1_PRESSURE:
                    case EventType.OVERRIDE_M2_PRESSURE:
                    case EventType.OVERRIDE_M3_PRESSURE:
                    case EventType.OVERRIDE_M4_PRESSURE:
                    case EventType.OVERRIDE_M3_BSW:
                    case EventType.TEST_REQUEST:
                    case EventType.TEST_STOP:
                        {
                            break;
                        }
                    // The plunger resets and the PID actions discard their Boolean results here.
                    // Any error has already been shown to the user by the method itself.
                    case EventType.RESET_PLUNGER_EARLY_ARRIVAL:
                        {
                            resetEarlyArrShutdown();
                            break;
                        }
                    case EventType.RESET_PLUNGER_OPEN_VALVE_TIME:
                        {
                            resetOpenValveTime();
                            break;
                        }
                    case EventType.RESET_PLUNGER_STATISTIC:
                        {
                            resetPlungerStatistic();
                            break;
                        }
                    case EventType.LIVE_SWITCH:
                        {
                            enableDisableSW();
                            break;
                        }
                    case EventType.OVERRIDE_SW:
                        {
                            startOverrideSw();
                            break;
                        }
                    case EventType.PID_OVERRIDE_VALUES:
                        {
                            startPIDOverride();
                            break;
                        }
                    case EventType.PID_AUTO_MANUAL:
                        {
                            setAutoManualToggle();
                            break;
                        }
                    case EventType.PID_RESET:
                        {
                            ResetPID();
                            break;
                        }
                    case EventType.PID_FLOW_IN_SERVICE:
                        {
                            setFlowLoopInServiceOnOff();
                            break;
                        }
                    case EventType.PID_PRESSURE_IN_SERVICE:
                        {
                            setPressureLoopInServiceOnOff();
                            break;
                        }
                    // Display contrast is dispatched like the other actions, after checkSecurity
                    // has asked for the calibration login.
                    case EventType.DISPLAY_CONTRAST:
                        {
                            startDisplayContrast();
                            break;
                        }
                    case EventType.AO_REMOTE_OVERRIDE:
                        {
                            startOverrideAORemote();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Maps each event type to the login it needs: calibration-type actions need the
        /// calibration login, and overrides, resets and PID actions need the override login.
        /// Unlisted types return false, so doEvent ignores them.
        /// </summary>
        private bool checkSecurity()
        {
            switch (_eventType)
            {
                case EventType.CALIBRATION_RESET:
                case EventType.CALIBRATION_OFFSET:
                case EventType.CALIBRATION_FULL:
                case EventType.CALIBRATION_PRODUCT:
                case EventType.CALIBRATION_MODE:
                case EventType.DATA_VERIFICATION:
                // Display contrast is grouped with calibration, so it needs the calibration login,
                // not the override login.
                case EventType.DISPLAY_CONTRAST:
                    {
                        return checkSecurityType(Security.SecurityTypes.CALIBRATION);
                    }
                // Every override, reset, switch and PID action shares one override login.
                case EventType.OVERRIDE_DATE_TIME:
                case EventType.OVERRIDE_PRODUCT:
                case EventType.OVERRIDE_ISO:
                case EventType.OVERRIDE_PRESSURE:
                case EventType.OVERRIDE_TEMPERATURE:
                case EventType.OVERRIDE_DP:
                case EventType.OVERRIDE_BSW:
                case EventType.OVERRIDE_SW:
                case EventType.RESET_PLUNGER_EARLY_ARRIVAL:
                case EventType.RESET_PLUNGER_OPEN_VALVE_TIME:
                case EventType.RESET_PLUNGER_STATISTIC:
                case EventType.LIVE_SWITCH:
                case EventType.PID_RESET:
                case EventType.PID_AUTO_MANUAL:
                case EventType.PID_FLOW_IN_SERVICE:
                case EventType.PID_PRESSURE_IN_SERVICE:
                case EventType.PID_OVERRIDE_VALUES:
                case EventType.AO_REMOTE_OVERRIDE:
                    {
                        return checkSecurityType(Security.SecurityTypes.OVERRIDE);
                    }
            }
            return false;
        }

        /// <summary>
        /// The Security object is built before the check, even when it is not used.
        /// </summary>
        private bool checkSecurityType(Security.SecurityTypes securityType)
        {
            Security.Security security = new Security.Security(ref _appConfig);
            return security.checkSecurityType(securityType);
        }

        /// <summary>
        /// Aux settings open only in configuration mode. In diagnostic mode the click is ignored.
        /// </summary>
        private void auxPipe1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startAux1Form();
            }
        }

        private void auxPipe2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startAux2Form();
            }
        }

        private void startAux1Form()
        {
            // The dialog is modal. Once it closes, the aux pipe is refreshed and then the whole
            // screen, which refreshes the pipe a second time.
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.AUXILIARY_1, _owner);
            assignmentsWindow.ShowDialog();
            auxPipe1.refresh(_appConfig);
            refresh();
        }

        private void startAux2Form()
        {
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.AUXILIARY_2, _owner);
            assignmentsWindow.ShowDialog();
            auxPipe2.refresh(_appConfig);
            refresh();
        }

        /// <summary>
        /// The calibration menus open without any login. The login is asked for only when one of
        /// the menu's buttons is clicked.
        /// </summary>
        private void calibrationControlDP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.MAIN_METER);
        }

        private void calibrationControlPressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SECONDARY_METER_PRESSURE);
        }

        private void calibrationControlTemperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SECONDARY_METER_TEMPERATURE);
        }

        private void calibrationControlBSW_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SECONDARY_METER_BSW);
        }

        private void calibrationControlEnclosureTemperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.ENCLOSURE_TEMPERATURE);
        }

        private void calibrationControlAnalogOutput_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.ANALOG_OUTPUT);
        }

        private void calibrationControlSpare1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SPARE_1);
        }

        private void calibrationControlSpare2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SPARE_2);
        }

        private void calibrationControlSpare3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SPARE_3);
        }

        private void calibrationControlSpare4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setCalibrationPopUp(CalibrationMeter.SPARE_4);
        }

        /// <summary>
        /// Builds and opens the calibration menu for one input, and stores the chosen target in
        /// calibrationPopup.Tag. Later clicks read that tag after doEvent returns, so the popup
        /// must be set up before any calibration action runs.
        /// </summary>
        private void setCalibrationPopUp(CalibrationMeter meter)
        {
            // Stays 0 for enclosure temperature, analog output and any unlisted meter. For the
            // assignment-mapped inputs, a 0 hides every action button further down.
            UInt16 assignment = 0;
            String title = String.Empty;
            String meterName = String.Empty;
            // A fresh tag is created each time, so no target from an earlier menu carries over
            // into this one.
            CalibrationPopupTagInfo tag = new CalibrationPopupTagInfo();
            // Only assignment 10 (multivariable) uses tempTarget and meterName. Other assignments
            // take their target from the per-unit mapping.
            CalibrationTarget tempTarget = CalibrationTarget.MULTIVARIABLE_DP;

            bool isEnclosureOrOutput = false;

            // Example: pressure on ECHART forces assignment 10, so the ECHART mapping gives the
            // title "Multivariable Pressure" and the target MULTIVARIABLE_PF. On ELITE_EXP with
            // PF_ASSIGN 2 it gives "Analog 2 Calibration" and ANALOG_INPUT_2.
            switch (meter)
            {
                case CalibrationMeter.SECONDARY_METER_TEMPERATURE:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.ECHART)
                        {
                            // Other units read the input's assignment number from its assign
                            // register, and the per-unit helper below turns that number into a
                            // title and target.
                            assignment = _appConfig.getUInt16(RegisterNamesFC.TF_ASSIGN);
                        }
                        else
                        {
                            // ECHART has no assign registers for these inputs and always uses the
                            // multivariable sensor, so assignment 10 is forced.
                            assignment = 10;
                        }
                        meterName = "Temperature";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_TF;
                        break;
                    }
                case CalibrationMeter.SECONDARY_METER_PRESSURE:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.ECHART)
                        {
                            assignment = _appConfig.getUInt16(RegisterNamesFC.PF_ASSIGN);
                        }
                        else
                        {
                            assignment = 10;
                        }
                        meterName = "Pressure";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_PF;
                        break;
                    }
                // BSW sets no meterName or tempTarget, so an assignment of 10 gives the title
                // "Multivariable " with the DP target.
                case CalibrationMeter.SECONDARY_METER_BSW:
                    {
                        assignment = _appConfig.getUInt16(RegisterNamesFC.BSW_ASSIGN);
                        break;
                    }
                case CalibrationMeter.MAIN_METER:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.ECHART)
                        {
                            assignment = _appConfig.getUInt16(RegisterNamesFC.DP_ASSIGN);
                        }
                        else
                        {
                            assignment = 10;
                        }
                        meterName = "DP";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_DP;
                        break;
                    }
                // Enclosure temperature and analog output have fixed targets and skip the
                // assignment mapping below.
                case CalibrationMeter.ENCLOSURE_TEMPERATURE:
                    {
                        isEnclosureOrOutput = true;
                        title = "Enclosure Temperature";
                        tag.target = CalibrationTarget.ENCLOSURE_TEMPERATURE;
                        meterName = "Enclosure Temperature";
                        break;
                    }
                case CalibrationMeter.ANALOG_OUTPUT:
                    {
                        isEnclosureOrOutput = true;
                        title = "Analog Output";
                        tag.target = CalibrationTarget.ANALOG_OUTPUT;
                        meterName = "Analog Output";
                        break;
                    }
                // Each spare input labels a multivariable assignment as DP, so an assignment of 10
                // gives "Multivariable DP" with the MULTIVARIABLE_DP target.
                case CalibrationMeter.SPARE_1:
                    {
                        assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE1_ASSIGN);
                        meterName = "DP";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_DP;
                        break;
                    }
                case CalibrationMeter.SPARE_2:
                    {
                        assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE2_ASSIGN);
                        meterName = "DP";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_DP;
                        break;
                    }
                case CalibrationMeter.SPARE_3:
                    {
                        assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE3_ASSIGN);
                        meterName = "DP";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_DP;
                        break;
                    }
                case CalibrationMeter.SPARE_4:
                    {
                        assignment = _appConfig.getUInt16(RegisterNamesFC.SPARE4_ASSIGN);
                        meterName = "DP";
                        tempTarget = CalibrationTarget.MULTIVARIABLE_DP;
                        break;
                    }
                // Any other meter value gets assignment 0 and an empty name, which hides all four
                // buttons.
                default:
                    {
                        assignment = 0;
                        meterName = "";
                        break;
                    }
            }

            // For an unknown unit none of the mapping helpers runs, so the title stays empty.
            if (isEnclosureOrOutput == false)
            {
                // Each unit numbers its inputs differently. For example, assignment 4 is RTD on
                // ECHART, ECHART_PLUS and FLOW_PRO, but Analog 4 on ELITE_EXP.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ELITE:
                        {
                            setCalibrationPopUpAssignELite(assignment, ref title, ref tag, meterName, tempTarget);
                            break;
                        }
                    case FlowComputer.ELITE_EXP:
                        {
                            setCalibrationPopUpAssignELiteExp(assignment, ref title, ref tag, meterName, tempTarget);
                            break;
                        }
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.FLOW_PRO:
                        {
                            setCalibrationPopUpAssignEPlus(assignment, ref title, ref tag, meterName, tempTarget);
                            break;
                        }
                }
            }

            // The popup is reused, so all four buttons are reset to visible before the per-meter
            // rules below hide some of them.
            calibrationPopupMenuTitle.Content = title;
            myButtonResetCalibration.Visibility = Visibility.Visible;
            myButtonOffsetCalibration.Visibility = Visibility.Visible;
            myButtonFullCalibration.Visibility = Visibility.Visible;
            myButtonDataVerification.Visibility = Visibility.Visible;

            if (isEnclosureOrOutput == false)
            {
                // Assignment 0 means the input is not assigned, so the menu opens with only its
                // title and no actions.
                if (assignment == 0)
                {
                    myButtonResetCalibration.Visibility = Visibility.Collapsed;
                    myButtonOffsetCalibration.Visibility = Visibility.Collapsed;
                    myButtonFullCalibration.Visibility = Visibility.Collapsed;
                    myButtonDataVerification.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Enclosure temperature allows only reset and offset, and analog output allows
                // only reset and full calibration.
                if (meter == CalibrationMeter.ENCLOSURE_TEMPERATURE)
                {
                    myButtonResetCalibration.Visibility = Visibility.Visible;
                    myButtonOffsetCalibration.Visibility = Visibility.Visible;
                    myButtonFullCalibration.Visibility = Visibility.Collapsed;
                    myButtonDataVerification.Visibility = Visibility.Collapsed;
                }
                if (meter == CalibrationMeter.ANALOG_OUTPUT)
                {
                    myButtonResetCalibration.Visibility = Visibility.Visible;
                    myButtonOffsetCalibration.Visibility = Visibility.Collapsed;
                    myButtonFullCalibration.Visibility = Visibility.Visible;
                    myButtonDataVerification.Visibility = Visibility.Collapsed;
                }
            }
            // The popup opens before the tag is stored, but both happen within this one UI-thread
            // call, so no button inside can be clicked before the tag is in place.
            calibrationPopup.IsOpen = true;

            // tag.target keeps its default when the assignment maps to "Not assigned". The buttons
            // are still visible then, because only 0 hides them.
            tag.assigned = assignment;
            tag.calibrationMeter = meter;
            calibrationPopup.Tag = tag;
        }

        /// <summary>
        /// Maps an assignment number to a title and target for the ECHART family and FLOW_PRO.
        /// Number 5 is the 1-5V input, which is stored as ANALOG_INPUT_4, and numbers 6 to 9 fall
        /// into "Not assigned".
        /// </summary>
        private void setCalibrationPopUpAssignEPlus(UInt16 assign, ref String title, ref CalibrationPopupTagInfo tag, String meterName, CalibrationTarget tempTarget)
        {
            switch (assign)
            {
                case 1:
                    {
                        title = "Analog 1 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_1;
                        break;
                    }
                case 2:
                    {
                        title = "Analog 2 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_2;
                        break;
                    }
                case 3:
                    {
                        title = "Analog 3 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_3;
                        break;
                    }
                case 4:
                    {
                        title = "RTD Calibration";
                        tag.target = CalibrationTarget.RTD;
                        break;
                    }
                case 5:
                    {
                        title = "1-5V Input Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_4;
                        break;
                    }
                // Assignment 10 is the only case that depends on the input: the caller's meterName
                // and tempTarget decide its title and target. Assignments 11 and 12 always mean
                // pressure and temperature.
                case 10:
                    {
                        title = "Multivariable " + meterName;
                        tag.target = tempTarget;
                        break;
                    }
                case 11:
                    {
                        title = "Multivariable Pressure";
                        tag.target = CalibrationTarget.MULTIVARIABLE_PF;
                        break;
                    }
                case 12:
                    {
                        title = "Multivariable Temperature";
                        tag.target = CalibrationTarget.MULTIVARIABLE_TF;
                        break;
                    }
                default:
                    {
                        title = "Not assigned";
                        break;
                    }
            }
        }

        /// <summary>
        /// ELITE_EXP numbers six analog inputs 1 to 6 and the RTD as 7. Values 8 and 9, like any
        /// other unlisted value, give "Not assigned".
        /// </summary>
        private void setCalibrationPopUpAssignELiteExp(ushort assign, ref String title, ref CalibrationPopupTagInfo tag, String meterName, CalibrationTarget tempTarget)
        {
            switch (assign)
            {
                case 1:
                    {
                        title = "Analog 1 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_1;
                        break;
                    }
                case 2:
                    {
                        title = "Analog 2 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_2;
                        break;
                    }
                case 3:
                    {
                        title = "Analog 3 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_3;
                        break;
                    }
                case 4:
                    {
                        title = "Analog 4 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_4;
                        break;
                    }
                case 5:
                    {
                        title = "Analog 5 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_5;
                        break;
                    }
                case 6:
                    {
                        title = "Analog 6 Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_6;
                        break;
                    }
                case 7:
                    {
                        title = "RTD Calibration";
                        tag.target = CalibrationTarget.RTD;
                        break;
                    }
                case 10:
                    {
                        title = "Multivariable " + meterName;
                        tag.target = tempTarget;
                        break;
                    }
                case 11:
                    {
                        title = "Multivariable Pressure";
                        tag.target = CalibrationTarget.MULTIVARIABLE_PF;
                        break;
                    }
                case 12:
                    {
                        title = "Multivariable Temperature";
                        tag.target = CalibrationTarget.MULTIVARIABLE_TF;
                        break;
                    }
                default:
                    {
                        title = "Not assigned";
                        break;
                    }
            }
        }

        /// <summary>
        /// ELITE maps both 1 and 4 to the RTD, and 2 to its single analog input. Number 3 is "Not
        /// assigned".
        /// </summary>
        private void setCalibrationPopUpAssignELite(UInt16 assign, ref String title, ref CalibrationPopupTagInfo tag, String meterName, CalibrationTarget tempTarget)
        {
            switch (assign)
            {
                case 1:
                    {
                        title = "RTD Calibration";
                        tag.target = CalibrationTarget.RTD;
                        break;
                    }
                case 2:
                    {
                        title = "Analog In Calibration";
                        tag.target = CalibrationTarget.ANALOG_INPUT_1;
                        break;
                    }
                case 4:
                    {
                        title = "RTD Calibration";
                        tag.target = CalibrationTarget.RTD;
                        break;
                    }
                // Assignments 10 to 12 are handled as on the other units, so multivariable inputs
                // are labelled the same on every unit.
                case 10:
                    {
                        title = "Multivariable " + meterName;
                        tag.target = tempTarget;
                        break;
                    }
                case 11:
                    {
                        title = "Multivariable Pressure";
                        tag.target = CalibrationTarget.MULTIVARIABLE_PF;
                        break;
                    }
                case 12:
                    {
                        title = "Multivariable Temperature";
                        tag.target = CalibrationTarget.MULTIVARIABLE_TF;
                        break;
                    }
                default:
                    {
                        title = "Not assigned";
                        break;
                    }

            }
        }

        /// <summary>
        /// The calibration menu buttons only record their action and raise mainEvent. The target is
        /// read later from calibrationPopup.Tag, when doEvent runs the action.
        /// </summary>
        private void myButtonResetCalibration_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.CALIBRATION_RESET;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonOffsetCalibration_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.CALIBRATION_OFFSET;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonFullCalibration_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.CALIBRATION_FULL;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonDataVerification_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.DATA_VERIFICATION;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        /// <summary>
        /// The calibration mode button is visible only in diagnostic mode while online, as
        /// checkCalibrationMode sets it.
        /// </summary>
        private void buttonCalibrationMode_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.CALIBRATION_MODE;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void resetCalibration()
        {
            // The target comes from the tag left by setCalibrationPopUp, so the popup must have
            // been opened for the current input first.
            CalibrationTarget calibrationTarget = ((CalibrationPopupTagInfo)calibrationPopup.Tag).target;

            // The target is logged before the switch, so even a target without a case below leaves
            // a log entry.
            Logger.Logger.Info("Reset calibration button pressed. Selected calibration is " + calibrationTarget.ToString(), "Calibration");

            switch (calibrationTarget)
            {
                case CalibrationTarget.ANALOG_OUTPUT:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_OUTPUT, "Analog Output", calibrationTarget);
                        break;
                    }
                // On ELITE the same register is used, and only the message reads "Analog Input",
                // matching that unit's single analog input.
                case CalibrationTarget.ANALOG_INPUT_1:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.ELITE)
                        {
                            DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, "Analog Input 1", calibrationTarget);
                        }
                        else
                        {
                            DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, "Analog Input", calibrationTarget);
                        }
                        break;
                    }
                case CalibrationTarget.ANALOG_INPUT_2:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, "Analog Input 2", calibrationTarget);
                        break;
                    }
                case CalibrationTarget.ANALOG_INPUT_3:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, "Analog Input 3", calibrationTarget);
                        break;
                    }
                // FLOW_PRO keeps the 1-5V input calibration in a separate saved-index register.
                case CalibrationTarget.ANALOG_INPUT_4:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.FLOW_PRO)
                        {
                            DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, "Analog Input 4", calibrationTarget);
                            break;
                        }
                        else
                        {
                            DoResetCalibration(RegisterNamesFC.ANALOG_INPUT_4_SAVED_CALIBRATION_INDEX, "1-5V Input", calibrationTarget);
                            break;
                        }
                    }
                case CalibrationTarget.ANALOG_INPUT_5:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, "Analog Input 5", calibrationTarget);
                        break;
                    }
                case CalibrationTarget.ANALOG_INPUT_6:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, "Analog Input 6", calibrationTarget);
                        break;
                    }
                // FLOW_PRO keeps enclosure temperature in its own saved-index register, as it does
                // for its 1-5V input.
                case CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    {
                        if (_appConfig.flowComputerID != FlowComputer.FLOW_PRO)
                        {
                            DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_TF, "Enclosure Temperature", calibrationTarget);
                        }
                        else
                        {
                            DoResetCalibration(RegisterNamesFC.ENCLOSURE_TF_SAVED_CALIBRATION_INDEX, "Enclosure Temperature", calibrationTarget);
                        }
                        break;
                    }
                // Each of the three multivariable targets has its own calibration index register
                // on every unit.
                case CalibrationTarget.MULTIVARIABLE_DP:
                    {
                        DoResetCalibration(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, "Multivariable DP", calibrationTarget);
                        break;
                    }
                case CalibrationTarget.MULTIVARIABLE_PF:
                    {
                        DoResetCalibration(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, "Multivariable Pressure", calibrationTarget);
                        break;
                    }
                case CalibrationTarget.MULTIVARIABLE_TF:
                    {
                        DoResetCalibration(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, "Multivariable Temperature", calibrationTarget);
                        break;
                    }
                case CalibrationTarget.RTD:
                    {
                        DoResetCalibration(RegisterNamesFC.CALIBRATION_INDEX_RTD, "RTD Input", calibrationTarget);
                        break;
                    }
            }
        }

        /// <summary>
        /// Asks for confirmation, writes 0 to the calibration index register, and on success
        /// re-reads the groups for that target. A failed write leaves 0 in the local table but
        /// shows the error message.
        /// </summary>
        private void DoResetCalibration(RegisterNamesFC registerName, String message, CalibrationTarget calibrationTarget)
        {
            CalibrationAdditionals.resetCalibration(_appConfig, registerName, message, calibrationTarget);
        }

        /// <summary>
        /// Opens the offset calibration window for the target stored in the popup tag, with the RTD
        /// units step described inside.
        /// </summary>
        private void offsetCalibration()
        {
            int exNum = 0;

            // RTD calibration first asks for units. Cancelling there aborts without opening the
            // calibration window. For other targets exNum stays 0.
            if (((CalibrationPopupTagInfo)calibrationPopup.Tag).target == CalibrationTarget.RTD)
            {
                RTDUnits rtdUnits = new RTDUnits(ref _appConfig);
                rtdUnits.ShowDialog();
                if (rtdUnits.isCanceled == false)
                {
                    exNum = rtdUnits.SelectedValue;
                    Logger.Logger.Info("Opening offset calibration window", "Calibration");
                    OffsetCalibration fullCalibration = new OffsetCalibration(ref _appConfig, ((CalibrationPopupTagInfo)calibrationPopup.Tag).target, exNum);
                    fullCalibration.ShowDialog();
                }
            }
            else
            {
                Logger.Logger.Info("Opening offset calibration window", "Calibration");
                OffsetCalibration fullCalibration = new OffsetCalibration(ref _appConfig, ((CalibrationPopupTagInfo)calibrationPopup.Tag).target, exNum);
                fullCalibration.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as offsetCalibration but opens FullCalibration. RTD first asks for units and
        /// stops if that is cancelled, and other targets pass exNum 0.
        /// </summary>
        private void fullCalibration()
        {
            int exNum = 0;

            if (((CalibrationPopupTagInfo)calibrationPopup.Tag).target == CalibrationTarget.RTD)
            {
                RTDUnits rtdUnits = new RTDUnits(ref _appConfig);
                rtdUnits.ShowDialog();
                if (rtdUnits.isCanceled == false)
                {
                    exNum = rtdUnits.SelectedValue;
                    Logger.Logger.Info("Opening full calibration window", "Calibration");
                    FullCalibration fullCalibration = new FullCalibration(ref _appConfig, ((CalibrationPopupTagInfo)calibrationPopup.Tag).target, exNum);
                    fullCalibration.ShowDialog();
                }
            }
            else
            {
                Logger.Logger.Info("Opening full calibration window", "Calibration");
                FullCalibration fullCalibration = new FullCalibration(ref _appConfig, ((CalibrationPopupTagInfo)calibrationPopup.Tag).target, exNum);
                fullCalibration.ShowDialog();
            }
        }

        private void dataVerification()
        {
            // Data verification does not read the popup tag, so it opens the same way whichever
            // input's menu was used.
            DataVerification dataVerification = new DataVerification(ref _appConfig);
            dataVerification.ShowDialog();
        }

        /// <summary>
        /// Opens the calibration mode dialog with the current on/off state and the live exit time,
        /// and writes both registers only if the dialog was not cancelled. The two writes are
        /// independent, so if the second fails the mode is already set.
        /// </summary>
        private void calibrationMode()
        {
            // The initial 1 is overwritten at once by the live exit-time value read below.
            ushort exitCalibrationIn = 1;

            Logger.Logger.Info("Open calibration mode window.", "CalibrationMode.cs");

            exitCalibrationIn = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CALIBRATION_MODE_TIME.ToString()).valueLive);
            CalibrationModeWindow calibrationModeWindow = new CalibrationModeWindow(_isEnabled, exitCalibrationIn, ref _appConfig, _owner);
            calibrationModeWindow.ShowDialog();

            if (calibrationModeWindow.isCanceled == false)
            {
                Logger.Logger.Info("Setting ON/OFF calibration mode and writing calibration mode time.", "CalibrationMode.cs");

                _isEnabled = calibrationModeWindow.isEnabled;
                exitCalibrationIn = calibrationModeWindow.exitCalibrationIn;

                // Convert.ToUInt16 turns the dialog's on/off answer into 1 or 0. Both writes go
                // through writeToRegister, so a failure is shown to the user and logged under its
                // "Reset plunger" category.
                writeToRegister(RegisterNamesFC.CALIBRATION_MODE, Convert.ToUInt16(_isEnabled));
                writeToRegister(RegisterNamesFC.CALIBRATION_MODE_TIME, exitCalibrationIn);
            }
        }

        private void checkCalibrationMode()
        {
            // Outside diagnostic mode, or when offline, the button is Hidden rather than Collapsed
            // so its layout space stays reserved, and _isEnabled keeps its last value.
            if (_screenMode == activeScreen.DIAGNOSTIC && _appConfig.isOnLine)
            {
                buttonCalibrationMode.Visibility = Visibility.Visible;

                // The assignment is intended: _isEnabled tracks the calibration-mode alarm so that
                // the dialog opens showing the current device state.
                if ((_isEnabled = _alarms.isAlarmActive(alarmType.CALIBRATION_MODE)) == true)
                {
                    textBlockCalibrationMode.Text = "Calibration Mode ON";
                    textBlockCalibrationMode.Foreground = Brushes.Red;
                }
                else
                {
                    textBlockCalibrationMode.Text = "Calibration Mode OFF";
                    textBlockCalibrationMode.Foreground = Brushes.Black;
                }
            }
            else
            {
                buttonCalibrationMode.Visibility = Visibility.Hidden;
            }
        }

        private void calibrationControlProducts_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Product calibration goes through the calibration login, like the other calibration
            // actions.
            _eventType = EventType.CALIBRATION_PRODUCT;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void startProductCalibration()
        {
            // The units come from the CFG values, not the live ones, and only the AGA8 method 1
            // and liquid dialogs receive them.
            MeterUnits meterUnits = new MeterUnits();

            meterUnits.USMetric = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.US_OR_METRIC.ToString()).valueCFG);
            meterUnits.FlowUnits = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_UNITS.ToString()).valueCFG);
            meterUnits.DPUnit = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DP_UNITS.ToString()).valueCFG);

            // A GAS_OR_LIQUID value of 0 means gas. The density equation then picks the dialog,
            // and types 0 and 4 open nothing.
            if (_appConfig.getUInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0)
            {
                // Density types outside 0 to 5 match no case and open nothing, just as 0 and 4 do.
                switch (_appConfig.getUInt16(RegisterNamesFC.DENS_EQ_TYPE))
                {
                    case 0:
                    case 4:
                        {
                            break;
                        }
                    case 1:
                        {
                            AGA8G_Method_1 frm2 = new AGA8G_Method_1(ref _appConfig, meterUnits, false, _owner);
                            frm2.ShowDialog();
                            break;
                        }
                    case 2:
                        {
                            AGA8G_Method_2 frm3 = new AGA8G_Method_2(ref _appConfig, _owner);
                            frm3.ShowDialog();
                            break;
                        }
                    case 3:
                        {
                            AGA8_Detailed frm4 = new AGA8_Detailed(ref _appConfig, _owner);
                            frm4.ShowDialog();
                            break;
                        }
                    case 5:
                        {
                            SaturatedSteam frm5 = new SaturatedSteam(ref _appConfig, _owner);
                            frm5.ShowDialog();
                            break;
                        }
                }
            }
            else
            {
                LiquidMeterSettings frm6 = new LiquidMeterSettings(ref _appConfig, meterUnits, _owner);
                frm6.ShowDialog();
            }
        }

        /// <summary>
        /// Calibration buttons appear only when connected and in live mode. The DP calibrator also
        /// needs a DP-type main meter.
        /// </summary>
        private void refreshCalibrations()
        {
            if (_appConfig.isOnLine == true && _appConfig.live == true)
            {
                calibrationControlPressure.Visibility = Visibility.Visible;

                // The DP calibrator follows the kind set by setMainMeter, so a FREQUENCY-kind main
                // meter never offers it.
                if (mainMeter.typeOfMainMeter == MainMeter.TypeOfMainMeter.DP)
                {
                    calibrationControlDP.Visibility = Visibility.Visible;
                }
                else
                {
                    calibrationControlDP.Visibility = Visibility.Collapsed;
                }

                calibrationControlTemperature.Visibility = Visibility.Visible;

                calibrationControlBSW.Visibility = Visibility.Visible;

                // On ECHART and ELITE enclosure temperature calibration is Hidden rather than
                // Collapsed, which keeps its slot in the layout. When offline, every control is
                // Collapsed instead.
                if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
                {
                    calibrationControlEnclosureTemperature.Visibility = Visibility.Visible;
                }
                else
                {
                    calibrationControlEnclosureTemperature.Visibility = Visibility.Hidden;
                }

                calibrationControlSpare1.Visibility = Visibility.Visible;

                calibrationControlSpare2.Visibility = Visibility.Visible;

                calibrationControlSpare3.Visibility = Visibility.Visible;

                calibrationControlSpare4.Visibility = Visibility.Visible;

                calibrationControlAnalogOutput.Visibility = Visibility.Visible;
            }
            else
            {
                calibrationControlPressure.Visibility = Visibility.Collapsed;
                calibrationControlDP.Visibility = Visibility.Collapsed;
                calibrationControlTemperature.Visibility = Visibility.Collapsed;
                calibrationControlBSW.Visibility = Visibility.Collapsed;
                calibrationControlEnclosureTemperature.Visibility = Visibility.Collapsed;
                calibrationControlSpare1.Visibility = Visibility.Collapsed;
                calibrationControlSpare2.Visibility = Visibility.Collapsed;
                calibrationControlSpare3.Visibility = Visibility.Collapsed;
                calibrationControlSpare4.Visibility = Visibility.Collapsed;
                calibrationControlAnalogOutput.Visibility = Visibility.Collapsed;
            }
        }

        private void overrideControlPlunger_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The plunger menu opens without a login. Each reset inside it asks for confirmation
            // and then goes through mainEvent and the override login.
            popupPlungerCalibration.IsOpen = true;
        }

        private void myButtonResetPlungerEarlyArrShutdown_Click(object sender, RoutedEventArgs e)
        {
            // Answering No returns without touching _eventType or raising anything. The login is
            // asked for only after the user has confirmed.
            if (MessageBox.Show("This will clear early arrival shutdown.\nController will resume in ON Cycle\nAre you sure you want proceed ?",
                    "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                _eventType = EventType.RESET_PLUNGER_EARLY_ARRIVAL;
                if (mainEvent != null)
                {
                    mainEvent(sender, e);
                }
            }
        }

        private void myButtonresetPlungerOpenValveTime_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("This will clear the accumulated open valve time.\nAre you sure you want proceed ?",
                   "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                _eventType = EventType.RESET_PLUNGER_OPEN_VALVE_TIME;
                if (mainEvent != null)
                {
                    mainEvent(sender, e);
                }
            }
        }

        private void myButtonResetPlungerStatistic_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("This will clear the controller statistics.\nAre you sure you want proceed ?",
                  "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                _eventType = EventType.RESET_PLUNGER_STATISTIC;
                if (mainEvent != null)
                {
                    mainEvent(sender, e);
                }
            }
        }

        private Boolean resetOpenValveTime()
        {
            // Writing 0 clears the accumulated open-valve time. Any write failure has already been
            // reported by writeToRegister.
            if (writeToRegister(RegisterNamesFC.PLUNGER_3_FLOW_TIME, 0) == true)
            {
                MessageBox.Show("Plunger Open Valve Time is successfully reseted!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return true;
            }
            return false;
        }

        private Boolean resetEarlyArrShutdown()
        {
            // This reset writes 1 to its reset register instead of clearing a counter to 0 as the
            // other plunger resets do.
            if (writeToRegister(RegisterNamesFC.PLUNGER_EARLY_ARRIVAL_RESET, 1) == true)
            {
                MessageBox.Show("Plunger Early Arrival Shutdown is successfully reseted!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the plunger counters one register at a time and stops at the first failed write,
        /// so the counters before it are already cleared. writeToRegister has already shown the
        /// error.
        /// </summary>
        private Boolean resetPlungerStatistic()
        {
            if (writeToRegister(RegisterNamesFC.PLUNGER_3_TOTAL_CYCLES, 0) == false)
            {
                return false;
            }
            if (writeToRegister(RegisterNamesFC.PLUNGER_3_GOOD_CYCLES, 0) == false)
            {
                return false;
            }
            if (writeToRegister(RegisterNamesFC.PLUNGER_3_BAD_CYCLES, 0) == false)
            {
                return false;
            }
            if (writeToRegister(RegisterNamesFC.PLUNGER_3_BAD_CYCLES, 0) == false)
            {
                return false;
            }
            if (writeToRegister(RegisterNamesFC.PLUNGER_1_NUM_EARLY, 0) == false)
            {
                return false;
            }
            MessageBox.Show("Plunger Statistic is succesfully reseted!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            return true;
        }

        /// <summary>
        /// Sets the value in the local table and writes that one register. On failure it logs,
        /// shows the modbus error and returns false. The table keeps the new value either way.
        /// </summary>
        private Boolean writeToRegister(RegisterNamesFC registerName, ushort value)
        {
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), value);
            if (_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()) == false)
            {
                Logger.Logger.Error("Write to register " + registerName.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Reset plunger");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        private void overrideControlDateAndTime_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Date and time share one event type and one settings dialog.
            _eventType = EventType.OVERRIDE_DATE_TIME;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        /// <summary>
        /// Opens the date and time dialog with the shared AppConfig and no owner window.
        /// </summary>
        private void startOverrideDateTime()
        {
            DateTimeSettings dateTimeSettings = new DateTimeSettings(ref _appConfig);
            dateTimeSettings.ShowDialog();
        }

        private void overrideControlProducts_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _eventType = EventType.OVERRIDE_PRODUCT;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        /// <summary>
        /// Opens the products override dialog, which receives only the AppConfig.
        /// </summary>
        private void startOverrideProduct()
        {
            ProductsOverride productsOverride = new ProductsOverride(ref _appConfig);
            productsOverride.ShowDialog();
        }

        private void overrideControlISO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _eventType = EventType.OVERRIDE_ISO;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        /// <summary>
        /// Picks the override dialog from the main meter type: the ISO 2003 dialog, an
        /// orifice-diameter override, or a K-factor override. Other types open nothing.
        /// </summary>
        private void startOverrideISO()
        {
            if (_mainMeterType == MainMeterType.ISO5167_2003)
            {
                OverrideISO5167_2003 overrideIso2003 = new OverrideISO5167_2003(ref _appConfig);
                overrideIso2003.ShowDialog();
            }
            else if (_mainMeterType == MainMeterType.ISO5167_1991 || _mainMeterType == MainMeterType.API_14_3)
            {
                // API 14.3 and ISO 5167-1991 share the orifice-diameter override. This matches
                // checkISOOverrides, where only ISO 5167-2003 also counts KR and KW.
                openOverrideDialog(OverrideType.ORIFICE_ID);
            }
            else if (_mainMeterType == MainMeterType.VORTEX || _mainMeterType == MainMeterType.ULTRASONIC || _mainMeterType == MainMeterType.TURBIN || _mainMeterType == MainMeterType.MASS_METER ||
                _mainMeterType == MainMeterType.MAG_METER)
            {
                openOverrideDialog(OverrideType.K_FACTOR);
            }
        }

        private void overrideControlTemperature_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _eventType = EventType.OVERRIDE_TEMPERATURE;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        /// <summary>
        /// Temperature, pressure, BS&amp;W and the analog output remote override each pass only
        /// their OverrideType to the shared dialog.
        /// </summary>
        private void startOverrideTemperature()
        {
            openOverrideDialog(OverrideType.TEMPERATURE);
        }

        private void startOverrideAORemote()
        {
            openOverrideDialog(OverrideType.ANALOG_OUT_REMOTE_CONTROL);
        }

        private void overrideControlPressure_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _eventType = EventType.OVERRIDE_PRESSURE;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void startOverridePressure()
        {
            openOverrideDialog(OverrideType.PRESSURE);
        }

        private void overrideControlBSW_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _eventType = EventType.OVERRIDE_BSW;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void startOverrideBSW()
        {
            openOverrideDialog(OverrideType.BSW);
        }

        private void openOverrideDialog(OverrideType overrideType)
        {
            // Pressure, temperature, BS&W, orifice ID, K-factor and analog output remote overrides
            // all open this one dialog, with the type choosing what it edits.
            Overrides.Overrides overrideDP = new Overrides.Overrides(ref _appConfig, overrideType);
            overrideDP.ShowDialog();
        }

        /// <summary>
        /// Override indicators show only when connected and live. Each isOverridden flag is derived
        /// from live registers, and going offline also turns off the switch-output override.
        /// </summary>
        private void refreshOverrides()
        {
            if (_appConfig.isOnLine == true && _appConfig.live == true)
            {
                overrideControlPressure.isOverridden = isFixedValueReg(RegisterNamesFC.CURRENT_PF);
                overrideControlTemperature.isOverridden = isFixedValueReg(RegisterNamesFC.CURRENT_TF);
                overrideControlBSW.isOverridden = isFixedValueReg(RegisterNamesFC.CURRENT_BSW);
                overrideControlProducts.isOverridden = checkProductsOverrides();
                // DIAG_MODE is converted to a flag, so any nonzero value marks the switch output
                // as overridden.
                overrideControlSwitchOutput.isOverridden = Convert.ToBoolean(_appConfig.getUInt16(RegisterNamesFC.DIAG_MODE));
                overrideControlAnalogOutput.isOverridden = checkAORemoteOverride();

                overrideControlPressure.Visibility = Visibility.Visible;
                overrideControlTemperature.Visibility = Visibility.Visible;
                overrideControlBSW.Visibility = Visibility.Visible;
                overrideControlProducts.Visibility = Visibility.Visible;
                overrideControlTime.Visibility = Visibility.Visible;
                overrideControlDate.Visibility = Visibility.Visible;
                overrideControlSwitchOutput.Visibility = Visibility.Visible;
                overrideControlPlunger.Visibility = System.Windows.Visibility.Visible;

                // The ISO control is shown for exactly the meter types that startOverrideISO and
                // checkISOOverrides handle. Every other type hides it.
                if (_mainMeterType == MainMeterType.API_14_3 || _mainMeterType == MainMeterType.ISO5167_1991 || _mainMeterType == MainMeterType.ISO5167_2003 ||
                _mainMeterType == MainMeterType.VORTEX || _mainMeterType == MainMeterType.ULTRASONIC || _mainMeterType == MainMeterType.TURBIN || _mainMeterType == MainMeterType.MASS_METER || _mainMeterType == MainMeterType.MAG_METER)
                {
                    overrideControlISO.Visibility = Visibility.Visible;
                    overrideControlISO.isOverridden = checkISOOverrides();
                }
                else
                {
                    overrideControlISO.Visibility = Visibility.Collapsed;
                }

                // Analog output assign 1 is the PID mode (PID Data button and PID popup), and 2 is
                // remote override. Other values hide both controls.
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 1 || _appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 2)
                {
                    // FLOW_PRO, ELITE and any other unit not listed never show the analog output
                    // override or the PID Data button, whatever the assignment.
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        overrideControlAnalogOutput.Visibility = Visibility.Visible;
                        if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 1)
                        {
                            buttonPIDData.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            buttonPIDData.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        overrideControlAnalogOutput.Visibility = Visibility.Collapsed;
                        buttonPIDData.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    overrideControlAnalogOutput.Visibility = Visibility.Collapsed;
                    buttonPIDData.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                overrideControlPressure.Visibility = Visibility.Collapsed;
                overrideControlTemperature.Visibility = Visibility.Collapsed;
                overrideControlBSW.Visibility = Visibility.Collapsed;
                overrideControlProducts.Visibility = Visibility.Collapsed;
                overrideControlISO.Visibility = Visibility.Collapsed;
                overrideControlTime.Visibility = Visibility.Collapsed;
                overrideControlDate.Visibility = Visibility.Collapsed;
                overrideControlSwitchOutput.Visibility = Visibility.Collapsed;
                overrideControlPlunger.Visibility = System.Windows.Visibility.Collapsed;
                overrideControlAnalogOutput.Visibility = System.Windows.Visibility.Collapsed;
                buttonPIDData.Visibility = Visibility.Collapsed;
                // Going offline also turns off the local switch-output override flag, so after
                // reconnecting it starts off.
                switchOutputMeter1.isOverrideOn = false;
            }
        }

        /// <summary>
        /// Reads the fixed-value flags from FIXED_VALUES_R, with one bit per input: DP 256 (bit 8),
        /// PF 512 (bit 9), TF 1024 (bit 10), BSW 2048 (bit 11). For example, 0x0600 marks both
        /// pressure and temperature as fixed.
        /// </summary>
        private Boolean isFixedValueReg(RegisterNamesFC register)
        {
            // The register is read again from the table's live values on every call. A register
            // other than the four checked below gives false.
            ushort fixedValuesRegister = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FIXED_VALUES_R.ToString()).valueLive);

            if (register == RegisterNamesFC.CURRENT_DP)
            {
                if ((fixedValuesRegister & 256) != 0)
                {
                    return true;
                }
            }

            if (register == RegisterNamesFC.CURRENT_PF)
            {
                if ((fixedValuesRegister & 512) != 0)
                {
                    return true;
                }
            }

            if (register == RegisterNamesFC.CURRENT_TF)
            {
                if ((fixedValuesRegister & 1024) != 0)
                {
                    return true;
                }
            }

            if (register == RegisterNamesFC.CURRENT_BSW)
            {
                if ((fixedValuesRegister & 2048) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The products count as overridden when any override value is nonzero. The water factor
        /// counts only when it differs from 1, and ELITE does not check it.
        /// </summary>
        private Boolean checkProductsOverrides()
        {
            if (_appConfig.getFloat(RegisterNamesFC.BASE_DENSITY) != 0)
            {
                return true;
            }
            if (_appConfig.getFloat(RegisterNamesFC.FLOWING_DENSITY) != 0)
            {
                return true;
            }
            if (_appConfig.getFloat(RegisterNamesFC.OVERRIDE_FPV) != 0)
            {
                return true;
            }
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                // Example: on ECHART_PLUS with both densities and FPV at 0 and a water factor of
                // 0.95 the result is true, and with a water factor of exactly 1 it is false. A
                // water factor of 0 also counts as an override.
                if (_appConfig.getFloat(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR) != 1f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The ISO indicator uses the same meter-type groups as startOverrideISO. A nonzero
        /// override value means an override is active.
        /// </summary>
        private Boolean checkISOOverrides()
        {
            if (_mainMeterType == MainMeterType.API_14_3 || _mainMeterType == MainMeterType.ISO5167_1991)
            {
                if (_appConfig.getFloat(RegisterNamesFC.ORIFICE_ID) != 0)
                {
                    return true;
                }
            }
            else if (_mainMeterType == MainMeterType.ISO5167_2003)
            {
                if (_appConfig.getFloat(RegisterNamesFC.ORIFICE_ID) != 0)
                {
                    return true;
                }
                // KR and KW count only for ISO 5167-2003. For the other orifice standards only the
                // diameter is checked.
                if (_appConfig.getFloat(RegisterNamesFC.OVERRIDE_2_ISO_KR) != 0)
                {
                    return true;
                }
                if (_appConfig.getFloat(RegisterNamesFC.OVERRIDE_2_ISO_KW) != 0)
                {
                    return true;
                }
            }
            else if (_mainMeterType == MainMeterType.VORTEX || _mainMeterType == MainMeterType.ULTRASONIC || _mainMeterType == MainMeterType.TURBIN || _mainMeterType == MainMeterType.MASS_METER ||
                _mainMeterType == MainMeterType.MAG_METER)
            {
                if (_appConfig.getFloat(RegisterNamesFC.K_FACTOR) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The remote override value counts only while the analog output is in remote mode (assign
        /// 2).
        /// </summary>
        private Boolean checkAORemoteOverride()
        {
            if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 2)
            {
                if (_appConfig.getFloat(RegisterNamesFC.AO_REMOTE_OVERRIDE) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void overrideControlSwitchOutput_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The switch output override goes through the override login before startOverrideSw
            // toggles it.
            _eventType = EventType.OVERRIDE_SW;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void startOverrideSw()
        {
            // Only the local flag on the switch meter is toggled, and no register is written here.
            if (switchOutputMeter1.isOverrideOn == true)
            {
                switchOutputMeter1.isOverrideOn = false;
            }
            else
            {
                switchOutputMeter1.isOverrideOn = true;
            }
        }

        /// <summary>
        /// For assign 1 the PID popup labels are set from the live flags before opening, where "0"
        /// means off. Assign 2 goes straight to the remote override event.
        /// </summary>
        private void overrideControlAnalogOutput_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 1)
            {
                // The labels are chosen from the string form of the live flags when the popup
                // opens. They are not updated while the popup stays open.
                if (_appConfig.getString(RegisterNamesFC.PID_AUTO) == "0")
                {
                    myButtonAutoManual.Content = "Set PID to Auto mode";
                }
                else
                {
                    myButtonAutoManual.Content = "Set PID to Manual mode";
                }

                if (_appConfig.getString(RegisterNamesFC.PID_FLOW_SERVICE) == "0")
                {
                    myButtonFlowLoopInService.Content = "Set Flow Loop in Service";
                }
                else
                {
                    myButtonFlowLoopInService.Content = "Set Flow Loop out of Service";
                }

                if (_appConfig.getString(RegisterNamesFC.PID_PRESSURE_SERVICE) == "0")
                {
                    myButtonPressureLoopInService.Content = "Set Pressure Loop in Service";
                }
                else
                {
                    myButtonPressureLoopInService.Content = "Set Pressure Loop out of Service";
                }
                popupPIDOverride.IsOpen = true;
            }
            else if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 2)
            {
                _eventType = EventType.AO_REMOTE_OVERRIDE;
                if (mainEvent != null)
                {
                    mainEvent(sender, e);
                }
            }
        }

        private void myButtonOverrridePIDValues_Click(object sender, RoutedEventArgs e)
        {
            // The PID popup buttons only record their action. doEvent checks the override login
            // before any write is made.
            _eventType = EventType.PID_OVERRIDE_VALUES;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonResetPID_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.PID_RESET;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonAutoManual_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.PID_AUTO_MANUAL;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonFlowLoopInService_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.PID_FLOW_IN_SERVICE;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void myButtonPressureLoopInService_Click(object sender, RoutedEventArgs e)
        {
            _eventType = EventType.PID_PRESSURE_IN_SERVICE;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void startPIDOverride()
        {
            // Opens the PID override dialog with the shared AppConfig.
            PIDOverride pidOverride = new PIDOverride(ref _appConfig);
            pidOverride.ShowDialog();
        }

        private Boolean ResetPID()
        {
            // This goes straight to the modbus layer by register address instead of through the
            // named table, so no table value changes and errorMessage comes from the shared table
            // functions.
            if (_appConfig.modbusTableFunctions.modbus.writeRegInt16(2991, 1) == false)
            {
                Logger.Logger.Error("PID reset ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            // Success is reported only after the device write has returned true.
            MessageBox.Show("PID is successfuly reset!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            return true;
        }

        private Boolean setAutoManualToggle()
        {
            // The direction comes from the value currently in the table, that is, the last
            // completed poll. A 0 is written as 1 (auto), and any other value is written as 0
            // (manual).
            if (_appConfig.getInt16(RegisterNamesFC.PID_AUTO) == 0)
            {
                // Live polling is paused before the write so that a poll in progress cannot
                // overwrite the new value in the table before writeRegister sends it. A later
                // refresh in diagnostic mode turns polling back on from _appConfig.live.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_AUTO.ToString(), 1);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_AUTO.ToString()) == false)
                {
                    Logger.Logger.Error("PID Auto/Manual Toogle ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID is succesfully set to Auto mode.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // The write is the inverse of the branch above, so the two branches together
                // toggle auto and manual. Polling is paused here for the same reason.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_AUTO.ToString(), 0);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_AUTO.ToString()) == false)
                {
                    Logger.Logger.Error("PID Auto/Manual Toogle ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID is succesfully set to Manual mode.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return true;
        }

        private Boolean setFlowLoopInServiceOnOff()
        {
            // Same toggle pattern: a stored 0 is written as 1 (in service), and any other value as
            // 0.
            if (_appConfig.getInt16(RegisterNamesFC.PID_FLOW_SERVICE) == 0)
            {
                // Live polling is switched off before the write so that a poll in progress does
                // not overwrite the value just set in the table before it is sent.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_FLOW_SERVICE.ToString(), 1);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_FLOW_SERVICE.ToString()) == false)
                {
                    Logger.Logger.Error("PID Flow Loop In Service ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID Flow Loop is succesfully set in service.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // The write is the inverse of the branch above, so the two branches together
                // toggle the service flag from its last live value.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_FLOW_SERVICE.ToString(), 0);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_FLOW_SERVICE.ToString()) == false)
                {
                    Logger.Logger.Error("PID Flow Loop In Service ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID Flow Loop is succesfully set out of service.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return true;
        }

        private Boolean setPressureLoopInServiceOnOff()
        {
            // The pressure loop follows the flow loop's pattern, including pausing live polling
            // before the write.
            if (_appConfig.getInt16(RegisterNamesFC.PID_PRESSURE_SERVICE) == 0)
            {
                // Live polling is paused before the write so that a poll in progress cannot
                // overwrite the value in the table before it is sent.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString(), 1);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString()) == false)
                {
                    Logger.Logger.Error("PID Pressure Loop In Service ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID Pressure Loop is succesfully set in service.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // This branch is the inverse write, taking the pressure loop out of service when
                // the live value is nonzero.
                _appConfig.modbusTableFunctions.liveReading = false;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString(), 0);
                if (_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString()) == false)
                {
                    Logger.Logger.Error("PID Pressure Loop In Service ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Configuration Screen");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                MessageBox.Show("PID Pressure Loop is succesfully set out of service.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return true;
        }

        private void canvasMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the drawn meter opens the main meter settings only in configuration mode.
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startMainMeterForm();
            }
        }

        private void startMainMeterForm()
        {
            MainMeterSettingsWindow mainMeterSettingsWindow = new MainMeterSettingsWindow(ref _appConfig, _owner);
            mainMeterSettingsWindow.ShowDialog();
            // Once the window closes, refresh reads MAIN_METER_TYPE again and rebuilds the
            // drawing, so a changed meter type shows at once.
            mainMeter.refresh(_appConfig);
            refresh();
        }

        private void pressureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startPressureConfForm();
            }
        }

        private void startPressureConfForm()
        {
            // Each of the five known units opens the same pressure assignment window, and any
            // other unit ignores the click.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.PRESSURE, _owner);
                        assignmentsWindow.ShowDialog();
                        refresh();
                        break;
                    }
            }
        }

        private void TemperatureMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startTemperatureConfForm();
            }
        }

        /// <summary>
        /// Temperature assignments follow the pressure pattern: the same window opens for each
        /// known unit, followed by a full refresh.
        /// </summary>
        private void startTemperatureConfForm()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.TEMPERATURE, _owner);
                        assignmentsWindow.ShowDialog();
                        refresh();
                        break;
                    }
            }
        }

        private void BSWMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startBSWConfForm();
            }
        }

        private void startBSWConfForm()
        {
            // Only ECHART_PLUS, ELITE_EXP and FLOW_PRO open BS&W assignments. On ECHART and ELITE
            // the click does nothing, in line with the BS&W expander refusal.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.BSW, _owner);
                        assignmentsWindow.ShowDialog();
                        refresh();
                        break;
                    }
            }
        }

        /// <summary>
        /// Settings windows open only in configuration mode. In diagnostic mode the same clicks do
        /// nothing.
        /// </summary>
        private void Viewbox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startDPConfForm();
            }
        }

        private void startDPConfForm()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        AssignmentsWindow assignmentsWindow;

                        // The assignment window follows the drawn meter kind, so setMainMeter must
                        // have set typeOfMainMeter first.
                        if (mainMeter.typeOfMainMeter == MainMeter.TypeOfMainMeter.DP)
                        {
                            assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.MAIN_METER_DP, _owner);
                        }
                        else
                        {
                            assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.MAIN_METER_FRQ, _owner);
                        }
                        assignmentsWindow.ShowDialog();
                        refresh();
                        break;
                    }
            }
        }

        private void productsMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startProducts();
            }
        }

        private void startProducts()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        Products productsForm = new Products(ref _appConfig, _owner);
                        // The owner is passed to the constructor and is also set on Owner directly
                        // before the dialog is shown.
                        productsForm.Owner = _owner;
                        productsForm.ShowDialog();
                        refresh();
                        break;
                    }
            }
        }

        private void FlowMonitor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startFlowSettingsForm();
            }
        }

        /// <summary>
        /// Flow settings open on every unit without a unit check, followed by a full refresh.
        /// </summary>
        private void startFlowSettingsForm()
        {
            FlowSettingsWindow flowSettingsWindow = new FlowSettingsWindow(ref _appConfig, _owner);
            flowSettingsWindow.ShowDialog();
            refresh();
        }

        private void secondaryMeterSpareInput1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startSpare1Form();
            }
        }

        /// <summary>
        /// Spare input settings open on every unit, with no unit switch like the one on the
        /// pressure and BS&amp;W windows.
        /// </summary>
        private void startSpare1Form()
        {
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.SPARE1, _owner);
            assignmentsWindow.ShowDialog();
            refresh();
        }

        private void secondaryMeterSpareInput2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startSpare2Form();
            }
        }

        private void startSpare2Form()
        {
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.SPARE2, _owner);
            assignmentsWindow.ShowDialog();
            refresh();
        }

        private void secondaryMeterSpareInput3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startSpare3Form();
            }
        }

        private void startSpare3Form()
        {
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.SPARE3, _owner);
            assignmentsWindow.ShowDialog();
            refresh();
        }

        private void secondaryMeterSpareInput4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startSpare4Form();
            }
        }

        private void startSpare4Form()
        {
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.SPARE4, _owner);
            assignmentsWindow.ShowDialog();
            refresh();
        }

        private void analogOutputGauge_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startAOForm();
            }
        }

        private void buttonPIDData_Click(object sender, RoutedEventArgs e)
        {
            // The PID data popup opens only in diagnostic mode with the analog output assigned to
            // 1, which is part of the condition that makes the button visible.
            if (_screenMode == activeScreen.DIAGNOSTIC)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN) == 1)
                {
                    popupPIDData.IsOpen = true;
                }
            }
        }

        private void startAOForm()
        {
            // On ELITE_EXP this output is shared with Switch Output 2. Any answer other than Yes
            // leaves the assignment unchanged.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP && _appConfig.getUInt16(RegisterNamesFC.AO_1_MODE) != 0)
            {
                if (MessageBox.Show("Switch Output 2 is assigned to this Output.\r\nIf you want to use this Output as Analog Output, Switch Output will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.ANALOG_OUTPUT, _owner);
            assignmentsWindow.ShowDialog();
            refresh();
        }

        private void CompanyNameAndLocationMeter_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // This handler uses MouseDown, so any mouse button opens the dialog, while the other
            // meter handlers react only to the left button.
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                CompanyNameMeterLocation companyNameMeterLocation = new CompanyNameMeterLocation(ref _appConfig, _owner);
                companyNameMeterLocation.ShowDialog();
                refresh();
            }
        }

        private void plungerLiftMeter_plungerHistory(object sender, EventArgs e)
        {
            // Raised by the plunger meter. The popup it opens is then updated by refresh on each
            // pass while it stays open.
            popupPlungerHistory.IsOpen = true;
        }

        private void openPlungerConfiguration()
        {
            // Plunger settings refresh the whole screen after the dialog closes, like the other
            // configuration windows.
            PlungerLiftControl plungerLiftControl = new PlungerLiftControl(ref _appConfig, _owner);
            plungerLiftControl.ShowDialog();
            refresh();
        }

        private void plungerLiftMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                openPlungerConfiguration();
            }
        }

        private void switchOutputMeter1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                startSwForm();
            }
        }

        private void startSwForm()
        {
            // The mode check repeats the one in the click handler, so startSwForm opens nothing
            // outside configuration mode, whoever calls it.
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.SWITCH, _owner);
                assignmentsWindow.ShowDialog();
                refresh();
            }
        }

        private void statusInputsMeter1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                // Status input assignments open the shared assignment window with the STATUS type
                // and then refresh.
                AssignmentsWindow assignmentsWindow = new AssignmentsWindow(ref _appConfig, MeterTypeForAssignment.STATUS, _owner);
                assignmentsWindow.ShowDialog();
                refresh();
            }
        }

        private void configurationScreenButtonDisplayAssignment_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The additional-option buttons open their dialogs without a mode check and without a
            // refresh afterwards.
            DisplayAssignment displayAssignment = new DisplayAssignment(ref _appConfig, _owner);
            displayAssignment.ShowDialog();
        }

        private void configurationScreenButtonExceptionTask_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ExceptionTask exceptionTask = new ExceptionTask(ref _appConfig, _owner);
            exceptionTask.ShowDialog();
        }

        private void configurationScreenButtonScheduledInterval_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The Scheduled Interval button opens the battery life alarm delay dialog. It is
            // visible only on FLOW_PRO.
            BatteryLifeAlarmDelay batteryLifeAlarmDelay = new BatteryLifeAlarmDelay(ref _appConfig, _owner);
            batteryLifeAlarmDelay.ShowDialog();
        }

        private void configurationScreenAdditionalOptions_Click(object sender, RoutedEventArgs e)
        {
            popupConfigurationScreenAdditionalOptions.IsOpen = true;
        }

        private void configurationScreenButtonFlowComputerCommSettings_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CommPortFCWindow commPortFCWindow = new CommPortFCWindow(ref _appConfig, _owner);
            commPortFCWindow.ShowDialog();
        }

        private void switchOutputMeter1_myEvent(object sender, EventArgs e)
        {
            // The switch meter's own event becomes LIVE_SWITCH, so toggling a switch needs the
            // override login. doEvent then calls enableDisableSW.
            _eventType = EventType.LIVE_SWITCH;
            if (mainEvent != null)
            {
                mainEvent(sender, e);
            }
        }

        private void enableDisableSW()
        {
            // The switch meter does the work itself, since this screen only gates it behind the
            // login.
            switchOutputMeter1.enableDisableSW();
        }

        private void displayContrastMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Display contrast requires a connection before the event is even raised, and then the
            // calibration login in checkSecurity.
            if (_appConfig.isOnLine)
            {
                _eventType = EventType.DISPLAY_CONTRAST;
                if (mainEvent != null)
                {
                    mainEvent(sender, e);
                }
            }
            else
            {
                MessageBox.Show("Appication need to be connected to the Flow Computer to set display contrast!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void startDisplayContrast()
        {
            Dynacom.Calibration.DisplayContrast displayContrast = new Calibration.DisplayContrast(ref _appConfig);
            displayContrast.ShowDialog();
        }

        /// <summary>
        /// Diagnostic mode needs a connection. The mode itself is not changed here: the owner
        /// handles changeState and then calls setDiagnosticConfiguration.
        /// </summary>
        private void buttonScreenMode_Click(object sender, RoutedEventArgs e)
        {
            if (_appConfig.isOnLine)
            {
                if (changeState != null)
                {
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
            // Returning to configuration mode needs no connection check.
            if (changeState != null)
            {
                changeState(activeScreen.CONFIGURATION, e);
            }
        }

        public void setDiagnosticConfiguration(activeScreen activeScreen)
        {
            // Any value other than DIAGNOSTIC falls back to configuration mode.
            if (activeScreen == activeScreen.DIAGNOSTIC)
            {
                setDiagnosticMode();
            }
            else
            {
                setConfigurationMode();
            }
        }

        /// <summary>
        /// Switches to live diagnostic view. live=true makes refresh turn polling on, and
        /// _firstRead=true marks that the next read is the first of this live session. The margin
        /// resources feed the DynamicResource margins in the layout.
        /// </summary>
        private void setDiagnosticMode()
        {
            _screenMode = activeScreen.DIAGNOSTIC;
            _appConfig.live = true;
            _firstRead = true;

            // The active mode's button is disabled and coloured and the other is enabled and grey,
            // so the current mode cannot be selected again.
            buttonDiagnosticMode.IsEnabled = false;
            buttonDiagnosticMode.Background = Brushes.DarkOrange;
            buttonConfigurationMode.IsEnabled = true;
            buttonConfigurationMode.Background = Brushes.Gray;

            // The effects come from the XAML. The pressed button loses its shadow to look
            // selected.
            DropShadowEffect make_it_1 = (DropShadowEffect)this.buttonDiagnosticMode.Effect;
            // The shadow values are changed on the existing effect objects. setConfigurationMode
            // sets the inverse values, 5 on this button and 0 on the other.
            make_it_1.BlurRadius = 0;
            make_it_1.ShadowDepth = 0;
            buttonDiagnosticMode.Effect = make_it_1;

            DropShadowEffect make_it_2 = (DropShadowEffect)this.buttonConfigurationMode.Effect;
            make_it_2.BlurRadius = 5;
            make_it_2.ShadowDepth = 5;
            buttonConfigurationMode.Effect = make_it_2;

            // Margins of 10 and 5 are applied for diagnostic mode, and setConfigurationMode sets
            // them back to 0.
            this.Resources["myThicknes"] = new Thickness(10, 10, 10, 0);
            this.Resources["myThicknes1"] = new Thickness(10);
            this.Resources["myThicknes2"] = new Thickness(5, 5, 5, 0);
            this.Resources["myThicknes3"] = new Thickness(5);

            viewboxTime.Visibility = Visibility.Visible;
            stackPanelCalendar.Visibility = Visibility.Visible;
            displayContrastMeter.Visibility = Visibility.Visible;

            // Battery, enclosure temperature and multivariable status are shown per unit. ECHART
            // gets only multivariable status, and ELITE has no enclosure temperature. The refresh
            // below sets multivariable visibility again from the connection state.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    {
                        bateryControl.Visibility = Visibility.Visible;
                        multivariableStMeter.Visibility = Visibility.Visible;
                        break;
                    }
                case FlowComputer.ECHART:
                    {
                        multivariableStMeter.Visibility = Visibility.Visible;
                        break;
                    }
                case FlowComputer.ECHART_PLUS:
                    {
                        bateryControl.Visibility = Visibility.Visible;
                        enclosureTemperature.Visibility = Visibility.Visible;
                        multivariableStMeter.Visibility = Visibility.Visible;
                        break;
                    }
                case FlowComputer.FLOW_PRO:
                    {
                        bateryControl.Visibility = Visibility.Visible;
                        enclosureTemperature.Visibility = Visibility.Visible;
                        multivariableStMeter.Visibility = Visibility.Visible;
                        break;
                    }
                case FlowComputer.ELITE_EXP:
                    {
                        bateryControl.Visibility = Visibility.Visible;
                        enclosureTemperature.Visibility = Visibility.Visible;
                        multivariableStMeter.Visibility = Visibility.Visible;
                        break;
                    }
            }

            // With live now true, this refresh switches table polling on.
            refresh();
        }

        /// <summary>
        /// Switches back to offline configuration view, with polling off through live=false and the
        /// margins and live-only meters hidden. setFlowComputer also calls this during setup.
        /// </summary>
        private void setConfigurationMode()
        {
            _screenMode = activeScreen.CONFIGURATION;
            _appConfig.live = false;
            // _firstRead is cleared here, and the next call to setDiagnosticMode sets it to true
            // again.
            _firstRead = false;

            buttonConfigurationMode.IsEnabled = false;
            buttonConfigurationMode.Background = Brushes.ForestGreen;
            buttonDiagnosticMode.IsEnabled = true;
            buttonDiagnosticMode.Background = Brushes.Gray;

            DropShadowEffect make_it_1 = (DropShadowEffect)this.buttonDiagnosticMode.Effect;
            make_it_1.BlurRadius = 5;
            make_it_1.ShadowDepth = 5;
            buttonDiagnosticMode.Effect = make_it_1;

            DropShadowEffect make_it_2 = (DropShadowEffect)this.buttonConfigurationMode.Effect;
            make_it_2.BlurRadius = 0;
            make_it_2.ShadowDepth = 0;
            buttonConfigurationMode.Effect = make_it_2;


            this.Resources["myThicknes"] = new Thickness(0);
            this.Resources["myThicknes1"] = new Thickness(0);
            this.Resources["myThicknes2"] = new Thickness(0);
            this.Resources["myThicknes3"] = new Thickness(0);

            // The clock, calendar, battery, enclosure temperature, multivariable status and
            // display contrast are live-only views, so they are removed in configuration mode.
            viewboxTime.Visibility = Visibility.Hidden;
            stackPanelCalendar.Visibility = Visibility.Collapsed;
            bateryControl.Visibility = Visibility.Hidden;
            enclosureTemperature.Visibility = Visibility.Hidden;
            multivariableStMeter.Visibility = Visibility.Collapsed;
            displayContrastMeter.Visibility = Visibility.Collapsed;

            // With live false, this refresh switches table polling off and shows the
            // configuration-only controls and validation.
            refresh();
        }

        #endregion

        #region Validation

        /// <summary>
        /// Shows the validation state only in configuration mode. The message list appears once
        /// after a tools event has set _CFGMessageEnabled, and the flag is then cleared so later
        /// refreshes validate silently.
        /// </summary>
        private void refreshValidation()
        {
            if (_screenMode == activeScreen.CONFIGURATION)
            {
                buttonValidateCFG.Visibility = Visibility.Visible;
                // Example: after the tools event the flag is true, so this call builds and shows
                // the message list. The next refresh passes false and only runs
                // CheckCFGValidation.
                if (validateCFG(_CFGMessageEnabled) == true)
                {
                    configurationValidatorButtonControl.isValid = true;
                    buttonValidateCFG.ToolTip = "Minimum configuration requirements are met!";
                }
                else
                {
                    configurationValidatorButtonControl.isValid = false;
                    buttonValidateCFG.ToolTip = "Configuration is not completely configured!";
                }
                _CFGMessageEnabled = false;
            }
            else
            {
                buttonValidateCFG.Visibility = Visibility.Collapsed;
            }
        }

        private void buttonValidateCFG_Click(object sender, RoutedEventArgs e)
        {
            // The button always shows the message list, and its result is ignored, so the
            // validator button's state is updated only by refreshValidation.
            validateCFG(true);
        }

        /// <summary>
        /// With generateMessageList true, the result comes from the message list, which is also
        /// shown in the popup. A null list leaves isValid true and opens nothing. Otherwise only
        /// CheckCFGValidation is used.
        /// </summary>
        private bool validateCFG(bool generateMessageList)
        {
            // Starts true, so a null message list or a true CheckCFGValidation leaves the
            // configuration counted as valid.
            bool isValid = true;

            ConfigurationFileTools configurationTools = new ConfigurationFileTools(ref _appConfig, _owner);

            // A new ConfigurationFileTools and handler are created on every call, including each
            // refresh in configuration mode.
            configurationTools.configurationFileToolsConfigured += new ConfigurationFileTools.ConfigurationFileToolsEvent(configurationTools_configurationFileToolsConfigured);

            if (generateMessageList == true)
            {
                List<ConfigurationMessageControl> messageList;
                messageList = configurationTools.GetValidationMessages();

                if (messageList != null)
                {
                    // Earlier messages are cleared first, so repeated validation does not pile up
                    // entries.
                    configurationValidatorControl.ClearMessages();

                    if (messageList.Count > 0)
                    {
                        foreach (ConfigurationMessageControl message in messageList)
                        {
                            configurationValidatorControl.AddMessage(message);
                        }
                        configurationValidatorControl.ConfigurationValidatorControlBackground = new SolidColorBrush(Colors.OrangeRed);
                        isValid = false;
                    }
                    else
                    {
                        // An empty list still opens the popup, with a single green confirmation
                        // line in place of messages.
                        Dynacom.MyControls.MyTextBlock textBox = new MyControls.MyTextBlock();
                        textBox.Margin = new Thickness(5);
                        textBox.Text = "Minimum configuration requirements are met!";
                        configurationValidatorControl.ConfigurationValidatorControlBackground = new SolidColorBrush(Colors.LightGreen);
                        configurationValidatorControl.AddMessage(textBox);
                        isValid = true;
                    }
                    popupConfigurationValidator.IsOpen = true;
                }
            }
            else
            {
                // isValid is still true at this point, so the result is simply what
                // CheckCFGValidation returns.
                isValid = isValid & configurationTools.CheckCFGValidation();
            }
            return isValid;
        }

        /// <summary>
        /// Tools reported a configuration change, so the next refresh shows the validation list.
        /// </summary>
        private void configurationTools_configurationFileToolsConfigured(object sender, EventArgs e)
        {
            _CFGMessageEnabled = true;
            // refresh calls refreshValidation, which in configuration mode shows the list and
            // clears the flag. In diagnostic mode the flag stays set until the screen is back in
            // configuration mode.
            refresh();
        }
        #endregion
    }
}

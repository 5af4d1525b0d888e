/*
 * Hosts the configuration view for the connected flow computer and drives its Modbus group reads.
 * initializeConfigurationScreen picks a child screen from flowComputerID: the eChart-family models
 * share one, and EPLUS_TS uses the other. It lets that screen fill the static and live group lists
 * kept here, then shows it in gridMain. readGroups reads whichever list getGroups picks from the
 * child's reorganizeGroups and firstRead flags. refresh, doEvent, setConfigurationDiagnostic and
 * both events are routed to the same child, and initializeConfigurationScreen must run first
 * because the other methods dereference _appConfig.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Interaction logic for ConfigurationScreen.xaml
    /// </summary>
    public partial class ConfigurationScreen : UserControl
    {
        /// <summary>
        /// Null until initializeConfigurationScreen stores it; activeScreen, refresh, readGroups,
        /// getGroups, doEvent and setConfigurationDiagnostic all dereference it, so calling them
        /// earlier throws.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// Stored so initializeEChartFamily and initializeEPlusTS can pass it on to the child
        /// screen they set up.
        /// </summary>
        Window _owner;

        //Keep a list of groups that does not change while the program is working
        List<string> _groupsStatic = new List<string>();

        //Keep a list of groups that must change while the program is working
        List<string> _groupsLive = new List<string>();

        // Private variable to save an error produced in reading groups, which are called outside this class
        string _errorMessage = string.Empty;

        #region WindowsScreens

        /// <summary>
        /// Windows screen for configure mode in eChart family
        /// </summary>
        ConfigurationScreenEChartFamily screenEChartFamily = new ConfigurationScreenEChartFamily();

        /// <summary>
        /// Windows screen for configure mode, in ePlus Family
        /// </summary>
        ConfigurationScreenEPlusTS screenEplusTS = new ConfigurationScreenEPlusTS();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for Configuration Screen.
        /// </summary>
        public ConfigurationScreen()
        {
            InitializeComponent();
            // Both child screens are already created by their field initializers, but neither is
            // added to gridMain until initializeConfigurationScreen runs.
            _appConfig = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property to get the error needed from inside the class
        /// </summary>
        public string errorMessage
        {
            // Only readGroups assigns this, on a failed group read. It is never cleared
            // afterwards, so after a later successful read it still holds the older failure.
            get { return _errorMessage; }
        }

        /// <summary>
        /// Property to handle cancel reading groups
        /// </summary>
        public bool cancel { get; set; }

        /// <summary>
        /// Property to identify diagnostic forms
        /// </summary>
        public activeScreen activeScreen
        {
            get
            {
                // Reads the mode back from the child screen serving this model; models outside
                // both case lists report CONFIGURATION.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.ELITE:
                    case FlowComputer.ELITE_EXP:
                    case FlowComputer.FLOW_PRO:
                        return screenEChartFamily.activeMode;
                    case FlowComputer.EPLUS_TS:
                        return screenEplusTS.activeMode;
                    default:
                        return activeScreen.CONFIGURATION;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize Configuration screen
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="owner"></param>
        public void initializeConfigurationScreen(ref AppConfig appConfig, Window owner)
        {
            _appConfig = appConfig;
            _owner = owner;
            // The lists are cleared before the child fills them by reference, so re-initializing
            // for another model does not keep the previous model's groups.
            _groupsStatic.Clear();
            _groupsLive.Clear();
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    initializeEChartFamily();
                    break;
                case FlowComputer.EPLUS_TS:
                    initializeEPlusTS();
                    break;
                default:
                    // Unknown models get an empty grid and empty group lists, so readGroups then
                    // reads no groups and returns true.
                    gridMain.Children.Clear();
                    break;
            }
        }

        /// <summary>
        /// Initialize Configuration screen for eChart family
        /// </summary>
        private void initializeEChartFamily()
        {
            // The child receives both lists by reference and fills them with the groups it needs,
            // then becomes the only child of gridMain.
            screenEChartFamily.initializeConfigurationScreen(ref _appConfig, ref _groupsStatic, ref _groupsLive, _owner);
            gridMain.Children.Clear();
            gridMain.Children.Add(screenEChartFamily);
        }

        /// <summary>
        /// Initialize configuration screen for ePlus
        /// </summary>
        private void initializeEPlusTS()
        {
            // Same sequence as initializeEChartFamily, using the EPLUS_TS screen.
            screenEplusTS.initializeConfigurationScreen(ref _appConfig, ref _groupsStatic, ref _groupsLive, _owner);
            gridMain.Children.Clear();
            gridMain.Children.Add(screenEplusTS);

        }

        /// <summary>
        /// configure screens when static reading cylce is finished or disconnet equited
        /// </summary>
        /// <param name="isDisconnect"></param>
        public void refresh( bool isDisconnect)
        {
            // Nothing is refreshed while offline unless this call reports a disconnect.
            if (_appConfig.live || isDisconnect == true)
            {
                if (isDisconnect)
                {
                    // Both screens are flagged regardless of model. The next getGroups call
                    // therefore rebuilds the lists and reads the static groups once more before
                    // returning to the live ones.
                    screenEChartFamily.reorganizeGroups = true;
                    screenEplusTS.reorganizeGroups = true;
                }
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.ELITE:
                    case FlowComputer.ELITE_EXP:
                    case FlowComputer.FLOW_PRO:
                        screenEChartFamily.refresh();
                        break;
                    case FlowComputer.EPLUS_TS:
                        screenEplusTS.refresh();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // When neither condition holds, the call only pauses 10 ms, so repeated calls
                // while offline do not return instantly.
                System.Threading.Thread.Sleep(10);
            }

        }

        /// <summary>
        /// Read all groups required in configuration screen
        /// </summary>
        /// <returns></returns>
        public bool readGroups()
        {
            List<string> wichList;
            // When not live, no groups are read, and the method returns true after a 10 ms pause.
            if (_appConfig.live)
            {
                // The flag is set for the duration of the read loop, then cleared after the loop
                // and on a failed read.
                _appConfig.modbusTableFunctions.liveReading = true;
                if (_groupsStatic != null && _groupsLive != null)
                {
                    // Example: after refresh(true), getGroups rebuilds the lists and returns the
                    // static one. Once every group reads, firstRead is cleared, and the next call
                    // gets the live list.
                    wichList = getGroups(ref _groupsStatic, ref _groupsLive);
                    foreach (string group in wichList)
                    {
                        // Cancel is checked before each group, so a read already in progress
                        // completes. Returning true keeps a cancelled pass from being reported as
                        // an error.
                        if (cancel)
                        {
                            return true;
                        }
                        // The first failing group ends the pass and the remaining groups are
                        // skipped. firstRead is left as it was, so the same list is chosen on the
                        // next call.
                        if (_appConfig.modbusTableFunctions.readGroup(group) == false)
                        {
                            Logger.Logger.Error("Reading group: " + group, "Configuration Screen");
                            _errorMessage = _appConfig.modbusTableFunctions.errorMessage;
                            _appConfig.modbusTableFunctions.liveReading = false;
                            return false;
                        }
                    }
                    // Both flags are cleared, not only the current model's, so after one complete
                    // pass getGroups hands back the live list.
                    screenEChartFamily.firstRead = false;
                    screenEplusTS.firstRead = false;
                }
                else
                {
                    System.Threading.Thread.Sleep(10);
                }
                _appConfig.modbusTableFunctions.liveReading = false;
            }
            else
            {
                System.Threading.Thread.Sleep(10);
            }

            return true;
        }

        /// <summary>
        /// Create list of groups to read when mode is live
        /// </summary>
        /// <param name="groupsStatic"></param>
        /// <param name="groupsLive"></param>
        /// <returns></returns>
        private List<string> getGroups(ref  List<string> groupsStatic, ref  List<string> groupsLive)
        {
            // Returns the static list on the first read after a rebuild and the live list
            // afterwards. The rebuild clears and refills the fields rather than the parameters,
            // but readGroups passes those same fields, so both refer to the same lists.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    if (screenEChartFamily.reorganizeGroups)
                    {
                        _groupsLive.Clear();
                        _groupsStatic.Clear();
                        screenEChartFamily.reorganizeGroupsMethod(ref _groupsStatic, ref _groupsLive);
                        // Set so the rebuilt static list is read once before live polling resumes;
                        // readGroups clears it only after a full successful pass.
                        screenEChartFamily.firstRead = true;
                        screenEChartFamily.reorganizeGroups = false;
                    }
                    if (screenEChartFamily.firstRead)
                    {
                        return _groupsStatic;
                    }
                    break;
                case FlowComputer.EPLUS_TS:
                    if (screenEplusTS.reorganizeGroups)
                    {
                        _groupsLive.Clear();
                        _groupsStatic.Clear();
                        screenEplusTS.reorganizeGroupsMethod(ref _groupsStatic, ref _groupsLive);
                        screenEplusTS.firstRead = true;
                        screenEplusTS.reorganizeGroups = false;
                    }
                    if (screenEplusTS.firstRead)
                    {
                        return _groupsStatic;
                    }
                    break;
                default:
                    break;
            }
            // Models outside both cases always get the live list, with no rebuild step.
            return groupsLive;
        }

        #endregion

        #region Events
        public event stopThreadEvent mainEvent
        {
            add
            {
                // Handlers are attached to both child screens whatever the model, so a subscriber
                // hears from whichever screen is active. The matching remove detaches them from
                // both.
                screenEChartFamily.mainEvent += value;
                screenEplusTS.mainEvent += value;
            }
            remove
            {
                screenEChartFamily.mainEvent -= value;
                screenEplusTS.mainEvent -= value;
            }
        }

        public event ChangeStateEventHandler changeStateEvent
        {
            add
            {
                // Forwarded to both child screens in the same way as mainEvent.
                screenEChartFamily.changeState += value;
                screenEplusTS.changeState += value;
            }
            remove
            {
                screenEChartFamily.changeState -= value;
                screenEplusTS.changeState -= value;
            }
        }

        /// <summary>
        /// Method to organize elements when required, screens with dynamic selections
        /// </summary>
        /// <param name="owner"></param>
        public void doEvent(Window owner)
        {
            // Only the child screen for the current model handles the call; unknown models ignore
            // it.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    screenEChartFamily.doEvent(owner);
                    break;
                case FlowComputer.EPLUS_TS:
                    screenEplusTS.doEvent(owner);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set a variable that indicates if diagnostic or configure screens are accessed
        /// </summary>
        /// <param name="activeScreen"></param>
        public void setConfigurationDiagnostic(activeScreen activeScreen)
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    // Only the current model's child screen receives the mode; the other screen
                    // keeps whatever it had before.
                    screenEChartFamily.setDiagnosticConfiguration(activeScreen);
                    break;
                case FlowComputer.EPLUS_TS:
                    screenEplusTS.setDiagnosticConfiguration(activeScreen);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}

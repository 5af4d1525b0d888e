/*
 * Runs the main window of a desktop tool that edits, uploads and downloads configurations of
 * Modbus flow computers, and shows live diagnostics, snapshots, historical reports and charts read
 * from them. A BackgroundWorker runs a state machine over the shared _bwm_state field. The UI
 * thread asks it for work by writing that field and pausePolling, and the worker answers through
 * ReportProgress messages that are handled on the UI thread. checkAppTag rebuilds _modbusTable for
 * one device type, and the initialized flag makes the worker wait until the screens have been
 * rebuilt on the new table. Configuration files stay in step with the table through setValues,
 * areEquals and setInitialValues, and two smaller workers flash the TX and RX lamps.
 */
using PRIVORA.Dynacom.LanguageManager;
using Microsoft.Win32;
using ModBusDriver;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using Dynacom.Chart;
using Dynacom.Calibration;
using Dynacom.Configure_Device;
using Dynacom.Configure_Device.AdditionalOptions;
using Dynacom.Reports;
using Dynacom.Icons;
using Dynacom.Skins;
using Dynacom.Security;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using Dynacom.Settings;
using System.Linq;
using Dynacom.ConfigurationFile;
using CommunicationStaistics.View;
using CommunicationStaistics.ViewModel;
using Tools_WPF;
using Dynacom.TestTools;
using Dynacom.WiringDrawings;
namespace Dynacom
{
    public partial class MainWindow : Window
    {

        #region Variable and constats

        /// <summary>
        /// Static commands that the key bindings in addInputBindings point at; each has an
        /// ...Executed and usually a ...CanExecute handler below.
        /// </summary>
        public static RoutedUICommand commandNew = new RoutedUICommand();
        public static RoutedUICommand commandOpen = new RoutedUICommand();
        public static RoutedUICommand commandSave = new RoutedUICommand();
        public static RoutedUICommand commandPrint = new RoutedUICommand();
        public static RoutedUICommand commandHelp = new RoutedUICommand();
        public static RoutedUICommand commandCommSettings = new RoutedUICommand();
        public static RoutedUICommand commandConnectToDevice = new RoutedUICommand();
        public static RoutedUICommand commandModbusDriver = new RoutedUICommand();
        public static RoutedUICommand commandGoOffline = new RoutedUICommand();
        public static RoutedUICommand commandCommTest = new RoutedUICommand();

        /// <summary>
        /// Register table of the current device type. checkAppTag refills it through the per-type
        /// table builders, Window_Loaded passes it to ModBusTable, and the configuration file
        /// object copies values out of it and into it.
        /// </summary>
        ArrayList _modbusTable = new ArrayList();

        /// <summary>
        /// Passed by ref to most dialogs and screen controls, so they all work on the same
        /// settings, Modbus link and register functions as this window.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// Product name set in Window_Loaded; each title update appends the configuration file name
        /// in parentheses, e.g. the name followed by " (Config)".
        /// </summary>
        string _appTitle;

        /// <summary>
        /// Set at the end of initialiseScreens, and by checkAppTag when the tag already matches;
        /// cleared by checkAppTag before a table rebuild. The worker's CHECK_APP_TAG state spins on
        /// it before it reports CONNECTED.
        /// </summary>
        bool initialized = false;

        /// <summary>
        /// checkAreEquals and checkAppTag call setValues and then areEquals to find unsaved edits;
        /// each successful load or save calls setInitialValues afterwards, so the next comparison
        /// starts from the state just loaded or saved.
        /// </summary>
        ConfigurationFileFC _configurationFileFC;
        /// <summary>
        /// "Config" is the placeholder name of a configuration that has no path yet; it comes back
        /// whenever a new or reset configuration starts.
        /// </summary>
        string _configurationFileName = "Config";
        /// <summary>
        /// True makes Ctrl+S and the save prompts go through saveAs so the user picks a path; new,
        /// import, a device switch and some saves set it.
        /// </summary>
        bool isNewFile = true;

        /// <summary>
        /// Report HTML from a report file given at startup; shown once the historical-reports
        /// browser finishes its first load.
        /// </summary>
        string _openedReportHtml = string.Empty;

        //for timer
        bool _needAutoPollReports;
        /// <summary>
        /// Created on the first auto-poll request and reused afterwards; ticks once a second and
        /// compares the clock with _startTime.
        /// </summary>
        DispatcherTimer _autoPollTimer;
        /// <summary>
        /// Time of the next automatic report poll, set by autoPollingReports and moved forward by
        /// generateReports.
        /// </summary>
        DateTime _startTime;
        /// <summary>
        /// Set on the UI thread around generateReports; while it is true the worker stays in
        /// GENRATING_REPORTS instead of queueing another run.
        /// </summary>
        bool _generatingReportsInProgres = false;
        /// <summary>
        /// Same guard for generateCharts and the GENERATING_CHARTS state.
        /// </summary>
        bool _generatingChartsInProgres = false;
        /// <summary>
        /// Kept so that webBrowserHistoricalReports_LoadCompleted can remove the same delegate
        /// instance after its single run.
        /// </summary>
        LoadCompletedEventHandler _loadCompletedEventHandler;
        
        /// <summary>
        /// Written by the worker or by checkAppTag just before ReportProgress, then read by the
        /// UI-thread handler to show and log the message.
        /// </summary>
        string _backgroundMessage;

        /// <summary>
        /// Runs the connection and polling state machine in backgroundWorkerMain_DoWork.
        /// </summary>
        BackgroundWorker _backgroundWorkerMain;
        /// <summary>
        /// State of that machine. The UI thread writes it to request connecting, closing, reports
        /// or charts; pausePollingThread waits until the worker has set it back to IDLE.
        /// </summary>
        BackgroundWorkerMainState _bwm_state = BackgroundWorkerMainState.IDLE;

        /// <summary>
        /// These two workers only watch the link's TX and RX flags and flash the matching lamps.
        /// </summary>
        BackgroundWorker _backgroundWorkerTxSignal;
        BackgroundWorker _backgroundWorkerRxSignal;
        /// <summary>
        /// The main worker's loop runs until this becomes true.
        /// </summary>
        bool endBackgroundWorkerMain = false;

        /// <summary>
        /// False while checkAppTag, on the worker thread, waits for the user to answer the
        /// SAVE_CONF_FILE prompt; the UI handler sets it back to true on every path.
        /// </summary>
        bool isSavedConfFile = true;

        /// <summary>
        /// The worker sets it true at the end of CHECK_APP_TAG and false in CLOSING_CONNECTION; the
        /// CONNECTED and DISCONNECTED handlers set it too. Several UI handlers spin on it while
        /// they wait for a disconnect to finish.
        /// </summary>
        bool connected = false;
        /// <summary>
        /// While true the worker waits inside IDLE; READING moves back to IDLE as soon as it sees
        /// it set.
        /// </summary>
        bool pausePolling = false;
        /// <summary>
        /// Set by configurationScreen_mainEvent so that the next IDLE pass resumes READING after
        /// only a fast tag check, not the full CHECK_APP_TAG sequence.
        /// </summary>
        bool isStopThreadEvent = false;
        
        /// <summary>
        /// The worker reads it to decide whether to poll; groupsReading, refreshScreens,
        /// refreshTabs and the help command branch on it.
        /// </summary>
        activeScreen _activeScreen = activeScreen.CONFIGURATION;

        /// <summary>
        /// Handshake between worker and UI: READING clears it before reporting REFRESH_SCREEN, and
        /// refreshScreens sets it again, so the worker does not read a new batch before the UI has
        /// shown the previous one.
        /// </summary>
        bool _refreshScreensFinish = true;
        /// <summary>
        /// Makes the next refreshScreens refresh the chart settings once; set again on each
        /// CONNECTED.
        /// </summary>
        bool _refreshStaticScreens = true;
        /// <summary>
        /// When true, the first READING pass shows the first-connection dialog instead of reading.
        /// New and opened configurations, and the device-type prompt in toggleConnection, set it
        /// again.
        /// </summary>
        bool _firstConnect = true;

        /// <summary>
        /// Set by checkAppTag on the worker path before its save prompt, so the save that answers
        /// the prompt sets the name back to "Config", because the table is about to be replaced.
        /// </summary>
        bool afterSaveResetFileName = false;
        /// <summary>
        /// Cleared when the user chose No in toggleConnection, so the SAVE_CONF_FILE prompt raised
        /// later in the same connect is skipped once; the handler sets it back to true.
        /// </summary>
        bool saveConfig = true;

        FixedDocument _fixedChartsDocument = new FixedDocument();

        /// <summary>
        /// Last Unit ID seen by IsUnitIdChanged; starts at 0.
        /// </summary>
        ushort _backupedUnitId;

        /// <summary>
        /// Renderers for the two snapshot tabs; the constructor builds both against the same
        /// _appConfig.
        /// </summary>
        SnapshotScreen.CurrentData currentData;
        SnapshotScreen.RawData rawData;

        /// <summary>
        /// Device tag read from register 3023 by the serial probe in toggleConnection.
        /// </summary>
        short appTag;

        /// <summary>
        /// Value of register 3001 from the same probe; the tag is read only when it is nonzero.
        /// </summary>
        short reg3001;

        /// <summary>
        /// Flow Computer's Unit ID
        /// </summary>
        private int FC_UnitID;

        #endregion

        #region Constructer and Destructer

        /// <summary>
        /// Builds the model objects and the three BackgroundWorkers. None of the workers starts
        /// here; Window_Loaded starts them after the register functions have been created.
        /// </summary>
        public MainWindow()
        {
            _configurationFileName = "Config";

            _configurationFileFC = new ConfigurationFileFC();

            _appConfig = new AppConfig();

            // Progress reporting is required, because every result of the state machine reaches
            // the UI through ReportProgress.
            _backgroundWorkerMain = new BackgroundWorker();
            // Allow the background worker to report progress. 
            _backgroundWorkerMain.WorkerReportsProgress = true;
            // Assign the event handlers
            _backgroundWorkerMain.DoWork += backgroundWorkerMain_DoWork;
            _backgroundWorkerMain.ProgressChanged += backgroundWorkerMain_ProgressChanged;

            // The TX and RX workers report progress 1 to light their lamp and 0 to clear it.
            _backgroundWorkerTxSignal = new BackgroundWorker();
            _backgroundWorkerRxSignal = new BackgroundWorker();
            _backgroundWorkerTxSignal.WorkerReportsProgress = true;
            _backgroundWorkerRxSignal.WorkerReportsProgress = true;

            _backgroundWorkerTxSignal.DoWork += backgroundWorkerTxSignal_DoWork;
            _backgroundWorkerRxSignal.DoWork += backgroundWorkerRxSignal_DoWork;
            _backgroundWorkerTxSignal.ProgressChanged += backgroundWorkerTxSignal_ProgressChanged;
            _backgroundWorkerRxSignal.ProgressChanged += backgroundWorkerRxSignal_ProgressChanged;

            // Both snapshot renderers get _appConfig by ref; rawData also gets this window.
            currentData = new SnapshotScreen.CurrentData(ref _appConfig);
            rawData = new SnapshotScreen.RawData(ref _appConfig, this);

            InitializeComponent();

            addInputBindings();
        }

        /// <summary>
        /// Finalizer that only logs; it runs when the garbage collector collects the window, not
        /// when the window closes.
        /// </summary>
        ~MainWindow()
        {
            Logger.Logger.Info("Closed", this.ToString());
        }
        #endregion

        #region Commands

        /// <summary>
        /// Ctrl+N, O, S and P drive the file commands, F4 the communication settings, F5 connects
        /// and Shift+F5 goes offline, F11 opens the Modbus driver, F1 help, and Ctrl+Alt+F12 the
        /// communication test.
        /// </summary>
        void addInputBindings()
        {
            InputBindings.Add(new KeyBinding(commandNew, Key.N, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(commandOpen, Key.O, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(commandSave, Key.S, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(commandPrint, Key.P, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(commandCommSettings, Key.F4, ModifierKeys.None));
            InputBindings.Add(new KeyBinding(commandConnectToDevice, Key.F5, ModifierKeys.None));
            InputBindings.Add(new KeyBinding(commandGoOffline, Key.F5, ModifierKeys.Shift));
            InputBindings.Add(new KeyBinding(commandModbusDriver, Key.F11, ModifierKeys.None));
            InputBindings.Add(new KeyBinding(commandHelp, Key.F1, ModifierKeys.None));
            InputBindings.Add(new KeyBinding(commandCommTest, Key.F12, ModifierKeys.Alt | ModifierKeys.Control));
        }
        #endregion

        /// <summary>
        /// Opens the log dialog modally over the shared settings.
        /// </summary>
        void menuItemCreateLog_Click(Object sender, RoutedEventArgs e)
        {
            CreateLog createLog = new CreateLog(ref _appConfig);
            createLog.ShowDialog();
        }

        /// <summary>
        /// Both wiring menu items open the same drawings window; the second argument is 0 here and
        /// 1 for the communications item.
        /// </summary>
        private void menuItemWirings_Click(object sender, RoutedEventArgs e)
        {
            WiringDrawings.WiringDrawings wiringDrawings = new WiringDrawings.WiringDrawings(_appConfig, 0 , this);
            wiringDrawings.Show();
        }

        private void menuItemCommunicationsWirings_Click(object sender, RoutedEventArgs e)
        {
            WiringDrawings.WiringDrawings wiringDrawings = new WiringDrawings.WiringDrawings(_appConfig, 1, this);
            wiringDrawings.Show();
        }
        #region commandNew Commands -  NEW

        public void commandNewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            newFile();
        }

        /// <summary>
        /// The shortcut works only while the New menu item is enabled, so disabling that menu item
        /// also disables Ctrl+N.
        /// </summary>
        public void commandNewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemNew.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion

        #region commandOpen Commands - OPEN

        public void commandOpenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            openFile();
        }

        /// <summary>
        /// Same rule as commandNewCanExecute, tied to the Open menu item.
        /// </summary>
        public void commandOpenCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemOpen.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion

        #region commandSave Commands - SAVE

        /// <summary>
        /// A configuration that has never been saved to a path asks for one through saveAs;
        /// otherwise save overwrites _configurationFileName.
        /// </summary>
        public void commandSaveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (isNewFile)
            {
                saveAs();
            }
            else
            {
                save();
            }
        }

        /// <summary>
        /// Ctrl+S follows the Save menu item's enabled state.
        /// </summary>
        public void commandSaveCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemSave.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion

        #region commandPrint Commands - PRINT

        public void commandPrintExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        public void commandPrintCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
        }

        #endregion

        #region commandHelp Commands - HELP

        /// <summary>
        /// Opens the help page for the active view; REPORT_VIEW, CURRENT_DATA, RAW_DATA, CHART and
        /// CHART_VIEW all fall through to the default page.
        /// </summary>
        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            switch (_activeScreen)
            {
                case activeScreen.CONFIGURATION:
                    Help.ShowHelp(ref _appConfig, "Configuration Mode.htm", this);
                    break;
                case activeScreen.DIAGNOSTIC:
                    Help.ShowHelp(ref _appConfig, "Diagnostic Mode.htm", this);
                    break;
                case activeScreen.ADDITIONAL:
                    Help.ShowHelp(ref _appConfig, "Additional Options.htm", this);
                    break;
                case activeScreen.HISTORY:
                    Help.ShowHelp(ref _appConfig, "Historical Reports.htm", this);
                    break;
                default:
                    Help.ShowHelp(ref _appConfig, " Welcome.htm", this);
                    break;

            }
        }

        /// <summary>
        /// Help can be opened in any state.
        /// </summary>
        private void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion

        private void menuItemSaveAs_Click(object sender, RoutedEventArgs e)
        {
            saveAs();
        }

        /// <summary>
        /// Close raises Window_Closing, which can still cancel when the user cancels the save
        /// prompt.
        /// </summary>
        private void menuItemExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void menuItemImportSFC_Click(object sender, RoutedEventArgs e)
        {
            importSFCFile();
        }

        /// <summary>
        /// Imports a configuration in the .sfc format through ConfFileConverterWaitWindow, switches
        /// the table to the device type the file names, and leaves the result as a file without a
        /// saved path.
        /// </summary>
        private void importSFCFile()
        {
            // The converter window is built before the unsaved-changes check, so it exists even
            // when the user cancels.
            ConfFileConverterWaitWindow sfcConverter = new ConfFileConverterWaitWindow(this, _appConfig);

            // Cancel in the save prompt stops the import; Yes and No both continue.
            if (!checkAreEquals())
            {
                return;
            }

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.DefaultExt = "sfc";
            openFileDialog.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForConfiguration;
            openFileDialog.Filter = "Configuration file (*.sfc)|*.sfc|All Files (*.*)|*.*";
            openFileDialog.AddExtension = true;
            openFileDialog.Title = "Import configuration file";

            if (openFileDialog.ShowDialog() == true)
            {
                // loadSFCFile reports failure through errorMessage; on failure the method returns
                // before initialiseScreens.
                if (!sfcConverter.loadSFCFile(openFileDialog.FileName))
                {
                    MessageBox.Show("Import file error: " + sfcConverter.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                _appConfig.appParameters.reportTemplates.defaultDirForConfiguration = Path.GetDirectoryName(openFileDialog.FileName);
                _appConfig.flowComputerID = sfcConverter.flowComputerID;

                // Rebuilds the table on this thread for the imported type. checkEquals false
                // forces the rebuild even when the type is unchanged, so defaults are applied
                // before the converter dialog runs against the new table.
                checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

                sfcConverter.ShowDialog();

                // Example: the picked file Site.sfc becomes the name Site.cfg, shown in the title.
                _configurationFileName = openFileDialog.SafeFileName.Replace("sfc", "cfg");
                Title = _appTitle + " (" + _configurationFileName + ")";
                // isNewFile stays true, so the first save asks for a path.
                isNewFile = true;

                // Calling toggleConnection while connected disconnects, so the imported configuration
                // is not mixed with live reads from the old session.
                if (connected)
                {
                    toggleConnection();
                }

                MessageBox.Show("Configuration file has been imported successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            // Runs whether or not a file was picked or imported.
            initialiseScreens();
        }

        #region File Control

        /// <summary>
        /// Starts a new configuration for the current device type: after the save prompt it
        /// rebuilds the table with defaults, renames the file to "Config" and drops an open link.
        /// </summary>
        private void newFile()
        {
            if (!checkAreEquals())
            {
                return;
            }

            // checkEquals false makes checkAppTag rebuild the table for the same type, which
            // discards loaded values, applies defaults and reinitialises the screens.
            checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

            isNewFile = true;
            _configurationFileName = "Config";

            Title = _appTitle + " (" + _configurationFileName + ")";
            if (connected)
            {
                toggleConnection();
            }

            MessageBox.Show("New Configuration file has been created successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // The next connection shows the first-connection dialog again.
            _firstConnect = true;
        }

        /// <summary>
        /// Opens a configuration file, switches to its device type, writes its values into the
        /// rebuilt table, records them as the baseline and adds the path to the recent-files list.
        /// </summary>
        private void openFile()
        {
            if (!checkAreEquals())
            {
                return;
            }

            ConfigurationFileFC configurationFileNew;

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // The filter comes from getAllExtensions; the default extension is that of the current
            // type.
            openFileDialog.DefaultExt = _appConfig.flowComputerExt;
            openFileDialog.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForConfiguration;
            openFileDialog.Filter = _appConfig.getAllExtensions();
            openFileDialog.AddExtension = true;
            openFileDialog.Title = "Open configuration file";

            // Keeps the worker parked in IDLE while the dialog is open; it is cleared again on
            // every path below.
            pausePolling = true;
            Nullable<bool> result = openFileDialog.ShowDialog();

            if (result == true)
            {
                // On a null result the method returns early, and the screens are not
                // reinitialised.
                configurationFileNew = _configurationFileFC.openFile(openFileDialog.FileName);

                if (configurationFileNew == null)
                {
                    pausePolling = false;
                    return;
                }

                _configurationFileFC = configurationFileNew;

                _appConfig.appParameters.reportTemplates.defaultDirForConfiguration = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                _appConfig.flowComputerID = _configurationFileFC.flowComputerID;

                // The table is rebuilt for the file's type before setConfValuesToModBusTable
                // writes the file's values; in the reverse order the defaults applied by
                // checkAppTag would overwrite them.
                checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

                _configurationFileFC.setConfValuesToModBusTable(ref _appConfig);
                // The baseline is taken after loading, so areEquals reports no changes until the
                // user edits something.
                _configurationFileFC.setInitialValues(_modbusTable);

                _configurationFileName = openFileDialog.FileName;
                Title = _appTitle + " (" + _configurationFileName + ")";
                isNewFile = false;

                // Moves this path to the top of the stored list, then redraws the recent-files
                // menu from it.
                addMRUPath(openFileDialog.FileName);

                mostRecentlyOpenedFiles();

                // An open link is dropped so that the next connection goes through the tag check
                // against the newly loaded type.
                if (connected)
                {
                    toggleConnection();
                }

                MessageBox.Show("Configuration file has been opened successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                _firstConnect = true;
            }

            pausePolling = false;

            // Screens are rebuilt even after a cancelled dialog or a failed load of a picked file
            // is not reached here.
            initialiseScreens();

            openFileDialog = null;
        }

        /// <summary>
        /// Writes the table to _configurationFileName. setValues first copies the edited table into
        /// the file object, and on success setInitialValues makes the written state the new
        /// baseline for areEquals.
        /// </summary>
        private void save()
        {
            // The file records the current device type along with the values.
            _configurationFileFC.flowComputerID = _appConfig.flowComputerID;
            _configurationFileFC.setValues(_modbusTable);
            
            if (_configurationFileFC.saveFile(_configurationFileName))
            {
                _configurationFileFC.setInitialValues(_modbusTable);

                // Set by checkAppTag's save prompt: after the old device's data is saved, the name
                // returns to "Config" because the table is being replaced.
                if (afterSaveResetFileName)
                {
                    _configurationFileName = "Config";
                    afterSaveResetFileName = false;
                }

                Title = _appTitle + " (" + _configurationFileName + ")";
                isNewFile = false;

                MessageBox.Show("Configuration file has been saved successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show("Problem with saving configuration file", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
         }

        /// <summary>
        /// Same flow as save but through a save dialog; a cancelled dialog writes nothing and
        /// leaves the name and flags unchanged.
        /// </summary>
        private void saveAs()
        {
            _configurationFileFC.flowComputerID = _appConfig.flowComputerID;
            _configurationFileFC.setValues(_modbusTable);

            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.Title = "Save " + _appConfig.flowComputerName + " configuration file";
            sfd.DefaultExt = _appConfig.flowComputerExt;
            // The dialog starts on the current name, which is "Config" for a configuration without
            // a path.
            sfd.FileName = _configurationFileName;
            sfd.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForConfiguration;
            sfd.Filter = "Configuration file (*." + _appConfig.flowComputerExt + ")|*." + _appConfig.flowComputerExt + "|All files (*.*)|*.*";
            Nullable<bool> result = sfd.ShowDialog();

            if (result == true)
            {
                if (_configurationFileFC.saveFile(sfd.FileName))
                {
                    _configurationFileFC.setInitialValues(_modbusTable);

                    // In the checkAppTag case the chosen path is not kept as the current file: the
                    // name returns to "Config" and isNewFile becomes true.
                    if (afterSaveResetFileName)
                    {
                        _configurationFileName = "Config";
                        afterSaveResetFileName = false;
                        isNewFile = true;
                    }
                    else
                    {
                        _configurationFileName = sfd.FileName;
                        isNewFile = false;
                    }

                    Title = _appTitle + " (" + _configurationFileName + ")";
                    addMRUPath(_configurationFileName);
                    mostRecentlyOpenedFiles();

                    MessageBox.Show("Configuration file has been saved successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show("Problem with saving configuration file", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            sfd = null;
        }

        /// <summary>
        /// Returns false only when the user cancels the save prompt. With no changes, or after Yes
        /// or No, the caller continues; after Yes it continues whether or not the save went
        /// through.
        /// </summary>
        private bool checkAreEquals()
        {
            if (_configurationFileFC != null)
            {
                // Copies the live table into the file object, so areEquals compares the current
                // edits with the last baseline.
                _configurationFileFC.setValues(_modbusTable);

                if (!_configurationFileFC.areEquals())
                {
                    MessageBoxResult result = MessageBox.Show("Save changes to " + _configurationFileName + "?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);

                    if (result == MessageBoxResult.Yes)
                    {
                        if (isNewFile)
                        {
                            saveAs();
                        }
                        else
                        {
                            save();
                        }
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Builds a new list with path first, then at most the first five old entries, leaving out
        /// any equal to path. Example: old list [A, B, C] with path B gives [B, A, C]; with six or
        /// more old entries only the first five are considered, so the new list holds at most six.
        /// </summary>
        private void addMRUPath(string path)
        {
            List<string> newRecentlyFiles = new List<string>();

            int count = 0;

            if (_appConfig.appParameters.recentlyFileList != null)
            {
                count = _appConfig.appParameters.recentlyFileList.Count;
            }

            if (count > 5)
            {
                count = 5;
            }

            newRecentlyFiles.Add(path);

            for (int i = 0; i < count; i++)
            {
                if (_appConfig.appParameters.recentlyFileList[i] == path)
                {
                    continue;
                }

                newRecentlyFiles.Add(_appConfig.appParameters.recentlyFileList[i]);
            }

            _appConfig.appParameters.recentlyFileList = newRecentlyFiles;
        }

        /// <summary>
        /// Shows up to five stored paths in the first recent-file menu items. With more than one
        /// entry, an "Empty" placeholder is removed from the stored list and the count lowered by
        /// one. Example: [X, Empty] gives count 2, the removal succeeds, count becomes 1, and only
        /// X is shown.
        /// </summary>
        private void mostRecentlyOpenedFiles()
        {
            int count = 0;

            if (_appConfig.appParameters.recentlyFileList != null)
            {
                if ((count = _appConfig.appParameters.recentlyFileList.Count) > 5)
                {
                    count = 5;
                }

                if (count > 1)
                {
                    if (_appConfig.appParameters.recentlyFileList.Remove("Empty"))
                    {
                        count--;
                    }
                }

                // menuItemRecentFiles needs at least five MenuItem children, since count can reach
                // five.
                for (int i = 0; i < count; i++)
                {
                    ((MenuItem)menuItemRecentFiles.Items[i]).Visibility = Visibility.Visible;
                    ((MenuItem)menuItemRecentFiles.Items[i]).Header = _appConfig.appParameters.recentlyFileList[i];
                }
            }
        }

        /// <summary>
        /// Shared handler of the recent-file items: the path is the clicked item's Header. The file
        /// must exist before the save prompt appears, and is then loaded the same way as in
        /// openFile.
        /// </summary>
        private void recent1_Click(object sender, RoutedEventArgs e)
        {
            string fileName = string.Empty;
            fileName = ((MenuItem)sender).Header.ToString();

            if (!File.Exists(fileName))
            {
                MessageBox.Show("Configuration file " + fileName + " does not exist!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!checkAreEquals())
            {
                return;
            }

            ConfigurationFileFC newConfigurationFileFC = _configurationFileFC.openFile(fileName);

            if (newConfigurationFileFC == null)
            {
                return;
            }

            _configurationFileName = fileName;
            _configurationFileFC = newConfigurationFileFC;

            _appConfig.flowComputerID = _configurationFileFC.flowComputerID;

            checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

            // As in openFile, the table for the file's type is rebuilt first, then the file's
            // values are written and taken as the baseline.
            _configurationFileFC.setConfValuesToModBusTable(ref _appConfig);
            _configurationFileFC.setInitialValues(_modbusTable);
            
            Title = _appTitle + " (" + _configurationFileName + ")";
            isNewFile = false;

            addMRUPath(_configurationFileName);
            mostRecentlyOpenedFiles();

            initialiseScreens();

            if (connected)
            {
                toggleConnection();
            }

            MessageBox.Show("Configuration file " + _configurationFileName + " has been imported successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #endregion


        /// <summary>
        /// Used by Window_Closing: true lets the window close.
        /// </summary>
        private bool exit()
        {
            return checkAreEquals();
        }

        #region Comm Settings

        /// <summary>
        /// Edits the PC link parameters with the link closed, then reconnects if it had been open.
        /// </summary>
        public void commandCommSettingsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            bool connectedSave = false;
            if (connected)
            {
                toggleConnection();
                // Blocks the UI thread until the worker's CLOSING_CONNECTION sets connected to
                // false. The worker clears the flag itself, so this loop does not depend on the
                // UI-thread DISCONNECTED handler, which cannot run while the loop spins.
                while (connected)
                {
                    Thread.Sleep(10);
                }
                connectedSave = true;
            }

            ModBusParameter parameter = _appConfig.modbusTableFunctions.modbus.modbusParameter;

            Tools_WPF.CommunicationSettings cw = new Tools_WPF.CommunicationSettings(ref parameter);
            cw.communicationSettingsHelp += new Tools_WPF.CommunicationSettings.CommunicationSettingsEvent(commSettings_communicationSettingsHelp);
            
            cw.ShowDialog();
            // The edited parameter object is written back to the link's settings after the dialog
            // closes.
            _appConfig.modbusTableFunctions.modbus.modbusParameter = parameter;

            if (connectedSave)
            {
                toggleConnection();
            }
        }

        void commSettings_communicationSettingsHelp(object sender, EventArgs e)
        {
            Help.ShowHelp(ref _appConfig, "Application Communication Settings.htm", this);
        }

        public void commandCommSettingsCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemCommSettings.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// The device's own port settings can be edited only outside the diagnostic view;
        /// menuItemsShowHide also disables the item there.
        /// </summary>
        private void commSettingsFlowComputer_Click(object sender, RoutedEventArgs e)
        {
            if (_activeScreen != activeScreen.DIAGNOSTIC)
            {
                Configure_Device.IO_Configuration.CommPortFCWindow cw = new Configure_Device.IO_Configuration.CommPortFCWindow(ref _appConfig, this);
                cw.ShowDialog();
            }
        }

        #endregion 

        #region Tools

        /// <summary>
        /// After OK the link is closed, waiting for the worker as in commandCommSettingsExecuted,
        /// and is not reopened afterwards. The downloader gets the link parameters and the last
        /// image path, and the chosen path is kept for next time.
        /// </summary>
        private void Downloader_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Downloading an image file erase all the archives and configuration data.\n" +
                                "The unit will be set in download mode and a new firmware will be sent to the unit. \n" +
                                "Make sure to backup all your historical data and your unit configuration before downloading.\n\n" +
                                "NOTE: Download can only be done through the main RS232 port, not RS485 nor second RS232.",
                                "WARNING", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
            {
                if (connected)
                {
                    toggleConnection();
                    while (connected)
                    {
                        Thread.Sleep(10);
                    }
                }

                Tools_WPF.Downloader downloaderWindow = new Tools_WPF.Downloader(_appConfig.modbusTableFunctions.modbus.modbusParameter, _appConfig.appParameters.downloaderPath);
                downloaderWindow.ShowDialog();

                _appConfig.appParameters.downloaderPath = downloaderWindow.downloadFilePath;
            }
        }

        /// <summary>
        /// The communication test runs with the link closed and leaves it closed.
        /// </summary>
        public void commandCommTestExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (connected)
            {
                toggleConnection();
                while (connected)
                {
                    Thread.Sleep(10);
                }
            }

            WindowCommParam commParam = new WindowCommParam(_appConfig, this);
            commParam.ShowDialog();
        }

        /// <summary>
        /// Same close-and-reopen pattern as the communication settings; only the driver form's own
        /// parameters are stored back afterwards.
        /// </summary>
        public void commandModbusDriverExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            bool connectedSave = false;
            if (connected)
            {
                toggleConnection();
                while (connected)
                {
                    Thread.Sleep(10);
                }
                connectedSave = true;
            }

            ModBusParameter parameter = _appConfig.modbusTableFunctions.modbus.modbusParameter;
            ModbusDriverFormParameters mfp = _appConfig.appParameters.modbusDriverFormParameters;

            ModBusDriverForm driver = new ModBusDriverForm(parameter, ref mfp);

            driver.modBusDriverFormHelp += new ModBusDriverForm.ModBusDriverFormEvent(driver_modBusDriverFormHelp);
            driver.ShowDialog();
            _appConfig.appParameters.modbusDriverFormParameters = mfp;

            if (connectedSave)
            {
                toggleConnection();
            }
        }

        void driver_modBusDriverFormHelp(object sender, EventArgs e)
        {
            Help.ShowHelp(ref _appConfig, "Modbus Driver.htm", this);
        }

        /// <summary>
        /// Ctrl+Alt+F12 follows the test menu item's enabled state.
        /// </summary>
        public void commandCommTestCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemTestCommParam.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        public void commandModbusDriverCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (menuItemModbusDriver.IsEnabled)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Non-modal statistics window bound to the link's statistic object, so it can stay open
        /// while the worker polls.
        /// </summary>
        private void communicationStatistics_Click(object sender, RoutedEventArgs e)
        {
            CommunicationStatistics commStat = new CommunicationStatistics();
            CommunicationStatisticsViewModel comStatVievModel = new CommunicationStatisticsViewModel(_appConfig.modbusTableFunctions.modbus.modbusParameter.statistic);

            commStat.DataContext = comStatVievModel;
            commStat.Owner = this;
            commStat.Show();
        }

        public void commandConnectToDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            toggleConnection();
        }

        /// <summary>
        /// F5 works only while disconnected and Shift+F5 only while connected, although both run
        /// toggleConnection.
        /// </summary>
        public void commandConnectToDeviceCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!connected)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        public void commandGoOfflineExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            toggleConnection();
        }

        public void commandGoOfflineCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (connected)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        
        /// <summary>
        /// Only while online: polling is paused so the dialog has the link to itself, then resumed.
        /// </summary>
        private void menuItemDisplayContrast_Click(object sender, RoutedEventArgs e)
        {
            if (_appConfig.isOnLine)
            {
                pausePollingThread();
                DisplayContrast dc = new DisplayContrast(ref _appConfig);
                dc.ShowDialog();
                startPollingThread();
            }
        }

        /// <summary>
        /// Opens the table test window non-modally.
        /// </summary>
        private void menuItemTestTools_Click(object sender, RoutedEventArgs e)
        {
            ModBusTableTest modBusTableTest = new ModBusTableTest();
            modBusTableTest.Show();
        }

        #endregion

        #region System
        
        /// <summary>
        /// Each System dialog runs with the worker parked in IDLE through pausePollingThread and
        /// releases it afterwards.
        /// </summary>
        private void menuItemSecurityCodes_Click(object sender, RoutedEventArgs e)
        {
            pausePollingThread();

            var fcSecureCodesWindow = new SecurityCodes(ref _appConfig);
            fcSecureCodesWindow.ShowDialog();

            startPollingThread();
        }

        private void menuItemResetCumTotals_Click(object sender, RoutedEventArgs e)
        {
            pausePollingThread();

            // One check form serves both reset actions; the SecurityTypes value selects which.
            SecurityCodeCheckForm resetCumTotals = new SecurityCodeCheckForm(ref _appConfig, SecurityTypes.RESET_CUM_TOTAL);
            resetCumTotals.ShowDialog();

            startPollingThread();
        }

        private void menuItemClearSystem_Click(object sender, RoutedEventArgs e)
        {
            pausePollingThread();

            SecurityCodeCheckForm resetCumTotals = new SecurityCodeCheckForm(ref _appConfig, SecurityTypes.CLEAR_SYSTEM);
            resetCumTotals.ShowDialog();

            startPollingThread();
        }

        #endregion

        #region Skins and Help

        private void menuItemSkins_Click(object sender, RoutedEventArgs e)
        {
            SkinManipulatingWindow skinWindow = new SkinManipulatingWindow(ref _appConfig);
            skinWindow.ShowDialog();
        }

        /// <summary>
        /// Only the SkinHolder constructor is needed here; the instance is not kept.
        /// </summary>
        private void loadSkin()
        {
            Logger.Logger.Info("Loading Skins...", Title);
            string skinPath = _appConfig.appParameters.skinParameters.currentSkin;
            SkinHolder colorsAndBrushes = new SkinHolder(skinPath, true, _appConfig);
            Logger.Logger.Info("Exit Load Skins...", Title);
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow about = new AboutWindow(_appConfig);
            about.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Exports the configuration as text while polling is paused.
        /// </summary>
        private void menuItemExport_Click(object sender, RoutedEventArgs e)
        {
            pausePollingThread();
            ConfigurationFileTools configurationFileTools = new ConfigurationFileTools(ref _appConfig, this);
            configurationFileTools.ExportCFGAsText();
            startPollingThread();
        }

        private void LogoUserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AboutWindow about = new AboutWindow(_appConfig);
            about.ShowDialog();
        }


        /// <summary>
        /// Shows or hides Menu Items depends from activeScreen and Connecta - Disconectet state
        /// </summary>
        private void menuItemsShowHide()
        {
            // The System menu needs both the diagnostic view and a live link.
            if (_activeScreen == activeScreen.DIAGNOSTIC && connected)
            {
                menuItemSystem.Visibility = Visibility.Visible;
            }
            else
            {
                menuItemSystem.Visibility = Visibility.Collapsed;
            }

            // File operations and the device's port settings are allowed only in the configuration
            // and additional views.
            if (_activeScreen == activeScreen.CONFIGURATION ||
                _activeScreen == activeScreen.ADDITIONAL)
            {
                configurationFileMenu.IsEnabled = true;
                commSettingsFlowComputer.IsEnabled = true;
            }
            else
            {
                configurationFileMenu.IsEnabled = false;
                commSettingsFlowComputer.IsEnabled = false;
            }
        }

        #region Startup

        /// <summary>
        /// Startup order matters. ModBusTable must exist before checkStartupArgs, because
        /// checkAppTag stores the rebuilt table into modbusTableFunctions; the screens are
        /// initialised before setEvents subscribes to them; the workers start last, once a table
        /// and screens are in place.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A startup error from the application shows a message and closes the window.
            string errorMessage = App.GetErrorMessage();

            if (errorMessage != string.Empty)
            {
                MessageBox.Show(errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                Close();
            }

            _appTitle = Information.getProductName();

            _appConfig.modbusTableFunctions = new MBusTable.ModBusTable(_appConfig.appParameters.modbusParameters, _modbusTable);

            Title = _appTitle + " (" + _configurationFileName + ")";

            mostRecentlyOpenedFiles();

            loadSkin();

            checkStartupArgs();

            setEvents();

            _backgroundWorkerMain.RunWorkerAsync();
            _backgroundWorkerTxSignal.RunWorkerAsync();
            _backgroundWorkerRxSignal.RunWorkerAsync();

            Logger.Logger.Info("Background worker starts...", Title);

            // Auto polling is resumed only after the workers run, since a poll ends in the
            // worker's GENRATING_REPORTS state.
            checkNeedAutoPollReports();
        }

        /// <summary>
        /// Initialises four of the screen controls; the additional options control is initialised
        /// when its view is opened.
        /// </summary>
        private void setAppScreens()
        {
            Logger.Logger.Info("Set aplication screens...", Title);

            tabControlMain.SelectedIndex = 0;

            configurationScreen.initializeConfigurationScreen(ref _appConfig, this);
            historicalReportsForm.initialize(ref _appConfig, this);
            chartSettings.initialize(ref _appConfig, this);
            pathSettings.initialize(ref _appConfig);

            Logger.Logger.Info("Aplication screens exit.", Title);
        }

        /// <summary>
        /// Picks the device type at startup: the stored default, or the selection window's choice
        /// when that window is enabled. checkAppTag rebuilds the table on the UI thread and
        /// reinitialises all screens, and setAppScreens then initialises four of them again.
        /// </summary>
        private void startupFCChoser()
        {
            Logger.Logger.Info("Set default Flow Computer...", Title);

            _appConfig.flowComputerID = _appConfig.appParameters.defaultFlowComputer;

            if (_appConfig.appParameters.showSelectionWindow)
            {
                SelectFlowComputerWindow selectWindow = new SelectFlowComputerWindow(_appConfig.flowComputerID, _appConfig.appParameters.showSelectionWindow);
                selectWindow.ShowDialog();

                _appConfig.appParameters.defaultFlowComputer = selectWindow.selectedFlowComputer;
                _appConfig.appParameters.showSelectionWindow = selectWindow.showWindow;
            }

            // Uses defaultFlowComputer, which holds the selection window's choice when it was
            // shown.
            checkAppTag(Convert.ToUInt16(_appConfig.appParameters.defaultFlowComputer), true, false);

            setAppScreens();

            Logger.Logger.Info("Flow computer: " + _appConfig.flowComputerName, Title);
        }

        /// <summary>
        /// Reads FileID and ArbitraryArgName from Application.Current.Properties. FileID "1" opens
        /// a configuration file and "2" a saved report; no FileID, a missing name or any other
        /// value falls back to startupFCChoser.
        /// </summary>
        private void checkStartupArgs()
        {
            Logger.Logger.Info("Checking arguments...", Title);

            string fileName = string.Empty;

            if (Application.Current.Properties["FileID"] == null)
            {
                Logger.Logger.Info("No File ID atribute", Title);
                startupFCChoser();
                return;
            }

            if (Application.Current.Properties["FileID"].ToString() == "1")
            {
                if (Application.Current.Properties["ArbitraryArgName"] == null)
                {
                    Logger.Logger.Info("File Name faild: " + Application.Current.Properties["ArbitraryArgName"], Title);
                    startupFCChoser();
                    return;
                }

                fileName = Application.Current.Properties["ArbitraryArgName"].ToString();

                Logger.Logger.Info("Atribute file name: " + fileName, Title);

                // A failed load leaves the field null and closes the window.
                _configurationFileFC = _configurationFileFC.openFile(fileName);

                if (_configurationFileFC == null)
                {
                    MessageBox.Show("Wrong file format!", "ERORR!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    Close();
                    return;
                }

                _appConfig.flowComputerID = _configurationFileFC.flowComputerID;

                checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

                // Same order as openFile: rebuild for the file's type, then load its values and
                // take the baseline.
                _configurationFileFC.setConfValuesToModBusTable(ref _appConfig);
                _configurationFileFC.setInitialValues(_modbusTable);

                _configurationFileName = fileName;
                Title = _appTitle + " (" + _configurationFileName + ")";
                isNewFile = false;

                setAppScreens();
            }
            else if (Application.Current.Properties["FileID"].ToString() == "2")
            {
                if (Application.Current.Properties["ArbitraryArgName"] == null)
                {
                    Logger.Logger.Info("File Name faild: " + Application.Current.Properties["ArbitraryArgName"], Title);
                    startupFCChoser();
                    return;
                }

                fileName = Application.Current.Properties["ArbitraryArgName"].ToString();

                dfmFileStructure reportFile = new dfmFileStructure();

                try
                {
                    // Load errors reach the catch and close the window; checkIsFileOK rejects a
                    // file that loads but fails its check.
                    reportFile = (dfmFileStructure)reportFile.loadConfFile(fileName);

                    if (reportFile.checkIsFileOK())
                    {
                        _appConfig.flowComputerID = reportFile.getFlowComputerID();

                        // The table for the report's device type is built before the report is
                        // shown, so the rest of the application matches it.
                        checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

                        setAppScreens();

                        _openedReportHtml = reportFile.getHtmlDoc();

                        // changeScreen pauses polling if online; the view is then forced to the
                        // report tab and REPORT_VIEW.
                        changeScreen(activeScreen.HISTORY);
                        tabControlMain.SelectedIndex = 1;
                        tabControlHistoricalReports.SelectedIndex = 2;
                        _activeScreen = activeScreen.REPORT_VIEW;

                        // initialiseScreens, run by checkAppTag above, started navigating this
                        // browser to the no-reports template. Showing the report on the first
                        // LoadCompleted keeps that template load from replacing it.
                        _loadCompletedEventHandler = new LoadCompletedEventHandler(webBrowserHistoricalReports_LoadCompleted);
                        webBrowserHistoricalReports.LoadCompleted += _loadCompletedEventHandler;
                    }
                    else
                    {
                        MessageBox.Show("Wrong file format!", "ERORR!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        Close();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Wrong file format!", "ERORR!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    Close();
                }
            }
            else
            {
                Logger.Logger.Info("File ID faild: " + Application.Current.Properties["FileID"].ToString(), Title);
                startupFCChoser();
            }
        }

        /// <summary>
        /// Runs once: it shows the stored report and unsubscribes, so the load that
        /// NavigateToString itself causes does not call it again.
        /// </summary>
        private void webBrowserHistoricalReports_LoadCompleted(object sender, NavigationEventArgs e)
        {
            webBrowserHistoricalReports.NavigateToString(_openedReportHtml);
            webBrowserHistoricalReports.LoadCompleted -= _loadCompletedEventHandler;
        }

        /// <summary>
        /// rawData's stopThread goes to the same handler as configurationScreen.mainEvent; the
        /// handler tells them apart by the sender's type.
        /// </summary>
        private void setEvents()
        {
            Logger.Logger.Info("Set events...", Title);

            configurationScreen.mainEvent += new stopThreadEvent(configurationScreen_mainEvent);
            configurationScreen.changeStateEvent += new ChangeStateEventHandler(configurationScreen_changeStateEvent);
            rawData.stopThread += new stopThreadEvent(configurationScreen_mainEvent);
            historicalReportsForm.autoPoll += new startAutoPollReports(historicalReportsForm_autoPoll);
            historicalReportsForm.generateReportsEvent += new generateReportsEvent(historicalReportsForm_generReports);
            chartSettings.generateChartsEvent += new generateChartsEvent(chartSettings_generateChartsEvent);

            Logger.Logger.Info("Exit set events.", Title);
        }

        #endregion

        #region Screens

        /// <summary>
        /// The sender is the new activeScreen value itself, not a control; the view, the
        /// configuration control, the upload buttons and the menus are all updated from it.
        /// </summary>
        private void configurationScreen_changeStateEvent(object sender, EventArgs e)
        {
            changeScreen((activeScreen)sender);
            configurationScreen.setConfigurationDiagnostic((activeScreen)sender);
            fullUPDWShowHideButtons();
            menuItemsShowHide();
        }

        /// <summary>
        /// Runs a screen's own device action with the worker parked in IDLE. isStopThreadEvent lets
        /// the worker return to READING after a fast tag check; a WebBrowser sender means the
        /// raw-data view raised the event.
        /// </summary>
        private void configurationScreen_mainEvent(object sender, EventArgs e)
        {
            isStopThreadEvent = true;
            pausePollingThread();

            if (sender is WebBrowser)
            {
                rawData.doEvent(this);
            }
            else
            {
                configurationScreen.doEvent(this);
            }

            startPollingThread();
        }

        /// <summary>
        /// Warns, adding a mismatch line when the file's UNIT_ID differs from FC_UnitID, and
        /// uploads the device configuration into the PC only after Answer 1 and a configuration
        /// login.
        /// </summary>
        private void buttonUploadFullConf_Click(object sender, RoutedEventArgs e)
        {
            UploadDownloadWarningMessage warningMessage = new UploadDownloadWarningMessage();
            string message = "";

            // The Unit ID stored in the open file is compared with FC_UnitID. toggleConnection
            // records FC_UnitID from the link parameters when it probes a serial device.
            int unitId = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringCFG);

            // Example: a file Unit ID of 3 with FC_UnitID 1 puts the mismatch line before the
            // question.
            if (unitId != FC_UnitID)
            {
                message = "The opened configuration file (" + _configurationFileName + ") Unid ID (" + unitId + ") is different than Flow Computer Unit ID (" + FC_UnitID + ").\n";
            }

            message += "The configuration in your PC will be replaced with the flow computer configuration.\nDo you want to proceed?";
            warningMessage.Header.Text = message;

            message = "Select \"Full Upload\" to upload configuration file to match PC to Flow Computer\n Select \"No\" not to upload configuration file to match PC to Flow Computer";
            warningMessage.Action.Text = message;
            warningMessage.PerformUpDown.Content = "Full Upload";
            warningMessage.ShowDialog();

            if (warningMessage.Answer == 1)
            {
                Security.Security security = new Security.Security(ref _appConfig);

                // A configuration login already held skips the login prompt.
                if (_appConfig.securityArea.ConfigurationLogged)
                {
                    UploadFullConf();
                }
                else if (security.LogIn(SecurityTypes.CONFIGURATION))
                {
                    UploadFullConf();
                }
            }
        }

        /// <summary>
        /// true selects the upload direction; afterwards the configuration screen and the chart
        /// settings are refreshed from the new values.
        /// </summary>
        private void UploadFullConf()
        {
            UploadDownloadFullConf uploadWindow = new UploadDownloadFullConf(ref _appConfig, true);
            uploadWindow.ShowDialog();
            uploadWindow = null;

            configurationScreen.refresh(true);
            chartSettings.refresh();
        }

        /// <summary>
        /// Mirror of the upload handler for sending the PC configuration to the device; the message
        /// always includes the replacement warning.
        /// </summary>
        private void buttonDownloadFullConf_Click(object sender, RoutedEventArgs e)
        {
            string message = "";

            int unitId = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringCFG);

            if (unitId != FC_UnitID)
            {
                message = "The opened configuration file (" + _configurationFileName + ") Unit ID (" + unitId + ") is different than Flow Computer Unit ID (" + FC_UnitID + ").\nAll the configuration in the flow computer will be replaced with the one on the PC.\nDo you want to proceed?";
            }
            else
            {
                message = "All the configuration in the flow computer will be replaced with the one on the PC.\nDo you want to proceed?";
            }

            UploadDownloadWarningMessage warningMessage = new UploadDownloadWarningMessage();
            warningMessage.Header.Text = message;

            message = "Select \"Full Download\" to force Flow Computer to match PC configuration.\nSelect \"No\" not to download PC configuration to Flow Computer ";
            warningMessage.Action.Text = message;
            warningMessage.PerformUpDown.Content = "Full Download";
            warningMessage.ShowDialog();

            if (warningMessage.Answer == 1)
            {
                Security.Security security = new Security.Security(ref _appConfig);

                if (_appConfig.securityArea.ConfigurationLogged)
                {
                    DownloadFullConf();
                }
                else if (security.LogIn(SecurityTypes.CONFIGURATION))
                {
                    DownloadFullConf();
                }
            }
        }

        /// <summary>
        /// refreshScreens(true) refreshes the active view and also the configuration screen.
        /// </summary>
        private void DownloadFullConf()
        {
            UploadDownloadFullConf downloadWindow = new UploadDownloadFullConf(ref _appConfig, false);
            downloadWindow.ShowDialog();
            downloadWindow = null;

            refreshScreens(true);
        }

        /// <summary>
        /// Full upload and download need a live link and the configuration or additional view.
        /// </summary>
        private void fullUPDWShowHideButtons()
        {
            if (connected && (_activeScreen == activeScreen.CONFIGURATION || _activeScreen == activeScreen.ADDITIONAL))
            {
                buttonUploadFullConf.Visibility = Visibility.Visible;
                buttonDownloadFullConf.Visibility = Visibility.Visible;
            }
            else
            {
                buttonUploadFullConf.Visibility = Visibility.Collapsed;
                buttonDownloadFullConf.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns to whichever of configuration or diagnostic the configuration control last
        /// showed; a click while already there does nothing.
        /// </summary>
        private void buttonConfigureDevice_Click(object sender, RoutedEventArgs e)
        {
            if (_activeScreen != activeScreen.CONFIGURATION && _activeScreen != activeScreen.DIAGNOSTIC)
            {
                changeScreen(configurationScreen.activeScreen);
                tabControlMain.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The additional options control is initialised on each entry into this view and nowhere
        /// else after startup.
        /// </summary>
        private void buttonAdditionalOptions_Click(object sender, RoutedEventArgs e)
        {
            if (_activeScreen != activeScreen.ADDITIONAL)
            {
                changeScreen(activeScreen.ADDITIONAL);
                tabControlMain.SelectedIndex = 2;
                additionalOptions.initializeAdditionalOptions(ref _appConfig, this);
            }
        }

        /// <summary>
        /// Tab index 1 of tabControlSnapshot is raw data, any other index current data. Offline
        /// both snapshots are drawn once from the table values, since the worker does not poll
        /// without a link.
        /// </summary>
        private void buttonSystemSnapshot_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlSnapshot.SelectedIndex != 1)
            {
                if (_activeScreen != activeScreen.CURRENT_DATA)
                {
                    changeScreen(activeScreen.CURRENT_DATA);
                    tabControlMain.SelectedIndex = 3;
                }
            }
            else if (_activeScreen != activeScreen.RAW_DATA)
            {
                changeScreen(activeScreen.RAW_DATA);
                tabControlMain.SelectedIndex = 3;
            }

            if (!connected)
            {
                currentData.setSnapshot(ref webBrowserSnapshot);
                currentData.refreshSnapshot();
                rawData.setRawData(ref webBrowserRawData);
                rawData.refreshRawData();
            }
        }

        /// <summary>
        /// Diagnostic and the two snapshot views resume polling; any other view pauses it when
        /// online, and pausing blocks until the worker reaches IDLE. Offline nothing is paused.
        /// </summary>
        private void changeScreen(activeScreen screen)
        {
            _activeScreen = screen;

            if (_activeScreen == activeScreen.DIAGNOSTIC ||
                _activeScreen == activeScreen.CURRENT_DATA ||
                _activeScreen == activeScreen.RAW_DATA)
            {
                startPollingThread();
            }
            else if (_appConfig.isOnLine)
            {
                pausePollingThread();
            }
        }

        /// <summary>
        /// Each tab change recomputes button and menu visibility and the left-bar highlight.
        /// </summary>
        private void tabControlMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            fullUPDWShowHideButtons();
            menuItemsShowHide();
            refreshTabs();
        }

        /// <summary>
        /// Clears every highlight and sub-panel, then marks the button and panel of the active
        /// view; entering a reports view also refreshes the report form.
        /// </summary>
        private void refreshTabs()
        {
            stackPanelReports.Visibility = Visibility.Collapsed;
            stackPanelSnapshot.Visibility = Visibility.Collapsed;
            stackPanelCharts.Visibility = Visibility.Collapsed;

            buttonConfigureDevice.Background = Brushes.Transparent;
            buttonAdditionalOptions.Background = Brushes.Transparent;
            buttonHistoricalReports.Background = Brushes.Transparent;
            buttonSystemSnapshot.Background = Brushes.Transparent;
            buttonChart.Background = Brushes.Transparent;

            switch (_activeScreen)
            {
                case activeScreen.ADDITIONAL:
                    buttonAdditionalOptions.Background = (LinearGradientBrush)FindResource("buttonShadow");
                    break;
                case activeScreen.DIAGNOSTIC:
                case activeScreen.CONFIGURATION:
                    buttonConfigureDevice.Background = (LinearGradientBrush)FindResource("buttonShadow");
                    break;
                case activeScreen.HISTORY:
                case activeScreen.REPORT_VIEW:
                    stackPanelReports.Visibility = Visibility.Visible;
                    buttonHistoricalReports.Background = (LinearGradientBrush)FindResource("buttonShadow");
                    historicalReportsForm.refresh();
                    break;
                case activeScreen.CURRENT_DATA:
                case activeScreen.RAW_DATA:
                    stackPanelSnapshot.Visibility = Visibility.Visible;
                    buttonSystemSnapshot.Background = (LinearGradientBrush)FindResource("buttonShadow");
                    break;
                case activeScreen.CHART:
                case activeScreen.CHART_VIEW:
                    stackPanelCharts.Visibility = Visibility.Visible;
                    buttonChart.Background = (LinearGradientBrush)FindResource("buttonShadow");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread after REFRESH_SCREEN (false), CONNECTED and DISCONNECTED (true),
        /// and after a full download. With isDisconnect the configuration screen is refreshed even
        /// when another view is active, and in the diagnostic view it is refreshed twice.
        /// </summary>
        private void refreshScreens(bool isDisconnect)
        {
            switch (_activeScreen)
            {
                case activeScreen.DIAGNOSTIC:
                    configurationScreen.refresh(isDisconnect);
                    break;
                case activeScreen.CURRENT_DATA:
                    currentData.refreshSnapshot();
                    break;
                case activeScreen.RAW_DATA:
                    rawData.refreshRawData();
                    break;
                default:
                    Thread.Sleep(10);
                    break;
            }

            if (isDisconnect)
            {
                configurationScreen.refresh(isDisconnect);
            }

            // Releases the worker's READING state for its next batch.
            _refreshScreensFinish = true;

            refreshStaticScreens();
        }

        /// <summary>
        /// Chart settings are refreshed once after each CONNECTED, not on every poll.
        /// </summary>
        private void refreshStaticScreens()
        {
            if (_refreshStaticScreens)
            {
                chartSettings.refresh();
                _refreshStaticScreens = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads the register groups of the active polling view. If
        /// the view changed after the caller's check, it reads nothing and returns true after a 10
        /// ms sleep.
        /// </summary>
        private bool groupsReading()
        {
            switch (_activeScreen)
            {
                case activeScreen.DIAGNOSTIC:
                    return configurationScreen.readGroups();
                case activeScreen.CURRENT_DATA:
                    return currentData.readSnapshotGroups();
                case activeScreen.RAW_DATA:
                    return rawData.readRawDataGroups();
                default:
                    Thread.Sleep(10);
                    return true;
            }
        }

        /// <summary>
        /// Resets the UI to the configuration view and initialises every screen control against
        /// _appConfig for the current device type. It must run on the UI thread, so the worker
        /// reaches it through INICIALISE_SCREENS; setting initialized last releases the worker
        /// waiting in CHECK_APP_TAG.
        /// </summary>
        private void initialiseScreens()
        {
            _activeScreen = activeScreen.CONFIGURATION;
            _appConfig.live = false;

            tabControlMain.SelectedIndex = 0;
            tabControlHistoricalReports.SelectedIndex = 0;

            textBlockTitle.Text = _appConfig.flowComputerName;

            configurationScreen.initializeConfigurationScreen(ref _appConfig, this);
            additionalOptions.initializeAdditionalOptions(ref _appConfig, this);
            pathSettings.initialize(ref _appConfig);
            chartSettings.initialize(ref _appConfig, this);
            historicalReportsForm.initialize(ref _appConfig, this);

            currentData.setSnapshot(ref webBrowserSnapshot);
            rawData.setRawData(ref webBrowserRawData);

            // Puts the no-reports template into the historical browser.
            initializeWebBrowser();

            Icon = (ImageSource)_appConfig.getIcon();

            // Register display goes back to hidden for both snapshots, matching the button text.
            currentData.showRegisters = false;
            rawData.showRegisters = false;
            textBlockShowRegisters.Text = "Show Registers";

            initialized = true;
        }

        /// <summary>
        /// Clicking the title switches the device type. Only a changed type prompts for unsaved
        /// changes, closes the link and rebuilds the table; the show-window preference is stored
        /// either way.
        /// </summary>
        private void textBlockTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SelectFlowComputerWindow selectWindow = new SelectFlowComputerWindow(_appConfig.flowComputerID, _appConfig.appParameters.showSelectionWindow);
            selectWindow.ShowDialog();

            _appConfig.appParameters.showSelectionWindow = selectWindow.showWindow;

            if (selectWindow.selectedFlowComputer != _appConfig.flowComputerID)
            {
                // Cancel stops the switch.
                if (!checkAreEquals())
                {
                    return;
                }

                _appConfig.appParameters.defaultFlowComputer = selectWindow.selectedFlowComputer;

                if (connected)
                {
                    // pausePolling is cleared first, because a paused worker stays in IDLE's wait
                    // loop, never reaches CLOSING_CONNECTION, and the spin below would not end.
                    pausePolling = false;
                    _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                    while (connected)
                    {
                        Thread.Sleep(10);
                    }
                }

                // The diagnostic view is left because the link is now closed.
                if (_activeScreen == activeScreen.DIAGNOSTIC)
                {
                    _activeScreen = activeScreen.CONFIGURATION;
                }

                _appConfig.flowComputerID = selectWindow.selectedFlowComputer;

                // UI-thread rebuild for the new type with defaults; the configuration becomes a
                // "Config" without a path.
                checkAppTag(Convert.ToUInt16(_appConfig.flowComputerID), true, false);

                isNewFile = true;
                _configurationFileName = "Config";
                Title = _appTitle + " (" + _configurationFileName + ")";
            }
        }

        #endregion

        #region Background worker main

        /// <summary>
        /// State machine of the polling worker. OPENNING_CONNECTION opens the link, CHECK_APP_TAG
        /// verifies type, firmware and security and reports CONNECTED, READING polls the active
        /// view, the two GENERATING states hand report or chart work to the UI thread, and
        /// CLOSING_CONNECTION closes the link. UI work is requested through ReportProgress with a
        /// BackgroundWorkerMainMessage as user state.
        /// </summary>
        private void backgroundWorkerMain_DoWork(object sender, DoWorkEventArgs e)
        {
            ushort tag = 0;

            while (!endBackgroundWorkerMain)
            {
                switch (_bwm_state)
                {
                    case BackgroundWorkerMainState.IDLE:
                        // pausePollingThread relies on this: the worker sits here, already in
                        // IDLE, until polling resumes.
                        while (pausePolling)
                        {
                            Thread.Sleep(10);
                        }

                        // While connected and on a polling view, each resumption re-verifies the
                        // device. After a screen action a matching fast tag check goes straight
                        // back to READING; otherwise the full CHECK_APP_TAG sequence runs again
                        // and reports CONNECTED again.
                        if (connected &&
                            (_activeScreen == activeScreen.DIAGNOSTIC || _activeScreen == activeScreen.CURRENT_DATA || _activeScreen == activeScreen.RAW_DATA))
                        {
                            if (isStopThreadEvent && checkTagFast())
                            {
                                _bwm_state = BackgroundWorkerMainState.READING;
                                isStopThreadEvent = false;
                            }
                            else
                            {
                                _bwm_state = BackgroundWorkerMainState.CHECK_APP_TAG;
                            }
                            break;
                        }

                        Thread.Sleep(10);
                        break;

                    case BackgroundWorkerMainState.OPENNING_CONNECTION:
                        // The error shown is the link's message stored by openCommunication;
                        // DISCONNECTED then restores the offline UI.
                        if (!openCommunication())
                        {
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.ERROR_MESSAGE);
                            _bwm_state = BackgroundWorkerMainState.IDLE;
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.DISCONNECTED);
                            break;
                        }

                        _bwm_state = BackgroundWorkerMainState.CHECK_APP_TAG;
                        break;

                    case BackgroundWorkerMainState.CHECK_APP_TAG:
                        // Register 3023 holds the tag that checkAppTag and checkTagFast compare
                        // with flowComputerID.
                        if (!_appConfig.modbusTableFunctions.modbus.readRegUInt16(3023, ref tag))
                        {
                            _backgroundMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.ERROR_MESSAGE);
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            break;
                        }

                        // checkEquals true returns at once when the type matches. A different type
                        // listed in checkAppTag's switch rebuilds the table from this thread,
                        // possibly after the save prompt; any other tag goes to
                        // checkOtherApplications, and a false result ends the connection with the
                        // website prompt.
                        if (!checkAppTag(tag, false, true, ref _backgroundMessage))
                        {
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.WEBSITE_MESSAGE);
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            break;
                        }

                        Thread.Sleep(500);

                        Security.Security security = new Security.Security(ref _appConfig);

                        // liveReading is set before the version, floating point and security reads
                        // and cleared again if any of them fails.
                        _appConfig.modbusTableFunctions.liveReading = true;

                        // The four calls run in order and stop at the first failure.
                        if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.VERS_MINOR.ToString()) ||
                            !_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.VERS_MAJOR.ToString()) ||
                            !readFloatingPointStatus() ||
                            !security.initializeSecurity())
                        {
                            _appConfig.modbusTableFunctions.liveReading = false;
                            _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.ERROR_MESSAGE);
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            break;
                        }

                        _appConfig.setFirmwareVersion();

                        if (!_appConfig.checkFirmwareVersion(FirmwareVersion.MIN_VERSION))
                        {
                            _backgroundMessage = "Application does not suport the firmware version " + _appConfig.firmwareVersion + "\r\nYour version is " + _appConfig.firmwareVersion;
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.ERROR_MESSAGE);
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            break;
                        }

                        // When the tag differed, checkAppTag cleared initialized and asked the UI
                        // thread to run initialiseScreens. CONNECTED must wait until the screens
                        // are rebuilt so that the first refresh hits the new controls.
                        while (!initialized)
                        {
                            Thread.Sleep(10);
                        }

                        // CONNECTED is queued before connected becomes true here; the UI handler
                        // sets the flag as well when it runs.
                        _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.CONNECTED);
                        connected = true;

                        // A request the UI thread made during the tag check, such as a close, is
                        // kept.
                        if (_bwm_state != BackgroundWorkerMainState.CHECK_APP_TAG)
                        {
                            break;
                        }

                        // A report request that arrived while disconnected resumes here once the
                        // connection is made.
                        if (_needAutoPollReports)
                        {
                            _needAutoPollReports = false;
                            _bwm_state = BackgroundWorkerMainState.GENRATING_REPORTS;
                        }
                        else
                        {
                            _bwm_state = BackgroundWorkerMainState.READING;
                        }
                        break;

                    case BackgroundWorkerMainState.READING:
                        // The first pass after a new or opened configuration only shows the
                        // first-connection dialog; the state stays READING, so polling continues
                        // on the next pass.
                        if (_firstConnect)
                        {
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.FIRST_CONNECTION);
                            _firstConnect = false;
                            break;
                        }

                        // Moving to IDLE here is what ends pausePollingThread's wait.
                        if (pausePolling)
                        {
                            _bwm_state = BackgroundWorkerMainState.IDLE;
                            break;
                        }

                        // Reads only on a polling view and only after the UI has consumed the
                        // previous batch.
                        if ((_activeScreen == activeScreen.DIAGNOSTIC || _activeScreen == activeScreen.CURRENT_DATA || _activeScreen == activeScreen.RAW_DATA) &&
                            _refreshScreensFinish)
                        {
                            // A device that changed type on the same link is caught here and goes
                            // through the full check.
                            if (!checkTagFast())
                            {
                                _bwm_state = BackgroundWorkerMainState.CHECK_APP_TAG;
                                break;
                            }

                            // A read failure queues the error and requests closing; REFRESH_SCREEN
                            // is still reported below for this pass.
                            if (!groupsReading())
                            {
                                _backgroundMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
                                _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.ERROR_MESSAGE);
                                _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            }

                            _refreshScreensFinish = false;
                            _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.REFRESH_SCREEN);
                            break;
                        }

                        Thread.Sleep(10);
                        break;

                    // Entered from report requests on the UI thread. Without a link it connects
                    // first and comes back here through _needAutoPollReports. While a generation
                    // runs it stays in this state; otherwise it pauses polling, hands
                    // generateReports to the UI thread and goes to IDLE, where it waits until
                    // generateReports calls startPollingThread.
                    case BackgroundWorkerMainState.GENRATING_REPORTS:
                        if (!connected)
                        {
                            _needAutoPollReports = true;
                            _bwm_state = BackgroundWorkerMainState.OPENNING_CONNECTION;
                            break;
                        }

                        if (!checkTagFast())
                        {
                            _bwm_state = BackgroundWorkerMainState.CHECK_APP_TAG;
                            break;
                        }

                        if (_generatingReportsInProgres)
                        {
                            break;
                        }

                        pausePolling = true;
                        _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.GENERATE_REPORTS);
                        _bwm_state = BackgroundWorkerMainState.IDLE;
                        break;

                    // Same hand-off for charts; without a link it only connects, and CHECK_APP_TAG
                    // then continues with READING.
                    case BackgroundWorkerMainState.GENERATING_CHARTS:
                        if (!connected)
                        {
                            _bwm_state = BackgroundWorkerMainState.OPENNING_CONNECTION;
                            break;
                        }

                        if (!checkTagFast())
                        {
                            _bwm_state = BackgroundWorkerMainState.CHECK_APP_TAG;
                            break;
                        }

                        if (_generatingChartsInProgres)
                        {
                            break;
                        }

                        pausePolling = true;
                        _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.GENERATE_CHARTS);
                        _bwm_state = BackgroundWorkerMainState.IDLE;
                        break;

                    // Clears connected from this thread, which ends the UI-thread spin loops
                    // waiting for a disconnect.
                    case BackgroundWorkerMainState.CLOSING_CONNECTION:
                        _appConfig.modbusTableFunctions.modbus.closeModBusCommunication();
                        connected = false;
                        _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.DISCONNECTED);
                        _bwm_state = BackgroundWorkerMainState.IDLE;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread that started the worker and acts on the
        /// BackgroundWorkerMainMessage passed as user state; the percentage is always 10 and is not
        /// read.
        /// </summary>
        private void backgroundWorkerMain_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch ((BackgroundWorkerMainMessage)e.UserState)
            {
                case BackgroundWorkerMainMessage.ERROR_MESSAGE:
                    MessageBox.Show(_backgroundMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    Logger.Logger.Error(_backgroundMessage, _backgroundWorkerMain.ToString());
                    break;

                case BackgroundWorkerMainMessage.WEBSITE_MESSAGE:
                    Logger.Logger.Error(_backgroundMessage, _backgroundWorkerMain.ToString());

                    // Yes starts the web site address through Process.Start.
                    if (MessageBox.Show(_backgroundMessage, "ERROR", MessageBoxButton.YesNoCancel, MessageBoxImage.Hand) == MessageBoxResult.Yes)
                    {
                        Process.Start(_appConfig.webSiteAddress);
                    }
                    break;

                // Restores the offline UI: icon, views refreshed with isDisconnect, menus, buttons
                // and report tab, and re-enables the controls that toggleConnection disabled.
                case BackgroundWorkerMainMessage.DISCONNECTED:
                    buttonConnect_disconnect.IsEnabled = true;
                    connected = false;
                    setDisconnectedIcon();
                    refreshScreens(true);
                    reportTabChange();
                    fullUPDWShowHideButtons();
                    menuItemsShowHide();
                    historicalReportsForm.setGenerateReportButton = connected;
                    chartSettings.setGenerateChartButton = connected;
                    Logger.Logger.Info("Disconnected", _backgroundWorkerMain.ToString());
                    enableAll(true);
                    break;

                // _refreshStaticScreens is set before refreshScreens, so the chart settings are
                // refreshed once for this connection.
                case BackgroundWorkerMainMessage.CONNECTED:
                    buttonConnect_disconnect.IsEnabled = true;
                    connected = true;
                    setConnectedIcon();
                    _refreshStaticScreens = true;
                    refreshScreens(true);
                    reportTabChange();
                    fullUPDWShowHideButtons();
                    menuItemsShowHide();
                    Logger.Logger.connectedToFc(_appConfig.modbusTableFunctions.modbus.modbusParameter, _backgroundWorkerMain.ToString());
                    Logger.Logger.Info("Firmware version: " + _appConfig.firmwareVersion, _backgroundWorkerMain.ToString());
                    historicalReportsForm.setGenerateReportButton = connected;
                    enableAll(true);
                    chartSettings.setGenerateChartButton = connected;
                    break;

                // Requested by checkAppTag on the worker thread. The worker waits for initialized,
                // which initialiseScreens sets.
                case BackgroundWorkerMainMessage.INICIALISE_SCREENS:
                    initialiseScreens();
                    break;

                case BackgroundWorkerMainMessage.REFRESH_SCREEN:
                    refreshScreens(false);
                    break;

                // Answers the prompt that checkAppTag raised on the worker thread. isSavedConfFile
                // has to be set on every path, or the worker's wait loop never ends. saveConfig
                // false means the user already chose not to save in toggleConnection, so the prompt
                // is skipped once.
                case BackgroundWorkerMainMessage.SAVE_CONF_FILE:
                    if (saveConfig)
                    {
                        // No leaves the old values unsaved and marks the configuration as a
                        // "Config" without a path, since the table is about to be rebuilt.
                        MessageBoxResult result = MessageBox.Show("Save changes to " + _configurationFileName, "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                        if (result == MessageBoxResult.Yes)
                        {
                            if (isNewFile)
                            {
                                saveAs();
                            }
                            else
                            {
                                save();
                            }
                        }
                        else
                        {
                            _configurationFileName = "Config";
                            Title = _appTitle + " (" + _configurationFileName + ")";
                            isNewFile = true;
                        }
                    }

                    isSavedConfFile = true;
                    saveConfig = true;
                    break;

                case BackgroundWorkerMainMessage.NEW_FILE:
                    _configurationFileName = "Config";
                    Title = _appTitle + " (" + _configurationFileName + ")";
                    isNewFile = true;
                    break;

                // generateReports shows a modal dialog inside this handler; the flag keeps
                // GENRATING_REPORTS waiting instead of queueing another run meanwhile.
                case BackgroundWorkerMainMessage.GENERATE_REPORTS:
                    _generatingReportsInProgres = true;
                    generateReports();
                    _generatingReportsInProgres = false;
                    break;

                case BackgroundWorkerMainMessage.GENERATE_CHARTS:
                    _generatingChartsInProgres = true;
                    generateCharts();
                    _generatingChartsInProgres = false;
                    break;

                // The message shows the link's unit ID and the UNIT_ID stored in the opened
                // configuration. Answer 0 closes the link, 2 uploads the device configuration with
                // polling paused, and any other answer keeps the link and the PC configuration
                // unchanged.
                case BackgroundWorkerMainMessage.FIRST_CONNECTION:
                    FullDownload fullDownload = new FullDownload();

                    int unitId = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringCFG);

                    fullDownload.Message.Text = "Dynacom is now connected to " + (FlowCompName)_appConfig.flowComputerID +
                                                " Unit ID# " + _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID +
                                                "\nConfiguration and PC Config file (" + _configurationFileName +
                                                ") may not match. The opened configuration Unit ID is " + unitId + ".";
                    fullDownload.ShowDialog();

                    switch (fullDownload.Answer)
                    {
                        case 0:
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            setConnectingIcon(false);
                            if (pausePolling)
                            {
                                pausePolling = false;
                            }
                            break;
                        case 2:
                            pausePollingThread();
                            UploadFullConf();
                            startPollingThread();
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Sets how the link decodes floating point values. For the first four types it reads two
        /// device registers and inverts them: a live value of 0 sets the flag true and any other
        /// value false, so FLOATING_POINT_BYTES 1 gives floatFourByteRegister false. EPLUS_TS uses
        /// fixed true values; other types leave the parameters as they are. Returns false only on a
        /// failed read.
        /// </summary>
        private bool readFloatingPointStatus()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.FLOATING_POINT_BYTES.ToString()) ||
                        !_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.SENDING_SEQUENCE.ToString()))
                    {
                        return false;
                    }

                    _appConfig.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = !Convert.ToBoolean(Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOATING_POINT_BYTES.ToString()).valueStringLive));
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = !Convert.ToBoolean(Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SENDING_SEQUENCE.ToString()).valueStringLive));
                    return true;

                case FlowComputer.EPLUS_TS:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = true;
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = true;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Stores the link's error text in _backgroundMessage for the ERROR_MESSAGE report.
        /// </summary>
        private bool openCommunication()
        {
            if (!_appConfig.modbusTableFunctions.modbus.openModBusCommunication())
            {
                _backgroundMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A single register read: true only when it succeeds and the tag equals the current
        /// flowComputerID. Used between polls to notice a change of device type cheaply.
        /// </summary>
        private bool checkTagFast()
        {
            ushort tag = 0;

            if (_appConfig.modbusTableFunctions.modbus.readRegUInt16(3023, ref tag))
            {
                return (int)_appConfig.flowComputerID == tag;
            }

            return false;
        }

        /// <summary>
        /// Overload for callers that do not need the message.
        /// </summary>
        private bool checkAppTag(ushort appTag, bool initializeScreensManual, bool checkEquals)
        {
            string message = string.Empty;
            return checkAppTag(appTag, initializeScreensManual, checkEquals, ref message);
        }

        /// <summary>
        /// Switches the application to the device type appTag: it rebuilds _modbusTable, resets
        /// defaults and the firmware version, and reinitialises the screens.
        /// initializeScreensManual true means the call is on the UI thread and the screens are
        /// rebuilt directly. False means the call is on the background worker, so UI work and the
        /// save prompt go through ReportProgress. checkEquals true returns early when the tag
        /// already matches.
        /// </summary>
        private bool checkAppTag(ushort appTag, bool initializeScreensManual, bool checkEquals, ref string message)
        {
            bool reportNewFile = false;

            if (checkEquals && appTag == (int)_appConfig.flowComputerID)
            {
                initialized = true;
                return true;
            }

            // Worker path only: unsaved edits raise the save prompt on the UI thread, and this
            // thread spins until the handler sets isSavedConfFile. With no edits the file name is
            // reset to "Config" later through NEW_FILE.
            if (!initializeScreensManual)
            {
                _configurationFileFC.setValues(_modbusTable);

                if (!_configurationFileFC.areEquals())
                {
                    // The file is labelled with the old type, so the save records the type its
                    // values belong to.
                    _configurationFileFC.flowComputerID = _appConfig.flowComputerID;
                    isSavedConfFile = false;
                    afterSaveResetFileName = true;

                    _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.SAVE_CONF_FILE);

                    while (!isSavedConfFile)
                    {
                        Thread.Sleep(10);
                    }
                }
                else
                {
                    reportNewFile = true;
                }
            }

            // Cleared before the rebuild so that CHECK_APP_TAG waits until initialiseScreens has
            // run on the new table.
            initialized = false;

            // Each case sets the type on both _appConfig and the file object and refills
            // _modbusTable. Any other tag returns checkOtherApplications' result with the message
            // filled, skipping the defaults, firmware reset and screen rebuild below.
            switch ((FlowComputer)appTag)
            {
                case FlowComputer.ECHART_PLUS:
                    _appConfig.flowComputerID = FlowComputer.ECHART_PLUS;
                    new ModbusTables.CreateModBusTableEPlus(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.ECHART_PLUS;
                    break;
                case FlowComputer.FLOW_PRO:
                    _appConfig.flowComputerID = FlowComputer.FLOW_PRO;
                    new ModbusTables.CreateModBusTableFlowPro(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.FLOW_PRO;
                    break;
                case FlowComputer.ECHART:
                    _appConfig.flowComputerID = FlowComputer.ECHART;
                    new ModbusTables.CreateModBusTableEChart(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.ECHART;
                    break;
                case FlowComputer.ELITE:
                    _appConfig.flowComputerID = FlowComputer.ELITE;
                    new ModbusTables.CreateModBusTableELite(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.ELITE;
                    break;
                case FlowComputer.ELITE_EXP:
                    _appConfig.flowComputerID = FlowComputer.ELITE_EXP;
                    new ModbusTables.CreateModBusTableELiteExp(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.ELITE_EXP;
                    break;
                case FlowComputer.EPLUS_TS:
                    _appConfig.flowComputerID = FlowComputer.EPLUS_TS;
                    new ModbusTables.CreateModBusTableEPlusTS(ref _modbusTable);
                    _configurationFileFC.flowComputerID = FlowComputer.EPLUS_TS;
                    break;
                default:
                    return _appConfig.checkOtherApplications(appTag, ref message);
            }

            // The new type becomes the stored default for the next start.
            _appConfig.appParameters.defaultFlowComputer = _appConfig.flowComputerID;
            _appConfig.resetFirmwareVersion();
            // The register functions and the file baseline both move to the rebuilt table.
            _appConfig.modbusTableFunctions.modbusTable = _modbusTable;
            _configurationFileFC.setInitialValues(_modbusTable);

            DefaultValues.setDefaultValues(_appConfig);

            _backgroundMessage = _appConfig.flowComputerName;

            Logger.Logger.Info("Flow Computer: " + _appConfig.flowComputerName, _backgroundWorkerMain.ToString());

            if (reportNewFile)
            {
                _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.NEW_FILE);
            }

            // Screens must be rebuilt on the UI thread: from the worker through
            // INICIALISE_SCREENS, directly otherwise; either way initialized becomes true at the
            // end of initialiseScreens.
            if (!initializeScreensManual)
            {
                _backgroundWorkerMain.ReportProgress(10, BackgroundWorkerMainMessage.INICIALISE_SCREENS);
            }
            else
            {
                initialiseScreens();
            }

            return true;
        }

        /// <summary>
        /// Called on the UI thread before dialogs or actions that use the link. It sets the cancel
        /// flags of the configuration and raw-data controls, holds the worker with pausePolling,
        /// and blocks until the worker reports IDLE. Without a link the worker is normally already
        /// IDLE and the call returns at once.
        /// </summary>
        private void pausePollingThread()
        {
            configurationScreen.cancel = true;
            rawData.canceled = true;
            pausePolling = true;

            while (_bwm_state != BackgroundWorkerMainState.IDLE)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Undoes pausePollingThread: the worker is released first, then the controls' cancel flags
        /// are cleared.
        /// </summary>
        private void startPollingThread()
        {
            pausePolling = false;
            configurationScreen.cancel = false;
            rawData.canceled = false;
        }

        /// <summary>
        /// Reads UNIT_ID from the device and compares it with the last value seen. Example: stored
        /// 0 and device 5 returns true and stores 5; a second call with 5 returns false.
        /// </summary>
        private bool IsUnitIdChanged()
        {
            _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.UNIT_ID.ToString());

            ushort unitId = _appConfig.getUInt16(RegisterNamesFC.UNIT_ID);

            if (_backupedUnitId != unitId)
            {
                _backupedUnitId = unitId;
                return true;
            }

            return false;
        }

        #endregion

        #region Connection

        private void buttonConnect_disconnect_Click(object sender, RoutedEventArgs e)
        {
            toggleConnection();
        }

        /// <summary>
        /// Connected: leaves the diagnostic view, asks the worker to close the link and shows the
        /// disconnecting icon; the DISCONNECTED report finishes the UI. Disconnected: for serial
        /// protocols it first probes the device type over a separate connection and may prompt to
        /// save, then asks the worker to open the link and disables the UI until CONNECTED or
        /// DISCONNECTED arrives.
        /// </summary>
        private void toggleConnection()
        {
            if (connected)
            {
                if (_activeScreen == activeScreen.DIAGNOSTIC)
                {
                    changeScreen(activeScreen.CONFIGURATION);
                }

                configurationScreen.setConfigurationDiagnostic(activeScreen.CONFIGURATION);
                fullUPDWShowHideButtons();
                menuItemsShowHide();

                Logger.Logger.Info("State before disconnecting: " + _bwm_state, _backgroundWorkerMain.ToString());

                _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                setConnectingIcon(false);

                // A paused worker would never leave IDLE to act on CLOSING_CONNECTION.
                if (pausePolling)
                {
                    pausePolling = false;
                }
                return;
            }

            // Other protocols skip the probe; the worker's CHECK_APP_TAG still checks the type
            // after connecting.
            if (_appConfig.modbusTableFunctions.modbus.modbusParameter.protocol == Protocol.SerialASCII ||
                _appConfig.modbusTableFunctions.modbus.modbusParameter.protocol == Protocol.SerialRTU)
            {
                ModBusParameter parameter = _appConfig.modbusTableFunctions.modbus.modbusParameter;
                int unitId = _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID;
                // Records the configured unit ID for the full upload and download warnings.
                FC_UnitID = unitId;
                parameter.unitID = unitId;

                // A separate ModBus instance is opened and closed here, so the probe does not go
                // through the worker's link.
                ModBus modbus = new ModBus(parameter);

                if (modbus.openModBusCommunication())
                {
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID = unitId;

                    if (!modbus.readRegInt16(3001, ref reg3001))
                    {
                        MessageBox.Show(modbus.errorMessage, Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
                        modbus.closeModBusCommunication();
                        return;
                    }

                    // The tag is read only when register 3001 is nonzero.
                    if (reg3001 != 0)
                    {
                        modbus.readRegInt16(3023, ref appTag);
                    }

                    modbus.closeModBusCommunication();

                    // Tag 0 is accepted as well as the listed types.
                    if (appTag != (short)FlowComputer.ECHART_PLUS && appTag != (short)FlowComputer.ELITE_EXP && appTag != (short)FlowComputer.ECHART && appTag != (short)FlowComputer.EPLUS_TS && appTag != (short)FlowComputer.FLOW_PRO && appTag != 0)
                    {
                        MessageBox.Show("This Flow Computer is not supported by this application", "Not supported Flow Computer", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // A supported type other than the current one prompts. Yes saves the file, No
                    // sets saveConfig false so the worker's later save prompt is skipped, and
                    // Cancel stays offline.
                    if (appTag != Convert.ToUInt16(_appConfig.flowComputerID) && appTag != 0)
                    {
                        string question = "Dynacom is going to connect to " + (FlowCompName)appTag + " Unit ID# " + unitId +
                                          "\n PC file opened configuration is for\n " + (FlowCompName)_appConfig.flowComputerID +
                                          "\n Do you want to save current opened configuration on PC?\n\nSelect \"Yes\" to save current opened configuration, open new default, " + (FlowCompName)appTag +
                                          " configuration, and connect.\n\nSelect \"No\" not to save current configuration and open new default " + (FlowCompName)appTag +
                                          " configuration, and connect.\n\nSelect \"Cancel\" to disconnect";

                        MessageBoxResult result = MessageBox.Show(question, "Question", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                        if (result == MessageBoxResult.Yes)
                        {
                            if (isNewFile)
                            {
                                saveAs();
                            }
                            else
                            {
                                save();
                            }
                            _firstConnect = true;
                        }
                        else if (result == MessageBoxResult.No)
                        {
                            saveConfig = false;
                            _firstConnect = true;
                        }
                        else
                        {
                            // CLOSING_CONNECTION while offline makes the worker close and report
                            // DISCONNECTED, which resets the offline UI.
                            _bwm_state = BackgroundWorkerMainState.CLOSING_CONNECTION;
                            return;
                        }
                    }
                }
            }

            Logger.Logger.Info("State before connecting: " + _bwm_state, _backgroundWorkerMain.ToString());

            // The worker picks this up from its IDLE loop; enableAll(false) holds the UI until it
            // reports the result.
            _bwm_state = BackgroundWorkerMainState.OPENNING_CONNECTION;
            setConnectingIcon(true);
            enableAll(false);
        }

        /// <summary>
        /// The three icon helpers swap the connect button's icon and set the button text and status
        /// label to match.
        /// </summary>
        private void setConnectedIcon()
        {
            Connected connectedIcon = new Connected();
            connectedIcon.Width = 512;
            connectedIcon.Height = 512;
            connect_disconnectViewBox.Child = connectedIcon;
            textBlockConnect_Disconnect.Text = "Disconnect";
            labelStatus.Content = "Connected";
        }

        private void setDisconnectedIcon()
        {
            Disconnected disconnectedIcon = new Disconnected();
            disconnectedIcon.Width = 512;
            disconnectedIcon.Height = 512;
            connect_disconnectViewBox.Child = disconnectedIcon;
            textBlockConnect_Disconnect.Text = "Connect";
            labelStatus.Content = "Disconnected";
        }

        private void setConnectingIcon(bool connecting)
        {
            string text = string.Empty;

            if (connecting)
            {
                text = "Connecting...";
            }
            else
            {
                text = "Disconnecting...";
            }

            Icons.connecting connectingIcon = new Icons.connecting();
            connectingIcon.Width = 512;
            connectingIcon.Height = 512;
            connect_disconnectViewBox.Child = connectingIcon;
            textBlockConnect_Disconnect.Text = text;
            labelStatus.Content = text;
        }

        /// <summary>
        /// Disables the menu, left bar, title and tabs while a connect is in progress; CONNECTED
        /// and DISCONNECTED enable them again.
        /// </summary>
        private void enableAll(bool enable)
        {
            MainMenu.IsEnabled = enable;
            stackPanelLeftBar.IsEnabled = enable;
            textBlockTitle.IsEnabled = enable;
            tabControlMain.IsEnabled = enable;
        }

        #endregion

        #region Historical reports

        /// <summary>
        /// Switching to history pauses polling when online.
        /// </summary>
        private void buttonHistoricalReports_Click(object sender, RoutedEventArgs e)
        {
            if (_activeScreen != activeScreen.HISTORY)
            {
                changeScreen(activeScreen.HISTORY);
                tabControlMain.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Tab 1 of the reports tab control holds the path settings.
        /// </summary>
        private void buttonPathSettings_Click(object sender, RoutedEventArgs e)
        {
            tabControlHistoricalReports.SelectedIndex = 1;
        }

        /// <summary>
        /// On tab 0, a request the form accepts starts generation as a manual poll; on other tabs
        /// the click only returns to tab 0.
        /// </summary>
        private void buttonGetReports_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlHistoricalReports.SelectedIndex == 0)
            {
                if (historicalReportsForm.getReport())
                {
                    _appConfig.autoPollReport = false;
                    pausePolling = false;
                    // pausePolling is cleared so the worker leaves IDLE's wait and reaches
                    // GENRATING_REPORTS.
                    _bwm_state = BackgroundWorkerMainState.GENRATING_REPORTS;
                }
            }
            else
            {
                tabControlHistoricalReports.SelectedIndex = 0;
            }
        }

        private void historicalReportsForm_generReports(object sender, EventArgs e)
        {
            if (historicalReportsForm.getReport())
            {
                pausePolling = false;
                _bwm_state = BackgroundWorkerMainState.GENRATING_REPORTS;
            }
        }

        /// <summary>
        /// Runs on the UI thread from GENERATE_REPORTS with the worker parked in IDLE. A non-empty
        /// HTML result is shown on the report tab, and startPollingThread then releases the worker.
        /// With auto poll on, a one-time poll stops the timer and a repeating one is rescheduled:
        /// pollSeconds 30 and pollMinutes 2 put the next poll 150 seconds from now.
        /// </summary>
        private void generateReports()
        {
            ReportsGenerateWindow reportsWindow = new ReportsGenerateWindow(ref _appConfig);
            reportsWindow.ShowDialog();

            if (reportsWindow.reportsHTML != null && reportsWindow.reportsHTML != "")
            {
                if (_activeScreen != activeScreen.HISTORY)
                {
                    changeScreen(activeScreen.HISTORY);
                    tabControlMain.SelectedIndex = 1;
                }

                tabControlHistoricalReports.SelectedIndex = 2;
                webBrowserHistoricalReports.NavigateToString(reportsWindow.reportsHTML);
                _activeScreen = activeScreen.REPORT_VIEW;
            }

            startPollingThread();

            if (_appConfig.appParameters.historicalReports.autoPoll && _autoPollTimer != null)
            {
                if (_appConfig.appParameters.historicalReports.pollOnce)
                {
                    _autoPollTimer.Stop();
                }
                else
                {
                    _startTime = DateTime.Now.AddSeconds(_appConfig.appParameters.historicalReports.pollSeconds + _appConfig.appParameters.historicalReports.pollMinutes * 60);
                    _autoPollTimer.Start();
                }
            }

            reportsWindow.Close();
        }

        private void initializeWebBrowser()
        {
            // The template is an embedded resource of this assembly.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLNoReports.htm");
            StreamReader reader = new StreamReader(stream);
            webBrowserHistoricalReports.NavigateToString(reader.ReadToEnd());
        }

        private void historicalReportsForm_autoPoll(object sender, EventArgs e)
        {
            autoPollingReports();
        }

        /// <summary>
        /// Computes the first poll time: ten seconds from now, or firstPollDate and firstPollTime
        /// parsed together. The timer starts only when that time is still ahead, so a past time
        /// starts nothing. Convert.ToDateTime throws FormatException on text it cannot parse.
        /// </summary>
        private void autoPollingReports()
        {
            if (_appConfig.appParameters.historicalReports.firstPollStartTime10Sec)
            {
                _startTime = DateTime.Now.AddSeconds(10);
            }
            else
            {
                _startTime = Convert.ToDateTime(_appConfig.appParameters.historicalReports.firstPollDate + " " + _appConfig.appParameters.historicalReports.firstPollTime);
            }

            if (_startTime - DateTime.Now > TimeSpan.FromSeconds(0))
            {
                if (_autoPollTimer == null)
                {
                    _autoPollTimer = new DispatcherTimer();
                    _autoPollTimer.Tick += new EventHandler(myTimer_Tick);
                }

                _autoPollTimer.Interval = TimeSpan.FromSeconds(1);
                _autoPollTimer.Start();
            }
        }

        /// <summary>
        /// Every second updates the countdown labels. When the time has come it requests a report
        /// marked as automatic, clears the labels and stops the timer; generateReports may start it
        /// again for the next poll. With auto poll switched off it only clears the labels and
        /// stops.
        /// </summary>
        private void myTimer_Tick(object sender, EventArgs e)
        {
            if (_appConfig.appParameters.historicalReports.autoPoll)
            {
                TimeSpan remaining = _startTime - DateTime.Now;

                myLabelAutoPollTitle.Content = "Next Automatic Poll set for ";
                myLabelAutoPollSetTime.Content = "[ " + _startTime.ToString() + " ]";
                myLabelAutoPollTitle2.Content = " Current Time is ";
                myLabelAutoPollCurrentTime.Content = "[ " + DateTime.Now + " ]";
                buttonStopAutoPoll.Visibility = Visibility.Visible;

                if (remaining <= TimeSpan.FromSeconds(0))
                {
                    // If the form rejects the request no report runs, and the timer still stops.
                    if (historicalReportsForm.getReport())
                    {
                        _appConfig.autoPollReport = true;
                        pausePolling = false;
                        _bwm_state = BackgroundWorkerMainState.GENRATING_REPORTS;
                    }

                    myLabelAutoPollTitle.Content = "";
                    myLabelAutoPollSetTime.Content = "";
                    myLabelAutoPollTitle2.Content = "";
                    myLabelAutoPollCurrentTime.Content = "";
                    buttonStopAutoPoll.Visibility = Visibility.Collapsed;
                    _autoPollTimer.Stop();
                }
            }
            else
            {
                myLabelAutoPollTitle.Content = "";
                myLabelAutoPollSetTime.Content = "";
                myLabelAutoPollTitle2.Content = "";
                myLabelAutoPollCurrentTime.Content = "";
                buttonStopAutoPoll.Visibility = Visibility.Collapsed;
                _autoPollTimer.Stop();
            }
        }

        /// <summary>
        /// Stopping also moves the stored first poll to the start of today, so
        /// checkNeedAutoPollReports does not resume it at the next launch.
        /// </summary>
        private void buttonStopAutoPoll_Click(object sender, RoutedEventArgs e)
        {
            myLabelAutoPollTitle.Content = "";
            myLabelAutoPollSetTime.Content = "";
            myLabelAutoPollTitle2.Content = "";
            myLabelAutoPollCurrentTime.Content = "";
            buttonStopAutoPoll.Visibility = Visibility.Collapsed;

            _appConfig.appParameters.historicalReports.firstPollDate = DateTime.Now.ToShortDateString();
            _appConfig.appParameters.historicalReports.firstPollTime = "00:00:00 AM";

            _autoPollTimer.Stop();
        }

        /// <summary>
        /// At startup, resumes auto polling only for a scheduled first poll more than ten seconds
        /// ahead; the ten-second option is not resumed, and a date that fails to parse is ignored.
        /// </summary>
        private void checkNeedAutoPollReports()
        {
            Logger.Logger.Info("Check need auto poll reports...", Title);

            if (_appConfig.appParameters.historicalReports.autoPoll && !_appConfig.appParameters.historicalReports.firstPollStartTime10Sec)
            {
                try
                {
                    DateTime firstPoll = Convert.ToDateTime(_appConfig.appParameters.historicalReports.firstPollDate + " " + _appConfig.appParameters.historicalReports.firstPollTime);

                    if (firstPoll - DateTime.Now > TimeSpan.FromSeconds(10))
                    {
                        autoPollingReports();
                    }
                }
                catch (Exception)
                {
                }
            }

            Logger.Logger.Info("Exit need auto poll reports...", Title);
        }

        private void buttonHistoricalReportsPrint_Click(object sender, RoutedEventArgs e)
        {
            // Uses the MSHTML document to open the print dialog for the shown report.
            mshtml.IHTMLDocument2 doc = webBrowserHistoricalReports.Document as mshtml.IHTMLDocument2;
            doc.execCommand("Print", true, null);
        }

        private void buttonHistoricalReportsSave_Click(object sender, RoutedEventArgs e)
        {
            saveWebBrowserContent(webBrowserHistoricalReports, _appConfig.appParameters.historicalReports.reportName);
        }

        /// <summary>
        /// Saves the browser's current document as .htm: the charset is set to UTF-8 and the markup
        /// inside the root element is written with File.WriteAllText. Failures show a message
        /// instead of throwing.
        /// </summary>
        private void saveWebBrowserContent(WebBrowser browser, string name)
        {
            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.FileName = name;
            sfd.DefaultExt = ".htm";
            sfd.Filter = "Htm documents (.htm)|*.htm";
            sfd.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForReports;

            if (sfd.ShowDialog() == true)
            {
                try
                {
                    dynamic document = browser.Document;
                    document.charset = "UTF-8";
                    File.WriteAllText(sfd.FileName, document.documentElement.innerHTML);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot save file: " + sfd.FileName + "\r\n" + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        private void buttonOpenSaved_Click(object sender, RoutedEventArgs e)
        {
            OpenSavedReport();
        }

        /// <summary>
        /// Opens a saved report file with the configured extension and shows its HTML on the report
        /// tab; a file that fails checkIsFileOK or throws while loading only produces a message.
        /// </summary>
        private void OpenSavedReport()
        {
            string extension = _appConfig.appParameters.historicalReports.defaultExForReport;

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Report file (*" + extension + ")|*" + extension + "|All files (*.*)|*.*";
            openFileDialog.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForReports;

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    dfmFileStructure reportFile = new dfmFileStructure();
                    reportFile = (dfmFileStructure)reportFile.loadConfFile(openFileDialog.FileName);

                    if (!reportFile.checkIsFileOK())
                    {
                        MessageBox.Show("Wrong file format!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        tabControlHistoricalReports.SelectedIndex = 2;
                        webBrowserHistoricalReports.NavigateToString(reportFile.getHtmlDoc());
                        _activeScreen = activeScreen.REPORT_VIEW;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot open file: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        private void tabControlHistoricalReports_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            reportTabChange();
        }

        /// <summary>
        /// Printing is offered only on tab 2, the report view.
        /// </summary>
        private void reportTabChange()
        {
            switch (tabControlHistoricalReports.SelectedIndex)
            {
                case 0:
                case 1:
                    buttonHistoricalReportsPrint.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    buttonHistoricalReportsPrint.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void buttonSeeReports_Click(object sender, RoutedEventArgs e)
        {
            tabControlHistoricalReports.SelectedIndex = 2;
        }

        #endregion

        #region Charts

        /// <summary>
        /// The available chart types are refreshed on every click, even when the chart view is
        /// already active.
        /// </summary>
        private void buttonChart_Click(object sender, RoutedEventArgs e)
        {
            chartSettings.refreshAvailableTypes();

            if (_activeScreen != activeScreen.CHART)
            {
                changeScreen(activeScreen.CHART);
                tabControlMain.SelectedIndex = 4;
            }
        }

        /// <summary>
        /// An accepted chart request lets the worker run GENERATING_CHARTS.
        /// </summary>
        private void chartSettings_generateChartsEvent(object sender, EventArgs e)
        {
            if (chartSettings.getChart())
            {
                pausePolling = false;
                _bwm_state = BackgroundWorkerMainState.GENERATING_CHARTS;
            }
        }

        /// <summary>
        /// Runs on the UI thread from GENERATE_CHARTS with the worker paused. For EPLUS_TS both
        /// LAST_TEST_HOURS and HOURLY_CHART_SEL must read nonzero, otherwise only a message is
        /// shown. Each exit calls startPollingThread to release the worker.
        /// </summary>
        private void generateCharts()
        {
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.LAST_TEST_HOURS.ToString());
                _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.HOURLY_CHART_SEL.ToString());

                if (_appConfig.getUInt16(RegisterNamesFC.LAST_TEST_HOURS) == 0 || _appConfig.getUInt16(RegisterNamesFC.HOURLY_CHART_SEL) == 0)
                {
                    MessageBox.Show("Unable to generate Last Well Test chart. Please run a test or check your configuration!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    startPollingThread();
                    return;
                }
            }

            if (_activeScreen != activeScreen.CHART)
            {
                changeScreen(activeScreen.CHART);
                tabControlMain.SelectedIndex = 4;
            }

            tabControlCharts.SelectedIndex = 1;
            _activeScreen = activeScreen.CHART_VIEW;

            ChartGenerateWindow chartWindow = new ChartGenerateWindow(ref _appConfig, documentViewerCharts, gridMask);
            chartWindow.ShowDialog();

            startPollingThread();

            chartWindow.Close();
        }

        private void buttonChartsPrint_Click(object sender, RoutedEventArgs e)
        {
            documentViewerCharts.Print();
        }

        private void tabControlCharts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlCharts.SelectedIndex == 0)
            {
                buttonChartsPrint.Visibility = Visibility.Collapsed;
            }
            else
            {
                buttonChartsPrint.Visibility = Visibility.Visible;
            }
        }

        private void documentViewerCharts_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Zoom scales with the viewer width: a width of 828 gives 98 and 414 gives 49.
            documentViewerCharts.Zoom = 98.0 * documentViewerCharts.ActualWidth / 828.0;
        }

        #endregion

        #region Snapshot

        /// <summary>
        /// Both snapshots share one show-registers setting; offline they are redrawn at once,
        /// online the next poll redraws them.
        /// </summary>
        private void buttonShowRegisters_Click(object sender, RoutedEventArgs e)
        {
            if (currentData.showRegisters)
            {
                currentData.showRegisters = false;
                rawData.showRegisters = false;
                textBlockShowRegisters.Text = "Show Registers";
            }
            else
            {
                currentData.showRegisters = true;
                rawData.showRegisters = true;
                textBlockShowRegisters.Text = "Hide Registers";
            }

            if (!connected)
            {
                currentData.refreshSnapshot();
                rawData.refreshRawData();
            }
        }

        /// <summary>
        /// Tab 0 is current data and tab 1 raw data; changeScreen keeps polling running for both.
        /// </summary>
        private void tabControlSnapshot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlSnapshot.SelectedIndex == 0)
            {
                if (_activeScreen != activeScreen.CURRENT_DATA)
                {
                    changeScreen(activeScreen.CURRENT_DATA);
                }
            }
            else if (_activeScreen != activeScreen.RAW_DATA)
            {
                changeScreen(activeScreen.RAW_DATA);
            }
        }

        /// <summary>
        /// Prints whichever snapshot tab is shown, through MSHTML.
        /// </summary>
        private void buttonSnapshotPrint_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlSnapshot.SelectedIndex == 0)
            {
                mshtml.IHTMLDocument2 snapshotDoc = webBrowserSnapshot.Document as mshtml.IHTMLDocument2;
                snapshotDoc.execCommand("Print", true, null);
            }
            else
            {
                mshtml.IHTMLDocument2 rawDataDoc = webBrowserRawData.Document as mshtml.IHTMLDocument2;
                rawDataDoc.execCommand("Print", true, null);
            }
        }

        private void buttonSnapshotSave_Click(object sender, RoutedEventArgs e)
        {
            if (tabControlSnapshot.SelectedIndex == 0)
            {
                saveWebBrowserContent(webBrowserSnapshot, "Snapshot");
            }
            else
            {
                saveWebBrowserContent(webBrowserRawData, "IO Raw Values");
            }
        }

        #endregion

        #region Closing and signal lights

        /// <summary>
        /// Only a Cancel in the unsaved-changes prompt keeps the window open; settings go to the
        /// registry only when the window really closes.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (exit())
            {
                _appConfig.writeWindowsRegistry();
                Logger.Logger.Info("Closing...", Title);
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks the link's TX flag every 30 ms; a set flag lights the lamp for about 30 ms and is
        /// then reset. The loop has no exit.
        /// </summary>
        private void backgroundWorkerTxSignal_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (_appConfig.modbusTableFunctions.modbus.getTxSignal())
                {
                    _backgroundWorkerTxSignal.ReportProgress(1, true);
                    Thread.Sleep(30);
                    _backgroundWorkerTxSignal.ReportProgress(0, true);
                    _appConfig.modbusTableFunctions.modbus.resetTxSignal();
                }
                else
                {
                    Thread.Sleep(30);
                }
            }
        }

        /// <summary>
        /// Progress 1 turns the TX lamp lime green, 0 clears it.
        /// </summary>
        private void backgroundWorkerTxSignal_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                labelTXLight.Background = new SolidColorBrush(Colors.LimeGreen);
            }
            else
            {
                labelTXLight.Background = new SolidColorBrush(Colors.Transparent);
            }
        }

        /// <summary>
        /// Same pattern for the link's RX flag.
        /// </summary>
        private void backgroundWorkerRxSignal_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (_appConfig.modbusTableFunctions.modbus.getRxSignal())
                {
                    _backgroundWorkerRxSignal.ReportProgress(1, true);
                    Thread.Sleep(30);
                    _backgroundWorkerRxSignal.ReportProgress(0, true);
                    _appConfig.modbusTableFunctions.modbus.resetRxSignal();
                }
                else
                {
                    Thread.Sleep(30);
                }
            }
        }

        /// <summary>
        /// The RX lamp is red while lit.
        /// </summary>
        private void backgroundWorkerRxSignal_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                labelRXLight.Background = new SolidColorBrush(Colors.Red);
            }
            else
            {
                labelRXLight.Background = new SolidColorBrush(Colors.Transparent);
            }
        }

        #endregion
    }
}

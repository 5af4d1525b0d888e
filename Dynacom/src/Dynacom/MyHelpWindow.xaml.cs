/*
 * Runs a help window that pairs a tree of help pages with an embedded browser and a notes editor
 * that keeps one note per page. The constructor loads the saved notes list and builds the tree for
 * the configured device type. The tree holds fixed pages under the working directory's Help\Common
 * folder and pages found on disk in the custom pages folder. It then selects the requested page or
 * shows a welcome page embedded in the assembly. On each completed navigation, the editor text for
 * the page being left is stored in the in-memory list, and the stored note for the new page is
 * shown, keyed by its path relative to the common or custom folder. The list is written to the
 * configured notes file when the window closes and on explicit save, or to a chosen file with Save
 * As.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using Dynacom.MyControls;
using Path = System.IO.Path;

namespace Dynacom
{
    /// <summary>
    /// Interaction logic for MyHelpWindow.xaml
    /// </summary>
    public partial class MyHelpWindow
    {
        /// <summary>
        /// Settings object read for help paths and flags; several handlers write flags back into it
        /// (isCustomNotesVisible, showNotificationsInHelp).
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// In-memory notes, one entry per page key such as
        /// "###_COMMON_###\Help\Common\Welcome.htm". loadCustomNotes replaces the whole list, and
        /// saveCustomNotes hands the whole list to the writer.
        /// </summary>
        private List<CustomHelpNoteElement> _customNotesList = new List<CustomHelpNoteElement>();
        /// <summary>
        /// Local file path of the page the browser last reported with a Uri. It stays empty until
        /// the first such navigation and is the basis of the note key for both reading and storing.
        /// </summary>
        private string _path = string.Empty;
        /// <summary>
        /// Captured once as the process's current working directory. Every built-in tree Tag and
        /// the common-page key are derived from it, so a later change of working directory is not
        /// picked up by this window.
        /// </summary>
        private string _commonHelpDirectory = string.Empty;
        /// <summary>
        /// Snapshot of the custom pages folder, used only for building note keys. loadCustomTOC and
        /// the import handler read the config value afresh, so a path changed while the window is
        /// open affects listing but not key building.
        /// </summary>
        private string _customHelpPagesDirectory = string.Empty;

        /// <summary>
        /// The order of steps matters: notes are loaded before any navigation can look them up, and
        /// the tree must exist before openHelpPage searches it. The ref argument is assigned once
        /// into the field, so a later reassignment of the caller's variable is not seen here.
        /// </summary>
        public MyHelpWindow(ref AppConfig appConfig, string helpPage, Window owner)
        {
            // Creates the named XAML elements (tree, browser, editor, columns, checkboxes, popup)
            // that every later step uses.
            InitializeComponent();

            Owner = owner;

            _appConfig = appConfig;
            // For example, "C:\App" makes the built-in pages live at paths such as
            // "C:\App\Help\Common\Welcome.htm".
            _commonHelpDirectory = Directory.GetCurrentDirectory();

            // Used only for the ###_CUSTOM_### note keys; see the field comment.
            _customHelpPagesDirectory = _appConfig.appParameters.helpParameters.customHelpPagesPath;

            // Loading also tries to show a note, but no page has been navigated yet, so _path is
            // still empty at this point.
            loadCustomNotes(_appConfig.appParameters.helpParameters.customNotesPath);
            // Applies the saved visibility and writes the same value straight back into the
            // config.
            setCustomNotesVisibility(_appConfig.appParameters.helpParameters.isCustomNotesVisible);

            // Must precede openHelpPage, because findPage searches only the tree items created
            // here.
            generateTOC();        //at init

            // helpPage is a file name relative to Help\Common, such as "PID Settings.htm". An
            // unknown name falls back to the embedded welcome page.
            openHelpPage(helpPage);              //open a page regarding to new device views

            ShowNotifications();
        }

        /// <summary>
        /// Brings the popup and both checkboxes in line with showNotificationsInHelp. Setting
        /// IsChecked raises that box's Checked or Unchecked event only when the value actually
        /// changes, so any handler attached to those events also runs here.
        /// </summary>
        private void ShowNotifications()
        {
            if (_appConfig.appParameters.helpParameters.showNotificationsInHelp)
            {
                popupNotification.IsOpen = true;
                checkBoxNotificationInMenu.IsChecked = true;
                checkBoxnotifications.IsChecked = true;
            }
            else
            {
                // In the false branch only the menu box is cleared; the in-window checkbox keeps
                // whatever state it has.
                popupNotification.IsOpen = false;
                checkBoxNotificationInMenu.IsChecked = false;
            }
        }

        /// <summary>
        /// Builds the absolute path the same way the tree Tags are built and asks findPage for an
        /// exact match. For example, "Tools.htm" becomes "&lt;current
        /// directory&gt;\Help\Common\Tools.htm". The == comparison is ordinal and case-sensitive,
        /// so "tools.htm" would not match and the welcome page would be shown instead.
        /// </summary>
        public void openHelpPage(string page)
        {
            if (!findPage(_commonHelpDirectory + @"\Help\Common\" + page))
            {
                NavigateToWelcome();
            }
        }

        /// <summary>
        /// Replaces the whole in-memory list with what CustomHelpNotes reads from path, then
        /// refreshes the editor for the current page. Text typed in the editor but not yet stored
        /// with setCustomNoteToList is not carried into the new list.
        /// </summary>
        private void loadCustomNotes(string path)
        {
            var customNotes = new CustomHelpNotes(path);
            customNotes.loadCustomNotes();
            _customNotesList = customNotes.CustomNoteList;
            // Shows the note for the page already on screen, if the newly loaded list has one.
            getCustomNoteFromList();
        }

        /// <summary>
        /// Hands _customNotesList to CustomHelpNotes for writing to path and passes on its result.
        /// If anything throws, it returns false after logging and showing a message box. def true
        /// means path is the configured notes file, whose folder is created first. def false (Save
        /// As) writes to a dialog-chosen path without creating folders.
        /// </summary>
        private bool saveCustomNotes(string path, bool def)
        {
            try
            {
                if (def == true)
                {
                    // The folder is found by deleting the configured file's name from path. With
                    // "D:\Notes\help.cn" both configured and passed, this leaves "D:\Notes\".
                    // Replace removes every occurrence, so this depends on the configured file
                    // name appearing in path only at its end.
                    if (!Directory.Exists(path.Replace(Path.GetFileName(_appConfig.appParameters.helpParameters.customNotesPath), "")))
                    {
                        Directory.CreateDirectory(path.Replace(Path.GetFileName(_appConfig.appParameters.helpParameters.customNotesPath), ""));
                    }
                }

                // A fresh writer per save; the list it gets is the window's current list,
                // including notes stored by setCustomNoteToList.
                var customNotes = new CustomHelpNotes(path);
                customNotes.CustomNoteList = _customNotesList;
                return customNotes.saveCustomNotes();
            }
            catch (System.Exception)
            {
                // The same text goes to the log and to the user, and the false return tells
                // callers not to show their success message.
                Logger.Logger.Error("Error: Unable to save custom help notes!", Name);
                MessageBox.Show("Error: Unable to save custom help notes!", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
        }

        /// <summary>
        /// Chooses the tree layout by device type. Only ECHART gets the shorter tree; every other
        /// value, including ECHART_PLUS, FLOW_PRO and anything unlisted, gets the E+ tree.
        /// </summary>
        private void generateTOC()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                    generateEChartTOC();
                    break;
                // flow pro will have same help as e+
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    generateEplusTOC();
                    break;
                default:
                    generateEplusTOC();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the full E+ tree from scratch. Each Tag holds the absolute .htm path that
        /// selection navigates to and that findPage compares against. It differs from
        /// generateEChartTOC only under Configuration Mode, which here adds Analog Input, Auxiliary
        /// Meters, BS&amp;W, Plunger Lift Control and Spare Inputs settings.
        /// </summary>
        private void generateEplusTOC()
        {
            // Clearing first lets the tree be rebuilt after a custom page is imported without
            // duplicating nodes; it also drops any expansion and selection state.
            treeViewTOC.Items.Clear();

            // Top-level nodes are added straight to the TreeView; child nodes are added to their
            // parent's Items, which decides nesting and display order.
            var welcome = new TreeViewItem { Header = "Welcome", Tag = _commonHelpDirectory + @"\Help\Common\Welcome.htm" };
            treeViewTOC.Items.Add(welcome);

            var configurationFile = new TreeViewItem { Header = "Configuration File", Tag = _commonHelpDirectory + @"\Help\Common\Configuration File.htm" };
            treeViewTOC.Items.Add(configurationFile);

            var communicationSettingsCF = new TreeViewItem { Header = "Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Communication Settings.htm" };
            treeViewTOC.Items.Add(communicationSettingsCF);

            // Child of Communication Settings.
            var communicationSettingsCFApplication = new TreeViewItem { Header = "Application Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Application Communication Settings.htm" };
            communicationSettingsCF.Items.Add(communicationSettingsCFApplication);

            var communicationSettingsCFFlowComputer = new TreeViewItem { Header = "Flow Computer Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Computer Communication Settings.htm" };
            communicationSettingsCF.Items.Add(communicationSettingsCFFlowComputer);   

            // Configure Device is the parent of both Configuration Mode and Diagnostic Mode.
            var configureDevice = new TreeViewItem { Header = "Configure Device", Tag = _commonHelpDirectory + @"\Help\Common\Configure Device.htm" };
            treeViewTOC.Items.Add(configureDevice);

            var configurationMode = new TreeViewItem { Header = "Configuration Mode", Tag = _commonHelpDirectory + @"\Help\Common\Configuration Mode.htm" };
            configureDevice.Items.Add(configurationMode);

            // Configuration Mode pages, listed alphabetically by header.
            var aia = new TreeViewItem { Header = "Analog Input Settings", Tag = _commonHelpDirectory + @"\Help\Common\Analog Input Settings.htm" };
            configurationMode.Items.Add(aia);
            var aoa = new TreeViewItem { Header = "Analog Output Settings", Tag = _commonHelpDirectory + @"\Help\Common\Analog Output Settings.htm" };
            configurationMode.Items.Add(aoa);
            var ama = new TreeViewItem { Header = "Auxiliary Meters Settings", Tag = _commonHelpDirectory + @"\Help\Common\Auxiliary Meters Settings.htm" };
            configurationMode.Items.Add(ama);
            var bsw = new TreeViewItem { Header = "BS&W Settings", Tag = _commonHelpDirectory + @"\Help\Common\BS&W Settings.htm" };
            configurationMode.Items.Add(bsw);
            var cntml = new TreeViewItem { Header = "Company Name And Meter Location", Tag = _commonHelpDirectory + @"\Help\Common\Company Name And Meter Location.htm" };
            configurationMode.Items.Add(cntml);
            var dpmc = new TreeViewItem { Header = "Differential Pressure Settings", Tag = _commonHelpDirectory + @"\Help\Common\Differential Pressure Settings.htm" };
            configurationMode.Items.Add(dpmc);
            var frn = new TreeViewItem { Header = "Flow Rate Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Rate Settings.htm" };
            configurationMode.Items.Add(frn);
            var fmis = new TreeViewItem { Header = "Frequency Meter Settings", Tag = _commonHelpDirectory + @"\Help\Common\Frequency Meter Settings.htm" };
            configurationMode.Items.Add(fmis);
            var mmc = new TreeViewItem { Header = "Meter Settings", Tag = _commonHelpDirectory + @"\Help\Common\Meter Settings.htm" };
            configurationMode.Items.Add(mmc);
            var mits = new TreeViewItem { Header = "Multivariable Input Settings", Tag = _commonHelpDirectory + @"\Help\Common\Multivariable Input Settings.htm" };
            configurationMode.Items.Add(mits);
            var pmis = new TreeViewItem { Header = "PID Settings", Tag = _commonHelpDirectory + @"\Help\Common\PID Settings.htm" };
            configurationMode.Items.Add(pmis);
            var plcsmc = new TreeViewItem { Header = "Plunger Lift Control Settings", Tag = _commonHelpDirectory + @"\Help\Common\Plunger Lift Control Settings.htm" };
            configurationMode.Items.Add(plcsmc);
            var pmnd = new TreeViewItem { Header = "Pressure Settings", Tag = _commonHelpDirectory + @"\Help\Common\Pressure Settings.htm" };
            configurationMode.Items.Add(pmnd);
            var propsmc = new TreeViewItem { Header = "Product Settings", Tag = _commonHelpDirectory + @"\Help\Common\Product Settings.htm" };
            configurationMode.Items.Add(propsmc);
            var splmc = new TreeViewItem { Header = "Spare Inputs Settings", Tag = _commonHelpDirectory + @"\Help\Common\Spare Inputs Settings.htm" };
            configurationMode.Items.Add(splmc);
            var simc = new TreeViewItem { Header = "Status Inputs Settings", Tag = _commonHelpDirectory + @"\Help\Common\Status Inputs Settings.htm" };
            configurationMode.Items.Add(simc);
            var soisc = new TreeViewItem { Header = "Switch Output Settings", Tag = _commonHelpDirectory + @"\Help\Common\Switch Output Settings.htm" };
            configurationMode.Items.Add(soisc);
            var tmc = new TreeViewItem { Header = "Temperature Settings", Tag = _commonHelpDirectory + @"\Help\Common\Temperature Settings.htm" };
            configurationMode.Items.Add(tmc);
            var udmc = new TreeViewItem { Header = "Upload Download", Tag = _commonHelpDirectory + @"\Help\Common\Upload Download.htm" };
            configurationMode.Items.Add(udmc);

            // Diagnostic Mode holds Diagnostic Data and three sub-sections: Calibration, Overrides
            // and System.
            var diagnosticMode = new TreeViewItem { Header = "Diagnostic Mode", Tag = _commonHelpDirectory + @"\Help\Common\Diagnostic Mode.htm" };
            configureDevice.Items.Add(diagnosticMode);

            var diagnosticData = new TreeViewItem { Header = "Diagnostic Data", Tag = _commonHelpDirectory + @"\Help\Common\Diagnostic Data.htm" };
            diagnosticMode.Items.Add(diagnosticData);

            // Calibration section with its seven pages.
            var calibration = new TreeViewItem { Header = "Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Calibration.htm" };
            diagnosticMode.Items.Add(calibration);
            var aiamvrc = new TreeViewItem { Header = "Analog Inputs, Multivariable and RTD Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Analog Inputs, Multivariable and RTD Calibration.htm" };
            calibration.Items.Add(aiamvrc);
            var aoc = new TreeViewItem { Header = "Analog Output Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Analog Output Calibration.htm" };
            calibration.Items.Add(aoc);
            var calibrationMode = new TreeViewItem { Header = "Calibration Mode", Tag = _commonHelpDirectory + @"\Help\Common\Calibration Mode.htm" };
            calibration.Items.Add(calibrationMode);
            var dataVerification = new TreeViewItem { Header = "Data Verification", Tag = _commonHelpDirectory + @"\Help\Common\Data Verification.htm" };
            calibration.Items.Add(dataVerification);
            var egtc = new TreeViewItem { Header = "Enclosure Temperature Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Enclosure Temperature Calibration.htm" };
            calibration.Items.Add(egtc);
            var plc = new TreeViewItem { Header = "Plunger Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Plunger Calibration.htm" };
            calibration.Items.Add(plc);            
            var pc = new TreeViewItem { Header = "Product Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Product Calibration.htm" };
            calibration.Items.Add(pc);

            // Overrides section with its nine pages.
            var overrides = new TreeViewItem { Header = "Overrides", Tag = _commonHelpDirectory + @"\Help\Common\Overrides.htm" };
            diagnosticMode.Items.Add(overrides);
            var basw = new TreeViewItem { Header = "BS&W Override", Tag = _commonHelpDirectory + @"\Help\Common\BS&W Override.htm" };
            overrides.Items.Add(basw);
            var dato = new TreeViewItem { Header = "Date and Time Override", Tag = _commonHelpDirectory + @"\Help\Common\Date and Time Override.htm" };
            overrides.Items.Add(dato);
            var dpo = new TreeViewItem { Header = "Differential Pressure Override", Tag = _commonHelpDirectory + @"\Help\Common\Differential Pressure Override.htm" };
            overrides.Items.Add(dpo);
            var pidot = new TreeViewItem { Header = "PID Override", Tag = _commonHelpDirectory + @"\Help\Common\PID Override.htm" };
            overrides.Items.Add(pidot);
            var plungert = new TreeViewItem { Header = "Plunger Override", Tag = _commonHelpDirectory + @"\Help\Common\Plunger Override.htm" };
            overrides.Items.Add(plungert);
            var pressureot = new TreeViewItem { Header = "Pressure Override", Tag = _commonHelpDirectory + @"\Help\Common\Pressure Override.htm" };
            overrides.Items.Add(pressureot);
            var po = new TreeViewItem { Header = "Product Overrides", Tag = _commonHelpDirectory + @"\Help\Common\Product Overrides.htm" };
            overrides.Items.Add(po);
            var so = new TreeViewItem { Header = "Switch Outputs Override", Tag = _commonHelpDirectory + @"\Help\Common\Switch Outputs Override.htm" };
            overrides.Items.Add(so);
            var so2 = new TreeViewItem { Header = "Temperature Override", Tag = _commonHelpDirectory + @"\Help\Common\Temperature Override.htm" };
            overrides.Items.Add(so2);

            // System section with security codes and resets.
            var system = new TreeViewItem { Header = "System", Tag = _commonHelpDirectory + @"\Help\Common\System.htm" };
            diagnosticMode.Items.Add(system);
            var securityCodes = new TreeViewItem { Header = "Security Codes", Tag = _commonHelpDirectory + @"\Help\Common\Security Codes.htm" };
            system.Items.Add(securityCodes);
            var systemResets = new TreeViewItem { Header = "System Resets", Tag = _commonHelpDirectory + @"\Help\Common\System Resets.htm" };
            system.Items.Add(systemResets);

            // Additional Options group, the third top-level section after the Configure Device
            // tree.
            var additionalOption = new TreeViewItem { Header = "Additional Options", Tag = _commonHelpDirectory + @"\Help\Common\Additional Options.htm" };
            treeViewTOC.Items.Add(additionalOption);
            var bs = new TreeViewItem { Header = "Bolean Statements", Tag = _commonHelpDirectory + @"\Help\Common\Bolean Statements.htm" };
            additionalOption.Items.Add(bs);
            var cds = new TreeViewItem { Header = "Custom Data Storage", Tag = _commonHelpDirectory + @"\Help\Common\Custom Data Storage.htm" };
            additionalOption.Items.Add(cds);
            var da = new TreeViewItem { Header = "Display Assignment", Tag = _commonHelpDirectory + @"\Help\Common\Display Assignment.htm" };
            additionalOption.Items.Add(da);
            // This has the same Tag as the node under Communication Settings. findPage searches
            // depth-first and stops at the first match, so opening this page by name always
            // selects the earlier node under Communication Settings.
            var fdap = new TreeViewItem { Header = "Flow Computer Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Computer Communication Settings.htm" };
            additionalOption.Items.Add(fdap);            
            var hrts = new TreeViewItem { Header = "Historical Reports Time Settings", Tag = _commonHelpDirectory + @"\Help\Common\Historical Reports Time Settings.htm" };
            additionalOption.Items.Add(hrts);
            var ms = new TreeViewItem { Header = "Modbus Shift", Tag = _commonHelpDirectory + @"\Help\Common\Modbus Shift.htm" };
            additionalOption.Items.Add(ms);
            var pvt = new TreeViewItem { Header = "Program Variable Tags", Tag = _commonHelpDirectory + @"\Help\Common\Program Variable Tags.htm" };
            additionalOption.Items.Add(pvt);
            var pv = new TreeViewItem { Header = "Program Variables", Tag = _commonHelpDirectory + @"\Help\Common\Program Variables.htm" };
            additionalOption.Items.Add(pv);

            // Historical Reports group with its four pages.
            var historicalReports = new TreeViewItem { Header = "Historical Reports", Tag = _commonHelpDirectory + @"\Help\Common\Historical Reports.htm" };
            treeViewTOC.Items.Add(historicalReports);
            var adp = new TreeViewItem { Header = "Automatic Data Polling", Tag = _commonHelpDirectory + @"\Help\Common\Automatic Data Polling.htm" };
            historicalReports.Items.Add(adp);
            var chd = new TreeViewItem { Header = "Capturing Historical Data", Tag = _commonHelpDirectory + @"\Help\Common\Capturing Historical Data.htm" };
            historicalReports.Items.Add(chd);
            var pgasr = new TreeViewItem { Header = "PRIRONOR Reports", Tag = _commonHelpDirectory + @"\Help\Common\PRIRONOR Reports.htm" };
            historicalReports.Items.Add(pgasr);
            var vsr = new TreeViewItem { Header = "View Stored Reports", Tag = _commonHelpDirectory + @"\Help\Common\View Stored Reports.htm" };
            historicalReports.Items.Add(vsr);

            // Tools group.
            var tools = new TreeViewItem { Header = "Tools", Tag = _commonHelpDirectory + @"\Help\Common\Tools.htm" };
            treeViewTOC.Items.Add(tools);
            var dif = new TreeViewItem { Header = "Download Image File", Tag = _commonHelpDirectory + @"\Help\Common\Download Image File.htm" };
            tools.Items.Add(dif);
            var md = new TreeViewItem { Header = "Modbus Driver", Tag = _commonHelpDirectory + @"\Help\Common\Modbus Driver.htm" };
            tools.Items.Add(md);
            var ds = new TreeViewItem { Header = "Display Contrast", Tag = _commonHelpDirectory + @"\Help\Common\Display Contrast.htm" };
            tools.Items.Add(ds);

            // Skins group.
            var skins = new TreeViewItem { Header = "Skins", Tag = _commonHelpDirectory + @"\Help\Common\Skins.htm" };
            treeViewTOC.Items.Add(skins);
            var ws = new TreeViewItem { Header = "Manipulating with skins", Tag = _commonHelpDirectory + @"\Help\Common\Manipulating with skins.htm" };
            skins.Items.Add(ws);
            var scs = new TreeViewItem { Header = "Set The Color Of The Skin", Tag = _commonHelpDirectory + @"\Help\Common\Set The Color Of The Skin.htm" };
            skins.Items.Add(scs);

            // The last top-level node receives the pages found in the custom folder. The return
            // value of loadCustomTOC is not used.
            var cps = new TreeViewItem { Header = "Custom Help Pages", Tag = _commonHelpDirectory + @"\Help\Common\Custom Help Pages.htm" };
            treeViewTOC.Items.Add(cps);
            loadCustomTOC(cps);
        }

        /// <summary>
        /// Builds the ECHART tree in the same way as generateEplusTOC, with the same sections and
        /// Tags except for the shorter Configuration Mode list.
        /// </summary>
        private void generateEChartTOC()
        {
            // Clearing makes repeated builds replace the tree rather than append to it.
            treeViewTOC.Items.Clear();

            var welcome = new TreeViewItem { Header = "Welcome", Tag = _commonHelpDirectory + @"\Help\Common\Welcome.htm" };
            treeViewTOC.Items.Add(welcome);

            var configurationFile = new TreeViewItem { Header = "Configuration File", Tag = _commonHelpDirectory + @"\Help\Common\Configuration File.htm" };
            treeViewTOC.Items.Add(configurationFile);

            var communicationSettingsCF = new TreeViewItem { Header = "Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Communication Settings.htm" };
            treeViewTOC.Items.Add(communicationSettingsCF);

            var communicationSettingsCFApplication = new TreeViewItem { Header = "Application Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Application Communication Settings.htm" };
            communicationSettingsCF.Items.Add(communicationSettingsCFApplication);

            var communicationSettingsCFFlowComputer = new TreeViewItem { Header = "Flow Computer Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Computer Communication Settings.htm" };
            communicationSettingsCF.Items.Add(communicationSettingsCFFlowComputer); 

            var configureDevice = new TreeViewItem { Header = "Configure Device", Tag = _commonHelpDirectory + @"\Help\Common\Configure Device.htm" };
            treeViewTOC.Items.Add(configureDevice);

            var configurationMode = new TreeViewItem { Header = "Configuration Mode", Tag = _commonHelpDirectory + @"\Help\Common\Configuration Mode.htm" };
            configureDevice.Items.Add(configurationMode);

            // The ECHART Configuration Mode list starts at Analog Output and has no Analog Input,
            // Auxiliary Meters, BS&W, Plunger Lift Control or Spare Inputs nodes.
            var aoa = new TreeViewItem { Header = "Analog Output Settings", Tag = _commonHelpDirectory + @"\Help\Common\Analog Output Settings.htm" };
            configurationMode.Items.Add(aoa);
            var cntml = new TreeViewItem { Header = "Company Name And Meter Location", Tag = _commonHelpDirectory + @"\Help\Common\Company Name And Meter Location.htm" };
            configurationMode.Items.Add(cntml);
            var dpmc = new TreeViewItem { Header = "Differential Pressure Settings", Tag = _commonHelpDirectory + @"\Help\Common\Differential Pressure Settings.htm" };
            configurationMode.Items.Add(dpmc);
            var frn = new TreeViewItem { Header = "Flow Rate Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Rate Settings.htm" };
            configurationMode.Items.Add(frn);
            var fmis = new TreeViewItem { Header = "Frequency Meter Settings", Tag = _commonHelpDirectory + @"\Help\Common\Frequency Meter Settings.htm" };
            configurationMode.Items.Add(fmis);
            var mmc = new TreeViewItem { Header = "Meter Settings", Tag = _commonHelpDirectory + @"\Help\Common\Meter Settings.htm" };
            configurationMode.Items.Add(mmc);
            var mits = new TreeViewItem { Header = "Multivariable Input Settings", Tag = _commonHelpDirectory + @"\Help\Common\Multivariable Input Settings.htm" };
            configurationMode.Items.Add(mits);
            var pmis = new TreeViewItem { Header = "PID Settings", Tag = _commonHelpDirectory + @"\Help\Common\PID Settings.htm" };
            configurationMode.Items.Add(pmis);
            var pmnd = new TreeViewItem { Header = "Pressure Settings", Tag = _commonHelpDirectory + @"\Help\Common\Pressure Settings.htm" };
            configurationMode.Items.Add(pmnd);
            var propsmc = new TreeViewItem { Header = "Product Settings", Tag = _commonHelpDirectory + @"\Help\Common\Product Settings.htm" };
            configurationMode.Items.Add(propsmc);
            var simc = new TreeViewItem { Header = "Status Inputs Settings", Tag = _commonHelpDirectory + @"\Help\Common\Status Inputs Settings.htm" };
            configurationMode.Items.Add(simc);
            var soisc = new TreeViewItem { Header = "Switch Output Settings", Tag = _commonHelpDirectory + @"\Help\Common\Switch Output Settings.htm" };
            configurationMode.Items.Add(soisc);
            var tmc = new TreeViewItem { Header = "Temperature Settings", Tag = _commonHelpDirectory + @"\Help\Common\Temperature Settings.htm" };
            configurationMode.Items.Add(tmc);
            var udsmc = new TreeViewItem { Header = "Upload Download", Tag = _commonHelpDirectory + @"\Help\Common\Upload Download.htm" };
            configurationMode.Items.Add(udsmc);

            // From here down to the custom pages node the tree matches the E+ layout node for
            // node.
            var diagnosticMode = new TreeViewItem { Header = "Diagnostic Mode", Tag = _commonHelpDirectory + @"\Help\Common\Diagnostic Mode.htm" };
            configureDevice.Items.Add(diagnosticMode);

            var diagnosticData = new TreeViewItem { Header = "Diagnostic Data", Tag = _commonHelpDirectory + @"\Help\Common\Diagnostic Data.htm" };
            diagnosticMode.Items.Add(diagnosticData);

            var calibration = new TreeViewItem { Header = "Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Calibration.htm" };
            diagnosticMode.Items.Add(calibration);
            var aiarc = new TreeViewItem { Header = "Analog Inputs, Multivariable and RTD Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Analog Inputs, Multivariable and RTD Calibration.htm" };
            calibration.Items.Add(aiarc);
            var aoc = new TreeViewItem { Header = "Analog Output Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Analog Output Calibration.htm" };
            calibration.Items.Add(aoc);
            var calibrationMode = new TreeViewItem { Header = "Calibration Mode", Tag = _commonHelpDirectory + @"\Help\Common\Calibration Mode.htm" };
            calibration.Items.Add(calibrationMode);
            var dataVerification = new TreeViewItem { Header = "Data Verification", Tag = _commonHelpDirectory + @"\Help\Common\Data Verification.htm" };
            calibration.Items.Add(dataVerification);
            var egtc = new TreeViewItem { Header = "Enclosure Temperature Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Enclosure Temperature Calibration.htm" };
            calibration.Items.Add(egtc);
            var plc = new TreeViewItem { Header = "Plunger Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Plunger Calibration.htm" };
            calibration.Items.Add(plc);            
            var pc = new TreeViewItem { Header = "Product Calibration", Tag = _commonHelpDirectory + @"\Help\Common\Product Calibration.htm" };
            calibration.Items.Add(pc);

            var overrides = new TreeViewItem { Header = "Overrides", Tag = _commonHelpDirectory + @"\Help\Common\Overrides.htm" };
            diagnosticMode.Items.Add(overrides);
            var basw = new TreeViewItem { Header = "BS&W Override", Tag = _commonHelpDirectory + @"\Help\Common\BS&W Override.htm" };
            overrides.Items.Add(basw);
            var dato = new TreeViewItem { Header = "Date and Time Override", Tag = _commonHelpDirectory + @"\Help\Common\Date and Time Override.htm" };
            overrides.Items.Add(dato);
            var dpo = new TreeViewItem { Header = "Differential Pressure Override", Tag = _commonHelpDirectory + @"\Help\Common\Differential Pressure Override.htm" };
            overrides.Items.Add(dpo);
            var pidot = new TreeViewItem { Header = "PID Override", Tag = _commonHelpDirectory + @"\Help\Common\PID Override.htm" };
            overrides.Items.Add(pidot);
            var plungert = new TreeViewItem { Header = "Plunger Override", Tag = _commonHelpDirectory + @"\Help\Common\Plunger Override.htm" };
            overrides.Items.Add(plungert);
            var pressureot = new TreeViewItem { Header = "Pressure Override", Tag = _commonHelpDirectory + @"\Help\Common\Pressure Override.htm" };
            overrides.Items.Add(pressureot);
            var po = new TreeViewItem { Header = "Product Overrides", Tag = _commonHelpDirectory + @"\Help\Common\Product Overrides.htm" };
            overrides.Items.Add(po);
            var so = new TreeViewItem { Header = "Switch Outputs Override", Tag = _commonHelpDirectory + @"\Help\Common\Switch Outputs Override.htm" };
            overrides.Items.Add(so);
            var so2 = new TreeViewItem { Header = "Temperature Override", Tag = _commonHelpDirectory + @"\Help\Common\Temperature Override.htm" };
            overrides.Items.Add(so2);

            var system = new TreeViewItem { Header = "System", Tag = _commonHelpDirectory + @"\Help\Common\System.htm" };
            diagnosticMode.Items.Add(system);
            var securityCodes = new TreeViewItem { Header = "Security Codes", Tag = _commonHelpDirectory + @"\Help\Common\Security Codes.htm" };
            system.Items.Add(securityCodes);
            var systemResets = new TreeViewItem { Header = "System Resets", Tag = _commonHelpDirectory + @"\Help\Common\System Resets.htm" };
            system.Items.Add(systemResets);

            var additionalOption = new TreeViewItem { Header = "Additional Options", Tag = _commonHelpDirectory + @"\Help\Common\Additional Options.htm" };
            treeViewTOC.Items.Add(additionalOption);
            var bs = new TreeViewItem { Header = "Bolean Statements", Tag = _commonHelpDirectory + @"\Help\Common\Bolean Statements.htm" };
            additionalOption.Items.Add(bs);
            var cds = new TreeViewItem { Header = "Custom Data Storage", Tag = _commonHelpDirectory + @"\Help\Common\Custom Data Storage.htm" };
            additionalOption.Items.Add(cds);
            var da = new TreeViewItem { Header = "Display Assignment", Tag = _commonHelpDirectory + @"\Help\Common\Display Assignment.htm" };
            additionalOption.Items.Add(da);
            // Shares its Tag with the node under Communication Settings, so findPage always
            // resolves that page to the earlier node.
            var fdap = new TreeViewItem { Header = "Flow Computer Communication Settings", Tag = _commonHelpDirectory + @"\Help\Common\Flow Computer Communication Settings.htm" };
            additionalOption.Items.Add(fdap);      
            var hrts = new TreeViewItem { Header = "Historical Reports Time Settings", Tag = _commonHelpDirectory + @"\Help\Common\Historical Reports Time Settings.htm" };
            additionalOption.Items.Add(hrts);
            var ms = new TreeViewItem { Header = "Modbus Shift", Tag = _commonHelpDirectory + @"\Help\Common\Modbus Shift.htm" };
            additionalOption.Items.Add(ms);
            var pvt = new TreeViewItem { Header = "Program Variable Tags", Tag = _commonHelpDirectory + @"\Help\Common\Program Variable Tags.htm" };
            additionalOption.Items.Add(pvt);
            var pv = new TreeViewItem { Header = "Program Variables", Tag = _commonHelpDirectory + @"\Help\Common\Program Variables.htm" };
            additionalOption.Items.Add(pv);

            var historicalReports = new TreeViewItem { Header = "Historical Reports", Tag = _commonHelpDirectory + @"\Help\Common\Historical Reports.htm" };
            treeViewTOC.Items.Add(historicalReports);
            var adp = new TreeViewItem { Header = "Automatic Data Polling", Tag = _commonHelpDirectory + @"\Help\Common\Automatic Data Polling.htm" };
            historicalReports.Items.Add(adp);
            var chd = new TreeViewItem { Header = "Capturing Historical Data", Tag = _commonHelpDirectory + @"\Help\Common\Capturing Historical Data.htm" };
            historicalReports.Items.Add(chd);
            var pgasr = new TreeViewItem { Header = "PRIRONOR Reports", Tag = _commonHelpDirectory + @"\Help\Common\PRIRONOR Reports.htm" };
            historicalReports.Items.Add(pgasr);
            var vsr = new TreeViewItem { Header = "View Stored Reports", Tag = _commonHelpDirectory + @"\Help\Common\View Stored Reports.htm" };
            historicalReports.Items.Add(vsr);

            var tools = new TreeViewItem { Header = "Tools", Tag = _commonHelpDirectory + @"\Help\Common\Tools.htm" };
            treeViewTOC.Items.Add(tools);
            var dif = new TreeViewItem { Header = "Download Image File", Tag = _commonHelpDirectory + @"\Help\Common\Download Image File.htm" };
            tools.Items.Add(dif);
            var md = new TreeViewItem { Header = "Modbus Driver", Tag = _commonHelpDirectory + @"\Help\Common\Modbus Driver.htm" };
            tools.Items.Add(md);
            var ds = new TreeViewItem { Header = "Display Contrast", Tag = _commonHelpDirectory + @"\Help\Common\Display Contrast.htm" };
            tools.Items.Add(ds);

            var skins = new TreeViewItem { Header = "Skins", Tag = _commonHelpDirectory + @"\Help\Common\Skins.htm" };
            treeViewTOC.Items.Add(skins);
            var ws = new TreeViewItem { Header = "Manipulating with skins", Tag = _commonHelpDirectory + @"\Help\Common\Manipulating with skins.htm" };
            skins.Items.Add(ws);
            var scs = new TreeViewItem { Header = "Set The Color Of The Skin", Tag = _commonHelpDirectory + @"\Help\Common\Set The Color Of The Skin.htm" };
            skins.Items.Add(scs);

            // Custom pages are attached last, exactly as in the E+ tree.
            var cps = new TreeViewItem { Header = "Custom Help Pages", Tag = _commonHelpDirectory + @"\Help\Common\Custom Help Pages.htm" };
            treeViewTOC.Items.Add(cps);
            loadCustomTOC(cps);
        }

        /// <summary>
        /// Mirrors the custom pages folder under the given node, one level here and deeper levels
        /// through browseHelp. If the folder does not exist, the node is returned unchanged. On an
        /// exception it shows a message and returns a new empty item, while nodes already added
        /// stay in the tree. Subfolder failures are caught inside browseHelp, so only failures
        /// while reading this top folder reach this catch.
        /// </summary>
        private TreeViewItem loadCustomTOC(TreeViewItem customNotes)
        {
            FileInfo[] files = null;
            DirectoryInfo[] subDirs = null;
            TreeViewItem parentDirNode = customNotes;
            try
            {
                // The config value is read directly each time, not the _customHelpPagesDirectory
                // snapshot.
                if (Directory.Exists(_appConfig.appParameters.helpParameters.customHelpPagesPath))
                {
                    DirectoryInfo rootDirectoryInfo = new DirectoryInfo(_appConfig.appParameters.helpParameters.customHelpPagesPath);

                    // First, process all the files directly under this folder
                    files = rootDirectoryInfo.GetFiles("*.*");
                    // Folders are read up front, before any file is processed.
                    subDirs = rootDirectoryInfo.GetDirectories();
                    if (files != null)
                    {
                        foreach (FileInfo fi in files)
                        {
                            // The extension comparison is exact and case-sensitive, so only
                            // lower-case .htm and .html files are listed.
                            if ((fi.Extension == ".htm") || (fi.Extension == ".html"))
                            {
                                // A page that has a folder with the same name, for example
                                // "Pumps.htm" beside folder "Pumps", is skipped here. The folder's
                                // node below takes that page as its Tag, so the page appears once,
                                // as the folder's node.
                                if (!Directory.Exists(fi.FullName.Replace(fi.Extension, "")))
                                {
                                    var item = new TreeViewItem();
                                    // The header is the file name without its extension, so
                                    // "Setup.htm" shows as "Setup".
                                    item.Header = fi.Name.Replace(fi.Extension, "");
                                    item.Tag = fi.FullName;
                                    parentDirNode.Items.Add(item);
                                }
                            }
                        }

                        // Now find all the subdirectories under this directory.
                        foreach (DirectoryInfo dirInfo in subDirs)
                        {
                            // A folder's Tag is its sibling page, with .htm preferred over .html.
                            // With neither, the Tag stays empty and selecting the node navigates
                            // nowhere.
                            string path = string.Empty;
                            if (File.Exists(dirInfo.FullName + ".htm"))
                            {
                                path = (dirInfo.FullName + ".htm");
                            }
                            else if (File.Exists(dirInfo.FullName + ".html"))
                            {
                                path = (dirInfo.FullName + ".html");
                            }

                            // Resursive call for each subdirectory.
                            TreeViewItem item = new TreeViewItem();
                            item.Header = dirInfo.Name;
                            item.Tag = path;
                            parentDirNode.Items.Add(item);
                            // Recursion depth follows folder depth, and the folder node is added
                            // before it is filled.
                            browseHelp(dirInfo, item);

                        }
                    }
                }

            }
            catch (System.Exception)
            {
                // No logging here, unlike the save paths; the user only sees a generic message.
                MessageBox.Show("Help Error", "ERROR", MessageBoxButton.OK, MessageBoxImage.Stop);

                return new TreeViewItem();
            }
            // On success the same node that was passed in is returned, now filled.
            return parentDirNode;
        }

        /// <summary>
        /// Lists one folder into item using the same file and folder rules as loadCustomTOC,
        /// recursing for each subfolder. Its own catch means a failure in one folder shows "Help
        /// Error" and stops only that folder's listing; the caller's loop goes on with the next
        /// sibling.
        /// </summary>
        private void browseHelp(DirectoryInfo root, TreeViewItem item)
        {
            FileInfo[] files = null;
            DirectoryInfo[] subDirs = null;

            try
            {
                // First, process all the files directly under this folder
                files = root.GetFiles("*.*");
                subDirs = root.GetDirectories();

                if (files != null)
                {
                    foreach (FileInfo fi in files)
                    {
                        // Same case-sensitive .htm/.html filter as at the top level.
                        if ((fi.Extension == ".htm") || (fi.Extension == ".html"))
                        {
                            // Skipped when a same-named folder exists, because that folder's node
                            // carries this page.
                            if (!Directory.Exists(fi.FullName.Replace(fi.Extension, "")))
                            {
                                var item2 = new TreeViewItem();
                                item2.Header = fi.Name.Replace(fi.Extension, "");
                                item2.Tag = fi.FullName;
                                item.Items.Add(item2);
                            }
                        }
                    }

                    // Now find all the subdirectories under this directory.
                    foreach (DirectoryInfo dirInfo in subDirs)
                    {
                        // Empty unless a sibling .htm or .html page exists for this folder.
                        string path = string.Empty;
                        if (File.Exists(dirInfo.FullName + ".htm"))
                        {
                            path = (dirInfo.FullName + ".htm");
                        }
                        else if (File.Exists(dirInfo.FullName + ".html"))
                        {
                            path = (dirInfo.FullName + ".html");
                        }

                        // Resursive call for each subdirectory.
                        var item3 = new TreeViewItem();
                        item3.Header = dirInfo.Name;
                        item3.Tag = path;
                        item.Items.Add(item3);
                        // Each subfolder handles its own exceptions at its own level.
                        browseHelp(dirInfo, item3);

                    }
                }

            }
            catch (System.Exception )
            {
                MessageBox.Show("Help Error", "ERROR", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Moves back only when the browser reports history in that direction.
        /// </summary>
        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            if (webBrowserHelp.CanGoBack)
            {
                webBrowserHelp.GoBack();
            }
        }

        /// <summary>
        /// Moves forward only when the browser reports history in that direction.
        /// </summary>
        private void buttonForward_Click(object sender, RoutedEventArgs e)
        {
            if (webBrowserHelp.CanGoForward)
            {
                webBrowserHelp.GoForward();
            }
        }

        /// <summary>
        /// Shows the welcome page embedded in the assembly rather than a file on disk. It is used
        /// whenever a requested or selected page cannot be found. The resource name must match the
        /// embedded file's manifest name exactly; if it does not, GetManifestResourceStream returns
        /// null and the StreamReader constructor throws ArgumentNullException.
        /// </summary>
        private void NavigateToWelcome()
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLHelpWelcomePage.htm");
            var reader = new StreamReader(stream);
            string body = reader.ReadToEnd();

            // The page is loaded from a string, not from a file path, so it has no file location
            // of its own.
            webBrowserHelp.NavigateToString(body);
        }

        /// <summary>
        /// Navigates the browser to the selected node's Tag. Nodes with an empty Tag, which are
        /// custom folders without a page, are ignored. A Tag naming a file that no longer exists
        /// shows the welcome page instead. The cast works because both tree builders add only
        /// TreeViewItem objects.
        /// </summary>
        private void treeViewTOC_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if ((treeViewTOC.SelectedItem != null) && (((TreeViewItem)treeViewTOC.SelectedItem).Tag.ToString() != string.Empty))
            {
                try
                {
                    string filePath = ((TreeViewItem)treeViewTOC.SelectedItem).Tag.ToString();
                    // The file is checked at selection time, so pages deleted after the tree was
                    // built fall back to the welcome page.
                    if (File.Exists(filePath))
                    {
                        webBrowserHelp.Navigate(filePath);
                    }
                    else
                    {
                        NavigateToWelcome();
                    }
                }
                catch (System.Exception)
                {
                    // Any navigation exception becomes a generic message box, and the browser
                    // keeps its current page.
                    MessageBox.Show("Help page Error", "ERROR", MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
        }

        /// <summary>
        /// Searches the tree depth-first, taking top-level nodes in order, for a Tag equal to
        /// helpPage. The first match is focused and selected; selecting raises the TreeView's
        /// SelectedItemChanged event when the selection changes. Ancestors are expanded on the way
        /// back out. For example, finding "PID Override.htm" expands Overrides inside the recursive
        /// browseHelp, then Diagnostic Mode, and finally Configure Device here.
        /// </summary>
        private bool findPage(string helpPage)
        {
            foreach (TreeViewItem treeViewItem in treeViewTOC.Items)
            {
                if (treeViewItem.Tag.ToString() == helpPage)
                {
                    treeViewItem.Focus();
                    treeViewItem.IsSelected = true;
                    // A found node that has children is expanded too, so its sub-pages become
                    // visible.
                    if (treeViewItem.Items.Count > 0)
                    {
                        treeViewItem.IsExpanded = true;
                    }
                    return true;
                }
                // Only nodes with children are searched into; leaf nodes end the branch.
                if (treeViewItem.Items.Count > 0)
                {
                    if (browseHelp(treeViewItem, helpPage))
                    {
                        // Expands this top-level node because the match lies somewhere beneath it.
                        treeViewItem.IsExpanded = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recursive half of findPage, working on one node's children. It returns true as soon as a
        /// descendant matches, so each caller can expand its own node. It shares its name with the
        /// DirectoryInfo overload but only walks existing tree items.
        /// </summary>
        private bool browseHelp(TreeViewItem treeViewItem, string helpPage)
        {
            foreach (TreeViewItem subtreeViewItem in treeViewItem.Items)
            {
                if (subtreeViewItem.Tag.ToString() == helpPage)
                {
                    subtreeViewItem.Focus();
                    subtreeViewItem.IsSelected = true;
                    if (subtreeViewItem.Items.Count > 0)
                    {
                        subtreeViewItem.IsExpanded = true;
                    }
                    return true;
                }
                if (subtreeViewItem.Items.Count > 0)
                {
                    if (browseHelp(subtreeViewItem, helpPage))
                    {
                        // Expanding here, after the recursive call returns true, opens every node
                        // on the path to the match.
                        subtreeViewItem.IsExpanded = true;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Toggles based on whether the editor is currently visible.
        /// </summary>
        private void buttonCustomNotes_Click(object sender, RoutedEventArgs e)
        {
            if (richTextBoxCustomNotes.IsVisible)
            {
                setCustomNotesVisibility(false);
            }
            else
            {
                setCustomNotesVisibility(true);
            }
        }

        /// <summary>
        /// Hiding sets the editor to Hidden and sets both the notes column and the splitter column
        /// to width 0, which takes them out of the layout. Showing restores widths 220 and 3.
        /// Either way, the choice is written into isCustomNotesVisible and the button caption
        /// changes to offer the opposite action.
        /// </summary>
        private void setCustomNotesVisibility(bool visibility)
        {
            if (visibility == true)
            {
                richTextBoxCustomNotes.Visibility = Visibility.Visible;
                columnCustomNotes.Width = new GridLength(220);
                columnSplitter.Width = new GridLength(3);
                buttonCustomNotes.Content = "Hide Custom Notes";
                _appConfig.appParameters.helpParameters.isCustomNotesVisible = true;
            }
            else
            {
                richTextBoxCustomNotes.Visibility = Visibility.Hidden;
                columnCustomNotes.Width = new GridLength(0);
                columnSplitter.Width = new GridLength(0);
                buttonCustomNotes.Content = "Show Custom Notes";
                _appConfig.appParameters.helpParameters.isCustomNotesVisible = false;
            }
        }

        /// <summary>
        /// Handles a completed browser navigation. For a page with a Uri, the editor text is first
        /// stored under the outgoing page's key, but only if a page was shown before (_path not
        /// empty). The editor is then cleared, _path is set to the new local path, and that page's
        /// note is loaded. Clearing first makes a page without a stored note show an empty editor.
        /// A navigation that reports no Uri leaves the editor and _path untouched.
        /// </summary>
        private void webBrowserHelp_Navigated(object sender, NavigationEventArgs e)
        {
            if (e.Uri != null)
            {
                if (_path != string.Empty)
                {
                    // Must run while _path still names the outgoing page, otherwise the text would
                    // be filed under the new page.
                    setCustomNoteToList();
                    richTextBoxCustomNotes.Document = new FlowDocument();
                    // LocalPath turns a file URI back into a path such as
                    // "C:\App\Help\Common\Welcome.htm", the form the key builders expect.
                    _path = e.Uri.LocalPath;
                    getCustomNoteFromList();
                }
                else
                {
                    // First page with a Uri: there is no earlier page whose note would need
                    // storing.
                    richTextBoxCustomNotes.Document = new FlowDocument();
                    _path = e.Uri.LocalPath;
                    getCustomNoteFromList();
                }
            }
        }

        /// <summary>
        /// Builds the current page's key and shows its note. The key is _path with the common
        /// folder text removed, prefixed by ###_COMMON_###. For example,
        /// "C:\App\Help\Common\Welcome.htm" with common folder "C:\App" gives
        /// "###_COMMON_###\Help\Common\Welcome.htm". Paths under the custom folder get
        /// ###_CUSTOM_### instead. The common test runs first, so a custom folder inside the
        /// working directory gets the COMMON prefix.
        /// </summary>
        private void getCustomNoteFromList()
        {
            var helpPagePath = string.Empty;

            if (_path.Contains(_commonHelpDirectory))
            {
                helpPagePath = "###_COMMON_###" + _path.Replace(_commonHelpDirectory, "");
            }
            else if (_path.Contains(_customHelpPagesDirectory))
            {
                helpPagePath = "###_CUSTOM_###" + _path.Replace(_customHelpPagesDirectory, "");
            }
            // Every matching entry replaces the editor document, so with duplicate keys the last
            // entry wins. With no match, the editor is left as it was.
            foreach (var customNote in _customNotesList)
            {
                if (customNote.HelpPagePath == (helpPagePath))
                {
                    var paragraph = new FlowDocument();
                    // An empty note gives an empty document rather than a blank paragraph.
                    if (customNote.CustomNote != "")
                    {
                        paragraph.Blocks.Add(new Paragraph(new Run(customNote.CustomNote)));
                    }
                    richTextBoxCustomNotes.Document = paragraph;
                }
            }
        }

        /// <summary>
        /// Stores the editor text under the current page's key, using the same key rule as
        /// getCustomNoteFromList. Every entry with that key is overwritten. A new entry is appended
        /// when none exists, even when the text is empty, so each visited page ends up with an
        /// entry.
        /// </summary>
        private void setCustomNoteToList()
        {
            bool replace = false;
            var helpPagePath = string.Empty;

            if (_path.Contains(_commonHelpDirectory))
            {
                helpPagePath = "###_COMMON_###" + _path.Replace(_commonHelpDirectory, "");
            }
            else if (_path.Contains(_customHelpPagesDirectory))
            {
                helpPagePath = "###_CUSTOM_###" + _path.Replace(_customHelpPagesDirectory, "");
            }
            foreach (var customNote in _customNotesList)
            {
                if (customNote.HelpPagePath == helpPagePath)
                {
                    customNote.CustomNote = StringFromRichTextBox(richTextBoxCustomNotes);
                    replace = true;
                }
            }
            // Appending only when no entry was found keeps this method from adding a second entry
            // for the same key.
            if (!replace)
            {
                _customNotesList.Add(new CustomHelpNoteElement { HelpPagePath = helpPagePath, CustomNote = StringFromRichTextBox(richTextBoxCustomNotes) });
            }
        }

        /// <summary>
        /// Returns the editor's plain text with trailing line breaks removed; formatting is
        /// dropped. TextRange.Text typically ends a paragraph with "\r\n", so "abc" in one
        /// paragraph reads as "abc\r\n" and is returned as "abc". Blank lines at the end are
        /// removed as well, since TrimEnd strips every trailing CR and LF.
        /// </summary>
        private string StringFromRichTextBox(RichTextBox rtb)
        {
            TextRange textRange = new TextRange(
                rtb.Document.ContentStart,
                rtb.Document.ContentEnd);

            //Create a string
            string val = textRange.Text;
            return val.TrimEnd(new char[] { '\r', '\n' }).TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// On closing, stores the text for the page on screen and writes the whole list to the
        /// configured notes file, creating its folder if needed. A failed save is reported, but
        /// closing goes ahead because e.Cancel is never set.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //when closing the help window - save custom notes
            setCustomNoteToList();
            saveCustomNotes(_appConfig.appParameters.helpParameters.customNotesPath, true);
        }

        /// <summary>
        /// The clipboard and undo-history commands below act on the notes editor only, not on the
        /// help page.
        /// </summary>
        private void myButtonCut_Click(object sender, RoutedEventArgs e)
        {
            richTextBoxCustomNotes.Cut();
        }

        private void myButtonCopy_Click(object sender, RoutedEventArgs e)
        {
            richTextBoxCustomNotes.Copy();
        }

        private void myButtonPaste_Click(object sender, RoutedEventArgs e)
        {
            richTextBoxCustomNotes.Paste();
        }

        private void myButtonUndo_Click(object sender, RoutedEventArgs e)
        {
            richTextBoxCustomNotes.Undo();
        }

        private void myButtonRedo_Click(object sender, RoutedEventArgs e)
        {
            richTextBoxCustomNotes.Redo();
        }

        /// <summary>
        /// Stores the current text, then saves to the configured file. The success message appears
        /// only when saveCustomNotes returns true; failures already show their own message.
        /// </summary>
        private void myButtonSave_Click(object sender, RoutedEventArgs e)
        {
            setCustomNoteToList();
            if (saveCustomNotes(_appConfig.appParameters.helpParameters.customNotesPath, true))
            {
                MessageBox.Show("Custom Notes is saved succesfully", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Copies a chosen .htm or .html file into the custom pages folder and then rebuilds the
        /// tree so the page appears under Custom Help Pages. The folder is created if it is
        /// missing, and a file with the same name is overwritten. Any exception during the copy or
        /// the rebuild is logged and shown, and the success message is skipped.
        /// </summary>
        private void menuItemImportCustomHelpPages_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
                // Two filter entries, so the dialog offers .htm or .html files, one type at a
                // time.
                of.Filter = "Htm files (*.htm)|*.htm|Html files (*.html)|*.html";
                // The dialog starts in the user's documents folder.
                of.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if (of.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (Directory.Exists(_appConfig.appParameters.helpParameters.customHelpPagesPath))
                    {
                    File.Copy(of.FileName, _appConfig.appParameters.helpParameters.customHelpPagesPath + "\\" + Path.GetFileName(of.FileName), true);
                    // generateTOC clears and rebuilds the whole tree, so expansion and selection
                    // state are lost.
                    generateTOC();
                    }
                    else
                    {
                        // Same steps as the branch above, preceded by creating the missing folder.
                        Directory.CreateDirectory(_appConfig.appParameters.helpParameters.customHelpPagesPath);
                        File.Copy(of.FileName, _appConfig.appParameters.helpParameters.customHelpPagesPath + "\\" + Path.GetFileName(of.FileName), true);
                        generateTOC();
                    }
                    MessageBox.Show("Your custom help page is imported successfully!\r\nYou can find it on the bottom of help menu tree!", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (System.Exception )
            {
                Logger.Logger.Error("Error: Unable to save custom help page!", Name);
                MessageBox.Show("Error: Unable to save custom help page!", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Opens the notes-path dialog modally, with this window as owner, and passes it the same
        /// config by reference. Nothing in this window is reloaded after the dialog closes.
        /// </summary>
        private void menuItemCustomNotesPath_Click(object sender, RoutedEventArgs e)
        {
            new CustomNotesPath(ref _appConfig) { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Loads another .cn file into the list and shows its note for the current page. The list
        /// is replaced without first storing the editor text. Later saves, by button, menu or
        /// closing, still write to the configured customNotesPath, not to the file opened here.
        /// </summary>
        private void menuItemOpenCustomNotes_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
            of.Filter = "Custom Notes files (*.cn)|*.cn";
            if (of.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                loadCustomNotes(of.FileName);
                // loadCustomNotes has already shown the note, so this repeats the same lookup
                // against the same list.
                getCustomNoteFromList();
            }

        }

        /// <summary>
        /// Menu counterpart of myButtonSave_Click, with the same store-then-save steps and the same
        /// success rule.
        /// </summary>
        private void menuItemSaveCustomNotes_Click(object sender, RoutedEventArgs e)
        {
            setCustomNoteToList();
            if (saveCustomNotes(_appConfig.appParameters.helpParameters.customNotesPath, true))
            {
                MessageBox.Show("Custom Notes is saved succesfully", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Writes the list to a chosen file without creating folders. setCustomNoteToList is not
        /// called first, so text typed on the current page since the last navigation is included
        /// only if it was stored earlier.
        /// </summary>
        private void menuItemSaveCustomNotesAs_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "Custom Notes files (*.cn)|*.cn";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                saveCustomNotes(saveFileDialog.FileName, false);
            }
        }

        /// <summary>
        /// The in-window box sets the setting and copies its state onto the menu box. Setting that
        /// box raises its own Checked event when the value changes.
        /// </summary>
        private void checkBoxnotifications_Checked(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.helpParameters.showNotificationsInHelp = true;
            checkBoxNotificationInMenu.IsChecked = true;
        }

        /// <summary>
        /// Clears the setting and the menu box; setting the menu box to false raises its Unchecked
        /// event when the value changes.
        /// </summary>
        private void checkBoxnotifications_Unchecked(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.helpParameters.showNotificationsInHelp = false;
            checkBoxNotificationInMenu.IsChecked = false;
        }

        /// <summary>
        /// The menu box only sets the setting; checking it does not reopen the popup in this
        /// window.
        /// </summary>
        private void checkBoxNotificationInMenu_Checked(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.helpParameters.showNotificationsInHelp = true;
        }

        /// <summary>
        /// Unchecking from the menu clears the setting and closes the popup at once.
        /// </summary>
        private void checkBoxNotificationInMenu_Unchecked(object sender, RoutedEventArgs e)
        {
            _appConfig.appParameters.helpParameters.showNotificationsInHelp = false;
            popupNotification.IsOpen = false;
        }
    }
}

/*
 * Drives a device raw-data page shown in a WPF WebBrowser. setRawData picks an embedded HTML
 * template for the configured flow computer, builds the list of register groups to poll, and shows
 * the template with live values filled in. readRawDataGroups then reads those groups, and
 * refreshRawData rewrites the page body from the stored template. Clicks on "app:" links are
 * intercepted in the Navigating handler, which only records an action and raises stopThread.
 * doEvent later performs the recorded action (calibration dialogs or register toggles), and only
 * while online.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Dynacom.BasicClasses;
using Logger;
using Dynacom.Configure_Device;

namespace Dynacom.SnapshotScreen
{
    /// <summary>
    /// Class to process HTML template and Handle HTML events
    /// </summary>
    public class RawData
    {
        /// <summary>
        /// Raised from the Navigating handler after an "app:" link is recognised and its action
        /// stored in _eventType; the action itself runs only when doEvent is called.
        /// </summary>
        public event stopThreadEvent stopThread;

        /// <summary>
        /// Holds the raw template text at first; after setRawData finishes it holds only the
        /// template's body markup, because refreshRawData writes this string into body.innerHTML.
        /// </summary>
        private string _htmlDocString = string.Empty;
        // List of registers found in HTML document
        private List<ushort> _htmlRegisters = new List<ushort>();
        // List of register groups to be read
        private List<String> _groups = new List<string>();
        // Raw Data event type
        private RawDataEventType _eventType;
        /// <summary>
        /// Browser set by setRawData; refreshRawData and refreshToggleButtons use it, so they rely
        /// on setRawData having run first.
        /// </summary>
        private WebBrowser _webBrowser;
        private AppConfig _appConfig;
        /// <summary>
        /// Finds the register placeholders in the template and replaces them with live values or
        /// with register addresses.
        /// </summary>
        private HTMLParser _htmlParse;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Starts true, so refreshRawData and readRawDataGroups do nothing until setRawData has
        /// loaded a template; it stays true for a model with no template.
        /// </summary>
        private Boolean _noTemplate = true;
        private Boolean _showRegister;
        /// <summary>
        /// Checked between group reads in readRawDataGroups; nothing in this class clears it, so
        /// the caller must reset it before the next read cycle.
        /// </summary>
        private bool _canceled;

        private Dynacom.Calibration.CalibrationMode _calibrationMode;
        /// <summary>
        /// Supplies the HTML alarm table that refreshRawData inserts into the page.
        /// </summary>
        private Alarms _alarms;

        /// <summary>
        /// Class constructor 
        /// </summary>
        /// <param name="app"></param>
        /// <param name="owner"></param>
        public RawData(ref AppConfig app, Window owner)
        {
            //Initialization
            _appConfig = app;
            // The parser, calibration-mode helper and alarms object share this configuration, so
            // they see the same register table and online state.
            _htmlParse = new HTMLParser(ref _appConfig);
            // Default action, so doEvent called before any link click writes the calibration mode.
            _eventType = RawDataEventType.CALIBRATION_MODE;
            _calibrationMode = new Dynacom.Calibration.CalibrationMode(ref _appConfig, owner);
            _alarms = new Alarms(_appConfig);
        }
        /// <summary>
        /// Get/Set property for flag, which indicate that raw data register have to be shown
        /// </summary>
        public Boolean showRegisters
        {
            // While true, refreshRawData shows register addresses instead of values.
            get { return _showRegister; }
            set { _showRegister = value; }
        }
        /// <summary>
        /// Get property for error message
        /// </summary>
        public String errorMessage
        {
            get { return _errorMessage; }
        }

        public Boolean canceled
        {
            // Write-only: the caller sets this to stop readRawDataGroups between groups.
            set { _canceled = value; }
        }

        /// <summary>
        /// Method for building document
        /// </summary>
        /// <param name="web"></param>
        public void setRawData(ref WebBrowser web)
        {
            Logger.Logger.Info("Raw Data Screen initialize", "RawData Screen");

            // The browser is kept so that later refreshes can rewrite its document.
            _webBrowser = web;
            // setRawData runs again on each model change, New/Open and offline snapshot click, so
            // the handler is removed before it is added: the browser keeps one subscription.
            _webBrowser.Navigating -= new System.Windows.Navigation.NavigatingCancelEventHandler(_webBrowser_Navigating);
            _webBrowser.Navigating += new System.Windows.Navigation.NavigatingCancelEventHandler(_webBrowser_Navigating);
            // Stays null for a model with no template; _noTemplate then keeps the read step below
            // from using it.
            Stream templateStream = null;
            // Reset on each call, so a model that does have a template enables refresh and reading
            // again.
            _noTemplate = false;
            try
            {
                // Each supported model maps to its own embedded HTML resource; any other model
                // falls to default and gets no page.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART_PLUS:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataEPlus.htm");
                            break;
                        }
                    case FlowComputer.FLOW_PRO:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataFlowPro.htm");
                            break;
                        }
                    case FlowComputer.ECHART:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataEChart.htm");
                            break;
                        }
                    case FlowComputer.ELITE:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataELite.htm");
                            break;
                        }
                    case FlowComputer.ELITE_EXP:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataELiteExp.htm");
                            break;
                        }
                    case FlowComputer.EPLUS_TS:
                        {
                            templateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLRawDataEPlusTS.htm");
                            break;
                        }

                    default:
                        {
                            // With no template, no group list is built and later refresh and read
                            // calls become no-ops.
                            _noTemplate = true;
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Logger.Error("Problem with loading RAW DATA template " + e.Message, "RawData Screen");
            }

            if (!_noTemplate)
            {
                //Open a stream for a document
                StreamReader reader = new StreamReader(templateStream);
                _htmlDocString = reader.ReadToEnd();

                // Both lists are cleared because setRawData can run again for another model;
                // without this, groups and registers from the previous model would remain and be
                // read too.
                _groups.Clear();
                _htmlRegisters.Clear();

                // Groups are chosen per model. ECHART_PLUS and FLOW_PRO also read FAIL_CODE_LIVE;
                // ELITE_EXP reads a second alarm group, CFG_4 and assignments; EPLUS_TS reads
                // CFG_1 and four assignment groups, and it has no calibration-mode group.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.ELITE:
                    case FlowComputer.FLOW_PRO:
                        {
                            _groups.Add(GroupsFC.CALIBRATION_MODE.ToString());
                            _groups.Add(GroupsFC.CURRENT_ALARMS.ToString());
                            _groups.Add(GroupsFC.CFG_3.ToString());
                            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                            {
                                // Only the two models tested here get this extra group; ECHART and
                                // ELITE share the case but skip it.
                                _groups.Add(GroupsFC.FAIL_CODE_LIVE.ToString());   
                            }
                            break;
                        }

                    case FlowComputer.ELITE_EXP:
                        {
                            _groups.Add(GroupsFC.CALIBRATION_MODE.ToString());
                            _groups.Add(GroupsFC.CURRENT_ALARMS.ToString());
                            _groups.Add(GroupsFC.CURRENT_ALARMS2.ToString());
                            _groups.Add(GroupsFC.CFG_4.ToString());
                            _groups.Add(GroupsFC.CFG_3.ToString());
                            _groups.Add(GroupsFC.ASSIGNS.ToString());
                            _groups.Add(GroupsFC.FAIL_CODE_LIVE.ToString());
                            break;
                        }

                    case FlowComputer.EPLUS_TS:
                        {
                            _groups.Add(GroupsFC.CURRENT_ALARMS.ToString());
                            _groups.Add(GroupsFC.CFG_1.ToString());
                            _groups.Add(GroupsFC.M1_ASSIGNS.ToString());
                            _groups.Add(GroupsFC.M2_ASSIGNS.ToString());
                            _groups.Add(GroupsFC.M3_ASSIGNS.ToString());
                            _groups.Add(GroupsFC.M4_ASSIGNS.ToString());
                            break;
                        }
                }

                // Find Registers in HTML template and put in in the List<>
                _htmlParse.findRegisters(_htmlDocString, ref _groups, ref _htmlRegisters);

                // The first display uses the full template with registers replaced by their
                // current table values; the Navigating handler also sees this navigation, but with
                // no "app:" URI it does nothing.
                _webBrowser.NavigateToString(_htmlParse.replaceRegWithValues(_htmlDocString, _htmlRegisters));

                // The template is parsed once through MSHTML to extract its body markup;
                // refreshRawData assigns to body.innerHTML, so the stored string must be the body
                // contents rather than a whole document with head and html tags.
                mshtml.HTMLDocument d = new mshtml.HTMLDocument();
                mshtml.IHTMLDocument2 doc = (mshtml.IHTMLDocument2)d;
                doc.write(_htmlDocString);
                _htmlDocString = doc.body.innerHTML;
            }
        }

        private void _webBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // NavigateToString and other navigations without a URI leave this empty, so they match
            // no case below and pass through uncancelled.
            string url = string.Empty;

            if (e.Uri != null)
            {
                url = e.Uri.ToString();
            }
      
            // A navigation already cancelled by another handler is ignored, so no action is
            // recorded for it.
            if (e.Cancel == false)
            {
                // Each recognised "app:" link cancels the navigation, so the page stays put,
                // stores the matching action and raises stopThread. For example, clicking
                // "app:CalIn3" stores CALIBRATION_A3, which makes doEvent open the calibration
                // dialog for analog input 3. Any other URL navigates normally.
                switch (url)
                {
                    case "app:CalMode":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_MODE;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn1":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A1;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn2":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A2;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn3":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A3;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn4":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A4;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn5":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A5;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalIn6":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_A6;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalRTD":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_RTD;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalOutput":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_OUTPUT;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalMVDP":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_MV_DP;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalMVPF":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_MV_PF;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:CalMVTF":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.CALIBRATION_MV_TF;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:SwitchEnDS":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.ENB_DISB_DIAG;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:toggle1":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.TOGGLE_SW1;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:toggle2":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.TOGGLE_SW2;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                    case "app:DataVer":
                        {
                            e.Cancel = true;
                            _eventType = RawDataEventType.DATA_VERIFICATION;
                            if (stopThread != null) stopThread(sender, e);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Performs the action last stored by the Navigating handler; the same action is repeated
        /// if doEvent is called again with no new click.
        /// </summary>
        public void doEvent(Window owner)
        { 
            // Every action talks to the device, so offline it only shows a warning and nothing is
            // written or opened.
            if (_appConfig.isOnLine)
            {
                // Starts true so that only the toggle cases, which assign it, can suppress their
                // success message.
                Boolean res = true;

                switch (_eventType)
                {
                    case RawDataEventType.CALIBRATION_MODE:
                        {
                            // Unlike the other cases, calibration mode is written through the
                            // helper made in the constructor rather than a new dialog.
                            _calibrationMode.WriteMode();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A1:
                        {
                            // Each calibration case opens a modal dialog for one input or output;
                            // the method returns only after it closes.
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_1);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A2:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_2);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A3:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_3);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A4:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_4);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A5:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_5);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_A6:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_INPUT_6);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_RTD:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.RTD);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_OUTPUT:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.ANALOG_OUTPUT);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_MV_DP:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.MULTIVARIABLE_DP);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_MV_PF:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.MULTIVARIABLE_PF);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.CALIBRATION_MV_TF:
                        {
                            Calibration.Calibration cal = new Calibration.Calibration(ref _appConfig, CalibrationTarget.MULTIVARIABLE_TF);
                            cal.ShowDialog();
                            break;
                        }
                    case RawDataEventType.ENB_DISB_DIAG:
                        {
                            // The live diagnostic-mode value decides the write: 0 becomes 1, and
                            // any non-zero value, for example 2, becomes 0.
                            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DIAG_MODE.ToString()).valueLive) == 0)
                            {
                                res = writeToRegister(RegisterNamesFC.DIAG_MODE, 1);
                            }
                            else
                            {
                                res = writeToRegister(RegisterNamesFC.DIAG_MODE, 0);
                            }
                            // On a failed write, writeToRegister has already shown an error box,
                            // so only success is reported here.
                            if (res)
                            {
                                System.Windows.MessageBox.Show("Diagnostic mode is changed successfully!", "INFORMATION", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            break;
                        }
                    case RawDataEventType.TOGGLE_SW1:
                        {
                            // Same toggle rule as diagnostic mode: live 0 writes 1, anything else
                            // writes 0.
                            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SWITCH_1.ToString()).valueLive) == 0)
                            {
                                res = writeToRegister(RegisterNamesFC.SWITCH_1 , 1);
                            }
                            else
                            {
                                res = writeToRegister(RegisterNamesFC.SWITCH_1 , 0);
                            }
                            if (res)
                            {
                                System.Windows.MessageBox.Show("Switch status is changed successfully!", "INFORMATION", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            break;
                        }
                    case RawDataEventType.TOGGLE_SW2:
                        {
                            // Switch 2 follows the same rule as switch 1.
                            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SWITCH_2.ToString()).valueLive) == 0)
                            {
                                res = writeToRegister(RegisterNamesFC.SWITCH_2, 1);
                            }
                            else
                            {
                                res = writeToRegister(RegisterNamesFC.SWITCH_2, 0);
                            }
                            if (res)
                            {
                                System.Windows.MessageBox.Show("Switch status is changed successfully!", "INFORMATION", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            break;
                        }
                    case RawDataEventType.DATA_VERIFICATION:
                        {
                            // Opens the data verification dialog modally.
                            Dynacom.Calibration.DataVerification dataVer = new Dynacom.Calibration.DataVerification(ref _appConfig);
                            dataVer.ShowDialog();
                            break;
                        }
                }
            }
            else
            {
                System.Windows.MessageBox.Show("You must be Online with a Flow Computer to use this command!", "WARNING", System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Rewrites the page body from the stored body markup instead of navigating again, so the
        /// browser keeps its loaded document and script functions.
        /// </summary>
        public void refreshRawData()
        {
            if (!_noTemplate)
            {
                try
                {
                    // Before the first page has loaded there is no document, and the refresh is
                    // skipped.
                    if (_webBrowser.Document != null)
                    {
                        if (_showRegister)
                        {
                            ((mshtml.IHTMLDocument2)_webBrowser.Document).body.innerHTML = showRegs();
                        }
                        else
                        {
                            // When the alarms object returns markup, it replaces the
                            // "<!--alarm-->" marker in the page; when it returns null, the page is
                            // shown without an alarm table.
                            string html = _alarms.getHtmlTable();

                            if (html != null)
                            {
                                ((mshtml.IHTMLDocument2)_webBrowser.Document).body.innerHTML = _htmlParse.replaceRegWithValues(_htmlDocString, _htmlRegisters).Replace("<!--alarm-->", html);
                            }
                            else
                            {
                                ((mshtml.IHTMLDocument2)_webBrowser.Document).body.innerHTML = _htmlParse.replaceRegWithValues(_htmlDocString, _htmlRegisters);
                            }
                        }
                        // Replacing the body rebuilds its elements, so toggle visibility has to be
                        // applied again after each rewrite.
                        refreshToggleButtons();
                    }
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Calls script functions defined in the page template to match the toggle buttons to
        /// diagnostic mode: hidden when the live value is 0, shown otherwise. ELITE is not listed,
        /// so its page is left unchanged.
        /// </summary>
        private void refreshToggleButtons()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DIAG_MODE.ToString()).valueLive) == 0)
                    {
                        _webBrowser.InvokeScript("HideToggles");
                    }
                    else
                    {
                        _webBrowser.InvokeScript("ShowToggles");
                    }
                    break;
            }
        }

        /// <summary>
        /// Method is reading data group by group
        /// </summary>
        /// <returns></returns>
        public bool readRawDataGroups()
        {
            // With no template there are no groups to read, and the method reports success.
            if (!_noTemplate)
            {
                // The live-reading flag is set for the whole loop and cleared on every exit path
                // below: cancel, read failure and normal completion.
                _appConfig.modbusTableFunctions.liveReading = true;

                if (_groups != null)
                {
                    foreach (string group in _groups)
                    {
                        // A cancel stops before the next group and still returns true, so the
                        // caller does not treat it as a read error.
                        if (_canceled)
                        {
                            _appConfig.modbusTableFunctions.liveReading = false;
                            return true;
                        }
                        // The first failing group ends the loop; its error text is copied into
                        // errorMessage for the caller, and the remaining groups are not read.
                        if (!_appConfig.modbusTableFunctions.readGroup(group))
                        {
                            Logger.Logger.Error("Reading group: " + group, "Snapsot Screen");
                            _errorMessage = _appConfig.modbusTableFunctions.errorMessage;
                            _appConfig.modbusTableFunctions.liveReading = false;
                            return false;
                        }
                    }
                }

                _appConfig.modbusTableFunctions.liveReading = false;
            }
            // An empty group list also ends up here and returns true.
            return true;
        }

        /// <summary>
        /// Method is showing registers
        /// </summary>
        private string showRegs()
        {
            // Same template and register list as the value view, but each register is replaced by
            // its address, so a user can see which register feeds each field.
            return _htmlParse.replaceRegWithAddresses(_htmlDocString, _htmlRegisters);
        }

        /// <summary>
        /// The new value is stored in the shared register table first, and writeRegister then sends
        /// the entry with that name. On failure the error is logged and shown here, and false lets
        /// doEvent skip its success message.
        /// </summary>
        private Boolean writeToRegister(RegisterNamesFC registerName, UInt16 value)
        {
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), value);
            if (!_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()))
            {
                Logger.Logger.Error("Write to register " + registerName.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Raw Data");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", System.Windows.MessageBoxButton.OK, MessageBoxImage.Error); 
                return false;
            }
            return true;
        }
    }
}

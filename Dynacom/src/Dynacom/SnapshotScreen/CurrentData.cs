/*
 * Shows a live snapshot page in a WebBrowser by filling an HTML template with register values read
 * over Modbus. setSnapshot must run first: it loads the template for the current flow computer and
 * collects the groups and registers the template refers to, plus fixed extra groups per computer
 * type. It then shows the filled page and keeps the template's body. readSnapshotGroups reads
 * those groups into the shared modbus table, and refreshSnapshot rewrites the shown body from the
 * stored template with either values or register addresses. When no template can be read, an
 * embedded placeholder page is shown and the other two methods skip their work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using System.Windows;
using ModBusDriver;
using System.IO;
using System.Reflection;
using MBusTable;
using System.Threading;
using mshtml;

namespace Dynacom.SnapshotScreen
{
    public class CurrentData
    {
        private AppConfig _appConf;
        private HTMLParser _htmlParse;
        private WebBrowser _webBrowser;
        private bool _canceled;
        private bool _showRegister;
        private bool _templateMissing;
        private List<ushort> _htmlRegisters = new List<ushort>();
        private List<string> _groups = new List<string>();
        private string _htmlDocString = string.Empty;
        private string _errorMessage = string.Empty;

        /// <summary>
        /// Both this instance and the HTMLParser work from the passed AppConfig, whose
        /// flowComputerID, template paths and modbusTableFunctions are read on each call rather
        /// than cached.
        /// </summary>
        public CurrentData(ref AppConfig app)
        {
            _appConf = app;
            _htmlParse = new HTMLParser(ref _appConf);
        }

        #region Properties

        public string errorMessage { get { return _errorMessage; } }

        /// <summary>
        /// Write-only; once set, readSnapshotGroups stops before its next group and reports
        /// success.
        /// </summary>
        public bool canceled { set { _canceled = value; } }

        /// <summary>
        /// Chooses what refreshSnapshot puts in each placeholder: register addresses when true,
        /// current values when false.
        /// </summary>
        public bool showRegisters { get { return _showRegister; } set { _showRegister = value; } }

        #endregion

        public void setSnapshot(ref WebBrowser web)
        {
            Logger.Logger.Info("Snapshot Screen initialize", "Snapsot Screen");
            _webBrowser = web;
            // Reset on every call, so a template found now re-enables reading and refreshing after
            // an earlier miss.
            _templateMissing = false;

            try
            {
                _htmlDocString = File.ReadAllText(_appConf.appParameters.reportTemplates.getSnapshot(_appConf.flowComputerID));
            }
            catch (Exception msg)
            {
                // Any read failure, such as a missing file or a bad path, is only logged and
                // switches to the embedded placeholder page.
                Logger.Logger.Info("Snapshot Template: " + msg.Message, "Snapsot Screen");
                _templateMissing = true;
            }

            if (_htmlDocString == null)
                _templateMissing = true;

            //TEMPLATE MISSING
            if (_templateMissing)
            {
                // The group and register lists are left as they were, since readSnapshotGroups and
                // refreshSnapshot skip their work while _templateMissing is set.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLNoSnapshot.htm");
                StreamReader reader = new StreamReader(stream);
                _htmlDocString = reader.ReadToEnd();
                _webBrowser.NavigateToString(_htmlDocString);
                return;
            }

            // Cleared before each parse, so switching templates never keeps groups or registers
            // from the previous one.
            _groups.Clear();
            _htmlRegisters.Clear();

            //parse the html document in order to filter the groups and registers
            _htmlParse.findRegisters(_htmlDocString, ref _groups, ref _htmlRegisters);

            // add the measurement unit register due to paging
            switch (_appConf.flowComputerID)
            {
                // These groups are appended even when the template already named them, so such a
                // group is read twice per pass. Any flow computer type not listed gets only the
                // template's groups.
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:

                    _groups.Add(GroupsFC.UNITS_R.ToString());
                    _groups.Add(GroupsFC.CFG_3.ToString());

                    // read program variables
                    _groups.Add(GroupsFC.PROGRAM_VARIABLE_TAGS.ToString());

                    _groups.Add(GroupsFC.CFG_1.ToString());
                    _groups.Add(GroupsFC.ANALOG_TAGS.ToString());
                    _groups.Add(GroupsFC.MULTI_VAR_TAGS.ToString());

                    // Only FLOW_PRO also reads the fourth analog input tag group.
                    if (_appConf.flowComputerID == FlowComputer.FLOW_PRO)
                        _groups.Add(GroupsFC.ANALOG_IN4_TAG.ToString());

                    break;

                case FlowComputer.ECHART:

                    _groups.Add(GroupsFC.UNITS_R.ToString());
                    _groups.Add(GroupsFC.CFG_3.ToString());

                    _groups.Add(GroupsFC.CFG_1.ToString());

                    // program variables special
                    _groups.Add(GroupsFC.PROGRAM_VARIABLE_TAGS.ToString());

                    break;

                case FlowComputer.ELITE_EXP:

                    _groups.Add(GroupsFC.UNITS_R.ToString());

                    _groups.Add(GroupsFC.CFG_3.ToString());
                    _groups.Add(GroupsFC.CFG_1.ToString());

                    _groups.Add(GroupsFC.ANALOG_TAGS.ToString());
                    _groups.Add(GroupsFC.MULTI_VAR_TAGS.ToString());

                    _groups.Add(GroupsFC.ASSIGNS.ToString());

                    // program variables special
                    _groups.Add(GroupsFC.PROGRAM_VARIABLE_TAGS.ToString());

                    break;
            }

            // Values come from whatever the modbus table holds at this moment, because setSnapshot
            // itself reads no groups.
            _webBrowser.NavigateToString(_htmlParse.replaceRegWithValues(_htmlDocString, _htmlRegisters));

            // Parsing the full template through an mshtml document and keeping only body.innerHTML
            // drops the head, so refreshSnapshot can assign the filled text straight to the shown
            // page's body.
            IHTMLDocument2 doc = (IHTMLDocument2)(new HTMLDocument());
            doc.write(_htmlDocString);
            _htmlDocString = doc.body.innerHTML;
        }

        public void refreshSnapshot()
        {
            try
            {
                // Nothing is refreshed until navigation has produced a Document; any exception is
                // logged and swallowed rather than passed to the caller.
                if ((!_templateMissing) && (_webBrowser.Document != null))
                {
                    if (_showRegister)
                    {
                        ((IHTMLDocument2)_webBrowser.Document).body.innerHTML = showRegs();
                    }
                    else
                    {
                        ((IHTMLDocument2)_webBrowser.Document).body.innerHTML = _htmlParse.replaceRegWithValues(_htmlDocString, _htmlRegisters);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Logger.Error(ex, this.ToString());
            }
        }

        public bool readSnapshotGroups()
        {
            if (!_templateMissing)
            {
                // liveReading is set for the whole pass and cleared on each exit path: cancel,
                // failure or completion.
                _appConf.modbusTableFunctions.liveReading = true;

                if (_groups != null)
                {
                    foreach (string tag in _groups)
                    {
                        if (_canceled)
                        {
                            _appConf.modbusTableFunctions.liveReading = false;
                            return true;
                        }

                        // The first failing group ends the pass and its error text is kept in
                        // errorMessage; the groups after it are not read.
                        if (!_appConf.modbusTableFunctions.readGroup(tag))
                        {
                            Logger.Logger.Error("Reading group: " + tag, "Snapsot Screen");
                            _errorMessage = _appConf.modbusTableFunctions.errorMessage;
                            _appConf.modbusTableFunctions.liveReading = false;
                            return false;
                        }
                    }
                }

                _appConf.modbusTableFunctions.liveReading = false;
            }
            else
            {
                // Without a template nothing is read, and true is returned after a 10 ms pause.
                Thread.Sleep(10);
            }

            return true;
        }

        private string showRegs()
        {
            // Every placeholder, by address or by name, shows its register's address in
            // brackets, e.g. ^305 and ^METER_NAME (at 305) both become [305]; unit codes show their
            // unit text.
            return _htmlParse.replaceRegWithAddresses(_htmlDocString, _htmlRegisters);
        }
    }
}

/*
 * Runs historical report generation for the connected flow computer inside a progress window. Once
 * the window loads, a BackgroundWorker calls generateReports, which walks the configured reports
 * list in order and calls one generator per checked report type, appending each returned HTML
 * piece to _reportsHtml; saveReports then writes the HTML, template, PDF, CFX and PRIRONOR
 * outputs. The worker talks to the UI only through ReportProgress with a bwReportMessages user
 * state, and message text travels in the shared _backgroundMessage field; calculateNumberOfReports
 * fixes the progress bar maximum before the worker starts. A null result from any generator ends
 * the run with nothing saved. The shared AppConfig is changed in place during the run, including
 * PRIRONORFormat and report fields that are switched off or overwritten around extra passes and
 * then restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using Logger;
using Dynacom.AppSettingsClasses;
using System.Diagnostics;
using System.Runtime.InteropServices;
using PdfSharp;
using PdfSharp.Pdf;
using System.Threading;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using NReco.PdfGenerator;
using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;
using Dynacom.CFX_PRIRONOR;


namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : Window
    {
        /// <summary>
        /// Win32 import that brings the window with the given handle to the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        
        /// <summary>
        /// Configuration handed in by the caller; this window writes to it during the run
        /// (liveReading, PRIRONORFormat toggles and report fields), so the caller sees those
        /// changes.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// Runs generateReports off the UI thread and carries progress and messages back to the UI
        /// through ProgressChanged.
        /// </summary>
        BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Set by worker code just before it reports a MESSAGE. It is also shown as the error text
        /// on COMPLITE when _error is set. ReportProgress posts asynchronously, so the UI shows
        /// whatever the field holds when the handler actually runs.
        /// </summary>
        string _backgroundMessage;
        /// <summary>
        /// Finds register references in a template and substitutes their values; it gets the same
        /// configuration as this window.
        /// </summary>
        HTMLParser _htmlParse;
        /// <summary>
        /// Set to true only in the COMPLITE branch, just before the window closes.
        /// </summary>
        bool _cancancel;
        /// <summary>
        /// Checked by generateReports before each report and by the generators between device reads
        /// and writes; when it is true they stop early, and COMPLITE shows the abort message.
        /// </summary>
        bool _canceled;
        /// <summary>
        /// Set on the UI thread when an ERROR progress message arrives; it decides whether COMPLITE
        /// shows _backgroundMessage as an error.
        /// </summary>
        bool _error;
        /// <summary>
        /// Holds the concatenated HTML of every finished report. When overwrite is off it starts
        /// from the previously saved report, and it is exposed through reportsHTML.
        /// </summary>
        string _reportsHtml;
        /// <summary>
        /// Names of groups already read during this window's life; removeAlreadyReadGroups uses it
        /// so that the same group is not requested twice.
        /// </summary>
        List<string> _alreadyReadGroups;
        /// <summary>
        /// Register counterpart of _alreadyReadGroups, used by removeAlreadyReadRegisters.
        /// </summary>
        List<RegisterNamesFC> _alreadyReadRegisters;
        /// <summary>
        /// Base file name shared by every output file; setReportName sets it.
        /// </summary>
        string _reportName;
        /// <summary>
        /// Records requested per device request. The alarm loop uses this value to split reads into
        /// packets, and calculateNumberOfReports uses these sizes for the PRIRONOR steps.
        /// </summary>
        ushort alarmsPerPacket = 10;
        ushort auditPerPacket = 10;
        ushort calibrationsPerPacket = 15;
        ushort hourlyPerPacket = 5;
        int programVariableIndex = 0;
        bool alarmCFXV5ReportGenerated = false;
        bool alarmCFXV8ReportGenerated = false;
        bool auditCFXV5ReportGenerated = false;
        bool auditCFXV8ReportGenerated = false;
        /// <summary>
        /// These builders stay null unless their format flag is on at construction time.
        /// </summary>
        CFXV5 _cfxV5;
        CFXV8 _cfxV8;
        PRIRONOR _prironor;

        /// <summary>
        /// Constructor
        /// Default inicialization
        /// </summary>
        public ReportsGenerateWindow(ref AppConfig appConfig)
        {
            _appConfig = appConfig;
            // Set to true before the worker starts; nothing in this window sets it back.
            _appConfig.modbusTableFunctions.liveReading = true;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            // No RunWorkerCompleted handler is attached, so completion reaches the UI only through
            // the COMPLITE progress message sent at the end of DoWork.
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            _backgroundMessage = "";
            _htmlParse = new HTMLParser(ref _appConfig);
            _canceled = false;
            _cancancel = false;
            _error = false;
            _reportsHtml = "";
            _alreadyReadGroups = new List<string>();
            _alreadyReadRegisters = new List<RegisterNamesFC>();
            _reportName = "";
            // The CFX and PRIRONOR builders exist only when their format is enabled. The save code in
            // saveReports uses them under the same flags, so those flags must not change between
            // construction and save.
            if (_appConfig.appParameters.historicalReports.cfxFormat == true)
            {
                _cfxV5 = new CFXV5();
            }

            if (_appConfig.appParameters.historicalReports.cfxV8Format == true)
            {
                _cfxV8 = new CFXV8();
            }
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat == true)
            {
                _prironor = new PRIRONOR(_appConfig);
            }
            // InitializeComponent must run before calculateNumberOfReports, because that method
            // writes progressBar.Maximum.
            InitializeComponent();
            calculateNumberOfReports();
            // Escape closes the window at any point, including while generation is still running.
            this.KeyDown += Esc_KeyDown;
        }
        private void Esc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }

        #region Properties 
        public string reportsHTML { get { return _reportsHtml; } }
        public bool isError { get { return _error; } }
        #endregion

        #region Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The worker starts only after the window has loaded, so the progress bar maximum is
            // already set and progress messages have a live UI to update.
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Calculates number of reports to show progress
        /// On what is progress based
        /// </summary>
        void calculateNumberOfReports()
        {
            // Adds up the progress steps expected for every checked report. The generators report
            // amounts that are meant to sum to this value.
            int numberOfReports = 0;
            bool mdReportIsChecked = false;
            Logger.Logger.Info("Calculating Number of Reports", "GenerateReports");
            foreach (Report report in _appConfig.appParameters.historicalReports.reports)
            {
                if (report.isChecked == true)
                {
                    if (report.name == ReportName.SNAPSHOT)
                    {
                        numberOfReports += 1;
                    }
                    else if (report.name == ReportName.CUSTOM)
                    {
                        // A checked custom report always counts as 1200 steps, whatever
                        // numberOfReports is set to.
                        numberOfReports += 1200;
                    }
                    else if (report.name == ReportName.MONTH_DAY)
                    {
                        mdReportIsChecked = true;
                        // A start value of 3 counts 31 steps, and every other value counts 5.
                        if (report.startFrom == 3)
                        {
                            numberOfReports += 31;
                        }
                        else
                        {
                            numberOfReports += 5;
                        }
                    }
                    else if (report.name == ReportName.CALIBRATION)
                    {
                        numberOfReports += MaxReports.calibration;
                    }
                    else if (report.name == ReportName.ALARM)
                    {
                        numberOfReports += MaxReports.alarm;
                    }
                    else if (report.name == ReportName.AUDIT)
                    {
                        numberOfReports += MaxReports.audit;
                    }
                    else if (report.name == ReportName.HOURLY)
                    {
                        // On EPLUS_TS the hourly step count is the number of reports the user
                        // asked for. Other computers count the fixed maximum, because their
                        // generators spread that maximum over however many records they read.
                        if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                        {
                            numberOfReports += report.numberOfReports;
                        }
                        else
                        {
                            numberOfReports += MaxReports.hourly;
                        }
                    }
                    else if (report.name == ReportName.DAILY_HOUR)
                    {
                        numberOfReports += MaxReports.dailyHour;
                    }
                    else if (report.name == ReportName.DAILY_TOTAL)
                    {
                        numberOfReports += MaxReports.dailyTotal;
                    }
                    else if (report.name == ReportName.MONTH_TOTAL)
                    {
                        numberOfReports += MaxReports.monthTotal;
                    }
                    else
                    {
                        // Any other checked type, such as WELL, counts its own numberOfReports.
                        numberOfReports += report.numberOfReports;
                    }
                }
            }
            // With PRIRONOR enabled the alarm and audit tables are read again in packets, so one step
            // per packet is added. Integer division drops a partial packet; for example an alarm
            // maximum of 95 with 10 per packet adds 9.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat == true)
            {
                    numberOfReports += MaxReports.alarm / this.alarmsPerPacket  ;
                    numberOfReports += MaxReports.audit / this.auditPerPacket;

                // The PRIRONOR month-day pass is counted only when the user has not checked MONTH_DAY,
                // because that report's steps are already included in the total.
                if (mdReportIsChecked == false)
                {
                    // PGASperiod 3 counts 31 steps, matching the MONTH_DAY rule for startFrom 3;
                    // any other period counts 5.
                    if (_appConfig.appParameters.historicalReports.PGASperiod != 3)
                    {
                        numberOfReports += 5;
                    }
                    else
                    {
                        numberOfReports += 31;
                    }
                }
                // Detail 0 adds one step for the single month-total pass run for PRIRONOR.
                if (_appConfig.appParameters.historicalReports.PGASdetail == 0)
                {
                    numberOfReports += 1;
                }
                if (_appConfig.appParameters.historicalReports.PGASdetail == 2)
                {
                    // Detail 2 adds one step per hourly packet; for example, an hourly maximum of
                    // 100 with 5 per packet adds 20.
                    numberOfReports += MaxReports.hourly / this.hourlyPerPacket;
                }
            }
            // Runs on the UI thread, because the constructor calls this method.
            progressBar.Maximum = numberOfReports;
        }

        /// <summary>
        /// Function start when processing of the report is started
        /// </summary>
        void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Any early return inside generateReports still falls
            // through to the COMPLITE report below, so the window always reaches its close path.
            generateReports();
            _backgroundWorker.ReportProgress(1, bwReportMessages.COMPLITE);
        }

        /// <summary>
        /// Function start when progress of the report is changed
        /// </summary>
        void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Every ReportProgress call in this file passes a
            // bwReportMessages value as its user state, which makes this cast valid.
            switch ((bwReportMessages)e.UserState)
            {
                case bwReportMessages.MESSAGE:                    
                    myTextBlockMessage.Text = _backgroundMessage;
                    break;

                case bwReportMessages.INCREASE:
                    // ProgressPercentage carries a step count here, not a percentage, and it is
                    // added to the bar value.
                    progressBar.Value += e.ProgressPercentage;
                    // The percentage is value over maximum; for example, 50 of 200 gives 25 %. If
                    // the steps reported exceed the maximum, the text goes above 100 %.
                    myTextBlockPercentage.Text = Convert.ToUInt16((progressBar.Value / progressBar.Maximum) * 100).ToString() + " %";
                    break;
                case bwReportMessages.ERROR:
                    _error = true;
                    break;
                case bwReportMessages.COMPLITE:
                    // With no error and no cancel, the window closes without a message.
                    if (!_error)
                    {
                        if (_canceled)
                        {
                            MessageBox.Show("Aborted by user!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    else
                    {
                        Logger.Logger.Error(_backgroundMessage, "GenerateReports");
                        MessageBox.Show(_backgroundMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    // Closing here, after the worker's final message, ends the window on both
                    // success and failure.
                    _cancancel = true;
                    this.Close();
                    break;
                default:
                    break;
            }
        }
        #endregion
        
        #region HelperFunctions
        
        /// <summary>
        /// Load report from templates default directory
        /// </summary>
        string loadExistReports()
        {
            // Returns an empty string when the file is missing, unreadable or fails its check, so
            // generation then starts from no earlier HTML.
            string htmlString = "";
            string exReport = _appConfig.appParameters.historicalReports.defaultExForReport;
            // This may read METER_NAME from the device when meterIDasName is set. The name set
            // here is also the one saveReports uses when overwrite is off.
            setReportName();
            // The path is the report directory, a backslash, the report name and the configured
            // extension; saveReports writes this same path.
            if (File.Exists(_appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + exReport))
            {
                try
                {
                    dfmFileStructure reportFile = new dfmFileStructure();
                    reportFile = (dfmFileStructure)reportFile.loadConfFile(_appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + exReport);
                    if (reportFile.checkIsFileOK() == true)
                    {
                        htmlString = reportFile.getHtmlDoc();
                    }
                    else
                    {
                        htmlString = "";
                    }
                }
                catch (Exception ex)
                {
                    // A load failure is only logged, and the run continues with empty HTML.
                    Logger.Logger.Error("Load Exist Report: " + ex.Message, "GenerateReports");
                    htmlString = "";
                }
            }
            return htmlString;
           
        }

        /// <summary>
        /// Save reports in to HTNL files
        /// </summary>
        void saveReports(string reports)
        {
            string exReport = _appConfig.appParameters.historicalReports.defaultExForReport;
            // With overwrite on, the name is worked out again at save time. With overwrite off,
            // the name set by loadExistReports at the start is kept, so the appended HTML is
            // written back to the file it was read from.
            if (_appConfig.appParameters.historicalReports.overwrite == true)
            {
                setReportName();
            }
            #region HTML
            try
            {
                // The report folder (by default <cwd>\Reports) is made here, before the first file
                // of this save: the HTML, .dfm, PDF, CFX and PRIRONOR writes below all go into it.
                Directory.CreateDirectory(_appConfig.appParameters.reportTemplates.defaultDirForReports);
                    //Save HTML file
                if (_appConfig.appParameters.historicalReports.saveAsHTML == true)
                {
                    // The .html copy is written only when saveAsHTML is set, and an existing file
                    // of the same name is replaced.
                    File.WriteAllText(_appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + ".html", reports);
                }

                    //Save SPL file
                dfmFileStructure reportFile = new dfmFileStructure(reports, _appConfig.flowComputerID);
                // The template-format file with the configured extension is written on every save,
                // whatever saveAsHTML says; it is the file loadExistReports reads back on later
                // runs.
                reportFile.saveConfFile(_appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + exReport);

                
            }
            catch (Exception ex)
            {
                // A failure here is shown to the user, but the PDF and the advanced files are
                // still attempted.
                Logger.Logger.Error("Save HTML Reports: " + ex.Message, "GenerateReports");
                MessageBox.Show("Problem with saving HTML reports: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            #endregion
            try
            {
                    //Save PDF file
                if (_appConfig.appParameters.historicalReports.saveAsPDF == true)
                {
                    // The report string is loaded into an MSHTML document, and only the body's
                    // innerHTML is passed on, so anything outside the body is not in the PDF.
                    mshtml.IHTMLDocument2 doc = (mshtml.IHTMLDocument2)new mshtml.HTMLDocument();
                    doc.write(new object[] { reports });
                    doc.bgColor = "#FFFFFF";

                    string htmlConverter = doc.body.innerHTML;
                    // Degree and superscript-three characters are swapped for HTML entities before
                    // conversion.
                    htmlConverter = htmlConverter.Replace("°", "&deg;");
                    htmlConverter = htmlConverter.Replace("³", "&sup3;");

                    HtmlToPdfConverter htmlToPdfConverter = new HtmlToPdfConverter();
                    htmlToPdfConverter.Size = NReco.PdfGenerator.PageSize.A4;
                    // The PDF bytes are built before the check for an open viewer, so the
                    // conversion cost is paid even if the user later declines.
                    var pdfBytes = htmlToPdfConverter.GeneratePdf(htmlConverter);
                    string filePath = _appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + ".pdf";

                    bool setOK = true;
                    bool checkFile = true;
                    // Repeats while any process has a window title that contains the PDF name.
                    // Each time, the user is asked to close that viewer; answering No leaves the
                    // method, so the CFX and PRIRONOR files are not written either. The PDF bytes are
                    // written only once no such window is found.
                    while (setOK)
                    {
                        Process[] runningProcesses = Process.GetProcesses();
                        foreach (Process pro in runningProcesses)
                        {
                            if (pro.MainWindowTitle.Contains(_reportName + ".pdf"))
                            {
                                if (MessageBox.Show("If you want to show report in pdf, you must close curently opened pdf file with same name", "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                {
                                    setOK = true;
                                    checkFile = false;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        // checkFile is false only when a matching window was found in this scan,
                        // and in that case the processes are scanned again.
                        if (checkFile == false)
                        {
                            setOK = true;
                        }
                        else
                        {
                            setOK = false;
                        }
                        checkFile = true;
                    }
                    // An existing PDF of the same name is overwritten, and the new file is then
                    // opened with the system's default handler.
                    File.WriteAllBytes(filePath, pdfBytes);
                    Process.Start(filePath);

                }
            }
            catch (Exception ex)
            {
                // A PDF failure is reported, but the CFX and PRIRONOR files below are still
                // written.
                Logger.Logger.Error("Save PDF Reports: " + ex.Message, "GenerateReports");
                MessageBox.Show("Problem with saving PDF reports: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            #region Advanced reports Files
            //cfx save file v5
            if (_appConfig.appParameters.historicalReports.cfxFormat == true)
            {
                // The CFX V5 file shares the report name and uses the .cfx extension.
                string filePath = _appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + ".cfx";
                bool _saveFile = true;
                if (File.Exists(filePath))
                {
                    // During auto polling an existing file is replaced without asking. Otherwise
                    // any answer other than Yes (No, Cancel or closing the box) keeps the old
                    // file.
                    if ((_appConfig.autoPollReport == false) && (MessageBox.Show(filePath + " already exist.\nDo you want to replace it?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) != MessageBoxResult.Yes))
                    {
                        _saveFile = false;
                    }
                }

                if (_saveFile == true)
                {
                    // The header takes the live METER_NAME value held in the register table. The
                    // snapshot data is filled at save time, not while the reports are read.
                    _cfxV5.Header.MeterName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                    CFXHelper.FillCFXV5SnapshotData(_appConfig, _cfxV5.Snapshot);
                    _cfxV5.SaveCFXFile(filePath);
                }
            }
            //cfx save file v8
            if (_appConfig.appParameters.historicalReports.cfxV8Format == true)
            {
                // The _V8 suffix keeps the V8 file apart from the V5 file when both formats are
                // enabled.
                string filePath = _appConfig.appParameters.reportTemplates.defaultDirForReports + "\\" + _reportName + "_V8.cfx";
                bool _saveFile = true;
                if (File.Exists(filePath))
                {
                    if ((_appConfig.autoPollReport == false) && (MessageBox.Show(filePath + " already exist.\nDo you want to replace it?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) != MessageBoxResult.Yes))
                    {
                        _saveFile = false;
                    }
                }

                if (_saveFile == true)
                {
                    _cfxV8.Header.MeterName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                    CFXHelper.FillCFXV8MeterConfigurationData(_appConfig, _cfxV8.MeterConfiguration);
                    _cfxV8.SaveCFXFile(filePath);
                }
            }
            //PRIRONOR save file
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat == true)
            {
                    // These saves write out data that the PRIRONOR passes gathered earlier in
                    // generateReports.
                    _prironor.SaveAlarmReport();
                    _prironor.SaveEventReport();
                    // Detail 0 maps to the monthly label and detail 1 to daily. Any other value, 2
                    // for example, maps to hourly.
                    if (_appConfig.appParameters.historicalReports.PGASdetail == 0)
                    {
                        _prironor.SaveVolumeDefinitionReport("Montly Basis");
                    }
                    else if (_appConfig.appParameters.historicalReports.PGASdetail == 1)
                    {
                        _prironor.SaveVolumeDefinitionReport("Daily Basis");
                    }
                    else
                    {
                        _prironor.SaveVolumeDefinitionReport("Hourly Basis");
                    }
                    _prironor.SaveQualityReport();
            }
            #endregion
        }

        /// <summary>
        /// Set report name
        /// </summary>
        void setReportName()
        {
            // Starts from the configured name, which stays in place when meterIDasName is off or
            // the METER_NAME read fails.
            _reportName = _appConfig.appParameters.historicalReports.reportName;
            if (_appConfig.appParameters.historicalReports.meterIDasName == true)
            {
                List<RegisterNamesFC> regName = new List<RegisterNamesFC>();
                regName.Add(RegisterNamesFC.METER_NAME);
                if (readRegisters(regName) == true)
                {
                    _reportName =_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                }

            }
            // An empty result becomes "Unnamed", so file paths never start with just the
            // extension.
            if (_reportName.Length <= 0)
            {
                _reportName = "Unnamed";
            }
        }
        #endregion

        #region ReportsGEnerateFunctions

        /// <summary>
        /// Generates report
        /// Process all report types
        /// </summary>
        public void generateReports()
        {
            string _reportHtml = string.Empty;
            // These three locals hold the user's settings for the report being changed, so that
            // HOURLY, MONTH_TOTAL and MONTH_DAY can put them back after their PRIRONOR passes.
            bool eplusMonth = true;
            ushort eplusStartFrom = 1;
            ushort eplusNumber = 1;
            bool genLastMonthReport = false;
            Logger.Logger.Info("Generate Report", "Generate Reports");

            // With overwrite off, the new reports are appended after the HTML of the earlier saved
            // report.
            if (_appConfig.appParameters.historicalReports.overwrite == false)
            {
                _reportsHtml = loadExistReports();
            }
            #region PRIRONOR Report
            Report _repo;
            // For PRIRONOR periods below 3 a month-total pass is run first with a report that is not
            // checked. Its HTML is dropped; the pass only feeds the PRIRONOR data. genLastMonthReport
            // then stops the MONTH_TOTAL case from running the same pass again when detail is 0.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat == true)
            {
                // A fresh Report with isChecked false marks this as a PRIRONOR-only pass that
                // covers one report.
                _repo = new Report();
                _repo.isChecked = false;
                _repo.numberOfReports = 1;
                if (_appConfig.appParameters.historicalReports.PGASperiod < 3)
                {


                    // The period is used directly as the start index; for example, PGASperiod 2
                    // starts the pass at 2.
                    _repo.startFrom = Convert.ToUInt16(_appConfig.appParameters.historicalReports.PGASperiod);
                    generateMonthReport(_repo);

                    if (_appConfig.appParameters.historicalReports.PGASdetail == 0)
                    {
                        genLastMonthReport = true;
                    }



                }
            }
            #endregion
            #region Read Advanced Reports groups
            List<string> groups;
            // The groups for the CFX outputs are read once before any report. They are read
            // through readGroups directly, so they are not recorded in _alreadyReadGroups, and the
            // result is not checked.
            if ((_appConfig.appParameters.historicalReports.cfxFormat == true) || (_appConfig.appParameters.historicalReports.cfxV8Format == true))
            {
                groups = new List<string>();
                groups.Add(GroupsFC.METER_DATA.ToString());
                groups.Add(GroupsFC.CFG_2.ToString());
                groups.Add(GroupsFC.MOL_PERCENTAGES.ToString());
                groups.Add(GroupsFC.MULTIVAR_LIMITS.ToString());
                groups.Add(GroupsFC.CURRENT_VIEW1.ToString());
                readGroups(groups);
            }
            #endregion
            // Reports run in list order. Cancel is checked before each one, and returning here
            // skips saving.
            foreach (var rep in _appConfig.appParameters.historicalReports.reports)
            {
                if (_canceled == true)
                {
                    return;
                }
                switch (rep.name)
                {
                    // A null result means a failed device access or a cancel. It ends the whole
                    // run without saving, but the HTML gathered so far stays in _reportsHtml.
                    case ReportName.ALARM:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateAlarmReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Alarm Report is finished", "Generate Reports");
                        }
                        break;

                    case ReportName.AUDIT:
                        // Audit HTML is generated with PRIRONOR switched off and the flag is restored
                        // after. The PRIRONOR audit data is collected later by
                        // generateAuditReportPRIRONOR.
                        bool tmpPRIRONOR = _appConfig.appParameters.historicalReports.PRIRONORFormat;
                        _appConfig.appParameters.historicalReports.PRIRONORFormat = false;
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateAuditReport(rep);
                            if (_reportHtml == null)
                            {
                                // The flag is restored on the failure path as well, so the
                                // caller's PRIRONOR setting survives an aborted run.
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = tmpPRIRONOR;
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Audit Report is finished", "Generate Reports");
                        }
                        _appConfig.appParameters.historicalReports.PRIRONORFormat = tmpPRIRONOR;
                        break;

                    case ReportName.HOURLY:
                        // The user's HOURLY settings are saved here because the PRIRONOR passes below
                        // change isChecked, startFrom and numberOfReports on the shared report
                        // object. They are restored at the end of the case. An early return skips
                        // that restore.
                        eplusMonth = rep.isChecked;
                        eplusStartFrom = rep.startFrom;
                        eplusNumber = rep.numberOfReports;
                        
                        // EPLUS_TS runs only its own hourly generator and takes no part in the
                        // PRIRONOR hourly passes.
                        if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                        {
                            if (rep.isChecked == true)
                            {
                                _reportHtml = generateHourlyReportEPlusTS(rep);
                                if (_reportHtml == null)
                                {
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                Logger.Logger.Info("Hourly Report is finished EPlusTS", "Generate Reports");
                            }
                        }
                        else
                        {
                            // Without PRIRONOR, a checked report is generated once and its HTML is
                            // kept.
                            if (rep.isChecked == true && _appConfig.appParameters.historicalReports.PRIRONORFormat==false)
                            {
                                _reportHtml = generateHourlyReport(rep);
                                if (_reportHtml == null)
                                {
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                Logger.Logger.Info("Hourly Report is finished", "Generate Reports");
                            
                            }
                            // The PRIRONOR-only hourly pass reads every hourly record from 1 and
                            // discards the HTML.
                            if (rep.isChecked == false && _appConfig.appParameters.historicalReports.PRIRONORFormat == true)
                            {
                                if (_appConfig.appParameters.historicalReports.PGASdetail == 2)
                                {
                                    // The full hourly range is read only for detail 2. The HTML is
                                    // discarded and the result is not checked, so a failure here
                                    // does not stop the run.
                                    rep.startFrom = 1;
                                    rep.numberOfReports = MaxReports.hourly;
                                    generateHourlyReport(rep);
                                }
                                Logger.Logger.Info("Hourly PRIRONOR Report is finished", "Generate Reports");
                            }
                            // This runs first the user's report with PRIRONOR switched off, so its
                            // HTML is kept, and then the full-range PRIRONOR pass with isChecked
                            // cleared.
                            if (rep.isChecked == true && _appConfig.appParameters.historicalReports.PRIRONORFormat == true)
                            {
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = false;
                                _reportHtml = generateHourlyReport(rep);
                                if (_reportHtml == null)
                                {
                                    _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                                rep.isChecked = false;
                                if (_appConfig.appParameters.historicalReports.PGASdetail == 2)
                                {
                                    rep.startFrom = 1;
                                    rep.numberOfReports = MaxReports.hourly;
                                    generateHourlyReport(rep);
                                }
                                Logger.Logger.Info("Houtly (with PRIRONOR) Report is finished", "Generate Reports");
                            }
                        }

                        // Restoring here is what keeps the PRIRONOR overrides from leaking into
                        // the saved configuration or into the next run.
                        rep.isChecked = eplusMonth;
                        rep.startFrom= eplusStartFrom;
                        rep.numberOfReports= eplusNumber;
                            
                        
                        break;

                    case ReportName.CALIBRATION:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateCalibrationReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Calibration Report is finished", "Generate Reports");
                        }
                        break;

                    case ReportName.DAILY_TOTAL:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateDailyReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Daily Total Report is finished", "Generate Reports");
                        }
                        break;
                    case ReportName.MONTH_TOTAL:
                        // Same save-and-restore of the user's settings as in HOURLY. PRIRONOR passes
                        // use one report starting at PGASperiod, or at 1 when the period is 3 or
                        // more.
                        eplusMonth = rep.isChecked;
                        eplusStartFrom = rep.startFrom;
                        eplusNumber = rep.numberOfReports;
                        // Without PRIRONOR this behaves like any other report type.
                        if ((rep.isChecked == true) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == false))
                        {
                            _reportHtml = generateMonthReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Month Total Report is finished", "Generate Reports");

                        }
                        // With the report unchecked and detail 0, the pass runs only if the
                        // pre-loop pass did not. For example, with PGASperiod 3 there is no
                        // pre-loop pass, so this one runs with startFrom 1.
                        if ((rep.isChecked == false) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == true))
                        {
                            if ((_appConfig.appParameters.historicalReports.PGASdetail == 0) && (genLastMonthReport == false))
                            {
                                if (_appConfig.appParameters.historicalReports.PGASperiod < 3)
                                {
                                    rep.startFrom = Convert.ToUInt16(_appConfig.appParameters.historicalReports.PGASperiod);
                                }
                                else
                                {
                                    rep.startFrom = 1;
                                }
                                rep.numberOfReports = 1;
                                generateMonthReport(rep);
                            }
                            Logger.Logger.Info("Month Total PRIRONOR Report is finished", "Generate Reports");
                        }
                        if ((rep.isChecked == true) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == true))
                        {
                            _appConfig.appParameters.historicalReports.PRIRONORFormat = false;
                            _reportHtml = generateMonthReport(rep);
                            if (_reportHtml == null)
                            {
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                            // This is the same guard as the unchecked case, so the one-report
                            // PRIRONOR pass runs at most once per run.
                            if ((_appConfig.appParameters.historicalReports.PGASdetail == 0) && (genLastMonthReport == false))
                            {
                                rep.isChecked = false;
                                if (_appConfig.appParameters.historicalReports.PGASperiod < 3)
                                {
                                    rep.startFrom = Convert.ToUInt16(_appConfig.appParameters.historicalReports.PGASperiod);
                                }
                                else
                                {
                                    rep.startFrom = 1;
                                }
                                rep.numberOfReports = 1;
                                generateMonthReport(rep);
                            }
                            Logger.Logger.Info("Month Total (with PRIRONOR) Report is finished", "Generate Reports");
                        }
                        rep.isChecked = eplusMonth;
                        rep.startFrom = eplusStartFrom;
                        rep.numberOfReports = eplusNumber;
                        break;

                    case ReportName.MONTH_DAY:
                        // Only isChecked and startFrom are saved here, because this case never
                        // changes numberOfReports.
                        eplusMonth = rep.isChecked;
                        eplusStartFrom = rep.startFrom;
                        if ((rep.isChecked == true) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == false))
                        {
                            _reportHtml = generateLastMonthReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Month Day Report is finished", "Generate Reports");
                        }
                        // The PRIRONOR-only month-day pass runs only for detail 1 and starts at
                        // PGASperiod. Its HTML and result are ignored.
                        if ((rep.isChecked == false) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == true) && (_appConfig.appParameters.historicalReports.PGASdetail == 1))
                        {
                            rep.startFrom = Convert.ToUInt16(_appConfig.appParameters.historicalReports.PGASperiod);
                            generateLastMonthReport(rep);
                        }
                        if ((rep.isChecked == true) && (_appConfig.appParameters.historicalReports.PRIRONORFormat == true))
                        {
                            // When the user's start matches the PRIRONOR period, one pass with PRIRONOR
                            // left on serves both the HTML and the PRIRONOR data.
                            if (rep.startFrom == _appConfig.appParameters.historicalReports.PGASperiod)
                            {
                                _reportHtml = generateLastMonthReport(rep);
                                if (_reportHtml == null)
                                {
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                            }
                            else
                            {
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = false;
                                _reportHtml = generateLastMonthReport(rep);
                                if (_reportHtml == null)
                                {
                                    _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                _appConfig.appParameters.historicalReports.PRIRONORFormat = true;
                                rep.isChecked = false;
                                // The second pass feeds PRIRONOR only when detail is 1; otherwise
                                // only the user's HTML pass runs.
                                if (_appConfig.appParameters.historicalReports.PGASdetail == 1)
                                {
                                    rep.startFrom = Convert.ToUInt16(_appConfig.appParameters.historicalReports.PGASperiod);
                                    generateLastMonthReport(rep);
                                }
                            }
                        }
                        rep.isChecked = eplusMonth;
                        rep.startFrom = eplusStartFrom;
                        break;

                    case ReportName.DAILY_HOUR:
                        if (rep.isChecked == true)
                        {
                            // FLOW_PRO uses its own hour-by-hour generator; every other computer
                            // uses the common one.
                            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                            {
                                _reportHtml = generateDailyHourReportFlowPro(rep);
                                if (_reportHtml == null)
                                {
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                Logger.Logger.Info("Daily (Hor by hour) Report is finished (FloPro)", "Generate Reports");
                            }
                            else
                            {
                                _reportHtml = generateDailyHourReport(rep);
                                if (_reportHtml == null)
                                {
                                    return;
                                }
                                _reportsHtml += _reportHtml;
                                Logger.Logger.Info("Daily (Hor by hour) Report is finished", "Generate Reports");
                            }
                        }
                        break;
                    case ReportName.SNAPSHOT:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateSnapshotReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Snapshot Report is finished", "Generate Reports");
                        }
                        break;
                    case ReportName.CUSTOM:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateCustomReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Custom Report is finished", "Generate Reports");
                        }
                        break;

                    case ReportName.WELL:
                        if (rep.isChecked == true)
                        {
                            _reportHtml = generateWellReport(rep);
                            if (_reportHtml == null)
                            {
                                return;
                            }
                            _reportsHtml += _reportHtml;
                            Logger.Logger.Info("Well Report is finished", "Generate Reports");
                        }
                        break;
                    default:
                        break;
                }//switch
            }

            #region PRIRONOR Report Part 2
            // The PRIRONOR alarm and audit passes run after all report types. A failure in either
            // stops the run before anything is saved.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat == true)
            {
                // The PRIRONOR alarm and audit collection runs even when the ALARM and AUDIT
                // reports are unchecked.
                if (generateAlarmReportPRIRONOR() == false)
                {
                    return;
                } 

                if (generateAuditReportPRIRONOR() == false)
                {
                    return;
                }
            }
            #endregion
            
            // Saving happens only when every report and the PRIRONOR passes have finished without
            // an early return.
            saveReports(_reportsHtml);
        }//generateReports


        /// <summary>
        /// Clean from readed groups form pointed group
        /// </summary>
        void removeAlreadyReadGroups(ref List<string> groups)
        {
            // Iterates over a copy so that groups can be changed inside the loop. The groups left
            // are marked as read before the caller reads them, so a group stays marked even if
            // that read then fails. For example, groups [A, B] with A already read leaves [B] and
            // marks both A and B.
            List<string> _localGroups = groups.ToList();
            foreach(string group in _localGroups)
            {
                if (_alreadyReadGroups.Contains(group))
                {
                    // Remove drops only the first match, so a name listed twice and not yet read
                    // keeps one entry; for example, [C, C] becomes [C].
                    groups.Remove(group);
                }
                else
                {
                    _alreadyReadGroups.Add(group);
                }
            }
        }

        /// <summary>
        /// Clean from readed register form pointed registers
        /// </summary>
        void removeAlreadyReadRegisters(ref List<RegisterNamesFC> registers)
        {
            // Same rule as removeAlreadyReadGroups, applied to registers.
            List<RegisterNamesFC> _localRegisters = registers.ToList();
            foreach(RegisterNamesFC register in _localRegisters)
            {
                if (_alreadyReadRegisters.Contains(register))
                {
                    registers.Remove(register);
                }
                else
                {
                    _alreadyReadRegisters.Add(register);
                }
            }
        }

        /// <summary>
        /// Delay function
        /// </summary>
        void delay()
        {
            // A short 10 ms pause, used between writing a request register and reading the group
            // it fills.
            Thread.Sleep(10);
        }

        /// <summary>
        /// Calculate offset for progress bar
        /// </summary>
        int calculateProgresBarIncreaseOffset(int maxReport, int numberOfReports, ref int endIncrease)
        {
            // Splits maxReport into an equal step per record plus the remainder left over at the
            // end. For example, maximum 100 over 30 records gives a step of 3 and a remainder of
            // 10 (30 × 3 + 10 = 100). With zero records the step is 0 and the whole maximum goes
            // into the remainder.
            int offset = 0;
            if (numberOfReports > 0)
            {
                offset = maxReport / numberOfReports;
                endIncrease = maxReport - (numberOfReports * offset);
            }
            else
            {
                endIncrease = maxReport;
            }
            return offset;
        }
        #endregion


        #region AlarmReport


        /// <summary>
        /// Generate Alarm report
        /// </summary>
        string generateAlarmReport(Report report)
        {
            // Returns the alarm HTML with register values filled in, the missing-template page
            // when the template cannot be read, or null when a device access fails or the user
            // cancels.
            Logger.Logger.Info("Generate Alarm Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");
            string template = string.Empty;
            string htmlElements = string.Empty;
            // These default to the user's request and are overridden when getNotCollected is set.
            ushort numberOfAlarm = report.numberOfReports;
            ushort startFrom = report.startFrom;
            List<string> groups = new List<string>();
            List<ushort> regIndexes = new List<ushort>();
            List<RegisterNamesFC> regNames = new List<RegisterNamesFC>();
            _backgroundMessage = "Generating Alarm Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE); //update message
            
            //parse html into local storages
            try
            {
                // The template path depends on the flow computer type.
                template = System.IO.File.ReadAllText(_appConfig.appParameters.reportTemplates.getAlarm(_appConfig.flowComputerID));
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate Alarm Report: " + ex.Message, "Generate Reports");
                // A missing template does not stop the run. An embedded placeholder page is
                // returned as normal HTML, with "^Report" replaced by "Alarm".
                Stream missingTemplateStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader missingTemplateReader = new StreamReader(missingTemplateStream);
                return missingTemplateReader.ReadToEnd().Replace("^Report", "Alarm");
            }
            // Fills groups and regIndexes with the register references found in the template;
            // these are read below and substituted at the end.
            _htmlParse.findRegisters(template, ref groups, ref regIndexes);

            #region Write and read register
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                // In this mode every alarm is read from the start. For example, a pointer value of
                // 23 reads alarms 1 to 23, whatever the user asked for.
                if (_appConfig.appParameters.historicalReports.getNotCollected == true)
                {
                    regNames.Clear();
                    regNames.Add(RegisterNamesFC.RPT_ALRM_POINTER);
                    if (readRegisters(regNames) == false)
                    {
                        return null;
                    }
                    if (_canceled == true)
                    {
                        return null;
                    }
                    startFrom = 1;
                    numberOfAlarm = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_ALRM_POINTER.ToString()).valueLive);
                }

                // Writes the alarm count to the request register before any alarm packet is
                // requested; EPLUS_TS skips this.
                if (writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, numberOfAlarm) == false)
                {
                    return null;
                }
                if (_canceled == true)
                {
                    return null;
                }
            }
            #endregion

            #region Parsing
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                groups.Add(GroupsFC.TAG_FOR_ALARMS_A.ToString());
            }
            // Drops template groups that were already read earlier in this window's life, so each
            // is read at most once.
            removeAlreadyReadGroups(ref groups);
            if (readGroups(groups) == false)
            {
                return null;
            }
            // These registers are added to regNames. When getNotCollected is set, the list still
            // holds RPT_ALRM_POINTER, so that register is read again here.
            regNames.Add(RegisterNamesFC.SYSTEM_DATE);
            regNames.Add(RegisterNamesFC.DAY_START_HOUR);
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                regNames.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            }
            if (readRegisters(regNames) == false)
            {
                return null;
            }
            if (_canceled == true)
            {
                return null;
            }
            #endregion

            #region Read rest of the reports
            int endProgress = 0;
            // Works out the per-alarm progress step against the alarm maximum, plus the remainder
            // sent after the loop.
            int progres = calculateProgresBarIncreaseOffset(MaxReports.alarm, Convert.ToInt32(numberOfAlarm), ref endProgress);
            int rest;
            // Splits the count into packets and rounds up. For example, 23 alarms at 10 per packet
            // give 2 full packets with 3 left over, so 3 packets are read. A count of 0 reads no
            // packets.
            int num = Math.DivRem(Convert.ToInt32(numberOfAlarm), this.alarmsPerPacket, out rest);
            if (rest != 0)
            {
                num ++;
            }
            for (ushort name = 0; name < num; name++)
            {
                // Each packet starts alarmsPerPacket after the previous one; with startFrom 1 the
                // requests are 1, 11 and 21.
                if (writeRegister(RegisterNamesFC.CAPTURE_HALARM_REQUEST, (ushort)(startFrom + (name * this.alarmsPerPacket)))==false)
                {
                    return null;
                }
                if (_canceled == true)
                {
                    return null;
                }
                // The template group list is reused, and it holds only the historical alarm group
                // for each packet read.
                groups.Clear(); 
                groups.Add(GroupsFC.HISTORICAL_ALARM.ToString());
                delay();
                if (readGroups(groups) == false)
                {
                    return null;
                }
                if (_canceled == true)
                {
                    return null;
                }
                // The last packet adds only the leftover alarms (3 in the example above); every
                // other packet adds a full packet.
                if ((name == (num - 1)) && (rest != 0))
                {
                    addAlarmsToHTML(ref htmlElements, Convert.ToUInt16(rest), progres);
                }
                else
                {
                    addAlarmsToHTML(ref htmlElements, this.alarmsPerPacket, progres);
                }
            }
            // Sends the remainder from calculateProgresBarIncreaseOffset; for example, a maximum
            // of 100 over 23 alarms gives a step of 4 and a remainder of 100 − 92 = 8.
            _backgroundWorker.ReportProgress(endProgress, bwReportMessages.INCREASE);

            #endregion
            // Fills register values into the template, then replaces the empty alarm placeholder
            // row with the rows built above.
            return _htmlParse.replaceRegWithValues(template, regIndexes).Replace("<tr id=\"alarm\"></tr>", htmlElements);
        }
        #endregion
    }
}

/*
 * Holds the application's settings as plain objects whose constructors fill in defaults, so a new
 * object can be used before any saved values are applied. Most paths are built from a per-user
 * special folder followed by the company and product names from Information. The two template
 * defaults in TemplatesPath come instead from the process's current directory at the moment of
 * construction. TemplateParameters keeps one TemplatesPath per device model, and its get methods
 * pick one by FlowComputer value, sending any value without a case to the EChartPlus set.
 * GraphicalCharts and HistoricalReports build one entry per value of the ChartName and ReportName
 * enums, and DiagnosticScreenParameters packs eleven switches into the low eleven bits of an int
 * and unpacks them again.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Controls;
using Dynacom.Reports;
using PRIVORA.Dynacom;
using PRIVORA.Dynacom.LanguageManager;
namespace Dynacom.AppSettingsClasses
{
    /// <summary>
    /// Report template file paths grouped by device model, plus the default folders for saved
    /// reports and configuration. Callers ask for a template by report kind and FlowComputer value
    /// through the get methods, which read the matching TemplatesPath.
    /// </summary>
    public class TemplateParameters
    {
        /// <summary>
        /// One template set per model, each created in the constructor. The setters accept any
        /// value, including null; after a null is assigned, any get method that selects that model
        /// throws a NullReferenceException.
        /// </summary>
        TemplatesPath _EChartPlus;
        TemplatesPath _FlowPro;
        TemplatesPath _EChart;
        TemplatesPath _ELite;
        TemplatesPath _ELite_EXP;
        TemplatesPath _EPlusTS;         
        /// <summary>
        /// These start empty and are filled by defaultValues, which the constructor calls last.
        /// </summary>
        string _defaultDirForReports = String.Empty;
        string _defaultDirForConfiguration = String.Empty;

        /// <summary>
        /// Each new TemplatesPath fills in its own snapshot and alarm defaults, so all six sets
        /// have those two paths and empty strings for the rest. defaultValues then sets only the
        /// two folder strings.
        /// </summary>
        public TemplateParameters()
        {
            _EChartPlus = new TemplatesPath();
            _FlowPro = new TemplatesPath();
            _EChart = new TemplatesPath();
            _ELite = new TemplatesPath();
            _ELite_EXP = new TemplatesPath();
            _EPlusTS = new TemplatesPath();
            defaultValues();
        }


        public TemplatesPath EChartPlus
        {
            get
            {
                return _EChartPlus;
            }
            set
            {
                _EChartPlus = value;
            }
        }

        public TemplatesPath FlowPro
        {
            get
            {
                return _FlowPro;
            }
            set
            {
                _FlowPro = value;
            }
        }

        public TemplatesPath EChart
        {
            get
            {
                return _EChart;
            }
            set
            {
                _EChart = value;
            }
        }
        public TemplatesPath ELite
        {
            get
            {
                return _ELite;
            }
            set
            {
                _ELite = value;
            }
        }
        public TemplatesPath ELite_EXP
        {
            get
            {
                return _ELite_EXP;
            }
            set
            {
                _ELite_EXP = value;
            }
        }
        public TemplatesPath EPlusTS
        {
            get
            {
                return _EPlusTS;
            }
            set
            {
                _EPlusTS = value;
            }
        }

        public string defaultDirForReports
        {
            get
            {
                return _defaultDirForReports;
            }
            set
            {
                _defaultDirForReports = value;
            }
        }
        public string defaultDirForConfiguration
        {
            get
            {
                return _defaultDirForConfiguration;
            }
            set
            {
                _defaultDirForConfiguration = value;
            }
        }

        /// <summary>
        /// Public, so it can be called again later; it resets only the two folders and leaves the
        /// six template sets untouched. The configuration folder is
        /// ApplicationData\company\product, and the reports folder is that same path with
        /// "\Reports" appended.
        /// </summary>
        public void defaultValues()
        {

            // The strings are joined with literal backslashes instead of Path.Combine, so the
            // result is always a Windows-style path.
            _defaultDirForReports = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName() + "\\Reports";
            _defaultDirForConfiguration = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName();
        }

        /// <summary>
        /// Every model has its own case here. Any FlowComputer value not listed falls to the
        /// default branch and gets the EChartPlus alarm template.
        /// </summary>
        public string getAlarm(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            { 
                case FlowComputer.EPLUS_TS:
                    return _EPlusTS.alarmReporthPath;
                case FlowComputer.ELITE:
                    return _ELite.alarmReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.alarmReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.alarmReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.alarmReporthPath;
                default:
                    return _EChartPlus.alarmReporthPath;
            }

        }
        /// <summary>
        /// EPLUS_TS returns null rather than a path or an empty string, so callers must check for
        /// null before using the result. The other models return their stored path, which defaults
        /// to an empty string.
        /// </summary>
        public string getAudit(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            { 
                case FlowComputer.EPLUS_TS:
                    return null;
                case FlowComputer.ELITE:
                    return _ELite.auditReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.auditReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.auditReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.auditReporthPath;
                default:
                    return _EChartPlus.auditReporthPath;
            }
        }
        /// <summary>
        /// Covers the same six models as getAlarm, with the EChartPlus set as the fallback.
        /// </summary>
        public string getHourly(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            { 
                case FlowComputer.EPLUS_TS:
                    return _EPlusTS.hourlyReporthPath;
                case FlowComputer.ELITE:
                    return _ELite.hourlyReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.hourlyReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.hourlyReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.hourlyReporthPath;
                default:
                    return _EChartPlus.hourlyReporthPath;
            }
        }

        /// <summary>
        /// No case names EPLUS_TS, so an EPLUS_TS request reaches the default branch and returns
        /// the EChartPlus calibration path.
        /// </summary>
        public string getCalibration(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.ELITE:
                    return _ELite.calibrationReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.calibrationReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.calibrationReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.calibrationReporthPath;
                default:
                    return _EChartPlus.calibrationReporthPath;
            }
        }
        /// <summary>
        /// Each model has a case. The snapshot path is one of the two fields TemplatesPath fills by
        /// default, so it is non-empty unless it has been overwritten.
        /// </summary>
        public string getSnapshot(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    return _EPlusTS.snapshotPath;
                case FlowComputer.ELITE:
                    return _ELite.snapshotPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.snapshotPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.snapshotPath;
                case FlowComputer.ECHART:
                    return _EChart.snapshotPath;
                default:
                    return _EChartPlus.snapshotPath;
            }

        }

        /// <summary>
        /// Same dispatch as getHourly, but it reads the daily template field.
        /// </summary>
        public string getDailyTotal(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    return _EPlusTS.dailyReporthPath;
                case FlowComputer.ELITE:
                    return _ELite.dailyReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.dailyReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.dailyReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.dailyReporthPath;
                default:
                    return _EChartPlus.dailyReporthPath;
            }

        }
        /// <summary>
        /// Like getCalibration, EPLUS_TS has no case here and gets the EChartPlus value through the
        /// default branch.
        /// </summary>
        public string getDailyHour(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            { 
                case FlowComputer.ELITE:
                    return _ELite.dailyByHourReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.dailyByHourReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.dailyByHourReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.dailyByHourReporthPath;
                default:
                    return _EChartPlus.dailyByHourReporthPath;
            }
        }

        /// <summary>
        /// EPLUS_TS has no case, so it is served the EChartPlus monthly path.
        /// </summary>
        public string getMonthTotal(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.ELITE:
                    return _ELite.montlyReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.montlyReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.montlyReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.montlyReporthPath;
                default:
                    return _EChartPlus.montlyReporthPath;
            }
        }
        /// <summary>
        /// Same dispatch as getMonthTotal, but it reads the monthly-by-days field.
        /// </summary>
        public string getMonthDay(FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.ELITE:
                    return _ELite.montlyByDaysReporthPath;
                case FlowComputer.ELITE_EXP:
                    return _ELite_EXP.montlyByDaysReporthPath;
                case FlowComputer.FLOW_PRO:
                    return _FlowPro.montlyByDaysReporthPath;
                case FlowComputer.ECHART:
                    return _EChart.montlyByDaysReporthPath;
                default:
                    return _EChartPlus.montlyByDaysReporthPath;
            }
        }
        /// <summary>
        /// The argument is not read. Every call returns the well template path held in the EPlusTS
        /// set.
        /// </summary>
        public string getWell(FlowComputer flowComputerID)
        {
            return _EPlusTS.wellReporthPath;
        }
    }

    /// <summary>
    /// File paths of the templates for one device model, one string per report kind. Only the
    /// snapshot and alarm paths get defaults; every other path starts as an empty string.
    /// </summary>
    public class TemplatesPath
    {
        /// <summary>
        /// All fields start as empty strings, not null, so a caller that only checks for null will
        /// still receive "" for a template that was never set.
        /// </summary>
        string _snapshotPath = string.Empty;           
        string _alarmReporthPath = string.Empty;        
        string _auditReporthPath = string.Empty;       
        string _calibrationReporthPath = string.Empty;      
        string _hourlyReporthPath = string.Empty;    
        string _dailyReporthPath = string.Empty;      
        string _dailyByHourReporthPath = string.Empty;
        string _montlyReporthPath = string.Empty;       
        string _montlyByDaysReporthPath = string.Empty;     
        string _currentDataReporthPath = string.Empty;
        /// <summary>
        /// The only TemplateParameters getter that reads this field is getWell, and getWell always
        /// takes it from the EPlusTS set.
        /// </summary>
        string _wellReporthPath = string.Empty;
        /// <summary>
        /// Runs defaultValues, so each new instance captures the current directory at the moment it
        /// is constructed.
        /// </summary>
        public TemplatesPath()
        {
            defaultValues();
        }
        public string snapshotPath
        {
            get
            {                
                return _snapshotPath;
            }
            set
            {
                _snapshotPath = value;                
            }
        }

        public string alarmReporthPath
        {
            get
            {
                return _alarmReporthPath;
            }
            set
            {
                _alarmReporthPath = value;
            }
        }
        public string auditReporthPath
        {
            get
            {
                return _auditReporthPath;
            }
            set
            {
                _auditReporthPath = value;
            }
        }

        public string calibrationReporthPath
        {
            get
            {
                return _calibrationReporthPath;
            }
            set
            {
                _calibrationReporthPath = value;
            }
        }
        public string hourlyReporthPath
        {
            get
            {
                return _hourlyReporthPath;
            }
            set
            {
                _hourlyReporthPath = value;
            }
        }

        public string dailyReporthPath
        {
            get
            {
                return _dailyReporthPath;
            }
            set
            {
                _dailyReporthPath = value;
            }
        }
        public string dailyByHourReporthPath
        {
            get
            {
                return _dailyByHourReporthPath;
            }
            set
            {
                _dailyByHourReporthPath = value;
            }
        }
        public string montlyReporthPath
        {
            get
            {
                return _montlyReporthPath;
            }
            set
            {
                _montlyReporthPath = value;
            }
        }
        public string montlyByDaysReporthPath
        {
            get
            {
                return _montlyByDaysReporthPath;
            }
            set
            {
                _montlyByDaysReporthPath = value;
            }
        }

        public string currentDataReporthPath
        {
            get
            {
                return _currentDataReporthPath;
            }
            set
            {
                _currentDataReporthPath = value;
            }
        }
        public string wellReporthPath
        {
            get
            {
                return _wellReporthPath;
            }
            set
            {
                _wellReporthPath = value;
            }
        }

        /// <summary>
        /// Reads the process's current directory on each call, so the result depends on the working
        /// directory at that moment and not on the executable's location. With a current directory
        /// of C:\App, the alarm path becomes C:\App\Templates\Alarm.html. The other nine paths are
        /// not touched here.
        /// </summary>
        public void defaultValues()
        {
            string dir = Directory.GetCurrentDirectory();
            _snapshotPath = dir + "\\Templates\\Snapsot.html";
            _alarmReporthPath = dir + "\\Templates\\Alarm.html";
        }

    } // TemplatesPath end
      
 
    /// <summary>
    /// Settings for chart export: which charts are selected, the output folder, and which file
    /// formats to write.
    /// </summary>
    public class GraphicalCharts
    {
        /// <summary>
        /// Filled by defaultValues with one Chart per ChartName value. The list is exposed
        /// directly, so callers can edit it in place or replace it.
        /// </summary>
        List<Chart> _charts = new List<Chart>();
        string _chartsPath = string.Empty;
        /// <summary>
        /// Both export formats default to on, unlike the save flags in HistoricalReports, which
        /// default to off.
        /// </summary>
        bool _saveAsPNG = true;
        bool _saveAsPDF = true;

        public GraphicalCharts()
        {
            defaultValues();
        }


        public List<Chart> charts
        {
            get
            {
                return _charts;
            }
            set
            {
                _charts = value;
            }
        }
        public string chartsPath
        {
            get
            {
                return _chartsPath;
            }
            set
            {
                _chartsPath = value;
            }
        }
        public bool saveAsPNG
        {
            get
            {
                return _saveAsPNG;
            }
            set
            {
                _saveAsPNG = value;
            }
        }
        public bool saveAsPDF
        {
            get
            {
                return _saveAsPDF;
            }
            set
            {
                _saveAsPDF = value;
            }
        }
           
        /// <summary>
        /// The charts folder is placed under the Personal (documents) folder, whereas most other
        /// default paths in this file are under ApplicationData.
        /// </summary>
        private void defaultValues()
        {
            _chartsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName();
            Chart ch;
            // Enum.GetValues returns the values sorted by their underlying numbers, so the list
            // order follows the enum's numeric order. Each chart starts unchecked because the
            // Chart constructor sets isChecked to false.
            foreach (ChartName chartName in Enum.GetValues(typeof(ChartName)))
            {
                ch = new Chart();
                ch.name = chartName;            
                _charts.Add(ch);
            }
           
        }
    }
     
      
    /// <summary>
    /// One selectable chart: which ChartName it is and whether it is checked for export.
    /// </summary>
    public class Chart
    {
        ChartName _name;       
        bool _isChecked;

        public Chart()
        {
            defaultValues();
        }

        public ChartName name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }        
        public bool isChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
            }
        }
       

        /// <summary>
        /// AVERAGE_DAY_DP is only a starting value; GraphicalCharts overwrites name right after
        /// construction.
        /// </summary>
        private void defaultValues()
        {
            _name = ChartName.AVERAGE_DAY_DP;
            _isChecked = false;           
        }
    } // end Chart
         
    /// <summary>
    /// Options for collecting historical reports: which reports to read, the output and naming
    /// choices, the automatic poll schedule, and the export formats.
    /// </summary>
    public class HistoricalReports
    {
        /// <summary>
        /// Filled by defaultValues with one Report per ReportName value, in the enum's numeric
        /// order.
        /// </summary>
        List<Report> _reports = new List<Report>();
        /// <summary>
        /// All of these output and naming flags default to false except overwrite, which
        /// defaultValues sets to true.
        /// </summary>
        bool _getNotCollected;       
        bool _programVariable;
        bool _grossHourlyReport;
        bool _meterIDasName;
        bool _overwrite;       
        bool _saveAsHTML;
        bool _saveAsPDF;
      
        /// <summary>
        /// reportName defaults to "NewReport", and defaultExForReport defaults to ".dfm" with the
        /// leading dot included.
        /// </summary>
        string _reportName;
        string _defaultExForReport;

        /// <summary>
        /// Polling schedule. The first poll date and time are kept as strings, not DateTime values,
        /// so any code that reads them has to parse them.
        /// </summary>
        bool _autoPoll;
        bool _firstPollStartTime10Sec;
        string _firstPollDate;
        string _firstPollTime;
        bool _pollOnce;
        /// <summary>
        /// Plain ints with no range check in the setters; both default to 0.
        /// </summary>
        int _pollMinutes;
        int _pollSeconds;

        /// <summary>
        /// Export format switches, all off by default.
        /// </summary>
        bool _cfxFormat;
        bool _cfxV8Format;
        bool _PRIRONORFormat;
        int _PGASperiod;
        int _PGASdetail;


        public HistoricalReports()
        {
            defaultValues();
        }
        
        public List<Report> reports
        {
            get
            {
                return _reports;
            }
            set
            {
                _reports = value;
            }
        }
        public bool getNotCollected
        {
            get
            {
                return _getNotCollected;
            }
            set
            {
                _getNotCollected = value;
            }
        }
        public bool programVariable
        {
            get
            {
                return _programVariable;
            }
            set
            {
                _programVariable = value;
            }
        }
        public bool meterIDasName
        {
            get
            {
                return _meterIDasName;
            }
            set
            {
                _meterIDasName = value;
            }
        }
        public bool overwrite
        {
            get
            {
                return _overwrite;
            }
            set
            {
                _overwrite = value;
            }
        }
      
        public bool saveAsHTML
        {
            get
            {
                return _saveAsHTML;
            }
            set
            {
                _saveAsHTML = value;
            }
        }
        public bool saveAsPDF
        {
            get
            {
                return _saveAsPDF;
            }
            set
            {
                _saveAsPDF = value;
            }
        }
        
        public bool grossHourlyReport
        {
            get
            {
                return _grossHourlyReport;
            }
            set
            {
                _grossHourlyReport = value;
            }
        }
        public string reportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                _reportName = value;
            }
        }
        public string defaultExForReport
        {
            get
            {
                return _defaultExForReport;
            }
            set
            {
                _defaultExForReport = value;
            }
        }
        public bool autoPoll
        {
            get
            {
                return _autoPoll;
            }
            set
            {
                _autoPoll = value;
            }
        }
        public bool firstPollStartTime10Sec
        {
            get
            {
                return _firstPollStartTime10Sec;
            }
            set
            {
                _firstPollStartTime10Sec = value;
            }
        }
        public string firstPollDate
        {
            get
            {
                return _firstPollDate;
            }
            set
            {
                _firstPollDate = value;
            }
        }
        public string firstPollTime
        {
            get
            {
                return _firstPollTime;
            }
            set
            {
                _firstPollTime = value;
            }
        }
        public bool pollOnce
        {
            get
            {
                return _pollOnce;
            }
            set
            {
                _pollOnce = value;
            }
        }
        public int pollMinutes
        {
            get
            {
                return _pollMinutes;
            }
            set
            {
                _pollMinutes = value;
            }
        }
        public int pollSeconds
        {
            get
            {
                return _pollSeconds;
            }
            set
            {
                _pollSeconds = value;
            }
        }

        public bool cfxFormat
        {
            get
            {
                return _cfxFormat;
            }
            set
            {
                _cfxFormat = value;
            }
        }
        public bool cfxV8Format
        {
            get
            {
                return _cfxV8Format;
            }
            set
            {
                _cfxV8Format = value;
            }
        }
        public bool PRIRONORFormat
        {
            get
            {
                return _PRIRONORFormat;
            }
            set
            {
                _PRIRONORFormat = value;
            }
        }
        public int PGASperiod
        {
            get
            {
                return _PGASperiod;
            }
            set
            {
                _PGASperiod = value;
            }
        }
        public int PGASdetail
        {
            get
            {
                return _PGASdetail;
            }
            set
            {
                _PGASdetail = value;
            }
        }

        /// <summary>
        /// Gives every setting an explicit value and then builds the report list. The list is
        /// appended to, not cleared, so calling this a second time would add a duplicate entry for
        /// each report name.
        /// </summary>
        private void defaultValues()
        {
            string binDir = Directory.GetCurrentDirectory();
            _getNotCollected = false;
            _programVariable = false;
            _grossHourlyReport = false;
            _meterIDasName = false;
            _saveAsHTML = false;
            _saveAsPDF = false;
            _defaultExForReport = ".dfm";
            _reportName = "NewReport";
            // overwrite is the only flag here that defaults to true.
            _overwrite = true;

            _autoPoll = false;
            _firstPollStartTime10Sec = false;
            // DateTime.ToString uses the current culture's short date plus long time pattern. The
            // stored text therefore depends on the machine's regional settings when the object is
            // built, and it holds a time as well as the date.
            _firstPollDate = DateTime.Now.ToString();
            // ToLongTimeString also follows the current culture's long time pattern. Because this
            // value and firstPollDate are each taken from a separate DateTime.Now call, they can
            // differ by a tick.
            _firstPollTime = DateTime.Now.ToLongTimeString();
            // pollOnce defaults to true while autoPoll defaults to false.
            _pollOnce = true;
            _pollMinutes = 0;
            _pollSeconds = 0;

            _cfxFormat = false;
            _cfxV8Format = false;
            _PRIRONORFormat = false;
            _PGASdetail = 0;
            // PGASperiod defaults to 1 and PGASdetail to 0. Both matter only when PRIRONORFormat is
            // on.
            _PGASperiod = 1;

            Report report;
            // Each new Report starts with one report, starting from 1, and unchecked. Only the
            // name is changed here, to the enum value being visited.
            foreach (ReportName reportName in Enum.GetValues(typeof(ReportName)))
            {
                report = new Report();
                report.name = reportName;              
                _reports.Add(report);
            }           
         
        }
    }
     
    /// <summary>
    /// One historical report entry: which report it is, how many to read, the starting position,
    /// and whether it is selected.
    /// </summary>
    public class Report
    {
        ReportName _name;
        /// <summary>
        /// UInt16 limits both counts to the range 0 through 65535. The setters apply no further
        /// checks, so 0 is accepted.
        /// </summary>
        UInt16 _numberOfReports;
        UInt16 _startFrom;
        bool _isChecked;

        public Report()
        {
            defaultValues();
        }

        public ReportName name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public UInt16 numberOfReports
        {
            get
            {
                return _numberOfReports;
            }
            set
            {
                _numberOfReports = value;
            }
        }
        public UInt16 startFrom
        {
            get
            {
                return _startFrom;
            }
            set
            {
                _startFrom = value;
            }
        }
        public bool isChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
            }
        }

        /// <summary>
        /// ALARM is only a placeholder; HistoricalReports sets name right after construction. Both
        /// counts start at 1.
        /// </summary>
        private void defaultValues()
        {
            _name = ReportName.ALARM;
            _numberOfReports = 1;
            _startFrom = 1;
            _isChecked = false;           
        }
    } // end Report
     
 
    /// <summary>
    /// Folder and contact details used when a log is created. All values are kept as plain strings
    /// without validation.
    /// </summary>
    public class CreateLog
    {
        string _createLogFolder;
        string _createLogUserName;
        string _createLogMail;
        string _createLogTelephone;
        string _createLogCompany;
        string _createLogDescription;

        /// <summary>
        /// Description is not assigned here, so it starts as null while the other four contact
        /// strings start empty.
        /// </summary>
        public CreateLog()
        {
            // The folder is ApplicationData\company\product\LogTmp, built the same way as the
            // other per-user folders in this file.
            _createLogFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName() + "\\LogTmp";
            _createLogUserName = "";
            _createLogMail = "";
            _createLogTelephone = "";
            _createLogCompany = "";
        }

        public string Folder
        {
            get
            {
                return _createLogFolder;
            }
            set
            {
                _createLogFolder = value;
            }
        }
        public string Name
        {
            get
            {
                return _createLogUserName;
            }
            set
            {
                _createLogUserName = value;
            }
        }
        public string Mail
        {
            get
            {
                return _createLogMail;
            }
            set
            {
                _createLogMail = value;
            }
        }
        public string Telephone
        {
            get
            {
                return _createLogTelephone;
            }
            set
            {
                _createLogTelephone = value;
            }
        }
        public string Company
        {
            get
            {
                return _createLogCompany;
            }
            set
            {
                _createLogCompany = value;
            }
        }
        public string Description
        {
            get
            {
                return _createLogDescription;
            }
            set
            {
                _createLogDescription = value;
            }
        }
    } // end CreateLog

    /// <summary>
    /// Eleven on/off switches for diagnostic screen items, which can also be read and written as
    /// one int bit mask through setFlag and getFlag.
    /// </summary>
    public class DiagnosticScreenParameters
	{
        /// <summary>
        /// The auto-properties already start as false; defaultValues sets the same values
        /// explicitly.
        /// </summary>
        public DiagnosticScreenParameters()
        {
            defaultValues();
        }
        public bool isOutputMeterEnabled {
            get;
            set;
        }
        public bool isBSWMeterEnabled {
            get;
            set;
            }

        public bool isPlungerEnabled {
            get;
            set;
            }
        public bool isSWOutputEnabled {
            get;
            set;
            }

        public bool isStatusEnabled {
            get;
            set;
            }

        public bool isAuxiliary1Enabled {
            get;
            set;
            }

        public bool isAuxiliary2Enabled {
            get;
            set;
            }
        public bool isSpare1Enabled {
            get;
            set;
            }
        public bool isSpare2Enabled {
            get;
            set;
            }
        public bool isSpare3Enabled {
            get;
            set;
            }

        public bool isSpare4Enabled {
            get;
            set;
            }

        /// <summary>
        /// Bit n of flag sets the nth switch, for bits 0 through 10 (values 1 to 1024). For
        /// example, flag 37 (1+4+32) turns on OutputMeter, Plunger and Auxiliary1 and turns every
        /// other switch off. Every switch is assigned on every call, so no earlier state survives.
        /// Bits above 1024 are ignored, including the sign bit of a negative value.
        /// </summary>
        public void setFlag(int flag)
        {
            /* we want to be 11 flags ! */
            if ((flag & 1) == 0)
                isOutputMeterEnabled = false;
            else
                isOutputMeterEnabled = true;

            if ((flag & 2) == 0)
                isBSWMeterEnabled = false;
            else
                isBSWMeterEnabled = true;

            if ((flag & 4) == 0)
                isPlungerEnabled = false;
            else
                isPlungerEnabled = true;

            if ((flag & 8) == 0)
                isSWOutputEnabled = false;
            else
                isSWOutputEnabled = true;

            if ((flag & 16) == 0)
                isStatusEnabled = false;
            else
                isStatusEnabled = true;

            if ((flag & 32) == 0)
                isAuxiliary1Enabled = false;
            else
                isAuxiliary1Enabled = true;

            if ((flag & 64) == 0)
                isAuxiliary2Enabled = false;
            else
                isAuxiliary2Enabled = true;

            if ((flag & 128) == 0)
                isSpare1Enabled = false;
            else
                isSpare1Enabled = true;

            if ((flag & 256) == 0)
                isSpare2Enabled = false;
            else
                isSpare2Enabled = true;

            if ((flag & 512) == 0)
                isSpare3Enabled = false;
            else
                isSpare3Enabled = true;

            if ((flag & 1024) == 0)
                isSpare4Enabled = false;
            else
                isSpare4Enabled = true;
        }

        /// <summary>
        /// The inverse of setFlag. Each true switch ORs in its bit, so Plunger plus Spare4 gives 4
        /// + 1024 = 1028. setFlag(getFlag()) leaves the switches as they were, and getFlag after
        /// setFlag(x) returns x &amp; 2047.
        /// </summary>
        public int getFlag()
        {
            int flags = 0;
            if (this.isOutputMeterEnabled) flags |= 1;
            if (this.isBSWMeterEnabled) flags |= 2;
            if (this.isPlungerEnabled) flags |= 4;
            if (this.isSWOutputEnabled) flags |= 8;
            if (this.isStatusEnabled) flags |= 16;
            if (this.isAuxiliary1Enabled) flags |= 32;
            if (this.isAuxiliary2Enabled) flags |= 64;
            if (this.isSpare1Enabled) flags |= 128;
            if (this.isSpare2Enabled) flags |= 256;
            if (this.isSpare3Enabled) flags |= 512;
            if (this.isSpare4Enabled) flags |= 1024;

            return flags;
        }

        /// <summary>
        /// Every switch starts off, so getFlag on a new object returns 0.
        /// </summary>
        private void defaultValues()
        {
            isOutputMeterEnabled = false;
            isBSWMeterEnabled = false;
            isPlungerEnabled = false;
            isSWOutputEnabled = false;
            isStatusEnabled = false;
            isAuxiliary1Enabled = false;
            isAuxiliary2Enabled= false;
            isSpare1Enabled = false;
            isSpare2Enabled = false;
            isSpare3Enabled = false;
            isSpare4Enabled = false;
         }
	}

	/// <summary>
	/// Six independent on/off settings for gas, oil and water items and their unit choices. All six
	/// start false.
	/// </summary>
	public class FlowRateTS
	{
        bool _gas1;
        bool _gas2;
        bool _water;
        bool _waterUnit;
        bool _oil;
        bool _oilUnit;
        
        public FlowRateTS()
        {
            defaultValues();
        }
        public bool gas1
        {
            get
            {
                return _gas1;
            }
            set
            {
                _gas1 = value;
            }
        }
        public bool gas2
        {
            get
            {
                return _gas2;
            }
            set
            {
                _gas2 = value;
            }
        }
        public bool oil
        {
            get
            {
                return _oil;
            }
            set
            {
                _oil = value;
            }
        }
        public bool oilUnit
        {
            get
            {
                return _oilUnit;
            }
            set
            {
                _oilUnit = value;
            }
        }
        public bool water
        {
            get
            {
                return _water;
            }
            set
            {
                _water = value;
            }
        }
        public bool waterUnit
        {
            get
            {
                return _waterUnit;
            }
            set
            {
                _waterUnit = value;
            }
        }

        /// <summary>
        /// All six fields are set to false, the same as their default field values.
        /// </summary>
        private void defaultValues()
        {
            _gas1 = false;
            _gas2 = false;
            _water = false;
            _waterUnit = false;
            _oilUnit = false;
            _oil = false;
        }

    }

    /* Help paramters*/
    public class HelpParameters
    {
        /// <summary>
        /// Help display options and file locations, filled with defaults in the constructor.
        /// </summary>
        public bool isCustomNotesVisible {
            get;
            set;
        }
        public bool showNotificationsInHelp {
            get;
            set;
        }
        public string customNotesPath {
            get;
            set;
        }        
        public string customHelpPagesPath {
            get;
            set;
        }
        public HelpParameters ()
        {
            defaultValues();
        }
        /// <summary>
        /// Both visibility options default to on. The notes file goes under ApplicationData, but
        /// the help pages folder goes under Personal, so the two paths have different roots.
        /// </summary>
        private void defaultValues()
        {
            showNotificationsInHelp = true;
            isCustomNotesVisible = true;
            customNotesPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName() + "\\CustomNotes.cn";
            customHelpPagesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName();

        }
    }

    /// <summary>
    /// The name of the selected skin and the folder where skins are kept.
    /// </summary>
    public class SkinParameters
    {
        public string skinPath {
            get;
            set;
        }
        public string currentSkin {
            get;
            set;
        }
        public SkinParameters()
        {
            defaultValues();
        }
        /// <summary>
        /// The skin name defaults to "Default", and the folder is
        /// ApplicationData\company\product\Skins.
        /// </summary>
        private void defaultValues()
        {
            currentSkin = "Default";
            skinPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName() + "\\Skins";

        }
        
    }

    /// <summary>
    /// Wiring document paths for each device model, plus a Common list shared by all models. Every
    /// list starts with a default path per drawing and is never null after construction.
    /// </summary>
    public class WiringPaths
    {
        /// <summary>
        /// Lists are returned by reference, so callers change the stored paths in place. A setter
        /// can replace a list, including with null.
        /// </summary>
        List<string> _EChartPlus;
        List<string> _FlowPro;
        List<string> _EChart;
        List<string> _ELite;
        List<string> _ELite_EXP;
        List<string> _EPlusTS;
        List<string> _Common;

        /// <summary>
        /// The lists must exist before defaultValues runs, because addDefaultPaths appends to them
        /// rather than creating them.
        /// </summary>
        public WiringPaths()
        {
            _EChartPlus = new List<string>();
            _FlowPro = new List<string>();
            _EChart = new List<string>();
            _ELite = new List<string>();
            _ELite_EXP = new List<string>();
            _EPlusTS = new List<string>();
            _Common = new List<string>();
            defaultValues();
        }


        public List<string>  EChartPlus
        {
            get
            {
                return _EChartPlus;
            }
            set
            {
                _EChartPlus = value;
            }
        }

        public List<string>  FlowPro
        {
            get
            {
                return _FlowPro;
            }
            set
            {
                _FlowPro = value;
            }
        }

        public List<string> EChart
        {
            get
            {
                return _EChart;
            }
            set
            {
                _EChart = value;
            }
        }
        public List<string> ELite
        {
            get
            {
                return _ELite;
            }
            set
            {
                _ELite = value;
            }
        }
        public List<string> ELite_EXP
        {
            get
            {
                return _ELite_EXP;
            }
            set
            {
                _ELite_EXP = value;
            }
        }
        public List<string> EPlusTS
        {
            get
            {
                return _EPlusTS;
            }
            set
            {
                _EPlusTS = value;
            }
        }
        public List<string> Common
        {
            get
            {
                return _Common;
            }
            set
            {
                _Common = value;
            }
        }

        

        /// <summary>
        /// One default path per drawing WiringPNGGenerateTool saves, in the order it saves them;
        /// the paths stored in the registry replace these one by one.
        /// </summary>
        private void defaultValues()
        {
            // This one array is shared by EChartPlus, EPlusTS, FlowPro and EChart; the count
            // passed with it decides how many entries each model takes from the front.
            string[] drawings = { "Terminals", "MainSerialPortRS232", "MainSerialPortRS485", "ExtraSerialPort", "AnalogOutput", "StatusInput", "SwitchOutput", "FrequencyInputs", "AnalogInput", "RTD" };
            addDefaultPaths(_EChartPlus, "EChartPlus", drawings, 10);
            addDefaultPaths(_EPlusTS, "EPlusTS", drawings, 10);
            addDefaultPaths(_FlowPro, "FlowPro", drawings, 10);
            // With a count of 8, EChart takes Terminals through FrequencyInputs and leaves out
            // AnalogInput and RTD, so its list holds 8 paths against 10 for the three models
            // above.
            addDefaultPaths(_EChart, "EChart", drawings, 8);
            // ELite has its own five-name list, with no RS485 port and no output or frequency
            // drawings, and it takes all five names.
            addDefaultPaths(_ELite, "ELite", new string[] { "Terminals", "MainSerialPortRS232", "ExtraSerialPort", "AnalogInput", "RTD" }, 5);
            // ELite_EXP has its own twelve-name list, which adds RelayOutput and splits the analog
            // inputs into two drawings; the count matches its length.
            addDefaultPaths(_ELite_EXP, "ELite_EXP", new string[] { "Terminals", "MainSerialPortRS232", "MainSerialPortRS485", "ExtraSerialPort", "AnalogOutput", "StatusInput", "SwitchOutput", "RelayOutput", "FrequencyInputs", "AnalogInputs1234", "AnalogInputs56", "RTD" }, 12);
            // Common gets a single drawing shared by all models.
            addDefaultPaths(_Common, "Common", new string[] { "MultivariableInput" }, 1);
        }

        /// <summary>
        /// Adds the first count drawings as WiringDrawings\model\drawing.png in the program's
        /// application data folder.
        /// </summary>
        private static void addDefaultPaths(List<string> paths, string model, string[] drawings, int count)
        {
            // Gives, for example, ApplicationData\company\product\WiringDrawings\EChart\ for model
            // "EChart", so the first path becomes that folder plus "Terminals.png".
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Information.getCompanyName() + "\\" + Information.getProductName() + "\\WiringDrawings\\" + model + "\\";
            // count must not exceed drawings.Length. A larger count throws
            // IndexOutOfRangeException after the earlier paths have already been added. The
            // entries are appended, so any paths already in the list stay in front of them.
            for (int i = 0; i < count; i++)
            {
                paths.Add(folder + drawings[i] + ".png");
            }
        }

    }


   
}

/*
 * Reads chart data from a flow computer over Modbus on a background worker and turns it into
 * circular chart pages. The pages are shown in a document viewer and can also be saved as PNG
 * files and a PDF. The Loaded handler sizes the progress bar and starts the worker. The worker
 * loads axis and header registers, derives the week and month windows from the device clock, then
 * walks each supported chart category, filling shared lists and ChartViewModel objects. Each
 * category's models go to the UI thread through ReportProgress, which builds one page and sets
 * _added so the worker can go on; progress, errors and completion travel through the same switch,
 * which finally closes the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Logger;
using PdfSharp.Pdf;
using Dynacom.AppSettingsClasses;
using System.ComponentModel;
using System.Threading;
using System.Windows.Documents;
using Dynacom.MyControls;
using System.IO.Ports;
using Dynacom.BasicClasses;

namespace Dynacom.Chart
{
    public partial class ChartGenerateWindow : Window
    {
        /// <summary>
        /// Packets requested for the weekly history. ReadWeekMonthData takes five entries from each
        /// packet except the last, which gives (69 − 1) % 5 = 3. A full run therefore yields 68 × 5
        /// + 3 = 343 hourly entries, more than the 168 a week chart keeps.
        /// </summary>
        private const Int32 _weekPacketNumber = 69;
        /// <summary>
        /// Packets for the monthly history: 167 full packets of five entries plus (168 − 1) % 5 = 2
        /// from the last, 837 entries in all, against the at most 744 hours a month chart shows.
        /// SetNumberOfCharts counts 168 − 69 = 99 reads for months when weekly charts were already
        /// counted.
        /// </summary>
        private const Int32 _monthPacketNumber = 168;

        /// <summary>
        /// Hours in a day. It sets the 24 passes of the daily decode (four points each, 96 in all),
        /// the divisor for corrected-volume scales and, times the days of a month, the month length
        /// in hours.
        /// </summary>
        private const Int32 _dayHoursNumber = 24;
        /// <summary>
        /// Point count of a weekly chart, 7 × 24; GetWeekValidPeriod trims or pads its result to
        /// exactly this many entries.
        /// </summary>
        private const Int32 _weekHoursNumber = 168;
        /// <summary>
        /// Point count of a monthly chart, 31 × 24; shorter months are padded up to it with gap
        /// entries at the front.
        /// </summary>
        private const Int32 _monthHoursNumber = 744;

        /// <summary>
        /// Value stored for every filler point, whether it carries a real hour
        /// (FillChartWithEmptyData, hour padding) or _gapTime.
        /// </summary>
        private const Double _gapValue = 0.0;

        /// <summary>
        /// Shared configuration received by reference. Every register read and write here goes
        /// through its Modbus table, and it also holds the chart settings: checked charts, output
        /// folder and PNG/PDF options.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// View models of the category being processed. They are filled on the worker thread, then
        /// turned into one page and cleared by AddChartsToDocument on the UI thread.
        /// </summary>
        private List<ChartViewModel> _generatedChartViewModels = new List<ChartViewModel>();
        /// <summary>
        /// Runs ReadChartParameters and GenerateCharts off the UI thread; every UI change is posted
        /// back through ReportProgress with a bwChartMessages value as the user state.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Text handed to the UI by MESSAGE, ERROR and COMPLETED reports. SendProgressMessage
        /// writes it, and so do the Modbus helpers, which put the table's error text here when a
        /// read or write fails.
        /// </summary>
        private String _backgroundMessage;
        /// <summary>
        /// Collects one FixedPage per category; it is given to the viewer only when the run ends
        /// without cancellation.
        /// </summary>
        private FixedDocument _fixedDocumentChartsNew = new FixedDocument();
        private DocumentViewer _documentViewerCharts;
        /// <summary>
        /// Grid the chart control is placed in while its PNG, PDF page and fixed page are produced;
        /// it is emptied again straight after.
        /// </summary>
        private Grid _maskGrid;

        private SortedDictionary<DateTime, Double>[] _chartWeekMonthDataValuesDict = new SortedDictionary<DateTime, Double>[4];
        /// <summary>
        /// Latest well test values for the current chart, in read order. ReadLatestWellData clears
        /// it first, so each well chart rereads all of its packets.
        /// </summary>
        private List<KeyValuePair<DateTime, Double>> _chartLatestWellDataValuesList = new List<KeyValuePair<DateTime, Double>>();

        /// <summary>
        /// Cache of the weekly and monthly history, one series per index: 0 DP, 1 PF, 2 TF, 3 NET,
        /// the order AddWeekMonthDataToMultiMap receives them. Once it is non-empty, later weekly
        /// and monthly charts skip the device read and only slice it.
        /// </summary>
        private DateTimeDoubleMultiMap[] _chartWeekMonthDataValuesMultiMap = new DateTimeDoubleMultiMap[4];

        /// <summary>
        /// Newest hour handled so far while decoding week and month packets. Each new date is
        /// compared with it to find missing hours, and after the data runs out it is stepped back
        /// one hour per filler.
        /// </summary>
        DateTime _lastReadDate;
        /// <summary>
        /// Month window bounds, set once by SetValidDates before any chart is read. The start is
        /// the first of the previous month and the end the start of the current month (or the next
        /// hour when the clock sits in a month's last hour).
        /// </summary>
        DateTime _lastValidMonthDate;
        DateTime _firstValidMonthDate;
        /// <summary>
        /// Week window bounds from SetValidDates. The end is Monday 00:00 of the current week, and
        /// the start is the date part of that Monday minus seven days and one hour, which is a
        /// Sunday.
        /// </summary>
        DateTime _lastValidWeekDate;
        DateTime _firstValidWeekDate;
        DateTime _lastDate;

        /// <summary>
        /// PDF that receives one page per category when PDF saving is on; it is written to disk
        /// once, in the COMPLETED branch.
        /// </summary>
        private PdfDocument _pdfDocument = new PdfDocument();

        /// <summary>
        /// Category being processed. AddChartsToDocument reads it on the UI thread to name the PNG
        /// file, so it is set before any ADD_CHARTS report for that category.
        /// </summary>
        private ChartCategory _chartCategory;

        private ChartViewModel _generatedChartViewModel = new ChartViewModel();
        /// <summary>
        /// Header text shown in the middle of every page. A single instance is reused, so each page
        /// shows the lines left by the last chart read for its category.
        /// </summary>
        private ChartCenterViewModel _chartCenterViewModel = new ChartCenterViewModel();

        /// <summary>
        /// Handshake between the threads. Chart readers set it false before adding a view model,
        /// AddChartsToDocument sets it true once the page exists, and GenerateCharts polls it
        /// before moving to the next category.
        /// </summary>
        private Boolean _added = true;
        /// <summary>
        /// The configuration's live-reading flag as it was on entry; Window_Closing writes it back
        /// after the constructor forced it on.
        /// </summary>
        private Boolean _liveReading = true;

        // Aborted flags
        private Boolean _cancancel = false;
        /// <summary>
        /// Raised by the Cancel button, by a blocked close request and by the readers when a Modbus
        /// call fails. Every read loop and the page wait check it, and it keeps the finished
        /// document from being shown.
        /// </summary>
        private Boolean _canceled = false;
        /// <summary>
        /// Set on the UI thread by an ERROR report; it chooses whether COMPLETED shows the error
        /// text or the abort notice.
        /// </summary>
        private Boolean _error = false;
        /// <summary>
        /// Latches when a week or month entry has a date that does not parse. From then on no
        /// packet is requested, and each remaining entry becomes a filler one hour older than the
        /// previous one.
        /// </summary>
        private Boolean _noMoreData = false;
        /// <summary>
        /// Guards the one-time seeding of _lastReadDate from the first parsed entry, so that entry
        /// is never treated as a gap.
        /// </summary>
        private Boolean _lastDateSetted = false;

        // Date used for empty chart elements
        private DateTime _gapTime = new DateTime(1900, 1, 1);

        /// <summary>
        /// Generate Charts Window constructor 
        /// </summary>
        /// <param name="appConfig">Application Configuration</param>
        /// <param name="documentViewerCharts">Document view controller</param>
        /// <param name="maskGrid">Mask grid controller</param>
        public ChartGenerateWindow(ref AppConfig appConfig, DocumentViewer documentViewerCharts, Grid maskGrid)
        {
            InitializeComponent();

            // The four history series must exist before ReadChartDataWeeklyMonthly asks for their
            // key count.
            InitWeekMonthDataArray();

            _appConfig = appConfig;
            // The live flag is saved and then forced on, together with the Modbus table's own
            // flag, while the window is open; Window_Closing puts _appConfig.live back.
            _liveReading = _appConfig.live;
            _appConfig.live = true;

            _appConfig.modbusTableFunctions.liveReading = true;

            _documentViewerCharts = documentViewerCharts;
            _maskGrid = maskGrid;

            // Create and initialize the backgroundWorker
            _backgroundWorker = new BackgroundWorker();
            // Progress reports are the only channel from the worker to the UI. The read loops stop
            // on _canceled rather than on the worker's own cancellation flag.
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            // Set the callbacks
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            // No RunWorkerCompleted handler is attached; the end of the run is signalled by the
            // COMPLETED report that DoWork posts last.
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);

            // Background Message
            _backgroundMessage = String.Empty;

            // Cancel window operation with Esc key
            this.KeyDown += Esc_KeyDown;
        }

        /// <summary>
        /// Background worker process  
        /// Set variables and generate charts
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">If argument</param>
        void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Read Chart Parameters from FC
            ReadChartParameters();

            // Generate Charts
            GenerateCharts();

            // Completed charts
            _backgroundWorker.ReportProgress(1, bwChartMessages.COMPLETED); 
        }

        /// <summary>
        /// Report background worker process progress
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">If argument</param>
        void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker was started from the UI thread, so reports are handled on the UI thread
            // in the order posted and each case may touch controls. The progress number is used
            // only by CORRECT_PROGRESS, where it is added to the bar's maximum. UserState must be
            // a bwChartMessages value, or the cast throws.
            switch ((bwChartMessages)e.UserState)
            {
                // Send message to progress dialog
                case bwChartMessages.MESSAGE:
                    // _backgroundMessage is read when the report is handled, not when it was
                    // posted, so the text shown is whatever the worker set last.
                    myTextBlockMessage.Text = _backgroundMessage;
                    Logger.Logger.Info(_backgroundMessage, this.ToString());
                    break;

                // Increase Progress Bar
                case bwChartMessages.INCREASE:
                    IncreaseProgress();
                    break;

                // Making a correction of progress bar
                case bwChartMessages.CORRECT_PROGRESS:
                    progressBar.Maximum += e.ProgressPercentage;
                    break;

                // Error in Modbus communication
                case bwChartMessages.ERROR:
                    // Only sets the flag. The failing caller has already set _canceled, and
                    // ReadPacketData or WriteRegister has already put the error text into
                    // _backgroundMessage for the final dialog.
                    _error = true;
                    break;

                // Add Page to Fixed Document of charts
                case bwChartMessages.ADD_CHARTS:
                    // Builds the page for the current category and releases the worker waiting in
                    // GenerateCharts.
                    AddChartsToDocument(); 
                    break;

                // Background process is finished
                case bwChartMessages.COMPLETED:
                    // ERROR is posted before COMPLETED, so the flag already reflects any failure.
                    // A failure also sets _canceled, so this branch takes the place of the abort
                    // notice.
                    if (_error)
                    {
                        Logger.Logger.Error(_backgroundMessage, this.ToString());
                        MessageBox.Show(_backgroundMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        if (_canceled)
                        {
                            Logger.Logger.Info("Aborted by user!", this.ToString());
                            MessageBox.Show("Aborted by user!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }

                    // Do not add page to print document
                    if (!_canceled)
                    {
                        // Show charts in Documet Viewer
                        _documentViewerCharts.Document = _fixedDocumentChartsNew;

                        // Pages were added for each category by AddChartsToDocument; the file is
                        // written only here, once per run.
                        if (_appConfig.appParameters.graphicalCharts.saveAsPDF)
                        {
                            SavePDFDocument();
                        }
                    }

                    // Marks the close as intended, so Window_Closing lets it through instead of
                    // turning it into a cancel request.
                    _cancancel = true;
                    Close();

                    break;
            }
        }

        /// <summary>
        /// Increase Progress Bar for one step
        /// </summary>
        private void IncreaseProgress()
        {
            // Increase progress
            progressBar.Value += 1;

            // Add Percentage display
            myTextBlockPercentage.Text = Convert.ToUInt16(((progressBar.Value / progressBar.Maximum) * 100)).ToString() + " %";
        }

        /// <summary>
        /// Send progress info to main window
        /// </summary>
        private void SendProgressMessage(ChartName chartName, String message)
        {
            // Sets the text for the next MESSAGE report. Weekly and monthly names share one text
            // because they share one history read. A name outside the switch leaves the previous
            // text in place.
            switch (chartName)
            {
                case ChartName.AVERAGE_DAY_DP:
                    _backgroundMessage = message + " Last 24 hours DP Chart...";
                    break;

                case ChartName.AVERAGE_DAY_PRESSURE:
                    _backgroundMessage = message + " Last 24 hours Pressure Chart...";
                    break;

                case ChartName.AVERAGE_DAY_TEMPERATURE:
                    _backgroundMessage = message + " Last 24 hours Temperature Chart...";
                    break;

                case ChartName.AVERAGE_DAY_FLOW:
                    _backgroundMessage = message + " Last 24 hours Net Flow Chart...";
                    break;

                case ChartName.AVERAGE_WEEK_DP:
                case ChartName.AVERAGE_WEEK_PRESSURE:
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                case ChartName.WEEK_CORRECTED_VOLUME:
                    _backgroundMessage = message + " Average Weekly Charts...";
                    break;

                case ChartName.AVERAGE_MONTH_DP:
                case ChartName.AVERAGE_MONTH_PRESSURE:
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    _backgroundMessage = message + " Average Monthly Charts...";
                    break;

                case ChartName.GAS_FLOW_RATE:
                    _backgroundMessage = message + " Gas Flow Rate Chart...";
                    break;

                case ChartName.OIL_FLOW_RATE:
                    _backgroundMessage = message + " Oil Flow Rate Chart...";
                    break;

                case ChartName.WATER_FLOW_RATE:
                    _backgroundMessage = message + " Water Flow Rate Chart...";
                    break;

                case ChartName.GAS_PRESSURE:
                    _backgroundMessage = message + " Gas Pressure Chart...";
                    break;

                case ChartName.GAS_TEMPERATURE:
                    _backgroundMessage = message + " Gas Temperature Chart...";
                    break;
            }
        }

        /// <summary>
        /// Method that generate charts
        /// </summary>
        private void GenerateCharts()
        {
            // Read current date and time
            SetValidDates();

            // For each chart category read chart data and place it on document
            foreach (ChartCategory chartCategory in Enum.GetValues(typeof(ChartCategory)))
            {
                // Categories come in enum value order. CheckFlowComputer drops the ones the
                // connected device model does not get, and DAILY_MIN and DAILY_MAX are never read.
                if (CheckFlowComputer(chartCategory))
                {
                    // Stored before reading so AddChartsToDocument names the PNG after this
                    // category.
                    _chartCategory = chartCategory;

                    switch (chartCategory)
                    {
                        case ChartCategory.DAILY_AVERAGE:
                            // The second argument is the start index sent with packet 611: DP and
                            // pressure use 1, temperature and flow use 2. GetTrendNumber then
                            // picks register block 0 for DP and temperature, or 1 for pressure and
                            // flow.
                            if (IsCheckedChartType(ChartName.AVERAGE_DAY_DP)) { ReadChartDataDaily(ChartName.AVERAGE_DAY_DP, 1); }
                            if (IsCheckedChartType(ChartName.AVERAGE_DAY_PRESSURE)) { ReadChartDataDaily(ChartName.AVERAGE_DAY_PRESSURE, 1); }
                            if (IsCheckedChartType(ChartName.AVERAGE_DAY_TEMPERATURE)) { ReadChartDataDaily(ChartName.AVERAGE_DAY_TEMPERATURE, 2); }
                            if (IsCheckedChartType(ChartName.AVERAGE_DAY_FLOW)) { ReadChartDataDaily(ChartName.AVERAGE_DAY_FLOW, 2); }
                            break;

                        case ChartCategory.MONTHLY_AVERAGE:
                            // Monthly and weekly charts share one history cache. The first call
                            // reads packets with its own count, and every later call only slices
                            // the cache, so whichever category is visited first sets how much
                            // history is available.
                            if (IsCheckedChartType(ChartName.AVERAGE_MONTH_DP)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_MONTH_DP, _monthPacketNumber); }
                            if (IsCheckedChartType(ChartName.AVERAGE_MONTH_PRESSURE)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_MONTH_PRESSURE, _monthPacketNumber); }
                            if (IsCheckedChartType(ChartName.AVERAGE_MONTH_TEMPERATURE)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_MONTH_TEMPERATURE, _monthPacketNumber); }
                            if (IsCheckedChartType(ChartName.MONTHLY_CORRECTED_VOLUME)) { ReadChartDataWeeklyMonthly(ChartName.MONTHLY_CORRECTED_VOLUME, _monthPacketNumber); }
                            break;

                        case ChartCategory.WEEKLY_AVERAGE:
                            if (IsCheckedChartType(ChartName.AVERAGE_WEEK_DP)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_WEEK_DP, _weekPacketNumber); }
                            if (IsCheckedChartType(ChartName.AVERAGE_WEEK_PRESSURE)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_WEEK_PRESSURE, _weekPacketNumber); }
                            if (IsCheckedChartType(ChartName.AVERAGE_WEEK_TEMPERATURE)) { ReadChartDataWeeklyMonthly(ChartName.AVERAGE_WEEK_TEMPERATURE, _weekPacketNumber); }
                            if (IsCheckedChartType(ChartName.WEEK_CORRECTED_VOLUME)) { ReadChartDataWeeklyMonthly(ChartName.WEEK_CORRECTED_VOLUME, _weekPacketNumber); }
                            break;

                        case ChartCategory.LAST_WELL_TEST:
                            // The last argument is written to the report request pointer before
                            // the well packets are read, with a different value per chart. Each
                            // chart then rereads every packet of the test.
                            if (IsCheckedChartType(ChartName.GAS_FLOW_RATE)) { ReadChartLatestWell(ChartName.GAS_FLOW_RATE, 1); }
                            if (IsCheckedChartType(ChartName.OIL_FLOW_RATE)) { ReadChartLatestWell(ChartName.OIL_FLOW_RATE, 2); }
                            if (IsCheckedChartType(ChartName.WATER_FLOW_RATE)) { ReadChartLatestWell(ChartName.WATER_FLOW_RATE, 3); }
                            if (IsCheckedChartType(ChartName.GAS_PRESSURE)) { ReadChartLatestWell(ChartName.GAS_PRESSURE, 4); }
                            if (IsCheckedChartType(ChartName.GAS_TEMPERATURE)) { ReadChartLatestWell(ChartName.GAS_TEMPERATURE, 5); }
                            break;
                    }

                    // If chart viewmodel exist add to page
                    if (_generatedChartViewModels.Count > 0)
                    {
                        // Add chart Document
                        if (!_canceled)
                        {
                            // Not posted after a cancel, so a partial page is dropped; the wait
                            // below then ends through the _canceled check.
                            _backgroundWorker.ReportProgress(1, bwChartMessages.ADD_CHARTS);
                        }

                        // Wait until page is added to fixed document
                        while (!_added)
                        {
                            // AddChartsToDocument creates WPF controls, so it runs on the UI
                            // thread. The worker polls every 20 ms until that method sets _added,
                            // which keeps the next category from adding to the shared view model
                            // list while the page is built.
                            Thread.Sleep(20);

                            // Charts generation is canceled by user
                            if (_canceled)
                            {
                                // Leaves without visiting further categories; DoWork still posts
                                // COMPLETED, which closes the window.
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read Chart parameters from FC  
        /// These paramaters are needed for chart axes scale
        /// </summary>
        private void ReadChartParameters()
        {
            // Loads into the register table the values later read by GetTrendMaximum,
            // SetChartCenterValues and SetValidDates, so it must run before GenerateCharts.
            Logger.Logger.Info("Read chart axes parameters...", this.ToString());

            switch (_appConfig.flowComputerID)
            {
                // EPLUS_TS needs the five live maxima, the test period and the well name. The
                // other models use the four display maxima and the meter identity.
                case FlowComputer.EPLUS_TS:
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.GAS_MAX_FLOW_LIVE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.OIL_MAX_FLOW_LIVE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.WATER_MAX_FLOW_LIVE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.GAS_MAX_PRESSURE_LIVE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.GAS_MAX_TEMPERATURE_LIVE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.LAST_TEST_HOURS.ToString());

                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.TEST_START_DATE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.TEST_START_TIME.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.TEST_END_DATE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.TEST_END_TIME.ToString());

                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.RPT_WELL_NAME.ToString());

                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.COMPANY_NAME.ToString());

                    // The device clock is read in both branches; SetValidDates builds the week and
                    // month windows from it.
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.CURRENT_DATE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.CURRENT_TIME.ToString());
                    break;

                default:
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.DISPLAY_MAX_VALUE_DP.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.DISPLAY_MAX_VALUE_PF.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.DISPLAY_MAX_VALUE_TF.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.DISPLAY_MAX_VALUE_FL.ToString());

                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.COMPANY_NAME.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.METER_LOCATION.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.METER_NAME.ToString());

                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.CURRENT_DATE.ToString());
                    _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.CURRENT_TIME.ToString());
                    break;
            }
        }

        /// <summary>
        /// Method for setting up Chart Center View Model 
        /// </summary>
        private void SetChartCenterValues()
        {
            // Writes the header text for the page. For EPLUS_TS it also fills Line_03 and Line_04
            // with the test period, replacing what AddChartDataValues put there.
            Logger.Logger.Info("Set chart center values...", this.ToString());

            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    _chartCenterViewModel.CompanyName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.COMPANY_NAME.ToString()).valueStringLive;

                    _chartCenterViewModel.Line_01 = "     Well Name: " + _appConfig.getString(RegisterNamesFC.RPT_WELL_NAME.ToString());
                    _chartCenterViewModel.Line_02 = "                     Well Test";

                    _chartCenterViewModel.Line_03 = "     Start:  " + _appConfig.getString(RegisterNamesFC.TEST_START_DATE.ToString()) + "  " + _appConfig.getString(RegisterNamesFC.TEST_START_TIME.ToString());
                    _chartCenterViewModel.Line_04 = "     End:    " + _appConfig.getString(RegisterNamesFC.TEST_END_DATE.ToString()) + "  " + _appConfig.getString(RegisterNamesFC.TEST_END_TIME.ToString());
                    break;

                // Line_03 and Line_04 keep the values the caller set, so the daily and week/month
                // readers write those lines before calling here.
                default:
                    _chartCenterViewModel.CompanyName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.COMPANY_NAME.ToString()).valueStringLive;
                    _chartCenterViewModel.Line_01 = "Meter Name:  " + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                    _chartCenterViewModel.Line_02 = "Location:   " + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_LOCATION.ToString()).valueStringLive;
                    break;
            }
        }

        /// <summary>
        /// Set total number of charts
        /// to count all register reads for progress bar
        /// </summary>
        private void SetNumberOfCharts()
        {
            // Counts the INCREASE reports the run will post so the bar's maximum matches. Daily
            // charts count 1 each, and well charts count a full well packet set each, since each
            // rereads all packets.
            Int32 totalReads = 0;
            Int32 packetReads = 1;
            Boolean weekCharts = false;
            Boolean monthCharts = false;

            foreach (Dynacom.AppSettingsClasses.Chart chart in _appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case ChartName.AVERAGE_DAY_DP:
                    case ChartName.AVERAGE_DAY_PRESSURE:
                    case ChartName.AVERAGE_DAY_TEMPERATURE:
                    case ChartName.AVERAGE_DAY_FLOW:
                        packetReads = 1;
                        break;

                    case ChartName.GAS_FLOW_RATE:
                    case ChartName.OIL_FLOW_RATE:
                    case ChartName.WATER_FLOW_RATE:
                    case ChartName.GAS_PRESSURE:
                    case ChartName.GAS_TEMPERATURE:
                        packetReads = GetLatestWellPacketNumber();
                        break;

                    case ChartName.AVERAGE_WEEK_DP:
                    case ChartName.AVERAGE_WEEK_PRESSURE:
                    case ChartName.AVERAGE_WEEK_TEMPERATURE:
                    case ChartName.WEEK_CORRECTED_VOLUME:
                        // Only the first checked weekly chart adds 69 packets; later checked
                        // weekly charts reuse the cache and add 0.
                        if (chart.isChecked)
                        {
                            if (!weekCharts)
                            {
                                packetReads = _weekPacketNumber;

                                weekCharts = true;
                            }
                            else
                            {
                                packetReads = 0;
                            }
                        }
                        break;

                    case ChartName.AVERAGE_MONTH_DP:
                    case ChartName.AVERAGE_MONTH_PRESSURE:
                    case ChartName.AVERAGE_MONTH_TEMPERATURE:
                    case ChartName.MONTHLY_CORRECTED_VOLUME:
                        if (chart.isChecked)
                        {
                            // The first checked monthly chart adds 99 = 168 − 69 when weekly
                            // charts were already counted, otherwise 168, and later ones add 0.
                            // Example: weekly DP plus monthly DP and pressure, listed in that
                            // order, gives 69 + 99 + 0 = 168 reads.
                            if (!monthCharts && weekCharts != false)
                            {
                                packetReads = 99;

                                monthCharts = true;
                            }
                            else if (!monthCharts && !weekCharts)
                            {
                                packetReads = 168;

                                monthCharts = true;
                            }
                            else
                            {
                                packetReads = 0;
                            }
                        }
                        break;
                }

                // Unchecked charts add nothing, even though packetReads may still hold the
                // previous chart's count for them.
                if (chart.isChecked)
                {
                    totalReads += packetReads;
                }
            }

            // Increase maximum progress value
            progressBar.Maximum = totalReads;
        }

        /// <summary>
        /// Check whether checkbox is checked or not
        /// </summary>
        /// <param name="name">Name of chart</param>
        /// <returns></returns>
        private Boolean IsCheckedChartType(ChartName name)
        {
            // List.Find returns null when no entry has this name, so the settings list must hold
            // an entry for every ChartName asked for here, or reading isChecked throws.
            if (_appConfig.appParameters.graphicalCharts.charts.Find(chart => chart.name == name).isChecked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check for which flow computer chart is enabled
        /// </summary>
        /// <param name="chartCategory">Chart category</param>
        /// <returns></returns>
        private Boolean CheckFlowComputer(ChartCategory chartCategory)
        {
            // Decides per category whether it is read for the connected model. EPLUS_TS gets
            // LAST_WELL_TEST but no weekly or monthly averages. The other models get weekly and
            // monthly averages, and ECHART, ECHART_PLUS and ELITE_EXP also get the last 24 hours
            // when their firmware meets the minimum version.
            switch (chartCategory)
            {
                case ChartCategory.DAILY_MIN:
                case ChartCategory.DAILY_MAX:
                    return false;

                case ChartCategory.DAILY_AVERAGE:
                    // Last 24 hours report depends on the minimal firmware version
                    if ((_appConfig.flowComputerID == FlowComputer.ECHART ||
                         _appConfig.flowComputerID == FlowComputer.ECHART_PLUS ||
                         _appConfig.flowComputerID == FlowComputer.ELITE_EXP) && _appConfig.checkLast24HoursFirmwareVersion(FirmwareVersion.MIN_VERSION))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case ChartCategory.MONTHLY_AVERAGE:
                case ChartCategory.WEEKLY_AVERAGE:
                    if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                case ChartCategory.LAST_WELL_TEST:
                    if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                default:
                    return true;
            }
        }

        /// <summary>
        /// Get trend number for given chart name
        /// </summary>
        /// <param name="name">Name of chart</param>
        /// <returns></returns>
        private Int32 GetTrendNumber(ChartName name)
        {
            // Selects the block of CHART_nn registers that holds the hourly words: 0 for DP and
            // temperature, 1 for pressure and flow, and 0 for any other name.
            // ReadDailyChartDataRegisters reads CHART_(30 × trend + hour + 1).
            Int32 trendNumber = 0;

            switch (name)
            {
                case ChartName.AVERAGE_DAY_DP:
                case ChartName.AVERAGE_DAY_TEMPERATURE:
                    trendNumber = 0;
                    break;

                case ChartName.AVERAGE_DAY_PRESSURE:
                case ChartName.AVERAGE_DAY_FLOW:
                    trendNumber = 1;
                    break;
            }

            return trendNumber;
        }

        /// <summary>
        /// Get maximum value for scale of given chart
        /// </summary>
        /// <param name="name">Name of chart</param>
        /// <returns></returns>
        private Int32 GetTrendMaximum(ChartName name)
        {
            // The scale maximum comes from the register table that ReadChartParameters filled.
            // Names without a case return 0, which turns every daily point of such a chart into 0.
            Int32 trendMaximum = 0;

            switch (name)
            {
                case ChartName.AVERAGE_DAY_DP:
                case ChartName.AVERAGE_WEEK_DP:
                case ChartName.AVERAGE_MONTH_DP:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.DISPLAY_MAX_VALUE_DP.ToString());
                    break;

                case ChartName.AVERAGE_DAY_PRESSURE:
                case ChartName.AVERAGE_WEEK_PRESSURE:
                case ChartName.AVERAGE_MONTH_PRESSURE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.DISPLAY_MAX_VALUE_PF.ToString());
                    break;

                case ChartName.AVERAGE_DAY_TEMPERATURE:
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.DISPLAY_MAX_VALUE_TF.ToString());
                    break;

                case ChartName.AVERAGE_DAY_FLOW:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.DISPLAY_MAX_VALUE_FL.ToString());
                    break;

                // This is because for correct volume is mnltipled with 24 h 
                case ChartName.WEEK_CORRECTED_VOLUME:
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    // Integer division: a display maximum of 2400 gives a volume scale of 100, and
                    // one of 30 gives 1.
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.DISPLAY_MAX_VALUE_FL.ToString()) / _dayHoursNumber;
                    break;

                case ChartName.GAS_FLOW_RATE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.GAS_MAX_FLOW_LIVE.ToString());
                    break;

                case ChartName.OIL_FLOW_RATE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.OIL_MAX_FLOW_LIVE.ToString());
                    break;

                case ChartName.WATER_FLOW_RATE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.WATER_MAX_FLOW_LIVE.ToString());
                    break;

                case ChartName.GAS_PRESSURE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.GAS_MAX_PRESSURE_LIVE.ToString());
                    break;

                case ChartName.GAS_TEMPERATURE:
                    trendMaximum = _appConfig.getInt32(RegisterNamesFC.GAS_MAX_TEMPERATURE_LIVE.ToString());
                    break;
            }

            return trendMaximum;
        }

        /// <summary>
        /// Read daily period chart data from modbus registers
        /// </summary>
        /// <param name="name">Name of the chart</param>
        /// <param name="packetDataFrom">Id for reading data</param>
        private void ReadChartDataDaily(ChartName name, UInt16 packetDataFrom)
        {
            // A daily chart needs a single packet request, so it adds exactly one INCREASE.
            Logger.Logger.Info("Reading Chart Daily Data:" + name.ToString() + "...", this.ToString());
            SendProgressMessage(name, "Generating");
            _backgroundWorker.ReportProgress(1, bwChartMessages.MESSAGE);

            // Write Packet Data (last 24 hours - 2: Chart 1 and 2)
            if (!ReadPacketData(611, packetDataFrom))
            {
                // A failed request cancels the whole run; ReadPacketData has already stored the
                // error text and posted ERROR.
                _canceled = true;
                return;
            }

            // The view model is added below, so GenerateCharts must wait for AddChartsToDocument
            // before the next category.
            _added = false;

            List<KeyValuePair<DateTime, Double>> chartValuesList = new List<KeyValuePair<DateTime, Double>>();

            // The newest hour decoded from CHART_00; every point of this chart is dated backwards
            // from it.
            DateTime startDate = GetLastDayDate();

            _chartCenterViewModel.Line_03 = "Last Hour: " + startDate.ToString();
            // The weekday name is taken with en-US rules, so it reads the same under any user
            // culture.
            _chartCenterViewModel.Line_04 = "                 " + Convert.ToDateTime(startDate, System.Globalization.CultureInfo.GetCultureInfo("en-US")).DayOfWeek.ToString();
            SetChartCenterValues();
            
            chartValuesList = ReadDailyChartDataRegisters(name, startDate);
            DumpDayChartData(chartValuesList, name.ToString());
            // Pause before the next Modbus request.
            Delay();

            Logger.Logger.Info("Creating view model " + name.ToString() + "...", this.ToString());
            // The newest hour becomes the view model's reference date.
            _generatedChartViewModels.Add(new ChartViewModel(_appConfig, name, chartValuesList, startDate));

            // Increase progress bar
            _backgroundWorker.ReportProgress(1, bwChartMessages.INCREASE);
        }

        /// <summary>
        /// Read weekly and monthly period chart data from modbus registers
        /// </summary>
        /// <param name="name">Name of the chart</param>
        /// <param name="packetNumber">Number of weekly or monthly packets</param>
        private void ReadChartDataWeeklyMonthly(ChartName name, Int32 packetNumber)
        {
            // The DP series stands for the whole cache, since AddWeekMonthDataToMultiMap fills all
            // four together.
            if (_chartWeekMonthDataValuesMultiMap[0].KeyNumber() == 0)
            {
                Logger.Logger.Info("Reading Weekly/Monthly Data:" + name.ToString() + "...", this.ToString());
                SendProgressMessage(name, "Generating");
                _backgroundWorker.ReportProgress(1, bwChartMessages.MESSAGE);

                // Write Report Request pointer for weekly or monthly packet data
                if (!WriteReportRequest(packetNumber))
                {
                    // Either the pointer write or a packet read failed, or the user cancelled
                    // between packets; the run stops and no view model is added for this chart.
                    _canceled = true;
                    return;
                }

                // Read Weekly Data 
                if (!ReadWeekMonthData(packetNumber))
                {
                    _canceled = true;
                    return;
                }
            }

            // Skips the view model when _canceled was raised while the cache was being used.
            if (!_canceled)
            {
                _added = false;

                // Add chart data values to chart
                Logger.Logger.Info("Creating view model " + name.ToString() + "...", this.ToString());
                // Slices the cached series into this chart's window and adds the view model.
                AddChartDataValues(name);
                SetChartCenterValues();
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Read weekly or monthly packets and save to datamembers
        /// </summary>
        /// <param name="packetNumber">Number of weekly or monthly packets</param>
        /// <returns></returns>
        private Boolean ReadWeekMonthData(Int32 packetNumber)
        {
            // Packet i is requested at address 101 + i, so a weekly run uses 101–169 and a monthly
            // run 101–268. Cancellation is checked before each request.
            for (Int32 i = 0; i < packetNumber; i++)
            {
                // Charts generation is canceled by user
                if (_canceled)
                {
                    return false;
                }

                // Write Packet Data for Week and Month 
                if (!_noMoreData)
                {
                    // Once _noMoreData is set, no more packets are requested. The loop keeps
                    // running so the remaining entries still become hourly fillers and the bar
                    // still reaches its count.
                    if (!ReadPacketData((UInt16)(101 + i), 1))
                    {
                        return false;
                    }
                }

                // The pause also happens for packets that were not requested.
                Delay();

                Logger.Logger.Info("Packet: " + i + " from: " + packetNumber, this.ToString());

                // Foreach packet register
                if (i != packetNumber - 1)
                {
                    // A full packet exposes five entries, PK1_*_00 to PK1_*_04.
                    ReadWeekMonthDataRegisters(5);
                }
                else
                {
                    // The last packet gives (packetNumber − 1) % 5 entries: 3 for 69 packets and 2
                    // for 168.
                    ReadWeekMonthDataRegisters((packetNumber - 1) % 5);
                }

                // Increase progress bar
                _backgroundWorker.ReportProgress(1, bwChartMessages.INCREASE);
            }

            return true;
        }

        /// <summary>
        /// Read last well data
        /// </summary>
        /// <param name="name">Name of the chart</param>
        /// <param name="chartType">Type of the chart</param>
        private void ReadChartLatestWell(ChartName name, Int32 chartType)
        {
            Logger.Logger.Info("Reading Last Well Data:" + name.ToString() + "...", this.ToString());
            SendProgressMessage(name, "Generating");
            _backgroundWorker.ReportProgress(1, bwChartMessages.MESSAGE);

            // Write Report Request pointer for the chart type
            if (!WriteReportRequest(chartType))
            {
                // Writing the request pointer failed; the error is already reported, and the run
                // stops.
                _canceled = true;
                return;
            }

            // Read Latest Well Data for all packets 
            if (!ReadLatestWellData())
            {
                _canceled = true;
                return;
            }

            // ReadLatestWellData returns false on a cancel between packets. This check catches a
            // cancel that arrived after its last packet.
            if (!_canceled)
            {
                _added = false;

                // Add chart data values to chart
                Logger.Logger.Info("Creating view model " + name.ToString() + "...", this.ToString());
                // The samples are padded and reversed by GetWellTestValidPeriod before the view
                // model is built.
                AddChartDataValues(name);
                SetChartCenterValues();
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Get number of lastest well packets
        /// </summary>
        /// <returns></returns>
        private Int32 GetLatestWellPacketNumber()
        {
            // Test length in hours, loaded from the device in Window_Loaded and again in
            // ReadChartParameters.
            Int32 hoursNumber = _appConfig.getInt32(RegisterNamesFC.LAST_TEST_HOURS.ToString());
            // 2.88 = 360 / 125, matching the 125 values read from a full packet and the modulus
            // 360 applied to the last one. Example: 24 hours × 2.88 = 69.12, rounded up to 70
            // packets.
            Double _minutesToPacketRatio = 2.88;
            Int32 packetNumber = (Int32)Math.Ceiling(hoursNumber * _minutesToPacketRatio);

            return packetNumber;
        }

        /// <summary>
        /// Reads last well
        /// </summary>
        private Boolean ReadLatestWellData()
        {
            // Packets are requested at 426 + i with start 125; a 70-packet test uses addresses
            // 426–495.
            Int32 packetNumber = GetLatestWellPacketNumber();

            // Clear chart data list
            _chartLatestWellDataValuesList.Clear();

            // For each packet
            for (Int32 i = 0; i < packetNumber; i++)
            {
                // Charts generation is canceled by user
                if (_canceled)
                {
                    return false;
                }

                // Write Packet Data for Last Well 
                if (!ReadPacketData((UInt16)(426 + i), 125))
                {
                    return false;
                }

                Delay();

                Logger.Logger.Info("Packet: " + i + " from: " + packetNumber, this.ToString());

                // Foreach packet register
                if (i != packetNumber - 1)
                {
                    // A full packet gives 125 values, LATEST_WELL_000 to LATEST_WELL_124.
                    ReadLatestWellDataRegisters(125);
                }
                else
                {
                    // The last packet reads 125 − (packetNumber × 125) % 360 values, since * and %
                    // share precedence and run left to right. For 70 packets, 8750 % 360 = 110, so
                    // 15 values, and 69 × 125 + 15 = 8640 = 24 × 360. For 1 hour, 3 packets: 375 %
                    // 360 = 15, so 110 values, and 250 + 110 = 360.
                    Int32 registerNumber = 125 - packetNumber * 125 % 360; // module 360
                    ReadLatestWellDataRegisters(registerNumber);
                }
             
                // Increase progress bar
                _backgroundWorker.ReportProgress(1, bwChartMessages.INCREASE);
            }

            return true;
        }

        /// <summary>
        /// Add datamember values to chart data values list
        /// </summary>
        /// <param name="name"></param>
        private void AddChartDataValues(ChartName name)
        {
            List<KeyValuePair<DateTime, Double>> chartValuesList = new List<KeyValuePair<DateTime, Double>>();

            DateTime lastDayDate = DateTime.Now;

            Logger.Logger.Info("Adding " + name.ToString() + " chart values to list...", this.ToString());
           
            // Picks the cached series and its window by chart name: indexes 0–3 for DP, pressure,
            // temperature and corrected volume. Weekly names end at _lastValidWeekDate; monthly
            // and well test names end at _lastValidMonthDate.
            switch (name)
            {
                case ChartName.AVERAGE_WEEK_DP:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[0].ConvertToList(), ChartCategory.WEEKLY_AVERAGE);
                    lastDayDate = _lastValidWeekDate;
                    break;

                case ChartName.AVERAGE_MONTH_DP:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[0].ConvertToList(), ChartCategory.MONTHLY_AVERAGE);
                    lastDayDate = _lastValidMonthDate;
                    break;

                case ChartName.AVERAGE_WEEK_PRESSURE:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[1].ConvertToList(), ChartCategory.WEEKLY_AVERAGE);
                    lastDayDate = _lastValidWeekDate;
                    break;

                case ChartName.AVERAGE_MONTH_PRESSURE:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[1].ConvertToList(), ChartCategory.MONTHLY_AVERAGE);
                    lastDayDate = _lastValidMonthDate;
                    break;

                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[2].ConvertToList(), ChartCategory.WEEKLY_AVERAGE);
                    lastDayDate = _lastValidWeekDate;
                    break;

                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[2].ConvertToList(), ChartCategory.MONTHLY_AVERAGE);
                    lastDayDate = _lastValidMonthDate;
                    break;

                case ChartName.WEEK_CORRECTED_VOLUME:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[3].ConvertToList(), ChartCategory.WEEKLY_AVERAGE);
                    lastDayDate = _lastValidWeekDate;
                    break;

                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    chartValuesList = GetValidPeriod(_chartWeekMonthDataValuesMultiMap[3].ConvertToList(), ChartCategory.MONTHLY_AVERAGE);
                    lastDayDate = _lastValidMonthDate;
                    break;

                case ChartName.GAS_FLOW_RATE:
                case ChartName.OIL_FLOW_RATE:
                case ChartName.WATER_FLOW_RATE:
                case ChartName.GAS_PRESSURE:
                case ChartName.GAS_TEMPERATURE:
                    // Well test values are passed in read order. Only their count and position
                    // carry meaning, because each was stamped with the time it was read.
                    chartValuesList = GetValidPeriod(_chartLatestWellDataValuesList, ChartCategory.LAST_WELL_TEST);
                    lastDayDate = _lastValidMonthDate;
                    break;
            }

            // This is because hour period is from 12:59
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                // Line_03 shows the hour before the window end. Example: a window ending
                // 2024-03-11 00:00 shows 2024-03-10 23:00 in the current culture, with Sunday on
                // Line_04.
                _chartCenterViewModel.Line_03 = "Last Hour: " + lastDayDate.AddHours(-1).ToString();
                _chartCenterViewModel.Line_04 = "                 " + Convert.ToDateTime(lastDayDate.AddHours(-1), System.Globalization.CultureInfo.GetCultureInfo("en-US")).DayOfWeek.ToString();
            }

            _generatedChartViewModels.Add(new ChartViewModel(_appConfig, name, chartValuesList, lastDayDate));
        }

        /// <summary>
        /// Get Valid period of chart values
        /// </summary>
        /// <param name="list">List of chart values</param>
        /// <returns></returns>
        private List<KeyValuePair<DateTime, Double>> GetValidPeriod(List<KeyValuePair<DateTime, Double>> list, ChartCategory category)
        {
            // Dispatches by category. MONTHLY_AVERAGE and any category without its own case get
            // the month window.
            List<KeyValuePair<DateTime, Double>> validList = new List<KeyValuePair<DateTime, Double>>();

            switch (category)
            {
                case ChartCategory.WEEKLY_AVERAGE:
                    validList = GetWeekValidPeriod(list);
                    break;

                case ChartCategory.LAST_WELL_TEST:
                    validList = GetWellTestValidPeriod(list);
                    break;

                case ChartCategory.MONTHLY_AVERAGE:
                default:
                    validList = GetMonthValidPeriod(list);
                    break;
            }

            return validList;
        }

        /// <summary>
        /// Add empty elements to well chart
        /// up to 8640 points
        /// </summary>
        /// <param name="list"></param>
        private List<KeyValuePair<DateTime, Double>> GetWellTestValidPeriod(List<KeyValuePair<DateTime, Double>> list)
        {
            // Copies the samples and appends gap points toward the 8640-entry chart size (24 ×
            // 360), then reverses the list. After the reversal the gap points come first, followed
            // by the samples in reverse read order.
            List<KeyValuePair<DateTime, Double>> newList = new List<KeyValuePair<DateTime, Double>>(list);

            // Fill up to 8640 points
            for (Int32 i = 1; i < 8640 - list.Count; i++)
            {
                newList.Add(new KeyValuePair<DateTime, Double>(_gapTime, _gapValue));
            }

            // Reverse list back
            newList.Reverse();

            return newList;
        }

        /// <summary>
        /// Add empty elements to chart data member lists
        /// in period if needed
        /// </summary>
        /// <param name="list"></param>
        private List<KeyValuePair<DateTime, Double>> GetWeekValidPeriod(List<KeyValuePair<DateTime, Double>> list)
        {
            // Cuts the cached week series down to the window from _firstValidWeekDate to
            // _lastValidWeekDate, newest first, and fills missing hours with gap points. The
            // result always has exactly 168 entries.
            List<KeyValuePair<DateTime, Double>> newList = new List<KeyValuePair<DateTime, Double>>(list);
            List<KeyValuePair<DateTime, Double>> validList = new List<KeyValuePair<DateTime, Double>>();
            List<KeyValuePair<DateTime, Double>> finalList = new List<KeyValuePair<DateTime, Double>>();

            DateTime firstListDate = DateTime.Now;
            DateTime currentDate = DateTime.Now;

            // The list's last entry is taken as its newest date. An empty list makes the index −1
            // and List throws, so the cache must hold at least one point.
            DateTime beforeFirstListDate = list[list.Count - 1].Key;
            
            Boolean isFirstValidDate = false;

            // Add valid dates
            if (_lastValidWeekDate > beforeFirstListDate)
            {
                // Appends hourly gap points from the hour after the last entry to one hour past
                // the window end, with the list capped at 2000 entries. Example: last entry
                // 2024-03-10 21:00 and end 2024-03-11 00:00 add 22:00, 23:00, 00:00 and 01:00.
                while (beforeFirstListDate <= _lastValidWeekDate && newList.Count < 2000)
                {
                    beforeFirstListDate = beforeFirstListDate.AddHours(1);
                    newList.Add(new KeyValuePair<DateTime, Double>(beforeFirstListDate, _gapValue));
                }
            }

            // Reverse list back
            newList.Reverse();

            // Add empty elements if needed
            foreach (KeyValuePair<DateTime, Double> item in newList)
            {
                // Collection starts at the first real date not later than the window end, so the
                // padded hours past the end are skipped. Points dated _gapTime are never
                // collected, because 1900 lies before the window start.
                if (!isFirstValidDate && item.Key != _gapTime && item.Key <= _lastValidWeekDate)
                {
                    isFirstValidDate = true;
                }

                if (isFirstValidDate)
                {
                    // currentDate follows the oldest real date collected, so the loop below knows
                    // how far the data reaches toward the window start.
                    if (item.Key != _gapTime && item.Key >= _firstValidWeekDate)
                    {
                        currentDate = item.Key;
                    }

                    if (item.Key >= _firstValidWeekDate)
                    {
                        validList.Add(item);
                    }
                }
            }

            // Adds one gap point per missing hour between the oldest collected date and the window
            // start. Example: data reaching back to 2024-03-04 05:00 with a start of 2024-03-03
            // 00:00 adds 29 points.
            while (currentDate > _firstValidWeekDate && validList.Count < 2000)
            {
                currentDate = currentDate.AddHours(-1);
                validList.Add(new KeyValuePair<DateTime, Double>(_gapTime, _gapValue));
            }

            // minimal period
            finalList = validList.Take(_weekHoursNumber).ToList();

            // To display more data
            if (finalList.Count < _weekHoursNumber)
            {
                // Reverse list back
                finalList.Reverse();

                // Gap points are added after one reversal and reversed back, so they end up at the
                // front of the returned list, ahead of the newest entry.
                while (finalList.Count < _weekHoursNumber && validList.Count < 2000)
                {
                    finalList.Add(new KeyValuePair<DateTime, Double>(_gapTime, _gapValue));
                }

                // Reverse list back
                finalList.Reverse();
            }

            return finalList;
        }

        /// <summary>
        /// Add empty elements to chart data member lists
        /// in period if needed
        /// </summary>
        /// <param name="list"></param>
        private List<KeyValuePair<DateTime, Double>> GetMonthValidPeriod(List<KeyValuePair<DateTime, Double>> list)
        {
            // Same steps as GetWeekValidPeriod over _firstValidMonthDate to _lastValidMonthDate,
            // with two differences. Collection starts at the first real date strictly before the
            // window end. The result keeps as many hours as the start month has, then is padded at
            // the front to 744.
            List<KeyValuePair<DateTime, Double>> newList = new List<KeyValuePair<DateTime, Double>>(list);
            List<KeyValuePair<DateTime, Double>> validList = new List<KeyValuePair<DateTime, Double>>();
            List<KeyValuePair<DateTime, Double>> finalList = new List<KeyValuePair<DateTime, Double>>();

            DateTime firstListDate = DateTime.Now;
            DateTime currentDate = DateTime.Now;

            DateTime beforeFirstListDate = list[list.Count - 1].Key;
            
            Boolean isFirstValidDate = false;
            // Example: a February 2024 window keeps at most 29 × 24 = 696 hours and gets at least
            // 48 gap points at the front; a 31-day month may need no padding.
            Int32 dayInMonthHoursNumber = DateTime.DaysInMonth(_firstValidMonthDate.Year, _firstValidMonthDate.Month) * _dayHoursNumber;

            // Add valid dates
            if (_lastValidMonthDate > beforeFirstListDate)
            {
                while (beforeFirstListDate <= _lastValidMonthDate && newList.Count < 2000)
                {
                    beforeFirstListDate = beforeFirstListDate.AddHours(1);
                    newList.Add(new KeyValuePair<DateTime, Double>(beforeFirstListDate, _gapValue));
                }
            }

            // Reverse list back
            newList.Reverse();

            // Add empty elements if needed
            foreach (KeyValuePair<DateTime, Double> item in newList)
            {
                if (!isFirstValidDate && item.Key != _gapTime && item.Key < _lastValidMonthDate)
                {
                    isFirstValidDate = true;
                }

                if (isFirstValidDate)
                {
                    if (item.Key != _gapTime && item.Key >= _firstValidMonthDate)
                    {
                        currentDate = item.Key;
                    }

                    if (item.Key >= _firstValidMonthDate)
                    {
                        validList.Add(item);
                    }
                }
            }

            while (currentDate > _firstValidMonthDate && validList.Count < 2000)
            {
                currentDate = currentDate.AddHours(-1);
                validList.Add(new KeyValuePair<DateTime, Double>(_gapTime, _gapValue));
            }

            // Minimal period
            finalList = validList.Take(dayInMonthHoursNumber).ToList();

            // To display more data
            if (finalList.Count < _monthHoursNumber)
            {
                // Reverse list back
                finalList.Reverse();

                // The loop stops at 744 entries; finalList started with at most the month's hours,
                // which never exceed that.
                while (finalList.Count < _monthHoursNumber)
                {
                    finalList.Add(new KeyValuePair<DateTime, Double>(_gapTime, _gapValue));
                }

                // Reverse list back
                finalList.Reverse();
            }

            return finalList;
        }

        /// <summary>
        /// Read daly charts trend registers
        /// CHART_01 - CHART_30
        /// hours and day table
        /// </summary>
        /// <param name="name">Name of the chart</param>
        /// <param name="startDate">First display date</param>
        /// <returns></returns>
        private List<KeyValuePair<DateTime, Double>> ReadDailyChartDataRegisters(ChartName name, DateTime startDate)
        {
            // Decodes 24 hourly registers into 96 points, newest first, each dated 15 minutes
            // before the one ahead of it, starting at startDate.
            List<KeyValuePair<DateTime, Double>> chartValuesList = new List<KeyValuePair<DateTime, Double>>();
            Logger.Logger.Info("Adding " + name.ToString() + " chart values to list...", this.ToString());

            Int32 trendNumber = GetTrendNumber(name);
            Int32 trendMaximum = GetTrendMaximum(name);

            for (Int32 i = 0; i < _dayHoursNumber; i++)
            {
                // With trend 0 this reads CHART_01 to CHART_24; with trend 1, CHART_31 to
                // CHART_54.
                Int32 fourPointsTrend = _appConfig.getInt32("CHART_" + (trendNumber * 30 + i + 1).ToString("00"));

                // Each CHART_nn register packs four one-byte samples for one hour, with the newest
                // in the top byte. The top byte is shifted down 24 bits into the low byte. The cast
                // to UInt32 keeps the shift from sign-extending when the top bit is set.
                int trendFourthQuarter = (Int32)((UInt32)(fourPointsTrend & unchecked((Int32)0xFF000000)) >> 24);
                int trendThirdQuarter = (fourPointsTrend & 0x00FF0000) >> 16;
                int trendSecondQuarter = (fourPointsTrend & 0x0000FF00) >> 8;
                int trendFirstQuarter = (fourPointsTrend & 0x000000FF);

                // A byte of 0 maps to 0, and any other byte b maps to 63 − b, so smaller stored
                // bytes plot higher. Example: 15 gives 48, 39 gives 24 and 63 gives 0.
                trendFourthQuarter = 63 - (trendFourthQuarter == 0 ? 63 : trendFourthQuarter);
                trendThirdQuarter = 63 - (trendThirdQuarter == 0 ? 63 : trendThirdQuarter);
                trendSecondQuarter = 63 - (trendSecondQuarter == 0 ? 63 : trendSecondQuarter);
                trendFirstQuarter = 63 - (trendFirstQuarter == 0 ? 63 : trendFirstQuarter);

                // 48 maps to the full scale maximum, using integer arithmetic. With a maximum of
                // 480, 48 gives 480 and 24 gives 240; fractions are truncated toward zero.
                trendFourthQuarter = trendFourthQuarter * trendMaximum / 48;
                trendThirdQuarter = trendThirdQuarter * trendMaximum / 48;
                trendSecondQuarter = trendSecondQuarter * trendMaximum / 48;
                trendFirstQuarter = trendFirstQuarter * trendMaximum / 48;

                // The top byte is dated at the hour itself and the lower bytes 15, 30 and 45
                // minutes earlier; the next register is one hour older.
                chartValuesList.Add(new KeyValuePair<DateTime, Double>(startDate, trendFourthQuarter));
                chartValuesList.Add(new KeyValuePair<DateTime, Double>(startDate.AddMinutes(-15), trendThirdQuarter));
                chartValuesList.Add(new KeyValuePair<DateTime, Double>(startDate.AddMinutes(-30), trendSecondQuarter));
                chartValuesList.Add(new KeyValuePair<DateTime, Double>(startDate.AddMinutes(-45), trendFirstQuarter));

                startDate = startDate.AddHours(-1);
            }

            return chartValuesList;
        }

        /// <summary>
        /// Write report request
        /// </summary>
        /// <param name="packetNumber">Number of packets to be written</param>
        /// <returns></returns>
        private Boolean WriteReportRequest(Int32 packetNumber)
        {
            // The value goes to RPT_REQUEST_PTR. Callers pass either a packet count (69 or 168) or
            // a well chart number (1–5).
            return WriteRegister(RegisterNamesFC.RPT_REQUEST_PTR, packetNumber);
        }

        /// <summary>
        /// Initialize dictionary and sortlist arrays
        /// </summary>
        private void InitWeekMonthDataArray()
        {
            // Called once, from the constructor, so the cache lives as long as the window and is
            // shared by all weekly and monthly charts.
            for (Int32 i = 0; i < 4; i++)
            {
                _chartWeekMonthDataValuesDict[i] = new SortedDictionary<DateTime, Double>();
                _chartWeekMonthDataValuesMultiMap[i] = new DateTimeDoubleMultiMap();
            }
        }

        /// <summary>
        /// To calculate week and month values
        /// </summary>
        /// <param name="registerNumber"></param>
        private void ReadWeekMonthDataRegisters(Int32 registerNumber)
        {
            // Walks the first registerNumber entries of the current packet, PK1_*_00 upward, and
            // expects their dates to descend. For each it adds one four-series point to the cache,
            // plus gap points for any hours skipped since the previous date.
            Double dp = 0;
            Double pf = 0;
            Double tf = 0;
            Double net = 0;

            DateTime currentDate = DateTime.Now;

            for (Int32 i = 0; i < registerNumber; i++)
            {
                String date = _appConfig.getString("PK1_DATE_0" + i.ToString());
                Logger.Logger.Info("Date string - PK1_DATE_0" + i.ToString()  + ": " + date, this.ToString());

                // Try to parse date
                DateTime dateTime = DateTime.Now;

                // If there is no more data save last date to valid last
                if (!_noMoreData)
                {
                    // Dates are parsed with en-US rules. The hour comes from the low 16 bits of
                    // the matching PK1_TIME_0n value, with minutes and seconds set to zero; an
                    // hour outside 0–23 makes the DateTime constructor throw.
                    if (DateTime.TryParse(date, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.AssumeLocal, out dateTime) && !_noMoreData)
                    {
                        Int32 time = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement("PK1_TIME_0" + i.ToString()).valueLive) & 0x0000FFFF;
                        DateTime dateTimeTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, time, 0, 0);
                        Logger.Logger.Info("Full date string PK1_DATE_0" + i.ToString() + " PK1_TIME_0" + i.ToString() + ": " + dateTimeTime.ToString(), this.ToString());

                        // Set last readed date for valid start date and path with wiped data
                        if (!_lastDateSetted)
                        {
                            _lastReadDate = dateTimeTime;
                            _lastDateSetted = true;
                        }

                        currentDate = dateTimeTime;

                        Logger.Logger.Info("Current date : " + currentDate.ToString(), this.ToString());

                        // Check if date is gappy
                        TimeSpan gap = _lastReadDate - currentDate;

                        // Because of reading order WEEK data is added from last day to first
                        // IT is similar to WELL test
                        if (gap > new TimeSpan(1, 0, 0))
                        {
                            // The gap is measured from the previous entry's date; a gap of exactly
                            // one hour needs no filler.
                            Logger.Logger.Info("Has a gap : " + gap.ToString(), this.ToString());

                            Int32 hoursInGap = (Int32)gap.TotalHours;

                            // Fill chart with emtpy time table
                            for (Int32 j = 0; j < hoursInGap - 1; j++)
                            {
                                // Fills the hours strictly between the two dates, newest first.
                                // Example: previous 10:00 and current 07:00 give a 3-hour gap, and
                                // j = 0 and 1 add 09:00 and 08:00. Part of an hour is dropped by
                                // the Int32 cast.
                                FillChartWithEmptyData(currentDate.AddHours(hoursInGap - j - 1), 4);
                            }
                        }

                        Logger.Logger.Info("Getting data ... ", this.ToString());

                        // Update data members
                        dp = _appConfig.getDouble("PK1_DP_0" + i.ToString());
                        pf = _appConfig.getDouble("PK1_PF_0" + i.ToString());
                        tf = _appConfig.getDouble("PK1_TF_0" + i.ToString());
                        net = _appConfig.getDouble("PK1_NET_0" + i.ToString());

                        // Index order 0 DP, 1 PF, 2 TF, 3 NET must match the indexes
                        // AddChartDataValues reads.
                        KeyValuePair<DateTime, Double>[] listDataMember = new KeyValuePair<DateTime, Double>[4];
                        listDataMember[0] = new KeyValuePair<DateTime, Double>(dateTimeTime, dp);
                        listDataMember[1] = new KeyValuePair<DateTime, Double>(dateTimeTime, pf);
                        listDataMember[2] = new KeyValuePair<DateTime, Double>(dateTimeTime, tf);
                        listDataMember[3] = new KeyValuePair<DateTime, Double>(dateTimeTime, net);

                        Logger.Logger.Info("Adding data to list... ", this.ToString());

                        // Add values to chart data values lists
                        AddWeekMonthDataToMultiMap(listDataMember);

                        // Becomes the reference for the next entry's gap check.
                        _lastReadDate = currentDate;
                    }                    
                    else if (!_noMoreData)
                    {
                        // First unparseable date. From here no packet is requested, and each
                        // remaining entry becomes a filler.
                        _noMoreData = true;
                        Logger.Logger.Info("No more data... ", this.ToString());

                        // Steps one hour back from the last handled hour. ToBinary of a default
                        // DateTime is 0, so if no date was ever parsed the value stays put;
                        // AddHours would throw if asked to go below DateTime.MinValue.
                        _lastReadDate = _lastReadDate.ToBinary() > 1 ? _lastReadDate.AddHours(-1) : _lastReadDate;

                        FillChartWithEmptyData(_lastReadDate, 4);
                    }
                }
                else
                {
                    // Same step for each entry after the data ran out, giving one filler per
                    // entry, each an hour older than the last.
                    _lastReadDate = _lastReadDate.ToBinary() > 1 ? _lastReadDate.AddHours(-1) : _lastReadDate;
                    FillChartWithEmptyData(_lastReadDate, 4);
                }
            }
        }

        /// <summary>
        /// Read latest well data
        /// </summary>
        /// <param name="registerNumber">Number of register to read</param>
        private void ReadLatestWellDataRegisters(Int32 registerNumber)
        {
            // Appends LATEST_WELL_000 upward, as many values as the caller asks for. Each value is
            // stamped with the current time, so only the list order carries timing.
            Double chartValue = 0;
           
            for (Int32 i = 0; i < registerNumber; i++)
            {
                // Add values to chart data value list
                chartValue = _appConfig.getDouble("LATEST_WELL_" + i.ToString("000"));
                _chartLatestWellDataValuesList.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, chartValue));
            }
        }

        /// <summary>
        /// Fill chart with empty data
        /// </summary>
        /// <param name="date">Gap date</param>
        private void FillChartWithEmptyData(DateTime date, Int32 size)
        {
            // Builds pairs that carry the real date and _gapValue; size must be at least 4, since
            // AddWeekMonthDataToMultiMap reads four entries.
            KeyValuePair<DateTime, Double>[] listDataMember = new KeyValuePair<DateTime, Double>[size];

            for (Int32 i = 0; i < size; i++)
            {
                listDataMember[i] = new KeyValuePair<DateTime, Double>(date, _gapValue);
            }

            AddWeekMonthDataToMultiMap(listDataMember);
        }

        /// <summary>
        /// Add week and month datamembers
        /// to multimap
        /// </summary>
        /// <param name="listDataMember"></param>
        private void AddWeekMonthDataToMultiMap(KeyValuePair<DateTime, Double>[] listDataMember)
        {
            // Element i of the array goes into series i; the array must hold at least four
            // entries.
            for (Int32 i = 0; i < 4; i++)
            {
                _chartWeekMonthDataValuesMultiMap[i].Add(listDataMember[i].Key, listDataMember[i].Value);
            }

            // Logging skips points whose DP value is 0.
            LogWeekMonthData(listDataMember);
        }

        /// <summary>
        /// Get last day date from return measurement table
        /// </summary>
        /// <returns></returns>
        private DateTime GetLastDayDate()
        {
            DateTime lastDate;

            Int32 hours = 0;
            Int32 day = 0;
            Int32 month = 0;
            Int32 year = 0;

            // CHART_00 packs four one-byte fields. A value of 0 means no date is stored and gives
            // 2000-01-01 00:00.
            Int32 chart0x = _appConfig.getInt32(RegisterNamesFC.CHART_00.ToString());

            if (chart0x != 0)
            {
                hours = (chart0x & 0x000000FF);
                day = (chart0x & 0x0000FF00) >> 8;
                month = (chart0x & 0x00FF0000) >> 16;
                year = (Int32)((UInt32)(chart0x & unchecked((Int32)0xFF000000)) >> 24);

                // The fields are joined into a text date and parsed with en-US rules; a
                // combination that does not form a valid date makes Convert.ToDateTime throw
                // FormatException.
                lastDate = Convert.ToDateTime(year.ToString("00") + '/' + month.ToString("00") + '/' + '2' + '0' + day.ToString("00") +
                    ' ' + hours.ToString("00") + ':' + "00" + ':' + "00", CultureInfo.GetCultureInfo("en-US"));

                return lastDate;
            }
            else
            {
                return new DateTime(2000, 1, 1);
            }
        }

        /// <summary>
        /// GetLastValidMonthDate
        /// Gets last date of previous month 
        /// </summary>
        private DateTime GetLastValidMonthDate(DateTime lastDate)
        {
            Int32 year = lastDate.Year;
            Int32 month = lastDate.Month;
            // Returns midnight on the first of lastDate's month, unless lastDate lies in the last
            // hour of its month, in which case it returns lastDate plus one hour. Example:
            // 2024-03-15 10:20 gives 2024-03-01 00:00, and 2024-01-31 23:30 gives 2024-02-01
            // 00:30.
            DateTime lastMonthDate = lastDate.AddHours(1);

            if (lastDate.Month == lastMonthDate.Month)
            {
                lastMonthDate = new DateTime(year, month, 1);
            }
            else
            {
                lastDate = lastMonthDate;
            }
            return lastMonthDate;
        }

        /// <summary>
        /// GetLastValidWeekDate
        /// Gets last date of previous week 
        /// </summary>
        private DateTime GetLastValidWeekDate(DateTime lastDate)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6. Subtracting 1 and mapping Sunday to
            // 6 gives the days since Monday. Example: Wednesday 2024-03-13 15:00 goes back 2 days
            // to Monday 2024-03-11 00:00; a Sunday goes back 6.
            Int32 day = (Int32)lastDate.DayOfWeek - 1;
            Int32 days = day == -1 ? 6 : day;

            DateTime lastWeekDate = lastDate.AddDays(-days);

            return new DateTime(lastWeekDate.Year, lastWeekDate.Month, lastWeekDate.Day);
        }

        /// <summary>
        /// Read current date time and sets last valid dates
        /// </summary>
        private void SetValidDates()
        {
            // Read current date time
            String currentDate = _appConfig.getString(RegisterNamesFC.CURRENT_DATE.ToString());
            String currentTime = _appConfig.getString(RegisterNamesFC.CURRENT_TIME.ToString());

            Logger.Logger.Info("Current Date Time: " + currentDate + " " + currentTime, this.ToString());

            DateTime dateTime = DateTime.Now; 
            // TryParse sets its out value to DateTime.MinValue on failure, so the local clock is
            // assigned again in that case.
            if (!DateTime.TryParse(currentDate + " " + currentTime, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.AssumeLocal, out dateTime))
            {
                dateTime = DateTime.Now;
            }

            Logger.Logger.Info("Full date string :" + dateTime, this.ToString());

            // Example with device time 2024-03-13 15:00: the month runs from 2024-02-01 00:00 to
            // 2024-03-01 00:00. The week ends at Monday 2024-03-11 00:00 and starts at the date of
            // 2024-03-03 23:00, which is Sunday 2024-03-03 00:00.
            _lastValidMonthDate = GetLastValidMonthDate(dateTime);
            _firstValidMonthDate = new DateTime(_lastValidMonthDate.AddHours(-1).Year, _lastValidMonthDate.AddHours(-1).Month, 1);
            _lastValidWeekDate = GetLastValidWeekDate(dateTime);
            _firstValidWeekDate = new DateTime(_lastValidWeekDate.AddDays(-7).AddHours(-1).Year, _lastValidWeekDate.AddDays(-7).AddHours(-1).Month, _lastValidWeekDate.AddDays(-7).AddHours(-1).Day);
            _lastDate = dateTime;
        }

        /// <summary>
        /// Get last date from controller
        /// </summary>
        /// <returns></returns>
        private DateTime GetLastDateFromFC()
        {
            // Read current date time
            String currentDate = _appConfig.getString(RegisterNamesFC.CURRENT_DATE.ToString());
            String currentTime = _appConfig.getString(RegisterNamesFC.CURRENT_TIME.ToString());

            Logger.Logger.Info("Current Date Time: " + currentDate + " " + currentTime, this.ToString());

            DateTime dateTime = DateTime.Now; 
            if (DateTime.TryParse(currentDate + " " + currentTime, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.AssumeLocal, out dateTime))
            {
                Logger.Logger.Info("Full date string :" + dateTime, this.ToString());
                return dateTime;
            }

            return dateTime;
        }

        /// <summary>
        /// Add document charts to fixed document
        /// </summary>
        private void AddChartsToDocument()
        {
            // Runs on the UI thread through ADD_CHARTS. It puts every view model of the current
            // category on one circular chart control, together with the shared header.
            ChartControlCircular chartControl = new ChartControlCircular();

            foreach(ChartViewModel chartViewModel in _generatedChartViewModels)
            {
                Logger.Logger.Info("Adding chart " + chartViewModel.chartName + " to chart control...", this.ToString());
                chartControl.addChart(chartViewModel);
            }
            
            chartControl.addCenterData(_chartCenterViewModel);

            // Visualize Drawing chart 
            Logger.Logger.Info("Adding chart to grid...", this.ToString());
            // The control sits in the grid while the PNG, PDF page and fixed page are produced
            // from it, and is removed afterwards.
            _maskGrid.Children.Add(chartControl);

            if (_appConfig.appParameters.graphicalCharts.saveAsPNG)
            {
                // Save chart to disk
                Logger.Logger.Info("Saving charts to file...", this.ToString());
                chartControl.SaveChartToFile(_appConfig.appParameters.graphicalCharts.chartsPath, _chartCategory);
            }

            // Create Page
            if (_appConfig.appParameters.graphicalCharts.saveAsPDF)
            {
                Logger.Logger.Info("Adding charts to PDF document...", this.ToString());
                chartControl.createPDFPage(_pdfDocument);
            }

            Logger.Logger.Info("Adding charts to document...", this.ToString());
            // The fixed page is added last. Clearing the view model list and setting _added below
            // release GenerateCharts for the next category.
            _fixedDocumentChartsNew.Pages.Add(chartControl.createChartFixedPageContent());

            // Clear grid controll
            _maskGrid.Children.Clear();

            // Charts generated 
            _generatedChartViewModels.Clear();

            // Chart page added
            _added = true;
        }

        /// <summary>
        /// Save chart data to PDF file
        /// </summary>
        private void SavePDFDocument()
        {
            // The name joins the output folder with CHART_ and a stamp from the local clock; the
            // save runs once, after all categories.
            String pathfile = _appConfig.appParameters.graphicalCharts.chartsPath + "\\" + "CHART_" + DateTime.Now.ToString("MMdyyyy_HHMMs") + ".pdf";
            _pdfDocument.Save(pathfile);
            // Hands the saved file path to Process.Start.
            Process.Start(pathfile);
        }

        /// <summary>
        /// Cancel window operation with Esc key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc goes through Close, so while generation runs, Window_Closing turns it into a
            // cancel request rather than a close.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        #region UI events

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the flag. The worker notices it at its next check, and the window then
            // closes through the COMPLETED report.
            _canceled = true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Until the COMPLETED handler sets _cancancel, a close request from the title bar or
            // Esc only asks the worker to stop and keeps the window open. The worker then ends
            // through COMPLETED, which closes the window for real.
            if (!_cancancel)
            {
                _canceled = true;
                e.Cancel = true;
            }
            
            // Runs on every close attempt, the blocked ones included.
            _appConfig.live = _liveReading;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Test hours are needed for number of well test packets
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                // Read on the UI thread before SetNumberOfCharts, which needs the test hours to
                // count well packets.
                _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.LAST_TEST_HOURS.ToString());
            }

            // The chart folder (by default Documents\PRIVORA\Dynacom) is made once, here on the UI
            // thread, before the PNG and PDF saves go into it: neither writes into a missing folder.
            if (_appConfig.appParameters.graphicalCharts.saveAsPNG || _appConfig.appParameters.graphicalCharts.saveAsPDF)
            {
                System.IO.Directory.CreateDirectory(_appConfig.appParameters.graphicalCharts.chartsPath);
            }

            // Set number of reads for progress bar
            SetNumberOfCharts();
            
            // First unshow document
            _documentViewerCharts.Document = null;

            // Start Charts processing
            _backgroundWorker.RunWorkerAsync();
        }
        #endregion UI events

        #region Modbus methods

        /// <summary>
        /// Read Report Data Packet
        /// </summary>
        /// <returns></returns>
        public Boolean ReadPacketData(UInt16 address, UInt16 startFrom)
        {
            Int32 type = 0; // Rpt3 Packet

            Logger.Logger.Info("Reading Packet Data. Address: " + address + " Start from: " + startFrom + " type: " + type, this.ToString());

            // Read Elements from Modbus TCPIP protocol
            if (!_appConfig.modbusTableFunctions.readPacketData(address, startFrom, type))
            {
                // On failure, the table's error text becomes the final dialog text and ERROR is
                // posted; callers turn the false result into _canceled.
                _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                Logger.Logger.Error("Reading Packet Data: " + address.ToString() + " Starting from: " + startFrom, this.ToString());
                _backgroundWorker.ReportProgress(1, bwChartMessages.ERROR);
                return false;
            }

            Logger.Logger.Info("Reading Packet Data is finished", this.ToString());
            return true;
        }

        /// <summary>
        /// Write to one modbus register in FC
        /// </summary> 
        /// <param name="register"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean WriteRegister(RegisterNamesFC register, Int32 value)
        {
            Logger.Logger.Info("Write register: " + register + " value: " + value, "Generate Charts");

            // writeRegister receives only the register name, so the value is placed in the table
            // first.
            _appConfig.modbusTableFunctions.setElementValue(register.ToString(), value);

            if (!_appConfig.modbusTableFunctions.writeRegister(register.ToString()))
            {
                _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                Logger.Logger.Error("Write register: " + register.ToString() + " value: " + value, "Generate Charts");
                _backgroundWorker.ReportProgress(1, bwChartMessages.ERROR);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delay between packet reads 
        /// </summary>
        private void Delay()
        {
            // Blocks only the worker thread; every caller runs inside DoWork.
            Thread.Sleep(20);
        }
        #endregion Modbus methods

        #region Logger methods

        /// <summary>
        /// Write generated chart daily data to log file
        /// </summary>
        /// <param name="chartData"></param>
        private void DumpDayChartData(List<KeyValuePair<DateTime, Double>> chartData, String name)
        {
            // Logs every point of a daily chart, 96 lines for a full day.
            Logger.Logger.Info(name + " chart data:", this.ToString());
            foreach (KeyValuePair<DateTime, Double> chartDataMember in chartData)
            {
                Logger.Logger.Info("Value: " + chartDataMember.Value.ToString("0.0") + "\t Date: " + chartDataMember.Key, this.ToString());
            }
        }

        /// <summary>
        /// Write generated chart weekly and monthly data to log file
        /// </summary>
        /// <param name="listDataMember"></param>
        private void LogWeekMonthData(KeyValuePair<DateTime, Double>[] listDataMember)
        {
            // Points whose DP value is 0 are not logged, and that includes every filler.
            if (listDataMember[0].Value != 0)
            {
                Logger.Logger.Info("DP: " + listDataMember[0].Value.ToString("0.0") + "\t" +
                                    "PF: " + listDataMember[1].Value.ToString("0.0") + "\t" +
                                    "TF: " + listDataMember[2].Value.ToString("0.0") + "\t" +
                                    "NET: " + listDataMember[3].Value.ToString("0.0") + "\t" +
                                    "Date: " + listDataMember[0].Key, this.ToString());
            }
        }

        /// <summary>
        /// Write generated chart latest well data to log file
        /// </summary>
        /// <param name="listDataMember"></param>
        private void LogLatestWellData(KeyValuePair<DateTime, Double> listDataMember)
        {
            if (listDataMember.Value != 0)
            {
                Logger.Logger.Info("Value: " + listDataMember.Value.ToString("0.0") + "\t" +
                                    "Date: " + listDataMember.Key, this.ToString());
            }
        }
        #endregion Logger methods

        #region Test data

        /// <summary>
        /// Buffer test data 
        /// </summary>
        /// <returns></returns>
        private List<KeyValuePair<DateTime, Double>> GetTestData()
        {
            List<KeyValuePair<DateTime, Double>> listExtremeValues = new List<KeyValuePair<DateTime, Double>>();

            for (Int32 i = 0; i < _monthHoursNumber; i++)
            {
                if (i >= 0 && i < 100)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 100));
                }

                if (i >= 100 && i < 300)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 300));
                }

                if (i >= 300 && i < 500)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 200));
                }

                if (i >= 500 && i < 600)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 400));
                }

                if (i >= 600)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 50));
                }
            }

            return listExtremeValues;
        }

        /// <summary>
        /// Well test test data
        /// </summary>
        /// <returns></returns>
        private List<KeyValuePair<DateTime, Double>> GetWellTestData()
        {
            List<KeyValuePair<DateTime, Double>> listExtremeValues = new List<KeyValuePair<DateTime, Double>>();

            for (Int32 i = 0; i < 3600; i++)
            {
                if (i >= 0 && i < 1800)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 10000));
                }

                if (i >= 1800 && i < 2340)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 30000));
                }

                if (i >= 2340 && i < 3600)
                {
                    listExtremeValues.Add(new KeyValuePair<DateTime, Double>(DateTime.Now, 20000));
                }
            }

            return listExtremeValues;
        }

        #endregion Test data
    }
}

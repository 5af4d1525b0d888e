/*
 * Edits the historical report settings held in a shared AppConfig and hands report generation and
 * auto polling to the hosting code through two events. initialize must run first: it stores the
 * config and owner, builds the save dialog and fills the form through initializeForm.
 * initializeForm copies each stored report entry into its check box and text boxes, then lets
 * setScreen apply the restrictions of the current flow computer model. getReport validates the
 * text boxes through check and checkReport, writes the form back into the config with
 * setParameters, and confirms that something is selected. Several buttons open modal windows that
 * receive the same config object by ref, so their changes land in the settings this control reads.
 */
#region includes

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

#endregion

namespace Dynacom.Reports
{

    /// <summary>
    /// Interaction logic for HistoricalReports.xaml
    /// </summary>
    public partial class HistoricalReports : UserControl
    {
        #region  events
        /// <summary>
        /// Raised by the start auto poll button only after the user answers Yes, with the check box
        /// state already copied into the config; it is skipped when nothing is subscribed.
        /// </summary>
        public event startAutoPollReports autoPoll;
        /// <summary>
        /// Raised by the Generate Report button, whose handler only forwards the click; validation
        /// and saving happen only when a subscriber calls the public getReport.
        /// </summary>
        public event generateReportsEvent generateReportsEvent;
        #endregion
        #region  data
        private bool _isCancelPressed = true;
        /// <summary>
        /// Shared settings object, set in initialize; every form value is read from and written
        /// back to it, and the same instance is passed by ref to the child windows.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Kept only to be passed as owner to the residual oil window.
        /// </summary>
        private Window _owner;
        private bool _isGenerateReportPressed;
        /// <summary>
        /// Used only to let the user pick a report name; its filter is built in initialize from the
        /// configured default extension.
        /// </summary>
        private Microsoft.Win32.SaveFileDialog _saveDialog;
        private System.Windows.Forms.FolderBrowserDialog _folderBrowse;
        /// <summary>
        /// Holds the typed report name while meter ID naming is on, so unchecking that option can
        /// put the name back.
        /// </summary>
        private string _reportName = string.Empty;
        #endregion
        #region constructor
        public HistoricalReports()
        {

            InitializeComponent();


        }
        #endregion
        #region methods


        /// <summary>
        /// Must be called before any other member or handler is used, because they all dereference
        /// _appConfig and the dialogs created here. The ref only affects this call: the field keeps
        /// the object the caller's variable pointed to at that moment.
        /// </summary>
        public void initialize(ref AppConfig appConfig, Window owner)
        {
            _appConfig = appConfig;
            _owner = owner;
            string defaultReport;
            defaultReport = _appConfig.appParameters.historicalReports.defaultExForReport;
            _saveDialog = new Microsoft.Win32.SaveFileDialog();
            // With a default extension of ".rpt" the filter becomes "Report file (*.rpt)|*.rpt|All
            // files (*.*)|*.*", so the dialog offers report files first and everything second.
            _saveDialog.Filter = "Report file (*" + defaultReport + ")|*" + defaultReport + "|All files (*.*)|*.*";
            _folderBrowse = new System.Windows.Forms.FolderBrowserDialog();
            // The model is assigned before initializeForm so the limits it puts into the check box
            // labels are read after the model is known.
            MaxReports.flowComputer = _appConfig.flowComputerID;
            initializeForm(true);
            // Disabled after initializeForm so the PDF option cannot be changed here; its checked
            // state is still loaded from the config and written back by setParameters.
            checkBoxPDF.IsEnabled = false;

        }
        public bool isGenerateReportPressed
        {
            get
            {
                return _isGenerateReportPressed;
            }
        }
        public bool isCancelPressed
        {
            get
            {
                return _isCancelPressed;
            }
        }
        /// <summary>
        /// Write-only switch for the hosting code; it changes only the button, not any stored
        /// setting.
        /// </summary>
        public bool setGenerateReportButton
        {
            set
            {
                buttonGenerateReport.IsEnabled = value;
            }
        }

        /// <summary>
        /// Loads every control from the config. fill true also binds the month day combo box, and
        /// the only call here passes true. The loop matches each stored report by name; an entry
        /// with an unmatched name is ignored, and if two entries share a name the later one decides
        /// the controls. setScreen runs last so the model restrictions override whatever was
        /// loaded.
        /// </summary>
        private void initializeForm(bool fill)
        {
            // Only these four labels show their limit, although check validates alarm, audit,
            // daily hour and well against MaxReports as well.
            checkBoxHourly.Content = "Hourly (Max. " + MaxReports.hourly + ")";
            checkBoxCalibration.Content = "Calibration (Max. " + MaxReports.calibration + ")";
            checkBoxMonthTotal.Content = "Month Totals (Max. " + MaxReports.monthTotal + ")";
            checkBoxDailyTotal.Content = "Daily Totals (Max. " + MaxReports.dailyTotal + ")";
            // The generate button reflects the online flag only at load time;
            // setGenerateReportButton changes it afterwards.
            buttonGenerateReport.IsEnabled = _appConfig.isOnLine;
            if (fill)
            {
                // The combo box shows MyText and its SelectedValue is the item's MyKey, so the
                // chosen month day is stored as 1, 2 or 3.
                comboboxMonthDay.ItemsSource = getMonthDay();
                comboboxMonthDay.DisplayMemberPath = "MyText";
                comboboxMonthDay.SelectedValuePath = "MyKey";
            }
          
            foreach (Dynacom.AppSettingsClasses.Report report in _appConfig.appParameters.historicalReports.reports)
            {
                if (report.name == Dynacom.AppSettingsClasses.ReportName.ALARM)
                {
                    checkBoxAlarm.IsChecked = report.isChecked;
                    // The count and start boxes are enabled only when the report is checked, the
                    // same rule the click handlers keep.
                    textBoxNumberOfReportsAlarm.IsEnabled = report.isChecked;
                    textBoxStartingFromAlarm.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsAlarm.Text = report.numberOfReports.ToString();
                    textBoxStartingFromAlarm.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.AUDIT)
                {
                    checkBoxAudit.IsChecked = report.isChecked;
                    textBoxNumberOfReportsAudit.IsEnabled = report.isChecked;
                    textBoxStartingFromAudit.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsAudit.Text = report.numberOfReports.ToString();
                    textBoxStartingFromAudit.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.HOURLY)
                {
                    checkBoxHourly.IsChecked = report.isChecked;
                    textBoxNumberOfReportsHourly.IsEnabled = report.isChecked;
                    textBoxStartingFromHourly.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsHourly.Text = report.numberOfReports.ToString();
                    textBoxStartingFromHourly.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.CALIBRATION)
                {
                    checkBoxCalibration.IsChecked = report.isChecked;
                    textBoxNumberOfReportsCalibration.IsEnabled = report.isChecked;
                    // Calibration has no starting-from field, which is why check passes null for
                    // it and only its count is stored.
                    textBoxNumberOfReportsCalibration.Text = report.numberOfReports.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.WELL)
                {
                    myCheckBoxWell.IsChecked = report.isChecked;
                    textBoxNumberOfReportsWell.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsWell.Text = report.numberOfReports.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.SNAPSHOT)
                {
                    // Snapshot and custom reports have only a check box, with no range to load.
                    checkBoxSnapshot.IsChecked = report.isChecked;
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.DAILY_TOTAL)
                {
                    checkBoxDailyTotal.IsChecked = report.isChecked;
                    textBoxNumberOfReportsDailyTotal.IsEnabled = report.isChecked;
                    textBoxStartingFromDailyTotal.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsDailyTotal.Text = report.numberOfReports.ToString();
                    textBoxStartingFromDailyTotal.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.DAILY_HOUR)
                {
                    checkBoxDailyHour.IsChecked = report.isChecked;
                    textBoxNumberOfReportsDailyHour.IsEnabled = report.isChecked;
                    textBoxStartingFromDailyHour.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsDailyHour.Text = report.numberOfReports.ToString();
                    textBoxStartingFromDailyHour.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.MONTH_TOTAL)
                {
                    checkBoxMonthTotal.IsChecked = report.isChecked;
                    textBoxNumberOfReportsMonthTotal.IsEnabled = report.isChecked;
                    textBoxStartingFromMonthTotal.IsEnabled = report.isChecked;
                    textBoxNumberOfReportsMonthTotal.Text = report.numberOfReports.ToString();
                    textBoxStartingFromMonthTotal.Text = report.startFrom.ToString();
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.MONTH_DAY)
                {
                    checkBoxMonthDay.IsChecked = report.isChecked;                    
                    comboboxMonthDay.IsEnabled = report.isChecked;
                    // When no combo item has the stored key, for example a stored 0, SelectedIndex
                    // stays at -1 and the first entry, key 1 "Last Month", is chosen instead.
                    comboboxMonthDay.SelectedValue = report.startFrom;
                    if (comboboxMonthDay.SelectedIndex == -1)
                    {
                        comboboxMonthDay.SelectedIndex = 0;
                    }
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.CUSTOM)
                {
                    checkBoxCustom.IsChecked = report.isChecked;
                }
            }
            checkBoxGetNotCollected.IsChecked = _appConfig.appParameters.historicalReports.getNotCollected;
            checkBoxGrossHourlyReport.IsChecked = _appConfig.appParameters.historicalReports.grossHourlyReport;
            checkBoxProgramVariable.IsChecked = _appConfig.appParameters.historicalReports.programVariable;
            // Collecting only not-yet-collected reports makes the count and start fields
            // meaningless, so they are hidden rather than cleared.
            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                showReportRangeFields(false);
            }
            else
            {
                showReportRangeFields(true);
            }
            // The name is loaded before the meter ID box because setting IsChecked raises Checked,
            // whose handler copies the current box text into _reportName so unchecking later
            // restores the stored name.
            textBoxReportName.Text = _appConfig.appParameters.historicalReports.reportName;
            
            checkBoxOverride.IsChecked = _appConfig.appParameters.historicalReports.overwrite;

            checkBoxUseIDMeter.IsChecked = _appConfig.appParameters.historicalReports.meterIDasName;
            
            checkBoxHTML.IsChecked = _appConfig.appParameters.historicalReports.saveAsHTML;
            checkBoxPDF.IsChecked = _appConfig.appParameters.historicalReports.saveAsPDF;

           
            CheckBoxAutoPoll.IsChecked = _appConfig.appParameters.historicalReports.autoPoll;
            // The auto poll group box is enabled only while auto polling is on, matching the
            // Checked and Unchecked handlers.
            if (_appConfig.appParameters.historicalReports.autoPoll == true)
            {
                myGroupBoxAutoPoll.IsEnabled = true;
            }
            else
            {
                myGroupBoxAutoPoll.IsEnabled = false;
            }
            checkBoxCFX.IsChecked = _appConfig.appParameters.historicalReports.cfxFormat;
            checkBoxCFXV8.IsChecked = _appConfig.appParameters.historicalReports.cfxV8Format;
            myCheckBoxPRIRONOR.IsChecked = _appConfig.appParameters.historicalReports.PRIRONORFormat;

            // Both calls come after all values are loaded, so a model restriction can uncheck a
            // box the config had checked; the config itself changes only when setParameters runs.
            setStartAutoPollButton();
            setScreen();
        }
        /// <summary>
        /// Has effect only on the EPLUS_TS model. When HOURLY_CHART_SEL reads 1 the hourly box is
        /// disabled and unchecked; otherwise it is re-enabled but its checked state is left as it
        /// was.
        /// </summary>
        public void refresh()
        {
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                if (_appConfig.getUInt16( RegisterNamesFC.HOURLY_CHART_SEL) == 1)
                {
                    checkBoxHourly.IsEnabled = false;
                    checkBoxHourly.IsChecked = false;
                }
                else
                {
                    checkBoxHourly.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Every control is first reset to enabled and visible, so each model branch below only has
        /// to list what it removes.
        /// </summary>
        private void setScreen()
        {
            checkBoxAlarm.IsEnabled = true;
            checkBoxAudit.IsEnabled = true;
            checkBoxHourly.IsEnabled = true;
            checkBoxCalibration.IsEnabled = true;
            myCheckBoxWell.IsEnabled = true;
            myButtonResidualOil.IsEnabled = true;
            checkBoxSnapshot.IsEnabled = true;
            checkBoxDailyTotal.IsEnabled = true;
            checkBoxDailyHour.IsEnabled = true;
            checkBoxMonthTotal.IsEnabled = true;
            checkBoxMonthDay.IsEnabled = true;
            checkBoxCustom.IsEnabled = true;
            myCheckBoxPRIRONOR.IsEnabled = true;
            checkBoxCFX.IsEnabled = true;
            checkBoxCFXV8.IsEnabled = true; 
            checkBoxSnapshot.IsEnabled = true;
            checkBoxGetNotCollected.Visibility = Visibility.Visible;
            checkBoxGrossHourlyReport.Visibility = Visibility.Visible;
            checkBoxProgramVariable.Visibility = Visibility.Visible;

            // For these four models the custom option is unchecked as well as hidden, so
            // setParameters stores false for it.
            if (_appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ELITE ||  _appConfig.flowComputerID == FlowComputer.ELITE_EXP || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                checkBoxCustom.IsChecked = false;
                checkBoxCustom.Visibility = Visibility.Hidden;
            }
            else
            {
                checkBoxCustom.Visibility = Visibility.Visible;
            }
            // EPLUS_TS supports only a few report types: the rest are unchecked and disabled,
            // three options are hidden, and since getNotCollected is forced off the range fields
            // are shown again.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                checkBoxAudit.IsChecked = false;
                checkBoxAudit.IsEnabled = false;
                checkBoxCalibration.IsChecked = false;
                checkBoxCalibration.IsEnabled = false;
                checkBoxDailyHour.IsChecked = false;
                checkBoxDailyHour.IsEnabled = false;
                checkBoxMonthTotal.IsChecked = false;
                checkBoxMonthTotal.IsEnabled = false;
                checkBoxMonthDay.IsChecked = false;
                checkBoxMonthDay.IsEnabled = false;
                checkBoxCustom.IsChecked = false;
                checkBoxCustom.IsEnabled = false;
                checkBoxSnapshot.IsChecked = false;
                checkBoxSnapshot.IsEnabled = false;
                myCheckBoxPRIRONOR.IsChecked = false;
                myCheckBoxPRIRONOR.IsEnabled = false;
                checkBoxCFX.IsChecked = false;
                checkBoxCFX.IsEnabled = false;
                checkBoxCFXV8.IsChecked = false;
                checkBoxCFXV8.IsEnabled = false;
                checkBoxGrossHourlyReport.IsChecked = false;
                checkBoxGrossHourlyReport.Visibility = Visibility.Hidden;
                checkBoxProgramVariable.IsChecked = false;
                checkBoxProgramVariable.Visibility = Visibility.Hidden;
                checkBoxGetNotCollected.IsChecked = false;
                checkBoxGetNotCollected.Visibility = Visibility.Hidden;
                showReportRangeFields(true);

            }
            else
            {
                // On every other model the well report and residual oil button are unavailable, so
                // the well report is stored unchecked.
                myCheckBoxWell.IsChecked = false;
                myCheckBoxWell.IsEnabled = false;
                myButtonResidualOil.IsEnabled = false;
            }
           
        }
        /// <summary>
        /// Enables the start button when polling is to start after ten seconds, or when the
        /// scheduled first poll is more than ten seconds ahead. Example: a schedule 20 s ahead
        /// enables it; one 5 s ahead or already past leaves it disabled.
        /// </summary>
        private void setStartAutoPollButton()
        {
            // Disabled by default so every path that does not prove a valid start leaves it off.
            myButtonStartAutopoll.IsEnabled = false;
            if (_appConfig.appParameters.historicalReports.firstPollStartTime10Sec == true)
            {
                myButtonStartAutopoll.IsEnabled = true;
            }
            else
            {
                try
                {
                    // Date and time are joined with a space and parsed with the current culture;
                    // text that does not parse throws and lands in the catch, which keeps the
                    // button disabled.
                    DateTime dt = Convert.ToDateTime(_appConfig.appParameters.historicalReports.firstPollDate + " " + _appConfig.appParameters.historicalReports.firstPollTime);
                    TimeSpan ts = dt - DateTime.Now;
                    if (ts > TimeSpan.FromSeconds(10))
                    {
                        myButtonStartAutopoll.IsEnabled = true;
                    }
                }
                catch (Exception)
                {
                    myButtonStartAutopoll.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Validates one report range and returns false at the first problem after showing a
        /// message. Both boxes must parse as ushort, so text, negatives or values above 65535 fail.
        /// With a start box the last report reached, start + count - 1, must not exceed max: for
        /// max 35, start 30 and count 6 reach 35 and pass, count 7 reaches 36 and fails. Without a
        /// start box only count &lt;= max is tested.
        /// </summary>
        private bool checkReport(TextBox textBoxNumberOfReports, TextBox textBoxStartingFrom, ushort max)
        {
            ushort numberOfReports=0;
            ushort startFrom=0;
            if (!ushort.TryParse(textBoxNumberOfReports.Text, out numberOfReports))
            {
                MessageBox.Show("Please enter a number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // The boxes are re-enabled on every failure because a disabled control cannot take
                // focus, and the user has to correct the value even when the report is unchecked.
                textBoxNumberOfReports.IsEnabled = true;
                if (textBoxStartingFrom != null)
                {
                    textBoxStartingFrom.IsEnabled = true;
                }
                textBoxNumberOfReports.Focus();
                return false;
            }
            if (textBoxStartingFrom != null)
            {
                if (!ushort.TryParse(textBoxStartingFrom.Text, out startFrom))
                {
                    MessageBox.Show("Please enter a number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    textBoxNumberOfReports.IsEnabled = true;
                    if (textBoxStartingFrom != null)
                    {
                        textBoxStartingFrom.IsEnabled = true;
                    }
                    textBoxStartingFrom.Focus();
                    return false;
                }
                // The start is checked before the count, so start errors are reported first; a
                // start of 0 is rejected because numbering begins at 1.
                if (startFrom == 0)
                {
                    MessageBox.Show("Report cannot start from zero!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    textBoxNumberOfReports.IsEnabled = true;
                    if (textBoxStartingFrom != null)
                    {
                        textBoxStartingFrom.IsEnabled = true;
                    }
                    textBoxStartingFrom.Focus();
                    return false;
                }
            }
            // A count of 0 is rejected for both kinds of range.
            if (numberOfReports == 0)
            {
                MessageBox.Show("Number of reports cannot be a zero!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textBoxNumberOfReports.IsEnabled = true;
                if (textBoxStartingFrom != null)
                {
                    textBoxStartingFrom.IsEnabled = true;
                }

                textBoxNumberOfReports.Focus();
                return false;
            }
            
            if (textBoxStartingFrom != null)
            {
                // The ushort operands are promoted to int, so the sum cannot wrap around: 65535 +
                // 65535 - 1 is compared as 131069.
                if (numberOfReports + startFrom - 1 > max)
                {
                    MessageBox.Show("Number of reports must be <= " + max, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    textBoxNumberOfReports.IsEnabled = true;
                    if (textBoxStartingFrom != null)
                    {
                        textBoxStartingFrom.IsEnabled = true;
                    }
                    textBoxNumberOfReports.Focus();
                    return false;
                }
            }
            else if (numberOfReports > max)
            {
                MessageBox.Show("Number of reports must be <= " + max, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textBoxNumberOfReports.IsEnabled = true;
                if (textBoxStartingFrom != null)
                {
                    textBoxStartingFrom.IsEnabled = true;
                }
                textBoxNumberOfReports.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates every range in a fixed order whether or not its report is checked, and stops
        /// at the first failure. The failing report is then checked so its box agrees with the
        /// fields checkReport re-enabled. Fields hidden by getNotCollected are still validated, so
        /// their values must stay valid. The month day combo box is not validated here.
        /// </summary>
        private bool check()
        {
            if (!checkReport(textBoxNumberOfReportsAlarm, textBoxStartingFromAlarm, MaxReports.alarm))
            {
                checkBoxAlarm.IsChecked = true;
                return false;
            }
            if (!checkReport(textBoxNumberOfReportsAudit, textBoxStartingFromAudit, MaxReports.audit))
            {
                checkBoxAudit.IsChecked = true;
                return false;
            }
            if (!checkReport(textBoxNumberOfReportsHourly, textBoxStartingFromHourly, MaxReports.hourly))
            {
                checkBoxHourly.IsChecked = true;
                return false;
            }
            if (!checkReport(textBoxNumberOfReportsDailyTotal, textBoxStartingFromDailyTotal, MaxReports.dailyTotal))
            {
                checkBoxDailyTotal.IsChecked = true;
                return false;
            }
            if (!checkReport(textBoxNumberOfReportsDailyHour, textBoxStartingFromDailyHour, MaxReports.dailyHour))
            {
                checkBoxDailyHour.IsChecked = true;
                return false;
            }
            if (!checkReport(textBoxNumberOfReportsMonthTotal, textBoxStartingFromMonthTotal, MaxReports.monthTotal))
            {
                checkBoxMonthTotal.IsChecked = true;
                return false;
            }

            // Calibration and well have no starting point, so only their counts are compared with
            // the limit.
            if (!checkReport(textBoxNumberOfReportsCalibration, null, MaxReports.calibration))
            {
                checkBoxCalibration.IsChecked = true;
                return false;
            }

            if (!checkReport(textBoxNumberOfReportsWell, null, MaxReports.well))
            {
                myCheckBoxWell.IsChecked = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the stored entries, not the check boxes, so it is meaningful only after
        /// setParameters; an empty report list gives false.
        /// </summary>
        private bool checkReportsAreChecked()
        {
            foreach (Dynacom.AppSettingsClasses.Report report in _appConfig.appParameters.historicalReports.reports)
            {
                if (report.isChecked == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the form into the config. Convert.ToUInt16 throws on text that is not a valid
        /// ushort, so this must run only after check has succeeded, as getReport does. Entries are
        /// matched by name as in initializeForm, and unmatched entries are left unchanged.
        /// </summary>
        private void setParameters()
        {
            foreach (Dynacom.AppSettingsClasses.Report report in _appConfig.appParameters.historicalReports.reports)
            {
                if (report.name == Dynacom.AppSettingsClasses.ReportName.ALARM)
                {
                    report.isChecked=checkBoxAlarm.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsAlarm.Text);
                    report.startFrom = Convert.ToUInt16(textBoxStartingFromAlarm.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.AUDIT)
                {
                    report.isChecked=checkBoxAudit.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsAudit.Text);
                    report.startFrom=Convert.ToUInt16(textBoxStartingFromAudit.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.HOURLY)
                {
                    report.isChecked=checkBoxHourly.IsChecked.Value ;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsHourly.Text);
                    report.startFrom=Convert.ToUInt16(textBoxStartingFromHourly.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.CALIBRATION)
                {
                    report.isChecked=checkBoxCalibration.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsCalibration.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.WELL)
                {
                    report.isChecked=myCheckBoxWell.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsWell.Text);
                }
           
                if (report.name == Dynacom.AppSettingsClasses.ReportName.DAILY_TOTAL)
                {
                    report.isChecked=checkBoxDailyTotal.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsDailyTotal.Text);
                    report.startFrom=Convert.ToUInt16(textBoxStartingFromDailyTotal.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.DAILY_HOUR)
                {
                    report.isChecked=checkBoxDailyHour.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsDailyHour.Text);
                    report.startFrom=Convert.ToUInt16(textBoxStartingFromDailyHour.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.MONTH_TOTAL)
                {
                    report.isChecked=checkBoxMonthTotal.IsChecked.Value;
                    report.numberOfReports=Convert.ToUInt16(textBoxNumberOfReportsMonthTotal.Text);
                    report.startFrom=Convert.ToUInt16(textBoxStartingFromMonthTotal.Text);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.MONTH_DAY)
                {
                    report.isChecked=checkBoxMonthDay.IsChecked.Value;
                    // SelectedValue is the item's MyKey, giving 1 to 3; with no selection it is
                    // null, which Convert.ToUInt16 turns into 0.
                    report.startFrom = Convert.ToUInt16(comboboxMonthDay.SelectedValue);
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.SNAPSHOT)
                {
                    report.isChecked = checkBoxSnapshot.IsChecked.Value;
                    
                }
                if (report.name == Dynacom.AppSettingsClasses.ReportName.CUSTOM)
                {
                    report.isChecked = checkBoxCustom.IsChecked.Value;
                    
                }
            }
            _appConfig.appParameters.historicalReports.getNotCollected = checkBoxGetNotCollected.IsChecked.Value;
            _appConfig.appParameters.historicalReports.grossHourlyReport = checkBoxGrossHourlyReport.IsChecked.Value;
            _appConfig.appParameters.historicalReports.programVariable = checkBoxProgramVariable.IsChecked.Value;
            _appConfig.appParameters.historicalReports.meterIDasName = checkBoxUseIDMeter.IsChecked.Value;
            _appConfig.appParameters.historicalReports.overwrite = checkBoxOverride.IsChecked.Value;
            _appConfig.appParameters.historicalReports.saveAsHTML = checkBoxHTML.IsChecked.Value;
            _appConfig.appParameters.historicalReports.saveAsPDF = checkBoxPDF.IsChecked.Value;
            // The name is stored only when meter ID naming is off, so the "[METER_NAME]"
            // placeholder is never saved and the earlier stored name is kept.
            if (checkBoxUseIDMeter.IsChecked == false)
            {
                _appConfig.appParameters.historicalReports.reportName = textBoxReportName.Text;
            }
            // The Checked and Unchecked handlers already write this flag at once; this line
            // repeats it from the current box state.
            _appConfig.appParameters.historicalReports.autoPoll= CheckBoxAutoPoll.IsChecked.Value;
            _appConfig.appParameters.historicalReports.PRIRONORFormat = myCheckBoxPRIRONOR.IsChecked.Value;
            _appConfig.appParameters.historicalReports.cfxFormat = checkBoxCFX.IsChecked.Value;
            _appConfig.appParameters.historicalReports.cfxV8Format = checkBoxCFXV8.IsChecked.Value;
        }
        #region Events
        /// <summary>
        /// These click handlers keep the count and start boxes enabled only while their report is
        /// checked; calibration and well have only a count box.
        /// </summary>
        private void checkBoxAlarm_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsAlarm.IsEnabled = checkBoxAlarm.IsChecked.Value;
            textBoxStartingFromAlarm.IsEnabled = checkBoxAlarm.IsChecked.Value;
        }

        private void checkBoxAudit_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsAudit.IsEnabled = checkBoxAudit.IsChecked.Value;
            textBoxStartingFromAudit.IsEnabled = checkBoxAudit.IsChecked.Value;
        }

        private void checkBoxHourly_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsHourly.IsEnabled = checkBoxHourly.IsChecked.Value;
            textBoxStartingFromHourly.IsEnabled = checkBoxHourly.IsChecked.Value;
        }

        private void checkBoxCalibration_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsCalibration.IsEnabled = checkBoxCalibration.IsChecked.Value;
        }

        private void myCheckBoxWell_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsWell.IsEnabled = myCheckBoxWell.IsChecked.Value;
        }

        private void checkBoxDailyTotal_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsDailyTotal.IsEnabled = checkBoxDailyTotal.IsChecked.Value;
            textBoxStartingFromDailyTotal.IsEnabled = checkBoxDailyTotal.IsChecked.Value;
        }

        private void checkBoxDailyHour_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsDailyHour.IsEnabled = checkBoxDailyHour.IsChecked.Value;
            textBoxStartingFromDailyHour.IsEnabled = checkBoxDailyHour.IsChecked.Value;
        }

        private void checkBoxMonthTotal_Click(object sender, RoutedEventArgs e)
        {
            textBoxNumberOfReportsMonthTotal.IsEnabled = checkBoxMonthTotal.IsChecked.Value;
            textBoxStartingFromMonthTotal.IsEnabled = checkBoxMonthTotal.IsChecked.Value;
        }

        private void checkBoxMonthDay_Click(object sender, RoutedEventArgs e)
        {
            comboboxMonthDay.IsEnabled = checkBoxMonthDay.IsChecked.Value;
        }
        /// <summary>
        /// Builds a new list on each call; its keys 1 to 3 are what MONTH_DAY stores as startFrom.
        /// </summary>
        private List<ComboboxObject> getMonthDay()
        {
            List<ComboboxObject> dataPacket = new List<ComboboxObject>()
            {
                new ComboboxObject{ MyText="1 - Last Month", MyKey=1},
                new ComboboxObject{ MyText="2 - Month Before Last", MyKey=2},
                new ComboboxObject{ MyText="3 - Current Month", MyKey=3},
            };
            return dataPacket;
        }
        /// <summary>
        /// Returns true only when the input is valid, at least one report or PRIRONOR output is
        /// selected, and the model allows the hourly report. setParameters runs before the
        /// selection test because checkReportsAreChecked reads the stored settings, not the check
        /// boxes.
        /// </summary>
        public bool getReport()
        {
            // The model is set again so the limits used by check follow the model currently in the
            // config.
            MaxReports.flowComputer = _appConfig.flowComputerID;
            if (check())
            {
                setParameters();
                // PRIRONOR output alone counts as a selection, even when no report check box is
                // ticked.
                if (checkReportsAreChecked() == true || _appConfig.appParameters.historicalReports.PRIRONORFormat == true)
                {
                    if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                    {
                        _appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.HOURLY_CHART_SEL.ToString());
                        // Only a checked hourly report conflicts with register value 1. The hourly
                        // box is then unchecked and disabled, the user is told, and false is
                        // returned so the caller goes no further.
                        if (checkBoxHourly.IsChecked == true && _appConfig.getUInt16(RegisterNamesFC.HOURLY_CHART_SEL) == 1)
                        {
                            checkBoxHourly.IsEnabled = false;
                            checkBoxHourly.IsChecked = false;
                            MessageBox.Show("Please check your configuration!\r\nUnable to generate hourly report if latest well chart is selected.\r\nHourly report selection will be unchecked!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                            return false; 
                        }
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show("Please select a report!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            return false;
        }

        /// <summary>
        /// Hides the range fields while only not-yet-collected reports are wanted, and shows them
        /// otherwise.
        /// </summary>
        private void checkBoxGetNotCollected_Click(object sender, RoutedEventArgs e)
        {
            if (checkBoxGetNotCollected.IsChecked == true)
            {
                showReportRangeFields(false);
            }
            else
            {
                showReportRangeFields(true);
            }
        }
        /// <summary>
        /// Hidden keeps each control's layout space, unlike Collapsed, so the form does not shift
        /// when the fields disappear. The labels and the month day combo box follow the same rule.
        /// </summary>
        private void showReportRangeFields(bool isShown)
        {
            Visibility vis;
            if (isShown)
            {
                vis = Visibility.Visible;
            }
            else
            {
                vis = Visibility.Hidden;
            }
            labelReports.Visibility = vis;
            labelReports1.Visibility = vis;
            labelStartFrom.Visibility = vis;
            labelStartFrom1.Visibility = vis;            
            textBoxNumberOfReportsAlarm.Visibility = vis;
            textBoxStartingFromAlarm.Visibility = vis;
            textBoxNumberOfReportsAudit.Visibility = vis;
            textBoxStartingFromAudit.Visibility = vis;
            textBoxNumberOfReportsHourly.Visibility = vis;
            textBoxStartingFromHourly.Visibility = vis;
            textBoxNumberOfReportsCalibration.Visibility = vis;
            textBoxNumberOfReportsWell.Visibility = vis;
            textBoxNumberOfReportsDailyTotal.Visibility = vis;
            textBoxStartingFromDailyTotal.Visibility = vis;
            textBoxNumberOfReportsDailyHour.Visibility = vis;
            textBoxStartingFromDailyHour.Visibility = vis;
            textBoxNumberOfReportsMonthTotal.Visibility = vis;
            textBoxStartingFromMonthTotal.Visibility = vis;
            comboboxMonthDay.Visibility = vis;
        }

        private void buttonReportName_Click(object sender, RoutedEventArgs e)
        {
            // Only the bare file name is kept; the folder chosen in the dialog is discarded.
            // Cancelling leaves the text unchanged.
            if (_saveDialog.ShowDialog() == true)
            {
                // Strips the extension, if any, such as ".rpt" giving the bare name.
                textBoxReportName.Text = System.IO.Path.GetFileNameWithoutExtension(_saveDialog.SafeFileName);
            }
        }

        /// <summary>
        /// Saves the typed name before showing the placeholder, and locks the text box and browse
        /// button so the placeholder cannot be edited.
        /// </summary>
        private void checkBoxUseIDMeter_Checked(object sender, RoutedEventArgs e)
        {
            _reportName = textBoxReportName.Text;
            textBoxReportName.Text = "[METER_NAME]";
            textBoxReportName.IsEnabled = false;
            buttonReportName.IsEnabled = false;
        }

        /// <summary>
        /// Restores the name saved by the Checked handler and unlocks editing.
        /// </summary>
        private void checkBoxUseIDMeter_Unchecked(object sender, RoutedEventArgs e)
        {
            textBoxReportName.Text = _reportName;
            textBoxReportName.IsEnabled = true;
            buttonReportName.IsEnabled = true;
        }

        /// <summary>
        /// Opens the auto poll settings as a modal window on the shared config, then re-evaluates
        /// the start button because the first poll time may have changed.
        /// </summary>
        private void MyButton_Click(object sender, RoutedEventArgs e)
        {
            AutoPollReports autoPollWindow = new AutoPollReports(ref _appConfig);
            autoPollWindow.ShowDialog();
            setStartAutoPollButton();
        }

        /// <summary>
        /// Unlike most options, the auto poll flag goes into the config at once instead of waiting
        /// for setParameters.
        /// </summary>
        private void CheckBoxAutoPoll_Checked(object sender, RoutedEventArgs e)
        {
            myGroupBoxAutoPoll.IsEnabled = true;
            _appConfig.appParameters.historicalReports.autoPoll = true;
        }

        private void CheckBoxAutoPoll_Unchecked(object sender, RoutedEventArgs e)
        {
            myGroupBoxAutoPoll.IsEnabled = false;
            _appConfig.appParameters.historicalReports.autoPoll = false;
        }

        private void myButtonPRIRONORSettings_Click(object sender, RoutedEventArgs e)
        {
            // The settings window edits the shared config directly; nothing is read back here
            // after it closes.
            PRIRONORSettings window = new PRIRONORSettings(ref _appConfig);
            window.ShowDialog();
        }

        /// <summary>
        /// The settings button is usable only while the PRIRONOR output is checked.
        /// </summary>
        private void myCheckBoxPRIRONOR_Checked(object sender, RoutedEventArgs e)
        {
            myButtonPRIRONORSettings.IsEnabled = true;
        }

        private void myCheckBoxPRIRONOR_Unchecked(object sender, RoutedEventArgs e)
        {
            myButtonPRIRONORSettings.IsEnabled = false;
        }

        private void myButtonStartAutopoll_Click(object sender, RoutedEventArgs e)
        {
            // Only Yes continues; No and Cancel both leave the settings and the event untouched.
            if (MessageBox.Show("Auto pool will set. Do you want to continue?", "INFORMATION", MessageBoxButton.YesNoCancel, MessageBoxImage.Information) == MessageBoxResult.Yes)
            {
                // The flag is stored before the event is raised so subscribers see the current
                // choice.
                _appConfig.appParameters.historicalReports.autoPoll = CheckBoxAutoPoll.IsChecked.Value;
                if (autoPoll != null)
                {
                    autoPoll(sender, e);
                }
            }
        }

        private void buttonGenerateReport_Click(object sender, RoutedEventArgs e)
        {
            if (generateReportsEvent != null)
            {
                // Forwards the original sender and arguments unchanged.
                generateReportsEvent(sender, e);
            }
        }

        private void myButtonResidualOil_Click(object sender, RoutedEventArgs e)
        {
            // The owner from initialize is passed to the window; its button is enabled only on the
            // EPLUS_TS model, as set in setScreen.
            Dynacom.Configure_Device.Meter_Configuration.ResidualOil window = new Dynacom.Configure_Device.Meter_Configuration.ResidualOil(ref _appConfig, _owner);
            window.ShowDialog();
        }
        #endregion

        #endregion

      
    }
}

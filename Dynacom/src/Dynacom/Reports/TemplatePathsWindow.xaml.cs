/*
 * Lets the user view and change, for the flow computer selected in an AppConfig, the file path of
 * each report template and the default folders for reports and configuration. The caller must call
 * initialize first. It stores the config, creates the file and folder dialogs, and fills the text
 * boxes from the template set chosen by flowComputerID. Browse buttons find their text box by a
 * naming rule. They show a dialog, and each picked path goes into the matching AppConfig property,
 * but a template path is stored only if the file exists. The config object in _appConfig is shared
 * by every handler, and nothing here saves it anywhere else.
 */
using System.Windows;
using System.Windows.Controls;

using System.IO;

namespace Dynacom.Reports
{
    public partial class TemplatePathsWindow : UserControl
    {
        #region local variables

        /// <summary>
        /// Config whose reportTemplates section is read to fill the form and written by the browse
        /// handlers. It stays null until initialize runs, so any click before that would
        /// dereference null.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// One file dialog is created in initialize and reused by every template browse button, so
        /// its filter stays the same between clicks.
        /// </summary>
        private Microsoft.Win32.OpenFileDialog _openDialog;
        /// <summary>
        /// Folder picker shared by the report-directory and configuration-directory buttons. It
        /// comes from WinForms, so its result is checked against System.Windows.Forms.DialogResult
        /// and not a nullable bool.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog _folderBrowse;
        #endregion local variables

        #region constructor
        /// <summary>
        /// Only builds the XAML controls. The form stays empty until initialize is called with a
        /// config.
        /// </summary>
        public TemplatePathsWindow()
        {
            InitializeComponent();
        }
        #endregion constructor

      

        #region public methods
        /// <summary>
        /// Must run before the control is used. The dialogs are created here, and the handlers rely
        /// on both them and _appConfig being set. The ref parameter is only read once, and all
        /// later edits go to the object stored in _appConfig.
        /// </summary>
        public void initialize(ref AppConfig appConfig)
        {
            _appConfig = appConfig;

            _openDialog = new Microsoft.Win32.OpenFileDialog();
            // Gives two filter entries, separated by the pipe pairs: the first for HTML template
            // files and the second for all files.
            _openDialog.Filter = "Template file (*.html;htm)|*.html;htm |All files (*.*)|*.*";


            _folderBrowse = new System.Windows.Forms.FolderBrowserDialog();

            // Runs after _appConfig is assigned, because initializeForm reads every value it shows
            // from that field.
            initializeForm();

            // Comes after initializeForm, so the selection covers the snapshot path just loaded
            // and the user can overwrite it at once.
            textBoxSnapshot.Focus();
            textBoxSnapshot.SelectAll();
        }

        /// <summary>
        /// Shows the config values in the text boxes. It first resets the panels shared by all
        /// devices to their usual visibility, then lets the device branch hide what does not apply.
        /// If flowComputerID matches no case, the path boxes keep whatever text the XAML gave them,
        /// and only the title and the two directory boxes are filled.
        /// </summary>
        private void initializeForm()
        {
            textBoxTitle.Text = _appConfig.flowComputerName;

            // These resets must come before the switch, because the EPLUS_TS branch collapses some
            // of them. Without the reset, reusing the control for another device would leave those
            // panels hidden.
            stackPanelAudit.Visibility              = Visibility.Visible;
            stackPanelCalibration.Visibility        = Visibility.Visible;
            stackPanelDailyHour.Visibility          = Visibility.Visible;
            stackPanelMontly.Visibility            = Visibility.Visible;
            stackPanelMontlyDays.Visibility         = Visibility.Visible;
            // The well report row is hidden by default and shown only in the EPLUS_TS branch.
            stackPanelWell.Visibility               = Visibility.Collapsed;

            // Each branch reads the same set of path properties from a different device block in
            // reportTemplates. Adding a device means adding a branch here and a matching one in
            // setParameters.
            switch (_appConfig.flowComputerID)
            {
                // ECHART_PLUS and FLOW_PRO are the only branches that show the custom data row.
                // The three other non-TS devices still load its text box but hide it.
                case FlowComputer.ECHART_PLUS:
                    textBoxSnapshot.Text        = _appConfig.appParameters.reportTemplates.EChartPlus.snapshotPath;
                    textBoxAlarm.Text           = _appConfig.appParameters.reportTemplates.EChartPlus.alarmReporthPath;
                    textBoxAudit.Text           = _appConfig.appParameters.reportTemplates.EChartPlus.auditReporthPath;
                    textBoxCalibration.Text     = _appConfig.appParameters.reportTemplates.EChartPlus.calibrationReporthPath;
                    textBoxCustomData.Text      = _appConfig.appParameters.reportTemplates.EChartPlus.currentDataReporthPath;
                    textBoxDaily.Text           = _appConfig.appParameters.reportTemplates.EChartPlus.dailyReporthPath;
                    textBoxDailyHour.Text       = _appConfig.appParameters.reportTemplates.EChartPlus.dailyByHourReporthPath;
                    textBoxHourly.Text          = _appConfig.appParameters.reportTemplates.EChartPlus.hourlyReporthPath;
                    textBoxMontlyDays.Text      = _appConfig.appParameters.reportTemplates.EChartPlus.montlyByDaysReporthPath;
                    textBoxMontly.Text          = _appConfig.appParameters.reportTemplates.EChartPlus.montlyReporthPath;

                    stackPanelCustomData.Visibility         = Visibility.Visible;
                    break;

                case FlowComputer.FLOW_PRO:
                    textBoxSnapshot.Text        = _appConfig.appParameters.reportTemplates.FlowPro.snapshotPath;
                    textBoxAlarm.Text           = _appConfig.appParameters.reportTemplates.FlowPro.alarmReporthPath;
                    textBoxAudit.Text           = _appConfig.appParameters.reportTemplates.FlowPro.auditReporthPath;
                    textBoxCalibration.Text     = _appConfig.appParameters.reportTemplates.FlowPro.calibrationReporthPath;
                    textBoxCustomData.Text      = _appConfig.appParameters.reportTemplates.FlowPro.currentDataReporthPath;
                    textBoxDaily.Text           = _appConfig.appParameters.reportTemplates.FlowPro.dailyReporthPath;
                    textBoxDailyHour.Text       = _appConfig.appParameters.reportTemplates.FlowPro.dailyByHourReporthPath;
                    textBoxHourly.Text          = _appConfig.appParameters.reportTemplates.FlowPro.hourlyReporthPath;
                    textBoxMontlyDays.Text      = _appConfig.appParameters.reportTemplates.FlowPro.montlyByDaysReporthPath;
                    textBoxMontly.Text          = _appConfig.appParameters.reportTemplates.FlowPro.montlyReporthPath;

                    stackPanelCustomData.Visibility         = Visibility.Visible;
                    break;

                // ECHART, ELITE and ELITE_EXP fill all the same boxes but collapse the custom data
                // panel, so that path is loaded and not shown.
                case FlowComputer.ECHART:
                    textBoxSnapshot.Text = _appConfig.appParameters.reportTemplates.EChart.snapshotPath;
                    textBoxAlarm.Text = _appConfig.appParameters.reportTemplates.EChart.alarmReporthPath;
                    textBoxAudit.Text = _appConfig.appParameters.reportTemplates.EChart.auditReporthPath;
                    textBoxCalibration.Text = _appConfig.appParameters.reportTemplates.EChart.calibrationReporthPath;
                    textBoxCustomData.Text = _appConfig.appParameters.reportTemplates.EChart.currentDataReporthPath;
                    textBoxDaily.Text = _appConfig.appParameters.reportTemplates.EChart.dailyReporthPath;
                    textBoxDailyHour.Text = _appConfig.appParameters.reportTemplates.EChart.dailyByHourReporthPath;
                    textBoxHourly.Text = _appConfig.appParameters.reportTemplates.EChart.hourlyReporthPath;
                    textBoxMontlyDays.Text = _appConfig.appParameters.reportTemplates.EChart.montlyByDaysReporthPath;
                    textBoxMontly.Text = _appConfig.appParameters.reportTemplates.EChart.montlyReporthPath;

                    stackPanelCustomData.Visibility = Visibility.Collapsed;
                    break;

                case FlowComputer.ELITE:
                    textBoxSnapshot.Text        = _appConfig.appParameters.reportTemplates.ELite.snapshotPath;
                    textBoxAlarm.Text           = _appConfig.appParameters.reportTemplates.ELite.alarmReporthPath;
                    textBoxAudit.Text           = _appConfig.appParameters.reportTemplates.ELite.auditReporthPath;
                    textBoxCalibration.Text     = _appConfig.appParameters.reportTemplates.ELite.calibrationReporthPath;
                    textBoxCustomData.Text      = _appConfig.appParameters.reportTemplates.ELite.currentDataReporthPath;
                    textBoxDaily.Text           = _appConfig.appParameters.reportTemplates.ELite.dailyReporthPath;
                    textBoxDailyHour.Text       = _appConfig.appParameters.reportTemplates.ELite.dailyByHourReporthPath;
                    textBoxHourly.Text          = _appConfig.appParameters.reportTemplates.ELite.hourlyReporthPath;
                    textBoxMontlyDays.Text      = _appConfig.appParameters.reportTemplates.ELite.montlyByDaysReporthPath;
                    textBoxMontly.Text          = _appConfig.appParameters.reportTemplates.ELite.montlyReporthPath;

                    stackPanelCustomData.Visibility = Visibility.Collapsed;
                    break;

                case FlowComputer.ELITE_EXP:
                    textBoxSnapshot.Text        = _appConfig.appParameters.reportTemplates.ELite_EXP.snapshotPath;
                    textBoxAlarm.Text           = _appConfig.appParameters.reportTemplates.ELite_EXP.alarmReporthPath;
                    textBoxAudit.Text           = _appConfig.appParameters.reportTemplates.ELite_EXP.auditReporthPath;
                    textBoxCalibration.Text     = _appConfig.appParameters.reportTemplates.ELite_EXP.calibrationReporthPath;
                    textBoxCustomData.Text      = _appConfig.appParameters.reportTemplates.ELite_EXP.currentDataReporthPath;
                    textBoxDaily.Text           = _appConfig.appParameters.reportTemplates.ELite_EXP.dailyReporthPath;
                    textBoxDailyHour.Text       = _appConfig.appParameters.reportTemplates.ELite_EXP.dailyByHourReporthPath;
                    textBoxHourly.Text          = _appConfig.appParameters.reportTemplates.ELite_EXP.hourlyReporthPath;
                    textBoxMontlyDays.Text      = _appConfig.appParameters.reportTemplates.ELite_EXP.montlyByDaysReporthPath;
                    textBoxMontly.Text          = _appConfig.appParameters.reportTemplates.ELite_EXP.montlyReporthPath;

                    stackPanelCustomData.Visibility = Visibility.Collapsed;
                    break;

                // EPLUS_TS shows only the snapshot, alarm, hourly, daily and well rows. The other
                // boxes are still filled from the EPlusTS block, but their panels are collapsed.
                // These are also the only class names, besides each other's, that setParameters
                // accepts for this device.
                case FlowComputer.EPLUS_TS:
                    stackPanelAudit.Visibility = Visibility.Collapsed;
                    stackPanelCalibration.Visibility = Visibility.Collapsed;
                    stackPanelCustomData.Visibility = Visibility.Collapsed;
                    stackPanelDailyHour.Visibility = Visibility.Collapsed;
                    stackPanelMontly.Visibility = Visibility.Collapsed;
                    stackPanelMontlyDays.Visibility = Visibility.Collapsed;
                    stackPanelWell.Visibility = Visibility.Visible;
                    textBoxSnapshot.Text        = _appConfig.appParameters.reportTemplates.EPlusTS.snapshotPath;
                    textBoxAlarm.Text           = _appConfig.appParameters.reportTemplates.EPlusTS.alarmReporthPath;
                    textBoxAudit.Text           = _appConfig.appParameters.reportTemplates.EPlusTS.auditReporthPath;
                    textBoxCalibration.Text     = _appConfig.appParameters.reportTemplates.EPlusTS.calibrationReporthPath;
                    textBoxCustomData.Text      = _appConfig.appParameters.reportTemplates.EPlusTS.currentDataReporthPath;
                    textBoxDaily.Text           = _appConfig.appParameters.reportTemplates.EPlusTS.dailyReporthPath;
                    textBoxDailyHour.Text       = _appConfig.appParameters.reportTemplates.EPlusTS.dailyByHourReporthPath;
                    textBoxHourly.Text          = _appConfig.appParameters.reportTemplates.EPlusTS.hourlyReporthPath;
                    textBoxMontlyDays.Text      = _appConfig.appParameters.reportTemplates.EPlusTS.montlyByDaysReporthPath;
                    textBoxMontly.Text          = _appConfig.appParameters.reportTemplates.EPlusTS.montlyReporthPath;
                    // Only this branch reads wellReporthPath, because the well row is visible only
                    // for EPLUS_TS.
                    textBoxWell.Text            = _appConfig.appParameters.reportTemplates.EPlusTS.wellReporthPath;
                    break;
            }
            // The directory boxes are filled after the switch whatever the device, since both
            // paths sit at the reportTemplates level and not in a device block.
            textBoxReportDirectory.Text         = _appConfig.appParameters.reportTemplates.defaultDirForReports;
            textBoxConfigurationDirectory.Text  = _appConfig.appParameters.reportTemplates.defaultDirForConfiguration;
        }

        /// <summary>
        /// Returns true only when File.Exists finds the path in the box. For an empty or missing
        /// path, it shows an error, moves focus back to the box and selects its text so the user
        /// can retype it, then returns false. setParameters uses the false result to skip the
        /// config write.
        /// </summary>
        private bool checkFile(TextBox textBox)
        {
            if (!File.Exists(textBox.Text))
            {
                MessageBox.Show(textBox.Text + "\n\nCurrent file does not exist or wrong path!", "ERROR!", MessageBoxButton.OK, MessageBoxImage.Hand);
                textBox.Focus();
                textBox.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does the same as checkFile, but tests with Directory.Exists, so a path that names a file
        /// and not a folder also fails.
        /// </summary>
        private bool checkDirectory(TextBox textBox)
        {
            if (!Directory.Exists(textBox.Text))
            {
                MessageBox.Show(textBox.Text + "\n\nCurrent directory does not exist or wrong path!", "ERROR!", MessageBoxButton.OK, MessageBoxImage.Hand);
                textBox.Focus();
                textBox.SelectAll();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores the text box path into the config property picked by two keys: the device in
        /// _appConfig.flowComputerID, and className, which is the button name without its "button"
        /// prefix. For example, "DailyHour" on FLOW_PRO writes FlowPro.dailyByHourReporthPath. In
        /// every case the file must exist first. A break inside the if leaves the inner switch, so
        /// the property keeps its old value. A class name with no case, or an unknown device,
        /// stores nothing and shows no message.
        /// </summary>
        private void setParameters(string className, TextBox myTextBox)
        {
            switch (_appConfig.flowComputerID)
            {
                // Accepts only five names for EPLUS_TS: Alarm, Snapshot, Hourly, Daily and Well.
                // For any other name, the stored value stays as it was.
                case FlowComputer.EPLUS_TS:
                    switch (className)
                    {
                        case "Alarm":
                            // On a failed check, this break exits the inner switch and skips the
                            // assignment. The outer break below then ends the device case.
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EPlusTS.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EPlusTS.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EPlusTS.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EPlusTS.dailyReporthPath = myTextBox.Text;
                            break;
                        // Well is accepted only for EPLUS_TS. The other device blocks have no case
                        // for it, so picking it there changes nothing.
                        case "Well":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EPlusTS.wellReporthPath = myTextBox.Text;
                            break;
                    }
                    break;

                // The five non-TS devices share the same ten class names. CustomData is included
                // even for devices whose custom data row is hidden in initializeForm.
                case FlowComputer.ECHART_PLUS:
                    switch (className)
                    {
                        case "Alarm":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Audit":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.auditReporthPath = myTextBox.Text;
                            break;
                        case "Calibration":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.calibrationReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.dailyReporthPath = myTextBox.Text;
                            break;
                        case "DailyHour":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.dailyByHourReporthPath = myTextBox.Text;
                            break;
                        // The CustomData key writes currentDataReporthPath, matching the property
                        // that initializeForm loads into textBoxCustomData.
                        case "CustomData":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.currentDataReporthPath = myTextBox.Text;
                            break;
                        case "Montly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.montlyReporthPath = myTextBox.Text;
                            break;
                        case "MontlyDays":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChartPlus.montlyByDaysReporthPath = myTextBox.Text;
                            break;
                    }
                    break;

                case FlowComputer.FLOW_PRO:
                    switch (className)
                    {
                        case "Alarm":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Audit":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.auditReporthPath = myTextBox.Text;
                            break;
                        case "Calibration":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.calibrationReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.dailyReporthPath = myTextBox.Text;
                            break;
                        case "DailyHour":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.dailyByHourReporthPath = myTextBox.Text;
                            break;
                        case "CustomData":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.currentDataReporthPath = myTextBox.Text;
                            break;
                        case "Montly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.montlyReporthPath = myTextBox.Text;
                            break;
                        case "MontlyDays":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.FlowPro.montlyByDaysReporthPath = myTextBox.Text;
                            break;
                    }
                    break;

                case FlowComputer.ECHART:
                    switch (className)
                    {
                        case "Alarm":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Audit":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.auditReporthPath = myTextBox.Text;
                            break;
                        case "Calibration":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.calibrationReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.dailyReporthPath = myTextBox.Text;
                            break;
                        case "DailyHour":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.dailyByHourReporthPath = myTextBox.Text;
                            break;
                        case "CustomData":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.currentDataReporthPath = myTextBox.Text;
                            break;
                        case "Montly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.montlyReporthPath = myTextBox.Text;
                            break;
                        case "MontlyDays":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.EChart.montlyByDaysReporthPath = myTextBox.Text;
                            break;
                    }
                    break;

                case FlowComputer.ELITE:
                    switch (className)
                    {
                        case "Alarm":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Audit":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.auditReporthPath = myTextBox.Text;
                            break;
                        case "Calibration":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.calibrationReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.dailyReporthPath = myTextBox.Text;
                            break;
                        case "DailyHour":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.dailyByHourReporthPath = myTextBox.Text;
                            break;
                        case "CustomData":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.currentDataReporthPath = myTextBox.Text;
                            break;
                        case "Montly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.montlyReporthPath = myTextBox.Text;
                            break;
                        case "MontlyDays":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite.montlyByDaysReporthPath = myTextBox.Text;
                            break;
                    }
                    break;

                case FlowComputer.ELITE_EXP:
                    switch (className)
                    {
                        case "Alarm":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.alarmReporthPath = myTextBox.Text;
                            break;
                        case "Audit":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.auditReporthPath = myTextBox.Text;
                            break;
                        case "Calibration":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.calibrationReporthPath = myTextBox.Text;
                            break;
                        case "Snapshot":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.snapshotPath = myTextBox.Text;
                            break;
                        case "Hourly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.hourlyReporthPath = myTextBox.Text;
                            break;
                        case "Daily":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.dailyReporthPath = myTextBox.Text;
                            break;
                        case "DailyHour":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.dailyByHourReporthPath = myTextBox.Text;
                            break;
                        case "CustomData":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.currentDataReporthPath = myTextBox.Text;
                            break;
                        case "Montly":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.montlyReporthPath = myTextBox.Text;
                            break;
                        case "MontlyDays":
                            if (!checkFile(myTextBox)) break;
                            _appConfig.appParameters.reportTemplates.ELite_EXP.montlyByDaysReporthPath = myTextBox.Text;
                            break;
                    }
                    break;
            }
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Shared click handler for every template browse button. It relies on each button being
        /// named "button" plus a key and its box "textBox" plus the same key. For example,
        /// buttonHourly gives the key "Hourly", which finds textBoxHourly and is passed to
        /// setParameters as the class name.
        /// </summary>
        private void buttonPath_Click(object sender, RoutedEventArgs e)
        {
            // Substring drops the first six characters, the length of "button". A name shorter
            // than that would throw, and a sender that is not a Button makes the as-cast null.
            string name = (sender as Button).Name.Substring("button".Length);

            // FindName resolves the XAML name. If no control is named "textBox" plus the key, the
            // cast result is null and the assignment after the dialog would throw.
            TextBox textBox = (TextBox)this.FindName("textBox" + name);

            // The dialog starts from the report directory text for every template button, not from
            // the path already in the chosen box.
            _openDialog.FileName = textBoxReportDirectory.Text;

            // ShowDialog on the WPF dialog returns a nullable bool, so comparing with true treats
            // both cancel and null as no selection.
            if (_openDialog.ShowDialog() == true)
            {
                // The box shows the picked file even if checkFile later rejects it. In that case
                // the box and the config disagree until the user changes the box again.
                textBox.Text = _openDialog.FileName;

                // This is the only place in the shown code that writes a template path into the
                // config, so typing in a box by hand stores nothing.
                setParameters(name, textBox);
            }
        }

        /// <summary>
        /// Handles the report-directory button and, through the name check below, the
        /// configuration-directory button. The key is taken the same way as in buttonPath_Click.
        /// </summary>
        private void buttonReportDirectory_Click(object sender, RoutedEventArgs e)
        {
            // This value is replaced two statements later by the report directory text, so the
            // folder dialog opens from that text.
            _folderBrowse.SelectedPath = Directory.GetCurrentDirectory();

            string name = (sender as Button).Name.Substring("button".Length);

            TextBox textBox = (TextBox)this.FindName("textBox" + name);

            // Both directory buttons start browsing from the report directory box, including the
            // configuration one.
            _folderBrowse.SelectedPath = textBoxReportDirectory.Text;

            // Only OK stores anything. On cancel, both the box and the config stay unchanged.
            if (_folderBrowse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBox.Text = _folderBrowse.SelectedPath;
                // Only the exact key "ConfigurationDirectory" goes to defaultDirForConfiguration.
                // Every other button wired to this handler writes defaultDirForReports. No
                // existence check runs here, unlike the template paths.
                if (name == "ConfigurationDirectory")
                    _appConfig.appParameters.reportTemplates.defaultDirForConfiguration = _folderBrowse.SelectedPath;
                else
                    _appConfig.appParameters.reportTemplates.defaultDirForReports = _folderBrowse.SelectedPath;
            }
        }

        /// <summary>
        /// Hooked on a container so the GotFocus events from its text boxes reach one handler. It
        /// selects the whole text of whichever box gets focus, so a new path can replace the old
        /// one in one step.
        /// </summary>
        private void Grid_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Compares the exact runtime type, so a class derived from TextBox would not match and
            // its text would not be selected.
            if (e.Source.GetType() == typeof(TextBox))
            {
                (e.Source as TextBox).Focus();
                (e.Source as TextBox).SelectAll();
            }
        }
        #endregion private methods

    }
}

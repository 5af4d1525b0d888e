/*
 * Binds a chart-options panel to a shared AppConfig. initialize stores the config and owner
 * window, then loads the saved chart selections, output formats and folder into the controls, and
 * shows only the chart groups that suit the current flow computer. Chart checkboxes are copied
 * back into the config's chart list only when getChart runs; getChart then tests the group that
 * matches the device and warns if nothing in it is selected. The folder and PNG/PDF choices, by
 * contrast, are written to the config as soon as the user changes them. initialize must run first,
 * because most members read _appConfig and the folder dialog is created there.
 */
namespace Dynacom.Chart
{
    public partial class ChartSettings
    {
        #region Variables
        /// <summary>
        /// Config object that every handler reads and writes; set by initialize and possibly
        /// replaced through the ref passed to the chart-maximum dialogs.
        /// </summary>
        public AppConfig _appConfig;
        /// <summary>
        /// Owner window handed on to the dialogs opened from this panel.
        /// </summary>
        public System.Windows.Window _owner;
        /// <summary>
        /// Created in initializeForm, so clicking the path button before initialize would
        /// dereference null.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog _folderBrowse;
        #endregion Variables

        #region EventHandler
        /// <summary>
        /// Raised by the Generate button. This panel does not validate the selection itself, so a
        /// handler can call getChart to copy and check it.
        /// </summary>
        public event generateChartsEvent generateChartsEvent;
        #endregion EventHandler

        #region Constructor & Destructor
        public ChartSettings()
        {
            InitializeComponent();
        }
        #endregion Constructor & Destructor

        #region Properties
        /// <summary>
        /// Write-only switch that lets the host enable or disable generation later, for example
        /// when the online state changes after initializeForm set it from isOnLine.
        /// </summary>
        public bool setGenerateChartButton
        {
            set
            {
                this.buttonGenerateChart.IsEnabled = value;
            }
        }
        #endregion Properties

        #region Public Functions
        /// <summary>
        /// Only the reference is kept; ref lets this call and later dialogs share the caller's
        /// config variable rather than a separate one.
        /// </summary>
        public void initialize(ref AppConfig appConfig, System.Windows.Window owner)
        {
            this._appConfig = appConfig;
            this._owner = owner;
            initializeForm();
        }

        /// <summary>
        /// Order matters: checkboxes are loaded from the saved chart list first, then panels are
        /// shown or hidden for the device, and only then can refresh clear daily boxes the firmware
        /// does not support.
        /// </summary>
        private void initializeForm()
        {
            this._folderBrowse = new System.Windows.Forms.FolderBrowserDialog();
            // Starting the browser at the saved path means that cancelling it later leaves both
            // the text box and the config unchanged.
            this._folderBrowse.SelectedPath = this._appConfig.appParameters.graphicalCharts.chartsPath;
            this.textBoxChartPath.Text = this._appConfig.appParameters.graphicalCharts.chartsPath;

            this.checkBoxSaveAsPNG.IsChecked = this._appConfig.appParameters.graphicalCharts.saveAsPNG;
            this.checkBoxSaveAsPDF.IsChecked = this._appConfig.appParameters.graphicalCharts.saveAsPDF;
   
            // Generation is only offered while the device is online.
            this.buttonGenerateChart.IsEnabled = this._appConfig.isOnLine;

            // Each saved chart drives one checkbox. A name with no case is ignored, and if a name
            // appears twice, the later entry wins.
            foreach (AppSettingsClasses.Chart chart in this._appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_DP:
                        this.myCheckBoxAverageDailyDP.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_PRESSURE:
                        this.myCheckBoxAverageDailyPressure.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_TEMPERATURE:
                        this.myCheckBoxAverageDailyTemperature.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_FLOW:
                        this.myCheckBoxAverageDailyNetFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_DP:
                        this.myCheckBoxAverageWeeklyDP.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_PRESSURE:
                        this.myCheckBoxAverageWeeklyPressure.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_TEMPERATURE:
                        this.myCheckBoxAverageWeeklyTemperature.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.WEEK_CORRECTED_VOLUME:
                        this.myCheckBoxAverageWeeklyNetFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_DP:
                        this.myCheckBoxAverageMonthlyDP.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_PRESSURE:
                        this.myCheckBoxAverageMonthlyPressure.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_TEMPERATURE:
                        this.myCheckBoxAverageMonthlyTemperature.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.MONTHLY_CORRECTED_VOLUME:
                        this.myCheckBoxAverageMonthlyNetFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.GAS_FLOW_RATE:
                        this.myCheckBoxGasMeterFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.OIL_FLOW_RATE:
                        this.myCheckBoxOilMeterFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.WATER_FLOW_RATE:
                        this.myCheckBoxWaterMeterFlow.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.GAS_PRESSURE:
                        this.myCheckBoxGasMeterPressure.IsChecked = chart.isChecked;
                        break;
                    case AppSettingsClasses.ChartName.GAS_TEMPERATURE:
                        this.myCheckBoxGasMeterTemperature.IsChecked = chart.isChecked;
                        break;
                }
            }
            refreshAvailableTypes();
            refresh();
        }

        /// <summary>
        /// Re-runs only the firmware-dependent part, so it can be called again after the device or
        /// firmware changes without reloading the saved selections.
        /// </summary>
        public void refresh()
        {
            refreshLast24HoursPanel();
        }

        /// <summary>
        /// Shows one of three layouts. EPLUS_TS gets only the last-well-test panel; the three
        /// charting devices get daily plus week/month; any other device gets only week/month.
        /// getChart uses the same three-way split.
        /// </summary>
        public void refreshAvailableTypes()
        {
            switch (this._appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    this.stackPanelDaily.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelLastWellTestChart.Visibility = System.Windows.Visibility.Visible;
                    // The label is cleared explicitly, so a note left from a previously selected
                    // device does not linger when this is called again.
                    this.noteLabel.Content = "";
                    break;
                case FlowComputer.ECHART:
                    this.stackPanelDaily.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelWeekMonth.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelLastWellTestChart.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    this.noteLabel.Content = "NOTE: Last 24 Hours chart is available for the version 6.09.15 or newer";
                    break;
                case FlowComputer.ELITE_EXP:
                    this.stackPanelDaily.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelWeekMonth.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelLastWellTestChart.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    this.noteLabel.Content = "NOTE: Last 24 Hours chart is available for the version 14.00.25 or newer";
                    break;
                case FlowComputer.ECHART_PLUS:
                    this.stackPanelDaily.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelWeekMonth.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelLastWellTestChart.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    this.noteLabel.Content = "NOTE: Last 24 Hours chart is available for the version 8.00.38 or newer";
                    break;
                // Any flow computer not named above falls here, including devices added later to
                // FlowComputer.
                default:
                    this.stackPanelDaily.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Visibility = System.Windows.Visibility.Visible;
                    this.stackPanelLastWellTestChart.Visibility = System.Windows.Visibility.Collapsed;
                    this.stackPanelWeekMonth.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    this.noteLabel.Content = "";
                    break;
            }
        }

        /// <summary>
        /// Applies only to the three devices whose daily panel is shown. When the firmware check
        /// fails, the panel is disabled and its four boxes are unticked. The saved config is not
        /// changed until setParameters copies these false values back.
        /// </summary>
        private void refreshLast24HoursPanel()
        {
            if (this._appConfig.flowComputerID == FlowComputer.ECHART || 
                this._appConfig.flowComputerID == FlowComputer.ECHART_PLUS ||
                this._appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // The result decides both whether the daily panel is usable and whether its boxes
                // are forced off.
                bool hasMinimumFirmwareVersion = this._appConfig.checkLast24HoursFirmwareVersion(FirmwareVersion.MIN_VERSION);
                this.stackPanelDaily.IsEnabled = hasMinimumFirmwareVersion;
                // Unticking matters as well as disabling: a disabled panel would still let
                // setParameters save ticks loaded from the config.
                if (!hasMinimumFirmwareVersion)
                {
                    this.myCheckBoxAverageDailyDP.IsChecked = false;
                    this.myCheckBoxAverageDailyPressure.IsChecked = false;
                    this.myCheckBoxAverageDailyTemperature.IsChecked = false;
                    this.myCheckBoxAverageDailyNetFlow.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Copies each checkbox into the matching chart entry, the reverse of the loop in
        /// initializeForm. Hidden or disabled boxes are copied too, so the saved state of every
        /// chart is kept even for groups the current device does not show.
        /// </summary>
        private void setParameters()
        {
            foreach (AppSettingsClasses.Chart chart in this._appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_DP:
                        // IsChecked.Value requires a non-null IsChecked; an indeterminate box
                        // would throw InvalidOperationException here.
                        chart.isChecked = this.myCheckBoxAverageDailyDP.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_PRESSURE:
                        chart.isChecked = this.myCheckBoxAverageDailyPressure.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_TEMPERATURE:
                        chart.isChecked = this.myCheckBoxAverageDailyTemperature.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_FLOW:
                        chart.isChecked = this.myCheckBoxAverageDailyNetFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_DP:
                        chart.isChecked = this.myCheckBoxAverageWeeklyDP.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_PRESSURE:
                        chart.isChecked = this.myCheckBoxAverageWeeklyPressure.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_TEMPERATURE:
                        chart.isChecked = this.myCheckBoxAverageWeeklyTemperature.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.WEEK_CORRECTED_VOLUME:
                        chart.isChecked = this.myCheckBoxAverageWeeklyNetFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_DP:
                        chart.isChecked = this.myCheckBoxAverageMonthlyDP.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_PRESSURE:
                        chart.isChecked = this.myCheckBoxAverageMonthlyPressure.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_TEMPERATURE:
                        chart.isChecked = this.myCheckBoxAverageMonthlyTemperature.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.MONTHLY_CORRECTED_VOLUME:
                        chart.isChecked = this.myCheckBoxAverageMonthlyNetFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.GAS_FLOW_RATE:
                        chart.isChecked = this.myCheckBoxGasMeterFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.OIL_FLOW_RATE:
                        chart.isChecked = this.myCheckBoxOilMeterFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.WATER_FLOW_RATE:
                        chart.isChecked = this.myCheckBoxWaterMeterFlow.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.GAS_PRESSURE:
                        chart.isChecked = this.myCheckBoxGasMeterPressure.IsChecked.Value;
                        break;
                    case AppSettingsClasses.ChartName.GAS_TEMPERATURE:
                        chart.isChecked = this.myCheckBoxGasMeterTemperature.IsChecked.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any daily, weekly or monthly chart is ticked in the config. It
        /// reads the config, not the checkboxes, so setParameters must run first.
        /// </summary>
        private bool checkChartsAreCheckedEPlus()
        {
            foreach (AppSettingsClasses.Chart chart in this._appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_DP:
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_PRESSURE:
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_TEMPERATURE:
                    case AppSettingsClasses.ChartName.AVERAGE_DAY_FLOW:
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_DP:
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_PRESSURE:
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_TEMPERATURE:
                    case AppSettingsClasses.ChartName.WEEK_CORRECTED_VOLUME:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_DP:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_PRESSURE:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_TEMPERATURE:
                    case AppSettingsClasses.ChartName.MONTHLY_CORRECTED_VOLUME:
                        // Charts outside this group, such as GAS_FLOW_RATE, fall through without a
                        // match, so ticking only those still gives false for these devices.
                        if (chart.isChecked)
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Same early-return scan, restricted to the five meter charts used by EPLUS_TS.
        /// </summary>
        private bool checkChartsAreCheckedEPlusTS()
        {
            foreach (AppSettingsClasses.Chart chart in this._appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case AppSettingsClasses.ChartName.GAS_FLOW_RATE:
                    case AppSettingsClasses.ChartName.OIL_FLOW_RATE:
                    case AppSettingsClasses.ChartName.WATER_FLOW_RATE:
                    case AppSettingsClasses.ChartName.GAS_PRESSURE:
                    case AppSettingsClasses.ChartName.GAS_TEMPERATURE:
                        if (chart.isChecked)
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan over weekly and monthly charts only, matching the default layout, where the
        /// daily panel is collapsed.
        /// </summary>
        private bool checkChartsAreCheckedFloPro()
        {
            foreach (AppSettingsClasses.Chart chart in this._appConfig.appParameters.graphicalCharts.charts)
            {
                switch (chart.name)
                {
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_DP:
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_PRESSURE:
                    case AppSettingsClasses.ChartName.AVERAGE_WEEK_TEMPERATURE:
                    case AppSettingsClasses.ChartName.WEEK_CORRECTED_VOLUME:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_DP:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_PRESSURE:
                    case AppSettingsClasses.ChartName.AVERAGE_MONTH_TEMPERATURE:
                    case AppSettingsClasses.ChartName.MONTHLY_CORRECTED_VOLUME:
                        if (chart.isChecked)
                            return true;
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when at least one chart valid for the current device is selected; otherwise
        /// it warns and returns false. Example: on ECHART with only GAS_FLOW_RATE ticked,
        /// setParameters saves that tick, checkChartsAreCheckedEPlus finds no daily, weekly or
        /// monthly chart, and the warning appears.
        /// </summary>
        public bool getChart()
        {
            // Must come first, because the check methods read the chart list rather than the
            // checkboxes. The call also saves the current ticks even when the result is false.
            setParameters();

            bool check = false;
            // The grouping matches refreshAvailableTypes, so only charts the user could see count
            // as a selection.
            switch (this._appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    check = checkChartsAreCheckedEPlusTS();
                    break;
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                    check = checkChartsAreCheckedEPlus();
                    break;
                default:
                    check = checkChartsAreCheckedFloPro();
                    break;
            }

            if (check)
            {
                return true;
            }
            else
            {
                // This is a modal box, so the caller only gets false after the user dismisses it.
                System.Windows.MessageBox.Show("Please select a chart!", "WARNING", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }
        }
        #endregion Public Functions

        #region Events
        /// <summary>
        /// Raises the event only if it has a subscriber; with none, clicking does nothing.
        /// </summary>
        private void buttonGenerateChart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (generateChartsEvent != null)
            {
                this.generateChartsEvent(sender, e);
            }
        }

        /// <summary>
        /// Picks the dialog by device: EPLUS_TS uses its own chart settings window, and every other
        /// device uses the display assignment window opened with its extra true flag.
        /// </summary>
        private void myButtonChartMaximumValues_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                // Passing the field by ref lets the dialog constructor reassign this._appConfig
                // itself. ShowDialog blocks until the window closes.
                Dynacom.Configure_Device.IO_Configuration.DisplayAssignment win = new Configure_Device.IO_Configuration.DisplayAssignment(ref this._appConfig, this._owner, true);
                win.ShowDialog();
            }
            else
            {
                Dynacom.Configure_Device.AdditionalOptions.HourlyReportChartSettings win = new Dynacom.Configure_Device.AdditionalOptions.HourlyReportChartSettings(ref this._appConfig, this._owner);
                win.ShowDialog();
            }
        }

        /// <summary>
        /// On OK, the chosen folder goes to both the text box and the config at once; cancelling
        /// changes nothing.
        /// </summary>
        private void buttonChartPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The dialog keeps its last SelectedPath, so reopening it starts at the previous
            // choice.
            if (this._folderBrowse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxChartPath.Text = this._folderBrowse.SelectedPath;
                this._appConfig.appParameters.graphicalCharts.chartsPath = this._folderBrowse.SelectedPath;
            }
        }

        /// <summary>
        /// The PNG and PDF handlers write straight to the config, unlike chart boxes, which wait
        /// for setParameters.
        /// </summary>
        private void checkBoxSaveAsPNG_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this._appConfig.appParameters.graphicalCharts.saveAsPNG = true;
        }

        private void checkBoxSaveAsPDF_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this._appConfig.appParameters.graphicalCharts.saveAsPDF = true;
        }

        /// <summary>
        /// Paired with the Checked handler, so the config flag follows the box in both directions.
        /// </summary>
        private void checkBoxSaveAsPNG_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this._appConfig.appParameters.graphicalCharts.saveAsPNG = false;
        }

        private void checkBoxSaveAsPDF_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this._appConfig.appParameters.graphicalCharts.saveAsPDF = false;
        }
        #endregion Events
    }
}

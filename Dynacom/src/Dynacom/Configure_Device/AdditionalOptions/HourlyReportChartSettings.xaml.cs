using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Dynacom.BasicClasses;



namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for HourlyReportChartSettings.xaml
    /// Window to set variables to acquire hourly report, reading and saving based on date and time
    /// </summary>
    public partial class HourlyReportChartSettings : WindowBase
    {
        #region Variables
        private bool _popUp;
        private int _selection;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="owner"></param>
        public HourlyReportChartSettings(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid, true);
        }

        /// <summary>
        /// set elements to be readed
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.HOURLY_REPORT_CHART);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes elements
        /// </summary>
        /// <param name="fill"></param>
        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                comboBoxHoursChart.ItemsSource = MyComboBoxSelection();
                comboBoxHoursChart.DisplayMemberPath = "MyText";
                comboBoxHoursChart.SelectedValuePath = "MyKey";
            }
            setElement(textBoxGasMeterFlowRate, RegisterNamesFC.GAS_MAX_FLOW);
            setElement(textBoxOilMeterFlowRate, RegisterNamesFC.OIL_MAX_FLOW);
            setElement(textBoxWaterMeterFlowRate, RegisterNamesFC.WATER_MAX_FLOW);
            setElement(textBoxGasMeterPressure, RegisterNamesFC.GAS_MAX_PRESSURE);
            setElement(textBoxGasMeterTemperature, RegisterNamesFC.GAS_MAX_TEMPERATURE);
            setElement(myRadioButtonDay, RegisterNamesFC.FLOW_RATE_DISP);
            myRadioButtonHour.IsChecked = !(myRadioButtonDay.IsChecked);

            // With _popUp false, the SelectionChanged raised by loading the device value skips the
            // erase warning and only records the selection; the handler itself sets _popUp back to
            // true.
            _popUp = false;
            setElement(comboBoxHoursChart, RegisterNamesFC.HOURLY_CHART_SEL);
            // Set again in case the loaded value equals the current one and no SelectionChanged
            // fires.
            _popUp = true;

            refreshChartSettings();
        }

        /// <summary>
        /// Method to refresh if elements are enable
        /// </summary>
        private void refreshChartSettings()
        {
            // Chart settings are editable only when index 1 (latest well test chart) is selected;
            // index 0 or no selection (-1) disables them.
            if (_selection == 1)
            {
                myGroupBoxChartSettings.IsEnabled = true;
            }
            else
            {
                myGroupBoxChartSettings.IsEnabled = false;
            }
        }

        /// <summary>
        /// Method to change value of selection, if user accepts data will be erased.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxHoursChart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_popUp)
            {
                if (MessageBox.Show("Warrning!\nChanging selection will ERASE ALL the value in the previous " +
                    "database!\nDo you want to continue?", "WARRNING", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    _popUp = true;
                    _selection = comboBoxHoursChart.SelectedIndex;
                }
                else
                {
                    // Clearing _popUp first makes the SelectionChanged raised by restoring the old
                    // index take the silent branch, which records it and re-arms the prompt.
                    _popUp = false;
                    comboBoxHoursChart.SelectedIndex = _selection;
                }
            }
            else
            {
                _popUp = true;
                _selection = comboBoxHoursChart.SelectedIndex;
            }
            refreshChartSettings();
        }

        /// <summary>
        /// Method to create entries in the combobox
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject>
                MyComboBoxSelection()
        {
            List<ComboboxObject> res = new List<ComboboxObject>();
            res.Clear();
            // MyKey matches the list index, and the handler and refreshChartSettings compare
            // SelectedIndex, so the order of these entries must match the keys.
            res.Add(new ComboboxObject() { MyText = "0 - 192 Hours Data", MyKey = 0 });
            res.Add(new ComboboxObject() { MyText = "1 - Latest Well test chart", MyKey = 1 });
            return res;
        }
        #endregion
    }
}

/*
 * Dialog that edits the PGAS period and detail level of the historical report settings held in the
 * shared configuration. init loads the three-entry period list and checks the radio button for the
 * saved detail. Each time a radio button is checked, the period list is rebuilt for the current
 * flow computer type; when the shorter list is used, a "Current Month" choice moves to "Last
 * Month". _selectedValue carries the chosen period key across these list swaps. OK writes the
 * period and detail back, while Cancel or Esc close without writing. F1 opens the help page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for PRIRONORSettings.xaml
    /// </summary>
    public partial class PRIRONORSettings : Window
    {
        private AppConfig _appConfig;
        /// <summary>
        /// Last period key picked (1 to 3), kept apart from the combo box so it survives when
        /// ItemsSource is replaced.
        /// </summary>
        private int _selectedValue;

        public PRIRONORSettings(ref AppConfig appConfig)
        {
            _appConfig = appConfig;
            InitializeComponent();
            init();
            addHelp();
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }
        private void Esc_KeyDown(System.Object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        private void addHelp()
        {
            RoutedUICommand help = new RoutedUICommand();
            CommandBindings.Add(new CommandBinding(help, commandHelpExecuted, commandHelpCanExecute));
            // F1 with no modifier keys runs the help command, which is always allowed to execute.
            InputBindings.Add(new KeyBinding(help, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the "PRIRONOR Reports.htm" help page with this window's owner as parent.
            Help.ShowHelp(ref _appConfig, "PRIRONOR Reports.htm",Owner );
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void init()
        {
            myComboBoxMonthReport.ItemsSource = getMonthDay();
            myComboBoxMonthReport.DisplayMemberPath = "MyText";
            myComboBoxMonthReport.SelectedValuePath = "MyKey";
            // The combo box starts on the saved period, and _selectedValue mirrors it.
            myComboBoxMonthReport.SelectedValue = _appConfig.appParameters.historicalReports .PGASperiod;
            _selectedValue = _appConfig.appParameters.historicalReports.PGASperiod;
            // A saved detail outside 0 to 2 matches no case, so every radio button stays
            // unchecked.
            setRadioButtonValue(_appConfig.appParameters.historicalReports.PGASdetail);
        }
        private List<ComboboxObject> getMonthDay()
        {
            return new List<ComboboxObject>() {  new ComboboxObject() { MyText = "1 - Last Month", MyKey = 1 },
            new ComboboxObject() { MyText = "2 - Month Before Last", MyKey = 2 },
            new ComboboxObject() { MyText = "3 - Current Month", MyKey = 3 } };
        }
        private List<ComboboxObject> getMonthDayLastBefore()
        {
            return new List<ComboboxObject>() {  new ComboboxObject() { MyText = "1 - Last Month", MyKey = 1 },
            new ComboboxObject() { MyText = "2 - Month Before Last", MyKey = 2 }};
        }
        /// <summary>
        /// Maps the checked button to a detail code: 0 for month, 1 for day, 2 for hour. If none is
        /// checked it falls back to 0.
        /// </summary>
        private int getRadioButtonValue()
        {
            if (myRadioButtonMonth.IsChecked == true)
                return 0;
            if (myRadioButtonDay.IsChecked == true)
                return 1;
            if (myRadioButtonHour.IsChecked == true)
                return 2;
            return 0;
        }
        private void setRadioButtonValue(int value)
        {
            switch (value)
            {
                case 0:
                    myRadioButtonMonth.IsChecked = true;
                    break;
                case 1:
                    myRadioButtonDay.IsChecked = true;
                    break;
                case 2:
                    myRadioButtonHour.IsChecked = true;
                    break;
            }
        }
        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // With no selection, Convert.ToInt32 turns null into 0, and 0 is what gets stored.
            _appConfig.appParameters.historicalReports.PGASperiod = Convert.ToInt32(myComboBoxMonthReport.SelectedValue);
            _appConfig.appParameters.historicalReports.PGASdetail = getRadioButtonValue();
            Close();
        }

        private void myComboBoxMonthReported_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Replacing the list can leave the selection null. Skipping null keeps _selectedValue
            // on the last real choice so it can be restored afterwards.
            if (myComboBoxMonthReport.SelectedValue != null)
                _selectedValue = (int)myComboBoxMonthReport.SelectedValue;
        }

        private void setRadioButtons()
        {
            if (Convert.ToUInt16(myComboBoxMonthReport.SelectedValue) == 3)
            {
                if (myRadioButtonMonth.IsChecked == true)
                    myRadioButtonDay.IsChecked = true;
                myRadioButtonMonth.IsEnabled = false;
            }
            else
                myRadioButtonMonth.IsEnabled = true;

        }

        /// <summary>
        /// Which detail levels get the two-entry list depends on the device: ECHART and FLOW_PRO
        /// use it for month and day, other devices only for month.
        /// </summary>
        private void myRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.FLOW_PRO:
                    refreshComboBoxEChartFP();
                    break;
                default:
                    refreshComboBox();
                    break;
            }
        }

        private void refreshComboBox()
        {
            switch (getRadioButtonValue())
            {
                case 0:
                    myComboBoxMonthReport.ItemsSource = getMonthDayLastBefore();
                    myComboBoxMonthReport.DisplayMemberPath = "MyText";
                    myComboBoxMonthReport.SelectedValuePath = "MyKey";

                    // "Current Month" (key 3) is not in the shorter list, so the selection falls
                    // back to key 1 and _selectedValue follows. For example, going from Day with
                    // Current Month to Month leaves Last Month selected.
                    if (_selectedValue == 3)
                    {
                        myComboBoxMonthReport.SelectedValue = 1;
                        _selectedValue = 1;
                    }
                    else
                        myComboBoxMonthReport.SelectedValue = _selectedValue;
                    break;
                case 1:
                case 2:
                    myComboBoxMonthReport.ItemsSource = getMonthDay();
                    myComboBoxMonthReport.DisplayMemberPath = "MyText";
                    myComboBoxMonthReport.SelectedValuePath = "MyKey";
                    // Restores the previous key; a period that was forced to 1 earlier stays 1
                    // here.
                    myComboBoxMonthReport.SelectedValue = _selectedValue;
                    break;
            }
        }
        private void refreshComboBoxEChartFP()
        {
            switch (getRadioButtonValue())
            {
                case 0:
                case 1:
                    myComboBoxMonthReport.ItemsSource = getMonthDayLastBefore();
                    myComboBoxMonthReport.DisplayMemberPath = "MyText";
                    myComboBoxMonthReport.SelectedValuePath = "MyKey";

                    // Same fallback as for other devices: key 3 is absent from the shorter list,
                    // so key 1 is chosen and remembered.
                    if (_selectedValue == 3)
                    {
                        myComboBoxMonthReport.SelectedValue = 1;
                        _selectedValue = 1;
                    }
                    else
                        myComboBoxMonthReport.SelectedValue = _selectedValue;
                    break;
                case 2:
                    myComboBoxMonthReport.ItemsSource = getMonthDay();
                    myComboBoxMonthReport.DisplayMemberPath = "MyText";
                    myComboBoxMonthReport.SelectedValuePath = "MyKey";
                    myComboBoxMonthReport.SelectedValue = _selectedValue;
                    break;
            }
        }
}
}

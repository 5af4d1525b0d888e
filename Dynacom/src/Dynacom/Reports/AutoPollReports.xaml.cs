/*
 * Edits the automatic polling settings held in appParameters.historicalReports. These settings
 * cover when the first poll starts (a 10-second option or a custom date and time) and whether
 * polling runs once or repeats every given minutes and seconds. fill copies the stored settings
 * into the controls at construction, and the Checked handlers enable or disable the pickers and
 * text boxes to match the chosen option. OK runs check and, only if it passes, writes the control
 * values back into historicalReports and closes. Cancel and Escape close without changing the
 * settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Logger;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for AutoPollReports.xaml
    /// </summary>
    public partial class AutoPollReports : Window
    {
        AppConfig _appConfig;

        public AutoPollReports(ref AppConfig appConfig)
        {
            // The configuration is stored before fill runs, and fill runs after
            // InitializeComponent because it sets control values.
            _appConfig = appConfig;
            InitializeComponent();
            fill();
            addHelp();
            KeyDown += Esc_KeyDown;
        }
        void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void addHelp()
        {
            RoutedUICommand helpCommand = new RoutedUICommand();

            this.CommandBindings.Add(new CommandBinding(helpCommand, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(helpCommand, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, @"Automatic Data Polling.htm", Owner);
        }

        public void commandHelpCanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void fill()
        {
            // In 10-second mode the pickers just show the current date and time; they are disabled
            // by myRadioButton10Sec_Checked.
            if (_appConfig.appParameters.historicalReports.firstPollStartTime10Sec)
            {
                myRadioButton10Sec.IsChecked = true;
                datePicker.SelectedDate = DateTime.Now;
                timePicker.SetTimeValue(DateTime.Now.ToLongTimeString());
                
            }
            else
            {
                myRadioButtonCustom.IsChecked = true;
                try
                {
                    // The stored date string is parsed with the current culture; anything
                    // unparseable falls back to today.
                    datePicker.SelectedDate = Convert.ToDateTime(_appConfig.appParameters.historicalReports.firstPollDate);
                }
                catch (Exception)
                {
                    datePicker.SelectedDate = DateTime.Now;
                }

                timePicker.SetTimeValue(_appConfig.appParameters.historicalReports.firstPollTime);
            }

            // Minutes and seconds are loaded even in poll-once mode, though OK saves them only for
            // repeating polls.
            textBoxMinutes.Text = _appConfig.appParameters.historicalReports.pollMinutes.ToString();
            textBoxSeconds.Text = _appConfig.appParameters.historicalReports.pollSeconds.ToString();

            if (_appConfig.appParameters.historicalReports.pollOnce)
                myRadioButtonPoolOnce.IsChecked = true;
            else
                myRadioButtonPollEvry.IsChecked = true;
            
        }

        private void myRadioButtonCustom_Checked(object sender, RoutedEventArgs e)
        {
            timePicker.IsEnabled = true;
            datePicker.IsEnabled = true;
        }

        private void myRadioButton10Sec_Checked(object sender, RoutedEventArgs e)
        {
            timePicker.IsEnabled = false;
            datePicker.IsEnabled = false;
        }

        /// <summary>
        /// Returns false after focusing the offending control or showing a message, so OK saves
        /// nothing.
        /// </summary>
        private bool check()
        {
            int result = 0;
            DateTime dateResult;

            //check first start time and date
            if (myRadioButton10Sec.IsChecked == false)
            {
                dateResult = DateTime.Now;
                try
                {
                    // SelectedDate.Value throws when no date is picked, which lands in the catch
                    // below as "Wrong Date!".
                    dateResult = Convert.ToDateTime(datePicker.SelectedDate.Value.ToShortDateString() + " " + timePicker.GetTimeAMPMValue());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wrong Date!  " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                // A start earlier than now is rejected and an exact match passes; with now at
                // 10:00:05, a pick of 10:00:00 gives -5 s and fails.
                if ((dateResult - DateTime.Now) < TimeSpan.FromSeconds(0))
                {
                    datePicker.Focus();
                    MessageBox.Show("Starting poll date and time need to after your current PC time!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            //check the minutes
            if(!int.TryParse(textBoxMinutes.Text, out result))
            {
                textBoxMinutes.Focus();
                MessageBox.Show("Please enter a valid number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            //check the seconds
            if (!int.TryParse(textBoxSeconds.Text, out result))
            {
                textBoxSeconds.Focus();
                MessageBox.Show("Please enter a valid number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (check())
            {
                // In custom mode the date and time are saved as the same short-date and AM/PM
                // strings that fill reads back. In 10-second mode the previous date and time are
                // kept.
                if (myRadioButtonCustom.IsChecked == true)
                {
                    _appConfig.appParameters.historicalReports.firstPollStartTime10Sec = false;
                    _appConfig.appParameters.historicalReports.firstPollDate = datePicker.SelectedDate.Value.ToShortDateString();
                    _appConfig.appParameters.historicalReports.firstPollTime = timePicker.GetTimeAMPMValue();
                }
                else
                    _appConfig.appParameters.historicalReports.firstPollStartTime10Sec = true;

                if(myRadioButtonPoolOnce.IsChecked == true)
                    _appConfig.appParameters.historicalReports.pollOnce = true;
                else
                {
                    _appConfig.appParameters.historicalReports.pollOnce = false;
                    // check has already confirmed both texts parse as int.
                    _appConfig.appParameters.historicalReports.pollMinutes = Convert.ToInt32(textBoxMinutes.Text);
                    _appConfig.appParameters.historicalReports.pollSeconds = Convert.ToInt32(textBoxSeconds.Text);
                    // Without whole minutes the repeat interval seconds never go below 10, so "0 minutes 3 seconds" is
                    // stored as 0 minutes 10 seconds; the minutes get no such floor.
                    if (_appConfig.appParameters.historicalReports.pollMinutes <= 0 && _appConfig.appParameters.historicalReports.pollSeconds < 10)
                        _appConfig.appParameters.historicalReports.pollSeconds = 10;
                }
                // Close is reached only when check passed; otherwise the window stays open for
                // correction.
                Close();
            }
        }

        private void myRadioButtonPollEvry_Checked(object sender, RoutedEventArgs e)
        {
            // Repeating polls need an interval, so both boxes are editable.
            textBoxMinutes.IsEnabled = true;
            textBoxSeconds.IsEnabled = true;
        }

        private void myRadioButtonPoolOnce_Checked(object sender, RoutedEventArgs e)
        {
            // Poll-once ignores the interval, so its boxes are locked.
            textBoxMinutes.IsEnabled = false;
            textBoxSeconds.IsEnabled = false;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

/*
 * Reads the device's system time and date registers through the shared modbus table when the
 * window opens, and shows them in a time picker and a date picker. The user's choice is then
 * written back. The constructor runs init to load the pickers, binds F1 to help and Escape to
 * close, and then gives the date picker keyboard focus. OK packs both pickers into integers,
 * stages them in the table with setElementValue and sends each with writeRegister. The window
 * closes only when both writes report success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Logger;
using ProgramVariablesParser;

namespace Dynacom.Overrides
{
    /// <summary>
    /// Interaction logic for DateTimeSettings.xaml
    /// </summary>
    public partial class DateTimeSettings : Window
    {

        /// <summary>
        /// Shared configuration taken by ref in the constructor; its modbusTableFunctions serves
        /// every register read and write in this window.
        /// </summary>
        AppConfig _appConfig;

        #region Init
        public DateTimeSettings(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;

            // init needs the controls created by InitializeComponent and already talks to the
            // device, so a failed read shows its message box while the window is still being
            // built.
            init();
            addHelp();

            this.KeyDown += new KeyEventHandler(Esc_KeyDown);

            Keyboard.ClearFocus();
            Keyboard.Focus(datePicker);
            FocusManager.SetFocusedElement(this, datePicker);
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void addHelp()
        {
            // The command carries no text of its own; it exists only so the F1 key binding below
            // has something to route to commandHelpExecuted, which is always allowed to run.
            RoutedUICommand cmd = new RoutedUICommand();

            // Specify the key gesture that activates the command  
            this.CommandBindings.Add(new CommandBinding(cmd, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(cmd, Key.F1, ModifierKeys.None));

        }


        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig,"Date and Time Override.htm",Owner);
        }
        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Set date and time", Title);

            bool statusDate = false, statusTime=false, status=false;
             int iDate, iTime;

           


            // Without a date nothing is written and the window stays open.
            if (!datePicker.SelectedDate.HasValue)
            {
                MessageBox.Show("Please enter a date.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Packs the date as MMDDYY into an integer, so 5 March 2024 gives "030524" = 30524 and
            // the leading zero of the month is lost.
            iDate = Convert.ToInt32(datePicker.SelectedDate.Value.Date.Month.ToString("00") + datePicker.SelectedDate.Value.Date.Day.ToString("00") + datePicker.SelectedDate.Value.Date.Year.ToString().Remove(0,2));

            // Drops the colons from the time picker text, so "14:05:30" would become 140530; any
            // other non-digit left in the text makes Convert.ToInt32 throw.
            iTime = Convert.ToInt32(timePicker.GetTimeValue().Replace(":", ""));

            // writeRegister takes only the register name and sends what the table element holds,
            // so both values must be staged here first.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SYSTEM_DATE.ToString(), iDate);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SYSTEM_TIME.ToString(), iTime);

            statusDate = _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SYSTEM_DATE.ToString());
            statusTime = _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SYSTEM_TIME.ToString());

            // If either write fails the window stays open with the entered values, so OK can be
            // pressed again.
            status = statusDate & statusTime;

            if (status == true)
            {
                Close();
            }


        }

        private void init()
        {
            myLabelDate.Content = "Please enter time in " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " format.";
            // Live reading is switched on only for the two reads below and switched off again at
            // the end of init.
            _appConfig.modbusTableFunctions.liveReading = true;
            // Time and date are read separately; a failure of one is logged and shown, but the
            // other is still read and its picker still filled.
            if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.SYSTEM_TIME.ToString()))
            {
                Logger.Logger.Error("Date time settings window ERROR: " + _appConfig.modbusTableFunctions.errorMessage, Title);
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                timePicker.SetTimeValue(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_TIME.ToString()).valueStringLive);

            }
                        
            if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.SYSTEM_DATE.ToString()))
            {
                Logger.Logger.Error("Date time settings window ERROR: " + _appConfig.modbusTableFunctions.errorMessage, Title);
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
        
                // The live string is parsed as en-US, month before day, whatever the PC's culture
                // is; a string that does not parse throws here.
                datePicker.SelectedDate = DateTime.Parse(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_DATE.ToString()).valueStringLive, new System.Globalization.CultureInfo("en-US", false));

            }

            _appConfig.modbusTableFunctions.liveReading = false;

            datePicker.Focus();
        }

        private void myButtonUsePCsDateTime_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Set date and time from PC", Title);
            // Only fills the pickers from the PC clock; nothing reaches the device until OK is
            // pressed.
            datePicker.SelectedDate = DateTime.Now;
            timePicker.SetTimeValue(DateTime.Now.ToLongTimeString());
        }


    }

}

/*
 * Reads the display contrast register from the device into a slider and lets the user write a new
 * value back. The constructor calls init, which reads the register through the shared modbus table
 * functions; on a failed read an error is shown and the slider keeps its XAML value. OK stores the
 * slider value in the table element and then writes the register, closing only when the write
 * succeeds. Escape and Cancel close without writing, and F1 opens the help page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Logger;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Interaction logic for DisplayContrast.xaml
    /// </summary>
    public partial class DisplayContrast : Window
    {
        /// <summary>
        /// Shared configuration; its modbus table functions carry register values and the last
        /// error message between read, write and the UI.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// InitializeComponent must run before init, because init assigns sliderContrast.Value.
        /// </summary>
        public DisplayContrast(ref AppConfig appconfig)
        {
            InitializeComponent();
            _appConfig = appconfig;
            //set valid initial contrast value from DC
            init();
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
            // An unnamed command that exists only so F1 can reach the help handler through the
            // binding below.
            RoutedUICommand helpCommand = new RoutedUICommand();

            this.CommandBindings.Add(new CommandBinding(helpCommand, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(helpCommand, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, @"Display Contrast.htm", Owner);
        }

        public void commandHelpCanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Setting new contrast value: " + sliderContrast.Value.ToString(), Title);
            // Live reading is switched off before the write, as init does before the read.
            _appConfig.modbusTableFunctions.liveReading = false;
            // The cast truncates the slider value, so 7.8 is stored as 7; the element must hold
            // the value before writeRegister sends it by name.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DISPLAY_CONTRAST.ToString(), (int)sliderContrast.Value);
            // On a failed write the window stays open so the user can adjust and retry.
            if (!_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.DISPLAY_CONTRAST.ToString()))
            {
                Logger.Logger.Error("Display contrast ERROR: " + _appConfig.modbusTableFunctions.errorMessage, Title);
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
            {
                Logger.Logger.Info("New contrast was set.", Title);
                MessageBox.Show("New contrast was set.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Close();
            }
        }

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void init()
        {
            Logger.Logger.Info("Initialize display contrast window", Title);
            _appConfig.modbusTableFunctions.liveReading = false;
            // If the read fails, the slider is left untouched and the window still opens.
            if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.DISPLAY_CONTRAST.ToString()))
            {
                Logger.Logger.Error("Display contrast ERROR: " + _appConfig.modbusTableFunctions.errorMessage, Title);
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Reached only after a successful read; valueCFG is converted to double for the
            // slider.
            sliderContrast.Value = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_CONTRAST.ToString()).valueCFG);
        }
    }
}

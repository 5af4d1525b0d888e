/*
 * Dialog that reads three PID registers (output, flow set point and pressure set point) into text
 * boxes when it opens. It writes them back when the user clicks OK or presses Return. Every read
 * and write goes through _appConfig.modbusTableFunctions, with liveReading switched off first.
 * Escape and Cancel close the dialog without writing, and F1 opens the help page.
 */
namespace Dynacom.Overrides
{
    using Dynacom.BasicClasses;
    using Dynacom.BasicComponents;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    

    /// <summary>
    /// Interaction logic for PIDOverride.xaml
    /// </summary>
    public partial class PIDOverride : Window
    {

        /// <summary>
        /// Keeps the AppConfig passed in so that the register functions and help can be reached
        /// from the handlers.
        /// </summary>
        AppConfig _appConfig;

        public PIDOverride(ref AppConfig appConfig)
        {

            InitializeComponent();
            _appConfig = appConfig;

            // The output box takes focus with its text selected, ready for a new value.
            textBoxOutput.setFocus();
            textBoxOutput.textBoxFC.SelectAll();

            initializeValues();

            addHelp();

            // Escape closes the window without writing any register.
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Esc_KeyDown);
        }



        void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        /// <summary>
        /// Return runs the same write-and-close path as OK.
        /// </summary>
        void textBoxFCNewValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                setOverride();
            }
        }

        void addHelp()
        {
            // A new command is created only so that F1 can be bound to it. Its CanExecute always
            // returns true.
            RoutedUICommand MyCommand = new RoutedUICommand();
            CommandBindings.Add(new CommandBinding(MyCommand, commandHelpExecuted, commandHelpCanExecute));
            InputBindings.Add(new KeyBinding(MyCommand, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, "PID Override.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            setOverride();
        }

        void setOverride()
        {
            // The &= operator still calls downloadToRegister for all three boxes, even after one
            // fails, so several errors can appear in turn. The window closes only if all three
            // writes succeed.
            Boolean ret = true;

            ret &= downloadToRegister(textBoxOutput, RegisterNamesFC.CFG_7_PID_OUTPUT);
            ret &= downloadToRegister(textBoxFlowLoop, RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT);
            ret &= downloadToRegister(textBoxPressureLoop, RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT);

            if (ret) Close();
        }

        void initializeValues()
        {
            setTextBoxValue(textBoxOutput, RegisterNamesFC.CFG_7_PID_OUTPUT);
            setTextBoxValue(textBoxFlowLoop, RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT);
            setTextBoxValue(textBoxPressureLoop, RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT);
        }

        void setTextBoxValue(TextBoxFC textbox, RegisterNamesFC register)
        {
            // Live reading is switched off before the register is read.
            _appConfig.modbusTableFunctions.liveReading = false;

            // On a failed read, the error is logged and shown, the text box keeps its current
            // element, and the remaining boxes are still read.
            if (!_appConfig.modbusTableFunctions.readRegister(register.ToString()))
            {
                Logger.Logger.Error("PID override ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "PID override window");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The element is taken by register name only after the read has succeeded.
            textbox.element = _appConfig.modbusTableFunctions.getElement(register.ToString());
        }

        Boolean checkTextBox(TextBoxFC textbox)
        {
            float ctrlValue = 0;

            // The control's own check runs first. After that, a value that parses as a float and
            // is below zero is refused: "-3" fails, "5" passes. Text that does not parse as a
            // float skips the negative check.
            if (!textbox.checkMyValue())
            {
                MessageBox.Show(textbox.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textbox.setFocus();
                textbox.textBoxFC.SelectAll();
                return false;
            }

            if ((float.TryParse(textbox.myText, out ctrlValue)) && ctrlValue<0)
            {
                MessageBox.Show("This entry cannot be a negative value!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textbox.setFocus();
                textbox.textBoxFC.SelectAll();
                return false;
            }

            return true;
        }

        Boolean downloadToRegister(TextBoxFC textbox, RegisterNamesFC register)
        {
            // Stays false when validation fails, so nothing is written for that box.
            Boolean ret = false;

            if (checkTextBox(textbox))
            {


                _appConfig.modbusTableFunctions.liveReading = false;

                // Logs the register name and the entered text before the write is attempted.
                Logger.Logger.Info("PID override ERROR, register name: " + register.ToString() + "   value: " + textbox.myText, "PID override window");

                // setMyValue runs before writeRegister, so the entered value is applied before the
                // named register is written.
                textbox.setMyValue();
                ret = _appConfig.modbusTableFunctions.writeRegister(register.ToString());
                

                if (!ret)
                {
                    Logger.Logger.Error("PID override ERROR" + _appConfig.modbusTableFunctions.errorMessage, "PID override window");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);

                }

            }

            // Returns true only when validation passed and the register write succeeded.
            return ret;
        }
    }
}

/*
 * Provides a WPF dialog where the user chooses how to calibrate one flow-computer input or output:
 * reset it, or open an offset or full calibration dialog. The constructors run init, which sets
 * the title, help page and visible panels for the target, then bind F1 to help and Escape to
 * close. A reset writes zero to the target's calibration-index register through the shared
 * modbusTableFunctions and then re-reads the calibration groups. Offset and full calibration each
 * open a child dialog and close this window when the child is not canceled. After the dialog
 * returns, the caller reads isCanceled and calibrationType to learn what was done;
 * CalibrationAdditionals offers a confirming reset and the group re-read.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dynacom.Configure_Device;
using Dynacom.MyControls;

namespace Dynacom.Calibration
{
    public partial class Calibration : Window
    {
        /// <summary>
        /// Configuration handed in by the caller. Its modbusTableFunctions carries every register
        /// write and group read made here, and it is passed on by ref to the help, RTD units and
        /// child calibration dialogs.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Help page name set by init; it stays empty for any target that init's switch does not
        /// list.
        /// </summary>
        private string _helpID = string.Empty;
        /// <summary>
        /// Starts true, so closing through Escape, Exit or the title bar reports a cancel. It turns
        /// false only after a successful reset or a child calibration dialog that was not canceled.
        /// </summary>
        private bool _isCanceled = true;
        /// <summary>
        /// RTD units forwarded to the child dialogs. It stays 0 when the first constructor is used,
        /// unless the RTD units dialog supplies a value.
        /// </summary>
        private int _rtdUnits;
        private CalibrationTarget _calibrationTarget;
        /// <summary>
        /// Holds the enum's default until a reset, offset or full calibration succeeds, so callers
        /// should check isCanceled first.
        /// </summary>
        private CalibrationType _calibrationType;
        /// <summary>
        /// Constructor for targets whose RTD units are not known up front; only this overload moves
        /// focus to the reset button.
        /// </summary>
        public Calibration(ref AppConfig appConfig, CalibrationTarget calibrationTarget)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _calibrationTarget = calibrationTarget;
            // Must run after InitializeComponent, because init hides named panels that only exist
            // once the XAML is loaded.
            init();
            addHelp();
            myButtonResetCalibration.Focus();
            //esc button to close
            KeyDown += Esc_KeyDown;
        }
        /// <summary>
        /// Closing here leaves _isCanceled unchanged, so the caller sees a cancel unless a reset
        /// already succeeded in this session.
        /// </summary>
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        /// <summary>
        /// Overload that takes RTD units already chosen by the caller; it does not set initial
        /// focus.
        /// </summary>
        public Calibration(ref AppConfig appConfig, CalibrationTarget calibrationTarget, int rtdUnits)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _calibrationTarget = calibrationTarget;
            _rtdUnits = rtdUnits;
            init();
            addHelp();
            //esc button to close
            KeyDown += Esc_KeyDown;
        }

        /// <summary>
        /// Creates a window-local command and binds it to F1; since commandHelpCanExecute always
        /// allows it, F1 opens help at any time.
        /// </summary>
        private void addHelp()
        {
            var helpCommand = new RoutedUICommand();
            CommandBinding cb = new CommandBinding(helpCommand, commandHelpExecuted, commandHelpCanExecute);
            CommandBindings.Add(cb);
            KeyBinding kb = new KeyBinding(helpCommand, Key.F1, ModifierKeys.None);
            InputBindings.Add(kb);
        }
        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the page chosen in init, parented to this window's Owner.
            Help.ShowHelp(ref _appConfig, _helpID, Owner);
        }
        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public bool isCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }

        /// <summary>
        /// Tells the caller which action succeeded: RESET, OFFSET or FULL.
        /// </summary>
        public CalibrationType calibrationType
        {
            get { return _calibrationType; }
            set { _calibrationType = value; }
        }

        /// <summary>
        /// Adjusts the layout per target. For example, ANALOG_OUTPUT collapses stackPanelOffset and
        /// shrinks the height to 210, while ENCLOSURE_TEMPERATURE collapses stackPanelFull instead.
        /// Every other listed target keeps both panels.
        /// </summary>
        private void init()
        {
            Logger.Logger.Info("Initialize calibration window. Selected calibration is " + _calibrationTarget.ToString(), Title);
            switch (_calibrationTarget)
            {
                case CalibrationTarget.ANALOG_OUTPUT:

                    stackPanelOffset.Visibility = Visibility.Collapsed;
                    Height = 210;
                    Title = "Calibration - Analog Output";
                    _helpID = "Analog Output Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_1:

                    Title = "Calibration - Analog Input 1";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_2:

                    Title = "Calibration - Analog Input 2";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_3:

                    Title = "Calibration - Analog Input 3";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_4:
                    // On a FLOW_PRO, input 4 is shown as the 1-5V input. The reset switch below
                    // makes the same check to choose a different register, so the two switches
                    // must stay in step.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        Title = "Calibration - 1-5V Input";
                    }
                    else
                    {
                        Title = "Calibration - Analog Input 4";
                    }
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_5:

                    Title = "Calibration - Analog Input 5";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ANALOG_INPUT_6:

                    Title = "Calibration - Analog Input 6";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.ENCLOSURE_TEMPERATURE:

                    stackPanelFull.Visibility = Visibility.Collapsed;
                    Height = 210;
                    Title = "Calibration - Enclosure Temperature";
                    _helpID = "Enclosure Temperature Calibration.htm";
                    break;

                case CalibrationTarget.MULTIVARIABLE_DP:

                    Title = "Calibration - Multivariable DP";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.MULTIVARIABLE_PF:

                    Title = "Calibration - Multivariable Pressure";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.MULTIVARIABLE_TF:

                    Title = "Calibration - Multivariable Temperature";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;

                case CalibrationTarget.RTD:

                    Title = "Calibration - RTD Input";
                    _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
                    break;
            }
        }
        //Quitting calibration window
        private void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps the target to its calibration-index register and a display label, then resets it
        /// with no confirmation prompt. A target not listed here does nothing.
        /// </summary>
        private void myButtonResetCalibration_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Reset calibration button pressed. Selected calibration is " + _calibrationTarget.ToString(), "Calibration");
            switch (_calibrationTarget)
            {
                case CalibrationTarget.ANALOG_OUTPUT:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_OUTPUT, "Analog Output");
                    break;

                case CalibrationTarget.ANALOG_INPUT_1:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, "Analog Input 1");
                    break;

                case CalibrationTarget.ANALOG_INPUT_2:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, "Analog Input 2");
                    break;

                case CalibrationTarget.ANALOG_INPUT_3:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, "Analog Input 3");
                    break;

                case CalibrationTarget.ANALOG_INPUT_4:
                    // On a FLOW_PRO this uses the saved-calibration-index register rather than
                    // CALIBRATION_INDEX_ANALOG_INPUT_4.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        resetCalibration(RegisterNamesFC.ANALOG_INPUT_4_SAVED_CALIBRATION_INDEX, "1-5V Input");
                    }
                    else
                    {
                        resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, "Analog Input 4");
                    }
                    break;

                case CalibrationTarget.ANALOG_INPUT_5:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, "Analog Input 5");
                    break;

                case CalibrationTarget.ANALOG_INPUT_6:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, "Analog Input 6");
                    break;

                case CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_TF, "Enclosure Temperature");
                    break;

                case CalibrationTarget.MULTIVARIABLE_DP:
                    resetCalibration(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, "Multivariable DP");
                    break;

                case CalibrationTarget.MULTIVARIABLE_PF:
                    resetCalibration(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, "Multivariable Pressure");
                    break;

                case CalibrationTarget.MULTIVARIABLE_TF:
                    resetCalibration(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, "Multivariable Temperature");
                    break;

                case CalibrationTarget.RTD:
                    resetCalibration(RegisterNamesFC.CALIBRATION_INDEX_RTD, "RTD Input");
                    break;
            }
        }

        /// <summary>
        /// Stages zero in the local table entry, then calls writeRegister with the same register
        /// name, so the two calls must stay in this order.
        /// </summary>
        private void resetCalibration(RegisterNamesFC registerName, string message)
        {
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), 0);
            if (!_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()))
            {//error writing holding register
                Logger.Logger.Error("Reset calibration type: " + _calibrationTarget.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Calibration");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // On a failed write, the error has already been logged and shown, and isCanceled
                // and calibrationType stay as they were.
                return;
            }
            //Reset successful, read factor and offset
            Logger.Logger.Info("Calibration Reset on " + message + " Successful.", "Calibration");
            MessageBox.Show("Calibration Reset on " + message + " Successful.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
            // Unlike offset and full calibration, a reset leaves this window open; the caller will
            // still see isCanceled false and RESET when it closes.
            _isCanceled = false;
            _calibrationType = CalibrationType.RESET;
            // Passes "RESET" as the message, which readGroups uses only in its error log text.
            CalibrationAdditionals.readGroups(_appConfig, _calibrationType.ToString());
        }

        /// <summary>
        /// For RTD, the units dialog is shown first. If it is canceled, _rtdUnits keeps its
        /// previous value and the offset dialog still opens.
        /// </summary>
        private void myButtonOffsetCalibration_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Opening offset calibration window", "Calibration");
            //Check if is RTD calibration
            if (_calibrationTarget == CalibrationTarget.RTD)
            {
                RTDUnits window = new RTDUnits(ref _appConfig);
                window.ShowDialog();
                if (!window.isCanceled)
                {
                    _rtdUnits = window.SelectedValue;
                }
            }
            OffsetCalibration calibrationWindow = new OffsetCalibration(ref _appConfig, _calibrationTarget, _rtdUnits);
            calibrationWindow.Owner = this;
            calibrationWindow.ShowDialog();
            // A completed offset calibration closes this window and reports OFFSET. A canceled one
            // leaves this window open with its state unchanged.
            if (!calibrationWindow.isCanceled)
            {
                _isCanceled = false;
                _calibrationType = CalibrationType.OFFSET;
                Close();
            }
        }

        /// <summary>
        /// Follows the same steps as offset calibration, but opens FullCalibration and reports FULL
        /// on success.
        /// </summary>
        private void myButtonFullCalibration_Click(object sender, RoutedEventArgs e)
        {
            Logger.Logger.Info("Opening full calibration window", "Calibration");
            //Check if is RTD calibration
            if (_calibrationTarget == CalibrationTarget.RTD)
            {
                RTDUnits window = new RTDUnits(ref _appConfig);
                window.ShowDialog();
                if (!window.isCanceled)
                {
                    _rtdUnits = window.SelectedValue;
                }
            }
            FullCalibration calibrationWindow = new FullCalibration(ref _appConfig, _calibrationTarget, _rtdUnits);
            calibrationWindow.Owner = this;
            calibrationWindow.ShowDialog();
            if (!calibrationWindow.isCanceled)
            {
                _isCanceled = false;
                _calibrationType = CalibrationType.FULL;
                Close();
            }
        }
    }

    /// <summary>
    /// Static helpers that other windows can call without creating a Calibration window.
    /// </summary>
    public static class CalibrationAdditionals
    {
        /// <summary>
        /// Asks Yes/No before resetting, and any answer other than Yes does nothing. Like the
        /// window's resetCalibration, it stages zero and writes the register, but on success it
        /// re-reads groups using the target name as the log message.
        /// </summary>
        public static void resetCalibration(AppConfig appConfig, RegisterNamesFC registerName, string message, CalibrationTarget calibrationTarget)
        {
            if (MessageBox.Show("This will reset calibration settings for " + message + "!\r\nDo you want to continue?",
                "QUESTION", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), 0);

                // On failure, the error is logged and shown, and the calibration groups are not
                // re-read.
                if (appConfig.modbusTableFunctions.writeRegister(registerName.ToString()) == false)
                {
                    Logger.Logger.Error("Reset calibration type: " + calibrationTarget.ToString() + "  ERROR: " + appConfig.modbusTableFunctions.errorMessage, "Calibration");
                    MessageBox.Show(appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    Logger.Logger.Info("Calibration Reset on " + message + " Successful.", "Calibration");
                    MessageBox.Show("Calibration Reset on " + message + " Successful.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    CalibrationAdditionals.readGroups(appConfig, calibrationTarget.ToString());
                }
            }
        }


        /// <summary>
        /// Read factor and offset calibration values from flow computer
        /// </summary>
        public static void readGroups(AppConfig appConfig, string message)
        {
            // Saves the live-reading flag and turns it off for the duration of the group reads;
            // the saved value is written back at the end.
            bool temp = appConfig.modbusTableFunctions.liveReading;
            appConfig.modbusTableFunctions.liveReading = false;
            bool noError = true;
            // The number of groups read depends on the model: ECHART_PLUS and FLOW_PRO read three,
            // ECHART reads two, and ELITE_EXP reads four. Any other model reads nothing, and
            // noError stays true.
            switch (appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    noError = appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG.ToString());
                    // The &= keeps reading the remaining groups after a failure, and noError ends
                    // false if any read failed; for example, true, false, true gives false.
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG2.ToString());
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG3.ToString());
                    break;

                case FlowComputer.ECHART:
                    noError = appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG.ToString());
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG2.ToString());
                    break;

                case FlowComputer.ELITE_EXP:
                    noError = appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG.ToString());
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG2.ToString());
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG3.ToString());
                    noError &= appConfig.modbusTableFunctions.readGroup(GroupsFC.CALIBRATION_CFG4.ToString());
                    break;
            }
            // Read failures are only logged and never shown to the user; the text is whatever
            // errorMessage holds after the last read.
            if (!noError)
            {
                Logger.Logger.Error("Reading " + message + " Factor and Offset: " + appConfig.modbusTableFunctions.errorMessage, "Calibration");
            }
            //restore previous live reading state

            appConfig.modbusTableFunctions.liveReading = temp;
        }
    }
}

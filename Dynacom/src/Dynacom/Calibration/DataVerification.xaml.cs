/*
 * Two threads share the window's fields: the window's thread sets _input, _testerValue and _state
 * from the combo box and the Add button, and the worker loop acts on _state. An add runs on the
 * worker: it writes the value register and then the verify flag, shows the result through the
 * Dispatcher, and goes back to live reading. Closing sets _finished. The loop ends, and
 * RunWorkerCompleted closes the window for real.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dynacom.Configure_Device;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Records in the flow computer's verification list how an input reads against a tester: the
    /// tester value goes to the verification value register (the multivariable inputs have their
    /// own), then 1 to the input's verify register, and the flow computer stores it with its own
    /// reading. A worker thread keeps the chosen input's live value shown.
    /// </summary>
    public partial class DataVerification : Window
    {
        private const string Module = "Data verification";
        private AppConfig _appConfig;
        private BackgroundWorker _liveReadingBW = new BackgroundWorker();
        /// <summary>
        /// Starts IDLE, so the worker only polls until the first combo box selection sets
        /// LIVE_READING.
        /// </summary>
        private volatile LiveReadingBWVerificationState _state = LiveReadingBWVerificationState.IDLE;
        /// <summary>
        /// Set only by Window_Closing; the loop checks it once per pass.
        /// </summary>
        private volatile bool _finished;
        /// <summary>
        /// Set on the window's thread; the worker copies it once at the start of each pass.
        /// </summary>
        private CalibrationTarget _input;
        /// <summary>
        /// Parsed before _state becomes ADD_TO_VERIFICATION, and read by the worker only in that
        /// state.
        /// </summary>
        private decimal _testerValue;
        /// <summary>
        /// Written by the worker and shown by ProgressChanged on the window's thread.
        /// </summary>
        private string _liveValue = string.Empty;

        public DataVerification(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;

            // SelectedValue is MyKey, the CalibrationTarget as an int, which the selection handler
            // casts back.
            comboBoxInput.ItemsSource = inputs();
            comboBoxInput.DisplayMemberPath = "MyText";
            comboBoxInput.SelectedValuePath = "MyKey";

            addHelp();
            initBackgroundWorker();
            // Set after the worker has started. The SelectionChanged it raises sets _input and
            // moves the worker from IDLE to LIVE_READING.
            comboBoxInput.SelectedIndex = 0;
        }

        private void addHelp()
        {
            RoutedUICommand commandHelp = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(commandHelp, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(commandHelp, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, "Data Verification.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void initBackgroundWorker()
        {
            // ReportProgress throws InvalidOperationException unless this is true.
            _liveReadingBW.WorkerReportsProgress = true;
            _liveReadingBW.DoWork += new DoWorkEventHandler(_liveReadingBW_DoWork);
            _liveReadingBW.ProgressChanged += new ProgressChangedEventHandler(_liveReadingBW_ProgressChanged);
            _liveReadingBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_liveReadingBW_RunWorkerCompleted);
            _liveReadingBW.RunWorkerAsync();
        }

        /// <summary>
        /// Raised when the DoWork loop ends after a close request.
        /// </summary>
        void _liveReadingBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Add stays off while a verification is being written.
        /// </summary>
        void _liveReadingBW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.myLabelLiveReading.Content = _liveValue;
            this.buttonAdd.IsEnabled = _state != LiveReadingBWVerificationState.ADD_TO_VERIFICATION;
        }

        /// <summary>
        /// The inputs each model has, as its assignment lists offer them.
        /// </summary>
        private List<ComboboxObject> inputs()
        {
            List<CalibrationTarget> targets = new List<CalibrationTarget>();
            // A model not listed here gets only the three multivariable inputs.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    targets.Add(CalibrationTarget.ANALOG_INPUT_1);
                    targets.Add(CalibrationTarget.RTD);
                    break;
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.EPLUS_TS:
                    int analogInputs = 3;
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        analogInputs = 6;
                    else if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        analogInputs = 4;
                    // This counts on ANALOG_INPUT_1 to ANALOG_INPUT_6 being consecutive values.
                    // For example, FLOW_PRO adds ANALOG_INPUT_1 to ANALOG_INPUT_4 and then the
                    // RTD, while EPLUS_TS adds three inputs and no RTD.
                    for (int i = 0; i < analogInputs; i++)
                        targets.Add(CalibrationTarget.ANALOG_INPUT_1 + i);
                    if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
                        targets.Add(CalibrationTarget.RTD);
                    break;
            }
            targets.Add(CalibrationTarget.MULTIVARIABLE_DP);
            targets.Add(CalibrationTarget.MULTIVARIABLE_PF);
            targets.Add(CalibrationTarget.MULTIVARIABLE_TF);

            List<ComboboxObject> items = new List<ComboboxObject>();
            foreach (CalibrationTarget target in targets)
            {
                // For example, ANALOG_INPUT_2 is shown as "ANALOG INPUT 2".
                string name = target.ToString().Replace('_', ' ');
                if (target == CalibrationTarget.ANALOG_INPUT_4 && _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    name = "1-5V INPUT";
                items.Add(new ComboboxObject { MyText = name, MyKey = (int)target });
            }
            return items;
        }

        private static RegisterNamesFC verifyRegister(CalibrationTarget input)
        {
            switch (input)
            {
                case CalibrationTarget.RTD: return RegisterNamesFC.RTD_VERIFY;
                case CalibrationTarget.MULTIVARIABLE_DP: return RegisterNamesFC.VERIFY_MB_DP;
                case CalibrationTarget.MULTIVARIABLE_PF: return RegisterNamesFC.VERIFY_MB_PF;
                case CalibrationTarget.MULTIVARIABLE_TF: return RegisterNamesFC.VERIFY_MB_TF;
                // Analog inputs map by offset, so ANALOG_INPUT_3 gives AI1_VERIFY + 2. This counts
                // on the AIn_VERIFY names being consecutive in RegisterNamesFC.
                default: return RegisterNamesFC.AI1_VERIFY + (input - CalibrationTarget.ANALOG_INPUT_1);
            }
        }

        private static RegisterNamesFC valueRegister(CalibrationTarget input)
        {
            switch (input)
            {
                case CalibrationTarget.MULTIVARIABLE_DP: return RegisterNamesFC.VERIFY_VALUE_MB_DP;
                case CalibrationTarget.MULTIVARIABLE_PF: return RegisterNamesFC.VERIFY_VALUE_MB_PF;
                case CalibrationTarget.MULTIVARIABLE_TF: return RegisterNamesFC.VERIFY_VALUE_MB_TF;
                // The analog inputs and the RTD share one value register.
                default: return RegisterNamesFC.VERIFICATION_VALUE;
            }
        }

        private void _liveReadingBW_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!_finished)
            {
                // The copy keeps a single pass on one input even if the selection changes during
                // it.
                CalibrationTarget input = _input;
                switch (_state)
                {
                    case LiveReadingBWVerificationState.LIVE_READING:
                        string live = CalibrationRegisters.readLive(_appConfig, CalibrationRegisters.liveRegister(input), Module);
                        if (live == null)
                            live = "No reading";
                        _liveValue = live;
                        // The 0 carries no meaning; the call only runs ProgressChanged on the
                        // window's thread.
                        _liveReadingBW.ReportProgress(0);
                        // One live read every 500 ms.
                        Thread.Sleep(500);
                        break;
                    case LiveReadingBWVerificationState.ADD_TO_VERIFICATION:
                        // The && writes the verify flag only once the tester value is in place. If
                        // the first write fails, the shown message is the table's errorMessage.
                        bool added = CalibrationRegisters.write(_appConfig, valueRegister(input), _testerValue, Module) &&
                                     CalibrationRegisters.write(_appConfig, verifyRegister(input), 1, Module);
                        string message = added ? "Verification of " + input.ToString().Replace('_', ' ') + " added." : _appConfig.modbusTableFunctions.errorMessage;
                        Logger.Logger.Info(message, Module);
                        // Shown on the window's thread, owned by the window; the worker waits until it
                        // is closed.
                        if (added)
                            Dispatcher.Invoke(new Action<string>(showInformation), message);
                        else
                            Dispatcher.Invoke(new Action<string>(showError), message);
                        // Back to live reading whether or not the add worked; the progress report
                        // turns Add on again.
                        _state = LiveReadingBWVerificationState.LIVE_READING;
                        _liveReadingBW.ReportProgress(0);
                        break;
                    default:
                        // IDLE polls every 100 ms until a selection arrives.
                        Thread.Sleep(100);
                        break;
                }
            }
        }

        private void showInformation(string message)
        {
            MessageBox.Show(this, message, "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void showError(string message)
        {
            MessageBox.Show(this, message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void comboBoxInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while adding. Setting LIVE_READING here before the worker picks up
            // ADD_TO_VERIFICATION would drop the pending add.
            if (comboBoxInput.SelectedValue != null && _state != LiveReadingBWVerificationState.ADD_TO_VERIFICATION)
            {
                _input = (CalibrationTarget)comboBoxInput.SelectedValue;
                _state = LiveReadingBWVerificationState.LIVE_READING;
            }
        }

        private void addToVerification()
        {
            // Presses are ignored while IDLE or while an add is pending.
            if (_state != LiveReadingBWVerificationState.LIVE_READING)
                return;
            // On bad input the state stays as it is, so nothing is written.
            if (!CalibrationRegisters.parse(textBoxTesterValue.Text, out _testerValue))
            {
                MessageBox.Show("Please enter a number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                textBoxTesterValue.Focus();
                return;
            }
            // Turned off at once so a second press can't queue another add before the worker
            // reports.
            buttonAdd.IsEnabled = false;
            // Set last, so _testerValue is already filled when the worker sees the new state.
            _state = LiveReadingBWVerificationState.ADD_TO_VERIFICATION;
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            addToVerification();
        }

        private void textBoxTesterValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Return acts like the Add button.
            if (e.Key == Key.Return)
                addToVerification();
        }

        /// <summary>
        /// While the worker runs, closing only asks it to stop; it closes the window when it ends.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Once the worker has ended, IsBusy is false, so the Close from RunWorkerCompleted
            // goes through.
            if (_liveReadingBW.IsBusy)
            {
                _finished = true;
                // The cancel keeps the window open until the loop has left its current pass.
                e.Cancel = true;
            }
        }
    }
}

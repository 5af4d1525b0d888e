using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Dynacom.BasicClasses;
using Dynacom.Configure_Device;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Two-point calibration of an analog input, the RTD, a multivariable input or the analog
    /// output. The reference value of each set point goes to the target's calibration value
    /// register, then a code to its calibration index register: 2 for set point 1 and 3 for set
    /// point 2 (reset is 0 and offset 5). For the analog output, code 1 first makes the flow
    /// computer drive the output to its set points, and the values entered are the currents
    /// measured on the output. A worker thread keeps the live value shown meanwhile.
    /// </summary>
    public partial class FullCalibration : Window
    {
        private const string Module = "Full calibration";
        private AppConfig _appConfig;
        private CalibrationTarget _calibrationTarget;
        private int _rtdUnits;
        private BackgroundWorker _liveReadingBW = new BackgroundWorker();
        private volatile LiveReadingBWFullCalibrationState _state;
        private decimal _inputValue;
        private string _liveValue = string.Empty;
        private string _helpID;
        private int _setPoint;

        /// <summary>
        /// Stays true unless both set points were written, so the caller knows whether the
        /// calibration changed.
        /// </summary>
        public bool isCanceled { get; private set; }

        /// <summary>
        /// rtdUnits: 0 ohms, 1 °F, 2 °C, as chosen in the RTD units window.
        /// </summary>
        public FullCalibration(ref AppConfig appConfig, CalibrationTarget calibrationTarget, int rtdUnits)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _calibrationTarget = calibrationTarget;
            _rtdUnits = rtdUnits;
            isCanceled = true;
            _helpID = calibrationTarget == CalibrationTarget.ANALOG_OUTPUT ? "Analog Output Calibration.htm" : "Analog Inputs, Multivariable and RTD Calibration.htm";
            Title = "Full Calibration - " + calibrationTarget.ToString().Replace('_', ' ');
            showSetPoint(1);
            Logger.Logger.Info("Initialize full calibration window. Selected calibration is " + calibrationTarget.ToString(), Module);
            addHelp();
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
            initBackgroundWorker();
            textBoxInputValue.Focus();
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void addHelp()
        {
            RoutedUICommand commandHelp = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(commandHelp, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(commandHelp, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, _helpID, this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void initBackgroundWorker()
        {
            if (_calibrationTarget == CalibrationTarget.ANALOG_OUTPUT)
                _state = LiveReadingBWFullCalibrationState.INIT_OUTPUT;
            else
                _state = LiveReadingBWFullCalibrationState.LIVE_READING;
            _liveReadingBW.WorkerReportsProgress = true;
            _liveReadingBW.DoWork += new DoWorkEventHandler(_liveReadingBW_DoWork);
            _liveReadingBW.ProgressChanged += new ProgressChangedEventHandler(_liveReadingBW_ProgressChanged);
            _liveReadingBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_liveReadingBW_RunWorkerCompleted);
            _liveReadingBW.RunWorkerAsync();
        }

        /// <summary>
        /// Raised when the DoWork loop ends, after the second set point or a close request.
        /// </summary>
        void _liveReadingBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A progress value above 0 is the set point to show next.
        /// </summary>
        void _liveReadingBW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.myLabelLiveReading.Content = _liveValue;
            if (e.ProgressPercentage > 0)
                showSetPoint(e.ProgressPercentage);
        }

        private void showSetPoint(int setPoint)
        {
            _setPoint = setPoint;
            buttonOK.Content = "Set Point " + setPoint;
            buttonOK.IsEnabled = true;
            if (_calibrationTarget == CalibrationTarget.ANALOG_OUTPUT)
                textBlockInstruction.Text = "Measure the output current (" + (setPoint == 1 ? "4" : "20") + " mA) and enter the measured value.";
            else
                textBlockInstruction.Text = "Apply the " + (setPoint == 1 ? "low" : "high") + " reference to the input and enter its value.";
            textBoxInputValue.Text = string.Empty;
        }

        /// <summary>
        /// Runs until the state is CANCEL: set by closing the window, or by the worker after the
        /// second set point was written.
        /// </summary>
        private void _liveReadingBW_DoWork(object sender, DoWorkEventArgs e)
        {
            RegisterNamesFC index = CalibrationRegisters.indexRegister(_calibrationTarget, _appConfig.flowComputerID);
            RegisterNamesFC value = CalibrationRegisters.valueRegister(_calibrationTarget, _appConfig.flowComputerID);
            while (_state != LiveReadingBWFullCalibrationState.CANCEL)
            {
                switch (_state)
                {
                    case LiveReadingBWFullCalibrationState.INIT_OUTPUT:
                        _state = writeOrCancel(index, 1) ? LiveReadingBWFullCalibrationState.LIVE_READING : LiveReadingBWFullCalibrationState.CANCEL;
                        break;
                    case LiveReadingBWFullCalibrationState.LIVE_READING:
                        _liveValue = liveValue();
                        _liveReadingBW.ReportProgress(0);
                        Thread.Sleep(500);
                        break;
                    case LiveReadingBWFullCalibrationState.CALIBRATION_SETPOINT_1:
                        bool first = CalibrationRegisters.write(_appConfig, value, referenceValue(), Module) && writeOrCancel(index, 2);
                        _state = LiveReadingBWFullCalibrationState.LIVE_READING;
                        _liveReadingBW.ReportProgress(first ? 2 : 1);
                        break;
                    case LiveReadingBWFullCalibrationState.CALIBRATION_SETPOINT_2:
                        if (CalibrationRegisters.write(_appConfig, value, referenceValue(), Module) && writeOrCancel(index, 3))
                        {
                            isCanceled = false;
                            Logger.Logger.Info("Full calibration type: " + _calibrationTarget.ToString() + "  successful", Module);
                            CalibrationAdditionals.readGroups(_appConfig, _calibrationTarget.ToString());
                            // The message boxes are shown on the window's thread, owned by the window; the
                            // worker waits until they are closed.
                            Dispatcher.Invoke(new Action(showSuccess));
                            _state = LiveReadingBWFullCalibrationState.CANCEL;
                        }
                        else
                        {
                            _state = LiveReadingBWFullCalibrationState.LIVE_READING;
                            _liveReadingBW.ReportProgress(2);
                        }
                        break;
                }
            }
        }

        private bool writeOrCancel(RegisterNamesFC register, decimal code)
        {
            if (CalibrationRegisters.write(_appConfig, register, code, Module))
                return true;
            string error = _appConfig.modbusTableFunctions.errorMessage;
            Dispatcher.Invoke(new Action<string>(showError), error);
            return false;
        }

        private void showSuccess()
        {
            MessageBox.Show(this, "Full Calibration Successful.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void showError(string error)
        {
            MessageBox.Show(this, error, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// The RTD is read and calibrated in ohms; shown and entered in the chosen units.
        /// </summary>
        private string liveValue()
        {
            string live = CalibrationRegisters.readLive(_appConfig, CalibrationRegisters.liveRegister(_calibrationTarget), Module);
            if (live == null)
                return "No reading";
            if (_calibrationTarget != CalibrationTarget.RTD || _rtdUnits == 0)
                return live;
            return Converter.OhmsToDegrees(live, _rtdUnits == 1 ? 1 : 0).ToString("0.000") + (_rtdUnits == 1 ? " °F" : " °C");
        }

        private decimal referenceValue()
        {
            decimal ohms = _inputValue;
            if (_calibrationTarget == CalibrationTarget.RTD && _rtdUnits != 0)
                Converter.DegreeToOhms(_inputValue, _rtdUnits == 1 ? 1 : 0, out ohms);
            return ohms;
        }

        private void setCalibration()
        {
            if (!buttonOK.IsEnabled)
                return;
            if (!CalibrationRegisters.parse(textBoxInputValue.Text, out _inputValue))
            {
                MessageBox.Show("Please enter a number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                textBoxInputValue.Focus();
                return;
            }
            buttonOK.IsEnabled = false;
            _state = _setPoint == 1 ? LiveReadingBWFullCalibrationState.CALIBRATION_SETPOINT_1 : LiveReadingBWFullCalibrationState.CALIBRATION_SETPOINT_2;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            setCalibration();
        }

        private void textBoxInputValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                setCalibration();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While the worker runs, closing only asks it to stop; it closes the window when it ends.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_liveReadingBW.IsBusy)
            {
                _state = LiveReadingBWFullCalibrationState.CANCEL;
                e.Cancel = true;
            }
        }
    }
}

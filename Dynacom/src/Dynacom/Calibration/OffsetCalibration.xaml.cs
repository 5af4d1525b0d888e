/*
 * Runs a modal offset calibration for one flow-computer input, chosen by a CalibrationTarget, over
 * the shared Modbus table in AppConfig. A background worker loops until _finished is set, reading
 * the target's live register on each pass and handing the text to the UI thread through
 * ReportProgress. OK or Return parses the user's value and switches the worker's state, so the
 * worker's next pass writes the value and an index register, then sets _finished. When the loop
 * ends, the completion handler closes the window. A user close before then is cancelled once, so
 * the worker can stop first and close the window itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using Dynacom.BasicClasses;
using System.Windows.Controls;
using Dynacom.Configure_Device;
using System.ComponentModel;
using System.Globalization;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Interaction logic for OffsetCalibration.xaml
    /// </summary>
    public partial class OffsetCalibration : Window
    {
        /// <summary>
        /// Shared configuration; its modbusTableFunctions carries every register read and write
        /// here, and its flowComputerID picks titles and register layouts.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// Created with the window and started from the constructor, so polling begins as soon as
        /// the window exists.
        /// </summary>
        BackgroundWorker _liveReadingBW = new BackgroundWorker();
        
        /// <summary>
        /// Parsed on the UI thread by setCalibration and read by the worker; for RTD targets the
        /// worker overwrites it with the value converted to ohms before writing.
        /// </summary>
        decimal _inputValue;
        /// <summary>
        /// Written by the worker and read by ProgressChanged on the UI thread; on a failed read it
        /// holds "0.0" plus any unit suffix.
        /// </summary>
        String _liveValue = String.Empty;
        /// <summary>
        /// Only ever set to CALIBRATION, by setCalibration; until then it keeps the enum's default
        /// value, which the worker loop tests on each pass.
        /// </summary>
        LiveReadingBWOffsetCalibrationState _liveReadingBWState;
        /// <summary>
        /// Ends the worker loop and, once true, lets Window_Closing allow the close instead of
        /// cancelling it.
        /// </summary>
        Boolean _finished;
        
        /// <summary>
        /// Starts true and becomes false only after every register write of a calibration succeeds,
        /// so any other exit leaves it true for the caller.
        /// </summary>
        Boolean _isCanceled = true;

        Dynacom.Configure_Device.CalibrationTarget _calibrationType;
        /// <summary>
        /// True while a worker pass is running; Window_Closing spins on it so it does not return
        /// until the current pass has ended.
        /// </summary>
        Boolean _busy; 
        /// <summary>
        /// Help page opened by F1; init replaces it for the enclosure temperature target.
        /// </summary>
        String _helpID = "Analog Inputs, Multivariable and RTD Calibration.htm";
        /// <summary>
        /// Display and entry unit for RTD targets: 0 shows ohms, 1 converts to °F, 2 converts to
        /// °C; other values show the raw reading without a suffix.
        /// </summary>
        int _rtdUnits;
        /// <summary>
        /// Set after a failed live read and cleared after a successful one; it disables OK,
        /// suppresses repeated error boxes and makes writeToRegister skip the device.
        /// </summary>
        bool _noReading = false;

        /// <summary>
        /// init runs before the worker starts, so the title is set and the text box focused before
        /// polling; appConfig is taken by ref and stored in the field.
        /// </summary>
        public OffsetCalibration(ref AppConfig appConfig, Dynacom.Configure_Device.CalibrationTarget calibrationType, int rtdUnits)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _calibrationType = calibrationType;
            _rtdUnits = rtdUnits;
            init();
            initBackgroundWorker();
            addHelp();
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }

        /// <summary>
        /// Escape goes through Close, so it takes the same Window_Closing path as Cancel.
        /// </summary>
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        /// <summary>
        /// Binds F1 to a local command; _helpID is read only when the command runs, so the value
        /// set by init is used.
        /// </summary>
        private void addHelp()
        {
            RoutedUICommand commandHelp = new RoutedUICommand();
            CommandBindings.Add(new CommandBinding(commandHelp, commandHelpExecuted, commandHelpCanExecute));
            InputBindings.Add(new KeyBinding(commandHelp, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, _helpID, this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Read by the caller after the dialog closes; true unless a calibration wrote all its
        /// registers successfully.
        /// </summary>
        public Boolean isCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }

        /// <summary>
        /// Sets the title from the target and the flow computer; targets with no case keep the
        /// title from the markup.
        /// </summary>
        private void init()
        {
            Logger.Logger.Info("Initialize offset calibration window. Selected calibration is " + _calibrationType.ToString(), "Offset calibration");

            this.textBoxInputValue.Focus();
            this.textBoxInputValue.SelectAll();
    
            switch (_calibrationType)
            {
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_1:
                    // On ELITE units the first analog input gets no number in the title.
                    if (_appConfig.flowComputerID != FlowComputer.ELITE)
                        this.Title = "Offset Calibration - Analog Input 1";
                    else
                        this.Title = "Offset Calibration - Analog Input";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_2:
                    this.Title = "Offset Calibration - Analog Input 2";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_3:
                    this.Title = "Offset Calibration - Analog Input 3";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_4:
                    // On FLOW_PRO units analog input 4 is titled as the 1-5V input;
                    // calibrateOffsetEChartFamily also uses a different index register for it.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        this.Title = "Offset Calibration - 1-5V Input";
                    else
                        this.Title = "Offset Calibration - Analog Input 4";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_5:
                    this.Title = "Offset Calibration - Analog Input 5";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_6:
                    this.Title = "Offset Calibration - Analog Input 6";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    this.Title = "Offset Calibration - Enclosure Temperature";
                    _helpID = "Enclosure Temperature Calibration.htm";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_DP:
                    this.Title = "Offset Calibration - Multivariable DP";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_PF:
                    this.Title = "Offset Calibration - Multivariable Pressure";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_TF:
                    this.Title = "Offset Calibration - Multivariable Temperature";
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.RTD:
                    this.Title = "Offset Calibration - RTD Input";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ReportProgress and cancellation support must be enabled before RunWorkerAsync, and the
        /// handlers attached, or the first report would throw or be lost.
        /// </summary>
        private void initBackgroundWorker()
        {
            _liveReadingBW.WorkerReportsProgress = true;
            _liveReadingBW.WorkerSupportsCancellation = true;
            _liveReadingBW.DoWork += new DoWorkEventHandler(_liveReadingBW_DoWork);
            _liveReadingBW.ProgressChanged += new ProgressChangedEventHandler(_liveReadingBW_ProgressChanged);
            _liveReadingBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_liveReadingBW_RunWorkerCompleted);
            _liveReadingBW.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns; _finished is already true, so the Close call
        /// passes through Window_Closing and the window closes.
        /// </summary>
        void _liveReadingBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _liveReadingBW.Dispose();
            _finished = true;
            this.Close();
        }

        /// <summary>
        /// Runs on the UI thread; the percentage is ignored, so both the per-pass report and the
        /// failure report just refresh the label and set OK to enabled only when the last read
        /// succeeded.
        /// </summary>
        void _liveReadingBW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.myLabelLiveReading.Content = _liveValue;
            this.buttonOK.IsEnabled = !_noReading;
        }

        /// <summary>
        /// Polls without a pause: each pass either reads and reports the live value or runs one
        /// calibration; the calibration sets _finished, so at most one write attempt happens per
        /// window.
        /// </summary>
        void _liveReadingBW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts each run as if the device answers, so the first failure shows an error box.
            _noReading = false;
            while (!_finished)
            {
                // Marks a pass in progress; Window_Closing waits for this to return to false.
                _busy = true;
                
                switch (_liveReadingBWState)
                {
                    case LiveReadingBWOffsetCalibrationState.LIVE_READING:
                        switch (_calibrationType)
                        {
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_1:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN1_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_2:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN2_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_3:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN3_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_4:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN4_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_5:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN5_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_6:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_IN6_MA);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.ENCLOSURE_TEMPERATURE:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_TF_ENCLO);
                                // EPLUS_TS always shows °F; other units read US_OR_METRIC and show
                                // °F for 0, °C for any other value.
                                if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                                    _liveValue += " °F";
                                else
                                {
                                    String unitsText = readFromRegister(RegisterNamesFC.US_OR_METRIC);
                                    // If either read failed, _noReading is set and the unit falls
                                    // back to 0 (°F), so Convert.ToUInt16 is not called on the
                                    // "0.0" fallback text.
                                    UInt16 units = _noReading ? (UInt16)0 : Convert.ToUInt16(unitsText);
                                    if (units == 0)
                                        _liveValue += " °F";
                                    else
                                        _liveValue += " °C";
                                }
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_DP:
                                _liveValue = readFromRegister(RegisterNamesFC.MV_DP_LIVE);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_PF:
                                _liveValue = readFromRegister(RegisterNamesFC.MV_PF_LIVE);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_TF:
                                _liveValue = readFromRegister(RegisterNamesFC.MV_TF_LIVE);
                                break;
                            case Dynacom.Configure_Device.CalibrationTarget.RTD:
                                _liveValue = readFromRegister(RegisterNamesFC.ANALOG_RTD_OHM);
                                // The RTD register holds ohms; the second argument of
                                // OhmsToDegrees is 1 for °F and 0 for °C, matching the mapping
                                // used by DegreeToOhms when writing.
                                switch (_rtdUnits)
                                {
                                    case 0:
                                        _liveValue += " Ω";
                                        break;
                                    case 1:
                                        // The converted degrees are formatted with three decimals,
                                        // so a result of 68.5 shows as "68.500 °F".
                                        _liveValue = Converter.OhmsToDegrees(_liveValue, 1).ToString("0.000") + " °F";
                                        break;
                                    case 2:
                                        _liveValue = Converter.OhmsToDegrees(_liveValue, 0).ToString("0.000") + " °C";
                                        break;
                                    default:
                                        break;
                                }
                                break;
                        }
                        // Queued to the UI thread without blocking, so the loop continues while
                        // the label updates.
                        _liveReadingBW.ReportProgress(1);
                        break;
                    // Reached only after setCalibration parsed a number; the calibration sets
                    // _finished, so the loop ends after this pass.
                    case LiveReadingBWOffsetCalibrationState.CALIBRATION:
                        calibrateOffset();
                        break;
                    default:
                        break;
                }
                _busy = false;
            }
        }

        /// <summary>
        /// EPLUS_TS units use their own register layout; every other flow computer uses the shared
        /// family layout.
        /// </summary>
        private void calibrateOffset()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    calibrateOffsetEChartPlusTS();
                    break;
                default:
                    calibrateOffsetEChartFamily();
                    break;
            }
        }

        /// <summary>
        /// Writes the entered value to a value register, then a fixed code to the target's index
        /// register, in that order.
        /// </summary>
        private void calibrateOffsetEChartFamily()
        {
            Boolean state = true;

            switch (_calibrationType)
            {
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_1:
                    // The non-short-circuit & still attempts the index write after a failed value
                    // write; state ends false if either write fails.
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_2:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_3:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_4:
                    // FLOW_PRO stores analog input 4 through its own saved-calibration index
                    // register, though the value register is the same.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                        state = state & writeToRegister(RegisterNamesFC.ANALOG_INPUT_4_SAVED_CALIBRATION_INDEX, 5);
                    }
                    else
                    {
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, 5);
                    }
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_5:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_6:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    // FLOW_PRO uses the second value register and writes 1 to its own index
                    // register; other units write 5 to the temperature index.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE_2, _inputValue);
                        state = state & writeToRegister(RegisterNamesFC.ENCLOSURE_TF_SAVED_CALIBRATION_INDEX, 1);
                    }
                    else
                    {
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                        state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_TF, 5);
                    }
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_DP:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_DP, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_PF:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_PF, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_TF:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_TF, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.RTD:
                    // The user enters RTD values in the display units, so °F (1) and °C (0)
                    // entries are converted in place to ohms before writing; unit 0 writes the
                    // number as ohms.
                    switch (_rtdUnits)
                    {
                        case 1:
                            Converter.DegreeToOhms(_inputValue, 1, out _inputValue);
                            break;
                        case 2:
                            Converter.DegreeToOhms(_inputValue, 0, out _inputValue);
                            break;
                        default:
                            break;
                    }
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_RTD, 5);
                    break;
                default:
                    break;
            }
            // On success only: clear the cancel flag, log, tell the user, then re-read register
            // groups for this target.
            if (state)
            {
                _isCanceled = false;
                Logger.Logger.Info("Offset calibration type: " + _calibrationType.ToString() + "  successful", "Offset calibration");
                MessageBox.Show("Offset Calibration Successful.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                CalibrationAdditionals.readGroups(_appConfig, _calibrationType.ToString());
            }
            // Set whether or not the writes succeeded, so a failed calibration still ends the loop
            // and closes the window with isCanceled left true.
            _finished = true;
        }

        /// <summary>
        /// EPLUS_TS layout: the analog inputs and enclosure temperature each have their own value
        /// register.
        /// </summary>
        private void calibrateOffsetEChartPlusTS()
        {
            Boolean state = true;

            switch (_calibrationType)
            {
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_1:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_2:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE_2, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ANALOG_INPUT_3:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE_3, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.ENCLOSURE_TEMPERATURE:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_VALUE_5, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_INDEX_TF, 1);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_DP:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_DP, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_PF:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_PF, _inputValue);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, 5);
                    break;
                case Dynacom.Configure_Device.CalibrationTarget.MULTIVARIABLE_TF:
                    state = state & writeToRegister(RegisterNamesFC.CALIBRATION_MV_TF, _inputValue);
                    // Leaves a 20 ms gap between the value write and the index write for the
                    // multivariable temperature target.
                    Thread.Sleep(20);
                    state = state & writeToRegister(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, 5);

                    break;
                default:
                    break;
            }
            // Unlike the family method, a success here does not re-read register groups.
            if (state)
            {
                _isCanceled = false;
                Logger.Logger.Info("Offset calibration type: " + _calibrationType.ToString() + "  successful", "Offset calibration");
                MessageBox.Show("Offset Calibration Successful.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            _finished = true;
        }

        /// <summary>
        /// Returns the register's live value as text, or "0.0" if the read fails; it also keeps
        /// _noReading in step with the last read.
        /// </summary>
        private String readFromRegister(RegisterNamesFC registerName)
        {
            String LiveValue = "0.0";
            // The liveReading flag on the shared Modbus table is held only for this read and
            // cleared before returning, on both paths.
            _appConfig.modbusTableFunctions.liveReading = true;
            if (!_appConfig.modbusTableFunctions.readRegister(registerName.ToString()))
            {
                Logger.Logger.Error("Offset calibration type: " + _calibrationType.ToString() + "   ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Offset calibration");
                // Only the first failure in a row shows a box and sends the report that disables
                // OK; later failures are only logged until a read succeeds again.
                if (!_noReading)
                {
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    _noReading = true;
                    _liveReadingBW.ReportProgress(100);
                }
            }
            else
            {
                // The element's live text is returned as is; units are added by DoWork.
                LiveValue = _appConfig.modbusTableFunctions.getElement(registerName.ToString()).valueStringLive;
                _noReading = false;
            }
            _appConfig.modbusTableFunctions.liveReading = false;
            return LiveValue;
        }

        /// <summary>
        /// Returns false only after a device write fails; the error is logged and shown. While
        /// _noReading is set, the device is not contacted.
        /// </summary>
        private bool writeToRegister(RegisterNamesFC registerName, decimal value)
        {
            if (!_noReading)
            {
                Logger.Logger.Info("Offset calibration type: " + _calibrationType.ToString() + "  write to register: " + registerName.ToString() + "  value: " + value.ToString(), "Offset calibration");
                // The value is stored in the table element first, and writeRegister then sends
                // that element to the device.
                _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), value);
                if (!_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()))
                {
                    Logger.Logger.Error("Offset calibration type: " + _calibrationType.ToString() + "   ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Offset calibration");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            return true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The first close request while the worker runs is cancelled: it stops the loop, waits for
        /// the current pass, and lets RunWorkerCompleted close the window again.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_finished)
            {
                _finished = true;
                // Blocks the UI thread until the pass ends; ReportProgress only queues, so it does
                // not wait on this thread.
                while (_busy)
                    Thread.Sleep(10);
                _appConfig.modbusTableFunctions.liveReading = false;
                // Cancelling here keeps the window open until the completion handler closes it
                // with _finished already true.
                e.Cancel = true;
            }
            else
                Logger.Logger.Info("Offset calibration type: " + _calibrationType.ToString() + "  Closing window...", "Offset calibration");
        }

        /// <summary>
        /// A comma is accepted as the decimal separator by turning it into a dot before parsing.
        /// Parsing uses the invariant culture, so the dot is always read as the decimal separator.
        /// On success, only the state changes; the worker loop performs the write on its next
        /// pass.
        /// </summary>
        private void setCalibration()
        {
            // For example "12,5" becomes "12.5" and parses to 12.5; a value with a comma as
            // thousands separator, such as "1,234.5", becomes "1.234.5" and is rejected.
            String st = textBoxInputValue.Text;
            st = st.Replace(",", ".");
            if (decimal.TryParse(st, NumberStyles.Number, CultureInfo.InvariantCulture, out _inputValue))
            {
                _liveReadingBWState = LiveReadingBWOffsetCalibrationState.CALIBRATION;
            }
            else
            {
                MessageBox.Show("Please eneter a number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.textBoxInputValue.Focus();
                this.textBoxInputValue.SelectAll();
            }
        }

        /// <summary>
        /// OK is disabled by ProgressChanged while the device does not answer, so this runs only
        /// after a good read.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            setCalibration();
        }

        private void textBoxInputValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return is accepted only while OK is enabled, so the text box follows the same
            // no-reading rule as the button.
            if (e.Key == System.Windows.Input.Key.Return && this.buttonOK.IsEnabled)
            {
                setCalibration();
            }
        }
    }
}

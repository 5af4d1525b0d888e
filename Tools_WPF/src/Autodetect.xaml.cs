/*
 * Searches one serial port for a Modbus device on a BackgroundWorker by trying a fixed set of
 * protocol, baud rate, parity and stop-bit combinations, and copies the first combination that
 * gets a reply into the caller's parameters. The constructor builds a scratch parameter set from
 * the caller's values, and Window_Loaded starts the worker. The worker's DoWork loop rewrites that
 * scratch set for each combination and calls probeUnitID, while progress events refresh the labels
 * from the same set. Escape, the close button and closing the window only ask the worker to
 * cancel; the window actually closes from the completed handler.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using ModBusDriver;
using Tools_WPF.Properties;

namespace Tools_WPF
{
    /// <summary>
    /// Interaction logic for Autodetect.xaml
    /// </summary>
    public partial class Autodetect : Window
    {
        /// <summary>
        /// Order here is the probing order within each baud rate, and DoWork's probe count assumes
        /// exactly three entries.
        /// </summary>
        private Parity[] parity = { Parity.Even, Parity.None, Parity.Odd };
        private BackgroundWorker _backgroundWorker;
        private ModBusParameter _modbusParameter;
        /// <summary>
        /// The worker rewrites these scratch parameters for every combination, and the UI reads
        /// them in the progress and completed handlers; the caller's parameters are touched only
        /// once a device answers.
        /// </summary>
        private ModBusParameter _tempModbusParameter = new ModBusParameter();
        /// <summary>
        /// Unit ID returned by the last diagnostics request; a nonzero value means a device
        /// answered.
        /// </summary>
        private int _unitIDReceived;
        /// <summary>
        /// Only DoWork sets _found, and only on success; _canClose lets Window_Closing accept the
        /// close once the worker has finished.
        /// </summary>
        private bool _found, _canClose;

        /// <summary>
        /// Autodetect window
        /// </summary>
        /// <param name="modbusParameter">Connection parameters</param>
        /// <param name="portName">Name of the communication port</param>
        public Autodetect(ref ModBusParameter modbusParameter, string portName)
        {
            _modbusParameter = modbusParameter;
            _tempModbusParameter.autoDetectTimeOut = _modbusParameter.autoDetectTimeOut;
            // Each probe uses the autodetect timeout instead of the normal one.
            _tempModbusParameter.timeout = _modbusParameter.autoDetectTimeOut;
            _tempModbusParameter.baudRate = _modbusParameter.baudRate;
            _tempModbusParameter.comPortName = portName;
            _tempModbusParameter.dataBits = _modbusParameter.dataBits;
            _tempModbusParameter.numberOfRetry = 1;
            _tempModbusParameter.parity = _modbusParameter.parity;
            _tempModbusParameter.protocol = _modbusParameter.protocol;
            _tempModbusParameter.stopBits = _modbusParameter.stopBits;
            // Starts at 0; the discovered ID is written only into the caller's parameters, never
            // back here.
            _tempModbusParameter.unitID = 0;
            _backgroundWorker = new BackgroundWorker();
            InitializeComponent();
            // escape event 
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }

        //change escape event for closing form
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Only requests cancellation; DoWork sees it before its next combination, and the
                // window closes later from the completed handler.
                _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// background color of the window
        /// </summary>
        public Brush background
        {
            set
            {
                // Setter only; it forwards to the Window's own Background.
                Background = value;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // execute autodetection in the background
            _backgroundWorker.WorkerReportsProgress = true;
            // Handlers are wired here rather than in the constructor, so the search starts only
            // after the window has loaded.
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            _backgroundWorker.RunWorkerAsync();
        }
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Counts only the combinations actually probed: per baud rate, one ASCII probe (parity
            // None) and two RTU probes (Even and Odd), so 3 × the number of baud rates; with five
            // baud rates it is 15.
            int numberOfProbes = ((ModBusParameter.baudRates.Length * (parity.Length - 2)) + (ModBusParameter.baudRates.Length * (parity.Length - 1)));
            int passCount = 0;

            // Index 0 tries ASCII with 7 data bits and index 1 tries RTU with 8. Every baud rate
            // and parity entry is visited for each, but only three of the six protocol/parity
            // pairs are probed.
            for (int protocolIndex = 0; protocolIndex < 2; protocolIndex++)
            {
                for (int baudRateIndex = 0; baudRateIndex < ModBusParameter.baudRates.Length; baudRateIndex++)
                {
                    for (int parityIndex = 0; parityIndex < this.parity.Length; parityIndex++)
                    {
                        //set dataBits per protocol
                        if (protocolIndex == 0)
                        {
                            _tempModbusParameter.protocol = Protocol.SerialASCII;
                            _tempModbusParameter.dataBits = 7;
                        }
                        else
                        {
                            _tempModbusParameter.protocol = Protocol.SerialRTU;
                            _tempModbusParameter.dataBits = 8;
                        }
                        // set baudRate
                        _tempModbusParameter.baudRate = (BaudRate)Convert.ToInt32(ModBusParameter.baudRates[baudRateIndex]);
                        // set stopBit and parity
                        if (this.parity[parityIndex] == Parity.Even)
                        {
                            _tempModbusParameter.parity = Parity.Even;
                            _tempModbusParameter.stopBits = StopBits.One;
                        }
                        // With no parity, ASCII uses one stop bit and RTU two; the RTU case is set
                        // but never probed because of the filter below.
                        if (this.parity[parityIndex] == Parity.None)
                        {
                            _tempModbusParameter.parity = Parity.None;
                            if (protocolIndex == 0)
                            {
                                _tempModbusParameter.stopBits = StopBits.One;
                            }
                            else
                            {
                                _tempModbusParameter.stopBits = StopBits.Two;
                            }
                        }
                        if (this.parity[parityIndex] == Parity.Odd)
                        {
                            _tempModbusParameter.parity = Parity.Odd;
                            _tempModbusParameter.stopBits = StopBits.One;
                        }

                        // Checked before each combination, so a cancel waits for any probe already
                        // in progress to finish.
                        if (_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // start scan
                        if (_tempModbusParameter.protocol == Protocol.SerialASCII && _tempModbusParameter.parity == Parity.None ||
(_tempModbusParameter.protocol == Protocol.SerialRTU && _tempModbusParameter.parity == Parity.Even) ||
(_tempModbusParameter.protocol == Protocol.SerialRTU && _tempModbusParameter.parity == Parity.Odd))
                        {
                            // On success the loop stops at once, leaving the matching combination
                            // in the scratch parameters for the completed handler to copy; no
                            // final progress is reported.
                            if (probeUnitID())
                            {
                                _found = true;
                                return;
                            }
                            // Progress is computed before passCount is incremented; with 15 probes
                            // the first report is 100/15 = 6 percent and the last is 100.
                            _backgroundWorker.ReportProgress(((passCount + 1) * 100) / numberOfProbes);
                            passCount++;
                        }
                    }
                }
            }
        }

        private bool probeUnitID()
        {
            // Each probe builds a new connection from the current scratch parameters.
            ModBus modbus = new ModBus(_tempModbusParameter);
            modbus.autodetect = true;
            if (modbus.openModBusCommunication())
            {
                // A reply of 0 counts as no device. The connection is closed in both branches;
                // when opening fails there is nothing to close.
                if ((_unitIDReceived = modbus.diagnosticsSerialLine()) != 0)
                {
                    modbus.closeModBusCommunication();
                    return true;
                }
                else
                {
                    modbus.closeModBusCommunication();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; the labels show whatever combination the scratch parameters
            // hold when this event is handled.
            progressBar1.Value = Convert.ToDouble(e.ProgressPercentage);
            labelComPort.Content = _tempModbusParameter.comPortName;
            labelModbusType.Content = _tempModbusParameter.protocol.ToString();
            // Drops the four-character "BDR_" prefix of the enum name. The BaudRate names must be at
            // least that long, or Substring throws.
            labelBaudRate.Content = _tempModbusParameter.baudRate.ToString().Substring(4);
            labelParity.Content = _tempModbusParameter.parity.ToString();
        }
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Also false after a cancellation, so cancelling shows the not-found message.
            if (_found)
            {
                labelUnitID.Content = _unitIDReceived.ToString();
                // Only the serial settings and unit ID are copied; the caller's port name,
                // timeouts and retry count are left unchanged.
                _modbusParameter.baudRate = _tempModbusParameter.baudRate;
                _modbusParameter.dataBits = _tempModbusParameter.dataBits;
                _modbusParameter.parity = _tempModbusParameter.parity;
                _modbusParameter.protocol = _tempModbusParameter.protocol;
                _modbusParameter.stopBits = _tempModbusParameter.stopBits;
                _modbusParameter.unitID = _unitIDReceived;
                MessageBox.Show(Properties.Resources.TOOLS_WPF_DEVICE_WAS_FOUND, Properties.Resources.TOOLS_WPF_INFORMATION, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(Properties.Resources.TOOLS_WPF_DEVICE_WAS_NOT_FOUND, Properties.Resources.TOOLS_WPF_INFORMATION, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            // Must be set before Close, or Window_Closing would cancel the close again.
            _canClose = true;
            
            this.Close();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // Works like Escape: the window stays open until the worker completes.
            _backgroundWorker.CancelAsync();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_canClose)
            {
                e.Cancel = false;
            }
            else
            {
                // Refuses the close and asks the worker to stop; the completed handler then sets
                // _canClose and closes the window.
                e.Cancel = true;
                _backgroundWorker.CancelAsync();
            }
        }
    }
}

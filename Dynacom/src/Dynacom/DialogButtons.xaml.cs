/*
 * Runs flow-computer configuration transfers behind a dialog's button bar. Upload calls readGroup
 * and readRegister for each listed name, and download calls writeGroup and writeRegister. Each
 * transfer runs on a new BackgroundWorker whose DoWork calls upload() or download(). Those report
 * errors and completion as progress messages, which the UI-thread handler turns into message boxes
 * and button state. Shared fields carry state between the threads: isUpload picks the direction,
 * canceled and _workDone record the outcome, and _backgroundMessage holds the error text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.ComponentModel;
using Dynacom.Security;


namespace Dynacom
{
    /// <summary>
    /// Interaction logic for DialogButtons.xaml
    /// </summary>
    public partial class DialogButtons : UserControl
    {
        /// <summary>
        /// Set through setUploadDownloadGroupsAndRegisters. A null list skips that phase, and every
        /// group is processed before any register.
        /// </summary>
        private List<string> _groupList;
        private List<string> _registerList;
        private AppConfig _appConf;
        private BackgroundWorker _backgroundWorker;
        private Boolean _showUploadDownloadButtons;
        /// <summary>
        /// True after a failed or cancelled transfer, because DoWork stores the negated result of
        /// upload() or download(). It is also set after COMPLETED handling and stays true until the
        /// next startWorker.
        /// </summary>
        private Boolean canceled;
        /// <summary>
        /// Volatile because cancel() polls it on one thread while DoWork's finally block sets it on
        /// the worker thread.
        /// </summary>
        private volatile Boolean _workDone;
        /// <summary>
        /// Picks the branch in both DoWork and the COMPLETED handler. doUpload and doDownload set
        /// it before startWorker.
        /// </summary>
        private Boolean isUpload;
        /// <summary>
        /// Filled before ERROR_MESSAGE is reported, either on the worker thread or from an
        /// exception in RunWorkerCompleted, and shown by ProgressChanged.
        /// </summary>
        private string _backgroundMessage;
        
        public delegate void DlgButtonEvent(object sender, EventArgs e);
        public event DlgButtonEvent cancelButtonPressed;
        public event DlgButtonEvent OKButtonPressed;
        public event DlgButtonEvent UploadButtonPressed;
        public event DlgButtonEvent DownloadButtonPressed;
        
        /// <summary>
        /// Raised from DoWork, so it runs on the worker thread. It fires after every download
        /// attempt, whether it succeeded, failed or was cancelled, and before COMPLETED is
        /// reported.
        /// </summary>
        public event DlgButtonEvent downloadCompleted;
        
        public event DlgButtonEvent helpButtonPressed;


        /// <summary>
        /// _showUploadDownloadButtons starts true and only doUpload changes it, so doDownload shows
        /// its success box unless an earlier doUpload(false) cleared the flag.
        /// </summary>
        public DialogButtons()
        {
            _groupList = null;
            _registerList = null;
            _appConf = null;
            _showUploadDownloadButtons = true;
            canceled = false;
            isUpload = true;
            _backgroundMessage = string.Empty;
            InitializeComponent();
        }

        /// <summary>
        /// Hooks the custom buttons' myClick events; their handlers only run once the control has
        /// loaded.
        /// </summary>
        private void DialogButtons_Loaded(object sender, RoutedEventArgs e)
        {
            UploadButton.myClick += new MyControls.UploadDownloadButton.UploadDownloadButtonEvent(UploadButtonClick);
            DownloadButton.myClick += new MyControls.UploadDownloadButton.UploadDownloadButtonEvent(DownloadButtonClick);
        }

        /// <summary>
        /// Must be called before any transfer or Upload click, since those paths dereference
        /// _appConf without a null check.
        /// </summary>
        public void setModbusParameters(ref AppConfig appConf)
        {
            _appConf = appConf;
        }


        /// <summary>
        /// Both lists are stored by reference, not copied, and are enumerated later on the worker
        /// thread.
        /// </summary>
        public void setUploadDownloadGroupsAndRegisters (List<string> groups, List<string> registers)
        {
            _groupList = groups;
            _registerList = registers;
        }

        public void enableDownloadUploadButtons(bool value)
        {
            UploadButton.isEnabled = value;
            DownloadButton.isEnabled = value;
        }
    

        
        public void showUploadDownloadButtons()
        {
            UploadButton.Visibility = Visibility.Visible;
            DownloadButton.Visibility = Visibility.Visible;     
        }

        public void hideUploadDownloadButtons()
        {
            UploadButton.Visibility = Visibility.Collapsed;
            DownloadButton.Visibility = Visibility.Collapsed;     
        }


        /// <summary>
        /// Runs on a thread-pool thread. If upload() or download() throws, the COMPLETED report is
        /// skipped and the exception reaches RunWorkerCompleted as e.Error. The finally block still
        /// sets _workDone, so a waiting cancel() loop ends.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (isUpload == true) //upload
                {
                    // A false result from a failure or a cancellation makes canceled true, which
                    // suppresses the success message box.
                    canceled = !upload();
                }
                else //download
                {
                    canceled = !download();

                    if (downloadCompleted != null)
                    {
                        downloadCompleted(sender, e);
                    }
                }

                // The percentage 10 carries nothing; the handlers only read UserState.
                _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.COMPLETED);
            }
            finally
            {
                _workDone = true;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context captured by RunWorkerAsync,
        /// which is the UI thread when a transfer starts from a button click.
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           switch ((BackgroundWorkerMessage)e.UserState)
           {
               case BackgroundWorkerMessage.ERROR_MESSAGE:
                    // In the normal flow ERROR_MESSAGE is always followed by COMPLETED, so the
                    // buttons stay disabled only until COMPLETED re-enables them.
                    enableDownloadUploadButtons(false);
                    MessageBox.Show(_backgroundMessage,
                                    "ERROR",
                                    MessageBoxButton.OK, 
                                    MessageBoxImage.Error);
                    break;


               case BackgroundWorkerMessage.COMPLETED:
                    // Undoes the disabling done by doUpload or doDownload, whatever the outcome.
                    OKButton.IsEnabled = true;
                    enableDownloadUploadButtons (true);    
                    if (isUpload == true) //upload
                    {
                        UploadButton.animation = false;
                        UploadButton.myContent = "Upload From FC";

                        // For example, a successful doUpload(false) shows no box but still raises
                        // UploadButtonPressed below.
                        if (_showUploadDownloadButtons == true && canceled == false)
                        {
                            MessageBox.Show("Upload completed successfully",
                                            "INFORMATION",
                                            MessageBoxButton.OK, 
                                            MessageBoxImage.Asterisk);
                        }

                        // UploadButtonPressed is raised only after the upload finishes, whether it
                        // succeeded or not, not when the button is clicked.
                        if (UploadButtonPressed != null)
                        {
                            UploadButtonPressed(sender, e);
                        }
                    }
                    else //download
                    {
                        DownloadButton.animation = false;
                        DownloadButton.myContent = "Download To FC";

                        if (_showUploadDownloadButtons == true && canceled == false)
                        {
                            MessageBox.Show("Download completed successfully",
                                            "INFORMATION",
                                            MessageBoxButton.OK, 
                                            MessageBoxImage.Asterisk);
                        }
                    }
                    // Leaves canceled true until the next startWorker resets it.
                    canceled = true;
                    break;
           }
        }

        /// <summary>
        /// The worker is disposed and cleared here, so a later cancel() finds null and returns at
        /// once. When DoWork threw, no COMPLETED was reported, so ERROR_MESSAGE and then COMPLETED
        /// are replayed directly to show the exception text and restore the buttons.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _backgroundWorker.Dispose();
            if (_backgroundWorker != null)
            {
                _backgroundWorker = null;
            }

            if (e.Error != null)
            {
                _backgroundMessage = e.Error.Message;
                canceled = true;
                _backgroundWorker_ProgressChanged(sender, new ProgressChangedEventArgs(10, BackgroundWorkerMessage.ERROR_MESSAGE));
                _backgroundWorker_ProgressChanged(sender, new ProgressChangedEventArgs(10, BackgroundWorkerMessage.COMPLETED));
            }
        }

        /// <summary>
        /// Each run gets a new worker. canceled and _workDone are reset before RunWorkerAsync so
        /// that cancel() does not see the previous run's values.
        /// </summary>
        private void startWorker()
        {    
            canceled = false;
            _workDone = false;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Does nothing when no worker exists or it is no longer busy.
        /// </summary>
        public void cancel()
        {
            if (_backgroundWorker != null)
            {
                if (_backgroundWorker.IsBusy)
                {
                    _backgroundWorker.CancelAsync();

                    // Blocks the caller's thread until the worker sets canceled or DoWork ends.
                    // Upload and download set it when they see CancellationPending. On the UI
                    // thread, ProgressChanged cannot run while this loop spins, so the signal must
                    // come from DoWork itself.
                    while (!canceled && !_workDone)
                    {
                        Thread.Sleep(10);
                    }
                }
            }
        }

        /// <summary>
        /// Steps run in order: tag check, liveReading switched off, groups, then registers.
        /// Cancellation is checked before each item, so it takes effect between reads, never during
        /// one. liveReading is not switched back on in this method.
        /// </summary>
        private Boolean upload()
        {
            // On a mismatch, checkTag has already placed the error text in _backgroundMessage.
            if (!checkTag(true))
            {
                _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                return false;
            }

            _appConf.modbusTableFunctions.liveReading = false;

            if (_groupList != null)
            {
                foreach (string group in _groupList)
                {
                    if (_backgroundWorker.CancellationPending == true)
                    {
                        canceled = true; 
                        return false;
                    }

                    if (_appConf.modbusTableFunctions.readGroup(group) == false)
                    {
                        _backgroundMessage = _appConf.modbusTableFunctions.errorMessage;
                        _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                        return false;
                    }
                }
            }

            if (_registerList != null)
            {
                foreach (string register in _registerList)
                {
                    if (_backgroundWorker.CancellationPending == true)
                    {
                        canceled = true; 
                        return false;
                    }

                    if (_appConf.modbusTableFunctions.readRegister(register) == false)
                    {
                        _backgroundMessage = _appConf.modbusTableFunctions.errorMessage;
                        _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// show only controls the success box; error boxes always appear.
        /// </summary>
        public void doUpload(Boolean show)
        {
            enableDownloadUploadButtons(false);
            OKButton.IsEnabled = false;

            _showUploadDownloadButtons = show;
            isUpload = true;
            startWorker();
        }

        public void doUpload()
        {
            doUpload (true);
        }

        /// <summary>
        /// Follows the same order as upload() but writes. A failed write of the PORTS or UNIT_ID
        /// group is not fatal: the driver settings are still taken from the configured values and
        /// the loop continues. For example, writeGroup returning false for PORTS calls
        /// setCommunication and moves on. Any other failure stops with an error.
        /// </summary>
        private Boolean download()
        {
            if (!checkTag(false))
            {
                _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                return false;
            }

            _appConf.modbusTableFunctions.liveReading = false;

            if (_groupList != null)
            {
                foreach (string group in _groupList)
                {
                    if (_backgroundWorker.CancellationPending == true)
                    {
                        canceled = true;
                        return false;
                    }
                    
                    if (_appConf.modbusTableFunctions.writeGroup(group) == false)
                    {
                        if (group == GroupsFC.PORTS.ToString())
                        {
                            setCommunication();
                            continue;
                        }
                        else
                        {
                            if (group == GroupsFC.UNIT_ID.ToString())
                            {
                                _appConf.modbusTableFunctions.modbus.modbusParameter.unitID = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueCFG);
                                continue;
                            }
                        }

                        _backgroundMessage = _appConf.modbusTableFunctions.errorMessage;
                        _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                        return false;
                    }
                    else
                    {
                        // After a successful write, the driver's own parameters are aligned with
                        // the values just sent, so later requests use the new unit ID, port
                        // settings or float format.
                        if (group == GroupsFC.UNIT_ID.ToString())
                        {
                            _appConf.modbusTableFunctions.modbus.modbusParameter.unitID = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueCFG);
                        }

                        if (group == GroupsFC.PORTS.ToString())
                        {
                            setCommunication();
                        }

                        if (group == GroupsFC.FLOATING_POINT.ToString())
                        {
                            setFloatingPoint();
                        }
                    }
                }
            }

            if (_registerList != null)
            {
                // For registers, cancellation is checked once before the loop rather than before
                // each register.
                if (_backgroundWorker.CancellationPending == true)
                {
                    canceled = true;
                    return false;
                }

                foreach (string register in _registerList)
                {
                    if (_appConf.modbusTableFunctions.writeRegister(register) == false)
                    {
                        _backgroundMessage = _appConf.modbusTableFunctions.errorMessage;
                        _backgroundWorker.ReportProgress(10, BackgroundWorkerMessage.ERROR_MESSAGE);
                        return false;
                    }
                    else
                    {
                        // Writing UNIT_ID as a single register also updates the driver's unit ID.
                        if (register == RegisterNamesFC.UNIT_ID.ToString())
                        {
                            _appConf.modbusTableFunctions.modbus.modbusParameter.unitID = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueCFG);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the driver's serial settings from configured values and reopens the connection.
        /// Convert.ToUInt16 throws on a non-numeric value; on the worker thread that surfaces as
        /// e.Error in RunWorkerCompleted.
        /// </summary>
        private void setCommunication()
        {
            _appConf.modbusTableFunctions.modbus.modbusParameter.protocol = (ModBusDriver.Protocol)Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE.ToString()).valueCFG);


            UInt16 baudrate = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_BAUDRATE.ToString()).valueCFG);

            // For example, 4 gives 19200. 3 and any other unlisted value fall to 9600.
            switch (baudrate)
            {
                case 0: _appConf.modbusTableFunctions.modbus.modbusParameter.baudRate = ModBusDriver.BaudRate.BDR_1200; break;
                case 1: _appConf.modbusTableFunctions.modbus.modbusParameter.baudRate = ModBusDriver.BaudRate.BDR_2400; break;
                case 2: _appConf.modbusTableFunctions.modbus.modbusParameter.baudRate = ModBusDriver.BaudRate.BDR_4800; break;
                case 4: _appConf.modbusTableFunctions.modbus.modbusParameter.baudRate = ModBusDriver.BaudRate.BDR_19200; break;
                default: _appConf.modbusTableFunctions.modbus.modbusParameter.baudRate = ModBusDriver.BaudRate.BDR_9600; break;
            }

            switch (Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_PARITY.ToString()).valueCFG))
            {
                case 1: _appConf.modbusTableFunctions.modbus.modbusParameter.parity = System.IO.Ports.Parity.Odd; break;
                case 2: _appConf.modbusTableFunctions.modbus.modbusParameter.parity = System.IO.Ports.Parity.Even; break;
                default: _appConf.modbusTableFunctions.modbus.modbusParameter.parity = System.IO.Ports.Parity.None; break;
            }

            // RTU always uses 8 data bits and one stop bit. Otherwise 7 data bits are used, with
            // two stop bits only for odd parity. For example, parity value 1 on a non-RTU protocol
            // gives Odd, 7 bits and two stop bits.
            if (_appConf.modbusTableFunctions.modbus.modbusParameter.protocol == ModBusDriver.Protocol.SerialRTU)
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.dataBits = 8;
                _appConf.modbusTableFunctions.modbus.modbusParameter.stopBits = System.IO.Ports.StopBits.One;
            }
            else
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.dataBits = 7;
                if (_appConf.modbusTableFunctions.modbus.modbusParameter.parity == System.IO.Ports.Parity.Odd)
                {
                    _appConf.modbusTableFunctions.modbus.modbusParameter.stopBits = System.IO.Ports.StopBits.Two;
                }
                else
                {
                    _appConf.modbusTableFunctions.modbus.modbusParameter.stopBits = System.IO.Ports.StopBits.One;
                }
            }

            // The new parameters take effect only when the connection is reopened, with a 100 ms
            // pause between close and open.
            _appConf.modbusTableFunctions.modbus.closeModBusCommunication();
            Thread.Sleep(100);
            _appConf.modbusTableFunctions.modbus.openModBusCommunication();
        }

        /// <summary>
        /// For each flag, a configured value of 0 sets it true and any other value sets it false.
        /// </summary>
        private void setFloatingPoint()
        {
            if (Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.FLOATING_POINT_BYTES.ToString()).valueCFG) == 0)
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = true;
            }
            else
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = false;
            }

            if (Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.SENDING_SEQUENCE.ToString()).valueCFG) == 0)
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = true;
            }
            else
            {
                _appConf.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = false;
            }
        }


        /// <summary>
        /// Compares register 3023 on the device with flowComputerID cast to UInt16. If the read
        /// fails, the check passes. Only a successful read with a different value returns false and
        /// sets _backgroundMessage.
        /// </summary>
        private Boolean checkTag(Boolean _upload)
        {

            string operation = string.Empty;
            UInt16 tagValue = 0;

            if (_upload == true)
            {
                operation = "upload";
            }
            else
            {
                operation = "download";
            }

            if (_appConf.modbusTableFunctions.modbus.readRegUInt16((ushort)3023, ref tagValue) == true)
            {
                if ((UInt16)_appConf.flowComputerID != tagValue)
                {
                    _backgroundMessage = "You are trying to " + operation + " configuration file to wrong flow computer!";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike the Upload click, no security login happens here; the DownloadButtonPressed
        /// handler decides whether to call this.
        /// </summary>
        public void doDownload()
        {
            DownloadButton.myContent = "Downloading";
            DownloadButton.animation = true;

            enableDownloadUploadButtons(false);
            OKButton.IsEnabled = false;

            isUpload = false;
            startWorker();
        }

        /// <summary>
        /// Cancel and OK only forward the click; they do not stop a running transfer, which needs a
        /// separate call to cancel().
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (cancelButtonPressed != null)
            {
                cancelButtonPressed (sender, e);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (OKButtonPressed != null)
            {
                OKButtonPressed(sender, e);
            }
        }

        /// <summary>
        /// A Security object is created on every click. If a configuration login is already active,
        /// the upload starts at once. Otherwise LogIn is tried, and if it fails the button is left
        /// unchanged.
        /// </summary>
        private void UploadButtonClick(object sender, RoutedEventArgs e)
        {
            Security.Security _Security = new Security.Security(ref _appConf);

            if (_appConf.securityArea.ConfigurationLogged == true)
            {
                UploadButton.myContent = "Uploading ";
                UploadButton.animation = true;
                UploadButton.isEnabled = false;

                doUpload();
                return;
            }
            
            // Log in as configuration if it not already log in
            if (_Security.LogIn(SecurityTypes.CONFIGURATION))
            {
                UploadButton.myContent = "Uploading ";
                UploadButton.animation = true;
                UploadButton.isEnabled = false;

                doUpload();
            }
        }

        private void DownloadButtonClick(object sender, RoutedEventArgs e)
        {
            // Clicking Download only raises DownloadButtonPressed. The owner decides whether to
            // call doDownload.
            if (DownloadButtonPressed != null)
            {
                DownloadButtonPressed(sender, e);
            }
        }

       

        /// <summary>
        /// Only forwards the click; no help content is handled in this control.
        /// </summary>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            if (helpButtonPressed != null)
            {
                helpButtonPressed(sender, e);
            }
        }

      
       
    }
}

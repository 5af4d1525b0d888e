/*
 * Downloads a firmware image to a Modbus RTU unit from a WPF window. The user picks a file whose
 * length is a multiple of 1024 bytes and confirms, then a BackgroundWorker does the serial work
 * while the UI thread shows progress. The worker checks communication and may ask for a security
 * code. It then puts the unit in download mode and matches the loader version against the image
 * size. Each sector is written as five register blocks, then an operation-mode register is polled
 * until the unit acknowledges it. The worker never touches controls: it sets _message or shared
 * flags and calls ReportProgress with a status value, which ProgressChanged turns into UI updates,
 * while Cancel and window close both pass through canceling.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Threading;
using ModBusDriver;
using Logger;
using System.ComponentModel;
using Tools;

namespace Tools_WPF
{
    /// <summary>
    /// Interaction logic for Downloader.xaml
    /// </summary>
    public partial class Downloader : Window
    {
        /// <summary>
        /// Register addresses on the unit; DOWNLOAD_MODE is read to learn the loader state and
        /// written to enter or leave download mode.
        /// </summary>
        private const ushort DOWNLOAD_MODE = 2649;
        private const ushort PORT2_BAUD_RATE = 2563;
        private const ushort OPERATION_MODE = 2650;
        /// <summary>
        /// Retry count used while switching modes and restored after an incomplete run; during
        /// sector writes the connection uses 3 instead.
        /// </summary>
        private const ushort NUMBER_OF_RETRY_RTU = 35;
        /// <summary>
        /// Largest image in bytes accepted by loader version 2; loader 7 accepts only images larger
        /// than this, and 460800 bytes is 450 KB.
        /// </summary>
        private int _maxImageSizeLoader2 = 460800;
        /// <summary>
        /// First holding register of the sector buffer on the unit; every block of a sector is
        /// written at an offset from here.
        /// </summary>
        private ushort startAddress = 20000;
        /// <summary>
        /// Bytes per block; 1024 % 224 = 128 gives the size of the fifth block of each sector.
        /// </summary>
        private int downloadBlockSize = 224;
        /// <summary>
        /// Cleared while the unit is being switched into or out of download mode, so Window_Closing
        /// refuses to close during those steps.
        /// </summary>
        private bool _canExit = true;
        private int sectorSize = 1024;
        private ModBusParameter _parameters;
        private ModBusParameter _startParameters;
        private ModBus _modbus;
        private string _downloadFilePath;
        private FileStream _fileStream;
        private SecurityDownload _security;
        /// <summary>
        /// Total blocks to write, five per sector, shown as the denominator of the progress
        /// message.
        /// </summary>
        int numberOfBlocks;
        BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Text passed from the worker thread to ProgressChanged; it must be set before MESSAGE or
        /// ERROR is reported.
        /// </summary>
        string _message;
        string _loader;
        /// <summary>
        /// True while a running download may be cancelled; canceling then asks for confirmation
        /// instead of allowing exit.
        /// </summary>
        bool _cancelMode;
        /// <summary>
        /// Set on the UI thread and polled by the worker's sector loops to stop early.
        /// </summary>
        bool _canceled;
        bool _completed;
        bool _exit;
        /// <summary>
        /// Handshake with the security dialog: the worker spins until the UI thread sets
        /// _securityExit, then reads _isSecurityOK.
        /// </summary>
        bool _securityExit;
        bool _isSecurityOK;
        int _masterCode;
        int _downloadCode;
        int _tagID;
        DateTime _startTime;


        /// <summary>
        /// Builds an RTU configuration from the caller's parameters; DoWork rebuilds _parameters
        /// and _modbus from _startParameters on every run, so this pair only serves until the first
        /// download.
        /// </summary>
        public Downloader(ModBusParameter parameters, string path)
        {
            _startParameters = parameters;
            _parameters = setModbusParameters(_startParameters);
            _modbus = new ModBus(_parameters);
            _security = new SecurityDownload();
            _downloadFilePath = path;
            InitializeComponent();
            textBoxPath.Text = path;
            _message = string.Empty;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);

            addHelp();
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            // execute close command on Esc.
            if (e.Key == Key.Escape)
            {
                cancel();
            }
        }

        /// <summary>
        /// Binds F1 to a new RoutedUICommand handled by commandHelpExecuted, with
        /// commandHelpCanExecute always allowing it.
        /// </summary>
        private void addHelp()
        {
            // adding command F1 and binding with event.
            // F1 help command
            RoutedUICommand cmd = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(cmd, commandHelpExecuted, commandHelpCanExecute));

            // binding F1 key to cmd
            KeyBinding kb = new KeyBinding(cmd, Key.F1, ModifierKeys.None);
            this.InputBindings.Add(kb);
        }


        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public string downloadFilePath
        {
            get
            {
                return _downloadFilePath;
            }
        }

        /// <summary>
        /// Write-only; the value is forwarded to the window's Background.
        /// </summary>
        public System.Windows.Media.Brush background
        {
            set
            {
                this.Background = value;
            }
        }

        /// <summary>
        /// Returns a new object, so the caller's instance is not the one edited later through
        /// _parameters; port, baud rate, data bits, retries and unit ID come from par, while
        /// parity, stop bits, protocol and a 400 ms timeout are fixed.
        /// </summary>
        private ModBusParameter setModbusParameters(ModBusParameter par)
        {
            ModBusParameter parameters = new ModBusParameter();
            parameters.baudRate = par.baudRate;
            parameters.comPortName = par.comPortName;
            parameters.dataBits = par.dataBits;
            parameters.numberOfRetry = par.numberOfRetry;
            parameters.parity = System.IO.Ports.Parity.None;
            parameters.protocol = Protocol.SerialRTU;
            parameters.stopBits = System.IO.Ports.StopBits.Two;
            parameters.timeout = 400;
            parameters.unitID = par.unitID;

            return parameters;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            cancel();
        }

        /// <summary>
        /// Closes only when canceling chose exit; during a download a Yes only sets _canceled and
        /// the window stays open.
        /// </summary>
        private void cancel()
        {
            canceling();
            if (_exit)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Two paths: while _cancelMode is set the user confirms stopping, which sets _canceled for
        /// the worker to see; otherwise _exit is set. _exit is never cleared, so after it is set
        /// every later close request succeeds.
        /// </summary>
        private void canceling()
        {
            if (_cancelMode)
            {
                MessageBoxResult result = MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_IF_YOU_STOP_DOWNLOADING_DATA_WILL_BE, 
                    Tools_WPF.Properties.Resources.TOOLS_WPF_WARNING, 
                    MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    _canceled = true;
                }
            }
            else
            {
                _exit = true;
            }
        }

        /// <summary>
        /// Final confirmation before erasing the unit; on No it closes the stream that openIMGFile
        /// opened, so that call has to come first.
        /// </summary>
        private bool check()
        {
            MessageBoxResult result = MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_THIS_WILL_CLEAR_THE_UNIT_AND_DOWNLOAD, 
                Tools_WPF.Properties.Resources.TOOLS_WPF_WARNING, MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes)
            {
                return true;
            }
            if (_fileStream != null)
            {
                _fileStream.Close();
            }
            return false;
        }

        /// <summary>
        /// Validates the path in the text box and leaves _fileStream open at position 0 on success.
        /// The length must be a whole number of 1024-byte sectors; for example 460800 bytes gives
        /// 450 sectors, a progress maximum of 450 and 2250 blocks.
        /// </summary>
        private bool openIMGFile()
        {
            // image file not selected
            if (!File.Exists(textBoxPath.Text))
            {
                // An empty path and a missing file get different messages; the missing-file
                // message is prefixed with the path.
                if (textBoxPath.Text.Length < 1)
                {
                    MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_CURRENT_IMAGE_FILE_DOES_NOT_EXIST_OR1, 
                        Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR1, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(textBoxPath.Text + 
                        Tools_WPF.Properties.Resources.TOOLS_WPF_CURRENT_IMAGE_FILE_DOES_NOT_EXIST_OR, 
                        Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR1, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                return false;
            }
            try
            {
                // opening file
                _fileStream = new FileStream(textBoxPath.Text, FileMode.Open);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR_OPENING_FILE + ex.Message, 
                    Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR, 
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            // IMG file is not right
            if ((_fileStream.Length % sectorSize) != 0)
            {
                MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_THE_SPECIFIED_FILE_IS_NOT_THE_RIGHT, 
                    Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR, MessageBoxButton.OK, MessageBoxImage.Error);
                if (_fileStream != null)
                {
                    _fileStream.Close();
                }
                return false;
            }
            
            // set progress bar maximum to file number of sectors
            progressBar.Maximum = (double)(_fileStream.Length / sectorSize);
            // Five blocks per sector.
            numberOfBlocks = Convert.ToInt32(progressBar.Maximum) * 5; // Number of blocks 

            _downloadFilePath = textBoxPath.Text;

            return true;
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // set filter for the file extension and the default file extension
            dlg.Filter = "Image file (*img)|*img|All files (*.*)|*.*";

            // Display OpenFileDialog
            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                // get path
                textBoxPath.Text = dlg.FileName;
            }
        }

        private void buttonDownload_Click(object sender, RoutedEventArgs e)
        {
            // Short-circuit order matters: the file is opened and validated before the
            // confirmation, and check closes it again on No.
            if (openIMGFile() && check())
            {
                downloadImg();
            }
        }

        /// <summary>
        /// Cancel stays disabled until the worker reports ENABLE_CANCEL after the unit has entered
        /// download mode; the button text becomes Cancel for the run.
        /// </summary>
        private void downloadImg()
        {
            // cancel button - close button
            buttonCancel.Content = Tools_WPF.Properties.Resources.TOOLS_WPF_CANCEL;
            buttonDownload.IsEnabled = false;
            buttonBrowse.IsEnabled = false;
            buttonCancel.IsEnabled = false;

            // start background worker
            _backgroundWorker.RunWorkerAsync();

        }

        /// <summary>
        /// Runs on the UI thread; UserState carries a status value that selects the action, and
        /// every report in this class passes 0 as the percentage.
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Fixed base date: adding the elapsed span to it and formatting HH:mm:ss shows the
            // duration, so 1 h 2 min 5 s since start shows 01:02:05.
            DateTime minDate = DateTime.Parse("1/1/2011 00:00:00");

            status stat = (status)e.UserState;
            switch (stat)
            {
                case status.MESSAGE:
                    labelMessage.Content = _message; break;
                case status.ERROR:
                    MessageBox.Show(_message, Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR,
                        MessageBoxButton.OK, MessageBoxImage.Error); break;
                case status.ABORT:
                    MessageBox.Show(Tools_WPF.Properties.Resources.TOOLS_WPF_ABORTED_BY_USER, Tools_WPF.Properties.Resources.TOOLS_WPF_ERROR,
                        MessageBoxButton.OK, MessageBoxImage.Error); break;
                case status.INCREASE:
                    // One step per finished sector, matching the maximum set to the sector count.
                    progressBar.Value = progressBar.Value + 1; break;
                case status.START_TIME:
                    _startTime = DateTime.Now;
                    labelStartTime.Content = _startTime.ToString("HH:mm:ss");
                    Logger.Logger.Info("Start time: " + labelStartTime.Content, "Downloader");
                    break;
                case status.END_TIME:
                    try
                    {
                        labelElapsedTime.Content = minDate.Add(DateTime.Now - (DateTime)_startTime).ToString("HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        labelStartTime.Content = DateTime.Now;
                    }
                    break;
                case status.ENABLE_CANCEL:
                    buttonCancel.IsEnabled = true;
                    _cancelMode = true;
                    break;
                case status.DISABLE_CANCEL:
                    buttonCancel.IsEnabled = false;
                    _cancelMode = false;
                    break;
                case status.SECURITY_FORM:
                    // Modal dialog on the UI thread; meanwhile the worker spins in checkSecurity
                    // and resumes once _securityExit is set after the dialog closes.
                    SecurityCodeWindow securityForm = new SecurityCodeWindow(_masterCode, _downloadCode);
                    securityForm.ShowDialog();
                    _securityExit = true;
                    _isSecurityOK = securityForm.IsSecurityOK;
                    break;
                case status.SUCCESS:

                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns by any path. It resets the cancel state,
        /// turns the Cancel button into Close and closes the stream. Unless the download completed,
        /// it also re-arms the form for another attempt.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _cancelMode = false;
            _canceled = false;
            buttonCancel.Content = Tools_WPF.Properties.Resources.TOOLS_WPF_CLOSE;
            buttonCancel.IsEnabled = true;
            if (_fileStream != null)
            {
                _fileStream.Close();
            }

            if (_completed)
            {
                labelMessage.Content = Tools_WPF.Properties.Resources.TOOLS_WPF_DOWNLOAD_COMPLETED_SUCCESSFULLY;
            }
            else
            {
                buttonDownload.IsEnabled = true;
                buttonBrowse.IsEnabled = true;
                labelMessage.Content = Tools_WPF.Properties.Resources.TOOLS_WPF_READY_TO_DOWNLOAD;
                progressBar.Value = 0;
            }

            // Called on the original parameters object whatever the outcome.
            _startParameters.systemClearDefault();
        }


        /// <summary>
        /// Worker thread: communication check, security, entering download mode, loader version
        /// check, then sector writes, in that order. Each failure reports ERROR and stops, except a
        /// declined security code, which returns silently.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            short downloadModeValue = 0;
            short downloaderVersion = 0;

            // set parameterss
            _parameters = setModbusParameters(_startParameters);
            _modbus = new ModBus(_parameters);

            // check communication
            _message = Tools_WPF.Properties.Resources.TOOLS_WPF_CHECKING_COMMUNICATION;
            _backgroundWorker.ReportProgress(0, status.MESSAGE);

            // On failure the checker's own ErrorMessage is shown to the user.
            if (!CheckCommunication.DoCheck(_modbus, this.ToString()))
            {
                _message = CheckCommunication.ErrorMessage;
                _backgroundWorker.ReportProgress(0, status.ERROR);
                return;
            }

            if (!checkSecurity())
            {
                return;
            }

            Logger.Logger.connectedToFc(_modbus.modbusParameter, "Downloader");
            _modbus.modbusParameter.numberOfRetry = NUMBER_OF_RETRY_RTU;

            // go to download mode in any case because reading current saved settings in FC
            _canExit = false;
            _message = Tools_WPF.Properties.Resources.TOOLS_WPF_SETTING_COMPUTER_IN_DOWNLOAD_MODE;
            _backgroundWorker.ReportProgress(0, status.MESSAGE);

            if (!goToDownloadMode(ref downloadModeValue))
            {
                if (_fileStream != null) { _fileStream.Close(); }
                _message = Tools_WPF.Properties.Resources.TOOLS_WPF_UNABLE_TO_DOWNLOAD_FIRMWARE_UNABLE_TO;
                _modbus.closeModBusCommunication();
                _backgroundWorker.ReportProgress(0, status.ERROR);
                _canExit = true;
                return;
            }
            // _canExit is restored on both the failure path above and success.
            _canExit = true;

            // could go to download mode and cancel is active now
            _backgroundWorker.ReportProgress(0, status.ENABLE_CANCEL);

            // set modbus RTU parameters fot download mode
            _modbus.modbusParameter.numberOfRetry = 3;
            _modbus.modbusParameter.timeout = 400;
            _modbus.modbusParameter.stopBits = System.IO.Ports.StopBits.Two;

            // check downloader version and set image file size
            if (!checkDownloaderVersion(downloadModeValue, ref downloaderVersion))
            {
                // checkDownloaderVersion sets the version even when it fails. A value of 1, 2 or 7
                // names a known loader that cannot take this image: loader 1 takes none, 2 refuses
                // images over the size limit, and 7 refuses images at or under it. Any other mode
                // value reports 100 and gets the generic message.
                if ((downloaderVersion == 1) || (downloaderVersion == 2) || (downloaderVersion == 7))
                {
                    _message = "Unable to download firmware. Downloader version " + downloaderVersion + " (" + (_fileStream.Length / 1024) + " KB) is not supported." +
                    "Please contact technical support to download firmware on this device.";
                }
                else
                {
                    _message = Tools_WPF.Properties.Resources.TOOLS_WPF_UNABLE_TO_DOWNLOAD_FIRMWARE_VERSION;    
                }
                
                _modbus.closeModBusCommunication();
                _backgroundWorker.ReportProgress(0, status.ERROR);
                return;
            }

            // *********** DOWNLOAD **************************************************************

            if (!downloadImageToFC())
            {
                _message = Tools_WPF.Properties.Resources.TOOLS_WPF_FIRMWARE_WRITE_ERROR;
                _modbus.closeModBusCommunication();
                _backgroundWorker.ReportProgress(0, status.ERROR);
                return;
            }
        }

        /// <summary>
        /// Reads the lock state from DOWNLOAD_MODE; only when it is 0 does it identify the unit and
        /// read its download code. A nonzero download code opens the security dialog, whose result
        /// decides whether to go on. A nonzero lock state returns true with tag ID 0, and a zero
        /// download code returns true with the tag ID that was read.
        /// </summary>
        private bool checkSecurity()
        {
            ushort tagID = 0;
            ushort tagIDRegister = 0;
            ushort securityRegister = 0;
            int securityMaster = 0;
            int downloadCode = 0;
            ushort unlockState = 0;

            if (!_modbus.readRegUInt16(DOWNLOAD_MODE, ref unlockState))
            {
                _message = Tools_WPF.Properties.Resources.TOOLS_WPF_COMMUNICATION_ERROR + _modbus.errorMessage;
                _modbus.closeModBusCommunication();
                _backgroundWorker.ReportProgress(0, status.ERROR);
                return false;
            }

            if (unlockState == 0x0000)
            {
                // ***********Reading TagAddress and TagID from Flow Computer**************************
                if (!readTagID(ref tagID, ref tagIDRegister))
                {
                    _message = Tools_WPF.Properties.Resources.TOOLS_WPF_FLOW_COMPUTER_IS_NOT_RECOGNIZED;
                    _modbus.closeModBusCommunication();
                    _backgroundWorker.ReportProgress(0, status.ERROR);
                    return false;
                }

                // A lookup result of 0 means no register is defined, so downloadCode stays 0 and
                // no code is requested.
                if ((securityRegister = _security.getSecurityDownloaderRegisterAddress(tagID, tagIDRegister)) != 0)
                {
                    if (!_modbus.readRegInt32(securityRegister, ref downloadCode))
                    {
                        _message = Tools_WPF.Properties.Resources.TOOLS_WPF_COMMUNICATION_ERROR + _modbus.errorMessage;
                        _modbus.closeModBusCommunication();
                        _backgroundWorker.ReportProgress(0, status.ERROR);
                        return false;
                    }
                }

                if (downloadCode != 0)
                {
                    // get masterSecurity and securityCode
                    if ((securityRegister = _security.getSecurityMasterRegisterAddress(tagID, tagIDRegister)) != 0)
                    {
                        if (!_modbus.readRegInt32(securityRegister, ref securityMaster))
                        {
                            _message = Tools_WPF.Properties.Resources.TOOLS_WPF_COMMUNICATION_ERROR + _modbus.errorMessage;
                            _modbus.closeModBusCommunication();
                            _backgroundWorker.ReportProgress(0, status.ERROR);
                            return false;
                        }
                    }

                    _downloadCode = downloadCode;
                    _masterCode = securityMaster;
                    _securityExit = false;
                    _isSecurityOK = false;

                    _backgroundWorker.ReportProgress(0, status.SECURITY_FORM);

                    // Busy-waits in 10 ms steps until ProgressChanged sets _securityExit after the
                    // dialog closes.
                    while (!_securityExit)
                    {
                        Thread.Sleep(10);
                    }

                    // security ok
                    if (!_isSecurityOK)
                    {
                        _modbus.closeModBusCommunication();
                        return false;
                    }

                }
            }
            this._tagID = tagID;

            return true;
        }

        /// <summary>
        /// Tries register 3023 and then 30002, keeping the first whose value is a known tag ID, and
        /// records in tagIDRegister which address answered. A failed read or an unknown ID moves on
        /// to the next address.
        /// </summary>
        private bool readTagID(ref ushort tagID, ref ushort tagIDRegister)
        {
            ushort[] registersForReadingTagID = { 3023, 30002 };

            foreach (ushort adr in registersForReadingTagID)
            {
                if (_modbus.readRegUInt16(adr, ref tagID))
                {
                    if (_security.isTagIDExist(tagID))
                    {
                        tagIDRegister = adr;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads DOWNLOAD_MODE; a nonzero value means the unit is already in download mode, and
        /// that value is passed back for the loader version check. A zero value triggers four
        /// writes of 1, a reconnect with download-mode defaults, and a re-read that must now be
        /// nonzero.
        /// </summary>
        private bool goToDownloadMode(ref short downloadModeValue)
        {
            Logger.Logger.Info("Download mode...: ", this.ToString());
            // read current download mode value

            if (!_modbus.readRegInt16(DOWNLOAD_MODE, ref downloadModeValue))
            {
                Logger.Logger.Error("Read: Download mode FAILD. Value: " + downloadModeValue.ToString() + "\r\n" + _modbus.errorMessage, this.ToString());
                return false;
            }

            // value is zero. we can go to download mode
            if (downloadModeValue == 0)
            {
                // go 4 times to download mode
                for (int i = 0; i < 4; i++)
                {
                    // Results of these writes are not checked; the re-read after reconnecting
                    // decides success.
                    _modbus.writeRegInt16(DOWNLOAD_MODE, 0x0001);
                }
                // Closes the link and reopens it with download-mode defaults before reading the
                // value back.
                _modbus.closeModBusCommunication();

                // set rtu communication. Baudrate will set in checkDownloadVersion procedure
                _modbus.modbusParameter.setDefaultForDownloadMode();

                if (!_modbus.openModBusCommunication())
                {
                    Logger.Logger.Error("Download mode FAILD: " + _modbus.errorMessage, this.ToString());
                    return false;
                }

                if (!_modbus.readRegInt16(DOWNLOAD_MODE, ref downloadModeValue))
                {
                    Logger.Logger.Error("Read: Download mode FAILD. Value: " + downloadModeValue.ToString() + "\r\n" + _modbus.errorMessage, this.ToString());
                    return false;
                }
                if (downloadModeValue == 0)
                {
                    Logger.Logger.Error("Read: Download mode FAILD. Value: " + downloadModeValue.ToString(), this.ToString());
                    return false;
                }
            }

            Logger.Logger.Info("Download mode OK", this.ToString());
            return true;
        }

        /// <summary>
        /// Maps the mode value to a loader version and checks the image size: 2 needs at most
        /// 460800 bytes, 7 needs more than that, and 1 or any other value fails. For 2 or 7 the
        /// unit is first told to switch its port to 38400, _parameters gets that rate, and the link
        /// is reopened. For example, a 512000-byte image fails with loader 2 and passes with loader
        /// 7.
        /// </summary>
        private bool checkDownloaderVersion(short downloadModeValue, ref short version)
        {
            // downloader V2 or V7
            if ((downloadModeValue == 2) || (downloadModeValue == 7))
            {
                if (!_modbus.writeRegInt16(PORT2_BAUD_RATE, 0x0005))
                {
                    Logger.Logger.Error("Change communication in FC to 38400: FAIL: " + _modbus.errorMessage, this.ToString());
                    return false;
                }

                _parameters.baudRate = BaudRate.BDR_38400;

                if (downloadModeValue == 2)
                {
                    _loader = "Loader v.2 (Image Size = " + (_fileStream.Length / 1024) + " KB)";
                    version = 2;
                    if (_fileStream.Length > _maxImageSizeLoader2)
                    {
                        return false;
                    }
                }
                else if (downloadModeValue == 7)
                {
                    _loader = "Loader v.7 (Image Size = " + (_fileStream.Length / 1024) + " KB)";
                    version = 7;
                    if (_fileStream.Length <= _maxImageSizeLoader2)
                    {
                        return false;
                    }
                }
            }
            // downloader V1
            else if (downloadModeValue == 1)
            {
                _loader = "Loader v.1";
                version = 1;
                return false;
            }
            // unknown downloader
            else
            {
                _loader = "Unknown version";
                version = 100;
                return false;
            }

            Logger.Logger.Info("Downloader version: " + version, this.ToString());

            _modbus.closeModBusCommunication();
            if (!_modbus.openModBusCommunication()) { return false; }

            return true;
        }

        /// <summary>
        /// Writes one 1024-byte sector as five blocks, then tells the unit to store it. For
        /// example, blocks go to registers 20000, 20112, 20224, 20336 and 20448, taking 112, 112,
        /// 112, 112 and 64 registers. Returns false when a register write fails or the unit does
        /// not answer 2 (EDOP_OK) within 100 polls. A cancel stops the block loop early.
        /// </summary>
        private bool downloadSector(int sector, ref int index, Sector sectorData)
        {
            int blockSize = downloadBlockSize; // 224 bytes
            ushort address = startAddress; // 20000

            // write blocks 1 - 5
            for (int i = 0; i < 5; i++)
            {
                // check cancel command
                if (_canceled)
                {
                    break;
                }

                // check last block number 5. Bloch size is 128 bytes
                if (i == 4)
                {
                    // Computed as 1024 % 224 = 128 bytes, so changing the block size also changes
                    // this last block.
                    blockSize = Convert.ToUInt16(this.sectorSize % blockSize);
                }

                // Write data from block i + 1. Number of regitres to write is convert(blockSize / 2)
                if (!_modbus.writeMultipleRegisters(address, Convert.ToUInt16(blockSize / 2), sectorData.readBlock(i + 1)))
                {
                    Logger.Logger.Error("Unable to download firmware. Block: " + index + " Sector: " + sector + "    " + _modbus.errorMessage, "Downloader");
                    return false;
                }

                // set message to write block index / number of blocks
                _message = _loader + Tools_WPF.Properties.Resources.TOOLS_WPF_WRITING_BLOCK + index++ + 
                    Tools_WPF.Properties.Resources.TOOLS_WPF_OF + numberOfBlocks;
                _backgroundWorker.ReportProgress(0, status.MESSAGE);

                // The address advances by the register count just written, not by bytes.
                address = (ushort)(address + Convert.ToUInt16(blockSize / 2));

            } // sent 5 writes

            // default answer for register (no answer)
            short operationModeAnswer = 1;

            // write operation mode
            if (!_modbus.writeRegInt32(OPERATION_MODE, 0x0001 << 16 | sector))
            {
                Logger.Logger.Error("Unable to write operation mode and sector: " + sector + "    " + _modbus.errorMessage, "Downloader");
                return false;
            }

            // wait answer. 100 tryes
            for (int i = 0; i < 100; i++)
            {
                // read register
                if (!_modbus.readRegInt16(OPERATION_MODE, ref operationModeAnswer))
                {
                    Logger.Logger.Error("Operation mode response problem: Sector: " + sector + "    " + _modbus.errorMessage, "Downloader");
                }

                // Answer OK
                if (operationModeAnswer == (short)OperationMode.EDOP_OK)
                {
                    break;
                }
                Logger.Logger.Warning("Operation mode response is not EDOP_OK. It is: " + operationModeAnswer + "    Sector: " + sector + "    Retry: " + i, "Downloader");
            }

            return operationModeAnswer == (short)OperationMode.EDOP_OK;
        }

        /// <summary>
        /// Reads the file one sector at a time from its current position and gives each sector
        /// three attempts; a sector failing all three ends the download with false. After the loop,
        /// whether completed or cancelled, it asks the unit to leave download mode and waits 8 s
        /// for the reset. It returns true even when that exit write fails or the run was cancelled.
        /// </summary>
        private bool downloadImageToFC()
        {
            int numberOfSectors = (int)(_fileStream.Length / sectorSize);
            int index = 0;
            // Attempts per sector, restored to 3 after each sector succeeds.
            int repeat = 3;
            bool sectorFailed = false;

            Logger.Logger.Info("Start downloading...", "Downloader");
            Logger.Logger.connectedToFc(_modbus.modbusParameter, "Downloader");
            _backgroundWorker.ReportProgress(0, status.START_TIME);

            for (int i = 0; i < numberOfSectors; i++)
            {
                // Breaking here still reaches the exit-download-mode step below.
                if (_canceled)
                {
                    break;
                }

                // read sector from fileStream
                byte[] sectorBytes = new byte[sectorSize];
                // read sectorSize from FileStream
                _fileStream.Read(sectorBytes, 0, sectorSize);
                // create sector by data received from FileStream
                Sector sectorData = new Sector(sectorBytes);

                while (repeat != 0)
                {
                    // Each retry resends all five blocks and the operation-mode write for the same
                    // sector.
                    if (!downloadSector(i, ref index, sectorData))
                    {
                        Logger.Logger.Error("Sector " + i + " is retried: retry: " + repeat, "Downloader");

                        // try to re-sent sector
                        repeat--;
                        sectorFailed = true;
                    }
                    else
                    {
                        repeat = 0;
                        sectorFailed = false;
                    }
                }

                // error, break cycle and print error
                if (sectorFailed)
                {
                    return false;
                }

                repeat = 3;
                // INCREASE moves the bar one step; END_TIME refreshes the elapsed label after
                // every sector.
                _backgroundWorker.ReportProgress(0, status.INCREASE);
                _backgroundWorker.ReportProgress(0, status.END_TIME);
            }

            // download completed successfully
            if (_canceled == false)
            {
                _completed = true;
            }

            Logger.Logger.Info("End time: " + DateTime.Now.ToString("HH:mm:ss"), "Downloader");
            _backgroundWorker.ReportProgress(0, status.END_TIME);

            // try to exit from download mode
            if (!_modbus.writeRegInt16(DOWNLOAD_MODE, 0x0000))
            {
                _message = Tools_WPF.Properties.Resources.TOOLS_WPF_CANNOT_EXIT_DOWNLOAD_MODE_PLEASE;
                Logger.Logger.Error("Cannot exit download mode: " + _modbus.errorMessage, "Downloader");
                _backgroundWorker.ReportProgress(0, status.ERROR);
            }
            else
            {
                // exiting from download mode
                _canExit = false;
                _message = Tools_WPF.Properties.Resources.TOOLS_WPF_FLOW_COMPUTER_IS_BEING_RESET_PLEASE;
                _backgroundWorker.ReportProgress(0, status.MESSAGE);
                _backgroundWorker.ReportProgress(0, status.DISABLE_CANCEL); // disable cancel button
                // Cancel is disabled and _canExit cleared for the 8 s reset wait, so the window
                // cannot close meanwhile.
                Thread.Sleep(8000);
            }

            _modbus.closeModBusCommunication();

            if (_fileStream != null)
            {
                _fileStream.Close();
            }

            _canExit = true;

            if (!_completed)
            {
                _modbus.modbusParameter.numberOfRetry = NUMBER_OF_RETRY_RTU;
            }

            return true;
        }

        /// <summary>
        /// Closing is refused while _canExit is false. Otherwise it goes through canceling, so
        /// during a download the user is asked and the window stays open even after Yes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            if (_canExit)
            {
                canceling();
                if (_exit)
                {
                    e.Cancel = false;
                }
            }
        }
    }
}

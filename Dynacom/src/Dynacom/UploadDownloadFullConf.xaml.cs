/*
 * Copies every configuration group between the in-memory modbus table and the connected flow
 * computer on a BackgroundWorker: an upload reads each group from the device and a download writes
 * it. When the window loads it collects the group names, sizes the progress bar and starts the
 * worker, which first compares the device's identity register with the configured flow computer.
 * Each group is then transferred in turn; on download, some groups also update the local
 * connection settings, and update flags are written at the end. The worker reports every outcome
 * as a backgroundUDState through ReportProgress, and the UI-thread handler shows the message and
 * closes the window. Closing is blocked until _canCancel is set, so a close request turns into a
 * cancellation that the worker sees only between groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Threading;

using MBusTable;
using ModBusDriver;

namespace Dynacom
{
    /// <summary>
    /// Interaction logic for UploadDownloadFullConf.xaml
    /// </summary>
    public partial class UploadDownloadFullConf : Window
    {
        /// <summary>
        /// Runs the transfer off the UI thread; progress, errors, abort and completion all come
        /// back through ProgressChanged rather than RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Ordered, duplicate-free group names to transfer, with PORTS always last; its count is
        /// the progress bar maximum and the divisor for the percentage text.
        /// </summary>
        private List<string> _groups = new List<string>();
        private AppConfig _appConfig;
        /// <summary>
        /// Set by the worker just before it reports ERROR and read by the UI handler when that
        /// report arrives; an empty value after writeFlags means the flags were written.
        /// </summary>
        private string _backgroundMessage;
        /// <summary>
        /// True reads groups from the device into the table; false writes the table's groups to the
        /// device.
        /// </summary>
        private bool _upload = true;
        /// <summary>
        /// True once an outcome has been shown, letting Window_Closing allow the close; while false
        /// every close attempt becomes a cancellation request.
        /// </summary>
        private bool _canCancel;

        public UploadDownloadFullConf(ref AppConfig appConf, bool upload)
        {
            _appConfig = appConf;
            // Stops live polling before the worker starts so it does not share the modbus link
            // with the transfer; DoWork clears it again.
            _appConfig.modbusTableFunctions.liveReading = false;
            _upload = upload;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);

            _backgroundMessage = string.Empty;

            InitializeComponent();

            // upload or download text
            if (_upload) myTextBlockMessage.Text = "Uploading, please wait...";
            else myTextBlockMessage.Text = "Downloading, please wait...";

            this.Title = myTextBlockMessage.Text;

            // Escape follows the same cancel path as the button and the close box.
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                canceling();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Groups must be built before the progress bar maximum is taken from their count.
            setGroups();

            progressBar.Maximum = _groups.Count;
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Walks the table in order and keeps each configuration group once, holding PORTS back and
        /// appending it last even if no element belongs to it. On download, writing PORTS reopens
        /// the link with new port settings, so every other group goes out over the old settings
        /// first.
        /// </summary>
        private void setGroups()
        {
            // set the groups from modbus table
            foreach (ModBusTableElement _mbElement in _appConfig.modbusTableFunctions.modbusTable)
            {
                if (!_groups.Contains(_mbElement.group.ToString()) && _mbElement.isCFG && _mbElement.group != GroupsFC.PORTS.ToString())
                    _groups.Add(_mbElement.group.ToString());
            }

            _groups.Add(GroupsFC.PORTS.ToString()); // the last group should be PORTS
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // One-based index of the group being sent, reported before that group's transfer
            // starts; with 4 groups the text reads 25, 50, 75 and 100 %, so 100 % shows while the
            // last group is still in progress.
            ushort _progressPercentage = 1;
            bool _isOK = false;

            // If the identity register cannot be read, checkTag still returns true and the
            // transfer goes on; only a mismatch stops it, and checkTag has already set the
            // message.
            if (!checkTag()) // check if the flow computer is the correct
            {
                 _backgroundWorker.ReportProgress(_progressPercentage, backgroundUDState.ERROR);
                return;
            }

            // turn off the liveReading to not collect from the modbus
            _appConfig.modbusTableFunctions.liveReading = false;

            foreach (string groupName in _groups)
            {
                // if click on cancel button
                if (_backgroundWorker.CancellationPending)
                {
                    _backgroundWorker.ReportProgress(_progressPercentage, backgroundUDState.ABORTED);
                    e.Cancel = true;
                    return;
                }

                _backgroundWorker.ReportProgress(_progressPercentage, backgroundUDState.PERCENTAGE);

                if (_upload) _isOK = _appConfig.modbusTableFunctions.readGroup(groupName);
                else
                {
                    _isOK = _appConfig.modbusTableFunctions.writeGroup(groupName);
                    // Keeps the connection's unit ID in step with the ID just written to the
                    // device.
                    if (groupName == GroupsFC.UNIT_ID.ToString())
                    {
                        //change TCP Unit ID
                        _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueCFG);
                    }
                    // Reconfigures and reopens the serial link to match the port settings just
                    // written.
                    if (groupName == GroupsFC.PORTS.ToString()) setCommunication(); // change communication
                    // Switches the driver to the float size and order just written.
                    if (groupName == GroupsFC.FLOATING_POINT.ToString()) setFloatingPoint(); // change floating point
                }

                if (!_isOK) // if there is an error
                {
                    // A failed PORTS transfer is not reported: the link is reopened with the
                    // table's port settings and the loop goes on. On download this is the second
                    // call to setCommunication for that group.
                    if (groupName == GroupsFC.PORTS.ToString()) // besause the disconnection after writting in communication
                    {
                        setCommunication();
                    }
                    else
                    {
                        // Any other failed group ends the whole transfer, and no later group is
                        // sent.
                        _backgroundMessage = groupName + " group error!\n" + _appConfig.modbusTableFunctions.errorMessage;
                        _backgroundWorker.ReportProgress(_progressPercentage, backgroundUDState.ERROR);

                        return;
                    }
                }

                _progressPercentage++;
            }

            // Runs only after every group has been written; setFlags only changes table values,
            // and writeFlags sends them.
            if (!_upload) // change flags
            {
                setFlags();
                writeFlags();
                if (!string.IsNullOrEmpty(_backgroundMessage)) return; // the flags error was already reported
            }

            _backgroundWorker.ReportProgress(_progressPercentage, backgroundUDState.COMPLETED);
        }

        /// <summary>
        /// Catches only exceptions thrown inside DoWork, such as a Convert.ToUInt16 failure on a
        /// table value; normal endings, errors and aborts were already handled in ProgressChanged.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // Set before Close so that Window_Closing lets this close go through.
                _canCancel = true;
                this.Close();
            }
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string upState = string.Empty;

            switch ((backgroundUDState)e.UserState)
            {
                case backgroundUDState.PERCENTAGE:
                    progressBar.Value = e.ProgressPercentage;
                    // Integer division truncates: 1 of 3 groups shows 33 %.
                    myTextBlockPercentage.Text = (e.ProgressPercentage * 100 / _groups.Count).ToString() + " %";

                    break;
                case backgroundUDState.ERROR:
                    // _backgroundMessage was set before this report was posted, so it holds this
                    // failure's text.
                    MessageBox.Show(_backgroundMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);

                    _canCancel = true;
                    this.Close();

                    break;
                case backgroundUDState.ABORTED:
                    MessageBox.Show("Aborted by User!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);

                    _canCancel = true;
                    this.Close();

                    break;
                case backgroundUDState.COMPLETED:
                    if (_upload) upState = "Uploading"; // uploading or downloding text
                    else upState = "Downloading";

                    MessageBox.Show(upState + " completed successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                     
                     _canCancel = true; // when it be completed, we are not need to confirm closing (click X button)
                     this.Close();
                     
                     break;
            }
        }

        /// <summary>
        /// Sets the recalculation and update flags to 1 in the table for the device model; models
        /// not named here get no flag values.
        /// </summary>
        private void setFlags()
        {
            if (_appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ECHART_PLUS ||
                _appConfig.flowComputerID == FlowComputer.ELITE_EXP || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                // These five flags apply to ECHART, ECHART_PLUS, ELITE_EXP and FLOW_PRO;
                // ECHART_PLUS adds four more below.
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC.ToString(), 1); // Check AGA8_RECALC flag  
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MODBUS_SHIFT_UPDATE.ToString(), 1); // Check MODBUS_SHIFT_UPDATE flag             
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.BOOLEAN_STATEMENT_UPDATE.ToString(), 1); // Check BOOLEAN_STATEMENT_UPDATE flag
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE.ToString(), 1); // Check PROGRAM_VARIABLE_UPDATE flag             
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3.ToString(), 1); // Check MODBUS_SHIFT_UPDATE_F3 flag
                if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                {
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_B_UPDATE.ToString(), 1);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_C_UPDATE.ToString(), 1);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_D_UPDATE.ToString(), 1);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_E_UPDATE.ToString(), 1);
                }
            }
            // EPLUS_TS needs only the two AGA8 recalculation flags.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC.ToString(), 1); // Check AGA8_RECALC flag                 
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC_2.ToString(), 1); // Check AGA8_RECALC_2 flag  
            }
        }
        private void writeFlags()
        {
            // The && chain stops at the first failed write, so later flag groups are not
            // attempted.
            bool success = (_appConfig.modbusTableFunctions.writeGroup(GroupsFC.RECALC.ToString())                 // Write all flags in RECALC group
                         && _appConfig.modbusTableFunctions.writeGroup(GroupsFC.SHIFT_UPDATE.ToString())           // Write all flags in SHIFT_UPDATE group
                         && _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3.ToString())); // Write MODBUS_SHIFT_UPDATE_F3 flag
            if (success)
            {
                // Unlike the chain above, &= runs every write in a case even after one fails, and
                // the result still shows the failure; models with no case here write only the
                // three items above.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ELITE:
                    case FlowComputer.ELITE_EXP:
                        success = _appConfig.modbusTableFunctions.writeGroup(GroupsFC.UPDATE1.ToString());      // Write all flags in UPDATE1 group
                        break;
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.FLOW_PRO:
                        success = _appConfig.modbusTableFunctions.writeGroup(GroupsFC.UPDATE1.ToString());      // Write all flags in UPDATE1 group
                        success &= _appConfig.modbusTableFunctions.writeGroup(GroupsFC.UPDATE2.ToString());      // Write all flags in UPDATE2 group
                        success &= _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.STATUS_ASSIGN.ToString()); // Write Status Assignment flag
                        break;
                }
            }
            if (!success)
            {
                _backgroundMessage = "Writing flags error!\n" + _appConfig.modbusTableFunctions.errorMessage;
                // The 100 passed here is not used, because the ERROR branch ignores the
                // percentage.
                _backgroundWorker.ReportProgress(100, backgroundUDState.ERROR);
            }
        }
        /// <summary>
        /// Rebuilds the serial parameters from the port values now in the table, then closes and
        /// reopens the link so they take effect.
        /// </summary>
        private void setCommunication()
        {
            _appConfig.modbusTableFunctions.modbus.modbusParameter.protocol = (Protocol)Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE.ToString()).valueCFG);
            UInt16 baudRate = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_BAUDRATE.ToString()).valueCFG);
            // Device code to baud rate: 0 gives 1200, 1 gives 2400, 2 gives 4800, 4 gives 19200,
            // and 3 or any other value falls back to 9600.
            switch (baudRate)
            {
                case 0:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.baudRate = BaudRate.BDR_1200;
                    break;
                case 1:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.baudRate = BaudRate.BDR_2400;
                    break;
                case 2:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.baudRate = BaudRate.BDR_4800;
                    break;
                case 4:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.baudRate = BaudRate.BDR_19200;
                    break;
                default:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.baudRate = BaudRate.BDR_9600;
                    break;
            }
            UInt16 parity = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PORT_MAIN_PARITY.ToString()).valueCFG);
            switch (parity)
            {
                case 1:
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.parity = Parity.Odd; 
                    break;
                case 2: 
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.parity = Parity.Even;
                    break;
                // Any value other than 1 or 2 gives no parity.
                default: // 0
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.parity = Parity.None;
                    break;
            }

            // RTU framing is always 8 data bits and one stop bit; any other protocol uses 7 data
            // bits, with two stop bits only for odd parity.
            if (_appConfig.modbusTableFunctions.modbus.modbusParameter.protocol == Protocol.SerialRTU) // RTU
            {
                //StopBits, DataBits
                _appConfig.modbusTableFunctions.modbus.modbusParameter.dataBits = 8;
                _appConfig.modbusTableFunctions.modbus.modbusParameter.stopBits = StopBits.One;
            }
            else // ASCII
            {
                _appConfig.modbusTableFunctions.modbus.modbusParameter.dataBits = 7;
                if (_appConfig.modbusTableFunctions.modbus.modbusParameter.parity == Parity.Odd) // Odd
                {
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.stopBits = StopBits.Two;
                }
                else
                {
                    _appConfig.modbusTableFunctions.modbus.modbusParameter.stopBits = StopBits.One;
                }
            }

            // closing modbus connection
            _appConfig.modbusTableFunctions.modbus.closeModBusCommunication();
            // Short pause between closing and reopening the port.
            Thread.Sleep(100);

            // openning modbus connection
            _appConfig.modbusTableFunctions.modbus.openModBusCommunication();
        }
        private void setFloatingPoint()
        {
            // Only 0 selects four-byte floats; any other value selects eight-byte floats.
            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOATING_POINT_BYTES.ToString()).valueCFG) == 0) // 4 bytes
            {
                _appConfig.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = true;
            }
            else // 8 bytes
            {
                _appConfig.modbusTableFunctions.modbus.modbusParameter.floatFourByteRegister = false;
            }

            // Only 0 sets floatHiLoOrder; any other value clears it.
            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SENDING_SEQUENCE.ToString()).valueCFG) == 0) // Lo/Hi
            {
                _appConfig.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = true;
            }
            else // ByteHi
            { 
                _appConfig.modbusTableFunctions.modbus.modbusParameter.floatHiLoOrder = false;
            }
        }
        private bool checkTag()
        {
            string upState = string.Empty;
            ushort etag = 0;
            
            if (_upload) upState = "upload"; // upload or downloding text
            else upState = "download";

            // Register 3023 is read as a 16-bit value and compared with the configured flow
            // computer ID after the same cast.
            if (_appConfig.modbusTableFunctions.modbus.readRegUInt16((ushort)3023, ref etag)) // read flow computer identity
            {
                if ((ushort)_appConfig.flowComputerID != etag)
                {
                    _backgroundMessage = "You are trying to " + upState + " configuration file to wrong flow computer!";
                    return false;
                }
            }

            return true;
        }
        
        private void myButton1_Click(object sender, RoutedEventArgs e)
        {
            canceling();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the worker is still running, the close is refused and turned into a cancel;
            // the worker then reports ABORTED, whose handler sets _canCancel and closes the
            // window.
            if (!_canCancel) // if is not cancel or completed already, i.e. click on x button
            {
                e.Cancel = true;
                canceling();
            }
        }
        /// <summary>
        /// Only asks the worker to stop and updates the text; the window stays open until the
        /// worker reports ABORTED, or another outcome if it has already passed its last
        /// cancellation check.
        /// </summary>
        private void canceling()
        {
            myTextBlockMessage.Text = "Canceling, please wait...";
            _backgroundWorker.CancelAsync();
        }
    }
}

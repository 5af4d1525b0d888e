/*
 * Edits a Modbus link's settings in a dialog and changes the caller's object only on OK. The
 * constructor copies the caller's parameters into a private working copy, fills the lists and
 * shows that copy. Autodetect and OK both run readParameters first, which checks every text field
 * before writing any value into the working copy. Autodetect then works on the working copy in its
 * own dialog, and the fields are shown again afterwards. OK copies the working copy back into the
 * caller's object field by field and sets DialogResult to true.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using ModBusDriver;

namespace Tools_WPF
{
    /// <summary>
    /// The program's own link settings: protocol, serial port, Ethernet address, unit ID, timeouts
    /// and retries. The caller's parameters change only on OK.
    /// </summary>
    public partial class CommunicationSettings : Window
    {
        public delegate void CommunicationSettingsEvent(object sender, EventArgs e);

        /// <summary>
        /// Raised by the Help button; the program opens its help page.
        /// </summary>
        public event CommunicationSettingsEvent communicationSettingsHelp;

        /// <summary>
        /// The caller's object, kept and updated in place by OK; the ref parameter is only read,
        /// never reassigned.
        /// </summary>
        private ModBusParameter _parameter;
        /// <summary>
        /// Working copy shown in the window and handed to Autodetect.
        /// </summary>
        private ModBusParameter _edited = new ModBusParameter();

        public CommunicationSettings(ref ModBusParameter parameter)
        {
            _parameter = parameter;
            // The working copy is filled before the controls exist; the showParameters call at the
            // end is what puts it on screen.
            copyParameters(parameter, _edited);
            InitializeComponent();
            comboBoxProtocol.ItemsSource = Enum.GetValues(typeof(Protocol));
            comboBoxComPort.ItemsSource = SerialPort.GetPortNames();
            comboBoxBaudRate.ItemsSource = ModBusParameter.baudRates;
            // Only these data bits, parities and stop bits are offered; any other stored value
            // falls back to the first entry through select.
            comboBoxDataBits.ItemsSource = new int[] { 7, 8 };
            comboBoxParity.ItemsSource = new Parity[] { Parity.None, Parity.Even, Parity.Odd };
            comboBoxStopBits.ItemsSource = new StopBits[] { StopBits.One, StopBits.Two };
            showParameters(_edited);
        }

        /// <summary>
        /// Copies the listed settings one by one, so the two objects stay separate; members not
        /// listed here, such as statistic or floatFourByteRegister, keep their own values in each
        /// object.
        /// </summary>
        private static void copyParameters(ModBusParameter from, ModBusParameter to)
        {
            to.protocol = from.protocol;
            to.comPortName = from.comPortName;
            to.baudRate = from.baudRate;
            to.dataBits = from.dataBits;
            to.parity = from.parity;
            to.stopBits = from.stopBits;
            to.ipAddress = from.ipAddress;
            to.ipPort = from.ipPort;
            to.unitID = from.unitID;
            to.timeout = from.timeout;
            to.numberOfRetry = from.numberOfRetry;
            to.autoDetectTimeOut = from.autoDetectTimeOut;
        }

        private void showParameters(ModBusParameter parameter)
        {
            select(comboBoxProtocol, parameter.protocol);
            // The port name goes through Text rather than select, so a stored name that is not
            // among the present ports is not forced to the first one.
            comboBoxComPort.Text = parameter.comPortName;
            // The baud rate is matched as the text of its number: a value whose number is 9600 is
            // looked up as "9600", and readParameters turns the selection back with
            // Convert.ToInt32.
            select(comboBoxBaudRate, ((int)parameter.baudRate).ToString());
            select(comboBoxDataBits, parameter.dataBits);
            select(comboBoxParity, parameter.parity);
            select(comboBoxStopBits, parameter.stopBits);
            textBoxIPAddress.Text = parameter.ipAddress.ToString();
            textBoxPort.Text = parameter.ipPort.ToString();
            textBoxUnitID.Text = parameter.unitID.ToString();
            textBoxTimeout.Text = parameter.timeout.ToString();
            textBoxRetry.Text = parameter.numberOfRetry.ToString();
            textBoxAutodetectTimeout.Text = parameter.autoDetectTimeOut.ToString();
        }

        /// <summary>
        /// A value the list does not hold selects the first entry, so every list has a selection.
        /// </summary>
        private static void select(ComboBox comboBox, object value)
        {
            // Matching uses Equals, so a boxed int 8 finds the 8 in the data-bits list; a value
            // not in the list leaves SelectedIndex at -1, the case caught next.
            comboBox.SelectedItem = value;
            if (comboBox.SelectedIndex < 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Checks every field and stores them into parameter; the first wrong field is reported,
        /// focused, and nothing is stored.
        /// </summary>
        private bool readParameters(ModBusParameter parameter)
        {
            IPAddress ipAddress;
            int port, unitID, timeout, retry, autodetectTimeout;
            // The IP address is checked even when a serial protocol is chosen and its group is
            // disabled, so OK needs a parseable address in every case.
            if (!IPAddress.TryParse(textBoxIPAddress.Text.Trim(), out ipAddress))
            {
                // wrongValue always returns false, so its result is this method's result.
                return ModBusDriverForm.wrongValue(textBoxIPAddress, Properties.Resources.TOOLS_WPF_WRONG_IP_ADDRESS);
            }
            // The port must lie between 1 and 65535: 502 passes, 0 or 70000 fail.
            if (!int.TryParse(textBoxPort.Text, out port) || port < 1 || port > 65535)
            {
                return ModBusDriverForm.wrongValue(textBoxPort, Properties.Resources.TOOLS_WPF_WRONG_PORT);
            }
            if (!int.TryParse(textBoxUnitID.Text, out unitID) || unitID < 1)
            {
                return ModBusDriverForm.wrongValue(textBoxUnitID, Properties.Resources.TOOLS_WPF_WRONG_UNIT_ID);
            }
            // Unit IDs 1 to 247 pass; 248 or more gets its own message naming 248 as the bound.
            if (unitID > 247)
            {
                return ModBusDriverForm.wrongValue(textBoxUnitID, Properties.Resources.TOOLS_WPF_UNIT_ID_MUST_BE_LESS_THAN + " 248");
            }
            if (!int.TryParse(textBoxTimeout.Text, out timeout) || timeout < 1)
            {
                return ModBusDriverForm.wrongValue(textBoxTimeout, Properties.Resources.TOOLS_WPF_WRONG_TIMEOUT);
            }
            // At least one retry is required, so zero cannot be entered.
            if (!int.TryParse(textBoxRetry.Text, out retry) || retry < 1)
            {
                return ModBusDriverForm.wrongValue(textBoxRetry, Properties.Resources.TOOLS_WPF_WRONG_RETRY_TIME);
            }
            if (!int.TryParse(textBoxAutodetectTimeout.Text, out autodetectTimeout) || autodetectTimeout < 1)
            {
                return ModBusDriverForm.wrongValue(textBoxAutodetectTimeout, Properties.Resources.TOOLS_WPF_WRONG_AUTODETECT_TIMEOUT);
            }
            // The combo boxes are read without checks because select leaves each with a selection;
            // the casts rely on the item types set in the constructor.
            parameter.protocol = (Protocol)comboBoxProtocol.SelectedItem;
            // The port name is not validated; an empty text is stored as an empty string.
            parameter.comPortName = comboBoxComPort.Text.Trim();
            parameter.baudRate = (BaudRate)Convert.ToInt32(comboBoxBaudRate.SelectedItem);
            parameter.dataBits = (int)comboBoxDataBits.SelectedItem;
            parameter.parity = (Parity)comboBoxParity.SelectedItem;
            parameter.stopBits = (StopBits)comboBoxStopBits.SelectedItem;
            parameter.ipAddress = ipAddress;
            parameter.ipPort = port;
            parameter.unitID = unitID;
            parameter.timeout = timeout;
            parameter.numberOfRetry = retry;
            parameter.autoDetectTimeOut = autodetectTimeout;
            return true;
        }

        /// <summary>
        /// Only the group of the chosen protocol can be edited.
        /// </summary>
        private void comboBoxProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The is test covers a list with no selection; then serial is false and the Ethernet
            // group is enabled.
            bool serial = comboBoxProtocol.SelectedItem is Protocol &&
                          ((Protocol)comboBoxProtocol.SelectedItem == Protocol.SerialRTU || (Protocol)comboBoxProtocol.SelectedItem == Protocol.SerialASCII);
            groupBoxSerial.IsEnabled = serial;
            groupBoxEthernet.IsEnabled = !serial;
        }

        /// <summary>
        /// Scans the chosen port; a device found fills protocol, serial settings and unit ID.
        /// </summary>
        private void buttonAutodetect_Click(object sender, RoutedEventArgs e)
        {
            // Autodetect works on the working copy, so the fields are checked and stored into it
            // first; a wrong field stops here with the window unchanged.
            if (!readParameters(_edited))
            {
                return;
            }
            Autodetect autodetect = new Autodetect(ref _edited, _edited.comPortName);
            autodetect.Owner = this;
            autodetect.ShowDialog();
            // Shows again whatever Autodetect wrote into the working copy.
            showParameters(_edited);
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // On a wrong field the window stays open with that field focused.
            if (readParameters(_edited))
            {
                copyParameters(_edited, _parameter);
                DialogResult = true;
            }
        }

        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            if (communicationSettingsHelp != null)
            {
                communicationSettingsHelp(this, EventArgs.Empty);
            }
        }
    }
}

/*
 * Tests a Modbus device from a window that owns one ModBus connection built from the given
 * parameters. Each read or write button first stores the range boxes and the type choice into the
 * shared ModbusDriverFormParameters through readRegisterTypes, so _mfp.typeOf decides each
 * register's type from what is on screen. Then it checks its own fields, opens the connection on
 * first use through connect, and reads through readValue or writes directly. A bad field ends in
 * wrongValue and a link failure in communicationError, and the frames and counters are refreshed
 * after each exchange. Closing keeps the parseable entries and closes the connection when it is
 * open.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ModBusDriver;

namespace Tools_WPF
{
    /// <summary>
    /// Modbus test tool: reads a single register or a range and writes a single value as a 16-bit
    /// or 32-bit integer or an IEEE float, over its own connection with the program's parameters.
    /// The entries are kept in the caller's ModbusDriverFormParameters when the window closes.
    /// </summary>
    public partial class ModBusDriverForm : Window
    {
        public delegate void ModBusDriverFormEvent(object sender, EventArgs e);

        /// <summary>
        /// Raised by the Help button; the program opens its help page.
        /// </summary>
        public event ModBusDriverFormEvent modBusDriverFormHelp;

        /// <summary>
        /// One read request holds at most 125 registers; a range holds at most that many values.
        /// </summary>
        private const int MAX_QUANTITY = 125;

        /// <summary>
        /// The object the connection was built from; showMessages reads its statistic counters and
        /// protocol, and registersOf reads its floatFourByteRegister.
        /// </summary>
        private ModBusParameter _parameter;
        /// <summary>
        /// Opened only by connect, on the first read or write, and closed in Window_Closing.
        /// </summary>
        private ModBus _modbus;
        /// <summary>
        /// The caller's object itself, so readRegisterTypes and Window_Closing change what the
        /// caller sees.
        /// </summary>
        private ModbusDriverFormParameters _mfp;

        public ModBusDriverForm(ModBusParameter parameter, ref ModbusDriverFormParameters mfp)
        {
            _parameter = parameter;
            _modbus = new ModBus(parameter);
            _mfp = mfp;
            InitializeComponent();
            textBoxSingleRegister.Text = mfp.singleRegister.ToString();
            textBoxSingleData.Text = mfp.singleData;
            textBoxStartRegister.Text = mfp.startRegister.ToString();
            textBoxQuantity.Text = mfp.quantity.ToString();
            textBoxFrom16.Text = mfp.from16.ToString();
            textBoxTo16.Text = mfp.to16.ToString();
            textBoxFrom32.Text = mfp.from32.ToString();
            textBoxTo32.Text = mfp.to32.ToString();
            textBoxFromFloat.Text = mfp.fromFloat.ToString();
            textBoxToFloat.Text = mfp.toFloat.ToString();
            // Each radio button is checked when the stored type equals its own; if none matches,
            // selectedType falls back to AUTO.
            radioButtonAuto.IsChecked = mfp.registerType == RegisterType.AUTO;
            radioButton16.IsChecked = mfp.registerType == RegisterType.INT16;
            radioButton32.IsChecked = mfp.registerType == RegisterType.INT32;
            radioButtonFloat.IsChecked = mfp.registerType == RegisterType.FLOAT;
            // frame turns a null message or a zero length into empty text, so this also runs
            // before any exchange.
            showMessages();
        }

        /// <summary>
        /// Stores the register type and the ranges into the parameters; a wrong range address is
        /// reported and focused.
        /// </summary>
        private bool readRegisterTypes()
        {
            ushort from16, to16, from32, to32, fromFloat, toFloat;
            // The || chain stops at the first box that fails, which readRegister has already
            // reported; no range is stored then. Ranges are not checked for order: a from above
            // its to simply matches no register.
            if (!readRegister(textBoxFrom16, out from16) || !readRegister(textBoxTo16, out to16) ||
                !readRegister(textBoxFrom32, out from32) || !readRegister(textBoxTo32, out to32) ||
                !readRegister(textBoxFromFloat, out fromFloat) || !readRegister(textBoxToFloat, out toFloat))
            {
                return false;
            }
            _mfp.from16 = from16;
            _mfp.to16 = to16;
            _mfp.from32 = from32;
            _mfp.to32 = to32;
            _mfp.fromFloat = fromFloat;
            _mfp.toFloat = toFloat;
            // Stored last with the ranges, so typeOf uses the choice now on screen.
            _mfp.registerType = selectedType();
            return true;
        }

        private RegisterType selectedType()
        {
            // IsChecked is a nullable bool, so == true treats null as unchecked.
            return radioButton16.IsChecked == true ? RegisterType.INT16 :
                   radioButton32.IsChecked == true ? RegisterType.INT32 :
                   radioButtonFloat.IsChecked == true ? RegisterType.FLOAT : RegisterType.AUTO;
        }

        private static bool readRegister(TextBox textBox, out ushort register)
        {
            // Any text that parses as a ushort, 0 to 65535, is accepted: "40001" passes, "-1" or
            // "70000" fail.
            if (ushort.TryParse(textBox.Text, out register))
            {
                return true;
            }
            return wrongValue(textBox, Properties.Resources.TOOLS_WPF_WRONG_REGISTER_ADDRESS);
        }

        /// <summary>
        /// Reports a wrong field and focuses it; CommunicationSettings reports its fields here too.
        /// </summary>
        internal static bool wrongValue(TextBox textBox, string message)
        {
            // Always returns false, so callers can return or chain its result directly.
            MessageBox.Show(message, Properties.Resources.TOOLS_WPF_ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
            textBox.Focus();
            textBox.SelectAll();
            return false;
        }

        /// <summary>
        /// The type of the register, or false with a message when AUTO finds no range for it.
        /// </summary>
        private bool typeOf(ushort register, TextBox textBox, out RegisterType type)
        {
            // Ranges are tried float, then 16-bit, then 32-bit: with float 100..199, 16-bit 0..99
            // and 32-bit 100..299, register 150 is FLOAT, 250 is INT32, and 400 is AUTO and
            // refused.
            type = _mfp.typeOf(register);
            return type != RegisterType.AUTO || wrongValue(textBox, Properties.Resources.TOOLS_WPF_WRONG_REGISTER_ADDRESS);
        }

        /// <summary>
        /// Opens the connection when it is not open yet.
        /// </summary>
        private bool connect()
        {
            // The || short-circuits, so an open connection is reused and openModBusCommunication
            // runs only when it is not online.
            if (_modbus.isOnline || _modbus.openModBusCommunication())
            {
                return true;
            }
            return communicationError();
        }

        private bool communicationError()
        {
            // Refreshed first, so the frames of the failed exchange are shown with the error.
            showMessages();
            MessageBox.Show(_modbus.errorMessage, Properties.Resources.TOOLS_WPF_COMMUNICATION_ERROR, MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
        }

        private bool readValue(ushort register, RegisterType type, out string value)
        {
            bool read;
            // INT32 and FLOAT use their own reads; INT16 and any other type use the 16-bit read.
            // On failure the text still holds the initial 0, but both callers ignore it then.
            switch (type)
            {
                case RegisterType.INT32:
                    int valueInt32 = 0;
                    read = _modbus.readRegInt32(register, ref valueInt32);
                    value = valueInt32.ToString();
                    break;
                case RegisterType.FLOAT:
                    float valueFloat = 0;
                    read = _modbus.readFloat(register, ref valueFloat);
                    value = valueFloat.ToString();
                    break;
                default:
                    short valueInt16 = 0;
                    read = _modbus.readRegInt16(register, ref valueInt16);
                    value = valueInt16.ToString();
                    break;
            }
            return read;
        }

        /// <summary>
        /// Registers a value of the type takes: two for 32-bit values, one for a float in a
        /// four-byte register.
        /// </summary>
        private int registersOf(RegisterType type)
        {
            // INT16 takes one register; INT32, and FLOAT unless floatFourByteRegister is set, take
            // two. AUTO would give two, but typeOf lets no AUTO through to callers.
            if (type == RegisterType.INT16 || (type == RegisterType.FLOAT && _parameter.floatFourByteRegister))
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// The last request and reply as sent (ASCII frames as text, the others in hex), and the
        /// request and reply counts of the connection.
        /// </summary>
        private void showMessages()
        {
            // The counts come from _parameter.statistic, not from the connection object.
            labelTransmittedCount.Content = _parameter.statistic.RequestSent.ToString();
            labelReceivedCount.Content = _parameter.statistic.ResponseRecived.ToString();
            textBoxTransmitted.Text = frame(_modbus.transmittedMessage, _modbus.transmittedMessageSize);
            textBoxReceived.Text = frame(_modbus.receivedMessage, _modbus.receivedMessageSize);
        }

        private string frame(byte[] message, int length)
        {
            // The length is clipped to the buffer: a size of 8 with a 6-byte array shows 6 bytes,
            // and a null array shows nothing.
            length = Math.Min(length, message == null ? 0 : message.Length);
            if (length <= 0)
            {
                return string.Empty;
            }
            if (_parameter.protocol == Protocol.SerialASCII)
            {
                // Whitespace around the characters, such as the closing CR LF of an ASCII frame,
                // is trimmed.
                return Encoding.ASCII.GetString(message, 0, length).Trim();
            }
            // BitConverter gives "01-03-00"; the dashes become spaces, "01 03 00".
            return BitConverter.ToString(message, 0, length).Replace('-', ' ');
        }

        private void buttonReadSingle_Click(object sender, RoutedEventArgs e)
        {
            ushort register;
            RegisterType type;
            string value;
            // readRegisterTypes runs first, so a changed range or type applies to this read;
            // connect comes last, so a bad address opens no connection.
            if (!readRegisterTypes() || !readRegister(textBoxSingleRegister, out register) ||
                !typeOf(register, textBoxSingleRegister, out type) || !connect())
            {
                return;
            }
            if (!readValue(register, type, out value))
            {
                communicationError();
                return;
            }
            // Only a successful read replaces the data box.
            textBoxSingleData.Text = value;
            showMessages();
        }

        private void buttonWriteSingle_Click(object sender, RoutedEventArgs e)
        {
            ushort register;
            RegisterType type;
            if (!readRegisterTypes() || !readRegister(textBoxSingleRegister, out register) ||
                !typeOf(register, textBoxSingleRegister, out type))
            {
                return;
            }
            short valueInt16 = 0;
            int valueInt32 = 0;
            float valueFloat = 0;
            string data = textBoxSingleData.Text.Trim();
            // The data is parsed as the register's type: 40000 fails for INT16, being above 32767,
            // but passes for INT32.
            bool valid = type == RegisterType.INT32 ? int.TryParse(data, out valueInt32) :
                         type == RegisterType.FLOAT ? float.TryParse(data, out valueFloat) :
                         short.TryParse(data, out valueInt16);
            if (!valid)
            {
                wrongValue(textBoxSingleData, Properties.Resources.TOOLS_WPF_WRONG_DATA);
                return;
            }
            // The connection is opened only after the data has parsed, so a bad value never opens
            // it.
            if (!connect())
            {
                return;
            }
            bool written = type == RegisterType.INT32 ? _modbus.writeRegInt32(register, valueInt32) :
                           type == RegisterType.FLOAT ? _modbus.writeFloat(register, valueFloat) :
                           _modbus.writeRegInt16(register, valueInt16);
            if (!written)
            {
                communicationError();
                return;
            }
            showMessages();
        }

        /// <summary>
        /// Reads quantity values from the start register on, each as the type of its own address;
        /// the list stops at the first failure.
        /// </summary>
        private void buttonReadRange_Click(object sender, RoutedEventArgs e)
        {
            ushort start, quantity;
            if (!readRegisterTypes() || !readRegister(textBoxStartRegister, out start))
            {
                return;
            }
            // Quantity 0 or non-numeric text fails here; 126 or more fails next with a message
            // naming 126.
            if (!ushort.TryParse(textBoxQuantity.Text, out quantity) || quantity < 1)
            {
                wrongValue(textBoxQuantity, Properties.Resources.TOOLS_WPF_PLEASE_ENTER_NUMBER);
                return;
            }
            if (quantity > MAX_QUANTITY)
            {
                wrongValue(textBoxQuantity, Properties.Resources.TOOLS_WPF_NUMBER_MUST_BE_LESS_THAN + " " + (MAX_QUANTITY + 1));
                return;
            }
            if (!connect())
            {
                return;
            }
            // Cleared only after the connection is open, so a failed connect keeps the previous
            // results.
            listBoxValues.Items.Clear();
            // An int, so the address can pass 65535 without wrapping and end the loop: starting at
            // 65534 with INT32 values reads 65534, then stops at 65536.
            int register = start;
            // quantity counts values, not registers: five INT32 values span ten registers.
            for (int i = 0; i < quantity && register <= ushort.MaxValue; i++)
            {
                RegisterType type;
                string value;
                // An address outside every range under AUTO is reported against the start box; the
                // values already listed stay.
                if (!typeOf((ushort)register, textBoxStartRegister, out type))
                {
                    break;
                }
                if (!readValue((ushort)register, type, out value))
                {
                    // The return skips the refresh below, but communicationError has already
                    // refreshed the frames; the values listed so far stay.
                    communicationError();
                    return;
                }
                listBoxValues.Items.Add(register + ": " + value);
                // The next address skips the registers this value took: start 10 with INT32 lists
                // 10, 12, 14, while four-byte floats list 10, 11, 12.
                register += registersOf(type);
            }
            showMessages();
        }

        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            if (modBusDriverFormHelp != null)
            {
                modBusDriverFormHelp(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps the valid entries for the next time and closes the window's own connection.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each box is kept only when it parses as a ushort, so an invalid entry leaves the
            // last good value; the data text is kept as typed.
            keepValue(textBoxSingleRegister, ref _mfp.singleRegister);
            keepValue(textBoxStartRegister, ref _mfp.startRegister);
            keepValue(textBoxQuantity, ref _mfp.quantity);
            _mfp.singleData = textBoxSingleData.Text;
            keepValue(textBoxFrom16, ref _mfp.from16);
            keepValue(textBoxTo16, ref _mfp.to16);
            keepValue(textBoxFrom32, ref _mfp.from32);
            keepValue(textBoxTo32, ref _mfp.to32);
            keepValue(textBoxFromFloat, ref _mfp.fromFloat);
            keepValue(textBoxToFloat, ref _mfp.toFloat);
            // The type choice is kept even when no button was pressed.
            _mfp.registerType = selectedType();
            if (_modbus.isOnline)
            {
                _modbus.closeModBusCommunication();
            }
        }

        private static void keepValue(TextBox textBox, ref ushort field)
        {
            ushort value;
            if (ushort.TryParse(textBox.Text, out value))
            {
                field = value;
            }
        }
    }
}

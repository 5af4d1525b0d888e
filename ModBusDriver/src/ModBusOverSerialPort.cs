/*
 * Frames Modbus PDUs for a serial line in RTU form (unit ID, PDU, CRC-16) or ASCII form (':' then
 * hex pairs, LRC, CR LF), writes them to a SerialPort and polls until the reply reaches a set byte
 * count or a timer runs out. openPort must be called first; it applies the ModBusParameter
 * settings, and setSerialParam may also write changes back into that shared object. Each send
 * keeps the outgoing frame, and the reply lands in shared buffers that callers read through
 * properties. ASCII replies are decoded and given a CRC, so receivedMessageBinary has RTU shape
 * for both protocols. Error text and the counters in the parameter's statistic record each
 * outcome.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace ModBusDriver
{
    /// <summary>
    /// Handles modbus communication over RTU and ASCII, supporting Unit ID as slave address
    /// </summary>
    class ModBusOverSerialPort
    {
        /// <summary>
        /// Replaced, not filled, by each send: it points at the last frame built, so
        /// transmittedMessageLength is that array's length. Its first byte is the unit ID used in
        /// the reply address check.
        /// </summary>
        private byte[] _transmittedMessage = new byte[maxBuffer];
        private int _transmittedMessageLength;
        
        /// <summary>
        /// Raw reply bytes, or ASCII characters for SerialASCII, read by receiveMessage;
        /// checkRTUMessage can make it point at a caller's array instead.
        /// </summary>
        private byte[] _receivedMessage = new byte[maxBuffer];
        private int _receivedMessageLength;

        /// <summary>
        /// Reply in binary RTU form: for RTU a copy of the raw bytes, for ASCII the decoded bytes
        /// with the LRC slot replaced by a CRC.
        /// </summary>
        private byte[] _receivedMessageBinary = new byte[maxBuffer];
        private int _receivedMessageBinaryLength;

        /// <summary>
        /// Exact count of bytes (ASCII characters for SerialASCII) that receiveMessage waits for;
        /// callers set it before each request.
        /// </summary>
        private int _expectedSize = 5;

        private System.Timers.Timer _timer;
        private SerialPort _serialPort;
        private ModBusParameter _modBusParameter;
        private string _modbusError;

        /// <summary>
        /// Milliseconds to sleep after discarding the port buffers and before writing;
        /// setSerialParam sets it from the baud rate.
        /// </summary>
        private ushort _delay = 10;
        /// <summary>
        /// Set from the timer's thread pool callback and polled by the receive loop on another
        /// thread, hence volatile.
        /// </summary>
        private volatile bool _timerElapsed;
        /// <summary>
        /// When set, a reply that arrived in time is left unread and the exchange fails.
        /// </summary>
        private bool _cancel;
        private bool _autodetect;
        const int maxBuffer = 512;

        /// <summary>
        /// Set to true on each send and on each successful reply; nothing in this class sets them
        /// back to false.
        /// </summary>
        public bool txSignal, rxSignal;

        public ModBusOverSerialPort(ModBusParameter modBusParameter)
        {
            _timer = new System.Timers.Timer();
            _serialPort = new SerialPort();
            _modBusParameter = modBusParameter;
            // The handler only raises the flag and sets the error text; receiveMessage starts and
            // stops the timer around each wait.
            _timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            DelayBeforeSend = 0;
            DelayBetweenSendAndReceive = 0;
            DelayAfterReceive = 0;
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _modbusError = "No response, timeout";
            _timerElapsed = true;
        }
      
        public string modBusError { get { return _modbusError; } }
        public bool isSerialPortOpen { get { return _serialPort.IsOpen; } }
        public byte[] transmittedMessage { get { return _transmittedMessage; } }
        public int transmittedMessageLength { get { return _transmittedMessageLength; } }

        public int expectedSize
        {
            get { return _expectedSize; }
            set { _expectedSize = value; }
        }
        public byte[] receivedMessage { get { return _receivedMessage; } }
        public int receivedMessageLength { get { return _receivedMessageLength; } }
    
        public ModBusParameter protocolParameter
        {
            get { return _modBusParameter; }
            set { _modBusParameter = value; }
        }

        public bool autodetect 
        {
            get { return _autodetect; }
            set { _autodetect = value; }
        }

        public byte[] receivedMessageBinary { get { return _receivedMessageBinary; } }
        public int receivedMessageBinaryLength { get { return _receivedMessageBinaryLength; } }
        public bool cancel { get { return _cancel; } set { _cancel = value; } }
        
        /// <summary>
        /// Sleeps in milliseconds used only around an RTU exchange in sendRTUMessage; zero skips
        /// the sleep.
        /// </summary>
        public int DelayBeforeSend { get; set; }
        public int DelayBetweenSendAndReceive { get; set; }
        public int DelayAfterReceive { get; set; }

        private void setSerialParam()
        {
            try
            {
                _serialPort.PortName = _modBusParameter.comPortName;
                // The integer form of the BaudRate value is passed directly as the rate.
                _serialPort.BaudRate = Convert.ToInt32(_modBusParameter.baudRate);
                _serialPort.DataBits = _modBusParameter.dataBits;
                _serialPort.Parity = _modBusParameter.parity;
                _serialPort.StopBits = _modBusParameter.stopBits;
                // Defaults that the branches below may overwrite; an exception from any setter is
                // swallowed, so openPort still tries to open with whatever was set.
                _serialPort.ReadTimeout = 1000;
                _serialPort.WriteTimeout = 1000;
                _serialPort.ReadBufferSize = maxBuffer;
                _serialPort.WriteBufferSize = maxBuffer;
                _serialPort.Handshake = Handshake.None;

                if (!_autodetect)
                {
                    //Do not change this values, they are specific for different devices
                    if(_modBusParameter.baudRate == BaudRate.BDR_1200 || 
                       _modBusParameter.baudRate == BaudRate.BDR_2400)
                    {
                        //Patch for old radio modems
                        if (_modBusParameter.timeout < 3000)
                            _modBusParameter.timeout = 3000;
                        // Raising the timeout above changes the shared ModBusParameter, so it
                        // stays at 3000 ms or more afterwards and also lengthens the reply wait in
                        // receiveMessage.
                        _serialPort.WriteTimeout = 3000;
                        _serialPort.ReadTimeout = 3000;
                        _delay = 0;
                    }
                    else if (_modBusParameter.baudRate == BaudRate.BDR_38400)
                    {
                        _serialPort.WriteTimeout = 1000;
                        _serialPort.ReadTimeout = 1000;
                        _delay = 0;
                    }
                    else
                    {
                        if (_modBusParameter.baudRate == BaudRate.BDR_19200)
                        {
                            _delay = 0;
                            // Written into the shared parameter object, so the caller sees two
                            // retries after opening at 19200.
                            _modBusParameter.numberOfRetry = 2;
                        }      
                        _serialPort.WriteTimeout = 1000;
                        _serialPort.ReadTimeout = 1000;
                        // Every baud rate in this branch, 19200 included, ends with a 10 ms write
                        // delay.
                        _delay = 10;
                    }
                }
                else
                {
                    // Auto-detect keeps fixed 1000 ms port timeouts and no write delay, whatever
                    // the baud rate.
                    _delay = 0;
                    _serialPort.WriteTimeout = 1000;
                    _serialPort.ReadTimeout = 1000;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// setSerialParam runs on every open, so parameter changes take effect at the next open; on
        /// failure the port name and exception text go into the error.
        /// </summary>
        public Boolean openPort()
        {
            try
            {
                setSerialParam();
                _serialPort.Open();
            }
            catch (Exception ex)
            {
                _modbusError = ("Error opening " + _serialPort.PortName + ": " + ex.Message);
                return false;
            }
            return true;
        }

        public Boolean closePort()
        {
            try
            {
                _serialPort.Close();
            }
            catch (Exception ex)
            {
                _modbusError = ("Error closing " + _serialPort.PortName + ": " + ex.Message);
                return false;
            }
            return true;
        }

        private Boolean writeToPort(byte[] message, int length)
        {
            try
            {
                // Any unsent bytes from an earlier exchange are dropped so they cannot go out in
                // front of this frame. Stale input is cleared before the request goes out.
                _serialPort.DiscardOutBuffer();
                _serialPort.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                _modbusError = (ex.Message);
                return false;
            }
            // Both buffers are discarded before this pause, so any bytes arriving during it stay
            // in the input buffer and count toward the reply.
            if (_delay > 0)
                Thread.Sleep(_delay);
            try
            {
                txSignal = true;
                _serialPort.Write(message, 0, length);
            }
            catch (Exception ex)
            {
                _modbusError = ("Problem with sending data to serial port!\n" + ex.Message);
                return false;
            }
            return true;
        }

        private bool receiveMessage()
        {
            // Replies of 256 bytes or more in RTU, or 512 characters or more in ASCII, are refused
            // below as an overload.
            int maxReceivedBufferSize = 256;
            if (_modBusParameter.protocol == Protocol.SerialASCII)
                maxReceivedBufferSize = maxBuffer;
            _timerElapsed = false;
            _timer.Interval = _modBusParameter.timeout;
            _timer.Start();
            // Counted only after a successful write, so a failed write adds no request.
            _modBusParameter.statistic.RequestSent++;
      
            try
            {
                // The wait ends only on an exact byte count or a timeout, also on a cancel, so that
                // the reply is on the line to be discarded, not taken by the next request. If more
                // bytes arrive than expected, it waits until the timeout.
                while (_serialPort.BytesToRead != _expectedSize && !_timerElapsed)
                    Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                _timerElapsed = true;
                _modbusError = (ex.Message);
                _modBusParameter.statistic.TimeOuts++;
                return false;
            }
            _timer.Stop();
 
            try
            {
                // After a timeout, an exception reply is still accepted: 5 bytes in RTU, 11
                // characters in ASCII.
                if (!_timerElapsed || _serialPort.BytesToRead == ((_modBusParameter.protocol == Protocol.SerialASCII) ? 11 : 5))
                {
                    // On cancel nothing is read and control drops to the counters below: a timeout
                    // counts as TimeOuts, otherwise as BadMessages.
                    if (!_cancel)
                    {
                        if (_serialPort.BytesToRead < maxReceivedBufferSize)
                        {
                            // Reads until the port reports no bytes left, so bytes arriving during
                            // the loop are taken too and the length can exceed expectedSize.
                            int i = 0;
                            while (_serialPort.BytesToRead > 0)
                            {
                                _receivedMessage[i] = (byte)_serialPort.ReadByte();
                                if (_modBusParameter.protocol == Protocol.SerialRTU)
                                    _receivedMessageBinary[i] = _receivedMessage[i];
                                i++;
                            }
                            _receivedMessageLength = i;

                            if (_modBusParameter.protocol == Protocol.SerialRTU)
                            {
                                // For RTU the binary copy is the frame itself; for ASCII the
                                // binary length is set in checkReceivedMessageASCII.
                                _receivedMessageBinaryLength = i;
                                if (checkReceivedMessageRTU() == false)
                                {
                                    _modBusParameter.statistic.BadMessages++;
                                    return false;
                                }
                            }
                            if (_modBusParameter.protocol == Protocol.SerialASCII)
                                if (checkReceivedMessageASCII() == false)
                                {
                                    _modBusParameter.statistic.BadMessages++;
                                    return false;
                                }
                        }
                        else
                        {
                            _modBusParameter.statistic.BadMessages++;
                            _modbusError = "Recived buffer is overloaded";
                            return false;
                        } 
                        _modBusParameter.statistic.ResponseRecived++;              
                        return true;
                    }
                }
                // Reached after a timeout without an exception-sized reply, or on cancel.
                if (_timerElapsed)
                    _modBusParameter.statistic.TimeOuts++;
                else
                    _modBusParameter.statistic.BadMessages++;
                return false;
            }
            catch (Exception ex)
            {
                _modBusParameter.statistic.BadMessages++;
                _modbusError = (ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Sends and receives modbus messages using ASCII modbus. PDU and not modbus message 
        /// must be sent to this function. ASCII modbus additionally chages rceived and 
        /// transmitted messages
        /// </summary>
        /// <param name="messagePDU">ASCII Modbus PDU message</param>
        /// <returns></returns>
        public bool sendASCIIMessage(byte[] messagePDU)
        {
            // Two hex characters per PDU byte, plus ':', two for the unit ID, two for the LRC and
            // CR LF: a 5-byte PDU gives a 17-byte frame.
            byte[] messageASCII = new byte[(messagePDU.Length * 2) + 7];
            createASCIIMessage(messagePDU, ref messageASCII);
            _transmittedMessage = messageASCII;
            _transmittedMessageLength = messageASCII.Length;
            // No DelayBeforeSend, DelayBetweenSendAndReceive or DelayAfterReceive sleeps apply on
            // this path.
            if (!writeToPort(messageASCII, messageASCII.Length))
                return false;
            if (!receiveMessage())
                return false;
            rxSignal = true;
            return true;
        }

        private bool createASCIIMessage(byte[] message, ref byte[] messageASCII)
        {
            byte[] b = new byte[2];
            // The LRC is the two's complement of the byte sum of unit ID and PDU, so all bytes
            // plus the LRC sum to zero mod 256. Example: unit ID 1 and PDU 03 00 00 00 0A sum to
            // 0x0E, giving LRC 0xF2.
            byte LRC = (byte)_modBusParameter.unitID;
            for (int i = 0; i < message.Length; i++)
                LRC = (byte)(LRC + message[i]);
            LRC = (byte)(-LRC);
            messageASCII[0] = (byte)':';
            b = binaryToASCII((byte)_modBusParameter.unitID);
            messageASCII[1] = b[0];
            messageASCII[2] = b[1];
            for (int j = 0; j < message.Length; j++)
            {
                b = binaryToASCII(message[j]);
                messageASCII[(j * 2) + 3] = b[0];
                messageASCII[(j * 2) + 4] = b[1];
            }
            b = binaryToASCII(LRC);
            // The LRC and CR LF fill the last four slots counted from the end, so the array must
            // be exactly PDU length * 2 + 7 long.
            messageASCII[messageASCII.Length - 4] = b[0];
            messageASCII[messageASCII.Length - 3] = b[1];
            messageASCII[messageASCII.Length - 2] = 0x0D;
            messageASCII[messageASCII.Length - 1] = 0x0A;
            return true;
        }

        /// <summary>
        /// Converts a byte to two uppercase hex characters, high nibble first: 0-9 map to
        /// 0x30-0x39, and adding 0x07 moves 10-15 to 'A'-'F'. Example: 0x3C gives '3' (0x33) and
        /// 'C' (0x0C + 0x30 + 0x07 = 0x43).
        /// </summary>
        private byte[] binaryToASCII(byte value)
        {
            byte[] ascii = new byte[2];
            
            byte hexDigit = (byte)((value >> 4) & 0x0F);
            hexDigit = (byte)(hexDigit + (byte)0x30);
            if (hexDigit > 0x39)
                hexDigit = (byte)(hexDigit + 0x07);
            ascii[0] = hexDigit;
            hexDigit = (byte)(value & 0x0F);
            hexDigit = (byte)(hexDigit + 0x30);
            if (hexDigit > 0x39)
                hexDigit = (byte)(hexDigit + 0x07);
            ascii[1] = hexDigit;
            return ascii;
        }

        /// <summary>
        /// Decodes a pair of hex characters, upper or lower case, into binChar: the first becomes
        /// the high nibble, the second is ORed in as the low nibble. Any other character returns
        /// false at once, leaving binChar partly set.
        /// </summary>
        private bool ASCIIToBinary(byte[] ASCII, ref byte binChar)
        {
            byte tmp = 0;
            for (int i = 0; i < ASCII.Length; i++)
            {
                tmp = ASCII[i];

                if((tmp >= 0x30) && (tmp <= 0x39))
                {
                    tmp -= 0x30;
                }
                else if((tmp >= 0x41) && (tmp <= 0x46))
                {
                    tmp -= (0x41 - 0x0a);
                }
                else if((tmp >= 0x61) && (tmp <= 0x66))
                {
                    tmp -= (0x61 - 0x0a);
                }
                else
                {
                    return false;
                }

                if (i == 0)
                    binChar = (byte)(tmp << 4);

                if (i == 1)
                    binChar = (byte)(binChar | tmp);
            }
            return true;
        }

        private bool checkReceivedMessageASCII()
        {
            byte[] CHAR = new byte[2];
            byte binaryByte = 0x00;
            int remainder;
            // Always zero here, so the hex pairs start right after ':'.
            int offset = 0;
            byte LRC = 0;

            //Check if the start of character is ":" (0x3A) 
            if (_receivedMessage[0] != 0x3A)
            {
                _modbusError = "Wrong slave address (Unit ID)";
                return false;
            }
            if ( (_receivedMessage[_receivedMessageLength - 2] != 0x0D) || 
                 (_receivedMessage[_receivedMessageLength - 1] != 0x0A) )
            {
                _modbusError = "Wrong modbus message";
                return false;
            }

            //Convert the pairs of characters following ":" into binary bytes.
            //The number of characters without ":" and "\r\n" must be divideable by 2
            System.Math.DivRem(_receivedMessageLength - 3 - offset, 2, out remainder);
            if (remainder == 0)
            {
                int i = 0;
                // Example: a 17-character reply leaves 14 hex characters, decoded into 7 bytes:
                // unit ID, PDU and LRC.
                for (; i < (_receivedMessageLength - 3 - offset)/2; i++)
                {
                    CHAR[0] = _receivedMessage[(i*2) + 1 + offset];
                    CHAR[1] = _receivedMessage[(i*2) + 2 + offset];
                    if (ASCIIToBinary(CHAR, ref binaryByte) == false)
                    {
                        _modbusError = "Wrong data received";
                        return false;
                    }
                    _receivedMessageBinary[i] = binaryByte;
                    // Byte addition wraps mod 256, which the zero-sum LRC check relies on.
                    LRC += binaryByte;
                }
                _receivedMessageBinaryLength = i;
                //The bytes and their LRC sum to zero
                if (LRC != 0)
                {
                    _modbusError = "LRC Error";
                    return false;
                }
            }
            else
            {
                _modbusError = "Wrong data received";
                return false;
            }

            //Append the CRC calculated from the binary data
            byte[] message = new byte[_receivedMessageBinaryLength + 1];
            int j;
            for (j = 0; j < receivedMessageBinaryLength - 1; j++)
                message[j] = _receivedMessageBinary[j];
            byte[] b = new byte[2];
            GetCRC(message, ref b);
            // The CRC overwrites the LRC slot. The final length counts both CRC bytes.
            _receivedMessageBinary[_receivedMessageBinaryLength - 1] = b[0];
            _receivedMessageBinary[_receivedMessageBinaryLength] = b[1];
            _receivedMessageBinaryLength = _receivedMessageBinaryLength + 1;

            return true;
        }

        public bool sendRTUMessage(byte[] messagePDU)
        {
            // Unit ID, PDU and two CRC bytes.
            byte[] messageRTU = new byte[messagePDU.Length + 3];
            createRTUMessage(messagePDU, ref messageRTU);
            _transmittedMessage = messageRTU;
            _transmittedMessageLength = messageRTU.Length;

            if(DelayBeforeSend > 0)
                Thread.Sleep(DelayBeforeSend);
            if (!writeToPort(messageRTU, messageRTU.Length))
                return false;

            if(DelayBetweenSendAndReceive > 0)
                Thread.Sleep(DelayBetweenSendAndReceive);
            if (!receiveMessage())
                return false;

            if(DelayAfterReceive > 0)
                Thread.Sleep(DelayAfterReceive);

            rxSignal = true;
            return true;
        }

        /// <summary>
        /// Builds a frame into a caller's array of PDU length + 3 without sending it or updating
        /// _transmittedMessage.
        /// </summary>
        public bool createRTU(byte[] PDUmessage, ref byte[] RTUmessage)
        {
            return createRTUMessage(PDUmessage, ref RTUmessage);
        }

        private bool createRTUMessage(byte[] message, ref byte[] messageRTU)
        {
            messageRTU[0] = (byte)(_modBusParameter.unitID);
            int i;
            for (i = 0; i < message.Length; i++)
                messageRTU[i + 1] = message[i];
            byte[] b = new byte[2];
            // GetCRC stops two bytes before the end, so the CRC covers the unit ID and PDU, not
            // the still-empty CRC slots.
            GetCRC(messageRTU, ref b);
            // Low byte first, the order Modbus RTU sends the CRC in.
            messageRTU[messageRTU.Length - 2] = b[0];
            messageRTU[messageRTU.Length - 1] = b[1];
            return true;
        }

        /// <summary>
        /// Returns the CRC of the first length - 2 bytes, since GetCRC skips the last two; callers
        /// pass the data length plus 2.
        /// </summary>
        public Byte[] getRTUCRC(Byte[] message, int length)
        {
            byte[] buffer = new byte[2];
            byte[] b = new byte[length];
            for (int i = 0; i < length; i++)
                b[i] = message[i];
            GetCRC(b, ref buffer);
            return buffer;
        }

        /// <summary>
        /// CRC-16 with start value 0xFFFF and reflected polynomial 0xA001 (the Modbus CRC), taken
        /// over all but the last two bytes of message. CRC[0] gets the low byte, CRC[1] the high
        /// byte. An array of two bytes or fewer gives 0xFFFF.
        /// </summary>
        private void GetCRC(byte[] message, ref byte[] CRC)
        {
            ushort CRCFull = 0xFFFF;
            char CRCLSB;
            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);
                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);
                    if (CRCLSB == 1)
                        CRCFull = (ushort)(CRCFull ^ 0xA001);
                }
            }
            CRC[1] = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = (byte)(CRCFull & 0xFF);
        }

        /// <summary>
        /// Points _receivedMessage at the caller's array, so receivedMessage returns that array
        /// afterwards, then checks it as an RTU reply.
        /// </summary>
        public bool checkRTUMessage(byte[] message, int length)
        {
            _receivedMessageLength = length;
            _receivedMessage = message;
            return checkReceivedMessageRTU();
        }

        private bool checkReceivedMessageRTU()
        {
            // Five bytes is the shortest reply that can pass: address, function code, exception
            // code and two CRC bytes.
            if (_receivedMessageLength > 4)
            {
                byte[] data = new byte[_receivedMessageLength];
                byte[] buf = new byte[2];
                byte[] CRC = new byte[2];
                CRC[1] = _receivedMessage[_receivedMessageLength - 1];
                CRC[0] = _receivedMessage[_receivedMessageLength - 2];
                //Copy only data without CRC bytes
                for (int i = 0; i < _receivedMessageLength - 2; i++)
                    data[i] = _receivedMessage[i];
                //Calculate CRC from the recevied data
                GetCRC(data, ref buf);
                //Compare received CRC with calculated CRC
                if ((buf[0] != CRC[0]) || (buf[1] != CRC[1]))
                {
                    _modbusError = ("CRC Error");
                    return false;
                }
                // A sent unit ID of 0 skips this match. createRTU does not update
                // _transmittedMessage, so on that path the match uses whichever frame was last
                // sent, or the zero-filled initial buffer, which skips it.
                if ((_receivedMessage[0] != _transmittedMessage[0]) && (_transmittedMessage[0] != 0))
                {
                    _modbusError = ("Wrong slave address");
                    return false;
                }
                return true;
            }
            else
            {
                _modbusError = ("Received modbus message is too short");
                return false;
            }
        }
    }
}

/*
 * Wraps one serial and one TCP ModBus transport behind a single client, choosing between them by
 * the protocol field of a parameter object they share. The typed read and write helpers set the
 * register width and call readHoldingRegisters (function 0x03) or writeMultipleRegisters (function
 * 0x10). Those two build the request body, predict the reply length with getExpectedSize, retry on
 * failure and check the reply for a ModBus exception. After each successful exchange the
 * transport's transmitted, received and binary buffers are copied into members, and the typed
 * helpers decode big-endian register data from _receivedMessageBinary at fixed offsets. The link
 * is opened and closed with openModBusCommunication and closeModBusCommunication, and failures
 * come back as false or 0 with the text in errorMessage.
 */
using System;
using System.Text;

namespace ModBusDriver
{
    public class ModBus{
        #region Members

        /// <summary>
        /// Shared with both transports. Its protocol field chooses the transport on every call, and
        /// the SerialRTU read path may raise its numberOfRetry to 1.
        /// </summary>
        private ModBusParameter _modBusParameter;
        private ModBusOverSerialPort _serialModBus;
        private ModBusOverTCP _TCPModbus;

        /// <summary>
        /// Holds the latest transport error, abort text or ModBus exception text. modBusExceptions
        /// resets it to its prefix on every reply it checks.
        /// </summary>
        private string _errorMessage     = "";
        /// <summary>
        /// Sets the size of the initial buffers only. Successful exchanges replace these arrays
        /// with the transport's own, so the valid length must be taken from the matching size
        /// fields.
        /// </summary>
        private const int MaxBuffer      = 512;
        /// <summary>
        /// Request flag that the exchange loops pass to the serial transport; it is cleared after
        /// an exchange is aborted.
        /// </summary>
        private bool _cancel             = false;
        private bool _canceled           = false;

        /// <summary>
        /// ModBus function codes: 0x03 reads holding registers, 0x10 writes multiple registers and
        /// 0x08 runs diagnostics.
        /// </summary>
        private const Byte READHOLDINGREGISTER    = 0x03;
        private const Byte PRESETMULTIPLEREGISTER = 0x10;
        private const Byte DIAGNOSTICSFUNCTION    = 0x08;

        /// <summary>
        /// Exception codes found in byte 2 of a reply whose function code has the 0x80 bit set;
        /// modBusExceptions maps them to text.
        /// </summary>
        private const Byte ILLEGALFUNCTION    = 0x01;
        private const Byte ILLEGALDATAADDRESS  = 0x02;
        private const Byte ILLEGALDATAVALUE   = 0x03;
        private const Byte SLAVEDEVICEFAILURE = 0x04;
        private const Byte ACKNOWLEDGE        = 0x05;

        
        /// <summary>
        /// Count of valid bytes in each matching buffer, copied from the transport after each
        /// successful exchange.
        /// </summary>
        private int _transmittedMessageLength = 0;
	    private int _receivedMessageLength    = 0;
	    private int _receivedMessageBinaryLength = 0;

        private byte[] _transmittedMessage      = new byte[MaxBuffer];
        private byte[] _receivedMessage         = new byte[MaxBuffer];
        private byte[] _receivedMessageBinary   = new byte[MaxBuffer];

        private bool _HILOOrder = true;
        /// <summary>
        /// Selects four bytes per register instead of two. It changes the request count in
        /// readHoldingRegisters, the byte count in writeMultipleRegisters and the expected reply
        /// size. The typed helpers set it on every call.
        /// </summary>
        private bool _4bytesRegister = true;
        #endregion

        #region Property's

        /// <summary>
        /// Both transports are built up front from the same parameter object, whatever its
        /// protocol, and each call picks one by the protocol value at that moment.
        /// </summary>
        public ModBus(ModBusParameter modBusParam)
        {
            _modBusParameter = modBusParam;
           _serialModBus = new ModBusOverSerialPort(_modBusParameter);
           _TCPModbus = new ModBusOverTCP(_modBusParameter);
        }

        public ModBusParameter modbusParameter
        {
            get { return _modBusParameter; }
            // The serial transport keeps its instance and takes the new parameter, while the TCP
            // transport is replaced by a new instance built from it.
            set { _modBusParameter = value;
                    _serialModBus.protocolParameter = value;
                    _TCPModbus = new ModBusOverTCP(value);
            }
        }

        public byte[] transmittedMessage
        {
            get { return _transmittedMessage; }
        }

        /// <summary>
        /// The serial protocols report whether the port is open; every other protocol value reports
        /// the TCP transport's state.
        /// </summary>
        public bool isOnline
        {
            get
            {
                if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
                {
                    return _serialModBus.isSerialPortOpen;
                }
                return _TCPModbus.isOnline;
            }
        }

        /// <summary>
        /// Returns the current array reference. Use receivedMessageSize to tell how many of its
        /// bytes belong to the last reply.
        /// </summary>
        public byte[] receivedMessage
        {
            get { return _receivedMessage; }
        }

        public int receivedMessageSize
        {
            get { return _receivedMessageLength; }
        }

        /// <summary>
        /// Decoded reply bytes that the typed helpers read by offset, with register data starting
        /// at offset 3 for every protocol.
        /// </summary>
        public byte[] receivedMessageBinary
        {
            get { return _receivedMessageBinary; }
        }

        public int receivedMessageBinarySize
        {
            get { return _receivedMessageBinaryLength; }
        }

        public int transmittedMessageSize
        {
            get { return _transmittedMessageLength; }
        }

        public string errorMessage
        {
            get { return _errorMessage; }
        }

        public bool cancel
        {
            get { return _cancel; }
            set { _cancel = value;
                  // The serial transport receives the assigned value here; the read and write
                  // loops also copy _cancel into it before each attempt.
                  _serialModBus.cancel = value;
            }
        }

        public bool canceled
        {
            get { return _canceled; }
           set { _canceled = false; }
        }

        /// <summary>
        /// Forwarded to the serial transport only.
        /// </summary>
        public bool autodetect
        {
            get { return _serialModBus.autodetect; }
            set { _serialModBus.autodetect = value; }
        }

        /// <summary>
        /// The three delay settings are forwarded to the serial transport only; the TCP paths in
        /// this class do not pass them on.
        /// </summary>
        public int DelayBeforeSend
        {
          get{return _serialModBus.DelayBeforeSend;}
          set {_serialModBus.DelayBeforeSend = value;}
        }

        public int DelayBetweenSendAndReceive
        {
            get { return _serialModBus.DelayBetweenSendAndReceive; }
            set { _serialModBus.DelayBetweenSendAndReceive = value; }
        }

        public int DelayAfterReceive
        {
            get { return _serialModBus.DelayAfterReceive; }
            set { _serialModBus.DelayAfterReceive = value; }
        }

        /// <summary>
        /// Write-only. The typed read and write helpers overwrite this flag, so a value set here
        /// lasts only until the next of them runs. It mainly affects direct calls to
        /// readHoldingRegisters, writeMultipleRegisters and readForGroup.
        /// </summary>
        public bool fourBytesRegister
        {
            set { _4bytesRegister = value; }
        }
        #endregion

        #region Methods

        #region Communication

        /// <summary>
        /// Opens the serial port for SerialRTU or SerialASCII, or connects to ipAddress and ipPort
        /// for TCP or TCP_RTU, copying the transport's error text on failure. Any other protocol
        /// value returns false and leaves errorMessage unchanged.
        /// </summary>
        public bool openModBusCommunication()
        {

            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                if (!_serialModBus.openPort())
                {
                    _errorMessage = _serialModBus.modBusError;
                    return false;
                }
                return true;
            }
           else  if ((_modBusParameter.protocol == Protocol.TCP) || (_modBusParameter.protocol == Protocol.TCP_RTU)) {

                if (!_TCPModbus.connect(_modBusParameter.ipAddress, _modBusParameter.ipPort))
                {
                    _errorMessage = _TCPModbus.errorMessage;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors openModBusCommunication: it closes the port or disconnects the socket according
        /// to the protocol, copying the transport error on failure.
        /// </summary>
        public bool closeModBusCommunication()
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                if (!_serialModBus.closePort())
                {
                    _errorMessage = _serialModBus.modBusError;
                    return false;
                }
                return true;
            }
            else if ((_modBusParameter.protocol == Protocol.TCP) || (_modBusParameter.protocol == Protocol.TCP_RTU))
            {

                if (!_TCPModbus.disconnect())
                {
                    _errorMessage = _TCPModbus.errorMessage;
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region HoldingRegister

        /// <summary>
        /// Reads one two-byte register. The big-endian data bytes at offsets 3 and 4 are swapped
        /// into the order BitConverter uses on a little-endian host, so 0xFF 0xFE gives 0xFFFE,
        /// which is -2. On failure value is set to 0 and the text is left in errorMessage.
        /// </summary>
        public bool readRegInt16(UInt16 register, ref Int16 value)
        {
            // Forced off so that readHoldingRegisters does not halve the count of 1 to 0.
            _4bytesRegister = false;
            if (readHoldingRegisters(register, 1))
            {
                Byte[] bValue = new Byte[2];
                bValue[1] = _receivedMessageBinary[3];
                bValue[0] = _receivedMessageBinary[4];     
                value =  BitConverter.ToInt16(bValue,0);             
            }
            else
            {
                value = 0;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Decodes the same way as readRegInt16 but unsigned, so 0xFF 0xFE gives 65534.
        /// </summary>
        public bool readRegUInt16(UInt16 register, ref UInt16 value)
        {
            _4bytesRegister = false;
            if (readHoldingRegisters(register, 1))
            {
                Byte[] bValue = new Byte[2];
                bValue[1] = _receivedMessageBinary[3];
                bValue[0] = _receivedMessageBinary[4];
                value = BitConverter.ToUInt16(bValue, 0);
            }
            else
            {
                value = 0;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Reads two registers as one 32-bit value, high word first: the data bytes 0x00 0x01 0x00
        /// 0x02 at offsets 3 to 6 become 0x00010002, which is 65538.
        /// </summary>
        public bool readRegInt32(UInt16 register, ref Int32 value)
        {
            _4bytesRegister = false;
            if (readHoldingRegisters(register, 2))
            {
                Byte[] bValue = new Byte[4];
                bValue[3] = _receivedMessageBinary[3];
                bValue[2] = _receivedMessageBinary[4];
                bValue[1] = _receivedMessageBinary[5];
                bValue[0] = _receivedMessageBinary[6];
                value = BitConverter.ToInt32(bValue, 0);
            }
            else
            {
                value = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the value as one big-endian register, so 300 (0x012C) goes out as 0x01 then 0x2C.
        /// </summary>
        public bool writeRegInt16(UInt16 register, Int16 value)
        {
            Byte[] bytes = new Byte[2];
            Byte[] bValue = BitConverter.GetBytes(value);
            bytes[1] = bValue[0];
            bytes[0] = bValue[1];
            _4bytesRegister = false;
            if (!writeMultipleRegisters(register, 1, bytes))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the value as two registers, high word first and each big-endian, so 65538 goes out
        /// as 0x00 0x01 0x00 0x02.
        /// </summary>
        public bool writeRegInt32(UInt16 register, Int32 value)
        {
            Byte[] bytes = new Byte[4];
            Byte[] bValue = new Byte[0];
            try
            {
                bValue = BitConverter.GetBytes(value);
                
            }
            catch(Exception)
            {                
            }
            bytes[0] = bValue[3];
            bytes[1] = bValue[2];
            bytes[2] = bValue[1];
            bytes[3] = bValue[0];
            _4bytesRegister = false;
            if (!writeMultipleRegisters(register, 2, bytes))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a float from two registers, or from one four-byte register when
        /// floatFourByteRegister is set, in which case readHoldingRegisters halves the count of 2
        /// to 1. When floatHiLoOrder is set the four data bytes are fully big-endian. When it is
        /// clear the first register holds the low word, so wire bytes A B C D are read as the
        /// big-endian value C D A B.
        /// </summary>
        public bool readFloat(UInt16 register, ref float value)
        {
            _4bytesRegister = _modBusParameter.floatFourByteRegister;
            if (readHoldingRegisters(register, 2))
            {
                Byte[] bValue = new Byte[4];
                if(_modBusParameter.floatHiLoOrder)
                {
                    bValue[3] = _receivedMessageBinary[3];
                    bValue[2] = _receivedMessageBinary[4];
                    bValue[1] = _receivedMessageBinary[5];
                    bValue[0] = _receivedMessageBinary[6];
                }
                else
                {
                    bValue[1] = _receivedMessageBinary[3];
                    bValue[0] = _receivedMessageBinary[4];
                    bValue[3] = _receivedMessageBinary[5];
                    bValue[2] = _receivedMessageBinary[6];
                }
                value = BitConverter.ToSingle(bValue, 0);
            }
            else
            {
                value = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors readFloat's byte order. For example, 1.0f is 0x3F800000 and is sent as 3F 80 00
        /// 00 when floatHiLoOrder is set, or as 00 00 3F 80 when it is clear.
        /// </summary>
        public bool writeFloat(UInt16 register, float value)
        {
            Byte[] bytes = new Byte[4];
            Byte[] bValue = BitConverter.GetBytes(value);
            if (_modBusParameter.floatHiLoOrder)
            {
                bytes[0] = bValue[3];
                bytes[1] = bValue[2];
                bytes[2] = bValue[1];
                bytes[3] = bValue[0];
            }
            else
            {
                bytes[0] = bValue[1];
                bytes[1] = bValue[0];
                bytes[2] = bValue[3];
                bytes[3] = bValue[2];
            }
            UInt16 NumberOfRegister;
            // The assignment stores floatFourByteRegister in _4bytesRegister and then tests it, so
            // the same four bytes travel as one four-byte register or as two two-byte registers.
            if (_4bytesRegister = _modBusParameter.floatFourByteRegister)
            {
                NumberOfRegister = 1;
            }
            else
            {
                NumberOfRegister = 2;
            }
            if (!writeMultipleRegisters(register, NumberOfRegister, bytes))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a block of registers and returns only the data bytes, dropping the first three and
        /// the last two bytes of the binary reply; a 9-byte reply gives 4 bytes. Returns null when
        /// the read fails. This method does not set _4bytesRegister, so the width left by the
        /// previous call applies.
        /// </summary>
        public byte[] readForGroup(UInt16 startRegister, UInt16 numberOfRegisters)
        {
            if (!readHoldingRegisters(startRegister, numberOfRegisters))
            {
                return null;
            }
            Byte[] data = new Byte[_receivedMessageBinaryLength - 5];
            int j = 0;
            for (int i = 3; i < _receivedMessageBinaryLength - 2; i++)
            {
                data[j] = _receivedMessageBinary[i];
                j++;
            }
            return data;
        }

        /// <summary>
        /// Predicts the reply length the transport should wait for. SerialRTU, TCP and TCP_RTU
        /// share one table of binary sizes. SerialASCII sizes equal twice the RTU size without its
        /// two trailing CRC bytes, plus 5; for example, 245 becomes 2 × 243 + 5 = 491. Listed
        /// register numbers get fixed sizes whatever the count, other registers get 3 header bytes,
        /// 2 or 4 bytes per register and 2 CRC bytes, and unknown protocols get 5.
        /// </summary>
        private UInt16 getExpectedSize(UInt16 startRegister, UInt16 numberOfRegisters)
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.TCP_RTU) || (_modBusParameter.protocol == Protocol.TCP))
            {
                if ((startRegister > 100) && (startRegister <= 407))//params
                {
                    return 245;
                }
                else if ((startRegister >= 426) && (startRegister <= 495))
                {
                    // A count of 0 in this range is treated as 250 data bytes; otherwise each
                    // register takes 2 bytes, so 10 registers give 3 + 20 + 2 = 25.
                    int numberOfBytes = (numberOfRegisters == 0) ? 250 : numberOfRegisters * 2;
                    return (UInt16)(3 + numberOfBytes + 2);
                }
                else if (startRegister == 601)//3 Times
                {
                    return 249;
                }
                else if (startRegister == 602)//Calibration Data
                {
                    // For example, 3 records give 101 + 42 + 2 = 145.
                    return (UInt16)(101 + (numberOfRegisters * 14) + 2); //101 - Bytes + 14 (Size of each record) * rec + 2 (CRC)
                }
                else if (startRegister == 611)//Events
                {
                    return 249;
                }
                else if ((startRegister >= 801) && (startRegister <= 921) )
                {
                    return 245;
                }
                else if (startRegister == 703)//Formulas
                {
                    return  49;
                }
                else if ((startRegister == 411) || (startRegister == 421))//Kz gain
                {
                    return 93;
                }
                else if ((startRegister >= 412 && startRegister <= 414) || (startRegister >= 422 && startRegister <= 424))//Kt Matrix
                {
                    return 233;
                }
                else if ((startRegister == 415) || (startRegister == 425))//Kt gain
                {
                    return 205; //100 half-floats per block + 3 + 2 (CRC) Bytes
                }
                else
                {
                    // The count arrives already halved in four-byte mode. A readFloat of 2
                    // registers arrives as 1 and gives 3 + 4 + 2 = 9, the same size as two
                    // two-byte registers.
                    if (_4bytesRegister)
                    {
                        return (UInt16)(3 + (numberOfRegisters * 4) + 2); //4 bytes for register 
                    }
                    else
                    {
                        return (UInt16)(3 + (numberOfRegisters * 2) + 2); //2 bytes for register
                    }
                }
            }
            else if (_modBusParameter.protocol == Protocol.SerialASCII)
            {
                if ((startRegister > 100) && (startRegister <= 407))//params
                {
                    return 491;
                }
                else if ((startRegister >= 426) && (startRegister <= 495))
                {
                    // Counts four characters per register, twice the RTU byte count, so 10
                    // registers give 11 + 40 = 51, which matches 2 × 23 + 5.
                    int numberOfBytes = (numberOfRegisters == 0) ? 500 : numberOfRegisters * 4;
                    return (UInt16)(11 + numberOfBytes);
                }
                else if (startRegister == 601)//3 Times
                {
                    return 499;
                }
                else if (startRegister == 602)//Calibration Data
                {
                    // Equals twice 101 + 14 × n, plus 5, so 3 records give 207 + 84 = 291.
                    return (UInt16)(207 + (numberOfRegisters * 28));
                }
                else if (startRegister == 611)//Events
                {
                    return 499;
                }
                else if ((startRegister >= 801) && (startRegister <= 921))
                {
                    return 491;
                }
                else if (startRegister == 703)//Formulas
                {
                    return 99;
                }
                else if ((startRegister == 411) || (startRegister == 421))//Kz gain
                {
                    return 187;
                }
                else if ((startRegister >= 412 && startRegister <= 414) || (startRegister >= 422 && startRegister <= 424))//Kt Matrix
                {
                    return 467;
                }
                else if ((startRegister == 415) || (startRegister == 425))//Kt gain
                {
                    return 411;
                }
                else
                {
                    if (_4bytesRegister)
                    {
                        // One four-byte register gives 11 + 8 = 19, which is twice the RTU size of
                        // 7 without CRC, plus 5.
                        return (UInt16)(11 + (numberOfRegisters * 8)); //4 bytes for register
                    }
                    else
                    {
                        return (UInt16)(11 + (numberOfRegisters * 4)); //2 bytes for register
                    }
                }
            }
            return 5;
        }

        /// <summary>
        /// Sends function 0x03 with a big-endian start address and register count, then retries
        /// until a send succeeds. The serial and TCP loops make numberOfRetry + 1 attempts, and
        /// SerialRTU first raises numberOfRetry to at least 1. The first successful send ends the
        /// loop, its buffers are copied into members, and the result is then false only if the
        /// reply carries a ModBus exception, with no further attempt. Unknown protocols return true
        /// without sending.
        /// </summary>
        public bool readHoldingRegisters(UInt16 StartRegister, UInt16 numberOfRegisters)
        {
            bool retValue = false;
            // Builds the request body without slave address or checksum: function code, start high
            // and low byte, count high and low byte. Start register 0x0191 with two registers
            // becomes 0x03 0x01 0x91 0x00 0x02.
            Byte[] data = new Byte[5];
            if (_4bytesRegister)
            {
                // With four-byte registers the caller's count is halved before it goes on the
                // wire, so a request for 2 sends a count of 1 and a request for 1 sends 0.
                // getExpectedSize below receives the halved count.
                numberOfRegisters = (UInt16)(numberOfRegisters / 2);
            }
            data[0] = READHOLDINGREGISTER;
            data[1] = (Byte)(StartRegister >> 8);
            data[2] = (Byte)StartRegister;
            data[3] = (Byte)(numberOfRegisters >> 8);
            data[4] = (Byte)numberOfRegisters;
            switch (_modBusParameter.protocol)
            {
                case Protocol.SerialRTU:
                    // The expected size is computed from the count after halving.
                    _serialModBus.expectedSize = getExpectedSize(StartRegister, numberOfRegisters);
                    if (_modBusParameter.numberOfRetry < 1)
                    {
                        // Writes into the shared parameter object, so the raised value stays in
                        // place for later calls and for other methods.
                        _modBusParameter.numberOfRetry = 1;
                    }
                    for (int intent = 0; intent <= _modBusParameter.numberOfRetry; intent++) //+ 1 para qque el reintento sea otro mensaje
                    {
                        _canceled = false;
                        _serialModBus.cancel = _cancel;
                        // On cancel the method returns without a retry and clears _cancel, so the
                        // next call starts uncancelled.
                        if (!(retValue = _serialModBus.sendRTUMessage(data)))
                        {
                            _errorMessage = _serialModBus.modBusError;
                            if (_cancel)
                             {
                                _errorMessage = "Aborted by user!";
                                _cancel = false;
                                return false;
                            }
                            retValue = false;
                        }
                        else
                        {
                            retValue = true;
                            _receivedMessage = _serialModBus.receivedMessage;
                            _receivedMessageLength = _serialModBus.receivedMessageLength;
                            _transmittedMessage = _serialModBus.transmittedMessage;
                            _transmittedMessageLength = _serialModBus.transmittedMessageLength;
                            _receivedMessageBinary = _serialModBus.receivedMessageBinary;
                            _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
                            // The buffers are copied before the exception check, so callers can
                            // still see an exception reply through the message properties.
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                retValue = false;
                            }
                            break;
                        }
                    }
                    return retValue;
                case Protocol.SerialASCII:
                    _serialModBus.expectedSize = getExpectedSize(StartRegister, numberOfRegisters);
                    // Unlike SerialRTU, a numberOfRetry of 0 is kept here and gives a single
                    // attempt.
                    for (int intent = 0; intent <= _modBusParameter.numberOfRetry; intent++) //+ 1 para qque el reintento sea otro mensaje
                    {
                        _canceled = false;
                        _serialModBus.cancel = _cancel;
                        if (!_serialModBus.sendASCIIMessage(data))
                        {
                            _errorMessage = _serialModBus.modBusError;
                            if (_cancel)
                            {
                                _errorMessage = "Aborted by user!";
                                _cancel = false;
                                return false;
                            }
                            retValue = false;
                        }
                        else
                        {
                            retValue = true;
                            _receivedMessage = _serialModBus.receivedMessage;
                            _receivedMessageLength = _serialModBus.receivedMessageLength;
                            _transmittedMessage = _serialModBus.transmittedMessage;
                            _transmittedMessageLength = _serialModBus.transmittedMessageLength;
                            _receivedMessageBinary = _serialModBus.receivedMessageBinary;
                            _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                retValue = false;
                            }
                            break;
                        }
                    }
                    return retValue;
                case Protocol.TCP:
                case Protocol.TCP_RTU:
                    // The TCP loop has no cancel handling, and it sets expectedSize again before
                    // each attempt.
                    for (int intent = 0; intent <= _modBusParameter.numberOfRetry; intent++) //+ 1 para qque el reintento sea otro mensaje
                    {
                        _TCPModbus.expectedSize = getExpectedSize(StartRegister, numberOfRegisters);
                        if (!_TCPModbus.sendMessage(data))
                        {
                            _errorMessage = _TCPModbus.errorMessage;
                            retValue = false;
                        }
                        else
                        {
                            retValue = true;
                            // The TCP transport keeps separate buffers for decoding and for
                            // display; the binary one feeds the typed helpers.
                            _receivedMessageBinary = _TCPModbus.receivedBuffer;
                            _receivedMessageBinaryLength = _TCPModbus.receivedBufferLength;
                            _transmittedMessage = _TCPModbus.transmittedBufferToShow ;
                            _transmittedMessageLength = _TCPModbus.transmittedBufferLengthToShow ;
                            _receivedMessage = _TCPModbus.receivedBufferToShow ;
                            _receivedMessageLength = _TCPModbus.receivedBufferLengthToShow ;                          
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                retValue = false;
                            }
                            break;
                        }
                    }
                    return retValue;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Sends function 0x10: function code, start address and register count as big-endian
        /// pairs, a byte count, then the first byte-count bytes of data, which must hold at least
        /// that many. The byte count is 4 per register in four-byte mode and 2 otherwise, and the
        /// byte cast keeps only its low 8 bits, so 200 two-byte registers give 144. The serial
        /// loops make numberOfRetry attempts, so 0 sends nothing and returns false. TCP makes a
        /// single attempt, and unknown protocols return true without sending.
        /// </summary>
        public bool writeMultipleRegisters(UInt16 StartRegister, UInt16 numberOfRegisters, Byte[] data)
        {
            byte nBytesPrepared = 0;

           bool retValue = false;
            if (_4bytesRegister)
            {
                nBytesPrepared = (byte)(numberOfRegisters * 4);
            }
            else
            {
                nBytesPrepared = (byte)(numberOfRegisters * 2);
            }

            Byte[] buffer = new Byte[6 + nBytesPrepared];
            buffer[0] = PRESETMULTIPLEREGISTER;
            buffer[1] = (Byte)(StartRegister >> 8);
            buffer[2] = (Byte)StartRegister;
            buffer[3] = (Byte)(numberOfRegisters >> 8);
            buffer[4] = (Byte)numberOfRegisters;
            buffer[5] = nBytesPrepared;
            for (int i = 0; i < nBytesPrepared; i++)
            {
                buffer[6 + i] = data[i];
            }
            switch (_modBusParameter.protocol)
            {
                case Protocol.SerialRTU:
                    // The reply echoes address, function, start and count, which is 6 bytes,
                    // followed by 2 CRC bytes.
                    _serialModBus.expectedSize = 8;
                    for (int intent = 0; intent < _modBusParameter.numberOfRetry; intent++)
                    {
                         _serialModBus.cancel = _cancel;
                         if (!_serialModBus.sendRTUMessage(buffer))
                         {
                             _canceled = false;
                             _errorMessage = _serialModBus.modBusError;
                             if (_cancel)
                             {
                                 _errorMessage = "Aborted by user!";
                                 _cancel = false;
                                 return false;
                             }
                             retValue = false;
                        }
                        else
                        {
                            retValue = true;
                            _receivedMessage = _serialModBus.receivedMessage;
                            _receivedMessageLength = _serialModBus.receivedMessageLength;
                            _transmittedMessage = _serialModBus.transmittedMessage;
                            _transmittedMessageLength = _serialModBus.transmittedMessageLength;
                            _receivedMessageBinary = _serialModBus.receivedMessageBinary;
                            _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                retValue = false;
                            }
                            break;
                        }
                    }
                    return retValue;
                case Protocol.SerialASCII:
                    // 17 is twice the 6-byte echo plus 5, matching the ASCII sizes in
                    // getExpectedSize.
                    _serialModBus.expectedSize = 17;
                    for (int intent = 0; intent < _modBusParameter.numberOfRetry; intent++)
                    {                   
                        _serialModBus.cancel = _cancel;
                        if (!_serialModBus.sendASCIIMessage(buffer))
                        {
                            _canceled = false;
                            _errorMessage = _serialModBus.modBusError;
                            if (_cancel)
                            {
                                _errorMessage = "Aborted by user!";
                                _cancel = false;
                                return false;
                            }
                            retValue = false;
                        }
                        else
                        {
                            retValue = true;
                            _receivedMessage = _serialModBus.receivedMessage;
                            _receivedMessageLength = _serialModBus.receivedMessageLength;
                            _transmittedMessage = _serialModBus.transmittedMessage;
                            _transmittedMessageLength = _serialModBus.transmittedMessageLength;
                            _receivedMessageBinary = _serialModBus.receivedMessageBinary;
                            _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                retValue = false;
                            }
                            break;
                        }
                    }
                    return retValue;
                           
                    case Protocol.TCP:
                case Protocol.TCP_RTU:
		                // Uses the RTU-sized expected reply, with no retry loop and no cancel
		                // handling.
		                _TCPModbus.expectedSize = 8;
                        if (!_TCPModbus.sendMessage(buffer))
                        {
                            _errorMessage = _TCPModbus.errorMessage;
                            return false;
                        }
                        else
                        {
                            _receivedMessageBinary = _TCPModbus.receivedBuffer;
                            _receivedMessageBinaryLength = _TCPModbus.receivedBufferLength;
                            _transmittedMessage = _TCPModbus.transmittedBufferToShow;
                            _transmittedMessageLength = _TCPModbus.transmittedBufferLengthToShow;
                            _receivedMessage = _TCPModbus.receivedBufferToShow;
                            _receivedMessageLength = _TCPModbus.receivedBufferLengthToShow;
                            // An exception reply returns false; a normal reply leaves the switch
                            // and reaches the final true.
                            if (!modBusExceptions(_receivedMessageBinary))
                            {
                                return false;
                            }
                        }
                    break;
            }
            return true;
        }
        #endregion

        #region Diagnostics

		//read serial line diagnostics 
		public int diagnosticsSerialLine()
		{
			// Sends diagnostics function 0x08 with sub-function 0 and data 0, which asks the
			// device to echo the request. Returns the first byte of the binary reply, or 0 if the
			// send fails or the reply is a ModBus exception. For protocols other than the two
			// serial ones nothing is sent, and byte 0 of the buffer from the last exchange is
			// returned.
			if(_modBusParameter.protocol == Protocol.SerialRTU)
            {
			    Byte[] data = new Byte[5];
			    data[0] = DIAGNOSTICSFUNCTION;
			    data[1] = 0x00;
			    data[2] = 0x00;
			    data[3] = 0x00;
			    data[4] = 0x00;
                _serialModBus.expectedSize = 5;
			    if(!_serialModBus.sendRTUMessage(data))
			    {
				    _errorMessage = _serialModBus.modBusError;
				    return 0;
			    }
			    _receivedMessage = _serialModBus.receivedMessage;
			    _receivedMessageLength = _serialModBus.receivedMessageLength;
			    _transmittedMessage = _serialModBus.transmittedMessage;
			    _transmittedMessageLength = _serialModBus.transmittedMessageLength;
			    _receivedMessageBinary = _serialModBus.receivedMessageBinary;
			    _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
			    if(!modBusExceptions(_receivedMessageBinary))
				    return 0;
            }
            else if (_modBusParameter.protocol == Protocol.SerialASCII)
            {
                Byte[] data = new Byte[5];
                data[0] = DIAGNOSTICSFUNCTION;
                data[1] = 0x00;
                data[2] = 0x00;
                data[3] = 0x00;
                data[4] = 0x00;
                _serialModBus.expectedSize = 11;
                if (!_serialModBus.sendASCIIMessage(data))
                {
                    _errorMessage = _serialModBus.modBusError;
                    return 0;
                }
                _receivedMessage = _serialModBus.receivedMessage;
                _receivedMessageLength = _serialModBus.receivedMessageLength;
                _transmittedMessage = _serialModBus.transmittedMessage;
                _transmittedMessageLength = _serialModBus.transmittedMessageLength;
                _receivedMessageBinary = _serialModBus.receivedMessageBinary;
                _receivedMessageBinaryLength = _serialModBus.receivedMessageBinaryLength;
                if (!modBusExceptions(_receivedMessageBinary))
                    return 0;
            }
            return _receivedMessageBinary[0];
		}
		#endregion

        #region modBusExceptions
        //Search modbus protocol exceptions
        private bool modBusExceptions(Byte[] message)
	    {
		    // Reads byte 1 of a binary reply as the function code and byte 2 as the exception
		    // code. Returns true when the 0x80 bit is clear; otherwise it appends the exception
		    // name and returns false, using "Unknown error" for codes outside 1 to 5. A reply 0x01
		    // 0x83 0x02 gives "Illegal data address".
		    const Byte exceptionFlag = 0x80;	//0x80 indicate a error function code 
		    Byte functionCode;
		    functionCode =message[1];
		    // The prefix is written even when no exception is found, replacing any earlier
		    // errorMessage text.
		    _errorMessage = "ModBus exception:  ";
		    if((functionCode & exceptionFlag) == exceptionFlag){

			    switch(message[2])
			    {
				    case ILLEGALFUNCTION:
					    _errorMessage += "Illegal function";
					    return false;
				    case ILLEGALDATAADDRESS:
					    _errorMessage += "Illegal data address";
					    return false;
				    case ILLEGALDATAVALUE:
					    _errorMessage += "Illegal data value";
					    return false;
				    case SLAVEDEVICEFAILURE:
					    _errorMessage += "Slave device failure";
					    return false;
				    case ACKNOWLEDGE:
					    _errorMessage += "Acknowledge";
					    return false;
				    default:
					    _errorMessage += "Unknown error";
					    return false;
			    }
		    }
		    return true;
	    }

        #endregion

        #region Signals
        /// <summary>
        /// Activity flags are read from the transport that matches the protocol; any protocol other
        /// than the two serial ones uses the TCP transport.
        /// </summary>
        public bool getTxSignal()
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                return _serialModBus.txSignal;
            }
            else
            {
                return _TCPModbus.txSignal;
            }
        }

        public bool getRxSignal()
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                return _serialModBus.rxSignal;
            }
            else
            {
                return _TCPModbus.rxSignal;
            }
        }

        /// <summary>
        /// Clears the flag on the current transport only; the other transport's flag is left as it
        /// is.
        /// </summary>
        public void resetTxSignal()
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                _serialModBus.txSignal = false;
            }
            else
            {
                _TCPModbus.txSignal = false;
            }
        }

        public void resetRxSignal()
        {
            if ((_modBusParameter.protocol == Protocol.SerialRTU) || (_modBusParameter.protocol == Protocol.SerialASCII))
            {
                _serialModBus.rxSignal = false;
            }
            else
            {
                _TCPModbus.rxSignal = false;
            }
        }
        #endregion
        #endregion
    }
}

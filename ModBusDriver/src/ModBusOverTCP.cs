using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Timers;

namespace ModBusDriver
{
    /// <summary>
    /// This class makes the handling of standard TCP based ModBus.
    /// The ModBus semcatic is done in the Master ModBus object.
    /// </summary>
    class ModBusOverTCP
    {
        public String errorMessage = ""; //Desricption of the error of status of operation
        private ModBusParameter _parameters; //MOdbus parameters, TCP IP adress and Port number
                                      //Retry number for sending messages, 
                                      //Unit ID for serial lines
        private ModBusOverSerialPort _modbusSerial;
        public byte[] transmittedBuffer = new byte[256];   //This is transmitted message
        public int receivedBufferLength;
        public int transmittedBufferLength;
        public byte[] receivedBuffer = new byte[256];          //This is received message
        private byte[] transactionID =  { 0xFF, 0xFF };  //Id is ignored by the device, does need to be verified
        private byte[] protocolID = { 0x00, 0x00};    //Must be zero for Modbus
        private Socket _socket;     //TCP/IP socket connection
        private int _expectedSize = 5;
        public byte[] transmittedBufferToShow = new byte[513];
        public int transmittedBufferLengthToShow;
        public byte[] receivedBufferToShow = new byte[513];
        public int receivedBufferLengthToShow;

        public bool txSignal, rxSignal;

        private System.Timers.Timer _timer = new System.Timers.Timer();
        private bool _timerElapsed;

        public int expectedSize
        {
            set { _expectedSize = value; }
        }

        public ModBusOverTCP(ModBusParameter parameters)
        {
            _parameters = parameters;
            _modbusSerial = new ModBusOverSerialPort(_parameters);
            _timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        public bool isOnline
        {
            get
            {
                if (_socket != null)
                    return _socket.Connected;
                else
                    return false;
            }
        }
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _timerElapsed = true;
        }
        /// <summary>
        /// This performes operation of sending over modbus protocol over TCP
        /// </summary>
        /// <param name="messagePDU">Message to be trransmitted</param>
        /// <returns></returns>
        public Boolean sendMessage(byte[] messagePDU)
        {
            byte[] message = new byte[260];   //The largest reply: 7 header bytes and a 253-byte PDU
            byte[] TCPMessage = null;

            switch (_parameters.protocol)
            {
                case Protocol.TCP:
                    // Frame layout is 7 header bytes (transaction ID, protocol ID, length, unit
                    // ID) followed by the PDU, so a 5-byte PDU gives a 12-byte frame.
                    TCPMessage = new byte[messagePDU.Length + 7];
                    createTCPMessage(messagePDU, ref TCPMessage);
                    // Adds the transaction and protocol identifier words to the size set by the
                    // caller, which sets expectedSize again before every send.
                    _expectedSize = _expectedSize + 2 + 2; //Add transmitce TCP ID information
                    break;
                case Protocol.TCP_RTU:
                    // RTU over TCP sends the serial frame unchanged: unit ID, PDU, then 2 CRC
                    // bytes.
                    TCPMessage = new byte[messagePDU.Length + 3];
                    _modbusSerial.createRTU(messagePDU, ref TCPMessage);
                    break;
            }

            transmittedBufferToShow = TCPMessage;
            transmittedBufferLengthToShow = TCPMessage.Length;

            txSignal = true;
            _parameters.statistic.RequestSent++;
            //Send the message over TCP
            try
            {
                // The request is sent once; a send failure only reconnects and the code still goes
                // on to wait for a response on the new socket.
                _socket.Send(TCPMessage, 0, TCPMessage.Length, SocketFlags.None);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                //Closing an reopening TCP socket
                disconnect();
                connect(_parameters.ipAddress, _parameters.ipPort);
            }

            //Set timeout timer
            _timerElapsed = false;
            _timer.Interval = (double)_parameters.timeout;
            _timer.Start();

            //Receive the respond over TCP
            int index = 0;
            // A Modbus exception reply is 9 bytes over TCP, 5 over TCP_RTU, and its function code
            // (byte 7 or 1) has bit 7 set.
            int exceptionSize = (_parameters.protocol == Protocol.TCP) ? 9 : 5;
            int functionCodeIndex = (_parameters.protocol == Protocol.TCP) ? 7 : 1;
            rxSignal = true;
            try
            {
                // Receive is accumulated until exactly _expectedSize bytes have arrived, or an
                // exception reply is in. The socket ReceiveTimeout can also end the wait by
                // throwing, which is handled as a timeout below.
                while ((index = index + _socket.Receive(message, index, _expectedSize - index, SocketFlags.None)) != _expectedSize)
                {
                    if (_timerElapsed || (index == exceptionSize && (message[functionCodeIndex] & 0x80) != 0))
                        break;
                    Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
                // Any receive exception is treated the same as a timeout, so the socket is closed
                // and reopened.
                _timerElapsed = true;
            }
            _timer.Stop();

            // After a timeout the connection is rebuilt so that late bytes from this exchange
            // cannot be read as the next response; an exception reply that came in as the timer
            // ran out is still decoded.
            if (_timerElapsed)
            {
                //Closing an reopening TCP socket
                disconnect();
                connect(_parameters.ipAddress, _parameters.ipPort);
                if (index != exceptionSize)
                {
                    errorMessage = "No response, timeout";
                    _parameters.statistic.TimeOuts++;
                    return false;
                }
            }

            //Remove RTU header and CRC if the protocol is TCPRTU
            if (_parameters.protocol == Protocol.TCP_RTU)
            {
                // The frame is the bytes received: the expected reply, or a 5-byte exception.
                int length = index;
                if (length > message.Length)
                {
                    errorMessage = ("Received data buffer is too big");
                    return false;
                }
                receivedBuffer = message;
                receivedBufferLength = length;
                if (_modbusSerial.checkRTUMessage(message, length))
                {
                    receivedBufferLengthToShow = _modbusSerial.receivedMessageLength;

                    receivedBufferToShow = _modbusSerial.receivedMessage;
                    _parameters.statistic.ResponseRecived++;
                    return true;
                }
                else
                {
                    errorMessage = _modbusSerial.modBusError;
                    _parameters.statistic.BadMessages++;
                    return false;
                }
            }
            else
            {
                if (checkReceivedMessage(message))
                {
                    _parameters.statistic.ResponseRecived++;
                    return true;
                }
                _parameters.statistic.BadMessages++;
                return false;
            }
        }

        private bool checkReceivedMessage(byte[] message)
        {
            Int16 length = 0;
            byte[] b = new byte[2];

            // The transaction ID is fixed at 0xFFFF, so the response must echo those same two
            // bytes.
            if (transactionID[0] != message[0] || transactionID[1] != message[1])
            {
                errorMessage = ("Invalid transaction identifier");
                return false;
            }
            if (protocolID[0] != message[2] || protocolID[1] != message[3])
            {
                errorMessage = ("Invalid protocol identifier");
                return false;
            }
            // The MBAP length is big-endian. It is swapped here because BitConverter follows the
            // host byte order, which is little-endian on the platforms .NET Framework runs on.
            b[0] = message[5];
            b[1] = message[4];
            length = BitConverter.ToInt16(b, 0);
            // The length covers the unit ID plus the PDU, so anything under 2 means the response
            // has no function code.
            if (length < 2)
            {
                errorMessage = ("No data present");
                return false;
            }
            if (length > 254)
            {
                errorMessage = ("Received data buffer is too big");
                return false;
            }
            // This keeps the copy below inside both the received frame and receivedBuffer,
            // including the 2 CRC bytes added afterwards.
            if (6 + length > message.Length || length + 2 > receivedBuffer.Length)
            {
                errorMessage = ("Received data buffer is too big");
                return false;
            }
            if (message[6] != (byte)_parameters.unitID)
            {
                errorMessage = ("Wrong unid ID received");
                return false;
            }
            int i;
            // Copies the unit ID and PDU so receivedBuffer has the same layout as an RTU frame.
            for (i = 0; i < length; i++)
                receivedBuffer[i] = message[6 + i];
            // The CRC is computed over the first length bytes and written into the last 2 slots.
            // Callers can then treat TCP responses exactly like RTU responses.
            b = _modbusSerial.getRTUCRC(receivedBuffer, length + 2);
            receivedBufferLength = length + 2;
            receivedBuffer[receivedBufferLength - 2] = b[0];
            receivedBuffer[receivedBufferLength - 1] = b[1];

            receivedBufferToShow = message;
            receivedBufferLengthToShow = length + 6;
            return true;
        }
 
        private bool createTCPMessage(byte[] messagePDU, ref byte[] TCPMessage)
        {
            //Building Modbus over TCP frame
            int length = messagePDU.Length + 1; //Length is a 2byte word if length of PDU expressed in BYTES
            TCPMessage[0] = transactionID[0];
            TCPMessage[1] = transactionID[1];
            TCPMessage[2] = protocolID[0];
            TCPMessage[3] = protocolID[1];
            // High byte first, as the Modbus TCP header requires.
            TCPMessage[4] = (byte)((length >> 8) & 0xFF);
            TCPMessage[5] = (byte)(length & 0xFF);
            TCPMessage[6] = (byte)(_parameters.unitID);
            for (int i = 0; i < messagePDU.Length; i++)
                TCPMessage[i + 7] = messagePDU[i];
            transmittedBuffer = TCPMessage;
            transmittedBufferLength = TCPMessage.Length;
            return true;
        }

        private Boolean createTCPRTUMessage(byte[] messagePDU, ref byte[] TCPMessage)
        {
            byte[] RTUMessage = new byte[messagePDU.Length + 3];
            return _modbusSerial.createRTU(messagePDU, ref RTUMessage);
        }

        /// <summary>
        /// Connects with the ModBus over TCP/IP device
        /// </summary>
        /// <param name="ip">IP address of the device</param>
        /// <param name="port">TCP port of the device</param>
        /// <returns>Synchronouse call, returns if the ModBus connection is established or not</returns>
        public Boolean connect(IPAddress ip, int port)
        {
            //Closing the connection if the socket was creted
            if (_socket != null)
                _socket.Dispose();

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint remoteEndPoint = new IPEndPoint(ip, port);      //Creating the end point

            try
            {
                _socket.Connect(remoteEndPoint);         //Opening the TCP/IP connection
                // The timeouts are set after Connect, so the connect call itself uses the
                // operating system's default timeout.
                _socket.ReceiveTimeout = _parameters.timeout;
                _socket.SendTimeout = _parameters.timeout;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disconnects from the ModBus TCP device. The ModBus contact will not be functional after this call.
        /// </summary>
        /// <returns>always returns true</returns>
        public Boolean disconnect()
        {
            // A socket that is not connected is not closed here; connect disposes it later.
            if ((_socket != null) && (_socket.Connected == true))
            {
                _socket.Shutdown(SocketShutdown.Both);
                _socket.Close();
                _socket.Dispose();
            }
            return true;
        }
    }
}

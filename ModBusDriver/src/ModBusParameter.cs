/*
 * Holds the settings a Modbus connection reads: serial line settings, TCP address and port,
 * timeout, unit ID, retry count and float ordering flags, plus a statistics object the drivers
 * increment. The constructor loads defaults through defaultValues, while systemClearDefault and
 * setDefaultForDownloadMode reset only subsets of the fields. The serial driver also writes back
 * into timeout and numberOfRetry when it opens a port.
 */
using System;
using System.IO.Ports;
using System.Net;

namespace ModBusDriver
{
    /// <summary>
    /// Communication parameters of a ModBus connection: serial port settings,
    /// TCP/IP address and port, timeouts, unit ID and communication statistics.
    /// </summary>
    [Serializable]
    public class ModBusParameter
    {
        public ModBusParameter()
        {
            // Statistics are created after the defaults, and none of the reset methods replace
            // them, so counts survive a reset.
            defaultValues();
            statistic = new ModBusCommunicationStatistics();
        }
        [NonSerialized]
        static string[] _baudRatesArray = 
        { 
            "1200","2400","4800","9600","19200","38400"
        };

        /// <summary>
        /// Returns the shared static array itself, so a change made by a caller is seen through
        /// every instance.
        /// </summary>
        public static string[] baudRates { get { return _baudRatesArray; } }

        private Protocol _protocol;
        private String _comPortName;
        private BaudRate _baudRate;
        private StopBits _stopBits;
        private Parity _parity;
        private int _dataBits;
        private IPAddress _ipAddress;
        private int _ipPort;
        private int _timeout;
        private int _unitID;
        private int _numberOfRetry;

        private bool _floatHiLoOrder, _floatFourByteRegister;
        private int _autoDetectTimeOut;

        public ModBusCommunicationStatistics statistic { get; set; }

        public Protocol protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }

        public BaudRate baudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        public String comPortName
        {
            get { return _comPortName; }
            set { _comPortName = value; }
        }

        public int dataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        public IPAddress ipAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public int ipPort
        {
            get { return _ipPort; }
            set { _ipPort = value; }
        }

        public int numberOfRetry
        {
            get { return _numberOfRetry; }
            set 
            {
                // Zero becomes one, so at least one attempt is kept; negative values are stored as
                // given.
                if (value != 0)
                    _numberOfRetry = value;
                else
                    _numberOfRetry = 1;
            }
        }

        public Parity parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        public StopBits stopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }
        
        /// <summary>
        /// This is communication timeout, if the the response is not rescived during this time the 
        /// timeout error will be generated
        /// </summary>
        public int timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public int unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }

        /// <summary>
        /// Floating point calculation order
        /// </summary>
        public bool floatHiLoOrder
        {
            get { return _floatHiLoOrder; }
            set { _floatHiLoOrder = value; }
        }

        public bool floatFourByteRegister
        {
            get { return _floatFourByteRegister;}
            set { _floatFourByteRegister = value; }
        }

        public int autoDetectTimeOut
        {
            get { return _autoDetectTimeOut; }
            set { _autoDetectTimeOut = value; }
        }

        public void defaultValues()
        {
            String[] ports = SerialPort.GetPortNames();
            try
            {
                // GetPortNames can return an empty array; indexing it then throws and the name
                // falls back to COM1.
                _comPortName = ports[0];
            }
            catch (Exception)
            {
                _comPortName = "COM1";
            }
            _protocol = Protocol.SerialRTU;
            _baudRate = BaudRate.BDR_9600;
            _dataBits = 8;
            _parity = Parity.None;
            _stopBits = StopBits.One;
            _ipAddress = IPAddress.Parse("127.0.0.1");
            _ipPort = 502;
            _timeout = 1000;
            _numberOfRetry = 1;
            _unitID = 1;
            _floatHiLoOrder = false;
            _floatFourByteRegister = false;
            _autoDetectTimeOut = 300;
        }

        public void systemClearDefault()
        {
            // Unlike defaultValues, leaves the port name, timeout, retry count and auto-detect
            // timeout unchanged.
            _protocol = Protocol.SerialRTU;
            _baudRate = BaudRate.BDR_9600;
            _dataBits = 8;
            _parity = Parity.None;
            _stopBits = StopBits.One;
            _ipAddress = IPAddress.Parse("127.0.0.1");
            _ipPort = 502;
            _unitID = 1;
            _floatHiLoOrder = false;
            _floatFourByteRegister = false;
        }

        /// <summary>
        /// Sets the communication parameters to what is expected by the device
        /// during startup
        /// </summary>
        public void setDefaultForDownloadMode()
        {
            // Only serial fields change, here with two stop bits; the port name, IP settings and
            // timeouts stay as they are.
            _protocol = Protocol.SerialRTU;
            _baudRate = BaudRate.BDR_9600;
            _dataBits = 8;
            _parity = Parity.None;
            _stopBits = StopBits.Two;
            _unitID = 1;
        }
    }
}

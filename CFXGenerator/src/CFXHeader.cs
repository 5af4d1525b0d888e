using System.IO;
using System.Text;
using System;

namespace CFXGenerator
{
    /// <summary>
    /// Implements the CFX header for v5 and v8.
    /// </summary>
    public class CFXHeader
    {
        private string _errorMessage = "";

        /// <summary>
        /// Header has good 77 bytes and ctrl Z
        /// </summary>
        private const int _headerSize = 77;

        /// <summary>
        /// Description
        /// </summary>
        private byte[] _descriptiveText;

        /// <summary>
        /// Control Z
        /// </summary>
        private byte _ctrlZ = 26;

        /// <summary>
        /// 5 or 8, depending on the CFX version
        /// </summary>
        private byte _version;

        /// <summary>
        /// Meter name, again, depend n the CFX version
        /// </summary>
        private string _meterName = "";

        /// <summary>
        /// Initializes the class
        /// </summary>
        /// <param name="version">version, 5 or 8</param>
        public CFXHeader(byte version)
        {
            _descriptiveText = new byte[_headerSize];
            _version = version;
        }

        /// <summary>
        /// Setter for the meter name
        /// </summary>
        public string MeterName { set { _meterName = value; } }

        /// <summary>
        /// Gets last recorded error.
        /// </summary>
        public string ErrorMessage { get { return _errorMessage; } }

        /// <summary>
        /// Writes the header to the end of the stream
        /// </summary>
        /// <param name="cfxFile">Output stream</param>
        /// <returns>true if write went well</returns>
        public bool WriteHeader(ref Stream cfxFile)
        {
            // The descriptive text fills the first 77 bytes of the header, padded with zero bytes
            // after it.
            string tempString = "Example Instruments - Device:(" + _meterName + ")";
            try
            {
                _descriptiveText = Encoding.UTF8.GetBytes(tempString);
            }
            catch (Exception)
            {
            }
            try
            {
                // Write the head
                cfxFile.Write(_descriptiveText, 0, Math.Min(_descriptiveText.Length, _headerSize));
                for (int i = 0; i < _headerSize - _descriptiveText.Length; i++)
                    cfxFile.WriteByte(0x00);

                // Write the CtrlZ
                cfxFile.WriteByte(_ctrlZ);

                // Write the version
                cfxFile.WriteByte(_version);
            }
            catch (Exception e)
            {
                // Write failures are reported through ErrorMessage and the return value instead of
                // being thrown.
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }
    }
}

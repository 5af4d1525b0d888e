namespace CFXGenerator.V8
{
    /// <summary>
    /// User defined attribute
    /// </summary>
    public class CFXV8UserDefinedAttributes
    {
        /// <summary>
        /// User defined attruibutes are 20 strings each 50 bytes long. Also, each one is 
        /// null terminated, which adds up to 1020 bytes.
        /// </summary>
        private const int dataSize = 1020;

        /// <summary>
        /// Actual data
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Constructor for attributes
        /// </summary>
        public CFXV8UserDefinedAttributes()
        {
            // The buffer starts zero-filled, so a slot that is never set reads as an empty string.
            data = new byte[dataSize];
        }

        /// <summary>
        /// User defined attribute 01
        /// </summary>
        public string UserAttribute01 { set { CFXHelper.WriteData(data, value, 0, 51); } }

        /// <summary>
        /// User defined attribute 02
        /// </summary>
        public string UserAttribute02 { set { CFXHelper.WriteData(data, value, 51, 51); } }

        /// <summary>
        /// User defined attribute 03
        /// </summary>
        public string UserAttribute03 { set { CFXHelper.WriteData(data, value, 102, 51); } }

        /// <summary>
        /// User defined attribute 04
        /// </summary>
        public string UserAttribute04 { set { CFXHelper.WriteData(data, value, 153, 51); } }

        /// <summary>
        /// User defined attribute 05
        /// </summary>
        public string UserAttribute05 { set { CFXHelper.WriteData(data, value, 204, 51); } }

        /// <summary>
        /// User defined attribute 06
        /// </summary>
        public string UserAttribute06 { set { CFXHelper.WriteData(data, value, 255, 51); } }

        /// <summary>
        /// User defined attribute 07
        /// </summary>
        public string UserAttribute07 { set { CFXHelper.WriteData(data, value, 306, 51); } }

        /// <summary>
        /// User defined attribute 08
        /// </summary>
        public string UserAttribute08 { set { CFXHelper.WriteData(data, value, 357, 51); } }

        /// <summary>
        /// User defined attribute 09
        /// </summary>
        public string UserAttribute09 { set { CFXHelper.WriteData(data, value, 408, 51); } }

        /// <summary>
        /// User defined attribute 10
        /// </summary>
        public string UserAttribute10 { set { CFXHelper.WriteData(data, value, 459, 51); } }

        /// <summary>
        /// User defined attribute 11
        /// </summary>
        public string UserAttribute11 { set { CFXHelper.WriteData(data, value, 510, 51); } }

        /// <summary>
        /// User defined attribute 12
        /// </summary>
        public string UserAttribute12 { set { CFXHelper.WriteData(data, value, 561, 51); } }

        /// <summary>
        /// User defined attribute 13
        /// </summary>
        public string UserAttribute13 { set { CFXHelper.WriteData(data, value, 612, 51); } }

        /// <summary>
        /// User defined attribute 14
        /// </summary>
        public string UserAttribute14 { set { CFXHelper.WriteData(data, value, 663, 51); } }

        /// <summary>
        /// User defined attribute 15
        /// </summary>
        public string UserAttribute15 { set { CFXHelper.WriteData(data, value, 714, 51); } }

        /// <summary>
        /// User defined attribute 16
        /// </summary>
        public string UserAttribute16 { set { CFXHelper.WriteData(data, value, 765, 51); } }

        /// <summary>
        /// User defined attribute 17
        /// </summary>
        public string UserAttribute17 { set { CFXHelper.WriteData(data, value, 816, 51); } }

        /// <summary>
        /// User defined attribute 18
        /// </summary>
        public string UserAttribute18 { set { CFXHelper.WriteData(data, value, 867, 51); } }

        /// <summary>
        /// User defined attribute 19
        /// </summary>
        public string UserAttribute19 { set { CFXHelper.WriteData(data, value, 918, 51); } }

        /// <summary>
        /// User defined attribute 20
        /// </summary>
        public string UserAttribute20 { set { CFXHelper.WriteData(data, value, 969, 51); } }
    }
}

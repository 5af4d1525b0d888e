namespace Tools_WPF
{
    /// <summary>
    /// How the Modbus driver window reads a register: by address range (AUTO) or as the chosen type.
    /// </summary>
    public enum RegisterType
    {
        AUTO,
        INT16,
        INT32,
        FLOAT
    }

    /// <summary>
    /// The Modbus driver window's last entries and its address ranges per register type; the
    /// program keeps them in the registry. A class, so that the window's edits reach the caller's
    /// variable, which the program stores back after the window closes.
    /// </summary>
    public class ModbusDriverFormParameters
    {
        public ushort singleRegister;
        public ushort startRegister;
        public string singleData;
        public ushort quantity;
        public RegisterType registerType;
        public ushort from16;
        public ushort to16;
        public ushort from32;
        public ushort to32;
        public ushort fromFloat;
        public ushort toFloat;

        /// <summary>
        /// The type a register is read and written as: the chosen type, or with AUTO the range
        /// that holds the address; AUTO again when no range holds it. The float range is looked
        /// up first because the default one lies inside the 32-bit range.
        /// </summary>
        public RegisterType typeOf(ushort register)
        {
            if (registerType != RegisterType.AUTO)
            {
                return registerType;
            }
            if (register >= fromFloat && register <= toFloat)
            {
                return RegisterType.FLOAT;
            }
            if (register >= from16 && register <= to16)
            {
                return RegisterType.INT16;
            }
            if (register >= from32 && register <= to32)
            {
                return RegisterType.INT32;
            }
            return RegisterType.AUTO;
        }
    }
}

namespace Tools_WPF
{
    /// <summary>
    /// How the Modbus driver window reads a register: by address range (AUTO) or as the chosen type.
    /// </summary>
    public enum registerTyp
    {
        AUTO,
        INT16,
        INT32,
        FLOAT
    }

    /// <summary>
    /// The Modbus driver window's last entries and its address ranges per register type; the
    /// program keeps them in the registry.
    /// </summary>
    public struct ModbusDriverFormParameters
    {
        public ushort singleRegister;
        public ushort startRegister;
        public string singleData;
        public ushort quantity;
        public registerTyp registerType;
        public ushort from16;
        public ushort to16;
        public ushort from32;
        public ushort to32;
        public ushort fromfloat;
        public ushort toFloat;
    }
}

/*
 * Describes one Modbus register as a plain record with public fields only and no methods: its
 * name, address, byte count, access permission, group, value encoding, configured and live values
 * kept both as objects and as strings, bounds and a decimal count.
 */
using System;

namespace MBusTable
{
    /// <summary>
    /// ModBus definition structure
    /// </summary>
    public enum ModbusValueType
    {
        /// <summary>
        /// Members run in groups: 16-bit signed, 16-bit unsigned, 32-bit signed and 32-bit
        /// unsigned, then float, string, date and time. The 16-bit groups list five FIXED variants
        /// and the 32-bit groups list nine.
        /// </summary>
        INT16,
        INT16_FIXED1,
        INT16_FIXED2,
        INT16_FIXED3,
        INT16_FIXED4,
        INT16_FIXED5,
        UINT16,
        UINT16_FIXED1,
        UINT16_FIXED2,
        UINT16_FIXED3,
        UINT16_FIXED4,
        UINT16_FIXED5,
        INT32,
        INT32_FIXED1,
        INT32_FIXED2,
        INT32_FIXED3,
        INT32_FIXED4,
        INT32_FIXED5,
        INT32_FIXED6,
        INT32_FIXED7,
        INT32_FIXED8,
        INT32_FIXED9,
        UINT32,
        UINT32_FIXED1,
        UINT32_FIXED2,
        UINT32_FIXED3,
        UINT32_FIXED4,
        UINT32_FIXED5,
        UINT32_FIXED6,
        UINT32_FIXED7,
        UINT32_FIXED8,
        UINT32_FIXED9,
        FLOAT,
        STRING4,
        STRING8,
        STRING8S, // STRING 8 sanitized
        STRING10,
        STRING12,
        STRING16,
        STRING16S, // STRING 16 sanitized
        STRING20,
        STRING20S, // STRING 20 sanitized
        DATE,
        TIME
    }

    /// <summary>
    /// READ_WRITE is a separate value, not READ and WRITE combined, because the enum has no Flags
    /// attribute.
    /// </summary>
    public enum Permission
    {
        READ,
        WRITE,
        READ_WRITE,
        NONE
    }
    public class ModBusTableElement
    {
   
        public string registerName;

        public UInt16 address;

        public UInt16 numberOfBytes;

        public Permission permission;

        public string group;

        /// <summary>
        /// The value, minimum and maximum fields are typed object, so this class does not fix their
        /// runtime type.
        /// </summary>
        public object valueCFG;

        public object valueLive;

        public ModbusValueType valueType;

        public string valueStringCFG;

        public string valueStringLive;

        public object valueMin;

        public object valueMax;

        public bool isCFG;

        public UInt16 floatDecimals;

    }
}

/*
 * Builds the register map of one flow computer model as an ArrayList of entries, each with a name,
 * address, byte size, value type, permission, group, starting value and configuration flag. A
 * subclass constructor runs this base constructor, which empties the caller's list, wraps it in a
 * global::MBusTable.ModBusTable, calls the virtual modBusTableInitialization and hands the list
 * back through the ref parameter. An override fills the map by calling the protected add*Registers
 * helpers, which all end in addElement. addElement turns the two enums into strings and forwards
 * them to the one wrapped table held in _mbusTable. The helpers only add entries, so the order of
 * calls in an override is the order in which entries reach the wrapped table.
 */
#region

using System.Collections;
using System.Windows;
using ModBusDriver;
using MBusTable;

#endregion

namespace Dynacom.ModbusTables
{
    /// <summary>
    /// Wraps one global::MBusTable.ModBusTable and exposes it only through the constructor and the
    /// protected helpers. No public member reads registers back, so callers keep the ArrayList the
    /// constructor returns through its ref parameter. Inside this class the bare name MBusTable
    /// means the class itself, not the library namespace. That is why each reference to the
    /// library's types is written with the global:: prefix.
    /// </summary>
    public class MBusTable
    {
        /// <summary>
        /// Assigned once in the constructor and never again (readonly). Every addElement overload
        /// writes into it, so a helper that ran before the constructor assigned it would find it
        /// null. modBusTableInitialization is called only after the assignment, so overrides can
        /// add registers through it.
        /// </summary>
        private readonly global::MBusTable.ModBusTable _mbusTable;
        /// <summary>
        /// A new ModBusParameter for each map, created by the field initializer before the
        /// constructor body runs. It is therefore already set when the wrapped table is built from
        /// it. This class does not touch it again after that.
        /// </summary>
        private readonly ModBusParameter _modbusParameter = new ModBusParameter();

        /// <summary>
        /// Base for device register maps; a subclass overrides modBusTableInitialization to add its
        /// registers, which runs inside this constructor before the subclass constructor body.
        /// </summary>
        public MBusTable(ref ArrayList modbusTable) {
            // The caller's list is emptied first so the table holds only the registers added
            // during initialization.
            modbusTable.Clear();
            // The wrapped table gets the parameter object and null as constructor arguments. Its
            // modbusTable property is then set, through the object initializer, to the reference
            // the caller passed in. Entries added through the wrapped table go to whatever list
            // that property holds; the reassignment after initialization hands that list back to
            // the caller.
            _mbusTable = new global::MBusTable.ModBusTable(_modbusParameter, null) {modbusTable = modbusTable};
            // A virtual call made from the constructor, so the most derived override runs here,
            // before the subclass constructor body. C# runs the subclass's field initializers
            // before this base constructor, but any value the subclass assigns in its constructor
            // body is still unset. An override must not depend on such a value.
            modBusTableInitialization();
            // The ref parameter is reassigned so the caller ends up holding the table's list, even
            // if the wrapped table replaced it.
            modbusTable = _mbusTable.modbusTable;
        }



        /// <summary>
        /// Enum names become the register name and group strings, so renaming an enum member
        /// changes the stored key.
        /// </summary>
        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG) {
            // Every helper in this class reaches the wrapped table through this eight-argument
            // form. value is typed object, so the literal at the call site is boxed as written: a
            // FLOAT register added with 0 passes a boxed int, not a float. Any conversion to the
            // register's type is left to the wrapped table.
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG);
        }

        /// <summary>
        /// Same forwarding as the eight-argument form, with floatDecimals appended after isCFG. The
        /// name and the group are still converted to strings here, so a caller only ever supplies
        /// enum members. None of the helpers below pass decimals, so all their entries go through
        /// the eight-argument form.
        /// </summary>
        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, ushort floatDecimals) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG,
                floatDecimals);
        }

        /// <summary>
        /// Adds min and max, both typed object, after isCFG. This method forwards them without
        /// checks, so a min above max, or a min or max whose type does not match the value type,
        /// reaches the wrapped table unchanged.
        /// </summary>
        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, object min, object max) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG, min,
                max);
        }

        /// <summary>
        /// The fullest form: min, then max, then floatDecimals last, in the same argument order as
        /// the wrapped addElement it calls. min and max are both object, so the compiler would not
        /// catch them swapped at a call site. Keep the positional order when changing this method.
        /// </summary>
        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, object min, object max,
            ushort floatDecimals) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG,
                min, max, floatDecimals);
        }

        /// <summary>
        /// Registers every model has in the same groups and form, added first by each model's map.
        /// Addresses are the program's own numbering, served by the stand-in flow computer.
        /// </summary>
        protected void addCommonRegisters() {
            // Local const aliases keep each register on one line. C# allows an enum-typed local to
            // be const, and its scope is this method only. That is why each helper below declares
            // its own set instead of sharing one.
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.ModbusValueType U32 = global::MBusTable.ModbusValueType.UINT32;
            const global::MBusTable.ModbusValueType FLT = global::MBusTable.ModbusValueType.FLOAT;
            const global::MBusTable.ModbusValueType DAT = global::MBusTable.ModbusValueType.DATE;
            const global::MBusTable.ModbusValueType TIM = global::MBusTable.ModbusValueType.TIME;
            const global::MBusTable.ModbusValueType S8 = global::MBusTable.ModbusValueType.STRING8;
            // In this method R marks the alarm words, historical alarm entries, version words and
            // live chart values. RW marks the settings and command words.
            const global::MBusTable.Permission R = global::MBusTable.Permission.READ;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // SYSTEM_DATE/TIME first: the E-Plus TS map puts its clock (CURRENT_DATE/TIME) before them
            // in the same DATE_TIME group.
            addElement(RegisterNamesFC.SYSTEM_DATE, 2222, 4, DAT, RW, GroupsFC.DATE_TIME, 0, false);
            // DATE and TIME entries take 4 bytes, two addresses in this range. SYSTEM_DATE at 2222
            // therefore spans 2222 and 2223, and SYSTEM_TIME starts at 2224 and ends at 2225.
            addElement(RegisterNamesFC.SYSTEM_TIME, 2224, 4, TIM, RW, GroupsFC.DATE_TIME, 0, false);
            // Each STRING8 tag is 8 bytes, four 16-bit addresses: 2001, 2005 and 2009, ending at
            // 2012. That is why DIAG_MODE follows at 2013. String registers start from an empty
            // string rather than 0, and they are flagged as configuration.
            addElement(RegisterNamesFC.MV_DP_TAG, 2001, 8, S8, RW, GroupsFC.MULTI_VAR_TAGS, "", true);
            addElement(RegisterNamesFC.MV_PF_TAG, 2005, 8, S8, RW, GroupsFC.MULTI_VAR_TAGS, "", true);
            addElement(RegisterNamesFC.MV_TF_TAG, 2009, 8, S8, RW, GroupsFC.MULTI_VAR_TAGS, "", true);
            // DIAG_MODE is a one-word read-write entry in its own group. It is not flagged as
            // configuration, unlike the tags before it.
            addElement(RegisterNamesFC.DIAG_MODE, 2013, 2, U16, RW, GroupsFC.DIAG_MODE, 0, false);
            // In the 7000 range a 4-byte FLOAT moves the address on by one (7001, 7002), while in
            // the 2000 range a 4-byte value takes two addresses. addFloatRun uses the same
            // one-step rule for its floats.
            addElement(RegisterNamesFC.BASE_DENSITY, 7001, 4, FLT, RW, GroupsFC.DENSITY, 0, true);
            addElement(RegisterNamesFC.FLOWING_DENSITY, 7002, 4, FLT, RW, GroupsFC.DENSITY, 0, true);
            // Forty one-word entries, MODBUS_SHIFT_2BYTES_n at 2013 + n: n = 1 gives 2014 and n =
            // 40 gives 2053. Every address in this method is written out, not computed. Adding or
            // removing an entry shifts nothing else, and a new entry must take a free address
            // picked by hand.
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_1, 2014, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_2, 2015, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_3, 2016, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_4, 2017, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_5, 2018, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_6, 2019, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_7, 2020, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_8, 2021, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_9, 2022, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_10, 2023, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_11, 2024, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_12, 2025, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_13, 2026, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_14, 2027, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_15, 2028, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_16, 2029, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_17, 2030, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_18, 2031, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_19, 2032, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_20, 2033, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_21, 2034, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_22, 2035, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_23, 2036, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_24, 2037, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_25, 2038, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_26, 2039, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_27, 2040, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_28, 2041, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_29, 2042, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_30, 2043, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_31, 2044, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_32, 2045, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_33, 2046, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_34, 2047, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_35, 2048, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_36, 2049, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_37, 2050, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_38, 2051, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_39, 2052, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_40, 2053, 2, U16, RW, GroupsFC.MODBUS_SHIFT_2BYTES, 0, true);
            // Ninety entries in the MODBUS_SHIFT_4BYTES group, MODBUS_SHIFT_4BYTES_n at 2053 + n,
            // from 2054 to 2143. Each is declared as a 2-byte UINT16 that takes one address, which
            // is why UNIT_ID follows directly at 2144.
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_1, 2054, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_2, 2055, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_3, 2056, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_4, 2057, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_5, 2058, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_6, 2059, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_7, 2060, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_8, 2061, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_9, 2062, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_10, 2063, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_11, 2064, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_12, 2065, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_13, 2066, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_14, 2067, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_15, 2068, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_16, 2069, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_17, 2070, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_18, 2071, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_19, 2072, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_20, 2073, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_21, 2074, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_22, 2075, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_23, 2076, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_24, 2077, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_25, 2078, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_26, 2079, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_27, 2080, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_28, 2081, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_29, 2082, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_30, 2083, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_31, 2084, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_32, 2085, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_33, 2086, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_34, 2087, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_35, 2088, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_36, 2089, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_37, 2090, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_38, 2091, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_39, 2092, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_40, 2093, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_41, 2094, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_42, 2095, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_43, 2096, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_44, 2097, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_45, 2098, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_46, 2099, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_47, 2100, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_48, 2101, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_49, 2102, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_50, 2103, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_51, 2104, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_52, 2105, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_53, 2106, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_54, 2107, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_55, 2108, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_56, 2109, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_57, 2110, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_58, 2111, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_59, 2112, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_60, 2113, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_61, 2114, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_62, 2115, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_63, 2116, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_64, 2117, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_65, 2118, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_66, 2119, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_67, 2120, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_68, 2121, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_69, 2122, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_70, 2123, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_71, 2124, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_72, 2125, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_73, 2126, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_74, 2127, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_75, 2128, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_76, 2129, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_77, 2130, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_78, 2131, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_79, 2132, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_80, 2133, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_81, 2134, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_82, 2135, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_83, 2136, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_84, 2137, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_85, 2138, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_86, 2139, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_87, 2140, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_88, 2141, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_89, 2142, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_90, 2143, 2, U16, RW, GroupsFC.MODBUS_SHIFT_4BYTES, 0, true);
            // UNIT_ID starts at 1. It is the only numeric entry in this method whose starting
            // value is not 0; the string entries start empty.
            addElement(RegisterNamesFC.UNIT_ID, 2144, 2, U16, RW, GroupsFC.UNIT_ID, 1, true);
            // Two read-only 32-bit status words, at 2145 to 2146 and at 2147 to 2148, each in its
            // own group. They hold status rather than settings, so isCFG is false for both.
            addElement(RegisterNamesFC.CURRENT_ALARMS_STATUS, 2145, 4, U32, R, GroupsFC.CURRENT_ALARMS, 0, false);
            addElement(RegisterNamesFC.CURRENT_ALARMS_STATUS2, 2147, 4, U32, R, GroupsFC.CURRENT_ALARMS2, 0, false);
            // The analog output's 4 mA and 20 mA values sit among the 7000-range floats at 7003
            // and 7004, between the densities and the multivariable limits. They are not placed
            // next to the 2000-range words added around them in this list.
            addElement(RegisterNamesFC.ANALOG_OUT_MA4, 7003, 4, FLT, RW, GroupsFC.AO_LIMIT, 0, true);
            addElement(RegisterNamesFC.ANALOG_OUT_MA20, 7004, 4, FLT, RW, GroupsFC.AO_LIMIT, 0, true);
            // Three configuration words in MULTIVARIABLE_FC, 2149 to 2151. They start right after
            // the second alarm word ends at 2148.
            addElement(RegisterNamesFC.MV_DP_FC, 2149, 2, U16, RW, GroupsFC.MULTIVARIABLE_FC, 0, true);
            addElement(RegisterNamesFC.MV_PF_FC, 2150, 2, U16, RW, GroupsFC.MULTIVARIABLE_FC, 0, true);
            addElement(RegisterNamesFC.MV_TF_FC, 2151, 2, U16, RW, GroupsFC.MULTIVARIABLE_FC, 0, true);
            // Nine floats, three per input, in the order LO, HI, MAINT for DP, then PF, then TF.
            // The input at position k (0 for DP) starts at 7005 + 3k, so PF_LO is 7008 and TF_LO
            // is 7011.
            addElement(RegisterNamesFC.MULTIVAR_DP_LO, 7005, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_DP_HI, 7006, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_DP_MAINT, 7007, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_PF_LO, 7008, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_PF_HI, 7009, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_PF_MAINT, 7010, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_TF_LO, 7011, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_TF_HI, 7012, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            addElement(RegisterNamesFC.MULTIVAR_TF_MAINT, 7013, 4, FLT, RW, GroupsFC.MULTIVAR_LIMITS, 0, true);
            // Five one-word configuration switches in PLUNGER_2, at 2152 to 2156.
            addElement(RegisterNamesFC.PLUNGER_2_SENSOR_ENBL, 2152, 2, U16, RW, GroupsFC.PLUNGER_2, 0, true);
            addElement(RegisterNamesFC.PLUNGER_2_AUTO_TIME_ENBL, 2153, 2, U16, RW, GroupsFC.PLUNGER_2, 0, true);
            addElement(RegisterNamesFC.PLUNGER_2_CONTRL_ENBL, 2154, 2, U16, RW, GroupsFC.PLUNGER_2, 0, true);
            addElement(RegisterNamesFC.PLUNGER_2_SYNC_ENBL, 2155, 2, U16, RW, GroupsFC.PLUNGER_2, 0, true);
            addElement(RegisterNamesFC.PLUNGER_2_EARLY_PROTECT, 2156, 2, U16, RW, GroupsFC.PLUNGER_2, 0, true);
            // Three cycle counters at 2157 to 2159 and a 32-bit flow time at 2160 to 2161. The
            // whole group is read-write but has isCFG false. Permission and the configuration flag
            // are set separately on each entry, and one cannot be worked out from the other.
            addElement(RegisterNamesFC.PLUNGER_3_TOTAL_CYCLES, 2157, 2, U16, RW, GroupsFC.PLUNGER_3, 0, false);
            addElement(RegisterNamesFC.PLUNGER_3_GOOD_CYCLES, 2158, 2, U16, RW, GroupsFC.PLUNGER_3, 0, false);
            addElement(RegisterNamesFC.PLUNGER_3_BAD_CYCLES, 2159, 2, U16, RW, GroupsFC.PLUNGER_3, 0, false);
            addElement(RegisterNamesFC.PLUNGER_3_FLOW_TIME, 2160, 4, U32, RW, GroupsFC.PLUNGER_3, 0, false);
            // Eight 32-bit settings, two addresses each. The entry at position k (0 for
            // DELAY_START) is at 2162 + 2k, so AUTO_OFF is at 2176 and the group ends at 2177.
            addElement(RegisterNamesFC.PLUNGER_4_DELAY_START, 2162, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_SYNC_TIME, 2164, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_ON_CYCLE, 2166, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_DELAY_CYCLE, 2168, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_OFF_CYCLE, 2170, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_SHUTDN_CYCLE, 2172, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_AUTO_ON, 2174, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            addElement(RegisterNamesFC.PLUNGER_4_AUTO_OFF, 2176, 4, U32, RW, GroupsFC.PLUNGER_4, 0, true);
            // A one-word value at 2178, then a 32-bit value at 2179 to 2180. The 4-byte register
            // therefore starts on an odd address: these helpers do not align sizes to even
            // addresses.
            addElement(RegisterNamesFC.PLUNGER_5_ARRIV_ALLOW, 2178, 2, U16, RW, GroupsFC.PLUNGER_5, 0, true);
            addElement(RegisterNamesFC.PLUNGER_5_MIN_TRAVEL, 2179, 4, U32, RW, GroupsFC.PLUNGER_5, 0, true);
            // BLUETOOTH_ENBL takes 2181. This method then skips 2182 and 2183, which
            // addEChartFamilyRegisters fills with FLOATING_POINT_BYTES and SENDING_SEQUENCE. A map
            // that calls only this method leaves those two addresses without entries.
            addElement(RegisterNamesFC.BLUETOOTH_ENBL, 2181, 2, U16, RW, GroupsFC.BLUETOOTH, 0, true);
            // Twelve text-screen words numbered from 00, TEXT_SCREEN_SELECTIONS_n at 2184 + n, so
            // _11 is at 2195.
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_00, 2184, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_01, 2185, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_02, 2186, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_03, 2187, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_04, 2188, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_05, 2189, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_06, 2190, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_07, 2191, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_08, 2192, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_09, 2193, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_10, 2194, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_11, 2195, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            // The six graphic-screen words continue the same run at 2196 to 2201 and are put in
            // the TEXT_SCREEN_SELECTIONS group. That group's entries therefore span eighteen
            // words, from 2184 to 2201.
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_01, 2196, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_02, 2197, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_03, 2198, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_04, 2199, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_05, 2200, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            addElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_06, 2201, 2, U16, RW, GroupsFC.TEXT_SCREEN_SELECTIONS, 0, true);
            // DISPLAY_UNITS at 2202 and DISPLAY_DELAY at 2203 lead the DISPLAY_ASSIGNMENT group.
            // The six numbered slots follow at 2204 to 2209.
            addElement(RegisterNamesFC.DISPLAY_UNITS, 2202, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_DELAY, 2203, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_01, 2204, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_02, 2205, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_03, 2206, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_04, 2207, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_05, 2208, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            addElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_06, 2209, 2, U16, RW, GroupsFC.DISPLAY_ASSIGNMENT, 0, true);
            // Four 32-bit maximums at two addresses each, 2210 to 2217. The next 2000-range entry
            // in the list is SYSTEM_CLEAR at 2226, because the clock was added at the start at
            // 2222 to 2225.
            addElement(RegisterNamesFC.DISPLAY_MAX_VALUE_DP, 2210, 4, U32, RW, GroupsFC.DISPLAY_MAX_VALUES, 0, true);
            addElement(RegisterNamesFC.DISPLAY_MAX_VALUE_PF, 2212, 4, U32, RW, GroupsFC.DISPLAY_MAX_VALUES, 0, true);
            addElement(RegisterNamesFC.DISPLAY_MAX_VALUE_TF, 2214, 4, U32, RW, GroupsFC.DISPLAY_MAX_VALUES, 0, true);
            addElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL, 2216, 4, U32, RW, GroupsFC.DISPLAY_MAX_VALUES, 0, true);
            // Three OVERRIDE_1 floats at 7014 to 7016, not flagged as configuration. The family
            // method can put its water factor at 7017, right after them, in OVERRIDE_3.
            addElement(RegisterNamesFC.OVERRIDE_MULTIVARIABLE_DP, 7014, 4, FLT, RW, GroupsFC.OVERRIDE_1, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE, 7015, 4, FLT, RW, GroupsFC.OVERRIDE_1, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE, 7016, 4, FLT, RW, GroupsFC.OVERRIDE_1, 0, false);
            // Two command words in the CLEAR group, at 2226 and 2227. Both start at 0 and are not
            // flagged as configuration.
            addElement(RegisterNamesFC.SYSTEM_CLEAR, 2226, 2, U16, RW, GroupsFC.CLEAR, 0, false);
            addElement(RegisterNamesFC.COUNTER_RESET, 2227, 2, U16, RW, GroupsFC.CLEAR, 0, false);
            // Ten historical alarm records of five addresses each: DATE (2), TIME (2), ID (1).
            // Record n starts at 2233 + 5 (n - 1). Record 10 therefore begins at 2278, and its ID
            // at 2282 is the last address of the group. All of them are READ.
            addElement(RegisterNamesFC.HA_DATE1, 2233, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME1, 2235, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID1, 2237, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE2, 2238, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME2, 2240, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID2, 2242, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE3, 2243, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME3, 2245, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID3, 2247, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE4, 2248, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME4, 2250, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID4, 2252, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE5, 2253, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME5, 2255, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID5, 2257, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE6, 2258, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME6, 2260, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID6, 2262, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE7, 2263, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME7, 2265, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID7, 2267, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE8, 2268, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME8, 2270, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID8, 2272, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE9, 2273, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME9, 2275, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID9, 2277, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_DATE10, 2278, 4, DAT, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_TIME10, 2280, 4, TIM, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            addElement(RegisterNamesFC.HA_ID10, 2282, 2, U16, R, GroupsFC.HISTORICAL_ALARM, 0, false);
            // RPT_REQUEST_PTR at 2283 follows the last alarm ID directly, in its own group.
            addElement(RegisterNamesFC.RPT_REQUEST_PTR, 2283, 2, U16, RW, GroupsFC.RPT_REQUEST_PTR, 0, false);
            // CALIBRATION_MODE holds two words: the mode at 2284 and its time at 2285.
            addElement(RegisterNamesFC.CALIBRATION_MODE, 2284, 2, U16, RW, GroupsFC.CALIBRATION_MODE, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_MODE_TIME, 2285, 2, U16, RW, GroupsFC.CALIBRATION_MODE, 0, false);
            // 16-bit: MainWindow reads them before it learns the float layout.
            addElement(RegisterNamesFC.VERS_MAJOR, 2954, 2, U16, R, GroupsFC.VERSION1, 0, false);
            addElement(RegisterNamesFC.VERS_MINOR, 2955, 2, U16, R, GroupsFC.VERSION1, 0, false);
            // DISPLAY_CONTRAST is a float at 7020 in its own group. 7017 to 7019 get no entry from
            // this method; 7017 is one of the two places the family method can put its water
            // factor.
            addElement(RegisterNamesFC.DISPLAY_CONTRAST, 7020, 4, FLT, RW, GroupsFC.DISPLAY_CONTRAST, 0, false);
            // Two update words in SHIFT_UPDATE, 2286 and 2287, directly after
            // CALIBRATION_MODE_TIME at 2285. Neither is flagged as configuration.
            addElement(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3, 2286, 2, U16, RW, GroupsFC.SHIFT_UPDATE, 0, false);
            addElement(RegisterNamesFC.MODBUS_SHIFT_UPDATE, 2287, 2, U16, RW, GroupsFC.SHIFT_UPDATE, 0, false);
            // PLUNGER_EARLY_ARRIVAL_RESET at 2288 is a command word in its own PLUNGER_RESET
            // group, separate from the PLUNGER_2 to PLUNGER_5 settings.
            addElement(RegisterNamesFC.PLUNGER_EARLY_ARRIVAL_RESET, 2288, 2, U16, RW, GroupsFC.PLUNGER_RESET, 0, false);
            // AO_REMOTE_OVERRIDE and RESIDUAL_OIL continue the float run at 7021 and 7022, each
            // alone in its group. RESIDUAL_OIL_UNIT is a separate one-word group at 2289.
            addElement(RegisterNamesFC.AO_REMOTE_OVERRIDE, 7021, 4, FLT, RW, GroupsFC.AO_REMOTE_OVERRIDE, 0, false);
            addElement(RegisterNamesFC.RESIDUAL_OIL, 7022, 4, FLT, RW, GroupsFC.RESIDUAL_OIL_GRP, 0, false);
            addElement(RegisterNamesFC.RESIDUAL_OIL_UNIT, 2289, 2, U16, RW, GroupsFC.RESIDUAL_OIL_UNIT, 0, false);
            // Six read-only 32-bit live values at two addresses each, 2290 to 2301. The family
            // method's first CFG_1 word takes 2302. An entry inserted here would overlap it unless
            // that address moves too.
            addElement(RegisterNamesFC.GAS_MAX_FLOW_LIVE, 2290, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
            addElement(RegisterNamesFC.OIL_MAX_FLOW_LIVE, 2292, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
            addElement(RegisterNamesFC.WATER_MAX_FLOW_LIVE, 2294, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
            addElement(RegisterNamesFC.GAS_MAX_PRESSURE_LIVE, 2296, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
            addElement(RegisterNamesFC.GAS_MAX_TEMPERATURE_LIVE, 2298, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
            addElement(RegisterNamesFC.LAST_TEST_HOURS, 2300, 4, U32, R, GroupsFC.CHART_DATA_LIVE, 0, false);
        }

        /// <summary>
        /// Registers the five E-Chart family models (E-Chart, E-Chart+, E-Lite, E-Lite EXP, FlowPro)
        /// have in the same groups and form, added after the common ones by those models' maps.
        /// waterFactorInOverride2 puts the water factor in OVERRIDE_2 (7101) instead of OVERRIDE_3.
        /// </summary>
        protected void addEChartFamilyRegisters(bool waterFactorInOverride2) {
            // The string aliases carry their byte size in the name: STRING8 is 8 bytes (four
            // addresses), STRING12 is 12 (six), STRING16 is 16 (eight) and STRING20 is 20 (ten).
            // The bytes argument at each call below matches its alias.
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.ModbusValueType I16 = global::MBusTable.ModbusValueType.INT16;
            const global::MBusTable.ModbusValueType U32 = global::MBusTable.ModbusValueType.UINT32;
            const global::MBusTable.ModbusValueType FLT = global::MBusTable.ModbusValueType.FLOAT;
            const global::MBusTable.ModbusValueType DAT = global::MBusTable.ModbusValueType.DATE;
            const global::MBusTable.ModbusValueType TIM = global::MBusTable.ModbusValueType.TIME;
            const global::MBusTable.ModbusValueType S8 = global::MBusTable.ModbusValueType.STRING8;
            const global::MBusTable.ModbusValueType S12 = global::MBusTable.ModbusValueType.STRING12;
            const global::MBusTable.ModbusValueType S16 = global::MBusTable.ModbusValueType.STRING16;
            const global::MBusTable.ModbusValueType S20 = global::MBusTable.ModbusValueType.STRING20;
            const global::MBusTable.Permission R = global::MBusTable.Permission.READ;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // The float layout setting. The E-Plus TS has none: MainWindow readFloatingPointStatus
            // fixes its floats at four-byte registers, high word first.
            addElement(RegisterNamesFC.FLOATING_POINT_BYTES, 2182, 2, U16, RW, GroupsFC.FLOATING_POINT, 1, true);
            // SENDING_SEQUENCE also starts at 1. Together with FLOATING_POINT_BYTES at 2182, it
            // fills the two addresses that addCommonRegisters leaves between BLUETOOTH_ENBL and
            // the text-screen words.
            addElement(RegisterNamesFC.SENDING_SEQUENCE, 2183, 2, U16, RW, GroupsFC.FLOATING_POINT, 1, true);
            // The download and master codes where the downloader reads them (32-bit, SecurityDownload),
            // after the other codes of the SECURITY group.
            addElement(RegisterNamesFC.SECURITY_CONFIGURATION, 5014, 2, U16, RW, GroupsFC.SECURITY, 0, false);
            addElement(RegisterNamesFC.SECURITY_OVERRIDE, 5015, 2, U16, RW, GroupsFC.SECURITY, 0, false);
            addElement(RegisterNamesFC.SECURITY_CALIBRATION, 5016, 2, U16, RW, GroupsFC.SECURITY, 0, false);
            // The two INT32 codes take two addresses each: SECURITY_DOWNLOAD at 5017 to 5018 and
            // SECURITY_MASTER at 5019 to 5020. They name the INT32 type directly rather than
            // through an alias. Unlike the three one-word codes before them, they are signed.
            addElement(RegisterNamesFC.SECURITY_DOWNLOAD, 5017, 4, global::MBusTable.ModbusValueType.INT32, RW, GroupsFC.SECURITY, 0, false);
            addElement(RegisterNamesFC.SECURITY_MASTER, 5019, 4, global::MBusTable.ModbusValueType.INT32, RW, GroupsFC.SECURITY, 0, false);
            // Configuration words 2302 to 2309, split into CFG_1 (three words) and CFG_4 (five
            // words). They continue from the end of the common map's live chart values at 2301.
            addElement(RegisterNamesFC.FLOW_EQ_TYPE, 2302, 2, U16, RW, GroupsFC.CFG_1, 0, true);
            addElement(RegisterNamesFC.DENS_EQ_TYPE, 2303, 2, U16, RW, GroupsFC.CFG_1, 0, true);
            addElement(RegisterNamesFC.MAIN_METER_TYPE, 2304, 2, U16, RW, GroupsFC.CFG_1, 0, true);
            addElement(RegisterNamesFC.USE_SLOW_PULSE, 2305, 2, U16, RW, GroupsFC.CFG_4, 0, true);
            addElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, 2306, 2, U16, RW, GroupsFC.CFG_4, 0, true);
            addElement(RegisterNamesFC.AGA7_BOUNCE, 2307, 2, U16, RW, GroupsFC.CFG_4, 0, true);
            addElement(RegisterNamesFC.FLOW_CUTOFF, 2308, 2, U16, RW, GroupsFC.CFG_4, 0, true);
            addElement(RegisterNamesFC.Y_FACTOR, 2309, 2, U16, RW, GroupsFC.CFG_4, 0, true);
            // Two K factors at 7026 and 7027. The family floats start here, after the common map's
            // last float at 7022.
            addElement(RegisterNamesFC.AUX_MTR_K_FACTOR, 7026, 4, FLT, RW, GroupsFC.K_FACTORS, 0, true);
            addElement(RegisterNamesFC.AUX_2_K_FACTOR, 7027, 4, FLT, RW, GroupsFC.K_FACTORS, 0, true);
            // Six UNITS words, 2310 to 2315. Their read-only counterparts in UNITS_R are at 6611
            // onward and are separate entries with names of their own.
            addElement(RegisterNamesFC.US_OR_METRIC, 2310, 2, U16, RW, GroupsFC.UNITS, 0, true);
            addElement(RegisterNamesFC.PRESSURE_UNITS, 2311, 2, U16, RW, GroupsFC.UNITS, 0, true);
            addElement(RegisterNamesFC.FLOW_UNITS, 2312, 2, U16, RW, GroupsFC.UNITS, 0, true);
            addElement(RegisterNamesFC.DP_UNITS, 2313, 2, U16, RW, GroupsFC.UNITS, 0, true);
            addElement(RegisterNamesFC.FLOWRATE_DISPLAY, 2314, 2, U16, RW, GroupsFC.UNITS, 0, true);
            addElement(RegisterNamesFC.FLOW_AVG_SECONDS, 2315, 2, U16, RW, GroupsFC.UNITS, 0, true);
            // Six auxiliary orifice floats, AUX_ORIFICE_0n at 7027 + n, from 7028 to 7033.
            addElement(RegisterNamesFC.AUX_ORIFICE_01, 7028, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            addElement(RegisterNamesFC.AUX_ORIFICE_02, 7029, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            addElement(RegisterNamesFC.AUX_ORIFICE_03, 7030, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            addElement(RegisterNamesFC.AUX_ORIFICE_04, 7031, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            addElement(RegisterNamesFC.AUX_ORIFICE_05, 7032, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            addElement(RegisterNamesFC.AUX_ORIFICE_06, 7033, 4, FLT, RW, GroupsFC.AUX_ORIFICE_PLATES, 0, true);
            // Twelve VCON_LINE floats: six thresholds at 7034 to 7039, then six linear values at
            // 7040 to 7045. Threshold k and linear k are therefore six addresses apart.
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_1, 7034, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_2, 7035, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_3, 7036, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_4, 7037, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_5, 7038, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_THRESHOLD_6, 7039, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_1, 7040, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_2, 7041, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_3, 7042, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_4, 7043, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_5, 7044, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            addElement(RegisterNamesFC.V_CONE_LINEAR_6, 7045, 4, FLT, RW, GroupsFC.VCON_LINE, 0, true);
            // Twenty-one mole percentages, MOL_n at 7045 + n, from 7046 to 7066. The report view
            // list and the BH_PERCENT entries elsewhere in this class also hold twenty-one
            // percentages each.
            addElement(RegisterNamesFC.MOL_01, 7046, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_02, 7047, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_03, 7048, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_04, 7049, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_05, 7050, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_06, 7051, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_07, 7052, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_08, 7053, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_09, 7054, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_10, 7055, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_11, 7056, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_12, 7057, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_13, 7058, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_14, 7059, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_15, 7060, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_16, 7061, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_17, 7062, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_18, 7063, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_19, 7064, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_20, 7065, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            addElement(RegisterNamesFC.MOL_21, 7066, 4, FLT, RW, GroupsFC.MOL_PERCENTAGES, 0, true);
            // Five ANNUBAR floats, 7067 to 7071.
            addElement(RegisterNamesFC.M1_ANNUBAR_MANOM, 7067, 4, FLT, RW, GroupsFC.ANNUBAR, 0, true);
            addElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, 7068, 4, FLT, RW, GroupsFC.ANNUBAR, 0, true);
            addElement(RegisterNamesFC.M1_ANNUBAR_FRA, 7069, 4, FLT, RW, GroupsFC.ANNUBAR, 0, true);
            addElement(RegisterNamesFC.M1_ANNUBAR_K, 7070, 4, FLT, RW, GroupsFC.ANNUBAR, 0, true);
            addElement(RegisterNamesFC.M1_ANNUBAR_THERM, 7071, 4, FLT, RW, GroupsFC.ANNUBAR, 0, true);
            // Twenty DIGITAL_RH coefficients, 7072 to 7091. The ten Z entries come first, then the
            // ten S entries in the same suffix order (0, 10, 01, 11, 20, 02, 21, 12, 30, 03). Each
            // S entry therefore sits ten addresses above the Z entry with the same suffix.
            addElement(RegisterNamesFC.RHM80_Z0, 7072, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z10, 7073, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z01, 7074, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z11, 7075, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z20, 7076, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z02, 7077, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z21, 7078, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z12, 7079, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z30, 7080, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_Z03, 7081, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S0, 7082, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S10, 7083, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S01, 7084, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S11, 7085, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S20, 7086, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S02, 7087, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S21, 7088, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S12, 7089, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S30, 7090, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            addElement(RegisterNamesFC.RHM80_S03, 7091, 4, FLT, RW, GroupsFC.DIGITAL_RH, 0, true);
            // STEAM_QUALITY alone at 7092. CHOKE_K2 later takes 7093 and the OVERRIDE_2 floats
            // start at 7094, so the family floats from 7026 to 7100 have no gap.
            addElement(RegisterNamesFC.STEAM_QUALITY, 7092, 4, FLT, RW, GroupsFC.STEAM, 0, true);
            // DAY_START_HOUR is the only INT16 entry in this class, so it can hold a negative
            // value. The other DAYLIGHT words, 2317 to 2321, are unsigned.
            addElement(RegisterNamesFC.DAY_START_HOUR, 2316, 2, I16, RW, GroupsFC.DAYLIGHT, 0, true);
            addElement(RegisterNamesFC.FWD_MONTH, 2317, 2, U16, RW, GroupsFC.DAYLIGHT, 0, true);
            addElement(RegisterNamesFC.FWD_DAY, 2318, 2, U16, RW, GroupsFC.DAYLIGHT, 0, true);
            addElement(RegisterNamesFC.BACK_MONTH, 2319, 2, U16, RW, GroupsFC.DAYLIGHT, 0, true);
            addElement(RegisterNamesFC.BACK_DAY, 2320, 2, U16, RW, GroupsFC.DAYLIGHT, 0, true);
            addElement(RegisterNamesFC.DAYLIGHT_ENABLE, 2321, 2, U16, RW, GroupsFC.DAYLIGHT, 0, true);
            // ALARM_DELAY_TIMER and BATTERY_LIFE form the INTERVALS group, at 2322 and 2323.
            addElement(RegisterNamesFC.ALARM_DELAY_TIMER, 2322, 2, U16, RW, GroupsFC.INTERVALS, 0, true);
            addElement(RegisterNamesFC.BATTERY_LIFE, 2323, 2, U16, RW, GroupsFC.INTERVALS, 0, true);
            // A hundred one-word entries, MODBUS_SHIFT_FLOATING_POINT_n at 2323 + n, from 2324 to
            // 2423. The first program variable tag starts at 2424, right after the last of them.
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_1, 2324, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_2, 2325, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_3, 2326, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_4, 2327, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_5, 2328, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_6, 2329, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_7, 2330, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_8, 2331, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_9, 2332, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_10, 2333, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_11, 2334, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_12, 2335, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_13, 2336, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_14, 2337, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_15, 2338, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_16, 2339, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_17, 2340, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_18, 2341, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_19, 2342, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_20, 2343, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_21, 2344, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_22, 2345, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_23, 2346, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_24, 2347, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_25, 2348, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_26, 2349, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_27, 2350, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_28, 2351, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_29, 2352, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_30, 2353, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_31, 2354, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_32, 2355, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_33, 2356, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_34, 2357, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_35, 2358, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_36, 2359, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_37, 2360, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_38, 2361, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_39, 2362, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_40, 2363, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_41, 2364, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_42, 2365, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_43, 2366, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_44, 2367, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_45, 2368, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_46, 2369, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_47, 2370, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_48, 2371, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_49, 2372, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_50, 2373, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_51, 2374, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_52, 2375, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_53, 2376, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_54, 2377, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_55, 2378, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_56, 2379, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_57, 2380, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_58, 2381, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_59, 2382, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_60, 2383, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_61, 2384, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_62, 2385, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_63, 2386, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_64, 2387, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_65, 2388, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_66, 2389, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_67, 2390, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_68, 2391, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_69, 2392, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_70, 2393, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_71, 2394, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_72, 2395, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_73, 2396, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_74, 2397, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_75, 2398, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_76, 2399, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_77, 2400, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_78, 2401, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_79, 2402, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_80, 2403, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_81, 2404, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_82, 2405, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_83, 2406, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_84, 2407, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_85, 2408, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_86, 2409, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_87, 2410, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_88, 2411, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_89, 2412, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_90, 2413, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_91, 2414, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_92, 2415, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_93, 2416, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_94, 2417, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_95, 2418, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_96, 2419, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_97, 2420, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_98, 2421, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_99, 2422, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            addElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_100, 2423, 2, U16, RW, GroupsFC.MODBUS_SHIFT_FLOATING_POINT, 0, true);
            // Twenty-three 8-byte tags of four addresses each, PROGRAM_VARIABLE_TAG_n at 2424 + 4
            // (n - 1). Tag 23 is at 2512, and the run ends at 2515, just before
            // BOOLEAN_STATEMENT_1 at 2516.
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, 2424, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, 2428, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, 2432, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, 2436, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, 2440, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, 2444, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, 2448, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, 2452, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, 2456, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, 2460, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, 2464, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, 2468, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, 2472, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, 2476, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, 2480, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, 2484, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, 2488, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, 2492, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, 2496, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, 2500, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, 2504, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, 2508, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, 2512, 8, S8, RW, GroupsFC.PROGRAM_VARIABLE_TAGS, "", true);
            // Fifteen 12-byte statements of six addresses each in BOOLEAN_STATEMENTS_1. Statement
            // n is at 2516 + 6 (n - 1), ending with statement 15 at 2600 to 2605.
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, 2516, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, 2522, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, 2528, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, 2534, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, 2540, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, 2546, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, 2552, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, 2558, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, 2564, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, 2570, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, 2576, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, 2582, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, 2588, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, 2594, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, 2600, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_1, "", true);
            // Statements 16 to 30 resume at 2651 in BOOLEAN_STATEMENTS_2, again six addresses
            // apart: statement n is at 2651 + 6 (n - 16). No single formula in n covers both
            // groups, and 2606 to 2650 get no entry here.
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, 2651, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, 2657, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, 2663, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, 2669, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, 2675, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, 2681, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, 2687, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, 2693, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, 2699, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, 2705, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, 2711, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, 2717, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, 2723, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, 2729, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, 2735, 12, S12, RW, GroupsFC.BOOLEAN_STATEMENTS_2, "", true);
            // Fourteen 16-byte statements of eight addresses each in
            // PROGRAM_VARIABLE_STATEMENTS_1, at 2741 + 8 (n - 1). Statement 14 is at 2845 and ends
            // at 2852.
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, 2741, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, 2749, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, 2757, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, 2765, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, 2773, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, 2781, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, 2789, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, 2797, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, 2805, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, 2813, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, 2821, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, 2829, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, 2837, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, 2845, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1, "", true);
            // From statement 15 the run restarts at 3024 and goes on eight addresses apart to
            // statement 69 at 3456 (3024 + 8 × 54). Groups 2, 3 and 4 hold fourteen statements
            // each (15 to 28, 29 to 42, 43 to 56). Group 5 holds the last thirteen (57 to 69).
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, 3024, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, 3032, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, 3040, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, 3048, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, 3056, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, 3064, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, 3072, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, 3080, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, 3088, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, 3096, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, 3104, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, 3112, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, 3120, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, 3128, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, 3136, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, 3144, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, 3152, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, 3160, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, 3168, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, 3176, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, 3184, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, 3192, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, 3200, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, 3208, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, 3216, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, 3224, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, 3232, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, 3240, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, 3248, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, 3256, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, 3264, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, 3272, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, 3280, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, 3288, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, 3296, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, 3304, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, 3312, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, 3320, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, 3328, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, 3336, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, 3344, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, 3352, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, 3360, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, 3368, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, 3376, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, 3384, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, 3392, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, 3400, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, 3408, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, 3416, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, 3424, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, 3432, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, 3440, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, 3448, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, 3456, 16, S16, RW, GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5, "", true);
            // The choke words follow the end of the last statement at 3463: CHOKE_UPSTREAM at 3464
            // and CHOKE_DOWNSTREAM at 3465. CHOKE_K2 is a float in its own group at 7093.
            addElement(RegisterNamesFC.CHOKE_UPSTREAM, 3464, 2, U16, RW, GroupsFC.CHOKE, 0, true);
            addElement(RegisterNamesFC.CHOKE_DOWNSTREAM, 3465, 2, U16, RW, GroupsFC.CHOKE, 0, true);
            addElement(RegisterNamesFC.CHOKE_K2, 7093, 4, FLT, RW, GroupsFC.CHOKE_K2, 0, true);
            // Read-only UNITS_R words at 6611 to 6616, followed by the clock at 6617 to 6620.
            // addVerificationRegisters puts VERIFY_MB_DP at 6621, directly after CURRENT_TIME.
            addElement(RegisterNamesFC.FIXED_VALUES_R, 6611, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.US_OR_METRIC_R, 6612, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.FLOW_UNITS_R, 6613, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.DP_UNITS_R, 6614, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.PF_UNITS_R, 6615, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.GAUGE_OR_ABS_R, 6616, 2, U16, R, GroupsFC.UNITS_R, 0, false);
            // The clock sits in UNITS_R, which the configuration screen polls live for every family
            // model and the hourly and monthly reports read with DATE_TIME.
            addElement(RegisterNamesFC.CURRENT_DATE, 6617, 4, DAT, R, GroupsFC.UNITS_R, 0, false);
            addElement(RegisterNamesFC.CURRENT_TIME, 6619, 4, TIM, R, GroupsFC.UNITS_R, 0, false);
            // Two 20-byte strings of ten addresses each, at 3509 and 3519, then the 8-byte
            // METER_NAME at 3529 to 3532. The audit records start at 3533.
            addElement(RegisterNamesFC.COMPANY_NAME, 3509, 20, S20, RW, GroupsFC.COMPANY_INFO, "", true);
            addElement(RegisterNamesFC.METER_LOCATION, 3519, 20, S20, RW, GroupsFC.COMPANY_INFO, "", true);
            addElement(RegisterNamesFC.METER_NAME, 3529, 8, S8, RW, GroupsFC.COMPANY_INFO, "", true);
            // Seven OVERRIDE_2 floats, 7094 to 7100, not flagged as configuration. Depending on
            // waterFactorInOverride2, the water factor either extends this group at 7101 or goes
            // to OVERRIDE_3.
            addElement(RegisterNamesFC.OVERRIDE_FPV, 7094, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_TEMPERATURE, 7095, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_PRESSURE, 7096, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_DP, 7097, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_BSW, 7098, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_ISO_KW, 7099, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            addElement(RegisterNamesFC.OVERRIDE_2_ISO_KR, 7100, 4, FLT, RW, GroupsFC.OVERRIDE_2, 0, false);
            // E-Lite EXP polls OVERRIDE_2 but not OVERRIDE_3, and its products override indicator
            // reads the water factor.
            if (waterFactorInOverride2)
            {
                // Continues the float run at 7101. Like the other branch, the water factor starts
                // at 1 rather than 0. The stored name is the same string in both branches; only
                // the address and the group differ.
                addElement(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR, 7101, 4, FLT, RW, GroupsFC.OVERRIDE_2, 1, false);
            }
            else
            {
                // Here 7017 sits right after the common map's OVERRIDE_1 floats at 7014 to 7016,
                // in a group of its own. 7101 then gets no entry from this method.
                addElement(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR, 7017, 4, FLT, RW, GroupsFC.OVERRIDE_3, 1, false);
            }
            // Ten audit records of nine addresses each: DATE, TIME, OLD and NEW at two addresses
            // each, then a one-word CODE. Record n starts at 3533 + 9 (n - 1). Record 10 starts at
            // 3614, and its CODE at 3622 ends the group.
            addElement(RegisterNamesFC.HAU_DATE1, 3533, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME1, 3535, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD1, 3537, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW1, 3539, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE1, 3541, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE2, 3542, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME2, 3544, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD2, 3546, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW2, 3548, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE2, 3550, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE3, 3551, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME3, 3553, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD3, 3555, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW3, 3557, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE3, 3559, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE4, 3560, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME4, 3562, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD4, 3564, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW4, 3566, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE4, 3568, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE5, 3569, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME5, 3571, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD5, 3573, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW5, 3575, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE5, 3577, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE6, 3578, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME6, 3580, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD6, 3582, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW6, 3584, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE6, 3586, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE7, 3587, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME7, 3589, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD7, 3591, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW7, 3593, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE7, 3595, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE8, 3596, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME8, 3598, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD8, 3600, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW8, 3602, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE8, 3604, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE9, 3605, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME9, 3607, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD9, 3609, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW9, 3611, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE9, 3613, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_DATE10, 3614, 4, DAT, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_TIME10, 3616, 4, TIM, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_OLD10, 3618, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_NEW10, 3620, 4, U32, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            addElement(RegisterNamesFC.HAU_CODE10, 3622, 2, U16, R, GroupsFC.HISTORICAL_AUDIT, 0, false);
            // Twelve read-only floats at 7112 to 7123. BH_DATE and BH_METER_ID are declared FLOAT
            // like the rest. 7102 to 7111 get no entry here.
            addElement(RegisterNamesFC.BH_DATE, 7112, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_METER_ID, 7113, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_FLOW_HOUR, 7114, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_BAT_NET, 7115, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_BAT_MAS, 7116, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_BAT_ENG, 7117, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_DP, 7118, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_TF, 7119, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_PF, 7120, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_DP_EXT, 7121, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_HV, 7122, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            addElement(RegisterNamesFC.BH_SG, 7123, 4, FLT, R, GroupsFC.HISTORICAL_DAILY_MONTH, 0, false);
            // Six read-write request words, 3623 to 3628. The report pointers that follow at 3629
            // to 3635 are read-only.
            addElement(RegisterNamesFC.CAPTURE_HDAY_REQUEST, 3623, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.CAPTURE_HMONTH_REQUEST, 3624, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.CAPTURE_HHOUR_REQUEST, 3625, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.CAPTURE_HALARM_REQUEST, 3626, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.CAPTURE_AUDIT_REQUEST, 3627, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.CAPTURE_VERIFY_REQUEST, 3628, 2, U16, RW, GroupsFC.REPORTS_REQUEST, 0, false);
            addElement(RegisterNamesFC.RPT_HOUR_POINTER, 3629, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_DAY_POINTER, 3630, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_MONTH_POINTER, 3631, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_ALRM_POINTER, 3632, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_AUDIT_POINTER, 3633, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_DAY_HR_POINTER, 3634, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            addElement(RegisterNamesFC.RPT_MTH_DAY_POINTER, 3635, 2, U16, R, GroupsFC.RPT_POINTER, 0, false);
            // Five hourly packets of fourteen addresses each: DATE and TIME take two each, then
            // ten floats take one each. Packet k (00 to 04) starts at 44001 + 14k, so packet 04
            // begins at 44057 and PK1_SG_04 at 44070 is the last entry. Here TIME is declared
            // UINT32 while DATE uses the DATE type.
            addElement(RegisterNamesFC.PK1_DATE_00, 44001, 4, DAT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TIME_00, 44003, 4, U32, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_FLOW_00, 44005, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_GRO_00, 44006, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_NET_00, 44007, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_MAX_00, 44008, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_ENG_00, 44009, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TF_00, 44010, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_PF_00, 44011, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_00, 44012, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_EXT_00, 44013, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_SG_00, 44014, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DATE_01, 44015, 4, DAT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TIME_01, 44017, 4, U32, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_FLOW_01, 44019, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_GRO_01, 44020, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_NET_01, 44021, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_MAX_01, 44022, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_ENG_01, 44023, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TF_01, 44024, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_PF_01, 44025, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_01, 44026, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_EXT_01, 44027, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_SG_01, 44028, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DATE_02, 44029, 4, DAT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TIME_02, 44031, 4, U32, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_FLOW_02, 44033, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_GRO_02, 44034, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_NET_02, 44035, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_MAX_02, 44036, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_ENG_02, 44037, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TF_02, 44038, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_PF_02, 44039, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_02, 44040, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_EXT_02, 44041, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_SG_02, 44042, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DATE_03, 44043, 4, DAT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TIME_03, 44045, 4, U32, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_FLOW_03, 44047, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_GRO_03, 44048, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_NET_03, 44049, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_MAX_03, 44050, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_ENG_03, 44051, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TF_03, 44052, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_PF_03, 44053, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_03, 44054, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_EXT_03, 44055, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_SG_03, 44056, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DATE_04, 44057, 4, DAT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TIME_04, 44059, 4, U32, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_FLOW_04, 44061, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_GRO_04, 44062, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_NET_04, 44063, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_MAX_04, 44064, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_ENG_04, 44065, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_TF_04, 44066, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_PF_04, 44067, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_04, 44068, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_DP_EXT_04, 44069, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            addElement(RegisterNamesFC.PK1_SG_04, 44070, 4, FLT, R, GroupsFC.PACKET_HOUR, 0, false);
            // Fifteen calibration records, 0 to 14, with the same nine-address layout as the audit
            // records: record n starts at 3636 + 9n. The CODE of record 14, at 3770, is followed
            // by PROGRAM_VARIABLE_UPDATE at 3771.
            addElement(RegisterNamesFC.VERF_DATE_0, 3636, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_0, 3638, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_0, 3640, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_0, 3642, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_0, 3644, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_1, 3645, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_1, 3647, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_1, 3649, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_1, 3651, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_1, 3653, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_2, 3654, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_2, 3656, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_2, 3658, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_2, 3660, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_2, 3662, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_3, 3663, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_3, 3665, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_3, 3667, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_3, 3669, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_3, 3671, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_4, 3672, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_4, 3674, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_4, 3676, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_4, 3678, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_4, 3680, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_5, 3681, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_5, 3683, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_5, 3685, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_5, 3687, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_5, 3689, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_6, 3690, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_6, 3692, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_6, 3694, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_6, 3696, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_6, 3698, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_7, 3699, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_7, 3701, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_7, 3703, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_7, 3705, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_7, 3707, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION, 0, false);
            // The group changes here at record 8 (3708) while the nine-address layout continues.
            // Records 0 to 7 fill 3636 to 3707 in HISTORICAL_CALIBRATION.
            addElement(RegisterNamesFC.VERF_DATE_8, 3708, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_8, 3710, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_8, 3712, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_8, 3714, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_8, 3716, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_9, 3717, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_9, 3719, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_9, 3721, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_9, 3723, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_9, 3725, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_10, 3726, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_10, 3728, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_10, 3730, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_10, 3732, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_10, 3734, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_11, 3735, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_11, 3737, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_11, 3739, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_11, 3741, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_11, 3743, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_12, 3744, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_12, 3746, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_12, 3748, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_12, 3750, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_12, 3752, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_13, 3753, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_13, 3755, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_13, 3757, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_13, 3759, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_13, 3761, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_DATE_14, 3762, 4, DAT, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_TIME_14, 3764, 4, TIM, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_OLD_14, 3766, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_NEW_14, 3768, 4, U32, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            addElement(RegisterNamesFC.VERF_CODE_14, 3770, 2, U16, R, GroupsFC.HISTORICAL_CALIBRATION2, 0, false);
            // Five read-only floats in PVAR1, 7124 to 7128, directly after the BH floats.
            addElement(RegisterNamesFC.HR_PROG_VAR_01, 7124, 4, FLT, R, GroupsFC.PVAR1, 0, false);
            addElement(RegisterNamesFC.HR_PROG_VAR_02, 7125, 4, FLT, R, GroupsFC.PVAR1, 0, false);
            addElement(RegisterNamesFC.HR_PROG_VAR_03, 7126, 4, FLT, R, GroupsFC.PVAR1, 0, false);
            addElement(RegisterNamesFC.HR_PROG_VAR_04, 7127, 4, FLT, R, GroupsFC.PVAR1, 0, false);
            addElement(RegisterNamesFC.HR_PROG_VAR_05, 7128, 4, FLT, R, GroupsFC.PVAR1, 0, false);
            // PAK_LSTMTH holds seventeen read-only floats at 45023 to 45039, then five 32-bit
            // words at two addresses each, 45040 to 45049.
            addElement(RegisterNamesFC.PK2_SG, 45023, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_N2, 45024, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_CO2, 45025, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_HV, 45026, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_PIPEID, 45027, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_ORIFICE, 45028, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_BTEMP, 45029, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_BPRESS, 45030, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_ATPRESS, 45031, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_DP_OFF, 45032, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_FLTIME, 45033, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_NET, 45034, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_ENERGY, 45035, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_TEMP, 45036, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_PRESS, 45037, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_DP, 45038, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_DPEXT, 45039, 4, FLT, R, GroupsFC.PAK_LSTMTH, 0, false);
            // From PK2_FLAGS onward the step is two addresses, since these are 32-bit. PK2_DATE,
            // MONTH, YEAR and DAY are declared UINT32 here, not as DATE values.
            addElement(RegisterNamesFC.PK2_FLAGS, 45040, 4, U32, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_DATE, 45042, 4, U32, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_MONTH, 45044, 4, U32, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_YEAR, 45046, 4, U32, R, GroupsFC.PAK_LSTMTH, 0, false);
            addElement(RegisterNamesFC.PK2_DAY, 45048, 4, U32, R, GroupsFC.PAK_LSTMTH, 0, false);
            // PAK_LSTMTH2 starts with a 32-bit index at 45067 to 45068, then holds eight sets (0
            // to 7) of seven floats. Set k starts at 45069 + 7k, in the order AFLTIME, NETTOT,
            // ETOTAL, ATEMP, APRESS, ADP, ADPEXT. Set 7 begins at 45118, and PK2_ADPEXT_7 at 45124
            // is the last entry.
            addElement(RegisterNamesFC.PK2_INDEX, 45067, 4, U32, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_0, 45069, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_0, 45070, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_0, 45071, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_0, 45072, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_0, 45073, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_0, 45074, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_0, 45075, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_1, 45076, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_1, 45077, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_1, 45078, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_1, 45079, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_1, 45080, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_1, 45081, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_1, 45082, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_2, 45083, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_2, 45084, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_2, 45085, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_2, 45086, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_2, 45087, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_2, 45088, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_2, 45089, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_3, 45090, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_3, 45091, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_3, 45092, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_3, 45093, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_3, 45094, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_3, 45095, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_3, 45096, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_4, 45097, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_4, 45098, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_4, 45099, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_4, 45100, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_4, 45101, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_4, 45102, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_4, 45103, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_5, 45104, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_5, 45105, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_5, 45106, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_5, 45107, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_5, 45108, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_5, 45109, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_5, 45110, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_6, 45111, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_6, 45112, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_6, 45113, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_6, 45114, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_6, 45115, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_6, 45116, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_6, 45117, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_AFLTIME_7, 45118, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_NETTOT_7, 45119, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ETOTAL_7, 45120, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ATEMP_7, 45121, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_APRESS_7, 45122, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADP_7, 45123, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            addElement(RegisterNamesFC.PK2_ADPEXT_7, 45124, 4, FLT, R, GroupsFC.PAK_LSTMTH2, 0, false);
            // CURRENT_MONTH holds DATE at 45300 to 45301 and TIME at 45302 to 45303, then nine
            // floats at one address each, 45304 to 45312.
            addElement(RegisterNamesFC.CURR_MONTH_DATE, 45300, 4, DAT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_TIME, 45302, 4, TIM, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_FLOWTIME, 45304, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_AVG_PF, 45305, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_AVG_TF, 45306, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_GROSS_TOTAL, 45307, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_NET_TOTAL, 45308, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_MASS_TOTAL, 45309, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_ENEGRY, 45310, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_AVG_DP, 45311, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            addElement(RegisterNamesFC.CURR_MONTH_AVG_DPEXP, 45312, 4, FLT, R, GroupsFC.CURRENT_MONTH, 0, false);
            // The month pointer is a float at 7129 in its own group, not a word beside the
            // RPT_POINTER entries. It sits between the PVAR1 floats and BH_PERCENT1 at 7130.
            addElement(RegisterNamesFC.CURR_MONTH_POINTER, 7129, 4, FLT, R, GroupsFC.CURR_MONTH_POINTER, 0, false);
            // Three read-write command words, 3771 to 3773, in UPDATE1 and RECALC. None is flagged
            // as configuration.
            addElement(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE, 3771, 2, U16, RW, GroupsFC.UPDATE1, 0, false);
            addElement(RegisterNamesFC.BOOLEAN_STATEMENT_UPDATE, 3772, 2, U16, RW, GroupsFC.UPDATE1, 0, false);
            addElement(RegisterNamesFC.AGA8_RECALC, 3773, 2, U16, RW, GroupsFC.RECALC, 0, false);
            // Twenty-one read-only percentages in HISTORY2, BH_PERCENTn at 7129 + n, from 7130 to
            // 7150.
            addElement(RegisterNamesFC.BH_PERCENT1, 7130, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT2, 7131, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT3, 7132, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT4, 7133, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT5, 7134, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT6, 7135, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT7, 7136, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT8, 7137, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT9, 7138, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT10, 7139, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT11, 7140, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT12, 7141, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT13, 7142, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT14, 7143, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT15, 7144, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT16, 7145, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT17, 7146, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT18, 7147, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT19, 7148, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT20, 7149, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            addElement(RegisterNamesFC.BH_PERCENT21, 7150, 4, FLT, R, GroupsFC.HISTORY2, 0, false);
            // The EXCEPTION_BIT_MASK group holds two configuration words at 3774 and 3775, ahead
            // of the timers.
            addElement(RegisterNamesFC.EXCEPTION_BIT_MASK, 3774, 2, U16, RW, GroupsFC.EXCEPTION_BIT_MASK, 0, true);
            addElement(RegisterNamesFC.REPORT_BY_EXCEPTION, 3775, 2, U16, RW, GroupsFC.EXCEPTION_BIT_MASK, 0, true);
            // Fourteen timers, EXCEPTION_TIMER_n at 3776 + n, from 3776 to 3789.
            // addAnalogFailCodeRegisters starts at 3790, right after them.
            addElement(RegisterNamesFC.EXCEPTION_TIMER_0, 3776, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_1, 3777, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_2, 3778, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_3, 3779, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_4, 3780, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_5, 3781, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_6, 3782, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_7, 3783, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_8, 3784, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_9, 3785, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_10, 3786, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_11, 3787, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_12, 3788, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_TIMER_13, 3789, 2, U16, RW, GroupsFC.EXCEPTION_TIMER, 0, true);
            // Twelve limits, EXCEPTION_LIMIT_n at 7151 + n, from 7151 to 7162. There are fourteen
            // timers but twelve limits, so timer numbers 12 and 13 have no limit entry of the same
            // number.
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_0, 7151, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_1, 7152, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_2, 7153, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_3, 7154, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_4, 7155, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_5, 7156, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_6, 7157, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_7, 7158, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_8, 7159, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_9, 7160, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_10, 7161, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            addElement(RegisterNamesFC.EXCEPTION_LIMIT_11, 7162, 4, FLT, RW, GroupsFC.EXCEPTION_LIMIT, 0, true);
            // BATTERY_ALARM_LL at 7163 is the last float of this method. addAnalogInConfRegisters
            // continues at 7164.
            addElement(RegisterNamesFC.BATTERY_ALARM_LL, 7163, 4, FLT, RW, GroupsFC.BATTERY_ALARM, 0, true);
        }

        /// <summary>
        /// The ANALOG_FAIL_CODE group as the E-Chart+ and E-Plus TS maps have it.
        /// </summary>
        protected void addAnalogFailCodeRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Six configuration words, 3790 to 3795, in the order IN1, IN2, IN3, IN4, IN6, RTD.
            // The addresses follow call order, not input number. The helpers leave 3796 to 3823
            // without entries before the mode words at 3824.
            addElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, 3790, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_FAIL_CODE, 3791, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_FAIL_CODE, 3792, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_FAIL_CODE, 3793, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_FAIL_CODE, 3794, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, 3795, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
        }

        /// <summary>
        /// The ANALOG_IN_CONF group as the E-Chart+, E-Plus TS and FlowPro maps have it.
        /// </summary>
        protected void addAnalogInConfRegisters() {
            const global::MBusTable.ModbusValueType FLT = global::MBusTable.ModbusValueType.FLOAT;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Twenty-eight floats, 7164 to 7191. Inputs 1 to 3 take five each (4MA, 20MA, LO, HI,
            // MAINTAINS), and the RTD takes three (LO, HI, MAINTAINS) at 7179 to 7181. Inputs 4
            // and 6 then take five each, so input 4 starts at 7182, not at 7179 where five per
            // input would put it.
            addElement(RegisterNamesFC.ANALOG_IN1_4MA, 7164, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_20MA, 7165, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_LO, 7166, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_HI, 7167, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, 7168, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_4MA, 7169, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_20MA, 7170, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_LO, 7171, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_HI, 7172, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_MAINTAINS, 7173, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_4MA, 7174, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_20MA, 7175, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_LO, 7176, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_HI, 7177, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_MAINTAINS, 7178, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_LO, 7179, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_HI, 7180, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, 7181, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_4MA, 7182, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_20MA, 7183, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_LO, 7184, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_HI, 7185, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_MAINTAINS, 7186, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_4MA, 7187, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_20MA, 7188, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_LO, 7189, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_HI, 7190, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_MAINTAINS, 7191, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
        }

        /// <summary>
        /// The ANALOG_IN_MODE group as the E-Chart+ and FlowPro maps have it.
        /// </summary>
        protected void addAnalogInModeRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Seven words, 3824 to 3830: input modes 1 to 6 in order, including input 5, then
            // AO_1_MODE. addAssignsRegisters continues at 3831.
            addElement(RegisterNamesFC.ANALOG_IN1_MODE, 3824, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_MODE, 3825, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_MODE, 3826, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_MODE, 3827, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN5_MODE, 3828, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_MODE, 3829, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.AO_1_MODE, 3830, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
        }

        /// <summary>
        /// The ASSIGNS group as the E-Chart+ and FlowPro maps have it.
        /// </summary>
        protected void addAssignsRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Twenty configuration words in one ASSIGNS group, 3831 to 3850. Each call is written
            // out, so inserting one means renumbering every later address by hand.
            addElement(RegisterNamesFC.BSW_ASSIGN, 3831, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.DP_ASSIGN, 3832, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.TF_ASSIGN, 3833, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE1_ASSIGN, 3834, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE2_ASSIGN, 3835, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.PULSE_WIDTH, 3836, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.PF_ASSIGN, 3837, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE3_ASSIGN, 3838, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE4_ASSIGN, 3839, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.RTD_OR_ANALOG_IN, 3840, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS_ASSIGN, 3841, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS2_ASSIGN, 3842, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS3_ASSIGN, 3843, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS4_ASSIGN, 3844, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SWITCH1_ASSIGN, 3845, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SWITCH2_ASSIGN, 3846, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.ANALOG_OUT_ASSIGN, 3847, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AGA7_FREQ_IO, 3848, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AUX1_FREQ_IO, 3849, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AUX2_FREQ_IO, 3850, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
        }

        /// <summary>
        /// The PID_CONTROL group in its seven-register form (auto and the flow and pressure loop
        /// settings) as the E-Lite and FlowPro maps have it.
        /// </summary>
        protected void addPidControlLoopRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Seven configuration words in PID_CONTROL, from PID_AUTO at 2943 through
            // PID_PRESSURE_SERVICE at 2949.
            addElement(RegisterNamesFC.PID_AUTO, 2943, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_FLOW_LOOP_USED, 2944, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_FLOW_ACTING, 2945, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_PRESSURE_LOOP_USED, 2946, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_PRESSURE_ACTING, 2947, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_FLOW_SERVICE, 2948, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_PRESSURE_SERVICE, 2949, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
        }

        /// <summary>
        /// The PID_CONTROL group in its eleven-register form (through PID_FLOW_INPUT) as the
        /// E-Chart+ and E-Lite EXP maps have it: the seven-register form, then four more.
        /// </summary>
        protected void addPidControlRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // The shared seven come first, so the eleven-register form is those seven plus
            // PID_SIGNAL to PID_FLOW_INPUT at 2950 to 2953. A map that called both this and
            // addPidControlLoopRegisters would forward the seven names twice. The wrapped table
            // would then handle the duplicate names in whatever way it does.
            addPidControlLoopRegisters();
            addElement(RegisterNamesFC.PID_SIGNAL, 2950, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_FLOW_BASE, 2951, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_PRESSURE_BASE, 2952, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
            addElement(RegisterNamesFC.PID_FLOW_INPUT, 2953, 2, U16, RW, GroupsFC.PID_CONTROL, 0, true);
        }

        /// <summary>
        /// The PACKET_DAY_HOUR group as the E-Chart, E-Chart+, E-Lite and E-Lite EXP maps have it.
        /// </summary>
        protected void addPacketDayHourRegisters() {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.ModbusValueType U32 = global::MBusTable.ModbusValueType.UINT32;
            const global::MBusTable.Permission R = global::MBusTable.Permission.READ;
            // A 32-bit date-hour word at 46000 to 46001, then twenty-four hourly triples (0 to
            // 23), each two 32-bit values and one 16-bit value, five addresses in all. Hour h
            // starts at 46002 + 5h, so hour 23 begins at 46117 and its PK3_2_23 at 46121 ends the
            // group.
            addElement(RegisterNamesFC.PK3_DATE_HR, 46000, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_0, 46002, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_0, 46004, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_0, 46006, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_1, 46007, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_1, 46009, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_1, 46011, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_2, 46012, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_2, 46014, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_2, 46016, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_3, 46017, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_3, 46019, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_3, 46021, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_4, 46022, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_4, 46024, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_4, 46026, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_5, 46027, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_5, 46029, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_5, 46031, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_6, 46032, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_6, 46034, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_6, 46036, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_7, 46037, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_7, 46039, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_7, 46041, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_8, 46042, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_8, 46044, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_8, 46046, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_9, 46047, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_9, 46049, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_9, 46051, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_10, 46052, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_10, 46054, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_10, 46056, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_11, 46057, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_11, 46059, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_11, 46061, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_12, 46062, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_12, 46064, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_12, 46066, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_13, 46067, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_13, 46069, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_13, 46071, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_14, 46072, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_14, 46074, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_14, 46076, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_15, 46077, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_15, 46079, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_15, 46081, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_16, 46082, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_16, 46084, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_16, 46086, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_17, 46087, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_17, 46089, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_17, 46091, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_18, 46092, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_18, 46094, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_18, 46096, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_19, 46097, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_19, 46099, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_19, 46101, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_20, 46102, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_20, 46104, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_20, 46106, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_21, 46107, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_21, 46109, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_21, 46111, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_22, 46112, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_22, 46114, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_22, 46116, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_0_23, 46117, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_1_23, 46119, 4, U32, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
            addElement(RegisterNamesFC.PK3_2_23, 46121, 2, U16, R, GroupsFC.PACKET_DAY_HOUR, 0, false);
        }

        /// <summary>
        /// Viscosity, DP cut-off and K factor at the end of a family model's METER_DATA group, from
        /// address: the group the meter settings windows and the CFX export's pre-read list read.
        /// </summary>
        protected void addMeterFactorRegisters(ushort address) {
            // VISCOSITY goes at address, DP_CUTOFF at address + 1 and K_FACTOR at address + 2. The
            // caller picks address so these land after its own METER_DATA entries.
            RegisterNamesFC[] names = { RegisterNamesFC.VISCOSITY, RegisterNamesFC.DP_CUTOFF, RegisterNamesFC.K_FACTOR };
            // Read-write and flagged as configuration, unlike the other addFloatRun callers in
            // this class, which add read-only floats that are not configuration.
            addFloatRun(names, address, global::MBusTable.Permission.READ_WRITE, GroupsFC.METER_DATA, true);
        }

        /// <summary>
        /// The report totals, gas composition and heating value (RPT_*) and the base conditions
        /// (MH_*) at the end of a family model's CURRENT_VIEW1 group, from address: the live group
        /// the configuration screen polls and the CFX and PRIRONOR export reads before it fills its
        /// files.
        /// </summary>
        protected void addReportViewRegisters(ushort address) {
            // Thirty-six names: eight totals, twenty-one percentages, the heating value and six MH
            // values. With address 7752 they occupy 7752 to 7787.
            RegisterNamesFC[] names = {
                RegisterNamesFC.RPT_GROSS, RegisterNamesFC.RPT_NET, RegisterNamesFC.RPT_MASS, RegisterNamesFC.RPT_ENERGY,
                RegisterNamesFC.RPT_CUM_GROSS, RegisterNamesFC.RPT_CUM_NET, RegisterNamesFC.RPT_CUM_MASS, RegisterNamesFC.RPT_CUM_ENERGY,
                RegisterNamesFC.RPT_PERCENT1, RegisterNamesFC.RPT_PERCENT2, RegisterNamesFC.RPT_PERCENT3, RegisterNamesFC.RPT_PERCENT4,
                RegisterNamesFC.RPT_PERCENT5, RegisterNamesFC.RPT_PERCENT6, RegisterNamesFC.RPT_PERCENT7, RegisterNamesFC.RPT_PERCENT8,
                RegisterNamesFC.RPT_PERCENT9, RegisterNamesFC.RPT_PERCENT10, RegisterNamesFC.RPT_PERCENT11, RegisterNamesFC.RPT_PERCENT12,
                RegisterNamesFC.RPT_PERCENT13, RegisterNamesFC.RPT_PERCENT14, RegisterNamesFC.RPT_PERCENT15, RegisterNamesFC.RPT_PERCENT16,
                RegisterNamesFC.RPT_PERCENT17, RegisterNamesFC.RPT_PERCENT18, RegisterNamesFC.RPT_PERCENT19, RegisterNamesFC.RPT_PERCENT20,
                RegisterNamesFC.RPT_PERCENT21, RegisterNamesFC.RPT_HEATING_VALUE, RegisterNamesFC.MH_N2, RegisterNamesFC.MH_CO2,
                RegisterNamesFC.MH_HV, RegisterNamesFC.MH_BTEMP, RegisterNamesFC.MH_BPRESS, RegisterNamesFC.MH_ATPRESS
            };
            // Read-only and not configuration. Nothing here checks for overlap, so the caller must
            // leave thirty-six free addresses from address.
            addFloatRun(names, address, global::MBusTable.Permission.READ, GroupsFC.CURRENT_VIEW1, false);
        }

        /// <summary>
        /// The PID loop values in a family model's ANALOG_DIAGNOSTIC group, from address: the PID
        /// Data popup opens from the analog output panel, whose gauge polls that group.
        /// </summary>
        protected void addPidCurrentValueRegisters(ushort address) {
            // Five PID floats, from address to address + 4. The last two enum members keep the
            // CURRNET spelling, and since names are stored through ToString, that spelling is the
            // stored name.
            RegisterNamesFC[] names = {
                RegisterNamesFC.PID_CURRENT_VALUES_PRESSURE, RegisterNamesFC.PID_CURRENT_VALUES_FLOW, RegisterNamesFC.PID_CURRENT_VALUES_OUTPUT,
                RegisterNamesFC.PID_CURRNET_VALUES_FLOW_OUTPUT, RegisterNamesFC.PID_CURRNET_VALUES_PRESSURE_OUTPUT
            };
            addFloatRun(names, address, global::MBusTable.Permission.READ, GroupsFC.ANALOG_DIAGNOSTIC, false);
        }

        /// <summary>
        /// The MULTI_VAR_LIVE group as the E-Chart, E-Chart+ and FlowPro maps have it: the
        /// multivariable's live values and status.
        /// </summary>
        protected void addMultiVarLiveRegisters() {
            // Four read-only floats at the fixed addresses 7711 to 7714. The verification floats
            // begin at 7721.
            RegisterNamesFC[] names = { RegisterNamesFC.MV_DP_LIVE, RegisterNamesFC.MV_PF_LIVE, RegisterNamesFC.MV_TF_LIVE, RegisterNamesFC.MV_STATUS };
            addFloatRun(names, 7711, global::MBusTable.Permission.READ, GroupsFC.MULTI_VAR_LIVE, false);
        }

        /// <summary>
        /// The CURRENT_VIEW1 group as the E-Lite and E-Lite EXP maps have it: the live values
        /// their screens poll, the report values and base conditions, then the battery voltage.
        /// </summary>
        protected void addLiteCurrentViewRegisters() {
            // Eleven live values from 7741, ending at 7751. That is why the report view below
            // starts at 7752.
            RegisterNamesFC[] names = {
                RegisterNamesFC.ANALOG_TF_ENCLO, RegisterNamesFC.ANALOG_SOLAR_BAT_VOLTAGE, RegisterNamesFC.MV_DP_LIVE, RegisterNamesFC.MV_PF_LIVE,
                RegisterNamesFC.MV_TF_LIVE, RegisterNamesFC.CURRENT_BSW, RegisterNamesFC.CURRENT_DP, RegisterNamesFC.CURRENT_TF,
                RegisterNamesFC.CURRENT_PF, RegisterNamesFC.CURRENT_SG, RegisterNamesFC.MV_STATUS
            };
            addFloatRun(names, 7741, global::MBusTable.Permission.READ, GroupsFC.CURRENT_VIEW1, false);
            // With thirty-six report names from 7752, the last one lands at 7787 and the battery
            // voltage takes the next address, 7788. Changing the length of the first list without
            // moving 7752 and 7788 would overlap entries or leave a gap.
            addReportViewRegisters(7752);
            // Added directly rather than through addFloatRun, but with the same FLOAT, READ and
            // non-configuration settings.
            addElement(RegisterNamesFC.ANALOG_BAT_VOLTAGE, 7788, 4, global::MBusTable.ModbusValueType.FLOAT, global::MBusTable.Permission.READ, GroupsFC.CURRENT_VIEW1, 0, false);
        }

        /// <summary>
        /// Floats, one address each from address, in the order given.
        /// </summary>
        private void addFloatRun(RegisterNamesFC[] names, ushort address, global::MBusTable.Permission permission, GroupsFC group, bool isCFG) {
            // An empty array adds nothing. The address for names[i] is computed as int and then
            // cast to ushort: with address 7752 and i = 35 it is 7787. The cast is unchecked by
            // default, so a run that went past 65535 would wrap around to low addresses.
            for (int i = 0; i < names.Length; i++)
            {
                addElement(names[i], (ushort)(address + i), 4, global::MBusTable.ModbusValueType.FLOAT, permission, group, 0, isCFG);
            }
        }

        /// <summary>
        /// The data-verification registers every model has: the tester values (VERIFICATION_VALUE
        /// group) and the verify flags (VERIFY group) of the multivariable inputs, then of the
        /// model's analog inputs and its RTD, the inputs DataVerification offers.
        /// </summary>
        protected void addVerificationRegisters(int analogInputs, bool rtd) {
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.ModbusValueType FLT = global::MBusTable.ModbusValueType.FLOAT;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // The tester value and the three multivariable values are floats at 7721 to 7724. The
            // VERIFY flags are one-word entries starting at 6621.
            addElement(RegisterNamesFC.VERIFICATION_VALUE, 7721, 4, FLT, RW, GroupsFC.VERIFICATION_VALUE, 0, false);
            addElement(RegisterNamesFC.VERIFY_VALUE_MB_DP, 7722, 4, FLT, RW, GroupsFC.VERIFICATION_VALUE, 0, false);
            addElement(RegisterNamesFC.VERIFY_VALUE_MB_PF, 7723, 4, FLT, RW, GroupsFC.VERIFICATION_VALUE, 0, false);
            addElement(RegisterNamesFC.VERIFY_VALUE_MB_TF, 7724, 4, FLT, RW, GroupsFC.VERIFICATION_VALUE, 0, false);
            // The three multivariable flags are always added, at 6621 to 6623, whatever the
            // arguments. The analog and RTD flags after them depend on analogInputs and rtd.
            addElement(RegisterNamesFC.VERIFY_MB_DP, 6621, 2, U16, RW, GroupsFC.VERIFY, 0, false);
            addElement(RegisterNamesFC.VERIFY_MB_PF, 6622, 2, U16, RW, GroupsFC.VERIFY, 0, false);
            addElement(RegisterNamesFC.VERIFY_MB_TF, 6623, 2, U16, RW, GroupsFC.VERIFY, 0, false);
            // An analogInputs of 0 or less adds no analog flags. For analogInputs = 3 the loop
            // adds AI1_VERIFY at 6624, AI1_VERIFY + 1 at 6625 and AI1_VERIFY + 2 at 6626.
            for (int i = 0; i < analogInputs; i++)
            {
                // AI1_VERIFY + i is enum arithmetic: it names the member whose value is i past
                // AI1_VERIFY, so the enum must list the analog verify members one after another. A
                // value past the last defined member still compiles, but its ToString gives a
                // number instead of a name, and that number becomes the stored name.
                addElement(RegisterNamesFC.AI1_VERIFY + i, (ushort)(6624 + i), 2, U16, RW, GroupsFC.VERIFY, 0, false);
            }
            if (rtd)
            {
                // The RTD flag takes the address after the last analog flag: 6627 for three
                // inputs, and 6624 when analogInputs is 0.
                addElement(RegisterNamesFC.RTD_VERIFY, (ushort)(6624 + analogInputs), 2, U16, RW, GroupsFC.VERIFY, 0, false);
            }
        }

        /// <summary>
        /// The CHART_DATA group as the E-Chart, E-Chart+ and E-Lite EXP maps have it.
        /// </summary>
        protected void addChartDataRegisters() {
            const global::MBusTable.ModbusValueType U32 = global::MBusTable.ModbusValueType.UINT32;
            const global::MBusTable.Permission R = global::MBusTable.Permission.READ;
            // Sixty-one read-only 32-bit values, CHART_00 to CHART_60, at 48000 + 2n. CHART_60 is
            // therefore at 48120 to 48121.
            addElement(RegisterNamesFC.CHART_00, 48000, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_01, 48002, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_02, 48004, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_03, 48006, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_04, 48008, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_05, 48010, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_06, 48012, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_07, 48014, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_08, 48016, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_09, 48018, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_10, 48020, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_11, 48022, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_12, 48024, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_13, 48026, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_14, 48028, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_15, 48030, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_16, 48032, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_17, 48034, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_18, 48036, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_19, 48038, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_20, 48040, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_21, 48042, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_22, 48044, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_23, 48046, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_24, 48048, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_25, 48050, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_26, 48052, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_27, 48054, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_28, 48056, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_29, 48058, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_30, 48060, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_31, 48062, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_32, 48064, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_33, 48066, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_34, 48068, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_35, 48070, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_36, 48072, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_37, 48074, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_38, 48076, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_39, 48078, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_40, 48080, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_41, 48082, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_42, 48084, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_43, 48086, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_44, 48088, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_45, 48090, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_46, 48092, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_47, 48094, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_48, 48096, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_49, 48098, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_50, 48100, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_51, 48102, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_52, 48104, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_53, 48106, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_54, 48108, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_55, 48110, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_56, 48112, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_57, 48114, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_58, 48116, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_59, 48118, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
            addElement(RegisterNamesFC.CHART_60, 48120, 4, U32, R, GroupsFC.CHART_DATA, 0, false);
        }

        /// <summary>
        /// Left empty here; subclasses must not rely on their own fields, which are not yet
        /// initialized when this runs.
        /// </summary>
        public virtual void modBusTableInitialization() { }
    }
}

#region

using System.Collections;
using System.Windows;
using ModBusDriver;
using MBusTable;

#endregion

namespace Dynacom.ModbusTables
{
    public class MBusTable
    {
        private readonly global::MBusTable.ModBusTable _mbusTable;
        private readonly ModBusParameter _modbusParameter = new ModBusParameter();

        /// <summary>
        /// Base for device register maps; a subclass overrides modBusTableInitialization to add its
        /// registers, which runs inside this constructor before the subclass constructor body.
        /// </summary>
        public MBusTable(ref ArrayList modbusTable) {
            // The caller's list is emptied first so the table holds only the registers added
            // during initialization.
            modbusTable.Clear();
            _mbusTable = new global::MBusTable.ModBusTable(_modbusParameter, null) {modbusTable = modbusTable};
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
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG);
        }

        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, ushort floatInferred) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG,
                floatInferred);
        }

        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, object min, object max) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG, min,
                max);
        }

        internal void addElement(RegisterNamesFC name, ushort address, ushort bytes, global::MBusTable.ModbusValueType type,
            global::MBusTable.Permission permission, GroupsFC group, object value, bool isCFG, object min, object max,
            ushort floatInferred) {
            _mbusTable.addElement(name.ToString(), address, bytes, type, permission, group.ToString(), value, isCFG,
                min, max, floatInferred);
        }

        /// <summary>
        /// Left empty here; subclasses must not rely on their own fields, which are not yet
        /// initialized when this runs.
        /// </summary>
        public virtual void modBusTableInitialization() { }
    }
}

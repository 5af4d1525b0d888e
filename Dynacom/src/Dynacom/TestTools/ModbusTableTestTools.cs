using System.Collections;
using MBusTable;

namespace Dynacom.TestTools
{
    static class ModbusTableTestTools
    {
        /// <summary>
        /// Returns the first pair whose old register holds the named variable, or null when the old
        /// table has no such variable.
        /// </summary>
        public static ModbusTableElementPair getElement(string variableName, ArrayList modbusTablePair)
        {
            foreach (ModbusTableElementPair element in modbusTablePair)
            {
                if (element.elementOld.variableName == variableName)
                    return element;
            }

            return null;
        }

        /// <summary>
        /// Pairs each element of the old table (ModbusTableElementOldSW) with the element of the
        /// program's table (ModBusTableElement) at the same address, in the old table's order.
        /// </summary>
        public static ArrayList getModbusTablePair(ArrayList modbusTableOld, ArrayList modbusTableNew)
        {
            ArrayList modbusTablePair = new ArrayList();
            foreach (ModbusTableElementOldSW elementOld in modbusTableOld)
            {
                ModBusTableElement elementNew = new ModBusTableElement();
                foreach (ModBusTableElement element in modbusTableNew)
                {
                    if (element.address == elementOld.registerAddress)
                    {
                        elementNew = element;
                        break;
                    }
                }

                modbusTablePair.Add(new ModbusTableElementPair(elementOld, elementNew));
            }

            return modbusTablePair;
        }
    }
}

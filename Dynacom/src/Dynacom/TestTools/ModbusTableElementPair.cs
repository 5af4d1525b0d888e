using MBusTable;

namespace Dynacom.TestTools
{
    /// <summary>
    /// One register of the old firmware's Modbus table paired with the program's register at the
    /// same address. When the program's table has no register there, elementNew is an empty
    /// element whose address is 0.
    /// </summary>
    public class ModbusTableElementPair
    {
        public int address;
        public ModbusTableElementOldSW elementOld;
        public ModBusTableElement elementNew;

        public ModbusTableElementPair(ModbusTableElementOldSW oldElement, ModBusTableElement newElement)
        {
            address = oldElement.registerAddress;
            elementOld = oldElement;
            elementNew = newElement;
        }
    }
}

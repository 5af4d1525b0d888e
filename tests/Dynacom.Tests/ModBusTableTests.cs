/*
 * Exercises ModBusTable's value conversion and register traffic. The first test converts set
 * values and raw register bytes per ModbusValueType with no connection. The second opens TCP to
 * the in-process flow computer of FlowComputerHost, then writes and reads single elements, groups
 * and packet records. It also checks that values too large for their registers make writes fail,
 * and it closes the connection at the end.
 */
using System.Collections;
using System.Globalization;
using MBusTable;
using ModBusDriver;
using Xunit;

namespace Dynacom.Tests
{
    public class ModBusTableTests
    {
        [Fact]
        public void TableOps_ConvertValuesPerType()
        {
            // This sets the culture for the current thread, so the formatted strings asserted
            // below use a dot as decimal separator whatever the machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var table = new ModBusTable(new ModBusParameter(), new ArrayList());
            table.addElement("FIXED", 3000, 2, ModbusValueType.INT16_FIXED2, Permission.READ_WRITE, "G", 12.3m, true);
            table.addElement("COUNT", 3001, 4, ModbusValueType.INT32, Permission.READ_WRITE, "G", "-5", true);
            table.addElement("FACTOR", 7000, 4, ModbusValueType.FLOAT, Permission.READ_WRITE, "F", 1.234567f, true);
            table.addElement("DATE", 3003, 4, ModbusValueType.DATE, Permission.READ, "G", 0, true);
            table.addElement("TIME", 3005, 4, ModbusValueType.TIME, Permission.READ, "G", 0, true);
            table.addElement("NAME", 3007, 8, ModbusValueType.STRING8, Permission.READ_WRITE, "G", "", true);

            ModBusTableElement fixedPoint = table.getElement("FIXED");
            // Two decimals on a signed 16-bit register give the range -32768/100 = -327.68 to
            // 32767/100 = 327.67, and 12.3 is shown as "12.30".
            Assert.Equal(new object[] { 12.3m, "12.30", -327.68m, 327.67m }, new[] { fixedPoint.valueCFG, fixedPoint.valueStringCFG, fixedPoint.valueMin, fixedPoint.valueMax });
            // The string "-5" given for an INT32 element is stored as the int -5.
            Assert.Equal(-5, table.getElementValue("COUNT"));
            Assert.Equal(1.2346f, table.getElementValue("FACTOR")); // four decimals by default

            // Register bytes, high byte first, as a read hands them over.
            table.setElementValue("FIXED", new byte[] { 0xFB, 0x2E });
            table.setElementValue("FACTOR", new byte[] { 0x00, 0x00, 0x40, 0x50 }); // CDAB
            table.setElementValue((ushort)3003, new byte[] { 0x00, 0x00, 0x7F, 0x0C }); // MMDDYY, as the program writes SYSTEM_DATE
            table.setElementValue((ushort)3005, new byte[] { 0x00, 0x01, 0xE2, 0x40 });
            table.setElementValue("NAME", new byte[] { 0x41, 0x42, 0, 0, 0, 0, 0, 0 });
            // 0xFB2E is -1234 as a signed 16-bit value, and two decimals make it -12.34.
            Assert.Equal(-12.34m, table.getElementValue("FIXED"));
            // The bytes 00 00 40 50 become 40 50 00 00 once the words are swapped, which is 3.25
            // as an IEEE float.
            Assert.Equal("3.2500", table.getElement("FACTOR").valueStringCFG);
            // 0x00007F0C is 32524, read as MMDDYY 03 25 24.
            Assert.Equal("03/25/2024", table.getElement("DATE").valueStringCFG);
            // 0x0001E240 is 123456, read as HHMMSS 12 34 56.
            Assert.Equal("12:34:56", table.getElement("TIME").valueStringCFG);
            // The trailing zero bytes are dropped from the STRING8 value.
            Assert.Equal("AB", table.getElementValue("NAME"));
        }

        [Fact]
        public void Table_RegistersGroupsAndPackets_OverTcp()
        {
            ModBusParameter parameter = FlowComputerHost.Tcp(Protocol.TCP);
            parameter.floatHiLoOrder = true;
            var table = new ModBusTable(new ModBusParameter(), new ArrayList());
            table.modbus.modbusParameter = parameter; // as the communication settings do (MainWindow 740)
            table.addElement("TEMP", 3400, 2, ModbusValueType.INT16_FIXED1, Permission.READ_WRITE, "G", 12.3m, true);
            table.addElement("COUNT", 3401, 4, ModbusValueType.INT32, Permission.READ_WRITE, "G", -5, true);
            table.addElement("FACTOR", 3500, 4, ModbusValueType.FLOAT, Permission.READ_WRITE, "GF", 2.5f, true);
            table.addElement("LEVEL", 3402, 2, ModbusValueType.INT16, Permission.READ_WRITE, "GI", (short)-7, true);
            table.addElement("SWAPPED", 3410, 8, ModbusValueType.STRING8S, Permission.READ_WRITE, "GS", "ABC", true);
            // Packet records as the reports read them: 601 type 1 at 47000, 411 at 45023.
            for (int i = 0; i < 122; i++)
                table.addElement("A" + i, (ushort)(47000 + i), 2, ModbusValueType.INT16, Permission.READ, "P601", 0, false);
            // With 122 two-byte registers, packet 601's reply is 244 bytes, so record r starts at
            // 601 + r * 122; packet 411, with 44 registers, starts record r at 411 + r * 44.
            for (int i = 0; i < 44; i++)
                table.addElement("K" + i, (ushort)(45023 + i), 2, ModbusValueType.INT16, Permission.READ, "P411", 0, false);
            // The connection must be open before any read or write below, and the error text
            // serves as the assertion message.
            Assert.True(table.modbus.openModBusCommunication(), table.modbus.errorMessage);

            // TEMP is written, its local value cleared, and then read back, so 12.3 can only come
            // from the device; with one decimal it travels as 123.
            Assert.True(table.writeRegister("TEMP"), table.errorMessage);
            table.setElementValue("TEMP", 0m);
            Assert.True(table.readRegister("TEMP"), table.errorMessage);
            Assert.Equal(12.3m, table.getElementValue("TEMP"));
            Assert.True(table.writeGroup("G"), table.modbus.errorMessage);
            table.setElementValue("TEMP", 0m);
            table.setElementValue("COUNT", 0);
            Assert.True(table.readGroup("G"), table.errorMessage);
            Assert.Equal(new object[] { 12.3m, -5 }, new[] { table.getElementValue("TEMP"), table.getElementValue("COUNT") });

            // The stand-in holds record r of packet P from P + r * (reply bytes / 2).
            Assert.True(table.modbus.writeRegInt16(601 + 5 * 122, 601), table.modbus.errorMessage);
            // 411 + 44 = 455 is record 1 of packet 411; K0 reads back as 411 after the
            // one-argument readPacketData, so that call read the record at 455.
            Assert.True(table.modbus.writeRegInt16(411 + 1 * 44, 411), table.modbus.errorMessage);
            // From here, floats use the four-byte register access, and FACTOR must still come back
            // as 2.5.
            parameter.floatFourByteRegister = true;
            float factor = 0;
            Assert.True(table.writeGroup("GF"), table.modbus.errorMessage);
            Assert.True(table.modbus.readFloat(3500, ref factor), table.modbus.errorMessage);
            Assert.Equal(2.5f, factor);
            // A one-element integer group after the four-byte float access goes out as one UINT16.
            Assert.True(table.writeGroup("GI"), table.modbus.errorMessage);
            table.setElementValue("LEVEL", (short)0);
            Assert.True(table.readGroup("GI"), table.errorMessage);
            Assert.Equal((short)-7, table.getElementValue("LEVEL"));
            Assert.True(table.readPacketData(601, 5, 1), table.errorMessage);
            Assert.Equal((short)601, table.getElementValue("A0"));
            Assert.True(table.readRegister("FACTOR"), table.errorMessage);
            Assert.Equal(2.5f, table.getElementValue("FACTOR"));
            Assert.True(table.readPacketData(411), table.errorMessage);
            Assert.Equal((short)411, table.getElementValue("K0"));

            // STRING8S keeps its own byte order on write and read, so "ABC" comes back unchanged.
            Assert.True(table.writeRegister("SWAPPED"), table.errorMessage);
            table.setElementValue("SWAPPED", "");
            Assert.True(table.readRegister("SWAPPED"), table.errorMessage);
            Assert.Equal("ABC", table.getElementValue("SWAPPED"));
            // A value that doesn't fit its register fails the write instead of sending 0 or crashing.
            table.setElementValue("TEMP", 5000m);
            Assert.False(table.writeRegister("TEMP"));
            // 70000 does not fit a signed 16-bit register.
            table.setElementValue("LEVEL", 70000);
            Assert.False(table.writeGroup("GI"));
            // Ten characters are more than the 8 bytes of the STRING8S element.
            table.setElementValue("SWAPPED", "ABCDEFGHIJ");
            Assert.False(table.writeGroup("GS"));
            table.modbus.closeModBusCommunication();
        }
    }
}

using System;
using System.IO;
using System.Text;
using CFXGenerator.V8;
using Xunit;

namespace Dynacom.Tests
{
    public class CFXV8Tests
    {
        [Fact]
        public void SaveCFXFile_WritesEverySectionAtTheOffsetsTheTerminatorGives()
        {
            var cfx = new CFXV8();
            cfx.Header.MeterName = "M8";
            cfx.MeterConfiguration.MeterName = "Meter 8";
            cfx.MeterConfiguration.GasPressureBase = 14.73f;
            // Audit code 60 (0x3C) is one of those V8 maps apart from V5: table 0, offset 68.
            cfx.AddEvent("Audit", "01/02/2020", "10:00:00", "1", "2", 0x3C00);
            cfx.AddAlarm("01/02/2020", "10:00:00", "High", 5, 0);
            cfx.AddHistory(new CFXV8HistoryType1 { TimeStamp = 200, Volume = 5f });

            var path = Path.GetTempFileName();
            Assert.True(cfx.SaveCFXFile(path));
            var f = File.ReadAllBytes(path);
            File.Delete(path);

            // Header, then the 1024-byte meter configuration from 79.
            Assert.Equal("Example Instruments - Device:(M8)\0", Encoding.ASCII.GetString(f, 0, 34));
            Assert.Equal(new byte[] { 0, 26, 8 }, f[76..79]);
            Assert.Equal("Meter 8\0", Encoding.ASCII.GetString(f, 79 + 51, 8));
            Assert.Equal(14.73f, BitConverter.ToSingle(f, 79 + 108));
            // Event at 1103 (25 bytes), text alarm at 1128 (8 bytes + text), history at 1140.
            Assert.Equal(1577984400, BitConverter.ToInt32(f, 1103));
            Assert.Equal(new byte[] { 0, 0, 68, 0, (byte)'N' }, f[1107..1112]);
            Assert.Equal(2d, BitConverter.ToDouble(f, 1120));
            Assert.Equal(new byte[] { 99, 0, 4, 0, (byte)'H', (byte)'i', (byte)'g', (byte)'h' }, f[1132..1140]);
            Assert.Equal(200, BitConverter.ToInt32(f, 1140));
            Assert.Equal(5f, BitConverter.ToSingle(f, 1140 + 32));
            // 395-byte terminator after the 186-byte history record.
            const int t = 1140 + 186;
            Assert.Equal(t + 395, f.Length);
            Assert.Equal("FLOWCAL\0Y", Encoding.ASCII.GetString(f, t, 8) + (char)f[t + 42]);
            Assert.Equal(79, BitConverter.ToInt32(f, t + 43));
            var sections = new int[8];
            Buffer.BlockCopy(f, t + 58, sections, 0, 24);
            Buffer.BlockCopy(f, t + 84, sections, 24, 8);
            Assert.Equal(new[] { 1, 1103, 1, 1128, 1, 1140, 200, 200 }, sections);
        }

        [Fact]
        public void AddEvent_WritesAnUnmappedCodeAsTextAtTable99Offset99()
        {
            var cfx = new CFXV8();
            // Audit code 255 has no table and offset; the date is month-first, as the device holds it.
            cfx.AddEvent("Reset", "03/25/2024", "10:00:00", "1", "2", 0xFF00);

            var path = Path.GetTempFileName();
            Assert.True(cfx.SaveCFXFile(path));
            var f = File.ReadAllBytes(path);
            File.Delete(path);

            // 2024-03-25 10:00:00 as the library stores it: seconds from 1970 plus 25200.
            Assert.Equal(1711360800 + 25200, BitConverter.ToInt32(f, 1103));
            Assert.Equal(new byte[] { 99, 0, 99, 0, (byte)'S', 23, 0 }, f[1107..1114]);
            Assert.Equal("Reset(New: 2)  (Old: 1)", Encoding.ASCII.GetString(f, 1114, 23));
        }
    }
}

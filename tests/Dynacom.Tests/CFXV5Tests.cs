/*
 * Checks the byte layout CFXV5 writes. Each test fills a CFXV5 or CFXEvent, then saves it through
 * a temporary file or reads its event stream, and compares bytes at fixed offsets with the
 * expected header, snapshot, event, alarm, history and terminator. The offsets are sums of the
 * section sizes, so a size change in one section moves every assertion after it.
 */
using System;
using System.IO;
using System.Text;
using CFXGenerator;
using CFXGenerator.V5;
using Xunit;

namespace Dynacom.Tests
{
    public class CFXV5Tests
    {
        // 2020-01-02 10:00:00 as the library stores it: seconds from 1970 plus 25200.
        private const int When = 1577984400;

        /// <summary>
        /// Saves to a fresh temporary file and returns its bytes; the finally deletes the file even
        /// when the save assertion fails.
        /// </summary>
        private static byte[] Save(CFXV5 cfx)
        {
            var path = Path.GetTempFileName();
            try
            {
                Assert.True(cfx.SaveCFXFile(path));
                return File.ReadAllBytes(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveCFXFile_WritesEverySectionAtTheOffsetsTheTerminatorGives()
        {
            var cfx = new CFXV5();
            cfx.Header.MeterName = "M1";
            cfx.Snapshot.meterName = "Meter 1";
            cfx.Snapshot.pressureBase = 14.73f;
            cfx.AddEvent("Audit", "01/02/2020", "10:00:00", "1", "2", 0x0600);
            cfx.AddAlarm("01/02/2020", "10:00:00", "Low", 21, 1);
            cfx.AddHistory(new CFXV5HistoryType1 { when = When, flowTime = 60f });

            // The offsets add up as 79 header bytes, then 646 snapshot bytes to 725, 25 event
            // bytes to 750, 12 alarm bytes to 762 and 112 history bytes to 874, then 68 terminator
            // bytes, 942 in all.
            var f = Save(cfx);

            // Header: 77 bytes of text and zeros, ctrl-Z, version; 646-byte snapshot from 79.
            Assert.Equal("Example Instruments - Device:(M1)\0", Encoding.ASCII.GetString(f, 0, 34));
            Assert.Equal(new byte[] { 0, 26, 5 }, f[76..79]);
            Assert.Equal("Meter 1\0", Encoding.ASCII.GetString(f, 79 + 17, 8));
            Assert.Equal(14.73f, BitConverter.ToSingle(f, 79 + 92));
            // Event at 725: time, table 0, offset 10, 'N', old and new value (25 bytes).
            Assert.Equal(When, BitConverter.ToInt32(f, 725));
            // The audit code 0x0600 given to AddEvent comes out as table 0, offset 10.
            Assert.Equal(new byte[] { 0, 0, 10, 0, (byte)'N' }, f[729..734]);
            Assert.Equal(1d, BitConverter.ToDouble(f, 734));
            Assert.Equal(2d, BitConverter.ToDouble(f, 742));
            // Alarm at 750: time, alarm 1, state 2, value (12 bytes); 112-byte history at 762.
            Assert.Equal(When, BitConverter.ToInt32(f, 750));
            Assert.Equal(new byte[] { 1, 0, 2, 0 }, f[754..758]);
            Assert.Equal(-32000f, BitConverter.ToSingle(f, 758));
            Assert.Equal(When, BitConverter.ToInt32(f, 762));
            Assert.Equal(60f, BitConverter.ToSingle(f, 766));
            // Terminator at 874: verifier, then count and start of events, alarms, history, span.
            Assert.Equal(874 + 68, f.Length);
            Assert.Equal("FLOW-CAL", Encoding.ASCII.GetString(f, 874, 8));
            var terminator = new int[8];
            Buffer.BlockCopy(f, 882, terminator, 0, 32);
            // One record of each kind gives counts of 1, and the history span starts and ends at
            // the same When.
            Assert.Equal(new[] { 1, 725, 1, 750, 1, 762, When, When }, terminator);
        }

        [Fact]
        public void SaveCFXFile_LongMeterNameKeepsTheHeaderAt77Bytes()
        {
            var cfx = new CFXV5();
            // With the prefix, sixty characters run past 77 bytes; the text is cut there, so byte
            // 76 is an 'N' and the ctrl-Z and version stay at 77 and 78.
            cfx.Header.MeterName = new string('N', 60);

            var f = Save(cfx);

            Assert.Equal(79 + 646 + 68, f.Length);
            Assert.Equal(new byte[] { (byte)'N', 26, 5 }, f[76..79]);
        }

        [Fact]
        public void AddAlphaEvent_EmptyValueKeepsItsZeroFilledField()
        {
            var events = new CFXEvent();
            events.AddAlphaEvent(When, 0, 10, "", "NEW");

            var stream = events.GetEventStream;

            // 25 bytes are 4 for the time, 2 for the table, 2 for the offset, the 'A' type byte
            // and two 8-byte text fields; the empty old value stays as 8 zero bytes.
            Assert.Equal(25, stream.Length);
            Assert.Equal("A\0\0\0\0\0\0\0\0NEW\0\0\0\0\0", Encoding.ASCII.GetString(stream, 8, 17));
        }

        [Fact]
        public void AddHistory_ShortUserTextIsZeroPaddedTo10Bytes()
        {
            var cfx = new CFXV5();
            cfx.AddHistory(new CFXV5HistoryType1 { when = When, userField2 = new[] { "Run 1", "          " } });

            var f = Save(cfx);

            // History at 725: 15 values and 8 user values (92 bytes), then the two 10-byte texts.
            Assert.Equal(725 + 112 + 68, f.Length);
            // "Run 1" is padded with five zeros to 10 bytes, while a text of ten spaces is written
            // as it is.
            Assert.Equal("Run 1\0\0\0\0\0          ", Encoding.ASCII.GetString(f, 725 + 92, 20));
        }
    }
}

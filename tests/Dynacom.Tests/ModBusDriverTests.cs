using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FlowComputer;
using ModBusDriver;
using Xunit;

namespace Dynacom.Tests
{
    /// <summary>
    /// Each test talks to the FlowComputerHost device over loopback TCP or a pty pair, and checks
    /// both the values and the error text or statistics the driver leaves behind.
    /// </summary>
    public class ModBusDriverTests
    {
        [Theory]
        [InlineData(Protocol.TCP, 3100)]
        [InlineData(Protocol.TCP_RTU, 20)] // below 768, where the write reply's byte 2 is under 3
        public void Tcp_WritesAndReadsBackEachType(Protocol protocol, int register)
        {
            // The driver is built with a blank parameter and then handed this one, so the
            // statistics asserted at the end only count if the swap takes effect.
            ModBusParameter parameter = FlowComputerHost.Tcp(protocol);
            var modbus = new ModBus(new ModBusParameter());
            modbus.modbusParameter = parameter; // as the communication settings do (MainWindow 740)
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            ushort r = (ushort)register;
            short int16 = 0;
            int int32 = 0;
            Assert.True(modbus.writeRegInt16(r, -1234), modbus.errorMessage);
            Assert.True(modbus.readRegInt16(r, ref int16), modbus.errorMessage);
            Assert.Equal(-1234, int16);
            Assert.True(modbus.writeRegInt32((ushort)(r + 1), -123456789), modbus.errorMessage);
            Assert.True(modbus.readRegInt32((ushort)(r + 1), ref int32), modbus.errorMessage);
            Assert.Equal(-123456789, int32);
            // The E-Plus TS last-well chart reads 125 registers from 426: 250 data bytes.
            byte[] packet = modbus.readForGroup(426, 125);
            Assert.True(packet != null, modbus.errorMessage);
            Assert.Equal(250, packet.Length);
            // 3.25f is 0x40500000: ABCD with floatHiLoOrder, CDAB without.
            foreach (bool fourBytes in new[] { false, true })
                foreach (bool hiLo in new[] { false, true })
                {
                    // Offsets 10 and 20 keep the floats clear of the int16 at r and the int32 at
                    // r+1..r+2, and each float gets two registers. For r = 3100: 3120, 3122, 3110,
                    // 3112.
                    ushort f = (ushort)(r + (fourBytes ? 10 : 20) + (hiLo ? 2 : 0));
                    float value = 0;
                    parameter.floatHiLoOrder = hiLo;
                    parameter.floatFourByteRegister = fourBytes;
                    Assert.True(modbus.writeFloat(f, 3.25f), modbus.errorMessage);
                    Assert.True(modbus.readFloat(f, ref value), modbus.errorMessage);
                    Assert.Equal(3.25f, value);
                    if (!fourBytes)
                    {
                        Assert.True(modbus.readRegInt32(f, ref int32), modbus.errorMessage);
                        // With two-register floats, reading the same registers as an int32 shows
                        // which word the write put first.
                        Assert.Equal(hiLo ? 0x40500000 : 0x00004050, int32);
                    }
                }
            // 15 = 4 int16/int32 writes and reads + 1 group read + 8 float writes and reads + 2
            // raw int32 reads. Opening the connection sends none.
            Assert.Equal(15u, parameter.statistic.RequestSent);
            Assert.Equal(15u, parameter.statistic.ResponseRecived);
            Assert.True(modbus.closeModBusCommunication(), modbus.errorMessage);
        }

        [Theory]
        [InlineData(Protocol.TCP)]
        [InlineData(Protocol.TCP_RTU)]
        public void Tcp_ExceptionTimeoutAndRetry(Protocol protocol)
        {
            short value = 0;
            ModBusParameter parameter = FlowComputerHost.Tcp(protocol);
            var modbus = new ModBus(parameter);
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            var watch = Stopwatch.StartNew();
            Assert.False(modbus.readRegInt16(60000, ref value));
            Assert.Equal("ModBus exception:  Illegal data address", modbus.errorMessage);
            Assert.True(watch.ElapsedMilliseconds < parameter.timeout, "the exception reply waited for the timeout");
            // With the exception reply answered before the timeout, the expected 2 timeouts come
            // from this unanswered read alone.
            parameter.unitID = 7; // no device answers unit 7
            Assert.False(modbus.readRegInt16(3000, ref value));
            Assert.Equal("No response, timeout", modbus.errorMessage);
            Assert.Equal(2u, parameter.statistic.TimeOuts);
            modbus.closeModBusCommunication();

            // The first request is lost on the way; the driver reconnects and the retry is answered.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Device.Start(() =>
            {
                try
                {
                    using TcpClient lost = listener.AcceptTcpClient();
                    // 8 bytes is the shortest request, an RTU read (unit, function, 4 bytes, CRC),
                    // and 12 bytes fits the MBAP one. `lost` is disposed only when the try block
                    // ends, so the first connection stays open and unanswered while the second is
                    // served.
                    lost.GetStream().ReadAtLeast(new byte[12], 8);
                    FlowComputerHost.Device.Serve(listener.AcceptTcpClient().GetStream(), protocol == Protocol.TCP ? Framing.Mbap : Framing.Rtu);
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            });
            parameter = FlowComputerHost.Tcp(protocol);
            // Port 0 lets the system pick a free port, so the real one is read back.
            parameter.ipPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            modbus = new ModBus(parameter);
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            Assert.True(modbus.readRegInt16(3000, ref value), modbus.errorMessage);
            modbus.closeModBusCommunication();
            // Stopping the listener ends the device thread's pending accept with an exception.
            listener.Stop();
        }

        [Theory]
        [InlineData(Protocol.SerialRTU)]
        [InlineData(Protocol.SerialASCII)]
        public void Serial_AutodetectWriteReadExceptionAndStatistics(Protocol protocol)
        {
            using var pty = new PtyPair();
            Stream line = pty.OpenLine();
            Device.Start(() => FlowComputerHost.Device.Serve(line, protocol == Protocol.SerialRTU ? Framing.Rtu : Framing.Ascii));
            // As auto-detect probes: unit 0, diagnostics 0x08, the device answers with its unit.
            var parameter = new ModBusParameter { protocol = protocol, comPortName = pty.Port, unitID = 0, timeout = 300 };
            var modbus = new ModBus(parameter) { autodetect = true };
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            // Later requests go to the unit the probe returned.
            parameter.unitID = modbus.diagnosticsSerialLine();
            Assert.Equal(1, parameter.unitID);

            // Each case writes its own registers, so it never reads back a value from the other
            // protocol.
            ushort r = (ushort)(protocol == Protocol.SerialRTU ? 3300 : 3350);
            short int16 = 0;
            float value = 0;
            Assert.True(modbus.writeRegInt16(r, 4321), modbus.errorMessage);
            Assert.True(modbus.readRegInt16(r, ref int16), modbus.errorMessage);
            Assert.Equal(4321, int16);
            Assert.True(modbus.writeFloat((ushort)(r + 1), -7.5f), modbus.errorMessage);
            Assert.True(modbus.readFloat((ushort)(r + 1), ref value), modbus.errorMessage);
            Assert.Equal(-7.5f, value);
            Assert.False(modbus.readRegInt16(60000, ref int16));
            Assert.Equal("ModBus exception:  Illegal data address", modbus.errorMessage);

            ModBusCommunicationStatistics statistic = parameter.statistic;
            // 6 = the diagnostics probe + 4 writes and reads + the exception read. An exception
            // reply counts as received, not as bad.
            Assert.Equal(new uint[] { 6, 6, 0, 0 }, new[] { statistic.RequestSent, statistic.ResponseRecived, statistic.TimeOuts, statistic.BadMessages });
            // Built the same way as the driver builds it, so the decimal separator follows the
            // current culture.
            Assert.Equal(0m.ToString("0.00") + "%", statistic.Failures);
            Assert.True(modbus.closeModBusCommunication(), modbus.errorMessage);
        }

        [Theory]
        [InlineData(Protocol.SerialRTU)]
        [InlineData(Protocol.SerialASCII)]
        public void Serial_CancelledReadLeavesNoReplyForTheNextRead(Protocol protocol)
        {
            // Unit 1, function 3, 2 bytes; 0xFB2E is -1234.
            byte[] reply = new byte[] { 1, 3, 2, 0xFB, 0x2E }; // -1234, the cancelled read's reply
            using var pty = new PtyPair();
            Stream line = pty.OpenLine();
            Device.Start(() =>
            {
                // The first reply comes late: the read is cancelled before it is on the line.
                try
                {
                    // A read request is 8 bytes in RTU. In ASCII it is 17: ':' + 12 hex characters
                    // + 2 LRC + CR LF.
                    line.ReadAtLeast(new byte[17], protocol == Protocol.SerialRTU ? 8 : 17);
                    // The 500 ms delay outlasts the 100 ms before cancel, so the stale reply
                    // arrives after the read gave up. The 2000 ms timeout never decides it.
                    Thread.Sleep(500);
                    line.Write(protocol == Protocol.SerialRTU ? Device.Rtu(reply) : Device.Ascii(reply));
                    Thread.Sleep(100);
                    FlowComputerHost.Device.Serve(line, protocol == Protocol.SerialRTU ? Framing.Rtu : Framing.Ascii);
                }
                catch (IOException)
                {
                    // The pty pair was closed.
                }
            });
            var parameter = new ModBusParameter { protocol = protocol, comPortName = pty.Port, timeout = 2000 };
            var modbus = new ModBus(parameter);
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            short value = 0;
            bool cancelledRead = true;
            // Starting at true means the assertion below only passes if the read really returned
            // false.
            var read = new Thread(() => cancelledRead = modbus.readRegInt16(3600, ref value));
            read.Start();
            Thread.Sleep(100);
            modbus.cancel = true;
            read.Join();
            Assert.False(cancelledRead);
            Assert.Equal("Aborted by user!", modbus.errorMessage);

            // The stale read reply is already on the line when this write goes out. It must not be
            // taken as the write's answer.
            Assert.True(modbus.writeRegInt16(3601, 5), modbus.errorMessage);
            Assert.True(modbus.readRegInt16(3601, ref value), modbus.errorMessage);
            Assert.Equal(5, value);
            modbus.closeModBusCommunication();
        }

        [Fact]
        public void Ascii_RejectsBadLrcAndBadFrameEnd()
        {
            using var pty = new PtyPair();
            Stream line = pty.OpenLine();
            Device.Start(() =>
            {
                // Register 3900 holds 0. Noise turns it into 1 in the first reply (LRC no longer
                // matches); the second reply ends in CR CR; the third comes from the device.
                byte[] noisy = Device.Ascii(new byte[] { 1, 3, 2, 0, 0 });
                // Frame is ':' 01 03 02 00 00 LRC CR LF. Index 10 is the low digit of the last
                // data byte.
                noisy[10] = (byte)'1';
                byte[] badEnd = Device.Ascii(new byte[] { 1, 3, 2, 0, 0 });
                // The final LF becomes a second CR.
                badEnd[badEnd.Length - 1] = (byte)'\r';
                try
                {
                    foreach (byte[] reply in new[] { noisy, badEnd })
                    {
                        // Wait for the LF that ends the request before replying.
                        while (line.ReadByte() != '\n')
                        {
                        }
                        Thread.Sleep(20);
                        line.Write(reply);
                    }
                    FlowComputerHost.Device.Serve(line, Framing.Ascii);
                }
                catch (IOException)
                {
                    // The pty pair was closed.
                }
            });
            // Two retries leave room for both spoiled replies before the device's real one. Each
            // spoiled reply adds one bad message.
            var parameter = new ModBusParameter { protocol = Protocol.SerialASCII, comPortName = pty.Port, timeout = 300, numberOfRetry = 2 };
            var modbus = new ModBus(parameter);
            // Starting at -1 shows the read wrote the 0.
            short value = -1;
            Assert.True(modbus.openModBusCommunication(), modbus.errorMessage);
            Assert.True(modbus.readRegInt16(3900, ref value), modbus.errorMessage);
            Assert.Equal(0, value);
            Assert.Equal(2u, parameter.statistic.BadMessages);
            modbus.closeModBusCommunication();
        }
    }
}

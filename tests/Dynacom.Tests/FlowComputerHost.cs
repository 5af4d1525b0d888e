using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using FlowComputer;
using ModBusDriver;

namespace Dynacom.Tests
{
    /// <summary>
    /// The stand-in flow computer, started in-process, registers 0-3999 preset to 0: it holds
    /// 0-59999, and 60000 and up answer exception 02.
    /// </summary>
    static class FlowComputerHost
    {
        public static readonly Device Device = NewDevice();
        static readonly int TcpPort = Device.Listen(0, Framing.Mbap);
        static readonly int TcpRtuPort = Device.Listen(0, Framing.Rtu);

        static Device NewDevice()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, Enumerable.Range(0, 4000).Select(a => a + "=0"));
            return new Device(file);
        }

        /// <summary>Parameters for TCP or TCP_RTU to the stand-in, with a short timeout.</summary>
        public static ModBusParameter Tcp(Protocol protocol)
        {
            return new ModBusParameter { protocol = protocol, ipPort = protocol == Protocol.TCP ? TcpPort : TcpRtuPort, timeout = 200 };
        }
    }

    /// <summary>A pty pair made with socat: Port for the driver, Line for the device side.</summary>
    sealed class PtyPair : IDisposable
    {
        readonly Process _socat;
        readonly string _dir = Directory.CreateTempSubdirectory().FullName;
        public string Port => _dir + "/port";
        string LinePath => _dir + "/line";

        public PtyPair()
        {
            _socat = Process.Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={LinePath}");
            for (int i = 0; i < 500 && !(File.Exists(Port) && File.Exists(LinePath)); i++)
                Thread.Sleep(10);
        }

        public Stream OpenLine()
        {
            return new FileStream(LinePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 0);
        }

        public void Dispose()
        {
            _socat.Kill();
            _socat.WaitForExit();
        }
    }
}

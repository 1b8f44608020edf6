using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AstroStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlveVia.Tests
{
    /// <summary>
    /// The ASTRO stand-ins the tests talk to: Unit (slave 1, sub-type 0x18) over TCP and through
    /// the stand-in serial line SerialPort; Undefined (slave 1, sub-type 0x99) over TCP;
    /// Unrecognised (slave 1, its first identity register written to 0) over TCP; and ClosedPort,
    /// where nothing listens.
    /// </summary>
    public class StandIn : IDisposable
    {
        public const String SerialPort = "/dev/ttyUSB90";
        public readonly Int32 Unit;
        public readonly Int32 Undefined;
        public readonly Int32 Unrecognised;
        public readonly Int32 ClosedPort;
        private readonly AstroUnit unit = new AstroUnit(1, 0x18);
        private readonly AstroUnit undefined = new AstroUnit(1, 0x99);
        private readonly AstroUnit unrecognised = new AstroUnit(1, 0x18);
        private readonly Process serialLine;

        public StandIn()
        {
            Unit = unit.Start(0);
            Undefined = undefined.Start(0);
            Unrecognised = unrecognised.Start(0);
            modbus mb = new modbus();
            Assert.True(mb.Open(null, 9600, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.One, "1", "127.0.0.1", Unrecognised, 1));
            Assert.True(mb.SendFc16(1, 0, 1, new UInt16[] { 0 }, "1"));
            mb.Close("1");
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            ClosedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            Assert.Contains("ptyshim.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "");
            serialLine = Process.Start("bash", Path.Combine(RepoRoot, "stubs", "serial-line.sh") + " 90 " + Unit);
            for (int i = 0; i < 50 && !File.Exists(SerialPort); i++)
                Thread.Sleep(100);
        }

        public static String RepoRoot
        {
            get
            {
                String dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public void Dispose()
        {
            Process.Start("kill", serialLine.Id.ToString()).WaitForExit();
            unit.Stop();
            undefined.Stop();
            unrecognised.Stop();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }

    /// <summary>
    /// Runs a test in a working folder of its own (device.txt and logs are relative to it), and
    /// closes every window that opens in a message loop during the test, keeping their texts:
    /// a message box or a file dialog then fails a test instead of blocking it.
    /// </summary>
    public class WorkingFolder : IDisposable
    {
        public readonly String Folder = Path.Combine(Path.GetTempPath(), "alvevia-" + Guid.NewGuid().ToString("N"));
        public readonly System.Collections.Generic.List<String> ClosedWindows = new System.Collections.Generic.List<String>();
        private readonly String previous = Environment.CurrentDirectory;
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();

        public WorkingFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            closer.Interval = 300;
            closer.Tick += delegate
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (form.Modal)
                    {
                        ClosedWindows.Add(form.Text);
                        form.Close();
                    }
                }
            };
            closer.Start();
        }

        public String DeviceFile
        {
            get { return File.Exists("device.txt") ? File.ReadAllText("device.txt") : null; }
        }

        public void Dispose()
        {
            closer.Dispose();
            Environment.CurrentDirectory = previous;
            Directory.Delete(Folder, true);
        }
    }
}

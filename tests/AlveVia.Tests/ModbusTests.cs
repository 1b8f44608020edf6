/*
 * Exercises the modbus class against the shared StandIn units, both over TCP (ipSelection "1") and
 * over the serial line (ipSelection "0"). Each test opens a link through the private open helper,
 * sends function 16 (write registers) or function 3 (read registers), and checks the boolean
 * result, the values read and the static modbus.connectionStatus. Failures are logged under logs
 * in the working folder. The last test swaps the unit for a local TCP peer that sends one scripted
 * reply.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace AlveVia.Tests
{
    [Collection("stand-in")]
    public class ModbusTests : IDisposable
    {
        private readonly StandIn standIn;
        private readonly WorkingFolder folder = new WorkingFolder();
        private readonly modbus mb = new modbus();

        public ModbusTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        public void Dispose()
        {
            mb.Close("0");
            folder.Dispose();
        }

        private bool open(String ipSelection, Int32 port)
        {
            return mb.Open(ipSelection == "0" ? StandIn.SerialPort : null, 9600, 8, Parity.None, StopBits.One, ipSelection, "127.0.0.1", port, 1);
        }

        [Theory]
        [InlineData("1")]
        [InlineData("0")]
        public void WritesThenReadsRegistersAndTheIdentity(String ipSelection)
        {
            Assert.True(open(ipSelection, standIn.Unit));

            // Both theory cases reach the same unit, since the serial line is started on the Unit
            // port, so they write to separate ranges to keep one case's values from answering the
            // other's read.
            UInt16 start = (ipSelection == "1") ? (UInt16)0x0200 : (UInt16)0x0300;
            // 0xBEEF and 65535 show that register values above 32767 come back as positive Int32
            // values rather than sign-extended ones.
            Assert.True(mb.SendFc16(1, start, 3, new UInt16[] { 1, 0xBEEF, 65535 }, ipSelection));
            Int32[] values = new Int32[3];
            Assert.True(mb.SendFc3(1, start, 3, ref values, ipSelection));
            Assert.Equal(new Int32[] { 1, 0xBEEF, 65535 }, values);

            values = new Int32[8];
            // Registers 0x0000 to 0x0007 are the identity block the unit reports; a good exchange
            // leaves connectionStatus at 1.
            Assert.True(mb.SendFc3(1, 0x0000, 8, ref values, ipSelection));
            Assert.Equal(new Int32[] { 869, 7436, 1, 22758, 0, 0, 0, 0 }, values);
            Assert.Equal(1, modbus.connectionStatus);
        }

        [Theory]
        [InlineData("1")]
        [InlineData("0")]
        public void AnotherSlaveAddressIsNotAnswered(String ipSelection)
        {
            Assert.True(open(ipSelection, standIn.Unit));
            Int32[] values = new Int32[8];
            // The unit answers only slave 1, so the read for slave 2 fails, connectionStatus drops
            // to 0, and an error tagged [modbus] goes to the day's log file, named yyyy.MM.dd.log.
            Assert.False(mb.SendFc3(2, 0x0000, 8, ref values, ipSelection));
            Assert.Equal(0, modbus.connectionStatus);
            Assert.Contains("[ERROR] [modbus]", System.IO.File.ReadAllText("logs\\" + DateTime.Now.ToString("yyyy.MM.dd") + ".log"));
        }

        [Fact]
        public void AnExceptionReplyIsAFailure()
        {
            Assert.True(open("1", standIn.Unit));
            Int32[] values = new Int32[125];
            // more registers than a frame holds: the unit answers with exception 3
            Assert.False(mb.SendFc3(1, 0x0000, 125, ref values, "1"));
        }

        [Fact]
        public void ALinkThatCannotBeOpenedGivesFalse()
        {
            // Status is set to 1 first, so the test shows that a failed open resets it to 0.
            modbus.connectionStatus = 1;
            // Nothing listens on ClosedPort, so the TCP connect fails; a serial name that does not
            // exist fails as well.
            Assert.False(open("1", standIn.ClosedPort));
            Assert.Equal(0, modbus.connectionStatus);
            Assert.False(mb.Open("/dev/ttyUSB-none", 9600, 8, Parity.None, StopBits.One, "0", null, 0, 1));
        }

        /// <summary>
        /// Each reply is wrong in exactly one way: the first alters the last CRC byte, the second
        /// answers for slave 9, and the third is cut off after four bytes. SendFc3 must reject all
        /// three.
        /// </summary>
        [Theory]
        // the good reply would be 1, 3, 2, 0, 7, 0xF9, 0x86
        [InlineData(new byte[] { 1, 3, 2, 0, 7, 0xF9, 0x87 })]
        [InlineData(new byte[] { 9, 3, 2, 0, 7, 0x18, 0x47 })]
        [InlineData(new byte[] { 1, 3, 2, 0 })]
        public void AReplyMustBeWholeAndForThisRequest(byte[] reply)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // opening.
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            Thread answer = new Thread(() =>
            {
                using (TcpClient client = peer.AcceptTcpClient())
                {
                    // Reads up to 8 request bytes before answering, so the reply follows the
                    // request.
                    client.GetStream().Read(new byte[8], 0, 8);
                    client.GetStream().Write(reply, 0, reply.Length);
                    // Keeps the socket open for 1.5 s after replying, so the client judges the
                    // reply itself instead of seeing a closed connection.
                    Thread.Sleep(1500);
                }
            });
            answer.Start();
            Assert.True(open("1", ((IPEndPoint)peer.LocalEndpoint).Port));
            Int32[] values = new Int32[1];
            Assert.False(mb.SendFc3(1, 0x0000, 1, ref values, "1"));
            // Join comes before Stop, so the peer thread finishes and closes its client before the
            // listener goes away.
            answer.Join();
            peer.Stop();
        }
    }
}

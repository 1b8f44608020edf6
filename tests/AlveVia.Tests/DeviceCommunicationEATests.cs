/*
 * Runs DeviceCommunicationEA against the StandIn fixture: reads and writes over TCP on the
 * loopback port standIn.Unit, a header read over StandIn.SerialPort, and every call against
 * standIn.ClosedPort where nothing answers. Each test opens a fresh WorkingFolder and disposes it
 * afterwards.
 */
using System;
using Xunit;

namespace AlveVia.Tests
{
    /// <summary>
    /// Tests in this collection share the StandIn instance passed to the constructor and do not run
    /// in parallel with each other.
    /// </summary>
    [Collection("stand-in")]
    public class DeviceCommunicationEATests : IDisposable
    {
        private readonly StandIn standIn;
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, released
        /// in Dispose.
        /// </summary>
        private readonly WorkingFolder folder = new WorkingFolder();

        public DeviceCommunicationEATests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        public void Dispose()
        {
            folder.Dispose();
        }

        private DeviceCommunicationEA overTcp(Int32 port)
        {
            // IpSelection 1 selects TCP, so no serial port name is given; baud rate 9600 and
            // device order 1 are passed as they are.
            return new DeviceCommunicationEA(new RecordDeviceDetail0(1, null, "127.0.0.1", port, 9600, 1, 0));
        }

        [Fact]
        public void ReadsTheHeaderOverTheSerialLine()
        {
            DeviceCommunicationEA device = new DeviceCommunicationEA(new RecordDeviceDetail0(0, StandIn.SerialPort, null, 0, 9600, 1, 0));
            // The header read over the serial line must be recognised by Builder as an ASTRO
            // device.
            Assert.Equal("ASTRO", Builder.GetDeviceInfoResult(device.ReadHeader()).devicetype);
        }

        [Fact]
        public void AnalogOutputCallsWriteAndReadTheirRegisters()
        {
            DeviceCommunicationEA device = overTcp(standIn.Unit);
            Assert.Equal(0, device.ReadDeviceAnOutNo());
            Assert.True(device.WriteDevice_GET(2, 5));
            Assert.True(device.WriteGETSETCONFIG(6));
            // A written configuration must read back unchanged.
            Assert.Equal(6, device.ReadGETSETCONFIG());
            Assert.True(device.WriteDevice_SET(1, 20, 30, 4, 5));

            Int32[] info = device.ReadDeviceAnOutInfo();
            Assert.Equal(11, info.Length);
            // The eleven values hold the five SET arguments at positions 2 to 6.
            Assert.Equal(new Int32[] { 1, 20, 30, 4, 5 }, new ArraySegment<Int32>(info, 2, 5));
            Assert.Equal(new Int32[4], device.ReadDeviceAnOutInfo2());
        }

        [Fact]
        public void PulseOutputCallsWriteAndReadTheirRegisters()
        {
            DeviceCommunicationEA device = overTcp(standIn.Unit);
            Assert.True(device._poWritePulseOutInputs(new UInt16[] { 7, 8 }));
            Assert.True(device._poWriteGetSetCOnfig(3));
            Assert.Equal(3, device._poReadGetSetCOnfig());
            Assert.True(device._poWritePulseOutOutputs(new UInt16[] { 11, 12, 13, 14 }));
            // The four written outputs come back at positions 2 to 5 after two zeros.
            Assert.Equal(new Int32[] { 0, 0, 11, 12, 13, 14 }, device._poReadPulseOutValues());
        }

        [Fact]
        public void AnUnreachableDeviceGivesEachCallsFailureValue()
        {
            // With nothing answering, each call returns its failure value: null for arrays, 0 for
            // the output count, -1 for configuration reads and false for writes.
            DeviceCommunicationEA device = overTcp(standIn.ClosedPort);
            Assert.Null(device.ReadHeader());
            Assert.Equal(0, device.ReadDeviceAnOutNo());
            Assert.Equal(-1, device.ReadGETSETCONFIG());
            Assert.Equal(-1, device._poReadGetSetCOnfig());
            Assert.Null(device.ReadDeviceAnOutInfo());
            Assert.False(device.WriteDevice_SET(1, 2, 3, 4, 5));
            Assert.False(device._poWritePulseOutOutputs(new UInt16[] { 1, 2, 3, 4 }));
        }
    }
}

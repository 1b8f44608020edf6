/*
 * Tests how DeviceFile repairs, deletes from and reads device.txt. Each test writes the file's
 * text directly, calls one DeviceFile method, and then compares either the file's exact text or
 * the returned list. Record builds one well-formed record through DeviceInfo.GetFileString, and
 * OldRecord builds a record in the older key layout. The WorkingFolder field is created first, so
 * device.txt and any device_* files are relative to a fresh temporary folder that Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace AlveVia.Tests
{
    public class DeviceFileTests : IDisposable
    {
        /// <summary>
        /// Initialised before deviceFile, so the current directory is already the new folder
        /// whenever DeviceFile touches a relative path.
        /// </summary>
        private readonly WorkingFolder folder = new WorkingFolder();
        private readonly DeviceFile deviceFile = new DeviceFile();

        public void Dispose()
        {
            folder.Dispose();
        }

        /// <summary>
        /// The argument order differs from the DeviceInfo constructor: ipSelection is parsed to a
        /// byte and passed second, baud 9600 and 1 are fixed, and type and description go last.
        /// ipSelection must be a byte string such as "0" or "1", or Byte.Parse throws.
        /// </summary>
        internal static String Record(Int32 id, String type, String com, String description, String ipSelection, String ip, Int32 port)
        {
            return new DeviceInfo(id, Byte.Parse(ipSelection), com, ip, port, 9600, 1, type, description).GetFileString();
        }

        /// <summary>
        /// This older layout has no ComIpSelection, IPNo or PortNumber keys; FormMainTests uses it
        /// to check conversion at start.
        /// </summary>
        internal static String OldRecord(Int32 id, String com)
        {
            return "[ Device " + id + " ]\n{\nType=ASTRO-11-RS485,\nCOM=" + com + ",\nSira No=1,\nBaud=9600,\nTanim=Old,\n}\n";
        }

        [Fact]
        public void RestoreAndStructureCheckRepairHeadersAndStrayBraces()
        {
            // Two faults are seeded: the first header loses the space before "]", and a stray "}"
            // line follows the first record.
            File.WriteAllText("device.txt", Record(1, "ASTRO", "/dev/ttyS0", "A", "0", "...", 1000).Replace(" ]", "]") + "}\n" + Record(2, "ASTRO", "", "B", "1", "10.0.0.9", 1502));

            deviceFile.RestoreDeviceFile();
            Assert.True(deviceFile.CheckFileStructure());

            // The expected result is exactly the two well-formed records back to back, with no
            // device_* file left behind.
            Assert.Equal(Record(1, "ASTRO", "/dev/ttyS0", "A", "0", "...", 1000) + Record(2, "ASTRO", "", "B", "1", "10.0.0.9", 1502), folder.DeviceFile);
            Assert.Empty(Directory.GetFiles(".", "device_*"));
        }

        [Fact]
        public void DeleteLeavesAFileWithARecordThatDoesNotParseAsItIs()
        {
            // The middle record's Sira No is made non-numeric, so that record does not parse.
            String before = Record(1, "ASTRO", "", "A", "1", "10.0.0.9", 1502) + Record(2, "ASTRO", "", "B", "1", "10.0.0.9", 1502).Replace("Sira No=1", "Sira No=x") + Record(3, "ASTRO", "COM3", "C", "0", "...", 1000);
            File.WriteAllText("device.txt", before);

            // The delete fails as a whole: the file stays byte for byte as before and is not
            // partly rewritten.
            Assert.False(deviceFile.DeleteDevice(1));

            Assert.Equal(before, folder.DeviceFile);
        }

        [Fact]
        public void ReadingStopsAtARecordThatDoesNotParse()
        {
            // Record 2 gets a non-numeric port; record 3 after it is valid but is still not
            // returned.
            File.WriteAllText("device.txt", Record(1, "ASTRO-13-RS485", "", "A", "1", "10.0.0.9", 1502) + Record(2, "ASTRO", "", "B", "1", "10.0.0.9", 1502).Replace("PortNumber=1502", "PortNumber=x") + Record(3, "ASTRO", "COM3", "C", "0", "...", 1000));

            List<DeviceInfo> list = deviceFile.GetDeviceInfoList();

            DeviceInfo first = Assert.Single(list);
            Assert.Equal(1, first.Id);
            Assert.Equal("ASTRO-13-RS485", first.DeviceType);
            Assert.Equal("10.0.0.9", first.IpAddress);
            Assert.Equal(1502, first.Port);
            Assert.Equal(1, first.IpSelection);
        }
    }
}

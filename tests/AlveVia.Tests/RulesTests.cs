/*
 * Unit tests for the smaller pieces: place lookup in Country and DeviceLocation,
 * DeviceFileModbusHeader packing and unpacking, Utility's Base64 and email checks, Logger levels
 * and the daily file, Language texts, and RecordDeviceDetail0 built from DataRow cells. Most
 * classes call static or singleton members directly with worked values. LoggerTests is the only
 * class here with a WorkingFolder, because it writes log files, and it puts the singleton's
 * LogLevel back to 2 on Dispose. LanguageTests reads the source tree under RepoRoot to find every
 * literal key.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using AlveVia.AstroLocation;
using Norvavan.Tools;
using Xunit;

namespace AlveVia.Tests
{
    public class LocationTests
    {
        [Fact]
        public void FindsTheCountryOfAPlaceByIndexAndPosition()
        {
            // index 1: ADANA 37°0' N 35°19' E, the first place of Turkey
            Assert.Equal("Turkey", Country.findCountryFromLocation(1, 37.0F, 35.32F));
            // The same index with a latitude 2.5 degrees off no longer matches, so the result is
            // null.
            Assert.Null(Country.findCountryFromLocation(1, 39.5F, 35.32F));
            // Negative and out-of-range indexes give null rather than throwing.
            Assert.Null(Country.findCountryFromLocation(-1, 0F, 0F));
            Assert.Null(Country.findCountryFromLocation(10000, 37.0F, 35.32F));
            // With no arguments, the call returns the country names in their stored order.
            Assert.Equal(new[] { "Turkey", "Tunisia", "Egypt" }, Country.findCountryFromLocation());
        }

        [Fact]
        public void NamesAndCountsPlacesByIndex()
        {
            // Country names match case-sensitively, so "turkey" is unknown and gives -1.
            Assert.Equal(14, Country.numberOfLocations("Tunisia"));
            Assert.Equal(-1, Country.numberOfLocations("turkey"));
            Assert.Equal("ADANA", Country.getFullLocationName("Turkey", 1, 0));
            Assert.Equal("MERKEZ", Country.getFullLocationName("Turkey", 1, 1));
            Assert.Equal("AFYON/CAY", Country.getFullLocationName("Turkey", 4, 2));
            // An index equal to the country's count is past the last place and gives null.
            Assert.Null(Country.getFullLocationName("Turkey", Country.numberOfLocations("Turkey"), 0));
            Assert.Equal(180, Country.getFullLocationInfoByIndex("Turkey", 1).UTC);
            Assert.Null(Country.getFullLocationInfoByIndex("Egypt", -1));
        }

        [Fact]
        public void ComparesDegreesAndMinutesWithinTheTolerance()
        {
            // Degrees truncate toward zero, so -41.75 gives -41; the minutes keep the sign, and
            // 0.75 of a degree is 45 minutes, giving -45.
            Assert.Equal(-41, DeviceLocation.getLocationDegree(-41.75F));
            Assert.Equal(-45, DeviceLocation.getLocationMinute(-41, -41.75F));

            DeviceLocation place = new DeviceLocation(" X ", 37, 0, 35, 19, DeviceLocation.NORTH, DeviceLocation.EAST, 180, "Y");
            // 35°19' is about 35.3167: 35.33 is under one minute away and passes with 1.5, while
            // 35.5 is 11 minutes away and fails.
            Assert.True(place.isLocationApproximatelyEqual(37.0F, 35.33F, 1.5));
            Assert.False(place.isLocationApproximatelyEqual(37.0F, 35.5F, 1.5));
        }
    }

    public class DeviceFileModbusHeaderTests
    {
        [Fact]
        public void PacksTheDateTypeAndAddressForSending()
        {
            DeviceFileModbusHeader header = new DeviceFileModbusHeader(new DateTime(2024, 3, 7, 14, 30, 0), 5);
            header.StartAddress = 0x00012345;
            // Year 24 and month 3 pack into 0x1803, and day 7 and hour 14 into 0x070E; the 32-bit
            // start address splits into high word 0x0001 and low word 0x2345.
            Assert.Equal(new UInt16[] { 0x1803, 0x070E, 0, 5, 0x0001, 0x2345, 1 }, header.GetDataArray());
        }

        [Fact]
        public void UnpacksRegistersAndStatusBits()
        {
            // Words 4 and 5 hold the start address (high, low), word 6 the status bits, words 7
            // and 8 the file size (high, low), and word 10 the bytes read, so 0x0002 and 0x0010
            // give 0x20010.
            Int32[] buffer = { 0x1803, 0x070E, 0x1E00, 5, 0x0001, 0x2345, 0x0106, 0x0002, 0x0010, 9, 18 };
            DeviceFileModbusHeader header = new DeviceFileModbusHeader(buffer);

            Assert.Equal(0x12345, header.StartAddress);
            Assert.Equal(0x20010, header.FileSize);
            Assert.Equal(18, header.ReadedByteNo);
            // Status 0x0106 has bits 1, 2 and 8 set, and all three checks report true; a zero
            // status word clears them again.
            Assert.True(header.Busy());
            Assert.True(header.MissionComplete());
            Assert.True(header.ErrorOccured());

            // SetDeviceFileModbusHeader reloads an existing header from a new buffer.
            header.SetDeviceFileModbusHeader(new Int32[] { 0x1803, 0x070E, 0x1E00, 5, 0, 0, 0, 0, 0, 0, 0 });
            Assert.False(header.Busy() || header.MissionComplete() || header.ErrorOccured());
            // A null buffer throws the base Exception type, which is the exact type Assert.Throws
            // requires.
            Assert.Throws<Exception>(() => new DeviceFileModbusHeader((Int32[])null));
        }

        [Fact]
        public void EqualityIgnoresStatusAndSize()
        {
            Int32[] buffer = { 0x1803, 0x070E, 0x1E00, 5, 0x0001, 0x2345, 0x0002, 0, 10, 0, 0 };
            DeviceFileModbusHeader busy = new DeviceFileModbusHeader(buffer);
            buffer[6] = 0x0004;
            buffer[8] = 99;
            // Changing the status word and the file size still leaves the headers equal.
            Assert.True(busy.Equals(new DeviceFileModbusHeader(buffer)));
            // Word 2 is among the compared fields, so changing it makes the headers differ.
            buffer[2] = 0x1E01;
            Assert.False(busy.Equals(new DeviceFileModbusHeader(buffer)));
        }
    }

    public class UtilityTests
    {
        [Fact]
        public void Base64RoundTripsAndRejectsBadText()
        {
            // "ASTRO" maps to "QVNUUk8=", its Base64 form. Null passes through as null, and text
            // that is not Base64 throws FormatException.
            Assert.Equal("QVNUUk8=", Utility.Encrypt("ASTRO"));
            Assert.Equal("ASTRO", Utility.Decrypt("QVNUUk8="));
            Assert.Null(Utility.Encrypt(null));
            Assert.Null(Utility.Decrypt(null));
            Assert.Throws<FormatException>(() => Utility.Decrypt("not base64!"));
        }

        /// <summary>
        /// Quoted local parts and bracketed IP domains are accepted; a domain without a dot and a
        /// doubled dot in the local part are rejected.
        /// </summary>
        [Theory]
        [InlineData("user@example.com", true)]
        [InlineData("first.last@[10.0.0.1]", true)]
        [InlineData("\"a b\"@example.org", true)]
        [InlineData("user@example", false)]
        [InlineData("user..name@example.com", false)]
        public void ChecksEmailAddresses(String address, bool valid)
        {
            Assert.Equal(valid, Utility.ValidEmailAddress(address));
        }
    }

    public class LoggerTests : IDisposable
    {
        private readonly WorkingFolder folder = new WorkingFolder();

        public void Dispose()
        {
            Logger.getInstance().LogLevel = 2;
            folder.Dispose();
        }

        [Fact]
        public void WritesOnlyLevelsUpToTheLogLevelToTheDailyFile()
        {
            // Logger is a singleton, so the level set here lasts into later tests until Dispose
            // resets it.
            Logger logger = Logger.getInstance();
            logger.LogLevel = 2;
            // At level 2 Error is written and Warning dropped; at level 5 Info gets through, so
            // exactly two lines are expected.
            logger.Error(1, "Form", "Title", "kept");
            logger.Warning(1, "Form", "Title", "dropped");
            logger.LogLevel = 5;
            logger.Info(1, "Form", "Title", "info");

            // Each entry is one line that ends in bracketed fields followed by a trailing space.
            String[] lines = File.ReadAllLines("logs\\" + DateTime.Now.ToString("yyyy.MM.dd") + ".log");
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("[ERROR] [Form] [Title] [kept] ", lines[0]);
            Assert.EndsWith("[INFO] [Form] [Title] [info] ", lines[1]);
        }
    }

    public class LanguageTests
    {
        [Fact]
        public void EveryKeyTheCodeReadsHasAText()
        {
            // Every .cs file under src is scanned for literal GetString("key") calls, and each key
            // must have a non-empty text.
            String src = Path.Combine(StandIn.RepoRoot, "src");
            foreach (String file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                // The pattern matches only literal word keys; keys composed at run time are
                // checked by name after the loop.
                foreach (Match key in Regex.Matches(File.ReadAllText(file), "GetString\\(\"(\\w+)\"\\)"))
                    Assert.False(String.IsNullOrEmpty(Language.getInstance().GetString(key.Groups[1].Value)), key.Value + " in " + file);
            }
            // FormMain shows "connectionStatusInfo" + the DeviceController status
            Assert.Equal("Connected", Language.getInstance().GetString("connectionStatusInfo1"));
            Assert.Equal("Not connected", Language.getInstance().GetString("connectionStatusInfo0"));
            // The ContinueExit text must span more than one line.
            Assert.Contains("\n", Language.getInstance().GetString("ContinueExit"));
        }
    }

    public class RecordDeviceDetail0Tests
    {
        /// <summary>
        /// Builds a one-row DataTable with one untyped column per argument, so the row's width
        /// equals the number of cells passed.
        /// </summary>
        private static DataRow row(params Object[] cells)
        {
            DataTable table = new DataTable();
            foreach (Object cell in cells)
                table.Columns.Add();
            return table.Rows.Add(cells);
        }

        [Fact]
        public void ReadsAnEightColumnRow()
        {
            // The text "True" in the second cell becomes IpSelection 1.
            RecordDeviceDetail0 record = new RecordDeviceDetail0(row("4", "True", "COM3", "10.0.0.9", "1502", "19200", "7", "2"));
            Assert.Equal(4, record.Id);
            Assert.Equal(1, record.IpSelection);
            Assert.Equal("COM3", record.ComAddress);
            Assert.Equal("10.0.0.9", record.IpAddress);
            Assert.Equal(1502, record.Port);
            Assert.Equal(19200, record.BaudRate);
            Assert.Equal(7, record.DeviceOrder);
            Assert.Equal(2, record.DeviceType);
        }

        [Fact]
        public void BadCellsAndOtherRowWidthsGiveDefaults()
        {
            // "1" is not read as true, so IpSelection stays 0; "x" and "" give 0 for Id and Port,
            // and an order of 300 also gives 0.
            RecordDeviceDetail0 record = new RecordDeviceDetail0(row("x", "1", "", "", "", "9600", "300", ""));
            Assert.Equal(0, record.Id);
            Assert.Equal(0, record.IpSelection);
            Assert.Equal(0, record.Port);
            Assert.Equal(0, record.DeviceOrder);

            // A seven-cell row leaves ComAddress null and BaudRate 0, even though those cells are
            // present.
            record = new RecordDeviceDetail0(row("4", "True", "COM3", "10.0.0.9", "1502", "19200", "7"));
            Assert.Null(record.ComAddress);
            Assert.Equal(0, record.BaudRate);
        }
    }
}

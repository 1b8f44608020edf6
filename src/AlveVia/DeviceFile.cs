/*
 * Maintains device.txt, a text file of device records: each record is a "[ Device n ]" header, a
 * "{" line, one "Key=value," line per field and a "}" line. CheckFileStructure drops surplus
 * closing braces, CheckFileVersion tells eight-field records from older ones, ConvertDeviceFile
 * adds three IP fields to five-field records, and RestoreDeviceFile fixes header spacing.
 * GetDeviceInfoList reads records by line position into DeviceInfo objects, and DeleteDevice
 * rewrites the file from that list without one record. The repair, conversion and header fixes
 * write a temporary file first, while DeleteDevice keeps a timestamped backup to restore on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AlveVia
{
    /// <summary>
    /// Holds no state. Every method opens device.txt and its temporary files by relative path, so
    /// the results depend on the process's current directory.
    /// </summary>
    class DeviceFile
    {
        public DeviceFile() { }

        /// <summary>
        /// Counts the lines that are exactly "{" or "}", and rewrites the file only when the two
        /// counts differ. A missing device.txt is left alone, and returnVal is never changed from
        /// true.
        /// </summary>
        public Boolean CheckFileStructure()
        {
            Boolean returnVal = true;
            String deviceBackupPath = "device_%date%.txt";

            // The name holds day, month and year, then hour, minute and second, so backups made in
            // different seconds do not share a name.
            String deviceBackupFile = deviceBackupPath.Replace("%date%", DateTime.Now.ToString("ddMMyyyy_HHmmss"));

            if (File.Exists("device.txt"))
            {
                StreamReader reader = null;
                Int32 leftBracketCount = 0;
                Int32 rightBracketCount = 0;
                String readStr;
                try
                {
                    reader = new StreamReader(new FileStream("device.txt", FileMode.Open, FileAccess.Read));

                    // Lines with spaces or other text around a brace do not count. A read error
                    // stops the counting, and the partial counts are then compared.
                    while ((readStr = reader.ReadLine()) != null)
                    {
                        if (readStr.Equals("{"))
                        {
                            leftBracketCount++;
                        }
                        else if (readStr.Equals("}"))
                        {
                            rightBracketCount++;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                if (leftBracketCount != rightBracketCount)
                {
                    StreamReader rdr = null;
                    StreamWriter wtr = null;
                    try
                    {
                        // The backup is taken before tmp2.txt is written and is deleted right
                        // after the copy loop, so it remains only when the rewrite fails.
                        File.Copy("device.txt", deviceBackupFile, true);
                        rdr = new StreamReader(new FileStream("device.txt", FileMode.Open, FileAccess.Read));
                        wtr = new StreamWriter(new FileStream("tmp2.txt", FileMode.Create, FileAccess.Write));

                        readStr = "";
                        // writeable is reset on each line, and a "}" is copied only when it closes
                        // an open "{". Example: "{", "a", "}", "}" becomes "{", "a", "}", with the
                        // second "}" dropped. Every "{" line and every other line is copied, so an
                        // unclosed "{" stays as it is.
                        Boolean writeable = true;
                        Boolean controlWrittable = false;
                        while ((readStr = rdr.ReadLine()) != null)
                        {
                            writeable = true;
                            if (readStr.Equals("{"))
                            {
                                controlWrittable = true;
                            }
                            else if (readStr.Equals("}"))
                            {
                                if (controlWrittable)
                                {
                                    controlWrittable = false;
                                }
                                else
                                {
                                    writeable = false;
                                }
                            }
                            if (writeable)
                                wtr.WriteLine(readStr);
                        }
                        File.Delete(deviceBackupFile);
                    }
                    catch
                    {
                        // device.txt stays as it is, beside its backup
                        return returnVal;
                    }
                    finally
                    {
                        if (rdr != null)
                            rdr.Close();
                        if (wtr != null)
                            wtr.Close();
                    }

                    // Reached only when tmp2.txt was written in full.
                    File.Copy("tmp2.txt", "device.txt", true);
                    File.Delete("tmp2.txt");
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Counts the field lines of the first record. count is -1 until a "{" line, is reset to 0
        /// there, rises on each later line and stops at the first "}". Eight fields give 8 and
        /// return true, while a five-field record gives 5 and returns false. A file that cannot be
        /// opened or is empty keeps -1 and also returns true.
        /// </summary>
        public Boolean CheckFileVersion()
        {
            FileStream stream = null;
            StreamReader reader = null;

            String str;
            Int32 count = -1;
            try
            {
                stream = new FileStream("device.txt", FileMode.Open, FileAccess.Read);
                reader = new StreamReader(stream);

                while ((str = reader.ReadLine()) != null)
                {
                    if (str.Equals("{"))
                    {
                        count = 0;
                        continue;
                    }
                    else if (str.Equals("}"))
                        break;
                    count++;
                }
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (stream != null)
                    stream.Close();
            }

            if (count == 8 || count==-1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Copies device.txt to a path the user picks in a save dialog, overwriting any file there;
        /// cancelling does nothing. device.txt must exist, since File.Copy throws when its source
        /// is missing and nothing here catches the exception.
        /// </summary>
        public void BackupOldFile()
        {

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.FileName != null)
                    File.Copy("device.txt", dialog.FileName, true);
            }
        }
        //n convert new file struct

        public void ConvertDeviceFile()
        {
            // lineCount restarts at 0 on each "{" and rises on every other line, so the three new
            // lines follow the fifth line after "{". Example: "{", Type, COM, Sira No, Baud, Tanim
            // places ComIpSelection, IPNo and PortNumber right after Tanim and before "}", which
            // is the order GetFileString writes.
            StreamReader reader = null;
            StreamWriter writer = null;

            String newLine = "ComIpSelection=0,";
            String newLine1 = "IPNo=...,";
            String newLine2 = "PortNumber=1000,";

            Int32 lineCount = 0;
            try
            {
                reader = new StreamReader(new FileStream("device.txt", FileMode.Open, FileAccess.Read));
                writer = new StreamWriter(new FileStream("tmp.txt", FileMode.Create, FileAccess.Write));
                String readStr;
                while ((readStr = reader.ReadLine()) != null)
                {

                    if (readStr.Equals("{"))
                    {
                        lineCount = 0;
                    }
                    else
                    {
                        lineCount++;
                    }

                    writer.WriteLine(readStr);

                    // Nothing here checks the layout, so a record that already has eight fields
                    // gets the three lines a second time after its fifth field.
                    if (lineCount == 5)
                    {
                        writer.WriteLine(newLine);
                        writer.WriteLine(newLine1);
                        writer.WriteLine(newLine2);
                    }

                }

            }
            catch
            {
                // device.txt stays in its old layout
                return;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (writer != null)
                    writer.Close();
            }

            // Reached only when tmp.txt was written without error.
            File.Copy("tmp.txt", "device.txt", true);
            File.Delete("tmp.txt");
        }
        //n convert new file struct	end

        public List<DeviceInfo> GetDeviceInfoList()
        {
            // Parses by position. lineCount counts lines across the whole file and lineCount % 11
            // picks the field, so every record must span exactly 11 lines. One extra or missing
            // line, even a blank one, shifts every later record.
            List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();

            FileStream stream = null;
            StreamReader reader = null;

            String str;
            Int32 lineCount = 0;
            try
            {
                stream = new FileStream("device.txt", FileMode.Open, FileAccess.Read);
                reader = new StreamReader(stream);
                DeviceInfo __deviceInfo = null;
                while ((str = reader.ReadLine()) != null)
                {
                    String[] strSplit = str.Split('=');
                    // Position 0 is the header and 1 is "{", which is skipped. Positions 2 to 9
                    // are fields, and 10 is "}", where the finished record is added. A field value
                    // is the text between the first "=" and the next ","; for example "Baud=9600,"
                    // gives 9600, and a description containing a comma is cut at that comma.
                    switch (lineCount % 11)
                    {
                        case 0:
                            __deviceInfo = new DeviceInfo();
                            // "[ Device 3 ]" splits on spaces into "[", "Device", "3", "]", so
                            // element 2 is the id. Without the space before "]" the element is
                            // "3]" and Int32.Parse throws.
                            __deviceInfo.Id = Int32.Parse(str.Split(' ')[2]);
                            break;
                        case 2:
                            __deviceInfo.DeviceType = strSplit[1].Split(',')[0];
                            break;
                        case 3:
                            __deviceInfo.ComAddress = strSplit[1].Split(',')[0];
                            break;
                        case 4:
                            // Byte.Parse throws for values above 255, which ends the parsing.
                            __deviceInfo.DeviceOrder = Byte.Parse(strSplit[1].Split(',')[0]);
                            break;
                        case 5:
                            __deviceInfo.BaudRate = Int32.Parse(strSplit[1].Split(',')[0]);
                            break;
                        case 6:
                            __deviceInfo.Description = strSplit[1].Split(',')[0];
                            break;
                        case 7:
                            __deviceInfo.IpSelection = Byte.Parse(strSplit[1].Split(',')[0]);
                            break;
                        case 8:
                            __deviceInfo.IpAddress = strSplit[1].Split(',')[0];
                            break;
                        case 9:
                            __deviceInfo.Port = Int32.Parse(strSplit[1].Split(',')[0]);
                            break;
                        case 10:
                            deviceInfoList.Add(__deviceInfo);
                            break;
                        default: break;
                    }
                    lineCount++;
                }
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (stream != null)
                    stream.Close();
            }
            // Any read or parse error ends the reading silently. The list then holds only the
            // records completed before the error, and a missing file gives an empty list.
            return deviceInfoList;
        }


        /// <summary>
        /// Puts a space before "]" in headers such as "[ Device 3]" so that GetDeviceInfoList can
        /// split out the id. Headers already containing " ]" and all other lines are copied
        /// unchanged, and Replace changes every "]" on the line it rewrites. A missing device.txt
        /// returns at once.
        /// </summary>
        public void RestoreDeviceFile()
        {
            if (!File.Exists("device.txt"))
                return;
            StreamReader reader = null;
            StreamWriter writer = null;

            try
            {
                reader = new StreamReader(new FileStream("device.txt", FileMode.Open, FileAccess.Read));
                writer = new StreamWriter(new FileStream("tmp.txt", FileMode.Create, FileAccess.Write));
                String str;
                while ((str = reader.ReadLine()) != null)
                {
                    if (str.Contains("[ Device"))
                    {
                        if (!str.Contains(" ]"))
                            writer.WriteLine(str.Replace("]", " ]"));
                        else
                            writer.WriteLine(str);
                    }
                    else
                    {
                        writer.WriteLine(str);
                    }

                }
            }
            catch
            {
                // device.txt stays as it is
                return;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (writer != null)
                    writer.Close();
            }

            if (!File.Exists("tmp.txt"))
            {
                File.Create("tmp.txt");
            }
            // tmp.txt replaces device.txt only after the copy loop has finished without error.
            File.Copy("tmp.txt", "device.txt", true);
            File.Delete("tmp.txt");
        }

        /// <summary>
        /// Removes the record with deviceId and rewrites device.txt from the parsed list through
        /// GetFileString, so every kept record comes out in the eight-field layout. Returns false
        /// when the number of "[ Device" headers differs from the number of parsed records, or when
        /// writing fails.
        /// </summary>
        public Boolean DeleteDevice(Int32 deviceId)
        {
            Boolean ret = true;

            List<DeviceInfo> deviceList_ = GetDeviceInfoList();

            // A record that does not parse ends the list early. The file is then left as it is,
            // since rewriting it from that list would drop every later record.
            if (File.Exists("device.txt") && Array.FindAll(File.ReadAllLines("device.txt"), line => line.StartsWith("[ Device")).Length != deviceList_.Count)
                return false;

            String deviceBackupPath = "device_%date%.txt";

            // Minute precision means a second deletion in the same minute reuses the backup name,
            // which the overwrite flag on File.Copy allows.
            String deviceBackupFile = deviceBackupPath.Replace("%date%", DateTime.Now.ToString("ddMMyyyy_HHmm"));


            if (File.Exists("device.txt"))
            {
                // device.txt is removed so that the new file is written from scratch. When no
                // device.txt existed, the empty list writes an empty device.txt.
                File.Copy("device.txt", deviceBackupFile, true);
                File.Delete("device.txt");
            }

            StreamWriter writer = null;

            try
            {
                writer = new StreamWriter(new FileStream("device.txt", FileMode.Create, FileAccess.Write));

                foreach (DeviceInfo di in deviceList_)
                {
                    // Ids above the removed one drop by one to stay contiguous; deleting 2 from 1,
                    // 2, 3 keeps 1 and writes the old 3 as 2. This also runs when no record has
                    // deviceId, so with ids 1, 2, 4 and deviceId 3, the 4 becomes 3.
                    if (di.Id != deviceId)
                    {
                        if (di.Id > deviceId)
                            di.Id = (di.Id - 1);

                        writer.Write(di.GetFileString());
                    }
                }

            }
            catch
            {
                // On a write failure the partial device.txt is replaced by the backup. The finally
                // block then deletes the backup on both the failure and success paths.
                ret = false;
                if (writer != null)
                    writer.Close();
                if (File.Exists("device.txt"))
                    File.Delete("device.txt");
                File.Copy(deviceBackupFile, "device.txt", true);

                // restore device.txt
            }
            finally
            {
                if (writer != null)
                    writer.Close();
                File.Delete(deviceBackupFile);
            }
            return ret;
        }

    }
}

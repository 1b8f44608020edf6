/*
 * Drives FormMain and its AddingDevice dialog as a user would, against the shared StandIn units
 * and inside a WorkingFolder that closes modal windows and records their titles. A test writes
 * device.txt, starts the form, and then clicks menu items found by reflection. For add and edit,
 * it fills the private dialog fields and presses button1. Results are compared against device.txt
 * as exact text built with the DeviceFileTests record helpers, against the list rows, and against
 * the titles of any modal windows that were closed. The Unit, Undefined and Unrecognised units
 * give the identified, undefined and failed identification cases.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AlveVia.Tests
{
    /// <summary>
    /// FormMain and AddingDevice as a user drives them: menu items clicked, dialog fields filled,
    /// the dialog's main button clicked.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected readonly StandIn standIn;
        protected readonly WorkingFolder folder = new WorkingFolder();
        protected FormMain formMain;

        protected WindowTest(StandIn standIn)
        {
            this.standIn = standIn;
            // AddingDevice.control is static and some tests leave it true, so every test starts
            // from false.
            AddingDevice.control = false;
        }

        public virtual void Dispose()
        {
            if (formMain != null)
                formMain.Dispose();
            folder.Dispose();
        }

        /// <summary>
        /// Starts the main window in the working folder, shown, as Program.Main does.
        /// </summary>
        protected void Start()
        {
            formMain = new FormMain();
            formMain.Show();
        }

        protected static T Field<T>(Object owner, String name)
        {
            // Reads a private instance field by name; with a wrong name GetField returns null and
            // this line throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        protected String TcpRecord(Int32 id, String type, Int32 port, String description)
        {
            return DeviceFileTests.Record(id, type, "", description, "1", "127.0.0.1", port);
        }

        protected String SerialRecord(Int32 id, String description)
        {
            // Serial records use ipSelection 0 with the IP and port values that the add dialog
            // writes for a serial device, as the serial add test compares.
            return DeviceFileTests.Record(id, "ASTRO-11-RS485", StandIn.SerialPort, description, "0", "...", 9761);
        }

        protected ListView.ListViewItemCollection Rows
        {
            get { return Field<ListView>(formMain, "listViewDevices").Items; }
        }

        protected AddingDevice Open(String menuItem)
        {
            // Opening the dialog disables FormMain, and the dialog must be its only owned form.
            Field<ToolStripMenuItem>(formMain, menuItem).PerformClick();
            Assert.False(formMain.Enabled);
            return (AddingDevice)Assert.Single(formMain.OwnedForms);
        }

        protected static void FillTcp(AddingDevice dialog, Int32 port, Int32 order, String description)
        {
            Field<RadioButton>(dialog, "radioButtonIp").Checked = true;
            Field<MaskedTextBox>(dialog, "iptx1").Text = "127";
            Field<MaskedTextBox>(dialog, "iptx2").Text = "0";
            Field<MaskedTextBox>(dialog, "iptx3").Text = "0";
            Field<MaskedTextBox>(dialog, "iptx4").Text = "1";
            Field<NumericUpDown>(dialog, "numericUpDownPort").Value = port;
            Field<NumericUpDown>(dialog, "numericUpDownDeviceOrder").Value = order;
            Field<TextBox>(dialog, "textBoxDeviceDescription").Text = description;
        }

        protected void Click(AddingDevice dialog)
        {
            // button1 is the dialog's main button, labelled Add or Edit depending on the menu item
            // used. Any modal window closed during the click fails the test.
            Button button = Field<Button>(dialog, "button1");
            Assert.True(button.Enabled);
            button.PerformClick();
            Assert.Empty(folder.ClosedWindows);
        }

        /// <summary>
        /// Adds a device through the add dialog, which then closes, and FormMain takes its
        /// window back.
        /// </summary>
        protected void AddTcp(Int32 port, String description)
        {
            AddingDevice dialog = Open("toolStripMenuItemAdd");
            FillTcp(dialog, port, 1, description);
            Click(dialog);
            // After a successful add the dialog is disposed and FormMain is enabled again.
            Assert.True(dialog.IsDisposed);
            Assert.True(formMain.Enabled);
        }
    }

    [Collection("stand-in")]
    public class FormMainTests : WindowTest
    {
        public FormMainTests(StandIn standIn) : base(standIn)
        {
        }

        private void startWithTwoDevices()
        {
            // One device points at the unit's port, the other at ClosedPort, where nothing
            // listens.
            File.WriteAllText("device.txt", TcpRecord(1, "ASTRO-11-RS485", standIn.Unit, "Reachable") + TcpRecord(2, "ASTRO-11-RS485", standIn.ClosedPort, "Unreachable"));
            Start();
        }

        [Fact]
        public void ListsTheDevicesAndAPollShowsWhichAreConnected()
        {
            startWithTwoDevices();
            Assert.Equal(2, FormMain.howmany);
            // The last cell is the connection status, empty until the first poll.
            Assert.Equal(new[] { "1", "ASTRO-11-RS485", "Reachable", "127.0.0.1:" + standIn.Unit, "1", "9600", "" }, Cells(Rows[0]));

            // A single direct call to pollDevices fills the status cells checked below.
            formMain.pollDevices();

            Assert.Equal("Connected", Rows[0].SubItems[6].Text);
            Assert.Equal("Not connected", Rows[1].SubItems[6].Text);
        }

        [Fact]
        public void APollWhileSuspendedReadsNothing()
        {
            startWithTwoDevices();
            // While suspended, a poll leaves the status cell empty; after suspendX(false) the next
            // poll fills it.
            formMain.suspendX(true);
            formMain.pollDevices();
            Assert.Equal("", Rows[0].SubItems[6].Text);

            formMain.suspendX(false);
            formMain.pollDevices();
            Assert.Equal("Connected", Rows[0].SubItems[6].Text);
        }

        [Fact]
        public void AnOlderFileIsConvertedAtStartAndListed()
        {
            File.WriteAllText("device.txt", DeviceFileTests.OldRecord(1, "COM1") + DeviceFileTests.OldRecord(2, "COM2"));

            Start();

            // the backup's save dialog, cancelled
            Assert.Single(folder.ClosedWindows);
            folder.ClosedWindows.Clear();
            // Both converted devices are listed, and column 3 shows the COM port of a serial
            // device.
            Assert.Equal(2, Rows.Count);
            Assert.Equal("COM2", Rows[1].SubItems[3].Text);
            // The converted records gain ComIpSelection 0, IPNo ... and PortNumber 1000.
            Assert.Contains("ComIpSelection=0,\nIPNo=...,\nPortNumber=1000,\n}", folder.DeviceFile);
        }

        [Fact]
        public void DeleteRemovesTheSelectedDeviceAndRenumbersTheRest()
        {
            File.WriteAllText("device.txt", SerialRecord(1, "A") + SerialRecord(2, "B") + SerialRecord(3, "C"));
            Start();

            // With no row selected, Delete removes nothing and all three rows remain.
            Field<ToolStripMenuItem>(formMain, "toolStripMenuItemDelete").PerformClick();
            Assert.Equal(3, Rows.Count);
            Rows[1].Selected = true;
            Field<ToolStripMenuItem>(formMain, "toolStripMenuItemDelete").PerformClick();

            // Deleting the middle row renumbers record C to 2 in the file and in the list, and
            // leaves no device_* file.
            Assert.Equal(SerialRecord(1, "A") + SerialRecord(2, "C"), folder.DeviceFile);
            Assert.Empty(Directory.GetFiles(".", "device_*"));
            Assert.Equal(new[] { "1", "2" }, new[] { Rows[0].Text, Rows[1].Text });
        }

        private static String[] Cells(ListViewItem row)
        {
            // Copies every subitem text, the first column included, so a row can be compared as an
            // array.
            String[] cells = new String[row.SubItems.Count];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = row.SubItems[i].Text;
            return cells;
        }
    }

    [Collection("stand-in")]
    public class AddingDeviceTests : WindowTest
    {
        public AddingDeviceTests(StandIn standIn) : base(standIn)
        {
        }

        [Fact]
        public void AddsTcpDevicesWithTheNextIdThenASerialDevice()
        {
            Start();
            AddTcp(standIn.Unit, "First");
            AddTcp(standIn.Undefined, "Second");

            AddingDevice dialog = Open("toolStripMenuItemAdd");
            Assert.Equal("Add", Field<Button>(dialog, "button1").Text);
            ComboBox com = Field<ComboBox>(dialog, "comboCom");
            // Only the COM port and description are set here; the record written is a serial one,
            // as compared below.
            com.SelectedItem = StandIn.SerialPort;
            Field<TextBox>(dialog, "textBoxDeviceDescription").Text = "Third";
            Click(dialog);

            // With no device.txt, ids start at 0 and each add takes the next one. The Unit is
            // stored as ASTRO-11-RS485 and the Undefined unit as ASTRO-undefined.
            Assert.Equal(TcpRecord(0, "ASTRO-11-RS485", standIn.Unit, "First") + TcpRecord(1, "ASTRO-undefined", standIn.Undefined, "Second")
                         + SerialRecord(2, "Third"), folder.DeviceFile);
            Assert.Equal(3, Rows.Count);
        }

        [Fact]
        public void AnUnrecognisedUnitIsNotAddedAndTheDialogStaysOpen()
        {
            Start();
            AddingDevice dialog = Open("toolStripMenuItemAdd");
            FillTcp(dialog, standIn.Unrecognised, 1, "Unknown");

            // Pressed directly instead of through Click, because a modal window is expected here.
            Field<Button>(dialog, "button1").PerformClick();

            // The unrecognised unit brings up one Unknown Device window; control is left true, the
            // dialog stays open and no device.txt is created.
            Assert.Equal(new[] { "Unknown Device" }, folder.ClosedWindows);
            Assert.True(AddingDevice.control);
            Assert.False(dialog.IsDisposed);
            Assert.Null(folder.DeviceFile);
            dialog.Dispose();
        }

        [Fact]
        public void BackspaceInAnAddressBoxIsNoError()
        {
            Start();
            AddingDevice dialog = Open("toolStripMenuItemAdd");
            MaskedTextBox box = Field<MaskedTextBox>(dialog, "iptx1");

            // the key press as the box hands it on
            typeof(AddingDevice).GetMethod("iptx1_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new Object[] { box, new KeyPressEventArgs('\b') });

            Assert.Empty(folder.ClosedWindows);
            dialog.Dispose();
        }

        [Fact]
        public void AddsAfterAnEarlierFailedTry()
        {
            // With an empty device.txt and control already true, the add still succeeds and takes
            // id 1.
            File.WriteAllText("device.txt", "");
            Start();
            AddingDevice.control = true;

            AddTcp(standIn.Unit, "Again");

            Assert.Equal(TcpRecord(1, "ASTRO-11-RS485", standIn.Unit, "Again"), folder.DeviceFile);
        }

        [Fact]
        public void AddsATcpDeviceWhileASerialOneIsListed()
        {
            File.WriteAllText("device.txt", SerialRecord(1, "Serial"));
            Start();

            AddTcp(standIn.Unit, "Tcp");

            // The TCP device takes id 2, after the serial record already in the file.
            Assert.Equal(SerialRecord(1, "Serial") + TcpRecord(2, "ASTRO-11-RS485", standIn.Unit, "Tcp"), folder.DeviceFile);
        }

        [Fact]
        public void EditReidentifiesTheDeviceAndRewritesItsRecordInPlace()
        {
            File.WriteAllText("device.txt", TcpRecord(1, "ASTRO-11-RS485", standIn.Unit, "Old") + SerialRecord(2, "Serial"));
            Start();
            // Edit acts on the selected row.
            Rows[0].Selected = true;

            AddingDevice dialog = Open("toolStripMenuItemEdit");
            Assert.Equal("Edit", Field<Button>(dialog, "button1").Text);
            Assert.Equal("Old", Field<TextBox>(dialog, "textBoxDeviceDescription").Text);
            // Moving the port to the Undefined unit makes the edit identify the type again; the
            // record is rewritten in its own slot, before the serial one.
            Field<NumericUpDown>(dialog, "numericUpDownPort").Value = standIn.Undefined;
            Field<TextBox>(dialog, "textBoxDeviceDescription").Text = "New";
            Click(dialog);

            Assert.Equal(TcpRecord(1, "ASTRO-undefined", standIn.Undefined, "New") + SerialRecord(2, "Serial"), folder.DeviceFile);
            Assert.Equal("New", Rows[0].SubItems[2].Text);
        }

        [Fact]
        public void EditKeepsTheRecordWhenTheUnitIsNotIdentified()
        {
            String before = TcpRecord(1, "ASTRO-11-RS485", standIn.Unit, "Old");
            File.WriteAllText("device.txt", before);
            Start();
            Rows[0].Selected = true;

            AddingDevice dialog = Open("toolStripMenuItemEdit");
            // Order 2 makes the edit fail with a Connection Error window, and the dialog closes,
            // so Open can be used again.
            Field<NumericUpDown>(dialog, "numericUpDownDeviceOrder").Value = 2;
            Field<Button>(dialog, "button1").PerformClick();
            Assert.Equal(new[] { "Connection Error" }, folder.ClosedWindows);

            dialog = Open("toolStripMenuItemEdit");
            Field<NumericUpDown>(dialog, "numericUpDownPort").Value = standIn.Unrecognised;
            Field<Button>(dialog, "button1").PerformClick();
            Assert.Equal(new[] { "Connection Error", "Unknown Device" }, folder.ClosedWindows);

            // Failed edits close the dialog and leave device.txt unchanged, unlike a failed add.
            Assert.True(dialog.IsDisposed);
            Assert.Equal(before, folder.DeviceFile);
        }

        [Fact]
        public void DirectConnectionIdentifiesTheFullType()
        {
            Start();
            // The Direct menu item opens the same dialog titled Direct Connection. Its click
            // identifies the unit without writing device.txt and without closing.
            AddingDevice dialog = Open("toolStripMenuItemDirect");
            Assert.Equal("Direct Connection", dialog.Text);
            FillTcp(dialog, standIn.Undefined, 1, "");

            Click(dialog);

            // The full type string is read from the private _deviceInfoResult field.
            Assert.Equal("ASTRO-undefined", Field<DeviceInfoResult>(dialog, "_deviceInfoResult").devicetype);
            Assert.False(dialog.IsDisposed);
            Assert.Null(folder.DeviceFile);
            dialog.Dispose();
        }
    }
}

/*
 * Shows the devices stored in device.txt in a list view and polls each of them every 3000 ms on a
 * background thread. At startup the device file is restored, checked and converted if needed
 * before the list is first filled. refreshX swaps in new deviceList and deviceControllers lists,
 * and pollDevices reads them by index, so entry i in one belongs to entry i in the other.
 * Controllers raise status changes on the polling thread, and showStatus moves them to the UI
 * thread before writing the row's status column. Polling stops whenever readObjectSuspend is set
 * through suspendX.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Norvavan.Tools;

namespace AlveVia
{
    /// <summary>
    /// Main window: lists the devices of device.txt, opens AddingDevice to add, edit or connect
    /// directly, deletes a device, and polls each listed device for its connection state.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Number of records in device.txt, kept current by howmanyrecord and every load.
        /// </summary>
        public static int howmany = 0;

        // EN, see Language.SetLanguage
        private Int32 lang = 1;
        /// <summary>
        /// Replaced as a whole by refreshX, never changed in place, so a poll that has taken a
        /// reference keeps iterating the list it started with.
        /// </summary>
        private List<DeviceList> deviceList = new List<DeviceList>();
        private List<DeviceController> deviceControllers = new List<DeviceController>();
        /// <summary>
        /// Read both by timerPoll_Tick before starting a thread and by pollDevices before each
        /// device, so setting it also ends a pass already running.
        /// </summary>
        private bool readObjectSuspend = false;
        /// <summary>
        /// The last thread started by the timer; a tick starts a new one only when this is null or
        /// finished, so timer polls never overlap.
        /// </summary>
        private Thread pollThread;

        public FormMain()
        {
            // Must run first because it creates the controls whose Turkish designer texts are
            // replaced below.
            InitializeComponent();

            Language language = Language.getInstance();
            toolStripMenuItemAdd.Text = language.GetString("AddDevice");
            toolStripMenuItemEdit.Text = language.GetString("SettingDevice");
            toolStripMenuItemDelete.Text = language.GetString("DeleteDevice");
            toolStripMenuItemDirect.Text = language.GetString("DirectConnection");
            columnHeaderId.Text = language.GetString("ColumnId");
            columnHeaderType.Text = language.GetString("ColumnType");
            columnHeaderDescription.Text = language.GetString("ColumnDescription");
            columnHeaderAddress.Text = language.GetString("ColumnAddress");
            columnHeaderDeviceOrder.Text = language.GetString("ColumnDeviceOrder");
            columnHeaderBaudRate.Text = language.GetString("ColumnBaudRate");
            columnHeaderStatus.Text = language.GetString("ColumnStatus");

            //repair or convert device.txt in the working folder
            DeviceFile deviceFile = new DeviceFile();
            // Restore and structure check come before the version check, so the version is read
            // from a repaired file.
            deviceFile.RestoreDeviceFile();
            deviceFile.CheckFileStructure();
            if (!deviceFile.CheckFileVersion())
            {
                //eski beş alanlı dosya yapısı
                deviceFile.BackupOldFile();
                // Runs only after BackupOldFile, so the old file survives if the conversion goes
                // wrong.
                deviceFile.ConvertDeviceFile();
            }
            // Fills the list and the controllers before the timer starts, so the first tick
            // already has devices to poll.
            refreshX(true);
            timerPoll.Start();
        }

        /// <summary>
        /// Re-reads the file only to count records; the list view and the controllers are left as
        /// they are.
        /// </summary>
        public static void howmanyrecord()
        {
            howmany = new DeviceFile().GetDeviceInfoList().Count;
        }

        /// <summary>
        /// Reloads the list from device.txt when refresh is true. Each device gets its own
        /// DeviceController, subscribed before its first poll.
        /// </summary>
        public void refreshX(bool refresh)
        {
            // With false nothing is reloaded, not even howmany.
            if (!refresh)
                return;

            // The new rows and controllers are built in local lists and assigned only at the end.
            List<DeviceInfo> infoList = new DeviceFile().GetDeviceInfoList();
            List<DeviceList> list = new List<DeviceList>();
            List<DeviceController> controllers = new List<DeviceController>();
            howmany = infoList.Count;
            listViewDevices.Items.Clear();
            foreach (DeviceInfo info in infoList)
            {
                // IpSelection 1 shows "host:port"; any other value shows the serial port name.
                String address = (info.IpSelection == 1) ? info.IpAddress + ":" + info.Port : info.ComAddress;
                // Seven cells in column order; the last one, index 6, stays empty until showStatus
                // writes it.
                ListViewItem row = new ListViewItem(new String[] { info.Id.ToString(), info.DeviceType, info.Description, address, info.DeviceOrder.ToString(), info.BaudRate.ToString(), "" });
                // selectedDevice reads the DeviceInfo back from here for edit and delete.
                row.Tag = info;
                listViewDevices.Items.Add(row);

                DeviceController controller = new DeviceController();
                // row is declared inside the loop, so each handler captures its own row and
                // updates only that device's status cell.
                controller.ChangeStatus += delegate(object sender, ChangeStatusEventArgs e) { showStatus(row, e.Status); };
                list.Add(new DeviceList(info));
                controllers.Add(controller);
            }
            deviceList = list;
            deviceControllers = controllers;
        }

        /// <summary>
        /// Pauses (true) or resumes (false) the polling while a dialog uses the line.
        /// </summary>
        public void suspendX(bool suspend)
        {
            readObjectSuspend = suspend;
        }

        /// <summary>
        /// Reads the identity registers of every listed device once. Skipped while suspended.
        /// </summary>
        internal void pollDevices()
        {
            // Local copies keep this pass on one pair of lists even if refreshX assigns new ones
            // meanwhile.
            List<DeviceList> list = deviceList;
            List<DeviceController> controllers = deviceControllers;
            for (int i = 0; i < list.Count; i++)
            {
                // Checked before each device, so a suspension waits at most for the read already
                // in progress.
                if (readObjectSuspend)
                    return;
                DeviceInfo info = list[i].DeviceConInfo;
                RecordDeviceDetail0 record = new RecordDeviceDetail0(info.IpSelection, info.ComAddress, info.IpAddress, info.Port, info.BaudRate, info.DeviceOrder, 0);
                Int32[] header = new DeviceCommunicationEA(record).ReadHeader();
                // ConEnabled is true only when a header came back and Builder recognised it; the
                // controller runs after this flag is updated.
                list[i].ConEnabled = (header != null) && (Builder.GetDeviceInfoResult(header) != null);
                controllers[i].ConnectionController();
            }
        }

        private void showStatus(ListViewItem row, Int32 status)
        {
            // ChangeStatus may be raised on the polling thread, where the list view must not be
            // touched.
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread without blocking the poller.
                BeginInvoke(new Action<ListViewItem, Int32>(showStatus), row, status);
                return;
            }
            // The status number selects the text key, so status 1 reads "connectionStatusInfo1".
            row.SubItems[6].Text = Language.getInstance().GetString("connectionStatusInfo" + status);
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            //önceki okuma bitmeden yenisi başlamaz
            if (readObjectSuspend || (pollThread != null && pollThread.IsAlive))
                return;
            pollThread = new Thread(pollDevices);
            // As a background thread, a poll still waiting on a device does not keep the process
            // alive after the window closes.
            pollThread.IsBackground = true;
            pollThread.Start();
        }

        private DeviceInfo selectedDevice()
        {
            // MultiSelect is off, so at most one item can be selected.
            if (listViewDevices.SelectedItems.Count == 0)
                return null;
            return (DeviceInfo)listViewDevices.SelectedItems[0].Tag;
        }

        /// <summary>
        /// AddingDevice closes itself with Dispose(), which ends ShowDialog on .NET but leaves
        /// Mono's modal loop waiting; so the dialog is made modal by disabling this window until
        /// it is disposed, and the polling resumes then.
        /// </summary>
        private void showAddingDevice(AddingDevice addingDevice)
        {
            // the dialog disposes itself in its constructor when the ports cannot be listed
            if (addingDevice.IsDisposed)
                return;
            // Disabling this window makes the dialog modal; the Disposed handler undoes this,
            // clears the suspension and brings this window back to the front.
            Enabled = false;
            addingDevice.Disposed += delegate(object sender, EventArgs e)
            {
                Enabled = true;
                suspendX(false);
                Activate();
            };
            addingDevice.Show(this);
        }

        private void toolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            // Same arguments as the direct connection except the tenth, which is true there; the
            // ninth, edit, is false for both.
            showAddingDevice(new AddingDevice(this, null, null, null, null, null, null, null, false, false, "", 0, lang, deviceList, false, false));
        }

        private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            DeviceInfo info = selectedDevice();
            if (info == null)
                return;
            // The edit form gets the stored values as strings, the ninth argument true and the
            // device Id to identify the record.
            showAddingDevice(new AddingDevice(this, info.ComAddress, info.DeviceOrder.ToString(), info.BaudRate.ToString(), info.Description, info.IpSelection.ToString(), info.IpAddress, info.Port.ToString(), true, false, info.Description, info.Id, lang, deviceList, false, false));
        }

        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            DeviceInfo info = selectedDevice();
            if (info == null)
                return;
            // Reloading afterwards rebuilds the rows and the controllers, so the indexes stay
            // paired.
            new DeviceFile().DeleteDevice(info.Id);
            refreshX(true);
        }

        private void toolStripMenuItemDirect_Click(object sender, EventArgs e)
        {
            showAddingDevice(new AddingDevice(this, null, null, null, null, null, null, null, false, true, "", 0, lang, deviceList, false, false));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns timerPoll, so disposing it also stops the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDirect = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.columnHeaderId = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAddress = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceOrder = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBaudRate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdd,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemDirect});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItemAdd
            // 
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            this.toolStripMenuItemAdd.Text = "Cihaz Ekle";
            this.toolStripMenuItemAdd.Click += new System.EventHandler(this.toolStripMenuItemAdd_Click);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Text = "Cihaz Ayarları";
            this.toolStripMenuItemEdit.Click += new System.EventHandler(this.toolStripMenuItemEdit_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Text = "Cihaz Sil";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // toolStripMenuItemDirect
            // 
            this.toolStripMenuItemDirect.Name = "toolStripMenuItemDirect";
            this.toolStripMenuItemDirect.Text = "Direkt Bağlantı";
            this.toolStripMenuItemDirect.Click += new System.EventHandler(this.toolStripMenuItemDirect_Click);
            // 
            // listViewDevices
            // 
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderId,
            this.columnHeaderType,
            this.columnHeaderDescription,
            this.columnHeaderAddress,
            this.columnHeaderDeviceOrder,
            this.columnHeaderBaudRate,
            this.columnHeaderStatus});
            this.listViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.HideSelection = false;
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.TabIndex = 1;
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderId
            // 
            this.columnHeaderId.Width = 40;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Width = 120;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Width = 130;
            // 
            // columnHeaderAddress
            // 
            this.columnHeaderAddress.Width = 120;
            // 
            // columnHeaderDeviceOrder
            // 
            this.columnHeaderDeviceOrder.Width = 60;
            // 
            // columnHeaderBaudRate
            // 
            this.columnHeaderBaudRate.Width = 60;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Width = 100;
            // 
            // timerPoll
            // 
            this.timerPoll.Interval = 3000;
            this.timerPoll.Tick += new System.EventHandler(this.timerPoll_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 300);
            this.Controls.Add(this.listViewDevices);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AlveVia";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDirect;
        private System.Windows.Forms.ListView listViewDevices;
        private System.Windows.Forms.ColumnHeader columnHeaderId;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderAddress;
        private System.Windows.Forms.ColumnHeader columnHeaderDeviceOrder;
        private System.Windows.Forms.ColumnHeader columnHeaderBaudRate;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.Timer timerPoll;
    }
}

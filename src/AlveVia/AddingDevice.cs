/*
 * A Windows Forms dialog collects a device's connection settings (serial port, order number and
 * baud rate, or an IP address and TCP port) and probes the unit before using them. The constructor
 * fills and enables the controls for one of three modes: adding a device, editing an existing
 * record (degistir), or connecting directly (direkBaglan). button1_Click opens the link, reads
 * eight registers from address 0 and hands them to readDeviceType, which identifies the unit and
 * reads a sub-type register. Depending on the mode, a recognised unit is then appended to
 * device.txt, rewritten in place through readwritebyblock, or passed to a monitoring form.
 * Settings reach the rest of the program through static Program fields, and the static control
 * flag records whether the last probe failed.
 */
using System;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;

using Norvavan.Tools;
using System.Text.RegularExpressions;

namespace AlveVia
{
    /// <summary>
    /// One dialog instance serves only one mode, fixed by the constructor flags; the title and
    /// captions set on Load follow that mode.
    /// </summary>
    public class AddingDevice : Form
    {
        /// <summary>
        /// Shared by all instances: lastrecord adds every line it reads from device.txt here, after
        /// whatever the list already holds.
        /// </summary>
        public static ArrayList lines = new ArrayList(100);
        public static int curRec = 0;
        /// <summary>
        /// Static result of the last probe: set to true when the register read fails in any mode,
        /// and in add mode also when the unit is not recognised; reset to false when add or direct
        /// mode recognises the unit. Add mode saves a record only while it is false.
        /// </summary>
        public static Boolean control = false;
        
        modbus mb = new modbus();
        /// <summary>
        /// Passed by ref to every SendFc3 call; readDeviceType hands the contents from the first
        /// read (eight registers from address 0) to the device lookup, then inspects values[0]
        /// after its one-register read at 0x0080.
        /// </summary>
        private int[] values = new int[256];
        private String oldtext;
        /// <summary>
        /// Type string built by readDeviceType from the lookup result plus a sub-type suffix, and
        /// written as the Type field of a saved record.
        /// </summary>
        String devicetype;
        
        
        private int ind;
        Language language = Language.getInstance();
        /// <summary>
        /// Language number from the caller, forwarded to Builder.GetMonitoringForm in direct mode.
        /// </summary>
        private int lang;
        /// <summary>
        /// Edit mode flag; the constructor clears direkBaglan when this is set, so the two modes
        /// never combine.
        /// </summary>
        Boolean degistir;
        Boolean direkBaglan;
        FormMain formMain;
        /// <summary>
        /// -1 when identification fails, otherwise 0, 1, 2 or 0xFF (255), as chosen by
        /// readDeviceType from the sub-type register.
        /// </summary>
        int _subDeviceType;
        /// <summary>
        /// Result of the last readDeviceType call; null means the unit was not identified, and
        /// button1_Click branches on it after closing the link.
        /// </summary>
        DeviceInfoResult _deviceInfoResult;
        /// <summary>
        /// Device list from the caller, used for the duplicate check and to number new records.
        /// </summary>
        List<DeviceList> __DL;
        
         
        bool __refreshDODGMain;
        bool __readObjectSuspend;
        
        public List<DeviceList> _DL
        {
            get { return __DL; }
            set { __DL = value; }
        }
        /// <summary>
        /// Setting this forwards the value to formMain.refreshX whenever formMain is known; add and
        /// edit mode set it to true after saving a record.
        /// </summary>
        public bool _refreshDODGMain
        {
            get { return __refreshDODGMain; }
            set 
            { 

                __refreshDODGMain = value;
                if (formMain != null)
                    formMain.refreshX(__refreshDODGMain);
            }
        }

        /// <summary>
        /// Setting this forwards the value to formMain.suspendX whenever formMain is known; add and
        /// edit mode set it to true just before opening the link.
        /// </summary>
        public bool _readObjectSuspend
        {
            get { return __readObjectSuspend; }
            set
            {

                __readObjectSuspend = value;
                if (formMain != null)
                    formMain.suspendX(__readObjectSuspend);
            }
        }



        /// <summary>
        /// Fills the controls from the caller's values and picks the connection mode; when
        /// ComIPSelectionParameter, ipNoParameter, portNumberParam or baud are null, defaults are
        /// used instead.
        /// </summary>
        public AddingDevice(FormMain formMain,String COM,String sirano, String baud,String tanim, String ComIPSelectionParameter, String ipNoParameter, String portNumberParam,Boolean degistirParam, Boolean direkBaglanParam ,String text,Int32 index, Int32 langno,
                            List<DeviceList> DL, bool refreshDODGMain, bool readObjectSuspend)
        {
            
            // These three assignments run before this.formMain is set, so the property setters see
            // a null formMain and do not notify the main form during construction.
            _DL = DL;
            _refreshDODGMain = refreshDODGMain;
            _readObjectSuspend = readObjectSuspend;

            this.formMain = formMain;


            lang = langno;
            InitializeComponent();

            // The radio captions come from the language table here, while the other labels and the
            // title are set in the Load handler.
            radioButtonComPort.Text = Norvavan.Tools.Language.getInstance().GetString("ModbusConComPort");
            radioButtonIp.Text = Norvavan.Tools.Language.getInstance().GetString("ModbusRAWConIP");

            //if true came from edit device context menu item
            degistir = degistirParam;
            direkBaglan = direkBaglanParam;
            if(degistir)
                direkBaglan = false;

            //if true came from exe parameters
            if (direkBaglan)
            {
                // Direct mode does not save a record, and the description box and its label are
                // hidden.
                textBoxDeviceDescription.Hide();               
                label4.Hide();
            }


            // Outside edit mode the IP fields start empty; the port loop further down selects the
            // COM entry again when COM matches a detected port.
            if(!degistir)
            {
                //initial values of com ip selection parameter
                comboCom.SelectedItem = COM;

                iptx1.Text = "";
                iptx2.Text = "";
                iptx3.Text = "";
                iptx4.Text = "";
            }
            else
            {
                if (ComIPSelectionParameter != null)
                {
                    // "0" selects the serial port; any other non-null value selects TCP and clears
                    // the COM selection.
                    if (ComIPSelectionParameter == "0")
                    {
                        radioButtonComPort.Checked = true;
                    }
                    else
                    {
                        radioButtonIp.Checked = true;
                        comboCom.SelectedItem = null;
                        // portNumberParam must be a number within the control's range of 1 to
                        // 65535; null falls back to 1000.
                        if (portNumberParam == null)
                            numericUpDownPort.Value = 1000;
                        else
                            numericUpDownPort.Value = Convert.ToDecimal(portNumberParam);

                        if (ipNoParameter != null)
                        {
                            String[] tempArray = ipNoParameter.Split('.');
                            // Only an address that splits into exactly four parts is copied, one
                            // part per octet box; any other count leaves the boxes as they were.
                            if (tempArray.Length == 4)
                            {
                                iptx1.Text = tempArray[0];
                                iptx2.Text = tempArray[1];
                                iptx3.Text = tempArray[2];
                                iptx4.Text = tempArray[3];
                            }
                        }
                        else
                        {
                            iptx1.Text = "";
                            iptx2.Text = "";
                            iptx3.Text = "";
                            iptx4.Text = "";
                        }
                    }
                    // The description is filled only when a selection parameter was given.
                    textBoxDeviceDescription.Text = tanim;
                }
                else
                {
                    // Edit mode without a selection parameter keeps the designer's default radio
                    // choice, the serial port, and clears the TCP fields.
                    iptx1.Text = "";
                    iptx2.Text = "";
                    iptx3.Text = "";
                    iptx4.Text = "";
                    textBoxDeviceDescription.Text = "";
                    numericUpDownPort.Value = 1000;
                }
                
            }

            // The same enabling is repeated by addDeviceRadioButtonFormUpdate at the end of the
            // constructor, which also sets the baud controls.
            if (radioButtonComPort.Checked)
            {
                groupBox2.Enabled = false;
                groupBox1.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false; 
                groupBox2.Enabled = true;
            }

    

            //initial values
            iptx1.Tag = iptx2;
            // The Tag links form a ring of octet boxes that iptx1_KeyPress follows to move focus;
            // from iptx4 that handler sends focus to the port box instead of following the link
            // back to iptx1.
            iptx2.Tag = iptx3;
            iptx3.Tag = iptx4;
            iptx4.Tag = iptx1;
            // Both start disabled; the final addDeviceRadioButtonFormUpdate call recomputes them
            // from the values filled in by then.
            textBoxDeviceDescription.Enabled = false;
            button1.Enabled = false;

            oldtext = text;
            // sirano must parse to a value in the control's range of 0 to 254; a failed parse
            // yields 0, because TryParse overwrites temp with 0.
            if(sirano!=null)
            {
                int temp = 1;
                Int32.TryParse( sirano,out temp);
                numericUpDownDeviceOrder.Value = temp;
            }

            ind = index;
            // The five offered rates; a null baud selects 9600 below, and button1_Click later
            // converts the combo text to an integer.
            String[] bauds = {"9600", "19200", "38400","57600","115200" };

            // GetPortNames is called only to probe for an exception; after Dispose the constructor
            // stops there.
            try
            {
                System.IO.Ports.SerialPort.GetPortNames();
            }
            catch
            {
                MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("NoCOMPort"));                
                Dispose();
                return;
            }

            //add the ports to combobox
            String[] coms = System.IO.Ports.SerialPort.GetPortNames();
            // j tracks the item index so that the port whose name equals COM becomes selected; if
            // none matches, the earlier selection stays.
            Int32 j = 0;
            foreach (String com in coms)
            {
                comboCom.Items.Add(com);
                if (com == COM)
                    comboCom.SelectedIndex = j;
                j++;
            }
            //add the bauds to combobox
            
           
            foreach (String baudi in bauds)
            {
               comboBoxBaudRate.Items.Add(baudi);
            }

            if (baud != null)
                comboBoxBaudRate.SelectedItem = baud;
            else
                comboBoxBaudRate.SelectedItem = "9600";

            // Runs last so the enabled states reflect the radio choice, selected port, IP text and
            // description set above.
            addDeviceRadioButtonFormUpdate();
        }


        /// <summary>
        /// Sets the title and action caption for the current mode: direct gives DirectConnection
        /// and Connect, add gives AddDevice and Add, edit gives SettingDevice and Edit.
        /// </summary>
        private void _labelAssing(String[,] label, Int32 languageorder)
        {
            if (direkBaglan)
            {
                this.Text = Norvavan.Tools.Language.getInstance().GetString("DirectConnection");
            }
            else
            {
                if (!degistir)
                {
                    this.Text = Norvavan.Tools.Language.getInstance().GetString("AddDevice");
                }
                else
                {
                    this.Text = Norvavan.Tools.Language.getInstance().GetString("SettingDevice");
                }
            }
            label1.Text = Norvavan.Tools.Language.getInstance().GetString("COM");
            label2.Text = Norvavan.Tools.Language.getInstance().GetString("DeviceOrder");
            label3.Text = Norvavan.Tools.Language.getInstance().GetString("BaudRate");
            label4.Text = Norvavan.Tools.Language.getInstance().GetString("DeviceDefinition");
            
            
            button2.Text =Norvavan.Tools.Language.getInstance().GetString("Cancel");
            
            if (!direkBaglan)
            {
                if (!degistir)
                {
                    button1.Text = Norvavan.Tools.Language.getInstance().GetString("Add");
                }
                else
                {
                    button1.Text = Norvavan.Tools.Language.getInstance().GetString("Edit");
                }
            }
            else
            {

                button1.Text = Norvavan.Tools.Language.getInstance().GetString("Connect");
            }
        }
        //check if the connection is the same with an existing device
        //comperation is done with IP address or COM port and device order
        private Boolean isDeviceExisting(List<DeviceList> _DL)
        {
            // Reads Program._ipSelection, _ip, _port and _deviceOrder, so button1_Click must
            // assign them first; for serial records the COM name comes from comboCom rather than
            // Program. The parameter hides the _DL property of the same name. Example: order 3 on
            // COM4 matches a stored serial record with COM4 and order 3, whatever its baud rate.
            foreach (DeviceList item in _DL)
            {
                // A new TCP device is a duplicate of a TCP record with the same IP, port and order;
                // a new serial device of a serial record with the same COM name and order.
                if ((Program._ipSelection == "1") && (item.DeviceConInfo.IpSelection == 1) && (item.DeviceConInfo.IpAddress.Equals(Program._ip))
                    && (item.DeviceConInfo.Port == Program._port) && (item.DeviceConInfo.DeviceOrder == Program._deviceOrder))
                {
                    //aynı ip de başka bir cihaz var
                    return true;
                }
                else
                {
                    if ((Program._ipSelection == "0") && (item.DeviceConInfo.IpSelection == 0) && (item.DeviceConInfo.ComAddress.Equals(comboCom.SelectedItem.ToString()))
                        && (item.DeviceConInfo.DeviceOrder == Program._deviceOrder))
                    {
                        //aynı comportta başka cihaz var
                        return true;                    
                    }
                }
            }
            // No match was found, which includes an empty list.
            return false;
        }


        /// <summary>
        /// Runs the probe for the current mode with a wait window shown; each mode branch opens the
        /// link, reads eight registers from address 0, identifies the unit and closes the link
        /// before acting on the result.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            
            WaitForm waitForm1 = new WaitForm();
            waitForm1.Show();
            waitForm1.Refresh();
           

            //read device type
            UInt16 address = 0x0000;
            // These eight registers from address 0 are the block that readDeviceType passes to
            // Builder.GetDeviceInfoResult.
            UInt16 howmany = 0x0008;
            // _baudrate and _deviceOrder are set in every mode, but _ip and _port only in TCP
            // mode, so in serial mode Open receives whatever those two held before.
            Program._baudrate = Convert.ToInt32(comboBoxBaudRate.Text);
            Program._deviceOrder = Convert.ToByte(numericUpDownDeviceOrder.Value);

            if (radioButtonComPort.Checked == true)
            {
                Program._ipSelection = "0";
            }
            else
            {
                Program._ipSelection = "1";
                Program._ip = iptx1.Text + "." + iptx2.Text + "." + iptx3.Text + "." + iptx4.Text;
                Program._port = Convert.ToInt32(numericUpDownPort.Value);
            }

             
            if (!direkBaglan)
            {
                //if not direct connection
                if (!degistir)
                {
                    //add a new device
                    bool isConnected = false;
                    // Raising the flag reaches formMain.suspendX through the setter, and the 500
                    // ms sleep then blocks this thread before the link opens.
                    _readObjectSuspend = true;
                    System.Threading.Thread.Sleep(500);
                    if (radioButtonComPort.Checked == true)
                    {
                        try
                        {
                            // comboCom.SelectedItem is null when no port is chosen; ToString then
                            // throws, the catch shows NoCOMPort, isConnected stays false and the
                            // RelatedDeviceNoCon branch below runs as well.
                            isConnected = mb.Open(comboCom.SelectedItem.ToString(), Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                        }
                        catch (NullReferenceException)
                        {
                            MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("NoCOMPort"), "Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // TCP mode passes no port name; the address and port come from the Program
                        // fields set above.
                        isConnected = mb.Open(null, Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                    }

                    if (isConnected)
                    {
                        //read device type from defined memory space
                        Boolean connection = mb.SendFc3(Convert.ToByte(numericUpDownDeviceOrder.Value), address, howmany, ref values, Program._ipSelection);
                        // After a failed read the user is asked to continue or exit when
                        // FormMain.howmany is above zero; otherwise the application exits.
                        if (connection == false)
                        {
                            DialogResult dResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("DataTransferError"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                            if (dResult == DialogResult.OK)
                            {
                                //no device connected
                                control = true;
                                //check if a related device is connected
                                if (FormMain.howmany > 0)
                                {
                                    DialogResult tempDialogResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("ContinueExit"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    if (tempDialogResult == DialogResult.No)
                                    {
                                        //then close
                                        Application.Exit();
                                    }
                                }
                                else
                                {
                                    //or close
                                    Application.Exit();                             
                                }
                            }
                        }
                        else
                        {
                            readDeviceType();

                            if (_deviceInfoResult != null)
                            {
                                control = false;
                            }
                            else
                            {
                                //the unit answered but is not recognised, nothing is saved
                                control = true;
                                MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("IsNorvavan"), Norvavan.Tools.Language.getInstance().GetString("DeviceConflict"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }

                        // The link is closed after both outcomes of the read, before any file
                        // work.
                        mb.Close(Program._ipSelection);
                        // control is static: a failed read sets it, a successful read resets it.
                        if (control==false)//check if devices are connected
                        {
                            GC.Collect();

                            if (textBoxDeviceDescription.Text == "")
                            {
                                Dispose();
                            }

                            //check if file exists                            
                            if (!File.Exists("device.txt"))
                            {
                                //if file doesn't exist create a new file
                                createfile(devicetype);                                
                            }//if file exists                            
                            else
                            {
                                //add a new record to end of text file to the last number of record

                                //check if there is a device registered before or not
                                if (!isDeviceExisting(_DL))
                                {
                                    //adding a new device that is not registered before
                                    if (_DL.Count == 0)
                                    {
                                        addingrecord(1,devicetype);
                                    }
                                    else
                                    {
                                        // The new record number is one above the Id of the last
                                        // list entry. Example: a last Id of 4 gives the header [
                                        // Device 5 ], an empty list gives 1, and createfile
                                        // numbers the first record of a new file 0.
                                        addingrecord(_DL[_DL.Count-1].DeviceConInfo.Id+1, devicetype);
                                    }
                                }
                                else
                                {
                                    // Both messages are assembled from language fragments around
                                    // the clashing address, port or COM name and the order number.
                                    if (Program._ipSelection == "1")
                                    {
                                        MessageBox.Show("\"" + Program._ip + Norvavan.Tools.Language.getInstance().GetString("AddedDeviceErrorPart1A") + Program._port +
                                                        Norvavan.Tools.Language.getInstance().GetString("AddedDeviceErrorPart2") + Program._deviceOrder + Norvavan.Tools.Language.getInstance().GetString("AddedDeviceErrorPart3"),
                                                        Norvavan.Tools.Language.getInstance().GetString("AddedDeviceError"), 
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }                                   
                                                
                                    if (Program._ipSelection == "0")
                                    {
                                        MessageBox.Show("\"" + comboCom.SelectedItem.ToString() + 
                                                        Norvavan.Tools.Language.getInstance().GetString("AddedDeviceErrorPart1B") + Program._deviceOrder + Norvavan.Tools.Language.getInstance().GetString("AddedDeviceErrorPart3"),
                                                        Norvavan.Tools.Language.getInstance().GetString("AddedDeviceError"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }                                    
                                }
                            }//end of if file doesn't exist  

                            // Reaches formMain.refreshX(true) through the setter, since formMain
                            // is set by now.
                            _refreshDODGMain = true;
                            Dispose();
                                                             
                        }//end of if connection control
                    }//end of if modbus open
                    else
                    {
                        MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("RelatedDeviceNoCon"));
                        Dispose();
                    }
                }//end of if add new device
                else
                {
                    //edit change settings of an existing device
                    String[] tempArray = new String[8];
                    // Slots 1 to 7 follow the field order written by cihazKayitDosyayaYaz, and
                    // slot 0 (Type) is filled only after the unit is identified. readwritebyblock
                    // replaces the lines between '{' and '}' with these slots in order, so the
                    // order must match the file layout.
                    tempArray[1] = "COM=" + comboCom.SelectedItem + ",";
                    tempArray[2] = "Sira No=" + numericUpDownDeviceOrder.Value + ",";
                    tempArray[3] = "Baud=" + comboBoxBaudRate.SelectedItem + ",";
                    String tanim = textBoxDeviceDescription.Text;
                    replaceSpaces(ref tanim);
                    tempArray[4] = "Tanim=" + tanim + ",";
                    if (radioButtonComPort.Checked == true)
                    {
                        tempArray[5] = "ComIpSelection=0,";
                    }
                    else
                    {
                        tempArray[5] = "ComIpSelection=1,";
                    }
                    // The IP line is written in both modes; in serial mode it holds whatever the
                    // octet boxes contain, possibly just three dots.
                    tempArray[6] = "IPNo=" + iptx1.Text+"."+iptx2.Text+"."+iptx3.Text+"."+iptx4.Text + ",";
                    tempArray[7] = "PortNumber=" + numericUpDownPort.Value + ",";

                    bool isConnected = false;
                    _readObjectSuspend = true;
                    if (radioButtonComPort.Checked == true)
                    {
                        try
                        {
                            isConnected = mb.Open(comboCom.SelectedItem.ToString(), Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                        }
                        catch (NullReferenceException)
                        {
                            MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("NoCOMPort"), "Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        isConnected = mb.Open(null, Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                    }
                    if (isConnected)
                    {
                        Boolean connection = mb.SendFc3(Convert.ToByte(numericUpDownDeviceOrder.Value), address, howmany, ref values, Program._ipSelection);
                        if (connection == false)
                        {
                            DialogResult dResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("DataTransferError"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            if(dResult == DialogResult.OK)
                            {
                                //no device connected
                                control = true;
                                Dispose();
                            }                   
                        }
                        else
                        {



                            readDeviceType();

                            if (_deviceInfoResult == null)
                            {
                                MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("IsNorvavan"), Norvavan.Tools.Language.getInstance().GetString("DeviceConflict"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }

                        mb.Close(Program._ipSelection);
                        // the record is rewritten only for a unit that answered and was recognised
                        if (_deviceInfoResult != null)
                        {
                            tempArray[0] = "Type=" + devicetype + ",";
                            FormMain.howmanyrecord(); 
                            // ind is the record number passed in by the caller, used to find the "[
                            // Device n ]" header to rewrite.
                            //write contents of changes to device.txt
                            readwritebyblock(0, "device.txt", 10, ind, tempArray);

                            _refreshDODGMain = true;
                        }
                        Dispose();
                    }//end of if modbus open
                    else
                    {
                        // A link that does not open in edit mode shows DataTransferErrorEditCan
                        // and leaves device.txt untouched.
                        MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("DataTransferErrorEditCan"));                        
                        Dispose();
                    }
                }//end of if edit change settings of an existing device
            }//end of if not direct connection
            else
            {
                //if direct connection parameters came from exe filename
                

                //open the com port
                bool isConnected = false;

                // Direct mode opens the link without raising the suspend flag and without the
                // sleep used in add mode.
                if (radioButtonComPort.Checked == true)
                {
                    try
                    {
                        isConnected = mb.Open(comboCom.SelectedItem.ToString(), Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                    }
                    catch (NullReferenceException)
                    {
                        MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("NoCOMPort"), "Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    isConnected = mb.Open(null, Program._baudrate, 8, Parity.None, StopBits.One, Program._ipSelection, Program._ip, Program._port, Convert.ToByte(numericUpDownDeviceOrder.Value));
                }
                if (isConnected)
                {
                    //try to read the device type
                    Boolean connection = mb.SendFc3(Convert.ToByte(numericUpDownDeviceOrder.Value), address, howmany, ref values, Program._ipSelection);
                    if (connection == false)
                    {
                        DialogResult dResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("DataTransferError"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        if (dResult == DialogResult.OK)
                        {
                            //no device connected
                            control = true;
                            //check if a related device is connected
                            if (FormMain.howmany > 0)
                            {
                                DialogResult tempDialogResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("ContinueExit"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                if (tempDialogResult == DialogResult.No)
                                {
                                    //then close
                                    Application.Exit();
                                }
                            }
                            else
                            {
                                //or close
                                Application.Exit();
                            }                           
                        }    
                    }
                    else
                    {
                        // read device type from defined memory space                        
                        readDeviceType();

                        // In direct mode an unrecognised unit leads to the same continue-or-exit
                        // choice as a failed read, and control is left unchanged.
                        if (_deviceInfoResult != null)                       
                        {
                            control = false;                            
                        }
                        else
                        {
                            MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("IsNorvavan"), Norvavan.Tools.Language.getInstance().GetString("DeviceConflict"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            if (FormMain.howmany > 0)
                            {
                                DialogResult tempDialogResult = MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("ContinueExit"), Norvavan.Tools.Language.getInstance().GetString("ConnectionError"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                if (tempDialogResult == DialogResult.No)
                                {
                                    //then close
                                    Application.Exit();
                                }
                            }
                            else
                            {
                                //or close
                                Application.Exit();
                            }
                        }
                    }
                    
                    mb.Close(Program._ipSelection);                   

                    if (_deviceInfoResult != null)
                    {
                        // Convert.ToString turns a null COM selection (TCP mode) into an empty
                        // string rather than throwing.
                        String comAddress = Convert.ToString(comboCom.SelectedItem);
                        String deviceOrder = Convert.ToString(numericUpDownDeviceOrder.Value);
                        String baud = Convert.ToString(comboBoxBaudRate.SelectedItem);
                        // type already carries the sub-type suffix added by readDeviceType.
                        String type = _deviceInfoResult.devicetype;
                        Form mForm = Builder.GetMonitoringForm(_deviceInfoResult, formMain, comAddress, deviceOrder, baud, type,lang);

                        // A null form from the builder leaves this dialog open; otherwise
                        // ShowDialog blocks until the monitoring form closes, and this dialog then
                        // closes.
                        if (mForm != null)
                        {
                            mForm.ShowDialog();
                            Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Norvavan.Tools.Language.getInstance().GetString("DataTransferErrorEditCan"));
					Dispose();
                }
                
            }//end of direct connection
            // The wait window is disposed only here, after whichever branch ran, so in direct mode
            // it stays open until the monitoring form has closed.
            waitForm1.Dispose();
        }

        /// <summary>
        /// Identifies the unit from the header in values, then reads register 0x0080, appends the
        /// sub-type suffix to devicetype and stores both in _deviceInfoResult, which is null when
        /// either step fails. Add, edit and direct connection all identify a unit this way.
        /// </summary>
        private void readDeviceType()
        {
            Boolean connection = false;
            _deviceInfoResult = Builder.GetDeviceInfoResult(values);

            if (_deviceInfoResult != null)
            {
                try
                {
                    // Reads the one register at 0x0080 into values; any exception counts as a
                    // failed read.
                    connection = mb.SendFc3(Convert.ToByte(numericUpDownDeviceOrder.Value), 0x0080, 0x0001, ref values, Program._ipSelection);
                }
                catch
                {
                    connection = false;
                }
                finally
                {
                    if (connection)
                    {
                        devicetype = _deviceInfoResult.devicetype;
                        // Example: a lookup type T with values[0] equal to 0x0064 yields
                        // T-13-RS485 and sub-type 1; an unlisted code such as 0x0001 yields
                        // T-undefined and 0xFF.
                        if (values[0] == 0x0018)
                        {
                            // device is PMT or MOT
                            devicetype = devicetype + "-11-RS485";
                            _subDeviceType = 0;
                        }
                        else if (values[0] == 0x0064)
                        {
                            // device is Encoder
                            devicetype = devicetype + "-13-RS485";
                            _subDeviceType = 1;
                        }
                        else if (values[0] == 0x0038)
                        {
                            // device is key pad
                            devicetype = devicetype + "-15-RS485";
                            _subDeviceType = 2;
                        }
                        else
                        {
                            devicetype = devicetype + "-undefined";
                            _subDeviceType = 0xFF;
                        }
                        // Both are stored back into the shared result, which direct mode passes on
                        // to the monitoring form.
                        _deviceInfoResult.devicetype = devicetype;
                        _deviceInfoResult._subDeviceType = _subDeviceType;
                    }
                    else
                    {
                        // A failed second read discards the lookup result, so the unit counts as
                        // unrecognised.
                        _deviceInfoResult = null;
                        _subDeviceType = -1;
                    }
                }
            }
            else
            {
                _deviceInfoResult = null;
                _subDeviceType = -1;
            }
        }

        //create device.txt file
        void createfile(String type)
        {
            // FileMode.CreateNew throws if device.txt already exists, so the caller checks
            // File.Exists first; the first record written here is numbered 0.
            FileStream file = new FileStream("device.txt", FileMode.CreateNew, FileAccess.Write);

            //start writing into file in append mode
            cihazKayitDosyayaYaz(file, type, "0");
        }




        //replace space and commas      
        public static void replaceSpaces(ref String a)
        {
            // Example: "Pump Room, 2" becomes "Pump_Room__2"; each field line in device.txt ends
            // with a comma, and the result contains none of its own.
            a = a.Replace(',', '_');
            a = a.Replace(' ', '_');
        }

        /// <summary>
        /// Cancel disposes the form without touching device.txt or the link.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        //write a record to the last line
        public void addingrecord(int lastrec, String type)
        {
            String inttostring = Convert.ToString(lastrec);
            try
            {
                // FileMode.Append creates the file when it is absent, and FileShare.ReadWrite lets
                // other readers and writers keep it open. An IOException while opening or writing
                // is swallowed, so no record is added and no message is shown.
                FileStream file = new FileStream("device.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                cihazKayitDosyayaYaz(file, type, inttostring);
               
                

            }
            catch(IOException) { }

        }

        /// <summary>
        /// Writes one record: the header '[ Device name ]', '{', eight field lines each ending in a
        /// comma, then '}'; lastrecord and readwritebyblock find records by this header form.
        /// </summary>
        public void cihazKayitDosyayaYaz(FileStream file, String type, String name)
        {
            // Closing the writer at the end also closes the FileStream passed in, so callers must
            // not reuse it.
            TextWriter sw = new StreamWriter(file);

            sw.WriteLine("[ Device " + name + " ]");
            String tanim = textBoxDeviceDescription.Text;
            replaceSpaces(ref tanim);
            sw.WriteLine("{");
            sw.WriteLine("Type=" + type + ",");
            sw.WriteLine("COM=" + comboCom.SelectedItem + ",");
            sw.WriteLine("Sira No=" + numericUpDownDeviceOrder.Value + ",");
            sw.WriteLine("Baud=" + comboBoxBaudRate.SelectedItem + ",");
            sw.WriteLine("Tanim=" + tanim + ",");
            if (radioButtonComPort.Checked == true)
            {
                sw.WriteLine("ComIpSelection=0,");
            }
            else
            {
                sw.WriteLine("ComIpSelection=1,");
            }

            sw.WriteLine("IPNo=" + iptx1.Text + "." + iptx2.Text + "." + iptx3.Text + "." + iptx4.Text + ",");
            sw.WriteLine("PortNumber=" + numericUpDownPort.Value + ",");
            sw.WriteLine("}");

            sw.Close();
        }

        //count the number of records in text file
        public int lastrecord()
        {

            int howmany = 0;

            StreamReader inputt = new StreamReader(new FileStream("device.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite));



            //count records
            String line;
            while ((line = inputt.ReadLine()) != null)
            {

                // A header is any line starting with '[ D' and ending with ' ]'; every line,
                // header or not, is also added to the static lines list. Example: two records of
                // eleven lines each return 2 and add 22 lines.
                if (line.StartsWith("[ D") && line.EndsWith(" ]"))
                    howmany++;
                lines.Add(line);


            }
            inputt.Close();
            return howmany;
        }

        //find and replace char or string 
        public static void ReplaceInFile(String filePath, String searchText, String replaceText)
        {
            // searchText is a regular-expression pattern, not literal text: a '.' matches any
            // character, so special characters must be escaped to be replaced literally. The whole
            // file is read, replaced in memory and written back.
            StreamReader reader = new StreamReader(filePath);
            String content = reader.ReadToEnd();
            reader.Close();

            content = Regex.Replace(content, searchText, replaceText);

            StreamWriter writer = new StreamWriter(filePath);
            writer.Write(content);
            writer.Close();
        }




        /// <summary>
        /// Copies a file line by line, replacing the lines inside the block whose header equals '[
        /// Device number ]' with data in order, then renumbers all headers consecutively. With
        /// position 0 the old file is backed up and replaced; with any other position the text is
        /// appended from that offset.
        /// </summary>
        public static long readwritebyblock(long position, String filename, Int32 howmanyrec, Int32 number, String[] data)
        {
            Boolean edit = false;
            if (position != 0)
            {
                edit = true;
            }


            // Example: number 3 gives '[ Device 3 ]', which must equal a file line exactly,
            // spacing included.
            String rec = "[ Device " + number + " ]";
            String tempstore = "";



            FileStream outFile;
            Int32 howmany = 0;
            StreamReader sr = null;
            try
            {

                sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read));

                // Seeking the base stream sets where reading starts; 0 reads the whole file.
                sr.BaseStream.Seek(position, SeekOrigin.Begin);
                String line;
                line = sr.ReadLine();
                while (line != null)
                {
                    if (line.StartsWith("[ D") && line.EndsWith(" ]"))
                        howmany++;
                    if (line == rec)
                    {
                        tempstore = tempstore + line + "\n";
                        position++;

                        //replace the lines of this record with the new data
                        line = sr.ReadLine();
                        if (line == "{")
                        {
                            tempstore = tempstore + line + "\n";
                            position++;

                            Int32 i = 0;

                            // Each line up to '}' is replaced by the next data entry, so data must
                            // hold at least as many entries as the block has lines; eight field
                            // lines use data[0] to data[7].
                            while ((line = sr.ReadLine()) != "}")
                            {
                                tempstore = tempstore + data[i] + "\n";
                                i++;
                                position++;
                            }
                            tempstore = tempstore + line + "\n";
                            position++;
                        }
                    }
                    else
                    {
                        tempstore = tempstore + line + "\n";
                        position++;
                    }
                    line = sr.ReadLine();
                }
                // The returned value is the start position plus one per line kept plus the length
                // of the collected text.
                position = position + tempstore.Length;
                sr.Close();
            }
            finally
            {
                if (sr != null) sr.Close();
            }

            // Old copies are deleted, the file is copied to olddevice.ini and devicebackup.txt,
            // then deleted and created again. The output file is device.txt in both branches,
            // whatever filename was given.
            if (!edit)
            {
                if (File.Exists("devicebackup.txt"))
                {
                    File.Delete("devicebackup.txt");
                }
                if (File.Exists("olddevice.ini"))
                {
                    File.Delete("olddevice.ini");
                }
                File.Copy(filename, "olddevice.ini");
                File.Copy(filename, "devicebackup.txt");
                File.Delete(filename);
                outFile = new FileStream("device.txt", FileMode.CreateNew, FileAccess.Write);

            }
            else
            {
                outFile = new FileStream("device.txt", FileMode.Append, FileAccess.Write);
            }
            TextWriter tw = new StreamWriter(outFile);
            try
            {
                // Splitting on '\n' leaves an empty last element and keeps any blank lines as
                // empty elements; empty elements are skipped when writing, so blank lines are
                // dropped.
                String[] temparray = tempstore.Split('\n');
                if (temparray.Length != 1)
                {
                    if (temparray.Length > 1)
                    {
                        // The starting number comes from the first line: removing '[', cutting at
                        // the original length minus 2 and removing ' Device' leaves the number
                        // between spaces, which Convert.ToInt16 accepts. Example: '[ Device 12 ]'
                        // gives ' 12 ', so y starts at 12. If the first line does not parse this
                        // way, the exception is caught below, nothing more is written, and the
                        // copies made above still hold the earlier content.
                        String xtemp = temparray[0];
                        xtemp = xtemp.Remove(0, 1);
                        Int32 val = temparray[0].Length;
                        xtemp = xtemp.Remove(val - 2);

                        //number
                        xtemp = xtemp.Remove(0, 7);
                        Int32 y = Convert.ToInt16(xtemp);

                        for (int i = 0; i < temparray.Length; i++)
                        {
                            if (temparray[i] != "")
                            {
                                // Each header is rewritten with y, which then grows by one.
                                // Example: headers 0, 1 and 3 are written as 0, 1 and 2.
                                if (temparray[i].StartsWith("[ D") && temparray[i].EndsWith(" ]"))
                                {
                                    temparray[i] = "[ Device " + y + " ]";
                                    tw.WriteLine(temparray[i]);
                                    y++;
                                }
                                else
                                {
                                    tw.WriteLine(temparray[i]);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // The writer is closed in every case, which also closes outFile.
                tw.Close();
            }


            return position;
        }

        /// <summary>
        /// Changing the port re-runs the enable rules.
        /// </summary>
        private void comboCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            tanimKutusu_EnableorDisable();
        }
       
        //take an action according to Name textbox is null or not
        private void tanimKutusu_EnableorDisable()
        {
            // While the form is enabled this test means the serial radio is checked. Serial mode
            // needs a selected port; TCP mode needs all four octet boxes to parse as integers, so
            // an empty box fails.
            if (radioButtonComPort.Checked == this.Enabled)
            {
                if (comboCom.SelectedIndex != -1)
                {
                    textBoxDeviceDescription.Enabled = true;
                    if (direkBaglan)
                        button1.Enabled = true;
                }
                else
                {
                    textBoxDeviceDescription.Enabled = false;
                    button1.Enabled = false;
                }
            }
            else
            {
                Int32 i = Int32.MinValue;
                if (Int32.TryParse(iptx1.Text, out i) &&
                    Int32.TryParse(iptx2.Text, out i) &&
                    Int32.TryParse(iptx3.Text, out i) &&
                    Int32.TryParse(iptx4.Text, out i))
                {
                    textBoxDeviceDescription.Enabled = true;
                    if (direkBaglan)
                        button1.Enabled = true;
                }
                else
                {
                    textBoxDeviceDescription.Enabled = false;
                    button1.Enabled = false;
                }
            }
            // Outside direct mode the action button also needs a non-empty description; direct
            // mode hides that box and enables the button as soon as the connection fields are
            // valid. Example: a selected port with an empty description keeps Add disabled.
            if(!direkBaglan)
            {
                if (textBoxDeviceDescription.Enabled == true)
                {
                    if (textBoxDeviceDescription.Text.Length > 0)
                    {
                        button1.Enabled = true;
                    }
                    else
                    {
                        button1.Enabled = false;
                    }
                }
                else
                    button1.Enabled = false;
            }

        }

        private void textBoxDeviceDescription_TextChanged(object sender, EventArgs e)
        {
            tanimKutusu_EnableorDisable();
        }

        /// <summary>
        /// Captions are set on Load, after the constructor has fixed the mode flags.
        /// </summary>
        private void AddingDevice_Load(object sender, EventArgs e)
        {
            _labelAssing(null, lang);
        }

        /// <summary>
        /// Shared by all four octet boxes. '.' or space moves focus along the Tag ring, or from
        /// iptx4 to the port box; any other non-digit shows the range message. Backspace returns
        /// before the enable rules run.
        /// </summary>
        private void iptx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool error = false;
            MaskedTextBox txtBox = sender as MaskedTextBox;

            //backspace only deletes a digit
            if (e.KeyChar == '\b')
                return;

            if (e.KeyChar == '.' || e.KeyChar == ' ')
            {
                if (!txtBox.Equals(iptx4))
                {
                    (txtBox.Tag as MaskedTextBox).Focus();
                }
                else
                {
                    numericUpDownPort.Focus();
                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                error = true;
            }
            else
            {
                // KeyPress fires before the character is added, so text is the box content plus
                // the new digit. Example: '26' plus '0' gives 260, which sets the box to '255' and
                // shows the message.
                String text = txtBox.Text + e.KeyChar;
                Int32 i = Int32.Parse(text);
                if (i < 0)
                {
                    txtBox.Text = "0";
                    error = true;
                }
                if (i > 255)
                {
                    txtBox.Text = "255";
                    error = true;
                }
                if (txtBox.Text == "")
                    txtBox.Text = "";
            }

            if (error)
            {
                MessageBox.Show(this, Language.getInstance().GetString("NumValRange"), Language.getInstance().GetString("Invalid"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // A length of 2 before this key means the key adds the third digit, so focus moves
                // to the next box or the port box.
                if (txtBox.Text.Length == 2)
                {
                    if (!txtBox.Equals(iptx4))
                    {
                        (txtBox.Tag as MaskedTextBox).Focus();
                    }
                    else
                    {
                        numericUpDownPort.Focus();
                    }
                }
            }
            tanimKutusu_EnableorDisable();
        }

        /// <summary>
        /// Shared by the four boxes; the enable rules run before the early return, so clearing a
        /// box still updates the buttons.
        /// </summary>
        private void iptx1_TextChanged(object sender, EventArgs e)
        {
            Int32 d = Int32.MinValue;
            MaskedTextBox txtBox = sender as MaskedTextBox;
            tanimKutusu_EnableorDisable();
            if ((txtBox.Text == null) || (txtBox.Text.Trim().Length == 0))
                return;
            // The message shows only for text that is not a whole number.
            bool isNumber = Int32.TryParse(txtBox.Text, out d);
            if (!isNumber)
            {
                MessageBox.Show(this, Language.getInstance().GetString("NumValRange"), Language.getInstance().GetString("Invalid"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

      
        private void radioButtonComPort_CheckedChanged(object sender, EventArgs e)
        {
            addDeviceRadioButtonFormUpdate();
        }

        private void radioButtonIp_CheckedChanged(object sender, EventArgs e)
        {
            addDeviceRadioButtonFormUpdate();
        }

        /// <summary>
        /// Serial mode enables the port and baud controls and disables the TCP group; TCP mode does
        /// the reverse. Both end by re-running the enable rules.
        /// </summary>
        private void addDeviceRadioButtonFormUpdate()
        {
            if (radioButtonComPort.Checked == true)
            {
                groupBox2.Enabled = false;
                groupBox1.Enabled = true;
                label3.Enabled = true;
                comboBoxBaudRate.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = true;
                label3.Enabled = false;
                comboBoxBaudRate.Enabled = false;
            }
            tanimKutusu_EnableorDisable();
        }

        /// <summary>
        /// Enter in the baud box acts like clicking the action button, but only while that button
        /// is enabled; button1_Click does not read the null event argument.
        /// </summary>
        private void comboBoxBaudRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (button1.Enabled)
                    button1_Click(this, null);
            }
        }

        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does work; the
        /// constructor and button1_Click call Dispose() directly to close the dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: device order 0 to 254 starting at 1, TCP port 1 to 65535 with a
        /// designer value of 9761, three-digit masks on the octet boxes, a 39-character limit on
        /// the description, the serial radio checked and the action button disabled at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboCom = new System.Windows.Forms.ComboBox();
            this.numericUpDownDeviceOrder = new System.Windows.Forms.NumericUpDown();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textBoxDeviceDescription = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.iptx4 = new System.Windows.Forms.MaskedTextBox();
            this.iptx3 = new System.Windows.Forms.MaskedTextBox();
            this.iptx2 = new System.Windows.Forms.MaskedTextBox();
            this.iptx1 = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonComPort = new System.Windows.Forms.RadioButton();
            this.radioButtonIp = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "COM :";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Location = new System.Drawing.Point(7, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Cihaz Sıra No :";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(123, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Bağlantı Hızı :";
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.Location = new System.Drawing.Point(8, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Cihaz Tanımı  : ";
            // 
            // comboCom
            // 
            this.comboCom.FormattingEnabled = true;
            this.comboCom.Location = new System.Drawing.Point(44, 13);
            this.comboCom.Name = "comboCom";
            this.comboCom.Size = new System.Drawing.Size(66, 21);
            this.comboCom.TabIndex = 5;
            this.comboCom.SelectedIndexChanged += new System.EventHandler(this.comboCom_SelectedIndexChanged);
            // 
            // numericUpDownDeviceOrder
            // 
            this.numericUpDownDeviceOrder.Location = new System.Drawing.Point(86, 147);
            this.numericUpDownDeviceOrder.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDownDeviceOrder.Name = "numericUpDownDeviceOrder";
            this.numericUpDownDeviceOrder.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownDeviceOrder.TabIndex = 16;
            this.numericUpDownDeviceOrder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.ItemHeight = 13;
            this.comboBoxBaudRate.Location = new System.Drawing.Point(197, 13);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(95, 21);
            this.comboBoxBaudRate.TabIndex = 18;
            this.comboBoxBaudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxBaudRate_KeyPress);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(164, 206);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "Ekle";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(245, 206);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 22;
            this.button2.Text = "Vazgeç";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBoxDeviceDescription
            // 
            this.textBoxDeviceDescription.Location = new System.Drawing.Point(86, 173);
            this.textBoxDeviceDescription.MaxLength = 39;
            this.textBoxDeviceDescription.Name = "textBoxDeviceDescription";
            this.textBoxDeviceDescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBoxDeviceDescription.Size = new System.Drawing.Size(234, 20);
            this.textBoxDeviceDescription.TabIndex = 20;
            this.textBoxDeviceDescription.TextChanged += new System.EventHandler(this.textBoxDeviceDescription_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxBaudRate);
            this.groupBox1.Controls.Add(this.comboCom);
            this.groupBox1.Location = new System.Drawing.Point(6, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 41);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numericUpDownPort);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(5, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(311, 43);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(250, 16);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownPort.TabIndex = 14;
            this.numericUpDownPort.Value = new decimal(new int[] {
            9761,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.Location = new System.Drawing.Point(201, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "PORT  :";
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "IP  :";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.iptx4);
            this.groupBox3.Controls.Add(this.iptx3);
            this.groupBox3.Controls.Add(this.iptx2);
            this.groupBox3.Controls.Add(this.iptx1);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(34, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(124, 29);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // iptx4
            // 
            this.iptx4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iptx4.Location = new System.Drawing.Point(93, 11);
            this.iptx4.Mask = "000";
            this.iptx4.Name = "iptx4";
            this.iptx4.PromptChar = ' ';
            this.iptx4.Size = new System.Drawing.Size(22, 13);
            this.iptx4.TabIndex = 12;
            this.iptx4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.iptx4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.iptx1_KeyPress);
            this.iptx4.TextChanged += new System.EventHandler(this.iptx1_TextChanged);
            // 
            // iptx3
            // 
            this.iptx3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iptx3.Location = new System.Drawing.Point(64, 11);
            this.iptx3.Mask = "000";
            this.iptx3.Name = "iptx3";
            this.iptx3.PromptChar = ' ';
            this.iptx3.Size = new System.Drawing.Size(22, 13);
            this.iptx3.TabIndex = 11;
            this.iptx3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.iptx3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.iptx1_KeyPress);
            this.iptx3.TextChanged += new System.EventHandler(this.iptx1_TextChanged);
            // 
            // iptx2
            // 
            this.iptx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iptx2.Location = new System.Drawing.Point(35, 11);
            this.iptx2.Mask = "000";
            this.iptx2.Name = "iptx2";
            this.iptx2.PromptChar = ' ';
            this.iptx2.Size = new System.Drawing.Size(22, 13);
            this.iptx2.TabIndex = 10;
            this.iptx2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.iptx2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.iptx1_KeyPress);
            this.iptx2.TextChanged += new System.EventHandler(this.iptx1_TextChanged);
            // 
            // iptx1
            // 
            this.iptx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iptx1.Location = new System.Drawing.Point(6, 11);
            this.iptx1.Mask = "000";
            this.iptx1.Name = "iptx1";
            this.iptx1.PromptChar = ' ';
            this.iptx1.Size = new System.Drawing.Size(22, 13);
            this.iptx1.TabIndex = 9;
            this.iptx1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.iptx1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.iptx1_KeyPress);
            this.iptx1.TextChanged += new System.EventHandler(this.iptx1_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(86, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = ".";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(57, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = ".";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(27, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = ".";
            // 
            // radioButtonComPort
            // 
            this.radioButtonComPort.AutoSize = true;
            this.radioButtonComPort.Checked = true;
            this.radioButtonComPort.Location = new System.Drawing.Point(6, 12);
            this.radioButtonComPort.Name = "radioButtonComPort";
            this.radioButtonComPort.Size = new System.Drawing.Size(14, 13);
            this.radioButtonComPort.TabIndex = 2;
            this.radioButtonComPort.TabStop = true;
            this.radioButtonComPort.UseVisualStyleBackColor = true;
            this.radioButtonComPort.CheckedChanged += new System.EventHandler(this.radioButtonComPort_CheckedChanged);
            // 
            // radioButtonIp
            // 
            this.radioButtonIp.AutoSize = true;
            this.radioButtonIp.Location = new System.Drawing.Point(5, 74);
            this.radioButtonIp.Name = "radioButtonIp";
            this.radioButtonIp.Size = new System.Drawing.Size(14, 13);
            this.radioButtonIp.TabIndex = 6;
            this.radioButtonIp.Tag = "";
            this.radioButtonIp.UseVisualStyleBackColor = true;
            this.radioButtonIp.CheckedChanged += new System.EventHandler(this.radioButtonIp_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.radioButtonIp);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.radioButtonComPort);
            this.groupBox4.Location = new System.Drawing.Point(4, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(322, 137);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            // 
            // AddingDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 232);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBoxDeviceDescription);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.numericUpDownDeviceOrder);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddingDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cihaz  Ekle";
            this.Load += new System.EventHandler(this.AddingDevice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboCom;
        private System.Windows.Forms.NumericUpDown numericUpDownDeviceOrder;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBoxDeviceDescription;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonComPort;
        private System.Windows.Forms.RadioButton radioButtonIp;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// The four octet boxes, joined in order iptx1 to iptx4 with dots to form the address
        /// string.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox iptx4;
        private System.Windows.Forms.MaskedTextBox iptx3;
        private System.Windows.Forms.MaskedTextBox iptx2;
        private System.Windows.Forms.MaskedTextBox iptx1;
       
    }
}

/*
 * Carries one device's connection settings and writes them out as a device.txt record in the
 * layout that DeviceFile parses back by line position.
 */
using System;
using System.Windows.Forms;

namespace AlveVia
{
    public class DeviceInfo
    {
        /// <summary>
        /// The number in the record header. DeviceFile.DeleteDevice lowers it when an earlier
        /// record is removed.
        /// </summary>
        private Int32 id; //Id
        /// <summary>
        /// Written as ComIpSelection, which ConvertDeviceFile sets to 0 in older records.
        /// </summary>
        private Byte ipSelection; //Ip Secimi
        private String comAddress; // COM no(baglanti adresi)
        private String ipAddress; //Ip Adresi
        private Int32 port; //Port Numarasi
        private Int32 baudRate; //Baud hizi
        private Byte deviceOrder; //Cihaz sira numarasi
        private String deviceType; //Cihaz tipi
        private String description; //Cihaz tanitimi

        public Int32 Id
        {
            get { return id; }
            set { id = value; }
        }

        public Byte IpSelection
        {
            get { return ipSelection; }
            set { ipSelection = value; }
        }
        public String ComAddress
        {
            get { return comAddress; }
            set { comAddress = value; }
        }

        public String IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public Int32 Port
        {
            get { return port; }
            set { port = value; }
        }

        public Int32 BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
        public Byte DeviceOrder
        {
            get { return deviceOrder; }
            set { deviceOrder = value; }
        }
        public String DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }
        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// id and description are assigned to the fields directly and the rest through properties.
        /// This has the same effect, since each setter only stores its value.
        /// </summary>
        public DeviceInfo(Int32 id, Byte ipSelection, String com, String ipAddress, Int32 port, Int32 baudrate, Byte deviceOrder, String deviceType, String description)
        {
            this.id = id;
            this.IpSelection = ipSelection;
            this.ComAddress = com;
            this.IpAddress = ipAddress;
            this.Port = port;
            this.BaudRate = baudrate;
            this.DeviceOrder = deviceOrder;
            this.DeviceType = deviceType;
            this.description = description;
        }

        /// <summary>
        /// Used by DeviceFile.GetDeviceInfoList, which fills the properties one line at a time;
        /// string fields left unset stay null.
        /// </summary>
        public DeviceInfo() { }

        /// <summary>
        /// Produces 11 lines, each ending in Environment.NewLine: the header with a space before
        /// "]", then "{", eight "Key=value," lines and "}". They come in the order
        /// GetDeviceInfoList reads them, so moving a line breaks parsing. A null string field
        /// becomes an empty value, because String.Replace removes the placeholder when given null,
        /// and a value holding a comma reads back cut at that comma.
        /// </summary>
        public String GetFileString()
        {
            String returnStr = "";

            returnStr = "[ Device %id%".Replace("%id%", id.ToString()) + " ]" + Environment.NewLine;
            returnStr += "{" + Environment.NewLine;
            returnStr += "Type=%type%,".Replace("%type%", this.deviceType) + Environment.NewLine;
            returnStr += "COM=%com%,".Replace("%com%", this.comAddress) + Environment.NewLine;
            returnStr += "Sira No=%siraNo%,".Replace("%siraNo%", this.deviceOrder.ToString()) + Environment.NewLine;
            returnStr += "Baud=%baud%,".Replace("%baud%", this.baudRate.ToString()) + Environment.NewLine;
            returnStr += "Tanim=%tanim%,".Replace("%tanim%", this.description) + Environment.NewLine;

            returnStr += "ComIpSelection=%comIpSelection%,".Replace("%comIpSelection%", this.ipSelection.ToString()) + Environment.NewLine;
            returnStr += "IPNo=%ip%,".Replace("%ip%", this.ipAddress) + Environment.NewLine;
            returnStr += "PortNumber=%port%,".Replace("%port%", this.port.ToString()) + Environment.NewLine;

            returnStr += "}" + Environment.NewLine;
            return returnStr;
        }
    }
}

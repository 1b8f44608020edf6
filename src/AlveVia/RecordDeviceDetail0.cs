/*
 * Holds one device connection setting: a transport flag, serial port name, IP address and port,
 * baud rate, device order and type. It is filled either from an eight-column DataRow in a fixed
 * column order or from explicit values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace AlveVia
{
    public class RecordDeviceDetail0
    {
        private Int32 _id;
        private Byte _ipSelection;
        private String _comAddress;
        private String _ipAddress;
        private Int32 _port;
        private Int32 _baudRate;        
        private Byte _deviceOrder;
        private Int32 _deviceType;

        public Int32 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        public Byte IpSelection
        {
            get { return _ipSelection; }
            set { _ipSelection = value; }
        }

        public String ComAddress
        {
            get { return _comAddress; }
            set { _comAddress = value; }
        }

        public String IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public Int32 Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public Int32 BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        public Byte DeviceOrder
        {
            get { return _deviceOrder; }
            set { _deviceOrder = value; }
        }

        public Int32 DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        #region Constructors

        public RecordDeviceDetail0(DataRow record)
        {
            // A row with any other column count returns silently, leaving every field at its
            // default of 0 or null.
            if (record.ItemArray.Length != 8)
            {
                return;
            }
            // A failed numeric parse leaves the field at 0, since TryParse writes 0 on failure.
            Int32.TryParse(record[0].ToString(), out _id);
            // Column 1 counts as set only when its text is exactly "True", the way a Boolean value
            // prints, so empty or other text gives 0.
            IpSelection = (Byte)(record[1].ToString() == "True" ? 1 : 0);
            ComAddress = record[2].ToString();
            IpAddress = record[3].ToString();
            Int32.TryParse(record[4].ToString(), out _port);
            Int32.TryParse(record[5].ToString(), out _baudRate);
            // Values outside 0–255 fail to parse as a Byte and leave 0.
            Byte.TryParse(record[6].ToString(), out _deviceOrder);
            Int32.TryParse(record[7].ToString(), out _deviceType);
        }
       
        /// <summary>
        /// Id is not set here and stays 0.
        /// </summary>
        public RecordDeviceDetail0(Byte ipSelection, String com, String ipAddress, Int32 port, Int32 baudrate, Byte deviceOrder, Int32 deviceType)
        {
            IpSelection = ipSelection;
            ComAddress = com;
            IpAddress = ipAddress;
            Port = port;
            BaudRate = baudrate;
            DeviceOrder = deviceOrder;            
            DeviceType = deviceType;
        }
        #endregion
    }
}

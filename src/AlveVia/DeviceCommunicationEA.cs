/*
 * Wraps a fixed set of Modbus register reads and writes for one device whose connection settings
 * come from a RecordDeviceDetail0. Each public method opens the link with those settings. The link
 * uses either the serial port (8 data bits, no parity, one stop bit) or the network address and
 * port, chosen by IpSelection's string form. Each method then sends exactly one function-3 read or
 * function-16 write and closes the link again, so no connection is held between calls. Reads
 * report failure through a sentinel return value, writes through false.
 */
using System.IO.Ports;

namespace AlveVia
{
    public class DeviceCommunicationEA
    {
        private modbus _modbus;
        /// <summary>
        /// Supplies every request's COM address, baud rate, network address, port and DeviceOrder,
        /// which is passed as the Modbus slave address.
        /// </summary>
        private RecordDeviceDetail0 _rdd0;

        public DeviceCommunicationEA(RecordDeviceDetail0 rdd0)
        {
            _modbus = new modbus();
            _rdd0 = rdd0;
        }

        /// <summary>
        /// Reads eight registers starting at address 0 into an eight-element array; returns null if
        /// the link did not open or the read failed.
        /// </summary>
        public int[] ReadHeader()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[8];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0x0000, 8, ref read, _rdd0.IpSelection.ToString());

            // Close is called whatever the outcome of Open or the request, so every method ends
            // with the link closed before returning.
            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return null;

            return read;
        }

        /// <summary>
        /// Reads the single register at 0xA000; 0 is returned both when the open or read fails and
        /// when the register holds 0.
        /// </summary>
        public int ReadDeviceAnOutNo()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[1];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0xA000, 1, ref read, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return 0;

            return read[0];
        }

        /// <summary>
        /// Writes AnOutOrder to 0xA001 and AnOutSourceOrder to 0xA002 in one function-16 request
        /// covering two consecutive registers; true only if the link opened and the write
        /// succeeded.
        /// </summary>
        public bool WriteDevice_GET(ushort AnOutOrder, ushort AnOutSourceOrder)
        {
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0xA001, 2, new ushort[] { AnOutOrder, AnOutSourceOrder }, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        /// <summary>
        /// Writes one register at 0xA003, the same address ReadGETSETCONFIG reads.
        /// </summary>
        public bool WriteGETSETCONFIG(ushort config)
        {
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0xA003, 1, new ushort[] { config }, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        public int ReadGETSETCONFIG()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[1];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0xA003, 1, ref read, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            // -1 marks a failed open or read here, unlike the 0 used by ReadDeviceAnOutNo.
            if (!isOK)
                return -1;

            return read[0];
        }

        /// <summary>
        /// Reads eleven consecutive registers, 0xA004 through 0xA00E; null on failure.
        /// </summary>
        public int[] ReadDeviceAnOutInfo()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[11];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0xA004, 11, ref read, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return null;

            return read;
        }

        /// <summary>
        /// Reads four registers, 0xA00B through 0xA00E, the last four of the block
        /// ReadDeviceAnOutInfo reads.
        /// </summary>
        public int[] ReadDeviceAnOutInfo2()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[4];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0xA00B, 4, ref read, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return null;

            return read;
        }

        /// <summary>
        /// Writes the five arguments, in parameter order, to registers 0xA006 through 0xA00A, which
        /// lie inside the range ReadDeviceAnOutInfo reads.
        /// </summary>
        public bool WriteDevice_SET(ushort AnOutCurrentType, ushort UpperValue1, ushort UpperValue2, ushort LowerValue1, ushort LowerValue2)
        {
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0xA006, 5, new ushort[] { AnOutCurrentType, UpperValue1, UpperValue2, LowerValue1, LowerValue2 }, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        // ---- Start: Pulse Out ----
        public bool _poWritePulseOutInputs(ushort[] array)
        {
            // The register count is fixed at 2 starting at 0x8381, so the caller supplies two
            // values; the array's length is not checked here.
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0x8381, 2, array, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        public bool _poWriteGetSetCOnfig(int value)
        {
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            // The cast keeps only the low 16 bits in the default unchecked context, e.g. 65537 is
            // sent as 1 and -1 as 65535; _poReadGetSetCOnfig reads this same register.
            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0x8383, 1, new ushort[] { (ushort)value }, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        /// <summary>
        /// Reads six registers, 0x8384 through 0x8389, or returns null on failure.
        /// </summary>
        public int[] _poReadPulseOutValues()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[6];

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0x8384, 6, ref read, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return null;

            return read;
        }

        public bool _poWritePulseOutOutputs(ushort[] array)
        {
            bool isOpen = false;
            bool isOK = false;

            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            // Writes four registers from 0x8386 through 0x8389, the upper part of the range
            // _poReadPulseOutValues reads.
            if (isOpen)
                isOK = _modbus.SendFc16(_rdd0.DeviceOrder, 0x8386, 4, array, _rdd0.IpSelection.ToString());

            _modbus.Close(_rdd0.IpSelection.ToString());

            return isOK;
        }

        /// <summary>
        /// Returns -1 on failure, the same sentinel ReadGETSETCONFIG uses.
        /// </summary>
        public int _poReadGetSetCOnfig()
        {
            bool isOpen = false;
            bool isOK = false;
            int[] read = new int[1];


            isOpen = _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);

            if (isOpen)
                isOK = _modbus.SendFc3(_rdd0.DeviceOrder, 0x8383, 1, ref read, _rdd0.IpSelection.ToString());


            _modbus.Close(_rdd0.IpSelection.ToString());

            if (!isOK)
                return -1;

            return read[0];
        }
        // ---- End: Pulse Out ----
    }
}

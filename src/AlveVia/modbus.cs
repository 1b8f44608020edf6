/*
 * Runs a Modbus RTU master over a serial port or over raw TCP. Open sets up one link; SendFc3 and
 * SendFc16 build request frames with two placeholder bytes, and transact adds the CRC, writes the
 * frame, reads a reply of known length and checks it. Reading the first two reply bytes lets
 * transact spot a five-byte exception reply before reading the rest. The static connectionStatus
 * is shared by all instances and set only through succeed and fail, so it reflects the last
 * transaction of any instance, and every failure is logged.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace AlveVia
{
    /// <summary>
    /// Modbus RTU master. ipSelection "0" carries the frames on a serial port, "1" carries the same
    /// RTU frames raw over TCP (Modbus RAW, no MBAP header). Every frame is address, function, data
    /// and CRC-16, low byte first.
    /// </summary>
    public class modbus
    {
        /// <summary>
        /// 1 after a transaction that got a valid answer, 0 after a failed open or transaction.
        /// DeviceController copies it into its Status.
        /// </summary>
        public static int connectionStatus = 0;

        // Bağlantı ve okuma için bekleme süresi (ms)
        private const Int32 timeout = 1000;

        /// <summary>
        /// After a successful Open only the field for the chosen link is set; the others stay null.
        /// </summary>
        private SerialPort serialPort;
        private TcpClient tcpClient;
        private Stream tcpStream;

        /// <summary>
        /// A successful open leaves connectionStatus unchanged; only a transaction sets it to 1.
        /// </summary>
        public bool Open(String portName, Int32 baudRate, Int32 databits, Parity parity, StopBits stopBits, String ipSelection, String ip, Int32 port, Byte deviceOrder)
        {
            // Close ignores its argument and drops whatever link is open, so reopening never leaks
            // the previous one.
            Close(ipSelection);
            try
            {
                if (ipSelection == "1")
                {
                    tcpClient = new TcpClient();
                    IAsyncResult connect = tcpClient.BeginConnect(ip, port, null, null);
                    // TcpClient has no connect timeout of its own, so the connect is waited on for
                    // at most 1000 ms.
                    if (!connect.AsyncWaitHandle.WaitOne(timeout))
                        throw new TimeoutException(ip + ":" + port + " did not answer");
                    // EndConnect throws if the connect itself failed, for example when refused,
                    // and the catch turns that into false.
                    tcpClient.EndConnect(connect);
                    tcpStream = tcpClient.GetStream();
                    tcpStream.ReadTimeout = timeout;
                    tcpStream.WriteTimeout = timeout;
                }
                else
                {
                    // SerialPort takes parity before data bits, unlike the parameter order of
                    // Open.
                    serialPort = new SerialPort(portName, baudRate, parity, databits, stopBits);
                    serialPort.ReadTimeout = timeout;
                    serialPort.WriteTimeout = timeout;
                    serialPort.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                fail(deviceOrder, "Open", ex.Message);
                // Drops a half-created client or port so later calls do not reuse it.
                Close(ipSelection);
                return false;
            }
        }

        /// <summary>
        /// Setting the fields to null makes any later transact throw inside its try, which returns
        /// null.
        /// </summary>
        public void Close(String ipSelection)
        {
            if (tcpClient != null)
                tcpClient.Close();
            if (serialPort != null)
                serialPort.Close();
            tcpClient = null;
            tcpStream = null;
            serialPort = null;
        }

        /// <summary>
        /// Function 3, read holding registers: fills values[0..registers-1].
        /// </summary>
        public bool SendFc3(Byte address, UInt16 start, UInt16 registers, ref Int32[] values, String ipSelection)
        {
            // Eight bytes: address, function, start and count high byte first, then two CRC bytes;
            // address 1, start 0, 4 registers gives 01 03 00 00 00 04 plus CRC.
            byte[] request = { address, 3, (byte)(start >> 8), (byte)start, (byte)(registers >> 8), (byte)registers, 0, 0 };
            // A normal reply is address, function, byte count, the data and CRC: for 4 registers 5
            // + 8 = 13 bytes.
            byte[] response = transact(request, 5 + 2 * registers, ipSelection);
            if (response == null)
                return false;
            if (response[2] != 2 * registers)
                return fail(address, "SendFc3", "byte count " + response[2]);

            for (int i = 0; i < registers; i++)
                values[i] = (response[3 + 2 * i] << 8) | response[4 + 2 * i];
            return succeed();
        }

        /// <summary>
        /// Function 16, write multiple registers.
        /// </summary>
        public bool SendFc16(Byte address, UInt16 start, UInt16 registers, UInt16[] values, String ipSelection)
        {
            // Seven header bytes, two per register and the CRC: 2 registers make 13 bytes with a
            // byte count of 4.
            byte[] request = new byte[9 + 2 * registers];
            request[0] = address;
            request[1] = 16;
            request[2] = (byte)(start >> 8);
            request[3] = (byte)start;
            request[4] = (byte)(registers >> 8);
            request[5] = (byte)registers;
            request[6] = (byte)(2 * registers);
            for (int i = 0; i < registers; i++)
            {
                request[7 + 2 * i] = (byte)(values[i] >> 8);
                request[8 + 2 * i] = (byte)values[i];
            }
            // A normal function 16 reply is eight bytes that repeat the start and quantity.
            byte[] response = transact(request, 8, ipSelection);
            if (response == null)
                return false;
            // Bytes 2 to 5 are the start address and register count; anything else means the unit
            // did something other than asked.
            for (int i = 2; i < 6; i++)
            {
                if (response[i] != request[i])
                    return fail(address, "SendFc16", "echo differs from the request");
            }
            return succeed();
        }

        /// <summary>
        /// Sends the request with its CRC and reads an answer of the given length. Null for a
        /// timeout, a closed link, an exception reply, a wrong address or function, or a bad CRC.
        /// </summary>
        private byte[] transact(byte[] request, Int32 length, String ipSelection)
        {
            Byte address = request[0];
            try
            {
                Stream stream = (ipSelection == "1") ? tcpStream : serialPort.BaseStream;
                if (ipSelection != "1")
                    serialPort.DiscardInBuffer();

                // CRC covers every byte before the last two and is stored low byte first.
                setCrc(request, request.Length - 2);
                stream.Write(request, 0, request.Length);

                byte[] response = new byte[length];
                read(stream, response, 0, 2);
                // Hata cevabı: fonksiyon kodunun en üst biti set, toplam 5 byte
                if (response[1] == (request[1] | 0x80))
                    length = 5;
                // For an exception reply only three more bytes are read (code and CRC); the rest
                // of the buffer stays unused.
                read(stream, response, 2, length - 2);

                // Checked before address and function, so a corrupted frame is reported as a bad
                // CRC.
                Int32 crc = computeCrc(response, length - 2);
                if (response[length - 2] != (byte)crc || response[length - 1] != (byte)(crc >> 8))
                    throw new InvalidDataException("bad CRC");
                // An exception reply fails here because its function code has the top bit set; the
                // message then carries the exception code, e.g. "reply 1/131 exception 2".
                if (response[0] != address || response[1] != request[1])
                    throw new InvalidDataException("reply " + response[0] + "/" + response[1] + (length == 5 ? " exception " + response[2] : ""));
                return response;
            }
            catch (Exception ex)
            {
                // Timeouts, closed links and check failures all end here: logged, connectionStatus
                // 0, null.
                fail(address, "function " + request[1], ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so it loops until count bytes arrive; 0
        /// means the peer closed.
        /// </summary>
        private static void read(Stream stream, byte[] buffer, Int32 offset, Int32 count)
        {
            while (count > 0)
            {
                Int32 n = stream.Read(buffer, offset, count);
                if (n <= 0)
                    throw new EndOfStreamException("link closed");
                offset += n;
                count -= n;
            }
        }

        private static void setCrc(byte[] frame, Int32 length)
        {
            Int32 crc = computeCrc(frame, length);
            frame[length] = (byte)crc;
            frame[length + 1] = (byte)(crc >> 8);
        }

        // CRC-16/MODBUS: başlangıç 0xFFFF, polinom 0xA001
        private static Int32 computeCrc(byte[] frame, Int32 length)
        {
            // Each byte is XORed into the low bits, then eight shift steps apply the reflected
            // polynomial.
            Int32 crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = ((crc & 1) != 0) ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        private static bool succeed()
        {
            connectionStatus = 1;
            return true;
        }

        /// <summary>
        /// The first argument only goes to the log; it leaves connectionStatus at 0 for every
        /// instance.
        /// </summary>
        private static bool fail(Int32 deviceOrder, String title, String message)
        {
            connectionStatus = 0;
            Logger.getInstance().Error(deviceOrder, "modbus", title, message);
            return false;
        }
    }
}

// STAND-IN: not the ASTRO control unit. The unit is hardware; this small program takes its place
// on the bus. It answers Modbus RTU frames carried raw over TCP (and, through stubs/serial-line.sh,
// over a pseudo serial line) for one slave address, from holding registers kept in memory.
// Registers 0x0000..0x0003 hold the identity 869, 7436, 1, 22758; 0x0080 holds the sub-type code
// given on the command line; every other register is 0 until function 16 writes it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AstroStandIn
{
    public class AstroUnit
    {
        private readonly Byte address;
        private readonly UInt16[] registers = new UInt16[0x10000];
        private TcpListener listener;

        public AstroUnit(Byte address, UInt16 subType)
        {
            this.address = address;
            registers[0] = 869;
            registers[1] = 7436;
            registers[2] = 1;
            registers[3] = 22758;
            registers[0x0080] = subType;
        }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 takes a free port) and returns the port.
        /// </summary>
        public Int32 Start(Int32 port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread accept = new Thread(acceptLoop);
            accept.IsBackground = true;
            accept.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void acceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread serve = new Thread(() => this.serve(client));
                serve.IsBackground = true;
                serve.Start();
            }
        }

        private void serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] frame;
                    while ((frame = readFrame(stream)) != null)
                    {
                        byte[] reply = answer(frame);
                        if (reply != null)
                            stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// One request frame, its length taken from the function code; null at the end of the
        /// stream.
        /// </summary>
        private static byte[] readFrame(Stream stream)
        {
            byte[] head = new byte[7];
            if (!fill(stream, head, 0, 2))
                return null;
            Int32 length = 8;
            if (head[1] == 16)
            {
                if (!fill(stream, head, 2, 5))
                    return null;
                length = 9 + head[6];
            }
            byte[] frame = new byte[length];
            Int32 have = (head[1] == 16) ? 7 : 2;
            Array.Copy(head, frame, have);
            return fill(stream, frame, have, length - have) ? frame : null;
        }

        private static bool fill(Stream stream, byte[] buffer, Int32 offset, Int32 count)
        {
            while (count > 0)
            {
                Int32 n = stream.Read(buffer, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        /// <summary>
        /// The reply to one frame, or null where a slave on a real bus stays silent: a bad CRC or
        /// another slave's address.
        /// </summary>
        private byte[] answer(byte[] frame)
        {
            Int32 n = frame.Length;
            if (crc16(frame, n - 2) != (frame[n - 2] | frame[n - 1] << 8) || frame[0] != address)
                return null;

            Int32 function = frame[1];
            Int32 start = frame[2] << 8 | frame[3];
            Int32 count = frame[4] << 8 | frame[5];
            if (function != 3 && function != 16)
                return exception(function, 1);
            if (count < 1 || count > 123 || start + count > registers.Length || (function == 16 && frame[6] != 2 * count))
                return exception(function, 3);

            byte[] reply;
            lock (registers)
            {
                if (function == 3)
                {
                    reply = new byte[5 + 2 * count];
                    reply[2] = (byte)(2 * count);
                    for (int i = 0; i < count; i++)
                    {
                        reply[3 + 2 * i] = (byte)(registers[start + i] >> 8);
                        reply[4 + 2 * i] = (byte)registers[start + i];
                    }
                }
                else
                {
                    for (int i = 0; i < count; i++)
                        registers[start + i] = (UInt16)(frame[7 + 2 * i] << 8 | frame[8 + 2 * i]);
                    reply = new byte[8];
                    Array.Copy(frame, 2, reply, 2, 4);
                }
            }
            reply[0] = address;
            reply[1] = (byte)function;
            return sign(reply);
        }

        private byte[] exception(Int32 function, Byte code)
        {
            return sign(new byte[] { address, (byte)(function | 0x80), code, 0, 0 });
        }

        private static byte[] sign(byte[] reply)
        {
            Int32 crc = crc16(reply, reply.Length - 2);
            reply[reply.Length - 2] = (byte)crc;
            reply[reply.Length - 1] = (byte)(crc >> 8);
            return reply;
        }

        private static Int32 crc16(byte[] data, Int32 length)
        {
            Int32 crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = ((crc & 1) != 0) ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        /// <summary>
        /// AstroStandIn.exe PORT ADDRESS SUBTYPE, for example: mono AstroStandIn.exe 1502 1 0x18
        /// </summary>
        public static void Main(String[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: AstroStandIn.exe PORT ADDRESS SUBTYPE");
                Environment.Exit(2);
            }
            AstroUnit unit = new AstroUnit(Byte.Parse(args[1]), parse(args[2]));
            Int32 port = unit.Start(Int32.Parse(args[0]));
            Console.WriteLine("ASTRO stand-in: slave " + args[1] + " on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        private static UInt16 parse(String number)
        {
            return number.StartsWith("0x") ? Convert.ToUInt16(number, 16) : UInt16.Parse(number);
        }
    }
}

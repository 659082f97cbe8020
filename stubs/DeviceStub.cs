// Stand-in for the solar charge controller's data logger (eLOG01 device), for machines without
// one. It reads the program's requests on standard input and writes the replies on standard
// output, so that socat can serve it on a pseudo-terminal:
//     socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:"mono DeviceStub.exe 1 records.csv"
// Its slave ID and its records come from the command line; every reply is computed from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace eLOG01.Stubs
{
    static class DeviceStub
    {
        /// <summary>
        /// Where each value of a record line goes in the 0x47 reply, in the order of the program's
        /// CSV header, as case 2 of Form1.serialPort1_DataReceived reads it; 4-byte values are two
        /// big-endian words with the low word first.
        /// </summary>
        static readonly int[] Offsets = { 23, 21, 25, 47, 45, 49, 31, 29, 53, 59, 75, 77, 63, 65, 67, 79, 83, 87, 91, 95, 99, 103, 107 };
        static readonly int[] Widths = { 2, 2, 4, 2, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 4 };
        /// <summary>
        /// The SOC and the three status words are sent raw; the others times 100.
        /// </summary>
        static readonly int[] RawValues = { 9, 12, 13, 14 };

        static byte slaveID;
        static SortedDictionary<int, byte[]> records = new SortedDictionary<int, byte[]>();

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("用法：mono DeviceStub.exe 从机ID 记录文件.csv");
                return 1;
            }
            slaveID = Convert.ToByte(args[0]);
            foreach (string line in File.ReadAllLines(args[1]))
            {
                if (line.Trim() != "" && !line.StartsWith("#"))
                {
                    AddRecord(line.Split(','));
                }
            }

            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[256];
            int n;
            while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
            {
                buffer.AddRange(chunk.Take(n));
                while (buffer.Count >= 2)
                {
                    // Request lengths: 0x45 8 bytes, 0x46 17, 0x47 13.
                    int length = buffer[1] == 0x45 ? 8 : buffer[1] == 0x46 ? 17 : buffer[1] == 0x47 ? 13 : 0;
                    if (length != 0 && buffer.Count < length)
                    {
                        break;
                    }
                    byte[] reply = length == 0 ? null : Answer(buffer.GetRange(0, length).ToArray());
                    if (reply == null)
                    {
                        // Not a request for this device: skip a byte and look again.
                        buffer.RemoveAt(0);
                        continue;
                    }
                    buffer.RemoveRange(0, length);
                    // A long reply goes out in pieces of 64 bytes, 50 ms apart, as a USB serial
                    // adapter may hand it on, so the program gets it in more than one read.
                    for (int i = 0; i < reply.Length; i += 64)
                    {
                        Thread.Sleep(i == 0 ? 0 : 50);
                        output.Write(reply, i, Math.Min(64, reply.Length - i));
                        output.Flush();
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// One record line: record number, date and time, then the values in the order of the
        /// program's CSV header.
        /// </summary>
        static void AddRecord(string[] fields)
        {
            int number = Convert.ToInt32(fields[0]);
            DateTime time = DateTime.ParseExact(fields[1].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            byte[] frame = new byte[113];
            frame[0] = slaveID;
            frame[1] = 0x47;
            PutBigEndian(frame, 11, number, 4);
            frame[15] = (byte)time.Second;
            frame[16] = (byte)time.Minute;
            frame[17] = (byte)time.Hour;
            frame[18] = (byte)time.Day;
            frame[19] = (byte)time.Month;
            frame[20] = (byte)(time.Year % 100);
            for (int i = 0; i < Offsets.Length; i++)
            {
                double value = double.Parse(fields[i + 2], CultureInfo.InvariantCulture);
                long raw = (long)Math.Round(RawValues.Contains(i) ? value : value * 100);
                if (Widths[i] == 2)
                {
                    PutBigEndian(frame, Offsets[i], raw, 2);
                }
                else
                {
                    PutBigEndian(frame, Offsets[i], raw & 0xFFFF, 2);
                    PutBigEndian(frame, Offsets[i] + 2, raw >> 16, 2);
                }
            }
            records[number] = Seal(frame);
        }

        /// <summary>
        /// The reply to one request, or null when its CRC or slave ID does not fit.
        /// </summary>
        static byte[] Answer(byte[] request)
        {
            if (!Seal(request.ToArray()).SequenceEqual(request) || (request[1] != 0x45 && request[0] != slaveID))
            {
                return null;
            }
            Console.Error.WriteLine("收到请求 0x{0:X2}", request[1]);
            if (request[1] == 0x45)
            {
                return Seal(new byte[] { slaveID, 0x45, slaveID, 0, 0 });
            }
            if (request[1] == 0x46 && records.Count > 0)
            {
                byte[] frame = new byte[105];
                frame[0] = slaveID;
                frame[1] = 0x46;
                PutBigEndian(frame, 4, records.Keys.First(), 4);
                PutBigEndian(frame, 8, records.Count, 4);
                return Seal(frame);
            }
            byte[] record;
            if (request[1] == 0x47 && records.TryGetValue((request[3] << 24) + (request[4] << 16) + (request[5] << 8) + request[6], out record))
            {
                return record;
            }
            // The failure frame: the function with its high bit set.
            return Seal(new byte[] { slaveID, (byte)(request[1] | 0x80), 0x01, 0, 0 });
        }

        static void PutBigEndian(byte[] frame, int offset, long value, int width)
        {
            for (int i = 0; i < width; i++)
            {
                frame[offset + i] = (byte)(value >> (8 * (width - 1 - i)));
            }
        }

        /// <summary>
        /// Writes the CRC into the last two bytes, low byte first, as the program's requests carry it.
        /// </summary>
        static byte[] Seal(byte[] frame)
        {
            byte[] crc = CheckData.CRC16_C(frame.Take(frame.Length - 2).ToArray());
            frame[frame.Length - 2] = crc[1];
            frame[frame.Length - 1] = crc[0];
            return frame;
        }
    }
}

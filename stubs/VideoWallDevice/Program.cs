// Stand-in for the video wall processor that SerialCom controls (a device, not rebuilt): a console
// program with the device's state in memory. It answers the program's commands over TCP 9760 on its
// address and, with --serial, on the device end of a serial line (each answer behind three header
// bytes there), and the AES-encrypted discovery broadcast on UDP 5002, through the AES stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace VideoWallDevice
{
    class Program
    {
        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void Aes_Decrypt(byte[] state);

        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void Aes_Encrypt(byte[] state);

        static readonly byte[] Header = { 0x7A, 0xC1, 0x5F, 0x04 };
        static readonly byte[] DiscoveryRequest = { 0x00, 0x0B, 0x80, 0x00, 0x45, 0x54, 0x48, 0x5F, 0x52, 0x45, 0x51 };

        static IPAddress Address = IPAddress.Loopback;
        static string HostName = "VideoWall";
        static byte[] Mac = { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 };
        static int Width = 1920, Height = 1080, Frequency = 60, Flag4K = 0, DownScaling = 0;
        static string SerialLine;
        static bool PowerOn = true;
        // Per output: HStart, VStart, HEnd, VEnd, rotation.
        static readonly int[][] Wall = new int[4][];
        static readonly object State = new object();

        static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--ip": Address = IPAddress.Parse(value); break;
                    case "--name": HostName = value; break;
                    case "--mac": Mac = value.Split('-', ':').Select(h => Convert.ToByte(h, 16)).ToArray(); break;
                    case "--width": Width = int.Parse(value); break;
                    case "--height": Height = int.Parse(value); break;
                    case "--freq": Frequency = int.Parse(value); break;
                    case "--4k": Flag4K = int.Parse(value); break;
                    case "--downscaling": DownScaling = int.Parse(value); break;
                    case "--serial": SerialLine = value; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            // A 2x2 split of the input: output 1 top left, 2 top right, 3 bottom left, 4 bottom right.
            for (int i = 0; i < 4; i++)
            {
                Wall[i] = new[] { i % 2 * Width / 2, i / 2 * Height / 2, (i % 2 + 1) * Width / 2, (i / 2 + 1) * Height / 2, 0 };
            }

            TcpListener listener = new TcpListener(Address, 9760);
            listener.Start();
            Socket udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            udp.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Bind(new IPEndPoint(IPAddress.Any, 5002));
            Start(() => Discovery(udp));
            if (SerialLine != null)
            {
                FileStream line = new FileStream(SerialLine, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                Start(() => Serve(line, new byte[] { 0x7A, 0xC1, 0x5F }));
            }
            Console.WriteLine("ready " + Address);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Start(() => Serve(client.GetStream(), new byte[0]));
            }
        }

        static void Start(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        // Reads commands (7A C1 5F 04, then B7 xx or 04 command argument) and writes each answer behind the header.
        static void Serve(Stream stream, byte[] header)
        {
            List<byte> received = new List<byte>();
            byte[] chunk = new byte[256];
            try
            {
                int count;
                while ((count = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    received.AddRange(chunk.Take(count));
                    while (received.Count >= 6)
                    {
                        if (!received.Take(4).SequenceEqual(Header)) { received.RemoveAt(0); continue; }
                        int length = received[4] == 0xB7 ? 6 : 7;
                        if (received.Count < length) break;
                        byte[] answer = Answer(received.Skip(4).Take(length - 4).ToArray());
                        received.RemoveRange(0, length);
                        if (answer == null) continue;
                        byte[] reply = header.Concat(answer).ToArray();
                        stream.Write(reply, 0, reply.Length);
                        stream.Flush();
                    }
                }
            }
            catch (IOException) { }
        }

        static byte[] Answer(byte[] command)
        {
            lock (State)
            {
                if (command[0] == 0xB7) return new[] { (byte)DownScaling };
                if (command[0] != 0x04) return null;
                byte argument = command[2];
                switch (command[1])
                {
                    case 0x00:
                        byte[] status = new byte[17];
                        status[0] = 0xAA;
                        status[1] = 1;
                        status[2] = (byte)Flag4K;
                        status[3] = (byte)(Width >> 8); status[4] = (byte)Width;
                        status[5] = (byte)(Height >> 8); status[6] = (byte)Height;
                        status[7] = (byte)Frequency;
                        status[11] = (byte)(PowerOn ? 1 : 0);
                        status[14] = (byte)(Flag4K != 0 ? 1 : 0);
                        return status;
                    case 0x04:
                        return new byte[] { 0x07, 0x80, 0x04, 0x38 };
                    case 0x19:
                        if (argument > 3) return null;
                        int[] w = Wall[argument];
                        return new byte[] { 0xAA, (byte)(w[0] >> 8), (byte)w[0], (byte)(w[1] >> 8), (byte)w[1],
                            (byte)(w[2] >> 8), (byte)w[2], (byte)(w[3] >> 8), (byte)w[3], (byte)w[4] };
                    case 0x20:
                        PowerOn = argument == 1;
                        Console.WriteLine("power " + (PowerOn ? "on" : "off"));
                        return new byte[] { 0xAA, 0x20, argument };
                }
                return null;
            }
        }

        // Answers ETH_REQ with the 48-byte Ethernet information, encrypted block by block, on UDP 65088.
        static void Discovery(Socket udp)
        {
            while (true)
            {
                byte[] data = new byte[1024];
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int count = udp.ReceiveFrom(data, ref sender);
                if (count < 16) continue;
                byte[] request = data.Take(16).ToArray();
                Aes_Decrypt(request);
                if (!request.Take(DiscoveryRequest.Length).SequenceEqual(DiscoveryRequest)) continue;

                // A short pause: the program binds its answer port in a worker that it starts as it broadcasts.
                Thread.Sleep(400);
                byte[] answer = new byte[48];
                answer[1] = 48; answer[2] = 0x80; answer[3] = 0x00;
                byte[] name = Encoding.ASCII.GetBytes(HostName);
                Array.Copy(name, 0, answer, 5, Math.Min(16, name.Length));
                Array.Copy(Mac, 0, answer, 21, 6);
                Array.Copy(Address.GetAddressBytes(), 0, answer, 27, 4);
                new byte[] { 255, 255, 255, 0 }.CopyTo(answer, 31);
                byte[] encrypted = new byte[48];
                for (int i = 0; i < 48; i += 16)
                {
                    byte[] block = answer.Skip(i).Take(16).ToArray();
                    Aes_Encrypt(block);
                    block.CopyTo(encrypted, i);
                }
                udp.SendTo(encrypted, new IPEndPoint(((IPEndPoint)sender).Address, 65088));
                Console.WriteLine("discovery answered " + sender);
            }
        }
    }
}

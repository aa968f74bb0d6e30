// Stand-in for a projector: the TCP side shared by its PJLink and NTCONTROL ports (one thread
// per client, CR-ended lines).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ProjectorSimulator
{
    public abstract class LineServer
    {
        private readonly TcpListener _listener;
        private Thread _thread;
        private volatile bool _running;

        protected LineServer(IPAddress address, int port)
        {
            _listener = new TcpListener(address, port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>Where accepted connections are counted (network diagnosis pages); may be null.</summary>
        public NetworkInfo Network { get; set; }

        public void Start()
        {
            _listener.Start();
            _running = true;
            _thread = new Thread(acceptLoop) { IsBackground = true, Name = GetType().Name };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            _listener.Stop();
        }

        private void acceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                NetworkInfo network = Network;
                object connection = network == null ? null : network.Opened(client.Client.RemoteEndPoint, client.Client.LocalEndPoint);
                new Thread(() =>
                {
                    try
                    {
                        using (client)
                        using (NetworkStream stream = client.GetStream())
                        {
                            try
                            {
                                stream.ReadTimeout = 30000;
                                Serve(stream);
                            }
                            catch (IOException)
                            {
                            }
                            catch (ObjectDisposedException)
                            {
                            }
                        }
                    }
                    finally
                    {
                        if (network != null) network.Closed(connection);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>Talks with one client until it closes.</summary>
        protected abstract void Serve(NetworkStream stream);

        protected static void WriteLine(NetworkStream stream, string line)
        {
            byte[] data = Encoding.ASCII.GetBytes(line + "\r");
            stream.Write(data, 0, data.Length);
        }

        /// <summary>Reads one CR-ended line; null when the client closed.</summary>
        protected static string ReadLine(NetworkStream stream)
        {
            var sb = new StringBuilder();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return null;
                }
                if (b == '\r')
                {
                    return sb.ToString();
                }
                if (b != '\n')
                {
                    sb.Append((char)b);
                }
            }
        }

        protected static string NewRandom()
        {
            return new Random().Next(0x10000000, int.MaxValue).ToString("x8");
        }

        protected static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }
}

using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ValroLor
{
    /// <summary>
    /// TCP line connection to the NTCONTROL port of a device. Replies end with CR.
    /// The port number is shared by every connection of the process: a program sets it once
    /// (from its configuration; 1024 when unset) and ClsNTControl connects to it.
    /// </summary>
    public class tcpcomm
    {
        /// <summary>
        /// NTCONTROL port used when none is configured.
        /// </summary>
        public const int DEFAULT_PORT = 1024;

        private const int TIME_OUT = 10000;

        private static int _portNumber = DEFAULT_PORT;

        private TcpClient _tcp = null;
        private NetworkStream _ns = null;

        /// <summary>
        /// NTCONTROL port number of the devices.
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        /// <summary>
        /// Connects to the device. Throws when it cannot be reached.
        /// </summary>
        public void Connect(string ipAddress)
        {
            Close();
            _tcp = new TcpClient();
            IAsyncResult ar = _tcp.BeginConnect(ipAddress, _portNumber, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(TIME_OUT))
            {
                Close();
                throw new TimeoutException();
            }
            _tcp.EndConnect(ar);
            _ns = _tcp.GetStream();
            _ns.ReadTimeout = TIME_OUT;
            _ns.WriteTimeout = TIME_OUT;
        }

        public void Send(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            _ns.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Reads one reply line without its CR. Throws when none comes in time or the device
        /// closes the connection.
        /// </summary>
        public string ReceiveLine()
        {
            var sb = new StringBuilder();
            while (true)
            {
                int b = _ns.ReadByte();
                if (b < 0)
                {
                    throw new IOException("connection closed");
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

        public void Close()
        {
            if (_ns != null)
            {
                _ns.Close();
                _ns = null;
            }
            if (_tcp != null)
            {
                _tcp.Close();
                _tcp = null;
            }
        }
    }
}

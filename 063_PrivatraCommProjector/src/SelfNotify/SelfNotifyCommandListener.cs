using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Privatra.Comm.Projector.PushNotityComm;

namespace Privatra.Comm.Projector.SelfNotify
{
    /// <summary>
    /// Receives the notifications that devices send by UDP. A text datagram "NVX:...=..." is a
    /// self notification; a JSON datagram is a push notification, handed on through
    /// PushNotifyCommandEventRaiser.
    /// </summary>
    public class SelfNotifyCommandListener
    {
        public delegate void SelfNotifyCommandReceivedEventHandler(object sender, SelfNotifyCommandReceivedEventArgs e);

        public event SelfNotifyCommandReceivedEventHandler SelfNotifyCommandReceived;

        public event EventHandler<PushNotifyCommandReceivedEventArgs> PushNotifyCommandReceived;

        private readonly object _lockObj = new object();
        private UdpClient _udp;
        private Thread _thread;

        /// <summary>
        /// Starts receiving on the UDP port.
        /// </summary>
        /// <summary>
        /// The UDP port of the last Start.
        /// </summary>
        public int UdpPort { get; private set; }

        public void Start(int port)
        {
            lock (_lockObj)
            {
                Stop();
                UdpPort = port;
                _udp = new UdpClient(new IPEndPoint(IPAddress.Any, port));
                PushNotifyCommandEventRaiser.Instance.CommandReceived += raiser_CommandReceived;
                UdpClient udp = _udp;
                _thread = new Thread(() => receiveLoop(udp)) { IsBackground = true, Name = "SelfNotifyCommandListener" };
                _thread.Start();
            }
        }

        public void Stop()
        {
            lock (_lockObj)
            {
                if (_udp != null)
                {
                    PushNotifyCommandEventRaiser.Instance.CommandReceived -= raiser_CommandReceived;
                    _udp.Close();
                    _udp = null;
                    _thread = null;
                }
            }
        }

        private void receiveLoop(UdpClient udp)
        {
            while (true)
            {
                byte[] data;
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    data = udp.Receive(ref remote);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException)
                {
                    if (udp.Client == null)
                    {
                        return;
                    }
                    continue;
                }
                onReceived(remote.Address.ToString(), data);
            }
        }

        private void onReceived(string ipAddress, byte[] data)
        {
            DateTime now = DateTime.Now;
            SelfNotifyCommandBase command = SelfNotifyCommandFactory.CreateCommand(Encoding.ASCII.GetString(data).TrimEnd('\r', '\n', '\0'));
            if (command != null)
            {
                SelfNotifyCommandReceived?.Invoke(this, new SelfNotifyCommandReceivedEventArgs(ipAddress, now, command));
                return;
            }
            PushNotifyCommandBase pushCommand = PushNotifyCommandFactory.Create(data);
            if (pushCommand != null)
            {
                PushNotifyCommandEventRaiser.Instance.AddRecvCommand(new PushNotifyCommandInfo(ipAddress, now, pushCommand));
            }
        }

        private void raiser_CommandReceived(object sender, PushNotifyCommandReceivedEventArgs e)
        {
            PushNotifyCommandReceived?.Invoke(this, e);
        }
    }
}

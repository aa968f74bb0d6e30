// Stand-in for a projector: its answer to the device search on UDP port 10000 ("Z00SEARCH", sent
// as a broadcast or to one address): the request sent back to the sender from the projector's
// address. It carries no initial-password state (that answer's kind, 'B' in the fourth byte, is
// not given), so the searcher takes the projector as one without that setting.
// The searcher takes the answers on its own port 10000, so on the searching computer's own
// address (the one its host name resolves to) the stand-in leaves that port to the searcher: an
// answer sent there would come back to the stand-in.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ProjectorSimulator
{
    public class SearchResponder
    {
        public const int PORT = 10000;
        private const string REQUEST = "Z00SEARCH";

        private readonly IPAddress _address;
        private readonly ProjectorState _state;
        private UdpClient _client;

        public SearchResponder(IPAddress address, ProjectorState state)
        {
            _address = address;
            _state = state;
        }

        public void Start()
        {
            if (Dns.GetHostAddresses(Dns.GetHostName()).Contains(_address))
            {
                return;
            }
            _client = new UdpClient(new IPEndPoint(_address, PORT));
            new Thread(receiveLoop) { IsBackground = true, Name = "SearchResponder" }.Start();
        }

        public void Stop()
        {
            if (_client != null)
            {
                _client.Close();
            }
        }

        private void receiveLoop()
        {
            while (true)
            {
                IPEndPoint sender = null;
                byte[] request;
                try
                {
                    request = _client.Receive(ref sender);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string text = Encoding.ASCII.GetString(request);
                if (text != REQUEST)
                {
                    continue;
                }
                _state.Received(text);
                _client.Send(request, request.Length, sender);
            }
        }
    }
}

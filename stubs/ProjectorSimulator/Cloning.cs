// Stand-in for a projector: its data cloning. The settings file ("cloning data") is fetched with
// datadownload.cgi, and a new one is sent raw over TCP port 20001 between
// dataupload.cgi?request=start and ?request=end; status reports 100 once the sent bytes have
// stopped coming. The file kept at first is the simulator's state as text.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ProjectorSimulator
{
    public class Cloning
    {
        public const string FILE_NAME = "cloning.dat";
        private const string LIST_PREFIX = "010100:";
        private static readonly TimeSpan SETTLE = TimeSpan.FromMilliseconds(100);

        private readonly object _lock = new object();
        private byte[] _data;
        private MemoryStream _receiving;
        private DateTime _lastReceived;

        public Cloning(ProjectorState state)
        {
            _data = Encoding.ASCII.GetBytes(string.Format("MODEL={0}\r\nNAME={1}\r\nSERIAL={2}\r\nINPUT={3}\r\nAVMUTE={4}\r\n",
                state.Model, state.Name, state.Serial, state.Input, state.AvMute));
        }

        /// <summary>dataupload.cgi: start, status or end; the page body.</summary>
        public string Upload(string request)
        {
            lock (_lock)
            {
                switch (request)
                {
                    case "start":
                        _receiving = new MemoryStream();
                        _lastReceived = DateTime.MinValue;
                        return "OK";
                    case "status":
                        if (_receiving == null) return "NG";
                        bool settled = _receiving.Length > 0 && DateTime.Now - _lastReceived >= SETTLE;
                        return "progress:" + (settled ? 100 : 0) + "<br>";
                    case "end":
                        if (_receiving == null || _receiving.Length == 0) return "NG";
                        _data = _receiving.ToArray();
                        _receiving = null;
                        return "OK";
                    default:
                        return "NG";
                }
            }
        }

        /// <summary>datadownload.cgi?request=getlist: one entry per file, "&lt;kind&gt;:&lt;name&gt;".</summary>
        public string List()
        {
            return LIST_PREFIX + FILE_NAME + "<br>";
        }

        /// <summary>datadownload.cgi?request=download&amp;name=...; null when there is no such file.</summary>
        public byte[] Get(string name)
        {
            lock (_lock)
            {
                return name == FILE_NAME ? (byte[])_data.Clone() : null;
            }
        }

        /// <summary>Bytes from port 20001; kept only while an upload is open.</summary>
        public void Receive(byte[] buffer, int count)
        {
            lock (_lock)
            {
                if (_receiving == null) return;
                _receiving.Write(buffer, 0, count);
                _lastReceived = DateTime.Now;
            }
        }
    }

    /// <summary>The raw TCP port the cloning data is sent to.</summary>
    public class CloningServer : LineServer
    {
        private readonly Cloning _cloning;

        public CloningServer(IPAddress address, int port, Cloning cloning)
            : base(address, port)
        {
            _cloning = cloning;
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] buffer = new byte[65536];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                _cloning.Receive(buffer, n);
            }
        }
    }
}

// Stand-in for a projector: starts its PJLink, NTCONTROL and web server ports and its device-search
// answer on one address over one shared state.
using System.Net;

namespace ProjectorSimulator
{
    public class SimulatorOptions
    {
        public string Address { get; set; } = "127.0.0.1";
        public int PjLinkPort { get; set; } = 4352;
        public int NtControlPort { get; set; } = 1024;
        public int HttpPort { get; set; } = 8080;
        /// <summary>Raw TCP port the cloning data is sent to (fixed on the device).</summary>
        public int CloningPort { get; set; } = 20001;
        /// <summary>PJLink password; empty for none.</summary>
        public string PjLinkPassword { get; set; } = string.Empty;
        /// <summary>NTCONTROL and web server login; both empty for none.</summary>
        public string User { get; set; } = "admin1";
        public string Password { get; set; } = "simpass";
        public string Model { get; set; } = "SIM-PJ100";
        public string Name { get; set; } = "PROJECTOR1";
        public string Serial { get; set; } = "SN0000001";
        public int LampHours { get; set; } = 120;
        /// <summary>PJLink error state (fan, lamp, temperature, cover, filter, other).</summary>
        public string Errors { get; set; } = "000000";
    }

    public class Simulator
    {
        private readonly PjLinkServer _pjLink;
        private readonly NtControlServer _ntControl;
        private readonly HttpServer _http;
        private readonly CloningServer _cloning;
        private readonly SearchResponder _search;

        public ProjectorState State { get; private set; }

        public Simulator(SimulatorOptions options)
        {
            IPAddress address = IPAddress.Parse(options.Address);
            State = new ProjectorState(options.Model, options.Name, options.Serial, options.LampHours, options.Errors);
            _pjLink = new PjLinkServer(address, options.PjLinkPort, State, options.PjLinkPassword);
            _ntControl = new NtControlServer(address, options.NtControlPort, State, options.User, options.Password);
            Cloning cloning = new Cloning(State);
            _http = new HttpServer(address, options.HttpPort, State, options.User, options.Password) { Cloning = cloning };
            _cloning = new CloningServer(address, options.CloningPort, cloning);
            _search = new SearchResponder(address, State);
            _pjLink.Network = _ntControl.Network = _http.Network = State.Network;
        }

        public int PjLinkPort { get { return _pjLink.Port; } }
        public int NtControlPort { get { return _ntControl.Port; } }
        public int HttpPort { get { return _http.Port; } }

        public void Start()
        {
            _pjLink.Start();
            _ntControl.Start();
            _http.Start();
            State.Network.AddService("PJLink", _pjLink.Port);
            State.Network.AddService("MIS", _ntControl.Port);
            State.Network.AddService("HTTP", _http.Port);
            try
            {
                _cloning.Start();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Another simulator on this machine holds the cloning port; this one runs without.
            }
            try
            {
                _search.Start();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Another simulator on this address answers the search.
            }
        }

        public void Stop()
        {
            _pjLink.Stop();
            _ntControl.Stop();
            _http.Stop();
            _cloning.Stop();
            _search.Stop();
        }
    }
}

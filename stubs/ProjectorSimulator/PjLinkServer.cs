// Stand-in for a projector: its PJLink port (class 1 and the class 2 input form). With a
// password it greets "PJLINK 1 random" and expects MD5(random + password) before the first
// command; a wrong digest is answered "PJLINK ERRA" and the connection closed.
using System.Net;
using System.Net.Sockets;

namespace ProjectorSimulator
{
    public class PjLinkServer : LineServer
    {
        private readonly ProjectorState _state;
        private readonly string _password;

        public PjLinkServer(IPAddress address, int port, ProjectorState state, string password)
            : base(address, port)
        {
            _state = state;
            _password = password ?? string.Empty;
        }

        protected override void Serve(NetworkStream stream)
        {
            string random = NewRandom();
            bool auth = _password.Length > 0;
            WriteLine(stream, auth ? "PJLINK 1 " + random : "PJLINK 0");
            bool first = true;
            string line;
            while ((line = ReadLine(stream)) != null)
            {
                if (first && auth)
                {
                    string digest = Md5Hex(random + _password);
                    if (!line.StartsWith(digest))
                    {
                        WriteLine(stream, "PJLINK ERRA");
                        return;
                    }
                    line = line.Substring(digest.Length);
                }
                first = false;
                if (line.Length < 7 || line[0] != '%' || (line[1] != '1' && line[1] != '2'))
                {
                    continue;
                }
                string head = line.Substring(0, 6);
                WriteLine(stream, head + "=" + answer(line.Substring(2, 4).ToUpper(), line.Substring(7)));
            }
        }

        private string answer(string command, string param)
        {
            const string OK = "OK", UNDEFINED = "ERR1", PARAMETER = "ERR2", UNAVAILABLE = "ERR3";
            bool query = param == "?";
            switch (command)
            {
                case "POWR":
                    if (query) { return _state.PowerOn ? "1" : "0"; }
                    if (param != "0" && param != "1") { return PARAMETER; }
                    _state.SetPower(param == "1");
                    return OK;
                case "INPT":
                    if (query) { return _state.Input; }
                    if (!_state.PowerOn) { return UNAVAILABLE; }
                    return _state.SetInput(param) ? OK : PARAMETER;
                case "AVMT":
                    if (query) { return _state.AvMute; }
                    if (!_state.PowerOn) { return UNAVAILABLE; }
                    return _state.SetAvMute(param) ? OK : PARAMETER;
                case "ERST": return query ? _state.Errors : PARAMETER;
                case "LAMP": return query ? string.Format("{0} {1}", _state.LampHours, _state.PowerOn ? 1 : 0) : PARAMETER;
                case "INST": return query ? _state.InputList : PARAMETER;
                case "NAME": return query ? _state.Name : PARAMETER;
                case "INF1": return query ? _state.Manufacturer : PARAMETER;
                case "INF2": return query ? _state.Model : PARAMETER;
                case "INFO": return query ? "M:1.00 L:1.00" : PARAMETER;
                case "CLSS": return query ? "1" : PARAMETER;
                default: return UNDEFINED;
            }
        }
    }
}

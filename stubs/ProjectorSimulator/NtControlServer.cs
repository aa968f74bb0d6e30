// Stand-in for a projector: its NTCONTROL port. With a user and password it greets
// "NTCONTROL 1 random" and expects MD5("user:password:random") in front of every command;
// a wrong hash is answered "ERRA". A command is "00" + text command or "01" + binary frame
// as hex; the answer carries the same header.
using System;
using System.Net;
using System.Net.Sockets;

namespace ProjectorSimulator
{
    public class NtControlServer : LineServer
    {
        private readonly ProjectorState _state;
        private readonly string _user;
        private readonly string _password;

        public NtControlServer(IPAddress address, int port, ProjectorState state, string user, string password)
            : base(address, port)
        {
            _state = state;
            _user = user ?? string.Empty;
            _password = password ?? string.Empty;
        }

        protected override void Serve(NetworkStream stream)
        {
            string random = NewRandom();
            bool auth = _user.Length > 0 || _password.Length > 0;
            WriteLine(stream, auth ? "NTCONTROL 1 " + random : "NTCONTROL 0");
            string hash = Md5Hex(_user + ":" + _password + ":" + random);
            string line;
            while ((line = ReadLine(stream)) != null)
            {
                if (auth)
                {
                    if (!line.StartsWith(hash))
                    {
                        WriteLine(stream, "ERRA");
                        continue;
                    }
                    line = line.Substring(hash.Length);
                }
                WriteLine(stream, answer(line));
            }
        }

        private string answer(string line)
        {
            if (line.StartsWith("00"))
            {
                return "00" + _state.HandleMis(line.Substring(2));
            }
            if (line.StartsWith("01"))
            {
                byte[] frame;
                try
                {
                    frame = HttpServer.FromHex(line.Substring(2));
                }
                catch (FormatException)
                {
                    return "ERR2";
                }
                if (frame.Length < 3 || frame[0] != 0x02 || frame[frame.Length - 1] != 0x03)
                {
                    return "ERR2";
                }
                byte[] reply = _state.HandleBin(frame);
                return reply[2] == 0xff ? "00ER401" : "01" + BitConverter.ToString(reply).Replace("-", "").ToLower();
            }
            return "ERR1";
        }
    }
}

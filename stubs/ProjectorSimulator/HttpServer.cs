// Stand-in for a projector: its web server. Answers the CGI paths that the projector
// libraries ask for (sd95cgi commands, image and signage condition, logs, remote preview,
// re-power, the PJMI package, network diagnosis, push-notice setting and data cloning), with Basic
// authentication when a user is set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ProjectorSimulator
{
    public class HttpServer : LineServer
    {
        private readonly ProjectorState _state;
        private readonly string _user;
        private readonly string _password;

        /// <summary>The cloning data pages (dataupload.cgi, datadownload.cgi); may be null.</summary>
        public Cloning Cloning { get; set; }

        public HttpServer(IPAddress address, int port, ProjectorState state, string user, string password)
            : base(address, port)
        {
            _state = state;
            _user = user ?? string.Empty;
            _password = password ?? string.Empty;
        }

        protected override void Serve(NetworkStream stream)
        {
            // Only plain HTTP is served; anything else (such as a TLS handshake) is closed at once.
            int first = stream.ReadByte();
            if (first < 'A' || first > 'Z')
            {
                return;
            }
            var reader = new StreamReader(stream, Encoding.ASCII);
            string requestLine = (char)first + reader.ReadLine();
            string authorization = null;
            int contentLength = 0;
            string header;
            while (!string.IsNullOrEmpty(header = reader.ReadLine()))
            {
                if (header.StartsWith("Authorization:", StringComparison.OrdinalIgnoreCase))
                {
                    authorization = header.Substring("Authorization:".Length).Trim();
                }
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                {
                    int.TryParse(header.Substring("Content-Length:".Length).Trim(), out contentLength);
                }
            }
            string[] parts = requestLine.Split(' ');
            bool post = parts.Length >= 2 && parts[0] == "POST" && parts[1] == "/cgi-bin/push_notice_setting.cgi";
            if (parts.Length < 2 || (parts[0] != "GET" && !post))
            {
                write(stream, 405, "Method Not Allowed", "text/plain", new byte[0]);
                return;
            }
            if (!authorized(authorization))
            {
                write(stream, 401, "Unauthorized", "text/plain", Encoding.ASCII.GetBytes("401 Unauthorized"),
                    "WWW-Authenticate: Basic realm=\"projector\"\r\n");
                return;
            }

            string path = parts[1];
            string query = string.Empty;
            int q = path.IndexOf('?');
            if (q >= 0)
            {
                query = path.Substring(q + 1);
                path = path.Substring(0, q);
            }
            Dictionary<string, string> args = parseQuery(query);
            byte[] body;
            string contentType = "text/html";
            if (post)
            {
                char[] form = new char[contentLength];
                int read = 0;
                while (read < contentLength)
                {
                    int n = reader.Read(form, read, contentLength - read);
                    if (n <= 0) break;
                    read += n;
                }
                body = Encoding.UTF8.GetBytes(_state.Network.SetPushNotice(parseQuery(new string(form, 0, read).Replace('+', ' '))));
                write(stream, 200, "OK", "application/json", body);
                return;
            }
            switch (path)
            {
                case "/cgi-bin/dataupload.cgi":
                case "/cgi-bin/datadownload.cgi":
                    if (Cloning == null)
                    {
                        goto default;
                    }
                    string request = args.ContainsKey("request") ? args["request"] : string.Empty;
                    if (path == "/cgi-bin/dataupload.cgi")
                    {
                        body = page("dataupload", Cloning.Upload(request));
                    }
                    else if (request == "getlist")
                    {
                        body = page("datadownload", Cloning.List());
                    }
                    else if (request == "download" && (body = Cloning.Get(args.ContainsKey("name") ? args["name"] : string.Empty)) != null)
                    {
                        contentType = "application/octet-stream";
                    }
                    else
                    {
                        goto default;
                    }
                    break;
                case "/cgi-bin/network_info.cgi":
                    body = Encoding.UTF8.GetBytes(_state.Network.Request(args.ContainsKey("request") ? args["request"] : string.Empty, args));
                    contentType = "application/json";
                    break;
                case "/cgi-bin/wired_lan_status.cgi":
                    body = Encoding.UTF8.GetBytes(_state.Network.WiredStatus(_state.Serial));
                    contentType = "application/json";
                    break;
                case "/cgi-bin/wireless_lan_status.cgi":
                    body = Encoding.UTF8.GetBytes(_state.Network.WirelessStatus());
                    contentType = "application/json";
                    break;
                case "/cgi-bin/push_notice_setting.cgi":
                    body = Encoding.UTF8.GetBytes(_state.Network.PushNotice());
                    contentType = "application/json";
                    break;
                case "/cgi-bin/sd95cgi":
                    body = html(sd95(args.ContainsKey("cm") ? args["cm"] : string.Empty));
                    break;
                case "/cgi-bin/getimgcondition.cgi":
                    // version 1, state 1 while the image is shown (power on)
                    body = html(string.Format("01{0:x2}", _state.PowerOn ? 1 : 0));
                    break;
                case "/cgi-bin/get_signage_condition.cgi":
                    body = html(string.Format("{0:x2}000000", _state.PowerOn ? 1 : 0));
                    break;
                case "/cgi-bin/getlogdata.cgi":
                    body = html(logData(args));
                    break;
                case "/cgi-bin/capture_preview_status.cgi":
                    body = Encoding.ASCII.GetBytes("Return:" + (_state.PowerOn ? 0 : 9100));
                    contentType = "text/plain";
                    break;
                case "/cgi-bin/capture_preview.cgi":
                    body = previewImage();
                    contentType = "image/png";
                    break;
                case "/cgi-bin/re_power.cgi":
                    _state.SetPower(false);
                    body = html("OK");
                    break;
                case "/PJMI":
                    body = ModelProfile.Package(_state.Model);
                    contentType = "application/octet-stream";
                    break;
                default:
                    write(stream, 404, "Not Found", "text/plain", Encoding.ASCII.GetBytes("404 Not Found"));
                    return;
            }
            write(stream, 200, "OK", contentType, body);
        }

        private bool authorized(string authorization)
        {
            if (_user.Length == 0 && _password.Length == 0)
            {
                return true;
            }
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            try
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                return pair == _user + ":" + _password;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Runs a command frame given as hex; the answer frame as spaced hex bytes.</summary>
        private string sd95(string hex)
        {
            byte[] frame;
            try
            {
                frame = FromHex(hex);
            }
            catch (FormatException)
            {
                frame = new byte[0];
            }
            byte[] reply;
            if (frame.Length < 3 || frame[0] != 0x02 || frame[frame.Length - 1] != 0x03)
            {
                reply = new byte[] { 0x02, 0x00, 0xff, 0x03 };
            }
            else if (frame[1] == 0x00)
            {
                reply = _state.HandleBin(frame);
            }
            else
            {
                string text = Encoding.ASCII.GetString(frame, 1, frame.Length - 2);
                byte[] answer = Encoding.ASCII.GetBytes(_state.HandleMis(text));
                reply = new byte[answer.Length + 2];
                reply[0] = 0x02;
                Array.Copy(answer, 0, reply, 1, answer.Length);
                reply[reply.Length - 1] = 0x03;
            }
            var sb = new StringBuilder();
            foreach (byte b in reply)
            {
                sb.AppendFormat("{0:x2} ", b);
            }
            return sb.ToString();
        }

        /// <summary>One byte per record from start to end (at most 256), as spaced hex.</summary>
        private static string logData(Dictionary<string, string> args)
        {
            int start, end;
            if (!args.ContainsKey("start") || !args.ContainsKey("end") || !int.TryParse(args["start"], out start) || !int.TryParse(args["end"], out end))
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            for (int i = start; i <= end && i < start + 256; i++)
            {
                sb.AppendFormat("{0:x2} ", i & 0xff);
            }
            return sb.ToString();
        }

        private byte[] previewImage()
        {
            using (var bitmap = new Bitmap(16, 9))
            using (var g = Graphics.FromImage(bitmap))
            using (var ms = new MemoryStream())
            {
                g.Clear(_state.PowerOn ? Color.White : Color.Black);
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private static byte[] page(string title, string content)
        {
            return Encoding.ASCII.GetBytes("<html><head><title>" + title + "</title></head><body>" + content + "</body></html>");
        }

        private static byte[] html(string content)
        {
            return Encoding.ASCII.GetBytes("<html><body>" + content + "</body></html>");
        }

        private static Dictionary<string, string> parseQuery(string query)
        {
            var args = new Dictionary<string, string>();
            foreach (string item in query.Split('&'))
            {
                int eq = item.IndexOf('=');
                if (eq > 0)
                {
                    args[item.Substring(0, eq)] = Uri.UnescapeDataString(item.Substring(eq + 1));
                }
            }
            return args;
        }

        private static void write(NetworkStream stream, int status, string reason, string contentType, byte[] body, string extraHeaders = "")
        {
            string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\n{4}Connection: close\r\n\r\n",
                status, reason, contentType, body.Length, extraHeaders);
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        internal static byte[] FromHex(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                throw new FormatException();
            }
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }
}

// Stand-in for a projector: what its network diagnosis and push-notice pages report, taken from
// the simulator's own listening ports and the TCP connections they accept (one "packet" per
// accepted connection), and the push-notice target last set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace ProjectorSimulator
{
    public class NetworkInfo
    {
        private readonly object _lock = new object();
        private readonly Dictionary<int, string> _services = new Dictionary<int, string>();
        private readonly List<Connection> _connections = new List<Connection>();
        private readonly List<string[]> _packetLog = new List<string[]>();
        private long _received;
        private long _sent;
        private bool _capturing;
        private string _captureHost = string.Empty;
        private int _capturePort;
        private int _captureCount;

        private string _pushFlag = "disable";
        private string _pushAddress = string.Empty;
        private string _pushPort = string.Empty;

        private class Connection
        {
            public string Service;
            public string Foreign;
        }

        /// <summary>Names a listening port ("PJLink", "MIS" for NTCONTROL, "HTTP").</summary>
        public void AddService(string name, int port)
        {
            lock (_lock) { _services[port] = name; }
        }

        /// <summary>Called when a port accepts a client; the returned object is handed to Closed.</summary>
        public object Opened(EndPoint remote, EndPoint local)
        {
            var ip = (IPEndPoint)remote;
            int port = ((IPEndPoint)local).Port;
            lock (_lock)
            {
                string service;
                _services.TryGetValue(port, out service);
                var connection = new Connection { Service = service ?? port.ToString(), Foreign = ip.Address + ":" + ip.Port };
                _connections.Add(connection);
                _received++;
                if (_capturing && (_captureHost.Length == 0 || _captureHost == ip.Address.ToString())
                    && (_capturePort == 0 || _capturePort == port) && (_captureCount == 0 || _packetLog.Count < _captureCount))
                {
                    _packetLog.Add(new[] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), connection.Foreign, local.ToString(), connection.Service, "TCP connect" });
                }
                return connection;
            }
        }

        public void Closed(object connection)
        {
            lock (_lock)
            {
                _connections.Remove((Connection)connection);
                _sent++;
            }
        }

        /// <summary>network_info.cgi?request=...</summary>
        public string Request(string request, Dictionary<string, string> args)
        {
            lock (_lock)
            {
                switch (request)
                {
                    case "session":
                        return "{\"ret\":\"success\",\"msg\":\"\",\"version\":\"1.0\",\"PJLink\":" + session("PJLink") + ",\"MIS\":" + session("MIS") + "}";
                    case "port_state":
                        return "{\"ret\":\"success\",\"msg\":\"\",\"version\":\"1.0\",\"open_port_list\":{\"tcp\":["
                            + string.Join(",", _services.Keys.OrderBy(p => p).Select(p => quote(p.ToString()))) + "],\"udp\":[]}}";
                    case "packet_capture_start":
                        _capturing = true;
                        _captureHost = value(args, "host");
                        int.TryParse(value(args, "pj_port"), out _capturePort);
                        int.TryParse(value(args, "count"), out _captureCount);
                        return done();
                    case "packet_capture_stop":
                        _capturing = false;
                        return done();
                    case "packet_capture_delete":
                        _packetLog.Clear();
                        return done();
                    case "packet_log":
                        string host = value(args, "host");
                        var rows = _packetLog.Where(r => host.Length == 0 || r[1].StartsWith(host + ":"))
                            .Select(r => string.Format("{{\"time\":{0},\"src\":{1},\"dst\":{2},\"method\":{3},\"note\":{4}}}",
                                quote(r[0]), quote(r[1]), quote(r[2]), quote(r[3]), quote(r[4])));
                        return "{\"ret\":\"success\",\"msg\":\"\",\"version\":\"1.0\",\"packet_log\":[" + string.Join(",", rows) + "]}";
                    default:
                        return "{\"ret\":\"error\",\"msg\":\"unknown request\",\"version\":\"1.0\"}";
                }
            }
        }

        /// <summary>wired_lan_status.cgi: the simulator's one (wired) interface.</summary>
        public string WiredStatus(string serial)
        {
            lock (_lock)
            {
                return "{\"ret\":\"success\",\"msg\":\"\",\"wired_lan\":{\"MAC_address\":" + quote(mac(serial))
                    + ",\"packets_info\":{\"collisions\":\"0\",\"RX\":" + counters(_received) + ",\"TX\":" + counters(_sent) + "}}}";
            }
        }

        /// <summary>wireless_lan_status.cgi: the simulator has no wireless interface.</summary>
        public string WirelessStatus()
        {
            return "{\"ret\":\"error\",\"msg\":\"no wireless LAN\"}";
        }

        /// <summary>push_notice_setting.cgi (GET): one notification slot.</summary>
        public string PushNotice()
        {
            lock (_lock)
            {
                return "{\"push_notice_max_no\":\"1\",\"push_notice_info\":{\"push_notice_no\":\"1\",\"push_notice_flag\":" + quote(_pushFlag)
                    + ",\"push_notice_ip_address\":" + quote(_pushAddress) + ",\"push_notice_port_no\":" + quote(_pushPort) + "}}";
            }
        }

        /// <summary>push_notice_setting.cgi (POST): sets slot 1.</summary>
        public string SetPushNotice(Dictionary<string, string> form)
        {
            lock (_lock)
            {
                string flag = value(form, "push_notice_flag");
                if (value(form, "push_notice_no") != "1" || (flag != "enable" && flag != "disable"))
                {
                    return "{\"ret\":\"error\"}";
                }
                _pushFlag = flag;
                _pushAddress = value(form, "push_notice_ip_address");
                _pushPort = value(form, "push_notice_port_no");
                return "{\"ret\":\"success\"}";
            }
        }

        private string session(string service)
        {
            int port = _services.Where(kv => kv.Value == service).Select(kv => kv.Key).FirstOrDefault();
            var open = _connections.Where(c => c.Service == service)
                .Select(c => "{\"foreign\":" + quote(c.Foreign) + ",\"state\":\"ESTABLISHED\"}");
            // The simulator sets no limit on connections, so connection_max stays empty.
            return "{\"port_no\":" + quote(port == 0 ? string.Empty : port.ToString()) + ",\"connection_max\":\"\",\"connection\":[" + string.Join(",", open) + "]}";
        }

        private static string counters(long packets)
        {
            return "{\"packets\":" + quote(packets.ToString()) + ",\"errors\":\"0\",\"dropped\":\"0\",\"overruns\":\"0\",\"frame\":\"0\",\"carrier\":\"0\"}";
        }

        /// <summary>A locally administered address made from the serial number.</summary>
        private static string mac(string serial)
        {
            int hash = 17;
            foreach (char c in serial ?? string.Empty)
            {
                hash = hash * 31 + c;
            }
            return string.Format("02:00:{0:X2}:{1:X2}:{2:X2}:{3:X2}", (hash >> 24) & 0xff, (hash >> 16) & 0xff, (hash >> 8) & 0xff, hash & 0xff);
        }

        private static string done()
        {
            return "{\"ret\":\"success\",\"msg\":\"\",\"version\":\"1.0\"}";
        }

        private static string value(Dictionary<string, string> args, string key)
        {
            string v;
            return args != null && args.TryGetValue(key, out v) ? v : string.Empty;
        }

        private static string quote(string text)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in text)
            {
                if (c == '"' || c == '\\') sb.Append('\\');
                sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}

// Stand-in for the remote-maintenance server (RMWebService) that the gateway service (RennoTo)
// talks to: HTTPS on one port for both jobs. POST {path}/RMWebService/{command} uploads are kept
// (in memory and as files); GET .../RMWebService/ is the connection check; a WebSocket upgrade on
// .../RMWebService/?formatversion=2 authenticates the gateway (AUTH nonce, LGON with a SHA-256 of
// password + nonce, LGOK/LGNG) and then carries the commands this server sends. With a user name set,
// HTTP requests need Digest authentication (MD5, qop=auth). "Refuse" answers every request with
// 503, as a server that does not take uploads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RmWebService
{
    public sealed class RmWebServer : IDisposable
    {
        private const string ROOT_PATH = "/RMWebService/";
        private const string REALM = "RMWebService";

        private readonly X509Certificate2 _certificate;
        private readonly object _lockObj = new object();
        private readonly List<Upload> _uploads = new List<Upload>();
        private readonly Dictionary<string, TaskCompletionSource<byte[]>> _pendingReplies = new Dictionary<string, TaskCompletionSource<byte[]>>();
        private TcpListener _listener;
        private WebSocketChannel _gateway;
        private string _gatewayLocationId;
        private TaskCompletionSource<bool> _gatewayConnected = new TaskCompletionSource<bool>();
        private int _sequence;

        public RmWebServer(int port, string dataDirectory, string certificatePath, string certificatePassword)
        {
            Port = port;
            DataDirectory = Path.GetFullPath(dataDirectory);
            _certificate = new X509Certificate2(certificatePath, certificatePassword, X509KeyStorageFlags.Exportable);
        }

        public IPAddress Address { get; set; } = IPAddress.Loopback;

        public int Port { get; private set; }

        public string DataDirectory { get; }

        /// <summary>Account the gateway must log on with (WebSocket) and authenticate with (HTTP Digest). Empty: no HTTP authentication.</summary>
        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        /// <summary>Location ID the gateway must give; empty accepts any.</summary>
        public string LocationId { get; set; } = string.Empty;

        /// <summary>Answer every HTTP request with 503 Service Unavailable.</summary>
        public bool Refuse { get; set; }

        /// <summary>Lines of what happened (also written to the console).</summary>
        public event Action<string> Log;

        public IReadOnlyList<Upload> Uploads
        {
            get { lock (_lockObj) { return _uploads.ToList(); } }
        }

        public bool IsGatewayConnected => _gateway != null && _gateway.IsOpen;

        public void Start()
        {
            Directory.CreateDirectory(DataDirectory);
            _listener = new TcpListener(Address, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
            Write($"listening on https://{Address}:{Port}{ROOT_PATH}, uploads kept in {DataDirectory}");
        }

        public void Stop()
        {
            _listener?.Stop();
            _listener = null;
            _gateway?.CloseAsync().Wait(1000);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Waits until a gateway has logged on over the WebSocket.</summary>
        public Task<bool> WaitForGatewayAsync(TimeSpan timeout)
        {
            return Task.WhenAny(_gatewayConnected.Task, Task.Delay(timeout))
                .ContinueWith(t => _gatewayConnected.Task.IsCompleted && IsGatewayConnected);
        }

        /// <summary>Waits until an upload of this command has been kept.</summary>
        public async Task<Upload> WaitForUploadAsync(string command, TimeSpan timeout)
        {
            var end = DateTime.Now + timeout;
            while (DateTime.Now < end)
            {
                var upload = Uploads.FirstOrDefault(u => u.Command == command);
                if (upload != null)
                {
                    return upload;
                }
                await Task.Delay(200);
            }
            return null;
        }

        /// <summary>
        /// Sends a command to the connected gateway and returns its reply frame (null on timeout).
        /// Device-control codes (PWR1, PWR0, AMT1, AMT0, REPO) go with the device IDs in an S8 frame; others as an S7 request.
        /// </summary>
        public async Task<byte[]> SendCommandAsync(string code, IList<string> deviceIds, TimeSpan timeout)
        {
            var gateway = _gateway;
            if (gateway == null || !gateway.IsOpen)
            {
                throw new InvalidOperationException("No gateway is connected.");
            }

            byte[] frame;
            string key;
            if (GatewayFrames.DeviceControlCodes.Contains(code))
            {
                var requestId = new byte[8];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(requestId);
                }
                frame = GatewayFrames.DeviceControl(requestId, _gatewayLocationId, code, deviceIds ?? new string[0]);
                key = "S8:" + BitConverter.ToString(requestId);
            }
            else
            {
                frame = GatewayFrames.Request(_gatewayLocationId, code);
                key = "S7:" + code;
            }

            var reply = new TaskCompletionSource<byte[]>();
            lock (_lockObj)
            {
                _pendingReplies[key] = reply;
            }
            Write($"[WebSocket] send {code} {string.Join(" ", deviceIds ?? new string[0])}".TrimEnd());
            await gateway.SendBinaryAsync(frame);

            var done = await Task.WhenAny(reply.Task, Task.Delay(timeout));
            lock (_lockObj)
            {
                _pendingReplies.Remove(key);
            }
            return done == reply.Task ? reply.Task.Result : null;
        }

        /// <summary>Asks the gateway to disconnect (LGOF).</summary>
        public Task CloseGatewayAsync()
        {
            var gateway = _gateway;
            return gateway == null ? Task.CompletedTask : gateway.SendBinaryAsync(GatewayFrames.Close(_gatewayLocationId));
        }

        private async Task AcceptLoop()
        {
            while (_listener != null)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var _ = Task.Run(() => HandleConnection(client));
            }
        }

        private async Task HandleConnection(TcpClient client)
        {
            using (client)
            using (var ssl = new SslStream(client.GetStream(), false))
            {
                try
                {
                    await ssl.AuthenticateAsServerAsync(_certificate, false, SslProtocols.Tls12, false);
                    while (true)
                    {
                        var request = await HttpRequest.ReadAsync(ssl);
                        if (request == null)
                        {
                            return;
                        }
                        if (request.IsWebSocketUpgrade)
                        {
                            await HandleWebSocket(ssl, request);
                            return;
                        }
                        if (!await HandleHttp(ssl, request))
                        {
                            return;
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is AuthenticationException || e is ObjectDisposedException)
                {
                    return;
                }
                catch (Exception e)
                {
                    Write($"[HTTP] error {e.GetType().Name}: {e.Message}");
                }
            }
        }

        /// <summary>Answers one HTTP request; false when the connection is to be closed.</summary>
        private async Task<bool> HandleHttp(Stream stream, HttpRequest request)
        {
            if (Refuse)
            {
                Write($"[HTTP] {request.Method} {request.Path} refused (503)");
                await HttpRequest.WriteResponseAsync(stream, 503, "Service Unavailable", null, null, true);
                return false;
            }

            if (!string.IsNullOrEmpty(UserName) && !IsAuthorized(request))
            {
                // A client that waits for "100 Continue" has not sent its body: answer at once and close. Otherwise the
                // body is read first, so the client can finish sending it and retry with its credentials.
                bool waitsForContinue = string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase);
                if (!waitsForContinue)
                {
                    await request.ReadBodyAsync(stream);
                }
                string nonce = Guid.NewGuid().ToString("N");
                var headers = new Dictionary<string, string>
                {
                    ["WWW-Authenticate"] = $"Digest realm=\"{REALM}\", nonce=\"{nonce}\", qop=\"auth\", algorithm=MD5"
                };
                await HttpRequest.WriteResponseAsync(stream, 401, "Unauthorized", headers, null, waitsForContinue);
                return !waitsForContinue;
            }

            await request.ReadBodyAsync(stream);
            int root = request.Path.IndexOf(ROOT_PATH, StringComparison.OrdinalIgnoreCase);
            if (root < 0)
            {
                await HttpRequest.WriteResponseAsync(stream, 404, "Not Found", null, null, false);
                return true;
            }

            string command = request.Path.Substring(root + ROOT_PATH.Length).Split('?')[0].Trim('/');
            if (request.Method == "POST" && command.Length > 0)
            {
                Keep(command, request);
            }
            else
            {
                Write($"[HTTP] {request.Method} {request.Path}");
            }

            byte[] body = Encoding.UTF8.GetBytes("{\"Result\":0}");
            await HttpRequest.WriteResponseAsync(stream, 200, "OK", new Dictionary<string, string> { ["Content-Type"] = "application/json" }, body, false);
            return true;
        }

        private void Keep(string command, HttpRequest request)
        {
            string contentType = request.Header("Content-Type") ?? string.Empty;
            string extension = contentType.StartsWith("application/json") ? ".json" : contentType.StartsWith("multipart/") ? ".multipart" : ".bin";
            int sequence = Interlocked.Increment(ref _sequence);
            string filePath = Path.Combine(DataDirectory, $"{sequence:D4}_{DateTime.Now:yyyyMMddHHmmssfff}_{command}{extension}");
            File.WriteAllBytes(filePath, request.Body);
            lock (_lockObj)
            {
                _uploads.Add(new Upload(command, contentType, request.Body, filePath));
            }
            Write($"[HTTP] POST {command}: {request.Body.Length} bytes kept in {Path.GetFileName(filePath)}");
        }

        private bool IsAuthorized(HttpRequest request)
        {
            string authorization = request.Header("Authorization");
            if (authorization == null || !authorization.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var fields = DigestFields(authorization.Substring(7));
            string Field(string name) => fields.TryGetValue(name, out string value) ? value : null;
            if (Field("username") != UserName || Field("realm") != REALM || Field("nonce") == null || Field("response") == null)
            {
                return false;
            }

            string ha1 = Md5($"{UserName}:{REALM}:{Password}");
            string ha2 = Md5($"{request.Method}:{Field("uri")}");
            string expected = Field("qop") == null
                ? Md5($"{ha1}:{Field("nonce")}:{ha2}")
                : Md5($"{ha1}:{Field("nonce")}:{Field("nc")}:{Field("cnonce")}:{Field("qop")}:{ha2}");
            return string.Equals(expected, Field("response"), StringComparison.OrdinalIgnoreCase);
        }

        private static Dictionary<string, string> DigestFields(string text)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            while (i < text.Length)
            {
                int eq = text.IndexOf('=', i);
                if (eq < 0)
                {
                    break;
                }
                string name = text.Substring(i, eq - i).Trim(' ', ',');
                string value;
                if (eq + 1 < text.Length && text[eq + 1] == '"')
                {
                    int end = text.IndexOf('"', eq + 2);
                    value = text.Substring(eq + 2, end - eq - 2);
                    i = end + 1;
                }
                else
                {
                    int end = text.IndexOf(',', eq + 1);
                    if (end < 0)
                    {
                        end = text.Length;
                    }
                    value = text.Substring(eq + 1, end - eq - 1).Trim();
                    i = end;
                }
                fields[name] = value;
                i++;
            }
            return fields;
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        private async Task HandleWebSocket(Stream stream, HttpRequest request)
        {
            var headers = new Dictionary<string, string>
            {
                ["Upgrade"] = "websocket",
                ["Connection"] = "Upgrade",
                ["Sec-WebSocket-Accept"] = WebSocketChannel.AcceptKey(request.Header("Sec-WebSocket-Key")),
            };
            await HttpRequest.WriteResponseAsync(stream, 101, "Switching Protocols", headers, null, false, false);
            var channel = new WebSocketChannel(stream);
            Write($"[WebSocket] connected {request.Path}");

            // Authentication: a random client nonce; the gateway answers with its location, user and SHA-256(password + nonce).
            var cnonce = new byte[8];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(cnonce);
            }
            await channel.SendBinaryAsync(GatewayFrames.Auth(cnonce));
            byte[] logon = await channel.ReceiveMessageAsync();
            bool accepted = GatewayFrames.TryReadLogon(logon, out string locationId, out string userName, out string hash)
                && (string.IsNullOrEmpty(LocationId) || string.Equals(LocationId, locationId, StringComparison.OrdinalIgnoreCase))
                && userName == UserName
                && string.Equals(hash, PasswordHash(cnonce), StringComparison.OrdinalIgnoreCase);
            await channel.SendBinaryAsync(GatewayFrames.Result(locationId, "LGON", accepted));
            Write($"[WebSocket] logon {(accepted ? "accepted" : "refused")} (location {locationId}, user {userName})");
            if (!accepted)
            {
                await channel.CloseAsync();
                return;
            }

            lock (_lockObj)
            {
                _gateway = channel;
                _gatewayLocationId = locationId;
                _gatewayConnected.TrySetResult(true);
            }

            while (true)
            {
                byte[] message = await channel.ReceiveMessageAsync();
                if (message == null)
                {
                    break;
                }
                OnGatewayMessage(channel, message);
            }

            Write("[WebSocket] disconnected");
            lock (_lockObj)
            {
                if (_gateway == channel)
                {
                    _gateway = null;
                    _gatewayConnected = new TaskCompletionSource<bool>();
                }
            }
        }

        private string PasswordHash(byte[] cnonce)
        {
            byte[] source = Encoding.UTF8.GetBytes(Password ?? string.Empty).Concat(cnonce).ToArray();
            using (var sha256 = SHA256.Create())
            {
                return BitConverter.ToString(sha256.ComputeHash(source)).Replace("-", string.Empty);
            }
        }

        private void OnGatewayMessage(WebSocketChannel channel, byte[] message)
        {
            string head = GatewayFrames.ReadText(message, 0, 4);
            string key = null;
            if (head == GatewayFrames.RES2_HEAD && message.Length >= 12)
            {
                key = "S8:" + BitConverter.ToString(GatewayFrames.RequestId(message));
            }
            else if (head == GatewayFrames.RES_HEAD && message.Length >= 52)
            {
                key = "S7:" + GatewayFrames.ReadText(message, 48, 4);
            }
            else if (head == GatewayFrames.REQ_HEAD && GatewayFrames.ReadText(message, 48, 4) == "LGOF")
            {
                // The gateway asks to disconnect.
                Write("[WebSocket] gateway asks to disconnect");
                channel.SendBinaryAsync(GatewayFrames.Result(_gatewayLocationId, "LGOF", true)).Wait();
                return;
            }

            Write($"[WebSocket] reply {GatewayFrames.Describe(message)}");
            TaskCompletionSource<byte[]> pending = null;
            lock (_lockObj)
            {
                if (key != null && _pendingReplies.TryGetValue(key, out pending))
                {
                    _pendingReplies.Remove(key);
                }
            }
            pending?.TrySetResult(message);
        }

        private void Write(string line)
        {
            string text = $"{DateTime.Now:yyyy/MM/dd HH:mm:ss} {line}";
            Console.WriteLine(text);
            Log?.Invoke(text);
        }
    }
}

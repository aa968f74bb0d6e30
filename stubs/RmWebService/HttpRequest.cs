// Stand-in for the remote-maintenance server (RMWebService): reading one HTTP/1.1 request from the
// connection (request line, headers, a Content-Length or chunked body, "Expect: 100-continue") and
// writing a response.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace RmWebService
{
    public sealed class HttpRequest
    {
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Method { get; private set; }

        public string Path { get; private set; }

        public byte[] Body { get; private set; } = new byte[0];

        public string Header(string name) => _headers.TryGetValue(name, out string value) ? value : null;

        public bool IsWebSocketUpgrade =>
            string.Equals(Header("Upgrade"), "websocket", StringComparison.OrdinalIgnoreCase) && Header("Sec-WebSocket-Key") != null;

        /// <summary>Request line and headers; null when the connection ended.</summary>
        public static async Task<HttpRequest> ReadAsync(Stream stream)
        {
            string requestLine = await ReadLineAsync(stream);
            while (requestLine != null && requestLine.Length == 0)
            {
                requestLine = await ReadLineAsync(stream);
            }
            if (requestLine == null)
            {
                return null;
            }

            string[] parts = requestLine.Split(' ');
            var request = new HttpRequest { Method = parts[0], Path = parts.Length > 1 ? parts[1] : "/" };
            string line;
            while (!string.IsNullOrEmpty(line = await ReadLineAsync(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    request._headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            return request;
        }

        /// <summary>Reads the body (after answering "Expect: 100-continue").</summary>
        public async Task ReadBodyAsync(Stream stream)
        {
            if (string.Equals(Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] go = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                await stream.WriteAsync(go, 0, go.Length);
                await stream.FlushAsync();
            }

            var body = new MemoryStream();
            if (string.Equals(Header("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                while (true)
                {
                    string sizeLine = await ReadLineAsync(stream);
                    int size = int.Parse(sizeLine.Split(';')[0].Trim(), NumberStyles.HexNumber);
                    if (size == 0)
                    {
                        while (!string.IsNullOrEmpty(await ReadLineAsync(stream)))
                        {
                        }
                        break;
                    }
                    await CopyAsync(stream, body, size);
                    await ReadLineAsync(stream);
                }
            }
            else if (long.TryParse(Header("Content-Length"), out long length) && length > 0)
            {
                await CopyAsync(stream, body, length);
            }
            Body = body.ToArray();
        }

        public static async Task WriteResponseAsync(Stream stream, int status, string reason, IDictionary<string, string> headers, byte[] body, bool close, bool withLength = true)
        {
            var text = new StringBuilder();
            text.Append($"HTTP/1.1 {status} {reason}\r\n");
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    text.Append($"{header.Key}: {header.Value}\r\n");
                }
            }
            if (withLength)
            {
                text.Append($"Content-Length: {body?.Length ?? 0}\r\n");
            }
            if (close)
            {
                text.Append("Connection: close\r\n");
            }
            text.Append("\r\n");

            byte[] head = Encoding.ASCII.GetBytes(text.ToString());
            await stream.WriteAsync(head, 0, head.Length);
            if (body != null)
            {
                await stream.WriteAsync(body, 0, body.Length);
            }
            await stream.FlushAsync();
        }

        private static async Task CopyAsync(Stream from, Stream to, long count)
        {
            var buffer = new byte[8192];
            while (count > 0)
            {
                int n = await from.ReadAsync(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (n == 0)
                {
                    throw new IOException("Connection ended in the body.");
                }
                to.Write(buffer, 0, n);
                count -= n;
            }
        }

        /// <summary>One CRLF-terminated line, read a byte at a time so nothing after it is consumed.</summary>
        private static async Task<string> ReadLineAsync(Stream stream)
        {
            var line = new MemoryStream();
            var one = new byte[1];
            while (true)
            {
                int n = await stream.ReadAsync(one, 0, 1);
                if (n == 0)
                {
                    return line.Length == 0 ? null : Encoding.ASCII.GetString(line.ToArray());
                }
                if (one[0] == '\n')
                {
                    return Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
                }
                line.WriteByte(one[0]);
            }
        }
    }
}

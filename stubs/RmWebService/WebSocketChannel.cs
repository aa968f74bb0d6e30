// Stand-in for the remote-maintenance server (RMWebService): the WebSocket side of one connection
// (RFC 6455 framing over the TLS stream; the server sends unmasked frames, the gateway masked ones).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RmWebService
{
    public sealed class WebSocketChannel
    {
        private const string ACCEPT_GUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private const int OP_CONTINUATION = 0x0, OP_TEXT = 0x1, OP_BINARY = 0x2, OP_CLOSE = 0x8, OP_PING = 0x9, OP_PONG = 0xA;

        private readonly Stream _stream;
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        public WebSocketChannel(Stream stream)
        {
            _stream = stream;
        }

        public bool IsOpen { get; private set; } = true;

        /// <summary>Value of Sec-WebSocket-Accept for a Sec-WebSocket-Key.</summary>
        public static string AcceptKey(string key)
        {
            using (var sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Trim() + ACCEPT_GUID)));
            }
        }

        public Task SendBinaryAsync(byte[] data) => SendFrameAsync(OP_BINARY, data);

        public async Task CloseAsync()
        {
            if (!IsOpen)
            {
                return;
            }
            IsOpen = false;
            try
            {
                // Status 1000 (normal closure)
                await SendFrameAsync(OP_CLOSE, new byte[] { 0x03, 0xE8 });
            }
            catch (IOException)
            {
            }
        }

        private async Task SendFrameAsync(int opcode, byte[] payload)
        {
            var header = new MemoryStream();
            header.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
            {
                header.WriteByte((byte)payload.Length);
            }
            else if (payload.Length <= ushort.MaxValue)
            {
                header.WriteByte(126);
                header.WriteByte((byte)(payload.Length >> 8));
                header.WriteByte((byte)payload.Length);
            }
            else
            {
                header.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                {
                    header.WriteByte((byte)((long)payload.Length >> shift));
                }
            }

            await _sendLock.WaitAsync();
            try
            {
                byte[] head = header.ToArray();
                await _stream.WriteAsync(head, 0, head.Length);
                await _stream.WriteAsync(payload, 0, payload.Length);
                await _stream.FlushAsync();
            }
            finally
            {
                _sendLock.Release();
            }
        }

        /// <summary>
        /// Next whole data message (fragments joined); pings are answered. Null once the peer closes.
        /// </summary>
        public async Task<byte[]> ReceiveMessageAsync()
        {
            var message = new MemoryStream();
            while (true)
            {
                byte[] head = await ReadExactAsync(2);
                if (head == null)
                {
                    IsOpen = false;
                    return null;
                }
                bool fin = (head[0] & 0x80) != 0;
                int opcode = head[0] & 0x0F;
                bool masked = (head[1] & 0x80) != 0;
                long length = head[1] & 0x7F;
                if (length == 126)
                {
                    byte[] ext = await ReadExactAsync(2);
                    length = (ext[0] << 8) | ext[1];
                }
                else if (length == 127)
                {
                    byte[] ext = await ReadExactAsync(8);
                    length = 0;
                    foreach (byte b in ext)
                    {
                        length = (length << 8) | b;
                    }
                }
                byte[] mask = masked ? await ReadExactAsync(4) : null;
                byte[] payload = length == 0 ? new byte[0] : await ReadExactAsync((int)length);
                if (payload == null)
                {
                    IsOpen = false;
                    return null;
                }
                if (masked)
                {
                    for (int i = 0; i < payload.Length; i++)
                    {
                        payload[i] ^= mask[i % 4];
                    }
                }

                switch (opcode)
                {
                    case OP_CLOSE:
                        if (IsOpen)
                        {
                            IsOpen = false;
                            await SendFrameAsync(OP_CLOSE, payload.Length >= 2 ? new[] { payload[0], payload[1] } : new byte[0]);
                        }
                        return null;
                    case OP_PING:
                        await SendFrameAsync(OP_PONG, payload);
                        continue;
                    case OP_PONG:
                        continue;
                    case OP_TEXT:
                    case OP_BINARY:
                    case OP_CONTINUATION:
                        message.Write(payload, 0, payload.Length);
                        if (fin)
                        {
                            return message.ToArray();
                        }
                        continue;
                    default:
                        continue;
                }
            }
        }

        private async Task<byte[]> ReadExactAsync(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n;
                try
                {
                    n = await _stream.ReadAsync(buffer, read, count - read);
                }
                catch (IOException)
                {
                    return null;
                }
                catch (ObjectDisposedException)
                {
                    return null;
                }
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }
}

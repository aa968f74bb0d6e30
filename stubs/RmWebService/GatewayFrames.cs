// Stand-in for the remote-maintenance server (RMWebService): the binary frames exchanged with the
// gateway on the WebSocket, laid out as RennoTo reads and writes them (UTF-8 text fields padded
// with NULs, 4-byte big-endian sizes that count the whole frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RmWebService
{
    public static class GatewayFrames
    {
        public const string REQ_HEAD = "S7CS", REQ_BOTTOM = "S7CE", RES_HEAD = "S7RS", RES_BOTTOM = "S7RE";
        public const string REQ2_HEAD = "S8CS", REQ2_BOTTOM = "S8CE", RES2_HEAD = "S8RS", RES2_BOTTOM = "S8RE";

        /// <summary>Device-control codes sent in S8 frames with a device list.</summary>
        public static readonly string[] DeviceControlCodes = { "PWR1", "PWR0", "AMT1", "AMT0", "REPO" };

        public static byte[] Text(string value, int length)
        {
            var field = new byte[length];
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            Array.Copy(bytes, field, Math.Min(bytes.Length, length));
            return field;
        }

        public static byte[] Int32(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static string ReadText(byte[] frame, int index, int length)
        {
            if (frame == null || index + length > frame.Length)
            {
                return null;
            }
            return Encoding.UTF8.GetString(frame, index, length).Trim('\0');
        }

        public static int ReadInt32(byte[] frame, int index)
        {
            return (frame[index] << 24) | (frame[index + 1] << 16) | (frame[index + 2] << 8) | frame[index + 3];
        }

        /// <summary>Authentication request: head, size 24, "AUTH", 8-byte client nonce, bottom.</summary>
        public static byte[] Auth(byte[] cnonce)
        {
            return Join(Text(REQ_HEAD, 4), Int32(24), Text("AUTH", 4), cnonce, Text(REQ_BOTTOM, 4));
        }

        /// <summary>
        /// Reads the gateway's logon: location ID (40), "LGON", user name (20), SHA-256 hex (64) of password + nonce.
        /// </summary>
        public static bool TryReadLogon(byte[] frame, out string locationId, out string userName, out string passwordHash)
        {
            locationId = userName = passwordHash = null;
            if (frame == null || frame.Length != 140
                || ReadText(frame, 0, 4) != REQ_HEAD || ReadInt32(frame, 4) != frame.Length
                || ReadText(frame, 48, 4) != "LGON" || ReadText(frame, 136, 4) != REQ_BOTTOM)
            {
                return false;
            }
            locationId = ReadText(frame, 8, 40);
            userName = ReadText(frame, 52, 20);
            passwordHash = ReadText(frame, 72, 64);
            return true;
        }

        /// <summary>Answer to a logon ("LGON") or to the gateway's disconnection request ("LGOF"): "LGOK" or "LGNG".</summary>
        public static byte[] Result(string locationId, string command, bool accepted)
        {
            return Sized(RES_HEAD, Text(locationId, 40), Text(command, 4), Text(accepted ? "LGOK" : "LGNG", 4), Text(RES_BOTTOM, 4));
        }

        /// <summary>Disconnection request from the server ("LGOF").</summary>
        public static byte[] Close(string locationId)
        {
            return Sized(REQ_HEAD, Text(locationId, 40), Text("LGOF", 4), Text(REQ_BOTTOM, 4));
        }

        /// <summary>
        /// S7 request with no arguments, such as RDAT (upload the gateway data now). Its fields after the code are left
        /// empty, laid out as in the gateway's reply (4 + 4 + 40 bytes); a 56-byte frame would read as a disconnection request.
        /// </summary>
        public static byte[] Request(string locationId, string code)
        {
            return Sized(REQ_HEAD, Text(locationId, 40), Text(code, 4), new byte[4], new byte[4], new byte[40], Text(REQ_BOTTOM, 4));
        }

        /// <summary>
        /// S8 device control: head, request ID (8), size, location ID (40), code, device count, 40 bytes per device ID, bottom.
        /// </summary>
        public static byte[] DeviceControl(byte[] requestId, string locationId, string code, IList<string> deviceIds)
        {
            var parts = new List<byte[]> { Text(locationId, 40), Text(code, 4), Int32(deviceIds.Count) };
            parts.AddRange(deviceIds.Select(id => Text(id, 40)));
            parts.Add(Text(REQ2_BOTTOM, 4));
            int size = 4 + 8 + 4 + parts.Sum(p => p.Length);
            return Join(new[] { Text(REQ2_HEAD, 4), requestId, Int32(size) }.Concat(parts).ToArray());
        }

        /// <summary>Request ID of an S8 frame (bytes 4 to 11).</summary>
        public static byte[] RequestId(byte[] frame)
        {
            return frame.Skip(4).Take(8).ToArray();
        }

        /// <summary>
        /// Text of a reply for the console and the log: S8 device-control replies list "OK n NG n" and each "id:result";
        /// S7 replies show their code and, when present, the 4-byte result after it.
        /// </summary>
        public static string Describe(byte[] frame)
        {
            string head = ReadText(frame, 0, 4);
            if (head == RES2_HEAD && frame.Length >= 72)
            {
                string code = ReadText(frame, 56, 4);
                int ok = ReadInt32(frame, 60), ng = ReadInt32(frame, 64);
                var entries = new List<string>();
                for (int i = 0, index = 68; i < ok + ng && index + 40 <= frame.Length - 4; i++, index += 40)
                {
                    entries.Add(ReadText(frame, index, 40));
                }
                return $"{code} OK {ok} NG {ng} [{string.Join(", ", entries)}]";
            }
            if (head == RES_HEAD && frame.Length >= 56)
            {
                string code = ReadText(frame, 48, 4);
                string result = frame.Length >= 60 ? (code == "LGON" || code == "LGOF" ? ReadText(frame, 52, 4) : ReadInt32(frame, 52).ToString()) : string.Empty;
                return $"{code} {result}".Trim();
            }
            return $"{head} ({frame.Length} bytes)";
        }

        private static byte[] Sized(string head, params byte[][] parts)
        {
            int size = 4 + 4 + parts.Sum(p => p.Length);
            return Join(new[] { Text(head, 4), Int32(size) }.Concat(parts).ToArray());
        }

        private static byte[] Join(params byte[][] parts)
        {
            var stream = new MemoryStream();
            foreach (byte[] part in parts)
            {
                stream.Write(part, 0, part.Length);
            }
            return stream.ToArray();
        }
    }
}

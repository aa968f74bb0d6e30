/*
 * Sends one string to a local named pipe on a background task, framing it as a two-byte big-endian
 * length followed by the UTF-16 bytes. RunAsClient opens an outbound client stream, waits up to 20
 * seconds for a server, writes the value once through StreamString and then disposes the pipe. Any
 * exception, including a connect timeout, ends the task quietly without reporting an error.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;

namespace RennoTo.Helper
{
    internal static class NamedPipeHelper
    {
        public static Task RunAsClient(string pipeName, string value)
        {
            return Task.Run(() =>
            {
                try
                {
                    using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.Impersonation))
                    {
                        // If no server accepts within 20000 ms, Connect throws and the catch below
                        // completes the task with nothing sent.
                        client.Connect(20000);
                        var ss = new StreamString(client);
                        ss.WriteString(value);
                    }
                }
                catch (Exception)
                {
                    return;
                }
            });
        }

        private class StreamString
        {
            private Stream _ioStream;
            private UnicodeEncoding _streamEncoding;

            public StreamString(Stream ioStream)
            {
                _ioStream = ioStream;
                _streamEncoding = new UnicodeEncoding();
            }

            public int WriteString(string outString)
            {
                // A null value is sent as an empty string, which gives the header bytes 0,0 and no
                // payload.
                outString = outString == null ? string.Empty : outString;
                byte[] outBuffer = _streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                // The header holds only 16 bits, so a longer payload is cut. For example, 40000
                // characters become 80000 bytes, and only 65535 are sent.
                if (len > UInt16.MaxValue)
                {
                    len = UInt16.MaxValue;
                }
                // The high byte goes first. For len 300, this writes 1 and then 44.
                _ioStream.WriteByte((byte)(len / 256));
                _ioStream.WriteByte((byte)(len & 255));
                _ioStream.Write(outBuffer, 0, len);
                _ioStream.Flush();

                // This is the untruncated byte count plus the two header bytes, so it can exceed
                // what was actually written.
                return outBuffer.Length + 2;
            }
        }
    }
}

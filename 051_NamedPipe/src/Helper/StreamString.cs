using System;
using System.IO;
using System.Text;

namespace NamedPipe.Helper
{
    /// <summary>
    /// Reads and writes one message on a pipe stream: a 4-byte length, then the UTF-8 text.
    /// </summary>
    internal class StreamString
    {
        private readonly Stream _stream;

        public StreamString(Stream stream)
        {
            _stream = stream;
        }

        public string ReadString()
        {
            int len = BitConverter.ToInt32(ReadBytes(4), 0);
            return Encoding.UTF8.GetString(ReadBytes(len));
        }

        public int WriteString(string outString)
        {
            byte[] data = Encoding.UTF8.GetBytes(outString);
            byte[] buffer = new byte[4 + data.Length];
            BitConverter.GetBytes(data.Length).CopyTo(buffer, 0);
            data.CopyTo(buffer, 4);
            _stream.Write(buffer, 0, buffer.Length);
            _stream.Flush();
            return data.Length;
        }

        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int total = 0;
            while (total < count)
            {
                int read = _stream.Read(buffer, total, count - total);
                if (read == 0)
                {
                    throw new EndOfStreamException("Pipe closed before the message ended.");
                }
                total += read;
            }
            return buffer;
        }
    }
}

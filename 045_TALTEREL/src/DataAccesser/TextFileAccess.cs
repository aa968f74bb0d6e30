/*
 * Reads a whole file as one string in a given encoding, through Crypt's decrypt stream when
 * encryption is on. Writing is not supported: SetData throws NotSupportedException to the caller.
 */
using Privatra.Crypt;
using System;
using System.IO;
using System.Text;

namespace TALTEREL.DataAccesser
{
    class TextFileAccess : FileAccessBase<string>
    {
        private Encoding _encoding = Encoding.Default;

        public TextFileAccess(string file, bool useBackup, bool useCrypt, Encoding encoding) : base(file, useBackup, useCrypt)
        {
            _encoding = encoding;
        }

        public override bool GetData(out string data)
        {
            return this.readTextFile(out data);
        }

        public override bool SetData(string data)
        {
            throw new NotSupportedException();
        }

        private bool readTextFile(out string data)
        {
            lock (this._lockObj)
            {
                data = null;

                Stream stream = null;

                try
                {
                    if (_useCrypt)
                    {
                        stream = Crypt.GetDecryptStream(_file);
                    }
                    else
                    {
                        stream = new FileStream(_file, FileMode.Open);
                    }

                    // readTextStream catches its own errors and returns an empty string, so a
                    // failure inside it still yields true here with data empty.
                    data = readTextStream(stream);
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }

            return false;
        }

        private string readTextStream(Stream stream)
        {
            try
            {
                // The buffer is sized from stream.Length, so the stream must report its length; a
                // stream that cannot report it throws, and the catch below handles that.
                byte[] readBuffer = new byte[stream.Length];
                stream.Read(readBuffer, 0, (int)(stream.Length));

                // Decodes the bytes with the chosen encoding; no byte order mark is detected or
                // stripped.
                return _encoding.GetString(readBuffer);
            }
            catch (Exception exception)
            {
                Logger.Instance.WriteTrace(exception);
                return string.Empty;
            }
        }
    }
}

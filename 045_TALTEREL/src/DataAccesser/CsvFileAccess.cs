/*
 * Reads and writes CsvData files. The encoding is Shift_JIS unless one is given, and a flag sets
 * whether CsvReader trims spaces. A read opens the file under the file lock, through Crypt's
 * decrypt stream when encryption is on, and passes the stream to CsvReader. A write goes straight
 * to the file through CsvWriter, with no temp file or backup, and is refused when encryption is
 * on.
 */
using Privatra.Crypt;
using System;
using System.IO;
using System.Text;

namespace TALTEREL.DataAccesser
{
    public class CsvFileAccess : FileAccessBase<CsvData>
    {
        public Encoding Encoding
        {
            get { return _encoding; }
        }
        /// <summary>
        /// Constructors that take no encoding keep this Shift_JIS default, and trimSpace stays
        /// false unless given.
        /// </summary>
        private Encoding _encoding = Encoding.GetEncoding(DEFAULT_ENCODING_NAME);
        private bool _trimSpace = false;

        private const string DEFAULT_ENCODING_NAME = "Shift_JIS";
        public CsvFileAccess(string file, bool useBackup, bool useCrypt) : base(file, useBackup, useCrypt)
        {
            // Do Nothing
        }
        
        public CsvFileAccess(string file, bool useBackup, bool useCrypt, Encoding encoding) : base(file, useBackup, useCrypt)
        {
            _encoding = encoding;
        }
        
        public CsvFileAccess(string file, bool useBackup, bool useCrypt, bool trimSpace) : base(file, useBackup, useCrypt)
        {
            _trimSpace = trimSpace;
        }

        public CsvFileAccess(string file, bool useBackup, bool useCrypt, Encoding encoding, bool trimSpace) : base(file, useBackup, useCrypt)
        {
            _encoding = encoding;
            _trimSpace = trimSpace;
        }

        /// <summary>
        /// Reads into a local and copies it out only on success, so data is null whenever false is
        /// returned.
        /// </summary>
        public override bool GetData(out CsvData data)
        {
            CsvData readData = null;

            data = null;

            bool isSuccess = this.readCsvFile(out readData);
            if (isSuccess)
            {
                data = readData;
            }

            return isSuccess;
        }

        public override bool SetData(CsvData data)
        {
            return this.writeCsvFile(data);
        }

        private bool readCsvFile(out CsvData data)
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
                        // FileMode.Open throws when the file is missing; the catch logs this and
                        // the method returns false.
                        stream = new FileStream(_file, FileMode.Open);
                    }

                    CsvReader csvReader = new CsvReader(_encoding, _trimSpace);
                    data = csvReader.Read(stream);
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

        private bool writeCsvFile(CsvData data)
        {
            lock (this._lockObj)
            {
                CsvWriter writer = null;
                try
                {
                    // 暗号化には未対応

                    if (this._useCrypt)
                    {
                        throw new NotSupportedException();
                    }

                    // Writes in place, without the temp file and backup steps that the binary and
                    // XML stores use.
                    writer = new CsvWriter(_file, false, _encoding);
                    writer.Write(data);

                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }
                finally
                {
                    // The finally releases the writer even when Write throws.
                    if (writer != null)
                    {
                        writer.Dispose();
                        writer = null;
                    }
                }
            }

            return false;
        }
    }
}

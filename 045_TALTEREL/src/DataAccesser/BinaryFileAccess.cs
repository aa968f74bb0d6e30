/*
 * Stores one T in a file with BinaryFormatter, optionally encrypted through Crypt, using the lock
 * and temp/backup helpers of FileAccessBase. A write first serializes to the temp path. It then
 * moves the current file to its backup and moves the temp file over the original. A failed
 * serialize deletes the temp file and leaves the file untouched. A read deserializes the file; if
 * that fails, it restores the backup and reads the restored file.
 */
using Privatra.Crypt;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TALTEREL.DataAccesser
{
    public class BinaryFileAccess<T> : FileAccessBase<T>
    {
        public BinaryFileAccess(string file, bool useBackup, bool useCrypt) : base(file, useBackup, useCrypt)
        {
        }

        public override bool GetData(out T data)
        {
            // getData assigns data again; this line only satisfies definite assignment.
            data = default(T);
            return  this.getData(out data);
        }

        public override bool SetData(T data)
        {
            return  this.setData(data);
        }

        private bool getData(out T data)
        {
            // Short-circuit evaluation means the backup is restored only when the main file cannot
            // be read, and restoring overwrites the main file.
            return this.deserializeFromFile(_file, out data) || this.restoreBackupFile(out data);
        }

        private bool setData(T data)
        {
            lock (this._lockObj)
            {
                // Serializing to the temp path first means a failed write never truncates the live
                // file.
                if (this.serializeToFile(this.TempFilePath, data) == false)
                {
                    Utility.DeleteFile(this.TempFilePath);
                    return false;
                }

                // The result is ignored, so a missing or failed backup does not stop the save.
                this.MakeBackupFile(_file);
                return this.MoveFromTempFile(_file);
            }
        }

        private bool restoreBackupFile(out T data)
        {
            data = default(T);

            if (this.RestoreBackupFile(_file) == false)
            {
                return false;
            }

            return this.deserializeFromFile(_file, out data);
        }

        /// <summary>
        /// In unencrypted mode, FileMode.OpenOrCreate creates an empty file when none exists.
        /// Deserializing that file throws, so the call logs and returns false.
        /// </summary>
        private bool deserializeFromFile(string path, out T data)
        {
            lock (this._lockObj)
            {
                data = default(T);

                Stream stream = null;

                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    if (_useCrypt)
                    {
                        stream = Crypt.GetDecryptStream(path);
                    }
                    else
                    {
                        stream = new FileStream(path, FileMode.OpenOrCreate);
                    }

                    data = (T)formatter.Deserialize(stream);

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

        /// <summary>
        /// Takes no lock of its own; setData calls it inside the lock.
        /// </summary>
        private bool serializeToFile(string path, T data)
        {
            Stream stream = null;

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // With encryption on, the data goes to memory and Crypt.SaveEncryptFile writes it
                // to path. Otherwise it streams into a newly created or truncated file.
                if (_useCrypt)
                {
                    stream = new MemoryStream();
                }
                else
                {
                    stream = new FileStream(path, FileMode.Create);
                }

                formatter.Serialize(stream, data);

                if (_useCrypt)
                {
                    // 暗号化して保存する
                    Crypt.SaveEncryptFile(stream, path);
                }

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

            return false;
        }
        
    }
}

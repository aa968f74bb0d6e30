/*
 * Stores one T as XML through XmlSerializer, optionally encrypted, with the same temp-file, backup
 * and move steps on write as the binary store. A read uses the plain file when it exists.
 * Otherwise it tries path + .xzip, then path + .zip, and unpacks the archive into memory with
 * Compress.UncompressForEncryptFile. Any failed read then restores the backup and reads the
 * restored file. With autoCreate on, when none of the three files exists, a new T is built and
 * saved instead.
 */
using Privatra.Crypt;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TALTEREL.DataAccesser
{
    public class XmlFileAccess<T> : FileAccessBase<T>
    {
        private const string ZIP_FILE_EXTENSION = ".zip";
        private const string XZIP_FILE_EXTENSION = ".xzip";

        public XmlFileAccess(string file, bool useBackup, bool useCrypt) : base(file, useBackup, useCrypt)
        {
            // Do noting           
        }

        /// <summary>
        /// An encrypted file (the default of FileAccessBase).
        /// </summary>
        public XmlFileAccess(string file, bool useBackup) : base(file, useBackup)
        {
        }

        /// <summary>
        /// With autoCreate, reading a file that isn't there (nor its .zip/.xzip) saves and returns a new T.
        /// </summary>
        public XmlFileAccess(string file, bool autoCreate, bool useBackup, bool useCrypt = DEFAULT_USE_CRYPT) : base(file, useBackup, useCrypt)
        {
            _autoCreate = autoCreate;
        }

        private bool _autoCreate = false;

        public override bool GetData(out T data)
        {
            data = default(T);

            return this.getData(out data);
        }

        public override bool SetData(T data)
        {
            return this.setData(data);
        }

        private bool getData(out T data)
        {
            bool result = false;
            data = default(T);

            string zipPath = _file + ZIP_FILE_EXTENSION;
            string xzipPath = _file + XZIP_FILE_EXTENSION;
            // Activator.CreateInstance<T> needs a public parameterless constructor. The return
            // value says whether saving the new instance succeeded, and data holds that instance
            // either way.
            if (_autoCreate && !File.Exists(_file) && !File.Exists(zipPath) && !File.Exists(xzipPath))
            {
                data = Activator.CreateInstance<T>();
                return this.setData(data);
            }
            try
            {  
                // hkhk.datが存在しない場合にhkhk.zipまたはhkhk.xzipが存在していれば、hkhk.zipまたはhkhk.xzipから展開して読み込む。
                if ( !File.Exists(_file))
                {                    
                    // When both archives exist the .xzip wins, because zipPath is overwritten with
                    // it.
                    if (File.Exists(zipPath) || File.Exists(xzipPath))
                    {
                        if (File.Exists(xzipPath))
                        {
                            zipPath = xzipPath;
                        }
                        // A null result from the uncompress call leaves result false, which leads
                        // to the backup restore below.
                        using (MemoryStream reExpansion = Compress.UncompressForEncryptFile(zipPath))
                        {
                            if (reExpansion != null)
                            {
                                result = this.deserializeFromXmlStream(reExpansion, out data);

                                reExpansion.Dispose();
                            }                            
                            
                        }
                    }
                }
                // さもなくばそのまま'hkhk.dat'を読み込む
                else
                {
                    result = this.deserializeFromXml(_file, out data);                    
                }
                
            }
            catch (Exception exception)
            {
                // Exceptions reaching here come from outside the deserialize helpers, which catch
                // their own, for example from the uncompress call.
                Logger.Instance.WriteTrace("An exception occurred while loading " + _file + " \n Will try reloading from backup file.", exception);
                result = false;
            }

            // Reached after an exception, a failed parse, or a missing file with no archive.
            // Restoring copies .bak over the main file, so the archive is not read again.
            if (result == false)
            {
                result = this.restoreBackupFile(out data);
            }

            return result;
        }

        private bool setData(T data)
        {
            lock (this._lockObj)
            {
                if (this.serializeToXml(this.TempFilePath, data) == false)
                {
                    Utility.DeleteFile(this.TempFilePath);
                    return false;
                }

                this.MakeBackupFile(_file);
                return this.MoveFromTempFile(_file);
            }
        }

        /// <summary>
        /// When backups are off, RestoreBackupFile returns true without restoring, so the main file
        /// is simply read a second time.
        /// </summary>
        private bool restoreBackupFile(out T data)
        {
            data = default(T);

            if (this.RestoreBackupFile(_file) == false)
            {
                return false;
            }

            return this.deserializeFromXml(_file, out data);
        }

        private bool deserializeFromXml(string path, out T data)
        {
            lock (this._lockObj)
            {
                Stream stream = null;

                data = default(T);

                try
                {
                    // A missing file returns false without logging; with encryption on, so does a
                    // file that Crypt.IsFilledZeroFile reports.
                    if (!File.Exists(path))
                    {
                        return false;
                    }

                    XmlSerializer serializer = new XmlSerializer(typeof(T));

                    if (_useCrypt)
                    {
                        if (Crypt.IsFilledZeroFile(path))
                        {
                            return false;
                        }
                        stream = Crypt.GetDecryptStream(path);
                    }
                    else
                    {
                        // FileMode.OpenOrCreate could create an empty file here, but the existence
                        // check above has already returned false for a missing one.
                        stream = new FileStream(path, FileMode.OpenOrCreate);
                    }

                    XmlTextReader reader = new XmlTextReader(stream);
                    // A null XmlResolver stops the reader from fetching external DTDs or entities
                    // while parsing.
                    reader.XmlResolver = null;
                    data = (T)serializer.Deserialize(reader);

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
        /// Parses uncompressed archive content from memory; the caller owns the stream and disposes
        /// it.
        /// </summary>
        private bool deserializeFromXmlStream(MemoryStream stream, out T data)
        {
            lock (this._lockObj)
            {
                data = default(T);

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    XmlTextReader reader = new XmlTextReader(stream);
                    reader.XmlResolver = null;
                    data = (T)serializer.Deserialize(reader);

                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }            
            }

            return false;
        }
        /// <summary>
        /// Called from setData inside the lock. With encryption on, the XML goes to memory and
        /// Crypt.SaveEncryptFile writes it to path; otherwise FileMode.Create creates or truncates
        /// path directly.
        /// </summary>
        private bool serializeToXml(string path, T data)
        {
            Stream stream = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                if (_useCrypt)
                {
                    stream = new MemoryStream();
                }
                else
                {
                    stream = new FileStream(path, FileMode.Create);
                }

                serializer.Serialize(stream, data);

                if (_useCrypt)
                {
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

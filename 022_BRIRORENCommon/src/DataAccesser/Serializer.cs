/*
 * Declares the read/write contract and an XML implementation over FileAccessBase that stores one
 * object of type T per file, optionally through the Crypt helper. A read deserializes the main
 * file; if that fails, it restores the backup and reads again. A write serializes to the temp
 * path, moves the current file to the backup, then moves the temp file into place, all under the
 * path's lock. Failures come back as false, with data set to default(T).
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Privatra.Crypt;

namespace BRIROREN.Common.DataAccesser
{
    #region IDataAccess
    public interface IDataAccess<T>
    {
        bool GetData(out T data);
        bool SetData(T data);
    }
    #endregion

    #region FileAccessBase
    #region XmlFileAccess
    public class XmlFileAccess<T> : FileAccessBase<T>
    {
        public XmlFileAccess(string file, bool useBackup, bool useCrypt)
            : base(file, useBackup, useCrypt) { }
        public override bool GetData(out T data)
        {
            data = default(T);
            return getData(out data);
        }
        public override bool SetData(T data)
        {
            return setData(data);
        }
        private bool getData(out T data)
        {
            // The short-circuit means the backup is restored only when the main read fails, for
            // example because the file is missing or cannot be parsed.
            return deserializeFromXml(_file, out data) || restoreBackupFile(out data);
        }
        private bool setData(T data)
        {
            // The temp file is written under the file's lock too, so that two saves of one file
            // at once don't write the same temp file.
            lock (_lockObj)
            {
                // Tempファイルにオブジェクトを書出し
                if (!serializeToXml(TempFilePath, data))
                {
                    Utility.DeleteFile(TempFilePath);
                    return false;
                }

                //バックアップファイル作成
                MakeBackupFile(_file);

                //実ファイルに実施
                return MoveFromTempFile(_file);
            }
        }
        private bool restoreBackupFile(out T data)
        {
            data = default(T);
            
            // バックアップファイルを実ファイルに復活
            if (!RestoreBackupFile(_file))
            {
                return false;
            }

            // 再度XMLファイル読込
            return deserializeFromXml(_file, out data);
        }
        /// <summary>
        /// Disposes the stream in finally, after the lock is released. In plain mode,
        /// FileMode.OpenOrCreate creates an empty file when none exists. Deserializing that throws,
        /// the method returns false, and getData falls back to the backup.
        /// </summary>
        private bool deserializeFromXml(string path, out T data)
        {
            data = default(T);
            Stream stream = null;

            try
            {
                lock(_lockObj)
                {
                    XmlSerializer xmlSer = new XmlSerializer(typeof(T));

                                        XmlTextReader xmlTR;
                    //暗号化したファイルかどうかで処理を変更する。
                    if (_useCrypt)
                    {
                        //暗号化ファイルからstreamを作成
                        stream = Privatra.Crypt.Crypt.GetDecryptStream(path);
                        //XMLファイル読込
                        xmlTR = new XmlTextReader(stream);

                    }
                    else
                    {
                        stream = new FileStream(path, FileMode.OpenOrCreate);
                        //XMLファイル読込
                        xmlTR = new XmlTextReader(stream);
                    }
                    // A null resolver keeps the reader from fetching external DTDs or entities
                    // while parsing.
                    xmlTR.XmlResolver = null;

                    data = (T)xmlSer.Deserialize(xmlTR);
                }

                return true;
            }
            catch (Exception)
            {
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
        /// <summary>
        /// In crypt mode, the serializer writes into a MemoryStream that is then passed with the
        /// path to SaveEncryptFile. In plain mode, FileMode.Create truncates any old temp file. Any
        /// exception gives false, and setData then deletes the temp path.
        /// </summary>
        private bool serializeToXml(string path, T data)
        {
            Stream stream = null;

            try
            {
                XmlSerializer xSer = new XmlSerializer(typeof(T));

                if (_useCrypt)
                {
                    //暗号化用のメモリストリームを作成
                    stream = new MemoryStream();
                }
                else
                {
                    stream = new FileStream(path, FileMode.Create);
                }
                //ストリームにオブジェクトを書出し
                xSer.Serialize(stream, data);

                //暗号化ファイルの指定した場合
                if (_useCrypt)
                {
                    //オブジェクトを書き出したメモリストリームを
                    //暗号化ファイルに保存。
                    Privatra.Crypt.Crypt.SaveEncryptFile(stream, path);
                }

                return true;
            }
            catch (Exception)
            {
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
    #endregion
    #endregion
}

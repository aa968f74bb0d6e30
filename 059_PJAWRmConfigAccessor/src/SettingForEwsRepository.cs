/*
 * Reads and writes SupportedEwsVersion inside the single SettingsForEws element of a settings
 * file. GetData opens the file through Crypt.GetDecryptStream, or as plain XML when bCrypt is
 * false, and wraps the value in a SettingForEwsEntity. Save always goes through the decrypting
 * stream, replaces the value and passes the document to Crypt.SaveEncryptFile. Both methods take a
 * per-instance lock and wait 100 ms inside it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Privatra.Crypt;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 特別対応用設定情報リポジトリ定義クラス
    /// </summary>
    public sealed class SettingForEwsRepository
    {
        /// <summary>
        /// This path is used when the constructor gets no path or only a blank one.
        /// </summary>
        private readonly string _serviceConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                              + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                              + ConfigurationManager.AppSettings["RennoToConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();

        public SettingForEwsRepository(string filePath = "")
        {
            // Null, empty or whitespace-only paths keep the default instead of replacing it.
            if(!string.IsNullOrWhiteSpace(filePath))
            {
                _serviceConfigPath = filePath;
            }
        }

        /// <summary>
        /// 特別対応用設定情報を取得する。
        /// </summary>
        /// <param name="bCrypt">暗号化ファイルか否か</param>
        /// <returns>特別対応用設定情報</returns>
        public SettingForEwsEntity GetData(bool bCrypt = true)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                XElement settingsForEws;
                if (bCrypt)
                {
                    using (Stream stream = Crypt.GetDecryptStream(_serviceConfigPath))
                    {
                        // Single throws unless exactly one SettingsForEws element exists.
                        settingsForEws = XDocument.Load(stream).Descendants("SettingsForEws").Select(x => x).Single();
                        stream.Close();
                    }
                }
                else
                {
                    settingsForEws = XDocument.Load(_serviceConfigPath).Descendants("SettingsForEws").Select(x => x).Single();
                }

                // A missing SupportedEwsVersion element throws on Value. An empty or whitespace
                // one makes the entity constructor throw ArgumentException.
                return new SettingForEwsEntity(settingsForEws.Element("SupportedEwsVersion").Value);
            }
        }

        /// <summary>
        /// 特別対応用設定情報を保存する。
        /// </summary>
        /// <param name="entity">特別対応用設定情報</param>
        public void Save(SettingForEwsEntity entity)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                // Save has no plain-XML option, so it reads the file through the decrypting stream
                // even when callers use GetData with bCrypt false.
                using (var stream = Crypt.GetDecryptStream(_serviceConfigPath))
                {

                    XDocument xdoc = XDocument.Load(stream);
                    // rootノードからSettingsForEws要素のxmlを取得する
                    XElement settingsForEws = xdoc.Descendants("SettingsForEws").Select(x => x).Single();

                    // The element must already exist; otherwise Element returns null and the call
                    // throws.
                    settingsForEws.Element("SupportedEwsVersion").SetValue(entity.SupportedEwsVersion);

                    using (MemoryStream newStream = new MemoryStream())
                    {
                        stream.CopyTo(newStream);
                        stream.Close();
                        xdoc.Save(newStream);
                        Crypt.SaveEncryptFile(newStream, _serviceConfigPath);
                    }
                }
            }
        }
    }
}

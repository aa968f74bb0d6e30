/*
 * Reads and writes the CommSettings element of a settings file as a CommSettingEntity. GetData
 * opens the file through Crypt.GetDecryptStream, or as plain XML when bCrypt is false, finds the
 * single CommSettings element and builds the entity from six of its children. Save always goes
 * through Crypt.GetDecryptStream, overwrites those six children from the entity and passes the
 * document to Crypt.SaveEncryptFile. Both methods take the same per-instance lock and wait 100 ms
 * inside it, so calls on one instance run one at a time.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System;
using System.Threading;
using System.Xml.Linq;
using Privatra.Crypt;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 通信設定情報リポジトリ定義クラス
    /// </summary>
    public sealed class CommSettingRepository
    {
        /// <summary>
        /// The path is the common application data folder followed by two app settings, joined with
        /// no separator, so those settings must carry their own separators. A missing app setting
        /// reads as null and adds nothing to the path.
        /// </summary>
        private readonly string _configFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                              + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                              + ConfigurationManager.AppSettings["RennoToConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// 通信設定情報を取得する。
        /// </summary>
        /// <param name="bCrypt">暗号化ファイルか否か</param>
        /// <returns>通信設定情報</returns>
        public CommSettingEntity GetData(bool bCrypt = true)
        {
            // The lock object belongs to this instance, so two separate repository instances do
            // not block each other.
            lock (_lockObject)
            {
                Thread.Sleep(100);
                XElement comSettings;
                if (bCrypt)
                {
                    using (Stream stream = Crypt.GetDecryptStream(_configFile))
                    {
                        // Single throws when the document has no CommSettings element anywhere in
                        // its tree, or more than one.
                        comSettings = XDocument.Load(stream).Descendants("CommSettings").Select(x => x).Single();
                        stream.Close();
                    }
                }
                else
                {
                    comSettings = XDocument.Load(_configFile).Descendants("CommSettings").Select(x => x).Single();
                }

                // Each child must exist; otherwise Element returns null and reading Value throws.
                // The three flags must read True or False in any letter case, or Convert.ToBoolean
                // throws FormatException.
                return new CommSettingEntity(Convert.ToBoolean(comSettings.Element("IsUseSelfSignedCertificate").Value),
                                             Convert.ToBoolean(comSettings.Element("IsUseProxyServer").Value),
                                             Convert.ToBoolean(comSettings.Element("IsUseUnregisteredCertificate").Value),
                                             comSettings.Element("CertificationName").Value,
                                             comSettings.Element("CertificationPassword").Value,
                                             comSettings.Element("ProxyServer").Value);
            }
        }

        /// <summary>
        /// 通信設定情報を保存する。
        /// </summary>
        /// <param name="entity">通信設定情報</param>
        public void Save(CommSettingEntity entity)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                // Save opens the file through the decrypting stream with no plain-XML option,
                // unlike GetData with bCrypt set to false.
                using (Stream destStream = Crypt.GetDecryptStream(_configFile))
                {
                    XDocument xdoc = XDocument.Load(destStream);
                    // rootノードからCommSettings要素のxmlを取得する
                    XElement comSettings = xdoc.Descendants("CommSettings").Select(x => x).Single();

                    // XElement.SetValue writes a bool as lowercase true or false, which
                    // Convert.ToBoolean in GetData reads back.
                    comSettings.Element("IsUseSelfSignedCertificate").SetValue(entity.IsUseSelfSignedCertificate);
                    comSettings.Element("IsUseProxyServer").SetValue(entity.IsUseProxyServer);
                    comSettings.Element("IsUseUnregisteredCertificate").SetValue(entity.IsUseUnregisteredCertificate);
                    comSettings.Element("CertificationName").SetValue(entity.CertificationName);
                    comSettings.Element("CertificationPassword").SetValue(entity.CertificationPassword);
                    comSettings.Element("ProxyServer").SetValue(entity.ProxyServer);

                    using (Stream newStream = new MemoryStream())
                    {
                        destStream.CopyTo(newStream);
                        destStream.Close();
                        xdoc.Save(newStream);
                        Crypt.SaveEncryptFile(newStream, _configFile);
                        newStream.Close();
                    }
                }
            }
        }
    }
}

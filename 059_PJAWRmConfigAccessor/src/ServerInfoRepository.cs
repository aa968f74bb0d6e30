/*
 * Reads and writes the ServerInfo element of a settings file as a ServerInfoEntity. GetData opens
 * the file through Crypt.GetDecryptStream, or as plain XML when bCrypt is false, locates the
 * single ServerInfo element and maps its children onto the entity, using defaults for two optional
 * elements. Save always goes through the decrypting stream, overwrites seven children from the
 * entity and passes the document to Crypt.SaveEncryptFile. A per-instance lock, with a 100 ms wait
 * inside it, serializes calls on one instance.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System;
using System.Threading;
using System.Xml.Linq;
using PJAWRmConfigAccessorTests.Helper;
using Privatra.Crypt;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// リモコン情報リポジトリ定義クラス。
    /// </summary>
    public sealed class ServerInfoRepository
    {
        /// <summary>
        /// The default path is the common application data folder plus two app settings,
        /// concatenated without separators. This initializer runs even when the second constructor
        /// replaces the path.
        /// </summary>
        private readonly string _PJAWRmConfigAccessorServiceConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                     + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                                     + ConfigurationManager.AppSettings["RennoToConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();

        public ServerInfoRepository()
        {

        }
        /// <summary>
        /// initialize.
        /// </summary>
        /// <param name="configFilePath"></param>
        public ServerInfoRepository(string configFilePath)
        {
            // The given path replaces the default without any null or blank check.
            _PJAWRmConfigAccessorServiceConfigPath = configFilePath;
        }

        /// <summary>
        /// シリアライズして設定情報を取得する。
        /// </summary>
        /// <param name="bCrypt">暗号化ファイルか否か</param>
        /// <returns>設定情報</returns>
        public ServerInfoEntity GetData(bool bCrypt = true)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                XElement serverInfo;
                if (bCrypt)
                {
                    using (Stream stream = Crypt.GetDecryptStream(_PJAWRmConfigAccessorServiceConfigPath))
                    {
                        // Single throws unless exactly one ServerInfo element exists in the
                        // document.
                        serverInfo = XDocument.Load(stream, LoadOptions.PreserveWhitespace).Descendants("ServerInfo").Select(x => x).Single();
                        stream.Close();
                    }
                }
                else
                {
                    serverInfo = XDocument.Load(_PJAWRmConfigAccessorServiceConfigPath, LoadOptions.PreserveWhitespace).Descendants("ServerInfo").Select(x => x).Single();
                }

                // The XML names ServerAdress and LocationId differ from the property names, and
                // GetData and Save must keep the same spelling. A missing LsTxtOrXml yields true.
                // A present one goes through bool.Parse, which accepts True or False in any case
                // with surrounding whitespace and throws FormatException on anything else, such as
                // "1". A missing LsDataSaveFolder yields the empty string. Every other child must
                // exist, or reading Value throws.
                return new ServerInfoEntity(serverInfo.Element("ServerAdress").Value,
                                             serverInfo.Element("Port").Value,
                                             serverInfo.Element("LocationId").Value,
                                             serverInfo.Element("LocationInfo").Value,
                                             serverInfo.Element("Username").Value,
                                             serverInfo.Element("Password").Value,
                                             serverInfo.Element("DestinationType").Value,
                                             //既存自端末に"LsTxtOrXml"の要素が無いため落ちる
                                             serverInfo.Elements().Any(n => n.Name == "LsTxtOrXml") ? bool.Parse(serverInfo.Element("LsTxtOrXml").Value) : true,
                                             serverInfo.Elements().Any(n => n.Name == "LsDataSaveFolder") ? serverInfo.Element("LsDataSaveFolder").Value : string.Empty);
            }
        }

        /// <summary>
        /// 設定情報を保存する。
        /// </summary>
        /// <param name="entity">設定情報</param>
        public void Save(ServerInfoEntity entity)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                // Save never writes LsTxtOrXml or LsDataSaveFolder, so those elements keep
                // whatever the file already holds.
                string filePath = _PJAWRmConfigAccessorServiceConfigPath;
                using (Stream destStream = Crypt.GetDecryptStream(filePath))
                {
                    XDocument xdoc = XDocument.Load(destStream);
                    // rootノードからServerInfo要素のxmlを取得する
                    XElement settings = xdoc.Descendants("ServerInfo").Select(x => x).Single();

                    // Each of these elements must already exist; otherwise Element returns null
                    // and the call throws NullReferenceException. A null property also throws,
                    // because XElement.SetValue rejects null.
                    settings.Element("ServerAdress").SetValue(entity.ServerAddress);
                    settings.Element("Port").SetValue(entity.Port);
                    settings.Element("LocationId").SetValue(entity.LocationID);
                    settings.Element("LocationInfo").SetValue(entity.LocationInfo);
                    settings.Element("Username").SetValue(entity.Username);
                    settings.Element("Password").SetValue(entity.Password);
                    settings.Element("DestinationType").SetValue(entity.DestinationType);

                    using (Stream newStream = new MemoryStream())
                    {
                        destStream.CopyTo(newStream);
                        destStream.Close();
                        xdoc.Save(newStream);
                        Crypt.SaveEncryptFile(newStream, filePath);
                        newStream.Close();
                    }
                }
            }
        }
    }
}

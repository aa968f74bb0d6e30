/*
 * Reads the TestSettings element of a settings file into a TestSettingEntity, returning null when
 * that element or its values are absent or unreadable. The file is opened through
 * Crypt.GetDecryptStream, or as plain XML when bCrypt is false. Calls on one instance are
 * serialized by a lock with a 100 ms wait inside it.
 */
using PJAWRmConfigAccessor;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Privatra.Crypt;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 保守設定情報リポジトリ定義クラス
    /// </summary>
    public sealed class TestSettingRepository
    {
        private readonly string _configFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                              + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                              + ConfigurationManager.AppSettings["RennoToConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// 保守設定情報を取得する。
        /// </summary>
        /// <param name="bCrypt">暗号化ファイルか否か</param>
        /// <returns>保守設定情報</returns>
        public TestSettingEntity GetData(bool bCrypt = true)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                TestSettingEntity entity = null;

                XElement settings;
                XDocument xdoc;

                // Loading sits outside the try, so a missing or unreadable file throws instead of
                // giving null.
                if (bCrypt)
                {
                    using (var stream = Crypt.GetDecryptStream(_configFile))
                    {
                        xdoc = XDocument.Load(stream);
                        stream.Close();
                    }
                }
                else
                {
                    xdoc = XDocument.Load(_configFile);
                }
                
                try
                {
                    // No TestSettings element, more than one, a missing child, or an
                    // IsOutputSendDataLog other than True or False all end in the catch below.
                    // SendDataLogDirPath is passed through unchecked.
                    settings = xdoc.Descendants("TestSettings").Select(x => x).Single();

                    entity = new TestSettingEntity(Convert.ToBoolean(settings.Element("IsOutputSendDataLog").Value),
                                                   settings.Element("SendDataLogDirPath").Value);
                }
                catch (Exception)
                {
                    entity = null;
                }

                return entity;
            }
        }
    }
}

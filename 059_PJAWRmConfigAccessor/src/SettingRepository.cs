/*
 * Reads and writes the Settings element of a settings file as a SettingEntity. GetData opens the
 * file through Crypt.GetDecryptStream, or as plain XML when bCrypt is false. It reads three
 * required children and fills optional ones with defaults, through two private helpers and inline
 * checks, then lets SettingEntity validate the result. Save always goes through the decrypting
 * stream, writes back the interval, keep-alive, control flag and gateway send time, and passes the
 * document to Crypt.SaveEncryptFile. A per-instance lock, with a 100 ms wait inside it, serializes
 * calls on one instance.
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
    public sealed class SettingRepository
    {
        private readonly string _serviceConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                     + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
                                                     + ConfigurationManager.AppSettings["RennoToConfig"];

        /// <summary>
        /// ロック要オブジェクト
        /// </summary>
        private object _lockObject = new object();

        public SettingRepository()
        {

        }
        /// <summary>
        /// initialize.
        /// </summary>
        /// <param name="configFilePath"></param>
        public SettingRepository(string configFilePath)
        {
            // The path is taken without a null or blank check.
            _serviceConfigPath = configFilePath;
        }

        /// <summary>
        /// シリアライズして設定情報を取得する。
        /// </summary>
        /// <param name="bCrypt">暗号化ファイルか否か</param>
        /// <returns>設定情報</returns>
        public SettingEntity GetData(bool bCrypt = true)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                XElement settings;
                if (bCrypt)
                {
                    using (Stream stream = Crypt.GetDecryptStream(_serviceConfigPath))
                    {
                        // Single throws unless exactly one Settings element exists.
                        settings = XDocument.Load(stream).Descendants("Settings").Select(x => x).Single();
                        stream.Close();
                    }
                }
                else
                {
                    settings = XDocument.Load(_serviceConfigPath).Descendants("Settings").Select(x => x).Single();
                }

                // IntervalOfGettingStatus, KeepAliveInterval and AllowControl are required, and a
                // missing one throws on Value. A missing UnlockPassword becomes empty and a
                // missing AllowSendImage becomes "False". Range and format errors surface as
                // exceptions from the SettingEntity constructor, not as defaults.
                return new SettingEntity(settings.Element("IntervalOfGettingStatus").Value,
                                         settings.Element("KeepAliveInterval").Value,
                                         settings.Element("AllowControl").Value,
                                         GetGatewayDataSendTime(settings),
                                         settings.Elements().Any(n => n.Name == "UnlockPassword") ? settings.Element("UnlockPassword").Value : string.Empty,
                                         GetInitialSendTime(settings),
                                         settings.Elements().Any(n => n.Name == "AllowSendImage") ? settings.Element("AllowSendImage").Value : "False");
            }
        }

        /// <summary>
        /// 設定情報を保存する。
        /// </summary>
        /// <param name="entity">設定情報</param>
        public void Save(SettingEntity entity)
        {
            lock (_lockObject)
            {
                Thread.Sleep(100);
                string filePath = _serviceConfigPath;
                // Save has no plain-XML option, unlike GetData.
                using (Stream destStream = Crypt.GetDecryptStream(filePath))
                {
                    XDocument xdoc = XDocument.Load(destStream);
                    // rootノードからSettings要素のxmlを取得する
                    XElement settings = xdoc.Descendants("Settings").Select(x => x).Single();
                   
                    // These three elements must already exist, since SetValue is called on
                    // Element's result. The gateway send time below goes through the
                    // XElementHelper extension, because two string arguments match no XElement
                    // instance method, and that element is added when missing. Save never writes
                    // UnlockPassword, InitialSendTime or AllowSendImage.
                    settings.Element("IntervalOfGettingStatus").SetValue(entity.Interval);
                    settings.Element("KeepAliveInterval").SetValue(entity.KeepAliveInterval);
                    settings.Element("AllowControl").SetValue(entity.AllowControl);
                    //XmlElementの名前が違うので注意(エアリッド用)
                    settings.SetValue("GatewayDataSendTime", entity.GatewayDataSendTime);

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
        
        /// <summary>
        /// ゲートウェイ機種のデータ送信時間を取得する。
        /// </summary>
        /// <param name="settings">設定情報</param>
        /// <returns>ゲートウェイ機種のデータ送信時間</returns>
        private string GetGatewayDataSendTime(XElement settings)
        {
            try
            {
                if (settings.ExistsElement("GatewayDataSendTime"))
                {
                    string gateWayDataSendTime = settings.Element("GatewayDataSendTime").Value;
                    // Returns the stored text only when it parses as an Int32, otherwise "0". For
                    // example, "15" stays "15", while "1.5", "" or a missing element give "0".
                    // Both outcomes are non-blank, so SettingEntity accepts this result.
                    return int.TryParse(gateWayDataSendTime, out _) ? gateWayDataSendTime : "0";
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// 初回送信時刻を取得する。
        /// </summary>
        /// <param name="settings">設定情報</param>
        /// <returns>初回送信時刻</returns>
        private string GetInitialSendTime(XElement settings)
        {
            try
            {
                // Any failure falls back to "11": a missing or empty element, text that int.Parse
                // rejects such as "abc", or a number outside 0 to 23 such as "24".
                if (settings.ExistsElement("InitialSendTime"))
                {
                    string initialSendTime = settings.Element("InitialSendTime").Value;
                    if (initialSendTime != string.Empty)
                    {
                        int iSettingInitSendTime = int.Parse(initialSendTime);
                        if (iSettingInitSendTime >= 0 && iSettingInitSendTime <= 23)
                        {
                            // Returns the original text, not the parsed number, so " 7 " comes
                            // back with its spaces, since int.Parse allows them.
                            return initialSendTime;
                        }
                        else
                        {
                            return "11";
                        }
                    }
                    return "11";
                }
                else
                {
                    return "11";
                }
            }
            catch (Exception)
            {
                return "11";
            }
        }
    }
}

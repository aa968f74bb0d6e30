/*
 * Reads and writes a gateway's settings, kept as an encrypted XML file under the common
 * application-data folder, in two sections: "Settings" holds polling, keep-alive and send-time
 * values, and "ServerInfo" holds the destination, address and credentials. Each read decrypts and
 * parses the whole file while holding a shared lock. Each write decrypts the file, edits the
 * elements in memory, saves it encrypted to the same path and, only if all of that succeeds,
 * copies it to a backup folder. A failed read restores the file from that backup and retries once.
 * Public Set methods validate first and return an ErrorId; SetServerInfo also tests cloud
 * connections and logs the destination change. SetServerInfoWithFile decrypts a JSON payload and
 * routes it through SetServerInfo.
 */
namespace TALTEREL.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using NamedPipe.Client;
    using Privatra.Crypt;
    using TALTEREL.Configuration;
    using TALTEREL.GatewayConfig;
    using TALTEREL.RemoteInterface.Data;
    using RennoTo;
    using TALTEREL.Controller.DBUpload;


    /// <summary>MMCSの設定を行うクラス</summary>
    public class GwSettingManager
    {
        /// <summary>httpsアドレスの接頭辞</summary>
        private const string ADDRESS_HTTPS = @"https://";

        /// <summary>
        /// Destination Type - Cloud (email)
        /// </summary>
        private const string DES_TYPE_CLOUD = @"0";

        /// <summary>
        /// Destination Type - Local
        /// </summary>
        private const string DES_TYPE_LOCAL = @"1";

        /// <summary>
        /// Destination Type - Unused
        /// </summary>
        private const string DES_TYPE_UNUSED = @"2";

        /// <summary>
        /// https用のポート番号 - 443
        /// </summary>
        private const string DEFAULT_PORT_HTTPS = @"443";

        /// <summary>
        /// http用のポート番号 - 8002
        /// </summary>
        private const string DEFAULT_PORT_HTTP = @"8002";

        /// <summary>
        /// 起動初回統合送信時間のデフォルト値
        /// </summary>
        private const string DEFAULT_INITIALSEND_TIME = @"11";

        /// <summary>
        /// PCのLocalhost
        /// </summary>
        private const string ADDRESS_LOCAL = @"http://localhost";

        /// <summary>
        /// Service設定ファイル名
        /// </summary>
        private const string APP_CONFIG = "PJAWService.exe.config";

        /// <summary>
        /// 保存先：Key
        /// </summary>
        private const string KEY_SETTING_DIR = "LorvolinDataDirctory";

        /// <summary>
        /// Setting設定ファイル名：Key
        /// </summary>
        private const string KEY_SETTING_FILE = "RennoToConfig";

        /// <summary>
        /// dataUploadLog：Key
        /// </summary>
        private const string KEY_DATAUPLOAD_DIR = "DataUploadLogDirectory";

        /// <summary>
        /// 保存先
        /// </summary>
        private const string DEF_SETTING_DIR = @"\Lorvolin\IXRITEC IoT Software Gateway";

        /// <summary>
        /// Setting設定ファイル名
        /// </summary>
        private const string DEF_SETTING_FILE = @"\Rm\config\RennoToConfig.xml";

        /// <summary>
        /// dataUploadLog
        /// </summary>
        private const string DEF_DATAUPLOAD_DIR = @"\Rm\log\dataUploadLog";

        /// <summary>
        /// バックアップ先フォルダ名
        /// </summary>
        private const string LORVOLIN_FOLDERNAME = "Lorvolin\\Advance Warning";

        /// <summary>
        /// サービス名
        /// </summary>
        private const string SERVICE_NAME = "RennoTo";

        private const string CONNECTION_STATUS_MAP = @"Global\GwConnectionStatus";

        // 各設定値の最低値、最大値情報
        /// <summary>MIN値 - Interval</summary>
        private static readonly decimal MIN_INTERVAL = 1;

        /// <summary>MAX値 - Interval</summary>
        private static readonly decimal MAX_INTERVAL = 90;

        /// <summary>MIN値 - KeepAlive</summary>
        private static readonly decimal MIN_KEEPALIVE = 1;

        /// <summary>MAX値 - KeepAlive</summary>
        private static readonly decimal MAX_KEEPALIVE = 10;

        /// <summary>MIN値 - データ送信時間</summary>
        private static readonly decimal MIN_DATASEND = 0;

        /// <summary>MAX値 - データ送信時間</summary>
        private static readonly decimal MAX_DATASEND = 23;

        /// <summary>設定ファイルのパス</summary>
        private static string _settingFilePath = string.Empty;

        /// <summary>バックアップの設定ファイルのパス</summary>
        private static string _settingBakDirPath = string.Empty;

        // dataUploadLogのパス
        private static string _dataUpdateDirPath = string.Empty;

        /// <summary>
        /// This is an instance field, so it serializes file access only among callers that share
        /// one object, such as those going through Instance.
        /// </summary>
        private object _lockObject = new object();

        /// <summary>インスタンス</summary>
        private static GwSettingManager _instance = new GwSettingManager();

        /// <summary>インスタンス</summary>
        public static GwSettingManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>コンストラクタ</summary>
        public GwSettingManager()
        {
            // 設定ファイルの読み込み
            _settingFilePath = GetSettingFilePath();

            // 設定バック先ファイルの読み込み
            _settingBakDirPath = GetSettingBackupPath();

            // dataUploadLogのパス
            _dataUpdateDirPath = GetDataUploadDirPath();
        }

        ~GwSettingManager()
        {
        }

        /// <summary>
        /// 設定ファイルパス
        /// </summary>
        private string GetSettingFilePath()
        {
            // 設置アプリのconfig音面
            string curExeConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), APP_CONFIG);

            // 通常のデータ共通フォルダ（common documentフォルダ）を取得
            string programDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The default path is built before the try so that it is still returned when the
            // service config cannot be read. A key missing from that config makes Settings[key]
            // null, so .Value throws and the catch returns this default.
            string settingFilePath = programDataFolderPath + DEF_SETTING_DIR + DEF_SETTING_FILE;
            try
            {
                // 設置アプリの設定を読み込む
                var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = curExeConfigPath }, ConfigurationUserLevel.None);
                // The parts are joined with +, not Path.Combine, so each configured value must
                // begin with a backslash to form a valid path.
                string lorvolinDataDirctory = config.AppSettings.Settings[KEY_SETTING_DIR].Value;
                string rennoToConfig = config.AppSettings.Settings[KEY_SETTING_FILE].Value;
                // For example, "C:\ProgramData" + "\Lorvolin\IXRITEC IoT Software Gateway" +
                // "\Rm\config\RennoToConfig.xml".
                settingFilePath = programDataFolderPath + lorvolinDataDirctory + rennoToConfig;
                return settingFilePath;
            }
            catch (Exception)
            {
                // 保存先パス取得失敗時
                return settingFilePath;
            }
        }

        /// <summary>
        /// バックアップパス
        /// </summary>
        private string GetSettingBackupPath()
        {
            // This value is replaced two lines later and never returned.
            string settingFilePath = string.Empty;

            // プログラムデータフォルダ
            string programDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // バックアップした設定ファイルを格納するフォルダパス
            settingFilePath = Path.Combine(programDataFolderPath, LORVOLIN_FOLDERNAME, SERVICE_NAME);

            return settingFilePath;
        }

        /// <summary>
        /// dataUploadLogパス　
        /// </summary>
        private string GetDataUploadDirPath()
        {

            // 設置アプリのconfig音面
            string curExeConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), APP_CONFIG);

            // 通常のデータ共通フォルダ（common documentフォルダ）を取得
            string programDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // Unlike GetSettingFilePath, the default here is built only inside the catch.
            try
            {
                // 設置アプリの設定を読み込む
                ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = curExeConfigPath }, ConfigurationUserLevel.None);
                string lorvolinDataDirctory = ConfigurationManager.AppSettings[KEY_SETTING_DIR];
                string dataUploadLogDirectory = ConfigurationManager.AppSettings[KEY_DATAUPLOAD_DIR];

                // A key that is absent reads as null, and null joins as an empty string, so that
                // case returns a shortened path without reaching the catch.
                return programDataFolderPath + lorvolinDataDirctory + dataUploadLogDirectory;
            }
            catch (Exception)
            {
                // 保存先パス取得失敗時
                return programDataFolderPath + DEF_SETTING_DIR + DEF_DATAUPLOAD_DIR;
            }
        }

        /// <summary>設定ファイルをバックアップ</summary>
        private void BackupSettingFile(string inputFile)
        {
            // Every error is swallowed, so a failed backup never turns a successful write into a
            // failure.
            try
            {
                if (!Directory.Exists(_settingBakDirPath))
                {
                    // 保存ディレクトリがない場合は作成する
                    Directory.CreateDirectory(_settingBakDirPath);
                }

                // 設定ファイル名
                string backupFilePath = Path.Combine(_settingBakDirPath, Path.GetFileName(inputFile));
                // Overwriting replaces the previous backup, so only the copy from the latest
                // successful write is kept.
                File.Copy(inputFile, backupFilePath, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>設定ファイルを復帰</summary>
        private void RestoreSettingFile(string inputFile)
        {
            try
            {
                // 設定ファイル名
                string backupFilePath = Path.Combine(_settingBakDirPath, Path.GetFileName(inputFile));
                // With no backup present, nothing is copied, and the caller's retry reads the same
                // file again.
                if (File.Exists(backupFilePath))
                {
                    File.Copy(backupFilePath, inputFile, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>設定のデフォルト値取得</summary>
        /// <param name="isRestore">更にバックアップ修復を続けるかどうかのフラグ</param>
        /// <returns>Gatewayの設定情報</returns>
        /// <exception cref="Exception">取得に失敗した場合はスローされる</exception>
        public GwSettingConfig GetSetting(bool isRestore = false)
        {
            try
            {
                // RestoreFlg tells the caller whether this result came from the retry after the
                // backup was restored.
                GwSettingConfig ret = new GwSettingConfig();
                ret.RestoreFlg = isRestore;
                lock (_lockObject)
                {
                    // The 100 ms pause happens while the lock is held, so every access in this
                    // class takes at least that long and waits for any other access in progress.
                    System.Threading.Thread.Sleep(100);
                    XElement systemXml;
                    using (Stream stream = Crypt.GetDecryptStream(_settingFilePath))
                    {
                        // Single throws unless exactly one "Settings" element exists in the
                        // document. That exception, like any parse failure, sends control to the
                        // restore-and-retry path.
                        systemXml = XDocument.Load(stream).Descendants("Settings").Select(x => x).Single();
                        stream.Close();
                    }

                    // Element returns null for a missing name, so these three required elements
                    // throw when absent, while the elements read below are optional and get
                    // defaults.
                    ret.Interval = systemXml.Element("IntervalOfGettingStatus").Value;
                    ret.KeepAlive = systemXml.Element("KeepAliveInterval").Value;
                    ret.AllowControl = systemXml.Element("AllowControl").Value;

                    // AllowSendImage設定値を取得
                    if (systemXml.Elements().Any(n => n.Name == "AllowSendImage"))
                    {
                        ret.AllowSendImage = systemXml.Element("AllowSendImage").Value;
                    }
                    else
                    {
                        // The XML tree is never saved in this method, so this added element
                        // affects only this result and not the file.
                        systemXml.Add(new XElement("AllowSendImage", "False"));
                        ret.AllowSendImage = "False";
                    }                    

                    // データ送信時間
                    ret.GwDataSendTime = "";
                    if (systemXml.Elements().Any(n => n.Name == "GatewayDataSendTime"))
                    {
                        ret.GwDataSendTime = systemXml.Element("GatewayDataSendTime").Value;
                    }

                    // アンロックパスワード
                    if (systemXml.Elements().Any(n => n.Name == "UnlockPassword"))
                    {
                        ret.UnlockPassword = systemXml.Element("UnlockPassword").Value;
                    }

                    // 起動初回統合送信時間
                    if (systemXml.Elements().Any(n => n.Name == "InitialSendTime"))
                    {
                        ret.InitialSendTime = systemXml.Element("InitialSendTime").Value;
                        // Text that is not a number makes int.Parse throw, which restores the
                        // backup. A number outside 0–23 is replaced: "25" becomes "11", while "7"
                        // is kept.
                        var initialSendTime = int.Parse(ret.InitialSendTime);
                        if (initialSendTime < 0 || initialSendTime > 23)
                        {
                            ret.InitialSendTime = DEFAULT_INITIALSEND_TIME;
                        }
                    }
                    else
                    {
                        systemXml.Add(new XElement("InitialSendTime", DEFAULT_INITIALSEND_TIME));
                        ret.InitialSendTime = DEFAULT_INITIALSEND_TIME;
                    }
                    

                    return ret;
                }
            }
            catch (Exception ex)
            {
                // The retry passes true, so a second failure is rethrown and each call restores
                // and retries at most once.
                if (isRestore)
                {
                    throw ex;
                }

                // 失敗した場合バックアップから戻してやり直し
                RestoreSettingFile(_settingFilePath);
                // The retry reads the restored file from scratch, and its result carries
                // RestoreFlg set to true.
                return GetSetting(true);
            }
        }

        /// <summary>設定を保存する</summary>
        /// <param name="config">MMCS初期設定情報</param>
        /// <returns>機能実行の結果ステータス</returns>
        public ErrorId SetSetting(GwSettingConfig config)
        {
            // Validation runs before any file access, so rejected input never touches the settings
            // file.
            if (!CheckSetting(config))
            {
                return ErrorId.INVALID_SETTING;
            }
            if (!WriteSetting(config))
            {
                return ErrorId.SAVE_SETTING_FAILED;
            }
            return ErrorId.SUCCESS;
        }

        /// <summary>設定の妥当性をチェックする</summary>
        /// <param name="config">MMCS初期設定情報</param>
        /// <returns>チェック結果</returns>
        private bool CheckSetting(GwSettingConfig config)
        {
            #region Not nullable settings check 入力値がNULLになってないかのチェック

            // config itself must not be null, because the first property access would throw. Each
            // of these five fields must contain some non-blank text.
            if (string.IsNullOrWhiteSpace(config.Interval))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.KeepAlive))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.GwDataSendTime))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.AllowControl))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.AllowSendImage))
            {
                return false;
            }
	    
            #endregion

            #region Out of range check 入力値の範囲チェック
            int interval;
            // int.TryParse allows surrounding whitespace and a leading sign, so " 5 " parses. The
            // range check below decides the rest.
            if (!int.TryParse(config.Interval, out interval))
            {
                return false;
            }

            int keepalive;
            if (!int.TryParse(config.KeepAlive, out keepalive))
            {
                return false;
            }

            int gwDataSendTime;
            if (!int.TryParse(config.GwDataSendTime, out gwDataSendTime))
            {
                return false;
            }

            bool allowControl;
            // bool.TryParse accepts only "true" or "false" in any letter case, optionally padded.
            // "1" or "yes" is rejected.
            if (!bool.TryParse(config.AllowControl, out allowControl))
            {
                return false;
            }

            bool allowSendImage;
            if (!bool.TryParse(config.AllowSendImage, out allowSendImage))
            {
                return false;
            }

            // An empty unlock password is allowed. Only null is rejected, because WriteSetting
            // stores this value with SetValue.
            if (config.UnlockPassword == null)
            {
                return false;
            }

            // For example, an interval of "90" passes and "91" fails. Keep-alive must be 1–10, and
            // the send hour must be 0–23. InitialSendTime is not checked here; WriteSetting
            // handles it.
            if ((interval < MIN_INTERVAL) || (interval > MAX_INTERVAL))
            {
                return false;
            }

            if ((keepalive < MIN_KEEPALIVE) || (keepalive > MAX_KEEPALIVE))
            {
                return false;
            }

            if ((gwDataSendTime < MIN_DATASEND) || (gwDataSendTime > MAX_DATASEND))
            {
                return false;
            }

            #endregion

            return true;
        }

        /// <summary>ファイルに設定を保存する。</summary>
        /// <param name="config">Gatewayの設定情報</param>
        /// <returns>書き込みが成功したらtrue、失敗したらfalse</returns>
        private bool WriteSetting(GwSettingConfig config)
        {
            // Any exception below, including one from the database upload, makes this method
            // return false, which SetSetting reports as SAVE_SETTING_FAILED.
            try
            {
                lock (_lockObject)
                {
                    System.Threading.Thread.Sleep(100);
                    string settingFilePath = _settingFilePath;
                    // The whole decrypted document is loaded and edited in memory, so elements
                    // this method does not touch are written back unchanged.
                    using (Stream stream = Crypt.GetDecryptStream(settingFilePath))
                    {
                        XDocument systemDoc = XDocument.Load(stream);
                        XElement systemXml = systemDoc.Descendants("Settings").Select(x => x).Single();
                        // These three elements must already exist. If one is missing, Element
                        // returns null and the write fails before anything is saved.
                        systemXml.Element("IntervalOfGettingStatus").SetValue(config.Interval);
                        systemXml.Element("KeepAliveInterval").SetValue(config.KeepAlive);
                        systemXml.Element("AllowControl").SetValue(config.AllowControl);

                        // AllowSendImage設定値をセット
                        if (systemXml.Elements().Any(n => n.Name == "AllowSendImage"))
                        {
                            systemXml.Element("AllowSendImage").SetValue(config.AllowSendImage);
                        }
                        else
                        {
                            systemXml.Add(new XElement("AllowSendImage", config.AllowSendImage));
                        }

                        // データ送信時間
                        if (systemXml.Elements().Any(n => n.Name == "GatewayDataSendTime"))
                        {
                            systemXml.Element("GatewayDataSendTime").SetValue(config.GwDataSendTime);
                        }
                        else
                        {
                            systemXml.Add(new XElement("GatewayDataSendTime", config.GwDataSendTime));
                        }

                        // パスワード
                        if (systemXml.Elements().Any(n => n.Name == "UnlockPassword"))
                        {
                            systemXml.Element("UnlockPassword").SetValue(config.UnlockPassword);
                        }
                        else
                        {
                            systemXml.Add(new XElement("UnlockPassword", config.UnlockPassword));
                        }

                        // 起動初回統合送信時間
                        if (systemXml.Elements().Any(n => n.Name == "InitialSendTime"))
                        {
                            // int.Parse throws on null or non-numeric text and aborts the write
                            // before saving. A value outside 0–23, such as "24", is changed to
                            // "11" on the caller's config object as well as in the file.
                            var initialSendTime = int.Parse(config.InitialSendTime);
                            if (initialSendTime < 0 || initialSendTime > 23)
                            {
                                config.InitialSendTime = DEFAULT_INITIALSEND_TIME;
                            }
                            systemXml.Element("InitialSendTime").SetValue(config.InitialSendTime);
                        }
                        else
                        {
                            // When the element is absent, the value is added as given, with no
                            // parse or range check.
                            systemXml.Add(new XElement("InitialSendTime", config.InitialSendTime));
                        }

                        using (Stream memoryStream = new MemoryStream())
                        {
                            stream.CopyTo(memoryStream);
                            stream.Close();
                            // The edited document is serialized into the memory buffer, which is
                            // then passed with the original path to be encrypted over the file.
                            systemDoc.Save(memoryStream);
                            Crypt.SaveEncryptFile(memoryStream, settingFilePath);
                            memoryStream.Close();
                        }
                    }
                    // The upload and the backup run after the decrypted stream is closed and while
                    // the lock is still held. If the upload throws, the file has already been
                    // rewritten but no backup is taken, and the method returns false.
                    PJAWDBUpload.UploadDatabaseGwConfigData();
                    // Backing up only after a successful save keeps the backup equal to the last
                    // file that was written without error.
                    BackupSettingFile(_settingFilePath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Service information
        /// <summary>Gatewayの設定情報を取得する</summary>
        /// <param name="isRestore">更にバックアップ修復を続けるかどうかのフラグ</param>
        /// <returns>Gatewayの設定情報</returns>
        /// <exception cref="Exception">取得に失敗した場合はスローされる</exception>
        public GwSettingConfig GetServerInfo(bool isRestore = false)
        {
            try
            {
                GwSettingConfig ret = new GwSettingConfig();
                ret.RestoreFlg = isRestore;
                lock (_lockObject)
                {
                    System.Threading.Thread.Sleep(100);
                    XElement systemXml;
                    using (Stream stream = Crypt.GetDecryptStream(_settingFilePath))
                    {
                        // The document is loaded with whitespace preserved, unlike in the write
                        // methods, and Single again requires exactly one "ServerInfo" element.
                        systemXml = XDocument.Load(stream, LoadOptions.PreserveWhitespace).Descendants("ServerInfo").Select(x => x).Single();
                        stream.Close();
                    }

                    // These seven elements are required. Any one that is missing makes .Value
                    // throw, which triggers the restore and retry.
                    ret.DestinationType = systemXml.Element("DestinationType").Value;
                    ret.ServerAddress = systemXml.Element("ServerAdress").Value; // Adress -> Address
                    ret.ServerPort = systemXml.Element("Port").Value;
                    ret.LocationId = systemXml.Element("LocationId").Value;
                    ret.LocationInfo = systemXml.Element("LocationInfo").Value;
                    ret.Username = systemXml.Element("Username").Value;
                    ret.Password = systemXml.Element("Password").Value;

                    // データ形式
                    ret.LsTxtOrXml = true;
                    if (systemXml.Elements().Any(n => n.Name == "LsTxtOrXml"))
                    {
                        ret.LsTxtOrXml = bool.Parse(systemXml.Element("LsTxtOrXml").Value);
                    }

                    // データ送信先
                    ret.LsDataSaveFolder = "";
                    if (systemXml.Elements().Any(n => n.Name == "LsDataSaveFolder"))
                    {
                        ret.LsDataSaveFolder = systemXml.Element("LsDataSaveFolder").Value;
                    }

                    return ret;
                }
            }
            catch (Exception ex)
            {
                // As in GetSetting, a failure during the retry is rethrown to the caller.
                if (isRestore)
                {
                    throw ex;
                }

                // 失敗した場合バックアップから戻してやり直し
                RestoreSettingFile(_settingFilePath);
                return GetServerInfo(true);
            }
        }

        /// <summary>Gatewayの設定情報を保存する</summary>
        /// <param name="config">Gatewayの設定情報</param>
        /// <returns>機能実行の結果ステータス</returns>
        public ErrorId SetServerInfo(GwSettingConfig config)
        {
            // The current values are read only to describe the destination change in the log. An
            // exception from this read is not caught here and reaches the caller.
            var current = GetServerInfo(false);
            // 未使用
            if (config.DestinationType.Equals(DES_TYPE_UNUSED))
            {
                if (!WriteServerInfo(config))
                {
                    WriteDataUploadLog("[Server Information: Update Failure] " + GetDestinationChangeStr(current, config));
                    return ErrorId.SAVE_SETTING_FAILED;
                }

                WriteDataUploadLog("[Server Information: Update Success] " + GetDestinationChangeStr(current, config));
                return ErrorId.SUCCESS;
            }

            if (!CheckServerInfo(config))
            {
                return ErrorId.INVALID_SETTING;
            }

            // Cloud ("0") tests the entered address with default port 443, and local ("1") would
            // use localhost with port 8002. For example, a cloud entry with a blank port is tested
            // on 443. These defaults apply only to the test; WriteServerInfo stores config's own
            // values, so a blank port is saved blank.
            bool isHttps = config.DestinationType.Equals(DES_TYPE_CLOUD);
            string defaultport = isHttps ? DEFAULT_PORT_HTTPS : DEFAULT_PORT_HTTP;
            string defaultaddress = isHttps ? config.ServerAddress : ADDRESS_LOCAL;
            string port = string.IsNullOrWhiteSpace(config.ServerPort) ? defaultport : config.ServerPort;
            // 指定サーバが誤っていた場合、更新をしないので確認を行う
            if (isHttps)
            {
                // Only cloud destinations are tested. Local destinations go straight to the write.
                if (!this.ConnectServer(defaultaddress, port, config.Username, config.Password, config.LocationId))
                {
                    WriteDataUploadLog("[Server Information: Update Failure] " + GetDestinationChangeStr(current, config));

                    // Serverへの疎通確認に失敗した場合でも、入力したための値を上書きを実施
                    if (!WriteServerInfo(config))
                    {
                        WriteDataUploadLog("[Server Information: SaveFIle  Failure] " + GetDestinationChangeStr(current, config));
                    }

                    // This code is returned whether or not the save above succeeded; the two cases
                    // differ only in the log lines written.
                    return ErrorId.SERVER_CONNECTION_FAILED;
                }
            }

            // Reached for local destinations and for cloud ones whose connection test passed.
            if (!WriteServerInfo(config))
            {
                WriteDataUploadLog("[Server Information: Update Failure] " + GetDestinationChangeStr(current, config));
                return ErrorId.SAVE_SETTING_FAILED;
            }

            WriteDataUploadLog("[Server Information: Update Success] " + GetDestinationChangeStr(current, config));
            return ErrorId.SUCCESS;
        }

        public ErrorId SetServerInfoWithFile(string fileInfo)
        {
            ErrorId ret = ErrorId.SUCCESS;

            // 一時ファイル生成
            string fileSrcPath = Path.GetPathRoot(Path.GetTempFileName()) + "TempInputServerInfo.rmpf";
            // 一時ファイルに入力データを書き込み
            using (var swSrc = new StreamWriter(fileSrcPath, false, Encoding.GetEncoding("UTF-8")))
            {
                swSrc.WriteLine(fileInfo);
            }

            // 変換ファイルパス
            string fileTempPath = string.Empty;
            try
            {
                // 復号化
                fileTempPath = fileSrcPath + ".tmp";
                if (File.Exists(fileTempPath)) File.Delete(fileTempPath);
                // The decrypted text is written to the .tmp file, which is read back below.
                AESCrypt.DecryptCloudConnectInfo(fileSrcPath, fileTempPath, string.Empty);

                // 復号化ファイル読み込み
                using (FileStream fs = new FileStream(fileTempPath, FileMode.Open))
                using (StreamReader sr = new StreamReader(fs))
                {
                    // データ取得
                    string fileData = sr.ReadToEnd();

                    // Json変換
                    var encoding = Encoding.UTF8;
                    using (var ms = new MemoryStream(encoding.GetBytes(fileData)))
                    {
                        // The JSON must be an object whose nested connection member matches
                        // ServerConnectInfo. If that member is absent it stays null, the next
                        // lines throw, and the result is SAVE_SETTING_FAILED.
                        ServerConnectInfo serverInfo = (ServerConnectInfo)new DataContractJsonSerializer(typeof(ServerConnectInfo)).ReadObject(ms);

                        // SWA750 -> config
                        var SWA750 = new Swa750Info
                        {
                            URL = serverInfo.SWA750.URL,
                            UserName = serverInfo.SWA750.UserName,
                            Password = serverInfo.SWA750.Password,
                            LocationID = serverInfo.SWA750.LocationID
                        };
                        // Starting from the stored values keeps the port, data format and save
                        // folder, which this payload does not carry.
                        GwSettingConfig config = GetServerInfo(false);
                        // LocationIDが異なる場合は LocationInfo をクリアする
                        if (SWA750.LocationID != config.LocationId)
                        {
                            config.LocationInfo = string.Empty;
                        }
                        // 現在は指定できない項目なので固定値
                        config.DestinationType = DES_TYPE_CLOUD;
                        config.ServerAddress = SWA750.URL;
                        config.Username = SWA750.UserName;
                        config.Password = SWA750.Password;
                        config.LocationId = SWA750.LocationID;

                        // Validation, connection and save failures come back as SetServerInfo's
                        // own codes. Only exceptions are turned into SAVE_SETTING_FAILED by the
                        // catch below.
                        ret = SetServerInfo(config);
                    }
                }

                // 削除処理
                if (File.Exists(fileTempPath)) File.Delete(fileTempPath);
                // The plaintext copy and the source file are both removed on success.
                if (File.Exists(fileSrcPath)) File.Delete(fileSrcPath);
            }
            catch (Exception)
            {
                ret = ErrorId.SAVE_SETTING_FAILED;
                // 削除処理 エラーになってもスルー
                if (File.Exists(fileTempPath)) File.Delete(fileTempPath);
                if (File.Exists(fileSrcPath)) File.Delete(fileSrcPath);
            }

            return ret;
        }

        /// <summary>
        /// Builds the log text. For example, current "1" and new "0" give "Destination: Local
        /// Storage ⇒ Cloud Server (Changed)", while two "0" values give "Destination: Cloud Server
        /// (Unchanged)".
        /// </summary>
        private string GetDestinationChangeStr(GwSettingConfig current, GwSettingConfig newValue)
        {
            string MapDestination(string value)
            {
                switch (value)
                {
                    case DES_TYPE_CLOUD:
                        return "Cloud Server";
                    case DES_TYPE_LOCAL:
                        return "Local Storage";
                    case DES_TYPE_UNUSED:
                        return "Unused";
                    default:
                        return "Unknown";
                }
            }

            // The null-conditional turns a null config into a null code, and that falls to
            // "Unknown" in the switch.
            string currentStr = MapDestination(current?.DestinationType);
            string newStr = MapDestination(newValue?.DestinationType);

            // Unknownが含まれる場合はUnknown表示
            if (currentStr == "Unknown" || newStr == "Unknown")
            {
                return "Destination: Unknown";
            }

            // 変更がない場合はUnchanged表示
            if (currentStr == newStr)
            {
                return "Destination: " + currentStr + " (Unchanged)";
            }

            // 変更がある場合は「A ⇒ B (Changed)」
            return "Destination: " + currentStr + " ⇒ " + newStr + " (Changed)";
        }

        /// <summary>
        /// Only cloud ("0") and local ("1") pass. The "unused" code never reaches here, because
        /// SetServerInfo handles it first.
        /// </summary>
        private bool CheckServerInfo(GwSettingConfig config)
        {
            #region 送信先チェック

            if (!config.DestinationType.Equals(DES_TYPE_CLOUD) && !config.DestinationType.Equals(DES_TYPE_LOCAL))
            {
                return false;
            }

            // サーバと連携の場合は以下の情報が必須
            if (config.DestinationType.Equals(DES_TYPE_CLOUD))
            {
                if (string.IsNullOrWhiteSpace(config.Username))
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(config.Password))
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(config.LocationId))
                {
                    return false;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(config.LocationId))
                {
                    return false;
                }
            }

            // ポート番号は入力している場合は数値であることを確認する
            if (!string.IsNullOrWhiteSpace(config.ServerPort))
            {
                int port;
                if (!int.TryParse(config.ServerPort, out port))
                {
                    return false;
                }
            }

            // 各故障送信先
            if (config.DestinationType.Equals(DES_TYPE_CLOUD))
            {
                if (string.IsNullOrWhiteSpace(config.ServerAddress))
                {
                    return false;
                }

                if (!config.ServerAddress.StartsWith(ADDRESS_HTTPS, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            else
            {
                // The save folder matters only when LsTxtOrXml is false. It must then exist on
                // this machine at check time; when the flag is true, the folder is not checked.
                if (!config.LsTxtOrXml)
                {
                    if (string.IsNullOrWhiteSpace(config.LsDataSaveFolder))
                    {
                        return false;
                    }

                    if (!Directory.Exists(config.LsDataSaveFolder))
                    {
                        return false;
                    }
                }
            }
            #endregion

            return true;
        }

        private bool ConnectServer(string address,
                                   string port,
                                   string username,
                                   string password,
                                   string locationid)
        {
            try
            {
                // GetGeneralSetting may return null, and that value is passed to TryConnect as it
                // is.
                LanguageInfo language = this.GetLanguage();
                RemoteApplicationInfo info = this.GetApplicationInfo();
                GeneralSetting setting = this.GetGeneralSetting();

                using (Comm comm = new Comm(address, port, username, password))
                {
                    // .Result blocks until the asynchronous test finishes. A fault in it surfaces
                    // as an exception caught below, and Comm is disposed when the block ends.
                    return comm.TryConnect(locationid, language, info, setting).Result;
                }
            }
            catch (Exception)
            {
                // Every failure, including failing to gather the language or version, counts as an
                // unreachable server.
                return false;
            }
        }

        /// <summary>現在の言語情報を取得する</summary>
        /// <returns>現在の言語情報</returns>
        public LanguageInfo GetLanguage()
        {
            LanguageInfo info = new LanguageInfo();
            info.Language = SystemManager.Instance.GetLanguage();
            return info;
        }

        /// <summary>アプリケーションのバージョン情報を取得する</summary>
        /// <returns>アプリケーションもバージョンの情報</returns>
        public RemoteApplicationInfo GetApplicationInfo()
        {
            string version = ApplicationInfo.GetVersionString();
            string appCopyright = ApplicationInfo.GetAppCopyright();
            System.Version versionOut;
            string definitionsVer = string.Empty;
            // The definitions version is added only when the lookup returns SUCCESS and a non-null
            // Version; otherwise it stays empty.
            if (SystemManager.Instance.GetDefinitionFileVersion(ApplicationInfo.DefinitionsFileFolder, out versionOut) == ErrorId.SUCCESS && (versionOut != null))
            {
                definitionsVer = string.Format("{0}.{1}.{2}", versionOut.Major, versionOut.Minor, versionOut.Build);
                definitionsVer = "Ver. " + definitionsVer;
            }
            return new RemoteApplicationInfo(version, appCopyright, definitionsVer);
        }

        /// <summary>Gatewayのｓ設定情報を取得する</summary>
        /// <returns>Gatewayの設定情報</returns>
        public GeneralSetting GetGeneralSetting()
        {
            try
            {
                // Any failure while reading the advance-warning configuration returns null instead
                // of throwing.
                var advconfig = ConfigManager.Instance.AdvanceWarningConfig;

                GeneralSetting setting = new GeneralSetting();
                setting.Interval = advconfig.General.AutoUpdateIntervalMinutes;
                setting.SaveLimit = advconfig.General.HistoryRetentionCount;
                setting.NtControlPortNumber = advconfig.General.NtControlPortNumber;
                setting.SelfNotificationEnabled = advconfig.General.SelfNotificationEnabled;
                setting.SelfNotificationPortNumber = advconfig.General.SelfNotificationPortNumber;

                return setting;
            }
            catch (Exception)
            {
                // Callers must handle a null setting; ConnectServer passes it on without checking.
                return null;
            }
        }

        private bool WriteServerInfo(GwSettingConfig config)
        {
            try
            {
                lock (_lockObject)
                {
                    System.Threading.Thread.Sleep(100);
                    string settingFilePath = _settingFilePath;
                    using (Stream stream = Crypt.GetDecryptStream(settingFilePath))
                    {
                        XDocument systemDoc = XDocument.Load(stream);
                        XElement systemXml = systemDoc.Descendants("ServerInfo").Select(x => x).Single();
                        if ((config.ServerAddress != string.Empty) &&
                            (config.ServerAddress != ADDRESS_HTTPS))
                        {
                            systemXml.Element("ServerAdress").SetValue(config.ServerAddress);
                        }

                        // SetValue throws on null, so every one of these fields must be non-null
                        // for the write to succeed, though empty strings are fine.
                        systemXml.Element("Port").SetValue(config.ServerPort);
                        systemXml.Element("LocationId").SetValue(config.LocationId);
                        systemXml.Element("LocationInfo").SetValue(config.LocationInfo);
                        systemXml.Element("Username").SetValue(config.Username);
                        systemXml.Element("Password").SetValue(config.Password);
                        systemXml.Element("DestinationType").SetValue(config.DestinationType);

                        // データ形式
                        if (systemXml.Elements().Any(n => n.Name == "LsTxtOrXml"))
                        {
                            // The boolean is stored as "true" or "false", which bool.Parse in
                            // GetServerInfo reads back.
                            systemXml.Element("LsTxtOrXml").SetValue(config.LsTxtOrXml);
                        }
                        else
                        {
                            systemXml.Add(new XElement("LsTxtOrXml", config.LsTxtOrXml));
                        }

                        // データ送信先
                        if (systemXml.Elements().Any(n => n.Name == "LsDataSaveFolder"))
                        {
                            systemXml.Element("LsDataSaveFolder").SetValue(config.LsDataSaveFolder);
                        }
                        else
                        {
                            systemXml.Add(new XElement("LsDataSaveFolder", config.LsDataSaveFolder));
                        }

                        using (Stream memoryStream = new MemoryStream())
                        {
                            stream.CopyTo(memoryStream);
                            stream.Close();
                            systemDoc.Save(memoryStream);
                            Crypt.SaveEncryptFile(memoryStream, settingFilePath);
                            memoryStream.Close();
                        }
                    }
                    // As in WriteSetting, the backup is taken only after the encrypted save
                    // completes.
                    BackupSettingFile(_settingFilePath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// データアップロードログ出力
        /// ファイル名：UploadLog_yyyyMMdd　固定
        /// ファイルパス:dataUploadLog
        /// </summary>
        public void WriteDataUploadLog(string message)
        {
            // The log is appended without the lock, under a file name built from the local date,
            // so each day gets its own file. The directory must already exist; otherwise
            // AppendAllText throws, and the exception reaches the caller of this method, such as
            // SetServerInfo.
            DateTime now = DateTime.Now;
            System.IO.File.AppendAllText(_dataUpdateDirPath + @"\UploadLog_" + now.ToString("yyyyMMdd") + ".log", now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>設備IDを更新する</summary>
        public ErrorId SetLocationInfo(GwSettingConfig config)
        {
            // Unlike SetServerInfo, this path runs no connection test and writes no upload log.
            if (!CheckLocationInfo(config))
            {
                return ErrorId.INVALID_SETTING;
            }
            if (!WriteLocationInfo(config))
            {
                return ErrorId.SAVE_SETTING_FAILED;
            }
            return ErrorId.SUCCESS;
        }

        private bool CheckLocationInfo(GwSettingConfig config)
        {
            #region 入力チェック
            // All three credentials must be non-blank. The address is not checked here;
            // WriteLocationInfo skips storing it when it is empty or just the prefix.
            if (string.IsNullOrWhiteSpace(config.Username))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.Password))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(config.LocationId))
            {
                return false;
            }

            #endregion

            return true;
        }

        /// <summary>ファイルに設定を保存する。</summary>
        /// <param name="config">Gatewayの設定情報</param>
        /// <returns>書き込みが成功したらtrue、失敗したらfalse</returns>
        private bool WriteLocationInfo(GwSettingConfig config)
        {
            try
            {
                lock (_lockObject)
                {
                    System.Threading.Thread.Sleep(100);
                    string settingFilePath = _settingFilePath;
                    using (Stream stream = Crypt.GetDecryptStream(settingFilePath))
                    {
                        XDocument systemDoc = XDocument.Load(stream);
                        XElement systemXml = systemDoc.Descendants("ServerInfo").Select(x => x).Single();
                        // Only these credentials and the address are changed. The destination
                        // type, port, location info and local-storage fields keep their stored
                        // values.
                        systemXml.Element("LocationId").SetValue(config.LocationId);
                        systemXml.Element("Username").SetValue(config.Username);
                        systemXml.Element("Password").SetValue(config.Password);
                        // The same rule applies as in WriteServerInfo: empty or prefix-only text
                        // leaves the stored address unchanged, and a null address makes the write
                        // fail.
                        if ((config.ServerAddress != string.Empty) &&
                            (config.ServerAddress != ADDRESS_HTTPS))
                        {
                            systemXml.Element("ServerAdress").SetValue(config.ServerAddress);
                        }

                        using (Stream memoryStream = new MemoryStream())
                        {
                            stream.CopyTo(memoryStream);
                            stream.Close();
                            systemDoc.Save(memoryStream);
                            Crypt.SaveEncryptFile(memoryStream, settingFilePath);
                            memoryStream.Close();
                        }
                    }

                    // The backup follows a successful save, as in the other write methods.
                    BackupSettingFile(_settingFilePath);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region 今後外に出す機能
        /// <summary>
        /// Gateway側の接続状態取得
        /// </summary>
        public void GetGwConnectStatus(out bool status, out string type)
        {
            try
            {
                PipeClient pipeClient = new PipeClient(PipeClient.Name.UpAndDown);
                object[] retVal;
                // The reply is expected to hold a bool at index 0 and a destination-type string at
                // index 1.
                pipeClient.SendData("GetConnectStatus", out retVal);
                status = (bool)retVal[0];
                type = (string)retVal[1];
            }
            catch
            {
                // Any failure, such as no pipe server, a short reply or wrong types, reports a
                // disconnected state with the cloud destination type.
                status = false;
                type = DES_TYPE_CLOUD;
            }
        }

        #endregion

        [DataContract]
        public class ServerConnectInfo
        {
            /// <summary>
            /// The JSON key must match the Name given here exactly, because
            /// DataContractJsonSerializer matches member names case-sensitively.
            /// </summary>
            [DataMember(Name = "SWA750")]
            public Swa750Info SWA750 { get; set; }
        }

        [DataContract]
        public class Swa750Info
        {
            /// <summary>
            /// Without explicit names, the JSON keys must match these property names exactly,
            /// including the letter case of "LocationID" and "URL".
            /// </summary>
            [DataMember]
            public string LocationID { get; set; }
            [DataMember]
            public string UserName { get; set; }
            [DataMember]
            public string Password { get; set; }
            [DataMember]
            public string URL { get; set; }
        }
    }
}

/*
 * Holds gateway connection and logging settings for serialization. Nearly every value is kept as a
 * string with a string default, including flags and numbers, so readers must parse them. No
 * property checks or normalizes its input.
 */
using System;

namespace TALTEREL.GatewayConfig
{
    /// <summary>
    /// GatewayConfigの詳細情報クラス
    /// </summary>
    [Serializable]
    public class GwSettingConfig
    {
        /// <summary>
        /// Defaults pair a private constant with its backing field. Changing a default means
        /// editing the constant, which takes effect for new instances.
        /// </summary>
        private bool _restoreFlg = false;
        private const string DEFAULT_INTERVAL = "10";
        private string _interval = DEFAULT_INTERVAL;
        private const string DEFAULT_KEEPALIVE = "1";
        private string _keepAlive = DEFAULT_KEEPALIVE;
        private const string DEFAULT_GWDATASEND = "0";
        private string _gwDataSendTime = DEFAULT_GWDATASEND;
        /// <summary>
        /// The allow flags are stored as the text "true" and "false", not as bool.
        /// </summary>
        private const string DEFAULT_ALLOWCONTROL = "true";
        private string _allowControl = DEFAULT_ALLOWCONTROL;
        private const string DEFAULT_ALLOWSENDIMAGE = "false";
        private string _allowSendImage = DEFAULT_ALLOWSENDIMAGE;
        private string _lockPassword = string.Empty;
        private const string DEFAULT_INITIALSEND = "11";
        private string _initialSendTime = DEFAULT_INITIALSEND;
        private const string DEFAULT_DESTINATION = "0";
        private string _desType = DEFAULT_DESTINATION;
        /// <summary>
        /// The default address is only the scheme prefix, so a host still has to be appended before
        /// it names a server.
        /// </summary>
        private const string DEFAULT_SERVERADDRESS = "https://";
        private string _serverAddress = DEFAULT_SERVERADDRESS;
        /// <summary>
        /// Kept as text, so a port such as "443" is not range-checked the way GeneralConfig checks
        /// its port numbers.
        /// </summary>
        private const string DEFAULT_SERVERPORT = "443";
        private string _serverPort = DEFAULT_SERVERPORT;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _locationId = string.Empty;
        private string _locationInfo = string.Empty;
        private string _connectionstatus = string.Empty;
        /// <summary>
        /// Two settings here are real bools: this format choice, which defaults to true, and
        /// RestoreFlg, which defaults to false.
        /// </summary>
        private bool _lsTxtOrXml = true;
        private string _lsDataSaveFolder = string.Empty;
        private string _unlockPassword = string.Empty;

        /// <summary>
        /// 通信間隔
        /// </summary>
        public string Interval
        {
            // Like every setter in this class, this stores the value as given, null included.
            get { return _interval; }
            set { _interval = value; }
        }
        /// <summary>
        /// キープアライブ監視間隔時間
        /// </summary>
        public string KeepAlive
        {
            get { return _keepAlive; }
            set { _keepAlive = value; }
        }
        /// <summary>
        /// Gwデータ送信時間
        /// </summary>
        public string GwDataSendTime
        {
            get { return _gwDataSendTime; }
            set { _gwDataSendTime = value; }
        }
        /// <summary>
        /// 制御を許可する
        /// </summary>
        public string AllowControl
        {
            // Compared or parsed as text by its readers; values other than "true" and "false" are
            // accepted here.
            get { return _allowControl; }
            set { _allowControl = value; }
        }
        /// <summary>
        /// 画像送信を許可する
        /// </summary>
        public string AllowSendImage
        {
            get { return _allowSendImage; }
            set { _allowSendImage = value; }
        }
        /// <summary>
        /// ロックパスワード
        /// </summary>
        private string LockPassword
        {
            get { return _lockPassword; }
            set { _lockPassword = value; }
        }
        /// <summary>
        /// 親機宛先の種類
        /// </summary>
        public string DestinationType
        {
            get { return _desType; }
            set { _desType = value; }
        }
        /// <summary>
        /// Web登録型接続先サーバアドレス
        /// </summary>
        public string ServerAddress
        {
            get { return _serverAddress; }
            set { _serverAddress = value; }
        }
        /// <summary>
        /// Web登録型接続先ポート状態
        /// </summary>
        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// ロケーション設定ID
        /// </summary>
        public string LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        /// <summary>
        /// ロケーション設定情報
        /// </summary>
        public string LocationInfo
        {
            get { return _locationInfo; }
            set { _locationInfo = value; }
        }
        /// <summary>
        /// ログ/アプリケーションデータ書込み形式
        /// </summary>
        public bool LsTxtOrXml
        {
            get { return _lsTxtOrXml; }
            set { _lsTxtOrXml = value; }
        }
        /// <summary>
        /// ログ/アプリケーションデータ出力フォルダ
        /// </summary>
        public string LsDataSaveFolder
        {
            get { return _lsDataSaveFolder; }
            set { _lsDataSaveFolder = value; }
        }
        /// <summary>
        /// デバイス接続状態
        /// </summary>
        public string ConnectionStatus
        {
            get { return _connectionstatus; }
            // Stored as free text with an empty default. Nothing in this class updates it.
            set { _connectionstatus = value; }
        }
        /// <summary>
        /// 非復元フラグ
        /// </summary>
        public bool RestoreFlg
        {
            get { return _restoreFlg; }
            set { _restoreFlg = value; }
        }
        /// <summary>
        /// ロック解除パスワード
        /// </summary>
        public string UnlockPassword
        {
            get { return _unlockPassword; }
            set { _unlockPassword = value; }
        }
        /// <summary>
        /// 初回送信時刻
        /// </summary>
        public string InitialSendTime
        {
            // Defaults to the string "11". Like the other timing values, it is not range-checked.
            get { return _initialSendTime; }
            set { _initialSendTime = value; }
        }
    }
}

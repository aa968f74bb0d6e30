/*
 * Holds the POP3 server name, port, user name and password. The strings pass through
 * Utility.GetLimitedString with a limit of 256 characters on assignment. A port outside 1 to 65535
 * is replaced by the default of 110 rather than rejected.
 */
namespace TALTEREL.Configuration
{
    /// <summary>
    /// POP3サーバー
    /// </summary>
    [System.Serializable]
    public class PopServerConfig
    {
        /// <summary>サーバー名の既定値</summary>
        public const string DEFAULT_SERVER_NAME = @"";
        /// <summary>ポート番号の既定値</summary>
        public const int DEFAULT_PORT_NUMBER = 110;
        /// <summary>ユーザー名の既定値</summary>
        public const string DEFAULT_USER_NAME = @"";
        /// <summary>パスワードの既定値</summary>
        public const string DEFAULT_PASSWORD = @"";

        /// <summary>サーバー名の最大文字数</summary>
        public const int MAX_LENGTH_SERVER_NAME = 256;
        /// <summary>ポート番号の最小値</summary>
        public const int MIN_PORT_NUMBER = 1;
        /// <summary>ポート番号の最大値</summary>
        public const int MAX_PORT_NUMBER = 65535;
        /// <summary>ユーザー名の最大文字数</summary>
        public const int MAX_LENGTH_USER_NAME = 256;
        /// <summary>パスワードの最大文字数</summary>
        public const int MAX_LENGTH_PASSWORD = 256;


        /// <summary>POP3サーバ名</summary>
        private string _serverName = DEFAULT_SERVER_NAME;
        /// <summary>ポート番号</summary>
        private int _portNumber = DEFAULT_PORT_NUMBER;
        /// <summary>ユーザー名</summary>
        private string _userName = DEFAULT_USER_NAME;
        /// <summary>パスワード</summary>
        private string _password = DEFAULT_PASSWORD;


        /// <summary>
        /// POP3サーバ名
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            // The limit is applied on every assignment, so values loaded from XML through this
            // property pass the same limit.
            set { _serverName = Utility.GetLimitedString(value, MAX_LENGTH_SERVER_NAME); }
        }


        /// <summary>
        /// ポート番号
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            // Both ends are inclusive: 1 and 65535 are kept, while 0 or 70000 become 110.
            set { _portNumber = (value < MIN_PORT_NUMBER || MAX_PORT_NUMBER < value) ? DEFAULT_PORT_NUMBER : value; }
        }


        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = Utility.GetLimitedString(value, MAX_LENGTH_USER_NAME); }
        }


        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = Utility.GetLimitedString(value, MAX_LENGTH_PASSWORD); }
        }
    }
}

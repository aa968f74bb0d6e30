/*
 * Holds SMTP server settings: the name, the port, the authentication type, a user name and
 * password, and the settings object for the chosen authentication type. Changing
 * AuthenticationType replaces AuthenticationConfig with a new object from
 * SmtpAuthenticationConfigFactory. AuthenticationConfig accepts only an object of the same runtime
 * type as the current one, so the type must be set before its configuration.
 */
using System;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// SMTPサーバー設定情報
    /// </summary>
    [System.Serializable]
    public class SmtpServerConfig
    {
        /// <summary>SMTPサーバー名の既定値</summary>
        public const string DEFAULT_SERVER_NAME = @"";
        /// <summary>SMTPポート番号の既定値</summary>
        public const int DEFAULT_PORT_NUMBER = 25;

        /// <summary>SMTPポート番号の最小値</summary>
        public const int MIN_PORT_NUMBER = 1;
        /// <summary>SMTPポート番号の最大値</summary>
        public const int MAX_PORT_NUMBER = 65535;
        /// <summary>SMTPサーバー名の最大文字数</summary>
        public const int MAX_LENGTH_SERVER_NAME = 256;
        /// <summary>SMTP認証有無の既定値</summary>
        public const SmtpAuthenticationType DEFAULT_AUTHENTICATION_TYPE = SmtpAuthenticationType.None;
        /// <summary>SMTPサーバー名</summary>
        private string _serverName = DEFAULT_SERVER_NAME;
        /// <summary>SMTPポート番号</summary>
        private int _portNumber = DEFAULT_PORT_NUMBER;
        /// <summary>SMTP認証有無</summary>
        private SmtpAuthenticationType _authenticationType;
        /// <summary>SMTP認証ユーザー名</summary>
        private string _userName = string.Empty;
        /// <summary>SMTP認証パスワード</summary>
        private string _password = string.Empty;
        /// <summary>認証方式毎の設定</summary>
        private SmtpAuthenticationConfigBase _authenticationConfig;


        /// <summary>
        /// SMTPサーバー名
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = Utility.GetLimitedString(value, MAX_LENGTH_SERVER_NAME); }
        }


        /// <summary>
        /// SMTPポート番号
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            // Out-of-range ports fall back to 25, e.g. 0 or 65536 becomes 25.
            set { _portNumber = (value < MIN_PORT_NUMBER || MAX_PORT_NUMBER < value) ? DEFAULT_PORT_NUMBER : value; }
        }


        /// <summary>
        /// SMTP認証有無
        /// </summary>
        public SmtpAuthenticationType AuthenticationType
        {
            get { return _authenticationType; }
            set
            {
                // Assigning the current type returns early, so the existing configuration and its
                // values are kept. Any other type discards them for a new object with defaults, or
                // for null if the factory does not handle that type.
                if (value == _authenticationType) return;

                _authenticationType = value;
                _authenticationConfig = SmtpAuthenticationConfigFactory.CreateConfig(value);
            }
        }


        /// <summary>
        /// SMTP認証ユーザー名
        /// </summary>
        /// <remarks>
        /// Ver1.18以降非推奨/AuthenticationConfig.UserNameで代替
        /// PJAW無停止運用対応構成管理用に機能自体はそのまま
        /// </remarks>
        public string UserName
        {
            get { return _userName; }
            // Stored without the length limit that SmtpAuthenticationConfig applies to its own
            // user name; Password below is likewise unlimited.
            set { _userName = value; }
        }


        /// <summary>
        /// SMTP認証パスワード
        /// </summary>
        /// <remarks>
        /// Ver1.18以降非推奨/AuthenticationConfig.Passwordで代替
        /// PJAW無停止運用対応構成管理用に機能自体はそのまま
        /// </remarks>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }


        /// <summary>
        /// SMTP認証毎の設定値
        /// </summary> 
        public SmtpAuthenticationConfigBase AuthenticationConfig
        {
            get { return _authenticationConfig; }
            set
            {
                // The runtime type of the new value must equal that of the current one. E.g. a
                // PopBeforeSmtpConfig is refused while the type is SmtpAuthentication, and a
                // mismatch throws InvalidOperationException.
                if (_authenticationConfig.GetType().Equals(value.GetType()))
                {
                    _authenticationConfig = value;
                    return;
                }
                throw new InvalidOperationException();
            }
        }
    }
}

/*
 * Holds SMTP AUTH settings: the mechanism, defaulting to Plain, and a user name and password, each
 * passed through Utility.GetLimitedString with a limit of 256 characters on assignment. It reports
 * SmtpAuthentication as the only type it serves. SmtpServerConfig relies on that, through the
 * factory, to pair this object with that authentication type.
 */
using System.Xml.Serialization;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// SMTP認証サーバ設定情報
    /// </summary>
    [System.Serializable]
    public class SmtpAuthenticationConfig : SmtpAuthenticationConfigBase
    {
        /// <summary>SMTP認証ユーザー名の既定値</summary>
        public const string DEFAULT_USER_NAME = @"";
        /// <summary>SMTP認証パスワードの既定値</summary>
        public const string DEFAULT_PASSWORD = @"";
        /// <summary>SMTP認証ユーザー名の最大文字数</summary>
        public const int MAX_LENGTH_USER_NAME = 256;
        /// <summary>SMTP認証パスワードの最大文字数</summary>
        public const int MAX_LENGTH_PASSWORD = 256;
        /// <summary>SMTP認証方式の既定値</summary>
        public const SmtpAuthenticationMechanism DEFAULT_MECHANISM = SmtpAuthenticationMechanism.Plain;
        /// <summary>SMTP認証方式</summary>
        private SmtpAuthenticationMechanism _mechanism = DEFAULT_MECHANISM;
        /// <summary>SMTP認証ユーザー名</summary>
        private string _userName = DEFAULT_USER_NAME;
        /// <summary>SMTP認証パスワード</summary>
        private string _password = DEFAULT_PASSWORD;


        /// <summary>
        /// SMTP認証方式
        /// </summary>
        public SmtpAuthenticationMechanism Mechanism
        {
            get { return _mechanism; }
            // Any mechanism value is stored as given.
            set { _mechanism = value; }
        }


        /// <summary>
        /// SMTP認証ユーザー名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            // Unlike SmtpServerConfig.UserName, this user name is length-limited; the password
            // below is limited the same way.
            set { _userName = Utility.GetLimitedString(value, MAX_LENGTH_USER_NAME); }
        }


        /// <summary>
        /// SMTP認証パスワード
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = Utility.GetLimitedString(value, MAX_LENGTH_PASSWORD); }
        }


        /// <summary>
        /// 引数のtypeにこのデータ構造がサポートしている認証方式かを返す
        /// </summary>
        /// <param name="type">SmtpAuthenticationConfigBaseで指定された方式が、</param>
        /// <returns>引数チェック結果</returns>
        public override bool IsMatchType(SmtpAuthenticationType type)
        {
            // Returns true only for SmtpAuthentication, so None and PopBeforeSmtp give false.
            if (SmtpAuthenticationType.SmtpAuthentication == type) return true;
            return false;
        }
    }
}

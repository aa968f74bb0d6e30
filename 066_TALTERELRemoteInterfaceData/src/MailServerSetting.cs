using TALTEREL.Configuration;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メールサーバ設定情報
    /// </summary>
    [DataContractAttribute]
    public class MailServerSetting
    {
        /// <summary>
        /// メール認証形式
        /// </summary>
        [DataMemberAttribute]
        public SmtpAuthenticationType MailAuthType { get; set; }

        /// <summary>
        /// SMTP認証方式
        /// </summary>
        [DataMemberAttribute]
        public SmtpAuthenticationMechanism SmtpAuthType { get; set; }

        /// <summary>
        /// POPサーバ名
        /// </summary>
        [DataMemberAttribute]
        public string PopName { get; set; }

        /// <summary>
        /// POPサーバ接続ポート番号
        /// </summary>
        [DataMemberAttribute]
        public int PopPort { get; set; }

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMemberAttribute]
        public string User { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMemberAttribute]
        public string Password { get; set; }
    }
}

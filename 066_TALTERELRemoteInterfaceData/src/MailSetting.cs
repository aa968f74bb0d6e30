/*
 * Bundles the settings for sending mail: an on/off flag, SMTP host and port, a memo, the sender
 * address, the destination address list, the nested server login settings and the transmission
 * prohibition settings. The constructor gives the three reference-typed children fresh empty
 * objects, so code that builds a MailSetting can add addresses or fill in the nested settings
 * without null checks. The scalar members keep their type defaults: IsValid false, Port 0 and the
 * strings null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メール送信設定クラス
    /// </summary>
    [DataContractAttribute]
    public class MailSetting
    {
        /// <summary>
        /// メール送信設定コンストラクタ
        /// </summary>
        public MailSetting()
        {
            // Empty list, not null, so callers can Add destination entries at once; each
            // MailAddress carries its own UseAddress flag.
            DestinationAddress = new List<MailAddress>();
            ServerSetting = new MailServerSetting();
            MailTransmissionProhibitionSetting = new TransmissionProhibitionSetting();
        }

        /// <summary>
        /// 使用フラグ（true:使用する  false:使用しない）
        /// </summary>
        [DataMemberAttribute]
        public bool IsValid { get; set; }

        /// <summary>
        /// SMTPホスト
        /// </summary>
        [DataMemberAttribute]
        public string Host { get; set; }

        /// <summary>
        /// ポート番号
        /// </summary>
        [DataMemberAttribute]
        public int Port { get; set; }

        /// <summary>
        /// メモ
        /// </summary>
        [DataMemberAttribute]
        public string Memo { get; set; }

        /// <summary>
        /// 送信元メールアドレス
        /// </summary>
        [DataMemberAttribute]
        public string SourceAddress { get; set; }

        /// <summary>
        /// 送信先アドレスリスト
        /// </summary>
        [DataMemberAttribute]
        public List<MailAddress> DestinationAddress { get; set; }

        /// <summary>
        /// メールサーバ設定情報
        /// </summary>
        [DataMemberAttribute]
        public MailServerSetting ServerSetting { get; set; }

        /// <summary>
        /// メール送信禁止設定情報
        /// </summary>
        [DataMemberAttribute]
        public TransmissionProhibitionSetting MailTransmissionProhibitionSetting { get; set; }
    }
}

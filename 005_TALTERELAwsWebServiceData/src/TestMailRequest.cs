/*
 * Carries mail settings for a test send; the constructor fills Mail with a new settings object, so
 * a request made with new never holds null.
 */
using TALTEREL.RemoteInterface.Data;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// メールテストリクエストクラス
    /// </summary>
    [DataContract()]
    public class TestMailRequest : SessionRequest
    {
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        public TestMailRequest()
        {
            this.Mail = new MailSetting();
        }

        /// <summary>
        /// メール設定
        /// </summary>
        [DataMember()]
        public MailSetting Mail { get; set; }
    }
}

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// エラーログ メール送信リクエストクラス
    /// </summary>
    [DataContract]
    public class SetErrorLogRequest : SessionRequest
    {
        /// <summary>
        /// エラーログID
        /// </summary>
        [DataMember()]
        public System.Guid ErrorLogId { get; set; }
    }
}

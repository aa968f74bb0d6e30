using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// Digital Link情報変更リクエストクラス
    /// </summary>
    [DataContract]
    public class UpdateDigitalLinkInfoRequest : SessionRequest
    {
        /// <summary>
        /// 登録済デバイスID
        /// </summary>
        [DataMember()]
        public Guid id { get; set; }

        /// <summary>
        /// DigitalLinkID
        /// </summary>
        [DataMember()]
        public Guid DigitalLinkId { get; set; }
    }
}

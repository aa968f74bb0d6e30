using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// 終了リクエスト
    /// </summary>
    [DataContract]
    public class EndRequest
    {
        /// <summary>
        /// セッションID
        /// </summary>
        [DataMember()]
        public Guid SessionId { get; set; }
    }
}

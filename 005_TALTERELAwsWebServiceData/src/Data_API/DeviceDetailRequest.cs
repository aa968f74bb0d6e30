using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス詳細情報リクエスト（コンクリート）
    /// </summary>
    [DataContract]
    public class DeviceDetailRequest : EndRequest
    {
        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMember()]
        public Guid DeviceId;
    }
}

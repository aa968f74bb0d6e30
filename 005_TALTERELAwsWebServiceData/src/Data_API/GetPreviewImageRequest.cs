using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// プレビュー画像情報取得 リクエスト
    /// </summary>
    [DataContract]
    public class GetPreviewImageRequest : ProjectorRequest
    {
        /// <summary>
        /// デバイスID取得・設定
        /// </summary>
        [DataMember()]
        public Guid DeviceId { get; set; }
    }
}

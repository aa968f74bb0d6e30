using TALTEREL.RemoteInterface.Data.Data_API;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス詳細情報レスポンス
    /// </summary>
    [DataContract]
    public class DeviceDetailResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// デバイス詳細情報
        /// </summary>
        [DataMember()]
        public List<DeviceDetailInfo> Info { get; set; }
    }
}

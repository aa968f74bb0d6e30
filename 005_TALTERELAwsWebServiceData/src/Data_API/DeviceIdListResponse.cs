using TALTEREL.RemoteInterface.Data.Data_API;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイスID一覧取得レスポンスクラス
    /// </summary>
    [DataContract]
    public class DeviceIdListResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// デバイスID情報
        /// </summary>
        [DataMember()]
        public List<DeviceIdInfo> Info { get; set; }
    }
}

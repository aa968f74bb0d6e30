using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス一覧取得 サーバレスポンス
    /// </summary>
    [DataContract]
    public class GetDeviceListSummaryResponce
    {
        #region プロパティ
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// デバイス基本情報
        /// </summary>
        [DataMember()]
        public List<DeviceSummaryListInfo> Info { get; set; }
        #endregion
    }
}

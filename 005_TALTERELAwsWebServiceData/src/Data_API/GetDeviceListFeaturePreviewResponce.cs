using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス一覧取得（機能表示あり） サーバレスポンス
    /// </summary>
    [DataContract]
    public class GetDeviceListFeaturePreviewResponce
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

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス一覧取得（機能表示あり） リクエスト
    /// </summary>
    [DataContract]
    public class GetDeviceListFeaturePreviewRequest : ProjectorRequest
    {
        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private GetDeviceListFeaturePreviewRequest()
        {
        }
        #endregion
    }
}

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス一覧取得 リクエスト
    /// </summary>
    [DataContract]
    public class GetDeviceListSummaryRequest : ProjectorRequest
    {
        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private GetDeviceListSummaryRequest()
        {
        }
        #endregion
    }
}

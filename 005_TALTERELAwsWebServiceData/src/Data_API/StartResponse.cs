using TALTEREL.RemoteInterface.Data.Data_API;

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// 認証 レスポンス
    /// </summary>
    [DataContract]
    public class StartResponse
    {
        #region プロパティ
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// セッション
        /// </summary>
        [DataMember()]
        public StartInfo Info { get; set; }
        #endregion
    }
}

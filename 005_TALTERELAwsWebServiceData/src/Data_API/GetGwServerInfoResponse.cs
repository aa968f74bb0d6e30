using TALTEREL.RemoteInterface.Data;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// ゲートウェイサーバ情報取得レスポンスクラス
    /// </summary>
    [DataContract]
    public class GetGwServerInfoResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ゲートウェイサーバ情報
        /// </summary>
        [DataMember()]
        public GwServerInfo Info { get; set; }
    }
}

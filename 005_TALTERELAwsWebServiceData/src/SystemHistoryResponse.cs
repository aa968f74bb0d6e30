using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// Sys履歴情報取得レスポンスクラス
    /// </summary>
    [DataContract]
    public class SystemHistoryResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// Sys履歴情報のリスト
        /// </summary>
        [DataMember()]
        public List<SystemHistoryInfo> Info { get; set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cuk調整履歴
    /// </summary>
    [DataContract]
    public class GetGeoCukAdjustmentHistoryResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// Cuk調整履歴情報
        /// </summary>
        [DataMember]
        public List<GeoCukAdjustmentHistory> Info { get; set; }
    }
}

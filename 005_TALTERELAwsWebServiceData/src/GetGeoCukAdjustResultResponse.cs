using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 調整結果取得応答クラス
    /// </summary>
    [DataContract]
    public class GetGeoCukAdjustResultResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// 調整結果
        /// </summary>
        [DataMember]
        public GeoCukAdjustResult Info { get; set; }
    }
}

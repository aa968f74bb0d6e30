using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// LS状態監視情報応答
    /// </summary>
    [DataContract]
    public class GetLsStateInfoResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// LS状態監視情報
        /// </summary>
        [DataMember]
        public LsStateInfo Info { get; set; }
    }
}

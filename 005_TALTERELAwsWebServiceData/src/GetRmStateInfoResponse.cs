using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RM状態監視情報応答
    /// </summary>
    [DataContract]
    public class GetRmStateInfoResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// RM状態監視情報
        /// </summary>
        [DataMember]
        public RmStateInfo Info { get; set; }
    }
}

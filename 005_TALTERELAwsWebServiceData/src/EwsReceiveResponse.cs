using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 受信通知応答
    /// </summary>
    [DataContract]
    public class EwsReceiveResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }
    }
}

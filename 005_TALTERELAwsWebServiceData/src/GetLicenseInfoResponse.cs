using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RMライセンス情報応答
    /// </summary>
    [DataContract]
    public class GetLicenseInfoResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// RMライセンス情報
        /// </summary>
        [DataMember]
        public RemoteLicenseInfo Info { get; set; }
    }
}

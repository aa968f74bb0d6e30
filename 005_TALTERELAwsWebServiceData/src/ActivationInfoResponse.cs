using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 更新プログラム適用情報取得応答
    /// </summary>
    [DataContract]
    public class ActivationInfoResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// 更新プログラム適用情報
        /// </summary>
        [DataMember]
        public RemoteActivationInfo Info { get; set; }
    }
}

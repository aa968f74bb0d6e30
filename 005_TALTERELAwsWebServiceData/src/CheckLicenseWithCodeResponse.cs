using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ライセンス処理結果応答
    /// </summary>
    [DataContract]
    public class CheckLicenseWithCodeResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ライセンスの状態
        /// </summary>
        [DataMember]
        public SetupLicenseCodeResult SetupResult { get; set; }
    }
}

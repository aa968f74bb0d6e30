using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ライセンスファイル読込結果応答
    /// </summary>
    [DataContract]
    public class CheckLicenseWithFileResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ライセンスの状態
        /// </summary>
        [DataMember]
        public CheckLicenseFileResult CheckResult { get; set; }
    }
}

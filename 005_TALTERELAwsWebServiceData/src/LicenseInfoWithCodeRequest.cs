using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ライセンス情報登録要求
    /// </summary>
    [DataContract]
    public class LicenseInfoWithCodeRequest : SessionRequest {
        /// <summary>
        /// ライセンス情報
        /// </summary>
        [DataMember]
        public SetupLicenseCodeRequest Info { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        private LicenseInfoWithCodeRequest() {
        }
    }
}

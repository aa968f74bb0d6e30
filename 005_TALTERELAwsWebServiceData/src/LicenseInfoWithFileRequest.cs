using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;


namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ライセンス情報登録要求
    /// </summary>
    [DataContract]
    public class LicenseInfoWithFileRequest : SessionRequest {

        /// <summary>
        /// ライセンスファイルパス
        /// </summary>
        [DataMember]
        public string LicenseFilePath { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        private LicenseInfoWithFileRequest() {
        }
    }
}

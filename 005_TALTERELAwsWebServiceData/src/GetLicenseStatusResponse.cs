using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.Activation;
using TALTEREL.UserList;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ライセンスの状態応答
    /// </summary>
    [DataContract]
    public class GetLicenseStatusResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ErrorID
        /// </summary>
        [DataMember]
        public int ErrorID { get; set; }

        /// <summary>
        /// ユーザ権限
        /// </summary>
        [DataMember]
        public UserAuth Auth { get; set; }

        /// <summary>
        /// ライセンス種別
        /// </summary>
        [DataMember]
        public LicenseType Status { get; set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RM管理ソフトライセンス情報,RM追加ライセンス情報応答
    /// </summary>
    [DataContract]
    public class GetLicenseInfoAllResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// RM管理ソフトライセンス情報
        /// </summary>
        [DataMember]
        public RemoteLicenseInfo Info { get; set; }

        /// <summary>
        /// RM追加ライセンス数/利用可能機能情報
        /// </summary>
        [DataMember]
        public List<LMLicense> AddtionalLicenseInfo { get; set; }
    }
}

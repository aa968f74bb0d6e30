using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RMIAバージョン情報
    /// </summary>
    [DataContract]
    public class GetGeoCukRMIAInformationResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// RMIAバージョン情報
        /// </summary>
        [DataMember]
        public CukRMIAInformation Version { get; set; }
    }
}

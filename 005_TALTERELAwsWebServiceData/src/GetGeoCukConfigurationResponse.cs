using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cuk定義情報
    /// </summary>
    [DataContract]
    public class GetGeoCukConfigurationResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// Cuk定義情報
        /// </summary>
        [DataMember]
        public GeoCukWebServiceAccountSetting Info { get; set; }
    }
}

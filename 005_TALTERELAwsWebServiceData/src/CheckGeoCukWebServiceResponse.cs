/*
 * Response carrying a result code and the reported state of the external web service. Result uses
 * an explicit backing field, while Info is an auto-property.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cukライセンス応答
    /// </summary>
    [DataContract]
    public class CheckGeoCukWebServiceResponse {
        /// <summary>
        /// Default value is the ErrorId enum's zero member until Result is assigned.
        /// </summary>
        private ErrorId _result;

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }

        /// <summary>
        /// Cuk Webサービス状態
        /// </summary>
        [DataMember]
        public GeoCukWebServiceState Info {
            get;
            set;
        }
    }
}

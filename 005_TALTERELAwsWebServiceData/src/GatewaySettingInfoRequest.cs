using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// EthernetGatewaySetting情報取得操作要求
    /// </summary>
    [DataContract]
    public class GatewaySettingInfoRequest : SessionRequest {
        /// <summary>
        /// EthernetGatewaySetting情報
        /// </summary>
        [DataMember]
        public GwSetting Info { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        private GatewaySettingInfoRequest() {
        }
    }
}

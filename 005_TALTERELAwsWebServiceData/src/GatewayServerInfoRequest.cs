using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// EthernetGatewayServer情報取得操作要求
    /// </summary>
    [DataContract]
    public class GatewayServerInfoRequest : SessionRequest {
        /// <summary>
        /// EthernetGatewayServer情報
        /// </summary>
        [DataMember]
        public GwServerInfo Info { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        private GatewayServerInfoRequest() {
        }
    }
}

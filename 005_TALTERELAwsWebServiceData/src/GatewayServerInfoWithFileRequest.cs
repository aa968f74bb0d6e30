using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// EthernetGatewayServer情報ファイル取得操作要求
    /// </summary>
    [DataContract]
	public class GatewayServerInfoWithFileRequest : SessionRequest  {
        /// <summary>
        /// EthernetGatewayServer情報ファイルパス
        /// </summary>
		[DataMember]
		public string ServerInfoFile { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        private GatewayServerInfoWithFileRequest() {
		}
	}
}

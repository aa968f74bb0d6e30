using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RMInterface.SetGeoCukAdjustmentResultRequest
    /// </summary>
    [DataContract]
    public class SetGeoCukAdjustmentResultRequest : SessionRequest {

        /// <summary>
        /// 応答
        /// </summary>
        [DataMember]
        public GeoCukResponse Response { get; set; }
    }
}

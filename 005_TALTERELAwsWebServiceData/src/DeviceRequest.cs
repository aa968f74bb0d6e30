using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 装置要求
    /// </summary>
    [DataContract]
	public class DeviceRequest : SessionRequest {
        /// <summary>
        /// 装置識別（IP:[user[:password]]]）
        /// </summary>
		[DataMember]
		public string DeviceId;
    }
}

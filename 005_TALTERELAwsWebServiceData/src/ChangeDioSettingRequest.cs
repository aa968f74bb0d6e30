/*
 * Session request that replaces one DIO setting. DeviceId names the device and TargetId the
 * setting entry inside it, so both must be set. Either Guid reads as Guid.Empty when left unset.
 */
using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// DioSetting情報の変更要求
    /// </summary>
    [DataContract]
    public class ChangeDioSettingRequest : SessionRequest {

        /// <summary>
        /// 装置ID
        /// </summary>
        [DataMember]
        public Guid DeviceId {
            get;
            set;
        }

        /// <summary>
        /// 対象ID
        /// </summary>
        [DataMember]
        public Guid TargetId {
            get;
            set;
        }

        /// <summary>
        /// DioSettingInfo
        /// </summary>
        [DataMember]
        public RemoteDioSetting DioSetting {
            get;
            set;
        }
    }
}

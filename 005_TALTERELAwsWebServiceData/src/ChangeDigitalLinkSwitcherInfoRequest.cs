/*
 * Session request pairing a device ID with the switcher settings to apply. If they are never set,
 * DeviceId reads as Guid.Empty and DigitalLinkSwitcherInfo as null.
 */
using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// DigitalLinkSwitcher編集要求
    /// </summary>
    [DataContract]
    public class ChangeDigitalLinkSwitcherInfoRequest : SessionRequest {
        /// <summary>
        /// 装置ID
        /// </summary>
        [DataMember]
        public Guid DeviceId {
            get;
            set;
        }

        /// <summary>
        /// DigitalLinkSwitcher情報
        /// </summary>
        [DataMember]
        public RemoteDigitalLinkSwitcherInfo DigitalLinkSwitcherInfo {
            get;
            set;
        }
    }
}

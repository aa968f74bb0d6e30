using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 検出機器一覧情報
    /// </summary>
    [DataContract]
    public class DeviceSummaryListInfo {
        /// <summary>
        /// 機器ID
        /// </summary>
        [DataMember]
        public Guid DeviceId { get; set; }

        /// <summary>
        /// 型式
        /// </summary>
        [DataMember]
        public string ModelName { get; set; }

        /// <summary>
        /// 機器名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMember]
        public string IpAddress { get; set; }

        /// <summary>
        /// シリアル番号
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }
    }
}

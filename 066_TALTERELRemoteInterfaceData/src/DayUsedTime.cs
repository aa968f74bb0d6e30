using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 日付毎の使用時間情報
    /// </summary>
    [DataContract]
    public class DayUsedTime {
        /// <summary>
        /// Day 日付
        /// </summary>
        [DataMember]
        public string Day { get; set; }
        /// <summary>
        /// UsedTime 日付ごとの使用時間
        /// </summary>
        [DataMember]
        public double UsedTime { get; set; }

    }
}

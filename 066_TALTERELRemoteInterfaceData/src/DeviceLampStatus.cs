using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// ランプ状態情報
    /// </summary>
    [DataContract]
    public class DeviceLampStatus {
        /// <summary>
        /// データの有無
        /// </summary>
        [DataMember]
        public bool IsExist { get; set; }

        /// <summary>
        /// ランプ(レーザー)の点灯状態
        /// </summary>
        [DataMember]
        public bool IsOn { get; set; }

        /// <summary>
        /// ランプ(レーザー)の点灯継続時間(hour)
        /// </summary>
        [DataMember]
        public double Time { get; set; }
    }
}

using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 一般設定情報
    /// </summary>
    [DataContract]
    public class GeneralSetting {
        /// <summary>
        /// 取得時間間隔(ms)
        /// </summary>
        [DataMember]
        public uint Interval { get; set; }

        /// <summary>
        /// センサーデータの保存件数(個)
        /// </summary>
        [DataMember]
        public uint SaveLimit { get; set; }

        /// <summary>
        /// NTath制御ポート番号
        /// </summary>
        [DataMember]
        public uint NtControlPortNumber { get; set; }

        /// <summary>
        /// 内部通知の有無
        /// </summary>
        [DataMember]
        public bool SelfNotificationEnabled { get; set; }

        /// <summary>
        /// 内部通知ポート番号
        /// </summary>
        [DataMember]
        public uint SelfNotificationPortNumber { get; set; }
    }
}

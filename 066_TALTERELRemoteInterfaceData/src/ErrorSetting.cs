/*
 * Holds settings for the error raised when the connection to a device drops: whether it is on, how
 * many times it repeats, and its notification-suppression settings.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// エラー通知設定情報
    /// </summary>
    [DataContract]
    public class ErrorSetting {
        public ErrorSetting()
            : base() {
            // New objects get a non-null suppression setting. Deserialization skips this
            // constructor, so a payload without the member leaves it null.
            this.UnconnectWarningProhibitionSetting = new TransmissionProhibitionSetting();
        }
        /// <summary>
        /// 機器への接続が途切れたときのエラーの有無
        /// </summary>
        [DataMember]
        public bool IsUnconnectWarning { get; set; }

        /// <summary>
        /// 上記エラーの繰り返し回数(2回以上)
        /// </summary>
        [DataMember]
        public uint WarningCount { get; set; }

        /// <summary>
        /// 上記エラーの通知抑止設定
        /// </summary>
        [DataMember]
        public TransmissionProhibitionSetting UnconnectWarningProhibitionSetting { get; set; }
    }
}

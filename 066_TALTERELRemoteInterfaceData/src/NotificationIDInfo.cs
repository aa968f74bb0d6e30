/*
 * Describes one notification message by its ID, its text and a checked flag, with a constructor
 * that starts every member at a non-null value.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 通知情報情報クラス
    /// </summary>
    [DataContractAttribute]
    public class NotificationIDInfo
    {
        /// <summary>
        /// 通知情報情報クラス要素初期化
        /// </summary>
        public NotificationIDInfo()
        {
            Checked = false;
            // Empty strings rather than null, so callers can compare or display MessageID and
            // Message without null checks.
            MessageID = string.Empty;
            Message = string.Empty;
        }

        /// <summary>
        /// チェック
        /// </summary>
        [DataMemberAttribute]
        public bool Checked { get; set; }

        /// <summary>
        /// メッセージID
        /// </summary>
        [DataMemberAttribute]
        public string MessageID { get; set; }

        /// <summary>
        /// 確認メッセージ
        /// </summary>
        [DataMemberAttribute]
        public string Message { get; set; }
    }
}

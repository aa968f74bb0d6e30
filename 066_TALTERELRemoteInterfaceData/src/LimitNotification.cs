/*
 * Groups a multilingual message with a details object that holds a message of its own.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 警告アラーム情報
    /// </summary>
    [DataContract]
    public class LimitNotification
    {
        /// <summary>
        /// メッセージ
        /// </summary>
        [DataMember]
        public MessageResource Messages { get; set; }

        /// <summary>
        /// 詳細
        /// </summary>
        [DataMember]
        public LimitNotificationDetails Details { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LimitNotification()
        {
            // Both members are created so a new notification serializes with empty strings in
            // every language rather than null members.
            this.Messages = new MessageResource();
            this.Details = new LimitNotificationDetails();
        }
    }
}

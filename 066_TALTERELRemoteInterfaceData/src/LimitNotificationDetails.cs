/*
 * Wraps the multilingual message that holds a notification's detail text.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 警告アラーム情報
    /// </summary>
    [DataContract]
    public class LimitNotificationDetails
    {
        /// <summary>
        /// メッセージ
        /// </summary>
        [DataMember]
        public MessageResource Messages { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LimitNotificationDetails()
        {
            // The message starts with empty strings in every language.
            this.Messages = new MessageResource();
        }
    }
}

/*
 * Holds a single unread error-log count. Two instances are equal exactly when their counts match,
 * and an instance is never equal to null.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 未読エラーログのデータクラス
    /// </summary>
    [Serializable]
    public sealed class UnreadErrorLogForSend : DataForSendBase<UnreadErrorLogForSend>
    {
        public UnreadErrorLogForSend(int number)
        {
            // The count is stored as given; zero and negative values are not checked.
            UnreadTotal = number;
        }

        /// <summary>
        /// 未読のエラーログ数
        /// </summary>
        [JsonPropertyName(@"UnreadTotal")]
        public int UnreadTotal { get; }

        public override bool EqualsCore(UnreadErrorLogForSend data)
        {
            if (data == null)
            {
                return false;
            }

            return this.UnreadTotal == data.UnreadTotal;
        }
    }
}

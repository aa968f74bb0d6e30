/*
 * Wraps the unread error-log count for GUI-facing data. Equality delegates to the wrapped
 * UnreadErrorLogForSend, and GetDiffData returns the latest object only when it differs from the
 * last one.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// GUI向け送信情報
    /// </summary>
    [Serializable]
    public sealed class ForGuiForSend : DataForSendBase<ForGuiForSend>
    {
        public ForGuiForSend(int number)
        {
            UnreadErrorLog = new UnreadErrorLogForSend(number);
        }

        /// <summary>
        /// 未読のエラーログ数
        /// </summary>
        [JsonPropertyName(@"UnreadErrorLog")]
        public UnreadErrorLogForSend UnreadErrorLog { get; }

        public override bool EqualsCore(ForGuiForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // Equality here comes down to comparing UnreadTotal.
            return this.UnreadErrorLog == data.UnreadErrorLog;
        }

        /// <summary>
        /// GUI向け送信情報の差分作成
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastData">前回差分データ</param>
        /// <returns>GUI向け送信情報</returns>
        public static ForGuiForSend GetDiffData(ForGuiForSend latestData, ForGuiForSend lastData)
        {
            // Null means the count is unchanged; a changed count resends the whole object.
            if (latestData == lastData)
            {
                return null;
            }

            return latestData;
        }
    }
}

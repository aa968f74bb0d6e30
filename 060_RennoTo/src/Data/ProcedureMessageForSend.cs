/*
 * Wraps one message string for sending under the JSON name "Message". Two instances are equal when
 * their strings are identical under ordinal string comparison.
 */
using System;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Helper;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class ProcedureMessageForSend : DataForSendBase<ProcedureMessageForSend>
    {
        public ProcedureMessageForSend(string messages)
        {
            // The message is stored as given, and a null message equals another null message.
            Message = messages;
        }

        [JsonPropertyName("Message")]
        public string Message { get; }

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">比較元データ</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(ProcedureMessageForSend data)
        {
            if (data == null)
            {
                return false;
            }

            return Message == data.Message;
        }
    }
}

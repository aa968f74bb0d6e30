/*
 * Holds a white-balance-shift message in Japanese, US English and Simplified Chinese for sending.
 * WhiteBalanceShift wraps one required WhiteBalanceShiftMessages, whose three texts serialize
 * under the ja-JP, en-US and zh-CHS keys. Properties are get-only, so both objects stay as built,
 * and each constructor refuses input that has nothing to send.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// ホワイトバランスシフト情報クラス
    /// </summary>
    [Serializable]
    public sealed class WhiteBalanceShift : DataForSendBase<WhiteBalanceShift>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WhiteBalanceShift(WhiteBalanceShiftMessages messages)
        {
            // Throws a plain ArgumentException on null, so Messages is never null on a built
            // instance.
            if (messages is null)
            {
                throw new ArgumentException();
            }

            Messages = messages;
        }
        /// <summary>
        /// ホワイトバランスシフト
        /// </summary>
        [JsonPropertyName("Messages")]
        public WhiteBalanceShiftMessages Messages { get; }

        /// <summary>
        /// オーバーライド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(WhiteBalanceShift other)
        {
            // Uses the == operator for WhiteBalanceShiftMessages rather than calling its
            // EqualsCore.
            return Messages == other.Messages;
        }
    }

    /// <summary>
    /// ホワイトバランスシフトメッセージクラス
    /// </summary>
    [Serializable]
    public sealed class WhiteBalanceShiftMessages : DataForSendBase<WhiteBalanceShiftMessages>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WhiteBalanceShiftMessages(string jp, string us, string chs)
        {
            // Fails only when every text is null or empty. For example, (null, "msg", "") passes
            // and keeps the null and the empty string unchanged.
            if (string.IsNullOrEmpty(jp) && string.IsNullOrEmpty(us) && string.IsNullOrEmpty(chs))
            {
                throw new ArgumentException();
            }

            Jp = jp;
            Us = us;
            Chs = chs;
        }

        /// <summary>
        /// 日本語
        /// </summary>
        [JsonPropertyName("ja-JP")]
        public string Jp { get; }
        /// <summary>
        /// アメリカ英語
        /// </summary>
        [JsonPropertyName("en-US")]
        public string Us { get; }
        /// <summary>
        /// 簡体中国語
        /// </summary>
        [JsonPropertyName("zh-CHS")]
        public string Chs { get; }

        /// <summary>
        /// オーバーライド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(WhiteBalanceShiftMessages other)
        {
            // Each text is compared ordinally, and null matches only null.
            return Jp == other.Jp && Us == other.Us && Chs == other.Chs;
        }
    }
}

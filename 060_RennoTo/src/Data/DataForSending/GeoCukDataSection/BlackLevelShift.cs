/*
 * Holds a black-level-shift message in three languages for sending. BlackLevelShift only wraps a
 * required BlackLevelShiftMessages, whose three texts serialize under the ja-JP, en-US and zh-CHS
 * keys. Both types have get-only properties, so they stay as built, and each constructor rejects
 * input that would leave nothing to send.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// ブラックレベルシフト情報クラス
    /// </summary>
    [Serializable]
    public sealed class BlackLevelShift : DataForSendBase<BlackLevelShift>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BlackLevelShift(BlackLevelShiftMessages messages)
        {
            // A null messages object is refused with a plain ArgumentException, not
            // ArgumentNullException, so a built instance always has Messages set.
            if (messages is null)
            {
                throw new ArgumentException();
            }

            Messages = messages;
        }
        /// <summary>
        /// ブラックレベルシフト
        /// </summary>
        [JsonPropertyName("Messages")]
        public BlackLevelShiftMessages Messages { get; }
        /// <summary>
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(BlackLevelShift other)
        {
            // Compares through the == operator as defined for BlackLevelShiftMessages, rather than
            // by calling its EqualsCore directly.
            return Messages == other.Messages;
        }
    }

    /// <summary>
    /// ブラックレベルシフトメッセージクラス
    /// </summary>
    [Serializable]
    public sealed class BlackLevelShiftMessages : DataForSendBase<BlackLevelShiftMessages>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BlackLevelShiftMessages(string jp, string us, string chs)
        {
            // Only the case where all three are missing is refused. One non-null, non-empty text
            // is enough, so ("", null, "text") is accepted and the other two are stored as given,
            // empty or null.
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
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(BlackLevelShiftMessages other)
        {
            // All three language texts must match by ordinal string equality, and null matches
            // only null.
            return Jp == other.Jp && Us == other.Us && Chs == other.Chs;
        }
    }
}

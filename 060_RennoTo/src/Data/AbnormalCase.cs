/*
 * Holds one abnormal-case entry of the license data, a type name and a timestamp, and decides
 * whether it must be sent again. Equality compares both strings, and GetDiffData returns the
 * latest entry only when it differs from the one last sent.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 異常ケースセクションの構造
    /// </summary>
    [Serializable]
    public sealed class AbnormalCase : DataForSendBase<AbnormalCase>
    {
        public AbnormalCase(string typeName, string timestamp)
        {
            TypeName = typeName;
            Timestamp = timestamp;
        }

        /// <summary> 異常ケース種別名 </summary>
        [JsonPropertyName("TypeName")]
        public string TypeName { get; }

        /// <summary> タイムスタンプ情報 </summary>
        [JsonPropertyName("Timestamp")]
        public string Timestamp { get; }

        /// <summary>
        /// Type-specific comparison hook overridden from DataForSendBase; other is dereferenced
        /// without a check, so it must not be null.
        /// </summary>
        public override bool EqualsCore(AbnormalCase? other)
        {
            return TypeName == other!.TypeName
                && Timestamp == other.Timestamp;
        }

        /// <summary>
        /// 異常ケースの差分データを返す
        /// 差分が無い場合は null を返却
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回送信データ</param>
        /// <returns>異常ケースの差分データ</returns>
        public static AbnormalCase? GetDiffData(AbnormalCase? latestData, AbnormalCase? lastSendData)
        {
            AbnormalCase? diffData = null;

            // This is not a partial diff: any difference returns the whole latest entry, which may
            // itself be null.
            if (lastSendData != latestData)
            {
                diffData = latestData;
            }

            return diffData;
        }
    }
}

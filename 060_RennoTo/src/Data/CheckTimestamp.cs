/*
 * Holds the check-timestamp section of the license data: the last-update, start and terminate
 * times as strings.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// チェックタイムスタンプセクションの構造
    /// </summary>
    [Serializable]
    public sealed class CheckTimestamp : DataForSendBase<CheckTimestamp>
    {
        public CheckTimestamp(string lastUpdate, string start, string terminate)
        {
            LastUpdate = lastUpdate;
            Start = start;
            Terminate = terminate;
        }

        /// <summary> 最終更新日時 </summary>
        [JsonPropertyName("LastUpdate")]
        public string LastUpdate { get; }

        /// <summary> 開始日時 </summary>
        [JsonPropertyName("Start")]
        public string Start { get; }

        /// <summary> 終了日時 </summary>
        [JsonPropertyName("Terminate")]
        public string Terminate { get; }

        /// <summary>
        /// Equal only when all three strings match exactly (string == is ordinal); other is
        /// dereferenced directly and must not be null.
        /// </summary>
        public override bool EqualsCore(CheckTimestamp? other)
        {
            return LastUpdate == other!.LastUpdate
                && Start == other.Start
                && Terminate == other.Terminate;
        }
    }
}

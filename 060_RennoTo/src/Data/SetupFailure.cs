/*
 * Holds the license manager service setup-failure section: the failure count, a timestamp and the
 * cumulative failure count.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ライセンスマネージャサービスセットアップ失敗セクションの構造
    /// </summary>
    [Serializable]
    public sealed class SetupFailure : DataForSendBase<SetupFailure>
    {
        public SetupFailure(int amount, string timestamp, int totalAmount)
        {
            Amount = amount;
            Timestamp = timestamp;
            TotalAmount = totalAmount;
        }

        /// <summary> ライセンスマネージャサービスセットアップ失敗回数 </summary>
        [JsonPropertyName("Amount")]
        public int Amount { get; }

        [JsonPropertyName("Timestamp")]
        public string Timestamp { get; }

        /// <summary> ライセンスマネージャサービスセットアップ失敗回数(累計) </summary>
        [JsonPropertyName("TotalAmount")]
        public int TotalAmount { get; }

        /// <summary>
        /// Equal only when the count, the timestamp and the total all match; other must not be
        /// null.
        /// </summary>
        public override bool EqualsCore(SetupFailure? other)
        {
            return Amount == other!.Amount
                && Timestamp == other.Timestamp
                && TotalAmount == other.TotalAmount;
        }
    }
}

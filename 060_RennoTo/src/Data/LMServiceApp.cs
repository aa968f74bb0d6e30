/*
 * Holds the license manager service section, a start status and a timestamp, for the license data
 * to send.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ライセンスマネージャサービスセクションの構造
    /// </summary>
    [Serializable]
    public sealed class LMServiceApp : DataForSendBase<LMServiceApp>
    {
        public LMServiceApp(int status, string timestamp)
        {
            Status = status;
            Timestamp = timestamp;
        }

        /// <summary> ライセンスマネージャサービスの開始状態。0:未開始、1:開始中 </summary>
        [JsonPropertyName("Status")]
        public int Status { get; }

        /// <summary> タイムスタンプ情報 </summary>
        [JsonPropertyName("Timestamp")]
        public string Timestamp { get; }

        /// <summary>
        /// Equal only when the status and the timestamp both match; other must not be null.
        /// </summary>
        public override bool EqualsCore(LMServiceApp? other)
        {
            return Status == other!.Status
                && Timestamp == other.Timestamp;
        }
    }
}

/*
 * Wraps an adjustment history list with its last-update date for sending, and trims it to what has
 * not yet been sent. GetDiffData filters out null and unchanged data and sends everything when
 * nothing was sent before. Otherwise it delegates to AdjustmentHistoryList.GetDiffData and keeps
 * the latest date.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 送信用の補正履歴データの構造
    /// </summary>
    [Serializable]
    public sealed class AdjustmentHistory : DataForSendBase<AdjustmentHistory>
    {
        public AdjustmentHistory(string lastUpdateDate, AdjustmentHistoryList adjustmentHistory)
        {
            LastUpdateDate = lastUpdateDate;
            AdjustmentHistoryList = adjustmentHistory;
        }

        /// <summary> 補正履歴データ最終更新日時（fat32の１秒未満を切り捨てした時刻） </summary>
        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        [JsonPropertyName("AdjustmentHistoryList")]
        public AdjustmentHistoryList AdjustmentHistoryList { get; }

        /// <summary>
        /// Only the list is compared, so two instances that differ only in LastUpdateDate count as
        /// equal and are not resent.
        /// </summary>
        public override bool EqualsCore(AdjustmentHistory? other)
        {
            return AdjustmentHistoryList == other!.AdjustmentHistoryList;
        }

        internal static AdjustmentHistory? GetDiffData(AdjustmentHistory? latestData, AdjustmentHistory? lastData)
        {
            // latestData が送信不要なデータを表すインスタンスだった場合は送信不要とする
            if (latestData is null)
            {
                return null;
            }

            // latestData と lastData が同じインスタンスだった場合は同一データなので送信不要とする
            if (latestData == lastData)
            {
                return null;
            }

            // lastData が送信不要なデータを表すインスタンスだった場合
            if (lastData is null)
            {
                return latestData;
            }

            // Reached only when both sides exist and differ; the new instance carries the latest
            // date with whatever the list-level diff yields.
            var diffData = AdjustmentHistoryList.GetDiffData(latestData.AdjustmentHistoryList, lastData.AdjustmentHistoryList);
            return new AdjustmentHistory(latestData.LastUpdateDate, diffData);
        }
    }
}

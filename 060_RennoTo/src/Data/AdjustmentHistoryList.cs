/*
 * Collects calibration history records in insertion order and finds which records of a newer
 * snapshot were absent from an earlier one. Records enter only through Add. Enumeration passes
 * each record through IsInvalidObject. GetDiffData builds a fresh list from that filtered
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RennoTo.Data
{
    /// <summary>
    /// 校正履歴リスト_AdjustmentHistoryInfoの情報
    /// </summary>
    [Serializable]
    public sealed class AdjustmentHistoryList : DataForSendBase<AdjustmentHistoryList>, IEnumerable<AdjustmentHistoryInfo>
    {
        /// <summary>
        /// Backing store; keeps insertion order and accepts duplicates.
        /// </summary>
        private List<AdjustmentHistoryInfo> _adjustmentHistoryInfos = new List<AdjustmentHistoryInfo>();

        /// <summary>
        /// 校正履歴のリストの件数
        /// </summary>
        public int Count { get { return _adjustmentHistoryInfos.Count; } }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="adjustmentHistory">校正履歴情報</param>
        public void Add(AdjustmentHistoryInfo adjustmentHistory)
        {
            _adjustmentHistoryInfos.Add(adjustmentHistory);
        }

        /// <summary>
        /// EqualsメソッドのコアとなるEqualsメソッド
        /// </summary>
        /// <param name="other">比較先の自身クラスオブジェクト</param>
        public override bool EqualsCore(AdjustmentHistoryList other)
        {
            // Order-sensitive, so the same records in another order are unequal; it compares the
            // raw list, not the filtered enumeration.
            return this._adjustmentHistoryInfos.SequenceEqual(other._adjustmentHistoryInfos);
        }

        public IEnumerator<AdjustmentHistoryInfo> GetEnumerator()
        {
            foreach (var history in _adjustmentHistoryInfos)
            {
                if (history.IsInvalidObject())
                {
                    continue;
                }
                yield return history;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal static AdjustmentHistoryList GetDiffData(AdjustmentHistoryList latestData, AdjustmentHistoryList lastData)
        {
            var result = new AdjustmentHistoryList();
            // Except enumerates both lists through GetEnumerator and matches records by their
            // Equals and GetHashCode. It also drops duplicates, so a record stored twice in
            // latestData appears once. Example: latest A, B, C and last A give B, C.
            foreach (var history in latestData.Except(lastData))
            {
                result.Add(history);
            }
            return result;
        }
    }
}

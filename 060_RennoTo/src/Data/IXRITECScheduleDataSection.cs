/*
 * Wraps a ScheduleList as the schedule section of a send and decides whether it must be resent:
 * GetDiffData returns the latest section when it differs from the last one sent, or null when
 * nothing changed.
 */
using RennoTo.Helper;
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// スケジュール
    /// </summary>
    [Serializable]
    public sealed class IXRITECScheduleDataSection : DataForSendBase<IXRITECScheduleDataSection>
    {
        /// <summary>
        /// スケジュールリスト
        /// </summary>
        [JsonPropertyName(nameof(ScheduleList))]
        public ScheduleList ScheduleList { get; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="scheduleList">スケジュールリスト</param>
        public IXRITECScheduleDataSection(ScheduleList scheduleList)
        {
            ScheduleList = scheduleList;
        }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(IXRITECScheduleDataSection data)
        {
            // Equality relies on the comparison of the wrapped ScheduleList.
            return ScheduleList == data.ScheduleList;
        }

        /// <summary>
        /// 送信データのDiffを取得します
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回送信データ</param>
        /// <returns>送信データ</returns>
        public static IXRITECScheduleDataSection GetDiffData(
            IXRITECScheduleDataSection latestData,
            IXRITECScheduleDataSection lastSendData)
        {
            // The section is sent whole; there is no per-item diff at this level.
            if (latestData != lastSendData)
            {
                return latestData;
            }
            return null;
        }
    }
}

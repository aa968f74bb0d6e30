/*
 * Holds the geo project count and list for sending and works out what changed since the last send.
 * GetDiffData keeps the latest update time, sends the count only when it changed, and hands the
 * list diff to GeoCukProjectListForSend.GetDiffData.
 */
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// フロアガイダー配置情報データ
    /// </summary>
    [Serializable]
    public sealed class ProjectList : DataForSendBase<ProjectList>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectList()
        {
        }


        /// <summary>
        /// フロアガイダー配置情報データ
        /// </summary>
        /// <param name="lastUpdateDate">最終更新日時</param>
        /// <param name="geoCukProjectCount">ジオ施設数</param>
        /// <param name="geoCukProjectList">ジオ施設リスト</param>
        public ProjectList(
            string lastUpdateDate,
            int? geoCukProjectCount,
            GeoCukProjectListForSend geoCukProjectList
            )
        {
            LastUpdateDate = lastUpdateDate;
            GeoCukProjectCount = geoCukProjectCount;
            // A count of exactly 0 drops the list, while a null count keeps it; the diff path
            // passes null for an unchanged count.
            GeoCukProjectList =
                geoCukProjectCount == 0 ? null : geoCukProjectList;
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        [JsonPropertyName(nameof(LastUpdateDate))]
        public string LastUpdateDate { get; }

        /// <summary>
        /// ジオ施設数
        /// </summary>
        [JsonPropertyName(nameof(GeoCukProjectCount))]
        public int? GeoCukProjectCount { get; }

        /// <summary>
        /// ジオ施設リスト
        /// </summary>
        [JsonPropertyName(nameof(GeoCukProjectList))]
        public GeoCukProjectListForSend GeoCukProjectList { get; }

        /// <summary>
        /// 値の比較処理
        /// LastUpdateDateの比較は除外
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns></returns>
        public override bool EqualsCore(ProjectList data)
        {
            // Both the count and the list must match for the data to count as equal.
            return GeoCukProjectCount == data.GeoCukProjectCount &&
                GeoCukProjectList == data.GeoCukProjectList;
        }
        /// <summary>
        /// 送信データのDiff取得
        /// </summary>
        /// <param name="latestData">DB上の最新データ</param>
        /// <param name="lastData">前回送信データ</param>
        /// <returns>送信データ</returns>
        public static ProjectList GetDiffData(ProjectList latestData, ProjectList lastData)
        {
            if (latestData == null) { return null; }
            if (latestData == lastData) { return null; }
            // With no earlier send, the latest data goes out whole.
            if (lastData == null) { return latestData; }

            // Example: counts 4 and 4 give null, so the count is left out; counts 5 and 4 give 5.
            var addGeoCukProjectCount =
                latestData.GeoCukProjectCount == lastData.GeoCukProjectCount ? null : latestData.GeoCukProjectCount;
            var diffGeoCukProjectList =
                GeoCukProjectListForSend.GetDiffData(latestData.GeoCukProjectList, lastData.GeoCukProjectList);

            // The result can hold a null count and a null list diff while still carrying the
            // latest LastUpdateDate.
            return new ProjectList(
                latestData.LastUpdateDate,
                addGeoCukProjectCount,
                diffGeoCukProjectList);
        }
    }
}

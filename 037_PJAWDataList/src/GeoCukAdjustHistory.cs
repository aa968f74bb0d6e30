/*
 * Keeps a timestamped list of past GeoCuk adjustment runs, each with save time, project name, an
 * Int32 result code, a flag and an error code string.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class GeoCukAdjustHistory
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>履歴リスト</summary>
        public List<GeoCukAdjustHistoryInfo> HistoryList { get; set; } = new List<GeoCukAdjustHistoryInfo>();
    }

    [Serializable]
    public class GeoCukAdjustHistoryInfo
    {
        /// <summary>
        /// SaveDateTime is text, not DateTime, so sorting by it depends on its format.
        /// </summary>
        public string SaveDateTime { get; set; }

        public string ProjectName { get; set; }

        public Int32 AdjustmentResult { get; set; }

        public bool NotHaveLimitNotification { get; set; }

        public string ErrorCode { get; set; }
    }
}

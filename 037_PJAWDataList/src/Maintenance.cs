/*
 * Holds per-part maintenance data in three lists by action (replacement, cleaning and overhaul),
 * each starting empty, plus an average daily runtime and a flag for whether that average is
 * available.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    /// <summary>
    /// 部品情報
    /// </summary>
    [Serializable]
    public class Maintenance
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// AveTimePer1Day defaults to 0, so check IsAverageRuntimeAvailable before treating 0 as a
        /// real average.
        /// </summary>
        public bool IsAverageRuntimeAvailable { get; set; } = false;

        public double AveTimePer1Day { get; set; } = 0;

        /// <summary>部品リスト(交換)</summary>
        public List<MainteParts> ReplaceParts { get; set; } = new List<MainteParts>();

        /// <summary>部品リスト(掃除)</summary>
        public List<MainteParts> CleaningParts { get; set; } = new List<MainteParts>();

        /// <summary>部品リスト(オーバーホール)</summary>
        public List<MainteParts> OverhaulParts { get; set; } = new List<MainteParts>();
    }

    [Serializable]
    public class MainteParts
    {


        public string PartsID { get; set; }

        public Int32 PartsType { get; set; }

        public string PartsName { get; set; }

        public double UsedTime { get; set; }

        public double NotifyTime { get; set; }

        public double Threshold { get; set; }

        public double RemainTime { get; set; }
    }
}

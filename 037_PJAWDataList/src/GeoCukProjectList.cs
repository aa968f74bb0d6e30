/*
 * Keeps a timestamped list of stored GeoCuk projects; each entry gives name, last result and time
 * as strings, Int32 target, adjustment-item and mode codes, and two integer lists.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class GeoCukProjectList
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>ストックされている幾何補正用プロジェクトリスト</summary>
        public List<GetCukProject> ProjectList { get; set; } = new List<GetCukProject>();
    }

    [Serializable]
    public class GetCukProject
    {
        public string ProjectName { get; set; }

        public string LastResult { get; set; }

        public string LastTime { get; set; }

        public Int32 Target { get; set; }

        public Int32 AdjustmentItems { get; set; }

        /// <summary>
        /// Unlike most lists in these files, RecalibComb and ChkMisalignComb start null, so check
        /// before iterating.
        /// </summary>
        public List<int> RecalibComb { get; set; }

        public List<int> ChkMisalignComb { get; set; }

        public Int32 Mode { get; set; }
    }
}

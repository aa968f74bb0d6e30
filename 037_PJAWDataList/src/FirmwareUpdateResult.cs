/*
 * Tracks firmware update outcomes keyed by device Guid, so each device has at most one entry; each
 * value holds the model name, a progress code and a result code.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class FirmwareUpdateResult
    {
        /// <summary>ファームウェアのアップデートリスト</summary>
        public Dictionary<Guid, FirmwareUpdateResultInfo> ResultList { get; set; } = new Dictionary<Guid, FirmwareUpdateResultInfo>();
    }

    [Serializable]
    public class FirmwareUpdateResultInfo
    {
        public string ModelName { get; set; }
        /// <summary>アップデートの進捗状況</summary>
        public Int32 UpdateProgress { get; set; }
        /// <summary>アップデートの結果</summary>
        public Int32 UpdateResults { get; set; }
    }
}

/*
 * Holds fan readings per device part as a timestamped list; each entry pairs a measured voltage
 * with warning and error limits and a status code, and a measured RPM with a target RPM and a fan
 * type.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class Fan
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>FANパーツ情報</summary>
        public List<FanPartsInfo> FanParts { get; set; } = new List<FanPartsInfo>();
    }

    /// <summary>
    /// Voltage and both limits are doubles while Rpm and TargetRpm are Int32; nothing here compares
    /// them, so the reader decides when a limit is crossed.
    /// </summary>
    [Serializable]
    public class FanPartsInfo
    {
        /// <summary>パーツID</summary>
        public string PartsId { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>電圧</summary>
        public double Voltage { get; set; }
        /// <summary>警告値</summary>
        public double WarningThreshold { get; set; }
        /// <summary>異常値</summary>
        public double ErrorThreshold { get; set; }
        /// <summary>配置エリア状態</summary>
        public Int32 Status { get; set; }
        /// <summary>FANの回転数</summary>
        public Int32 Rpm { get; set; }
        /// <summary>ファンタイプ</summary>
        public Int32 FanPartsType { get; set; }
        /// <summary>目標の回転数</summary>
        public Int32 TargetRpm { get; set; }
    }
}

/*
 * Carries a projector's maintenance status as one payload: whether an average runtime is set, the
 * average use per day, and three separate PartsTimeInfo lists for parts due for replacement,
 * cleaning and overhaul. The constructor creates the three lists empty so they can be filled in
 * any order, while the flag and the average keep their defaults (false, 0) until set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メンテナンス情報クラス ※複合体です
    /// </summary>
    [DataContractAttribute]
    public class MaintenanceInfo
    {
        /// <summary>
        /// 平均の連続稼動時間が設定済みと未設定のフラグ
        /// </summary>
        [DataMemberAttribute]
        public bool IsAverageRuntimeAvailable
        {
            // Auto-implemented and false by default, so a fresh instance reports no average
            // runtime.
            get;
            set;
        }

        /// <summary>
        /// 1Day当たりの平均使用時間
        /// </summary>
        [DataMemberAttribute]
        public double AveTimePer1Day { get; set; }

        /// <summary>
        /// メンテナンス情報リスト 交換が必要
        /// </summary>
        [DataMemberAttribute]
        public List<PartsTimeInfo> ReplaceParts { get; set; }

        /// <summary>
        /// メンテナンス情報リスト 清掃が必要
        /// </summary>
        [DataMemberAttribute]
        public List<PartsTimeInfo> CleaningParts { get; set; }

        /// <summary>
        /// メンテナンス情報リスト オーバーホールが必要
        /// </summary>
        [DataMemberAttribute]
        public List<PartsTimeInfo> OverhaulParts { get; set; }

        /// <summary>
        /// メンテナンス情報クラスのコンストラクタ
        /// </summary>
        public MaintenanceInfo()
        {
            ReplaceParts    = new List<PartsTimeInfo>();
            CleaningParts   = new List<PartsTimeInfo>();
            OverhaulParts   = new List<PartsTimeInfo>();
        }
    }
}

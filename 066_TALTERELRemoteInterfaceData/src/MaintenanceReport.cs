/*
 * Groups maintenance report entries into five ReportInfo lists: consumable parts, non-consumable
 * parts, periodic cleaning, error times and warning times. MaintenanceReportSetting uses the same
 * five member names with one ValueSetting each, so the two types line up category by category.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メンテナンスレポートクラス
    /// </summary>
    [DataContractAttribute]
    public class MaintenanceReport
    {
        /// <summary>
        /// 消耗部品レポート情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ReportInfo> ConsumableParts { get; set; }
        
        /// <summary>
        /// 非消耗部品レポート情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ReportInfo> NonConsumableParts { get; set; }

        /// <summary>
        /// 定期清掃レポート情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ReportInfo> RegularPreodicCleaning { get; set; }

        /// <summary>
        /// エラーレポート情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ReportInfo> ErrorTimes { get; set; }

        /// <summary>
        /// Warning時間レポート情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ReportInfo> WarningTimes { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MaintenanceReport()
        {
            // Each category gets its own empty list, so a category with no entries still has a
            // list rather than null when the object is built through this constructor.
            ConsumableParts         = new List<ReportInfo>();
            NonConsumableParts      = new List<ReportInfo>();
            RegularPreodicCleaning  = new List<ReportInfo>();
            ErrorTimes              = new List<ReportInfo>();
            WarningTimes            = new List<ReportInfo>();
        }
    }
}

/*
 * Holds one ValueSetting per maintenance report category, under the same five member names as the
 * lists in MaintenanceReport. The constructor fills every slot with a new default ValueSetting, so
 * none is null after construction.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メンテナンスレポート設定クラス
    /// </summary>
    [DataContractAttribute]
    public class MaintenanceReportSetting
    {
        /// <summary>
        /// 消耗部品レポート設定情報
        /// </summary>
        [DataMemberAttribute]
        public ValueSetting ConsumableParts { get; set; }

        /// <summary>
        /// 非消耗部品レポート設定情報
        /// </summary>
        [DataMemberAttribute]
        public ValueSetting NonConsumableParts { get; set; }

        /// <summary>
        /// 定期清掃レポート設定情報
        /// </summary>
        [DataMemberAttribute]
        public ValueSetting RegularPreodicCleaning { get; set; }

        /// <summary>
        /// エラーレポート設定情報
        /// </summary>
        [DataMemberAttribute]
        public ValueSetting ErrorTimes { get; set; }

        /// <summary>
        /// Warning時間レポート設定情報
        /// </summary>
        [DataMemberAttribute]
        public ValueSetting WarningTimes { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MaintenanceReportSetting()
        {
            // Separate instances per category, so editing one category's setting never changes
            // another's, as sharing a single ValueSetting would.
            ConsumableParts         = new ValueSetting();
            NonConsumableParts      = new ValueSetting();
            RegularPreodicCleaning  = new ValueSetting();
            ErrorTimes              = new ValueSetting();
            WarningTimes            = new ValueSetting();
        }
    }
}

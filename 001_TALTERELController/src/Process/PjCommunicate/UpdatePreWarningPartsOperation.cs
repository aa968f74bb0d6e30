/*
 * Handles consumable parts that are due for an advance notice. It turns off the base upper-limit
 * behaviour: GetInternalErrorStatus returns an empty list and IsOverUpperThreshold returns false.
 * CreateInformation builds an Information-type status from the definition's pre-warning message
 * ids. isOverNotifyThreshold checks whether the remaining hours fit within a configured number of
 * days at the part's average daily use. getNotifyThresholdDays picks that number of days by bit
 * tests on the part type.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Controller.AdvanceWarning.Calculator;

using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;

using Privatra.Comm.Projector;
using Privatra.Comm.Projector.PjLink;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] 事前通知対象の消耗部品の情報を更新するクラス
    /// </summary>
    internal class UpdatePreWarningPartsOperation : UpdateUpperLimitPartsOperation
    {
        // 部品種別（交換）
        private const int PARTS_TYPE_REPLACEMENT = 0x20201;

        // 部品種別（清掃）
        private const int PARTS_TYPE_CLEANING = 0x10001;

        // 部品種別（オーバーホール）
        private const int PARTS_TYPE_OVERHAUL = 0x40201;

        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdatePreWarningPartsOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
            : base(dataList, calculator)
        {
        }

        #endregion

        #region 内部 メソッド

        /// <summary>
        /// プロジェクタから取得した情報や内部の情報を使用して、異常情報を取得する
        /// </summary>
        /// <returns>異常情報のリスト</returns>
        protected override List<ErrorStatus> GetInternalErrorStatus(DeviceInfoBase projectorInfo)
        {
            // 事前通知部品情報では既存通知は行わない
            return new List<ErrorStatus>();
        }

        /// <summary>
        /// 指定値以上かどうかを判定する。
        /// </summary>
        /// <param name="projectorInfo">対象プロジェクタ情報</param>
        /// <param name="partsData">消耗品データ</param>
        /// <param name="partsDef">消耗品定義</param>
        /// <returns>指定値以上であればtrue、未満であればfalse</returns>
        protected override bool IsOverUpperThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
        {
            // 事前通知部品情報では既存通知は行わない
            return false;
        }

        /// <summary>
        /// 事前通知情報を生成
        /// </summary>
        protected ErrorStatus CreateInformation(PreWarningPartsData partsData, PreWarningPartsDefinition partsDef)
        {
            // Uses the pre-warning detail and procedure message ids, not the ones for the normal
            // upper-limit error.
            return new ErrorStatus(ErrorType.Information, partsDef.PreWarningDetailMessageId, partsDef.PreWarningProcedureMessageId, new ErrorStatusValue(partsData));
        }

        #region [AW-xxx] 部品通知（事前通知）機能

        /// <summary>
        /// 事前通知の閾値以下かどうか
        /// </summary>
        /// <param name="data">部品データ</param>
        /// <returns>true:閾値以下</returns>
        private bool isOverNotifyThreshold(PreWarningPartsData data)
        {
            // A part with no usable remaining value never triggers a notice.
            if (!data.IsRemainAvailable)
            {
                return false;
            }

            // A NaN or non-positive daily average means there is no usage rate, so no notice is
            // given. Example: 4 hours per day with a 30-day setting gives a notice once
            // RemainingHour is 120 or less.
            if (!double.IsNaN(data.AverageHourPerDate) && 0 < data.AverageHourPerDate)
            {
                uint threshold = getNotifyThresholdDays(data);

                if (data.RemainingHour <= data.AverageHourPerDate * threshold)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 事前通知の閾値(日数)を取得する
        /// </summary>
        /// <param name="data">部品データ</param>
        /// <returns>閾値(日数)</returns>
        private uint getNotifyThresholdDays(PreWarningPartsData data)
        {
            NotificationConfig config = ConfigManager.Instance.AdvanceWarningConfig.Notification;

            // A type matches a category when every bit of that category's mask is also set in the
            // type. Masks are tried in the order replacement, cleaning, overhaul, so the first
            // match wins.
            if (PARTS_TYPE_REPLACEMENT == (PARTS_TYPE_REPLACEMENT & (int)data.Type))
            {
                // 事前通知の閾値[日]（交換）
                return config.NotifySettingPartsReplacement.NotifyThresholdDays;
            }
            else if (PARTS_TYPE_CLEANING == (PARTS_TYPE_CLEANING & (int)data.Type))
            {
                // 事前通知の閾値[日]（清掃）
                return config.NotifySettingPartsCleaning.NotifyThresholdDays;
            }
            else if (PARTS_TYPE_OVERHAUL == (PARTS_TYPE_OVERHAUL & (int)data.Type))
            {
                // 事前通知の閾値[日]（オーバーホール）
                return config.NotifySettingOverhaul.NotifyThresholdDays;
            }
            // A type that matches no mask gives 0 days, and the check then passes only when
            // RemainingHour is 0 or less.
            return 0;
        }
        #endregion

        #endregion
    }
}

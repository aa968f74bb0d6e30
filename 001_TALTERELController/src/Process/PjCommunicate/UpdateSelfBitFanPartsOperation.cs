/*
 * Fills fan entries with their current reading plus the target and rated speeds taken from
 * associated data on the device. For each entry, UpdateInternalData finds the model's command
 * definition by data id. Ordinary entries get their value straight from _commandDictionary. A
 * SelfBitFanPartsData entry is set only when getFanInfo finds both associated values valid;
 * otherwise it is marked invalid. IsOverUpperThreshold returns false, so this operation raises no
 * upper-limit error of its own.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;


namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] アラーム情報を更新するクラス
    /// </summary>
    internal class UpdateSelfBitFanPartsOperation : UpdateUpperLimitPartsOperation
    {
        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateSelfBitFanPartsOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
            : base(dataList, calculator)
        {
        }

        #endregion

        #region 内部 メソッド

        /// <summary>
        /// 内部データを更新する
        /// </summary>
        protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<Privatra.Comm.Projector.CommandBase> commands)
        {
            foreach (var internalData in _internalDataList)
            {
                // List.Find returns null when the model has no command for this id, and that null
                // is passed on unchanged.
                var com_def = projectorInfo.ModelInformation.Commands.List.Find(item => item.DataId == internalData.Id);
                if (!(internalData is SelfBitFanPartsData))
                {
                    PjCommUtility.SetInternalDataValue(internalData, com_def, _commandDictionary[internalData.Id]);
                }
                else
                {
                    var fanInfo = internalData as SelfBitFanPartsData;
                    ProjectorInternalData targetInfo, ratedInfo;
                    if (getFanInfo(projectorInfo, fanInfo.Id, out targetInfo, out ratedInfo))
                    {
                        PjCommUtility.SetInternalDataValue(fanInfo, com_def, _commandDictionary[internalData.Id]);
                        // Target and rated speeds are copied only after a valid reading, so an
                        // invalid reading leaves the speeds from an earlier cycle in place.
                        if (fanInfo.IsValueValid)
                        {
                            fanInfo.TargetRpm = targetInfo.ToDoubleValue();
                            fanInfo.RatedRpm = ratedInfo.ToDoubleValue();
                        }
                    }
                    else
                    {
                        // When the associated values are missing or invalid, the fan's own reading
                        // is not applied at all.
                        fanInfo.IsValueValid = false;
                    }
                }
            }
        }

        #region [AW-xxx] ファン回転数異常判定

        /// <summary>
        /// 指定値以上かどうかを判定する。
        /// </summary>
        /// <param name="projectorInfo">対象プロジェクタ情報</param>
        /// <param name="partsData">消耗品データ</param>
        /// <param name="partsDef">消耗品定義</param>
        /// <returns>指定値以上であればtrue、未満であればfalse</returns>
        protected override bool IsOverUpperThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
        {
            // 自己診断機能付きファン回転数異常判定は動的にエラー判定を行うため、ここでは何もしない
            return false;
        }

        /// <summary>
        /// ファン現在回転数、ファン基準回転数を取得する
        /// </summary>
        private bool getFanInfo(DeviceInfoBase device, InternalDataId rpm_id, out ProjectorInternalData target_rpm, out ProjectorInternalData rated_rpm)
        {
            target_rpm = null;
            rated_rpm = null;
            try
            {
                // Associations come from a static table keyed by the fan's data id; only the
                // TargetRpmSlow and RatedRpmSlow slots are read.
                if (InternalDataDefinition.AssociatedDataList.ContainsKey(rpm_id))
                {
                    var associatedList = InternalDataDefinition.AssociatedDataList[rpm_id];
                    InternalDataId id;
                    if (associatedList[AssociatedDataType.TargetRpmSlow] != null)
                    {
                        id = associatedList[AssociatedDataType.TargetRpmSlow].Id;
                        target_rpm = device.GetData(id);
                    }
                    if (associatedList[AssociatedDataType.RatedRpmSlow] != null)
                    {
                        id = associatedList[AssociatedDataType.RatedRpmSlow].Id;
                        rated_rpm = device.GetData(id);
                    }

                    // Returns true only when both lookups produced non-null, valid data; the
                    // null-conditional makes a missing value count as invalid. The out values may
                    // still be set when this returns false.
                    return (target_rpm?.IsValueValid == true && rated_rpm?.IsValueValid == true);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the lookup is traced and gives false, keeping whatever out
                // values had already been assigned.
                Logger.Instance.WriteTrace(ex);
                return false;
            }
        }

        #endregion

        #endregion
    }
}

/*
 * Fills simple fan entries with their current reading plus the warning and rated speeds found
 * among associated data. For each entry, UpdateInternalData finds the model's command definition.
 * A SimpleFanPartsData entry is set only when getFanId resolves both associated ids by name and
 * getFanInfo finds both values present and valid on the device; otherwise it is marked invalid.
 * Other entries are set directly from _commandDictionary. IsOverUpperThreshold returns false, so
 * no upper-limit error is raised here.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;
using System.Linq;


namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] アラーム情報を更新するクラス
    /// </summary>
    internal class UpdateSimpleFanPartsOperation : UpdateUpperLimitPartsOperation
    {
        /// <summary>
        /// Associated ids are recognised by these substrings in their enum names, so renaming an
        /// InternalDataId member changes which ids match.
        /// </summary>
        private const string STR_WARNING_RPM = "WarningRpm";
        private const string STR_RATED_RPM = "RatedRpm";

        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateSimpleFanPartsOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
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
                var com_def = projectorInfo.ModelInformation.Commands.List.Find(item => item.DataId == internalData.Id);
                if (!(internalData is SimpleFanPartsData))
                {
                    PjCommUtility.SetInternalDataValue(internalData, com_def, _commandDictionary[internalData.Id]);
                }
                else
                {
                    var fanInfo = internalData as SimpleFanPartsData;
                    ProjectorInternalData warningRpm, ratedRpm;
                    if (getFanInfo(projectorInfo, fanInfo.Id, out warningRpm, out ratedRpm))
                    {
                        PjCommUtility.SetInternalDataValue(fanInfo, com_def, _commandDictionary[internalData.Id]);
                        if (fanInfo.IsValueValid)
                        {
                            fanInfo.WarningRpm = warningRpm.ToDoubleValue();
                            fanInfo.RatedRpm = ratedRpm.ToDoubleValue();
                        }
                    }
                    else
                    {
                        fanInfo.IsValueValid = false;
                    }
                }
            }
        }

        #region [AW-xxx] ファン回転数異常判定

        /// <summary>
        /// ファン回転数異常判定 警告用 領域値を取得する
        /// </summary>
        private bool getFanInfo(DeviceInfoBase device, InternalDataId target_rpm_id, out ProjectorInternalData warning_rpm, out ProjectorInternalData rated_rpm)
        {
            warning_rpm = null;
            rated_rpm = null;
            // The initial ids are used only when getFanId returns true, which needs both to be
            // overwritten. When it returns false, both out values stay null and validation fails.
            InternalDataId warning_rpm_id = InternalDataId.Fan1WarningRpm, rated_rpm_id = InternalDataId.Fan1RatedRpm;
            if (getFanId(target_rpm_id, ref warning_rpm_id, ref rated_rpm_id))
            {
                warning_rpm = device.GetData(warning_rpm_id);
                rated_rpm = device.GetData(rated_rpm_id);
            }
            // The null test runs first in isValidInternalDatas, so the IsValueValid test never
            // meets a null.
            return isValidInternalDatas(new List<ProjectorInternalData>() { warning_rpm, rated_rpm });
        }

        /// <summary>
        /// ファン回転数異常判定 警告用 領域値のIDを取得する
        /// </summary>
        private bool getFanId(InternalDataId target_rpm_id, ref InternalDataId warning_rpm_id, ref InternalDataId rated_rpm_id)
        {
            bool get_warning_rpm = false;
            bool get_rated_rpm = false;
            try
            {

                if (InternalDataDefinition.AssociatedDataList.ContainsKey(target_rpm_id))
                {
                    var associatedList = InternalDataDefinition.AssociatedDataList[target_rpm_id];
                    // An id whose name contains "WarningRpm" becomes the warning id; otherwise one
                    // containing "RatedRpm" becomes the rated id. If several ids match, the last
                    // one wins.
                    foreach (var id in associatedList.ConvertAll(item => item.Id))
                    {
                        if (id.ToString().Contains(STR_WARNING_RPM))
                        {
                            warning_rpm_id = id;
                            get_warning_rpm = true;
                        }
                        else if (id.ToString().Contains(STR_RATED_RPM))
                        {
                            rated_rpm_id = id;
                            get_rated_rpm = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            // Returns false unless both ids were found, including when an exception stopped the
            // loop after only one match.
            if (!get_warning_rpm | !get_rated_rpm)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 異常の判定基準値を取得できる領域値かを判定する
        /// </summary>
        private bool isValidInternalDatas(List<ProjectorInternalData> values)
        {
            // Any null value, meaning data the device did not return, makes the set unusable.
            if (0 < values.FindAll(item => item == null).Count) { return false; }
            // Any value marked invalid also makes the whole set unusable.
            if (values.Find(item => !item.IsValueValid) != null) { return false; }
            return true;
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
            // ファン回転数異常判定は動的にエラー判定を行うため、ここでは何もしない
            return false;
        }

        #endregion

        #endregion
    }
}

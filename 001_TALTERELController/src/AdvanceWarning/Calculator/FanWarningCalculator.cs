/*
 * Fills each fan part of a projector with its rotation status, its measured and target RPM, and
 * the ratio between them. Calculate collects the FanPartsData entries from the projector's
 * internal data and uses each part's Id as a key into InternalDataDefinition.AssociatedDataList.
 * getFanId picks the RPM, target RPM and rotate-invalid IDs out of that list by their enum names,
 * and getFanInfo reads the three values from the projector. A part's fields are written only when
 * all three values are present; otherwise the part keeps its previous values.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using System;
using System.Linq;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// ファン監視先行警告計算クラス<br />
    /// </summary>
    public class FanWarningCalculator : CalculatorBase
    {
        #region static変数

        /// <summary>可変スピード送風機にあわせるRPMの目標値をさがすための文字列</summary>
        private const string STR_TARGET_RPM = "TargetRpm";
        /// <summary>送風機RPMをさがすための文字列</summary>
        private const string STR_RPM = "Rpm";
        /// <summary>fan_inv?をさがすための文字列</summary>
        private const string STR_ROTATE_INVALID = "RotateInvalid";

        #endregion

        /// <summary>
        /// 先行警告計算
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        /// <param name="isDailyStart">デイリースタートかどうか</param>
        /// <returns>エラーID</returns>
        public override ErrorId Calculate(DeviceInfoBase projector, bool isDailyStart = false)
        {
            // A null projector is the only case that throws; every other failure is logged and
            // reported as Success.
            if (projector == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                // 部品リストを取得
                var partsList = projector.InternalDataList.FindAll(item => item is FanPartsData)
                                                          .Cast<FanPartsData>().ToList();

                // With no fan parts there is nothing to compute.
                if (partsList.Count == 0)
                {
                    return ErrorId.Success;
                }

                foreach (var partsData in partsList)
                {
                    ProjectorInternalData rpm, targetRpm, status;

                    // If any of the three values cannot be resolved, the part is left unchanged
                    // rather than reset.
                    if (this.getFanInfo(projector, partsData.Id, out rpm, out targetRpm, out status))
                    {
                        // ファン回転状態取得
                        partsData.RotateStatus = this.getFanRotateStatus(status);
                        // 回転効率
                        partsData.RotationEfficiency = this.calcRotationEfficiency(rpm, targetRpm);
                        // RPM値・Target RPM値
                        partsData.Rpm = rpm.ToDoubleValue();
                        partsData.TargetRpm = targetRpm.ToDoubleValue();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the loop, so parts after the failing one keep their old
                // values, and the caller still gets Success.
                Logger.Instance.WriteTrace(e);
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// rpm,target_rpm,fan_inv?のid取得を行う<br />
        /// </summary>
        /// <param name="voltage_id">fan_volt_?に紐づくid</param>
        /// <param name="rpm_id">out rpmのid</param>
        /// <param name="target_rpm_id">out target_rpmのid </param>
        /// <param name="rotate_invalid_id">out fan_inv?のid</param>
        /// <returns>取得成功ならtrue,失敗ならfalse</returns>
        private bool getFanId(InternalDataId voltage_id, ref InternalDataId rpm_id, ref InternalDataId target_rpm_id, ref InternalDataId rotate_invalid_id)
        {
            // Each flag records one of the three IDs, and the method succeeds only if all three
            // are set.
            bool foundRpm = false;
            bool foundTargetRpm = false;
            bool foundRotateInvalid = false;

            try
            {
                //fan_volt_?に紐づくIDのリスト取得
                if (InternalDataDefinition.AssociatedDataList.ContainsKey(voltage_id))
                {
                    // Only the Id of each associated entry is needed, because matching is done on
                    // its enum name.
                    var ids = InternalDataDefinition.AssociatedDataList[voltage_id].ConvertAll(item => item.Id);
                    foreach(var id in ids)
                    {
                        // TargetRpm must be tested before Rpm because a name containing
                        // "TargetRpm" also contains "Rpm"; in the other order a target RPM ID
                        // would land in rpm_id. If several names match the same pattern, the last
                        // one in the list wins.
                        if (id.ToString().Contains(STR_TARGET_RPM))
                        {
                            target_rpm_id = id;
                            foundTargetRpm = true;
                        }
                        else if (id.ToString().Contains(STR_RPM))
                        {
                            rpm_id = id;
                            foundRpm = true;
                        }
                        else if (id.ToString().Contains(STR_ROTATE_INVALID))
                        {
                            rotate_invalid_id = id;
                            foundRotateInvalid = true;
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // An exception here is logged, and the result then depends on the flags set before
                // it.
                Logger.Instance.WriteTrace(e);
            }

            //どれかが見つからなかった場合
            if(!foundTargetRpm || !foundRpm || !foundRotateInvalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// rpm,target_rpm,fan_inv?の値を取得し、返す<br />
        /// </summary>
        /// <param name="projector">projectorオブジェクト</param>
        /// <param name="voltage_id">fan_volt_?に紐づくid</param>
        /// <param name="rpm">out rpmのDB値</param>
        /// <param name="target_rpm">out target_rpmのDB値</param>
        /// <param name="rotate_invalid">out fan_inv?のDB値</param>
        /// <returns>取得成功ならtrue,失敗ならfalse</returns>
        private bool getFanInfo(DeviceInfoBase projector, InternalDataId voltage_id, out ProjectorInternalData rpm, out ProjectorInternalData target_rpm, out ProjectorInternalData rotate_invalid)
        {
            //初期化
            rpm = null;
            target_rpm = null;
            rotate_invalid = null;

            //初期化
            InternalDataId rpm_id = InternalDataId.fan_rpm_1;
            // These IDs are only starting values for the ref parameters; they are read only when
            // getFanId returns true, and by then all three have been overwritten.
            InternalDataId target_rpm_id = InternalDataId.fan_target_rpm_1;
            InternalDataId rotate_invalid_id = InternalDataId.fan_inv_1;

            //rpm,target_rpm,fan_inv?のidを取得
            if (getFanId(voltage_id, ref rpm_id, ref target_rpm_id, ref rotate_invalid_id))
            {
                // Any of these reads may return null, and the check below turns that into false.
                rpm = projector.GetData(rpm_id);
                target_rpm = projector.GetData(target_rpm_id);
                rotate_invalid = projector.GetData(rotate_invalid_id);
            }

            //どれかがnullだった場合
            if (rpm == null || target_rpm == null || rotate_invalid == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 回転効率の計算
        /// </summary>
        /// <param name="rpm">out rpmのProjectorInternalDataオブジェクト</param>
        /// <param name="target_rpm">out target_rpmのProjectorInternalDataオブジェクト</param>
        /// <returns>rpm / target_rpm</returns>
        private double calcRotationEfficiency(ProjectorInternalData rpm, ProjectorInternalData target_rpm)
        {
            //rpm:実測値
            //target_rpm:目標値

            //target_rpmが0以外の場合
            if (rpm != null && target_rpm != null)
            {
                try
                {
                    // A zero target would divide to infinity or NaN, so it yields 0.0 instead.
                    // Example: rpm 1800 with target 2000 gives 0.9.
                    if (0 != target_rpm.ToDoubleValue())
                    {
                        return rpm.ToDoubleValue() / target_rpm.ToDoubleValue();
                    }
                }
                catch { }
            }

            // Also reached when either value is null or a conversion throws.
            return 0.0;
        }

        /// <summary>
        /// ファンの回転状態を取得
        /// </summary>
        /// <param name="rotate_invalid">out fan_inv?のProjectorInternalDataオブジェクト</param>
        /// <returns>ファンの回転状態</returns>
        private FanRotateStatus getFanRotateStatus(ProjectorInternalData rotate_invalid)
        {
            //変換できる場合
            if (rotate_invalid.Value is FanRotateStatus)
            {
                // The stored value is used only when it is already a FanRotateStatus; a value of
                // any other type is reported as OK.
                return (FanRotateStatus)rotate_invalid.Value;
            }

            //OKにしておく
            return FanRotateStatus.OK;
        }
    }
}

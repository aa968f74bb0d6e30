/*
 * Keeps the projector's power status current and uses it to time how long the projector has stayed
 * powered on without a break. UpdateInternalData saves the previous value and lets the base class
 * refresh the entry. It then converts the raw value to ProjectorPowerStatus and compares the old
 * and new status, which starts or clears the on-start time held in a ContinuousOperationPartsData
 * entry. IsOverUpperThreshold turns that start time into elapsed milliseconds and compares them
 * with the configured limit; CreateUpperLimitOverError builds the matching error. Whether the
 * feature is on, and its limit in minutes, are read from ConfigManager on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;
using Privatra.Comm.Projector;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] 電源状態の情報を更新するクラス
    /// </summary>
    internal class UpdatePowerStatusOperation : UpdateUpperLimitPartsOperation
    {
        // 常時ON連続動作チェック用情報

        // 1分
        private const uint ONE_MINUTES_MILLI_SEC = 60000 * 1;

        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdatePowerStatusOperation(List<ProjectorInternalData> dataList)
            : base(dataList)
        {
        }

        #endregion

        #region 内部 メソッド

        /// <summary>
        /// 内部データを更新する
        /// </summary>
        protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<Privatra.Comm.Projector.CommandBase> commands)
        {
            // Any exception here ends the update with nothing reported, and the entry keeps
            // whatever value it had reached.
            try
            {
                // The previous value has to be read before base.UpdateInternalData overwrites it.
                // It is normally the status converted on the last cycle, or null before any
                // reading, and the transition checks compare against it.
                object b_power_state = _internalDataList[0].Value;
                base.UpdateInternalData(projectorInfo, commands);
                
                // An invalid reading skips conversion and the timing bookkeeping, so the on-start
                // time keeps its current value.
                if (!_internalDataList[0].IsValueValid)
                {
                    return;
                }

                // Models whose data list declares PowerStatusMisCommand or WatchDogPowerStatus use
                // the MIS-command mapping; every other model uses ConvertPowerStatus.
                if (projectorInfo.ModelInformation.InternalDataList.List.Any(item => item.InternalDataId == InternalDataId.PowerStatusMisCommand || item.InternalDataId == InternalDataId.WatchDogPowerStatus))
                {
                    // 電源状態 (MISコマンド) or WatchDogからの
                    _internalDataList[0].Value = PjCommUtility.ConvertPowerStatusFromMISCommandResponse(_internalDataList[0].Value);
                }
                else
                {
                    // 電源状態 のビット位置が前モデルと変更となっているため変換する
                    _internalDataList[0].Value = PjCommUtility.ConvertPowerStatus(_internalDataList[0].Value);
                }

                // 常時ON連続動作チェック処理　パラメータ更新
                ContinuousOperationPartsData data = (_internalDataList[0] as ContinuousOperationPartsData);
                // Only a ContinuousOperationPartsData entry carries the on-start and elapsed
                // times, so any other entry type stops after conversion.
                if(data != null)
                {
                    setContinuousOperationCheckParameter(data, b_power_state);
                }
            }
            catch
            {
            }
        }

        #region [AW-xxx] 常時ON連続動作通知

        /// <summary>
        /// 指定値以上かどうかを判定する。
        /// </summary>
        /// <param name="projectorInfo">対象プロジェクタ情報</param>
        /// <param name="partsData">消耗品データ</param>
        /// <param name="partsDef">消耗品定義</param>
        /// <returns>指定値以上であればtrue、未満であればfalse</returns>
        protected override bool IsOverUpperThreshold(DeviceInfoBase projectorInfo, UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
        {
            // Only continuous-operation entries can pass; any other parts data returns false.
            if (partsData is ContinuousOperationPartsData)
            {
                // 常時ON連続動作
                double threshold;

                // When the feature is enabled, the configured value replaces the entry's
                // Threshold. When it is disabled, the start time is cleared, so a later enable
                // begins counting from a fresh start.
                if (isEnableContinuousOperation(out threshold))
                {
                    partsData.Threshold = threshold;
                    // Example: a 60-minute setting gives 3,600,000 ms, and an elapsed time of
                    // 3,600,000 ms or more returns true.
                    if (threshold <= getElapsedTime((ContinuousOperationPartsData)partsData))
                    {
                        return true;
                    }
                }
                else
                {
                    // 無効にする場合は配置開始時刻を初期化する
                    clearOnStartTime((ContinuousOperationPartsData)partsData);
                }
            }


            return false;
        }

        /// <summary>
        /// 指定値以上になった時に、分析情報に出力する内容を返す。
        /// </summary>
        /// <returns>エラーの場合はnull</returns>
        protected override ErrorStatus CreateUpperLimitOverError(UpperLimitPartsData partsData, UpperLimitPartsDefinition partsDef)
        {
            // An error is produced only when GetErrorType maps the definition's type to something
            // other than Undefined and the entry is continuous-operation data; in every other case
            // null is returned.
            ErrorType error = GetErrorType(partsDef.Type);
            if (error != ErrorType.Undefined && partsData is ContinuousOperationPartsData)
            {
                // 常時ON連続動作
                ContinuousOperationPartsData continuousPartsData = (ContinuousOperationPartsData)partsData;
                return new ErrorStatusContinuousOperation(error, partsDef.DetailMessageId, partsDef.ProcedureMessageId, new ErrorStatusValue(continuousPartsData));
            }
            
            return null;
        }

        /// <summary>
        /// 常時ON連続動作チェック用の配置開始時刻を設定する
        /// </summary>
        /// <param name="parts">通知部品</param>
        private void setOnStartTime(ContinuousOperationPartsData parts)
        {
            // Does nothing while the feature is disabled, so no start time is recorded then.
            // isNotCountStartConfigOnAndStateOn starts the count on a later cycle once the feature
            // is enabled.
            if (isEnableContinuousOperation())
            {
                parts.OnStartTime = DateTime.Now;
                // 配置経過時刻をクリアする
                parts.ElapsedTime = 0;
            }
        }

        /// <summary>
        /// 常時ON連続動作チェック用の配置開始時刻をクリアする
        /// </summary>
        /// <param name="parts">通知部品</param>
        private void clearOnStartTime(ContinuousOperationPartsData parts)
        {
            // DateTime.MinValue marks "not counting"; getElapsedTime and
            // isNotCountStartConfigOnAndStateOn both test for it.
            parts.OnStartTime = DateTime.MinValue;
            // 配置経過時刻をクリアする
            parts.ElapsedTime = 0;
        }

        /// <summary>
        /// 常時ON連続動作チェック用の配置開始時刻の設定を行う
        /// </summary>
        /// <param name="parts">更新する情報</param>
        /// <param name="b_power_state">更新前の電源情報</param>
        private void setContinuousOperationCheckParameter(ContinuousOperationPartsData parts, object b_power_state)
        {
            // Because Unknown is not PowerOn, a first reading of PowerOn with no earlier value
            // counts as a change into PowerOn and starts the timer. The three checks below run in
            // order and at most one acts.
            if (b_power_state == null) {
                // 停電検知時は OFF して無い前提で処理する。
                b_power_state = ProjectorPowerStatus.Unknown;
            }

            // 更新後の数値が入っているので、
            // 更新前の数値(b_power_state)と比較して判断する
            if (isChangeStateOtherToOn(b_power_state, _internalDataList[0].Value))
            {
                //  更新前：STR以外      更新後：STR状態
                setOnStartTime(parts);
            }
            else if (isChangeStateOnToOther(b_power_state, _internalDataList[0].Value))
            {
                //  更新前：STR状態      更新後：STR以外
                clearOnStartTime(parts);
            }
            else if (isNotCountStartConfigOnAndStateOn(parts, _internalDataList[0].Value))
            {
                //  　更新前がEnable:Falseかつ更新後がSTR状態かつ
                //    配置時刻情報が更新されていない場合
                //    1:EnableConfig:True
                //    2:configのTimeMinをつけてdurationの状態で自動終了
                //    3:configのEnableをFalseに変更
                //    4:再度configのTimeMinにはOFF経過時間が設定されているのでEnableをTrue
                //    5:再度Config:trueになっても電源はOFF状態なので配置時刻が開始されていない
                //    以上の状況の処置方法を追加する。

                // 配置時刻をリセット
                setOnStartTime(parts);
            }
        }
        /// <summary>
        /// 電源状態がSTR以外からSTR状態に変化したか判定する。
        /// </summary>
        /// <param name="b_power_state">更新前の電源状態</param>
        /// <param name="now_power_state">更新後の電源状態</param>
        /// <returns>STR以外からSTR状態に変化したらTrue。それ意外はFalse。</returns>
        private bool isChangeStateOtherToOn(object b_power_state, object now_power_state)
        {
            // Both values must already be ProjectorPowerStatus. An unconverted raw value, such as
            // one left by an invalid earlier reading, makes this check false.
            if (b_power_state is ProjectorPowerStatus && now_power_state is ProjectorPowerStatus)
            {
                ProjectorPowerStatus b_state = (ProjectorPowerStatus)b_power_state;
                ProjectorPowerStatus now_state = (ProjectorPowerStatus)now_power_state;
                // Unknown to PowerOn returns true. PowerOn to PowerOn returns false, so a steady
                // on state does not restart the timer.
                if (ProjectorPowerStatus.PowerOn != b_state && ProjectorPowerStatus.PowerOn == now_state)
                {
                    // 更新前はSTR状態以外、更新後はSTR状態に変化したら配置時刻設定
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 電源状態がSTR状態からSTR以外に変化したか判定する。
        /// </summary>
        /// <param name="b_power_state">更新前の電源状態</param>
        /// <param name="now_power_state">更新後の電源状態</param>
        /// <returns>STR状態からSTR以外に変化したらTrue。それ意外はFalse。</returns>
        private bool isChangeStateOnToOther(object b_power_state, object now_power_state)
        {
            if (b_power_state is ProjectorPowerStatus && now_power_state is ProjectorPowerStatus)
            {
                ProjectorPowerStatus b_state = (ProjectorPowerStatus)b_power_state;
                ProjectorPowerStatus now_state = (ProjectorPowerStatus)now_power_state;
                // PowerOn to any other status, Unknown included, returns true, and the caller
                // clears the timer.
                if (ProjectorPowerStatus.PowerOn == b_state && ProjectorPowerStatus.PowerOn != now_state)
                {
                    // 更新前はSTR状態、更新後はSTR状態以外
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 電源状態がSTR状態で、且つ常時ON連続動作設定（ConfigManager.Instance.AdvanceWarningConfig）
        /// のEnableNotifyContinuousOperationInfomation == True
        /// で、且つ配置開始時間が未設定であるか判定する。
        /// 本条件を満たした場合には配置開始時間を設定する。
        /// </summary>
        /// <param name="parts">更新する情報</param>
        /// <param name="now_power_state">更新後の電源情報</param>
        /// <returns>true:条件を満たす、false:条件を満たさない</returns>
        private bool isNotCountStartConfigOnAndStateOn(ContinuousOperationPartsData parts, object now_power_state)
        {
            if (now_power_state is ProjectorPowerStatus)
            {
                ProjectorPowerStatus state = (ProjectorPowerStatus)now_power_state;
                // Covers a projector that was already on while the feature was off. The first
                // cycle that sees PowerOn, an enabled feature and no start time starts the count
                // from now. After that OnStartTime is no longer MinValue, so this fires only once
                // per stretch of on time.
                if (ProjectorPowerStatus.PowerOn == state && isEnableContinuousOperation() 
                    && DateTime.MinValue == parts.OnStartTime)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 常時ON連続動作通知が有効か
        /// </summary>
        /// <returns>true:有効、false:無効</returns>
        private bool isEnableContinuousOperation()
        {
            // Read afresh on each call, so a changed setting applies from the next cycle.
            return ConfigManager.Instance.AdvanceWarningConfig.Notification.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation;
        }

        /// <summary>
        /// 常時ON連続動作通知が有効か
        /// </summary>
        /// <param name="threshold">閾値[ms]</param>
        /// <returns>true:有効、false:無効</returns>
        private bool isEnableContinuousOperation(out double threshold)
        {
            ContinuousOperationConfig config = ConfigManager.Instance.AdvanceWarningConfig.Notification.ContinuousOperationConfig;
            // The threshold is calculated even when the feature is disabled; IsOverUpperThreshold
            // uses it only in the enabled case.
            threshold = config.ContinuousOperationTimeMinutes * ONE_MINUTES_MILLI_SEC;
            return config.EnableNotifyContinuousOperationInfomation;
        }

        /// <summary>
        /// 現在の連続動作時間を返す
        /// </summary>
        /// <param name="parts">部品データ</param>
        /// <returns>連続動作時間 (ms)</returns>
        private double getElapsedTime(ContinuousOperationPartsData parts)
        {

            // While counting, elapsed time is recalculated from the start time, e.g. a start at
            // 10:00 checked at 10:45 gives 2,700,000 ms. When not counting, the stored ElapsedTime
            // is returned, and clearOnStartTime and setOnStartTime both reset it to 0.
            if (DateTime.MinValue != parts.OnStartTime)
            {
                // プロジェクタが起動済みなら配置時間を更新(ms)
                TimeSpan ts = DateTime.Now - parts.OnStartTime;
                // Storing the result means the entry holds the elapsed time from the latest check.
                parts.ElapsedTime = ts.TotalMilliseconds;
            }
            return parts.ElapsedTime;
        }

        #endregion
        #endregion
    }
}

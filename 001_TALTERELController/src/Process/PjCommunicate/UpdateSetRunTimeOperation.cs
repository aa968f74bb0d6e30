/*
 * Derives a lamp run-time value for SetRuntimeLampPartsData from the lamp hours reported by
 * LampInfoCommand. When no such entry exists, the pre-warning base update runs instead. A new
 * value is computed on the first reading and again once the configured update period has passed.
 * Between those points the entries are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;

using Privatra.Comm.Projector;
using Privatra.Comm.Projector.PjLink;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] 'SetRuntimeLamp'情報を更新するクラス
    /// </summary>
    internal class UpdateSetRunTimeOperation : UpdatePreWarningPartsOperation
    {
        public const int DEFAULT_SETRUNTIMELAMP_UPDATE_PERIOD_MINUTES = 60;

        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateSetRunTimeOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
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
            if (_internalDataList.Exists(item => item is SetRuntimeLampPartsData))
            {
                updateSetRuntimeByLampTime(projectorInfo, commands);
            }
            else
            {
                base.UpdateInternalData(projectorInfo, commands);
            }
        }

        private void updateSetRuntimeByLampTime(DeviceInfoBase deviceInfo, List<CommandBase> commands)
        {
            LampInfoCommand lampInfoCommand = commands.Find(item => item is LampInfoCommand) as LampInfoCommand;
            SetRuntimeLampPartsData setRuntime = _internalDataList.Find(item => item is SetRuntimeLampPartsData) as SetRuntimeLampPartsData;

            // A missing or invalid lamp response, or no run-time entry, marks every entry invalid
            // for this cycle.
            if (lampInfoCommand == null || !lampInfoCommand.Valid || setRuntime == null)
            {
                _internalDataList.ForEach(item => { item.IsValueValid = false; });
                return;
            }

            // Each lamp's Time string is parsed as a double; a non-numeric string throws
            // FormatException out of this method.
            double[] lampTimes = lampInfoCommand.Status.ToList().ConvertAll(item => double.Parse(item.Time)).ToArray();

            double newValue;
            // Lamp times and the new value are stored only when a value was computed.
            if (tryGetSetRuntimeLamp(deviceInfo, setRuntime, lampInfoCommand.Number, lampTimes, out newValue))
            {
                setRuntime.SetLampTime(lampTimes);
                _internalDataList.ForEach(item =>
                {
                    item.Value = newValue;
                    item.IsValueValid = true;
                });
            }
        }

        private bool tryGetSetRuntimeLamp(DeviceInfoBase device, SetRuntimeLampPartsData oldValue, int lampNum, double[] lampTimes, out double newValue)
        {
            // With no value yet (0 or less), the count starts from the largest lamp time, e.g.
            // times 1200 and 800 give 1200.
            if (oldValue.ToDoubleValue() <= 0)
            {
                newValue = lampTimes.Max();
                return true;
            }
            else if (DateTime.Now.Subtract(oldValue.LastUpdate).TotalMinutes < AppConfigManager.Instance.Config.SetRuntimeLampUpdatePeriodMinutes)
            {
                // 直近使用済みの値の間は計算をしない
                newValue = oldValue.ToDoubleValue();
                // Inside the update period this returns false, so no entry is changed, including
                // its IsValueValid flag.
                return false;
            }

            // Once the period has passed, GetUpdatedValue computes the new value from the lamp
            // count and the reported times, and the caller writes it to every entry as valid.
            newValue = oldValue.GetUpdatedValue(lampNum, lampTimes);
            return true;
        }

        #endregion
    }
}

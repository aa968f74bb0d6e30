/*
 * Sends a reset command to a projector, but only when its model lists the projector feature part
 * and the device is in standby. It first scans the model's parts list. It then runs a nested
 * power-state query. Only when both checks pass does it send the reset command from
 * DefinitionManager through the base class's command helper. Every outcome, including a thrown
 * exception, ends as an ErrorId in _result.
 */
using System.Linq;
using TALTEREL.Control;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// プロジェクター機器写像操作
    /// "機器のリセット"
    /// </summary>
    internal class ResetPowerControlOperation: DeviceControlOperation
    {
        /// <summary>
        /// 操作名 - "ResetPower"
        /// </summary>
        private const string CONTROL_NAME = "ResetPower";

        /// <summary>
        /// 機能部ID - "プロジェクター機能"
        /// </summary>
        private const string FEATURE_PARTSID = "PS003";

        /// <summary>
        /// 対象とされる内部データの一覧を返します。
        /// </summary>
        /// <remarks>本メソッドによって返された一覧が変化した場合、
        /// 本オペレーションによって確保される内部データのロックを解除して
        /// 対象とされる内部データを書き換えます。</remarks>
        protected override InternalDataId[] _TargetDatas
        {
            // A new one-element array is built on each read, naming POWER_STATE as the only target
            // internal data.
            get { return new[] { InternalDataId.POWER_STATE }; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">機器情報</param>
        /// <param name="className">操作名</param>
        public ResetPowerControlOperation(DeviceInfoBase device, ControlOperationClassName className)
            : base(device, className) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">機器情報</param>
        public ResetPowerControlOperation(DeviceInfoBase device)
            : base(device, new ControlOperationClassName(CONTROL_NAME)) { }

        /// <summary>
        /// 機器の写像操作を実行します。
        /// </summary>
        protected override void Execute()
        {
            try
            {
                //プロジェクター機能をもたないモデルで、この操作を起動した場合
                if (!_projector.ModelInformation.Parts.List.Any(p => p.PartsId == FEATURE_PARTSID))
                {
                    //機能未定義エラーの結果設定で終了
                    _result = ErrorId.OperationFunctionNotDefined;
                    return;
                }

                //プロジェクター製品の場合は、機器が待機中でない時は実行してはならないので、現在の電源状況を確認
                var getStateOp = new GetPowerStateOperation(_projector);
                // The nested query must succeed before IsStandby can be read. Any failure code it
                // returns is passed on unchanged as this operation's result.
                _result = getStateOp.Start();
                if (_result != ErrorId.NoError)
                {
                    return;
                }

                //待機状態でない場合は、エラーを返して終了する
                if (!getStateOp.IsStandby)
                {
                    // In any state other than standby, the reset command is not sent and the
                    // request is denied.
                    _result = ErrorId.RequestDeniedInCurrentStatus;
                    return;
                }

                //"機器のリセット"コマンドを送信します。
                object response;
                // The response object is not inspected. Only the error ID from sending the command
                // becomes the result.
                _result = getCommandResponse(DefinitionManager.Instance.GetResetPowerCommand(), out response);
            }
            catch (System.Exception)
            {
                // An exception from any step, including the parts check, is reported as
                // InternalError instead of being thrown to the caller.
                _result = ErrorId.InternalError;
            }
        }
    }
}

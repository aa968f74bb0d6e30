/*
 * Runs a list of control operations against one device on the base class's thread and reports one
 * result per operation through ControlFinished. The constructor builds each operation by
 * reflection from its class name; a name that cannot be instantiated leaves a null entry, which is
 * skipped both when running and when collecting results. OnExecute first runs
 * CheckDifferentDeviceOperation, then runs the operations in list order. It stops at the first
 * failure or as soon as _isModelChanged is set. ControlFinished is raised in a finally block, so
 * listeners get results even when an early return or an exception ends the run.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

using TALTEREL.Control;
using TALTEREL.Controller.Process.PjCommunicate;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// ディスプレイ制御プロセス
    /// </summary>
    internal class DeviceControlProcess : PjCommunicateProcessBase
    {
        #region Event

        /// <summary>
        /// ディスプレイ制御終了イベント
        /// </summary>
        public event ControlFinishedEventHandler? ControlFinished;

        #endregion

        #region Field

        /// <summary>
        /// May hold null entries for class names that createOperation could not instantiate.
        /// </summary>
        List<DeviceControlOperation> _operationList = new List<DeviceControlOperation>();
        private Guid _resultDataListId = Guid.Empty;

        #endregion

        #region Public Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="controlList">制御一覧</param>
        public DeviceControlProcess(DeviceInfoBase device, List<ControlOperationClassName> controlList, Guid resultDataListId)
            : base(device, CommProcessType.Control)
        {
            foreach (var c in controlList)
            {
                // _projector comes from the base constructor, which runs first, so it is already
                // set here.
                _operationList.Add(createOperation(_projector, c));
            }

            _resultDataListId = resultDataListId;
        }

        #endregion

        /// <summary>
        /// 処置開始
        /// </summary>
        protected override void OnExecute()
        {
            try
            {
                //フレームウェアバージョン取得　
                CheckDifferentDeviceOperation checkDifferentDeviceOperation = new(_projector);
                _result = checkDifferentDeviceOperation.Start();
                // 安全性チェック
                if (ErrorId.AllPowerOnShootTable_OK != _result)
                {
                    // Returning here still runs the finally block, so ControlFinished reports this
                    // check's error for every operation.
                    return;
                }
                else
                {//何かしたらの処置を実行
                    foreach (var o in _operationList)
                    {
                        // 他装置の場合は処理終了
                        if (_isModelChanged)
                        {
                            _result = ErrorId.AllPowerOnShootTable_GetFirmwareVersion_Error;
                            return;
                        }
                        if (o == null)
                            continue;
                        // Each operation overwrites _result, so after the loop it holds the last
                        // operation's status.
                        _result = o.Start();

                        // 処理失敗なら復帰
                        if (ErrorId.AllPowerOnShootTable_OK != _result)
                            return;
                    }

                    // すべて成功
                    _result = ErrorId.AllPowerOnShootTable_OK;
                }

            }
            finally
            {
                OnControlFinished(getOperationResults(_result));
            }
        }
        



        /// <summary>
        /// 制御終了
        /// </summary>
        /// <param name="commResults">通信結果</param>
        public void OnControlFinished(List<ControlOperationResult> commResults)
        {
            if (ControlFinished != null)
            {
                // The event args carry the list ID given to the constructor, the device ID and one
                // result per non-null operation.
                var e = new ControlFinishedEventArgs(_resultDataListId, _projector.Id, commResults);
                ControlFinished(this, e);
            }
        }

        /// <summary>
        /// 処理オペレーション作成
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="className">クラス名</param>
        /// <returns>処理オペレーション</returns>
        private static DeviceControlOperation? createOperation(DeviceInfoBase device, ControlOperationClassName className)
        {
            try
            {
                var type = Type.GetType(className.ClassName);
                var ary = new object?[] { device, className };
                // The type's constructor must accept the device and the class-name object, in that
                // order. An unknown name makes Type.GetType return null, CreateInstance then
                // throws, and the exception is logged below.
                return (DeviceControlOperation?)Activator.CreateInstance(type, ary);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            return null;
        }

        /// <summary>
        /// 制御処理結果の一覧取得を取得します
        /// </summary>
        /// <param name="error">共通エラーID</param>
        /// <returns>制御処理結果</returns>
        protected List<ControlOperationResult> getOperationResults(ErrorId error)
        {
            List<ControlOperationResult> results = new List<ControlOperationResult>();

            foreach (var op in _operationList)
            {
                if (op != null)
                {
                    // Example: with three operations where the second fails with error E, every
                    // operation reports E, including the first one that succeeded. Only an overall
                    // OK lets each operation report its own CommandResult.
                    ErrorId result = error == ErrorId.AllPowerOnShootTable_OK ? op.CommandResult : error;
                    results.Add(new ControlOperationResult(op.ClassName.Control, result));
                }
            }

            return results;
        }
    }
}

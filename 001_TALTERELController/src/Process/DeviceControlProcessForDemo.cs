/*
 * Demo variant of the device control process that contacts no device. OnExecute sets the result to
 * OK and raises ControlFinished at once, so each built operation reports its CommandResult as it
 * stands, even though its Start was never called.
 */
using System;
using System.Collections.Generic;

using TALTEREL.Control;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// ディスプレイ制御プロセス
    /// </summary>
    internal class DeviceControlProcessForDemo : DeviceControlProcess
    {
        #region Public Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="controlList">制御一覧</param>
        public DeviceControlProcessForDemo(ProjectorInformation.DeviceInfoBase device, List<ControlOperationClassName> controlList, Guid resultDataListId)
            : base(device, controlList, resultDataListId)
        {
        }

        #endregion

        /// <summary>
        /// 処置開始
        /// </summary>
        protected override void OnExecute()
        {
			try
			{
				_result = ErrorId.AllPowerOnShootTable_OK;
            }
			finally
			{
				OnControlFinished(getOperationResults(_result));
			}
        }
    }
}

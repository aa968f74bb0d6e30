/*
 * Process that sends a schedule list through CameraCalibrationSetScheduleListOperation.
 * StartProcessSync takes the list as its argument and ignores the stored one. OnExecute sends
 * whatever SetSchListInfo stored last, or an empty list if SetSchListInfo was never called. Both
 * paths record the ErrorId in _result.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;
using System.Collections.Generic;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    internal class CameraCalibrationSetScheduleListProcess : CameraCalibrationCommunicateProcessBase
    {
        #region 定数

        public static readonly int TIME_OUT = 20 * 1000; // デフォルトのタイムアウト時間[ms]

        #endregion 定数

        #region メンバ
                /// <summary>
                /// The field starts as an empty list, so an OnExecute run without a prior
                /// SetSchListInfo sends a schedule list with no entries.
                /// </summary>
                private List<IxritecScheduleInfo> _lstInfo = new List<IxritecScheduleInfo>();


        #endregion メンバ

        #region コンストラクタ
        
        public CameraCalibrationSetScheduleListProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type) : base(cameraCalibration, type)
        {
        }

        #endregion コンストラクタ

        #region メソッド
        public void SetSchListInfo(List<IxritecScheduleInfo> lstInfo)
        {
            // Only the reference is stored, so OnExecute sees later changes to the caller's list.
            // Outside stand-alone mode, a null here makes the operation end with ERR_SYSTEM_ERROR.
            _lstInfo = lstInfo;
        }
        /// <summary>
        /// プロセス同期開始
        /// </summary>
        public void StartProcessSync(List<IxritecScheduleInfo> lstInfo)
        {
                CameraCalibrationSetScheduleListOperation operation = new CameraCalibrationSetScheduleListOperation(CameraCalibration, TIME_OUT);
                    _result = operation.Start(lstInfo);
        }
        /// <summary>
        /// プロセス動作チェック
        /// </summary>
        protected override void OnExecute()
        {
            CameraCalibrationSetScheduleListOperation operation = new CameraCalibrationSetScheduleListOperation(CameraCalibration, TIME_OUT);
            _result = operation.Start(_lstInfo);
        }

        #endregion メソッド
    }
}

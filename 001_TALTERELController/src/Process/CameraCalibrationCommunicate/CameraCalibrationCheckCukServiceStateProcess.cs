/*
 * Process that reads the CUK web service state through
 * CameraCalibrationCheckCukServiceStateOperation. StartProcessSync runs the operation on the
 * caller's thread, and the OnExecute override runs it when the base class executes the process.
 * Both paths store the returned ErrorId in _result, and the state itself is written into the base
 * class's CameraCalibrationInfo.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    internal class CameraCalibrationCheckCukServiceStateProcess : CameraCalibrationCommunicateProcessBase
    {
        #region 定数

        /// <summary>
        /// 20 * 1000 = 20000 ms. The operation hands this timeout to the communication object for
        /// its request.
        /// </summary>
        public static readonly int TIME_OUT = 20 * 1000; // デフォルトのタイムアウト時間[ms]

        #endregion 定数

        #region メンバ

        private CameraCalibrationInfo _cameraCalibrationInfo;

        #endregion メンバ

        #region コンストラクタ
        
        public CameraCalibrationCheckCukServiceStateProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type) : base(cameraCalibration, type)
        {
            _cameraCalibrationInfo = cameraCalibration;
        }

        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// プロセス同期開始
        /// </summary>
        public void StartProcessSync()
        {
                // This blocks the caller until the request finishes. Each call builds a new
                // operation, so no state carries over between runs apart from what is written into
                // CameraCalibration.
                CameraCalibrationCheckCukServiceStateOperation operation = new CameraCalibrationCheckCukServiceStateOperation(CameraCalibration, TIME_OUT);
                    _result = operation.Start();
        }
        /// <summary>
        /// プロセス動作チェック
        /// </summary>
        protected override void OnExecute()
        {
            CameraCalibrationCheckCukServiceStateOperation operation = new CameraCalibrationCheckCukServiceStateOperation(CameraCalibration, TIME_OUT);
            _result = operation.Start();
        }

        #endregion メソッド
    }
}

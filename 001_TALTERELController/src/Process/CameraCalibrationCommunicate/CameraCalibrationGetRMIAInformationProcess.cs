/*
 * Process that fetches RMIA information through CameraCalibrationGetRMIAInformationOperation.
 * StartProcessSync runs it on the caller's thread, and OnExecute runs it for the base class. Both
 * record only the ErrorId in _result. The returned text is written by the operation into
 * CameraCalibrationInfo.Instance.RMIAInformationData.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    internal class CameraCalibrationGetRMIAInformationProcess : CameraCalibrationCommunicateProcessBase
    {
        #region 定数

        /// <summary>
        /// The timeout is 20000 ms. It is passed unchanged to the operation and from there to the
        /// communication object.
        /// </summary>
        public static readonly int TIME_OUT = 20 * 1000; // デフォルトのタイムアウト時間[ms]

        #endregion 定数

        #region メンバ

        private CameraCalibrationInfo _cameraCalibrationInfo;

        #endregion メンバ

        #region コンストラクタ
        
        public CameraCalibrationGetRMIAInformationProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type) : base(cameraCalibration, type)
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
                // This blocks the caller until the request returns. Each call builds a new
                // operation, and the result data is read afterwards from
                // CameraCalibrationInfo.Instance.
                CameraCalibrationGetRMIAInformationOperation operation = new CameraCalibrationGetRMIAInformationOperation(CameraCalibration, TIME_OUT);
                    _result = operation.Start();
        }
        /// <summary>
        /// プロセス動作チェック
        /// </summary>
        protected override void OnExecute()
        {
            CameraCalibrationGetRMIAInformationOperation operation = new CameraCalibrationGetRMIAInformationOperation(CameraCalibration, TIME_OUT);
            _result = operation.Start();
        }

        #endregion メソッド
    }
}

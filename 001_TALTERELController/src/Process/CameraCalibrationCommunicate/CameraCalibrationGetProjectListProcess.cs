/*
 * Process that fetches the project list through CameraCalibrationGetProjectListOperation.
 * StartProcessSync runs it on the caller's thread, and OnExecute runs it for the base class. Both
 * keep only the ErrorId in _result. The list text is written by the operation into
 * CameraCalibrationInfo.Instance.ProjectListData.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    internal class CameraCalibrationGetProjectListProcess : CameraCalibrationCommunicateProcessBase
    {
        #region 定数

        /// <summary>
        /// The timeout is 20000 ms. Each new operation gets it and passes it on to the
        /// communication object.
        /// </summary>
        public static readonly int TIME_OUT = 20 * 1000; // デフォルトのタイムアウト時間[ms]

        #endregion 定数

        #region メンバ

        private CameraCalibrationInfo _cameraCalibrationInfo;

        #endregion メンバ

        #region コンストラクタ
        
        public CameraCalibrationGetProjectListProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type) : base(cameraCalibration, type)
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
                // This blocks until the request returns. A fresh operation is built on every call,
                // and the project list is read afterwards from CameraCalibrationInfo.Instance.
                CameraCalibrationGetProjectListOperation operation = new CameraCalibrationGetProjectListOperation(CameraCalibration, TIME_OUT);
                    _result = operation.Start();
        }
        /// <summary>
        /// プロセス動作チェック
        /// </summary>
        protected override void OnExecute()
        {
            CameraCalibrationGetProjectListOperation operation = new CameraCalibrationGetProjectListOperation(CameraCalibration, TIME_OUT);
            _result = operation.Start();
        }

        #endregion メソッド
    }
}

/*
 * Fetches the project list from the server and stores it as text in ProjectListData. The info it
 * uses is CameraCalibrationInfo.Instance, which supplies both the credentials and the place the
 * data is written. In stand-alone mode no request is sent and ERR_NONE is returned. A failed call
 * still overwrites ProjectListData, and exceptions become ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationGetProjectListOperation
    /// </summary>
    internal class CameraCalibrationGetProjectListOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationGetProjectListOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
        {
            if (cameraCalibrationInfo == null)
            {
                throw new ArgumentNullException();
            }
            // The argument is only checked for null. From here on the operation reads and writes
            // CameraCalibrationInfo.Instance, whatever instance the caller passed.
            _cameraCalibrationInfo = CameraCalibrationInfo.Instance;
            _timeOut = timeOut;
        }

        /// <summary>
        /// プロセス実行開始する
        /// </summary>
        public ErrorId Start()
        {

            ErrorId errorId = ErrorId.ERR_NONE;

            try
            {
                // 条件チェック
                if (_cameraCalibrationInfo == null)
                {
                    throw new InvalidOperationException();
                }
                // スタンドアロンならば処理しない
                if (ApplicationMode.StandAlone == ApplicationInfo.Mode)
                {
                    // No request is sent in stand-alone mode, so ProjectListData keeps its
                    // previous text while ERR_NONE is returned.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication communication
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password, _timeOut);

                string ret = string.Empty;
                // MMCSとの通信処理
                var command_result = communication.GetProjectList(out ret);
                // This is written before the result is checked. A failed or timed-out request
                // therefore also replaces ProjectListData with whatever the library put in the out
                // argument.
                _cameraCalibrationInfo.ProjectListData = ret;
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(command_result);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // An exception before the mapping leaves the error id at ERR_NONE, so it is
                // reported as ERR_SYSTEM_ERROR after being traced.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}

/*
 * Sends one request that reads the CUK web service state and stores it in the given
 * CameraCalibrationInfo. In stand-alone mode Start returns ERR_NONE at once. Otherwise it builds a
 * communication object from the session id, user name, password and timeout, and maps the call's
 * result to an ErrorId. The state is written only on success, and any exception is logged and
 * reported as ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationCheckCukServiceStateOperation
    /// </summary>
    internal class CameraCalibrationCheckCukServiceStateOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationCheckCukServiceStateOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
        {
            if (cameraCalibrationInfo == null)
            {
                throw new ArgumentNullException();
            }
            _cameraCalibrationInfo = cameraCalibrationInfo;
            _timeOut = timeOut;
        }

        /// <summary>
        /// プロセス実行開始する
        /// </summary>
        public ErrorId Start()
        {
            ErrorId errorId = ErrorId.ERR_NONE;
            Guid guid = Guid.Empty;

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
                    // In stand-alone mode no request is sent and ERR_NONE is returned.
                    // CukWebServiceState keeps whatever value it had before.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication eventLog
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password, _timeOut);

                bool cukWebServiceState = false;
                // MMCSとの通信処理
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(eventLog.CheckCukServiceState(out cukWebServiceState));
                // The state is copied only when the mapped result is ERR_NONE. So a timeout, login
                // failure or server error leaves the earlier CukWebServiceState unchanged.
                if (errorId == ErrorId.ERR_NONE)
                {
                    _cameraCalibrationInfo.CukWebServiceState = cukWebServiceState;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // An error code already set before the exception is kept. Otherwise, for example
                // when the communication object's constructor throws, the method reports
                // ERR_SYSTEM_ERROR after writing the trace.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}

/*
 * Sends the end request for the camera-calibration session held in the given
 * CameraCalibrationInfo. The request uses the stored session id, user name and password, and it
 * writes nothing back into the info. In stand-alone mode no request is sent and ERR_NONE is
 * returned. Exceptions are logged and become ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationCukEndOperation
    /// </summary>
    internal class CameraCalibrationCukEndOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationCukEndOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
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
                    // Returns ERR_NONE without contacting the server, so in stand-alone mode an
                    // end call always appears to succeed.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication instance
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password, _timeOut);

                // MMCSとの通信処理
                var response = instance.End();
                // End returns no data, so only its result code decides the return value.
                // CameraCalibrationCommUtility does the mapping, for example Timeout becomes
                // ERR_CUK_TIMEOUT.
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(response);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // A code set before the exception is kept. Otherwise the caller gets
                // ERR_SYSTEM_ERROR, and the exception itself only appears in the trace log.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}

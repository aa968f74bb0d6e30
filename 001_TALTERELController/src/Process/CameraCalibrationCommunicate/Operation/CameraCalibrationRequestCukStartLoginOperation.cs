/*
 * Opens a camera-calibration session. It sends the start request with the stored user name and
 * password, writes the returned Guid into SessionId, and treats a returned Guid.Empty as Conflict.
 * The other operations build their communication objects from this SessionId, so this call comes
 * first. In stand-alone mode nothing is sent and ERR_NONE is returned, and exceptions become
 * ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationRequestCukStartLoginOperation
    /// </summary>
    internal class CameraCalibrationRequestCukStartLoginOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationRequestCukStartLoginOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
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
                    // In stand-alone mode no session is opened and SessionId keeps its previous
                    // value, yet the caller sees ERR_NONE.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication instance
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password, _timeOut);

                // MMCSとの通信処理
                var response = instance.Start(out guid);
                // SessionId is overwritten before the check below. So even a rejected start
                // replaces the previous session id with what the library returned.
                _cameraCalibrationInfo.SessionId = guid;
                if (guid == Guid.Empty)
                {
                    // A start that returns Guid.Empty is treated as Conflict whatever result the
                    // library reported. ErrorId then becomes ERR_CUK_NOSETTINGITEM instead of
                    // ERR_NONE.
                    response = Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunicationResult.Conflict;
                }
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(response);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                if (errorId == ErrorId.ERR_NONE)
                {
                    // This is reached only before the error id is set, so any exception from the
                    // start request or the SessionId setter becomes ERR_SYSTEM_ERROR.
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }
            return errorId;
        }
    }
}

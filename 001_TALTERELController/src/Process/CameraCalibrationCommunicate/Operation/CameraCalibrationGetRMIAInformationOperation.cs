/*
 * Fetches RMIA information as text and stores it in RMIAInformationData. The info it uses is
 * CameraCalibrationInfo.Instance, which supplies both the credentials and the place the data is
 * written. In stand-alone mode no request is sent and ERR_NONE is returned. Otherwise the call's
 * result is mapped through CameraCalibrationCommUtility, and exceptions become ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationGetRMIAInformationOperation
    /// </summary>
    internal class CameraCalibrationGetRMIAInformationOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationGetRMIAInformationOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
        {
            if (cameraCalibrationInfo == null)
            {
                throw new ArgumentNullException();
            }
            // The constructor argument is only tested for null. Start always works on the shared
            // CameraCalibrationInfo.Instance, not on the object that was passed in.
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
                    // No request is made in stand-alone mode, so RMIAInformationData is left as it
                    // was and the method returns ERR_NONE.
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
                var command_result = communication.GetRMIAInformation(out ret);
                // This is stored before the result check, so even an unsuccessful request
                // overwrites RMIAInformationData with the out value from the library.
                _cameraCalibrationInfo.RMIAInformationData = ret;
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(command_result);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // An exception during the request or the setter reaches this block before any
                // error id is set, so the caller gets ERR_SYSTEM_ERROR.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}

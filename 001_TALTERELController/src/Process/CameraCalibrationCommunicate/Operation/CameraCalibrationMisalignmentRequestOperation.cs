/*
 * Sends a misalignment request for one project. It uses the longer communication constructor with
 * RequestProjectName, AdjustmentItems and Target from the given CameraCalibrationInfo. The numeric
 * answer is written to MisalignmentRequestResult, and the call's result code is mapped to an
 * ErrorId. In stand-alone mode no request is sent and ERR_NONE is returned, and exceptions are
 * logged and reported as ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationMisalignmentRequestOperation
    /// </summary>
    internal class CameraCalibrationMisalignmentRequestOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationMisalignmentRequestOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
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
                    // In stand-alone mode this returns ERR_NONE at once, so
                    // MisalignmentRequestResult keeps the value from an earlier request.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication communication
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password,
                        _cameraCalibrationInfo.RequestProjectName,
                        _cameraCalibrationInfo.AdjustmentItems,
                        _cameraCalibrationInfo.Target,
                        _timeOut);

                // MMCSとの通信処理
                int ret = 0;
                var command_result = communication.MisalignmentRequest(out ret);
                // The answer is stored before the result code is mapped. MisalignmentRequestResult
                // is therefore replaced after every completed call, including failed ones, and it
                // is only meaningful when ERR_NONE is returned.
                _cameraCalibrationInfo.MisalignmentRequestResult = ret;
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(command_result);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // No error id is set before the request completes, so any exception here results
                // in ERR_SYSTEM_ERROR.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}

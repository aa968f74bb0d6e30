/*
 * Maps the communication library's result codes to the controller's ErrorId values. Every
 * camera-calibration operation passes its result through here, so all of them report failures with
 * the same codes.
 */
using Privatra.Comm.CameraCalibration;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    /// <summary>
    /// カメラキャリブレーション通信共通クラス
    /// </summary>
    internal static class CameraCalibrationCommUtility
    {

        /// <summary>
        /// 通信結果をerrorIdに変換する
        /// </summary>
        /// <param name="commResult">通信結果</param>
        /// <returns>カメラキャリブレーションにおけるerrorId</returns>
        public static ErrorId CameraCalibrationCommResultToErrorId(CameraCalibrationAppCommunicationResult commResult)
        {
            switch (commResult)
            {
                case CameraCalibrationAppCommunicationResult.Sccess:
                    {
                        return ErrorId.ERR_NONE;
                    }
                case CameraCalibrationAppCommunicationResult.NotLogin:
                    {
                        return ErrorId.ERR_CUK_NOLOGIN;
                    }
                // Conflict maps to ERR_CUK_NOSETTINGITEM. The start-login operation also forces
                // Conflict when it gets back Guid.Empty as the session id, so that case reports
                // this code too.
                case CameraCalibrationAppCommunicationResult.Conflict:
                    {
                        return ErrorId.ERR_CUK_NOSETTINGITEM;
                    }
                case CameraCalibrationAppCommunicationResult.Failure:
                    {
                        return ErrorId.ERR_CUK_SERVERERROR;
                    }
                case CameraCalibrationAppCommunicationResult.Timeout:
                    {
                        return ErrorId.ERR_CUK_TIMEOUT;
                    }
                // Every result value not listed above maps to ERR_SYSTEM_ERROR. This is the same
                // code the operations report when they catch an exception.
                default:
                    {
                        return ErrorId.ERR_SYSTEM_ERROR;
                    }
            }
        }
    }
}

/*
 * Converts a network camera library result into the application's ErrorId.
 */
using Privatra.Comm.NetworkCamera;

namespace TALTEREL.Controller.Process.NetworkCameraCommunicate
{
    /// <summary>
    /// ネットワークカメラ通信ユーティリティ
    /// </summary>
    internal static class NetworkCameraCommUtility
    {
        /// <summary>
        /// ネットワークカメラ通信の結果をエラーに変換する
        /// </summary>
        /// <param name="commResult">ネットワークカメラ通信の結果</param>
        /// <returns>エラー情報</returns>
        public static ErrorId NetworkCameraCommResultToErrorId(NetworkCameraCommunicationResult commResult)
        {
            // Only OK maps to NoError; authentication, timeout and image size failures get their
            // own codes, and any other value becomes Fail, so callers detect failure by comparing
            // against NoError.
            switch (commResult)
            {
                case NetworkCameraCommunicationResult.OK:
                    return ErrorId.NoError;

                // 認証失敗
                case NetworkCameraCommunicationResult.AuthenticationError:
                    return ErrorId.NetworkCameraAuthenticationError;

                // 接続タイムアウト
                case NetworkCameraCommunicationResult.TimeOutError:
                    return ErrorId.NetworkCameraConnectionTimeOutError;

                case NetworkCameraCommunicationResult.ImageSizeError:
                    return ErrorId.NetworkCameraImageSizeError;

                default:
                    return ErrorId.Fail;
            }
        }
    }
}

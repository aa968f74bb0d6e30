/*
 * Obtains one Image from a network camera, or in demo mode from a rotating set of numbered JPEG
 * files, and reports the outcome as an ErrorId. In normal mode it opens a
 * NetworkCameraCommunication with the camera's address, its credentials, the given timeout and the
 * port from AppConfigManager. The library result is converted through NetworkCameraCommUtility.
 * The image is handed back through the out parameter for the caller to dispose. When the camera
 * request fails, the image is disposed here and null is returned instead.
 */
using System;
using System.Drawing;
using System.IO;
using Privatra.Comm.NetworkCamera;
using TALTEREL.ProjectorInformation;
using TALTEREL.DataAccesser;

namespace TALTEREL.Controller.Process.NetworkCameraCommunicate.Operation
{
    /// <summary>
    /// ネットワークカメラに画像取得通信を行うクラス
    /// </summary>
    internal class NetworkCameraGetImageOperation
    {
        #region メンバ変数

        /// <summary>
        /// ネットワークカメラ情報
        /// </summary>
        private NetworkCameraInfo _networkCamera;

        /// <summary>
        /// タイムアウト時間
        /// </summary>
        private int _timeOut;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="networkCamera">ネットワークカメラ情報</param>
        /// <param name="timeOut">通信タイムアウト時間</param>
        public NetworkCameraGetImageOperation(NetworkCameraInfo networkCamera, int timeOut)
        {
            if (networkCamera == null)
            {
                throw new ArgumentNullException();
            }

            _networkCamera = networkCamera;
            _timeOut = timeOut;
        }
        #endregion

        #region 定数

        // 取得画像サンプルは40枚しかないので最大数を保持する
        private const int MAX_IMAGE_NUMBER = 40;
        /// <summary>
        /// Static, so every instance shares one position in the demo sequence 1 to 40.
        /// </summary>
        private static int IMAGE_NUMBER = 1;

        #endregion
        #region メソッド

        /// <summary>
        /// 画像取得開始処理
        /// </summary>
        /// <param name="image">画像</param>
        /// <returns>エラー情報</returns>
        public ErrorId Start(out Image image)
        {
            ErrorId result = ErrorId.NoError;
            // Assigned first so every return path, including the exception path, leaves the out
            // parameter defined.
            image = null;

            try
            {
                if (_networkCamera == null)
                {
                    throw new InvalidOperationException();
                }

                // デモモードの時は別の画像を返す
                if (ApplicationMode.Demo == ApplicationInfo.Mode)
                {
                    // デモ用画像読み込み(デモ中はユーザに追加してもらう)
                    using (ImageFileAccess imageAccess = new ImageFileAccess(Path.Combine(NetworkCameraImageDefinition.GetDemoFolderPath(), String.Format("{0}.jpg", IMAGE_NUMBER)), false, false))
                    {
                        // Reads the file named after the current counter from the demo folder; the
                        // result of GetData is not checked here, and the caller treats a null
                        // image as a failure.
                        imageAccess.GetData(out image);
                    }
                    // 取得する画像を変える
                    IMAGE_NUMBER++;
                    // After 40.jpg the counter reaches 41 and wraps to 1, so files 1 to 40 are
                    // used in turn.
                    if (MAX_IMAGE_NUMBER < IMAGE_NUMBER)
                    {
                        IMAGE_NUMBER = 1;
                    }

                    // Demo mode returns NoError without contacting the camera.
                    return result;
                }

                // The port comes from the application config rather than from the per-camera
                // settings.
                int port = AppConfigManager.Instance.Config.CameraAccessPort;

                NetworkCameraCommunication networkCameraCommunication = new NetworkCameraCommunication(_networkCamera.IpAddress,
                                                                                              _networkCamera.UserName,
                                                                                              _networkCamera.Password,
                                                                                              _timeOut,
                                                                                              port);

                // Any image the library returned alongside a non-OK result is released below, so
                // the caller receives null.
                result = NetworkCameraCommUtility.NetworkCameraCommResultToErrorId(networkCameraCommunication.GetImage(out image));

                // 画像取得に失敗したら画像越しをしない様に画像を破棄する
                if ((result != ErrorId.NoError) && (image != null))
                {
                    // 取得した Image クラスを破棄
                    image.Dispose();
                    image = null;
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);

                // A result already mapped before the exception is kept; otherwise NoError is
                // replaced by Fail, so a caught exception never returns success.
                if (result == ErrorId.NoError)
                {
                    result = ErrorId.Fail;
                }
            }

            return result;
        }
        #endregion
    }
}

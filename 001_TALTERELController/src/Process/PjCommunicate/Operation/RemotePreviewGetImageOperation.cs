/*
 * Reads the image the projector is currently showing, along with its status value. In demo mode,
 * Start loads numbered JPEG files from the demo folder and cycles through them with a static
 * counter. Otherwise it first asks the projector for its status. It requests the image only when
 * the status passes a digit check. The finally block repeats that check on the final status,
 * throws away any image that fails it, and resets the result to 0.
 */
using System;
using System.Drawing;
using System.IO;
using DataAccesser=TALTEREL.DataAccesser;
using Comm = Privatra.Comm;
using ProjectorInformation = TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process.PjCommunicate.Operation;

namespace TALTEREL.Controller.Process.PjCommunicate.Operation
{
    /// <summary>
    /// Remote Preview 画像取得操作。
    /// </summary>
    class RemotePreviewGetImageOperation
    {
        #region private メソッド

        /// <summary>
        /// 生成画像ファイル探索時の最大値.
        /// </summary>
        private const int MAX_IMAGE_NUMBER = 40;

        /// <summary>
        /// 生成画像ファイルの番号.
        /// </summary>
        private static int IMAGE_NUMBER = 1;

        /// <summary>
        /// ステータス読み込み時の通信時間.
        /// </summary>
        public static readonly int GET_STATUS_TIME_OUT = 10000;

        /// <summary>
        /// 画像読み込み時の通信時間.
        /// </summary>
        public static readonly int GET_IMAGE_TIME_OUT = 10000;

        /// <summary>
        /// 対象プロジェクタ.
        /// </summary>
        private ProjectorInformation.DeviceInfoBase _projector;

        /// <summary>
        /// パフォーマンスのタイムアウト値。
        /// </summary>
        private Int32 _timeOut;

        #endregion

        #region public メソッド

        /// <summary>
        /// プロジェクタから表示画像を読み込みます。
        /// </summary>
        /// <param name="projector">対象プロジェクタ</param>
        public RemotePreviewGetImageOperation(ProjectorInformation.DeviceInfoBase projector, int timeOut)
        {
            // A null projector is rejected here, so the null check inside Start cannot trigger for
            // objects built through this constructor.
            if (null == projector)
                throw new ArgumentNullException();

            _projector = projector;
            _timeOut = timeOut;
        }

        /// <summary>
        /// 画像取得操作を開始します。
        /// </summary>
        /// <param name="status">プロジェクタステータス</param>
        /// <param name="image">プロジェクタから表示された画像</param>
        /// <returns>エラーコード</returns>
        public ErrorId Start(out int status, out Image image)
        {
            // A result of 0 stands for no error. Both the demo path and the failed status check
            // return 0.
            ErrorId ret = 0;
            image = null;
            status = 0;
            int processMode = 0;
            string verbose = String.Empty;
            try
            {
                if (_projector == null)
                    throw new InvalidOperationException();

                // Demo mode never contacts a projector. The finally block skips its status check
                // in this mode, so the loaded image is kept.
                if (ApplicationMode.Demo == ApplicationInfo.Mode)
                {
                    // 表示画像を読み込む
                    using (DataAccesser.ImageFileAccess accesser = new DataAccesser.ImageFileAccess(Path.Combine(NetworkCameraImageDefinition.GetDemoFolderPath(), String.Format("{0}.jpg", IMAGE_NUMBER)), false, false))
                    {
                        accesser.GetData(out image);
                    }
                    // The counter is static, so every instance shares one sequence. It runs 1
                    // through 40 and then wraps: after 40.jpg the next call loads 1.jpg.
                    IMAGE_NUMBER++;
                    if (MAX_IMAGE_NUMBER < IMAGE_NUMBER)
                    {
                        IMAGE_NUMBER = 1;
                    }
                    return ret;
                }

                // キャリブレーション画像が取得可能の場合に実行する。
                Comm.Projector.CommResult statusResult = new Comm.Projector.rpvComm.RemotePreviewGetStatusCommunication(_projector.IpAddress, _projector.UserName, _projector.Password, GET_STATUS_TIME_OUT).GetStatus(out status);
                // Formatting the status as at least four digits fixes where the mode digit sits.
                // For example, status 340 becomes "0340".
                verbose = status.ToString("d4");
                ret = PjCommUtility.CommResultToErrorId(statusResult);
                if (ret != 0)
                {
                    return ret;
                }

                // The second character is the process mode. For "0340", processMode is 3.
                processMode = Int32.Parse(verbose.Substring(1, 1));
                // An image is requested only when the last digit is 0 and the mode is 3 or 4. For
                // example, 1340 passes, while 1345 and 1240 return 0 with no image.
                if ((status % 10 != 0) || (processMode != 3 && processMode != 4))
                {
                    // 状態ビットにエラーがあれば、GetImage コマンドを実行しない。
                    ret = 0;
                    return ret;
                }

                Comm.Projector.rpvComm.RemotePreviewGetImageCommunication command = new Comm.Projector.rpvComm.RemotePreviewGetImageCommunication(_projector.IpAddress, _projector.UserName, _projector.Password, GET_IMAGE_TIME_OUT);
                int calType = 0;
                Comm.Projector.CommResult imageResult = command.GetImage(out image, out calType);
                // A non-zero calibration type replaces the status. This is the value the finally
                // check tests.
                if (calType != 0)
                {
                    status = calType;
                }
                ret = PjCommUtility.CommResultToErrorId(imageResult);
                // If the image request fails, any partly returned image is disposed, so the caller
                // never receives an image along with an error code.
                if (ret != 0)
                {
                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Instance.WriteTrace(exception);
                // An exception sets the generic error only when no communication error code has
                // been recorded yet.
                if (ret == 0) ret = ErrorId.CJ901_PROGRAM_ACCESS_ERROR;
            }
            finally
            {
                // The finally block runs on every path, including after the catch. A status that
                // fails the check therefore resets even a caught exception's code back to 0 and
                // drops the image.
                verbose = status.ToString("d4");
                processMode = Int32.Parse(verbose.Substring(1, 1));
                if (ApplicationMode.Demo != ApplicationInfo.Mode && ((status % 10 != 0) || (processMode != 3 && processMode != 4)))
                {
                    // 状態ビットにエラーがあれば、画像を破棄する。
                    ret = 0;
                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }
            }

            // ※メッセージダイアログを表示する場合、上位でメッセージダイアログを表示して、リトライすること

            return ret;
        }
        #endregion
    }
}

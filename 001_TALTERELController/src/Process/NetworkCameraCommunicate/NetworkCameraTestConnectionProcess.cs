/*
 * Tests whether a network camera is reachable by fetching one image through a get-image operation
 * with a fixed timeout. Only the operation's error ID is kept as the process result. Any image it
 * hands back is disposed at once.
 */
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process.NetworkCameraCommunicate.Operation;

namespace TALTEREL.Controller.Process.NetworkCameraCommunicate
{
    /// <summary>
    /// [NetworkCameraCommunicator]
    /// 疎通確認プロセス
    /// </summary>
    internal class NetworkCameraTestConnectionProcess : NetworkCameraCommunicateProcessBase
    {
        /// <summary>
        /// タイムアウト時間
        /// </summary>
        private const int TIME_OUT = 10 * 1000;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="networkCamera">ネットワークカメラ情報</param>
        /// <param name="type">プロセス種別</param>
        public NetworkCameraTestConnectionProcess(NetworkCameraInfo networkCamera, NetworkCameraCommProcessType type)
            : base(networkCamera, type) { }

        /// <summary>
        /// 疎通確認プロセス起動時操作
        /// </summary>
        protected override void OnExecute()
        {
            // TIME_OUT is 10 * 1000, which is 10000, and is passed to the operation as its timeout
            // value.
            var op = new NetworkCameraGetImageOperation(_networkCamera, TIME_OUT);

            // The image starts as null so that the disposal check below also works when Start does
            // not supply an image.
            System.Drawing.Image img = null;

            // プロセス結果設定
            _result = op.Start(out img);

            // 取得した画像を破棄する
            if (img != null)
            {
                // Only the result code matters for the connection test, so a returned image is
                // released here instead of being kept by the process.
                img.Dispose();
                img = null;
            }
        }
    }
}

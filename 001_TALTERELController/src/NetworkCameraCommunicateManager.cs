/*
 * Gives network camera processes one shared CommunicateManager instance and supplies the three
 * duplicate checks it overrides. All three compare processes by Priority and by the Id of their
 * NetworkCamera, searching the base class's _runningProcess and _queue collections.
 */
using TALTEREL.Controller.Process.NetworkCameraCommunicate;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 投影機と通信インタフェース間の通信管理を行うクラス
    /// </summary>
    class NetworkCameraCommunicateManager : CommunicateManager<NetworkCameraCommunicateProcessBase>
    {
        #region singleton
        private static NetworkCameraCommunicateManager _instance = new NetworkCameraCommunicateManager();
        /// <summary>
        /// インスタンス
        /// </summary>
        public static NetworkCameraCommunicateManager Instance
        {
            get { return _instance; }
        }
        #endregion
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private NetworkCameraCommunicateManager()
        {
        }
        #endregion


        #region protected method

        /// <summary>
        /// 同一の通信がすでに実行されているかどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isAlreadyRunning( NetworkCameraCommunicateProcessBase process )
        {
            // A running process counts as the same only when priority, camera Id and exact runtime
            // type all match, so two different process classes of the same priority for one camera
            // are not duplicates, and a derived type does not match its base.
            return this._runningProcess.Exists(
                item => item.Priority == process.Priority &&
                    item.NetworkCamera.Id == process.NetworkCamera.Id &&
                    item.GetType().Equals( process.GetType() ) );
        }

        /// <summary>
        /// 同一の通信がすでに実行待ちかどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isAlreadyQueuing( NetworkCameraCommunicateProcessBase process )
        {
            // Uses the same three-part match as isAlreadyRunning, applied to processes still
            // waiting in the queue.
            return this._queue.Exists(
                item => item.Priority == process.Priority &&
                    item.NetworkCamera.Id == process.NetworkCamera.Id &&
                    item.GetType().Equals( process.GetType() ) );
        }

        /// <summary>
        /// 指定した投影機と通信中かどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isRunningDevice( NetworkCameraCommunicateProcessBase process )
        {
            // Looser than isAlreadyRunning: the type is not compared, so any running process with
            // the same priority and camera counts, while one of another priority on the same
            // camera does not.
            return this._runningProcess.Exists(
                item => item.Priority == process.Priority &&
                    item.NetworkCamera.Id == process.NetworkCamera.Id );
        }

        #endregion
    }
}

/*
 * Gives remote preview projector processes one shared CommunicateManager instance and supplies the
 * three duplicate checks it overrides. All three compare processes by Priority and by the Id of
 * their Projector, searching the base class's _runningProcess and _queue collections.
 */
using TALTEREL.Controller.Process;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 投影機と通信インタフェース間の通信管理を行うクラス
    /// </summary>
    class RemotePreviewCommunicateManager : CommunicateManager<PjCommunicateProcessBase>
    {
        #region singleton
        private static RemotePreviewCommunicateManager _instance = new RemotePreviewCommunicateManager();
        /// <summary>
        /// インスタンス
        /// </summary>
        public static RemotePreviewCommunicateManager Instance
        {
            get { return _instance; }
        }
        #endregion
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private RemotePreviewCommunicateManager()
        {
        }
        #endregion


        #region protected method

        /// <summary>
        /// 同一の通信がすでに実行されているかどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isAlreadyRunning( PjCommunicateProcessBase process )
        {
            // A running process counts as the same only when priority, projector Id and exact
            // runtime type all match, so different process classes of the same priority for one
            // projector are not duplicates.
            return this._runningProcess.Exists(
                item => item.Priority == process.Priority &&
                    item.Projector.Id == process.Projector.Id &&
                    item.GetType().Equals( process.GetType() ) );
        }

        /// <summary>
        /// 同一の通信がすでに実行待ちかどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isAlreadyQueuing( PjCommunicateProcessBase process )
        {
            // Uses the same three-part match as isAlreadyRunning, applied to processes still
            // waiting in the queue.
            return this._queue.Exists(
                item => item.Priority == process.Priority &&
                    item.Projector.Id == process.Projector.Id &&
                    item.GetType().Equals( process.GetType() ) );
        }

        /// <summary>
        /// 指定した投影機と通信中かどうかを確認する。
        /// </summary>
        /// <param name="process">通信用のプロセスクラス</param>
        /// <returns>確認結果</returns>
        protected override bool isRunningDevice( PjCommunicateProcessBase process )
        {
            // The type is not compared here, so any running process with the same priority and
            // projector counts, while one of another priority on the same projector does not.
            return this._runningProcess.Exists(
                item => item.Priority == process.Priority &&
                    item.Projector.Id == process.Projector.Id );
        }

        #endregion
    }
}

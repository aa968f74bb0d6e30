/*
 * Single instance of the projector communication queue manager, built on the CommunicateManager
 * base, which supplies the pending list _queue and the running list _runningProcess. The overrides
 * define when a new process is a duplicate: one is already running or queued for the same
 * projector Id with the same concrete class, and one fixed Id is exempt from that test. They also
 * define when a projector is busy: any running process for it other than signal control.
 * IsCommunicateDevice answers the busy question for outside callers over both lists, and
 * StopUpdateStatus withdraws pending status updates from the queue.
 */
using System;
using System.Linq;
using System.Text;
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process;

namespace TALTEREL.Controller
{
    /// <summary>
    /// プロジェクター通信マネージャークラス
    /// </summary>
    class PjCommunicateManager : CommunicateManager<PjCommunicateProcessBase>
    {
        /// <summary>
        /// PjCommunicateManagerインスタンス
        /// </summary>
        private static PjCommunicateManager _instance = new PjCommunicateManager();

        /// <summary>
        /// PjCommunicateManagerインスタンスを取得します。
        /// </summary>
        public static PjCommunicateManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// インスタンス構築子
        /// </summary>
        private PjCommunicateManager()
        {
        }

        /// <summary>
        /// 指定デバイスが通信中かどうかを取得します。
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>true:通信中、false:非通信中</returns>
        public bool IsCommunicateDevice(Guid deviceId)
        {
            // Signal-control processes are ignored in both lists, so a device with only signal
            // control pending or running reports false.
            lock (_queue)
            {
                // まず待ち行列を調べる
                if (_queue.Exists(item =>
                    (deviceId == item.Projector.Id)
                    && !(CommProcessType.SignalControl == item.ProcessType)
                    ))
                {
                    return true;
                }
            }

            lock (_runningProcess)
            {
                // 次に実行中のプロセスを調べる
                if (_runningProcess.Exists(item =>
                    (deviceId == item.Projector.Id)
                    && !(CommProcessType.SignalControl == item.ProcessType)
                    ))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 通信プロセスを実行中化を調べます。
        /// </summary>
        /// <param name="process">通信プロセス</param>
        /// <returns>true:実行中。false:なし</returns>
        protected override bool isAlreadyRunning(PjCommunicateProcessBase process)
        {
            // Duplicate test: same projector and exactly the same runtime type, so a subclass
            // counts as different. Processes for the fixed Id 99999999-9999-9999-9999-999999999999
            // never match, so this test never rejects them as duplicates.
            return _runningProcess.Exists(item
                => item.Projector.Id == process.Projector.Id
                && item.GetType().Equals(process.GetType())
                && item.Projector.Id != new Guid("99999999-9999-9999-9999-999999999999"));
        }

        /// <summary>
        /// 通信プロセスが待ち中かを調べます。
        /// </summary>
        /// <param name="process">通信プロセス</param>
        /// <returns>true:待ち中。false:ない</returns>
        protected override bool isAlreadyQueuing(PjCommunicateProcessBase process)
        {
            // Same rule as isAlreadyRunning, applied to the pending queue instead of the running
            // list.
            return _queue.Exists(item
                => item.Projector.Id == process.Projector.Id
                && item.GetType().Equals(process.GetType())
                && item.Projector.Id != new Guid("99999999-9999-9999-9999-999999999999"));
        }

        /// <summary>
        /// 実行中プロジェクターと同じデバイスかどうか
        /// </summary>
        /// <param name="process">通信プロセス</param>
        /// <returns>判定結果</returns>
        protected override bool isRunningDevice(PjCommunicateProcessBase process)
        {
            // Unlike the duplicate tests, any process class counts here and the fixed Id is not
            // exempt; only signal-control processes are left out.
            return _runningProcess.Exists(item
            => item.Projector.Id == process.Projector.Id
            && (CommProcessType.SignalControl != item.ProcessType));
        }

        /// <summary>
        /// 待ち行列中の更新情報取得を停止
        /// </summary>
        public void StopUpdateStatus()
        {
            // Collects a heading line and the names of the projectors whose pending update is
            // cancelled.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Cancel pending update.");

            lock (_queue)
            {
                // Each pending status update marks its projector as aborted, and OnFinished is
                // called so its completion handling runs even though the process is removed
                // without running.
                foreach (UpdateInfoProcess upInfoProcess in _queue.OfType<UpdateInfoProcess>())
                {
                    builder.AppendLine("Projector Name : " + upInfoProcess.Projector.Name);
                    upInfoProcess.Projector.IsAbortedUpdate = true;   // 中止を記録
                    upInfoProcess.OnFinished();
                }

                // Removal waits until after the loop, because changing _queue while OfType
                // enumerates it would throw InvalidOperationException; both steps happen under the
                // same lock.
                _queue.RemoveAll(q => q is UpdateInfoProcess);
            }            
        }
    }
}

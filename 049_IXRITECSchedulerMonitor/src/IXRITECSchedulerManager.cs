/*
 * Keeps one shared instance that keeps a scheduler executable running by launching it again
 * whenever the monitor object reports that it has stopped. StartWorker attaches the ProcessStopped
 * handler and then starts the monitor. Each ProcessStopped event runs StartProcess, and a failed
 * launch is logged rather than passed back to the monitor. StopWorker undoes this in reverse
 * order, detaching the handler and then stopping the monitor, and logs any exception instead of
 * throwing. Dispose releases the monitor and clears the field, so it belongs after StopWorker.
 */
using System;
using System.Diagnostics;
using System.IO;
using IXRITECScheduler;

namespace IXRITECSchedulerMonitor
{
    /// <summary>
    /// アプリケーションの起動停止を管理するクラス
    /// </summary>
    public class IXRITECSchedulerManager : IDisposable
    {
        #region 定数
        /// <summary> 監視対象アプリケーションのファイル名 </summary>
        private const string PROCESS_EXE_NAME = "IXRITECScheduler.exe";
        #endregion
        #region プロパティ
        /// <summary> 本インスタンス </summary>
        public static IXRITECSchedulerManager Instance { get; } = new IXRITECSchedulerManager();
        #endregion
        #region 変数
        /// <summary> 起動プロセスの監視のため、モニタークラスを保持する </summary>
        private Monitor _processMonitor = new Monitor();
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private IXRITECSchedulerManager()
        {
            // The constructor is private and runs once, when the static Instance property is
            // initialized, so this start message is logged once per process.
            EventLogger.Instance.WriteInfoTrace(("Start monitoring IXRITECSchedulerMonitor."));
        }
        #endregion
        #region パブリックメソッド

        /// <summary>
        /// 特定のプロセスを検出し、プロセスを起動する。
        /// </summary>
        public void StartWorker()
        {
            // The handler is attached before the monitor starts, so a stop reported on the first
            // check is not missed. Each call adds one more subscription.
            AddEventHandler();
            _processMonitor.Start();
        }

        /// <summary>
        /// プロセスの監視を停止する。
        /// </summary>
        public void StopWorker()
        {
            try
            {
                EventLogger.Instance.WriteInfoTrace(("Stop monitoring IXRITECSchedulerMonitor."));
                if (Instance != null)
                {
                    // The handler is detached before the monitor stops, so no relaunch is
                    // triggered while monitoring is shutting down.
                    RemoveEventHandler();
                    _processMonitor.Stop();
                }
            }
            catch (Exception ex)
            {
                // The message uses the executable name without its extension, giving
                // "IXRITECScheduler".
                EventLogger.Instance.WriteErrorTrace(("Failed to stop monitored " + Path.GetFileNameWithoutExtension(PROCESS_EXE_NAME) + ".")
                     , ex);
            }
        }
        #endregion

        // private メソッド
        #region プロセス起動停止
        /// <summary>
        /// プロセスを起動する
        /// </summary>
        private void StartProcess()
        {
            // The launched program runs on its own; this method neither waits for it nor keeps a
            // reference to it.
            Process process = new Process();

            try
            {
                // The name has no directory, so with UseShellExecute false it is found through the
                // normal process search order rather than a fixed folder.
                process.StartInfo.FileName = PROCESS_EXE_NAME;
                process.StartInfo.UseShellExecute = false;
                process.Start();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// プロセスが見つからなかったら起動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessManager_ProcessStopped(object sender, EventArgs e)
        {
            try
            {
                // Launch errors are caught and logged here, so they never propagate out of the
                // monitor's event call.
                StartProcess();
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace(("Can't start " + Path.GetFileNameWithoutExtension(PROCESS_EXE_NAME) + ".")
                    , ex);
            }
        }

        /// <summary>
        /// ハンドラを登録する。
        /// </summary>
        private void AddEventHandler()
        {
            this._processMonitor.ProcessStopped += new Monitor.ProcessStoppedEventHandler(
                this.ProcessManager_ProcessStopped);
        }

        /// <summary>
        /// ハンドラを登録解除する。
        /// </summary>
        private void RemoveEventHandler()
        {
            // A freshly built delegate removes the earlier subscription because delegate equality
            // compares the target object and the method.
            this._processMonitor.ProcessStopped -= new Monitor.ProcessStoppedEventHandler(
                this.ProcessManager_ProcessStopped);
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // The finalizer is suppressed so Dispose does not run a second time during garbage
            // collection.
            GC.SuppressFinalize(this);

            EventLogger.Instance.WriteInfoTrace(("IXRITECSchedulerManager has disposed."));
        }

        /// <summary>
        /// このオブジェクトが使っているリソースを解放する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check, together with clearing the field afterwards, makes repeated
                // Dispose calls do nothing after the first.
                if (_processMonitor != null)
                {
                    _processMonitor.Dispose();
                    _processMonitor = null;
                }
            }
        }
        #endregion

        #region デストラクタ
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~IXRITECSchedulerManager()
        {
            // The finalizer calls the public Dispose, which passes disposing as true, so the
            // monitor is disposed and the message logged from the finalizer thread as well.
            this.Dispose();
        }
        #endregion

    }
}

/*
 * Schedules status updates for all registered devices. On each 1000 ms tick, Execute does nothing
 * until both activation and license info are set. It then starts a round when the next timing has
 * passed or ManualStart was called; the next timing is the last run plus the configured interval,
 * or a delay time. A round enqueues one update process per device with PjCommunicateManager and
 * tracks the accepted ones in _waitProcessList. Each process's Finished handler removes it and may
 * queue no-signal control, and the round ends with AllProjectorUpdateFinished when the list
 * empties. _waitProcessList is also the lock object shared by the timer thread, the finish
 * handlers and IsAllProjectorUpdateRunning.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Activation;
using TALTEREL.Controller.Process;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    internal class ProjectorMonitor : SingleThreadTimerWorkerBase
    {
        /// <summary>ログに出力する時刻のフォーマット</summary>
        private const string TimeFormat = "HH:mm:ss";
        /// <summary>定期時間.</summary>
        private const int DEFAULT_INTERVAL = 1000;
        /// <summary>遅延の分数の最大値</summary>
        private const int DELAY_MINUTE_MAX = 90;
        /// <summary>遅延の分数の最小値</summary>
        private const int DELAY_MINUTE_MIN = 1;

        /// <summary>手動で開始されたかどうか</summary>
        private bool _manualStart;
        /// <summary>遅延中かどうか</summary>
        private bool _isDelay;
        /// <summary>遅延した場合に次回開始時刻を保存しておく</summary>
        private DateTime _delayExecuteDate = DateTime.MinValue;
        /// <summary>最終定期実行タイミング</summary>
        private DateTime _lastExecuteDate = DateTime.MinValue;

        /// <summary>監視の最終完了日時</summary>
        private DateTime _lastFinishedDate = DateTime.MinValue;
        /// <summary>アクティベーション情報</summary>
        private ActivationInfo _activationInfo;

        /// <summary>ライセンス情報</summary>
        private LicenseInfo _licenseInfo;

        /// <summary>プロジェクター</summary>
        private List<PjCommunicateProcessBase> _waitProcessList;
        /// <summary>
        /// Set by StopElapsed to break the enqueue loop in startUpdateAllProjector, and cleared at
        /// the start of each round.
        /// </summary>
        private bool _stopAllProjectorUpdateFlg;
        /// <summary>データ送信間隔設定（秒）</summary>
        private int _secondsOfTransmissionInterval = 0;
        /// <summary>セッション維持のモード</summary>
        private bool _sessionMaintenanceMode = false;

        #region イベント

        /// <summary>
        /// Raised when a round begins and when it ends, and once per device as its update process
        /// finishes; the per-device event carries the device Id.
        /// </summary>
        public event AllProjectorUpdateStartedEventHandler AllProjectorUpdateStarted;
        public event AllProjectorUpdateFinishedEventHandler AllProjectorUpdateFinished;
        public event ProjectorUpdateFinishedEventHandler ProjectorUpdateFInished;

        protected void OnAllProjectorUpdateStarted()
        {
            if (this.AllProjectorUpdateStarted != null)
            {
                this.AllProjectorUpdateStarted(this, EventArgs.Empty);
            }
        }

        protected void OnAllProjectorUpdateFinished()
        {
            // Recorded before the handlers run, so LastFinishedDate is already current when
            // subscribers read it.
            this._lastFinishedDate = DateTime.Now;

            if (this.AllProjectorUpdateFinished != null)
            {
                this.AllProjectorUpdateFinished(this, EventArgs.Empty);
            }
        }

        protected void OnProjectorUpdateFinished(Guid id)
        {
            if (this.ProjectorUpdateFInished != null)
            {
                this.ProjectorUpdateFInished(this, new ProjectorUpdateFinishedEventArgs(id));
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 通信スレッド
        /// </summary>
        public ProjectorMonitor()
            : base(DEFAULT_INTERVAL)
        {
            // This list holds the pending processes and also serves as the lock object, so
            // replacing the instance would split the locking between threads.
            this._waitProcessList = new List<PjCommunicateProcessBase>();
        }

        public ActivationInfo Activation
        {
            get
            {
                return this._activationInfo;
            }
            set
            {
                this._activationInfo = value;
            }
        }

        public LicenseInfo License
        {
            get
            {
                return this._licenseInfo;
            }
            set
            {
                this._licenseInfo = value;
            }
        }

        public uint NumberOfConnection
        {
            set
            {
                // Write-only: the value is handed straight to PjCommunicateManager as ThreadMax.
                PjCommunicateManager.Instance.ThreadMax = (int)value;
            }
        }

        /// <summary>
        /// データ送信間隔設定（秒）
        /// </summary>
        public int SecondsOfTransmissionInterval
        {
            get
            {
                return this._secondsOfTransmissionInterval;
            }
            // Copied into each UpdateInfoProcess when a round starts, so a change applies from the
            // next round, not to processes already queued.
            set
            {
                this._secondsOfTransmissionInterval = value;
            }
        }

        /// <summary>
        /// セッション維持のモード
        /// </summary>
        public bool SessionMaintenanceMode
        {
            get
            {
                return this._sessionMaintenanceMode;
            }
            // Like the transmission interval, this is read only when a round builds its processes,
            // and only for ProjectorInfo devices.
            set
            {
                this._sessionMaintenanceMode = value;
            }
        }

        public System.DateTime LastFinishedDate
        {
            get
            {
                return this._lastFinishedDate;
            }
        }

        public bool IsAllProjectorUpdateRunning
        {
            get
            {
                bool ret = false;

                lock (this._waitProcessList)
                {
                    // True while any process accepted in the current round has not yet reported
                    // Finished.
                    ret = this._waitProcessList.Count != 0;
                }

                return ret;
            }
        }
        #endregion

        #region 概要
        protected override void StopElapsed()
        {
            // Setting the flag first stops startUpdateAllProjector from enqueueing further
            // processes. The manager is then asked to stop all projector updates.
            this._stopAllProjectorUpdateFlg = true;
            PjCommunicateManager.Instance.StopAllProjectorUpdate();
        }
        #endregion

        #region 通信処理

        /// <summary>
        /// 監視の定期実行処理. ProjectorMonitor<see cref="SingleThreadTimerWorkerBase"/>
        /// </summary>
        protected override void Execute()
        {
            // アクティベーション情報および、ライセンス情報の設定を待つために単一のスレッドタイマー処理
            if (this._activationInfo == null)
            {
                // Until both Activation and License are assigned, every tick returns without
                // scheduling. A manual start requested in the meantime stays pending in
                // _manualStart.
                return;
            }

            if (this._licenseInfo == null)
            {
                return;
            }

            // 次の監視タイミングを取得
            System.DateTime nextExecDate = this.getNextTiming();
            System.DateTime now = System.DateTime.Now;

            // 監視タイミングを超えているか、もしくは手動実行された場合
            if (nextExecDate < now || this._manualStart)
            {
                // Only a timed run moves _lastExecuteDate; a manual run leaves the regular
                // schedule as it was. Because _lastExecuteDate starts at MinValue, the first tick
                // after activation and license are set runs at once.
                if (nextExecDate < now)
                {
                    this._lastExecuteDate = now;
                    Logger.Instance.WriteInfoTrace("Start Auto Update (All Projector).\n"
                        + GetNextTimeDisplayString()
                        );
                }
                else
                {
                    Logger.Instance.WriteInfoTrace("Start Manual Update (All Projector).");
                }

                // A started check clears both the manual request and any delay. The schedule then
                // returns to the regular interval counted from _lastExecuteDate.
                this._manualStart = false;
                this._isDelay = false;
                lock (this._waitProcessList)
                {
                    // With no registered devices the round is reported finished here. If the wait
                    // list is also empty, startUpdateAllProjector then finds nothing to enqueue
                    // and raises the finished event from its own empty-list check as well.
                    if (ProjectorManager.Instance.RegisteredProjectorCount == 0)
                    {
                        Logger.Instance.WriteInfoTrace("Skipped update (No registered device).\n"
                            + GetNextTimeDisplayString()
                            );

                        OnAllProjectorUpdateFinished();
                    }
                    //待機リストが存在する場合、プロジェクタスキャン自動更新処理をスキップ
                    if (this._waitProcessList.Count == 0)
                    {
                        // A new round starts only when the previous one has fully finished;
                        // otherwise this request is logged and dropped, not queued for later.
                        this.startUpdateAllProjector();
                    }
                    else
                    {
                        Logger.Instance.WriteInfoTrace(string.Format("Skipped to update.\r\n\r\nProjectorCount:{0}\r\nProcessingCount:{1}\nNext update scheduled at {2}",
                                ProjectorManager.Instance.RegisteredProjectorCount,
                                this._waitProcessList.Count,
                                this.getNextTiming().ToString(TimeFormat))
                            );
                    }
                }
            }

        }

        /// <summary>
        /// プロジェクターの手動更新
        /// </summary>
        public void ManualStart()
        {
            this._manualStart = true;
        }

        /// <summary>
        /// 全プロジェクターの状態を更新する.
        /// </summary>
        /// <exclude/>
        private void startUpdateAllProjector()
        {
            this.OnAllProjectorUpdateStarted();

            Utility.ForceCollect(true);

            // Iterates over a copy of the registered devices, so changes to the manager's
            // collection during the loop do not affect this round.
            List<DeviceInfoBase> projectorList = new List<DeviceInfoBase>(ProjectorManager.Instance.RegisteredProjectors);

            SystemManager.Instance.DebugLog("*** Start Update:" + projectorList.Count + " Connection:" + PjCommunicateManager.Instance.ThreadMax + " SessionMaintenance:" + SessionMaintenanceMode
                + "  Next update scheduled at " + this.getNextTiming().ToString(TimeFormat));

            this._stopAllProjectorUpdateFlg = false;
            foreach (DeviceInfoBase info in projectorList)
            {
                if (this._stopAllProjectorUpdateFlg)
                {
                    break;
                }

                UpdateInfoProcess process;

                // ForDemo
                // Demo時は、手持ちのキャッシュを更新したいだけ、機器の指示機能(KeyOperationProcess)系の対応を考慮しない
                if (ApplicationInfo.Mode == ApplicationMode.DotNet)
                {
                    //手持ちのキャッシュを更新するだけ（コネクション数は更新と同時１）
                    ProjectorManager.Instance.LoadAllPartsUsedTime(info.Id);
                    // In DotNet mode the device's cached part usage times are reloaded and a demo
                    // process is used. The transmission interval and session settings are not
                    // applied to it.
                    process = new UpdateInfoProcessForDemo(info, TALTEREL.Controller.Process.CommProcessType.AutoUpdate);
                }
                else
                {
                    process = new UpdateInfoProcess(info, TALTEREL.Controller.Process.CommProcessType.AutoUpdate);
                    // Every non-demo process gets the transmission interval, while session
                    // maintenance mode is passed only to ProjectorInfo devices.
                    process.SecondsOfTransmissionInterval = this.SecondsOfTransmissionInterval;
                    // project情報の場合
                    if (info is ProjectorInfo)
                    {
                        process.SessionMaintenanceMode = this.SessionMaintenanceMode;
                    }
                }

                //終了を待つためにイベントハンドラを登録する.
                process.Finished += new TALTEREL.Controller.Process.CommunicateProcessBase.ProcessFinishedEventHandler(this.updateProcess_UpdateInfoCompleted);

                //プロジェクター通信キューに追加(通信開始ではない)
                if (PjCommunicateManager.Instance.EnQueue(process))
                {
                    // Only processes the queue accepted are tracked. This runs inside Execute's
                    // lock on _waitProcessList, so a finish handler on another thread waits until
                    // the loop ends before removing its process, and the list cannot reach zero
                    // mid-loop.
                    this._waitProcessList.Add(process);
                }
            }

            // Reached when no device was accepted or the stop flag broke the loop before any was.
            // No Finished handler will fire in that case, so the round must be closed here.
            if (this._waitProcessList.Count == 0)
            {
                this.OnAllProjectorUpdateFinished();
                Logger.Instance.WriteWarningTrace("Finished Update. (All Projector) \nTarget projector is none.\n" 
                    + GetNextTimeDisplayString()
                    , ErrorId.Success);
            }
        }

        /// <summary>
        /// 定期実行の遅延を中止する
        /// </summary>
        /// <exclude/>
        public void CancelDelay()
        {
            this._isDelay = false;
        }

        /// <summary>
        /// 定期実行を遅延させる
        /// </summary>
        /// <param name="delayMinute">遅延させる分数(1-90[分])</param>
        /// <param name="nextTiming">次回開始時刻</param>
        /// <exclude/>
        public void Delay(int delayMinute, out string nextTiming)
        {
            // Out-of-range values such as 0 or 91 leave the schedule unchanged, but the current
            // next timing is still returned and logged. Example: delayMinute 30 at 10:00 sets the
            // next run to 10:30 until a run starts or CancelDelay is called.
            if (delayMinute >= DELAY_MINUTE_MIN && delayMinute <= DELAY_MINUTE_MAX)
            {
                this._delayExecuteDate = DateTime.Now.AddMinutes(delayMinute);
                this._isDelay = true;
            }
            nextTiming = this.getNextTiming().ToString(TimeFormat);
            Logger.Instance.WriteInfoTrace("The next update time has been changed to " + nextTiming + ".(All Projector)");
        }

        /// <summary> 次回の定期実行タイミングを計算する</summary>
        /// <returns>次回の定期実行タイミング</returns>
        /// <exclude/>
        private DateTime getNextTiming()
        {
            // A pending delay replaces the interval-based time entirely, even when the delayed
            // time is earlier than the regular one.
            if (this._isDelay)
            {
                return this._delayExecuteDate;
            }

            // Example: a last run at 09:00 with a 60-minute interval gives 10:00. The interval is
            // read from configuration on each call, so a changed value takes effect at the next
            // tick.
            return this._lastExecuteDate.AddMinutes(ConfigManager.Instance.AdvanceWarningConfig.General.AutoUpdateIntervalMinutes);//シミュレーションモードの有無に関わらず通信必ず実施設定可能とするためgetで実施間隔取得
        }

        private void updateProcess_UpdateInfoCompleted(object sender, EventArgs e)
        {

            // Only UpdateInfoProcess senders are handled, and the handler is detached first so the
            // same process is not handled again.
            UpdateInfoProcess process = sender as UpdateInfoProcess;
            if (process != null)
            {
                bool isAllComm = false;

                process.Finished -= new TALTEREL.Controller.Process.CommunicateProcessBase.ProcessFinishedEventHandler(this.updateProcess_UpdateInfoCompleted);
                //待機リストから処理済みのものを削除する.
                lock (this._waitProcessList)
                {
                    // The removal and the emptiness check share one lock, so the handler that
                    // removes the last pending process sees the count reach zero without racing
                    // other handlers.
                    this._waitProcessList.Remove(process);
                    isAllComm = this._waitProcessList.Count == 0;
                }
                this.OnProjectorUpdateFinished(process.Projector.Id);
                // 無信号なら機器の設定の無信号時制御を始める(同じ機器の制御は通信キューが一つにする)。
                // 実行されずに終わった更新(待ち行列の中止)は状態を読んでいないので除く。
                DeviceInfoBase device = process.Projector;
                // Status types are tested with bit masks, so an entry whose Type combines other
                // flags with NoSignalWarning or NoSignalError still triggers the control.
                if (process.IsAlive && SignalControlMode.None != device.Setting.NoSignalControl
                    && device.Status.List.Exists(item => ErrorType.NoSignalWarning == (item.Type & ErrorType.NoSignalWarning) || ErrorType.NoSignalError == (item.Type & ErrorType.NoSignalError)))
                {
                    PjCommunicateManager.Instance.EnQueue(new SignalControlProcess(device));
                }
                // The finished event, the log lines and the forced collection run outside the
                // lock, only after the last pending process has reported.
                if (isAllComm)
                {
                    this.OnAllProjectorUpdateFinished();
                    Logger.Instance.WriteInfoTrace("Finished Update. (All Projector)\n" + GetNextTimeDisplayString());

                    SystemManager.Instance.DebugLog("*** Finished Update. (All Projector) " + GetNextTimeDisplayString());
                    Utility.ForceCollect(true);
                }
            }
        }

        /// <summary>
        /// 表示用の次回更新時刻のテキストを取得する
        /// </summary>
        /// <returns>次回更新時刻テキスト</returns>
        private string GetNextTimeDisplayString()
        { 
            // Goes through getNextTiming, so the displayed time reflects any pending delay.
            DateTime nextExecDate = this.getNextTiming();
            return "Next update scheduled at " + nextExecDate.ToString(TimeFormat);
        }
        #endregion
    }
}

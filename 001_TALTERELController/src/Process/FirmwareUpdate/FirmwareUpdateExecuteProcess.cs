/*
 * Updates firmware on several projectors in parallel by launching an external update tool for each
 * device and driving it over a named pipe. Execute builds one FirmwareUpdateExecuteStateData per
 * dictionary entry and hands the list to a MultiThreadingProcess pool. It then blocks until the
 * pool raises Finished or stops reporting IsDoing, and afterwards kills leftover tool processes
 * and deletes the tool executables. Each worker thread walks a state chain StartingState →
 * UploadState → EndState → CompleteState, and any failure diverts to ErrorState. The states share
 * the per-device data object and pass the tool process and pipe from one state to the next.
 * Progress is kept per device in ProgressStep, summed across devices for ProgressChanged, and the
 * pipe exchange uses <PPC>-framed text built and parsed by PipeCommCommand_c.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using TALTEREL;
using TALTEREL.FirmwareUpdate;
using TALTEREL.ProjectorInformation;
using System.Net;

namespace TALTEREL.Controller.Process.FirmwareUpdate
{
    /// <summary>Firmware update process</summary>
    public class FirmwareUpdateExecuteProcess
    {
        #region Fields

        /// <summary>
        /// Value for the pool's ThreadMax, applied once in the constructor.
        /// </summary>
        const int THREAD_MAX = 128;
        /// <summary>
        /// Milliseconds each WaitOne in the fail-safe loop waits for the Finished signal before it
        /// rechecks IsDoing, so once the pool stops, a signal that never arrives delays the return
        /// by at most about 50 seconds.
        /// </summary>
        const int FAILSAFE_THREAD_TIMEOUT = 50000;

        /// <summary>
        /// 複数タスクを一括で扱うクラス
        /// </summary>
        private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>
        /// 終了待ちフラグ
        /// </summary>
        private AutoResetEvent _waitFinish = new AutoResetEvent(false);

        #endregion
        #region Events

        /// <summary>
        /// Occurs when [progress changed].
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged = (o, e) => { };
        /// <summary>
        /// Occurs when [once start].
        /// </summary>
        public event EventHandler<OnceEventArgs> StartedOnce = (o, e) => { };
        /// <summary>
        /// Occurs when [once done].
        /// </summary>
        public event EventHandler<OnceEventArgs> DoneOnce = (o, e) => { };

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateExecuteProcess" /> class.
        /// </summary>
        public FirmwareUpdateExecuteProcess()
        {
            _multiThreading.ThreadMax = THREAD_MAX;
            // ThreadStarted runs one device's state machine on a pool thread, and Finished
            // releases the wait in distributeFirmwareUpdateData; both are hooked here so they are
            // in place before any Execute call.
            _multiThreading.ThreadStarted += this._multiThreading_ThreadStarted;
            _multiThreading.Finished += this._multiThreading_Finished;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is doing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is doing; otherwise, <c>false</c>.
        /// </value>
        public bool IsDoing
        {
            get { return _multiThreading.IsDoing; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        public void Abort()
        {
            // Both abort calls only forward to the pool; the fail-safe loop in
            // distributeFirmwareUpdateData exits once the pool raises Finished or stops reporting
            // IsDoing, and the process and tool cleanup after it then runs as usual.
            _multiThreading.Abort();
        }
        /// <summary>
        /// Aborts the force.
        /// </summary>
        public void AbortForce()
        {
            _multiThreading.AbortForce();
        }

        /// <summary>
        /// Gets the progress step.
        /// </summary>
        /// <param name="id">The device id.</param>
        /// <param name="value">The progress value.</param>
        /// <param name="max">The progress maximum.</param>
        public void GetProgressStep(out Guid id, out int value, out int max)
        {
            FirmwareUpdateExecuteStateData firmwareUpdateExecuteStateData;

            // With no items, id stays Guid.Empty and both value and max stay 0.
            id = Guid.Empty;
            // Each device counts 100 toward max, so three devices give max 300; value is the sum
            // of their ProgressStep values, for example 10 + 50 + 90 = 150.
            max = _multiThreading.AllDataList.Count * 100;
            value = 0;

            // Iterates over an array copied from the list; an item that is not
            // FirmwareUpdateExecuteStateData adds 100 to max but nothing to value.
            foreach (object data in _multiThreading.AllDataList.ToArray())
            {
                firmwareUpdateExecuteStateData = data as FirmwareUpdateExecuteStateData;
                if(null != firmwareUpdateExecuteStateData)
                {
                    // id is overwritten on every match, so it ends as the DeviceId of the last
                    // item in the list, not necessarily the device whose progress just changed.
                    id = firmwareUpdateExecuteStateData.DeviceId;
                    value += firmwareUpdateExecuteStateData.ProgressStep;
                }                    
            }
        }

        /// <summary>
        /// Executes the specified execute data.
        /// </summary>
        /// <param name="executeData">The execute data.</param>
        /// <returns></returns>
        public bool Execute(Dictionary<Guid, FirmwareUpdateInfo> executeData)
        {
            Logger.Instance.WriteInfoTrace("FirmwareUpdateExecuteProcess.Execute() Start");

            bool ret = false;

            // 送所得した情報を、スレッドに送る(成功していたらtrue)
            try{
                // Any exception from distribution or cleanup is logged by message only and makes
                // Execute return false; the call blocks its caller for the whole update of every
                // device.
                ret = distributeFirmwareUpdateData(executeData);
            }
            catch(Exception ext){
                Logger.Instance.WriteInfoTrace(ext.Message);
            }
            Logger.Instance.WriteInfoTrace(string.Format(
                "FirmwareUpdateExecuteProcess.Execute() End isSuccess={0}", ret));

            return ret;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Distributes the firmware update data.
        /// </summary>
        private bool distributeFirmwareUpdateData(
            Dictionary<Guid, FirmwareUpdateInfo> executeData)
        {
            // Cleared before starting so that a Set left over from an earlier run cannot end this
            // run's wait at once.
            _waitFinish.Reset();

            // Stays true only if every device's IsSuccess is true after the wait; an empty
            // dictionary starts nothing and returns true.
            bool ret = true;

            List<FirmwareUpdateExecuteStateData> data = new List<FirmwareUpdateExecuteStateData>();
            // Credentials come from the ProjectorManager node for each key and are written into
            // the caller's FirmwareUpdateInfo objects; when the node is missing or not a
            // DeviceInfoBase, the User and Password already in the info are kept.
            foreach (KeyValuePair<Guid, FirmwareUpdateInfo> item in executeData)
            {
                //プロジェクタIDより、ログインアカウントを取得する。
                TALTEREL.ProjectorInformation.DeviceInfoBase a_device = 
                    ProjectorManager.Instance.GetNode(item.Key) as DeviceInfoBase;
                if (a_device != null)
                {
                    item.Value.User = a_device.UserName;
                    item.Value.Password = a_device.Password;
                }
                // Each state data object is shared by the pool, the state chain on its worker
                // thread and GetProgressStep.
                FirmwareUpdateExecuteStateData stateDate = 
                    new FirmwareUpdateExecuteStateData(item.Key, item.Value);

                data.Add(stateDate);
            }
            if (0 < data.Count)
            {
                // The worker pool is started with every item queued at once. Each queued item runs
                // _multiThreading_ThreadStarted on its own thread.
                _multiThreading.Start(new List<object>(data));

                // FailSafe
                do
                {
                    // pass
                } while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && _multiThreading.IsDoing);

                // Failsafe : ensure tool process terminated, delete temp tool file
                foreach (FirmwareUpdateExecuteStateData item in data)
                {
                    // IsSuccess is set by UploadState's status handling and by CompleteState; a
                    // single false flag makes the whole call return false.
                    if (!item.IsSuccess)
                        ret = false;

                    // 1. 每個工具 exe：依「檔名」終止，不要用 MainWindowTitle
                    foreach (var p in System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(item.ExecuteData.ToolPath)))
                    {
                        // Processes are matched by the tool's file name only, so every running
                        // process with that name is ended, not just the ones this run started.
                        try
                        {
                            if (p.HasExited) continue;          // 已結束就跳過
                            p.Kill();                           // 立刻終止
                            if (!p.WaitForExit(20000))          // 最多再等 20 秒
                                Logger.Instance.WriteInfoTrace(
                                    $"ProcessName:{p.ProcessName} PID {p.Id} did not exit within 20 seconds.");
                        }
                        catch (Win32Exception ex) // 最常見：Access is denied（提權或無關）
                        {
                            Logger.Instance.WriteInfoTrace(
                                $"Access denied killing ProcessName:{p.ProcessName} PID {p.Id}. {ex}");
                        }
                        catch (Exception ext) // 其他錯誤一律記 log
                        {
                            Logger.Instance.WriteInfoTrace(
                                $"Failed to terminate ProcessName:{p.ProcessName} PID {p.Id}. Exception: {ext}");
                        }
                        finally
                        {
                            // Each Process object returned by GetProcessesByName is disposed
                            // whether or not the kill succeeded.
                            p.Dispose();
                        }
                    }
                    // 2. 加重試刪除暫存檔
                    String deleteFile = item.ExecuteData.ToolPath;
                    // With IO or access errors on every attempt, the loop makes ten tries with a
                    // 300 ms pause after each, about 3 seconds in all.
                    for (int i = 0; i < 10; i++)   // 最多試 10 次
                    {
                        try
                        {
                            // A missing file ends the retries at once, so when several devices
                            // share one ToolPath, the first pass deletes it and later passes skip
                            // it.
                            if (!File.Exists(deleteFile)) break;
                            File.Delete(deleteFile);
                            break;
                        }
                        catch (IOException ex)           // 仍被佔用
                        {
                            Logger.Instance.WriteInfoTrace($"Delete retry {i}: {ex.Message}");
                            System.Threading.Thread.Sleep(300);   // 等 0.3 秒再試
                        }
                        catch (UnauthorizedAccessException ex)   // 權限衝突
                        {
                            Logger.Instance.WriteInfoTrace($"Delete retry {i}: {ex.Message}");
                            System.Threading.Thread.Sleep(300);
                        }
                        catch (Exception ex)
                        {
                            // Any other exception is logged in full and stops retrying for this
                            // path.
                            Logger.Instance.WriteTrace(ex);
                            break;   // 其它例外無須再試
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Handles the ThreadStarted event of the _multiThreading control.
        /// </summary>
        /// <param name="obj">スレッドに渡すステートデータ</param>
        private void _multiThreading_ThreadStarted(object obj)
        {
            // Cast without a check; the pool receives only the FirmwareUpdateExecuteStateData list
            // built in distributeFirmwareUpdateData.
            FirmwareUpdateExecuteStateData data = (FirmwareUpdateExecuteStateData) obj;

            Logger.Instance.WriteInfoTrace(string.Format("FirmwareUpdate:{0}:ThreadStart", data.ExecuteData.ModelName));

            // Start
            FirmwareUpdateExecuteState state = new StartingState(data);
            // Creating StartingState has already set ProgressStep to 10 and FirmUpdateState to
            // UPDATE_FIRMWARE before any handler runs.
            try
            {
                // StartedOnce always carries Results.Complete; it only announces that this
                // device's thread has begun.
                StartedOnce(this, new OnceEventArgs(data.ExecuteData, OnceEventArgs.Results.Complete, data));

                //ステートパターンで状態を管理する
                while(!state.IsEnd)
                {
                    // Progress is published before each state runs, so listeners see the stage
                    // that state set in its constructor (10, 50 or 90).
                    onProgressChanged();

                    Logger.Instance.WriteInfoTrace(string.Format("FirmwareUpdate:{0}:{1}", 
                        data.ExecuteData.ModelName, state.GetType().Name));

                    // Each Execute does its blocking work and returns the next state, or itself
                    // for ErrorState and CompleteState; the loop ends when a state reports IsEnd,
                    // which both of those do.
                    state = state.Execute();
                    // The handler is attached to the state just returned, so notifications that
                    // state raises during its own Execute on the next turn reach StatusChanged;
                    // one raised in its constructor fires before this line.
                    state.StatusChangedEvent += StatusChanged;
                }
            }
            finally
            {
                // The finally block runs both on a normal end and when a state throws, for example
                // on a non-numeric progress value, so DoneOnce fires once per device either way.
                onProgressChanged();

                // Only a final CompleteState counts as Complete; an ErrorState, or a state still
                // current when an exception escaped, reports Error.
                if (state is CompleteState)
                {
                    DoneOnce(this, new OnceEventArgs(data.ExecuteData, OnceEventArgs.Results.Complete, data));
                }
                else
                {
                    DoneOnce(this, new OnceEventArgs(data.ExecuteData, OnceEventArgs.Results.Error, data));
                }
            }            
        }

        /// <summary>
        /// Forwards a state's notification as an aggregate progress event; the payload is not used
        /// because GetProgressStep recomputes the totals from all devices.
        /// </summary>
        private void StatusChanged(object sender, FirmwareUpdateExecuteStateData e)
        {
            onProgressChanged();
        }

        /// <summary>
        /// Called when [progress changed].
        /// </summary>
        private void onProgressChanged()
        {
            Guid id = Guid.Empty;
            int step = 0;
            int max = 0;
            // Handlers run on the worker thread that calls this, and several devices can raise the
            // event at the same time.
            GetProgressStep(out id, out step, out max);
            this.ProgressChanged(this, new ProgressChangedEventArgs(id, step, max));
        }

        /// <summary>
        /// Handles the Finished event of the _multiThreading control.
        /// </summary>
        private void _multiThreading_Finished(object sender, EventArgs e)
        {
            // Releases the wait in distributeFirmwareUpdateData once the pool has finished all
            // items.
            _waitFinish.Set();
        }

        #endregion

        #region ProgressChangedEventArgs

        /// <summary>
        /// Progress changed event args.
        /// </summary>
        public class ProgressChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The device id
            /// </summary>
            public Guid DeviceId = Guid.Empty;
            /// <summary>
            /// The progress value.
            /// </summary>
            public int Value;
            /// <summary>
            /// The progress maximum.
            /// </summary>
            public int Max;

            /// <summary>
            /// Initializes a new instance of the <see cref="ProgressChangedEventArgs" /> class.
            /// </summary>
            /// <param name="id">The device id.</param>
            /// <param name="value">The progress value.</param>
            /// <param name="max">The progress maximum.</param>
            public ProgressChangedEventArgs(Guid id, int value, int max)
            {
                // Value is the summed ProgressStep of all devices and Max is 100 per device, so
                // Value divided by Max gives overall completion.
                this.DeviceId = id;
                this.Value = value;
                this.Max = max;
            }
        }

        #endregion
        #region OnceEventArgs

        /// <summary>
        /// Once event args.
        /// </summary>
        public class OnceEventArgs : EventArgs
        {
            /// <summary>
            /// StateData is null when the two-argument constructor is used; ThreadStarted always
            /// passes it.
            /// </summary>
            private FirmwareUpdateInfo _projInfo;
            private Results _result;
            private FirmwareUpdateExecuteStateData _stateData;

            public FirmwareUpdateInfo ProjInfo
            {
                get { return _projInfo; }
            }
            public Results Result
            {
                get { return _result; }
            }
            public FirmwareUpdateExecuteStateData StateData
            {
                get { return _stateData; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="OnceEventArgs"/> class.
            /// </summary>
            /// <param name="info">The information.</param>
            /// <param name="result">The result.</param>
            public OnceEventArgs(FirmwareUpdateInfo info, Results result)
                :this(info, result, null)
            { }

            /// <summary>
            /// Initializes a new instance of the <see cref="OnceEventArgs"/> class.
            /// </summary>
            /// <param name="info">The information.</param>
            /// <param name="result">The result.</param>
            /// <param name="stateData">The state data.</param>
            public OnceEventArgs(FirmwareUpdateInfo info, Results result
                , FirmwareUpdateExecuteStateData stateData)
            {
                _projInfo = info;
                _result = result;
                _stateData = stateData;
            }

            /// <summary>
            /// Results
            /// </summary>
            public enum Results
            {
                /// <summary>
                /// This class raises only Complete and Error; NotExecute and NotSupporting are not
                /// produced here.
                /// </summary>
                NotExecute,
                NotSupporting,
                Error,
                Complete,
            }
        }

        #endregion

    }

    
    /// <summary>
    /// エラー状態
    /// </summary>
    internal class ErrorState : FirmwareUpdateExecuteState
    {
        /// <summary>
        /// Constructing this state carries out the failure handling. Progress jumps to 100 so the
        /// device counts as finished in GetProgressStep, FirmUpdateState becomes FAILED_FIRMWARE
        /// (replacing ERROR set after an NG reply), and the tool is shut down.
        /// </summary>
        public ErrorState(
            FirmwareUpdateExecuteStateData data
            ,System.Diagnostics.Process proc, NamedPipeClientStream pipeclient)
            :base(data)
        {
            data.ProgressStep = 100;
            data.FirmUpdateState = EnuFirmUpdateState.FAILED_FIRMWARE;

            _targetP = proc;
            _pipeClient = pipeclient;

            try
            {
                // The pipe is closed and the process killed only when a process reference exists;
                // every exception in this block is swallowed, so the failure path does not throw
                // from here.
                if (null != _targetP)
                {
                    if (null != _pipeClient)
                    {
                        // パイプクローズ
                        _pipeClient.Close();
                        _pipeClient = null;
                    }

                    _targetP.Kill();
                    _targetP = null;
                }
            }
            catch
            {
                // pass
            }

        }

        /// <summary>
        /// 終了状態か
        /// </summary>
        public override bool IsEnd
        {
            get
            {
                // Always true, so ThreadStarted's loop stops as soon as this state is returned.
                return true;
            }
        }

        /// <summary>
        /// 現状態の処理を行い状態移行
        /// </summary>
        /// <returns></returns>
        public override FirmwareUpdateExecuteState Execute()
        {

            // Kills the tool if a process reference is still held, ignores any error, and stays in
            // this state.
            try
            {
                //プロセス存在の確認
                if(null != _targetP)
                    //プロセスの終了
                    _targetP.Kill();
            }
            catch
            {
                // pass
            }
            return this; // ステート移行なし
        }
    }

    /// <summary>
    /// 処理完了状態
    /// </summary>
    internal class CompleteState : FirmwareUpdateExecuteState
    {
        /// <summary>
        /// Created in this code only by EndState after the disconnect succeeded; it sets progress
        /// to 100 and IsSuccess to true.
        /// </summary>
        public CompleteState(FirmwareUpdateExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 100;
            iCount = 100;
            data.IsSuccess = true;
            
            // EndState sets DONE_FIRMWARE before creating this state, so on that path this branch
            // leaves FirmUpdateState unchanged.
            if(data.FirmUpdateState == EnuFirmUpdateState.UPDATE_FIRMWARE)
            {
                data.FirmUpdateState = EnuFirmUpdateState.FAILED_FIRMWARE;
            }

            // Raised from the constructor, before ThreadStarted subscribes to this state; the
            // final progress is still published by ThreadStarted's finally block.
            OnStatusChanged(data);
        }

        /// <summary>
        /// 終了状態か
        /// </summary>
        public override bool IsEnd
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 現状態の処理を行い状態移行
        /// </summary>
        /// <returns></returns>
        public override FirmwareUpdateExecuteState Execute()
        {
            return this;
        }
    }

    /// <summary>
    /// 初期状態
    /// </summary>
    internal class StartingState : FirmwareUpdateExecuteState
    {
        // Reference Only:UpdateToolApp.UiA.FirmwareUpdate
        #region Constants

        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30000;

        /// <summary>
        /// 書込み開始要求URL
        /// </summary>
		private const string FIRMWAREUPDATEDATA_UPLOADSTART_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=start";

        #endregion  //#region Constants

        /// <summary>
        /// ポート番号
        /// </summary>
        private const string COMMAND_PORT = "1024";

        /// <summary>
        /// First stage: 10 of the device's 100 progress points.
        /// </summary>
        public StartingState(FirmwareUpdateExecuteStateData data)
            : base(data)
        {

            data.ProgressStep = 10;
            data.FirmUpdateState = EnuFirmUpdateState.UPDATE_FIRMWARE;
            iCount = 10;
        }

        #region Public Methods

        /// <summary>
        /// 現状態の処理を行い状態移行
        /// </summary>
        /// <returns></returns>
        public override FirmwareUpdateExecuteState Execute()
        {
            // The notification comes before the start request, which blocks for several seconds.
            OnStatusChanged(_data);

            FirmwareUpdateExecuteState state;
            // On success, the launched tool and open pipe are handed to UploadState; on failure,
            // whatever was created goes to ErrorState to be closed and killed.
            if (FirmwareUpdateStartRequest(_data.ExecuteData))
            {
                Logger.Instance.WriteInfoTrace(string.Format("FirmwareUpdate:{0}", _data.ExecuteData.ModelName));
                
                state = new UploadState(_data, _targetP, _pipeClient);
            }
            else
            {
                state = new ErrorState(_data, _targetP, _pipeClient); 
            }
            return state;
        }

        /// <summary>
        /// 書込み開始要求
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool FirmwareUpdateStartRequest(FirmwareUpdateInfo info)
        {
            // Any thrown exception, a missing tool path or an unconnected pipe gives false.
            bool bResult = true;

            try
            {
                // ToolPath must name an existing executable; distributeFirmwareUpdateData deletes
                // the same path after the run.
                if (true == System.IO.File.Exists(info.ToolPath))
                {
                    // The pipe name combines model and address, so model M at address A gives
                    // update_M_A, passed as -PIPE:update_M_A; the tool must serve that pipe for
                    // Connect to succeed.
                    String strPipeName = 
                        string.Format("update_{0}_{1}" ,info.ModelName,info.IpAddressStr);
                    String strArgument = string.Format("-PIPE:{0}", strPipeName);

                    // WaitForInputIdle throws for a process without a graphical interface, which
                    // the catch below turns into false.
                    _targetP = System.Diagnostics.Process.Start(info.ToolPath, strArgument);
                    _targetP.WaitForInputIdle();

                    // Fixed pause of 2 s after launch, before connecting.
                    Thread.Sleep(2000);

                    _pipeClient = new NamedPipeClientStream(
                        ".",
                        strPipeName,
                        PipeDirection.InOut,
                        PipeOptions.None,
                        System.Security.Principal.TokenImpersonationLevel.None);

                    // Connect throws TimeoutException after 10 s without a server, which the catch
                    // turns into false; a further 2 s pause follows before the first command.
                    _pipeClient.Connect(10000);
                    Thread.Sleep(2000);

                    if (true == _pipeClient.IsConnected)
                    {
                        PipeCommCliant_c objPipeClient = new PipeCommCliant_c(_pipeClient);
                        String rcvParam = string.Empty;
                        String rcvStr = string.Empty;
                        String sndParam = string.Empty;

                        if (null != info)
                        {
                            sndParam = info.IpAddressStr;
                        }
                        // SetPjInfo (S003) sends the device address; SetAccount (S005) below sends
                        // user, password and port as one comma-separated parameter, such as
                        // user,pass,1024.
                        PipeCommCommand_c objSndCmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetPjInfo, sndParam);
                        objPipeClient.SendCommand(objSndCmd.GetSendString());
                        // Replies are read to keep the request/reply sequence in step, but their
                        // OK/NG codes are not used, so only the pipe connection decides this
                        // method's result.
                        objPipeClient.ReceiveCommand(out rcvStr);

                        if (null != info)
                        {
                            sndParam = string.Format("{0},{1},{2}",
                                info.User, info.Password,COMMAND_PORT);
                        }
                        PipeCommCommand_c objSndCmdAccount = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetAccount, sndParam);
                        objPipeClient.SendCommand(objSndCmdAccount.GetSendString());
                        objPipeClient.ReceiveCommand(out rcvStr);

                    }
                    else
                    {
                        bResult = false;
                    }
                }
                else
                {
                    bResult = false;
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        #endregion //#region Public Methods
    }

    internal class UploadState : FirmwareUpdateExecuteState
    {
        #region Constants
        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30000;

        /// <summary>
        /// 書込みステータス要求URL
        /// </summary>
		private const string FIRMWAREUPDATEDATA_UPLOADSTATUS_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=status";

        /// <summary>リトライ回数上限</summary>
		private const int SNDIMG_RETRY_MAX = 4;
        /// <summary>リトライ待ち時間</summary>
		private const int SNDIMG_RETRY_WAIT = 15000;
        #endregion //#region Constants

        /// <summary>
        /// Second stage at 50; keeps the process and pipe handed over by StartingState.
        /// </summary>
        public UploadState(FirmwareUpdateExecuteStateData data,
            System.Diagnostics.Process proc,NamedPipeClientStream pipeclient)
            : base(data)
        {

            data.ProgressStep = 50;
            iCount = 50;

            _targetP = proc;
            _pipeClient = pipeclient;
        }

        /// <summary>
        /// 現状態の処理を行い状態移行
        /// </summary>
        /// <returns></returns>
        public override FirmwareUpdateExecuteState Execute()
        {
            FirmwareUpdateExecuteState state;
            
            if (SendFirmwareUpdateData(_data,_targetP,_pipeClient))
            {
                // After a successful upload this sets UPDATE_FIRMWARE again before EndState; a
                // false result goes to ErrorState, which marks the device failed at 100.
                _data.FirmUpdateState = EnuFirmUpdateState.UPDATE_FIRMWARE;
                state = new EndState(_data, _targetP, _pipeClient);
            }
            else
            {
                // 失敗
                state = new ErrorState(_data, _targetP, _pipeClient);
            }
            return state;
        }

        /// <summary>
        /// 書込みデータ送信
        /// </summary>
        /// <param name="data">ファームアップデータ</param>
        private bool SendFirmwareUpdateData(
            FirmwareUpdateExecuteStateData data,
            System.Diagnostics.Process proc,NamedPipeClientStream pipeclient)
        {
            // Starts false, so an unconnected pipe or a start reply that is not OK moves on to
            // ErrorState.
            bool ret = false;
            int backupValue = -1;



            // Uses the pipe field, which the constructor set from the same pipeclient argument.
            if (true == _pipeClient.IsConnected)
            {
                PipeCommCliant_c objPipeClient = new PipeCommCliant_c(_pipeClient);
                String rcvParam = string.Empty;
                String rcvStr = string.Empty;
                String sndParam = string.Empty;


                data.FirmUpdateState = EnuFirmUpdateState.UPDATE_FIRMWARE;
                OnStatusChanged(_data);
                

                //PJA用ファームウェアアップデートコマンドの送信
                PipeCommCommand_c objSndCmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetUpdate, sndParam);
                // SetUpdate (S004) with an empty parameter starts the update in the tool; only an
                // OK reply (0) begins polling, while NG or an unreadable reply leaves ret false.
                objPipeClient.SendCommand(objSndCmd.GetSendString());

                if (0 == objPipeClient.ReceiveCommand(out rcvStr))
                {
                    ret = true;
                    // Waits 3 s before the first status query.
                    System.Threading.Thread.Sleep(3000);

                    // ファームアップ状態監視開始
                    PipeCommCommand_c objSndCmdStat = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.GetUpdateState, sndParam);

                    bool loopFlag = true;
                    while (loopFlag == true)
                    {
                        sndParam = string.Empty;
                        // Each pass sends GetUpdateState (G002) and blocks in ReceiveCommand until
                        // a complete reply frame arrives or the pipe closes.
                        objPipeClient.SendCommand(objSndCmdStat.GetSendString());

                        rcvStr = string.Empty;
                        // An NG reply ends polling as a failure. The projector is asked to reboot
                        // over HTTP, with the result ignored, and the device is marked ERROR at 90
                        // before ErrorState turns it into FAILED_FIRMWARE at 100.
                        if (1 == objPipeClient.ReceiveCommand(out rcvStr))
                        {
                            loopFlag = false;

                            // 失敗時はプロジェクタに再起動を要求する
                            HttpCommand httpCommand = new HttpCommand(data.ExecuteData.IpAddressStr,
                                data.ExecuteData.User, data.ExecuteData.Password);
                            httpCommand.RequestRebootCommand();

                            ret = false;
                            data.IsSuccess = false;
                            data.ProgressStep = 90;
                            data.FirmUpdateState = EnuFirmUpdateState.ERROR;
                            OnStatusChanged(data);
                        }
                        else
                        {
                            // A status reply parameter has the form "code,value". A reply without
                            // a comma is retried after 5 seconds, or ends polling if the pipe is lost.
                            String[] rcvWork = rcvStr.Split(',');
                            if (rcvWork.Length >= 2)
                            {
                                // Code 3 ends polling, as a failure when the value is failure and
                                // a success otherwise; code 2 ends polling as a success; any other
                                // code is a progress report.
                                if (rcvWork[0] == "3")
                                {
                                    loopFlag = false;
                                    data.IsSuccess = true;
                                    if (rcvWork[1] == "failure")
                                    {
                                        ret = false;
                                        data.IsSuccess = false;
                                    }
                                    data.ProgressStep = 90;
                                    OnStatusChanged(data);
                                }
                                else if (rcvWork[0] == "2")
                                {
                                    loopFlag = false;
                                    data.IsSuccess = true;
                                    data.ProgressStep = 90;
                                    OnStatusChanged(data);
                                }
                                else
                                {
                                    // Compares the raw reported number with the step stored after
                                    // the last update, so a report equal to the current step is
                                    // skipped while a lower one advances the step again on each
                                    // poll; a non-numeric value makes int.Parse throw out of
                                    // Execute, ending the device as Error.
                                    if (backupValue != int.Parse(rcvWork[1]))
                                    {
                                        int progress = int.Parse(rcvWork[1]);
                                        // A report below the current step moves the step up by 1,
                                        // capped at 89 (50 with report 20 gives 51). Otherwise the
                                        // report is taken as is while the step is under 90 (50
                                        // with report 70 gives 70), and a step already at 90 or
                                        // above is set back to 89.
                                        if (progress < data.ProgressStep)
                                        {
                                            if ((++data.ProgressStep) >= 90)
                                            {
                                                data.ProgressStep = 89;
                                            }
                                        }
                                        else
                                        {
                                            if (90 <= data.ProgressStep)
                                            {
                                                data.ProgressStep = 89;
                                            }
                                            else
                                            {
                                                data.ProgressStep = progress;
                                            }
                                        }
                                        // backupValue holds the step after this mapping, not the
                                        // raw report.
                                        backupValue = data.ProgressStep;
                                        data.IsSuccess = true;
                                        OnStatusChanged(data);
                                        Logger.Instance.WriteInfoTrace(string.Format("FirmwareUpdate Process {0}%", data.ProgressStep.ToString()));
                                    }

                                    // Polls every 5 seconds. Polling has no overall time limit and
                                    // continues until the tool reports an end or NG, or the pipe is lost.
                                    System.Threading.Thread.Sleep(5000);
                                }
                            }
                            else if (!_pipeClient.IsConnected)
                            {
                                loopFlag = false;
                                ret = false;
                                data.IsSuccess = false;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(5000);
                            }
                        }
                    }
                }

            }

            // True only after an OK start reply followed by code 2, or by code 3 without failure;
            // ret is set true before polling and cleared by NG, failure or a lost pipe.
            return ret;
        }

    }

    /// <summary>
    /// ファームアップデート end状態
    /// </summary>
    internal class EndState : FirmwareUpdateExecuteState
    {
        // Reference Only:UpdateToolApp.UiA.FirmwareUpdate
        #region Constants

        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30000;

        /// <summary>
        /// 書込み終了要求URL用
        /// </summary>
		private const string FIRMWAREUPDATEDATA_UPLOADEND_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=end";

        /// <summary>リトライ回数上限</summary>
		private const int SNDIMG_RETRY_MAX = 4;
        /// <summary>リトライ待ち時間</summary>
		private const int SNDIMG_RETRY_WAIT = 15000;
        #endregion  //#region Constants

        /// <summary>
        /// Third stage at 90; keeps the process and pipe handed over by UploadState.
        /// </summary>
        public EndState(FirmwareUpdateExecuteStateData data,System.Diagnostics.Process proc,NamedPipeClientStream pipeclient)
            : base(data)
        {

            data.ProgressStep = 90;
            iCount = 90;

            _targetP = proc;
            _pipeClient = pipeclient;
        }

        /// <summary>
        /// 現状態の処理を行い状態移行
        /// </summary>
        /// <returns></returns>
        public override FirmwareUpdateExecuteState Execute()
        {
            // The notification comes after the disconnect attempt, so listeners see 90 before the
            // final state.
            bool isComplete = FirmwareUpdateEndRequest();
            OnStatusChanged(_data);

            FirmwareUpdateExecuteState state;
            if (isComplete)
            {
                // DONE_FIRMWARE is set before CompleteState is created, so CompleteState's
                // constructor leaves it unchanged.
                _data.FirmUpdateState = EnuFirmUpdateState.DONE_FIRMWARE;
                
                state = new CompleteState(_data);
            }
            else
            {
                state = new ErrorState(_data, _targetP,_pipeClient);
            }
            return state;
        }
        /// <summary>
        /// 書込み終了要求
        /// </summary>
        /// <returns></returns>
        private bool FirmwareUpdateEndRequest()
        {
            // Any exception while sending, reading, closing or killing makes the result false and
            // sends the device to ErrorState, even though the update itself has already run.
            bool ret = true;

            try
            {

                // SetDisconnect (S999) asks the tool to end; its reply is read but not checked.
                if (_pipeClient.IsConnected)
                {
                    PipeCommCliant_c objPipeClient = new PipeCommCliant_c(_pipeClient);
                    String rcvParam = string.Empty;
                    String rcvStr = string.Empty;
                    String sndParam = string.Empty;

                    //PJA用終了コマンドの送信
                    PipeCommCommand_c objSndCmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetDisconnect, sndParam);
                    objPipeClient.SendCommand(objSndCmd.GetSendString());
                    objPipeClient.ReceiveCommand(out rcvStr);
                }

                // The pipe is closed and the tool killed here whether or not it quit after S999,
                // and both references are cleared.
                if (null != _targetP)
                {
                    if (null != _pipeClient)
                    {
                        // パイプクローズ
                        _pipeClient.Close();
                        _pipeClient = null;
                    }

                    _targetP.Kill();
                    _targetP = null;
                }

            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }

    #region Pipe関連クラス

    /// <summary>
    /// PJA用　PCの名前付パイプ使用時の通信クラス
    /// </summary>
    public class PipeCommCliant_c
    {
        #region Properties
        /// <summary>
        /// PIPEの名前
        /// </summary>
        public string PipeName { get; set; }
        /// <summary>
        /// パイプストリーム制御クラスのインスタンス
        /// </summary>
        private NamedPipeClientStream m_pipe;
        #endregion //#region Properties
        #region Public Methods
        /// <summary>
        /// コマンドの受信(パイプサーバプロセスから) (この関数はブロックされる)
        /// </summary>
        /// <param name="rcv_param">受信したパラメータが入る</param>
        /// <returns>0は正常(OK), 1はNG, -1はエラー</returns>
        public int ReceiveCommand(out string rcv_param)
        {
            // Returns 0 for an OK reply, 1 for NG and -1 for anything else, including an
            // unconnected pipe, a read exception or a stream that closed before a complete frame.
            string rcvStr = string.Empty;
            rcv_param = string.Empty;

            int GetSize;

            PipeCommCommand_c pcmd = new PipeCommCommand_c();

            // This read blocks until a complete <PPC>...</PPC> frame has arrived or the pipe
            // is closed. It has no timeout of its own.
            if (this.m_pipe.IsConnected)
            {
                try
                {
                    // Reads in 1024-byte chunks, decoding each chunk as UTF-8 and appending it
                    // until IsCommandFound sees a complete <PPC>…</PPC> frame.
                    Byte[] buf = new Byte[1024];
                    while (true)
                    {
                        GetSize = this.m_pipe.Read(buf, 0, buf.Length);
                        // A read of 0 bytes means the server closed the pipe; whatever text
                        // arrived so far is still parsed.
                        if (GetSize <= 0) break;
                        if ((GetSize > 0))
                        {
                            rcvStr += Encoding.UTF8.GetString(buf, 0, GetSize);
                            if (pcmd.IsCommandFound(rcvStr))
                            {
                                break;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // The exception is logged by message and the partial text is still parsed.
                    Logger.Instance.WriteInfoTrace(ex.Message);
                }
            }
            else
            {
                Logger.Instance.WriteInfoTrace("rcv:not connect");
            }

            // Only the first frame in the received text is used; any text after its closing tag is
            // dropped and not kept for the next call.
            return pcmd.GetReceiveParam(rcvStr, out rcv_param);
        }

        /// <summary>
        /// コマンドの送信(パイプクライアントプロセスから)
        /// </summary>
        /// <param name="send_str">送信するコマンドを含んだ文字列</param>
        /// <returns>0以上は正常(文字数), 0はエラー</returns>
        public int SendCommand(string send_str)
        {
            // Returns the character count of send_str, not the bytes written; 0 means the pipe was
            // not connected or the write failed.
            int ret = 0;
            if (this.m_pipe.IsConnected)
            {
                try
                {
                    Byte[] buf = Encoding.UTF8.GetBytes(send_str);

                    this.m_pipe.Write(buf, 0, buf.Length);
                    this.m_pipe.Flush();
                    // WaitForPipeDrain blocks until the other end has read all written bytes, so a
                    // tool that stops reading stalls this thread.
                    this.m_pipe.WaitForPipeDrain();
                    ret = send_str.Length;
                }
                catch
                {
                    ret = 0;
                }
            }
            else
            {
                Logger.Instance.WriteInfoTrace("snd:not connect");
            }

            return ret;
        }
        #endregion //#region Public Methods
        #region Constructor Destructor
        /// <summary>
        /// The pipe is used as given and never closed by this class; the states close it.
        /// </summary>
        public PipeCommCliant_c(NamedPipeClientStream pipe)
        {
            PipeName = string.Empty;
            m_pipe = pipe;
        }
        #endregion  //#region Constructor Destructor
    }

    /// <summary>
    /// PJA用　PCの名前付パイプ使用時のコマンドクラス
    /// </summary>
    public class PipeCommCommand_c
    {
        /// <summary>
        /// PCとPJA間で取り交わすコマンド
        /// </summary>
        public enum CommandType_e
        {
            /// <summary>Dummy</summary>
            Dummy,
            /// <summary>マイコンのバージョン取得</summary>
            GetMicomList,
            /// <summary>更新状態の確認</summary>
            GetUpdateState,
            /// <summary>更新用ファイルのバージョン確認</summary>
            GetUpdateRomInfo,
            /// <summary>部品更新状態の確認</summary>
            GetOptionVersionDown,
            /// <summary>マイコンのバージョン取得</summary>
            GetMicomListG005,
            /// <summary>MODELID/PRODUCTIDの書き込み</summary>
            SetModelId,
            /// <summary>更新用ファイルの設定</summary>
            SetRomFile,
            /// <summary>接続しているPJのIPアドレスの送付</summary>
            SetPjInfo,
            /// <summary>ファーム更新開始</summary>
            SetUpdate,
            /// <summary>ログインアカウントのセット</summary>
            SetAccount,
            /// <summary>ファーム更新状態のダウングレード設定</summary>
            SetOptionVersionDown,
            /// <summary>更新プロセスの終了</summary>
            SetDisconnect
        }
        /// <summary>
        /// CPコマンド識別文字列
        /// </summary>
        private Dictionary<CommandType_e, string> m_cmdStringTable = new Dictionary<CommandType_e,string>()
        {
             { CommandType_e.Dummy,					"G000"},
             { CommandType_e.GetMicomList,			"G001"},
             { CommandType_e.GetUpdateState,		"G002"},
             { CommandType_e.GetUpdateRomInfo,		"G003"},
             { CommandType_e.GetOptionVersionDown,	"G004"},
             { CommandType_e.GetMicomListG005,		"G005"},
             { CommandType_e.SetModelId,			"S001"},
             { CommandType_e.SetRomFile,			"S002"},
             { CommandType_e.SetPjInfo,				"S003"},
             { CommandType_e.SetUpdate,				"S004"},
             { CommandType_e.SetAccount,			"S005"},
             { CommandType_e.SetOptionVersionDown,	"S006"},
             { CommandType_e.SetDisconnect,			"S999"},
        };
        // 固定部分 開始コマンド
        private const string COMMAND_HEADER_START = "<PPC>";
        /// <summary>
        /// A sent frame looks like
        /// &lt;PPC&gt;&lt;CMD&gt;S003&lt;/CMD&gt;&lt;PRM&gt;param&lt;/PRM&gt;&lt;/PPC&gt;; replies
        /// are searched for &lt;RES&gt;…&lt;/RES&gt; and &lt;PRM&gt;…&lt;/PRM&gt; inside
        /// &lt;PPC&gt;…&lt;/PPC&gt;.
        /// </summary>
        private const string COMMAND_HEADER_END = "</PPC>";
        private const string COMMAND_CMD_START = "<CMD>";
        private const string COMMAND_CMD_END = "</CMD>";
        private const string COMMAND_RSP_START = "<RES>";
        private const string COMMAND_RSP_END = "</RES>";
        private const string COMMAND_PRM_START = "<PRM>";
        private const string COMMAND_PRM_END = "</PRM>";
        /// <summary>
        /// 送信するコマンド文字列
        /// </summary>
        public CommandType_e Command { get; set; }
        /// <summary>
        /// 送信するコマンドのパラメータ
        /// </summary>
        public string Param { get; set; }
        #region Public Methods
        /// <summary>
        /// 送信するコマンド文字列をセットする
        /// </summary>
        /// <param name="cmd">送信するコマンドをEnumタイプで指定する</param>
        /// <returns>送信文字列を格納し返す</returns>
        public string GetCommandString(CommandType_e cmd)
        {
            // Every CommandType_e value has a table entry, so any defined value is found; an
            // undefined cast value would leave ret null, which concatenates as empty text.
            string ret = string.Empty;
            this.m_cmdStringTable.TryGetValue(cmd, out ret);
            return ret;
        }

        /// <summary>
        /// 引数のコマンド文字列がコマンドテーブルに合致するかを調べます。
        /// 戻り値：True=合致    False=不一致
        /// </summary>
        public bool IsCommandFound(string cmd_str)
        {
            bool bFound = false;
            int startpos = 0;


            // Checks framing only: true when </PPC> appears after the first <PPC>, without
            // consulting the command table; a buffer ending in <PPC><RES>OK stays false until
            // </PPC> arrives.
            if (!string.IsNullOrWhiteSpace(cmd_str))
            {
                startpos = cmd_str.IndexOf(PipeCommCommand_c.COMMAND_HEADER_START, 0);
                if (startpos >= 0)
                {
                    startpos += PipeCommCommand_c.COMMAND_HEADER_START.Length;
                    if (cmd_str.IndexOf(PipeCommCommand_c.COMMAND_HEADER_END, startpos) >= 0)
                    {
                        bFound = true;
                    }
                }
            }
            return bFound;
        }

        /// <summary>
        /// コマンド送信フォーマットを作ります
        /// </summary>
        /// <returns>送信用コマンド文字列</returns>
        public string GetSendString()
        {
            // For example, Command SetUpdate with an empty Param gives
            // <PPC><CMD>S004</CMD><PRM></PRM></PPC>.
            string str = string.Empty;
            return (PipeCommCommand_c.COMMAND_HEADER_START +
                PipeCommCommand_c.COMMAND_CMD_START + GetCommandString(Command) + PipeCommCommand_c.COMMAND_CMD_END +
                PipeCommCommand_c.COMMAND_PRM_START + Param + PipeCommCommand_c.COMMAND_PRM_END +
                PipeCommCommand_c.COMMAND_HEADER_END);
        }

        /// <summary>
        /// Parses the first &lt;PPC&gt; frame: &lt;RES&gt; gives the return code and &lt;PRM&gt;
        /// the parameter, each closing tag must follow its opening tag, and an empty section stays
        /// empty; &lt;PPC&gt;&lt;RES&gt;OK&lt;/RES&gt;&lt;PRM&gt;1,40&lt;/PRM&gt;&lt;/PPC&gt;
        /// returns 0 with rcv_param 1,40.
        /// </summary>
        public int GetReceiveParam(string rcv_str, out string rcv_param)
        {
            // 受信データからパラメータを切り出す

            int ret = 0;
            int index = 0;
            int startpos = 0;
            int endpos = 0;
            int getwidth = 0;

            string sLine = string.Empty;
            string sRes = string.Empty;

            rcv_param= string.Empty;


            index = 0;
            index = rcv_str.IndexOf(PipeCommCommand_c.COMMAND_HEADER_START);// ヘッダー開始
            if (index >= 0)//ヘッダー開始見つけた
            {
                index += PipeCommCommand_c.COMMAND_HEADER_START.Length;
                endpos = rcv_str.IndexOf(PipeCommCommand_c.COMMAND_HEADER_END, index); // ヘッダー終了
                if (endpos >= 0) //ヘッダー終了みつけた
                {
                    getwidth = endpos - index;
                    // sLine holds only the text between the first <PPC> and the following </PPC>.
                    sLine = rcv_str.Substring(index, getwidth);
                    if (!string.IsNullOrWhiteSpace(sLine))
                    {
                        index = sLine.IndexOf(PipeCommCommand_c.COMMAND_RSP_START);// レスポンス 開始
                        if (index >= 0) // 見つけた
                        {
                            index += PipeCommCommand_c.COMMAND_RSP_START.Length;
                            endpos = sLine.IndexOf(PipeCommCommand_c.COMMAND_RSP_END, index);// レスポンス 終了
                            if (endpos >= 0) //見つけた
                            {
                                getwidth = endpos - index;
                                if (0 < getwidth)
                                {
                                    sRes = sLine.Substring(index, getwidth);
                                }
                            }
                        }

                        index = sLine.IndexOf(PipeCommCommand_c.COMMAND_PRM_START);// パラメータ 開始
                        if (index >= 0) // 見つけた
                        {
                            index += PipeCommCommand_c.COMMAND_PRM_START.Length;
                            endpos = sLine.IndexOf(PipeCommCommand_c.COMMAND_PRM_END, index);// パラメータ 終了
                            if (endpos >= 0) //見つけた
                            {
                                getwidth = endpos - index;
                                if(0 < getwidth)
                                {
                                    rcv_param = sLine.Substring(index, getwidth);
                                }
                            }
                        }
                    }
                }
            }

            // The comparison is exact and case-sensitive: only OK gives 0 and only NG gives 1,
            // while a missing, empty or other response gives -1.
            if(string.IsNullOrWhiteSpace(sRes))
            {
                ret = -1;
            }
            else if(sRes == "OK")
            {
                ret = 0;
            }
            else if(sRes == "NG")
            {
                ret = 1;
            }
            else
            {
                ret = -1;
            }

            return ret;

        }

        #endregion //#region Public Methods
        #region Constructor Destructor
        public PipeCommCommand_c()
        {
            // Default instance, used in ReceiveCommand only for frame detection and parsing.
            this.Command = PipeCommCommand_c.CommandType_e.Dummy;
            this.Param = string.Empty;
        }
        public PipeCommCommand_c(PipeCommCommand_c.CommandType_e cmd, string param)
        {
            this.Command = cmd;
            this.Param = param;
        }
        #endregion  //#region Constructor Destructor
    }
    #endregion //#region Pipe関連クラス

    #region HTTP関連クラス
    /// <summary>
    /// HTTP通信クラス
    /// </summary>
    public class HttpCommand
    {
        #region 定数

        /// <summary>HTTP 実行 : OK </summary>
        private const int HTTP_OK = 0;
        /// <summary>HTTP 実行 : 例外発生 </summary>
        private const int HTTP_ERR_EXCEPTION = -11;
        /// <summary>HTTP 実行タイムアウト時間 </summary>
        private const int HTTP_TIMEOUT = 10000;

        /// <summary>
        /// 再起動要求URL
        /// </summary>
		private const string REQUEST_REBOOT_CMD = "cgi-bin/re_power.cgi";

        #endregion

        #region フィールド

        /// <summary>IP</summary>
        private String _ipAddr;
        /// <summary>ユーザー名</summary>
        private String _user;
        /// <summary>パスワード</summary>
        private String _password;

        #endregion

        #region コンストラクタ

        #region HttpCommand

        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="pass">パスワード</param>
        public HttpCommand(String ipAddr,
                        String user,
                        String pass)
        {
            // Credentials are kept as given and sent with each request.
            _ipAddr = ipAddr;
            _user = user;
            _password = pass;
        }

        #endregion //HttpCommand

        #endregion

        #region publicインスタンスメソッド

        #region request_reboot_command
        /// <summary>
        /// 再起動要求
        /// </summary>
        /// <returns></returns>
        public int RequestRebootCommand()
        {
            // Returns 0 when the reboot request gets a response and -11 on any exception,
            // including a timeout or an error status, which GetResponse reports as WebException.
            int ret = HTTP_OK;

            try
            {
                // The request goes to the reboot CGI on the device address with the stored
                // credentials, a 10 s timeout and an empty WebProxy, which sends it directly
                // rather than through a configured proxy.
                using (HttpWebResponse resFileInfo = SendHttpCommand(REQUEST_REBOOT_CMD, HttpCommand.HTTP_TIMEOUT))
                {

                    using (System.IO.Stream tstm = resFileInfo.GetResponseStream())
                    {
                        using (System.IO.StreamReader tsr = new System.IO.StreamReader(tstm, Encoding.UTF8))
                        {
                            char[] READ_BUF = new Char[128];
                            // Reads at most 128 characters of the body and discards them; the
                            // content is not examined.
                            tsr.ReadBlock(READ_BUF, 0, READ_BUF.Length);
                        }
                    }
                }
            }
            catch(Exception )
            {
                ret = HTTP_ERR_EXCEPTION;
            }




            return ret;
        }

        #endregion

        #endregion

        #region privateインスタンスメソッド

        #region SendHttpCommand

        /// <summary>
        /// HTTP送信処理
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="timeOut">タイムアウト時間</param>
        /// <param name="container">セッション維持用</param>
        /// <returns></returns>
        private HttpWebResponse SendHttpCommand
                                (string command, int timeOut, bool container = false)
        {
            // HTTPリクエスト作成
            HttpWebRequest httpWReq = (HttpWebRequest)
                        WebRequest.Create("http://" + _ipAddr + "/" + command);
            // 認証情報保管
            httpWReq.Credentials =
                        new NetworkCredential(_user, _password);
            // タイムアウト時間設定
            httpWReq.Timeout = timeOut;
            // プロキシ処理はパス
            httpWReq.Proxy = new WebProxy();
            // セッション維持
            if (container)
            {
                // With container true, cookies held for this URI in the shared static container
                // are copied into a fresh container for this request; the reboot call uses the
                // default false.
                httpWReq.CookieContainer = new CookieContainer();
                httpWReq.CookieContainer.Add(cContainer.GetCookies(httpWReq.RequestUri));
            }

            // HTTPレスポンスの取得
            HttpWebResponse httpWRes = (HttpWebResponse)httpWReq.GetResponse();

            // The caller owns the returned response; RequestRebootCommand disposes it through
            // using.
            return httpWRes;
        }

        #endregion //SendHttpCommand
        #endregion

        /// <summary>
        /// Static, so it is shared by every HttpCommand instance and every thread.
        /// </summary>
        private static CookieContainer cContainer = new CookieContainer();
    }
    #endregion //#region HTTP関連クラス
}

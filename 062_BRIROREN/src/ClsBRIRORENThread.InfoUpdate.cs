/*
 * Refreshes the stored status of every registered device on a bounded pool of worker threads, and
 * also holds the shared events, fields and construction of a partial class that runs device work
 * off the UI thread. UpdateInfoControlThread takes the update lock, announces progress and
 * delegates to updateInfoControlThreadCore. That method hands each device in turn to a free slot
 * of up to 128 workers, each running updateInformationThread. Every worker queries one device,
 * writes the results into its info object, records new errors and logs failures. When all workers
 * have joined, the controller saves dirty model data, resets the status bar, releases the lock and
 * raises the completion and reload events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using System.ComponentModel;
using SignageDataManager;
using FlatContentsDataManager;
using TelopDataManager;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Proc;
using BRIROREN.Proc.OrderCommand;
using BRIROREN.Proc.CommandList;
using BRIROREN.Proc.SignageProcess;
using BRIROREN.Proc.FlatContentProcess;
using Window = BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// PCTへの処理をスレッドで実行するクラス
    /// </summary>
    public partial class ClsBRIRORENThread
    {
        #region 変数定義

        /// <summary>
        /// Every event in this class starts with an empty delegate, so it can be raised without a
        /// null check even when nothing has subscribed.
        /// </summary>
        public event System.EventHandler<OrderCommandSender.OnceEventArgs> SendOrderCommandStartOnce = delegate(object o, OrderCommandSender.OnceEventArgs e) { };
        public event System.EventHandler<OrderCommandSender.OnceEventArgs> SendOrderCommandDoneOnce = delegate(object o, OrderCommandSender.OnceEventArgs e) { };

        public event System.EventHandler<CommandListSender.OnceEventArgs> SendCommandListStartOnce = delegate(object o, CommandListSender.OnceEventArgs e) { };
        public event System.EventHandler<CommandListSender.OnceEventArgs> SendCommandListDoneOnce = delegate(object o, CommandListSender.OnceEventArgs e) { };


        /// <summary>
        /// 一日分スケジュール取得終了時処理
        /// </summary>
        public event System.EventHandler<BRIROREN.Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs> GetDayScheduleEnded = delegate(object o, Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs e) { };

        /// <summary>
        /// 一日分スケジュール取得途中処理
        /// </summary>
        public event System.EventHandler<ProgressChangedEventArgs> GetDayScheduleProgressChanged = delegate(object o, ProgressChangedEventArgs e) { };

        /// <summary>
        /// 週間スケジュール取得終了時処理
        /// </summary>
        public event System.EventHandler<BRIROREN.Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs> GetWeekdayScheduleEnded = delegate(object o, Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs e) { };

        /// <summary>
        /// 週間スケジュール取得途中処理
        /// </summary>
        public event System.EventHandler<ProgressChangedEventArgs> GetWeekdayScheduleProgressChanged = delegate(object o, ProgressChangedEventArgs e) { };

        /// <summary>
        /// スケジュール取得開始時処理
        /// </summary>
        public event System.EventHandler LoadSignageScheduleStarted = delegate(object o, System.EventArgs e) { };

        /// <summary>
        /// スケジュール取得途中処理
        /// </summary>
        public event SignageDataManager.SignageDataManager.ProgressChangedEventHandler ProgressChangedGetDownloadedSchedule = delegate(object o, ProgressEventArgs e) { };

        /// <summary>
        /// スケジュール取得終了時処理
        /// </summary>
        public event System.EventHandler LoadSignageScheduleEnded = delegate(object o, System.EventArgs e) { };

        #endregion


        #region プロパティー

        /// <summary>
        /// WAIT_THREAD_TIMEOUTプロパティ
        /// スレッドの終了を待つ制限時間（タイムアウト）
        /// </summary>
        System.TimeSpan WAIT_THREAD_TIMEOUT = new System.TimeSpan(0, 0, 20);
        #endregion


        #region フィールド

        /// <summary>スレッドリスト</summary>
        private List<ClsUpdateThreadInfo> _UpdateThreadList = new List<ClsUpdateThreadInfo>();

        /// <summary>スケジュール処理プロジェクタ情報を比較</summary>
        private List<ScheduleInfo> _ExecuteScheduleList = new List<ScheduleInfo>();

        /// <summary>スケジュール処理プロジェクタ情</summary>
        private List<ClsProjectorInfo> _ScheduleProjList = new List<ClsProjectorInfo>();

        /// <summary>スレッドリスト</summary>
        private List<ClsScheduleThreadInfo> _ScheduleThreadList = new List<ClsScheduleThreadInfo>();
        /// <summary>輝度制御開始リスト</summary>
        private List<BrightnessControlThreadInfo> _BrightnessControlThreadList = new List<BrightnessControlThreadInfo>();

        #endregion

        private object _AccessLock = new object();

        //メンテナンス処理と画像取得処理の排他制御用
        private AutoResetEvent _maintenanceProcessLock = new AutoResetEvent(true);
        #region イベント
        /// <summary>
        /// 情報取得完了通知イベント
        /// </summary>
        public event System.EventHandler UpdateInfomationCompleted = delegate(object o, System.EventArgs e) { };

        /// <summary>
        /// Raised from schedule handling; the schedule thread lists in this class track that work.
        /// </summary>
        public event System.EventHandler ScheduleCompleted = delegate(object o, System.EventArgs e) { };
        public event System.EventHandler ScheduleStarted = delegate(object o, System.EventArgs e) { };

        /// <summary>
        /// Separate completion events let subscribers tell flat panel, telop and the two
        /// device-family refreshes apart from the general information update.
        /// </summary>
        public event System.EventHandler UpdateFlatPanelInfomationCompleted = delegate(object o, System.EventArgs e) { };
        public event System.EventHandler UpdateFlatPanelTelopInfomationCompleted = delegate(object o, System.EventArgs e) { };
        public event System.EventHandler UpdateGEODeviceInfomationCompleted = delegate(object o, System.EventArgs e) { };
        public event System.EventHandler UpdateGEOCUKDeviceInfomationCompleted = delegate(object o, System.EventArgs e) { };
        #endregion

        /// <summary>
        /// ewsの登録情報
        /// </summary>
        EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();

        /// <summary>
        /// 現在取得中データを格納
        /// </summary>
        List<ClsProjectorInfo> _lstTargetProjInfo = new List<ClsProjectorInfo>();

        /// <summary>
        /// 担当者、取得日時
        /// </summary>
        LastUpdateDate _lastUpdateDate = new LastUpdateDate();

        /// <summary>
        /// クリックした前機種名
        /// </summary>
        private string _oldProjName = string.Empty;

        /// <summary>
        /// クリックした前エラー情報
        /// </summary>
        private string _oldErrorInfo = string.Empty;

        /// <summary>
        /// 開始ﾎﾞﾀﾝ（回数）から取得したプロジェクタ情報リスト
        /// </summary>
        List<ClsProjectorInfo> _lstMainteTargetProjInfo = new List<ClsProjectorInfo>();

        #region カメラ映像取得フィールド
        /// <summary>
        /// カメラ画像スレッドリスト
        /// </summary>
        private List<ClsCameraImageThreadInfo> _cameraImageThreadList = new List<ClsCameraImageThreadInfo>();

        /// <summary>
        /// プロジェクタのカメラ映像一括処理取得完了通知イベント
        /// </summary>
        public event System.EventHandler CameraImageInfomationCompleted = delegate(object o, System.EventArgs e) { };

        /// <summary>
        /// Paired with CameraImageInfomationCompleted, which CameraImageInfoControlThread raises
        /// only for a whole-list run with no group.
        /// </summary>
        public event System.EventHandler CameraImageCompleted = delegate(object o, System.EventArgs e) { };
        #endregion

        #region LANプレビュー設定
        /// <summary>LANプレビュー取得スレッドリスト</summary>
        private List<ClsLANPreviewImageThreadInfo> _lanPreviewImageThreadList = new List<ClsLANPreviewImageThreadInfo>();

        /// <summary>
        /// LANプレビュー設定の取得完了状態の変更を通知するイベント
        /// </summary>
        public event System.EventHandler LANPreviewImageInfomationCompleted = delegate(object o, System.EventArgs e) { };

        public event System.EventHandler LANPreviewImageCompleted = delegate(object o, System.EventArgs e) { };
        #endregion

        /// <summary>
        /// クローニング取得開始時、プロジェクタ情報格納用
        /// </summary>
        private List<ClsProjectorInfo> _lstCloningTargetProjInfo = new List<ClsProjectorInfo>();

        #region FirmwareUpdate
        /// <summary>
        /// FirmwareUpdate開始時、プロジェクタ情報格納用
        /// </summary>
        private List<FirmwareUpdate> _lstFirmwareTargetInfo = new List<FirmwareUpdate>();
        #endregion

        /// <summary>
        /// 初期化フラグ
        /// </summary>
        private bool _bInitialFlag = true;

        /// <summary>
        /// メッセージクラス
        /// </summary>
        Window.IxritecMessageBox _ixritecMessage = new Window.IxritecMessageBox();

        /// <summary>
        /// ProcessStarted and ProcessEnded bracket a long operation; UpdateInfoControlThread raises
        /// the end event in its finally block, so a failed update still ends the bracket.
        /// </summary>
        public event System.EventHandler ProcessStarted = delegate(object o, System.EventArgs e) { };

        public event System.EventHandler ProcessEnded = delegate(object o, System.EventArgs e) { };

        /// <summary>
        /// Callers in this file pass dotted identifiers, such as the update and ready status keys,
        /// rather than display sentences.
        /// </summary>
        public event SetStatusLabelInvoke SetStatusLabel = delegate (string s) { };

        public event SetStatusLabelInvoke SetStatusLabelForPass = delegate (string s) { };

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate (object o, ProgressChangedEventArgs e) { };

        /// <summary>
        /// The information update calls this with true and the device count at the start, and with
        /// false and 0 at the end.
        /// </summary>
        public event SetStatusProgressEnableInvoke SetStatusProgressEnable = delegate(bool b, int i) { };

        /// <summary>
        /// Each information worker raises this once as its last step, so the bar advances one unit
        /// per device.
        /// </summary>
        public event UpdateProgressInvoke UpdateProgress = delegate() { };

        public event SetStatusProgressEnableInvoke SetStatusProgressEnableForPass = delegate(bool b, int i) { };

        public event UpdateProgressInvoke UpdateProgressForPass = delegate() { };

        public event UpdateBRIRORENProjNameInvoke UpdateBRIRORENProjName = delegate (ClsProjectorInfo o) { };

        public event AddProjErrInfoInvoke AddProjErrInfo = delegate (ClsErrorProjectorInfo o) { };

        /// <summary>
        /// The log delegates share one shape: an index or name, a title, a success flag, whether to
        /// show the OK/NG result, and extra text.
        /// </summary>
        public event AddPJLinkLogInvoke AddPJLinkLog = delegate (string index, string title, bool isOK, bool dispResultOKNG, string addMsg) { };

        public event AddMessageLogInvoke AddMessageLog = delegate (string s1, string s2) { };

        public event AddPJCommandLogInvoke AddPJCommandLog = delegate (string index, string title, bool isOK, bool dispResultOKNG, string addMsg) { };

        public event AddNoExecuteScheduleLogInvoke AddNoExecuteScheduleLog = delegate (string s, DateTime d) { };

        public event UpdateTreeImageInvoke UpdateTreeImage = delegate (ClsProjectorInfo o) { };

        public event UpdateTreeInfoInvoke UpdateTreeInfo = delegate (List<ClsProjectorInfo> o) { };

        public event ChangeBrightnessControlIconInvoke ChangeBrightnessControlIcon = delegate (string s, bool b) { };

        public event VisibleMainFormEventHandler VisibleMainFormEvent = delegate () { };

        public event ReloadProjectorInfomationEventHandler ReloadProjectorInfomation = delegate () { };

        public event RefreshMainFormEventHandler RefreshMainFormEvent = delegate () { };

        /// <summary>
        /// Carries the text, title, buttons and icon, so a subscriber can build a standard Windows
        /// Forms message box.
        /// </summary>
        public event ShowMessageEventHandler ShowMessageEvent = delegate (string message, string title, MessageBoxButtons button, MessageBoxIcon icon) { };

        public event UpdateErrorProjectorInvoke UpdateErrorProjector = delegate () { };

        public event UpdateCommandListInvoke UpdateCommandList = delegate (int status, bool bStart) { };

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ClsBRIRORENThread()
        {
            // The three shared collaborators come from their GetInstance methods; the executors
            // below are created per instance, with their events routed to handlers of this class.
            _BRIRORENDataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
            _BRIRORENMainControl = ClsBRIRORENMainControl.GetInstance();
            _imageDistExecutor = new ImageDistExecuteProcess();
            // GetInstance builds a new object only while _myInstance is null, so these
            // subscriptions are made once for each object it constructs.
            _imageDistExecutor.StartedOnce += new EventHandler<ImageDistExecuteProcess.OnceEventArgs>(imageDistExecutor_StartedOnce);
            _imageDistExecutor.DoneOnce += new EventHandler<ImageDistExecuteProcess.OnceEventArgs>(imageDistExecutor_DoneOnce);
            _imageDistExecutor.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(imageDistExecutor_ProgressChanged);
            _imageClearExecutor = new ImageClearExecuteProcess();
            _imageClearExecutor.DoneOnce += new EventHandler<ImageClearExecuteProcess.DoneOnceEventArgs>(imageClearExecutor_DoneOnce);
            // The power log executor gets no handlers here; it reports nothing through this
            // class's events.
            _electricPowerLogExecuter = new ElectricPowerLogExecuteProcess();
            _orderCommandExecuter = new OrderCommandExecuteProcess();
            _orderCommandExecuter.StartOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_orderCommandExecuter_StartOnce);
            _orderCommandExecuter.DoneOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_orderCommandExecuter_DoneOnce);
            // A second order-command executor handles schedule-driven commands, so their
            // completion and progress reach their own handlers instead of the manual
            // StartOnce/DoneOnce pair.
            _orderCommandScheduleExecuter = new OrderCommandExecuteProcess();
            _orderCommandScheduleExecuter.DoneOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_orderCommandScheduleExecuter_DoneOnce);
            _orderCommandScheduleExecuter.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_orderCommandScheduleExecuter_ProgressChanged);
            _commandListExecuter = new CommandListExecuteProcess();
            _commandListExecuter.StartOnce += new EventHandler<CommandListSender.OnceEventArgs>(_commandListExecuter_StartOnce);
            _commandListExecuter.DoneOnce += new EventHandler<CommandListSender.OnceEventArgs>(_commandListExecuter_DoneOnce);
            _commandListExecuter.SendCommandListNo += new EventHandler<CommandListSender.OnceEventArgs>(_commandListExecuter_SendCommandListNo);

            _signageProcessManager = new SignageProcessManager();
            _signageProcessManager.SendContentBeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_signageProcessManager_SendContentBeforeChecked);
            _signageProcessManager.SendContentDone += new EventHandler<SendContentsProcess.SendContentEventArgs>(_signageProcessManager_SendContentDone);
            _signageProcessManager.SendContentProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_SendContentProgressChanged);
            _signageProcessManager.LoadDayScheduleBeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_signageProcessManager_LoadDayScheduleBeforeChecked);
            _signageProcessManager.LoadDayScheduleDone += new EventHandler<Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs>(_signageProcessManager_LoadDayScheduleDone);
            _signageProcessManager.LoadDayScheduleProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_LoadDayScheduleProgressChanged);
            _signageProcessManager.LoadWeekdayScheduleBeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_signageProcessManager_LoadWeekdayScheduleBeforeChecked);
            _signageProcessManager.LoadWeekdayScheduleDone += new EventHandler<Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs>(_signageProcessManager_LoadWeekdayScheduleDone);
            _signageProcessManager.LoadWeekdayScheduleProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_LoadWeekdayScheduleProgressChanged);
            _signageProcessManager.DownloadBeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_signageProcessManager_DownloadBeforeChecked);
            _signageProcessManager.DownloadOneScheduleDone += new EventHandler<DownloadContentsProcess.DownloadEventArgs>(_signageProcessManager_DownloadOneScheduleDone);
            _signageProcessManager.DownloadProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_DownloadProgressChanged);
            _signageProcessManager.UploadBeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_signageProcessManager_UploadBeforeChecked);
            _signageProcessManager.UploadOneScheduleDone += new EventHandler<UploadSchedulesProcess.UploadEventArgs>(_signageProcessManager_UploadOneScheduleDone);
            _signageProcessManager.UploadProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_UploadProgressChanged);

            _flatContentProcessManager = new FlatContentProcessManager();
            _flatContentProcessManager.SendContentBeforeChecked += new EventHandler<FlatContentProcessBase.BeforeCheckedEventArgs>(_flatContentProcessManager_SendContentBeforeChecked);
            _flatContentProcessManager.SendContentDone += new EventHandler<SendFlatContentsProcess.SendFlatContentEventArgs>(_flatContentProcessManager_SendContentDone);
            // Flat content progress goes to the signage progress handler, so both content paths
            // drive one progress display.
            _flatContentProcessManager.SendContentProgressChanged += new EventHandler<ProgressChangedEventArgs>(_signageProcessManager_SendContentProgressChanged);

            _telopProcessManager = new TelopProcessManager();
            _telopProcessManager.SendTelopBeforeChecked += new EventHandler<BRIROREN.Proc.TelopProcess.TelopProcessBase.BeforeCheckedEventArgs>(_telopProcessManager_SendTelopBeforeChecked);
            _telopProcessManager.SendTelopDone += new EventHandler<Proc.TelopProcess.SendTelopProcess.SendTelopEventArgs>(_telopProcessManager_SendTelopDone);
            _telopProcessManager.SendTelopProgressChanged += new EventHandler<ProgressChangedEventArgs>(_telopProcessManager_SendTelopProgressChanged);
            _telopClearExecutor = new TelopClearExecuteProcess();
            _telopClearExecutor.DoneOnce += new EventHandler<TelopClearExecuteProcess.DoneOnceEventArgs>(telopClearExecutor_DoneOnce);
            _cloningExecutor = new CloningExecuteProcess() ;
            _cloningExecutor.StartedOnce += new EventHandler<CloningExecuteProcess.OnceEventArgs>(CloningExecutor_StartedOnce);
            _cloningExecutor.DoneOnce += new EventHandler<CloningExecuteProcess.OnceEventArgs>(CloningExecutor_DoneOnce);
            // Cloning progress, like firmware update progress below, reuses the image distribution
            // progress handler.
            _cloningExecutor.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(imageDistExecutor_ProgressChanged);
            _firmwareUpdateExecutor = new FirmwareUpdateExecuteProcess();
            _firmwareUpdateExecutor.StartedOnce += new EventHandler<FirmwareUpdateExecuteProcess.OnceEventArgs>(FirmwareUpdateExecutor_StartedOnce);
            _firmwareUpdateExecutor.DoneOnce += new EventHandler<FirmwareUpdateExecuteProcess.OnceEventArgs>(FirmwareUpdateExecutor_DoneOnce);
            _firmwareUpdateExecutor.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(imageDistExecutor_ProgressChanged);

            // The download-progress subscription is made only when the data control instance
            // exists; the other subscriptions above do not depend on it.
            if (_BRIRORENDataControl != null)
            {
                _BRIRORENDataControl.Signage.ProgressChangedGetDownloadedSchedule += new SignageDataManager.SignageDataManager.ProgressChangedEventHandler(Signage_ProgressChangedGetDownloadedSchedule);
            }
            _lightIDCommandExecuter = new LightIDCommandExecuteProcess();
            _lightIDCommandExecuter.StartOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_lightIDCommandExecuter_StartOnce);
            _lightIDCommandExecuter.DoneOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_lightIDCommandExecuter_DoneOnce);
            // The field initializer already sets this flag to true; it is set again after all
            // wiring is done.
            _bInitialFlag = true;

            // Any language code other than "ja" clears _language_JP.
            if (Resource.ClsZendaRa.GetLanguageCode() == "ja")
            {
                _language_JP = true;
            }
            else
            {
                _language_JP = false;
            }
        }
        
        /// <summary>
        /// メソッド名：インスタンス取得処理
        /// 処理概要  ：パブリックのインスタンスを静的メソッドで呼ぶ場合に使用する
		/// 引数      ：なし
        /// 戻り値    ：ClsBRIRORENThread型
        /// </summary>
        /// 
        public static ClsBRIRORENThread GetInstance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_myInstance == null)
            {
                _myInstance = new ClsBRIRORENThread();
            }
            return _myInstance;
        }
        #endregion

        /// <summary>
        /// Fetches the input signal only for devices whose ModelName is in the model data; the
        /// fetch's return value is ignored.
        /// </summary>
        private void getSourceSignal(ClsProjectorInfo projInfo)
        {
            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
            if (modelInfo == null)
            {
                return;
            }
            _BRIRORENCommand.GetHttpInputSignal(projInfo, modelInfo);

            return;
        }
        /// <summary>
        /// 受信可能であれば、自己診断情報を取得して返す、受信不可なら「---」を返す。
        /// </summary>
        /// <param name="projInfo"></param>
        /// <returns></returns>
        private string getSelfDiagnoses(ClsProjectorInfo projInfo)
        {
            // "---" is returned when the model is unknown or the diagnosis request fails, so a
            // stale SelfDiagnosis value is never passed on.
            string retStr = "---";

            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
            if (modelInfo == null)
            {
                return retStr;
            }

            // Non-flat-panel models succeed when the HTTP call returns 0; flat panels use a
            // different call that signals failure with the string "ERROR".
            if (modelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
            {
                if (_BRIRORENCommand.GetHttpSelfDiagnoses(projInfo, modelInfo) == 0)
                {
                    // メソッドの戻り値をチェックし、成功した場合にのみ情報を戻す
                    retStr = projInfo.SelfDiagnosis;
                }
            }
            else
            {
                if (_BRIRORENCommand.GetFlatSelfDiagnosesInfo(projInfo, false) != "ERROR")
                {
                    // メソッドの戻り値をチェックし、成功した場合にのみ情報を戻す
                    retStr = projInfo.SelfDiagnosis;
                }
            }

            return retStr;
        }

        /// <summary>
        /// プロジェクタ情報取得処理
        /// </summary>
        /// <param name="objParam">更新処理クラス</param>
        private void updateInformationThread(object objParam)
        {
            // Each worker receives its own slot object and reads the device from it; the slot's
            // ProjInfo is set before the thread starts.
            ClsProjectorInfo targetProjInfo = ((ClsUpdateThreadInfo)objParam).ProjInfo;
            // Name and error text are captured before the query, so the code after it can detect
            // changes the query made to the shared info object.
            string oldProjName = targetProjInfo.Name;
            string oldErrInfo = targetProjInfo.ErrorInfo;
            EnuInfoStatus oldInfoStatus = targetProjInfo.InfoStatus;

            // A result of 0 counts as success; any other value takes the else branch, which clears
            // data and counts retries.
            if (_BRIRORENCommand.GetPJLinkInfo(targetProjInfo, true) == 0)
            {
                // v3.10.0 Start 20240507 通信リトライ回数設定対応
                if (_IsInterval)
                {
                    // On interval runs, a successful query resets the consecutive-failure count
                    // used by the warning threshold further down.
                    targetProjInfo.NetworkErrorCount = 0;
                }
                // v3.10.0 End 20240507 通信リトライ回数設定対応

                ClsBRIRORENModelInfo modelInfo;
                // A device profile is fetched only when the model check passes and at least one of
                // User or Password is non-empty.
                if (_BRIRORENDataControl.IsHopedModelInfo(targetProjInfo))
                {
                    //プロジェクタプロファイルリストを取得できたらプロジェクタプロファイルデータファイルを出力する
                    if ((targetProjInfo.User != string.Empty) || (targetProjInfo.Password != string.Empty))
                    {
                        ClsProjectorProfile projectorProfile;
                        const int PROJ_PROPERTY_ELMENT_MAX = 4;
                        string[] strPropertyList = new string[PROJ_PROPERTY_ELMENT_MAX];

                        // The profile is stored only when the call returns true; the property list
                        // and count it also returns are not used here.
                        if (_BRIRORENCommand.GetProjectorProfile(
                            targetProjInfo
                            , out projectorProfile
                            , out strPropertyList
                            , out int num))
                        {
                            _BRIRORENDataControl.ModelInfo.AddProjectorProfile(projectorProfile);
                        }
                    }
                }
                // The model lookup comes after the profile step, and a null result skips all
                // model-dependent queries below.
                modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(targetProjInfo.ModelName);
                if (modelInfo != null)
                {
                    // The category is stored as an int on the device info; flat panels get their
                    // details from the NT control query and all other categories from the HTTP
                    // query.
                    targetProjInfo.CategoryStatus = (int)modelInfo.CategoryStatus;

                    if (modelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
                    {
                        _BRIRORENCommand.GetHttpProjInfo(targetProjInfo, modelInfo);
                    }
                    else
                    {
                        _BRIRORENCommand.GetNTControlInfo(targetProjInfo, modelInfo, true);
                    }
                }
                // getSourceSignal does its own model lookup, so it runs even when modelInfo is
                // null here and then returns without a request.
                getSourceSignal(targetProjInfo);
                if (modelInfo != null)
                {
                    // Serial number and caption are fetched only for known models, while the
                    // failure branch clears SerialNumber.
                    _BRIRORENCommand.GetHttpSerialNumber(targetProjInfo, modelInfo);
                    _BRIRORENCommand.GetHttpClosedCaption(targetProjInfo, modelInfo);
                }

                //プロジェクタ名が変更された時にメインフォームへ通知する
                if (targetProjInfo.Name != oldProjName)
                {
                    // The new name is saved to the data store before subscribers are told, so a
                    // subscriber that reads back the store sees the new name.
                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorName(targetProjInfo);
                    UpdateBRIRORENProjName.Invoke(targetProjInfo);
                }

                // The changed error text is saved whether or not the device is now in an error
                // state.
                if (targetProjInfo.ErrorInfo != oldErrInfo)
                {
                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorErrorInfo(targetProjInfo);
                }

                // Any non-Normal error state brings the main form forward on every refresh, even
                // when the error text is unchanged.
                if (targetProjInfo.ErrorState != EnuErrorStates.Normal)
                {
                    if (VisibleMainFormEvent != null)
                    {
                        VisibleMainFormEvent.Invoke();
                    }

                    // A new error record, subscriber notification and warning sound are produced
                    // only when the error text is non-null and differs from the pre-query text, so
                    // an error that persists is reported once.
                    if (targetProjInfo.ErrorInfo != null && targetProjInfo.ErrorInfo != oldErrInfo)
                    {
                        ClsErrorProjectorInfo errorTargetProjInfo = new ClsErrorProjectorInfo();
                        DateTime d = System.DateTime.Now;
                        errorTargetProjInfo.ProjIndex = targetProjInfo.Index;
                        // The timestamp is zero padded to year/month/day hour:minute:second; for
                        // example, month 3 and minute 5 become "03" and "05".
                        errorTargetProjInfo.CheckedTime
                            = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}"
                            , d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
                        errorTargetProjInfo.ErrorStatus = targetProjInfo.ErrorInfo;

                        // The SelfTest field is either the diagnosis text or "---" from
                        // getSelfDiagnoses; the SelfDiagnosis field below is built from the
                        // device, the model and its error-code data.
                        errorTargetProjInfo.SelfTest = getSelfDiagnoses(targetProjInfo);

                        errorTargetProjInfo.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(
                            targetProjInfo,
                            modelInfo,
                            _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(targetProjInfo.ModelName),
                            string.Empty);

                        // The record is added to the shared error list before AddProjErrInfo
                        // fires, so the event sees a list that already contains it.
                        _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(errorTargetProjInfo);

                        AddProjErrInfo.Invoke(errorTargetProjInfo);
                        // The detect flag is set before UpdateErrorProjector fires, so that
                        // handler sees an error state.
                        _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect;
                        UpdateErrorProjector.Invoke();
                        SystemSounds.Exclamation.Play();
                    }
                }
            }
            else
            {
                //情報取得に失敗した場合 取得情報を消去する
                targetProjInfo.SourceSignal = null;
                // Source signal, serial number, image distribution state and signage setting are
                // reset after a failed query, so earlier readings are not shown for a device that
                // did not answer.
                targetProjInfo.SerialNumber = null;
                targetProjInfo.ImageDistState = EnuImageDistState.NO_INFO;
                targetProjInfo.SignageSetting = "---";

                // v3.10.0 Start 20240507 通信リトライ回数設定対応
                if (ClsAppConfig.SettingProjectorConnection &&
                    ClsAppConfig.CheckProjInfoInterval &&
                    _IsInterval)
                {
                    // 警告を抑止する回数に到達していない場合、カウントを上げてエラー表示は行わない
                    targetProjInfo.NetworkErrorCount++;
                    // The warning fires only after UntilWarningTimes failures in a row; with a
                    // limit of 3, failures 1 and 2 only count, and the third sets _IsDispError and
                    // restarts the count at 0. A limit of 1 or less flags every failure.
                    if (ClsAppConfig.UntilWarningTimes <= targetProjInfo.NetworkErrorCount)
                    {
                        // カウントを0にしてエラー画面を表示する
                        targetProjInfo.NetworkErrorCount = 0;
                        // _IsDispError is only set here; UpdateInfoControlThread reads it when
                        // choosing the final status message.
                        _IsDispError = true;
                    }
                }
                // v3.10.0 End 20240507 通信リトライ回数設定対応
            }

            // Both log checks run after either branch, because InfoStatus is whatever the query
            // left on the device info.
            if (targetProjInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
            {
                AddPJCommandLog(targetProjInfo.Name, string.Empty, false, true, "NETWORK_ERROR");
            }
            if (targetProjInfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
            {
                // An information error is logged only when the device gives no power state (AC
                // off); an information error in any other power state goes unlogged here.
                if (targetProjInfo.PowerInfo == EnmPowerInfos.NO_INFO)
                {
                    // v3.9.5 Start 20240418 WebPassword設定対応
                    if (targetProjInfo.ConnectAccessWaitTime != string.Empty)
                    {
                        // When an authentication wait time is present, it is added to the log text
                        // in seconds.
                        string addMsg = string.Format("INFORMATION_ERROR (Authentication wait times: {0} sec)",
                            targetProjInfo.ConnectAccessWaitTime);
                        AddPJCommandLog(targetProjInfo.Name, string.Empty, false, true, addMsg);
                    }
                    else
                    {
                        AddPJCommandLog(targetProjInfo.Name, string.Empty, false, true, "INFORMATION_ERROR");
                    }
                    // v3.9.5 End 20240418 WebPassword設定対応
                }
            }

            // Every worker reaches this line whatever the query result, so the progress count
            // matches the number of devices started.
            UpdateProgress.Invoke();
        }

        /// <summary>
        /// プロジェクタ情報取得制御処理
        /// </summary>
        private void UpdateInfoControlThread()
        {
            try
            {
                // Clearing the event makes other code that waits on it block until the finally
                // block calls Set.
                _maintenanceProcessLock.Reset();
                // _isProjInfoUpdate stays true for the whole run and is cleared in finally, even
                // when the run throws.
                _isProjInfoUpdate = true;

                SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
                ProcessStarted.Invoke(this, System.EventArgs.Empty);

                // Slots are cleared before the core method builds a fresh set sized to the current
                // thread limit.
                _UpdateThreadList.Clear();

                // The progress maximum is the device count, which matches the one UpdateProgress
                // call each worker makes.
                SetStatusProgressEnable(true, _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count);

                // The core method returns only after every started worker has joined, so the EWS
                // update runs after all device data is in.
                updateInfoControlThreadCore();

                updateEWSInformation();

            }
            finally
            {
                // Model data changed during the run, such as added device profiles, is written
                // once here instead of by each worker.
                if (_BRIRORENDataControl.ModelInfo.IsDirty)
                {
                    _BRIRORENDataControl.ModelInfo.SaveXml();
                }
                _isProjInfoUpdate = false;

                // The status shows the not-connected message whenever _IsDispError is true at the
                // end of the run, otherwise the ready message.
                if (_IsDispError)
                {
                    SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
                }
                else
                {
                    SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }

                SetStatusProgressEnable(false, 0);

                ProcessEnded.Invoke(this, System.EventArgs.Empty);

                // The lock is released before the completion and reload events, so their handlers
                // can start work that waits on it.
                _maintenanceProcessLock.Set();

                UpdateInfomationCompleted(this, System.EventArgs.Empty);
                //プロジェクタ情報を再取得し、一覧ツリー・プロジェクター情報の表示を更新する
                ReloadProjectorInfomation();
            }
        }


        private void updateInfoControlThreadCore()
        {
            int nThread;
            try
            {
                // An unparsable setting or a value outside 1..128 falls back to one thread; for
                // example "abc", "0" and "200" all give 1.
                nThread = int.Parse(ClsAppConfig.ProjectorControlThreadCount);
                if ((nThread <= 0) || (nThread > 128)) nThread = 1;   // 0以下の場合や128を超える場合は 1 に上書きする
            }
            catch
            {
                nThread = 1;
            }

            // 作成できるスレッド数は、プロジェクタ数以下とする
            int nLoop = (_BRIRORENDataControl.ProjectorInfo.ProjectorList.Count < nThread)
                                 ? _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count
                                 : nThread;
            // The pool size is the smaller of the thread limit and the device count; for example,
            // a limit of 8 with 5 devices gives 5 slots, and no devices gives no slots and no
            // threads.
            for (int i = 0; i < nLoop; i++)
            {
                ClsUpdateThreadInfo _myProjInfoUpdateProc = new ClsUpdateThreadInfo();
                _UpdateThreadList.Add(_myProjInfoUpdateProc);
            }

            // プロジェクタリストからプロジェクター数だけスレッドを起動
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
            {
                // -1 means no free slot has been found yet for device i.
                int threadIdx = -1;

                while (true)
                {
                    // Cancellation is checked on every polling pass, so a busy pool cannot delay
                    // the stop.
                    if (Canceled) break;

                    // スレッドが空いていれば処理可能
                    for (int j = 0; j < nLoop; j++)
                    {
                        // スレッドが起動されていない
                        if (_UpdateThreadList[j].UpdateInfoThread == null)
                        {
                            // A slot with no thread is free; the first free slot found is used.
                            threadIdx = j;
                            break;
                        }
                        // スレッドが終了している
                        if (!_UpdateThreadList[j].UpdateInfoThread.IsAlive)
                        {
                            // A finished thread is dropped so its slot can take the next device.
                            _UpdateThreadList[j].UpdateInfoThread = null;
                            threadIdx = j;
                            break;
                        }

                    }
                    // When every slot is busy, the loop sleeps LOOP_WAIT and polls again, so the
                    // number of live workers never exceeds nLoop.
                    if (threadIdx != -1)
                    {
                        break;
                    }

                    // 空きが無い場合スリープ
                    System.Threading.Thread.Sleep(LOOP_WAIT);
                }
                // On cancel, the devices not yet started are skipped, but workers already running
                // are still joined below.
                if (Canceled) break;


                // The device is stored in the slot before the thread starts, because the worker
                // reads it from the slot object it is passed.
                _UpdateThreadList[threadIdx].ProjInfo = _BRIRORENDataControl.ProjectorInfo.ProjectorList[i];
                _UpdateThreadList[threadIdx].UpdateInfoThread = new System.Threading.Thread(new ParameterizedThreadStart(updateInformationThread));
                // Background threads do not keep the process alive if the application exits during
                // an update.
                _UpdateThreadList[threadIdx].UpdateInfoThread.IsBackground = true;
                _UpdateThreadList[threadIdx].UpdateInfoThread.Start(_UpdateThreadList[threadIdx]);

            }

            // Join has no timeout here, so the update finishes only when every started worker
            // returns; cleared slots leave the pool empty for the next run.
            for (int i = 0; i < nLoop; i++)
            {
                if (_UpdateThreadList[i].UpdateInfoThread != null)
                {
                    _UpdateThreadList[i].UpdateInfoThread.Join();

                    // スレッドリストクリア
                    _UpdateThreadList[i].UpdateInfoThread = null;
                }
            }

        }

        #region カメラ映像取得
        /// <summary>
        /// カメラ映像取得制御処理
        /// </summary>
        /// <param name="obj">対象グループ情報</param>
        private void CameraImageInfoControlThread(object obj)
        {
            ClsGroupInfo groupInfo = (ClsGroupInfo)obj;
            // A call is ignored while the flag is set, which prevents overlapping whole-list runs.
            if (_isCameraImageInfo)
            {
                return;
            }

            try
            {
                _isCameraImageInfo = true;

                // With no group, all devices are handled synchronously on this thread; with a
                // group, the work goes to a new background thread and this method returns at once.
                if (groupInfo == null)
                {
                    cameraImageInfoControlThreadCore();
                }
                else
                {
                    _cameraImageThread = new System.Threading.Thread(new ParameterizedThreadStart(cameraImageThread));
                    _cameraImageThread.IsBackground = true;
                    _cameraImageThread.Start(groupInfo);
                }

            }
            catch
            {
            }
            finally
            {
                // The flag is cleared as soon as the group thread has started, so the guard above
                // covers only the synchronous whole-list run, not the group thread.
                _isCameraImageInfo = false;

                // The completion event is raised only for the whole-list run, and even when that
                // run throws, since the empty catch swallows the exception.
                if (groupInfo == null)
                {
                    CameraImageInfomationCompleted(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}

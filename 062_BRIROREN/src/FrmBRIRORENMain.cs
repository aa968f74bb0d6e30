/*
 * Builds the main form's startup state: extra window creation styles, a log counter guarded by a
 * lock, working fields for each tab, and the constructor and Dispose that set up and tear down the
 * form. The constructor shows a modeless startup dialog owned by this form before
 * InitializeComponent runs, then localizes text and font and creates seven System.Threading
 * timers, all idle until their due time is changed. Timer callbacks run on thread-pool threads
 * while the UI runs on its own thread, which is why the log count is read and written under a
 * lock. The field _NowSecondCnt stores the current second divided by 15, a quarter-minute index
 * from 0 to 3; for example, second 47 gives 3. The two _tempLogData buffers are allocated in the
 * constructor, each LOGDATA_SAVE_UNIT long.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Data;
using BRIROREN.View;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// メインフォームクラスです。
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        //ウィンドウ作成パラメータをオーバーライド
        protected override CreateParams CreateParams
        {
            // WinForms reads this property when it creates the window handle, so the added styles
            // take effect only from that point.
            get
            {
                // The styles are combined with the base form's parameters, so any styles the base
                // class sets are kept.
                CreateParams createParams = base.CreateParams;

                // Bitwise OR only adds the flag and leaves the other extended-style bits
                // unchanged. The value is the Win32 WS_EX_COMPOSITED style, which paints the
                // window and its children as one composited bitmap.
                createParams.ExStyle |= 0x02000000;    // リサイズ中のチラツキを抑止するスタイルを加える
                createParams.ExStyle |= 0x00080000;    // WS_EX_LAYERED を加える

                // Every handle created for this form gets both extra styles, including a handle
                // rebuilt after it has been recreated.
                return createParams;
            }
        }

        #region 帳票ログ関連

        /// <summary>ログ件数ロック用</summary>
        private object _LogCountLock = new object();

        /// <summary>ログ件数</summary>
        private int LogCount
        {
            get  
            {
                // The getter and setter lock the same object, so a reader never overlaps a writer.
                // A call like LogCount++ is still two separate locked calls, a read and then a
                // write, so the increment as a whole is not atomic.
                lock (_LogCountLock)
                {
                    // The lock also makes a value written on a timer thread visible to the UI
                    // thread, and the reverse.
                    return _LogCount;
                }
            }
            set 
            {
                lock (_LogCountLock)
                {
                    // Any int is accepted here; there is no range check.
                    _LogCount = value;
                }
            }
        }

        /// <summary>前保存時間</summary>
        private int _NowMinute = DateTime.Now.Minute;
        /// <summary>正毎分か</summary>        
        private int _NowSecondCnt = DateTime.Now.Second / 15;

        /// <summary>格納用一時ログデータテーブル</summary>
        private ClsLogDataInfo[][] _tempLogData = new ClsLogDataInfo[2][];

        #endregion

        #region 通信ログ

        /// <summary>現在作成中の通信ログCSVファイル名</summary>
        private string _currentCommlogSavedFilename = string.Empty;

        /// <summary>SWA700に送るための送信ログ情報</summary>
        private LogDataInfoList _commlogSwa700SendDataInfoList = new LogDataInfoList();
        /// <summary>通信ログリスト</summary>
        private LogDataInfoList _commlogInfoList = new LogDataInfoList();
        /// <summary>一時的な通信ログリスト</summary>
        private LogDataInfoList _tempCommlogInfoList = new LogDataInfoList();
        /// <summary>一時的に保持していた最終の通信ログ</summary>
        private ClsLogDataInfo _tempLastCommlogInfo = new ClsLogDataInfo();

        #endregion        

        #region コマンドリスト用
        /// <summary>アイコン登録用子画面インスタンス</summary>
        private IconImageForm iconImageForm = new IconImageForm();
        /// <summary>プロジェクタ状態アイコンBoxリスト生成</summary>
        private PictureBox[] brirorenBox = new PictureBox[1024];
        /// <summary>地図情報リスト</summary>
        private List<MapImageView> lstMapSetting = new List<MapImageView>();
        /// <summary>トリガTabボタンリスト</summary>
        private Button[] btnTab = new Button[1024];
        #endregion

        #region 地図登録機器パネル用
        // 地図パネル上の機器一覧を比較用データとして保持
        private ClsProjectorInfo mapDeviceInfo = new ClsProjectorInfo();
        #endregion

        #region  地図登録機器パネルドラッグ＆ドロップ用

        //ドラッグ前のツリーバーノード情報
        private string selectDragSrcPath = string.Empty;

        //ドラッグ後のツリービューのターゲット
        private string targetDropPath = string.Empty;
        // 選択したノード
        private TreeNode mapSelectedNode = new TreeNode();
        // 当たり判定されたノード
        private TreeNode mapTargetNode = new TreeNode();
        //判定フラグ trueの場合は通常処理 
        private bool bMapNormalFlag = true;
        #endregion

        #region リモインドライブ

        /// <summary>リモインを実行するアクティベーション情報</summary>
        private RemoteActivationInfo _activationInfo = new RemoteActivationInfo();

        #endregion

        #region タイトル画面用

        /// <summary>ベース(基本情報確認画面)デフォルトのGUIDを格納</summary>
        private Guid _base_parent_id = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
        /// <summary>グループ(Setting画面)デフォルトのGUIDを格納</summary>
        private Guid _group_parent_id = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

        #endregion

        #region 遠隔登録画面用

        /// <summary> 自動登録情報</summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();

        #endregion

        #region AppListTab

        /// <summary>カメラ画像ビュー</summary>
        private List<CameraImageView> lstCameraImage = new List<CameraImageView>();

        /// <summary>カメラ総ページ数</summary>
        private int _cameraViewPageTotal = 1;

        /// <summary>現在のカメラページ数</summary>
        private int _cameraViewPageNow = 1;

        /// <summary>横最大表示カメラ数</summary>
        private int _cameraViewHorizonMaxNum = 2;

        /// <summary>縦最大表示カメラ数</summary>
        private int _cameraViewVerticalMaxNum = 2;

        /// <summary>プレビュー画像ビュー</summary>
        private List<LANPreviewImageView> lstLANPreviewImage = new List<LANPreviewImageView>();        

        /// <summary>プレビュー総ページ数</summary>
        private int _lanPreviewPageTotal = 1;

        /// <summary>現在のプレビューページ数</summary>
        private int _lanPreviewPageNow = 1;

        /// <summary>横最大表示プレビュー数</summary>
        private int _lanPreviewHorizonMaxNum = 2;

        /// <summary>縦最大表示プレビュー数</summary>
        private int _lanPreviewVerticalMaxNum = 2;

        /// <summary>端末情報リスト</summary>
        private List<ClsProjectorInfo> lstLANPreviewInfo = new List<ClsProjectorInfo>();
        #endregion

        #region GeometryManager

        /// <summary>Geometry Manager Proと通信して情報取得するための機器リスト</summary>
        private List<ClsProjectorInfo> _lstTargetGeometoryManagerDevice = new List<ClsProjectorInfo>();

        /// <summary>GeometryManagerProからTフォーマットを浮かべるためのサーバへのパス情報</summary>
        private ClsGMPServiceInfo _geometryManagerProServiceInfo = new ClsGMPServiceInfo();

        /// <summary>CUKを形成するための値情報</summary>
        private CUKWebProjectInfo _selectedCUKProject = new CUKWebProjectInfo();

        /// <summary>積層する横縦、視野角補正の再校正のプログレスバーの値を設定するための直前の値保持領域</summary>
        private string _geoRecalibProgressOld = "0";

        /// <summary>ジオメトリ実行中のプロジェクト名を保存しておく場所</summary>
        private string _geoCUKExecuteProject = string.Empty;

        #endregion

        #region CommandListTab

        /// <summary>スケジューンルリスト</summary>
        private List<CommandListScheduleInfo> _lstCommandListScheduleInfo 
            = new List<CommandListScheduleInfo>();
        /// <summary>編集用スケジューンルリスト</summary>
        private List<CommandListScheduleInfo> _lstEditCommandListScheduleInfo = new List<CommandListScheduleInfo>();

        /// <summary> 通知用コマンドスケジュール情報</summary>
        private CommandListScheduleInfo _notifyCommandScheduleInfo = new CommandListScheduleInfo();

        /// <summary>RMIA処理スケジューンルリスト</summary>
        private List<CommandListScheduleInfo> _lstToRMIAScheduleListInfo = new List<CommandListScheduleInfo>();
        /// <summary>スケジュール処理経過</summary>
        private int _scheduleAction = 1;
        #endregion

        /// <summary>起動時フラグ</summary>
        private bool _bStartupFlag = true;

        // FrmPCMonitor_MonitorControlと連動させる対象
        private string _tgtServer = string.Empty;

        /// <summary>PCモニタ側切断直後のチェックで発行❗</summary>
        private bool _bConnectFlag = true; // デフォルトtrueでスルー

        #region 4.57画面キャプチャ機能 #08002から改変
        /// <summary>カメラ画像取得コマンドのフォーマット</summary>
        private string[] CAMERA_COMMAND_FORMAT = new string[] {
            "http://{0}:{1}/cgi-bin/camera?quality=3", 
            "http://{0}:{1}/cgi-bin/camera?resolution=1280&quality=3"}; 
        #endregion

        #region 旧日付フォーマット

        // V4.50以前バージョンで記録されたログを解析できるように用意した配列
        private string[] DateFormats = 
            { 
                @"M/d/yyyy h:mm:ss tt",
                @"M/d/yyyy h:mm tt",
                @"MM/dd/yyyy hh:mm:ss",
                @"M/d/yyyy h:mm:ss",
                @"M/d/yyyy hh:mm tt",  
                @"M/d/yyyy hh tt",  
                @"M/d/yyyy h:mm",  
                @"M/d/yyyy h:mm",
                @"MM/dd/yyyy hh:mm",  
                @"M/dd/yyyy hh:mm",

                @"dd/MM/yyyy hh:mm:ss",
                @"dd/MM/yyyy h:mm",
                @"dd.MM.yyyy hh:mm:ss",
                @"dd.MM.yyyy h:mm",
                @"dd.MM.yyyy hh:mm",  
                @"dd.MM.yyyy HH:mm:ss",

                @"yyyy-MM-dd tt h:mm:ss",
                @"yyyy-MM-dd tt h:mm",
                @"yyyy/MM/dd hh:mm:ss",  
                @"yyyy/MM/dd hh:mm",  
                @"yyyy/M/d hh:mm:ss",
                @"yyyy/M/dd hh:mm:ss"
            };
        #endregion

        /// <summary>デフォルトコンストラクタ</summary>
        public FrmBRIRORENMain()
        {
            // 起動時フォーム
            startDlg = new StartAppDlg();
            // The startup dialog opens in the middle of the screen, whatever the position of the
            // main form, which is not shown yet.
            startDlg.StartPosition = FormStartPosition.CenterScreen;
            // Because the dialog is owned by this form, it stays above the main form and closes
            // when the main form closes.
            startDlg.Owner = this;
            // Show returns at once and does not wait the way ShowDialog does. The constructor
            // keeps running, so the dialog stays visible during the slower setup that follows.
            startDlg.Show();
            // フォーム初期化メソッド
            InitializeComponent();
            // 日本語⇔英語切り換え
            SetLocalizeString();
            // This runs after SetLocalizeString and after InitializeComponent has created the
            // controls whose text and font it changes.
            base.SetLocalizeFont();

            setShieldIcon();

            // Timeout.Infinite for both the due time and the period creates the timer stopped.
            // Nothing fires until Change is called with real values. The callback runs on a
            // thread-pool thread, so it must marshal any work on controls to the UI thread.
            _adjustDisplayLogWidthTimer = new System.Threading.Timer(new TimerCallback(this.adjustDisplayLogWitdh), null, Timeout.Infinite, Timeout.Infinite);
            _updateTimer = new System.Threading.Timer(new TimerCallback(this.update), null, Timeout.Infinite, Timeout.Infinite);
            // With only a callback, this constructor overload sets an infinite due time and period
            // and passes the timer itself as the state. So this timer starts stopped as well, just
            // like the others.
            _scheduleTimer = new System.Threading.Timer(new TimerCallback(SchduleThreadingTimerCallback));
            // The camera and preview timers match the two paged image lists. Each is idle until
            // given a due time.
            _cameraImageDisplayTimer = new System.Threading.Timer(new TimerCallback(CameraImageTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
            _previewImageDisplayTimer = new System.Threading.Timer(new TimerCallback(PreviewImageTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
            // Like the other timers, the history-save and connection-status timers start stopped
            // and get no state object, since null is passed.
            _saveSystemHistoryTimer = new System.Threading.Timer(new TimerCallback(SaveSystemHistoryTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
            _gwConStatusTimer = new System.Threading.Timer(new TimerCallback(DisplayConnectionStatusCallback), null, Timeout.Infinite, Timeout.Infinite);

            // Two equal-size slots are allocated, each LOGDATA_SAVE_UNIT long. Every element
            // starts as null until a log entry is stored in it.
            _tempLogData[0] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
            // Index 1 must have the same length as index 0, because both come from the same
            // constant.
            _tempLogData[1] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
        }

        /// <summary>
        /// コンポーネント破棄処理メソッド
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Event handlers are detached before any component is disposed. This way, no handler
            // runs against a control that is partly torn down.
            removeEventHandler();

            // components is null when the designer created no container components, so the check
            // avoids a NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed last, after this form's own resources, as the standard
            // Dispose(bool) pattern requires.
            base.Dispose(disposing);
        }
    }
}

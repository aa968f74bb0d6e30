using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.License;
using BRIROREN.View;
using BRIROREN.Window;
using NamedPipe.Client;

namespace BRIROREN
{
    /// <summary>
    /// The main form's own fields, constants, delegates and Win32 declarations that its split
    /// files use: the counters, flags, timers and cached values each handler reads and sets.
    /// </summary>
    public partial class FrmBRIRORENMain
    {
        #region 定数

        /// <summary>1分(ミリ秒)。タイマー間隔は分単位の設定値にこれを掛ける</summary>
        private const int TIMER_ONE_MINUTES = 60 * 1000;
        /// <summary>ログ番号の最大値(8桁表示)</summary>
        private const int LOGCOUNT_MAX = 99999999;
        /// <summary>帳票ログを一度にファイルへ保存する件数</summary>
        private const int LOGDATA_SAVE_UNIT = 100;
        /// <summary>システム履歴を一度に保存する件数</summary>
        private const int ERRORLOGDATA_SAVE_UNIT = 100;
        /// <summary>モニタリング値の履歴保存間隔(ミリ秒)</summary>
        private const int SAVE_SYSTEM_HISTORY_TIME = 60 * 1000;
        /// <summary>画像調整完了の確認間隔(秒)。_NowSecondCnt と同じ15秒刻み</summary>
        private const int CUK_STATUS_COUNT = 15;
        /// <summary>メイン画面の最小の高さ</summary>
        private const int _LIMIT_HEIGHT = 600;
        /// <summary>状態画像1個の幅</summary>
        private const int STATUS_IMAGE_WIDTH = 24;
        /// <summary>状態画像列の最大幅</summary>
        private const int STATUS_IMAGE_WIDTH_MAX = 168;
        /// <summary>エラー画像列の最大幅(4個分)</summary>
        private const int ERROR_IMAGE_WIDTH_MAX = 96;
        /// <summary>共通データフォルダ</summary>
        private const string LORVOLIN_FOLDERNAME = "Lorvolin\\Advance Warning";
        /// <summary>本アプリのデータフォルダ</summary>
        private const string PJMC_FOLDERNAME = "PJMC";
        /// <summary>SWA700へ送るログのフォルダ</summary>
        private const string SWA700_SEND_FOLDERNAME = "SWA700Send";
        /// <summary>画像調整アプリのデータフォルダ</summary>
        private const string GEOCUK_FOLDERNAME = "Lorvolin\\GeometryManagerPro2";
        /// <summary>ライセンス設定フォルダ</summary>
        private const string LS_SETTING_DIR = "Lorvolin\\Advance Warning\\LicenseSetting";
        /// <summary>定義ファイル取込プログラム</summary>
        private const string DEFINITIONS_FILE_IMPORT_EXE_NAME = "DefinitionsFileImporter.exe";
        /// <summary>EWS管理者パスワードの既定値(空: 初回にユーザーが設定する)</summary>
        private const string DEFAULT_EWSPASS = "";
        /// <summary>WM_PAINT</summary>
        private const int WM_PAINT = 0x000f;

        #endregion

        #region フィールド

        /// <summary>地図タブで選択中のタブ番号</summary>
        private int iSelectTabPage = 0;
        /// <summary>地図に登録した画像の数</summary>
        private int iMapSetting = 0;
        /// <summary>地図上の機器アイコンを選択中か</summary>
        private bool bPjIconSelected = false;
        /// <summary>アイコンをドラッグしたか</summary>
        private bool isIconDragged = false;
        /// <summary>機器アイコン移動中か</summary>
        private bool deviceIconMoveFlag = false;
        /// <summary>ドラッグ開始位置</summary>
        private Point? diffPoint = null;

        /// <summary>ライセンス状態一覧</summary>
        private List<LicenseStatusInfo> _lstLicenseStatusInfo = new List<LicenseStatusInfo>();
        /// <summary>アクティベーション管理</summary>
        private TALTEREL.Manager.Activation.ActivationManager _manager;

        /// <summary>ログ件数</summary>
        private int _LogCount = 0;
        /// <summary>帳票ログ一時領域の使用中の面(0/1)</summary>
        private int _saveLogData_Addr = 0;
        /// <summary>帳票ログ一時領域の件数</summary>
        private int _saveLogData_DataCount = 0;
        /// <summary>帳票ログ保存スレッド</summary>
        private Thread _saveLogDataThread;
        /// <summary>ログファイル保存中</summary>
        private bool _bSaveProcess = false;
        /// <summary>システム履歴保存中</summary>
        private bool _bSaveSystemHistoryProcess = false;
        /// <summary>前回のシステム履歴</summary>
        private List<SystemHistoryInfo> _oldLstSystemHistory = null;

        /// <summary>画面終了中</summary>
        private bool _bFormClosing = false;
        /// <summary>終了処理中</summary>
        private bool _bFinalizeFlag = false;
        /// <summary>強制更新</summary>
        private bool _updateForceFlag = false;
        /// <summary>ステータスラベル更新中</summary>
        private bool _bStatusLabelProcFlag = false;
        /// <summary>ステータスプログレス更新中</summary>
        private bool _bStatusProgressProcFlag = false;
        /// <summary>ティックタイマー処理要求</summary>
        private bool _bTickTimer = false;
        /// <summary>ティックタイマー開始済み</summary>
        private bool _bOrgTickTimerStart = false;
        /// <summary>ネットワーク解析中</summary>
        private bool _bNetworkAnalizeExecuteFlag = false;
        /// <summary>ネットワーク解析の30秒枠</summary>
        private int _i30secondOver = 0;
        /// <summary>ネットワーク解析回数</summary>
        private int _networkAnalysisCount = 0;
        /// <summary>ネットワーク診断ログ保存済み</summary>
        private bool _networkDialLogSaveFlag = false;
        /// <summary>サービス通信エラー回数</summary>
        private int _iPJAWServiceCommErrorCount = 0;
        /// <summary>サービス通信エラー検出</summary>
        private bool _bPJAWCommErrorDetect = false;
        /// <summary>接続状況表示</summary>
        private bool _bStatusDispFlag = false;
        /// <summary>ログ右クリック</summary>
        private bool _blogMouseRightClick = false;

        /// <summary>画像調整中</summary>
        private bool _geometryManagerRecalibStartFlag = false;
        /// <summary>画像調整完了確認回数</summary>
        private int _geoRecalibCompleteCount = 0;
        /// <summary>画像調整機器更新中</summary>
        private bool _geometoryManagerDeviceUpdateFlag = false;
        /// <summary>フラットパネル テロップ情報更新中</summary>
        private bool _flatPanelTelopInfoUpdateFlag = false;
        /// <summary>フラットパネル USBメディア情報更新中</summary>
        private bool _flatPanelUSBMediaUpdateFlag = false;

        /// <summary>カメラ画像の先頭番号</summary>
        private int _cameraViewStartNo = 0;
        /// <summary>カメラ画像更新完了</summary>
        private bool _bCameraImageUpdateComplete = false;
        /// <summary>LANプレビューの先頭番号</summary>
        private int _lanPreviewStartNo = 0;
        /// <summary>LANプレビュー更新完了</summary>
        private bool _bLANPreviewImageUpdateComplete = false;

        /// <summary>選択中のコンテンツノード</summary>
        private TreeNode _selectContentListNode = null;
        /// <summary>選択中のテロップノード</summary>
        private TreeNode _selectTelopNode = null;
        /// <summary>前回選択ノード</summary>
        private TreeNode _oldSelectNode = null;

        /// <summary>マウス位置(ツールチップ用)</summary>
        private Point pointOld = new Point();
        /// <summary>エラー一覧のマウス位置</summary>
        private Point pointErrProjectorOld = new Point();
        /// <summary>カーソル位置</summary>
        private Point cpOld = new Point();
        /// <summary>ツールチップ表示行</summary>
        private int iPosOld = 0;
        /// <summary>ツールチップ表示行</summary>
        private int RowIndexOld = -1;
        /// <summary>ツールチップ表示列</summary>
        private int ColumnIndexOld = -1;
        /// <summary>ツリーのスクロール位置</summary>
        private int _oldScrollPosition = 0;
        /// <summary>ツリーのスクロール位置(選択時)</summary>
        private int _oldSelectScrollPosition = 0;

        /// <summary>メッセージボックス</summary>
        private IxritecMessageBox _ixritecMessage = new IxritecMessageBox();
        /// <summary>起動中ダイアログ</summary>
        private StartAppDlg startDlg;
        /// <summary>表示中の設定画面</summary>
        private FrmBRIRORENSetting _frmBRIRORENSettingDummy = null;
        /// <summary>進捗画面</summary>
        private Privatra.Windows.Forms.SimpleProgressForm _progressForm = null;
        /// <summary>定義ファイル取込プロセス</summary>
        private Process _definitionsFileImportProcess = null;

        /// <summary>コマンド</summary>
        private static ClsBRIRORENCommand _BRIRORENCommand;
        /// <summary>NTControl通信</summary>
        private ValroLor.tcpcomm _NTControl;
        /// <summary>EWSパイプ</summary>
        private PipeClient _clientEws = null;
        /// <summary>セッションID</summary>
        private Guid _session_id = Guid.Empty;
        /// <summary>管理者の機器ID</summary>
        private Guid _proj_id = Guid.Empty;

        /// <summary>表示ログ幅調整タイマー</summary>
        private System.Threading.Timer _adjustDisplayLogWidthTimer;
        /// <summary>更新タイマー</summary>
        private System.Threading.Timer _updateTimer;
        /// <summary>スケジュールタイマー</summary>
        private System.Threading.Timer _scheduleTimer;
        /// <summary>カメラ画像表示タイマー</summary>
        private System.Threading.Timer _cameraImageDisplayTimer;
        /// <summary>プレビュー画像表示タイマー</summary>
        private System.Threading.Timer _previewImageDisplayTimer;
        /// <summary>システム履歴保存タイマー</summary>
        private System.Threading.Timer _saveSystemHistoryTimer;
        /// <summary>OIGW接続状況タイマー</summary>
        private System.Threading.Timer _gwConStatusTimer;
        /// <summary>Push通知ポーリングタイマー</summary>
        private System.Threading.Timer _pushPollingTimer = null;

        #endregion

        #region デリゲート

        private delegate void AddBRIRORENLogDelegate(string projName, string commandName, bool success, bool isSupport, string message);
        private delegate void AddBRIRORENCommandLogDelegate(string projName, string commandName, bool success, bool isSupport, string message);
        private delegate void AddMessageLogDelegate(string projName, string message);
        private delegate void AddNoExecuteScheduleLogDelegate(string message, DateTime scheduleTime);
        private delegate void AddProjErrorInfoDelegate(ClsErrorProjectorInfo errorInfo);
        private delegate void ChangeBrightnessControlTreeIconDelegate(string index, bool isError);
        private delegate void CheckMapImageDelegate();
        private delegate void CheckPushNotifyDelegate();
        private delegate void ClearErrorProjInfoDelegate();
        private delegate void DisplayConnectionStatusDelegate(bool isConnected, string destType);
        private delegate void ExecuteBrightnessControlDelegate(string index);
        private delegate void FinalizeMainFormDelegate();
        private delegate void GatewayCommStatusDelegate(bool disp, string target, bool connect);
        private delegate void MapDeviceScheduleUpdateDelegate(BRIROREN.Data.ScheduleDataManager.ScheduleChangedEventArgs e);
        private delegate void NotifiedEWSScheduleInfoDelegate(int action, List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> schInfo);
        private delegate void NotifiedUpdateScheduleListDelegate();
        private delegate void PJAWCommErrorMessageDelegate(string message);
        private delegate void ScheduleDeleteInfoChangedDelegate(BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e);
        private delegate void ScheduleInfoChangedDelegate(BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e);
        private delegate void ScheduleListChangedDelegate(BRIROREN.Data.ScheduleDataManager.ScheduleChangedEventArgs e);
        private delegate void SetSelfGetInfoTimerDelegate();
        private delegate void SetStatusLabelDelegate(string labelInfo);
        private delegate void SetStatusProgressEnableDelegate(bool enabled, int projCount);
        private delegate void UpdateBRIRORENViewProjNameDelegate(ClsProjectorInfo projInfo);
        private delegate void UpdateCameraImageDelegate();
        private delegate void UpdateErrorProjInfoDelegate(string storedDayStr);
        private delegate void UpdateLogDataInfoDelegate(string storedDayStr);
        private delegate void UpdatePreviewImageDelegate();
        private delegate void UpdateStatusProgressDelegate();
        private delegate void UpdateSystemHistoryTimerDelegate();
        private delegate void UpdateTreeImageDelegate(ClsProjectorInfo projInfo);
        private delegate void UpdateTreeInfoDelegate(List<ClsProjectorInfo> lstProjInfo);

        #endregion

        #region Win32

        /// <summary>PeekMessage のオプション</summary>
        private enum PeekMsgOption
        {
            PM_NOREMOVE = 0x0000,
            PM_REMOVE = 0x0001,
        }

        /// <summary>メッセージ処理用構造体</summary>
        private struct MSG
        {
            public IntPtr HWnd;
            public int Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public int Time;
            public int PtX;
            public int PtY;
        }

        /// <summary>スクロールバーの種類</summary>
        private enum SB : int
        {
            HORZ = 0,
            VERT = 1,
        }

        /// <summary>スクロールバーの種類</summary>
        private enum ScrollBarFlag : int
        {
            SB_HORZ = 0,
            SB_VERT = 1,
        }

        /// <summary>SCROLLINFO の取得項目</summary>
        [Flags]
        private enum SIF : uint
        {
            RANGE = 0x0001,
            PAGE = 0x0002,
            POS = 0x0004,
            TRACKPOS = 0x0010,
        }

        /// <summary>SCROLLINFO の取得項目</summary>
        private enum ScrollInfoMask : uint
        {
            SIF_RANGE = 0x0001,
            SIF_PAGE = 0x0002,
            SIF_POS = 0x0004,
            SIF_TRACKPOS = 0x0010,
            SIF_ALL = SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS,
        }

        /// <summary>スクロール情報</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        /// <summary>ストックアイコン情報</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHSTOCKICONINFO
        {
            public uint cbSize;
            public IntPtr hIcon;
            public int iSysIconIndex;
            public int iIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPath;
        }

        /// <summary>盾アイコン</summary>
        private const int SIID_SHIELD = 77;

        [DllImport("user32.dll")]
        private static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);

        private static bool GetScrollInfo(IntPtr hwnd, SB fnBar, ref SCROLLINFO lpsi)
        {
            return GetScrollInfo(hwnd, (int)fnBar, ref lpsi);
        }

        [DllImport("user32", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);

        [DllImport("user32", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHGetStockIconInfo(int siid, uint uFlags, ref SHSTOCKICONINFO psii);

        #endregion
    }
}

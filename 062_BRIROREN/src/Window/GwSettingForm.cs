using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using NamedPipe.Client;
using Privatra.Crypt;
using BRIROREN.AppCommunicator;
using BRIROREN.Controls;
using BRIROREN.Resource;
using TALTEREL;
using TALTEREL.Activation;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;
using ServerConnectInfo = TALTEREL.Controller.GwSettingManager.ServerConnectInfo;
using Swa750Info = TALTEREL.Controller.GwSettingManager.Swa750Info;
using FileFormatException = System.IO.FileFormatException;

namespace BRIROREN.Window
{
    using System.Runtime.Serialization.Json;

    /// <summary>
    /// ゲートウェイ設定画面。
    /// </summary>
    public class GwSettingForm : Form
    {
        #region 定数

        /// <summary>
        /// アドレス .
        /// </summary>
        private const string ADDRESS_HTTPS = "https://";

        /// <summary>
        /// データ格納先種別 (クラウド) .
        /// </summary>
        private const string DES_TYPE_CLOUD = "0";

        /// <summary>
        /// データ格納先種別 (ローカル) .
        /// </summary>
        private const string DES_TYPE_LOCAL = "1";

        /// <summary>
        /// データ格納先種別 (未使用) .
        /// </summary>
        private const string DES_TYPE_UNUSED = "2";

        /// <summary>
        /// デフォルトのサーバポート(HTTPS) .
        /// </summary>
        private const string DEFAULT_PORT_HTTPS = "443";

        /// <summary>
        /// デフォルトのサーバポート(HTTP) .
        /// </summary>
        private const string DEFAULT_PORT_HTTP = "8002";

        /// <summary>
        /// 命令受信フラグのデフォルト値 .
        /// </summary>
        private const bool DEFAULT_ALLOWCONT = true;

        /// <summary>
        /// 画像送信フラグのデフォルト値 .
        /// </summary>
        private const bool DEFAULT_ALLOW_SENDIMAGE = false;

        /// <summary>
        /// 画面再描画タイマー間隔(ms) .
        /// </summary>
        private const int INTERVAL_REDRAW = 10 * 1000;

        /// <summary>
        /// 設定保存先フォルダ情報キー .
        /// </summary>
        private const string KEY_SETTING_DIR = "LorvolinDataDirctory";
        /// <summary>
        /// 設定保存先フォルダ デフォルト値 .
        /// </summary>
        private const string DEF_SETTING_DIR = "\\Lorvolin\\IXRITEC IoT Software Gateway";
        /// <summary>
        /// ストレージパス保存ファイル .
        /// </summary>
        private const string LS_SETTING_FILE = "Lorvolin\\swa740\\swa740.txt";

        #region フォルダ/ファイル選択用定数

        /// <summary>
        /// エクスポートフォルダ 情報キー .
        /// </summary>
        private const string KEY_UPLOAD_DIR = "DataUploadLogDirectory";
        /// <summary>
        /// エクスポートフォルダ 情報キー .
        /// </summary>
        private const string KEY_CONTROL_DIR = "RequestFromServerLogDirctory";
        /// <summary>
        /// エクスポートフォルダ デフォルト値 .
        /// </summary>
        private const string DEF_UPLOAD_DIR = "\\Rm\\log\\dataUploadLog";
        /// <summary>
        /// エクスポートフォルダ デフォルト値 .
        /// </summary>
        private const string DEF_CONTROL_DIR = "\\Rm\\log\\dataControlLog";
        /// <summary>
        /// ダイアログで取得された後のファイル名 .
        /// </summary>
        private const string OUTPUT_LOGNAME_DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// ダイアログで取得された後のファイル名 .
        /// </summary>
        private const string OUTPUT_UPLOAD_HEAD_NAME = "UploadLogs_";
        /// <summary>
        /// ダイアログで取得された後のファイル名 .
        /// </summary>
        private const string OUTPUT_CONTROL_HEAD_NAME = "ControlLogs_";
        /// <summary>
        /// エクスポート対象 .
        /// </summary>
        private const string TARGET_UPLOAD_FILE = "UploadLog_*.log";
        /// <summary>
        /// エクスポート対象 .
        /// </summary>
        private const string TARGET_CONTROL_FILE = "ControlLog_*.log";

        #endregion

        #endregion

        #region  フィールド

        /// <summary>
        /// メッセージID .
        /// </summary>
        private readonly string[] MSGID = new string[]
        {
            "Msg.GwSettingForm.ServerInfoApplyWating",
            "Msg.GwSettingForm.ServerInfoApplySuccess",
            "Msg.GwSettingForm.SettingsApplySuccess",
            "Msg.GwSettingForm.ServerInfoConnectError",
            "Msg.GwSettingForm.InputValueError",
            "Msg.GwSettingForm.SaveFolderInputError",
            "Msg.GwSettingForm.ServerInfoLocationError",
            "Msg.GwSettingForm.ProcessingFailedError",
            "Msg.GwSettingForm.ReadSettingFailedError",
            "Msg.GwSettingForm.SaveSettingFailedError",
            "Msg.GwSettingForm.RestoreSetting",
        };

        /// <summary>
        /// PCT情報 .
        /// </summary>
        private ClsBRIRORENMainControl _BRIRORENMainControl = null;

        /// <summary>
        /// クラウド選択状態 .
        /// </summary>
        private bool _isSelectCloud = false;

        /// <summary>
        /// ローカル選択状態 .
        /// </summary>
        private bool _isSelectLocal = false;

        /// <summary>
        /// 未使用選択状態 .
        /// </summary>
        private bool _isSelectUnused = true;

        /// <summary>
        /// サーバアドレス .
        /// </summary>
        private string _serverAddress = ADDRESS_HTTPS;

        /// <summary>
        /// サーバポート .
        /// </summary>
        private string _serverPort = DEFAULT_PORT_HTTPS;

        /// <summary>
        /// データ保存先フォルダ .
        /// </summary>
        private string _dataSaveFolder = string.Empty;

        /// <summary>
        /// ユーザ名 .
        /// </summary>
        private string _userName = string.Empty;

        /// <summary>
        /// パスワード .
        /// </summary>
        private string _password = string.Empty;

        /// <summary>
        /// ロケーションID .
        /// </summary>
        private string _locationId = string.Empty;

        /// <summary>
        /// ロケーション情報 .
        /// </summary>
        private string _locationInfo = string.Empty;

        /// <summary>
        /// 接続状態 .
        /// </summary>
        private bool _connectionStatus = false;

        /// <summary>
        /// 接続先が変更されたか .
        /// </summary>
        private bool _isChangeDesType = false;

        /// <summary>
        /// サーバアドレスが変更されたか .
        /// </summary>
        private bool _isChangeServerAddress = false;

        /// <summary>
        /// サーバポートが変更されたか .
        /// </summary>
        private bool _isChangeServerPort = false;

        /// <summary>
        /// データ保存先フォルダが変更されたか .
        /// </summary>
        private bool _isChangeDataSaveFolder = false;

        /// <summary>
        /// ロケーション情報が変更されたか .
        /// </summary>
        private bool _isChangeLocationInfo = false;

        /// <summary>
        /// 自動データ送信设定時間 (hour).
        /// </summary>
        private decimal _dataSendTime;

        /// <summary>
        /// ステータス取得間隔 (min) .
        /// </summary>
        private decimal _interval = DEFAULT_INTERVAL;

        /// <summary>
        /// キープアライブ間隔 (min) .
        /// </summary>
        private decimal _keepAlive = DEFAULT_KEEPALIVE;

        /// <summary>
        /// 命令受信フラグ.
        /// </summary>
        private bool _allowControl = DEFAULT_ALLOWCONT;

        /// <summary>
        /// 画像送信フラグ.
        /// </summary>
        private bool _allowSendImage = DEFAULT_ALLOW_SENDIMAGE;

        /// <summary>
        /// ステータス取得間隔が変更されたか .
        /// </summary>
        private bool _isChangeInterval = false;

        /// <summary>
        /// 送信間隔が変更されたか .
        /// </summary>
        private bool _isChangeKeepAlive = false;

        /// <summary>
        /// Dataログ送信時間が変更されたか .
        /// </summary>
        private bool _isChangeDataSendTime = false;

        /// <summary>
        /// 命令受信フラグが変更されたか .
        /// </summary>
        private bool _isChangeAllowControl = false;

        /// <summary>
        /// 画像送信フラグが変更されたか .
        /// </summary>
        private bool _isChangeAllowSendImage = false;

        /// <summary>
        /// 画像送信フラグ表示フラグ .
        /// </summary>
        private bool _bImageSendPolicyDispFlag;

        /// <summary>
        /// ファイル出力フォーマット .
        /// </summary>
        private bool _isTxtOrXml = true;

        /// <summary>
        /// データ更新履歴出力先情報 .
        /// </summary>
        private string _dataUpdateDir = string.Empty;

        /// <summary>
        /// サーバーより要求履歴出力先情報 .
        /// </summary>
        private string _reqServerDir = string.Empty;

        /// <summary>
        /// SWAのロック解除用パスワード
        /// </summary>
        private string _unlockPassword = string.Empty;

        /// <summary>
        /// Tick runs on the UI thread every INTERVAL_REDRAW (10 * 1000 = 10000 ms, 10 s). It is
        /// created in Load before anything that may call ServerInfoApplyButton_Click, because that
        /// handler stops and restarts it.
        /// </summary>
        private System.Windows.Forms.Timer _redrawTimer = null;

        /// <summary>
        /// Pipe client to the settings service; GetSettings, SetSettings, GetServerInfo and
        /// SetServerInfo all send through it, so it must be created in Load before ViewSettings and
        /// ViewServerInfo run.
        /// </summary>
        private PipeClient _clientEws = null;

        /// <summary>
        /// Last license status list read from BRIRORENDataControl; ViewServerInfo uses entry 0 to
        /// decide whether local storage can be chosen, and the file import uses it to guard a
        /// location ID change.
        /// </summary>
        private List<LicenseStatusInfo> _lstLicenseStatusInfo = null;

        private Guid _sessionId = ClsBRIRORENDefine.SPECIAL_SESSION_ID;

        /// <summary>
        /// Follows the destination radio button the user last clicked, before Apply, whereas
        /// _isSelectCloud holds the applied destination; ChangeUserInfo reads it to pick the dialog
        /// mode and which fields to take from the dialog, and ViewServerInfo resets it to the
        /// applied value.
        /// </summary>
        private bool _bSelectCloud = true;

        #endregion

        #region エラーメッセージID

        /// <summary>
        /// エラー、警告メッセージID.
        /// </summary>
        enum MSGID_NUM
        {
            /// <summary>
            /// 接続先サーバ情報を反映しています。 .
            /// </summary>
            APPLY_WAIT_SERVER_INFO = 0,

            /// <summary>
            /// 接続先サーバ情報を反映しました。 .
            /// </summary>
            APPLY_SUCCESS_SERVER_INFO,

            /// <summary>
            /// 設定を反映しました。 .
            /// </summary>
            APPLY_SUCCESS_SETTINGS,

            /// <summary>
            /// サーバ情報に反映できませんでした。 .
            /// </summary>
            ERROR_CONNECT_SERVER,

            /// <summary>
            /// 各項目を正しく入力してください。 .
            /// </summary>
            ERROR_INPUT_VALUE,

            /// <summary>
            ///  データ保存先（フォルダ）を正しく入力してください。.
            /// </summary>
            ERROR_SAVEFOLDER_INPUT,

            /// <summary>
            /// ロケーションIDの取得に失敗しました。 .
            /// </summary>
            ERROR_LOCATION_ID,

            /// <summary>
            /// 処理に失敗しました。 .
            /// </summary>
            ERROR_PROCESS_FAILED,

            /// <summary>
            /// 設定の読み込みに失敗しました。 .
            /// </summary>
            ERROR_READ_SETTING,

            /// <summary>
            /// 設定の保存に失敗しました。 .
            /// </summary>
            ERROR_SAVE_SETTING,

            /// <summary>
            /// 設定復元済み
            /// </summary>
            RESTORE_SETTING,
        }

        #endregion

        #region 構造体

        /// <summary>
        /// サーバ情報.
        /// </summary>
        private struct STR_DATA_SERVERINFO
        {
            /// <summary>
            /// Destination code compared with DES_TYPE_CLOUD "0", DES_TYPE_LOCAL "1" and
            /// DES_TYPE_UNUSED "2"; any other text matches none of the three.
            /// </summary>
            public string DesType;
            public string ServerAddress;
            public string ServerPort;
            /// <summary>
            /// GetServerInfo fills this from the service reply or, when LsTxtOrXml is true, from
            /// the text file under common application data.
            /// </summary>
            public string DataSaveFolder;
            public string Username;
            /// <summary>
            /// Kept only in the _password field on this form; no control displays it.
            /// </summary>
            public string Password;
            public string LocationId;
            public string LocationInfo;
            /// <summary>
            /// Boolean as text; ViewServerInfo parses it only when not null, and a failed parse
            /// leaves false. ServerInfoApplyButton_Click sets it empty and SetServerInfo does not
            /// send it.
            /// </summary>
            public string ConnectionStatus;
            /// <summary>
            /// Set by the service when it restored settings; the view methods then show the
            /// RESTORE_SETTING message.
            /// </summary>
            public bool RestoreFlg;
        }

        /// <summary>
        /// 各種設定情報.
        /// </summary>
        private struct STR_DATA_SETTINGS
        {
            /// <summary>
            /// Settings travel as strings; SettingsApplyButton_Click fills them from the numeric
            /// controls and CheckSetting requires each number to parse as an int.
            /// </summary>
            public string Interval;
            public string KeepAlive;
            public string DataSendTime;
            /// <summary>
            /// bool.ToString text, "True" or "False", which bool.TryParse reads back.
            /// </summary>
            public string AllowControl;
            public bool RestoreFlg;
            public string AllowSendImage;
            /// <summary>
            /// Passed from _unlockPassword to SetSettings unchanged; GetSettings fills it from the
            /// service reply.
            /// </summary>
            public string UnlockPassword;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Initializes a new instance of the <see cref="GwSettingForm" /> class.
        /// コンストラクタ.
        /// </summary>
        public GwSettingForm()
        {
            // Creates the controls and wires their event handlers; no service call happens until
            // Load.
            InitializeComponent();
        }

        #endregion


        #region イベント


        /// <summary>
        /// イベント フォームロード.
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void GwSettingForm_Load(object sender, EventArgs e)
        {
            // Any exception while loading, including a pipe or cast failure inside GetSettings or
            // GetServerInfo, shows the read-error message and closes the form.
            try
            {
                // Shared main control instance; its BRIRORENDataControl supplies the license
                // status list used here and in ViewServerInfo.
                this._BRIRORENMainControl = ClsBRIRORENMainControl.GetInstance();

                // resourceから読み込ませる
                btnUserInfoInput.Text = ClsZendaRa.GetString("GwSettingForm.ManualInput");
                btnServerConnectFileImport.Text = ClsZendaRa.GetString("GwSettingForm.ServerInfoFileImport");

                // Must exist before ViewSettings and ViewServerInfo, which send their requests
                // through it.
                _clientEws = new PipeClient(NamedPipe.Client.PipeClient.Name.Ews);

                // Connection-status pushes arrive through ChangeConnectStatus; btnClose_Click
                // removes this handler again.
                AppCommReciever.Instance.OnRecieveGwConStatus += this.ChangeConnectStatus;

                // エクスポート対象の取得
                _dataUpdateDir = GetUploadLogDirPath();
                // Both directories are resolved once here and reused by the two export buttons.
                _reqServerDir = GetControlLogDirPath();

                // 画像送信ポリシーポップアップ表示フラグ .
                _bImageSendPolicyDispFlag = false;

                // 各コントロールに値を反映
                ViewSettings();
                // ViewSettings runs first; setting AllowSendImageCheckBox.Checked there fires
                // AllowSendImagelCheckBox_CheckedChanged, and the flag set to false just above
                // makes that handler return before showing the image-policy dialog. ViewServerInfo
                // may call ViewSettings again on a restore while the flag is still false.
                ViewServerInfo();

                // 初期表示時のポップアップ表示防止フラグ :
                _bImageSendPolicyDispFlag = true;

                // 一定周期で再描画
                _redrawTimer = new System.Windows.Forms.Timer();
                // The timer exists before the expired-license block below, because
                // ServerInfoApplyButton_Click calls _redrawTimer.Stop and Start and would fail on
                // a null timer.
                _redrawTimer.Tick += this.RedrawTimerEvent;
                _redrawTimer.Interval = INTERVAL_REDRAW;
                _redrawTimer.Start();

                // 表示用ライセンス情報を取得
                var lstClsLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
                // Only the first license entry is checked; an empty list skips the block. An
                // expired license with local storage applied is switched to Unused.
                if (lstClsLicenseStatusInfo.Count > 0 && lstClsLicenseStatusInfo[0].Status == LicenseStatus.Expired)
                {
                    if (_isSelectLocal == true)
                    {
                        // The click handler updates the radio buttons and disables the inputs; the
                        // applied flags are then set by hand so the connection display treats the
                        // form as Unused.
                        SelectUnusedRadioButton_Click(null, null);
                        _isSelectUnused = true;
                        _isSelectLocal = false;
                        // The null EventArgs makes the handler skip its success message, so this
                        // switch happens without a confirmation; error dialogs still appear if
                        // saving fails.
                        ServerInfoApplyButton_Click(null, null);
                    }
                }
            }
            catch (Exception)
            {
                // Followed by Close, so a form that failed to read its settings is not left open.
                ShowMessageDialog(MSGID_NUM.ERROR_READ_SETTING, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// イベント フォームがアクティブになったとき.
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void GwSettingForm_Shown(object sender, EventArgs e)
        {
            // 各コントロールのカレントを解除
            this.ActiveControl = null;
        }

        /// <summary>
        /// イベント OKボタンクリック.
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Detaching here stops later connection-status notifications from calling into this
            // form after it closes; the designer gives this button DialogResult OK.
            AppCommReciever.Instance.OnRecieveGwConStatus -= this.ChangeConnectStatus;

            this.Close();
        }

        #region 共通情報

        /// <summary>
        /// ネットワーク状態チェック (イベント).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void RedrawTimerEvent(object sender, EventArgs e)
        {
            // Stopped for the duration of this handler and restarted at the end, so one refresh
            // finishes before the next interval begins; ServerInfoApplyButton_Click also calls
            // this handler directly after a successful apply.
            _redrawTimer.Stop();

            bool isNowConnectionStatus;
            string gatewayType;

            // Reads the live gateway connection state; gatewayType is not used here.
            AppCommReciever.Instance.GetGwConnectStatus(out isNowConnectionStatus, out gatewayType);
            // A disabled server Apply button means no server-information edits are pending, so
            // only then, and only while connected, are the controls overwritten from the applied
            // fields; pending edits are left as typed.
            if (this.ServerInfoApplyButton.Enabled == false && isNowConnectionStatus == true)
            {
                this.CloudStorageRadioButton.Checked = this._isSelectCloud;
                this.LocalStorageRadioButton.Checked = this._isSelectLocal;
                this.ServerAddressTextBox.Text = this._serverAddress;
                this.ServerAddressTextBox.Enabled = this._isSelectCloud;
                this.PortTextBox.Text = this._serverPort;
                this.UsernameTextBox.Text = this._userName;
                this.LocationIDTextBox.Text = this._locationId;
                this.LocationInfoTextBox.Text = this._locationInfo;

                // クラウドではない場合は、サーバリモート操作disable
                if (_isSelectLocal)
                {
                    // Local storage: periodic settings editable, control and image flags disabled,
                    // save-folder box and Browse button enabled.
                    this.IntervalNumericUpDown.Enabled = true;
                    this.IntervalNumericUpDown.BackColor = Color.White;
                    this.KeepAliveNumericUpDown.Enabled = true;
                    this.KeepAliveNumericUpDown.BackColor = Color.White;
                    this.GWDataSendTimeNumericUpDown.Enabled = true;
                    this.GWDataSendTimeNumericUpDown.BackColor = Color.White;

                    this.AllowControlCheckBox.Enabled = false;
                    this.AllowSendImageCheckBox.Enabled = false;
                    this.DataSaveFolderTextBox.Enabled = true;
                    this.DataSaveFolderButton.Enabled = true;
                }
                else if (_isSelectCloud)
                {
                    // Cloud: everything in the settings panel editable, save-folder controls
                    // disabled.
                    this.IntervalNumericUpDown.Enabled = true;
                    this.IntervalNumericUpDown.BackColor = Color.White;
                    this.KeepAliveNumericUpDown.Enabled = true;
                    this.KeepAliveNumericUpDown.BackColor = Color.White;
                    this.GWDataSendTimeNumericUpDown.Enabled = true;
                    this.GWDataSendTimeNumericUpDown.BackColor = Color.White;
                    this.AllowControlCheckBox.Enabled = true;
                    this.AllowSendImageCheckBox.Enabled = true;
                    this.DataSaveFolderTextBox.Enabled = false;
                    this.DataSaveFolderButton.Enabled = false;
                }
                else
                {
                    // Unused: the numeric inputs are greyed and disabled along with both flags and
                    // the save-folder box.
                    this.IntervalNumericUpDown.Enabled = false;
                    this.IntervalNumericUpDown.BackColor = Color.Gray;
                    this.KeepAliveNumericUpDown.Enabled = false;
                    this.KeepAliveNumericUpDown.BackColor = Color.Gray;
                    this.GWDataSendTimeNumericUpDown.Enabled = false;
                    this.GWDataSendTimeNumericUpDown.BackColor = Color.Gray;
                    this.AllowControlCheckBox.Enabled = false;
                    this.AllowSendImageCheckBox.Enabled = false;
                    this.DataSaveFolderTextBox.Enabled = false;
                }

                // Writing Text above fires the TextChanged handlers, which may raise change flags;
                // clearing them here keeps the Apply button disabled after the refresh.
                ResetServerInfoApply();
            }

            // _connectionStatus  接続状態 初期化：
            this._connectionStatus = isNowConnectionStatus;

            // The connection display updates on every tick, even when the controls above were not
            // refreshed.
            this.UpdateConnectionStatus(this._connectionStatus);
            _redrawTimer.Start();
        }

        /// <summary>
        /// 設定値の表示.
        /// </summary>
        /// <returns>void</returns>
        private void ViewSettings()
        {
            // Reads the periodic settings from the service through the pipe client.
            STR_DATA_SETTINGS args = GetSettings();
            // A failed parse leaves 0 or false in the field. For Interval and KeepAlive, whose
            // controls have Minimum 1, assigning 0 to Value below throws
            // ArgumentOutOfRangeException, which Load reports as a read error.
            decimal.TryParse(args.Interval, out this._interval);
            decimal.TryParse(args.KeepAlive, out this._keepAlive);
            decimal.TryParse(args.DataSendTime, out this._dataSendTime);
            bool.TryParse(args.AllowControl, out this._allowControl);
            bool.TryParse(args.AllowSendImage, out this._allowSendImage);

            // The fields are set before the controls because each Value or Checked assignment
            // fires its changed handler, which compares against these fields; equal values leave
            // the change flags false.
            this.IntervalNumericUpDown.Value = this._interval;
            this.KeepAliveNumericUpDown.Value = this._keepAlive;
            this.GWDataSendTimeNumericUpDown.Value = this._dataSendTime;
            this.AllowControlCheckBox.Checked = this._allowControl;
            this.AllowSendImageCheckBox.Checked = this._allowSendImage;
            // Clears any flags the handlers did raise and disables the settings Apply button.
            ResetSettingsApply();
            
            if (args.RestoreFlg)
            {
                //復元が行われたので表示の更新とメッセージ表示
                ShowMessageDialog(MSGID_NUM.RESTORE_SETTING, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// サーバ情報の表示.
        /// </summary>
        /// <returns>void</returns>
        private void ViewServerInfo()
        {
            // _connectionStatus  接続状態 
            AppCommReciever.Instance.GetGwConnectStatus(out this._connectionStatus, out string gatewayType);
            
            // GetServerInfo also refreshes _isTxtOrXml, which later decides how the local save
            // folder is stored.
            STR_DATA_SERVERINFO args = GetServerInfo();
            // At most one of the three flags becomes true; a destination code other than "0", "1"
            // or "2" leaves all three false.
            this._isSelectCloud = args.DesType.Equals(DES_TYPE_CLOUD);
            this._isSelectLocal = args.DesType.Equals(DES_TYPE_LOCAL);
            this._isSelectUnused = args.DesType.Equals(DES_TYPE_UNUSED);

            _serverAddress = args.ServerAddress;
            // A blank stored port is shown as the HTTPS default "443".
            this._serverPort = string.IsNullOrWhiteSpace(args.ServerPort) ? DEFAULT_PORT_HTTPS : args.ServerPort;
            this._dataSaveFolder = args.DataSaveFolder;
            this._locationId = args.LocationId;
            _locationInfo = args.LocationInfo;
            this._userName = args.Username;
            this._password = args.Password;
            // When the service reply carries a connection state, it overrides the live state read
            // above.
            if (args.ConnectionStatus != null)
            {
                bool.TryParse(args.ConnectionStatus, out this._connectionStatus);
            }

            _bSelectCloud = this._isSelectCloud;

            // The user-info button is disabled for Unused because there is nothing to enter.
            if (_isSelectUnused == true)
            {
                btnUserInfoInput.Enabled = false;
            }
            else
            {
                btnUserInfoInput.Enabled = true;
            }

            // ライセンスステータスの取得
            _lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            // Only the first license entry decides the local-storage option; an empty list leaves
            // the radio button as the designer set it.
            if (_lstLicenseStatusInfo.Count > 0)
            {
                // 有効期限未設定の場合は固定値設定ではないのでライセンス認証無しか判定
                DateTime startEnd = new DateTime();
                // Both dates equal to the default DateTime value is treated as no license loaded,
                // which disables local storage the same way an expired license does.
                if (_lstLicenseStatusInfo[0].StartDate == startEnd && _lstLicenseStatusInfo[0].EndDate == startEnd)
                {
                    LocalStorageRadioButton.Enabled = false;
                    toolTip.SetToolTip(this.LocalStoragePictureBox, "Not available");
                    toolTip.SetToolTip(this.LocalStorageLabel, "Not available");
                }
                else if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Expired)
                {
                    LocalStorageRadioButton.Enabled = false;
                    toolTip.SetToolTip(this.LocalStoragePictureBox, "Not available");
                    toolTip.SetToolTip(this.LocalStorageLabel, "Not available");
                }
                else
                {
                    // A license with dates that is not expired allows local storage.
                    LocalStorageRadioButton.Enabled = true;
                    toolTip.SetToolTip(this.LocalStoragePictureBox, "offline");
                    toolTip.SetToolTip(this.LocalStorageLabel, "offline");
                }
            }
            
            // Setting Checked here does not raise the Click handlers, so this method sets the
            // enabled state of each control itself.
            this.CloudStorageRadioButton.Checked = this._isSelectCloud;
            this.LocalStorageRadioButton.Checked = this._isSelectLocal;
            this.SelectUnusedRadioButton.Checked = this._isSelectUnused;
            this.ServerAddressTextBox.Text = this._serverAddress;
            // Address and port are editable only for an applied cloud destination, the save folder
            // only for local.
            this.ServerAddressTextBox.Enabled = this._isSelectCloud;
            this.PortTextBox.Text = this._serverPort;
            this.PortTextBox.Enabled = this._isSelectCloud;
            this.DataSaveFolderTextBox.Text = this._dataSaveFolder;
            this.DataSaveFolderTextBox.Enabled = this._isSelectLocal;
            this.DataSaveFolderButton.Enabled = this._isSelectLocal;
            // Built from the constant so the shown default stays in step with DEFAULT_PORT_HTTPS.
            DefaultPortLabel.Text = "Default : " + DEFAULT_PORT_HTTPS;

            this.UsernameTextBox.Text = this._userName;
            this.LocationIDTextBox.Text = this._locationId;
            this.LocationInfoTextBox.Text = this._locationInfo;


            // Any destination except Unused enables the three numeric settings.
            if (_isSelectUnused == false)
            {
                this.IntervalNumericUpDown.Enabled = true;
                this.IntervalNumericUpDown.BackColor = Color.White;
                this.KeepAliveNumericUpDown.Enabled = true;
                this.KeepAliveNumericUpDown.BackColor = Color.White;
                this.GWDataSendTimeNumericUpDown.Enabled = true;
                this.GWDataSendTimeNumericUpDown.BackColor = Color.White;
            }
            else
            {
                this.IntervalNumericUpDown.Enabled = false;
                this.IntervalNumericUpDown.BackColor = Color.Gray;
                this.KeepAliveNumericUpDown.Enabled = false;
                this.KeepAliveNumericUpDown.BackColor = Color.Gray;
                this.GWDataSendTimeNumericUpDown.Enabled = false;
                this.GWDataSendTimeNumericUpDown.BackColor = Color.Gray;
            }
            // The control and image flags apply only to the cloud destination.
            this.AllowControlCheckBox.Enabled = this._isSelectCloud;
            this.AllowSendImageCheckBox.Enabled = this._isSelectCloud;

            this.UpdateConnectionStatus(this._connectionStatus);

            // Clears change flags raised by the Text assignments above.
            ResetServerInfoApply();

            // A restore reported with the server information reloads the periodic settings before
            // telling the user; ViewSettings shows its own restore message if the settings reply
            // also carries the flag, so two messages can appear.
            if (args.RestoreFlg)
            {
                //復元が行われたので表示の更新とメッセージ表示
                ViewSettings();
                ShowMessageDialog(MSGID_NUM.RESTORE_SETTING, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// ユーザメッセージBOXの表示.
        /// </summary>
        /// <param name="msgId">メッセージID</param>
        /// <param name="icon">アイコン</param>
        /// <returns>void</returns>
        private void ShowMessageDialog(MSGID_NUM msgId, MessageBoxIcon icon)
        {
            // Looks up the message key by enum value, so MSGID order must match MSGID_NUM:
            // ERROR_INPUT_VALUE (4) selects "Msg.GwSettingForm.InputValueError". This overload
            // centers on the screen; the other overloads center on the parent.
            IxritecMessageBox.Show(ClsZendaRa.GetString(this.MSGID[(int)msgId]), this.Text, MessageBoxButtons.OK, icon, FormStartPosition.CenterScreen);
        }

        /// <summary>
        /// ユーザメッセージBOXの表示.
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>void</returns>
        private void ShowMessageDialog(Exception ex)
        {
            MessageBoxIcon icon = MessageBoxIcon.Error;

            // Shows the exception's own message text with an error icon.
            IxritecMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, icon, FormStartPosition.CenterParent);
        }

        /// <summary>
        /// ユーザメッセージBOXの表示.
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="icon">アイコン</param>
        /// <returns>void</returns>
        private void ShowMessageDialog(string msg, MessageBoxIcon icon)
        {
            IxritecMessageBox.Show(msg, this.Text, MessageBoxButtons.OK, icon, FormStartPosition.CenterParent);
        }

        /// <summary>
        /// ユーザメッセージBOXの表示.
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="icon">アイコン</param>
        /// <param name="button">ボタン</param>
        /// <returns>押下されたボタン</returns>
        private DialogResult ShowMessageDialog(string msg, MessageBoxIcon icon, MessageBoxButtons button)
        {
            // Returns the pressed button so callers can act on Yes or No.
            return IxritecMessageBox.Show(msg, this.Text, button, icon, FormStartPosition.CenterParent);
        }

        #endregion


        #region 各種設定

        /// <summary>
        /// 各種設定の適用ボタン クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void SettingsApplyButton_Click(object sender, EventArgs e)
        {
            // Exceptions map to messages: ArgumentException, from CheckSetting or a service
            // argument error, gives the input-error text; FileFormatException, when the service
            // could not write its file, gives the save-error text; anything else gives the generic
            // failure text.
            try
            {
                STR_DATA_SETTINGS args;
                // Values are sent as text taken from the controls; CheckSetting requires each
                // number to parse as an int.
                args.Interval = this.IntervalNumericUpDown.Value.ToString();
                args.KeepAlive = this.KeepAliveNumericUpDown.Value.ToString();
                args.DataSendTime = this.GWDataSendTimeNumericUpDown.Value.ToString();
                args.AllowControl = this.AllowControlCheckBox.Checked.ToString();
                args.RestoreFlg = false;
                args.AllowSendImage = this.AllowSendImageCheckBox.Checked.ToString();
                // No control edits this value; it passes through to the service unchanged.
                args.UnlockPassword = this._unlockPassword;
                
                // A failed check is raised as ArgumentException so it lands in the same catch as a
                // service-reported argument error.
                if (CheckSetting(args) == false)
                {
                    //入力値が不正
                    throw new ArgumentException();
                }

                // Throws on any non-success reply, which skips the field updates below, so the
                // change flags stay set and Apply stays enabled.
                SetSettings(args);

                // Only after a successful save do the control values become the new baseline that
                // the changed handlers compare against.
                this._interval = this.IntervalNumericUpDown.Value;
                this._keepAlive = this.KeepAliveNumericUpDown.Value;
                this._dataSendTime = this.GWDataSendTimeNumericUpDown.Value;
                this._allowControl = this.AllowControlCheckBox.Checked;
                this._allowSendImage = this.AllowSendImageCheckBox.Checked;
                ResetSettingsApply();

                ShowMessageDialog(MSGID_NUM.APPLY_SUCCESS_SETTINGS, MessageBoxIcon.Information);
            }
            catch (ArgumentException)
            {
                ShowMessageDialog(MSGID_NUM.ERROR_INPUT_VALUE, MessageBoxIcon.Error);
            }
            catch (FileFormatException)
            {
                ShowMessageDialog(MSGID_NUM.ERROR_SAVE_SETTING, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
                ShowMessageDialog(MSGID_NUM.ERROR_PROCESS_FAILED, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 各種設定の入力チェック.
        /// </summary>
        /// <param name="args">サーバ情報</param>
        /// <returns>void</returns>
        private bool CheckSetting(STR_DATA_SETTINGS args)
        {
            // Each string must be non-blank, each must parse as an int or a bool, and the numbers
            // must fall within MIN..MAX: interval 1-90, keep-alive 1-10, send hour 0-23. For
            // example, interval "91" parses but fails the range test and returns false.
            if (string.IsNullOrWhiteSpace(args.Interval))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(args.KeepAlive))
            {
                return false;
            }


            // データ送信時間の判定処理
            if (string.IsNullOrWhiteSpace(args.DataSendTime))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(args.AllowControl))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(args.AllowSendImage))
            {
                return false;
            }

            int interval;
            int keepalive;
            int DataSendTime; // データ送信時間
            bool control;
            bool dummy;
            if (false == int.TryParse(args.Interval, out interval))
            {
                return false;
            }

            if (false == int.TryParse(args.KeepAlive, out keepalive))
            {
                return false;
            }

            // データ送信時間の判定処理
            if (false == int.TryParse(args.DataSendTime, out DataSendTime))
            {
                return false;
            }

            if (false == bool.TryParse(args.AllowControl, out control))
            {
                return false;
            }

            // Parsed only to confirm the text is a bool.
            if (false == bool.TryParse(args.AllowSendImage, out dummy))
            {
                return false;
            }

            // The ints are compared with decimal constants; these ranges match the Minimum and
            // Maximum of the numeric controls set in InitializeComponent.
            if (interval < MIN_INTERVAL || MAX_INTERVAL < interval)
            {
                return false;
            }

            if (keepalive < MIN_KEEPALIVE || MAX_KEEPALIVE < keepalive)
            {
                return false;
            }

            // データ送信時間の判定処理
            if (DataSendTime < MIN_DATASEND || MAX_DATASEND < DataSendTime)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 変更フラグの初期化.
        /// </summary>
        private void ResetSettingsApply()
        {
            // Called after loading or saving; the Apply button stays disabled until a changed
            // handler raises a flag again.
            _isChangeInterval = false;
            _isChangeKeepAlive = false;
            _isChangeDataSendTime = false;
            _isChangeAllowControl = false;
            _isChangeAllowSendImage = false;
            this.SettingsApplyButton.Enabled = false;
        }

        /// <summary>
        /// 適用ボタン 表示切換.
        /// </summary>
        /// <returns>void</returns>
        private void SetEnabledSettingsApply()
        {
            // Apply is enabled while any one of the five settings differs from its last loaded or
            // saved value.
            bool isEnabled =
            this._isChangeInterval ||
            this._isChangeKeepAlive ||
            this._isChangeDataSendTime ||
            this._isChangeAllowControl ||
            this._isChangeAllowSendImage;
            this.SettingsApplyButton.Enabled = isEnabled;
        }

        /// <summary>
        /// ライセンスチェック .
        /// </summary>
        /// <returns>void</returns>
        private bool LicenseCheck()
        {
            // ライセンスチェック

            bool ret = false;

            RemoteActivationInfo activationInfo;

            // The activation info comes back through an out parameter. The result is false, with
            // an error dialog, when its status is ExtendExpired and either no license entry exists
            // or the first entry is not Active; every other combination returns true.
            PJAWServiceSender.GetActivationInfo(out activationInfo);

            // ライセンス情報取得
            List<LicenseStatusInfo> lstClsLicenseStatusInfo = this._BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            if (lstClsLicenseStatusInfo.Count > 0)
            {
                // With a license list, an Active first entry passes even when activation is
                // ExtendExpired.
                if (lstClsLicenseStatusInfo[0].Status != LicenseStatus.Active && activationInfo.Status == ActivateStatus.ExtendExpired)
                {                    

                    IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired") + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                                        ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                    return ret;
                }
                
            }
            else
            {
                // Without any license entry, ExtendExpired alone fails the check.
                if(activationInfo.Status == ActivateStatus.ExtendExpired)
                {
                    IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired") + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return ret;
                }                
            }

            ret = true;
            return ret;
        }

        #endregion

        #region サーバ情報

        /// <summary>
        /// オンラインボタン クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void btnUserInfoInput_Click(object sender, EventArgs e)
        {
            //ユーザー情報入力の動作
            if (ChangeUserInfo() == DialogResult.OK)
            {
                //情報反映
                ServerInfoApplyButton_Click(this, null);
            }
        }

        /// <summary>
        /// ユーザ情報の入力.
        /// </summary>
        /// <returns>ダイアログ結果</returns>
        private DialogResult ChangeUserInfo()
        {
            // Stays Cancel unless the dialog returns OK and the entered values pass the location
            // ID checks; btnUserInfoInput_Click runs the server Apply only on OK.
            DialogResult dialogResult = DialogResult.Cancel;

            // The using block disposes the dialog on every return path, including the early Cancel
            // returns.
            using (GwSetUserInfoForm form = new GwSetUserInfoForm())
            {
                // _bSelectCloud holds the pending radio choice, so the dialog opens in cloud or
                // local mode even before that destination is applied.
                form.SelectDestination(_bSelectCloud);

                // Stored server information is read before the dialog so the new location ID can
                // be compared with the saved one, and so fields the dialog does not supply are
                // written back unchanged.
                STR_DATA_SERVERINFO args = GetServerInfo();

                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string username, password, locationId, serverAddress;

                    if (_bSelectCloud == true)
                    {
                        username = form.GetUsername();
                        password = form.GetPassword();
                        locationId = form.GetLocationId();
                        // The stored address is kept unless the dialog returns a non-empty one.
                        serverAddress = args.ServerAddress;

                        if (form.GetServerAddress() != string.Empty)
                        {
                            serverAddress = form.GetServerAddress();
                        }

                        // A different, non-empty ID replacing a stored one must be a GUID and
                        // needs the user's OK. A non-GUID is rejected with a warning: with an ID
                        // stored, the entry "abc" fails Guid.TryParse and the method returns
                        // Cancel.
                        if (args.LocationId != string.Empty
                            && args.LocationId != locationId
                            && locationId != string.Empty)
                        {
                            // 異なるIDが入力されている
                            Guid id;
                            if (Guid.TryParse(locationId, out id))
                            {
                                // 期限が読み込まれているかチェック
                                DialogResult confirmResult = IxritecMessageBox.Show(
                                        ClsZendaRa.GetString("LicenseSettingForm.License_DifferentLocationID"),
                                        ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Information,
                                        FormStartPosition.CenterScreen);

                                if (DialogResult.Cancel == confirmResult)
                                {
                                    return DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                // IDの形式不正
                                IxritecMessageBox.Show(
                                    ClsZendaRa.GetString("Msg.GwSettingForm.InputValueError") + " (Location ID)",
                                    ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    FormStartPosition.CenterScreen);

                                return DialogResult.Cancel;
                            }
                        }

                        Guid guid;
                        // With no stored ID, the new ID must parse as a GUID, and an empty entry
                        // fails this too. A stored ID with an empty entry passes both checks, and
                        // the empty ID is written below.
                        if (args.LocationId == string.Empty
                            && !Guid.TryParse(locationId, out guid))
                        {
                            IxritecMessageBox.Show(
                                ClsZendaRa.GetString("Msg.GwSettingForm.InputValueError") + " (Location ID)",
                                ApplicationInfo.GetAppName(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                FormStartPosition.CenterScreen);
                            return DialogResult.Cancel;
                        }

                        // The controls and _password are updated because
                        // ServerInfoApplyButton_Click, which runs after OK, builds its arguments
                        // from them.
                        UsernameTextBox.Text = username;
                        _password = password;
                        LocationIDTextBox.Text = locationId;
                        ServerAddressTextBox.Text = serverAddress;

                        args.Username = username;
                        args.Password = password;
                        args.LocationId = locationId;
                        args.ServerAddress = serverAddress;
                        // The destination is set to cloud to match the dialog mode.
                        args.DesType = DES_TYPE_CLOUD;
                    }
                    else
                    {
                        // Local mode takes only the location ID from the dialog; the other stored
                        // fields are sent back unchanged.
                        locationId = form.GetLocationId();
                        // Same change rule as the cloud branch but with a different confirmation
                        // text; unlike that branch, an empty stored ID accepts any entry without a
                        // GUID check.
                        if (args.LocationId != string.Empty
                            && args.LocationId != locationId
                            && locationId != string.Empty)
                        {
                            // 異なるIDが入力されている
                            Guid id;
                            if (Guid.TryParse(locationId, out id))
                            {
                                // 期限が読み込まれているかチェック
                                DialogResult confirmResult = IxritecMessageBox.Show(
                                        ClsZendaRa.GetString("Msg.GwSettingForm.DifferentLocationID"),
                                        ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Information,
                                        FormStartPosition.CenterScreen);

                                if (DialogResult.Cancel == confirmResult)
                                {
                                    return DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                // IDの形式不正
                                IxritecMessageBox.Show(
                                    ClsZendaRa.GetString("Msg.GwSettingForm.InputValueError") + " (Location ID)",
                                    ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    FormStartPosition.CenterScreen);
                                return DialogResult.Cancel;
                            }
                        }
                        // ロケーションIDの反映
                        args.LocationId = locationId;
                        // The local ID is not put in LocationIDTextBox here.
                        // ServerInfoApplyButton_Click copies a stored local ID into that box
                        // before building its arguments, which is how this value reaches the apply
                        // step.
                        args.DesType = DES_TYPE_LOCAL;
                    }

                    // Saves to the service before the caller's Apply runs; that Apply then sends
                    // the full set again from the controls.
                    SetServerInfo(args);
                    // Reading back refreshes _isTxtOrXml; the returned values are not used.
                    GetServerInfo();

                    dialogResult = result;
                }
            }
            return dialogResult;
        }

        /// <summary>
        /// 接続先サーバファイルの取込 アップロードボタン クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void btnServerConnectFileImport_Click(object sender, EventArgs e)
        {
            string path;
            string path_tmp = string.Empty;

            // The dialog accepts only existing files that match createRegistFileFilter and starts
            // on the desktop; RestoreDirectory puts the process's current directory back
            // afterwards.
            using (OpenFileDialog cOFD = new OpenFileDialog())
            {
                cOFD.Title = "File import";

                cOFD.Filter = this.createRegistFileFilter();
                cOFD.CheckFileExists = true;
                cOFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                cOFD.RestoreDirectory = true; 
                
                if (DialogResult.OK == cOFD.ShowDialog(this)) 
                { 
                    path = cOFD.FileName; 
                } 
                else 
                {
                    // Cancelling returns with the button enabled and nothing changed.
                    btnServerConnectFileImport.Enabled = true;
                    return; }
            }

            // Disabled while the file is processed so a second import cannot start; re-enabled at
            // the end on both success and failure.
            btnServerConnectFileImport.Enabled = false;

            try
            {
                // The decrypted copy is written beside the selected file with ".tmp" appended, so
                // conn.rmpf becomes conn.rmpf.tmp; any leftover copy is deleted first.
                path_tmp = path + ".tmp";

                if (File.Exists(path_tmp))
                {
                    File.Delete(path_tmp);
                }
                // 復号化
                AESCrypt.DecryptCloudConnectInfo(path, path_tmp, string.Empty);

                // The decrypted file is read as text and deserialized from JSON into
                // ServerConnectInfo. A malformed file, or one with no SWA750 section, throws and
                // lands in the import-failure catch.
                using (FileStream fs = new FileStream(path_tmp, FileMode.Open))
                using (StreamReader reader = new StreamReader(fs))
                {
                    string json = reader.ReadToEnd();
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                    {
                        var rmpfInfo = (ServerConnectInfo)new DataContractJsonSerializer(typeof(ServerConnectInfo)).ReadObject(ms);

                        // Only the SWA750 URL, user name, password and location ID are taken from
                        // the file.
                        var args = new Swa750Info()
                        {
                            URL = rmpfInfo.SWA750.URL,
                            UserName = rmpfInfo.SWA750.UserName,
                            Password = rmpfInfo.SWA750.Password,
                            LocationID = rmpfInfo.SWA750.LocationID,
                        };

                        // Current stored server information, used to compare the location ID.
                        var setArgs = GetServerInfo();

                        _lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

                        // 現在ロードしているIDが空ではない
                        // 現在Swa750ライセンスロードしている
                        // IDの値が違う
                        bool isDifferentLocation = false;
                        // A file whose location ID differs from a non-empty stored one is refused
                        // when a license with dates is loaded. With no license list, no entries,
                        // no stored ID or a matching ID, the file is applied.
                        if(_lstLicenseStatusInfo != null
                            && _lstLicenseStatusInfo.Count > 0
                            && setArgs.LocationId != string.Empty
                            && setArgs.LocationId != args.LocationID)
                        {
                            var startEnd = new DateTime();
                            // Either date differing from the default DateTime value means a
                            // license is loaded; both at the default means none, and the ID change
                            // is allowed.
                            if (_lstLicenseStatusInfo[0].StartDate != startEnd || _lstLicenseStatusInfo[0].EndDate != startEnd)
                            {
                                IxritecMessageBox.Show(
                                    ClsZendaRa.GetString("Msg.GwSettingForm.ServerConnectDifferentLocationID"),
                                    ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    FormStartPosition.CenterScreen);
                                isDifferentLocation = true;
                            }
                        }

                        if (!isDifferentLocation)
                        {
                            UsernameTextBox.Text = args.UserName;
                            _password = args.Password;
                            LocationIDTextBox.Text = args.LocationID;
                            ServerAddressTextBox.Text = args.URL;
                            // Setting Checked to true unchecks the other radio buttons in the
                            // panel without raising Click, so the apply below computes destination
                            // "0" (cloud) from LocalStorageRadioButton being unchecked.
                            CloudStorageRadioButton.Checked = true;
                            // Null EventArgs suppresses the success message; failures still show
                            // their dialogs.
                            this.ServerInfoApplyButton_Click(this, null);
                        }
                    }
                }

                // Removes the decrypted copy once the settings have been applied or refused.
                if (File.Exists(path_tmp))
                {
                    File.Delete(path_tmp);
                }
            }
            catch (Exception)
            {
                // The decrypted copy is also removed on failure, before the generic import-failure
                // message appears.
                if (File.Exists(path_tmp))
                {
                    File.Delete(path_tmp);
                }
                IxritecMessageBox.Show(
                    ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Failed_Import"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            btnServerConnectFileImport.Enabled = true;
        }

        private string createRegistFileFilter()
        {

            string descriptionStr = "Flie select";

            string[] supportExtension = GetSupportRegistFileExtensionList();
            // Builds the OpenFileDialog filter from the extension list: [".rmpf"] gives "*.rmpf"
            // and the filter "Flie select (*.rmpf)|*.rmpf"; two extensions [".a", ".b"] would give
            // "*.a;*.b".
            string extensionStr = String.Format("*{0}", String.Join(";*", supportExtension));
            return String.Format("{0} ({1})|{1}", descriptionStr, extensionStr);
        }

        /// <summary>
        /// Public and static, so other code can read the supported extensions without a form
        /// instance; the list holds one entry.
        /// </summary>
        public static string[] GetSupportRegistFileExtensionList()
        {
            List<string> supportExtensionList = new List<string>();

            supportExtensionList.Add(".rmpf");
            return supportExtensionList.ToArray();
        }


        /// <summary>
        /// 適用ボタン クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void ServerInfoApplyButton_Click(object sender, EventArgs e)
        {
            // The redraw timer is stopped while applying and restarted in finally on every exit,
            // including validation returns, so a tick cannot overwrite controls mid-apply. Callers
            // pass null EventArgs to suppress the success message; a real button click passes a
            // non-null one.
            try
            {
                this._redrawTimer.Stop();

                // Reading the stored information first refreshes _isTxtOrXml, which is used below
                // when the local save folder is written to file, and provides the stored local
                // location ID.
                STR_DATA_SERVERINFO setArgs = GetServerInfo();

                // For an applied local destination with a stored ID, the ID box is synced from the
                // service, so a local ID set through ChangeUserInfo is the one that gets sent.
                if (setArgs.DesType == DES_TYPE_LOCAL
                    && setArgs.LocationId != string.Empty)
                {
                    if(LocationIDTextBox.Text == string.Empty
                        || LocationIDTextBox.Text != setArgs.LocationId)
                    {
                        LocationIDTextBox.Text = setArgs.LocationId;
                    }

                }
                // Built from the controls and _password rather than the applied fields, so the
                // pending edits are what gets applied.
                STR_DATA_SERVERINFO args;
                args.ServerAddress = ServerAddressTextBox.Text;
                args.ServerPort = PortTextBox.Text;
                args.DataSaveFolder = DataSaveFolderTextBox.Text;
                args.Username = UsernameTextBox.Text;
                args.Password = this._password;
                args.LocationId = LocationIDTextBox.Text;
                args.LocationInfo = LocationInfoTextBox.Text;

                if (SelectUnusedRadioButton.Checked)
                {
                    args.DesType = DES_TYPE_UNUSED;
                }
                else
                {
                    // Convert.ToInt32(bool) gives 1 or 0, so a checked local button yields "1"
                    // (DES_TYPE_LOCAL) and otherwise "0" (DES_TYPE_CLOUD).
                    args.DesType = Convert.ToInt32(LocalStorageRadioButton.Checked).ToString();
                }

                args.ConnectionStatus = string.Empty;
                args.RestoreFlg = false;

                // Unused skips validation. A failed cloud check shows the input error; a failed
                // local check, from a blank or missing save folder, shows the folder warning.
                if(  args.DesType != DES_TYPE_UNUSED
                  && CheckServerInfo( args ) == false)
                {
                    if (args.DesType == DES_TYPE_CLOUD)
                    {
                        // 入力値が不正
                        ShowMessageDialog(MSGID_NUM.ERROR_INPUT_VALUE, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // データ保存先（フォルダ）が未入力時のユーザメッセージ
                        ShowMessageDialog(MSGID_NUM.ERROR_SAVEFOLDER_INPUT, MessageBoxIcon.Warning);
                        
                    }
                    return;
                }

                // A blank port is sent as "443"; CheckServerInfo allowed it to be blank.
                if (string.IsNullOrWhiteSpace(args.ServerPort))
                {
                    args.ServerPort = DEFAULT_PORT_HTTPS;
                }

                // The modeless waiting message stays up through the one-second pause and the
                // service call, and closes when the using block disposes it.
                using (IxritecMessageBox cMessage = new IxritecMessageBox())
                {
                    cMessage.ShowModeless(ClsZendaRa.GetString(this.MSGID[(int)MSGID_NUM.APPLY_WAIT_SERVER_INFO]), this.Text, MessageBoxIcon.None, FormStartPosition.CenterScreen);

                    // Blocks the UI thread for one second while the waiting message is shown.
                    Thread.Sleep(1000);

                    // Here _connectionStatus holds whether the service accepted the settings;
                    // RedrawTimerEvent later replaces it with the live connection state.
                    this._connectionStatus = SetServerInfo(args);

                    // The local save folder is written to the shared text file only when local
                    // storage was accepted and the folder was changed through Browse.
                    if (LocalStorageRadioButton.Checked
                        && this._connectionStatus
                        && this._isChangeDataSaveFolder)
                    {
                        // RMPFの設定確定時にのみ更新する
                        try
                        {
                            // データ保存先をファイルに保存
                            string path = args.DataSaveFolder;
                            // The path is the common application data folder combined with
                            // LS_SETTING_FILE; its directory is created if missing so the write
                            // can succeed.
                            string commonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LS_SETTING_FILE);
                            if (!Directory.Exists(Path.GetDirectoryName(commonPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(commonPath));
                            }

                            // 上書き
                            if (_isTxtOrXml)
                            {
                                // Overwrites the whole file with just the folder path;
                                // GetServerInfo reads it back, trims it and uses it whenever
                                // LsTxtOrXml is true.
                                File.WriteAllText(commonPath, path);
                            }
                        }
                        catch
                        {
                            // A failed file write is reported as a failed apply, and the applied
                            // fields are not updated.
                            this._connectionStatus = false;
                            ShowMessageDialog(MSGID_NUM.ERROR_CONNECT_SERVER, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    this.UpdateConnectionStatus( this._connectionStatus );

                    // On rejection the fields keep the last applied values and the change flags
                    // stay set, so Apply remains enabled for another try.
                    if( this._connectionStatus == false )
                    {
                        // サーバ情報の適用失敗
                        ShowMessageDialog(MSGID_NUM.ERROR_CONNECT_SERVER, MessageBoxIcon.Error);
                        return;
                    }

                    // The controls become the new applied baseline for the change handlers and for
                    // UpdateConnectionStatus, which reads _isSelectUnused.
                    this._isSelectCloud = CloudStorageRadioButton.Checked;
                    this._isSelectLocal = LocalStorageRadioButton.Checked;
                    this._isSelectUnused = SelectUnusedRadioButton.Checked;
                    this._serverAddress = ServerAddressTextBox.Text;
                    this._serverPort = PortTextBox.Text;
                    this._dataSaveFolder = DataSaveFolderTextBox.Text;
                    this._locationId = LocationIDTextBox.Text;
                    this._locationInfo = LocationInfoTextBox.Text;
                    this._userName = UsernameTextBox.Text;
                    ResetServerInfoApply();
                    // Runs a refresh now: Apply is disabled, so a connected gateway gets its
                    // controls redrawn from the new fields and the status display updated.
                    RedrawTimerEvent(this, null);
                }

                if(e != null)
                {
                    // タイマーイベント時以外でメッセージを表示
                    ShowMessageDialog(MSGID_NUM.APPLY_SUCCESS_SERVER_INFO, MessageBoxIcon.Information);
                }
            }
            catch (ArgumentException)
            {
                ShowMessageDialog(MSGID_NUM.ERROR_INPUT_VALUE, MessageBoxIcon.Error);
            }
            catch (FileFormatException)
            {
                ShowMessageDialog(MSGID_NUM.ERROR_SAVE_SETTING, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a pipe or cast failure, show their own message text.
                ShowMessageDialog(ex);
            }
            finally
            {
                this._redrawTimer.Start();
            }
        }

        /// <summary>
        /// サーバ情報の入力チェック.
        /// </summary>
        /// <param name="args">サーバ情報</param>
        /// <returns>void</returns>
        private bool CheckServerInfo(STR_DATA_SERVERINFO args)
        {
            // 接続先データの有効範囲判定処理
            if (!args.DesType.Equals(DES_TYPE_CLOUD) && !args.DesType.Equals(DES_TYPE_LOCAL))
            {
                return false;
            }

            // クラウドが選択された場合
            if (args.DesType.Equals(DES_TYPE_CLOUD))
            {
                int port;
                // A blank port passes because the caller substitutes "443"; a non-blank one must
                // parse as an int.
                if (false == string.IsNullOrWhiteSpace(args.ServerPort) && int.TryParse(args.ServerPort, out port) == false)
                {
                    return false;
                }

                if (args.DesType.Equals(DES_TYPE_CLOUD))
                {
                    if(string.IsNullOrWhiteSpace(args.ServerAddress))
                    {
                        return false;
                    }

                    if (!args.ServerAddress.StartsWith(ADDRESS_HTTPS, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // A local destination needs a non-blank folder that exists on disk at the time of
                // the check.
                if(String.IsNullOrWhiteSpace(args.DataSaveFolder))
                {
                    return false;
                }
                if(!Directory.Exists(args.DataSaveFolder))
                {
                    return false;
                }
                
            }

            return true;
        }

        /// <summary>
        /// 変更フラグの初期化.
        /// </summary>
        private void ResetServerInfoApply()
        {
            // Called after loading, after a refresh and after a successful apply, so Apply stays
            // off until a change handler raises a flag.
            _isChangeDesType = false;
            _isChangeServerAddress = false;
            _isChangeServerPort = false;
            _isChangeDataSaveFolder = false;
            _isChangeLocationInfo = false;
            this.ServerInfoApplyButton.Enabled = false;
        }

        /// <summary>
        /// 適用ボタン 表示切換.
        /// </summary>
        /// <returns>void</returns>
        private void SetEnabledServerInfoApply()
        {
            // Enabled while the destination, address, port, save folder or location information
            // differs from the applied values; user name, password and location ID have no flag
            // here.
            bool isEnabled =
                this._isChangeDesType ||
                this._isChangeServerAddress ||
                this._isChangeServerPort ||
                this._isChangeDataSaveFolder ||
                this._isChangeLocationInfo;
            this.ServerInfoApplyButton.Enabled = isEnabled;
        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// Upload update history log output destination path acquisition.
        /// </summary>
        /// <returns>void</returns>
        private string GetUploadLogDirPath()
        {
            // The base folder is the common application data folder.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            try
            {
                //ConfigurationManagerから取得
                string settingDir = ConfigurationManager.AppSettings[KEY_SETTING_DIR];
                // A key missing from AppSettings gives null, which string + treats as empty, so
                // the default below is used only when reading the configuration throws.
                string uploadDir = ConfigurationManager.AppSettings[KEY_UPLOAD_DIR];

                // Plain concatenation, so the configured parts must start with a backslash, as the
                // defaults do.
                return path + settingDir + uploadDir;
            }
            catch (Exception)
            {
                // 不正な設定の場合はデフォルト値に切り替える
                return path + DEF_SETTING_DIR + DEF_UPLOAD_DIR;
            }
        }

        /// <summary>
        /// Acquisition of output destination path of request log to server.
        /// </summary>
        /// <returns>void</returns>
        private string GetControlLogDirPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            try
            {
                //ConfigurationManagerから取得
                string settingDir = ConfigurationManager.AppSettings[KEY_SETTING_DIR];
                string controlDir = ConfigurationManager.AppSettings[KEY_CONTROL_DIR];

                // Same composition as GetUploadLogDirPath, with the control-log key and default.
                return path + settingDir + controlDir;
            }
            catch (Exception)
            {
                // 不正な設定の場合はデフォルト値に切り替える
                return path + DEF_SETTING_DIR + DEF_CONTROL_DIR;
            }
        }

        /// <summary>
        /// Data update log-export.<br />
        /// Zip file into the file name "year month day time & UploadLogs.zip" as a name save with the version information.
        /// </summary>
        /// <returns>void</returns>
        private void ExportDataUploadButton_Click(object sender, EventArgs e)
        {
            // The file name is OUTPUT_UPLOAD_HEAD_NAME, then the local time in yyyyMMddHHmmss (14
            // digits), then ".zip".
            string outputName = OUTPUT_UPLOAD_HEAD_NAME + DateTime.Now.ToString(OUTPUT_LOGNAME_DATE_FORMAT) + ".zip";
            // Collects files matching UploadLog_*.log from the directory resolved in Load.
            SaveLogsZipFile("Data Upload", _dataUpdateDir, outputName, TARGET_UPLOAD_FILE);
        }

        /// <summary>
        /// Log export to request from the server.<br />
        /// Zip file into the file name "year month day time & ControlLogs.zip" as a name save with the version information.
        /// </summary>
        /// <returns>void</returns>
        private void ExportRequestServerButton_Click(object sender, EventArgs e)
        {
            // Same pattern with the ControlLogs_ prefix and ControlLog_*.log files from the
            // control-log directory.
            string outputName = OUTPUT_CONTROL_HEAD_NAME + DateTime.Now.ToString(OUTPUT_LOGNAME_DATE_FORMAT) + ".zip";
            SaveLogsZipFile("Request from Server", _reqServerDir, outputName, TARGET_CONTROL_FILE);
        }

        /// <summary>
        /// Log the export.
        /// </summary>
        /// <param name="logName">ログ名</param>
        /// <param name="initialDirectory">初期フォルダ</param>
        /// <param name="initialFileName">ダウンロード時のファイル名</param>
        /// <param name="selectionCriteria">出力条件</param>
        /// <returns>void</returns>
        private bool SaveLogsZipFile(string logName, string initialDirectory, string initialFileName, string selectionCriteria)
        {

            // Returns true only when the user confirms a file name and at least one log matches;
            // cancelling or finding no match returns false, and no zip is written in either case.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.FileName = initialFileName;
                dialog.Filter = "Zip files|*.zip";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    //ZIP生成
                    using (ZipFile zip = new ZipFile())
                    {
                        // DotNetZip adds the files in initialDirectory that match
                        // selectionCriteria and stores them at the archive root, because the
                        // archive path is empty.
                        zip.AddSelectedFiles(selectionCriteria, initialDirectory, "");

                        if (zip.Count > 0)
                        {
                            // Written only after at least one file has been added.
                            zip.Save(dialog.FileName);
                            ShowMessageDialog(logName + " Logs has been exported.", MessageBoxIcon.Information);
                            return true;
                        }
                        else
                        {
                            ShowMessageDialog("No log file was found.", MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// テキストファイルの読み込み.
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>ファイル内容</returns>
        private string ReadTextFile(string path)
        {
            Encoding enc;
            // The detected encoding is discarded.
            return ReadTextFile(path, out enc);
        }

        /// <summary>
        /// テキストファイルの読み込み (文字コード自動判定).
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="enc">判定された文字コード</param>
        /// <returns>ファイル内容</returns>
        private string ReadTextFile(string path, out Encoding enc)
        {
            // 変換できない文字は長い文字列に置き換え、判定で不利にする
            DecoderReplacementFallback replacement = new DecoderReplacementFallback("\uFFFD[FALLBACK]");
            // Encodings returned by GetEncoding are read-only, so each one is cloned before its
            // DecoderFallback is replaced.
            Func<int, Encoding> getEncoding = (int codePage) =>
            {
                Encoding encoding = (Encoding)Encoding.GetEncoding(codePage).Clone();
                encoding.DecoderFallback = replacement;
                return encoding;
            };

            // UTF-8, Shift_JIS, UTF-16LE, UTF-16BE, EUC-JP
            int[] codePages = new int[] { 65001, 932, 1200, 1201, 51932 };
            // The candidate whose decoded text re-encodes to the fewest UTF-8 bytes wins. Invalid
            // sequences decode to the long replacement text and inflate that count, so a wrong
            // code page tends to lose. Ties keep the earlier code page because the test is strict
            // less-than, and an empty file gives 0 for all five, so UTF-8 is chosen with an empty
            // result.
            int minByteCount = int.MaxValue;
            string result = null;
            enc = null;
            // The whole file is read once, and each code page decodes the same bytes.
            byte[] bytes = File.ReadAllBytes(path);
            foreach (int codePage in codePages)
            {
                Encoding encoding = getEncoding(codePage);
                string text = encoding.GetString(bytes);
                // Re-encoding to UTF-8 gives a length that is comparable across all five
                // candidates.
                int byteCount = Encoding.UTF8.GetByteCount(text);
                if (byteCount < minByteCount)
                {
                    minByteCount = byteCount;
                    result = text;
                    enc = encoding;
                }
            }
            return result;
        }

        #endregion

        #region 各種設定

        /// <summary>
        /// テーブル更新間隔 変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void IntervalNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // InitializeComponent wires this to both TextChanged and ValueChanged; either way
                // the flag compares the control's Value with the last loaded or saved interval.
                this._isChangeInterval = (this.IntervalNumericUpDown.Value != this._interval);
                this.SetEnabledSettingsApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 送信間隔 変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void KeepAliveNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same comparison for keep-alive against its last loaded or saved value.
                this._isChangeKeepAlive = (this.KeepAliveNumericUpDown.Value != _keepAlive);
                this.SetEnabledSettingsApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// Dataログ送信時間 変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void GWDataSendTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same comparison for the daily send hour.
                this._isChangeDataSendTime = (this.GWDataSendTimeNumericUpDown.Value != this._dataSendTime);
                this.SetEnabledSettingsApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 命令受信フラグ 変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void AllowControlCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // True while the box differs from the saved flag.
                this._isChangeAllowControl = (AllowControlCheckBox.Checked != this._allowControl);
                this.SetEnabledSettingsApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 画像送信フラグ 変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        void AllowSendImagelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 表示タイミングの制御：
                if (!this._bImageSendPolicyDispFlag)
                {
                    // During Load the flag is false, so values set by ViewSettings skip both the
                    // policy dialog and the change tracking.
                    return;
                }

                // Checking the box asks for agreement, and anything but Yes unchecks it. That
                // uncheck re-enters this handler with Checked false, which skips the dialog and
                // updates the flag, and then this call updates the flag again.
                if (this.AllowSendImageCheckBox.Checked)
                {
                    // ポップアップメッセージ
                    string strMessage = string.Format(ClsZendaRa.GetString("Msg.GwSettingForm.SendImagePolicy"));
                    strMessage += string.Format(ClsZendaRa.GetString("Msg.GwSettingForm.SendImagePolicy_Ask"));

                    // Yes|No
                    if (ShowMessageDialog(strMessage, MessageBoxIcon.Information, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        this.AllowSendImageCheckBox.Checked = false;
                    }
                }

                this._isChangeAllowSendImage = (AllowSendImageCheckBox.Checked != this._allowSendImage);
                this.SetEnabledSettingsApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 画像送信フラグ 送信ポリシー詳細 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void SendImagePolicy_Click(object sender, EventArgs e)
        {
            try
            {
                // ポップアップメッセージ
                string strMessage = string.Format(ClsZendaRa.GetString("Msg.GwSettingForm.SendImagePolicy"));
                // Shows the policy text alone, without the Yes/No question.
                ShowMessageDialog(strMessage, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        #endregion

        #region サーバ情報

        /// <summary>
        /// クラウド選択 クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void CloudStorageRadioButton_Click(object sender, EventArgs e)
        {

            try
            {
                // Marks cloud as the pending choice for ChangeUserInfo; the applied _isSelectCloud
                // changes only after a successful apply.
                _bSelectCloud =  true;
                this.btnUserInfoInput.Enabled = true;
                this.CloudStorageRadioButton.Checked = true;
                this.LocalStorageRadioButton.Checked = false;
                this.SelectUnusedRadioButton.Checked = false;
                this.ServerAddressTextBox.Enabled = true;
                // An empty port or the HTTP default "8002" is replaced by "443"; any other port
                // the user typed is kept.
                if (string.IsNullOrEmpty(PortTextBox.Text) || PortTextBox.Text == DEFAULT_PORT_HTTP)
                {
                    PortTextBox.Text = DEFAULT_PORT_HTTPS;
                }

                this.PortTextBox.Enabled = true;

                this.IntervalNumericUpDown.Enabled = true;
                this.IntervalNumericUpDown.BackColor = Color.White;
                this.KeepAliveNumericUpDown.Enabled = true;
                this.KeepAliveNumericUpDown.BackColor = Color.White;
                this.GWDataSendTimeNumericUpDown.Enabled = true;
                this.GWDataSendTimeNumericUpDown.BackColor = Color.White;
                this.AllowControlCheckBox.Enabled = true;
                this.AllowSendImageCheckBox.Enabled = true;
                this.DataSaveFolderTextBox.Enabled = false;
                this.DataSaveFolderButton.Enabled = false;

                // The destination counts as changed while cloud is not the applied destination;
                // clicking back to the applied one clears the flag.
                this._isChangeDesType = (CloudStorageRadioButton.Checked != this._isSelectCloud);
                this.SetEnabledServerInfoApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// ローカル選択 クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void LocalStorageRadioButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The pending choice is no longer cloud, so ChangeUserInfo opens in local mode.
                _bSelectCloud = false;
                this.btnUserInfoInput.Enabled = true;
                this.CloudStorageRadioButton.Checked = false;
                this.LocalStorageRadioButton.Checked = true;
                this.SelectUnusedRadioButton.Checked = false;
                this.ServerAddressTextBox.Enabled = false;
                this.PortTextBox.Enabled = false;
                this.IntervalNumericUpDown.Enabled = true;
                this.IntervalNumericUpDown.BackColor = Color.White;
                this.KeepAliveNumericUpDown.Enabled = true;
                this.KeepAliveNumericUpDown.BackColor = Color.White;
                this.GWDataSendTimeNumericUpDown.Enabled = true;
                this.GWDataSendTimeNumericUpDown.BackColor = Color.White;
                this.AllowControlCheckBox.Enabled = false;
                this.AllowSendImageCheckBox.Enabled = false;
                this.DataSaveFolderTextBox.Enabled = true;
                this.DataSaveFolderButton.Enabled = true;
                // Counts as changed while local is not the applied destination.
                this._isChangeDesType = (LocalStorageRadioButton.Checked != this._isSelectLocal);
                this.SetEnabledServerInfoApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 未使用選択 クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void SelectUnusedRadioButton_Click(object sender, EventArgs e)
        {
            // The pending choice leaves cloud, and the user-info button is disabled because Unused
            // needs no credentials.
            _bSelectCloud = false;
            this.btnUserInfoInput.Enabled = false;
            this.CloudStorageRadioButton.Checked = false;
            this.LocalStorageRadioButton.Checked = false;
            this.SelectUnusedRadioButton.Checked = true;
            this.ServerAddressTextBox.Enabled = false;
            this.PortTextBox.Enabled = false;
            this.IntervalNumericUpDown.Enabled = false;
            this.IntervalNumericUpDown.BackColor = Color.Gray;
            this.KeepAliveNumericUpDown.Enabled = false;
            this.KeepAliveNumericUpDown.BackColor = Color.Gray;
            this.GWDataSendTimeNumericUpDown.Enabled = false;
            this.GWDataSendTimeNumericUpDown.BackColor = Color.Gray;
            this.AllowControlCheckBox.Enabled = false;
            this.AllowSendImageCheckBox.Enabled = false;
            this.DataSaveFolderTextBox.Enabled = false;
            this.DataSaveFolderButton.Enabled = false;
            // Counts as changed while Unused is not the applied destination.
            this._isChangeDesType = (SelectUnusedRadioButton.Checked != this._isSelectUnused);
            this.SetEnabledServerInfoApply();
        }

        /// <summary>
        /// サーバアドレス テキスト変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void ServerAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The tooltip shows the full address, which may be wider than the box.
                toolTip.SetToolTip(ServerAddressTextBox, ServerAddressTextBox.Text);
                this._isChangeServerAddress = (ServerAddressTextBox.Text != this._serverAddress);
                this.SetEnabledServerInfoApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// サーバポート テキスト変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void PortTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A plain string comparison with the applied port, so "443" and "0443" count as
                // different.
                this._isChangeServerPort = (PortTextBox.Text != this._serverPort);
                this.SetEnabledServerInfoApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// PortTextBox フォーカス移動時.
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void PortTextBox_Validated(object sender, EventArgs e)
        {
            try
            {
                // On leaving an empty port box, cloud fills in "443"; otherwise the box stays
                // empty.
                if (string.IsNullOrEmpty(PortTextBox.Text))
                {
                    string portStr = (CloudStorageRadioButton.Checked == true) ? DEFAULT_PORT_HTTPS : "";
                    PortTextBox.Text = portStr;
                }
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }

        /// <summary>
        /// 参照ボタン クリック (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void DataSaveFolderButton_Click(object sender, EventArgs e)
        {
            // フォルダブラウザダイアログ
            FolderBrowserDialog fbd = new FolderBrowserDialog
            {
                RootFolder = Environment.SpecialFolder.MyComputer,
                SelectedPath = this.DataSaveFolderTextBox.Text,
            };

            // 参照ダイアログを表示する
            using (fbd)
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // The trimmed path is compared with the applied folder; picking the applied
                    // folder again leaves the text and the change flag as they were.
                    string selectedFolder = fbd.SelectedPath.Trim();
                    if (selectedFolder.Equals(this._dataSaveFolder) == false)
                    {
                        // パス情報を変更
                        this.DataSaveFolderTextBox.Text = selectedFolder;
                        // The box is read-only, so this is where the folder change flag is raised;
                        // ServerInfoApplyButton_Click also needs this flag before it writes the
                        // folder file.
                        this._isChangeDataSaveFolder = true;
                        this.SetEnabledServerInfoApply();
                    }
                }
            }
        }

        /// <summary>
        /// ロケーション情報 テキスト変更 (イベント ).
        /// </summary>
        /// <param name="sender">処理元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>void</returns>
        private void LocationInfoTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Compared with the applied location information.
                _isChangeLocationInfo = LocationInfoTextBox.Text != _locationInfo;
                this.SetEnabledServerInfoApply();
            }
            catch (Exception ex)
            {
                ShowMessageDialog(ex);
            }
        }
        #endregion

        #region 接続状態

        /// <summary>
        /// 接続状態の表示更新.
        /// </summary>
        /// <param name="isConnected">true/false</param>
        /// <returns>void</returns>
        private void UpdateConnectionStatus( bool isConnected )
        {
            // 未使用選択状態の場合は状態を表示しない
            if (this._isSelectUnused == false)
            {
                // Reads the applied _isSelectUnused rather than the radio button, so the status
                // stays visible until Unused has been applied.
                ConnStateTitleLabel.Visible = true;
                ConnStateLabel.Visible = true;
                ConnectionStatePictureBox.Visible = true;

                // コントロール更新：
                if (isConnected == true)
                {
                    // Connected shows white text with the normal icon; otherwise red text with the
                    // abnormal icon.
                    ConnStateLabel.Text = "Connected";
                    ConnStateLabel.ForeColor = Color.White;
                    ConnectionStatePictureBox.Image = global::BRIROREN.Properties.Resources.gw_connection_state_normal;
                }
                else
                {
                    ConnStateLabel.Text = "Not Connected";
                    ConnStateLabel.ForeColor = Color.Red;
                    ConnectionStatePictureBox.Image = global::BRIROREN.Properties.Resources.gw_connection_state_abnormal;
                }
            }
            else
            {
                // 非公開
                ConnStateTitleLabel.Visible = false;
                ConnStateLabel.Visible = false;
                ConnectionStatePictureBox.Visible = false;
            }

        }

        #endregion

        #endregion

        #region [EsetupWSClient]

        /// <summary>
        /// 各種設定情報の取得.
        /// </summary>
        /// <returns>値</returns>
        private STR_DATA_SETTINGS GetSettings()
        {
            object[] recvData;

            //各種設定の取得
            this._clientEws.SendData("GetGwSetting", out recvData, null);

            // RecvDataはnullは返ってこない
            GwSetting resData = (GwSetting)recvData[1];

            // Maps the GwSetting reply field by field, with GwDataSendTime becoming DataSendTime.
            // Element 0 of the reply, the error id that SetSettings checks, is not read here.
            STR_DATA_SETTINGS Returned;
            Returned.Interval = resData.Interval;
            Returned.KeepAlive = resData.KeepAlive;
            Returned.DataSendTime = resData.GwDataSendTime;
            Returned.AllowControl = resData.AllowControl;
            Returned.RestoreFlg = resData.RestoreFlg;
            Returned.AllowSendImage = resData.AllowSendImage;
            Returned.UnlockPassword = resData.UnlockPassword;
            return Returned;
        }

        /// <summary>
        /// 各種設定情報の設定.
        /// </summary>
        /// <param name="args">値</param>
        /// <returns>void</returns>
        private void SetSettings(STR_DATA_SETTINGS args)
        {
            GwSetting setSetting = new GwSetting();
            setSetting.Interval = args.Interval;
            setSetting.KeepAlive = args.KeepAlive;
            setSetting.GwDataSendTime = args.DataSendTime;
            setSetting.AllowControl = args.AllowControl;
            setSetting.AllowSendImage = args.AllowSendImage;
            setSetting.UnlockPassword = args.UnlockPassword;

            // 各種設定の取得
            object[] recvData;
            // Element 0 of the reply is the ErrorId result.
            this._clientEws.SendData("SetGwSetting", out recvData, setSetting);

            ErrorId resErrorId = (ErrorId)recvData[0];
            // Each failure kind becomes a distinct exception type that SettingsApplyButton_Click
            // maps to its own message; success returns normally.
            if (ErrorId.EsetupWsReqErrArg == resErrorId)
            {
                throw new ArgumentException();
            }
            else if (ErrorId.EsetupWsReqErrCreateFile == resErrorId)
            {
                throw new FileFormatException();
            }
            else if (resErrorId != ErrorId.EsetupWsSuccess)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// サーバ情報の取得.
        /// </summary>
        /// <returns>値</returns>
        private STR_DATA_SERVERINFO GetServerInfo()
        {
            object[] recvData;
            // Element 1 of the reply is cast to GwServerInfo; a different payload type throws
            // InvalidCastException.
            this._clientEws.SendData("GetGwServerInfo", out recvData, null);
            // RecvDataはnullは返ってこない
            GwServerInfo resData = (GwServerInfo)recvData[1];

            STR_DATA_SERVERINFO Returned;
            Returned.DesType = resData.DestinationType;
            Returned.ServerAddress = resData.ServerAddress;
            Returned.ServerPort = resData.ServerPort;
            // With LsTxtOrXml set, the folder from the service is ignored and the file below
            // supplies it.
            Returned.DataSaveFolder = resData.LsTxtOrXml ? "" : resData.LsDataSaveFolder;
            Returned.LocationId = resData.LocationId;
            Returned.LocationInfo = resData.LocationInfo;
            Returned.Username = resData.Username;
            Returned.Password = resData.Password;
            Returned.ConnectionStatus = resData.ConnectionStatus;
            Returned.RestoreFlg = resData.RestoreFlg;
            // Cached for SetServerInfo and ServerInfoApplyButton_Click, so this method must run
            // before them for the current mode to be carried over.
            this._isTxtOrXml = resData.LsTxtOrXml;
            if (this._isTxtOrXml)
            {
                // データ保存先はファイルから取得
                string settingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LS_SETTING_FILE);
                if (File.Exists(settingPath))
                {
                    // ReadTextFile picks the file's encoding, and Trim removes surrounding
                    // whitespace such as a trailing newline.
                    Returned.DataSaveFolder = ReadTextFile(settingPath).Trim();
                }
                else
                {
                    // A missing file gives an empty folder, which CheckServerInfo rejects for
                    // local storage.
                    Returned.DataSaveFolder = string.Empty;
                }
            }
            return Returned;
        }

        /// <summary>
        /// サーバ情報の設定.
        /// </summary>
        /// <param name="args">値</param>
        /// <returns>void</returns>
        private bool SetServerInfo(STR_DATA_SERVERINFO args)
        {
            GwServerInfo sendStruct = new GwServerInfo();
            sendStruct.DestinationType = args.DesType;
            sendStruct.ServerAddress = args.ServerAddress;
            sendStruct.ServerPort = args.ServerPort;
            sendStruct.Username = args.Username;
            sendStruct.Password = args.Password;
            sendStruct.LocationId = args.LocationId;
            sendStruct.LocationInfo = args.LocationInfo;
            // Echoes the mode from the last GetServerInfo so the service keeps storing the folder
            // the same way.
            sendStruct.LsTxtOrXml = this._isTxtOrXml;
            sendStruct.LsDataSaveFolder = args.DataSaveFolder;

            //各種設定の取得
            object[] recvData;
            this._clientEws.SendData("SetGwServerInfo", out recvData, sendStruct);

            ErrorId resErrorId = (ErrorId)recvData[0];
            // Any non-success id returns false; unlike SetSettings, nothing is thrown.
            if(resErrorId != ErrorId.EsetupWsSuccess)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 接続状態変更通知.
        /// </summary>
        /// <param name="status">接続状態</param>
        /// <param name="type">ゲートウェイ種別</param>
        /// <returns>void</returns>
        private void ChangeConnectStatus(bool status, string type)
        {
            // Notifications may arrive off the UI thread; Invoke runs the update on the UI thread
            // and waits for it. Both branches perform the same two steps.
            if (this.InvokeRequired)
            {
                // 非同期
                this.Invoke((MethodInvoker)delegate
                {
                    this._connectionStatus = status;

                    this.UpdateConnectionStatus(this._connectionStatus);

                    return;
                });
            }
            else
            {
                this._connectionStatus = status;

                this.UpdateConnectionStatus(this._connectionStatus);
            }
        }
        #endregion

        #region 各種設定値
        /// <summary>
        /// 各種設定値 デフォルト値：データ取得間隔 (分) .
        /// </summary>
        private const decimal DEFAULT_INTERVAL = 10;

        /// <summary>
        /// 各種設定値 デフォルト値：キープアライブ間隔 (分) .
        /// </summary>
        private const decimal DEFAULT_KEEPALIVE = 1;

        /// <summary>
        /// 各種設定値 デフォルト値：データ送信設定値.
        /// </summary>
        private const decimal DEFAULT_DATASEND = 0;

        /// <summary>
        /// 各種設定値 最小値：データ取得間隔 (分) .
        /// </summary>
        private const decimal MIN_INTERVAL = 1;

        /// <summary>
        /// 各種設定値 最大値：データ取得間隔 (分) .
        /// </summary>
        private const decimal MAX_INTERVAL = 90;

        /// <summary>
        /// 各種設定値 最小値：キープアライブ間隔 (分) .
        /// </summary>
        private const decimal MIN_KEEPALIVE = 1;

        /// <summary>
        /// 各種設定値 最大値：キープアライブ間隔 (分) .
        /// </summary>
        private const decimal MAX_KEEPALIVE = 10;

        /// <summary>
        /// 各種設定値 最小値：データ送信設定値.
        /// </summary>
        private const decimal MIN_DATASEND = 0;

        /// <summary>
        /// 各種設定値 最大値：データ送信設定値.
        /// </summary>
        private const decimal MAX_DATASEND = 23;
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Owns the tooltip and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Runs only when disposing; the child controls in Controls are disposed by the base
            // Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their initial text and ranges, and wires the event handlers.
        /// Defaults set here, such as Unused checked, port "443" and the placeholder location text,
        /// are replaced by ViewSettings and ViewServerInfo during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SelectUnusedRadioButton = new System.Windows.Forms.RadioButton();
            this.LocalStorageRadioButton = new System.Windows.Forms.RadioButton();
            this.CloudStorageRadioButton = new System.Windows.Forms.RadioButton();
            this.ServerAddressTextBox = new BRIROREN.Controls.CustomTextBox();
            this.LocalStorageLabel = new System.Windows.Forms.Label();
            this.CloudStorageLabel = new System.Windows.Forms.Label();
            this.LocalStoragePictureBox = new System.Windows.Forms.PictureBox();
            this.CloudStoragePictureBox = new System.Windows.Forms.PictureBox();
            this.ConnStateLabel = new System.Windows.Forms.Label();
            this.ConnectionStatePictureBox = new System.Windows.Forms.PictureBox();
            this.ConnStateTitleLabel = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.DataUploadTitleLabel = new System.Windows.Forms.Label();
            this.RequestServerTitleLable = new System.Windows.Forms.Label();
            this.ExportRequestServerButton = new System.Windows.Forms.Button();
            this.ExportDataUploadButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ServerInfoPanel = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnServerConnectFileImport = new System.Windows.Forms.Button();
            this.LocationInformationTitleLabel = new System.Windows.Forms.Label();
            this.ServerAddressTitleLabel = new System.Windows.Forms.Label();
            this.DataSaveFolderButton = new System.Windows.Forms.Button();
            this.DataSaveFolderTitleLabel = new System.Windows.Forms.Label();
            this.DataSaveFolderTextBox = new BRIROREN.Controls.CustomTextBox();
            this.btnUserInfoInput = new System.Windows.Forms.Button();
            this.ServerInfoApplyButton = new System.Windows.Forms.Button();
            this.PortTitleLabel = new System.Windows.Forms.Label();
            this.DefaultPortLabel = new System.Windows.Forms.Label();
            this.PortTextBox = new BRIROREN.Controls.NumericalTextBox();
            this.UsernameTitleLabel = new System.Windows.Forms.Label();
            this.LocationInfoTextBox = new BRIROREN.Controls.CustomTextBox();
            this.UsernameTextBox = new BRIROREN.Controls.CustomTextBox();
            this.LocationIDTextBox = new BRIROREN.Controls.LocationIdTextBox();
            this.LocationIDTitleLabel = new System.Windows.Forms.Label();
            this.LocationTitleLabel = new System.Windows.Forms.Label();
            this.SettingsPanel = new BRIROREN.Controls.ColoredBorderPanel();
            this.SendImagePolicy = new System.Windows.Forms.PictureBox();
            this.AllowSendImageCheckBox = new BRIROREN.Controls.CustomCheckBox();
            this.AllowRMIAImageLabel = new System.Windows.Forms.Label();
            this.SettingsApplyButton = new System.Windows.Forms.Button();
            this.AllowControlCheckBox = new BRIROREN.Controls.CustomCheckBox();
            this.GWDataSendTimeNumericUpDown = new BRIROREN.Controls.CustomNumericUpDown();
            this.KeepAliveNumericUpDown = new BRIROREN.Controls.CustomNumericUpDown();
            this.IntervalNumericUpDown = new BRIROREN.Controls.CustomNumericUpDown();
            this.GWDataSendTimeUnitLabel = new System.Windows.Forms.Label();
            this.GWDataSendTimeTitleLabel = new System.Windows.Forms.Label();
            this.IntervalTitleLabel = new System.Windows.Forms.Label();
            this.AllowControlTitleLabel = new System.Windows.Forms.Label();
            this.IntervalUnitLabel = new System.Windows.Forms.Label();
            this.KeepAliveUnitLabel = new System.Windows.Forms.Label();
            this.KeepAliveTitleLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.LocalStoragePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloudStoragePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionStatePictureBox)).BeginInit();
            this.ServerInfoPanel.SuspendLayout();
            this.SettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SendImagePolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GWDataSendTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepAliveNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SelectUnusedRadioButton
            // 
            this.SelectUnusedRadioButton.Checked = true;
            this.SelectUnusedRadioButton.Location = new System.Drawing.Point(9, 190);
            this.SelectUnusedRadioButton.Name = "SelectUnusedRadioButton";
            this.SelectUnusedRadioButton.Size = new System.Drawing.Size(66, 20);
            this.SelectUnusedRadioButton.TabIndex = 89;
            this.SelectUnusedRadioButton.TabStop = true;
            this.SelectUnusedRadioButton.Text = "Unused";
            this.toolTip.SetToolTip(this.SelectUnusedRadioButton, "Unused");
            this.SelectUnusedRadioButton.UseVisualStyleBackColor = true;
            this.SelectUnusedRadioButton.Click += new System.EventHandler(this.SelectUnusedRadioButton_Click);
            // 
            // LocalStorageRadioButton
            // 
            this.LocalStorageRadioButton.AutoSize = true;
            this.LocalStorageRadioButton.Location = new System.Drawing.Point(9, 133);
            this.LocalStorageRadioButton.Name = "LocalStorageRadioButton";
            this.LocalStorageRadioButton.Size = new System.Drawing.Size(14, 13);
            this.LocalStorageRadioButton.TabIndex = 82;
            this.toolTip.SetToolTip(this.LocalStorageRadioButton, "offline");
            this.LocalStorageRadioButton.UseVisualStyleBackColor = true;
            this.LocalStorageRadioButton.Click += new System.EventHandler(this.LocalStorageRadioButton_Click);
            // 
            // CloudStorageRadioButton
            // 
            this.CloudStorageRadioButton.AutoSize = true;
            this.CloudStorageRadioButton.Location = new System.Drawing.Point(9, 25);
            this.CloudStorageRadioButton.Name = "CloudStorageRadioButton";
            this.CloudStorageRadioButton.Size = new System.Drawing.Size(14, 13);
            this.CloudStorageRadioButton.TabIndex = 81;
            this.toolTip.SetToolTip(this.CloudStorageRadioButton, "online");
            this.CloudStorageRadioButton.UseVisualStyleBackColor = true;
            this.CloudStorageRadioButton.Click += new System.EventHandler(this.CloudStorageRadioButton_Click);
            // 
            // ServerAddressTextBox
            // 
            this.ServerAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ServerAddressTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ServerAddressTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ServerAddressTextBox.Location = new System.Drawing.Point(165, 51);
            this.ServerAddressTextBox.MaxLength = 2000;
            this.ServerAddressTextBox.Name = "ServerAddressTextBox";
            this.ServerAddressTextBox.Size = new System.Drawing.Size(240, 19);
            this.ServerAddressTextBox.TabIndex = 20;
            this.toolTip.SetToolTip(this.ServerAddressTextBox, "Text");
            this.ServerAddressTextBox.TextChanged += new System.EventHandler(this.ServerAddressTextBox_TextChanged);
            // 
            // LocalStorageLabel
            // 
            this.LocalStorageLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocalStorageLabel.ForeColor = System.Drawing.Color.White;
            this.LocalStorageLabel.Location = new System.Drawing.Point(48, 129);
            this.LocalStorageLabel.Name = "LocalStorageLabel";
            this.LocalStorageLabel.Size = new System.Drawing.Size(125, 20);
            this.LocalStorageLabel.TabIndex = 35;
            this.LocalStorageLabel.Text = "RMPF Local Storage";
            this.LocalStorageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.LocalStorageLabel, "offline");
            // 
            // CloudStorageLabel
            // 
            this.CloudStorageLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.CloudStorageLabel.ForeColor = System.Drawing.Color.White;
            this.CloudStorageLabel.Location = new System.Drawing.Point(48, 21);
            this.CloudStorageLabel.Name = "CloudStorageLabel";
            this.CloudStorageLabel.Size = new System.Drawing.Size(178, 20);
            this.CloudStorageLabel.TabIndex = 15;
            this.CloudStorageLabel.Text = "RMPF Cloud Server Data Base";
            this.CloudStorageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.CloudStorageLabel, "online");
            // 
            // LocalStoragePictureBox
            // 
            this.LocalStoragePictureBox.Image = global::BRIROREN.Properties.Resources.gw_rmpf_local_storage;
            this.LocalStoragePictureBox.Location = new System.Drawing.Point(24, 129);
            this.LocalStoragePictureBox.Name = "LocalStoragePictureBox";
            this.LocalStoragePictureBox.Size = new System.Drawing.Size(20, 20);
            this.LocalStoragePictureBox.TabIndex = 64;
            this.LocalStoragePictureBox.TabStop = false;
            this.toolTip.SetToolTip(this.LocalStoragePictureBox, "offline");
            // 
            // CloudStoragePictureBox
            // 
            this.CloudStoragePictureBox.Image = global::BRIROREN.Properties.Resources.gw_rmpf_cloud_server_database;
            this.CloudStoragePictureBox.Location = new System.Drawing.Point(24, 21);
            this.CloudStoragePictureBox.Name = "CloudStoragePictureBox";
            this.CloudStoragePictureBox.Size = new System.Drawing.Size(20, 20);
            this.CloudStoragePictureBox.TabIndex = 60;
            this.CloudStoragePictureBox.TabStop = false;
            this.toolTip.SetToolTip(this.CloudStoragePictureBox, "online");
            // 
            // ConnStateLabel
            // 
            this.ConnStateLabel.AutoSize = true;
            this.ConnStateLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ConnStateLabel.ForeColor = System.Drawing.Color.White;
            this.ConnStateLabel.Location = new System.Drawing.Point(635, 12);
            this.ConnStateLabel.Name = "ConnStateLabel";
            this.ConnStateLabel.Size = new System.Drawing.Size(91, 13);
            this.ConnStateLabel.TabIndex = 3;
            this.ConnStateLabel.Text = "Not connected";
            // 
            // ConnectionStatePictureBox
            // 
            this.ConnectionStatePictureBox.Image = global::BRIROREN.Properties.Resources.gw_connection_state_abnormal;
            this.ConnectionStatePictureBox.Location = new System.Drawing.Point(617, 11);
            this.ConnectionStatePictureBox.Name = "ConnectionStatePictureBox";
            this.ConnectionStatePictureBox.Size = new System.Drawing.Size(20, 20);
            this.ConnectionStatePictureBox.TabIndex = 65;
            this.ConnectionStatePictureBox.TabStop = false;
            // 
            // ConnStateTitleLabel
            // 
            this.ConnStateTitleLabel.AutoSize = true;
            this.ConnStateTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ConnStateTitleLabel.ForeColor = System.Drawing.Color.White;
            this.ConnStateTitleLabel.Location = new System.Drawing.Point(495, 12);
            this.ConnStateTitleLabel.Name = "ConnStateTitleLabel";
            this.ConnStateTitleLabel.Size = new System.Drawing.Size(121, 13);
            this.ConnStateTitleLabel.TabIndex = 1;
            this.ConnStateTitleLabel.Text = "Connection Status: ";
            // 
            // btnClose
            // 
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(615, 460);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 50;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeperator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblSeperator.Location = new System.Drawing.Point(10, 450);
            this.lblSeperator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(725, 1);
            this.lblSeperator.TabIndex = 40;
            // 
            // DataUploadTitleLabel
            // 
            this.DataUploadTitleLabel.AutoSize = true;
            this.DataUploadTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.DataUploadTitleLabel.ForeColor = System.Drawing.Color.White;
            this.DataUploadTitleLabel.Location = new System.Drawing.Point(30, 420);
            this.DataUploadTitleLabel.Name = "DataUploadTitleLabel";
            this.DataUploadTitleLabel.Size = new System.Drawing.Size(96, 13);
            this.DataUploadTitleLabel.TabIndex = 30;
            this.DataUploadTitleLabel.Text = "Data Upload Log";
            this.DataUploadTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RequestServerTitleLable
            // 
            this.RequestServerTitleLable.AutoSize = true;
            this.RequestServerTitleLable.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.RequestServerTitleLable.ForeColor = System.Drawing.Color.White;
            this.RequestServerTitleLable.Location = new System.Drawing.Point(265, 420);
            this.RequestServerTitleLable.Name = "RequestServerTitleLable";
            this.RequestServerTitleLable.Size = new System.Drawing.Size(149, 13);
            this.RequestServerTitleLable.TabIndex = 32;
            this.RequestServerTitleLable.Text = "Request from Server Log";
            this.RequestServerTitleLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExportRequestServerButton
            // 
            this.ExportRequestServerButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ExportRequestServerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ExportRequestServerButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.ExportRequestServerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ExportRequestServerButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ExportRequestServerButton.ForeColor = System.Drawing.Color.White;
            this.ExportRequestServerButton.Location = new System.Drawing.Point(419, 413);
            this.ExportRequestServerButton.Margin = new System.Windows.Forms.Padding(2);
            this.ExportRequestServerButton.Name = "ExportRequestServerButton";
            this.ExportRequestServerButton.Size = new System.Drawing.Size(100, 28);
            this.ExportRequestServerButton.TabIndex = 33;
            this.ExportRequestServerButton.Text = "Export";
            this.ExportRequestServerButton.UseVisualStyleBackColor = false;
            this.ExportRequestServerButton.Click += new System.EventHandler(this.ExportRequestServerButton_Click);
            // 
            // ExportDataUploadButton
            // 
            this.ExportDataUploadButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ExportDataUploadButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ExportDataUploadButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.ExportDataUploadButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ExportDataUploadButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ExportDataUploadButton.ForeColor = System.Drawing.Color.White;
            this.ExportDataUploadButton.Location = new System.Drawing.Point(133, 413);
            this.ExportDataUploadButton.Margin = new System.Windows.Forms.Padding(2);
            this.ExportDataUploadButton.Name = "ExportDataUploadButton";
            this.ExportDataUploadButton.Size = new System.Drawing.Size(100, 28);
            this.ExportDataUploadButton.TabIndex = 31;
            this.ExportDataUploadButton.Text = "Export";
            this.ExportDataUploadButton.UseVisualStyleBackColor = false;
            this.ExportDataUploadButton.Click += new System.EventHandler(this.ExportDataUploadButton_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label1.Location = new System.Drawing.Point(30, 350);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(385, 1);
            this.label1.TabIndex = 66;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label2.Location = new System.Drawing.Point(30, 255);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(385, 1);
            this.label2.TabIndex = 67;
            // 
            // ServerInfoPanel
            // 
            this.ServerInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ServerInfoPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.ServerInfoPanel.BorderVisible = true;
            this.ServerInfoPanel.Controls.Add(this.btnServerConnectFileImport);
            this.ServerInfoPanel.Controls.Add(this.SelectUnusedRadioButton);
            this.ServerInfoPanel.Controls.Add(this.LocationInformationTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.ServerAddressTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.DataSaveFolderButton);
            this.ServerInfoPanel.Controls.Add(this.DataSaveFolderTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.DataSaveFolderTextBox);
            this.ServerInfoPanel.Controls.Add(this.btnUserInfoInput);
            this.ServerInfoPanel.Controls.Add(this.LocalStorageRadioButton);
            this.ServerInfoPanel.Controls.Add(this.CloudStorageRadioButton);
            this.ServerInfoPanel.Controls.Add(this.ServerInfoApplyButton);
            this.ServerInfoPanel.Controls.Add(this.ServerAddressTextBox);
            this.ServerInfoPanel.Controls.Add(this.LocalStorageLabel);
            this.ServerInfoPanel.Controls.Add(this.CloudStorageLabel);
            this.ServerInfoPanel.Controls.Add(this.LocalStoragePictureBox);
            this.ServerInfoPanel.Controls.Add(this.PortTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.CloudStoragePictureBox);
            this.ServerInfoPanel.Controls.Add(this.DefaultPortLabel);
            this.ServerInfoPanel.Controls.Add(this.PortTextBox);
            this.ServerInfoPanel.Controls.Add(this.UsernameTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.LocationInfoTextBox);
            this.ServerInfoPanel.Controls.Add(this.UsernameTextBox);
            this.ServerInfoPanel.Controls.Add(this.LocationIDTextBox);
            this.ServerInfoPanel.Controls.Add(this.LocationIDTitleLabel);
            this.ServerInfoPanel.Controls.Add(this.LocationTitleLabel);
            this.ServerInfoPanel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ServerInfoPanel.ForeColor = System.Drawing.Color.White;
            this.ServerInfoPanel.Location = new System.Drawing.Point(14, 30);
            this.ServerInfoPanel.Name = "ServerInfoPanel";
            this.ServerInfoPanel.Size = new System.Drawing.Size(415, 370);
            this.ServerInfoPanel.TabIndex = 10;
            this.ServerInfoPanel.Text = "Server Information";
            // 
            // btnServerConnectFileImport
            // 
            this.btnServerConnectFileImport.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnServerConnectFileImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnServerConnectFileImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnServerConnectFileImport.Location = new System.Drawing.Point(25, 330);
            this.btnServerConnectFileImport.Name = "btnServerConnectFileImport";
            this.btnServerConnectFileImport.Size = new System.Drawing.Size(120, 28);
            this.btnServerConnectFileImport.TabIndex = 90;
            this.btnServerConnectFileImport.Text = "File import";
            this.btnServerConnectFileImport.UseVisualStyleBackColor = true;
            this.btnServerConnectFileImport.Click += new System.EventHandler(this.btnServerConnectFileImport_Click);
            // 
            // LocationInformationTitleLabel
            // 
            this.LocationInformationTitleLabel.AutoSize = true;
            this.LocationInformationTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocationInformationTitleLabel.ForeColor = System.Drawing.Color.White;
            this.LocationInformationTitleLabel.Location = new System.Drawing.Point(48, 291);
            this.LocationInformationTitleLabel.Name = "LocationInformationTitleLabel";
            this.LocationInformationTitleLabel.Size = new System.Drawing.Size(82, 13);
            this.LocationInformationTitleLabel.TabIndex = 88;
            this.LocationInformationTitleLabel.Text = "Information : ";
            this.LocationInformationTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ServerAddressTitleLabel
            // 
            this.ServerAddressTitleLabel.AutoSize = true;
            this.ServerAddressTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ServerAddressTitleLabel.ForeColor = System.Drawing.Color.White;
            this.ServerAddressTitleLabel.Location = new System.Drawing.Point(48, 54);
            this.ServerAddressTitleLabel.Name = "ServerAddressTitleLabel";
            this.ServerAddressTitleLabel.Size = new System.Drawing.Size(100, 13);
            this.ServerAddressTitleLabel.TabIndex = 87;
            this.ServerAddressTitleLabel.Text = "Server Address :";
            this.ServerAddressTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataSaveFolderButton
            // 
            this.DataSaveFolderButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DataSaveFolderButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataSaveFolderButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.DataSaveFolderButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DataSaveFolderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataSaveFolderButton.ForeColor = System.Drawing.Color.White;
            this.DataSaveFolderButton.Location = new System.Drawing.Point(342, 158);
            this.DataSaveFolderButton.Margin = new System.Windows.Forms.Padding(2);
            this.DataSaveFolderButton.Name = "DataSaveFolderButton";
            this.DataSaveFolderButton.Size = new System.Drawing.Size(63, 22);
            this.DataSaveFolderButton.TabIndex = 86;
            this.DataSaveFolderButton.Text = "Browse";
            this.DataSaveFolderButton.UseVisualStyleBackColor = false;
            this.DataSaveFolderButton.Click += new System.EventHandler(this.DataSaveFolderButton_Click);
            // 
            // DataSaveFolderTitleLabel
            // 
            this.DataSaveFolderTitleLabel.AutoSize = true;
            this.DataSaveFolderTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.DataSaveFolderTitleLabel.ForeColor = System.Drawing.Color.White;
            this.DataSaveFolderTitleLabel.Location = new System.Drawing.Point(48, 161);
            this.DataSaveFolderTitleLabel.Name = "DataSaveFolderTitleLabel";
            this.DataSaveFolderTitleLabel.Size = new System.Drawing.Size(113, 13);
            this.DataSaveFolderTitleLabel.TabIndex = 85;
            this.DataSaveFolderTitleLabel.Text = "Data Save Folder : ";
            this.DataSaveFolderTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataSaveFolderTextBox
            // 
            this.DataSaveFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DataSaveFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DataSaveFolderTextBox.Enabled = false;
            this.DataSaveFolderTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.DataSaveFolderTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DataSaveFolderTextBox.Location = new System.Drawing.Point(165, 159);
            this.DataSaveFolderTextBox.MaxLength = 64;
            this.DataSaveFolderTextBox.Name = "DataSaveFolderTextBox";
            this.DataSaveFolderTextBox.ReadOnly = true;
            this.DataSaveFolderTextBox.Size = new System.Drawing.Size(172, 19);
            this.DataSaveFolderTextBox.TabIndex = 84;
            // 
            // btnUserInfoInput
            // 
            this.btnUserInfoInput.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnUserInfoInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUserInfoInput.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUserInfoInput.Location = new System.Drawing.Point(156, 330);
            this.btnUserInfoInput.Name = "btnUserInfoInput";
            this.btnUserInfoInput.Size = new System.Drawing.Size(120, 28);
            this.btnUserInfoInput.TabIndex = 83;
            this.btnUserInfoInput.Text = "Input";
            this.btnUserInfoInput.UseVisualStyleBackColor = true;
            this.btnUserInfoInput.Click += new System.EventHandler(this.btnUserInfoInput_Click);
            // 
            // ServerInfoApplyButton
            // 
            this.ServerInfoApplyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ServerInfoApplyButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ServerInfoApplyButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.ServerInfoApplyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ServerInfoApplyButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServerInfoApplyButton.ForeColor = System.Drawing.Color.White;
            this.ServerInfoApplyButton.Location = new System.Drawing.Point(285, 330);
            this.ServerInfoApplyButton.Margin = new System.Windows.Forms.Padding(2);
            this.ServerInfoApplyButton.Name = "ServerInfoApplyButton";
            this.ServerInfoApplyButton.Size = new System.Drawing.Size(120, 28);
            this.ServerInfoApplyButton.TabIndex = 80;
            this.ServerInfoApplyButton.Text = "Apply";
            this.ServerInfoApplyButton.UseVisualStyleBackColor = false;
            this.ServerInfoApplyButton.Click += new System.EventHandler(this.ServerInfoApplyButton_Click);
            // 
            // PortTitleLabel
            // 
            this.PortTitleLabel.AutoSize = true;
            this.PortTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.PortTitleLabel.ForeColor = System.Drawing.Color.White;
            this.PortTitleLabel.Location = new System.Drawing.Point(48, 80);
            this.PortTitleLabel.Name = "PortTitleLabel";
            this.PortTitleLabel.Size = new System.Drawing.Size(39, 13);
            this.PortTitleLabel.TabIndex = 40;
            this.PortTitleLabel.Text = "Port :";
            this.PortTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DefaultPortLabel
            // 
            this.DefaultPortLabel.AutoSize = true;
            this.DefaultPortLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.DefaultPortLabel.ForeColor = System.Drawing.Color.White;
            this.DefaultPortLabel.Location = new System.Drawing.Point(217, 78);
            this.DefaultPortLabel.Name = "DefaultPortLabel";
            this.DefaultPortLabel.Size = new System.Drawing.Size(79, 13);
            this.DefaultPortLabel.TabIndex = 42;
            this.DefaultPortLabel.Text = "Default : 443";
            this.DefaultPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PortTextBox
            // 
            this.PortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PortTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.PortTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PortTextBox.Location = new System.Drawing.Point(165, 76);
            this.PortTextBox.MaxLength = 5;
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.ShortcutsEnabled = false;
            this.PortTextBox.Size = new System.Drawing.Size(46, 20);
            this.PortTextBox.TabIndex = 41;
            this.PortTextBox.Text = "443";
            this.PortTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PortTextBox.TextChanged += new System.EventHandler(this.PortTextBox_TextChanged);
            this.PortTextBox.Validated += new System.EventHandler(this.PortTextBox_Validated);
            // 
            // UsernameTitleLabel
            // 
            this.UsernameTitleLabel.AutoSize = true;
            this.UsernameTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.UsernameTitleLabel.ForeColor = System.Drawing.Color.White;
            this.UsernameTitleLabel.Location = new System.Drawing.Point(48, 106);
            this.UsernameTitleLabel.Name = "UsernameTitleLabel";
            this.UsernameTitleLabel.Size = new System.Drawing.Size(70, 13);
            this.UsernameTitleLabel.TabIndex = 50;
            this.UsernameTitleLabel.Text = "Username :";
            this.UsernameTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LocationInfoTextBox
            // 
            this.LocationInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LocationInfoTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocationInfoTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LocationInfoTextBox.Location = new System.Drawing.Point(165, 289);
            this.LocationInfoTextBox.MaxLength = 20;
            this.LocationInfoTextBox.Name = "LocationInfoTextBox";
            this.LocationInfoTextBox.Size = new System.Drawing.Size(172, 19);
            this.LocationInfoTextBox.TabIndex = 71;
            this.LocationInfoTextBox.Text = "XXXXXXXXXXXXXXXXXXXX";
            this.LocationInfoTextBox.TextChanged += new System.EventHandler(this.LocationInfoTextBox_TextChanged);
            // 
            // UsernameTextBox
            // 
            this.UsernameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UsernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UsernameTextBox.Enabled = false;
            this.UsernameTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.UsernameTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.UsernameTextBox.Location = new System.Drawing.Point(165, 106);
            this.UsernameTextBox.MaxLength = 64;
            this.UsernameTextBox.Name = "UsernameTextBox";
            this.UsernameTextBox.ReadOnly = true;
            this.UsernameTextBox.Size = new System.Drawing.Size(172, 19);
            this.UsernameTextBox.TabIndex = 51;
            // 
            // LocationIDTextBox
            // 
            this.LocationIDTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.LocationIDTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LocationIDTextBox.Enabled = false;
            this.LocationIDTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocationIDTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LocationIDTextBox.Location = new System.Drawing.Point(165, 259);
            this.LocationIDTextBox.MaxLength = 36;
            this.LocationIDTextBox.Name = "LocationIDTextBox";
            this.LocationIDTextBox.ReadOnly = true;
            this.LocationIDTextBox.Size = new System.Drawing.Size(240, 19);
            this.LocationIDTextBox.TabIndex = 61;
            this.LocationIDTextBox.Text = "00000000-0000-0000-0000-000000000000";
            // 
            // LocationIDTitleLabel
            // 
            this.LocationIDTitleLabel.AutoSize = true;
            this.LocationIDTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocationIDTitleLabel.ForeColor = System.Drawing.Color.White;
            this.LocationIDTitleLabel.Location = new System.Drawing.Point(48, 261);
            this.LocationIDTitleLabel.Name = "LocationIDTitleLabel";
            this.LocationIDTitleLabel.Size = new System.Drawing.Size(25, 13);
            this.LocationIDTitleLabel.TabIndex = 70;
            this.LocationIDTitleLabel.Text = "ID: ";
            this.LocationIDTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LocationTitleLabel
            // 
            this.LocationTitleLabel.AutoSize = true;
            this.LocationTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.LocationTitleLabel.ForeColor = System.Drawing.Color.White;
            this.LocationTitleLabel.Location = new System.Drawing.Point(9, 240);
            this.LocationTitleLabel.Name = "LocationTitleLabel";
            this.LocationTitleLabel.Size = new System.Drawing.Size(56, 13);
            this.LocationTitleLabel.TabIndex = 60;
            this.LocationTitleLabel.Text = "Location";
            this.LocationTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingsPanel
            // 
            this.SettingsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.SettingsPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.SettingsPanel.BorderVisible = true;
            this.SettingsPanel.Controls.Add(this.SendImagePolicy);
            this.SettingsPanel.Controls.Add(this.AllowSendImageCheckBox);
            this.SettingsPanel.Controls.Add(this.AllowRMIAImageLabel);
            this.SettingsPanel.Controls.Add(this.SettingsApplyButton);
            this.SettingsPanel.Controls.Add(this.AllowControlCheckBox);
            this.SettingsPanel.Controls.Add(this.GWDataSendTimeNumericUpDown);
            this.SettingsPanel.Controls.Add(this.KeepAliveNumericUpDown);
            this.SettingsPanel.Controls.Add(this.IntervalNumericUpDown);
            this.SettingsPanel.Controls.Add(this.GWDataSendTimeUnitLabel);
            this.SettingsPanel.Controls.Add(this.GWDataSendTimeTitleLabel);
            this.SettingsPanel.Controls.Add(this.IntervalTitleLabel);
            this.SettingsPanel.Controls.Add(this.AllowControlTitleLabel);
            this.SettingsPanel.Controls.Add(this.IntervalUnitLabel);
            this.SettingsPanel.Controls.Add(this.KeepAliveUnitLabel);
            this.SettingsPanel.Controls.Add(this.KeepAliveTitleLabel);
            this.SettingsPanel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SettingsPanel.ForeColor = System.Drawing.Color.White;
            this.SettingsPanel.Location = new System.Drawing.Point(436, 30);
            this.SettingsPanel.Name = "SettingsPanel";
            this.SettingsPanel.Size = new System.Drawing.Size(295, 370);
            this.SettingsPanel.TabIndex = 20;
            this.SettingsPanel.Text = "Settings";
            // 
            // SendImagePolicy
            // 
            this.SendImagePolicy.BackgroundImage = global::BRIROREN.Properties.Resources.info_normal;
            this.SendImagePolicy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SendImagePolicy.Location = new System.Drawing.Point(202, 141);
            this.SendImagePolicy.Name = "SendImagePolicy";
            this.SendImagePolicy.Size = new System.Drawing.Size(22, 22);
            this.SendImagePolicy.TabIndex = 53;
            this.SendImagePolicy.TabStop = false;
            this.SendImagePolicy.Click += new System.EventHandler(this.SendImagePolicy_Click);
            // 
            // AllowSendImageCheckBox
            // 
            this.AllowSendImageCheckBox.AutoSize = true;
            this.AllowSendImageCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.AllowSendImageCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AllowSendImageCheckBox.ForeColor = System.Drawing.Color.Black;
            this.AllowSendImageCheckBox.Location = new System.Drawing.Point(171, 146);
            this.AllowSendImageCheckBox.Name = "AllowSendImageCheckBox";
            this.AllowSendImageCheckBox.Size = new System.Drawing.Size(12, 11);
            this.AllowSendImageCheckBox.TabIndex = 52;
            this.AllowSendImageCheckBox.UseVisualStyleBackColor = false;
            this.AllowSendImageCheckBox.CheckedChanged += new System.EventHandler(this.AllowSendImagelCheckBox_CheckedChanged);
            // 
            // AllowRMIAImageLabel
            // 
            this.AllowRMIAImageLabel.AutoSize = true;
            this.AllowRMIAImageLabel.Location = new System.Drawing.Point(7, 145);
            this.AllowRMIAImageLabel.Name = "AllowRMIAImageLabel";
            this.AllowRMIAImageLabel.Size = new System.Drawing.Size(111, 13);
            this.AllowRMIAImageLabel.TabIndex = 51;
            this.AllowRMIAImageLabel.Text = "Allow Send Image :";
            // 
            // SettingsApplyButton
            // 
            this.SettingsApplyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SettingsApplyButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.SettingsApplyButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.SettingsApplyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SettingsApplyButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SettingsApplyButton.ForeColor = System.Drawing.Color.White;
            this.SettingsApplyButton.Location = new System.Drawing.Point(165, 330);
            this.SettingsApplyButton.Margin = new System.Windows.Forms.Padding(2);
            this.SettingsApplyButton.Name = "SettingsApplyButton";
            this.SettingsApplyButton.Size = new System.Drawing.Size(120, 28);
            this.SettingsApplyButton.TabIndex = 50;
            this.SettingsApplyButton.Text = "Apply";
            this.SettingsApplyButton.UseVisualStyleBackColor = false;
            this.SettingsApplyButton.Click += new System.EventHandler(this.SettingsApplyButton_Click);
            // 
            // AllowControlCheckBox
            // 
            this.AllowControlCheckBox.AutoSize = true;
            this.AllowControlCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.AllowControlCheckBox.Checked = true;
            this.AllowControlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllowControlCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AllowControlCheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.AllowControlCheckBox.ForeColor = System.Drawing.Color.Black;
            this.AllowControlCheckBox.Location = new System.Drawing.Point(171, 116);
            this.AllowControlCheckBox.Name = "AllowControlCheckBox";
            this.AllowControlCheckBox.Size = new System.Drawing.Size(12, 11);
            this.AllowControlCheckBox.TabIndex = 41;
            this.AllowControlCheckBox.UseVisualStyleBackColor = false;
            this.AllowControlCheckBox.CheckedChanged += new System.EventHandler(this.AllowControlCheckBox_CheckedChanged);
            // 
            // GWDataSendTimeNumericUpDown
            // 
            this.GWDataSendTimeNumericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GWDataSendTimeNumericUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.GWDataSendTimeNumericUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.GWDataSendTimeNumericUpDown.Location = new System.Drawing.Point(171, 83);
            this.GWDataSendTimeNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.GWDataSendTimeNumericUpDown.Name = "GWDataSendTimeNumericUpDown";
            this.GWDataSendTimeNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.GWDataSendTimeNumericUpDown.TabIndex = 31;
            this.GWDataSendTimeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GWDataSendTimeNumericUpDown.TextChanged += new System.EventHandler(this.GWDataSendTimeNumericUpDown_ValueChanged);
            this.GWDataSendTimeNumericUpDown.ValueChanged += new System.EventHandler(this.GWDataSendTimeNumericUpDown_ValueChanged);
            // 
            // KeepAliveNumericUpDown
            // 
            this.KeepAliveNumericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.KeepAliveNumericUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.KeepAliveNumericUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.KeepAliveNumericUpDown.Location = new System.Drawing.Point(171, 53);
            this.KeepAliveNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.KeepAliveNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.KeepAliveNumericUpDown.Name = "KeepAliveNumericUpDown";
            this.KeepAliveNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.KeepAliveNumericUpDown.TabIndex = 21;
            this.KeepAliveNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.KeepAliveNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.KeepAliveNumericUpDown.TextChanged += new System.EventHandler(this.KeepAliveNumericUpDown_ValueChanged);
            this.KeepAliveNumericUpDown.ValueChanged += new System.EventHandler(this.KeepAliveNumericUpDown_ValueChanged);
            // 
            // IntervalNumericUpDown
            // 
            this.IntervalNumericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.IntervalNumericUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.IntervalNumericUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.IntervalNumericUpDown.Location = new System.Drawing.Point(171, 23);
            this.IntervalNumericUpDown.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.IntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.IntervalNumericUpDown.Name = "IntervalNumericUpDown";
            this.IntervalNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.IntervalNumericUpDown.TabIndex = 11;
            this.IntervalNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.IntervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.IntervalNumericUpDown.TextChanged += new System.EventHandler(this.IntervalNumericUpDown_ValueChanged);
            this.IntervalNumericUpDown.ValueChanged += new System.EventHandler(this.IntervalNumericUpDown_ValueChanged);
            // 
            // GWDataSendTimeUnitLabel
            // 
            this.GWDataSendTimeUnitLabel.AutoSize = true;
            this.GWDataSendTimeUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.GWDataSendTimeUnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.GWDataSendTimeUnitLabel.ForeColor = System.Drawing.Color.White;
            this.GWDataSendTimeUnitLabel.Location = new System.Drawing.Point(221, 85);
            this.GWDataSendTimeUnitLabel.Name = "GWDataSendTimeUnitLabel";
            this.GWDataSendTimeUnitLabel.Size = new System.Drawing.Size(64, 13);
            this.GWDataSendTimeUnitLabel.TabIndex = 32;
            this.GWDataSendTimeUnitLabel.Text = ":00 (0-23)";
            this.GWDataSendTimeUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GWDataSendTimeTitleLabel
            // 
            this.GWDataSendTimeTitleLabel.AutoSize = true;
            this.GWDataSendTimeTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.GWDataSendTimeTitleLabel.ForeColor = System.Drawing.Color.White;
            this.GWDataSendTimeTitleLabel.Location = new System.Drawing.Point(7, 85);
            this.GWDataSendTimeTitleLabel.Name = "GWDataSendTimeTitleLabel";
            this.GWDataSendTimeTitleLabel.Size = new System.Drawing.Size(163, 13);
            this.GWDataSendTimeTitleLabel.TabIndex = 30;
            this.GWDataSendTimeTitleLabel.Text = "Send Com. Log Everyday at:";
            this.GWDataSendTimeTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // IntervalTitleLabel
            // 
            this.IntervalTitleLabel.AutoSize = true;
            this.IntervalTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.IntervalTitleLabel.ForeColor = System.Drawing.Color.White;
            this.IntervalTitleLabel.Location = new System.Drawing.Point(6, 25);
            this.IntervalTitleLabel.Name = "IntervalTitleLabel";
            this.IntervalTitleLabel.Size = new System.Drawing.Size(162, 13);
            this.IntervalTitleLabel.TabIndex = 10;
            this.IntervalTitleLabel.Text = "Interval of Getting Status  :";
            this.IntervalTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AllowControlTitleLabel
            // 
            this.AllowControlTitleLabel.AutoSize = true;
            this.AllowControlTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.AllowControlTitleLabel.ForeColor = System.Drawing.Color.White;
            this.AllowControlTitleLabel.Location = new System.Drawing.Point(7, 115);
            this.AllowControlTitleLabel.Name = "AllowControlTitleLabel";
            this.AllowControlTitleLabel.Size = new System.Drawing.Size(90, 13);
            this.AllowControlTitleLabel.TabIndex = 40;
            this.AllowControlTitleLabel.Text = "Allow Control :";
            this.AllowControlTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // IntervalUnitLabel
            // 
            this.IntervalUnitLabel.AutoSize = true;
            this.IntervalUnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.IntervalUnitLabel.ForeColor = System.Drawing.Color.White;
            this.IntervalUnitLabel.Location = new System.Drawing.Point(223, 25);
            this.IntervalUnitLabel.Name = "IntervalUnitLabel";
            this.IntervalUnitLabel.Size = new System.Drawing.Size(67, 13);
            this.IntervalUnitLabel.TabIndex = 12;
            this.IntervalUnitLabel.Text = "min (1-90)";
            this.IntervalUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // KeepAliveUnitLabel
            // 
            this.KeepAliveUnitLabel.AutoSize = true;
            this.KeepAliveUnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.KeepAliveUnitLabel.ForeColor = System.Drawing.Color.White;
            this.KeepAliveUnitLabel.Location = new System.Drawing.Point(223, 55);
            this.KeepAliveUnitLabel.Name = "KeepAliveUnitLabel";
            this.KeepAliveUnitLabel.Size = new System.Drawing.Size(67, 13);
            this.KeepAliveUnitLabel.TabIndex = 22;
            this.KeepAliveUnitLabel.Text = "min (1-10)";
            this.KeepAliveUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // KeepAliveTitleLabel
            // 
            this.KeepAliveTitleLabel.AutoSize = true;
            this.KeepAliveTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.KeepAliveTitleLabel.ForeColor = System.Drawing.Color.White;
            this.KeepAliveTitleLabel.Location = new System.Drawing.Point(6, 55);
            this.KeepAliveTitleLabel.Name = "KeepAliveTitleLabel";
            this.KeepAliveTitleLabel.Size = new System.Drawing.Size(73, 13);
            this.KeepAliveTitleLabel.TabIndex = 20;
            this.KeepAliveTitleLabel.Text = "Keep Alive :";
            this.KeepAliveTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GwSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(744, 501);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ExportRequestServerButton);
            this.Controls.Add(this.ExportDataUploadButton);
            this.Controls.Add(this.RequestServerTitleLable);
            this.Controls.Add(this.DataUploadTitleLabel);
            this.Controls.Add(this.ConnStateLabel);
            this.Controls.Add(this.ConnectionStatePictureBox);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSeperator);
            this.Controls.Add(this.ServerInfoPanel);
            this.Controls.Add(this.SettingsPanel);
            this.Controls.Add(this.ConnStateTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GwSettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gateway";
            this.Load += new System.EventHandler(this.GwSettingForm_Load);
            this.Shown += new System.EventHandler(this.GwSettingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.LocalStoragePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloudStoragePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionStatePictureBox)).EndInit();
            this.ServerInfoPanel.ResumeLayout(false);
            this.ServerInfoPanel.PerformLayout();
            this.SettingsPanel.ResumeLayout(false);
            this.SettingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SendImagePolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GWDataSendTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeepAliveNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared tooltip; ViewServerInfo changes the local-storage tooltips to show license
        /// availability, and ServerAddressTextBox_TextChanged sets the address tooltip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private BRIROREN.Controls.ColoredBorderPanel SettingsPanel;
        private BRIROREN.Controls.CustomNumericUpDown KeepAliveNumericUpDown;
        private BRIROREN.Controls.CustomNumericUpDown IntervalNumericUpDown;
        /// <summary>
        /// Checked in InitializeComponent; ViewSettings replaces the value from the service.
        /// </summary>
        private BRIROREN.Controls.CustomCheckBox AllowControlCheckBox;
        private System.Windows.Forms.Label AllowControlTitleLabel;
        private System.Windows.Forms.Label KeepAliveUnitLabel;
        private System.Windows.Forms.Label KeepAliveTitleLabel;
        private System.Windows.Forms.Label IntervalUnitLabel;
        private System.Windows.Forms.Label IntervalTitleLabel;
        private System.Windows.Forms.Button SettingsApplyButton;
        private BRIROREN.Controls.ColoredBorderPanel ServerInfoPanel;
        private BRIROREN.Controls.CustomTextBox LocationInfoTextBox;
        /// <summary>
        /// Read-only and disabled in InitializeComponent; it is filled from the service, the
        /// user-info dialog or an imported file.
        /// </summary>
        private BRIROREN.Controls.LocationIdTextBox LocationIDTextBox;
        private System.Windows.Forms.Label LocationIDTitleLabel;
        private System.Windows.Forms.Label LocationTitleLabel;
        private System.Windows.Forms.Button ServerInfoApplyButton;
        private BRIROREN.Controls.CustomTextBox UsernameTextBox;
        private System.Windows.Forms.Label UsernameTitleLabel;
        /// <summary>
        /// MaxLength limits the port to 5 characters.
        /// </summary>
        private BRIROREN.Controls.NumericalTextBox PortTextBox;
        private System.Windows.Forms.Label DefaultPortLabel;
        private System.Windows.Forms.Label PortTitleLabel;
        private BRIROREN.Controls.CustomTextBox ServerAddressTextBox;
        private System.Windows.Forms.Label ConnStateTitleLabel;
        private System.Windows.Forms.RadioButton CloudStorageRadioButton;
        private System.Windows.Forms.RadioButton LocalStorageRadioButton;
        private System.Windows.Forms.PictureBox LocalStoragePictureBox;
        private System.Windows.Forms.PictureBox CloudStoragePictureBox;
        private System.Windows.Forms.Label ConnStateLabel;
        private System.Windows.Forms.PictureBox ConnectionStatePictureBox;
        private System.Windows.Forms.Label LocalStorageLabel;
        private System.Windows.Forms.Label CloudStorageLabel;
        private System.Windows.Forms.Label GWDataSendTimeUnitLabel;
        private BRIROREN.Controls.CustomNumericUpDown GWDataSendTimeNumericUpDown;
        private System.Windows.Forms.Label GWDataSendTimeTitleLabel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.Label DataUploadTitleLabel;
        private System.Windows.Forms.Label RequestServerTitleLable;
        private System.Windows.Forms.Button ExportDataUploadButton;
        private System.Windows.Forms.Button ExportRequestServerButton;
        private BRIROREN.Controls.CustomCheckBox AllowSendImageCheckBox;
        private System.Windows.Forms.Label AllowRMIAImageLabel;
        /// <summary>
        /// A picture box that works as a button and shows the image-sending policy.
        /// </summary>
        private System.Windows.Forms.PictureBox SendImagePolicy;
        private System.Windows.Forms.Button btnUserInfoInput;
        private System.Windows.Forms.Button DataSaveFolderButton;
        private System.Windows.Forms.Label DataSaveFolderTitleLabel;
        /// <summary>
        /// Read-only; it changes through DataSaveFolderButton_Click or when stored information is
        /// loaded.
        /// </summary>
        private BRIROREN.Controls.CustomTextBox DataSaveFolderTextBox;
        private System.Windows.Forms.Label ServerAddressTitleLabel;
        private System.Windows.Forms.Label LocationInformationTitleLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Checked in InitializeComponent, so Unused is the default until Load reads the stored
        /// destination.
        /// </summary>
        private System.Windows.Forms.RadioButton SelectUnusedRadioButton;
        private System.Windows.Forms.Button btnServerConnectFileImport;

        #endregion
    }
}

/*
 * Implements a modal dialog that finds projectors on the local network and registers the ones the
 * user ticks. A background thread first gathers candidate addresses. In auto mode it sends UDP
 * broadcasts on each active interface and reads the Windows ARP table; in range mode it sends a
 * UDP probe to each typed address not used by a group. Replies also sort devices into those still
 * on an initial password and those with a changed one. The candidates go to a multi-threading
 * helper whose per-address callback probes NTControl or PJLink, loads model data and adds matches
 * to a locked shared list. Results return to the UI thread through BeginInvoke to fill a grid, and
 * Register imports new devices or updates already-registered ones through the service and database
 * senders, while search and stop flags plus several IP lists are shared by the UI thread, the
 * search thread and the worker callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.Activation;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN.Property
{
    /// <summary>
    /// The dialog result is set to OK after registration and to Cancel from the Cancel button; the
    /// owner reads the registered devices through GetAutoRegistInfo and receives error records
    /// through the AddProjErrInfo delegate.
    /// </summary>
    public class FrmPropertyAutoRegistration :TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region variables
        //マルチスレッド同時処理最大数
        private const int THREAD_MAX = 256;
        //タイムアウト防止用のタイマー（単位：ミリ秒）
        private const int FAILSAFE_THREAD_TIMEOUT = 180 * 1000;

        /// <summary>
        /// Set in btnRegistOK_Click only when the service reports a pending update delay, so that
        /// delay can be restored once registration has finished.
        /// </summary>
        private bool _bUpdateDeleyValid = false;
        //スレッド用
        private Thread _thread = null;
        //投写機情報
        private ClsBRIRORENModelInfo _ModelInfo = null;
        /// <summary>
        /// Holds the projector that RegistNewProjInfo saves; the Load handler replaces it with an
        /// empty instance and every successful import overwrites it just before RegistNewProjInfo
        /// reads it.
        /// </summary>
        private ClsProjectorInfo _ProjInfo = null;

        // 排他したいIPAddressのリスト
        private static string[] EXCLUSION_ADDR_LIST =
        {
            "224.0.0.22",           // IGMPv3
            "224.0.0.252",          // LLMNR IPv4
            "239.255.255.250",      // SSDP
            "255.255.255.255"       // ブロードキャスト
        };

        // Default ユーザー名 / パスワード / PJ Link password
        private const string DEFAULT_USER_NAME = "dispadmin";
        /// <summary>
        /// Used when cbxDefaultUserID is checked; the same constant value is stored as both the
        /// network password and the PJLink password.
        /// </summary>
        private const string DEFAULT_PASSWORD  = "@Lorvolin";
        private const string DEFAULT_PJLINKPASSWORD  = "@Lorvolin";

        //IP Addressの検索中フラグ
        private bool _bIPStartFlag = false;
        // IP Addressの検索停止フラグ
        private bool _bIPStopReqFlag = false;
        //検索中の処理状況数
        private int _iProcessCount = 0;

        //スレッドで呼び出す
        #region delegate

        public delegate void AddProjErrInfoInvoke(ClsErrorProjectorInfo errorInfo);
        // 検索状況表示更新
        private delegate void UpdateSearchStatusDelegate(bool bStart, int val);
        // 検索処理
        private delegate void SearchDelegate();
        // 結果通知
        private delegate void SearchEndDelegate(List<ClsProjectorInfo> lstFindInfo);
        // PASSを状態を更新する
        private delegate void SetPasswordActionDelegate();

        private delegate void MessageDisplayDelegate(string msg);

        /// <summary>
        /// Carries the initial-password device list to the UI thread; the search thread sends
        /// enable false with a null list when no such device replied.
        /// </summary>
        private delegate void SetPasswordDeviceListDelegate(bool enable, List<System.Net.IPAddress> devicelist);

        /// <summary>
        /// Carries the addresses whose reply showed a changed password, so the UI thread can store
        /// them where the worker callbacks look up the PJLink password.
        /// </summary>
        private delegate void ValidPasswordDeviceListDelegate(List<System.Net.IPAddress> devicelist);

        #endregion

        // エラー情報追加通知
        public AddProjErrInfoInvoke AddProjErrInfo;

        // EWS登録可能最大数
        private int _iEWSRegistMax;
        // EWSに登録済みのプロジェクター一覧
        private List<ProjectorListInfo> _ewsProjInfolist;
        // EWS対応の登録済み台数
        private int _supportEwsRegistCount;
        // セル変更中フラグ
        private bool _cellChangeFlag;
        // アクティベーション情報
        private RemoteActivationInfo _activationInfo;
        // メッセージ表示済みフラグ
        private bool _bMessageDisplay;

        // 検索で見つかったプロジェクター情報
        private List<ClsProjectorInfo> _lstFindDevice = new List<ClsProjectorInfo>();
        //登録したプロジェクター情報
        private List<ClsProjectorInfo> _lstRegistDevice = new List<ClsProjectorInfo>();
        // IP Addressの格納用
        private List<string> lstIPAddr = new List<string>();

        // マルチスレッド 
        private BRIROREN.Proc.MultiThreadingProcess _multiThreading = new BRIROREN.Proc.MultiThreadingProcess();
        //スレッド用
        private AutoResetEvent _waitFinish = new AutoResetEvent(false);

        #region ユーザー名 / パスワード
        /// <summary>
        /// Credentials read by every worker callback; the text boxes' TextChanged handlers keep
        /// them in step, and the default-ID checkbox overwrites them with the defaults or with
        /// empty strings.
        /// </summary>
        private string _strUserName     = string.Empty;
        private string _strPassword     = string.Empty;
        private string _strPJLinkPassword     = string.Empty;
        #endregion

        // 自動検索、IP設定検索のスタート・エンド
        System.Net.IPAddress[] adrList = new System.Net.IPAddress[0];
        /// <summary>
        /// Ordered copy of the typed range, filled by SearchPJLinkThreadCore so that the lower
        /// address is always the start.
        /// </summary>
        string _startIPAddress = "0.0.0.0";
        string _endIPAddress = "0.0.0.0";

        /// <summary>
        /// Octet strings mirrored from the eight IP boxes by their TextChanged handlers;
        /// SearchPJLinkThreadCore reads these fields rather than the controls.
        /// </summary>
        string _startIP1 = "0";
        string _startIP2 = "0";
        string _startIP3 = "0";
        string _startIP4 = "0";
        string _endIP1 = "0";
        string _endIP2 = "0";
        string _endIP3 = "0";
        string _endIP4 = "0";

        //2016/07/06 SECO対応 モデルインデックスを保持するようにした
        string _ParentIndex = string.Empty;
        /// <summary>
        /// Passed with the new projector's index to UpdateKeyRelationInfo in RegistNewProjInfo.
        /// </summary>
        private List<string> _KeyIndexList = new List<string>();

        /// <summary>
        /// Replaced through SetEWSInfo; its ParentID is passed to ImportDevice for every device
        /// that is not yet registered.
        /// </summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();

        /// <summary>
        /// Only its StartPosition is changed here; the messages themselves are shown through the
        /// static Show method.
        /// </summary>
        private BRIROREN.Window.IxritecMessageBox _ixritecMessage = new BRIROREN.Window.IxritecMessageBox();

        // パスワード未設定機器の一時リスト
        private List<string> _lstTempNotPasswordDeviceList = new List<string>();
        // パスワード未設定機器のリスト
        private List<string> _lstNotPasswordDeviceList = new List<string>();
        // 確認済みIPアドレスのリスト
        private List<string> _lstConfirmIPAddress = new List<string>();
        // パスワード設定済み機器のリスト
        private List<string> _lstSetPasswordDeviceList = new List<string>();

        /// <summary>
        /// Singletons fetched in the Load handler; being static, they are shared by every instance
        /// of this form and must be set before any search or registration runs.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl = null;

        private static ClsBRIRORENCommand _BRIRORENCommand = null;

        private static ClsBRIRORENThread _BRIRORENThread = null;

        #region struct

        /// <summary>
        /// Mirrors one row of the Windows ARP table returned by GetIpNetTable; with PhysAddr fixed
        /// at 8 bytes, Marshal.SizeOf gives 24, the stride used to walk the table.
        /// </summary>
        public struct MIB_IPNETROW
        {
            /// <summary>
            /// Interface index of the row; localAutoSearch groups the rows by this value.
            /// </summary>
            public int Index;
            public int PhysAddrLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] PhysAddr;
            /// <summary>
            /// IPv4 address as the API stores it, in network byte order, so ipstr prints it
            /// directly as a dotted string.
            /// </summary>
            public int Addr;
            public int Type;
        }

        #endregion
        #endregion

        //検索中フラグ
        public bool IsDoing
        {
            // True while the multi-threading helper is still probing addresses; the Start button
            // handler uses it to decide between stopping and starting.
            get { return _multiThreading.IsDoing; }
        }

        /// <summary>
        /// Called twice in localAutoSearch: first with a null buffer to learn the size needed, then
        /// with a buffer of that size.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetIpNetTable")]
        private static extern int GetIpNetTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder);

        // 現在の解像度を取得する
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(
          IntPtr hdc, // handle to DC
          int nIndex // index of capability
          );

        #region 起動時イベント
        /// <summary>
        /// The controls must exist before setLocalizeString and SetLocalizeFont assign their texts
        /// and fonts, so InitializeComponent runs first.
        /// </summary>
        public FrmPropertyAutoRegistration()
        {
            InitializeComponent();
            setLocalizeString();
            SetLocalizeFont();
        }

        //モデル・プロジェクター情報設定用プロパティ
        public ClsProjectorInfo ProjInfo
        {
            get { return _ProjInfo; }
            set { _ProjInfo = value; }
        }
		
		// 設定フラグ
        public string ParentIndex
        {
            get { return _ParentIndex; }
            set { _ParentIndex = value; }
        }

		/// <summary>
		/// Must be called before registration, since ImportDevice uses the stored ParentID for each
		/// new device.
		/// </summary>
		public void SetEWSInfo(EWSRegistInfo info)
        {
            _ewsRegistInfo = info;
        }

        /// <summary>
        /// Upper bound checked against _supportEwsRegistCount plus the ticked EWS rows; while it is
        /// still 0, no grid row gets a preset EWS tick and every user tick is undone.
        /// </summary>
        public void SetEWSRegistMaxNumber(int maxNum)
        {
            _iEWSRegistMax = maxNum;
        }

        /// <summary>
        /// Set Text Method.
        /// </summary>
        private void setLocalizeString()
        {        
            //Title
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Title");

            //Setting
            gbxSearchSetting.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Group_SearchTitle");   
            rbtnAutoSearch.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.AutoSearch");
            rbtnIPRegionSetting.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.IPSettingSearch");
            label_StartAddress.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.StartAddress");
            label_EndAddress.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.EndAddress");
            cbxDefaultUserID.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.DefaultUserPass");
            label_NetworkAccount.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Label_NetworkAccount");
            label_UserName.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.UserName");
            label_Password.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Password");
            label_PJLink.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Label_PJLinkPassword");
            label_PJLinkPassword.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Password");
            btnIPSearchStart.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.SearchStart");

            //Result
            gbxFindDevice.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.GroupFindDeviceList");
            chk_SelectAll.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.AllSelect");
            btnNotSetPassword.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Btn_NotSetPassword");

            //Button
            btnRegistOK.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Registration");
            btnCancel.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Cancel");

            // Headers for the name, address and EWS columns; the checkbox column keeps its empty
            // designer header.
            Column_DeviceName.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Column_DeviceName");
            Column_IPAddress.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Column_IPAddress");
            Column_EWSRegistAllow.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAutoRegistration.Column_EWS");
        }

        //起動時イベント
        private void FrmPropertyAutoRegistration_Load(object sender, EventArgs e)
        {
            // These singletons are cached in static fields used by every handler and worker
            // callback, so the rest of the form depends on this Load handler having run.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
            _BRIRORENThread = ClsBRIRORENThread.GetInstance();
            
            // 自IPaddress取得
            _ProjInfo = new ClsProjectorInfo();
            string hostname = System.Net.Dns.GetHostName();
            // The host's own addresses are kept in adrList so the ARP-table scan can leave out
            // this PC's IPv4 addresses.
            adrList = System.Net.Dns.GetHostAddresses(hostname);

            // Activation status is read once; only Status 0 allows EWS ticks, both when the grid
            // is filled and when the user ticks the column.
            PJAWServiceSender.GetActivationInfo(out _activationInfo);
            _ixritecMessage.StartPosition = FormStartPosition.CenterParent;

            // Both password boxes start masked; the eye icons toggle this between '*' and '\0'.
            textBox_Password.PasswordChar = '*';
            textBox_PJLinkPassword.PasswordChar = '*';

            //マルチスレッド設定
            _multiThreading.ThreadMax = THREAD_MAX;
            // ThreadMax caps how many addresses are probed at once; ThreadStarted runs once per
            // address on a helper thread and Finished signals _waitFinish, which
            // SearchPJLinkThreadCore waits on.
            _multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
            _multiThreading.Finished += _multiThreading_Finished;
            
            //設定系初期値設定      
            if (rbtnAutoSearch.Checked)
            {
                //ラベル表示の変更
                label_StartAddress.ForeColor = Color.Gray;
                label_EndAddress.ForeColor = Color.Gray;

                //Start側入力欄変更
                textBox_StartIP1.Enabled = false;
                textBox_StartIP2.Enabled = false;
                textBox_StartIP3.Enabled = false;
                textBox_StartIP4.Enabled = false;
                textBox_StartIP1.BackColor = Color.Gray;
                textBox_StartIP2.BackColor = Color.Gray;
                textBox_StartIP3.BackColor = Color.Gray;
                textBox_StartIP4.BackColor = Color.Gray;

                //End側入力欄変更
                textBox_EndIP1.Enabled = false;
                textBox_EndIP2.Enabled = false;
                textBox_EndIP3.Enabled = false;
                textBox_EndIP4.Enabled = false;
                textBox_EndIP1.BackColor = Color.Gray;
                textBox_EndIP2.BackColor = Color.Gray;
                textBox_EndIP3.BackColor = Color.Gray;
                textBox_EndIP4.BackColor = Color.Gray;
            }

            // Only applies when the checkbox starts checked; the defaults are stored in the
            // credential fields and the credential boxes are greyed out.
            if (cbxDefaultUserID.Checked)
            {
                //表示はデフォルト値にする
                _strUserName = DEFAULT_USER_NAME;
                _strPassword = DEFAULT_PASSWORD;
                _strPJLinkPassword = DEFAULT_PJLINKPASSWORD;

                label_UserName.ForeColor = Color.Gray;
                label_Password.ForeColor = Color.Gray;
                label_PJLink.ForeColor = Color.Gray;
                textBox_UserName.Enabled = false;
                textBox_Password.Enabled = false;
                textBox_PJLinkPassword.Enabled = false;
                textBox_UserName.BackColor = Color.Gray;
                textBox_Password.BackColor = Color.Gray;
                textBox_PJLinkPassword.BackColor = Color.Gray;
            }

            // [Start IP]と[End IP]に登録済みIPを適用する
            string RegisteredIP = ClsAppConfig.RegisteredIPAddress;
            if (!string.IsNullOrEmpty(RegisteredIP))
            {
                string[] IP = RegisteredIP.Split('.');
                if (IP.Length == 4)
                {
                    textBox_StartIP1.Text = IP[0];
                    textBox_StartIP2.Text = IP[1];
                    textBox_StartIP3.Text = IP[2];
                    textBox_EndIP1.Text = IP[0];
                    textBox_EndIP2.Text = IP[1];
                    textBox_EndIP3.Text = IP[2];
                }
            }
            else
            {
                // [Start IP]と[End IP]に自分のIPアドレスを適用
                string LocalIP = ClsBRIRORENMisc.GetPCIPAddress();
                if (!string.IsNullOrEmpty(LocalIP))
                {
                    string[] IP = LocalIP.Split('.');
                    if (IP.Length == 4)
                    {
                        textBox_StartIP1.Text = IP[0];
                        textBox_StartIP2.Text = IP[1];
                        textBox_StartIP3.Text = IP[2];
                        textBox_EndIP1.Text = IP[0];
                        textBox_EndIP2.Text = IP[1];
                        textBox_EndIP3.Text = IP[2];
                    }
                }
            }
            // Sizes the password boxes and shows or hides the eye icons to match their current
            // text.
            SetPasswordIcon();

            // Counts the devices already in the database that support EWS; this count plus the EWS
            // ticks in the grid is compared with _iEWSRegistMax. Entries whose details come back
            // null are not counted.
            PJAWDatabaseSender.GetProjectorList(out _ewsProjInfolist);
            _supportEwsRegistCount = 0;
            foreach (ProjectorListInfo info in _ewsProjInfolist)
            {
                RemoteProjectorInfo proj;
                PJAWDatabaseSender.GetProjector(info.DeviceId, out proj);
                if (proj != null)
                {
                    if (proj.SupportEws)
                    {
                        _supportEwsRegistCount++;
                    }
                }
            }
            // Register and the not-set-password button stay disabled until a search fills the grid
            // or finds initial-password devices.
            btnRegistOK.Enabled = false;
            btnRegistOK.BackColor = Color.FromKnownColor(KnownColor.Control);
            btnRegistOK.ForeColor = Color.Gray;

            btnNotSetPassword.Enabled = false;
            btnNotSetPassword.BackColor = Color.FromKnownColor(KnownColor.Control);
            btnNotSetPassword.ForeColor = Color.Gray;

            // Shows the EWS column only when the data control reports EWS as active.
            SetAutoRegisttEWSAndOtherFuncActiveSetting();
        }
        #endregion
        #region EWSと他機能の排他的制御
        /// <summary>
        /// AutoRegisttEWSOrOtherFuncActiveSetting
        /// EWS版の場合はEWS列を表示、それ以外は非表示
        /// </summary>
        private void SetAutoRegisttEWSAndOtherFuncActiveSetting()
        {
            if(_DataControl.IsActiveEWS)//EWS版
            {
                Column_EWSRegistAllow.Visible = true;
            }
            else
            {
                Column_EWSRegistAllow.Visible = false;
            }
        }
        #endregion
        #region 設定フォームのイベント      
        #region 自動検索・IP Region検索のラジオボタン
        /// <summary>
        /// In auto mode all eight address boxes and their labels are disabled and greyed; in range
        /// mode they are enabled with white backgrounds.
        /// </summary>
        private void rbtnAutoSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAutoSearch.Checked)
            {
                //ラベル表示の変更
                label_StartAddress.ForeColor = Color.Gray;
                label_EndAddress.ForeColor = Color.Gray;
                //Start側入力欄変更
                textBox_StartIP1.Enabled = false;
                textBox_StartIP2.Enabled = false;
                textBox_StartIP3.Enabled = false;
                textBox_StartIP4.Enabled = false;
                textBox_StartIP1.BackColor = Color.Gray;
                textBox_StartIP2.BackColor = Color.Gray;
                textBox_StartIP3.BackColor = Color.Gray;
                textBox_StartIP4.BackColor = Color.Gray;
                //End側入力欄変更
                textBox_EndIP1.Enabled = false;
                textBox_EndIP2.Enabled = false;
                textBox_EndIP3.Enabled = false;
                textBox_EndIP4.Enabled = false;
                textBox_EndIP1.BackColor = Color.Gray;
                textBox_EndIP2.BackColor = Color.Gray;
                textBox_EndIP3.BackColor = Color.Gray;
                textBox_EndIP4.BackColor = Color.Gray;
            }
            else
            {
                //ラベル表示の変更
                label_StartAddress.ForeColor = Color.White;
                label_EndAddress.ForeColor = Color.White;
                //Start側入力欄変更
                textBox_StartIP1.Enabled = true;
                textBox_StartIP2.Enabled = true;
                textBox_StartIP3.Enabled = true;
                textBox_StartIP4.Enabled = true;
                textBox_StartIP1.BackColor = Color.White;
                textBox_StartIP2.BackColor = Color.White;
                textBox_StartIP3.BackColor = Color.White;
                textBox_StartIP4.BackColor = Color.White;
                //End側入力欄変更
                textBox_EndIP1.Enabled = true;
                textBox_EndIP2.Enabled = true;
                textBox_EndIP3.Enabled = true;
                textBox_EndIP4.Enabled = true;
                textBox_EndIP1.BackColor = Color.White;
                textBox_EndIP2.BackColor = Color.White;
                textBox_EndIP3.BackColor = Color.White;
                textBox_EndIP4.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Keys off rbtnAutoSearch.Checked like the handler above, but in range mode leaves the
        /// first three end octets read-only and light grey with only the fourth editable, since
        /// those three are copied from the start boxes.
        /// </summary>
        private void rbtnIPRegionSetting_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAutoSearch.Checked)
            {
                //ラベル表示の変更
                label_StartAddress.ForeColor = Color.Gray;
                label_EndAddress.ForeColor = Color.Gray;
                //Start側入力欄変更
                textBox_StartIP1.Enabled = false;
                textBox_StartIP2.Enabled = false;
                textBox_StartIP3.Enabled = false;
                textBox_StartIP4.Enabled = false;
                textBox_StartIP1.BackColor = Color.Gray;
                textBox_StartIP2.BackColor = Color.Gray;
                textBox_StartIP3.BackColor = Color.Gray;
                textBox_StartIP4.BackColor = Color.Gray;
                //End側入力欄変更
                textBox_EndIP1.Enabled = false;
                textBox_EndIP2.Enabled = false;
                textBox_EndIP3.Enabled = false;
                textBox_EndIP4.Enabled = false;
                textBox_EndIP1.BackColor = Color.Gray;
                textBox_EndIP2.BackColor = Color.Gray;
                textBox_EndIP3.BackColor = Color.Gray;
                textBox_EndIP4.BackColor = Color.Gray;
            }
            else
            {
                //ラベル表示の変更
                label_StartAddress.ForeColor = Color.White;
                label_EndAddress.ForeColor = Color.White;
                //Start側入力欄変更
                textBox_StartIP1.Enabled = true;
                textBox_StartIP2.Enabled = true;
                textBox_StartIP3.Enabled = true;
                textBox_StartIP4.Enabled = true;
                textBox_StartIP1.BackColor = Color.White;
                textBox_StartIP2.BackColor = Color.White;
                textBox_StartIP3.BackColor = Color.White;
                textBox_StartIP4.BackColor = Color.White;
                //End側入力欄変更
                textBox_EndIP1.Enabled = true;
                textBox_EndIP1.ReadOnly = true;
                textBox_EndIP2.Enabled = true;
                textBox_EndIP2.ReadOnly = true;
                textBox_EndIP3.Enabled = true;
                textBox_EndIP3.ReadOnly = true;
                textBox_EndIP4.Enabled = true;
                textBox_EndIP4.ReadOnly = false;
                textBox_EndIP1.BackColor = Color.LightGray;
                textBox_EndIP2.BackColor = Color.LightGray;
                textBox_EndIP3.BackColor = Color.LightGray;
                textBox_EndIP4.BackColor = Color.White;
            }
        }
        #endregion

        /// <summary>
        /// Set Password Icon Method
        /// </summary>
        private void SetPasswordIcon()
        {            
            //Password Icon.
            if (textBox_Password.Text.Length == 0)
            {
                // The eye icon sits at x 164 over the right end of the box, so with text the box
                // narrows from 166 to 147 pixels (ending at x 165) to leave room; with no text the
                // icon is hidden and the full width returns.
                brirorenPassword_eye.Visible = false;
                textBox_Password.Size = new Size(166, 20);
            }
            else
            {
                brirorenPassword_eye.Visible = true;
                textBox_Password.Size = new Size(147, 20);
            }
            if (textBox_PJLinkPassword.Text.Length == 0)
            {
                syvaLinPassword_eye.Visible = false;
                textBox_PJLinkPassword.Size = new Size(166, 20);
            }
            else
            {
                syvaLinPassword_eye.Visible = true;
                textBox_PJLinkPassword.Size = new Size(147, 20);
            }
        }

        /// <summary>
        /// 入力有効・無効時の表記変更
        /// </summary>
        /// <param name="enabled"> Enabled State</param>
        private void SetEnable(bool enabled)
        {
            //入力可否変更
            textBox_UserName.Enabled = enabled;
            // Called with false when a search starts and with true from SearchEnd, so the
            // credentials cannot be edited while worker callbacks are reading them.
            textBox_Password.Enabled = enabled;
            textBox_PJLinkPassword.Enabled = enabled;

            //Set Eye
            brirorenPassword_eye.BackgroundImage = enabled ? Properties.Resources.pc_eye : Properties.Resources.pc_eye2;
            // The second eye image marks the icons as inactive; their click handlers also return
            // early while the boxes are disabled.
            syvaLinPassword_eye.BackgroundImage = enabled ? Properties.Resources.pc_eye : Properties.Resources.pc_eye2;
        }
        #endregion
        #region 設定：IP入力関係

        /// <summary>
        /// StartIP入力ボックスの入力チェック
        /// </summary>
        private void textBox_StartIP1_TextChanged(object sender, EventArgs e)
        {
            // NumericCheck accepts digits and dots; on anything else the last character is
            // removed, on the assumption that it was the one just typed. Assigning Text raises
            // this handler again, so a longer invalid tail is trimmed one character per nested
            // call, and the matching end box is kept equal to the start box.
            if (textBox_StartIP1.Text != string.Empty)
            {
                if (!this.NumericCheck(textBox_StartIP1.Text))
                {
                    int length = textBox_StartIP1.Text.Length;
                    string esc = textBox_StartIP1.Text.Substring(0, length - 1);
                    textBox_StartIP1.Text = esc;
                    textBox_EndIP1.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_StartIP1.Text.IndexOf(".") >= 0 && textBox_StartIP1.Text.Length > 1)
            {
                // A dot after at least one digit ends the octet: the dot is dropped, both boxes
                // get the digits and focus moves on. Example: typing 19. leaves 19 in both
                // first-octet boxes and focuses the second start box.
                int length = textBox_StartIP1.Text.Length;
                string esc = textBox_StartIP1.Text.Substring(0, length - 1);
                textBox_StartIP1.Text = esc;
                textBox_EndIP1.Text = esc;
                textBox_StartIP2.Focus();
            }
            else if (textBox_StartIP1.Text.Length >= 3)
            {
                // 終了IPに同値を入力
                textBox_EndIP1.Text = textBox_StartIP1.Text;
                // Three characters complete an octet, so the value is mirrored and focus jumps to
                // the next box before the user types a dot.
                textBox_StartIP2.Focus();
            } 
            else if (textBox_StartIP1.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                // A lone dot, such as one typed right after an automatic jump from a full octet,
                // is simply removed and focus stays.
                int length = textBox_StartIP1.Text.Length;
                string esc = textBox_StartIP1.Text.Substring(0, length - 1);
                textBox_StartIP1.Text = esc;
                textBox_EndIP1.Text = esc;
            }
            // SearchPJLinkThreadCore reads this field, not the box, when building the range.
            _startIP1 = textBox_StartIP1.Text;
        }

        /// <summary>
        /// Same rules as the first octet, mirroring into the second end box and advancing to the
        /// third start box.
        /// </summary>
        private void textBox_StartIP2_TextChanged(object sender, EventArgs e)
        {
            if (textBox_StartIP2.Text != string.Empty)
            {
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_StartIP2.Text))
                {
                    int length = textBox_StartIP2.Text.Length;
                    string esc = textBox_StartIP2.Text.Substring(0, length - 1);
                    textBox_StartIP2.Text = esc;
                    textBox_EndIP2.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_StartIP2.Text.IndexOf(".") >= 0 && textBox_StartIP2.Text.Length > 1)
            {
                int length = textBox_StartIP2.Text.Length;
                string esc = textBox_StartIP2.Text.Substring(0, length - 1);
                textBox_StartIP2.Text = esc;
                textBox_EndIP2.Text = esc;
                textBox_StartIP3.Focus();
            }
            else if (textBox_StartIP2.Text.Length >= 3)
            {               
                textBox_EndIP2.Text = textBox_StartIP2.Text;
                textBox_StartIP3.Focus();
            }
            else if (textBox_StartIP2.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                int length = textBox_StartIP2.Text.Length;
                string esc = textBox_StartIP2.Text.Substring(0, length - 1);
                textBox_StartIP2.Text = esc;
                textBox_EndIP2.Text = esc;
            }
            _startIP2 = textBox_StartIP2.Text;
        }

        /// <summary>
        /// Same rules again, mirroring into the third end box and advancing to the fourth start
        /// box.
        /// </summary>
        private void textBox_StartIP3_TextChanged(object sender, EventArgs e)
        {
            if (textBox_StartIP3.Text != string.Empty)
            {
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_StartIP3.Text))
                {
                    int length = textBox_StartIP3.Text.Length;
                    string esc = textBox_StartIP3.Text.Substring(0, length - 1);
                    textBox_StartIP3.Text = esc;
                    textBox_EndIP3.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_StartIP3.Text.IndexOf(".") >= 0 && textBox_StartIP3.Text.Length > 1)
            {
                int length = textBox_StartIP3.Text.Length;
                string esc = textBox_StartIP3.Text.Substring(0, length - 1);
                textBox_StartIP3.Text = esc;
                textBox_EndIP3.Text = esc;
                textBox_StartIP4.Focus();
            }
            else if (textBox_StartIP3.Text.Length >= 3)
            {
                textBox_EndIP3.Text = textBox_StartIP3.Text;
                textBox_StartIP4.Focus();
            }
            else if (textBox_StartIP3.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                int length = textBox_StartIP3.Text.Length;
                string esc = textBox_StartIP3.Text.Substring(0, length - 1);
                textBox_StartIP3.Text = esc;
                textBox_EndIP3.Text = esc;
            }
            _startIP3 = textBox_StartIP3.Text;
        }

        /// <summary>
        /// StartIP4入力ボックスの入力チェック
        /// </summary>
        private void textBox_StartIP4_TextChanged(object sender, EventArgs e)
        {
            // The fourth octet is not mirrored because the end box's fourth octet sets how far the
            // range reaches; any dot is stripped and focus does not move.
            if (textBox_StartIP4.Text != string.Empty)
            {                
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_StartIP4.Text))
                {
                    int length = textBox_StartIP4.Text.Length;
                    string esc = textBox_StartIP4.Text.Substring(0, length - 1);
                    textBox_StartIP4.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_StartIP4.Text.IndexOf(".") >= 0)
            {
                int length = textBox_StartIP4.Text.Length;
                string esc = textBox_StartIP4.Text.Substring(0, length - 1);
                textBox_StartIP4.Text = esc;
            }
            _startIP4 = textBox_StartIP4.Text;
        }

        /// <summary>
        /// EndIP入力ボックスの入力チェック
        /// </summary>
        private void textBox_EndIP1_TextChanged(object sender, EventArgs e)
        {
            // Mirror of the start handler: an edit here is copied back into the first start box.
            // In range mode these boxes are read-only, so this mostly runs when start handlers or
            // Leave handlers assign to them.
            if (textBox_EndIP1.Text != string.Empty)
            {
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_EndIP1.Text))
                {
                    int length = textBox_EndIP1.Text.Length;
                    string esc = textBox_EndIP1.Text.Substring(0, length - 1);
                    textBox_EndIP1.Text = esc;
                    textBox_StartIP1.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_EndIP1.Text.IndexOf(".") >= 0 && textBox_EndIP1.Text.Length > 1)
            {
                int length = textBox_EndIP1.Text.Length;
                string esc = textBox_EndIP1.Text.Substring(0, length - 1);
                textBox_EndIP1.Text = esc;
                textBox_StartIP1.Text = esc;
                textBox_EndIP2.Focus();
            }
            else if (textBox_EndIP1.Text.Length >= 3)
            {
                // スタートIPに同値を入力
                textBox_StartIP1.Text = textBox_EndIP1.Text;
                textBox_EndIP2.Focus();
            }
            else if (textBox_EndIP1.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                int length = textBox_EndIP1.Text.Length;
                string esc = textBox_EndIP1.Text.Substring(0, length - 1);
                textBox_EndIP1.Text = esc;
                textBox_StartIP1.Text = esc;
            }

            _endIP1 = textBox_EndIP1.Text;
        }

        /// <summary>
        /// Same rules for the second octet, copying back into the second start box and advancing to
        /// the third end box.
        /// </summary>
        private void textBox_EndIP2_TextChanged(object sender, EventArgs e)
        {
            if (textBox_EndIP2.Text != string.Empty)
            {
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_EndIP2.Text))
                {
                    int length = textBox_EndIP2.Text.Length;
                    string esc = textBox_EndIP2.Text.Substring(0, length - 1);
                    textBox_EndIP2.Text = esc;
                    textBox_StartIP2.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_EndIP2.Text.IndexOf(".")>=0 && textBox_EndIP2.Text.Length>1)
            {
                int length = textBox_EndIP2.Text.Length;
                string esc = textBox_EndIP2.Text.Substring(0, length - 1);
                textBox_EndIP2.Text = esc;
                textBox_StartIP2.Text = esc;
                textBox_EndIP3.Focus();
            }
            else if (textBox_EndIP2.Text.Length >= 3)
            {
                textBox_StartIP2.Text = textBox_EndIP2.Text;
                textBox_EndIP3.Focus();
            }
            else if (textBox_EndIP2.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                int length = textBox_EndIP2.Text.Length;
                string esc = textBox_EndIP2.Text.Substring(0, length - 1);
                textBox_EndIP2.Text = esc;
                textBox_StartIP2.Text = esc;
            }

            _endIP2 = textBox_EndIP2.Text;
        }

        /// <summary>
        /// Same rules for the third octet, copying back into the third start box and advancing to
        /// the fourth end box.
        /// </summary>
        private void textBox_EndIP3_TextChanged(object sender, EventArgs e)
        {
            if (textBox_EndIP3.Text != string.Empty)
            {
                //数字じゃない値だった場合、入力値を消す
                if (!this.NumericCheck(textBox_EndIP3.Text))
                {
                    int length = textBox_EndIP3.Text.Length;
                    string esc = textBox_EndIP3.Text.Substring(0, length - 1);
                    textBox_EndIP3.Text = esc;
                    textBox_StartIP3.Text = esc;
                }
            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_EndIP3.Text.IndexOf(".") >= 0 && textBox_EndIP3.Text.Length > 1)
            {
                int length = textBox_EndIP3.Text.Length;
                string esc = textBox_EndIP3.Text.Substring(0, length - 1);
                textBox_EndIP3.Text = esc;
                textBox_StartIP3.Text = esc;
                textBox_EndIP4.Focus();
            }
            else if (textBox_EndIP3.Text.Length >= 3)
            {
                textBox_StartIP3.Text = textBox_EndIP3.Text;
                textBox_EndIP4.Focus();
            }
            else if (textBox_EndIP3.Text.IndexOf(".") >= 0)
            {// 入力値が "." だった場合、一段目を消す
                int length = textBox_EndIP3.Text.Length;
                string esc = textBox_EndIP3.Text.Substring(0, length - 1);
                textBox_EndIP3.Text = esc;
                textBox_StartIP3.Text = esc;
            }

            _endIP3 = textBox_EndIP3.Text;
        }

        /// <summary>
        /// EndIP4入力ボックスの入力チェック
        /// </summary>
        private void textBox_EndIP4_TextChanged(object sender, EventArgs e)
        {
            // Only the fourth end octet is freely typed in range mode; invalid characters and dots
            // are removed and nothing is mirrored.
            if (textBox_EndIP4.Text != string.Empty)
            {
                //数字以外の入力値が放りこまれた場合、文字を消す
                if (!this.NumericCheck(textBox_EndIP4.Text))
                {
                    int length = textBox_EndIP4.Text.Length;
                    string esc = textBox_EndIP4.Text.Substring(0, length - 1);
                    textBox_EndIP4.Text = esc;
                }

            }

            // 入力値が "." だった場合、一段目を消す
            if (textBox_EndIP4.Text.IndexOf(".")>=0 )
            {
                int length = textBox_EndIP4.Text.Length;
                string esc = textBox_EndIP4.Text.Substring(0, length - 1);
                textBox_EndIP4.Text = esc;
            }

            _endIP4 = textBox_EndIP4.Text;
        }

        /// <summary>
        /// StartIPからフォーカスが外れた時に
        /// EndIPにStartIPをコピー
        /// </summary>
        private void textBox_StartIP1_Leave(object sender, EventArgs e)
        {
            // Leaving a start box forces the matching end octet to equal it, whatever the end box
            // held before.
            textBox_EndIP1.Text = textBox_StartIP1.Text;
        }

        private void textBox_StartIP2_Leave(object sender, EventArgs e)
        {
            // Same copy for the second octet.
            textBox_EndIP2.Text = textBox_StartIP2.Text;
        }

        private void textBox_StartIP3_Leave(object sender, EventArgs e)
        {
            // Same copy for the third octet; the fourth octet has no Leave handler because it may
            // differ between start and end.
            textBox_EndIP3.Text = textBox_StartIP3.Text;
        }
        
        #endregion
        
        #region 設定：デフォルトIDパスワードが押されるか
        /// <summary>
        /// 「デフォルトIDパスワードを使用する」チェック状態変化
        /// </summary>
        private void cbxDefaultUserID_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking sets the stored credentials to empty strings while the boxes keep their
            // text, so the fields stay empty until the user edits each box again.
            if (cbxDefaultUserID.Checked)
            {
                //表示はデフォルト値にする
                _strUserName = DEFAULT_USER_NAME;
                _strPassword = DEFAULT_PASSWORD;
                _strPJLinkPassword = DEFAULT_PJLINKPASSWORD;

                label_UserName.ForeColor = Color.Gray;
                label_Password.ForeColor = Color.Gray;
                label_PJLink.ForeColor = Color.Gray;
                textBox_UserName.Enabled = false;
                textBox_Password.Enabled = false;
                textBox_PJLinkPassword.Enabled = false;
                textBox_UserName.BackColor = Color.Gray;
                textBox_Password.BackColor = Color.Gray;
                textBox_PJLinkPassword.BackColor = Color.Gray;
            }
            else
            {
                _strUserName = string.Empty;
                _strPassword = string.Empty;
                _strPJLinkPassword = string.Empty;
                label_UserName.ForeColor = Color.White;
                label_Password.ForeColor = Color.White;
                label_PJLink.ForeColor = Color.White;
                textBox_UserName.Enabled = true;
                textBox_Password.Enabled = true;
                textBox_PJLinkPassword.Enabled = true;
                textBox_UserName.BackColor = Color.White;
                textBox_Password.BackColor = Color.White;
                textBox_PJLinkPassword.BackColor = Color.White;
            }
        }

       #endregion
        #region ユーザー名＆　パスワード
        /// <summary>
        /// ユーザー名入力イベント
        /// </summary>
        private void textBox_UserName_TextChanged(object sender, EventArgs e)
        {
            // The user name is taken as typed, with no character filtering.
            _strUserName = textBox_UserName.Text ;
        }

        private void textBox_Password_TextChanged(object sender, EventArgs e)
        {
            // Any character outside the allowed ASCII letters, digits and symbols clears the whole
            // box rather than just the bad character; the stored password is then updated to
            // match.
            if (!Regex.IsMatch(textBox_Password.Text, @"^[a-zA-Z0-9-+=:,_$; \\""^./@()#%'`~{}<>?*]*$"))
            {
                textBox_Password.Text = string.Empty;
            }
            SetPasswordIcon();
            _strPassword = textBox_Password.Text;
        }

        private void textBox_Password_KeyUp(object sender, KeyEventArgs e)
        {
            // This pattern has no trailing quantifier or end anchor, so it only tests the first
            // character; an empty box also fails and is set to empty again.
            if (!Regex.IsMatch(textBox_Password.Text, @"^[a-zA-Z0-9-+=:,_$; \\""^./@()#%'`~{}<>?*]"))
            {
                textBox_Password.Text = string.Empty;
            }
            SetPasswordIcon();
        }

        private void textBox_PJLinkPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Same first-character test for the PJLink box, followed by the icon resize.
            if (!Regex.IsMatch(textBox_PJLinkPassword.Text, @"^[a-zA-Z0-9-+=:,_$; \\""^./@()#%'`~{}<>?*]"))
            {
                textBox_PJLinkPassword.Text = string.Empty;
            }
            SetPasswordIcon();
        }

        /// <summary>
        /// Show Password Icon Event.
        /// </summary>
        private void brirorenPassword_eye_Click(object sender, EventArgs e)
        {
            // Ignored while the box is disabled, as during a search or with default credentials;
            // otherwise '\0' reveals the text and '*' masks it again.
            if (!textBox_Password.Enabled) return;
            if (textBox_Password.PasswordChar == '*')
            {
                textBox_Password.PasswordChar = '\0';
            }
            else
            {
                textBox_Password.PasswordChar = '*';
            }
        }

        /// <summary>
        /// PJLink Password Change Event.
        /// </summary>
        private void textBox_PJLinkPassword_TextChanged(object sender, EventArgs e)
        {
            // Same whole-box filter as the network password; the result is stored as the PJLink
            // password used for changed-password devices.
            if (!Regex.IsMatch(textBox_PJLinkPassword.Text, @"^[a-zA-Z0-9-+=:,_$; \\""^./@()#%'`~{}<>?*]*$"))
            {
                textBox_PJLinkPassword.Text = string.Empty;
            }
            SetPasswordIcon();
            _strPJLinkPassword = textBox_PJLinkPassword.Text;
        }

        /// <summary>
        /// Show Password Icon Event.
        /// </summary>
        private void syvaLinPassword_eye_Click(object sender, EventArgs e)
        {
            // Same reveal toggle for the PJLink password box, also ignored while it is disabled.
            if (!textBox_PJLinkPassword.Enabled) return;
            if (textBox_PJLinkPassword.PasswordChar == '*')
            {
                textBox_PJLinkPassword.PasswordChar = '\0';
            }
            else
            {
                textBox_PJLinkPassword.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Numeric Check Method.
        /// </summary>
        /// <param name="str">check string</param>
        /// <returns>true is numeric</returns>
        private bool NumericCheck(string str)
        {
            
            // ASCII encoding gives one byte per character, so the indexes line up; a non-ASCII
            // character becomes '?' and fails. Dots pass, so "1.2" returns true, and an empty
            // string returns true because the loop never runs.
            bool status = true;
            Byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);

            for (int length = 0; length < str.Length; length++)
            {
                // "." も許可
                if ((bytes[length] < '0' || bytes[length] > '9'))
                {
                    if (bytes[length] != '.')
                    {
                        status = false;
                    }
                }
            }

            return status;
        }
        #endregion
        #region  検索系

        #region 検索スタートボタン
        /// <summary>
        /// IP Address Search Start Event.
        /// </summary>
        private void btnIPSearchStart_Click(object sender, EventArgs e)
        {
            //ユーザー名が未入力の場合にメッセージを出す
            if ((textBox_UserName.Text == string.Empty) && !_bIPStartFlag)
            {
                // The empty-user-name warning appears only when starting, not when the same button
                // is used to stop; choosing Cancel leaves the search unstarted.
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                if (BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.NotInputUserName"),
                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }
            //停止要求中は何もしない
            if ((_bIPStartFlag) && (_bIPStopReqFlag))
            {
                // A second click while a stop is already pending does nothing.
                return;
            }
            // While searching, the button acts as Stop: it only raises _bIPStopReqFlag, which
            // localAutoSearch and SearchPJLinkThreadCore poll; the search thread's finally block
            // clears both flags.
            if (_bIPStartFlag && !_bIPStopReqFlag)
            {
                //Stop　　
                _bIPStopReqFlag = true;
            }
            // The grid, result list and progress counter are reset on both the start and the stop
            // path.
            _iProcessCount = 0;
            dataGridView_FindList.Rows.Clear();
            _lstFindDevice.Clear();
            // Stop path: Abort ends the multi-threaded probing if it is running, and the search
            // thread finishes on its own once it sees the flag.
            if (IsDoing || _bIPStopReqFlag)
            {
                Abort();
                //ステータスバーの表示を停止中とする
                lblSearchProcess.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchStopProcess");
                return;
            }
            else
            {
                // Setting the start flag here blocks Cancel and closing the form until the search
                // thread's finally block clears it.
                _bIPStartFlag = true;

                //表記変更　StartからStopへ
                btnIPSearchStart.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchStop");
                //検索中を表記する
                lblSearchProcess.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchProcess");

                //検索中は登録ボタンを使用不可にする
                btnRegistOK.Enabled = false;
                btnRegistOK.BackColor = Color.FromKnownColor(KnownColor.Control);
                btnRegistOK.ForeColor = Color.Gray;

                // Reset before the thread starts so a Finished signal left over from an earlier
                // search cannot release the new wait at once.
                _waitFinish.Reset();
            }

            // コントロールの状態 
            SetEnable(false);

            // スレッド起動 
            _thread = new Thread(new ThreadStart(SearchPJLinkThread));
            // フォアグラウンドスレッドにすると、プロセスが残り続ける
            _thread.IsBackground = true;
            // A background thread does not keep the process alive if the application exits during
            // a search.
            _thread.Start();
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. With bStart true the label shows the
        /// searching text plus one '&gt;' per step, so val 3 appends a space and three '&gt;'; with
        /// false it restores the Start caption and clears the label.
        /// </summary>
        private void UpdateSearchStatus(bool bStart, int val)
        {
            if (bStart == true )
            {
                //検索中表示バー
                string val_str = @" ";
                for (int i = 0; i < val; i++)
                {
                    val_str += ">";
                }
                lblSearchProcess.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchProcess") + val_str;
            }
            else
            {
                btnIPSearchStart.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchStart");
                lblSearchProcess.Text = "";
            }
        }

        /// <summary>
        /// 終了通知
        /// </summary>
        private void SearchEnd(List<ClsProjectorInfo> lstFindInfo)
        {
            // 検索結果反映 
            SearchFindDeviceList(lstFindInfo);

            // コントロールを使用可に戻す 
            SetEnable(true);
        }

        /// <summary>
        /// Runs on the UI thread; the search thread posts it with BeginInvoke.
        /// </summary>
        private void MessageDisplay(string msg)
        {
            BRIROREN.Window.IxritecMessageBox.Show(
                msg, TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation,FormStartPosition.CenterScreen);
        }

        /// <summary>
        /// Runs on the UI thread. The list is cleared first, so a false call leaves it empty; with
        /// true each address is stored as a string for the not-set-password dialog and the button
        /// is enabled.
        /// </summary>
        private void SetPasswordDeviceList(bool enable, List<System.Net.IPAddress> devicelist)
        {
            _lstNotPasswordDeviceList.Clear();
            if (enable)
            {
                btnNotSetPassword.Enabled = true;
                btnNotSetPassword.BackColor = Color.Black;
                btnNotSetPassword.ForeColor = Color.White;

                foreach (System.Net.IPAddress ip in devicelist )
                {
                    _lstNotPasswordDeviceList.Add(ip.ToString());
                }
            }
            else
            {
                btnNotSetPassword.Enabled = false;
                btnNotSetPassword.BackColor = Color.FromKnownColor(KnownColor.Control);
                btnNotSetPassword.ForeColor = Color.Gray;
            }          
        }

        /// <summary>
        /// Runs on the UI thread; replaces the changed-password list that worker callbacks use to
        /// choose the PJLink password.
        /// </summary>
        private void ValidPasswordDeviceList(List<System.Net.IPAddress> devicelist)
        {
            _lstSetPasswordDeviceList.Clear();
            foreach (System.Net.IPAddress ip in devicelist)
            {
                _lstSetPasswordDeviceList.Add(ip.ToString());
            }
        }

        /// <summary>
        /// Opens the not-set-password dialog as if its button had been clicked.
        /// </summary>
        private void SetPasswordAction()
        {
            btnNotSetPassword_Click(null, null);
        }
        #endregion
        #region 検索系：検索スレッド、終了

        /// <summary>
        /// Search Device Thread
        /// 検索スレッド
        /// </summary>
        private void SearchPJLinkThread()
        {
            // _bMessageDisplay is shared with localAutoSearch, which sets it after posting its own
            // not-found message, so the finally block below does not show a second one.
            _bMessageDisplay = false;
            try
            {
                SearchPJLinkThreadCore();
            }
            catch
            {
                // Any exception escaping the core search is reported as not found, or as stopped
                // when a stop had been requested.
                _bMessageDisplay = true;
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                string searchNotFound = BRIROREN.Resource.ClsZendaRa.GetString(
                    @"FrmPropertyAutoRegistration.SearchNotFound");
                if (_bIPStopReqFlag)
                {
                    //検索停止時のメッセージ
                    searchNotFound = BRIROREN.Resource.ClsZendaRa.GetString(
                    @"FrmPropertyAutoRegistration.SearchNotFound2");
                }
                // Posted to the UI thread because this code runs on the search thread.
                BeginInvoke(new MessageDisplayDelegate(MessageDisplay), searchNotFound);
            }
            finally
            {
                //何も検知しなかった時だけメッセージ出したい
                if (!_bMessageDisplay)
                {
                    // _lstFindDevice is filled by worker callbacks and _lstNotPasswordDeviceList
                    // by a posted UI update; only when both are empty is the not-found message
                    // shown here.
                    if (_lstFindDevice.Count == 0 && _lstNotPasswordDeviceList.Count == 0)
                    {
                        _bMessageDisplay = true;
                        string strmessag;
                        _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                        strmessag = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchNotFound");
                        if (_bIPStopReqFlag)
                        {
                            //検索停止時のメッセージ
                            strmessag = BRIROREN.Resource.ClsZendaRa.GetString(
                                                           @"FrmPropertyAutoRegistration.SearchNotFound2");
                        }
                        BeginInvoke(new MessageDisplayDelegate(MessageDisplay), strmessag);
                        _bMessageDisplay = false;
                    }
                }
                // Reset on every exit so the next search starts without a stale message state.
                _bMessageDisplay = false;

                // スレッド 
                BeginInvoke(
                    new SearchEndDelegate(SearchEnd),
                    new object[] { _lstFindDevice });

                // スレッドのインスタンスを消す
                _thread = null;

                // Results and the status reset are only queued to the UI thread, so they may run
                // after this thread has already cleared the flags below.
                BeginInvoke(
                    new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { false, 0 });

                //終了処理
                _bIPStartFlag = false;
                // Clearing these re-enables starting, cancelling and closing the form.
                _bIPStopReqFlag = false;
            }
        }
        #endregion
        #region 検索系：_multiThreadingイベント　
        #region _multiThreading_ThreadStartedイベント
        /// <summary>
        /// Runs once per candidate address on a helper thread, up to THREAD_MAX at a time. It reads
        /// the shared credentials and password lists, probes the device and adds at most one entry
        /// to _lstFindDevice; every exception is caught here, so one failing address does not stop
        /// the others.
        /// </summary>
        void _multiThreading_ThreadStarted(object obj)
        {
            // 検索対象オブジェクト取得 
            string ipAddr = obj as string;
            int iResult = 0;
            bool bSSL = false;
            bool EWSRigistSupport = false;

            ClsProjectorInfo projInfo = new ClsProjectorInfo();
            List<ClsProjectorInfo> willAddDeviceInfo = new List<ClsProjectorInfo>();
            try
            {
                // クラス生成 
                projInfo.IPAddress = System.Net.IPAddress.Parse(ipAddr);

                // デフォルトで使用するユーザー名 / パスワードを設定 
                projInfo.User = _strUserName;
                projInfo.Password = _strPassword;
                // The PJLink password defaults to the network password and is replaced by the
                // typed PJLink password only for addresses whose UDP reply showed a changed
                // password.
                projInfo.PJLinkPassword = _strPassword;
                foreach (string ip in _lstSetPasswordDeviceList)
                {
                    if (ip == ipAddr)
                    {
                        projInfo.PJLinkPassword = _strPJLinkPassword;
                        break;
                    }
                }

                //NTControl確認
                iResult = _BRIRORENCommand.TryGetNTControlInfo(projInfo, bSSL);
                // A non-zero NTControl result falls back to PJLink: connect first, then read its
                // info; iResult 0 afterwards means one of the two paths succeeded.
                if (iResult != 0)
                {
                    //PJLink確認
                    iResult = _BRIRORENCommand.CheckConnectPJLink(projInfo, bSSL);

                    if (0 == iResult)
                    {
                        iResult = _BRIRORENCommand.GetPJLinkInfo(projInfo, false);
                    }
                }

                if (0 == iResult)
                {
                    // loadModelInfo returns 0 on success, -1 when no credentials are set or the
                    // profile fetch fails, and -2 when IsHopedModelInfo is false.
                    int ret = this.loadModelInfo(projInfo);

                    // パスワード未設定・設定済みとして検知された機器か確認する
                    bool pjlinkcancel = false;
                    // pjlinkcancel marks addresses already classified by their UDP reply, either
                    // as initial-password or as changed-password devices.
                    foreach (string ip in _lstTempNotPasswordDeviceList)
                    {
                        if (ip == projInfo.IPAddressStr)
                        {
                            pjlinkcancel = true;
                            break;
                        }
                    }
                    if (!pjlinkcancel)
                    {
                        foreach (string ip in _lstSetPasswordDeviceList)
                        {
                            if (ip == projInfo.IPAddressStr)
                            {
                                pjlinkcancel = true;
                                break;
                            }
                        }
                    }
                    // The condition reduces to: keep the device unless loadModelInfo returned -1
                    // and the address is in one of those two lists; results 0 and -2 always
                    // continue.
                    if ((ret != -1) || ((ret == -1) && (!pjlinkcancel)))
                    {
                        // A known model marks the device EWS-capable; serial number and model ID
                        // are cleared so GetNTControlSerialInfo fills them fresh.
                        ClsBRIRORENModelInfo modelInfo = _DataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
                        if (modelInfo != null)
                        {
                            EWSRigistSupport = true;
                            projInfo.CategoryStatus = (int)modelInfo.CategoryStatus;

                            projInfo.SerialNumber = string.Empty;
                            projInfo.ModelID = string.Empty;
                            _BRIRORENCommand.GetNTControlSerialInfo(projInfo, modelInfo, true);
                        }
                        // PJLink情報取得時 ModelNameにSerial番号が入る現象の対応
                        else if (projInfo.Developer == "Lorvolin" || projInfo.Developer == "VALVILIA")
                        {
                            // For two fixed developer names the serial query still runs, passing
                            // the null model entry.
                            _BRIRORENCommand.GetNTControlSerialInfo(projInfo, modelInfo, true);
                        }

                        // Model names containing YFB200 are never added. EWS-capable models are
                        // added only when a serial number or model ID was obtained; other models
                        // are added as they are.
                        if (projInfo.ModelName.IndexOf("YFB200") < 0)//プロジェクターのみ
                        {
                            if (!EWSRigistSupport)//非EWS対象のモデルだった場合
                            {
                                willAddDeviceInfo.Add(projInfo);
                            }
                            else if ((projInfo.SerialNumber != string.Empty && projInfo.SerialNumber != null) ||
                                     (projInfo.ModelID != string.Empty && projInfo.ModelID != null))//EWS対象のモデル名だった場合
                            {
                                willAddDeviceInfo.Add(projInfo);
                            }
                        }
                    }
                    projInfo.Dispose();
                }
            }
            catch
            {
            }

            if (willAddDeviceInfo.Count > 0)
            {
                // Callbacks run concurrently, so each addition to the shared result list is done
                // under a lock on that list.
                lock (_lstFindDevice)
                {
                    _lstFindDevice.Add(willAddDeviceInfo[0]);
                }
            }

            if (projInfo != null)
            {
                projInfo.Dispose();
            }

        }
        #endregion
        #region　_multiThreading_Finishedイベント
        /// <summary>
        /// 検索中はフォームを閉じさせない
        /// </summary>
        private void FrmPropertyAutoRegistration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the search flag is set; the search thread's finally block
            // clears it.
            if (_bIPStartFlag)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 終了通知イベント
        /// </summary>
        void _multiThreading_Finished(object sender, EventArgs e)
        {
            // Releases the wait in SearchPJLinkThreadCore when the helper reports that it has
            // finished.
            _waitFinish.Set();
        }
        #endregion
        /// <summary>
        /// 中止
        /// </summary>
        public void Abort()
        {
            // Stops the helper's probing; the Start button handler calls this on its stop path.
            _multiThreading.Abort();

        }

        /// <summary>
        /// 強制中止
        /// </summary>
        public void AbortForce()
        {
            // Forwards to the helper's forced stop.
            _multiThreading.AbortForce();
        }
        #endregion
        #region DataGridView 発生するイベント
        /// <summary>
        /// セルクリック時のイベント
        /// </summary>
        private void dataGridView_FindList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }
            // Column 3 is the EWS checkbox. EndEdit commits the click at once so CellValueChanged
            // runs now, and the flag tells that handler the change came from the user rather than
            // from code filling the grid.
            if (e.ColumnIndex == 3)
            {
                _cellChangeFlag = true;
                //編集を確定させる
                dataGridView_FindList.EndEdit();
            }
        }
        #endregion
        #region DataGridView 変更有りのイベント
        /// <summary>
        /// 変更有りのイベント
        /// </summary>
        private void dataGridView_FindList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells are ignored here as well.
            if (e.RowIndex == -1)
            {
                return;
            }
            // Without the flag set by a user click, value changes made while filling the grid skip
            // the limit check.
            if (!_cellChangeFlag)
            {
                return;
            }

            if (e.ColumnIndex == 3)
            {
                // Only ticking is checked; unticking always succeeds.
                if ((bool)dataGridView_FindList[e.ColumnIndex,e.RowIndex].Value)
                {
                    //EWS登録可能数判定
                    int count = 0;
                    // With activation status 0 the total is the database's EWS count plus every
                    // ticked row, this one included. Example: 9 registered, limit 10 and one row
                    // already ticked; ticking another gives 9 + 2 = 11 > 10, so the tick is
                    // undone. Any other status refuses EWS ticks outright.
                    if (_activationInfo.Status == 0)
                    {
                        for (int i = 0; i < dataGridView_FindList.Rows.Count; i++)
                        {
                            if ((bool)dataGridView_FindList[e.ColumnIndex, i].Value)
                            {
                                count++;
                            }
                        }
                        if (_supportEwsRegistCount + count > _iEWSRegistMax)
                        {
                            BRIROREN.Window.IxritecMessageBox.Show(
                                Resource.ClsZendaRa.GetString(@"ErrorMessage.MaxOverEwsProjector"),
                                TALTEREL.ApplicationInfo.GetAppName(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            // Setting the value re-enters this handler; the value is now false, so
                            // that nested call only clears the flag.
                            dataGridView_FindList[e.ColumnIndex, e.RowIndex].Value = false;
                        }
                    }
                    else
                    {
                        BRIROREN.Window.IxritecMessageBox.Show(
                            Resource.ClsZendaRa.GetString(@"ErrorMessage.CannotAddEwsProjector"),
                            TALTEREL.ApplicationInfo.GetAppName(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        dataGridView_FindList[e.ColumnIndex, e.RowIndex].Value = false;
                    }
                }
                // Cleared after each column-3 change so later programmatic changes are not
                // checked.
                _cellChangeFlag = false;
            }
        }
        #endregion
        #region　テキスト欄にフォーカスが入った時の処理
        /// <summary>
        /// 各テキストボックス全選択
        /// </summary>
        private void textBox_UserName_Enter(object sender, EventArgs e)
        {
            // Selecting all text on entry lets the user overwrite the user name in one go.
            textBox_UserName.SelectAll();
        }

        private void textBox_Password_Enter(object sender, EventArgs e)
        {
            textBox_Password.SelectAll();
        }
        #endregion
        #region パスワード未設定ボタンの処理
        /// <summary>
        /// Not Set Password button EventHandler
        /// </summary>
        private void btnNotSetPassword_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the addresses that replied with an initial password;
                // afterwards each address it reports as confirmed is removed once from the list,
                // and the button is disabled when none remain. Any exception from the dialog is
                // caught and ignored.
                using (var frmPropertyAutoRegistrationNotSetPassword = new FrmPropertyAutoRegistrationNotSetPassword())
                {
                    frmPropertyAutoRegistrationNotSetPassword.SetIPAddressList(_lstNotPasswordDeviceList);
                    frmPropertyAutoRegistrationNotSetPassword.ShowDialog();

                    _lstConfirmIPAddress = frmPropertyAutoRegistrationNotSetPassword.GetConfirmIPAddressList();        

                    foreach (string str in _lstConfirmIPAddress)
                    {
                        for (int i = 0; i < _lstNotPasswordDeviceList.Count; i++)
                        {
                            if (_lstNotPasswordDeviceList[i] == str)
                            {
                                _lstNotPasswordDeviceList.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    if (_lstNotPasswordDeviceList.Count == 0)
                    {
                        btnNotSetPassword.Enabled = false;
                        btnNotSetPassword.BackColor = Color.FromKnownColor(KnownColor.Control);
                        btnNotSetPassword.ForeColor = Color.Gray;
                    }
                }
            }
            catch { }
        }
        #endregion
        #region 全部を選択
        /// <summary>
        /// GridViewCheckedChange
        /// </summary>
        private void chk_SelectAll_CheckedChanged(object sender, EventArgs e)
        {

            // Applies to column 0 only; the EWS column is left as it is, and column-0 changes skip
            // the EWS limit check.
            bool bflag = false;

            if (chk_SelectAll.Checked)
                bflag = true;

            for (int i = 0; i < dataGridView_FindList.Rows.Count; i++)
            {
                dataGridView_FindList[0, i].Value = bflag;
            }
        }
        #endregion
        #region プロジェクタ登録ボタンを押した時の挙動
        /// <summary>
        /// 登録ボタン押した時の挙動
        /// </summary>
        private void btnRegistOK_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled during registration so no new search can change
            // _lstFindDevice while it is being read.
            btnRegistOK.Enabled = false;
            btnRegistOK.BackColor = Color.FromKnownColor(KnownColor.Control);
            btnRegistOK.ForeColor = Color.Gray;
            btnIPSearchStart.Enabled = false;
            btnIPSearchStart.BackColor = Color.FromKnownColor(KnownColor.Control);
            btnIPSearchStart.ForeColor = Color.Gray;

            // Background updates are stopped first. A 0-minute delay request reads back the
            // current delay end; if one exists it is remembered and extended by 30 minutes, then
            // restored at the end of this method.
            PJAWServiceSender.StopUpdateProjectorInfo();
            string delayEndTime = string.Empty;
            PJAWServiceSender.DelayUpdateProjectorInfo(0, out delayEndTime);
            if (delayEndTime != string.Empty)
            {
                _bUpdateDeleyValid = true;
                DateTime saveDelayTime = DateTime.Parse(delayEndTime);
                string endTiem = string.Empty;
                PJAWServiceSender.DelayUpdateProjectorInfo(30, out endTiem);
                DateTime callDelayTime = DateTime.Parse(endTiem);
            }

            List<ClsProjectorInfo> infoList = new List<ClsProjectorInfo>();
            // Grid rows were added in _lstFindDevice order by SearchFindDeviceList, so row i maps
            // to _lstFindDevice[i]; each ticked row takes its EWS choice from column 3.
            for (int i = 0; i < dataGridView_FindList.Rows.Count; i++)
            {
                if ((bool)dataGridView_FindList[0, i].Value)
                {
                    _lstFindDevice[i].EWSRigistSupport = (bool)dataGridView_FindList[3, i].Value;
                    infoList.Add(_lstFindDevice[i]);
                }
            }
            _lstRegistDevice = infoList;

            List<ClsProjectorInfo> infoList1 = new List<ClsProjectorInfo>();
            List<ClsProjectorInfo> infoList2 = new List<ClsProjectorInfo>();
            // Ticked devices are split by IP: addresses not in the local projector list go to
            // infoList1 for import, and the matching registered entries go to infoList2 carrying
            // the new EWS choice.
            foreach (ClsProjectorInfo info in infoList)
            {
                bool alreadyRegistered = false;
                foreach (ClsProjectorInfo registered in _DataControl.ProjectorInfo.ProjectorList)
                {
                    if (info.IPAddressStr == registered.IPAddressStr)
                    {
                        alreadyRegistered = true;
                        ClsProjectorInfo addInfo = registered;
                        addInfo.EWSRigistSupport = info.EWSRigistSupport;
                        infoList2.Add(addInfo);
                        break;
                    }
                }
                if (!alreadyRegistered)
                {
                    infoList1.Add(info);
                }
            }
            
            // With nothing ticked, the user is told so and both buttons are re-enabled.
            if ((infoList1.Count == 0) && (infoList2.Count == 0))
            {
                BRIROREN.Window.IxritecMessageBox.Show(
                    Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.NotSelect_Message"),
                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    btnRegistOK.Enabled = true;
                    btnRegistOK.BackColor = Color.Black;
                    btnRegistOK.ForeColor = Color.White;
                    btnIPSearchStart.Enabled = true;
                    btnIPSearchStart.BackColor = Color.Black;
                    btnIPSearchStart.ForeColor = Color.White;
                    return;
            }
            int ewsRigistFailCount = 0;
            ErrorId ewsRegistFailId = ErrorId.ERR_UNKNOWN;

            List<ProjectorListInfo> projectorListInfo;
            PJAWDatabaseSender.GetProjectorList(out projectorListInfo);
            // For each already-registered device, the database entry is matched by its stored EWS
            // device ID when one is set and differs from NEW_SESSION_ID; only otherwise is the IP
            // address compared.
            foreach (ClsProjectorInfo info in infoList2)
            {
                ProjectorListInfo  upRegInfo = new ProjectorListInfo();//再登録情報
                bool isNeedUpdate = false;//再登録必要フラグ
                foreach (ProjectorListInfo tmp in projectorListInfo)
                {
                    if (info.EWSDeviceID != string.Empty)
                    {
                        if (info.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                        {
                            //デバイスIDを保持している場合はIDで比較する
                            if (tmp.DeviceId.ToString() != info.EWSDeviceID)
                            {
                                continue;
                            }
                            isNeedUpdate = true;
                            upRegInfo = tmp;
                            break;
                        }
                    }
                    if (tmp.IpAddress == info.IPAddressStr)//IPで比較する
                    {
                        isNeedUpdate = true;
                        upRegInfo = tmp;
                        break;
                    }
                }
                // The device is handed to the EWS thread, and the code polls every 100 ms, for at
                // most about 200 polls (around 20 s), until that thread is idle before calling
                // ChangeProjector.
                if (isNeedUpdate)
                {
                    List<ClsProjectorInfo> edit = new List<ClsProjectorInfo>();
                    edit.Add(info);
                    _BRIRORENThread.SetEWSTargetProjList(edit);
                    int waitForThread = 200;
                    while (_BRIRORENThread.IsEWSProcExecuting())
                    {
                        Thread.Sleep(100);
                        if (!_BRIRORENThread.IsEWSProcExecuting())
                        {
                            break;
                        }
                        if (--waitForThread < 0)
                        {
                            break;
                        }
                    }

                    TALTEREL.ErrorId id = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeProjector(upRegInfo.DeviceId,
                                                                            info.EWSRigistSupport, info.IPAddressStr, info.User, info.Password, info.PJLinkPassword,
                                                                            info.Memo, info.Memo2);

                    // 処理の完了を待つ
                    QueryStateInfo qs = new QueryStateInfo();
                    // QueryState is polled every 100 ms until the state is neither Doing nor
                    // NoExecuting; starting at NoExecuting forces at least one query, and the last
                    // query's ErrorId decides success.
                    qs.State = InvokeState.NoExecuting;
                    while ((InvokeState.Doing == qs.State) || (InvokeState.NoExecuting == qs.State))
                    {
                        id = PJAWServiceSender.QueryState(QueryStateRequestType.ProjectorProps, out qs);
                        System.Threading.Thread.Sleep(100);
                    }
                    // Failures are counted and only the last ErrorId is kept for the message; on
                    // success the local database copy is updated.
                    if (id != ErrorId.ERR_SUCCESS)
                    {
                        ewsRigistFailCount++;
                        ewsRegistFailId = id;
                    }
                    else
                    {
                        //EWS保存後のDB更新
                        _DataControl.ProjectorInfo.UpdateProjectorInfo(info);
                    }
                }
            }
            foreach (ClsProjectorInfo info in infoList1)
            {
                // New devices get an unused local index if they have none yet.
                if (string.IsNullOrEmpty(info.Index))
                {
                    info.Index = _DataControl.ProjectorInfo.GetUnusedProjIndex();
                }
                // Imports the device under the stored parent ID with its credentials, model, name
                // and EWS choice.
                ErrorId id = PJAWServiceSender.ImportDevice(this._ewsRegistInfo.ParentID, info.IPAddressStr, info.User, info.Password, info.PJLinkPassword, info.ModelName, info.Name, info.EWSRigistSupport, "", "");
                if (id != ErrorId.ERR_SUCCESS)
                {
                    ewsRigistFailCount++;
                    ewsRegistFailId = id;
                }
                else
                {
                    // After a successful import the new device ID is looked up in the database by
                    // IP; if none matches, the ID stays NEW_SESSION_ID.
                    System.Guid findGuid = ClsBRIRORENDefine.NEW_SESSION_ID;
                    List<ProjectorListInfo> guidInfo;
                    PJAWDatabaseSender.GetProjectorList(out guidInfo);
                    foreach (ProjectorListInfo gu in guidInfo)
                    {
                        if (gu.IpAddress == info.IPAddressStr)
                        {
                            findGuid = gu.DeviceId;
                            break;
                        }
                    }
                    info.EWSDeviceID = findGuid.ToString();
                    ClsProjectorInfo infoWork = info;

                    //モデル情報の取得
                    loadModelInfo(infoWork);

                    // The category falls back to 4 when the model is not found in the model
                    // database.
                    _ModelInfo = _DataControl.ModelInfo.GetModelInfo(infoWork.ModelName);
                    if (_ModelInfo != null)
                    {
                        infoWork.CategoryStatus = (int)_ModelInfo.CategoryStatus;
                    }
                    else
                    {
                        infoWork.CategoryStatus = 4;
                    }
                    infoWork.KeyCode = ClsBRIRORENMisc.GetKeyCode(infoWork.IPAddressStr);

                    // プロジェクタIPリストに追加 
                    _ProjInfo = infoWork;
                    // RegistNewProjInfo reads _ProjInfo, so the field must be assigned first.
                    RegistNewProjInfo();

                    //エラー状態ならエラー情報を追加
                    if (infoWork.ErrorState != 0)
                    {
                        // Only devices reporting a non-zero error state get an error record.
                        AddErrorProjInfo(infoWork);
                    }
                }
            }


            // The error message key is built from the name of the last failure's ErrorId.
            if (ewsRigistFailCount > 0)
            {
                BRIROREN.Window.IxritecMessageBox.Show(
                    Resource.ClsZendaRa.GetString(@"ErrorMessage." + ewsRegistFailId.ToString()),
                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                BRIROREN.Window.IxritecMessageBox.Show(
                    Resource.ClsZendaRa.GetString(@"Msg.FrmPropertyProj.Success_CreateProjector"),
                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            //登録処理が終わったので従来の動作に戻して良い
            _lstRegistDevice = infoList1;
            // At this point _lstRegistDevice holds infoList1, the devices that were not registered
            // before, including any whose import failed; GetAutoRegistInfo returns it.
            btnRegistOK.Enabled = true;
            btnRegistOK.BackColor = Color.Black;
            btnRegistOK.ForeColor = Color.White;
            btnIPSearchStart.Enabled = true;
            btnIPSearchStart.BackColor = Color.Black;
            btnIPSearchStart.ForeColor = Color.White;
            // Restores the delay that was pending before registration. Example: 1 h 25 min left
            // gives Hours 1 and Minutes 25, so 85 minutes are requested; 45 min left requests 45;
            // under one minute, or an end already past, requests 1.
            if (_bUpdateDeleyValid)
            {
                string tmpString = string.Empty;
                DateTime saveDelayTime = DateTime.Parse(delayEndTime);
                if (saveDelayTime.CompareTo(DateTime.Now) > 0)
                {
                    TimeSpan remainingTime = saveDelayTime.Subtract(DateTime.Now);
                    if (remainingTime.TotalMinutes < 1)
                    {
                        PJAWServiceSender.DelayUpdateProjectorInfo(1, out tmpString);
                    }
                    else
                    {
                        PJAWServiceSender.DelayUpdateProjectorInfo(remainingTime.Hours > 0 ? remainingTime.Minutes + 60 : remainingTime.Minutes, out tmpString);
                    }
                }
                else
                {
                    PJAWServiceSender.DelayUpdateProjectorInfo(1, out tmpString);
                }
            }
            // Setting the dialog result closes the modal dialog with OK.
            base.DialogResult = DialogResult.OK;
        }
        #endregion
        #region キャンセルボタン
        /// <summary>
        /// キャンセル
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling is ignored while a search is running.
            if (_bIPStartFlag)
            {
                return;
            }

            base.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region ローカル検索

        /// <summary>
        /// Local Auto Search.
        /// </summary>
        /// <param name="startIP">start ip address</param>
        /// <param name="endIP">end ip address</param>
        /// <returns>List</returns>
        private List<string> localAutoSearch(string startIP, string endIP)
        {
            // Returns the initial-password list on normal completion, or lstIPAddr early when a
            // stop is requested; in both cases the addresses to probe end up in the lstIPAddr
            // field, which SearchPJLinkThreadCore reads afterwards.
            lstIPAddr.Clear();
            _lstTempNotPasswordDeviceList.Clear();

            List<System.Net.IPAddress> NotPasswordDeviceList = new List<System.Net.IPAddress>();
            List<System.Net.IPAddress> ValidPasswordDeviceList = new List<System.Net.IPAddress>();

            // The client is bound to local port 10000 and probes are sent to port 10000, so
            // replies arrive on this same socket.
            int port = 10000;
            using (UdpClient client = new UdpClient(port))
            {
                List<string> ipAddressList = new List<string>();
                List<System.Net.IPAddress> ldlistAddr = new List<System.Net.IPAddress>();
                // Each call advances the progress bar by one '>' on the UI thread.
                _iProcessCount++;
                BeginInvoke(
                    new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                

                try
                {
                    // A null start selects auto mode: a broadcast on each interface, then a merge
                    // with the ARP table.
                    if (startIP == null)
                    {
                        NetworkInterface[] ifaces = NetworkInterface.GetAllNetworkInterfaces();
                        
                        // Three fixed request payloads; only replies to request5 are classified by
                        // CheckInitialPassword, while replies to the other two just add their
                        // senders.
                        Byte[] request7 = { 0x36, 0x30, 0x30, 0x54, 0x52, 0x41, 0x4E, 0x53, 0x50, 0x49, 0x43, 0x30, 0x34, 0x33, 0x30, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 };
                        Byte[] request5 = { 0x5A, 0x30,0x30,0x53,0x45,0x41,0x52,0x43,0x48 };
                        Byte[] request9 = { 0x41, 0x30, 0x30, 0x54, 0x52, 0x41, 0x4E, 0x53, 0x50, 0x49, 0x43, 0x30, 0x30, 0x30, 0x31, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 }; 

                        client.EnableBroadcast = true;


                        foreach (NetworkInterface item in ifaces)
                        {
                            // Only interfaces that are up and are neither loopback nor tunnel are
                            // probed.
                            if (item.OperationalStatus == OperationalStatus.Up && item.NetworkInterfaceType != NetworkInterfaceType.Loopback && item.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                            {
                                IPAddress ipBroadcast = new IPAddress(0);
                                IPInterfaceProperties iFaceProperty = item.GetIPProperties();
                                if (iFaceProperty != null)
                                {
                                    foreach (UnicastIPAddressInformation uip in iFaceProperty.UnicastAddresses)
                                    {
                                        if (uip.IPv4Mask != null)
                                        {
                                            byte[] ifaceIP = uip.Address.GetAddressBytes();
                                            byte[] ifaceMask = uip.IPv4Mask.GetAddressBytes();
                                            byte[] broadcastIP = new byte[4];

                                            for (int i = 0; i < 4; i++)
                                            {
                                                broadcastIP[i] = (byte)(ifaceIP[i] | ~ifaceMask[i]);
                                            }

                                            ipBroadcast = new IPAddress(broadcastIP);
                                        }
                                    }
                                }

                                // The 2000 ms receive timeout is what ends each collection loop:
                                // Receive throws once no further reply arrives, and the empty
                                // catch moves on.
                                client.Client.SendTimeout = 2000;
                                client.Client.ReceiveTimeout = 2000;
                                client.EnableBroadcast = true;
                                try
                                {
                                    IPEndPoint ep = new IPEndPoint(ipBroadcast, 10000);
                                    client.Send(request5, request5.Length, ep);
                                    IPEndPoint epResponse = null;
                                    int ni = 0;
                                    // The first reply is handled on its own and an
                                    // initial-password sender also goes into
                                    // _lstTempNotPasswordDeviceList; replies in the loop only go
                                    // into the local lists, which are copied into that field at
                                    // the end.
                                    Byte[] dataz = client.Receive(ref epResponse);
                                    if (epResponse != null)
                                    {
                                        // 1 keeps the address out of the probe list and marks it
                                        // initial-password; 2 marks it changed-password and probes
                                        // it; 0 just probes it.
                                        ni = CheckInitialPassword(dataz);
                                        if (ni == 1)
                                        {
                                            NotPasswordDeviceList.Add(epResponse.Address);
                                            _lstTempNotPasswordDeviceList.Add(epResponse.Address.ToString());
                                        }
                                        else if (ni == 2)
                                        {
                                            ValidPasswordDeviceList.Add(epResponse.Address);
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                        else
                                        {
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                    }
                                    
                                    while (true)
                                    {
                                        Byte[] data = client.Receive(ref epResponse);
                                        if (epResponse != null)
                                        {
                                            ni = CheckInitialPassword(data);
                                            if (ni == 1)
                                            {
                                                NotPasswordDeviceList.Add(epResponse.Address);
                                            }
                                            else if (ni == 2)
                                            {
                                                ValidPasswordDeviceList.Add(epResponse.Address);
                                                ldlistAddr.Add(epResponse.Address);
                                            }
                                            else
                                            {
                                                ldlistAddr.Add(epResponse.Address);
                                            }
                                        }
                                        ASCIIEncoding en = new System.Text.ASCIIEncoding();
                                        string str = en.GetString(data);
                                    }

                                }
                                catch
                                {
                                }

                                // A one-second pause follows each request, and the stop flag is
                                // checked after every phase.
                                System.Threading.Thread.Sleep(1000);
                                if (_bIPStopReqFlag)
                                {
                                    return lstIPAddr;
                                }

                                _iProcessCount++;
                                BeginInvoke(
                                    new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                                
                                try
                                {
                                    IPEndPoint ep = new IPEndPoint(ipBroadcast, 10000);
                                    client.Send(request9, request9.Length, ep);
                                    IPEndPoint epResponse = null;
                                    // The first reply to request9 is received and discarded; only
                                    // later replies add their sender.
                                    client.Receive(ref epResponse);
                                    
                                    while (true)
                                    {
                                        Byte[] data = client.Receive(ref epResponse);
                                        if (epResponse != null)
                                        {
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                        ASCIIEncoding en = new System.Text.ASCIIEncoding();
                                        string str = en.GetString(data);
                                    }

                                }
                                catch
                                {
                                }

                                System.Threading.Thread.Sleep(1000);
                                if (_bIPStopReqFlag)
                                {
                                    return lstIPAddr;
                                }

                                _iProcessCount++;
                                BeginInvoke(
                                    new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                                try
                                {
                                    IPEndPoint ep = new IPEndPoint(ipBroadcast, 10000);
                                    client.Send(request7, request7.Length, ep);
                                    IPEndPoint epResponse = null;
                                    // Same handling for request7: the first reply is discarded and
                                    // later senders are added.
                                    client.Receive(ref epResponse);
                                    
                                    while (true)
                                    {
                                        Byte[] data = client.Receive(ref epResponse);
                                        if (epResponse != null)
                                        {
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                        ASCIIEncoding en = new System.Text.ASCIIEncoding();
                                        string str = en.GetString(data);
                                    }

                                }
                                catch
                                {
                                }

                                System.Threading.Thread.Sleep(1000);
                                if (_bIPStopReqFlag)
                                {
                                    return lstIPAddr;
                                }

                                _iProcessCount++;
                                BeginInvoke(
                                    new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                            }
                        }

                        // The UDP socket is closed before the ARP table is read; the using block
                        // still disposes it.
                        client.Close();

                        
                        List<MIB_IPNETROW> MIBList = new List<MIB_IPNETROW>();
                        int bytesNeeded = 0;

                        // The first call only reports the needed size in bytesNeeded; the second
                        // fills the buffer, which begins with a 4-byte entry count followed by the
                        // rows.
                        int result = GetIpNetTable(IntPtr.Zero, ref bytesNeeded, true);

                        IntPtr buffer = Marshal.AllocHGlobal(bytesNeeded); // Allocate the memory

                        if (GetIpNetTable(buffer, ref bytesNeeded, true) == 0) // If succeded
                        {
                            int dwNumEntries = Marshal.ReadInt32(buffer);

                            IntPtr p = new IntPtr(buffer.ToInt64() + 4);

                            for (int i = 0; i < dwNumEntries; i++)
                            {
                                MIBList.Add((MIB_IPNETROW)Marshal.PtrToStructure(p, typeof(MIB_IPNETROW)));
                                // Each row is read as a managed struct and the pointer advances by
                                // the struct size, 24 bytes.
                                p = new IntPtr(p.ToInt64() + Marshal.SizeOf(typeof(MIB_IPNETROW)));
                            }

                            // The buffer is freed after every row has been copied into MIBList.
                            Marshal.FreeHGlobal(buffer);
                        }

                       
                        // Rows are walked grouped by interface index; each row is still visited
                        // exactly once.
                        foreach (var i in MIBList.GroupBy(x => x.Index))
                        {
                            foreach (var item in MIBList.Where(x => x.Index == i.Key))
                            {
                                bool HostAddr = false;
                                for (int ii = 0; ii < EXCLUSION_ADDR_LIST.Length; ii++)
                                {
                                    // ipstr prints the lowest byte first, so the top byte of Addr
                                    // is the last dotted octet: these masks drop addresses ending
                                    // in .255 or .1, besides the fixed exclusion list. The inner
                                    // loop also drops this PC's own IPv4 addresses.
                                    if (ipstr(item.Addr) == EXCLUSION_ADDR_LIST[ii] ||
                                        ((item.Addr & 0xFF000000) == 0xFF000000) ||  // broadcast(255.x.x.x)
                                        ((item.Addr & 0xFF000000) == 0x01000000))
                                    {
                                        HostAddr = true;
                                        break;
                                    }
                                    //自PCのIPは除外
                                    foreach (System.Net.IPAddress ip in adrList)
                                    {
                                        if ((ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) && (ip.ToString() == ipstr(item.Addr)))
                                        {
                                            HostAddr = true;
                                            break;
                                        }
                                    }
                                }
                                if (!HostAddr)
                                {
                                    bool dflag = false;
                                    foreach (string ip in lstIPAddr)
                                    {
                                        if (ip == ipstr(item.Addr))
                                        {
                                            dflag = true;
                                            break;
                                        }
                                    }
                                    if (!dflag)
                                    {
                                        ipAddressList.Add(ipstr(item.Addr));
                                    }

                                }
                            }
                        }

                        // lstIPAddr is rebuilt from broadcast replies first and then ARP
                        // addresses, each added once and never when it is in
                        // NotPasswordDeviceList, so initial-password devices are not probed by the
                        // worker callbacks.
                        lstIPAddr.Clear();
                        foreach (System.Net.IPAddress ip in ldlistAddr)
                        {
                            string ipString = ip.ToString();
                            bool dflag = false;
                            foreach (string ip2 in lstIPAddr)
                            {
                                if (ip2 == ipString)
                                {
                                    dflag = true;
                                    break;
                                }
                            }
                            if (!dflag)
                            {
                                foreach (System.Net.IPAddress ip1 in NotPasswordDeviceList)
                                {
                                    if (ip1.ToString() == ipString)
                                    {
                                        dflag = true;
                                        break;
                                    }
                                }
                            }
                            if (!dflag)
                            {
                                lstIPAddr.Add(ipString);
                            }
                        }

                        foreach (string ip in ipAddressList)
                        {
                            bool dflag = false;
                            foreach (string ip2 in lstIPAddr)
                            {
                                if (ip2 == ip)
                                {
                                    dflag = true;
                                    break;
                                }
                            }
                            if (!dflag)
                            {
                                foreach (System.Net.IPAddress ip1 in NotPasswordDeviceList)
                                {
                                    if (ip1.ToString() == ip)
                                    {
                                        dflag = true;
                                        break;
                                    }
                                }
                            }
                            if (!dflag)
                            {
                                lstIPAddr.Add(ip);
                            }
                        }

                        // One more progress step marks the end of the auto-mode merge.
                        _iProcessCount++;
                        BeginInvoke(
                            new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                    }
                    else
                    {
                        int ipStart = BitConverter.ToInt32(System.Net.IPAddress.Parse(startIP).GetAddressBytes(), 0);
                        int ipEnd = BitConverter.ToInt32(System.Net.IPAddress.Parse(endIP).GetAddressBytes(), 0);

                        int tipStart = (int)((ipStart & 0xFF000000) >> 24) |
                                      ((ipStart & 0x00FF0000) >> 8) |
                                      ((ipStart & 0x0000FF00) << 8) |
                                      ((ipStart & 0x000000FF) << 24);
                        int tipEnd = (int)((ipEnd & 0xFF000000) >> 24) |
                                     ((ipEnd & 0x00FF0000) >> 8) |
                                     ((ipEnd & 0x0000FF00) << 8) |
                                     ((ipEnd & 0x000000FF) << 24);
                        int len = tipEnd - tipStart;

                        Byte[] request5 = { 0x5A, 0x30, 0x30, 0x53, 0x45, 0x41, 0x52, 0x43, 0x48 };

                        client.Client.SendTimeout = 2000;
                        client.Client.ReceiveTimeout = 2000;
                        client.EnableBroadcast = true;

                        for (int i = 0; i < len + 1; i++)
                        {
                            int ipInt = tipStart + i;
                            // ipSwap converts back to the byte order that ipstr prints from.
                            int ipSwap = (int)((ipInt & 0xFF000000) >> 24) |
                                           ((ipInt & 0x00FF0000) >> 8) |
                                           ((ipInt & 0x0000FF00) << 8) |
                                           ((ipInt & 0x000000FF) << 24);

                            // Addresses equal to a group's IP are skipped; addr is packed lowest
                            // octet first to match ipSwap.
                            List<ClsGroupInfo> autoGrpInfoList = _DataControl.ProjectorInfo.GroupList;
                            bool checkFlg = false;
                            for (int j = 0; j < autoGrpInfoList.Count; j++)
                            {
                                if (autoGrpInfoList[j].IPAddress != null)
                                {
                                    string[] ip = autoGrpInfoList[j].IPAddress.ToString().Split('.');
                                    int v1 = Convert.ToInt32(ip[0]);
                                    int v2 = Convert.ToInt32(ip[1]);
                                    int v3 = Convert.ToInt32(ip[2]);
                                    int v4 = Convert.ToInt32(ip[3]);
                                    int addr = v1 | (v2 << 8) | (v3 << 16) | (v4 << 24);
                                    if (ipSwap == addr)
                                    {
                                        checkFlg = true;
                                        break;
                                    }
                                }
                            }

                            if (!checkFlg)
                            {
                                // Each address gets request5 directly, with the same reply
                                // classification and timeout-ended loop as the broadcast case.
                                System.Net.IPAddress stbroadcast = System.Net.IPAddress.Parse(ipstr(ipSwap));
                                try
                                {
                                    IPEndPoint ep = new IPEndPoint(stbroadcast, port);
                                    client.Send(request5, request5.Length, ep);

                                    IPEndPoint epResponse = null;
                                    int ni = 0;
                                    Byte[] dataz = client.Receive(ref epResponse);
                                    if (epResponse != null)
                                    { 
                                        ni = CheckInitialPassword(dataz);
                                        if (ni == 1)
                                        {
                                            NotPasswordDeviceList.Add(epResponse.Address);
                                            _lstTempNotPasswordDeviceList.Add(epResponse.Address.ToString());
                                        }
                                        else if (ni == 2)
                                        {
                                            ValidPasswordDeviceList.Add(epResponse.Address);
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                        else
                                        {
                                            ldlistAddr.Add(epResponse.Address);
                                        }
                                    }
                                    while (true)
                                    {
                                        Byte[] data = client.Receive(ref epResponse);
                                        if (epResponse != null)
                                        {
                                            ni = CheckInitialPassword(data);
                                            if (ni == 1)
                                            {
                                                NotPasswordDeviceList.Add(epResponse.Address);
                                            }
                                            else if (ni == 2)
                                            {
                                                ValidPasswordDeviceList.Add(epResponse.Address);
                                                ldlistAddr.Add(epResponse.Address);
                                            }
                                            else
                                            {
                                                ldlistAddr.Add(epResponse.Address);
                                            }
                                        }
                                        ASCIIEncoding en = new System.Text.ASCIIEncoding();
                                        string str = en.GetString(data);
                                    }

                                }
                                catch
                                {
                                }

                                // The stop flag is checked after every address, returning what has
                                // been collected so far.
                                if (_bIPStopReqFlag)
                                {
                                    return lstIPAddr;
                                }

                                // lstIPAddr is rebuilt after every address so an early stop still
                                // returns the addresses seen; initial-password replies never reach
                                // ldlistAddr, so they stay out of it.
                                lstIPAddr.Clear();
                                foreach (System.Net.IPAddress ip in ldlistAddr)
                                {
                                    string ipString = ip.ToString();
                                    bool dflag = false;
                                    foreach (string ip2 in lstIPAddr)
                                    {
                                        if (ip2 == ipString)
                                        {
                                            dflag = true;
                                            break;
                                        }
                                    }
                                    if (!dflag)
                                    {
                                        lstIPAddr.Add(ipString);
                                    }
                                }

                                //　10回に1回更新する
                                if (i % 10 == 0)
                                {
                                    // Progress advances once every 10 addresses, at i = 0, 10, 20
                                    // and so on.
                                    _iProcessCount++;
                                    BeginInvoke(
                                        new UpdateSearchStatusDelegate(UpdateSearchStatus), new object[] { true, _iProcessCount });
                                }
                            }

                            
                        }
                        
                    }
                }
                catch
                {

                    // Any other failure closes the socket and falls through to the reporting
                    // below.
                    client.Close();
                }
            }
           
            //　パスワード設定済み機器を通知
            if (ValidPasswordDeviceList.Count > 0)
            {
                // Posted only when non-empty, so otherwise _lstSetPasswordDeviceList keeps its
                // earlier contents.
                BeginInvoke(
                   new ValidPasswordDeviceListDelegate(this.ValidPasswordDeviceList), new object[] { ValidPasswordDeviceList});
            }  

            // Shows the not-found message here and sets _bMessageDisplay so the finally block in
            // SearchPJLinkThread does not repeat it.
            if (lstIPAddr.Count == 0 && NotPasswordDeviceList.Count == 0)
            {
                _bMessageDisplay = true;

                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                string searchNotFound = BRIROREN.Resource.ClsZendaRa.GetString(
                        @"FrmPropertyAutoRegistration.SearchNotFound");
                if (_bIPStopReqFlag)
                {
                    //検索停止時のメッセージ
                    searchNotFound = BRIROREN.Resource.ClsZendaRa.GetString(
                    @"FrmPropertyAutoRegistration.SearchNotFound2");
                }
                BeginInvoke(new MessageDisplayDelegate(MessageDisplay), searchNotFound);
            }

            if (NotPasswordDeviceList.Count > 0)
            {
                // The field is rebuilt from the full local list, which also holds initial-password
                // replies caught inside the collection loops.
                _lstTempNotPasswordDeviceList.Clear();
                foreach (System.Net.IPAddress ip in NotPasswordDeviceList)
                {
                    _lstTempNotPasswordDeviceList.Add(ip.ToString());
                }

                   
                // The UI thread stores these addresses for the not-set-password dialog and enables
                // its button.
                BeginInvoke(
                    new SetPasswordDeviceListDelegate(SetPasswordDeviceList), new object[] { true, NotPasswordDeviceList } );
            }
            else
            {
                BeginInvoke(
                    new SetPasswordDeviceListDelegate(SetPasswordDeviceList), new object[] { false, null });
            }

            //メインスレッドによるリスト更新の終了を待つ
            int waitTime = 10;
            // Waits for the two posted UI updates by comparing list counts; waitTime is
            // decremented before the test, so at most 9 sleeps of 100 ms (about 0.9 s). Worker
            // callbacks read _lstSetPasswordDeviceList, so it should be filled before probing
            // starts.
            while ((waitTime = waitTime - 1) > 0)
            {
                if ((_lstSetPasswordDeviceList.Count == ValidPasswordDeviceList.Count) &&
                    (_lstNotPasswordDeviceList.Count == NotPasswordDeviceList.Count))
                {
                    break;
                }
                Thread.Sleep(100);
            }

          // On normal completion the caller receives the initial-password addresses, not the probe
          // list.
          return _lstTempNotPasswordDeviceList;
        }

        /// <summary>
        /// Classifies a reply: it must be longer than 5 bytes with the fixed value 0x42 at index 3;
        /// then bit 0 of byte 5 set returns 2 and clear returns 1. Anything else, short replies
        /// included, returns 0.
        /// </summary>
        private int CheckInitialPassword(Byte[] data)
        {
            int ret = 0;
            if (data.Length > 5 && data[3] == 0x42)
            {
                if ((data[5] & (byte)0x1) == (byte)0x1)
                {
                    ret = 2;	//	初期値から変更されている
                }
                else
                {
                    ret = 1;	//	初期値のまま
                }
            }
            else
            {
                ret = 0;
            }
            return ret;
        }
        #endregion
        /// <summary>
       /// スレッドでPJLink検索をする
       /// </summary>
       private void SearchPJLinkThreadCore()
        {
            List<string> devIP = new List<string>();
            if (rbtnAutoSearch.Checked)
            {
                devIP = localAutoSearch(null, null);
            }
            else
            {
                if ((_startIP1 != string.Empty) &&
                    (_startIP2 != string.Empty) &&
                    (_startIP3 != string.Empty) &&
                    (_startIP4 != string.Empty) &&
                    (_endIP1 != string.Empty) &&
                    (_endIP2 != string.Empty) &&
                    (_endIP3 != string.Empty) &&
                    (_endIP4 != string.Empty))
                {
                    if ((int.Parse(_startIP1) < 0 || 255 < int.Parse(_startIP1)) ||
                        (int.Parse(_startIP2) < 0 || 255 < int.Parse(_startIP2)) ||
                        (int.Parse(_startIP3) < 0 || 255 < int.Parse(_startIP3)) ||
                        (int.Parse(_startIP4) < 1 || 254 < int.Parse(_startIP4)) ||
                        (int.Parse(_endIP1) < 0 || 255 < int.Parse(_endIP1)) ||
                        (int.Parse(_endIP2) < 0 || 255 < int.Parse(_endIP2)) ||
                        (int.Parse(_endIP3) < 0 || 255 < int.Parse(_endIP3)) ||
                        (int.Parse(_endIP4) < 1 || 254 < int.Parse(_endIP4)) )
                    {
                        BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString(@"Msg.FrmPropertyProj.InvalidIPAddress"),
                                Resource.ClsZendaRa.GetString(@"Msg.Title"),
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                                FormStartPosition.CenterScreen);
                        // Restores the Start caption before returning; SearchPJLinkThread's
                        // finally block still performs the rest of the cleanup.
                        btnIPSearchStart.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchStart");
                        return;
                    }
                }
                else
                {
                    BRIROREN.Window.IxritecMessageBox.Show(Resource.ClsZendaRa.GetString(@"Msg.FrmPropertyProj.InvalidIPAddress"),
                            Resource.ClsZendaRa.GetString(@"Msg.Title"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                            FormStartPosition.CenterScreen);
                    // Same message and return when any octet is empty.
                    btnIPSearchStart.Text = BRIROREN.Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.SearchStart");
                    return;
                }
                //検索処理前に並び変え
                string startIP = _startIP1 + "." + _startIP2 + "." + _startIP3 + "." + _startIP4;
                string endIP = _endIP1 + "." + _endIP2 + "." + _endIP3 + "." + _endIP4;

                int ipStart = BitConverter.ToInt32(System.Net.IPAddress.Parse(startIP).GetAddressBytes(), 0);
                int ipEnd = BitConverter.ToInt32(System.Net.IPAddress.Parse(endIP).GetAddressBytes(), 0);

                int tipStart = (int)((ipStart & 0xFF000000) >> 24) |
                               ((ipStart & 0x00FF0000) >> 8) |
                               ((ipStart & 0x0000FF00) << 8) |
                               ((ipStart & 0x000000FF) << 24);
                int tipEnd = (int)((ipEnd & 0xFF000000) >> 24) |
                             ((ipEnd & 0x00FF0000) >> 8) |
                             ((ipEnd & 0x0000FF00) << 8) |
                             ((ipEnd & 0x000000FF) << 24);

                if (tipStart > tipEnd)
                {
                    _startIPAddress = endIP;
                    _endIPAddress = startIP;
                }
                else
                {
                    _startIPAddress = startIP;
                    _endIPAddress = endIP;
                }
                //並び変え終了
                devIP = localAutoSearch(_startIPAddress, _endIPAddress);
            }


            // After a stop request nothing is probed; the finally block reports the outcome.
            if (_bIPStopReqFlag)
            {
                return;
            }

            // devIP is the initial-password list returned by localAutoSearch; if any such device
            // replied, a message points the user to it.
            if (devIP.Count > 0)
            {
                string nomessage = Resource.ClsZendaRa.GetString(@"FrmPropertyAutoRegistration.NotSetPasswordExist");
                BeginInvoke(new MessageDisplayDelegate(MessageDisplay), nomessage);
            }
            

            //　返信を受け取ったIPがあったら進む
            if (0 < lstIPAddr.Count)
            {
                // マルチスレッド処理を開始 
                //スレッドに送信 
                _multiThreading.Start(new List<object>(lstIPAddr));

                // スレッドの完了を待機 
                do
                {
                    // Each wait lasts up to FAILSAFE_THREAD_TIMEOUT (180 s); the loop ends once
                    // _waitFinish is set by the Finished event or the helper no longer reports
                    // work in progress.
                    ;
                }while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && _multiThreading.IsDoing);

                // スレッドのインスタンスを消す 
                _thread = null;
            }
        }

        #endregion

        #region 検索：検索結果更新
        /// <summary>
        /// 検索結果更新
        /// </summary>
        private void SearchFindDeviceList(List<ClsProjectorInfo> lstFindInfo)
        {
            // Runs on the UI thread via SearchEnd; with an empty list the grid stays empty and
            // Register stays disabled.
            if (lstFindInfo.Count > 0)
            {
                int count = 0;
                for (int i = 0; i <lstFindInfo.Count; i++)
                {
                    dataGridView_FindList.Rows.Add();
                    ClsProjectorInfo info = null;

                    string searchIpAddressStr = lstFindInfo[i].IPAddressStr;                    //検索で見つけたIP 
                    bool locationInMemory = false;//既に登録済みか否か
                    // Already registered addresses start unticked in column 0; new ones start
                    // ticked.
                    foreach (ClsProjectorInfo item in _DataControl.ProjectorInfo.ProjectorList)//登録済みリスト
                    {
                        if (searchIpAddressStr == item.IPAddressStr)
                        {
                            locationInMemory = true;
                            info = item;
                            break;
                        }
                    }
                    if (locationInMemory)//登録済みか否かで選択欄に記録
                    {
                        dataGridView_FindList[0, i].Value = false;
                    }
                    else
                    {
                        dataGridView_FindList[0, i].Value = true;
                    }

                    //---・一覧表示---
                    dataGridView_FindList[1 , i].Value = 
                        lstFindInfo[i].Name;
                    dataGridView_FindList[2, i].Value = lstFindInfo[i].IPAddressStr;

                    // With activation status 0 a row gets an EWS tick only while registered plus
                    // preceding rows plus one stays within the limit. Example: 8 registered and
                    // limit 10 allow rows 0 and 1 (9 and 10), and row 2 (11) gets false. A
                    // registered device within the limit keeps its own EWS setting.
                    if (_activationInfo.Status == 0)
                    {
                        if (_supportEwsRegistCount + count + 1 <= _iEWSRegistMax)
                        {
                            if (!locationInMemory)
                            {
                                dataGridView_FindList[3, i].Value = true;
                            }
                            else if (info != null)
                            {
                                if (info.EWSRigistSupport)
                                {
                                    dataGridView_FindList[3, i].Value = true;
                                }
                                else
                                {
                                    dataGridView_FindList[3, i].Value = false;
                                }
                            }
                        }
                        else
                        {
                            //登録可能数を超えている
                            dataGridView_FindList[3, i].Value = false;
                        }
                        // count grows for every row in this mode, including rows that were not
                        // given an EWS tick.
                        count++;
                    }
                    else
                    {
                        dataGridView_FindList[3, i].Value = false;
                    }
                }
                // Register becomes usable only after at least one device is listed.
                btnRegistOK.Enabled = true;
                btnRegistOK.ForeColor = Color.White;
            }
        }
        #endregion

        public List<ClsProjectorInfo> GetAutoRegistInfo()
        {
            // Returns the devices from the last registration that were not already registered; it
            // is empty until Register has been pressed.
            return _lstRegistDevice;
        }

        #region MAC/IPの取得に使用するメソッド
        private static string macstr(byte[] m)
        {
            // Formats the first six bytes as two-digit lowercase hex pairs joined by hyphens, such
            // as 00-1a-2b-3c-4d-5e.
            return string.Format("{0:x2}-{1:x2}-{2:x2}-{3:x2}-{4:x2}-{5:x2}", m[0], m[1], m[2], m[3], m[4], m[5]);
        }
        private static string ipstr(int addr)
        {
            // Prints the bytes in memory order, lowest first; on a little-endian host 0x0A01A8C0
            // gives 192.168.1.10.
            byte[] ip = BitConverter.GetBytes(addr);

            return string.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);
        }

        #endregion

        /// <summary>
        /// プロジェクターよりモデル情報を取得
        /// </summary>
        /// <returns>
        /// 0 正常終了
        /// -1 取得失敗
        /// -2 型番情報なし
        /// </returns>
        private int loadModelInfo(ClsProjectorInfo projector)
        {
            // Returns -2 when IsHopedModelInfo is false and -1 when both user name and password
            // are empty or the profile fetch fails. On success the profile is added to the model
            // database, the XML saved and _ModelInfo updated; worker callbacks call this
            // concurrently and share that field.
            int returnVal = 0;

            if (!_DataControl.IsHopedModelInfo(projector))
            {
                returnVal = -2;
                return returnVal;
            }

            ClsProjectorProfile projProfile = null;
            string[] DI_Content = new string[4];
            int ErrCode = 0;

            if ((projector.User != string.Empty) || (projector.Password != string.Empty))
            {
                if (!_BRIRORENCommand.GetProjectorProfile(projector, out projProfile, out DI_Content, out ErrCode))
                {
                    returnVal = -1;
                    return returnVal;
                }
            }
            else { returnVal = -1; return returnVal; }// ユーザー名・パスワードが未指定 

            // DBファイルにモデル情報を登録。
            _DataControl.ModelInfo.AddProjectorProfile(projProfile);

            // プロファイルファイルを保存 
            _DataControl.ModelInfo.SaveXml();

            // 作成したプロファイルを格納 
            _ModelInfo = _DataControl.ModelInfo.GetModelInfo(projector.ModelName);

            return returnVal;
        }

        #region プロジェクタ情報の上書き・作成
        /// <summary>
        /// プロジェクタ情報を登録して保存する
        /// </summary>
        private void RegistNewProjInfo()
        {
            // 状態変化管理用タイマーを起動 
            _ProjInfo.CreatePropertyChangeTimer();
            //SECO対応 登録したプロジェクターのpanelIndexを正しく設定する
            _ProjInfo.ParentGroupIndex = _ParentIndex;
            // Requires _ProjInfo to be set by the caller. The order is timer, parent group index,
            // in-memory list, record creation, data save and key relations, then the address is
            // stored in the app config, which the Load handler uses to prefill the next search.
            _DataControl.ProjectorInfo.ProjectorList.Add(_ProjInfo);
            _DataControl.ProjectorInfo.CreateProjectorInfo(_ProjInfo);
            _DataControl.ProjectorInfo.SaveBRIRORENData();
            _DataControl.KeyRelation.UpdateKeyRelationInfo(_ProjInfo.Index, _KeyIndexList);

            // 登録したIPアドレスを設定に保存する
            ClsAppConfig.RegisteredIPAddress = _ProjInfo.IPAddressStr;
            ClsAppConfig.SaveConfig();
        }

        private void AddErrorProjInfo(ClsProjectorInfo projInfo)
        {
            // Builds an error record stamped with the current time, adds and stores it, calls the
            // AddProjErrInfo delegate and plays the exclamation sound; the owner must assign that
            // delegate before registration can record errors.
            ClsErrorProjectorInfo errorInfo = new ClsErrorProjectorInfo();
            errorInfo.ProjIndex = projInfo.Index;
            errorInfo.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);
            errorInfo.ErrorStatus = projInfo.ErrorInfo;
            errorInfo.SelfTest = GetSelfDiagnoses(projInfo);
            errorInfo.SerialNo = projInfo.SerialNumber;
            // The self-diagnosis text uses _ModelInfo as it stands after GetSelfDiagnoses, which
            // may have loaded it.
            errorInfo.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(projInfo, _ModelInfo, _DataControl.ModelInfo.GetErrCodeInfo(projInfo.ModelName), "");
            _DataControl.ErrorInfo.ErrProjList.Add(errorInfo);
            _DataControl.ErrorInfo.CreateErrorLogInfo(errorInfo);
            // エラー情報追加を通知
            this.AddProjErrInfo(errorInfo);
            SystemSounds.Exclamation.Play();
        }
        /// <summary>
        /// セルフダイアグノーズ取得
        /// </summary>
        private string GetSelfDiagnoses(ClsProjectorInfo projInfo)
        {
            // Loads _ModelInfo from the model name if no entry is cached; returns an empty string
            // when the model is unknown or the HTTP query returns non-zero.
            string errData = string.Empty;

            if (_ModelInfo == null)
            {
                _ModelInfo = _DataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
            }

            if (_ModelInfo == null)
            {
                return errData;
            }

            int retVal = _BRIRORENCommand.GetHttpSelfDiagnoses(projInfo, _ModelInfo);
            if (retVal == 0)
            {
                errData = projInfo.SelfDiagnosis;
            }

            return errData;
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal of the components container before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid's column order fixes the indexes used in code: 0 select, 1
        /// name, 2 IP address, 3 EWS, which stays hidden until
        /// SetAutoRegisttEWSAndOtherFuncActiveSetting shows it. The first three end boxes start
        /// read-only, the fourth-octet boxes allow 3 characters and the others 4 so a dot can be
        /// typed, and only the first three start boxes have Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cbxDefaultUserID = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRegistOK = new System.Windows.Forms.Button();
            this.lblSearchProcess = new System.Windows.Forms.Label();
            this.gbxFindDevice = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnNotSetPassword = new System.Windows.Forms.Button();
            this.chk_SelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView_FindList = new System.Windows.Forms.DataGridView();
            this.gbxSearchSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this.syvaLinPassword_eye = new System.Windows.Forms.PictureBox();
            this.brirorenPassword_eye = new System.Windows.Forms.PictureBox();
            this.label_Seperator3 = new System.Windows.Forms.Label();
            this.textBox_PJLinkPassword = new System.Windows.Forms.TextBox();
            this.label_PJLinkPassword = new System.Windows.Forms.Label();
            this.label_PJLink = new System.Windows.Forms.Label();
            this.label_NetworkAccount = new System.Windows.Forms.Label();
            this.textBox_EndIP1 = new System.Windows.Forms.TextBox();
            this.textBox_EndIP2 = new System.Windows.Forms.TextBox();
            this.textBox_EndIP3 = new System.Windows.Forms.TextBox();
            this.textBox_EndIP4 = new System.Windows.Forms.TextBox();
            this.textBox_StartIP1 = new System.Windows.Forms.TextBox();
            this.textBox_StartIP2 = new System.Windows.Forms.TextBox();
            this.rbtnAutoSearch = new System.Windows.Forms.RadioButton();
            this.textBox_StartIP4 = new System.Windows.Forms.TextBox();
            this.rbtnIPRegionSetting = new System.Windows.Forms.RadioButton();
            this.textBox_StartIP3 = new System.Windows.Forms.TextBox();
            this.Label_Period1 = new System.Windows.Forms.Label();
            this.label_Separator2 = new System.Windows.Forms.Label();
            this.label_Period2 = new System.Windows.Forms.Label();
            this.btnIPSearchStart = new System.Windows.Forms.Button();
            this.label_Period3 = new System.Windows.Forms.Label();
            this.label_Seperator1 = new System.Windows.Forms.Label();
            this.label_StartAddress = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.label_Period4 = new System.Windows.Forms.Label();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.label_Period5 = new System.Windows.Forms.Label();
            this.label_Password = new System.Windows.Forms.Label();
            this.label_Period6 = new System.Windows.Forms.Label();
            this.label_UserName = new System.Windows.Forms.Label();
            this.label_EndAddress = new System.Windows.Forms.Label();
            this.Column_CheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_EWSRegistAllow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gbxFindDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_FindList)).BeginInit();
            this.gbxSearchSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syvaLinPassword_eye)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenPassword_eye)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxDefaultUserID
            // 
            this.cbxDefaultUserID.AutoSize = true;
            this.cbxDefaultUserID.Location = new System.Drawing.Point(37, 510);
            this.cbxDefaultUserID.Name = "cbxDefaultUserID";
            this.cbxDefaultUserID.Size = new System.Drawing.Size(230, 17);
            this.cbxDefaultUserID.TabIndex = 22;
            this.cbxDefaultUserID.Text = "でふぉるとゆーざーぱすわーどをしようする";
            this.cbxDefaultUserID.UseVisualStyleBackColor = true;
            this.cbxDefaultUserID.Visible = false;
            this.cbxDefaultUserID.CheckedChanged += new System.EventHandler(this.cbxDefaultUserID_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btnCancel.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(566, 499);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "きゃんせる";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRegistOK
            // 
            this.btnRegistOK.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btnRegistOK.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnRegistOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRegistOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRegistOK.ForeColor = System.Drawing.Color.White;
            this.btnRegistOK.Location = new System.Drawing.Point(440, 499);
            this.btnRegistOK.Name = "btnRegistOK";
            this.btnRegistOK.Size = new System.Drawing.Size(120, 28);
            this.btnRegistOK.TabIndex = 3;
            this.btnRegistOK.Text = "とうろく";
            this.btnRegistOK.UseVisualStyleBackColor = false;
            this.btnRegistOK.Click += new System.EventHandler(this.btnRegistOK_Click);
            // 
            // lblSearchProcess
            // 
            this.lblSearchProcess.AutoSize = true;
            this.lblSearchProcess.ForeColor = System.Drawing.Color.White;
            this.lblSearchProcess.Location = new System.Drawing.Point(34, 492);
            this.lblSearchProcess.Name = "lblSearchProcess";
            this.lblSearchProcess.Size = new System.Drawing.Size(0, 13);
            this.lblSearchProcess.TabIndex = 5;
            // 
            // gbxFindDevice
            // 
            this.gbxFindDevice.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.gbxFindDevice.BorderColor = System.Drawing.Color.FromArgb(201, 174, 11);
            this.gbxFindDevice.BorderVisible = true;
            this.gbxFindDevice.Controls.Add(this.btnNotSetPassword);
            this.gbxFindDevice.Controls.Add(this.chk_SelectAll);
            this.gbxFindDevice.Controls.Add(this.dataGridView_FindList);
            this.gbxFindDevice.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxFindDevice.ForeColor = System.Drawing.Color.White;
            this.gbxFindDevice.Location = new System.Drawing.Point(318, 17);
            this.gbxFindDevice.Name = "gbxFindDevice";
            this.gbxFindDevice.Size = new System.Drawing.Size(368, 470);
            this.gbxFindDevice.TabIndex = 7;
            this.gbxFindDevice.Text = "Result";
            // 
            // btnNotSetPassword
            // 
            this.btnNotSetPassword.BackgroundImage = BRIROREN.Properties.Resources.btn290_28_d_n;
            this.btnNotSetPassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNotSetPassword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNotSetPassword.Location = new System.Drawing.Point(42, 424);
            this.btnNotSetPassword.Name = "btnNotSetPassword";
            this.btnNotSetPassword.Size = new System.Drawing.Size(290, 28);
            this.btnNotSetPassword.TabIndex = 19;
            this.btnNotSetPassword.Text = "みせっていきざい";
            this.btnNotSetPassword.UseVisualStyleBackColor = false;
            this.btnNotSetPassword.Click += new System.EventHandler(this.btnNotSetPassword_Click);
            // 
            // chk_SelectAll
            // 
            this.chk_SelectAll.AutoSize = true;
            this.chk_SelectAll.Checked = true;
            this.chk_SelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelectAll.Location = new System.Drawing.Point(15, 25);
            this.chk_SelectAll.Name = "chk_SelectAll";
            this.chk_SelectAll.Size = new System.Drawing.Size(97, 17);
            this.chk_SelectAll.TabIndex = 18;
            this.chk_SelectAll.Text = "すべてせんたく";
            this.chk_SelectAll.UseVisualStyleBackColor = true;
            this.chk_SelectAll.CheckedChanged += new System.EventHandler(this.chk_SelectAll_CheckedChanged);
            // 
            // dataGridView_FindList
            // 
            this.dataGridView_FindList.AllowUserToAddRows = false;
            this.dataGridView_FindList.AllowUserToDeleteRows = false;
            this.dataGridView_FindList.AllowUserToResizeRows = false;
            this.dataGridView_FindList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_FindList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView_FindList.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.dataGridView_FindList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_FindList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_FindList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_FindList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_CheckBox,
            this.Column_DeviceName,
            this.Column_IPAddress,
            this.Column_EWSRegistAllow});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_FindList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_FindList.EnableHeadersVisualStyles = false;
            this.dataGridView_FindList.Location = new System.Drawing.Point(15, 48);
            this.dataGridView_FindList.MultiSelect = false;
            this.dataGridView_FindList.Name = "dataGridView_FindList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_FindList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_FindList.RowHeadersVisible = false;
            this.dataGridView_FindList.RowTemplate.Height = 21;
            this.dataGridView_FindList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_FindList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_FindList.Size = new System.Drawing.Size(340, 363);
            this.dataGridView_FindList.StandardTab = true;
            this.dataGridView_FindList.TabIndex = 1;
            this.dataGridView_FindList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_FindList_CellContentClick);
            this.dataGridView_FindList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_FindList_CellValueChanged);
            // 
            // gbxSearchSetting
            // 
            this.gbxSearchSetting.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.gbxSearchSetting.BorderColor = System.Drawing.Color.FromArgb(201, 174, 11);
            this.gbxSearchSetting.BorderVisible = true;
            this.gbxSearchSetting.Controls.Add(this.syvaLinPassword_eye);
            this.gbxSearchSetting.Controls.Add(this.brirorenPassword_eye);
            this.gbxSearchSetting.Controls.Add(this.label_Seperator3);
            this.gbxSearchSetting.Controls.Add(this.textBox_PJLinkPassword);
            this.gbxSearchSetting.Controls.Add(this.label_PJLinkPassword);
            this.gbxSearchSetting.Controls.Add(this.label_PJLink);
            this.gbxSearchSetting.Controls.Add(this.label_NetworkAccount);
            this.gbxSearchSetting.Controls.Add(this.textBox_EndIP1);
            this.gbxSearchSetting.Controls.Add(this.textBox_EndIP2);
            this.gbxSearchSetting.Controls.Add(this.textBox_EndIP3);
            this.gbxSearchSetting.Controls.Add(this.textBox_EndIP4);
            this.gbxSearchSetting.Controls.Add(this.textBox_StartIP1);
            this.gbxSearchSetting.Controls.Add(this.textBox_StartIP2);
            this.gbxSearchSetting.Controls.Add(this.rbtnAutoSearch);
            this.gbxSearchSetting.Controls.Add(this.textBox_StartIP4);
            this.gbxSearchSetting.Controls.Add(this.rbtnIPRegionSetting);
            this.gbxSearchSetting.Controls.Add(this.textBox_StartIP3);
            this.gbxSearchSetting.Controls.Add(this.Label_Period1);
            this.gbxSearchSetting.Controls.Add(this.label_Separator2);
            this.gbxSearchSetting.Controls.Add(this.label_Period2);
            this.gbxSearchSetting.Controls.Add(this.btnIPSearchStart);
            this.gbxSearchSetting.Controls.Add(this.label_Period3);
            this.gbxSearchSetting.Controls.Add(this.label_Seperator1);
            this.gbxSearchSetting.Controls.Add(this.label_StartAddress);
            this.gbxSearchSetting.Controls.Add(this.textBox_Password);
            this.gbxSearchSetting.Controls.Add(this.label_Period4);
            this.gbxSearchSetting.Controls.Add(this.textBox_UserName);
            this.gbxSearchSetting.Controls.Add(this.label_Period5);
            this.gbxSearchSetting.Controls.Add(this.label_Password);
            this.gbxSearchSetting.Controls.Add(this.label_Period6);
            this.gbxSearchSetting.Controls.Add(this.label_UserName);
            this.gbxSearchSetting.Controls.Add(this.label_EndAddress);
            this.gbxSearchSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxSearchSetting.ForeColor = System.Drawing.Color.White;
            this.gbxSearchSetting.Location = new System.Drawing.Point(23, 17);
            this.gbxSearchSetting.Name = "gbxSearchSetting";
            this.gbxSearchSetting.Size = new System.Drawing.Size(278, 470);
            this.gbxSearchSetting.TabIndex = 6;
            this.gbxSearchSetting.Text = "Search";
            // 
            // syvaLinPassword_eye
            // 
            this.syvaLinPassword_eye.BackColor = System.Drawing.Color.White;
            this.syvaLinPassword_eye.BackgroundImage = BRIROREN.Properties.Resources.pc_eye;
            this.syvaLinPassword_eye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.syvaLinPassword_eye.Location = new System.Drawing.Point(164, 378);
            this.syvaLinPassword_eye.Name = "syvaLinPassword_eye";
            this.syvaLinPassword_eye.Size = new System.Drawing.Size(20, 20);
            this.syvaLinPassword_eye.TabIndex = 35;
            this.syvaLinPassword_eye.TabStop = false;
            this.syvaLinPassword_eye.Click += new System.EventHandler(this.syvaLinPassword_eye_Click);
            // 
            // brirorenPassword_eye
            // 
            this.brirorenPassword_eye.BackColor = System.Drawing.Color.White;
            this.brirorenPassword_eye.BackgroundImage = BRIROREN.Properties.Resources.pc_eye;
            this.brirorenPassword_eye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.brirorenPassword_eye.Location = new System.Drawing.Point(164, 289);
            this.brirorenPassword_eye.Name = "brirorenPassword_eye";
            this.brirorenPassword_eye.Size = new System.Drawing.Size(20, 20);
            this.brirorenPassword_eye.TabIndex = 34;
            this.brirorenPassword_eye.TabStop = false;
            this.brirorenPassword_eye.Click += new System.EventHandler(this.brirorenPassword_eye_Click);
            // 
            // label_Seperator3
            // 
            this.label_Seperator3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Seperator3.Location = new System.Drawing.Point(18, 410);
            this.label_Seperator3.Name = "label_Seperator3";
            this.label_Seperator3.Size = new System.Drawing.Size(241, 1);
            this.label_Seperator3.TabIndex = 33;
            // 
            // textBox_PJLinkPassword
            // 
            this.textBox_PJLinkPassword.BackColor = System.Drawing.Color.White;
            this.textBox_PJLinkPassword.Location = new System.Drawing.Point(18, 378);
            this.textBox_PJLinkPassword.MaxLength = 32;
            this.textBox_PJLinkPassword.Name = "textBox_PJLinkPassword";
            this.textBox_PJLinkPassword.PasswordChar = '*';
            this.textBox_PJLinkPassword.Size = new System.Drawing.Size(147, 20);
            this.textBox_PJLinkPassword.TabIndex = 27;
            this.textBox_PJLinkPassword.TextChanged += new System.EventHandler(this.textBox_PJLinkPassword_TextChanged);
            this.textBox_PJLinkPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_PJLinkPassword_KeyUp);
            // 
            // label_PJLinkPassword
            // 
            this.label_PJLinkPassword.AutoSize = true;
            this.label_PJLinkPassword.Location = new System.Drawing.Point(18, 361);
            this.label_PJLinkPassword.Name = "label_PJLinkPassword";
            this.label_PJLinkPassword.Size = new System.Drawing.Size(61, 13);
            this.label_PJLinkPassword.TabIndex = 31;
            this.label_PJLinkPassword.Text = "ぱすわーど";
            // 
            // label_PJLink
            // 
            this.label_PJLink.Location = new System.Drawing.Point(14, 329);
            this.label_PJLink.Name = "label_PJLink";
            this.label_PJLink.Size = new System.Drawing.Size(227, 28);
            this.label_PJLink.TabIndex = 30;
            this.label_PJLink.Text = "PJLinkぱすわーど";
            // 
            // label_NetworkAccount
            // 
            this.label_NetworkAccount.Location = new System.Drawing.Point(14, 192);
            this.label_NetworkAccount.Name = "label_NetworkAccount";
            this.label_NetworkAccount.Size = new System.Drawing.Size(217, 28);
            this.label_NetworkAccount.TabIndex = 29;
            this.label_NetworkAccount.Text = "ねっとわーくあかうんと";
            // 
            // textBox_EndIP1
            // 
            this.textBox_EndIP1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.textBox_EndIP1.Location = new System.Drawing.Point(18, 146);
            this.textBox_EndIP1.MaxLength = 4;
            this.textBox_EndIP1.Name = "textBox_EndIP1";
            this.textBox_EndIP1.ReadOnly = true;
            this.textBox_EndIP1.Size = new System.Drawing.Size(30, 20);
            this.textBox_EndIP1.TabIndex = 14;
            this.textBox_EndIP1.TextChanged += new System.EventHandler(this.textBox_EndIP1_TextChanged);
            // 
            // textBox_EndIP2
            // 
            this.textBox_EndIP2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.textBox_EndIP2.Location = new System.Drawing.Point(63, 146);
            this.textBox_EndIP2.MaxLength = 4;
            this.textBox_EndIP2.Name = "textBox_EndIP2";
            this.textBox_EndIP2.ReadOnly = true;
            this.textBox_EndIP2.Size = new System.Drawing.Size(30, 20);
            this.textBox_EndIP2.TabIndex = 16;
            this.textBox_EndIP2.TextChanged += new System.EventHandler(this.textBox_EndIP2_TextChanged);
            // 
            // textBox_EndIP3
            // 
            this.textBox_EndIP3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.textBox_EndIP3.Location = new System.Drawing.Point(108, 146);
            this.textBox_EndIP3.MaxLength = 4;
            this.textBox_EndIP3.Name = "textBox_EndIP3";
            this.textBox_EndIP3.ReadOnly = true;
            this.textBox_EndIP3.Size = new System.Drawing.Size(30, 20);
            this.textBox_EndIP3.TabIndex = 17;
            this.textBox_EndIP3.TextChanged += new System.EventHandler(this.textBox_EndIP3_TextChanged);
            // 
            // textBox_EndIP4
            // 
            this.textBox_EndIP4.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_EndIP4.Location = new System.Drawing.Point(154, 146);
            this.textBox_EndIP4.MaxLength = 3;
            this.textBox_EndIP4.Name = "textBox_EndIP4";
            this.textBox_EndIP4.Size = new System.Drawing.Size(30, 20);
            this.textBox_EndIP4.TabIndex = 19;
            this.textBox_EndIP4.TextChanged += new System.EventHandler(this.textBox_EndIP4_TextChanged);
            // 
            // textBox_StartIP1
            // 
            this.textBox_StartIP1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_StartIP1.Location = new System.Drawing.Point(18, 94);
            this.textBox_StartIP1.MaxLength = 4;
            this.textBox_StartIP1.Name = "textBox_StartIP1";
            this.textBox_StartIP1.Size = new System.Drawing.Size(30, 20);
            this.textBox_StartIP1.TabIndex = 2;
            this.textBox_StartIP1.TextChanged += new System.EventHandler(this.textBox_StartIP1_TextChanged);
            this.textBox_StartIP1.Leave += new System.EventHandler(this.textBox_StartIP1_Leave);
            // 
            // textBox_StartIP2
            // 
            this.textBox_StartIP2.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_StartIP2.Location = new System.Drawing.Point(63, 94);
            this.textBox_StartIP2.MaxLength = 4;
            this.textBox_StartIP2.Name = "textBox_StartIP2";
            this.textBox_StartIP2.Size = new System.Drawing.Size(30, 20);
            this.textBox_StartIP2.TabIndex = 8;
            this.textBox_StartIP2.TextChanged += new System.EventHandler(this.textBox_StartIP2_TextChanged);
            this.textBox_StartIP2.Leave += new System.EventHandler(this.textBox_StartIP2_Leave);
            // 
            // rbtnAutoSearch
            // 
            this.rbtnAutoSearch.AutoSize = true;
            this.rbtnAutoSearch.Checked = true;
            this.rbtnAutoSearch.Location = new System.Drawing.Point(18, 19);
            this.rbtnAutoSearch.Name = "rbtnAutoSearch";
            this.rbtnAutoSearch.Size = new System.Drawing.Size(90, 17);
            this.rbtnAutoSearch.TabIndex = 0;
            this.rbtnAutoSearch.TabStop = true;
            this.rbtnAutoSearch.Text = "じどうけんさく";
            this.rbtnAutoSearch.UseVisualStyleBackColor = true;
            this.rbtnAutoSearch.CheckedChanged += new System.EventHandler(this.rbtnAutoSearch_CheckedChanged);
            // 
            // textBox_StartIP4
            // 
            this.textBox_StartIP4.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_StartIP4.Location = new System.Drawing.Point(154, 94);
            this.textBox_StartIP4.MaxLength = 3;
            this.textBox_StartIP4.Name = "textBox_StartIP4";
            this.textBox_StartIP4.Size = new System.Drawing.Size(30, 20);
            this.textBox_StartIP4.TabIndex = 11;
            this.textBox_StartIP4.TextChanged += new System.EventHandler(this.textBox_StartIP4_TextChanged);
            // 
            // rbtnIPRegionSetting
            // 
            this.rbtnIPRegionSetting.AutoSize = true;
            this.rbtnIPRegionSetting.Location = new System.Drawing.Point(18, 47);
            this.rbtnIPRegionSetting.Name = "rbtnIPRegionSetting";
            this.rbtnIPRegionSetting.Size = new System.Drawing.Size(88, 17);
            this.rbtnIPRegionSetting.TabIndex = 1;
            this.rbtnIPRegionSetting.Text = "はんいしてい";
            this.rbtnIPRegionSetting.UseVisualStyleBackColor = true;
            this.rbtnIPRegionSetting.CheckedChanged += new System.EventHandler(this.rbtnIPRegionSetting_CheckedChanged);
            // 
            // textBox_StartIP3
            // 
            this.textBox_StartIP3.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_StartIP3.Location = new System.Drawing.Point(108, 94);
            this.textBox_StartIP3.MaxLength = 4;
            this.textBox_StartIP3.Name = "textBox_StartIP3";
            this.textBox_StartIP3.Size = new System.Drawing.Size(30, 20);
            this.textBox_StartIP3.TabIndex = 9;
            this.textBox_StartIP3.TextChanged += new System.EventHandler(this.textBox_StartIP3_TextChanged);
            this.textBox_StartIP3.Leave += new System.EventHandler(this.textBox_StartIP3_Leave);
            // 
            // Label_Period1
            // 
            this.Label_Period1.AutoSize = true;
            this.Label_Period1.ForeColor = System.Drawing.Color.White;
            this.Label_Period1.Location = new System.Drawing.Point(51, 101);
            this.Label_Period1.Name = "Label_Period1";
            this.Label_Period1.Size = new System.Drawing.Size(10, 13);
            this.Label_Period1.TabIndex = 7;
            this.Label_Period1.Text = ".";
            // 
            // label_Separator2
            // 
            this.label_Separator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Separator2.Location = new System.Drawing.Point(18, 324);
            this.label_Separator2.Name = "label_Separator2";
            this.label_Separator2.Size = new System.Drawing.Size(241, 1);
            this.label_Separator2.TabIndex = 28;
            // 
            // label_Period2
            // 
            this.label_Period2.AutoSize = true;
            this.label_Period2.ForeColor = System.Drawing.Color.White;
            this.label_Period2.Location = new System.Drawing.Point(96, 101);
            this.label_Period2.Name = "label_Period2";
            this.label_Period2.Size = new System.Drawing.Size(10, 13);
            this.label_Period2.TabIndex = 10;
            this.label_Period2.Text = ".";
            // 
            // btnIPSearchStart
            // 
            this.btnIPSearchStart.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btnIPSearchStart.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnIPSearchStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIPSearchStart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnIPSearchStart.ForeColor = System.Drawing.Color.White;
            this.btnIPSearchStart.Location = new System.Drawing.Point(139, 424);
            this.btnIPSearchStart.Name = "btnIPSearchStart";
            this.btnIPSearchStart.Size = new System.Drawing.Size(120, 28);
            this.btnIPSearchStart.TabIndex = 28;
            this.btnIPSearchStart.Text = "けんさく";
            this.btnIPSearchStart.UseVisualStyleBackColor = false;
            this.btnIPSearchStart.Click += new System.EventHandler(this.btnIPSearchStart_Click);
            // 
            // label_Period3
            // 
            this.label_Period3.AutoSize = true;
            this.label_Period3.ForeColor = System.Drawing.Color.White;
            this.label_Period3.Location = new System.Drawing.Point(141, 101);
            this.label_Period3.Name = "label_Period3";
            this.label_Period3.Size = new System.Drawing.Size(10, 13);
            this.label_Period3.TabIndex = 12;
            this.label_Period3.Text = ".";
            // 
            // label_Seperator1
            // 
            this.label_Seperator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Seperator1.Location = new System.Drawing.Point(18, 187);
            this.label_Seperator1.Name = "label_Seperator1";
            this.label_Seperator1.Size = new System.Drawing.Size(241, 1);
            this.label_Seperator1.TabIndex = 27;
            // 
            // label_StartAddress
            // 
            this.label_StartAddress.AutoSize = true;
            this.label_StartAddress.Location = new System.Drawing.Point(18, 76);
            this.label_StartAddress.Name = "label_StartAddress";
            this.label_StartAddress.Size = new System.Drawing.Size(91, 13);
            this.label_StartAddress.TabIndex = 13;
            this.label_StartAddress.Text = "すたーとあどれす";
            // 
            // textBox_Password
            // 
            this.textBox_Password.BackColor = System.Drawing.Color.White;
            this.textBox_Password.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_Password.Location = new System.Drawing.Point(18, 289);
            this.textBox_Password.MaxLength = 32;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(147, 20);
            this.textBox_Password.TabIndex = 26;
            this.textBox_Password.TextChanged += new System.EventHandler(this.textBox_Password_TextChanged);
            this.textBox_Password.Enter += new System.EventHandler(this.textBox_Password_Enter);
            this.textBox_Password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Password_KeyUp);
            // 
            // label_Period4
            // 
            this.label_Period4.AutoSize = true;
            this.label_Period4.ForeColor = System.Drawing.Color.White;
            this.label_Period4.Location = new System.Drawing.Point(51, 153);
            this.label_Period4.Name = "label_Period4";
            this.label_Period4.Size = new System.Drawing.Size(10, 13);
            this.label_Period4.TabIndex = 15;
            this.label_Period4.Text = ".";
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.BackColor = System.Drawing.Color.White;
            this.textBox_UserName.Location = new System.Drawing.Point(18, 245);
            this.textBox_UserName.MaxLength = 32;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(166, 20);
            this.textBox_UserName.TabIndex = 25;
            this.textBox_UserName.TextChanged += new System.EventHandler(this.textBox_UserName_TextChanged);
            this.textBox_UserName.Enter += new System.EventHandler(this.textBox_UserName_Enter);
            // 
            // label_Period5
            // 
            this.label_Period5.AutoSize = true;
            this.label_Period5.ForeColor = System.Drawing.Color.White;
            this.label_Period5.Location = new System.Drawing.Point(96, 153);
            this.label_Period5.Name = "label_Period5";
            this.label_Period5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_Period5.Size = new System.Drawing.Size(10, 13);
            this.label_Period5.TabIndex = 18;
            this.label_Period5.Text = ".";
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(18, 271);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(61, 13);
            this.label_Password.TabIndex = 24;
            this.label_Password.Text = "ぱすわーど";
            // 
            // label_Period6
            // 
            this.label_Period6.AutoSize = true;
            this.label_Period6.ForeColor = System.Drawing.Color.White;
            this.label_Period6.Location = new System.Drawing.Point(141, 153);
            this.label_Period6.Name = "label_Period6";
            this.label_Period6.Size = new System.Drawing.Size(10, 13);
            this.label_Period6.TabIndex = 20;
            this.label_Period6.Text = ".";
            // 
            // label_UserName
            // 
            this.label_UserName.AutoSize = true;
            this.label_UserName.Location = new System.Drawing.Point(18, 227);
            this.label_UserName.Name = "label_UserName";
            this.label_UserName.Size = new System.Drawing.Size(72, 13);
            this.label_UserName.TabIndex = 23;
            this.label_UserName.Text = "ゆーざーめい";
            // 
            // label_EndAddress
            // 
            this.label_EndAddress.AutoSize = true;
            this.label_EndAddress.Location = new System.Drawing.Point(18, 128);
            this.label_EndAddress.Name = "label_EndAddress";
            this.label_EndAddress.Size = new System.Drawing.Size(82, 13);
            this.label_EndAddress.TabIndex = 21;
            this.label_EndAddress.Text = "えんどあどれす";
            // 
            // Column_CheckBox
            // 
            this.Column_CheckBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_CheckBox.FillWeight = 30F;
            this.Column_CheckBox.HeaderText = "";
            this.Column_CheckBox.MinimumWidth = 30;
            this.Column_CheckBox.Name = "Column_CheckBox";
            this.Column_CheckBox.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_DeviceName
            // 
            this.Column_DeviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DeviceName.FillWeight = 90F;
            this.Column_DeviceName.HeaderText = "";
            this.Column_DeviceName.MinimumWidth = 80;
            this.Column_DeviceName.Name = "Column_DeviceName";
            this.Column_DeviceName.ReadOnly = true;
            this.Column_DeviceName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_DeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_IPAddress
            // 
            this.Column_IPAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_IPAddress.FillWeight = 110F;
            this.Column_IPAddress.HeaderText = "";
            this.Column_IPAddress.MinimumWidth = 100;
            this.Column_IPAddress.Name = "Column_IPAddress";
            this.Column_IPAddress.ReadOnly = true;
            this.Column_IPAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_IPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_EWSRegistAllow
            // 
            this.Column_EWSRegistAllow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_EWSRegistAllow.HeaderText = "";
            this.Column_EWSRegistAllow.MinimumWidth = 80;
            this.Column_EWSRegistAllow.Name = "Column_EWSRegistAllow";
            this.Column_EWSRegistAllow.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_EWSRegistAllow.Visible = false;
            // 
            // FrmPropertyAutoRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(707, 552);
            this.Controls.Add(this.gbxFindDevice);
            this.Controls.Add(this.gbxSearchSetting);
            this.Controls.Add(this.lblSearchProcess);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegistOK);
            this.Controls.Add(this.cbxDefaultUserID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyAutoRegistration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyAutoRegistration_FormClosing);
            this.Load += new System.EventHandler(this.FrmPropertyAutoRegistration_Load);
            this.gbxFindDevice.ResumeLayout(false);
            this.gbxFindDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_FindList)).EndInit();
            this.gbxSearchSetting.ResumeLayout(false);
            this.gbxSearchSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syvaLinPassword_eye)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenPassword_eye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer-created controls; the start and end boxes for octets 1 to 3 are kept in step by
        /// the TextChanged and Leave handlers above.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_StartIP1;
        private System.Windows.Forms.RadioButton rbtnIPRegionSetting;
        private System.Windows.Forms.RadioButton rbtnAutoSearch;
        private System.Windows.Forms.Label Label_Period1;
        private System.Windows.Forms.TextBox textBox_StartIP2;
        private System.Windows.Forms.Label label_UserName;
        private System.Windows.Forms.CheckBox cbxDefaultUserID;
        private System.Windows.Forms.Label label_EndAddress;
        private System.Windows.Forms.Label label_Period6;
        private System.Windows.Forms.TextBox textBox_EndIP4;
        private System.Windows.Forms.Label label_Period5;
        private System.Windows.Forms.TextBox textBox_EndIP3;
        private System.Windows.Forms.TextBox textBox_EndIP2;
        private System.Windows.Forms.Label label_Period4;
        private System.Windows.Forms.TextBox textBox_EndIP1;
        private System.Windows.Forms.Label label_StartAddress;
        private System.Windows.Forms.Label label_Period3;
        private System.Windows.Forms.TextBox textBox_StartIP4;
        private System.Windows.Forms.Label label_Period2;
        private System.Windows.Forms.TextBox textBox_StartIP3;
        private System.Windows.Forms.Label label_Seperator1;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.Label label_Password;
        private System.Windows.Forms.Button btnIPSearchStart;
        private System.Windows.Forms.Label label_Separator2;
        private System.Windows.Forms.DataGridView dataGridView_FindList;
        private System.Windows.Forms.CheckBox chk_SelectAll;
        private System.Windows.Forms.Button btnRegistOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSearchProcess;
        private BRIROREN.Controls.ColoredBorderPanel gbxSearchSetting;
        private BRIROREN.Controls.ColoredBorderPanel gbxFindDevice;
        private System.Windows.Forms.Button btnNotSetPassword;
        private System.Windows.Forms.Label label_Seperator3;
        private System.Windows.Forms.TextBox textBox_PJLinkPassword;
        private System.Windows.Forms.Label label_PJLinkPassword;
        private System.Windows.Forms.Label label_PJLink;
        private System.Windows.Forms.Label label_NetworkAccount;
        private System.Windows.Forms.PictureBox syvaLinPassword_eye;
        private System.Windows.Forms.PictureBox brirorenPassword_eye;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_CheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IPAddress;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_EWSRegistAllow;
    }
}

/*
 * Reads a comma-separated device list file into a grid, lets the user tick rows, and registers the
 * ticked devices through PJAWServiceSender, or in overwrite mode changes the account settings of
 * devices whose IP address is already in the database. The caller sets the file path, the EWS info
 * and the EWS limit before the form loads. Load parses the file with GetFileInfo and fills the
 * grid. The two Regist buttons run RegistConfirm on the UI thread, which sorts the ticked rows
 * into a register list and an update list and holds back the periodic projector-info update. A
 * background thread then runs RegistProcessCore, saves new devices into the shared
 * ClsBRIRORENDataControl lists, restores the update timing and closes the form; _thread and _abort
 * let Cancel and the title-bar close stop it between devices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.Activation;
using BRIROREN;
using BRIROREN.Window;
using BRIROREN.Resource;
using TALTEREL;
using TALTEREL.Gui.Window;
using TALTEREL.AppCommunicator;

namespace BRIROREN.Property
{
    /// <summary>
    /// プロジェクタアカウントファイル登録画面
    /// </summary>
    public class FrmPropertyFileRegistration : AdvanceWarningBaseForm
    {
        #region 列挙型
        /// <summary>
        /// PeekMsg用オプション列挙型
        /// </summary>
        private enum PeekMsgOption
        {
            /// <summary>
            /// メッセージをキューから削除しない
            /// </summary>
            PM_NOREMOVE = 0x0000,
            /// <summary>
            /// メッセージをスレッドのメッセージキューから削除する
            /// </summary>
            PM_REMOVE = 0x0001,
        };
        #endregion

        #region 構造体
        /// <summary>
        /// メッセージ処理用構造体
        /// </summary>
        private struct MSG
        {
            /// <summary>
            /// Fields follow the Win32 MSG layout in declaration order, because PeekMessage and
            /// DispatchMessage receive this struct by reference and it is marshalled field by field
            /// in sequence.
            /// </summary>
            public IntPtr HWnd;
            public int Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public int Time;
            /// <summary>
            /// Cursor position at the time the message was posted, kept as a nested POINTAPI so the
            /// struct size matches the native layout.
            /// </summary>
            public POINTAPI Pt;
        };
        /// <summary>
        /// メッセージ処理用構造体
        /// </summary>
        private struct POINTAPI
        {
            /// <summary>
            /// Matches the native POINT layout of two 32-bit ints, x first.
            /// </summary>
            public int x;
            public int y;
        };
        #endregion

        #region メンバ変数
        /// <summary>
        /// プロジェクタ台数制限
        /// </summary>
        private const int PROJECTOR_COUNT_MAX = 2048;
        /// <summary>
        /// PaintMessage番号
        /// </summary>
        private static int WM_PAINT = 0x000f;
        /// <summary>
        /// 処理スレッド
        /// </summary>
        private Thread _thread = null;
        /// <summary>
        /// 次回更新タイミング
        /// </summary>
        private string _nextUpdateTimingSave = string.Empty;
        /// <summary>
        /// 表更新遅延判定用フラグ
        /// </summary>
        private bool _bUpdateDeleyValid = false;
        /// <summary>
        /// 処理中止用フラグ
        /// </summary>
        private bool _abort = false;
        /// <summary>
        /// 親のInexを保存用
        /// </summary>
        private string _parentIndex = string.Empty;
        /// <summary>
        /// EWS対応機種の登録台数（現在）
        /// </summary>
        private int _supportEwsRegistCount = 0;
        /// <summary>
        /// ファイルパス
        /// </summary>
        private string _filePath = string.Empty;
        /// <summary>
        /// ファイルリスト情報
        /// </summary>
        private List<DeviceFileInfo> _lstFileListInfo = new List<DeviceFileInfo>();
        /// <summary>
        /// ファイルリストの登録Select済み情報
        /// </summary>
        private List<DeviceFileInfo> _lstRegistFileListInfo = new List<DeviceFileInfo>();
        /// <summary>
        /// ファイルリストの更新Select済み情報
        /// </summary>
        private List<DeviceFileInfo> _lstUpdateFileListInfo = new List<DeviceFileInfo>();
        /// <summary>
        /// データ編集済みか判定フラグ
        /// </summary>
        private bool _cellChangeFlag = false;
        /// <summary>
        /// 登録完了の機器情報
        /// </summary>
        private List<DeviceFileInfo> _lstRegistCompleteList = new List<DeviceFileInfo>();
        /// <summary>
        /// 更新完了の機器情報
        /// </summary>
        private List<DeviceFileInfo> _lstUpdateCompleteList = new List<DeviceFileInfo>();
        /// <summary>
        /// 上書きの有無
        /// </summary>
        private bool _bOverwriteFlg = false;
        /// <summary>
        /// 遠隔操作情報
        /// </summary>
        private RemoteActivationInfo _activationInfo;
        /// <summary>
        /// EWSの登録数上限
        /// </summary>
        private int _iEWSRegistMax = 0;
        /// <summary>
        /// EWSのAWS登録情報
        /// </summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();
        /// <summary>
        /// IxritecMessageBoxWindow
        /// </summary>
        private IxritecMessageBox _ixritecMessage = new IxritecMessageBox();
        /// <summary>
        /// データ管理を行うインスタンス
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl = null;

        /// <summary>
        /// PCT呼び出し情報取得用オブジェクト
        /// </summary>
        private static ClsBRIRORENCommand _BRIRORENCommand = null;

        /// <summary>
        /// Designer component container, disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;

        private Button btnRegist;

        private Button btnCancel;

        private Label lblInputFileData;

        private DataGridView dataGridView_InputData;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private CheckBox chkSelectAll;

        private Label lblRegistStatus;

        /// <summary>
        /// Grid column 0; RegistConfirm reads it as a bool to decide which file entries are ticked,
        /// and the select-all box writes it.
        /// </summary>
        private DataGridViewCheckBoxColumn Column_Select;

        /// <summary>
        /// Grid column 1; RegistConfirm matches this text against DeviceFileInfo.IPAddress to
        /// connect a row back to its file entry.
        /// </summary>
        private DataGridViewTextBoxColumn Column_InputIPAddress;

        private DataGridViewTextBoxColumn Column_InputUserName;

        /// <summary>
        /// Grid column 3 shows only a mask or an empty string; the real password stays in the
        /// DeviceFileInfo entry.
        /// </summary>
        private DataGridViewTextBoxColumn Column_InputPassword;

        /// <summary>
        /// Grid column 4 shows a mask, the literal "---" for three-field file lines, or an empty
        /// string.
        /// </summary>
        private DataGridViewTextBoxColumn Column_PJLinkPassword;

        /// <summary>
        /// Grid column 5; its bool is copied into DeviceFileInfo.EWSRegistAllow and passed to
        /// ImportDevice. It is hidden unless EWS is active.
        /// </summary>
        private DataGridViewCheckBoxColumn Column_EWSRegistAllow;

        /// <summary>
        /// Sets _bOverwriteFlg to true before RegistConfirm, so devices already in the database go
        /// to the update list instead of being dropped.
        /// </summary>
        private Button btnRegistOverwrite;
        #endregion

        #region プロパティ
        /// <summary>
        /// 親のInexを設定/取得
        /// </summary>
        public string ParentIndex
        {
            get
            {
                // Group index given to every projector created by RegistNewProjInfo as its
                // ParentGroupIndex.
                return _parentIndex;
            }
            set
            {
                // Must be set before a registration run starts; RegistNewProjInfo reads it from
                // the worker thread.
                _parentIndex = value;
            }
        }
        #endregion

        #region API定義
        /// <summary>
        /// DCのデバイス固有情報を取得
        /// </summary>
        /// <param name="hdc">デバイスコンテキスト ハンドル</param>
        /// <param name="nIndex">取得する項目を示す定数</param>
        /// <returns>制御情報</returns>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        /// <summary>
        /// メッセージがあるかを確認
        /// </summary>
        /// <param name="lpMsg">MSG構造体</param>
        /// <param name="hwnd">ウィンドウハンドル</param>
        /// <param name="wMsgFilterMin">取得対象メッセージの最小値</param>
        /// <param name="wMsgFilterMax">取得対象メッセージの最大値</param>
        /// <param name="wRemoveMsg">取得したメッセージをキュー取り除く方法</param>
        /// <returns>メッセージがあるか</returns>
        [DllImport("user32", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);
        /// <summary>
        /// 指定されたメッセージを成形する
        /// </summary>
        /// <param name="lpMsg">MSG構造体</param>
        /// <returns>メッセージを成形するか</returns>
        [DllImport("user32", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);
        /// <summary>
        /// メッセージをウィンドウプロシージャに配置
        /// </summary>
        /// <param name="lpMsg">MSG構造体</param>
        /// <returns>メッセージ配置結果</returns>
        [DllImport("user32", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);
        #endregion

        #region Delegate定義
        /// <summary>
        /// 画面を閉じるデリゲート
        /// </summary>
        private delegate void CloseFormDelegate();
        /// <summary>
        /// メッセージ表示デリゲート
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">ボタン</param>
        /// <param name="icon">アイコン</param>
        private delegate DialogResult ShowMessageDelegate(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
        /// <summary>
        ///　ステータスの更新をキックするデリゲート
        /// </summary>
        /// <param name="bStart">成功か否か</param>
        /// <param name="val">数量</param>
        /// <param name="total">全体数量</param>
        private delegate void UpdateStatusDelegate(bool bStart, int val, int total);
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPropertyFileRegistration()
        {
            // Must run first, because the two calls after it write to controls that
            // InitializeComponent creates.
            this.InitializeComponent();
            // Replaces the designer's placeholder texts with localized strings looked up by key.
            this.setLocalizeString();
            this.SetLocalizeFont();
        }
        #endregion

        /// <summary>
        /// 画面表示文字列のローカライズ
        /// </summary>
        private void setLocalizeString()
        {
            //画面タイトル
            this.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.Title");
            // Each header and button text is fetched by a key under FrmPropertyFileRegistration;
            // the grid column headers are all empty in the designer and get their only text here.
            this.lblInputFileData.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.Label_InputData");
            this.Column_Select.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_Select");
            this.Column_InputIPAddress.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_ImportIP");
            this.Column_InputUserName.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_ImportUserName");
            this.Column_InputPassword.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_ImportPassword");
            this.Column_PJLinkPassword.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_PJLinkPassword");
            this.Column_EWSRegistAllow.HeaderText = ClsZendaRa.GetString("FrmPropertyFileRegistration.Column_EWSAllow");
            this.btnRegist.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.RegistrationNoOverwrite");
            this.btnRegistOverwrite.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.RegistrationOverwrite");
            this.btnCancel.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.Cancel");
            this.chkSelectAll.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.AllSelect");
            // Empties the designer's placeholder status text; RegistConfirm and UpdateStatus write
            // progress here later.
            this.lblRegistStatus.Text = "";
        }

        /// <summary>
        /// LoadEvent
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void FrmPropertyFileRegistration_Load(object sender, System.EventArgs e)
        {
            //DCインスタンスを取得
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            //PCTから直接起動された の情報
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
            //ダイアログセンター配置用
            this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;

            // No path was set through SetFilePath, so the grid stays empty; the singletons above
            // are still fetched because later handlers use them.
            if (this._filePath == string.Empty)
            {
                return;
            }
            // ファイルが無い場合は何もしない
            if (!File.Exists(this._filePath))
            {
                // A missing file leaves the grid empty but the dialog open.
                return;
            }
            // GetFileInfo appends to this list, so it is emptied first.
            this._lstFileListInfo.Clear();
            //取り込みファイルチェック
            int iNGList = this.GetFileInfo(this._filePath);
            //NGリストがある場合ーエラー表示してfalse;
            if (iNGList != 0)
            {
                // GetFileInfo returns the 1-based position of the first rejected line, for example
                // 3 when the third line has five fields, and the form closes with that number in
                // the message.
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("FrmPropertyFileRegistration.NGListNo"),iNGList.ToString()),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, System.Windows.Forms.FormStartPosition.CenterScreen);
                
                // Closing inside Load ends the dialog before it is shown; _thread is still null
                // here, so FormClosing does not cancel the close.
                this.Close();
                return;
            }
            //EWS対応機器の登録数をカウント
            this._supportEwsRegistCount = 0;
            // The number of registered EWS-capable projectors is the baseline for the EWS limit
            // checks here and in CellValueChanged.
            List<ProjectorListInfo> projList;
            PJAWDatabaseSender.GetProjectorList(out projList);
            foreach (ProjectorListInfo info in projList)
            {
                RemoteProjectorInfo remoteProjectorInfo;
                // Each projector is fetched one by one to read its SupportEws flag.
                PJAWDatabaseSender.GetProjector(info.DeviceId, out remoteProjectorInfo);
                if (remoteProjectorInfo.SupportEws)
                {
                    _supportEwsRegistCount++;
                }
            }
            // count is the 1-based row number, used to project how many devices would exist if
            // every row up to this one were added.
            int count = 0;
            // The activation info is kept in _activationInfo, because CellValueChanged reads its
            // status again when column 5 is ticked.
            PJAWServiceSender.GetActivationInfo(out this._activationInfo);
            // Rows are built into an array and added in one AddRange, so the grid is updated once
            // rather than once per file line.
            DataGridViewRow[] gridRows = new DataGridViewRow[this._lstFileListInfo.Count];
            int i = 0;
            foreach (DeviceFileInfo info in this._lstFileListInfo)
            {
                count++;
                DataGridViewRow gridRow = new DataGridViewRow();
                // CreateCells gives the row one cell per grid column, so SetValues below must list
                // values in column order 0 to 5.
                gridRow.CreateCells(this.dataGridView_InputData);
                string password = string.Empty;
                string pjLinkPass = string.Empty;
                bool ewsRegistAllow = true;
                bool allow = true;
                // An empty password shows as an empty cell; any other password shows as a fixed
                // mask.
                if (info.Password != string.Empty)
                {
                    password = "********";
                }
                // "---" marks a line without a PJLink password field and is shown as is; an empty
                // field stays empty and any other value is masked.
                if (info.PJLinkPassword != "---" && info.PJLinkPassword != string.Empty)
                {
                    pjLinkPass = "********";
                }
                else if (info.PJLinkPassword == "---")
                {
                    pjLinkPass = "---";
                }

                // The EWS box starts ticked only when the status is None_Activate and the running
                // total fits the limit. Example with 3 EWS devices and a limit of 5: rows 1 and 2
                // give 4 and 5 and are ticked, and row 3 gives 6 and is not.
                if (this._activationInfo.Status == ActivateStatus.None_Activate)
                {
                    if (_supportEwsRegistCount + count <= this._iEWSRegistMax)
                    {
                        ewsRegistAllow = true;
                    }
                    else
                    {
                        ewsRegistAllow = false;
                    }
                }
                else
                {
                    // Any other activation status starts every EWS box unticked.
                    ewsRegistAllow = false;
                }

                // The select box starts unticked once the projected total passes
                // PROJECTOR_COUNT_MAX; with 2047 projectors already listed, row 1 gives 2048 and
                // stays ticked and row 2 gives 2049 and does not.
                if (_DataControl.ProjectorInfo.ProjectorList.Count + count > PROJECTOR_COUNT_MAX)
                {
                    allow = false;
                }
                // Values are set while _cellChangeFlag is false, so CellValueChanged returns early
                // and runs no limit checks for these initial values.
                gridRow.SetValues(allow, info.IPAddress, info.UserName, password, pjLinkPass, ewsRegistAllow);
                gridRows[i] = gridRow;
                i++;
            }
            // The EWS column visibility is set after the rows exist; hiding it does not change the
            // values read from column 5.
            this.dataGridView_InputData.Rows.AddRange(gridRows);
            //EWS列の表示制御
            this.SetFileRegisttEWSAndOtherFuncActiveSetting();
        }

        /// <summary>
        /// EWSと他機能の表示制御を行う
        /// </summary>
        private void SetFileRegisttEWSAndOtherFuncActiveSetting()
        {
            // The EWS column is shown only while the data-control singleton reports EWS as active;
            // otherwise its initial values are kept but hidden from the user.
            if (ClsBRIRORENDataControl.GetInstance().IsActiveEWS == true)
            {
                this.Column_EWSRegistAllow.Visible = true;
            }
            else
            {
                this.Column_EWSRegistAllow.Visible = false;
            }
        }

        /// <summary>
        /// 登録時をキックする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Plain registration: devices whose IP is already in the database are skipped rather
            // than updated.
            this._bOverwriteFlg = false;

            // Both Regist buttons end up here; the only difference between them is the flag set
            // just before.
            this.RegistConfirm();
        }

        /// <summary>
        /// 上書きありの登録処理をキックする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void btnRegistOverwrite_Click(object sender, EventArgs e)
        {
            this._bOverwriteFlg = true;
            this.RegistConfirm();
        }

        /// <summary>
        /// ファイル登録
        /// </summary>
        private void RegistConfirm()
        {
            // Both buttons are disabled and greyed first, so a second click cannot start another
            // run; they are re-enabled only on the paths that return without starting the thread.
            this.btnRegist.Enabled = false;
            this.btnRegist.BackColor = System.Drawing.SystemColors.Control;
            this.btnRegist.ForeColor = System.Drawing.Color.DimGray;
            this.btnRegist.Refresh();
            this.btnRegistOverwrite.Enabled = false;
            this.btnRegistOverwrite.BackColor = System.Drawing.SystemColors.Control;
            this.btnRegistOverwrite.ForeColor = System.Drawing.Color.DimGray;
            this.btnRegistOverwrite.Refresh();
            // Both work lists are rebuilt from the current row ticks on every attempt, so a
            // cancelled confirmation leaves nothing behind.
            this._lstRegistFileListInfo.Clear();
            this._lstUpdateFileListInfo.Clear();
            int selectCnt = 0;
            bool noSelectTarget = false;
            // The periodic projector-info update is stopped before the database is read and
            // written below.
            PJAWServiceSender.StopUpdateProjectorInfo();
            string time = string.Empty;
            // A non-empty time from this call means an update is scheduled; the time is saved so
            // the restore code below can re-arm it, and _bUpdateDeleyValid tells both this method
            // and the worker to restore it.
            PJAWServiceSender.DelayUpdateProjectorInfo(0, out time);
            if (time != string.Empty)
            {
                this._bUpdateDeleyValid = true;
                this._nextUpdateTimingSave = time;
                string time90 = string.Empty;
                // The scheduled update is then pushed back by 90 with the same call; its returned
                // time is parsed into date.
                PJAWServiceSender.DelayUpdateProjectorInfo(90, out time90);
                DateTime date = DateTime.Parse(time90);
                if (this._bOverwriteFlg)
                {
                    string errorTime=string.Empty;
                    //上書き用の機器情報を更新中のみstopする
                    PJAWServiceSender.StopAndDelayUpdateProjectorInfo(90, out errorTime);
                }
            }

            int count = 0;
            // Each file entry is paired with every grid row that shows its IP address, because
            // grid rows hold no direct reference to their DeviceFileInfo.
            foreach (DeviceFileInfo info in this._lstFileListInfo)
            {
                for (int i = 0; i < this.dataGridView_InputData.Rows.Count; i++)
                {
                    if ((string)this.dataGridView_InputData[1, i].Value != info.IPAddress) 
                    {
                        continue;
                    }
                    // Column 0 decides selection; each ticked match raises selectCnt even if it
                    // ends up in neither list.
                    if ((bool)this.dataGridView_InputData[0, i].Value)
                    {
                        ++selectCnt;
                        info.Select = true;
                        //EWS登録処理追加
                        info.EWSRegistAllow = (bool)this.dataGridView_InputData[5, i].Value;

                        //IPアドレスの重複チェック
                        List<ProjectorListInfo> projList;
                        // The database list is fetched again for each ticked row, so entries added
                        // meanwhile are seen.
                        PJAWDatabaseSender.GetProjectorList(out projList);

                        bool registered = false;
                        foreach (ProjectorListInfo projectorListInfo in projList)
                        {
                            if (info.IPAddress == projectorListInfo.IpAddress)
                            {
                                // A database match counts as registered in both modes, but only
                                // overwrite mode adds the entry to the update list; plain mode
                                // drops it.
                                registered = true;
                                if (this._bOverwriteFlg)
                                {
                                    this._lstUpdateFileListInfo.Add(info);
                                }
                                break;
                            }
                        }
                        if (!registered)
                        {
                            // An IP not in the database is also treated as registered when it
                            // equals the IP address of an entry in the group list; such entries
                            // are skipped in both modes.
                            List<ClsGroupInfo> clsGroupList = _DataControl.ProjectorInfo.GroupList;
                            for (int j = 0; j < clsGroupList.Count; j++)
                            {
                                if (clsGroupList[j].IPAddress != null && info.IPAddress == ((clsGroupList[j].IPAddress).ToString()))
                                {
                                    registered = true;
                                    break;
                                }
                            }
                        }
                        if (!registered)
                        {
                            // Only entries matched neither in the database nor in the group list
                            // are imported as new devices.
                            this._lstRegistFileListInfo.Add(info);
                        }
                    }
                }
                //ステータスを更新
                this.lblRegistStatus.Text = string.Format(ClsZendaRa.GetString("FrmPropertyFileRegistration.Data_Check"), ++count, this._lstFileListInfo.Count);
                // This loop runs on the UI thread, so every tenth entry one pending WM_PAINT
                // message is removed and dispatched to let the window repaint; with 25 entries
                // that happens after entries 10 and 20.
                if (count % 10 == 0)
                {
                    MSG msg = new MSG();
                    //PaintMessageを処理
                    if (PeekMessage(ref msg, 0, WM_PAINT, WM_PAINT, PeekMsgOption.PM_REMOVE))
                    {
                        DispatchMessage(ref msg);
                    }
                }
                // The status label is repainted after every entry, between the WM_PAINT pumps.
                this.lblRegistStatus.Refresh();
            }
            //選択台数が0の場合終了
            if (selectCnt == 0)
            {
                // Nothing ticked: the message is shown and the buttons and update timing are
                // restored below without starting the worker.
                this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyFileRegistration.NotSelect_Message"),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                noSelectTarget = true;
            }
            else
            {
                DialogResult result;
                if (!this._bOverwriteFlg)
                {
                    // In plain mode OK with an empty register list means every ticked IP already
                    // exists, so that message is shown and the run is not started.
                    result = IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyFileRegistration.RegistrationConfirmationNotOverwrite"),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK && this._lstRegistFileListInfo.Count == 0) 
                    {
                        this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                        IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyProj.IPAddressAlreadyRegistered"),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        noSelectTarget = true;
                    }
                }
                else
                {
                    // In overwrite mode the run is dropped only when both the register list and
                    // the update list are empty.
                    result = IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyFileRegistration.RegistrationConfirmationOverwrite"),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if(result == DialogResult.OK && this._lstRegistFileListInfo.Count == 0 && this._lstUpdateFileListInfo.Count == 0)
                    {
                        this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                        IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyFileRegistration.NoRegistTarget"),
                                              ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        noSelectTarget = true;
                    }
                }

                // Cancel in either confirmation ends the attempt in the same way as having nothing
                // to register.
                if (DialogResult.Cancel == result)
                {
                    noSelectTarget = true;
                }
            }
            
            if (noSelectTarget == true)
            {
                // Buttons return to their normal colours, so the user can change the ticks and try
                // again.
                this.btnRegist.Enabled = true;
                this.btnRegist.BackColor = System.Drawing.Color.Black;
                this.btnRegist.ForeColor = System.Drawing.Color.White;
                this.btnRegistOverwrite.Enabled = true;
                this.btnRegistOverwrite.BackColor = System.Drawing.Color.Black;
                this.btnRegistOverwrite.ForeColor = System.Drawing.Color.White;
                // Re-arms the update that was pushed back, based on the time saved before the 90
                // delay.
                if (this._bUpdateDeleyValid == true)
                {
                    // time still holds the first call's result, saved before the 90 delay was
                    // requested.
                    DateTime timing = DateTime.Parse(time);
                    if (timing.CompareTo(DateTime.Now) > 0)
                    {
                        // A future time is turned back into a delay; less than a minute becomes 1.
                        TimeSpan span = timing.Subtract(DateTime.Now);
                        if (span.TotalMinutes < 1)
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(1, out time);
                        }
                        else
                        {
                            // Otherwise the delay is the remaining minutes, plus 60 when Hours is
                            // above zero; a time 1 hour 25 minutes ahead gives 25 + 60 = 85, and
                            // one 25 minutes ahead gives 25.
                            PJAWServiceSender.DelayUpdateProjectorInfo(span.Hours > 0 ? span.Minutes + 60 : span.Minutes, out time);
                        }
                    }
                    else
                    {
                        // A time that has already passed is re-armed with a delay of 1.
                        PJAWServiceSender.DelayUpdateProjectorInfo(1, out time);
                    }
                    // Cleared so a later attempt starts without a pending restore.
                    this._bUpdateDeleyValid = false;
                }
                return;
            }

            // Registration runs on a background thread so the UI thread can keep handling Cancel,
            // status updates and the close; as a background thread it does not keep the process
            // alive.
            this._thread = new Thread(new ThreadStart(this.RegistProcessThread));
            this._thread.IsBackground = true;
            this._thread.Start();
        }

        /// <summary>
        /// Cancelボタンがクリップされた時をキックする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While the worker runs, Cancel only raises _abort; the worker stops before its next
            // device and closes the form itself.
            if (this._thread != null)
            {
                this._abort = true;
            }
            else
            {
                // With no worker, setting DialogResult on the modal dialog closes it with Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A close from the title bar while the thread runs is taken as Cancel: the form stays
        /// open until the thread stops between devices, restores the refresh and closes it.
        /// </summary>
        private void FrmPropertyFileRegistration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._thread != null)
            {
                this._abort = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 登録するファイルの確認
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>確認結果</returns>
        private int GetFileInfo(string file)
        {
            // CheckCount counts accepted three- and four-field lines; a rejected line is reported
            // as CheckCount + 1, its 1-based position when every earlier line was accepted.
            int CheckCount = 0;
            int NGListNo = 0;
            try
            {
                // Every line is split on commas only, with no quoting, so a comma inside a field
                // changes the field count.
                using (StreamReader sr = new StreamReader(file))
                {
                    while (!sr.EndOfStream)
                    {
                        DeviceFileInfo info = new DeviceFileInfo();
                        string[] split = sr.ReadLine().Split(',');
                        // Three fields are IP address, user name and password; the PJLink password
                        // is set to "---", which the worker later replaces with the login
                        // password.
                        if (split.Length == 3)
                        {
                            info.IPAddress    = split[0].ToString();
                            info.UserName     = split[1].ToString();
                            info.Password     = split[2].ToString();
                            info.PJLinkPassword = "---";

                            bool IPsetting = false;
                            // An address that does not split into four parts is counted but not
                            // added and does not stop the read; such a line is skipped without a
                            // message.
                            string[] ipsplit = info.IPAddress.Split('.');
                            if (ipsplit.Length == 4)
                            {
                                if ((int.Parse(ipsplit[0]) >= 0 && int.Parse(ipsplit[0]) <= 255) &&
                                    (int.Parse(ipsplit[1]) >= 0 && int.Parse(ipsplit[1]) <= 255) &&
                                    (int.Parse(ipsplit[2]) >= 0 && int.Parse(ipsplit[2]) <= 255) &&
                                    (int.Parse(ipsplit[3]) > 0 && int.Parse(ipsplit[3]) < 255))
                                {
                                    IPsetting = true;
                                }

                                else
                                {
                                    // The first invalid address stops reading and empties the
                                    // list, so one bad line rejects the whole file.
                                    NGListNo = CheckCount + 1;
                                    this._lstFileListInfo.Clear();
                                    break;
                                }
                            }
                            if (IPsetting)
                            {
                                this._lstFileListInfo.Add(info);
                            }

                            CheckCount++;
                        }
                        else if (split.Length == 4)
                        {
                            // Four fields add an explicit PJLink password as the fourth value; the
                            // address check is the same as for three fields.
                            info.IPAddress = split[0].ToString();
                            info.UserName = split[1].ToString();
                            info.Password = split[2].ToString();
                            info.PJLinkPassword = split[3].ToString();

                            bool IPsetting = false;
                            string[] ipsplit = info.IPAddress.Split('.');
                            if (ipsplit.Length == 4)
                            {
                                if ((int.Parse(ipsplit[0]) >= 0 && int.Parse(ipsplit[0]) <= 255) &&
                                    (int.Parse(ipsplit[1]) >= 0 && int.Parse(ipsplit[1]) <= 255) &&
                                    (int.Parse(ipsplit[2]) >= 0 && int.Parse(ipsplit[2]) <= 255) &&
                                    (int.Parse(ipsplit[3]) > 0 && int.Parse(ipsplit[3]) < 255))
                                {
                                    IPsetting = true;
                                }

                                else
                                {
                                    NGListNo = CheckCount + 1;
                                    this._lstFileListInfo.Clear();
                                    break;
                                }
                            }
                            if (IPsetting)
                            {
                                this._lstFileListInfo.Add(info);
                            }

                            CheckCount++;
                        }
                        else
                        {
                            // Any other field count, including an empty line, rejects the file at
                            // this line.
                            NGListNo = CheckCount + 1;
                            this._lstFileListInfo.Clear();
                            break;
                        }
                    }
                    // Repeats the clear after the loop, so the list is empty whenever a non-zero
                    // number is returned.
                    if (NGListNo != 0)
                    {
                        this._lstFileListInfo.Clear();
                    }
                }
            }
            catch
            {
                // Read or parse failures report the next line as failing and leave the list empty.
                NGListNo = CheckCount + 1;
                this._lstFileListInfo.Clear();
            }
            // 0 means every line was accepted; an empty file also returns 0 with an empty list.
            return NGListNo;
        }

        /// <summary>
        /// ステータスバーの更新
        /// </summary>
        /// <param name="bStart">成功か否か</param>
        /// <param name="val">数量</param>
        /// <param name="total">全体数量</param>
        private void UpdateStatus(bool bStart, int val, int total)
        {
            // true shows "val of total" progress; false shows the completion text, and the values
            // are then ignored.
            if (bStart)
            {
                this.lblRegistStatus.Text = string.Format(ClsZendaRa.GetString("FrmPropertyFileRegistration.Process_Status"), val, total);
            }
            else
            {
                this.lblRegistStatus.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.Process_Complete");
            }
        }

        /// <summary>
        /// 登録・更新処理
        /// </summary>
        private void RegistProcessThread()
        {
            // Thread entry point; wraps the worker so an exception still restores the update
            // timing and closes the form.
            try
            {
                this.RegistProcessCore();
            }
            catch (Exception ex)
            {
                // An exception from the worker is reported, and the refresh delay is restored and
                // the form closed as at the end of a run.
                this.BeginInvoke(new UpdateStatusDelegate(this.UpdateStatus), false, 0, 0);
                // Failure text is the localized prefix followed by the exception message.
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Failed_Import") + ex.Message, ApplicationInfo.GetAppName(),
                                              MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                if (this._bUpdateDeleyValid == true)
                {
                    string time;
                    PJAWServiceSender.DelayUpdateProjectorInfo(1, out time);
                }
                // _thread is cleared before closing, so FormClosing lets this close through.
                this._thread = null;
                this._CloseFormInvoke();
            }
        }

        /// <summary>
        /// 登録・更新処理（実体）
        /// </summary>
        private void RegistProcessCore()
        {
            // count tallies failed devices; errorId keeps only the most recent failure, which is
            // the one reported.
            int count = 0;
            this._lstRegistCompleteList.Clear();
            this._lstUpdateCompleteList.Clear();
            ErrorId errorId = ErrorId.Success;
            int currentStatusCnt = 0;
            foreach (DeviceFileInfo info in this._lstRegistFileListInfo)
            {
                // _abort is checked before each device, so a device already sent finishes and
                // later ones are skipped.
                if (this._abort)
                {
                    break;
                }
                // Progress is posted to the UI thread with BeginInvoke, so the worker does not
                // wait for the label to repaint; the total covers both lists.
                this.BeginInvoke(new UpdateStatusDelegate(this.UpdateStatus), true, ++currentStatusCnt, (this._lstRegistFileListInfo.Count + this._lstUpdateFileListInfo.Count));
                // "---" from a three-field line is replaced by the login password, and the entry
                // keeps that value afterwards.
                if (info.PJLinkPassword == "---")
                {
                    info.PJLinkPassword = info.Password;
                }
                // The device is imported under the parent ID from SetEWSInfo with the row's EWS
                // choice; the empty strings and "" are passed as given.
                ErrorId ret = PJAWServiceSender.ImportDevice(this._ewsRegistInfo.ParentID, info.IPAddress, info.UserName, info.Password, info.PJLinkPassword, string.Empty, string.Empty, info.EWSRegistAllow, "", "");
                if (ret != ErrorId.Success)
                {
                    ++count;
                    errorId = ret;
                }
                else
                {
                    ClsProjectorInfo proj;
                    // Only successful imports are added to the local projector data and to
                    // _lstRegistCompleteList, which GetDeviceFileInfo returns.
                    this.RegistNewProjInfo(info, out proj);
                    if (proj.Name == string.Empty)
                    {
                        proj.Name = proj.IPAddressStr;
                    }
                    // The category is set to 4 again after RegistNewProjInfo, and the resulting
                    // object is attached to the entry for the caller.
                    proj.CategoryStatus = 4;
                    info.ProjInfo = proj;
                    this._lstRegistCompleteList.Add(info); 
                }
            }
            // The update list is filled only in overwrite mode, but the flag is checked again
            // here.
            if (this._bOverwriteFlg)
            {
                foreach (DeviceFileInfo info in _lstUpdateFileListInfo)
                {
                    if (_abort)
                    {
                        break;
                    }
                    this.BeginInvoke(new UpdateStatusDelegate(this.UpdateStatus), true, ++currentStatusCnt, (this._lstRegistFileListInfo.Count + this._lstUpdateFileListInfo.Count));
                    if (info.PJLinkPassword == "---")
                    {
                        info.PJLinkPassword = info.Password;
                    }
                    ErrorId ret = ErrorId.Success;
                    List<ProjectorListInfo> projList;
                    PJAWDatabaseSender.GetProjectorList(out projList);
                    // The database entry with the same IP address supplies the device Id for
                    // ChangeDeviceAccountSetting; if none matches, ret stays Success and no call
                    // is made.
                    foreach (ProjectorListInfo projectorListInfo in projList)
                    {
                        if (projectorListInfo.IpAddress == info.IPAddress)
                        {
                            RemoteProjectorInfo remoteProjectorInfo;
                            PJAWDatabaseSender.GetProjector(projectorListInfo.DeviceId, out remoteProjectorInfo);
                            ret = PJAWServiceSender.ChangeDeviceAccountSetting(remoteProjectorInfo.Id, info.UserName, info.Password, info.PJLinkPassword, "", "");
                            break;
                        }
                    }
                    if (ret != ErrorId.Success)
                    {
                        ++count;
                        errorId = ret;
                    }
                    else
                    {
                        // The local copy gets the new credentials and is saved; the entry also
                        // goes into _lstUpdateCompleteList.
                        this.RegistedUpdateProjInfo(info);
                        this._lstUpdateCompleteList.Add(info);
                    }
                }
            }
            // After an abort no result message is shown; otherwise one message reports either the
            // last error or success.
            if (!this._abort)
            {
                if (count > 0)
                {
                    this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                    IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + errorId.ToString()), ApplicationInfo.GetAppName(),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                }
                else
                {
                    this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                    IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyProj.Success_CreateProjector"), ApplicationInfo.GetAppName(),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk, FormStartPosition.CenterScreen);
                }
            }

            // The delayed update is re-armed with a delay of 1 whether the run finished or was
            // aborted.
            if (this._bUpdateDeleyValid == true)
            {
                string time;
                PJAWServiceSender.DelayUpdateProjectorInfo(1,out time);
            }

            // Cleared before closing so FormClosing allows the close; _CloseFormInvoke posts the
            // close to the UI thread and sets DialogResult to OK.
            this._thread = null;
            this._CloseFormInvoke();
        }

        /// <summary>
        /// 機器情報を登録する
        /// </summary>
        /// <param name="info">機器情報</param>
        /// <param name="_info">登録した機器情報</param>
        private void RegistNewProjInfo(DeviceFileInfo info, out ClsProjectorInfo _info)
        {
            // A new object has no Index yet, so the unused index from the data control is assigned
            // before the projector is added.
            ClsProjectorInfo proj = new ClsProjectorInfo();
            //機器情報作成
            if (string.IsNullOrEmpty(proj.Index))
            {
                //未使用のインデックスを設定
                proj.Index = _DataControl.ProjectorInfo.GetUnusedProjIndex();
            }
            List<ProjectorListInfo> projList;
            // The database entry for the just-imported IP supplies the device name and the EWS
            // device ID.
            PJAWDatabaseSender.GetProjectorList(out projList);
            foreach (ProjectorListInfo projectorListInfo in projList)
            {
                if (projectorListInfo.IpAddress == info.IPAddress)
                {
                    proj.Name = projectorListInfo.ProjectorName;
                    // If several entries share the IP, the last match wins, because the loop does
                    // not break.
                    proj.EWSDeviceID = projectorListInfo.DeviceId.ToString();
                }
            }
            //プロジェクタかどうかの確認が取れていないので、とりあえず不明を表す「4」
            proj.CategoryStatus = 4;
            // The IP string already passed the four-part range check in GetFileInfo before
            // IPAddress.Parse sees it.
            proj.IPAddress = IPAddress.Parse(info.IPAddress);
            proj.User = info.UserName;
            proj.Password = info.Password;
            proj.PJLinkPassword = info.PJLinkPassword;
            proj.Memo = string.Empty;
            proj.Memo2 = string.Empty;

            //プロジェクタ名称は「IPアドレス」と同じにする
            proj.Name = info.IPAddress;

            // The out value is set before the object is added, so the caller receives the same
            // instance that goes into ProjectorList.
            _info = proj;

            // New projectors go under the group given through ParentIndex.
            proj.ParentGroupIndex = this._parentIndex;
            // 管理している機器情報リストに追加する
            _DataControl.ProjectorInfo.ProjectorList.Add(proj);

            // The projector is added to ProjectorList before CreateProjectorInfo and the save, so
            // the saved data includes it.
            _DataControl.ProjectorInfo.CreateProjectorInfo(proj);

            //機器情報保存
            _DataControl.ProjectorInfo.SaveBRIRORENData();

            // The last registered IP address is written to the app config and saved after each
            // device.
            ClsAppConfig.RegisteredIPAddress = proj.IPAddressStr;
            ClsAppConfig.SaveConfig();
        }

        /// <summary>
        /// 機器情報を更新する
        /// </summary>
        /// <param name="info">機器情報</param>
        private void RegistedUpdateProjInfo(DeviceFileInfo info)
        {
            List<ProjectorListInfo> projList;
            // Updates only a device that is both in the database list and in the local
            // ProjectorList with the same IP text; otherwise nothing changes.
            PJAWDatabaseSender.GetProjectorList(out projList);
            foreach (ProjectorListInfo projectorListInfo in projList)
            {
                if (projectorListInfo.IpAddress == info.IPAddress)
                {
                    //機器情報作成
                    ClsProjectorInfo proj = _DataControl.ProjectorInfo.ProjectorList.Find(device => device.IPAddressStr == info.IPAddress);
                    // No local copy: nothing is updated or saved, although the caller still counts
                    // the device as updated.
                    if (proj == null)
                    {
                        break;
                    }
                    proj.User = info.UserName;
                    proj.Password = info.Password;
                    proj.PJLinkPassword = info.PJLinkPassword;

                    // Only user, password and PJLink password are changed; name, group and index
                    // stay as they were.
                    _DataControl.ProjectorInfo.UpdateProjectorInfo(proj);

                    //機器情報保存
                    _DataControl.ProjectorInfo.SaveBRIRORENData();

                    // As for new devices, the config remembers the IP address and is saved once
                    // per updated device.
                    ClsAppConfig.RegisteredIPAddress = info.IPAddress;
                    ClsAppConfig.SaveConfig();
                    break;
                }
            }
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">ボタン</param>
        /// <param name="icon">表示アイコン</param>
        /// <returns>結果</returns>
        private DialogResult _ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Passes straight through to ClsBRIRORENMisc.ShowMessage, so it must run on the UI
            // thread.
            return ClsBRIRORENMisc.ShowMessage(msg, title, buttons, icon);
        }

        /// <summary>
        /// メッセージ表示（インボーク用）
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">ボタン</param>
        /// <param name="icon">表示アイコン</param>
        /// <returns>結果</returns>
        private DialogResult _ShowMessageInvoke(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // From a worker thread the call blocks in Invoke until the UI thread has shown the
            // message and returns the button pressed.
            DialogResult ret;
            if (this.InvokeRequired)
            {
                ret = (DialogResult)this.Invoke(new ShowMessageDelegate(this._ShowMessage), msg, title, buttons, icon);
            }
            else
            {
                ret = this._ShowMessage(msg, title, buttons, icon);
            }
            return ret;
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        private void _CloseForm()
        {
            // The dialog always ends with OK here, including after an abort or an exception in the
            // worker.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 画面を閉じる（引数付デリゲート経由で）
        /// </summary>
        private void _CloseFormInvoke()
        {
            // BeginInvoke posts the close and returns at once, so the worker thread can finish
            // without waiting on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CloseFormDelegate(this._CloseForm));
            }
            else
            {
                this._CloseForm();
            }
        }

        /// <summary>
        /// ファイルInfo取得
        /// </summary>
        /// <returns>登録完了されたファイルInfo</returns>
        public List<DeviceFileInfo> GetDeviceFileInfo()
        {
            // Returns only newly imported entries, each carrying its ClsProjectorInfo in ProjInfo;
            // updated devices are not in this list.
            return this._lstRegistCompleteList;
        }

        /// <summary>
        /// ファイルパスを設定
        /// </summary>
        /// <param name="path">ファイルパス</param>
        public void SetFilePath(string path)
        {
            // Must be called before the form loads, because Load reads the file only once.
            this._filePath = path;
        }

        /// <summary>
        /// EWS情報を設定
        /// </summary>
        /// <param name="info">EWSのAWS登録情報</param>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            // ParentID from this info is passed to every ImportDevice call.
            this._ewsRegistInfo = info;
        }

        /// <summary>
        /// EWSの登録上限数を設定
        /// </summary>
        /// <param name="maxNum">登録上限数</param>
        public void SetEWSRegistMaxNumber(int maxNum)
        {
            // Must be set before Load, because the initial EWS ticks and the column-5 check both
            // compare against it; left at 0, the first row already exceeds the limit whenever the
            // existing count plus one is above 0.
            this._iEWSRegistMax = maxNum;
        }
        /// <summary>
        /// CellContentClickイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void dataGridView_InputData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }
            // For the two checkbox columns, EndEdit commits the click at once, so CellValueChanged
            // fires now rather than when the cell loses focus; the flag marks that change as
            // user-made.
            switch (e.ColumnIndex)
            {
                case 0:
                    this._cellChangeFlag = true;
                    this.dataGridView_InputData.EndEdit();
                    break;
                case 5:
                    this._cellChangeFlag = true;
                    this.dataGridView_InputData.EndEdit();
                    break;
            }
        }

        /// <summary>
        /// セル変化イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void dataGridView_InputData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Value changes not preceded by a checkbox click, such as the initial rows from Load
            // or the select-all box, leave the flag false and skip the checks.
            if (e.RowIndex == -1)
            {
                return;
            }
            else if(!this._cellChangeFlag)
            {
                return;
            }
            switch (e.ColumnIndex)
            {
                case 0:
                    // Counts every ticked select box, including the one just clicked.
                    int count = 0;
                    //表内にあるCheckboxを総数カウント
                    for (int i = 0; i < this.dataGridView_InputData.Rows.Count; i++)
                    {
                        if ((bool)this.dataGridView_InputData[e.ColumnIndex, i].Value)
                        {
                            count++;
                        }
                    }
                    //プロジェクタ登録台数超えるとメッセージ表示
                    if (_DataControl.ProjectorInfo.ProjectorList.Count + count > PROJECTOR_COUNT_MAX)
                    {
                        IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorCountMax"), PROJECTOR_COUNT_MAX)
                                              , ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Unticking raises CellValueChanged again while the flag is still true;
                        // the recount then fits the limit and that nested call clears the flag.
                        this.dataGridView_InputData[e.ColumnIndex, e.RowIndex].Value = false;
                    }
                    this._cellChangeFlag = false;
                    break;
                case 5:
                    // Only ticking is checked; unticking an EWS box is always accepted.
                    if ((bool)this.dataGridView_InputData[e.ColumnIndex, e.RowIndex].Value)
                    {
                        int currentDataGridCount = 0;
                        // When the status is None_Activate, the ticked EWS boxes plus the existing
                        // EWS devices must fit _iEWSRegistMax; with 4 existing devices and a limit
                        // of 5, a second tick gives 6 and is reverted.
                        if (this._activationInfo.Status == ActivateStatus.None_Activate)
                        {
                            //表内にあるCheckboxを総数カウント
                            for (int i = 0; i < this.dataGridView_InputData.Rows.Count; i++)
                            {
                                if ((bool)this.dataGridView_InputData[e.ColumnIndex, i].Value)
                                {
                                    currentDataGridCount++;
                                }
                            }

                            if (_supportEwsRegistCount + currentDataGridCount > this._iEWSRegistMax)
                            {
                                IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.MaxOverEwsProjector"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.dataGridView_InputData[e.ColumnIndex, e.RowIndex].Value = false;
                            }
                        }
                        else
                        {
                            // Under any other activation status an EWS box cannot be ticked at
                            // all.
                            IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.CannotAddEwsProjector"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.dataGridView_InputData[e.ColumnIndex, e.RowIndex].Value = false;
                        }
                    }
                    // The flag is cleared after each handled change, so the next check needs
                    // another click.
                    this._cellChangeFlag = false;
                    break;
            }
        }
        /// <summary>
        /// すべてせんたくチェックボックス状態で全体のチェックボックスを更新する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the box state to column 0 of every row; the flag stays false, so the limit
            // checks in CellValueChanged do not run for these writes.
            bool allselect = false;
            if (this.chkSelectAll.Checked)
            {
                allselect = true;
            }
            for (int i = 0; i < this.dataGridView_InputData.Rows.Count; i++)
            {
                this.dataGridView_InputData[0, i].Value = allselect;
            }
        }
        /// <summary>
        /// 使用しているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container and the components it holds are disposed only on an explicit
            // dispose.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base form's own resources are released in both cases.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInputFileData = new System.Windows.Forms.Label();
            this.dataGridView_InputData = new System.Windows.Forms.DataGridView();
            this.Column_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_InputIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_InputUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_InputPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_PJLinkPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_EWSRegistAllow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblRegistStatus = new System.Windows.Forms.Label();
            this.btnRegistOverwrite = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_InputData)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRegist
            // 
            this.btnRegist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnRegist.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnRegist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRegist.ForeColor = System.Drawing.Color.White;
            this.btnRegist.Location = new System.Drawing.Point(110, 600);
            this.btnRegist.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(178, 28);
            this.btnRegist.TabIndex = 0;
            this.btnRegist.Text = "Regist";
            this.btnRegist.UseVisualStyleBackColor = false;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(530, 600);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(178, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInputFileData
            // 
            this.lblInputFileData.AutoSize = true;
            this.lblInputFileData.ForeColor = System.Drawing.Color.White;
            this.lblInputFileData.Location = new System.Drawing.Point(62, 20);
            this.lblInputFileData.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblInputFileData.Name = "lblInputFileData";
            this.lblInputFileData.Size = new System.Drawing.Size(64, 13);
            this.lblInputFileData.TabIndex = 2;
            this.lblInputFileData.Text = "Input Data";
            // 
            // dataGridView_InputData
            // 
            this.dataGridView_InputData.AllowUserToAddRows = false;
            this.dataGridView_InputData.AllowUserToDeleteRows = false;
            this.dataGridView_InputData.AllowUserToResizeRows = false;
            this.dataGridView_InputData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_InputData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView_InputData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 6.5F);
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_InputData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dataGridView_InputData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_InputData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Select,
            this.Column_InputIPAddress,
            this.Column_InputUserName,
            this.Column_InputPassword,
            this.Column_PJLinkPassword,
            this.Column_EWSRegistAllow});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 6.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_InputData.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_InputData.EnableHeadersVisualStyles = false;
            this.dataGridView_InputData.Location = new System.Drawing.Point(45, 104);
            this.dataGridView_InputData.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.dataGridView_InputData.MultiSelect = false;
            this.dataGridView_InputData.Name = "dataGridView_InputData";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 6.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_InputData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_InputData.RowHeadersVisible = false;
            this.dataGridView_InputData.RowTemplate.Height = 21;
            this.dataGridView_InputData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_InputData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_InputData.Size = new System.Drawing.Size(735, 440);
            this.dataGridView_InputData.StandardTab = true;
            this.dataGridView_InputData.TabIndex = 3;
            this.dataGridView_InputData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_InputData_CellContentClick);
            this.dataGridView_InputData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_InputData_CellValueChanged);
            // 
            // Column_Select
            // 
            this.Column_Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Select.FillWeight = 40F;
            this.Column_Select.HeaderText = "";
            this.Column_Select.MinimumWidth = 40;
            this.Column_Select.Name = "Column_Select";
            this.Column_Select.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_InputIPAddress
            // 
            this.Column_InputIPAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_InputIPAddress.HeaderText = "";
            this.Column_InputIPAddress.MaxInputLength = 15;
            this.Column_InputIPAddress.MinimumWidth = 100;
            this.Column_InputIPAddress.Name = "Column_InputIPAddress";
            this.Column_InputIPAddress.ReadOnly = true;
            this.Column_InputIPAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_InputIPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_InputUserName
            // 
            this.Column_InputUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_InputUserName.HeaderText = "";
            this.Column_InputUserName.MaxInputLength = 32;
            this.Column_InputUserName.MinimumWidth = 100;
            this.Column_InputUserName.Name = "Column_InputUserName";
            this.Column_InputUserName.ReadOnly = true;
            this.Column_InputUserName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_InputUserName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_InputPassword
            // 
            this.Column_InputPassword.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_InputPassword.HeaderText = "";
            this.Column_InputPassword.MaxInputLength = 32;
            this.Column_InputPassword.MinimumWidth = 100;
            this.Column_InputPassword.Name = "Column_InputPassword";
            this.Column_InputPassword.ReadOnly = true;
            this.Column_InputPassword.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_InputPassword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_PJLinkPassword
            // 
            this.Column_PJLinkPassword.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_PJLinkPassword.HeaderText = "";
            this.Column_PJLinkPassword.MaxInputLength = 32;
            this.Column_PJLinkPassword.Name = "Column_PJLinkPassword";
            this.Column_PJLinkPassword.ReadOnly = true;
            this.Column_PJLinkPassword.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_PJLinkPassword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_EWSRegistAllow
            // 
            this.Column_EWSRegistAllow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_EWSRegistAllow.HeaderText = "";
            this.Column_EWSRegistAllow.MinimumWidth = 100;
            this.Column_EWSRegistAllow.Name = "Column_EWSRegistAllow";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.ForeColor = System.Drawing.Color.White;
            this.chkSelectAll.Location = new System.Drawing.Point(45, 70);
            this.chkSelectAll.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(104, 21);
            this.chkSelectAll.TabIndex = 4;
            this.chkSelectAll.Text = "すべてせんたく";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 15;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.FillWeight = 80F;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 32;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 80;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 80F;
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.MaxInputLength = 32;
            this.dataGridViewTextBoxColumn3.MinimumWidth = 80;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // lblRegistStatus
            // 
            this.lblRegistStatus.ForeColor = System.Drawing.Color.White;
            this.lblRegistStatus.Location = new System.Drawing.Point(168, 560);
            this.lblRegistStatus.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblRegistStatus.Name = "lblRegistStatus";
            this.lblRegistStatus.Size = new System.Drawing.Size(412, 26);
            this.lblRegistStatus.TabIndex = 5;
            this.lblRegistStatus.Text = "ステータス";
            this.lblRegistStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRegistOverwrite
            // 
            this.btnRegistOverwrite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnRegistOverwrite.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnRegistOverwrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRegistOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRegistOverwrite.ForeColor = System.Drawing.Color.White;
            this.btnRegistOverwrite.Location = new System.Drawing.Point(321, 600);
            this.btnRegistOverwrite.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnRegistOverwrite.Name = "btnRegistOverwrite";
            this.btnRegistOverwrite.Size = new System.Drawing.Size(178, 28);
            this.btnRegistOverwrite.TabIndex = 6;
            this.btnRegistOverwrite.Text = "RegistOverwrite";
            this.btnRegistOverwrite.UseVisualStyleBackColor = false;
            this.btnRegistOverwrite.Click += new System.EventHandler(this.btnRegistOverwrite_Click);
            // 
            // FrmPropertyFileRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(825, 662);
            this.Controls.Add(this.btnRegistOverwrite);
            this.Controls.Add(this.lblRegistStatus);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.dataGridView_InputData);
            this.Controls.Add(this.lblInputFileData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyFileRegistration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmPropertyFileRegistration";
            this.Load += new System.EventHandler(this.FrmPropertyFileRegistration_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyFileRegistration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_InputData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Registers a network camera as a new group, or in any other property mode edits an existing
 * camera group, and keeps the local data store and the remote service's node tree in step. Load
 * fills the address boxes and takes a snapshot of the group so a failed edit can be rolled back.
 * The four octet boxes filter what is typed. Once all four hold text, they run
 * CreateCameraGroupInfo, which validates the address and derives a default name. The register
 * button checks the group limit and the required name, then runs NetworkCameraConnectionTest for a
 * duplicate check. A new group is then added remotely, its node id is found in the fetched tree
 * and the camera settings are pushed; an edit instead updates the existing node and every
 * projector in the group, and each remote change is followed by polling QueryState on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN.Property
{
    /// <summary>
    /// Callers set PropertyMode, GroupInfo and ParentIndex and call SetEWSInfo before the form
    /// loads, because Load reads all of them. DialogResult is set to OK only after a registration
    /// or an update has gone through.
    /// </summary>
    public class FrmPropertyCameraRegistration : AdvanceWarningBaseForm
    {
        #region ::Constant::

        /// <summary>デフォルトのタイムアウト時間</summary>
        private const int DEFAULT_TIME_OUT = 10000;

        /// <summary>PJAWCommand受信、リトライ処理 待機時間</summary>
        private const int RECEIVE_WAIT_TIME = 10;

        /// <summary>カメラの画像コマンド</summary>
        private const string CAMERAIMAGE_COMMAND_FORMAT = "http://{0}/cgi-bin/camera?&quality=3";

        /// <summary>登録最大ネットワークカメラ台数</summary>
        private const int REGIST_MAX_COUNT = 32;

        #endregion// ::Constant::

        #region ::Enum::

        /// <summary>
        /// ネットワークカメラの通信結果enum
        /// </summary>
        public enum NetworkCameraCommunicationResult
        {
            /// <summary>成功</summary>
            Success,

            /// <summary>ネットワークエラー</summary>
            NetworkError,

            /// <summary>パスワードが違う</summary>
            PasswordError,

            /// <summary>その他のエラー</summary>
            Error
        }

        /// <summary>
        /// ネットワークカメラ登録応答結果enum
        /// </summary>
        private enum RegistResponse
        {
            /// <summary>成功</summary>
            Success,

            /// <summary>画像取得失敗</summary>
            NoImage,

            /// <summary>認証エラー</summary>
            AuthenticationError,

            /// <summary>エラー</summary>
            Error,

            /// <summary>IPアドレスが重複</summary>
            Duplicate
        }
        #endregion// ::Enum::

        #region ::Variable::

        /// <summary>IPアドレス</summary>
        private string _ipaddress = string.Empty;

        /// <summary>ユーザー名</summary>
        private string _username = string.Empty;

        /// <summary>パスワード</summary>
        private string _password = string.Empty;

        //---EWS対応 ここから
        /// <summary>プロパティモード</summary>
        private BRIROREN.EnuPropertyMode _PropertyMode = EnuPropertyMode.NORMAL;

        /// <summary>グループ情報</summary>
        private ClsGroupInfo _GroupInfo = new ClsGroupInfo();

        /// <summary>変更前グループ情報</summary>
        private ClsGroupInfo _orgGroupInfo = new ClsGroupInfo();

        /// <summary>EWS登録情報</summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();

        /// <summary>
        /// DバインディングのData管理クラスのインスタンス
        /// </summary>
        static ClsBRIRORENDataControl _DataControl;

        /// <summary>
        /// BRIRORENCommandアプリケーションとの通信やり取りを
        /// 行う機能を提供する。
        /// </summary>
        static ClsBRIRORENCommand _BRIRORENCommand;

        /// <summary>
        /// Compared with "20000" in btnRegist_Click. That value makes the new-node lookup scan the
        /// root's direct children under a fixed Guid; any other value searches under
        /// _ewsRegistInfo.ParentID.
        /// </summary>
        private string _ParentIndex = string.Empty;
        //---EWS対応 ここまで

        private System.ComponentModel.IContainer components = null;
        private BRIROREN.Controls.ColoredBorderPanel gbxNetworkCamera;
        private System.Windows.Forms.TextBox tbx_Memo;
        private System.Windows.Forms.Label lbl_Memo;
        private System.Windows.Forms.TextBox tbxCam_Password;
        private System.Windows.Forms.TextBox tbxCam_UserName;
        private System.Windows.Forms.Label lblCam_Password;
        private System.Windows.Forms.Label lblCam_UserName;
        private System.Windows.Forms.Label lblCam_IPAddress;
        private System.Windows.Forms.Label lblCam_P3;
        private System.Windows.Forms.Label lblCam_P2;
        private System.Windows.Forms.Label lblCam_P1;
        /// <summary>
        /// The fourth octet box allows 3 characters while the other three allow 4. A typed '.'
        /// therefore fits in boxes one to three, where the TextChanged handlers use it to jump to
        /// the next box.
        /// </summary>
        private System.Windows.Forms.TextBox tbxCam_IP4;
        private System.Windows.Forms.TextBox tbxCam_IP3;
        private System.Windows.Forms.TextBox tbxCam_IP2;
        private System.Windows.Forms.TextBox tbxCam_IP1;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.PictureBox pbxImage;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbxName;

        #endregion// ::Variable::

        #region ::Property::

        /// <summary>プロパティモード</summary>
        public EnuPropertyMode PropertyMode
        {
            get { return _PropertyMode; }
            set { _PropertyMode = value; }
        }

        /// <summary>グループ情報</summary>
        public ClsGroupInfo GroupInfo
        {
            get { return _GroupInfo; }
            // The object assigned here is changed in place by this form, and a new registration
            // adds this same object to the shared group list, so the caller sees every change.
            set { _GroupInfo = value; }
        }

        /// <summary>親グループのIndex</summary>
        public string ParentIndex
        {
            get { return _ParentIndex; }
            set { _ParentIndex = value; }
        }

        /// <summary>
        /// EWS登録情報のセット
        /// </summary>
        /// <param name="info"></param>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            // ParentID from this info is the parent passed to AddGroup. Unless ParentIndex is
            // "20000", it is also the node under which the new group is looked up.
            _ewsRegistInfo = info;
        }

        #endregion// ::Property::

        #region ::Constructors::

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPropertyCameraRegistration()
        {
            // The controls have to exist before the localized strings and fonts are written into
            // them.
            InitializeComponent();

            SetLocalizeString();
            SetLocalizeFont();
        }

        /// <summary>
        /// ローカライズ文字のセット
        /// </summary>
        private void SetLocalizeString()
        {
            //---ControlBox ここから
            this.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.Title");
            //---ControlBox ここまで

            //---Form ここから
            //---カメラ登録 ここから
            this.gbxNetworkCamera.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.Label_NetworkCamera");
            this.lblCam_IPAddress.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_IPAddress");
            this.lblCam_UserName.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_User");
            this.lblCam_Password.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Password");
            this.lblName.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Name");
            this.lbl_Memo.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Memo");
            // Load sets this caption again once the mode is known, and edit modes switch it to the
            // update caption.
            this.btnRegist.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Regist");
            //---カメラ登録 ここまで

            this.btn_Close.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.Close");
            //---Form ここまで
        }

        #endregion::Construnctors::

        #region ::Event::

        /// <summary>
        /// Form Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPropertyCameraRegistration_Load(object sender, EventArgs e)
        {
            // Both singletons are kept in static fields shared by every instance of this form.
            // They are assigned in Load, not in the constructor, so the handlers that use
            // _DataControl depend on Load having run.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();

            // Title_Normal stays only in edit modes; the NORMAL branch below replaces it.
            this.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.Title_Normal");

            //---EWS対応 ここから
            if (_PropertyMode == EnuPropertyMode.NORMAL) /// Normalモードならば
            {
                // NORMAL mode hides the preview; only edit modes load a camera image.
                this.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.Title");
                this.btnRegist.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Regist");
                this.pbxImage.Visible = false;
                //---デフォルトIP表示 ここから
                string registerdIPAddress = ClsAppConfig.RegisteredIPAddress;
                // An address saved by the last successful registration is preferred over this PC's
                // own address as the source of the prefilled prefix.
                if (!string.IsNullOrEmpty(registerdIPAddress))
                {
                    string[] targetIPAddressOctets = registerdIPAddress.Split(new char[] { '.' });
                    if (targetIPAddressOctets.Length == 4)
                    {
                        this.tbxCam_IP1.Text = targetIPAddressOctets[0];
                        this.tbxCam_IP2.Text = targetIPAddressOctets[1];
                        this.tbxCam_IP3.Text = targetIPAddressOctets[2];
                    }
                }
                else
                {
                    // With nothing saved, the prefix comes from this PC's address, split the same
                    // way.
                    string pcTerminalIPAddress = ClsBRIRORENMisc.GetPCIPAddress();
                    if (!string.IsNullOrEmpty(pcTerminalIPAddress))
                    {
                        string[] pcTerminalIPAddressOctets = pcTerminalIPAddress.Split(new char[] { '.' });
                        if (pcTerminalIPAddressOctets.Length == 4)
                        {
                            this.tbxCam_IP1.Text = pcTerminalIPAddressOctets[0];
                            this.tbxCam_IP2.Text = pcTerminalIPAddressOctets[1];
                            this.tbxCam_IP3.Text = pcTerminalIPAddressOctets[2];
                        }
                    }
                }
                //---デフォルトIP表示 ここまで
            }
            else
            {
                // Edit modes show the preview box and relabel the button for updating.
                this.btnRegist.Text = ClsZendaRa.GetString("FrmPropertyCameraRegistration.NetworkCamera_Update");
                this.pbxImage.Visible = true;
            }
            //---EWS対応 ここまで
            setDefaultSettings(_GroupInfo);
            // The snapshot is taken after setDefaultSettings because writing the octet boxes
            // raises their TextChanged handlers, which can call CreateCameraGroupInfo and rewrite
            // _GroupInfo.IPAddress. These copies are what a failed update restores.
            _orgGroupInfo.IPAddress = _GroupInfo.IPAddress;
            _orgGroupInfo.UserName = _GroupInfo.UserName;
            _orgGroupInfo.Password = _GroupInfo.Password;
            _orgGroupInfo.Name = _GroupInfo.Name;
            _orgGroupInfo.Memo = _GroupInfo.Memo;

            //---EWS対応 ここから
            if (_PropertyMode != EnuPropertyMode.NORMAL)
            {
                // The preview is loaded synchronously inside Load, so in edit modes the form first
                // appears only after the remote image lookup has finished or failed.
                GetNetworkCameraImage();
            }
            //---EWS対応 ここまで
        }

        /// <summary>
        /// 初期値のセット
        /// </summary>
        /// <param name="groupInfo"></param>
        private void setDefaultSettings(ClsGroupInfo groupInfo)
        {
            // There are three outcomes. An address that splits into four parts fills every box and
            // enables the button; an address that does not split into four parts clears every box.
            // A group with no address clears everything except the first three octet boxes, so the
            // prefix that Load prefilled survives.
            if (groupInfo != null)
            {
                if (groupInfo.IPAddress != null)
                {
                    string[] targetIPAddressOctets = groupInfo.IPAddress.ToString().Split(new char[] { '.' });
                    if (targetIPAddressOctets.Length == 4)
                    {
                        this.tbxName.Text = groupInfo.Name;
                        this.tbxCam_IP1.Text = targetIPAddressOctets[0];
                        this.tbxCam_IP2.Text = targetIPAddressOctets[1];
                        this.tbxCam_IP3.Text = targetIPAddressOctets[2];
                        // When this line fills the last empty box, its TextChanged handler calls
                        // CreateCameraGroupInfo(false). That validates the address and, if the
                        // group's Name is empty, replaces the name just written with the CAM-
                        // default.
                        this.tbxCam_IP4.Text = targetIPAddressOctets[3];
                        // Writing the user name and password boxes also raises their TextChanged
                        // handlers, which copy the values into _username and _password; that is
                        // how edit mode starts with the stored credentials.
                        this.tbxCam_UserName.Text = groupInfo.UserName;
                        this.tbxCam_Password.Text = groupInfo.Password;
                        this.tbx_Memo.Text = groupInfo.Memo;

                        btnRegist.Enabled = true;
                        btnRegist.BackColor = Color.Black;
                        btnRegist.ForeColor = Color.White;
                    }
                    else
                    {
                        this.tbxCam_IP1.Text = string.Empty;
                        this.tbxCam_IP2.Text = string.Empty;
                        this.tbxCam_IP3.Text = string.Empty;
                        this.tbxCam_IP4.Text = string.Empty;
                        this.tbxCam_UserName.Text = string.Empty;
                        this.tbxCam_Password.Text = string.Empty;
                        this.tbxName.Text = string.Empty;
                        this.tbx_Memo.Text = string.Empty;

                        btnRegist.Enabled = false;
                        btnRegist.BackColor = SystemColors.Control;
                        btnRegist.ForeColor = Color.DimGray;
                    }
                }
                else
                {
                    // This is the only branch that leaves tbxCam_IP1 to tbxCam_IP3 untouched.
                    this.tbxCam_IP4.Text = string.Empty;
                    this.tbxCam_UserName.Text = string.Empty;
                    this.tbxCam_Password.Text = string.Empty;
                    this.tbxName.Text = string.Empty;
                    this.tbx_Memo.Text = string.Empty;

                    btnRegist.Enabled = false;
                    btnRegist.BackColor = SystemColors.Control;
                    btnRegist.ForeColor = Color.DimGray;
                }
            }
            else
            {
                this.tbxCam_IP1.Text = string.Empty;
                this.tbxCam_IP2.Text = string.Empty;
                this.tbxCam_IP3.Text = string.Empty;
                this.tbxCam_IP4.Text = string.Empty;
                this.tbxCam_UserName.Text = string.Empty;
                this.tbxCam_Password.Text = string.Empty;
                this.tbxName.Text = string.Empty;
                this.tbx_Memo.Text = string.Empty;

                btnRegist.Enabled = false;
                btnRegist.BackColor = SystemColors.Control;
                btnRegist.ForeColor = Color.DimGray;
            }
        }

        /// <summary>
        /// 登録ボタン Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            // The trimmed text is written back to the box, so a name made only of spaces counts as
            // empty in the check below.
            this.tbxName.Text = this.tbxName.Text.Trim();

            #region ::プロジェクター数カウント::
            // Every group with an address is counted, not just cameras. In NORMAL mode a count of
            // 32 or more blocks a new registration; edits are not limited.
            int projcounter = 0;
            foreach (ClsGroupInfo group in _DataControl.ProjectorInfo.GroupList)
            {
                if (group.IPAddress != null)
                {
                    projcounter++;
                }
            }

            //---EWS対応 ここから
            if (this._PropertyMode == EnuPropertyMode.NORMAL && projcounter >= REGIST_MAX_COUNT)
            {
                BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.RegistMaxOver"),
                                                         TALTEREL.ApplicationInfo.GetAppName(),
                                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //---EWS対応 ここまで
            #endregion

            #region ::必須項目のチェック::
            if (string.IsNullOrEmpty(this.tbxName.Text))
            {
                BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyCameraRegistration.NotInputCameraName"),
                                                         TALTEREL.ApplicationInfo.GetAppName(),
                                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #endregion

            RegistResponse response;

            #region ::ネットワークカメラの通信チェック::
            // NetworkCameraConnectionTest rebuilds _ipaddress from the octet boxes. Both branches
            // below parse that field into the group, so this call has to come first.
            response = this.NetworkCameraConnectionTest();

            // The response name is stored on the group before any outcome is checked, so a refused
            // attempt still leaves a value such as "Duplicate" in ErrorInfo.
            this._GroupInfo.ErrorInfo = response.ToString();

            //---EWS対応 ここから
            if (this._PropertyMode == EnuPropertyMode.NORMAL) /// Normalモードならば
            {
                #region ::CreateGroupInfo作成::
                // CreateCameraGroupInfo(true) validates the octets, gives the group a fresh Index
                // from GetNewIndex and copies the name box into Name. If it returns false after
                // its own message, the else branch below adds the generic failure message.
                if (this.CreateCameraGroupInfo(true) == true)
                {
                    // Only Success and NoImage go on to registration. Duplicate gets its own
                    // warning, and any other response gets the generic failure message.
                    if (response != RegistResponse.Success
                        && response != RegistResponse.NoImage
                        && response != RegistResponse.Duplicate)
                    {
                        BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Regist_Failed"),
                                                                 TALTEREL.ApplicationInfo.GetAppName(),
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (response == RegistResponse.Duplicate)
                    {
                        BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyCameraRegistration.IPAddressAlreadyRegistered"),
                                                                 TALTEREL.ApplicationInfo.GetAppName(),
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // _ipaddress is the normalized string built by NetworkCameraConnectionTest,
                    // e.g. boxes 192, 168, 001 and 010 give 192.168.1.10. _username and _password
                    // are kept current by the TextChanged handlers of their boxes.
                    this._GroupInfo.IPAddress = IPAddress.Parse(this._ipaddress);
                    this._GroupInfo.UserName = this._username;
                    this._GroupInfo.Password = this._password;
                    this._GroupInfo.Name = this.tbxName.Text;
                    this._GroupInfo.Memo = this.tbx_Memo.Text;
                    this._GroupInfo.CategoryStatus = (int)EnuCategoryStatus.Camera;

                    // This fixed id is compared with the ParentId of top-level nodes when
                    // ParentIndex is "20000".
                    Guid targetId = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

                    //グループ作成
                    bool isNeedReceived = true;
                    Guid clientData;
                    // Only the parent, name and memo are sent here. The new node's id is taken
                    // afterwards from the fetched tree by matching parent and name, not from this
                    // call.
                    TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(this._ewsRegistInfo.ParentID, this._GroupInfo.Name, this._GroupInfo.Memo, isNeedReceived, out clientData);

                    // ParentGroupIndex is set before the group is added to the shared list and
                    // passed to CreateGroupInfo, so the stored record carries its parent from the
                    // start.
                    this._GroupInfo.ParentGroupIndex = this._ParentIndex;
                    // The group is added to the local list before its remote id is known. If the
                    // camera setup fails, DeleteBRIRORENData removes it again by index.
                    _DataControl.ProjectorInfo.GroupList.Add(this._GroupInfo);

                    // CreateGroupInfo receives the group before EwsGroupId is known.
                    // UpdateGroupInfo after the remote steps writes the final values into the same
                    // record.
                    _DataControl.ProjectorInfo.CreateGroupInfo(this._GroupInfo);

                    TALTEREL.RemoteInterface.Data.RemoteTreeNode TopNode;
                    //ツリーの全階層情報を取得する。
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out TopNode);

                    //EWSツリーから検索してEWSidで紐づける
                    Guid tempGroup = new Guid();
                    Guid pushID = new Guid();
                    // Top-level case: the root's direct children are scanned for a ParentId equal
                    // to the fixed Guid and a Name equal to the new group's name. With more than
                    // one local group, a candidate is accepted as soon as any local group with the
                    // same name has an EwsGroupId other than that node's id.
                    if (_ParentIndex == "20000")
                    {
                        tempGroup = targetId;
                        int i;
                        for (i = 0; i < TopNode.Sub_node.Count; i++)
                        {
                            bool getID = false;

                            //このGuidの親 = 親のGuid && 親の名前 = 名前
                            if (tempGroup == TopNode.Sub_node[i].ParentId
                                && this._GroupInfo.Name == TopNode.Sub_node[i].Name)
                            {
                                if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                {
                                    foreach (var item in _DataControl.ProjectorInfo.GroupList)
                                    {
                                        if (this._GroupInfo.Name == item.Name)
                                        {
                                            if (item.EwsGroupId != TopNode.Sub_node[i].Id.ToString())
                                            {
                                                getID = true;
                                                pushID = TopNode.Sub_node[i].Id;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    getID = true;
                                    pushID = TopNode.Sub_node[i].Id;
                                }
                            }
                            if (getID)
                            {
                                this._GroupInfo.EwsGroupId = pushID.ToString();
                                // The first accepted node ends the scan.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the parent node is located anywhere in the tree by ParentID.
                        // If it is not found, EwsGroupId stays unset and pushID stays empty.
                        tempGroup = _ewsRegistInfo.ParentID;
                        TALTEREL.RemoteInterface.Data.RemoteTreeNode Child = this.GetRemoteCurrentIDChildNode(tempGroup.ToString(), TopNode);
                        if (Child != null)
                        {
                            bool getID = false;

                            //このGuidの親 = 親のGuid && 親の名前 = 名前
                            if (tempGroup == Child.ParentId
                                && this._GroupInfo.Name == Child.Name)
                            {
                                // The parent node itself is tested first against the parent id and
                                // the name; otherwise its children are scanned. With more than one
                                // local group, a match is accepted when some local group whose
                                // EwsGroupId equals the parent id differs from the candidate's id.
                                if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                {
                                    foreach (var item in _DataControl.ProjectorInfo.GroupList)
                                    {
                                        if (tempGroup.ToString() == item.EwsGroupId)
                                        {
                                            if (item.EwsGroupId != Child.Id.ToString())
                                            {
                                                getID = true;
                                                pushID = Child.Id;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    getID = true;
                                    pushID = Child.Id;
                                }
                            }
                            else
                            {
                                // This scan does not stop at a match, so when several children
                                // carry the name, the last accepted one sets pushID.
                                for (int i = 0; i < Child.Sub_node.Count; i++)
                                {
                                    //このGuidの親 = 親のGuid && 親の名前 = 名前
                                    if (tempGroup == Child.Sub_node[i].ParentId
                                        && this._GroupInfo.Name == Child.Sub_node[i].Name)
                                    {
                                        if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                        {
                                            foreach (var item in _DataControl.ProjectorInfo.GroupList)
                                            {
                                                if (tempGroup.ToString() == item.EwsGroupId)
                                                {
                                                    if (item.EwsGroupId != Child.Sub_node[i].Id.ToString())
                                                    {
                                                        getID = true;
                                                        pushID = Child.Sub_node[i].Id;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            getID = true;
                                            pushID = Child.Sub_node[i].Id;
                                        }
                                    }
                                }

                            }

                            // EwsGroupId takes the string form of the chosen node id, the same
                            // form that GetRemoteCurrentIDChildNode compares later.
                            if (getID)
                            {
                                this._GroupInfo.EwsGroupId = pushID.ToString();
                            }
                        }
                    }

                    // When no node was matched, no camera settings are sent. The code still goes
                    // on to save the group locally and show the success message.
                    if (pushID != Guid.Empty)
                    {
                        /// NetworkCameraInfoな部分
                        RemoteAroundDeviceInfo AroundDeviceInfo = new RemoteAroundDeviceInfo();
                        AroundDeviceInfo.NetworkCameraInfo.Use = true;
                        AroundDeviceInfo.NetworkCameraInfo.IpAddr = this._GroupInfo.IPAddress.ToString();
                        // A newly created group is sent the empty Guid as its camera TargetId.
                        Guid emptyTargetId = Guid.Parse("00000000-0000-0000-0000-000000000000");
                        AroundDeviceInfo.NetworkCameraInfo.TargetId = emptyTargetId;
                        AroundDeviceInfo.NetworkCameraInfo.User = this._GroupInfo.UserName;
                        AroundDeviceInfo.NetworkCameraInfo.Password = this._GroupInfo.Password;
                        AroundDeviceInfo.NetworkCameraInfo.DioSetting = null;

                        Guid resultID2 = Guid.Empty;
                        // The ErrorId returned here is overwritten by the polling below; the
                        // outcome is read from remoteQueryID.Result.
                        TALTEREL.ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(pushID, AroundDeviceInfo.NetworkCameraInfo, true, out resultID2);

                        QueryStateInfo remoteQueryID = new QueryStateInfo();
                        // Starting in ReceiveWait makes the loop below query at least once.
                        remoteQueryID.State = InvokeState.ReceiveWait;

                        // Polls every 100 ms on the UI thread until QueryState reports a state
                        // other than Receive or ReceiveWait. The loop has no count limit, so the
                        // dialog does not respond while it waits.
                        while (remoteQueryID.State == InvokeState.Receive || remoteQueryID.State == InvokeState.ReceiveWait)
                        {
                            result = TALTEREL.AppCommunicator.PJAWServiceSender.QueryState(QueryStateRequestType.NodeOrDeviceState, out remoteQueryID);
                            /// スレッドをスリープして時間待つようにする。
                            Thread.Sleep(100);
                        }

                        //エラーが出たとき
                        if (remoteQueryID.Result != TALTEREL.ErrorId.NoError)
                        {
                                // On failure the remote node just created is deleted. With
                                // loopCount at 20, the first call is followed by at most 20
                                // retries 3 s apart: up to 21 calls and about 60 s of waiting.
                                result = TALTEREL.AppCommunicator.PJAWServiceSender.DeleteNode(pushID);

                                //リトライ回数格納
                                int loopCount = 20;

                                //リトライ条件
                                while (result != TALTEREL.ErrorId.NoError)
                                {
                                    //リトライ回数オーバーでループ抜ける
                                    if (--loopCount < 0)
                                    {
                                        break;
                                    }

                                    //スレッドをスリープして時間待つようにする。
                                    System.Threading.Thread.Sleep(3000);
                                    result = TALTEREL.AppCommunicator.PJAWServiceSender.DeleteNode(pushID);

                                }
                            
                                // The local record is removed by the Index that GetNewIndex
                                // assigned, whether or not the remote delete succeeded.
                                _DataControl.DeleteBRIRORENData(this._GroupInfo.Index);

                                BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Regist_Failed"),
                                                                 TALTEREL.ApplicationInfo.GetAppName(),
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                        }
                    }

                    // Writes EwsGroupId and the other final values into the local record added
                    // earlier.
                    _DataControl.ProjectorInfo.UpdateGroupInfo(this._GroupInfo);

                    BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Regist_Success"),
                                                             TALTEREL.ApplicationInfo.GetAppName(),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The saved address becomes the prefix that Load prefills the next time this
                    // dialog opens in NORMAL mode.
                    ClsAppConfig.RegisteredIPAddress = this._GroupInfo.IPAddress.ToString();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Regist_Failed"),
                                                    TALTEREL.ApplicationInfo.GetAppName(),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion
            }
            else
            {
                #region ::CreateGroupInfo作成要らず::
                // Edit modes do not call CreateCameraGroupInfo, so the group keeps its existing
                // Index and its name is copied straight from the box below.
                if (response != RegistResponse.Success
                        && response != RegistResponse.NoImage
                        && response != RegistResponse.Duplicate)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Regist_Failed"),
                                                             TALTEREL.ApplicationInfo.GetAppName(),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (response == RegistResponse.Duplicate)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyCameraRegistration.IPAddressAlreadyRegistered"),
                                                             TALTEREL.ApplicationInfo.GetAppName(),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // _GroupInfo is changed before the remote update. If that update fails, these
                // values are copied back from _orgGroupInfo.
                this._GroupInfo.IPAddress = IPAddress.Parse(this._ipaddress);
                this._GroupInfo.UserName = this._username;
                this._GroupInfo.Password = this._password;
                this._GroupInfo.Name = this.tbxName.Text;
                this._GroupInfo.Memo = this.tbx_Memo.Text;
                #endregion

                #region ::変更点::
                TALTEREL.RemoteInterface.Data.RemoteTreeNode rootNode;
                //ツリーの全階層情報を取得する。
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out rootNode);

                //対象ノード情報取得
                TALTEREL.RemoteInterface.Data.RemoteTreeNode targetNode = GetRemoteCurrentIDChildNode(this._GroupInfo.EwsGroupId, rootNode);
                // The group's node is found by EwsGroupId. When it is not in the tree, every
                // remote step for the group is skipped and only the local data changes.
                if (targetNode != null)
                {
                    Guid targetID;

                    // new Guid() equals Guid.Empty, the same TargetId that a new registration
                    // sends.
                    targetID = new Guid();
                    RemoteAroundDeviceInfo AroundDeviceInfo = new RemoteAroundDeviceInfo();
                    AroundDeviceInfo.NetworkCameraInfo.Use = true;
                    AroundDeviceInfo.NetworkCameraInfo.IpAddr = this._GroupInfo.IPAddress.ToString();
                    AroundDeviceInfo.NetworkCameraInfo.TargetId = targetID;
                    AroundDeviceInfo.NetworkCameraInfo.User = this._GroupInfo.UserName;
                    AroundDeviceInfo.NetworkCameraInfo.Password = this._GroupInfo.Password;
                    AroundDeviceInfo.NetworkCameraInfo.DioSetting = null;

                    Guid resultID = Guid.Empty;
                    TALTEREL.ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(targetNode.Id, AroundDeviceInfo.NetworkCameraInfo, true, out resultID);

                    QueryStateInfo remoteQueryID = new QueryStateInfo();
                    remoteQueryID.State = InvokeState.ReceiveWait;

                    while (remoteQueryID.State == InvokeState.Receive || remoteQueryID.State == InvokeState.ReceiveWait)
                    {
                        result = TALTEREL.AppCommunicator.PJAWServiceSender.QueryState(QueryStateRequestType.NodeOrDeviceState, out remoteQueryID);
                        /// スレッドをスリープして時間待つようにする。
                        Thread.Sleep(100);
                    }

                    // The message key is "ErrorMessage." followed by the enum name of
                    // remoteQueryID.Result, so each error code needs its own localized entry.
                    if (remoteQueryID.Result != TALTEREL.ErrorId.NoError)
                    {
                        BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + (remoteQueryID.Result).ToString()), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        setDefaultSettings(this._orgGroupInfo);
                        // These copies run after setDefaultSettings, whose box writes can trigger
                        // CreateCameraGroupInfo and change _GroupInfo.IPAddress. Running them last
                        // ensures the snapshot values are the ones left in the group.
                        this._GroupInfo.IPAddress = this._orgGroupInfo.IPAddress;
                        this._GroupInfo.UserName = this._orgGroupInfo.UserName;
                        this._GroupInfo.Password = this._orgGroupInfo.Password;
                        this._GroupInfo.Name = this._orgGroupInfo.Name;
                        this._GroupInfo.Memo = this._orgGroupInfo.Memo;

                        return;
                    }
                    //グループ情報送信
                    TALTEREL.AppCommunicator.PJAWServiceSender.ChangeGroup(targetNode.Id, this._GroupInfo.Name, this._GroupInfo.Memo, false);
                }

                // The local record is updated on every edit path that reaches here, including when
                // the remote node was not found.
                _DataControl.ProjectorInfo.UpdateGroupInfo(this._GroupInfo);

                ///SQL
                ///プロジェクターを取り出してネットワークカメラのIPを書き換える
                ///書き換えた後で、情報を送信する。
                List<ClsProjectorInfo> projInfos = _DataControl.ProjectorInfo.GetProjListByGroup(this._GroupInfo.Index);
                // Every projector in the group gets the new camera address and credentials, both
                // locally and remotely; a group with no projectors sends nothing.
                for(int i = 0; i < projInfos.Count; i++)
                {
                        projInfos[i].NetworkCameraIP = this._GroupInfo.IPAddress.ToString();
                        projInfos[i].NetworkCameraUserName = this._GroupInfo.UserName;
                        projInfos[i].NetworkCameraPassword = this._GroupInfo.Password;
                        _DataControl.ProjectorInfo.UpdateProjectorInfo(projInfos[i]);

                        /// EWSもいる
                        Guid guid = new Guid(projInfos[i].EWSDeviceID);
                        //ぷろじぇくたー情報取得
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo proj;
                        // new Guid(EWSDeviceID) above throws FormatException if the stored id is
                        // not a Guid string. The remote projector is read so that its existing
                        // camera TargetId and DioSetting can be sent back unchanged.
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(guid, out proj);

                        /// NetworkCameraInfoな部分
                        RemoteAroundDeviceInfo AroundDeviceInfo = new RemoteAroundDeviceInfo();
                        AroundDeviceInfo.NetworkCameraInfo.Use = true;
                        AroundDeviceInfo.NetworkCameraInfo.IpAddr = this._GroupInfo.IPAddress.ToString();
                        AroundDeviceInfo.NetworkCameraInfo.TargetId = proj.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                        AroundDeviceInfo.NetworkCameraInfo.User = this._GroupInfo.UserName;
                        AroundDeviceInfo.NetworkCameraInfo.Password = this._GroupInfo.Password;
                        AroundDeviceInfo.NetworkCameraInfo.DioSetting = proj.AroundDeviceInfo.NetworkCameraInfo.DioSetting;

                        Guid resultID = Guid.Empty;
                        // This call passes false where the group-level calls pass true, and no
                        // QueryState polling follows it.
                        TALTEREL.ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(guid, AroundDeviceInfo.NetworkCameraInfo, false, out resultID);
                }


                BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyCameraRegistration.Update_Success"),
                                                                 TALTEREL.ApplicationInfo.GetAppName(),
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.DialogResult = DialogResult.OK;
                this.Close();

                #endregion
            }
            //---EWS対応 ここまで
            #endregion
        }
        #endregion

        #region :: NetworkCameraConnectionTest() 通信チェックを行う ::
        /// <summary>
        /// 通信チェックを行う
        /// </summary>
        /// <returns></returns>
        private RegistResponse NetworkCameraConnectionTest()
        {
            // The code here builds the address from the boxes, parses it and checks it against
            // existing groups. The result stays Success unless one of those steps returns early or
            // throws.
            RegistResponse result = RegistResponse.Success;
            Image tmpImage = null;
            try
            {
                //---ネットワークカメラ接続テスト ここから
                this._ipaddress = string.Format("{0}.{1}.{2}.{3}",
                                                 this.NormalizeOctet(this.tbxCam_IP1.Text),
                                                 this.NormalizeOctet(this.tbxCam_IP2.Text),
                                                 this.NormalizeOctet(this.tbxCam_IP3.Text),
                                                 this.NormalizeOctet(this.tbxCam_IP4.Text));
                IPAddress parsedAddress;
                // NormalizeOctet drops leading zeros, e.g. "010" becomes "10", so the string
                // matches the IPAddress.ToString form used by stored groups. An empty box stays
                // empty and leaves ".." in the string, which then fails to parse and gives Error.
                if (!IPAddress.TryParse(this._ipaddress, out parsedAddress))
                {
                    return RegistResponse.Error;
                }

                #region ::重複探し::
                foreach (ClsGroupInfo group in _DataControl.ProjectorInfo.GroupList)
                {
                    if (group.IPAddress != null)
                    {
                        // A group with the same address counts as a duplicate only if its
                        // EwsGroupId differs from this group's, so an edited group does not clash
                        // with its own stored record.
                        if (group.IPAddress.ToString() == this._ipaddress && group.EwsGroupId != _GroupInfo.EwsGroupId)
                        {
                            return RegistResponse.Duplicate;
                        }
                    }
                }
                #endregion
                
                //---ネットワークカメラ接続テスト ここまで
            }
            catch (WebException exception)
            {
                if (WebExceptionStatus.ProtocolError == exception.Status &&
                    HttpStatusCode.Unauthorized == (exception.Response as HttpWebResponse).StatusCode)
                {
                    result = RegistResponse.AuthenticationError;
                }
                else
                {
                    result = RegistResponse.Error;
                }
            }
            catch (Exception)
            {
                result = RegistResponse.Error;
            }
            finally
            {
                if (tmpImage != null)
                {
                    tmpImage.Dispose();
                    tmpImage = null;
                }
            }

            return result;
        }

        #endregion

        #region :: GetNetworkCameraImage() ネットワークカメラの画像取得 ::
        /// <summary>
        /// ネットワークカメラの画像取得
        /// </summary>
        /// <returns>画像が取得できたかどうかのフラグ</returns>
        private bool GetNetworkCameraImage()
        {
            bool bresult = false;
            Image tmpImage = null;
            try
            {
                TALTEREL.RemoteInterface.Data.RemoteTreeNode rootNode;
                //ツリーの全階層情報を取得する。
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out rootNode);

                //対象ノード情報取得
                TALTEREL.RemoteInterface.Data.RemoteTreeNode targetNode = GetRemoteCurrentIDChildNode(this._GroupInfo.EwsGroupId, rootNode);
                // When the node is not found, the preview is left as it is and the method returns
                // false.
                if (targetNode != null)
                {
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo proj;
                    // The TargetId passed to the image call comes from the remote projector record
                    // of the group's node.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetNode.Id, out proj);
                    string imagepath;
                    // The service hands back a file path, and the image is read from that file.
                    if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(targetNode.Id, proj.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imagepath) == TALTEREL.ErrorId.NoError)
                    {
                        if (!string.IsNullOrEmpty(imagepath))
                        {
                            using (Stream stream = new FileStream(imagepath, FileMode.Open,
                            FileAccess.Read))
                            {

                                // The Image is a copy of the one decoded from the stream, so it
                                // does not need the stream that the using block closes.
                                using (Image srcImage = Image.FromStream(stream)) tmpImage = new Bitmap(srcImage);
                                if (tmpImage != null)
                                {
                                    bresult = true;
                                    this.pbxImage.BackgroundImage = tmpImage;
                                    this.pbxImage.BackgroundImageLayout = ImageLayout.Zoom;
                                }
                                else
                                {
                                    bresult = false;
                                    pbxImage.BackgroundImage = Properties.Resources.Camera_NoImage;
                                }
                            }
                        }
                        else
                        {
                            bresult = false;
                            pbxImage.BackgroundImage = Properties.Resources.Camera_NoImage;
                        }
                    }
                    else
                    {
                        bresult = false;
                        pbxImage.BackgroundImage = Properties.Resources.Camera_NoImage;
                    }
                }
            }
            catch (WebException exception)
            {
                if (WebExceptionStatus.ProtocolError == exception.Status &&
                    HttpStatusCode.Unauthorized == (exception.Response as HttpWebResponse).StatusCode)
                {
                    bresult = false;
                }
                else
                {
                    bresult = false;
                }
                pbxImage.BackgroundImage = Properties.Resources.Camera_NoImage;
            }
            catch (Exception)
            {
                // Any other failure, such as a missing or unreadable file, leaves the no-image
                // picture in the preview.
                bresult = false;
                pbxImage.BackgroundImage = Properties.Resources.Camera_NoImage;
            }

            return bresult;
        }

        #endregion

        #region :: btn_Close_Click 閉じるボタン Click Event ::
        /// <summary>
        /// 閉じるボタン Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // The preview bitmap is detached from the control before closing; FormClosing does the
            // same for other ways of closing.
            if (this.pbxImage.BackgroundImage != null)
            {
                this.pbxImage.BackgroundImage = null;
            }
            this.Close();
        }

        #endregion

        #region :: tbxCam_IP1_TextChanged カメラIPアドレスが変わったとき ::
        /// <summary>
        /// カメラIPの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_IP1_TextChanged(object sender, EventArgs e)
        {
            //---CamIP1 check ここから
            if ((this.tbxCam_IP1.Text != string.Empty) && (!NumericCheck(this.tbxCam_IP1.Text)))
            {
                // A character other than a digit or '.' is taken to be the last one typed and is
                // cut off. Assigning Text raises this handler again, so "1a2" becomes "1a" and
                // then "1".
                int lastloc = this.tbxCam_IP1.Text.Length;
                string oldtextvalue = this.tbxCam_IP1.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP1.Text = oldtextvalue;
            }

            // A '.' after at least one character ends the octet: it is removed and focus moves on,
            // e.g. "192." becomes "192" with focus in the second box. Reaching three characters
            // also moves focus.
            if ((this.tbxCam_IP1.Text.IndexOf(".") >= 0 && this.tbxCam_IP1.Text.Length > 1))
            {
                int lastloc = this.tbxCam_IP1.Text.Length;
                string oldtextvalue = this.tbxCam_IP1.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP1.Text = oldtextvalue;
                this.tbxCam_IP2.Focus();
            }
            else if (this.tbxCam_IP1.Text.Length >= 3)
            {
                this.tbxCam_IP2.Focus();
            }
            else if (this.tbxCam_IP1.Text.IndexOf(".") >= 0)
            {
                // A lone "." is removed without moving focus.
                int lastloc = this.tbxCam_IP1.Text.Length;
                string oldtextvalue = this.tbxCam_IP1.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP1.Text = oldtextvalue;
            }
            //---CamIP1 check ここまで

            if (this.tbxCam_IP1.Text != string.Empty
                && this.tbxCam_IP2.Text != string.Empty
                && this.tbxCam_IP3.Text != string.Empty
                && this.tbxCam_IP4.Text != string.Empty)
            {
                // Once all four boxes hold text, every change re-runs
                // CreateCameraGroupInfo(false). For an out-of-range octet, e.g. "300" here or "0"
                // in the fourth box, it shows a message at once; it can also refill the name box.
                this.CreateCameraGroupInfo(false);
            }
        }

        /// <summary>
        /// カメラIPアドレスが変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_IP2_TextChanged(object sender, EventArgs e)
        {
            //---CamIP2 check ここから
            if ((this.tbxCam_IP2.Text != string.Empty) && (!NumericCheck(this.tbxCam_IP2.Text)))
            {
                int lastloc = this.tbxCam_IP2.Text.Length;
                string oldtextvalue = this.tbxCam_IP2.Text.Substring(0, lastloc - 1);
                // Same filtering as the first box, with focus moving on to the third box.
                this.tbxCam_IP2.Text = oldtextvalue;
            }

            if ((this.tbxCam_IP2.Text.IndexOf(".") >= 0 && this.tbxCam_IP2.Text.Length > 1))
            {
                int lastloc = this.tbxCam_IP2.Text.Length;
                string oldtextvalue = this.tbxCam_IP2.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP2.Text = oldtextvalue;
                this.tbxCam_IP3.Focus();
            }
            else if (this.tbxCam_IP2.Text.Length >= 3)
            {
                this.tbxCam_IP3.Focus();
            }
            else if (this.tbxCam_IP2.Text.IndexOf(".") >= 0)
            {
                int lastloc = this.tbxCam_IP2.Text.Length;
                string oldtextvalue = this.tbxCam_IP2.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP2.Text = oldtextvalue;
            }
            //---CamIP2 check ここまで

            if (this.tbxCam_IP1.Text != string.Empty
                && this.tbxCam_IP2.Text != string.Empty
                && this.tbxCam_IP3.Text != string.Empty
                && this.tbxCam_IP4.Text != string.Empty)
            {
                this.CreateCameraGroupInfo(false);
            }
        }

        /// <summary>
        /// カメラIPアドレスが変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_IP3_TextChanged(object sender, EventArgs e)
        {
            //---CamIP3 check ここから
            if ((this.tbxCam_IP3.Text != string.Empty) && (!NumericCheck(this.tbxCam_IP3.Text)))
            {
                int lastloc = this.tbxCam_IP3.Text.Length;
                string oldtextvalue = this.tbxCam_IP3.Text.Substring(0, lastloc - 1);
                // Same filtering as the first box, with focus moving on to the fourth box.
                this.tbxCam_IP3.Text = oldtextvalue;
            }

            if ((this.tbxCam_IP3.Text.IndexOf(".") >= 0 && this.tbxCam_IP3.Text.Length > 1))
            {
                int lastloc = this.tbxCam_IP3.Text.Length;
                string oldtextvalue = this.tbxCam_IP3.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP3.Text = oldtextvalue;
                this.tbxCam_IP4.Focus();
            }
            else if (this.tbxCam_IP3.Text.Length >= 3)
            {
                this.tbxCam_IP4.Focus();
            }
            else if (this.tbxCam_IP3.Text.IndexOf(".") >= 0)
            {
                int lastloc = this.tbxCam_IP3.Text.Length;
                string oldtextvalue = this.tbxCam_IP3.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP3.Text = oldtextvalue;
            }
            //---CamIP3 check ここまで

            if (this.tbxCam_IP1.Text != string.Empty
                && this.tbxCam_IP2.Text != string.Empty
                && this.tbxCam_IP3.Text != string.Empty
                && this.tbxCam_IP4.Text != string.Empty)
            {
                this.CreateCameraGroupInfo(false);
            }
        }

        /// <summary>
        /// カメラIPアドレスが変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_IP4_TextChanged(object sender, EventArgs e)
        {
            //---CamIP4 check ここから
            if ((this.tbxCam_IP4.Text != string.Empty) && (!NumericCheck(this.tbxCam_IP4.Text)))
            {
                int lastloc = this.tbxCam_IP4.Text.Length;
                string oldtextvalue = this.tbxCam_IP4.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP4.Text = oldtextvalue;
            }
            // The fourth box has no next box, so any '.' is simply removed.
            if ((this.tbxCam_IP4.Text.IndexOf(".") >= 0))
            {
                int lastloc = this.tbxCam_IP4.Text.Length;
                string oldtextvalue = this.tbxCam_IP4.Text.Substring(0, lastloc - 1);
                this.tbxCam_IP4.Text = oldtextvalue;
            }
            //---CamIP4 check ここまで

            if (this.tbxCam_IP1.Text != string.Empty
                && this.tbxCam_IP2.Text != string.Empty
                && this.tbxCam_IP3.Text != string.Empty
                && this.tbxCam_IP4.Text != string.Empty)
            {
                this.CreateCameraGroupInfo(false);
            }
        }
        /// <summary>
        /// 数値チェック
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool NumericCheck(string str)
        {
            bool result = true;
            // ASCII encoding turns characters outside ASCII into '?', so they fail. Bytes 48 to 57
            // are '0' to '9' and 46 is '.', so "12.3" passes and "1a" fails; an empty string
            // returns true.
            byte[] buff = System.Text.Encoding.ASCII.GetBytes(str);
            for (int i = 0; i < str.Length; i++)
            {
                if (buff[i] < 48 || buff[i] > 57)
                {
                    if (buff[i] != 46)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        #endregion

        #region :: GetNewIndex() 新規登録用のIndexを取得する ::
        /// <summary>
        /// 新規登録用のIndexを取得する
        /// </summary>
        /// <returns>新規登録用のIndex</returns>
        private string GetNewIndex()
        {
            string result = string.Empty;

            List<string> indexs = new List<string>();
            // Finds the smallest number from 20001 upward that no group uses as its Index. Each
            // time the current candidate is found, it is removed from the copy, the candidate is
            // incremented and the scan restarts. With indexes "20002" and "20001", one pass
            // removes 20001, the next removes 20002, and the third finds no 20003, so "20003" is
            // returned.
            int checkIndex = 20001;
            int i;

            foreach (ClsGroupInfo group in _DataControl.ProjectorInfo.GroupList)
            {
                indexs.Add(group.Index);
            }

            for (i = 0; i < indexs.Count; i++)
            {
                if (indexs[i] == checkIndex.ToString())
                {
                    indexs.RemoveAt(i);
                    // Set to -1 because the loop's i++ brings it back to 0 for the restart.
                    i = -1;
                    checkIndex++;
                }
            }

            if (i == indexs.Count)
            {
                result = checkIndex.ToString();
            }

            return result;
        }

        #endregion

        #region :: CreateCameraGroupInfo() カメラのグループ情報を作成する ::
        /// <summary>
        /// カメラのグループ情報を作成する
        /// </summary>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        private bool CreateCameraGroupInfo(bool bCheck)
        {
            bool bresult = true;

            #region ::チェック::

            #region ::IPアドレスの有効性チェック::
            // The first three octets must be 0..255 and the last 1..254, which rules out a network
            // or broadcast host part in the last octet. An empty or non-numeric box fails the
            // check.
            int ip1, ip2, ip3, ip4;
            if (!int.TryParse(this.tbxCam_IP1.Text, out ip1) || !int.TryParse(this.tbxCam_IP2.Text, out ip2)
                || !int.TryParse(this.tbxCam_IP3.Text, out ip3) || !int.TryParse(this.tbxCam_IP4.Text, out ip4)
                || ip1 < 0 || 255 < ip1
                || ip2 < 0 || 255 < ip2
                || ip3 < 0 || 255 < ip3
                || ip4 < 1 || 254 < ip4)
            {
                BRIROREN.Window.IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyProj.InvalidIPAddress"),
                                               ClsZendaRa.GetString("Msg.Title"),
                                               MessageBoxButtons.OK, MessageBoxIcon.Information,
                                               FormStartPosition.CenterScreen);
                return false;
            }
            #endregion

            #region ::変数にIPアドレスをセット::
            // Formatting the parsed integers drops leading zeros, so a box holding "010" is stored
            // as 10.
            this._GroupInfo.IPAddress = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4));
            #endregion

            if (this.CheckIPAddress(this._GroupInfo.IPAddress.ToString()))
            {
                #region ::DataControlのGroupIndex作成::

                // In NORMAL mode a new Index is computed on every call, including each complete
                // edit of the address; edit modes keep the group's Index.
                if (this._PropertyMode == BRIROREN.EnuPropertyMode.NORMAL)
                    this._GroupInfo.Index = this.GetNewIndex();

                // ---EWS対応 ここまで
                #endregion
                if (bCheck == false)
                {
                    if (this._GroupInfo.Name == string.Empty || this._GroupInfo.Name == null)
                    {
                        this.tbxName.Text = string.Format("CAM-{0}.{1}.{2}.{3}",
                                                         this.tbxCam_IP1.Text,
                                                         this.tbxCam_IP2.Text,
                                                         this.tbxCam_IP3.Text,
                                                         this.tbxCam_IP4.Text);
                    }
                }
                else
                {
                    string defaultValue = string.Format("CAM-{0}.{1}.{2}.{3}",
                                                         this.tbxCam_IP1.Text,
                                                         this.tbxCam_IP2.Text,
                                                         this.tbxCam_IP3.Text,
                                                         this.tbxCam_IP4.Text);

                    // Both branches leave Name equal to the name box text; the comparison only
                    // picks which expression supplies it.
                    if (defaultValue != this.tbxName.Text)
                    {
                        this._GroupInfo.Name = this.tbxName.Text;
                    }
                    else
                    {
                        this._GroupInfo.Name = defaultValue;
                    }
                }
                this.EnableButtonState(true);


            }
            else
            {
                bresult = false;
                this.EnableButtonState(false);
            }

            #endregion

            return bresult;
        }

        /// <summary>
        /// IPアドレスの有効性チェック
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <returns></returns>
        private bool CheckIPAddress(string ipaddress)
        {
            bool bresult = true;

            // The caller passes the ToString of an address built from four range-checked octets,
            // so the split gives four numeric parts for int.Parse.
            string[] ipAddressOctets = ipaddress.Split(new char[] { '.' });

            #region ::IPアドレスの有効性チェック::
            if (int.Parse(ipAddressOctets[0]) < 0 || 255 < int.Parse(ipAddressOctets[0])
                || int.Parse(ipAddressOctets[1]) < 0 || 255 < int.Parse(ipAddressOctets[1])
                || int.Parse(ipAddressOctets[2]) < 0 || 255 < int.Parse(ipAddressOctets[2])
                || int.Parse(ipAddressOctets[3]) < 1 || 254 < int.Parse(ipAddressOctets[3]))
            {
                ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bresult = false;
            }
            #endregion

            return bresult;
        }

        /// <summary>
        /// Returns the canonical decimal form of an octet that parses, e.g. "007" gives "7". Any
        /// other text, including empty text, is returned unchanged.
        /// </summary>
        private string NormalizeOctet(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value.ToString() : text;
        }
        #endregion

        #region :: tbxCam_UserName_TextChanged ユーザー名変更 ::
        /// <summary>
        /// ユーザー名が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_UserName_TextChanged(object sender, EventArgs e)
        {
            // Registration copies this field, not the box, into the group.
            this._username = this.tbxCam_UserName.Text;
        }

        #endregion

        #region :: tbxCam_Password_TextChanged パスワード変更 ::
        /// <summary>
        /// パスワード変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCam_Password_TextChanged(object sender, EventArgs e)
        {
            this._password = this.tbxCam_Password.Text;
        }

        #endregion
       
        #region :: GetRemoteCurrentIDChildNode(currentId, treeNode) ::
        /// <summary>
        /// ルートノード情報を指定して下位の対象ノード情報を取得する。
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="treeNode">ルートノード情報を指定する。</param>
        /// <returns>対象ノード情報を返却する。</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteCurrentIDChildNode(string currentId, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode resultTreeNode = null;

            // Depth-first search of every node below treeNode, checking each node before its
            // children and comparing each Id's ToString with currentId. The root itself is never
            // compared, and null comes back when nothing matches. Guid.ToString gives lowercase
            // hyphenated text, so currentId has to use that form.
            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode childTreeNode in treeNode.Sub_node)
            {
                if (currentId == childTreeNode.Id.ToString())
                {
                    resultTreeNode = childTreeNode;
                    break;
                }
                else
                {
                    // A hit in a deeper subtree stops the search of later siblings.
                    resultTreeNode = GetRemoteCurrentIDChildNode(currentId, childTreeNode);

                    if (null != resultTreeNode)
                    {
                        break;
                    }
                }
            }

            return resultTreeNode;
        }
        #endregion

        #region :: EnableButtonState ボタン有効表示 ::
        /// <summary>
        /// ボタン有効表示
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableButtonState(bool bEnable)
        {
            if (bEnable == true)
            {
                btnRegist.Enabled = true;
                btnRegist.BackColor = Color.Black;
                btnRegist.ForeColor = Color.White;
            }
            else
            {
                btnRegist.Enabled = false;
                btnRegist.BackColor = SystemColors.Control;
                btnRegist.ForeColor = Color.DimGray;
            }
        }
        #endregion

        private void FrmPropertyCameraRegistration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same clearing as the close button, so closing the form by any other means also
            // detaches the preview image.
            if (this.pbxImage.BackgroundImage != null)
            {
                this.pbxImage.BackgroundImage = null;
            }

        }

        #region ::Designer::

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Close = new System.Windows.Forms.Button();
            this.gbxNetworkCamera = new BRIROREN.Controls.ColoredBorderPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.pbxImage = new System.Windows.Forms.PictureBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.tbx_Memo = new System.Windows.Forms.TextBox();
            this.lbl_Memo = new System.Windows.Forms.Label();
            this.tbxCam_Password = new System.Windows.Forms.TextBox();
            this.tbxCam_UserName = new System.Windows.Forms.TextBox();
            this.lblCam_Password = new System.Windows.Forms.Label();
            this.lblCam_UserName = new System.Windows.Forms.Label();
            this.lblCam_IPAddress = new System.Windows.Forms.Label();
            this.lblCam_P3 = new System.Windows.Forms.Label();
            this.lblCam_P2 = new System.Windows.Forms.Label();
            this.lblCam_P1 = new System.Windows.Forms.Label();
            this.tbxCam_IP4 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP3 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP2 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP1 = new System.Windows.Forms.TextBox();
            this.gbxNetworkCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.BackgroundImage = Properties.Resources.btn120_28_b_n;
            this.btn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Close.ForeColor = System.Drawing.Color.White;
            this.btn_Close.Location = new System.Drawing.Point(241, 410);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(120, 28);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "閉じる";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // gbxNetworkCamera
            // 
            this.gbxNetworkCamera.BorderColor = System.Drawing.Color.FromArgb(201, 174, 11);
            this.gbxNetworkCamera.BorderVisible = true;
            this.gbxNetworkCamera.Controls.Add(this.lblName);
            this.gbxNetworkCamera.Controls.Add(this.tbxName);
            this.gbxNetworkCamera.Controls.Add(this.pbxImage);
            this.gbxNetworkCamera.Controls.Add(this.btnRegist);
            this.gbxNetworkCamera.Controls.Add(this.tbx_Memo);
            this.gbxNetworkCamera.Controls.Add(this.lbl_Memo);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_Password);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_UserName);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_Password);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_UserName);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_IPAddress);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P3);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P2);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P1);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP4);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP3);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP2);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP1);
            this.gbxNetworkCamera.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxNetworkCamera.ForeColor = System.Drawing.Color.White;
            this.gbxNetworkCamera.Location = new System.Drawing.Point(24, 12);
            this.gbxNetworkCamera.Name = "gbxNetworkCamera";
            this.gbxNetworkCamera.Size = new System.Drawing.Size(365, 382);
            this.gbxNetworkCamera.TabIndex = 0;
            this.gbxNetworkCamera.Text = "ネットワークカメラ設定";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(37, 192);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 29;
            this.lblName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(37, 210);
            this.tbxName.MaxLength = 128;
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(300, 20);
            this.tbxName.TabIndex = 18;
            // 
            // pbxImage
            // 
            this.pbxImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxImage.Location = new System.Drawing.Point(215, 90);
            this.pbxImage.Name = "pbxImage";
            this.pbxImage.Size = new System.Drawing.Size(128, 80);
            this.pbxImage.TabIndex = 27;
            this.pbxImage.TabStop = false;
            // 
            // btnRegist
            // 
            this.btnRegist.BackgroundImage = Properties.Resources.btn120_28_b_n;
            this.btnRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRegist.Location = new System.Drawing.Point(217, 340);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(120, 28);
            this.btnRegist.TabIndex = 20;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // tbx_Memo
            // 
            this.tbx_Memo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tbx_Memo.Location = new System.Drawing.Point(37, 256);
            this.tbx_Memo.MaxLength = 512;
            this.tbx_Memo.Multiline = true;
            this.tbx_Memo.Name = "tbx_Memo";
            this.tbx_Memo.Size = new System.Drawing.Size(300, 73);
            this.tbx_Memo.TabIndex = 19;
            // 
            // lbl_Memo
            // 
            this.lbl_Memo.AutoSize = true;
            this.lbl_Memo.Location = new System.Drawing.Point(38, 240);
            this.lbl_Memo.Name = "lbl_Memo";
            this.lbl_Memo.Size = new System.Drawing.Size(26, 13);
            this.lbl_Memo.TabIndex = 24;
            this.lbl_Memo.Text = "メモ";
            // 
            // tbxCam_Password
            // 
            this.tbxCam_Password.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbxCam_Password.Location = new System.Drawing.Point(37, 150);
            this.tbxCam_Password.MaxLength = 32;
            this.tbxCam_Password.Name = "tbxCam_Password";
            this.tbxCam_Password.PasswordChar = '*';
            this.tbxCam_Password.Size = new System.Drawing.Size(162, 20);
            this.tbxCam_Password.TabIndex = 17;
            this.tbxCam_Password.TextChanged += new System.EventHandler(this.tbxCam_Password_TextChanged);
            // 
            // tbxCam_UserName
            // 
            this.tbxCam_UserName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbxCam_UserName.Location = new System.Drawing.Point(37, 106);
            this.tbxCam_UserName.MaxLength = 32;
            this.tbxCam_UserName.Name = "tbxCam_UserName";
            this.tbxCam_UserName.Size = new System.Drawing.Size(162, 20);
            this.tbxCam_UserName.TabIndex = 16;
            this.tbxCam_UserName.TextChanged += new System.EventHandler(this.tbxCam_UserName_TextChanged);
            // 
            // lblCam_Password
            // 
            this.lblCam_Password.AutoSize = true;
            this.lblCam_Password.Location = new System.Drawing.Point(35, 136);
            this.lblCam_Password.Name = "lblCam_Password";
            this.lblCam_Password.Size = new System.Drawing.Size(59, 13);
            this.lblCam_Password.TabIndex = 21;
            this.lblCam_Password.Text = "Password";
            // 
            // lblCam_UserName
            // 
            this.lblCam_UserName.AutoSize = true;
            this.lblCam_UserName.Location = new System.Drawing.Point(35, 91);
            this.lblCam_UserName.Name = "lblCam_UserName";
            this.lblCam_UserName.Size = new System.Drawing.Size(64, 13);
            this.lblCam_UserName.TabIndex = 20;
            this.lblCam_UserName.Text = "UserName";
            // 
            // lblCam_IPAddress
            // 
            this.lblCam_IPAddress.AutoSize = true;
            this.lblCam_IPAddress.Location = new System.Drawing.Point(35, 42);
            this.lblCam_IPAddress.Name = "lblCam_IPAddress";
            this.lblCam_IPAddress.Size = new System.Drawing.Size(62, 13);
            this.lblCam_IPAddress.TabIndex = 19;
            this.lblCam_IPAddress.Text = "IPAddress";
            // 
            // lblCam_P3
            // 
            this.lblCam_P3.AutoSize = true;
            this.lblCam_P3.Location = new System.Drawing.Point(157, 68);
            this.lblCam_P3.Name = "lblCam_P3";
            this.lblCam_P3.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P3.TabIndex = 18;
            this.lblCam_P3.Text = ".";
            // 
            // lblCam_P2
            // 
            this.lblCam_P2.AutoSize = true;
            this.lblCam_P2.Location = new System.Drawing.Point(115, 68);
            this.lblCam_P2.Name = "lblCam_P2";
            this.lblCam_P2.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P2.TabIndex = 17;
            this.lblCam_P2.Text = ".";
            // 
            // lblCam_P1
            // 
            this.lblCam_P1.AutoSize = true;
            this.lblCam_P1.Location = new System.Drawing.Point(71, 68);
            this.lblCam_P1.Name = "lblCam_P1";
            this.lblCam_P1.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P1.TabIndex = 16;
            this.lblCam_P1.Text = ".";
            // 
            // tbxCam_IP4
            // 
            this.tbxCam_IP4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP4.Location = new System.Drawing.Point(167, 57);
            this.tbxCam_IP4.MaxLength = 3;
            this.tbxCam_IP4.Name = "tbxCam_IP4";
            this.tbxCam_IP4.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP4.TabIndex = 15;
            this.tbxCam_IP4.TextChanged += new System.EventHandler(this.tbxCam_IP4_TextChanged);
            // 
            // tbxCam_IP3
            // 
            this.tbxCam_IP3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP3.Location = new System.Drawing.Point(125, 57);
            this.tbxCam_IP3.MaxLength = 4;
            this.tbxCam_IP3.Name = "tbxCam_IP3";
            this.tbxCam_IP3.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP3.TabIndex = 14;
            this.tbxCam_IP3.TextChanged += new System.EventHandler(this.tbxCam_IP3_TextChanged);
            // 
            // tbxCam_IP2
            // 
            this.tbxCam_IP2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP2.Location = new System.Drawing.Point(81, 57);
            this.tbxCam_IP2.MaxLength = 4;
            this.tbxCam_IP2.Name = "tbxCam_IP2";
            this.tbxCam_IP2.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP2.TabIndex = 13;
            this.tbxCam_IP2.TextChanged += new System.EventHandler(this.tbxCam_IP2_TextChanged);
            // 
            // tbxCam_IP1
            // 
            this.tbxCam_IP1.BackColor = System.Drawing.Color.White;
            this.tbxCam_IP1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP1.Location = new System.Drawing.Point(37, 57);
            this.tbxCam_IP1.MaxLength = 4;
            this.tbxCam_IP1.Name = "tbxCam_IP1";
            this.tbxCam_IP1.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP1.TabIndex = 12;
            this.tbxCam_IP1.TextChanged += new System.EventHandler(this.tbxCam_IP1_TextChanged);
            // 
            // FrmPropertyCameraRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(414, 452);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.gbxNetworkCamera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyCameraRegistration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "カメラ登録";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyCameraRegistration_FormClosing);
            this.Load += new System.EventHandler(this.FrmPropertyCameraRegistration_Load);
            this.gbxNetworkCamera.ResumeLayout(false);
            this.gbxNetworkCamera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

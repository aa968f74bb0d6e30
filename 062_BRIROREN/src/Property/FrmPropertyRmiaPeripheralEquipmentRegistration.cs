/*
 * Registers a new RMIA peripheral (camera, LED controller or computer) as a group entry, or edits
 * an existing one, both in the local ProjectorInfo group list and on the remote service through
 * PJAWServiceSender. The caller sets PropertyMode, GroupInfo and ParentIndex and calls SetEWSInfo
 * before the form is used; Load then prefills the address boxes and copies GroupInfo into the
 * controls. While the user types, the four octet TextChanged handlers and the category handler
 * filter the input. Once every box is filled and a category is checked, they rebuild _GroupInfo
 * through CreatePeripheralGroupInfo(false), which also enables or disables the register button.
 * The register click checks the name and category, runs a duplicate check and a ping, writes the
 * group remotely and locally, and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui.Window;
using BRIROREN.Window;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;

namespace BRIROREN.Property
{
    /// <summary>
    /// RMIA周辺機器登録プロパティ
    /// </summary>
    public partial class FrmPropertyRmiaPeripheralEquipmentRegistration : AdvanceWarningBaseForm
    {
        #region フィールド
        private string _ipaddress = String.Empty;
        private string _username = String.Empty;
        private string _password = String.Empty;
        /// <summary>
        /// NORMAL means a new registration; Load and the register click treat any other value as an
        /// edit.
        /// </summary>
        private EnuPropertyMode _PropertyMode = EnuPropertyMode.NORMAL;
        //登録装置情報
        private ClsGroupInfo _GroupInfo = new ClsGroupInfo();
        //元のグループ情報
        private ClsGroupInfo _orgGroupInfo = new ClsGroupInfo();
        /// <summary>
        /// Replaced through SetEWSInfo. Its ParentID is the remote parent when a new group is
        /// added, and the start node of the tree search when ParentIndex is not "20000".
        /// </summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();
        /// <summary>
        /// Compared with "20000" after a new registration and copied into the new group's
        /// ParentGroupIndex.
        /// </summary>
        private string _ParentIndex = string.Empty;

        /// <summary>
        /// Result of PeripheralEquipmentConnectionTest. The click handler stores the member name in
        /// _GroupInfo.ErrorInfo through ToString, so renaming a member changes the stored text.
        /// </summary>
        private enum RegistResponse
        {
            Success,
            NoImage,
            AuthenticationError,
            Error,
            Duplicate,
        }
        /// <summary>
        /// Ping timeout in milliseconds handed to ConfirmWithPing. The ping runs synchronously
        /// inside the click handler, so an unreachable address can hold the dialog for about this
        /// long.
        /// </summary>
        private const int PING_MAX_TIMEOUT = 1000;

        /// <summary>
        /// Static singletons assigned in Load and shared by every instance of this form. Any method
        /// that reads the group list needs Load to have run first.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;
        private static ClsBRIRORENCommand _BRIRORENCommand;
        /// <summary>
        /// Category button last found checked. IsSelectCategory and the click handler refresh it;
        /// CreatePeripheralGroupInfo reads its Tag for the default name, and the click handler
        /// reads it for CategoryStatus.
        /// </summary>
        private RadioButton _selectCategory;
        #endregion

        #region プロパティ
        /// <summary>
        /// このプロパティでプロパティ画面の表示状態(新規登録 or 編集)切り替え
        /// </summary>
        public EnuPropertyMode PropertyMode
        {
            // Load and the register click branch on this value, so it must be set before the form
            // is shown.
            get
            {
                return _PropertyMode;
            }

            set
            {
                _PropertyMode = value;
            }
        }

        /// <summary>
        /// グループ情報
        /// グループ情報の受け渡しはこのプロパティで行います
        /// 下記の編集の場合はこのプロパティでグループの情報を受け取り、元の画面に表示させます
        /// </summary>
        public ClsGroupInfo GroupInfo
        {
            // Returns the very object the form edits and, on a new registration, adds to the group
            // list, so after DialogResult.OK the caller sees the updated fields.
            get
            {
                return _GroupInfo;
            }
            // Load reads this through setDefaultSettings, so assign it before showing the form.
            set
            {
                _GroupInfo = value;
            }
        }

        /// <summary>
        /// 親のグループ番号用プロパティ
        /// </summary>
        public string ParentIndex
        {
            // Read only after a successful new registration, to decide which part of the remote
            // tree is searched for the new group's id.
            get { return _ParentIndex; }
            set { _ParentIndex = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Supplies the EWS registration whose ParentID becomes the remote parent of a newly added
        /// group; set it before the register button can be clicked.
        /// </summary>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            _ewsRegistInfo = info;
        }
        #endregion

        #region コンストラクタ
        public FrmPropertyRmiaPeripheralEquipmentRegistration()
        {
            InitializeComponent();
            // The controls must exist before their texts and tags can be assigned, so this follows
            // InitializeComponent.
            SetLocalizeString();
            base.SetLocalizeFont();
        }
        /// <summary>
        /// ローカライズ文字列を設定する。
        /// </summary>
        private void SetLocalizeString()
        {
            // Default title only; Load replaces it according to PropertyMode.
            this.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.Title");
            gbxRmiaPeripheralInfo.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.Label_RmiaPeripheral");
            gbxRmiaPeripheral.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Category");
            rbtCamera.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Category_Camera");
            rbtLed.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Category_LED");
            rbtComputer.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Category_Computer");
            lblPeri_IPAddress.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_IPAddress");
            lblName.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Name");
            lbl_Memo.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Memo");
            btnRegist.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Regist");
            btn_Close.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.Close");

            // The tags carry the category enum. The click handler casts the checked button's Tag
            // to int for CategoryStatus, and CreatePeripheralGroupInfo puts its ToString into the
            // default name, so every category button needs a tag of this type.
            rbtCamera.Tag = EnuCategoryStatus.RMIA_Camera;
            rbtLed.Tag = EnuCategoryStatus.RMIA_LEDController;
            rbtComputer.Tag = EnuCategoryStatus.RMIA_Computer;
        }
        #endregion

        #region =============== イベント ===============
        /// <summary>
        /// RMIA周辺機器登録ロードイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void FrmPropertyRmiaPeripheralEquipmentRegistration_Load(object sender, EventArgs e)
        {
            //インスタンスを取得する。
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();

            // Edit mode keeps this title; new mode overwrites it just below.
            this.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.Title_Normal");

            //新規登録か編集かで表示を切り替え
            if (PropertyMode == EnuPropertyMode.NORMAL)
            {
                this.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.Title");
                btnRegist.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Regist");

                // Only the first three octets are prefilled, from the last registered address or
                // else from the PC's own address, so the user usually types only the host part.
                // The fourth box is left alone.
                string registeredIPAddress = ClsAppConfig.RegisteredIPAddress;

                if (!String.IsNullOrEmpty(registeredIPAddress))
                {
                    // Only text that splits into exactly four dotted parts is used; any other text
                    // leaves the boxes as they are.
                    string[] parts = registeredIPAddress.Split(new char[] { '.' });
                    if (parts.Length == 4)
                    {
                        tbxPeri_IP1.Text = parts[0];
                        tbxPeri_IP2.Text = parts[1];
                        tbxPeri_IP3.Text = parts[2];
                    }
                }
                else
                {
                    string pcIpAddress = ClsBRIRORENMisc.GetPCIPAddress();
                    if (!String.IsNullOrEmpty(pcIpAddress))
                    {
                        string[] parts = pcIpAddress.Split(new char[] { '.' });
                        if (parts.Length == 4)
                        {
                            tbxPeri_IP1.Text = parts[0];
                            tbxPeri_IP2.Text = parts[1];
                            tbxPeri_IP3.Text = parts[2];
                        }
                    }
                }
            }
            else
            {
                // In edit mode the same button performs the update path of the click handler.
                btnRegist.Text = ClsZendaRa.GetString("FrmPropertyRmiaPeripheralEquipmentRegistration.RmiaPeripheral_Update");
            }
            //設定されたプロパティ情報をコントロールに反映させる
            setDefaultSettings(_GroupInfo);

            // Snapshot taken after setDefaultSettings. The fields are copied one by one rather
            // than keeping a reference, because _GroupInfo itself changes as the user edits.
            _orgGroupInfo.CategoryStatus = _GroupInfo.CategoryStatus;
            _orgGroupInfo.IPAddress = _GroupInfo.IPAddress;
            _orgGroupInfo.Name = _GroupInfo.Name;
            _orgGroupInfo.Memo = _GroupInfo.Memo;
        }

        /// <summary>
        /// 設定されたプロパティ情報をコントロールに反映させるメソッド
        /// </summary>
        /// <param name="groupInfo">グループ登録情報</param>
        private void setDefaultSettings(ClsGroupInfo groupInfo)
        {
            //設定されたプロパティ情報をコントロールに反映させる
            if (groupInfo != null)
            {
                // Every Text assignment below raises the matching TextChanged handler, so the
                // filtering and live rebuild run on the loaded values as well.
                if (groupInfo.IPAddress != null)
                {
                    //IPアドレスを取得する
                    string ipaddress = groupInfo.IPAddress.ToString();
                    //"."でIPアドレスを分割する
                    string[] parts = ipaddress.Split(new char[] { '.' });

                    // An address that does not split into four dotted parts, such as an IPv6 text,
                    // clears every field and disables registration.
                    if (parts.Length == 4)
                    {
                        tbxName.Text = groupInfo.Name;
                        tbxPeri_IP1.Text = parts[0];
                        tbxPeri_IP2.Text = parts[1];
                        tbxPeri_IP3.Text = parts[2];
                        tbxPeri_IP4.Text = parts[3];
                        tbx_Memo.Text = groupInfo.Memo;

                        // The button starts enabled only when a full address was loaded, with the
                        // same colours EnableButtonState(true) uses.
                        btnRegist.Enabled = true;
                        btnRegist.BackColor = Color.Black;
                        btnRegist.ForeColor = Color.White;
                    }
                    else
                    {
                        tbxPeri_IP1.Text = "";
                        tbxPeri_IP2.Text = "";
                        tbxPeri_IP3.Text = "";
                        tbxPeri_IP4.Text = "";
                        tbxName.Text = "";
                        tbx_Memo.Text = "";

                        btnRegist.Enabled = false;
                        btnRegist.BackColor = SystemColors.Control;
                        btnRegist.ForeColor = Color.DimGray;
                    }
                }
                else
                {
                    // Without an address the first three boxes are left as Load prefilled them;
                    // only the host octet, name and memo are cleared.
                    tbxPeri_IP4.Text = "";
                    tbxName.Text = "";
                    tbx_Memo.Text = "";

                    btnRegist.Enabled = false;
                    btnRegist.BackColor = SystemColors.Control;
                    btnRegist.ForeColor = Color.DimGray;
                }

                // CategoryStatus is an int compared against the enum casts. Checking a button
                // raises rbtCategory_Chenged, which runs CreatePeripheralGroupInfo(false) when all
                // four boxes are filled. An unknown value leaves no category checked.
                switch (groupInfo.CategoryStatus)
                {
                    case (int)EnuCategoryStatus.RMIA_Camera:
                        rbtCamera.Checked = true;
                        break;
                    case (int)EnuCategoryStatus.RMIA_LEDController:
                        rbtLed.Checked = true;
                        break;
                    case (int)EnuCategoryStatus.RMIA_Computer:
                        rbtComputer.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // A null group clears everything and disables registration.
                tbxPeri_IP1.Text = "";
                tbxPeri_IP2.Text = "";
                tbxPeri_IP3.Text = "";
                tbxPeri_IP4.Text = "";
                tbxName.Text = "";
                tbx_Memo.Text = "";

                btnRegist.Enabled = false;
                btnRegist.BackColor = SystemColors.Control;
                btnRegist.ForeColor = Color.DimGray;
            }
        }

        /// <summary>
        /// 登録ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            // The trimmed text is written back to the box, so the empty check and the stored name
            // both use it.
            tbxName.Text = tbxName.Text.Trim();

            if (string.IsNullOrEmpty(tbxName.Text))
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.NoInputPeripheralName"),
                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Radio buttons in one container are mutually exclusive, so at most one is checked,
            // and SingleOrDefault returns it or null.
            _selectCategory = gbxRmiaPeripheral.Controls.OfType<RadioButton>().SingleOrDefault(rb => rb.Checked);
            if(_selectCategory == null)
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.NoSelectPeripheralItem"),
                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The duplicate check and the ping run before CreatePeripheralGroupInfo checks the
            // octet ranges. A click can therefore wait up to PING_MAX_TIMEOUT for an address that
            // is rejected afterwards, such as one ending in 0.
            RegistResponse response = PeripheralEquipmentConnectionTest();
            // Records the outcome name, such as "Success" or "Duplicate", even when registration
            // stops below.
            _GroupInfo.ErrorInfo = response.ToString();

            //新規登録なら
            if (PropertyMode == EnuPropertyMode.NORMAL)
            {
                // New registration validates and fills in the address before looking at the
                // response. An out-of-range octet therefore shows the invalid-address message and
                // then Regist_Failed.
                if (CreatePeripheralGroupInfo(true))
                {
                    switch (response)
                    {
                        // The form stays open with the entered values so the user can change the
                        // address.
                        case RegistResponse.Duplicate:
                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.IPAddressAlreadyRegistered"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case RegistResponse.Success:
                            // _ipaddress comes from the connection test, so the stored address is
                            // the normalized text: boxes "192", "168", "001", "20" store
                            // 192.168.1.20.
                            _GroupInfo.IPAddress = IPAddress.Parse(this._ipaddress);
                            _GroupInfo.CategoryStatus = (int)_selectCategory.Tag;
                            _GroupInfo.Name = tbxName.Text;
                            _GroupInfo.Memo = tbx_Memo.Text;

                            // RMIAグルーピング
                            Guid rmiaGId = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
                            Guid peripheralGId = default(Guid);
                            // Creates the group remotely under the EWS ParentID. The id stored in
                            // EwsGroupId comes from the tree lookup below.
                            PJAWServiceSender.AddRmiaGroup(_ewsRegistInfo.ParentID, _GroupInfo.Name, _GroupInfo.Memo, _GroupInfo.IPAddress.ToString(), this.ConvertToCategoryPJAW((EnuCategoryStatus)_GroupInfo.CategoryStatus), out peripheralGId);

                            // Links the new group to the caller's parent index before it is stored
                            // locally.
                            _GroupInfo.ParentGroupIndex = this._ParentIndex;

                            // Added to the shared list before the lookup below, so the group-count
                            // tests there include this entry.
                            _DataControl.ProjectorInfo.GroupList.Add(_GroupInfo);
                            _DataControl.ProjectorInfo.CreateGroupInfo(_GroupInfo);

                            //同じEWSの登録IDを取得し直す
                            RemoteTreeNode rootNode;
                            // A fresh tree is read after the remote add so that the new group
                            // appears in it.
                            PJAWDatabaseSender.GetProjectorTree(out rootNode);
                            Guid parentId = default(Guid);
                            Guid EwsId = default(Guid);

                            // For ParentIndex "20000" only the root's direct children are
                            // searched, matching the fixed rmiaGId as parent. Otherwise the node
                            // for the EWS ParentID is found anywhere in the tree.
                            if (this._ParentIndex == "20000") //プロジェクター直下のグループに登録している場合
                            {
                                parentId = rmiaGId;

                                for (int i = 0; i < rootNode.Sub_node.Count; i++)
                                {
                                    bool bFlag = false;
                                    //ParentIndexと登録テーブルが一致したら
                                    if (parentId == rootNode.Sub_node[i].ParentId && _GroupInfo.Name == rootNode.Sub_node[i].Name)
                                    {
                                        // With more than one listed group, a node is accepted only
                                        // if some listed group of the same name records an
                                        // EwsGroupId that differs from this node's Id. With no
                                        // other group, the first node matching parent and name is
                                        // taken. The loop stops at the first accepted node.
                                        if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                        {
                                            foreach (ClsGroupInfo orgGroup in _DataControl.ProjectorInfo.GroupList)
                                            {
                                                if (_GroupInfo.Name == orgGroup.Name)
                                                {
                                                    if (orgGroup.EwsGroupId != rootNode.Sub_node[i].Id.ToString())
                                                    {
                                                        bFlag = true;
                                                        EwsId = rootNode.Sub_node[i].Id;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bFlag = true;
                                            EwsId = rootNode.Sub_node[i].Id;
                                        }
                                    }

                                    if (bFlag)
                                    {
                                        _GroupInfo.EwsGroupId = EwsId.ToString();
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // The node whose Id equals the EWS ParentID is located first; the
                                // match is then tried on that node and on its direct children.
                                parentId = _ewsRegistInfo.ParentID;
                                RemoteTreeNode currentNode = GetRemoteCurrentIDChildNode(parentId.ToString(), rootNode);

                                if (currentNode != null)
                                {
                                    //ParentIndexと登録テーブルが一致したら
                                    bool bEWSFlag = false;
                                    // The found node itself is tested first; only when it does not
                                    // match are its direct children examined.
                                    if (parentId == currentNode.ParentId && _GroupInfo.Name == currentNode.Name)
                                    {
                                        // This list test compares each group's EwsGroupId with the
                                        // parent id, not with the group name.
                                        if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                        {
                                            foreach (ClsGroupInfo orgGroup in _DataControl.ProjectorInfo.GroupList)
                                            {
                                                if (parentId.ToString() == orgGroup.EwsGroupId)
                                                {
                                                    if (orgGroup.EwsGroupId != currentNode.Id.ToString())
                                                    {
                                                        bEWSFlag = true;
                                                        EwsId = currentNode.Id;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bEWSFlag = true;
                                            EwsId = currentNode.Id;
                                        }
                                    }
                                    else// 下に伸びるノードを探す
                                    {
                                        // Accepting a child does not end this loop, so when
                                        // several children match, the last accepted one wins.
                                        for (int i = 0; i < currentNode.Sub_node.Count; i++)
                                        {
                                            if (parentId == currentNode.Sub_node[i].ParentId && _GroupInfo.Name == currentNode.Sub_node[i].Name)
                                            {
                                                if (_DataControl.ProjectorInfo.GroupList.Count > 1)
                                                {
                                                    foreach (ClsGroupInfo orgGroup in _DataControl.ProjectorInfo.GroupList)
                                                    {
                                                        if (parentId.ToString() == orgGroup.EwsGroupId)
                                                        {
                                                            if (orgGroup.EwsGroupId != currentNode.Sub_node[i].Id.ToString())
                                                            {
                                                                bEWSFlag = true;
                                                                EwsId = currentNode.Sub_node[i].Id;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    bEWSFlag = true;
                                                    EwsId = currentNode.Sub_node[i].Id;
                                                }
                                            }
                                        }
                                    }
                                    // Without an accepted node, EwsGroupId keeps whatever value it
                                    // had before.
                                    if (bEWSFlag)
                                    {
                                        _GroupInfo.EwsGroupId = EwsId.ToString();
                                    }
                                }
                            }
                            // Persists the EwsGroupId found above together with the fields set at
                            // the start of this case.
                            _DataControl.ProjectorInfo.UpdateGroupInfo(_GroupInfo);

                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.Regist_Success"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // Remembered so the next new registration prefills its first three
                            // octets from this address.
                            ClsAppConfig.RegisteredIPAddress = _GroupInfo.IPAddress.ToString();

                            // Tells the caller that GroupInfo now holds the registered peripheral.
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            Close();
                            break;
                        // Error covers a malformed address, a failed ping and any exception; the
                        // form stays open.
                        default:
                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.CommunicateError"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else
                {
                    IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.Regist_Failed"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            //編集登録なら
            else
            {
                // Edit mode checks the response first and validates the octets only on Success.
                switch (response)
                {
                    // Another group, with a different EwsGroupId, already uses this address.
                    case RegistResponse.Duplicate:
                        IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.IPAddressAlreadyRegistered"),
                            ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case RegistResponse.Success:
                        // Also shows its own invalid-address message before Update_Failed when an
                        // octet is out of range.
                        if (CreatePeripheralGroupInfo(true))
                        {

                            _GroupInfo.IPAddress = IPAddress.Parse(this._ipaddress);
                            _GroupInfo.CategoryStatus = (int)_selectCategory.Tag;
                            _GroupInfo.Name = tbxName.Text;
                            _GroupInfo.Memo = tbx_Memo.Text;

                            RemoteTreeNode rootNode;
                            PJAWDatabaseSender.GetProjectorTree(out rootNode);
                            // Finds the remote node by the EwsGroupId saved at registration. If
                            // none is found, only the local table is updated.
                            RemoteTreeNode currentNode = GetRemoteCurrentIDChildNode(_GroupInfo.EwsGroupId, rootNode);

                            if (currentNode != null)
                            {
                                // リモート側のグループ情報更新
                                PJAWServiceSender.ChangeRmiaGroup(currentNode.Id, _GroupInfo.Name, _GroupInfo.Memo, _GroupInfo.IPAddress.ToString(), this.ConvertToCategoryPJAW((EnuCategoryStatus)_GroupInfo.CategoryStatus));
                            }

                            //RMIAソフトテーブル更新
                            _DataControl.ProjectorInfo.UpdateGroupInfo(_GroupInfo);

                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.Update_Success"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.Update_Failed"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    // Same handling as the new-registration Error case; nothing is changed.
                    default:
                        IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.CommunicateError"),
                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the local category to the remote service's category; any other value becomes
        /// UnSupport.
        /// </summary>
        private RmiaPeripheralCategory ConvertToCategoryPJAW(EnuCategoryStatus category)
        {
            RmiaPeripheralCategory cat = RmiaPeripheralCategory.UnSupport;

            switch(category)
            {
                case EnuCategoryStatus.RMIA_Camera: cat = RmiaPeripheralCategory.Camera; break;
                case EnuCategoryStatus.RMIA_LEDController: cat = RmiaPeripheralCategory.LED; break;
                case EnuCategoryStatus.RMIA_Computer: cat = RmiaPeripheralCategory.Computer; break;
                default: cat = RmiaPeripheralCategory.UnSupport; break;
            }

            return cat;
        }

        /// <summary>
        /// Returns Duplicate when a listed group with a different EwsGroupId already has this
        /// address, Error on any exception or failed ping, and Success otherwise. In edit mode the
        /// group's own entry shares its EwsGroupId, so keeping the same address is not a duplicate.
        /// </summary>
        private RegistResponse PeripheralEquipmentConnectionTest()
        {
            RegistResponse result = RegistResponse.Success;

            try
            {
                // The address is rebuilt from the four boxes, with numeric octets written in
                // decimal without leading zeros; a blank box gives a string such as "192.168..5",
                // which the ping step rejects as Error rather than throwing.
                this._ipaddress = String.Format("{0}.{1}.{2}.{3}", NormalizeOctet(this.tbxPeri_IP1.Text), NormalizeOctet(this.tbxPeri_IP2.Text), NormalizeOctet(this.tbxPeri_IP3.Text), NormalizeOctet(this.tbxPeri_IP4.Text));
                // Entries without an address are skipped. The comparison uses IPAddress.ToString
                // text, which has no leading zeros, matching the normalized _ipaddress.
                foreach (ClsGroupInfo groupInfo in _DataControl.ProjectorInfo.GroupList)
                {
                    if (groupInfo.IPAddress != null &&
                        groupInfo.IPAddress.ToString() == this._ipaddress &&
                        groupInfo.EwsGroupId != _GroupInfo.EwsGroupId)
                    {
                        return RegistResponse.Duplicate;
                    }
                }

                //Webサーバが正常に取得できる状態かどうか確認を行う。
                result = ConfirmWithPing(this._ipaddress, PING_MAX_TIMEOUT);
            }
            catch (System.Exception)
            {
                // Any exception here, for example while reading the group list, becomes Error and
                // so the communication-error message.
                return RegistResponse.Error;
            }
            return result;
        }

        /// <summary>
        /// Webサーバが正常に取得できる状態かどうか確認を行う。
        /// </summary><param name="ipAddr">
        /// IPアドレス。
        /// </param><param name="timeOut">
        /// タイムアウトまでの時間[ms]。
        /// ブロック時間を延ばしたくない場合は小さい値を指定する。
        /// </param><returns>
        /// Success:成功 Error:失敗
        /// </returns>
        private RegistResponse ConfirmWithPing(string ipAddr, int timeOut)
        {
            // Turns every failure into Error, so callers need handle no exception.
            try
            {
                IPAddress instIP;
                //IPAddressのフォーマットが正しいかどうか
                if (!IPAddress.TryParse(ipAddr, out instIP) || timeOut < 0)
                {
                    // A malformed address or a negative timeout returns Error without sending
                    // anything; a timeout of 0 is accepted.
                    return RegistResponse.Error;
                }

                Ping ping = new Ping();

                // Send blocks until a reply arrives or timeOut milliseconds pass. Any status other
                // than Success, including TimedOut, is treated as unreachable.
                PingReply reply = ping.Send(ipAddr, timeOut);

                if (IPStatus.Success != reply.Status)
                {
                    ping.Dispose();
                    return RegistResponse.Error;
                }
                ping.Dispose();
            }
            catch (System.Exception)
            {
                // Exceptions from Ping, such as a PingException, also become Error.
                return RegistResponse.Error;
            }
            return RegistResponse.Success;
        }

        /// <summary>
        /// 閉じるボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the caller with Cancel when the form was
            // shown with ShowDialog.
            Close();
        }

        /// <summary>
        /// IPアドレス欄1に入力時
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void tbxCam_IP1_TextChanged(object sender, EventArgs e)
        {
            // The boxes accept digits and dots only; the last character is dropped when the text
            // fails the check. Assigning Text re-enters this handler, so a pasted "1a2" is cut one
            // character at a time until it reads "1".
            if (tbxPeri_IP1.Text != string.Empty && NumericCheck(tbxPeri_IP1.Text) != true)
            {
                int nLenght = tbxPeri_IP1.Text.Length;
                string NewInput = tbxPeri_IP1.Text.Substring(0, nLenght - 1);
                tbxPeri_IP1.Text = NewInput;
            }


            // A dot acts as a separator: "192." becomes "192" and focus moves to the next box,
            // while a lone "." is simply removed. Three characters also move focus on.
            if (tbxPeri_IP1.Text.IndexOf(".")>=0 && tbxPeri_IP1.Text.Length > 1)
            {
                int nLenght = tbxPeri_IP1.Text.Length;
                string NewInput = tbxPeri_IP1.Text.Substring(0, nLenght - 1);
                tbxPeri_IP1.Text = NewInput;
                tbxPeri_IP2.Focus();
            }
            else if (tbxPeri_IP1.Text.Length >= 3)
            {
                tbxPeri_IP2.Focus();
            }
            else if (tbxPeri_IP1.Text.IndexOf(".") >= 0)
            {
                int nLenght = tbxPeri_IP1.Text.Length;
                string NewInput = tbxPeri_IP1.Text.Substring(0, nLenght - 1);
                tbxPeri_IP1.Text = NewInput;
            }


            // Proceeds only when all four boxes are filled and a category is checked.
            // IsSelectCategory runs last in the && chain and sets _selectCategory, which
            // CreatePeripheralGroupInfo needs for the default name.
            if (tbxPeri_IP1.Text != string.Empty && tbxPeri_IP2.Text != string.Empty && tbxPeri_IP3.Text != string.Empty && tbxPeri_IP4.Text != string.Empty
                && IsSelectCategory())
            {
                //groupInfo情報を作成
                CreatePeripheralGroupInfo(false);
            }
        }

        /// <summary>
        /// IPアドレス欄２に入力時
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void tbxCam_IP2_TextChanged(object sender, EventArgs e)
        {
            // Same filtering as the first box; a dot or three characters move focus to the third
            // box.
            if (tbxPeri_IP2.Text != string.Empty && NumericCheck(tbxPeri_IP2.Text) != true)
            {
                int nLenght = tbxPeri_IP2.Text.Length;
                string NewInput = tbxPeri_IP2.Text.Substring(0, nLenght - 1);
                tbxPeri_IP2.Text = NewInput;
            }

            if (tbxPeri_IP2.Text.IndexOf(".") >= 0 && tbxPeri_IP2.Text.Length > 1)
            {
                int nLenght = tbxPeri_IP2.Text.Length;
                string NewInput = tbxPeri_IP2.Text.Substring(0, nLenght - 1);
                tbxPeri_IP2.Text = NewInput;
                tbxPeri_IP3.Focus();
            }
            else if (tbxPeri_IP2.Text.Length >= 3)
            {
                tbxPeri_IP3.Focus();
            }
            else if (tbxPeri_IP2.Text.IndexOf(".") >= 0)
            {
                int nLenght = tbxPeri_IP2.Text.Length;
                string NewInput = tbxPeri_IP2.Text.Substring(0, nLenght - 1);
                tbxPeri_IP2.Text = NewInput;
            }

            // Same rebuild condition as in the first box's handler.
            if (tbxPeri_IP1.Text != string.Empty && tbxPeri_IP2.Text != string.Empty && tbxPeri_IP3.Text != string.Empty && tbxPeri_IP4.Text != string.Empty
                && IsSelectCategory())
            {
                //groupInfo情報を作成
                CreatePeripheralGroupInfo(false);
            }
        }

        /// <summary>
        /// IPアドレス欄３に入力時
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void tbxCam_IP3_TextChanged(object sender, EventArgs e)
        {
            // Same filtering as the first box; a dot or three characters move focus to the fourth
            // box.
            if (tbxPeri_IP3.Text != string.Empty && NumericCheck(tbxPeri_IP3.Text) != true)
            {
                int nLenght = tbxPeri_IP3.Text.Length;
                string NewInput = tbxPeri_IP3.Text.Substring(0, nLenght - 1);
                tbxPeri_IP3.Text = NewInput;
            }

            if (tbxPeri_IP3.Text.IndexOf(".") >= 0 && tbxPeri_IP3.Text.Length > 1)
            {
                int nLenght = tbxPeri_IP3.Text.Length;
                string NewInput = tbxPeri_IP3.Text.Substring(0, nLenght - 1);
                tbxPeri_IP3.Text = NewInput;
                tbxPeri_IP4.Focus();
            }
            else if (tbxPeri_IP3.Text.Length >= 3)
            {
                tbxPeri_IP4.Focus();
            }
            else if (tbxPeri_IP3.Text.IndexOf(".") >= 0)
            {
                int nLenght = tbxPeri_IP3.Text.Length;
                string NewInput = tbxPeri_IP3.Text.Substring(0, nLenght - 1);
                tbxPeri_IP3.Text = NewInput;
            }

            if (tbxPeri_IP1.Text != string.Empty && tbxPeri_IP2.Text != string.Empty && tbxPeri_IP3.Text != string.Empty && tbxPeri_IP4.Text != string.Empty
                && IsSelectCategory())
            {
                //groupInfo情報を作成
                CreatePeripheralGroupInfo(false);
            }
        }

        /// <summary>
        /// IPアドレス欄４に入力時
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数<param>
        private void tbxCam_IP4_TextChanged(object sender, EventArgs e)
        {
            // The fourth box never moves focus. Any dot is dropped, so "5." becomes "5".
            if (tbxPeri_IP4.Text != string.Empty && NumericCheck(tbxPeri_IP4.Text) != true)
            {
                int nLenght = tbxPeri_IP4.Text.Length;
                string NewInput = tbxPeri_IP4.Text.Substring(0, nLenght - 1);
                tbxPeri_IP4.Text = NewInput;
            }

            if (tbxPeri_IP4.Text.IndexOf(".") >= 0)
            {
                int nLenght = tbxPeri_IP4.Text.Length;
                string NewInput = tbxPeri_IP4.Text.Substring(0, nLenght - 1);
                tbxPeri_IP4.Text = NewInput;
            }

            // Same rebuild condition as in the first box's handler.
            if (tbxPeri_IP1.Text != string.Empty && tbxPeri_IP2.Text != string.Empty && tbxPeri_IP3.Text != string.Empty && tbxPeri_IP4.Text != string.Empty 
                && IsSelectCategory())
            {
                //groupInfo情報を作成
                CreatePeripheralGroupInfo(false);
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button losing the check as well as the one gaining it. The
        /// rebuild runs only while some button is checked and all four boxes are filled.
        /// </summary>
        private void rbtCategory_Chenged(object sender, EventArgs e)
        {
            if (tbxPeri_IP1.Text != string.Empty && tbxPeri_IP2.Text != string.Empty && tbxPeri_IP3.Text != string.Empty && tbxPeri_IP4.Text != string.Empty 
                && IsSelectCategory())
            {
                //groupInfo情報を作成
                CreatePeripheralGroupInfo(false);
            }
        }
        /// <summary>
        /// 入力された文字が数字・.か判定
        /// </summary>
        /// <param name="str">入力欄のstring型</param>
        private bool NumericCheck(string str)
        {
            // Accepts only '0'–'9' (48–57) and '.' (46). ASCII encoding turns non-ASCII characters
            // into '?', so full-width digits typed through an IME fail. An empty string returns
            // true.
            bool bString = true;
            byte[] btString = System.Text.Encoding.ASCII.GetBytes(str);

            for (int i = 0; i < str.Length; i++)
            {
                if (btString[i] < 48 || btString[i] > 57)
                {
                    if (btString[i] != 46)
                    {
                        bString = false;
                    }
                }
            }
            return bString;
        }

        /// <summary>
        /// グル－プ情報のIndex情報を取得
        /// </summary>
        private string GetNewIndex()
        {
            string strIndex = string.Empty;
            // 状態リスト
            List<string> groupIndexList = new List<string>();
            // The search for a free index starts at this value and counts upward.
            int nIndex = 20001;
            int i;

            //新規登録ならグループリストを調べる。
            foreach (ClsGroupInfo groupInfo in _DataControl.ProjectorInfo.GroupList)
            {
                groupIndexList.Add(groupInfo.Index);
            }

            // Whenever an entry equals the candidate, it is removed, the scan restarts from the
            // start and the candidate goes up by one. Indexes {"20002","20001"}: "20001" matches
            // and becomes 20002, then "20002" matches and becomes 20003, the list is empty, and
            // "20003" is returned.
            for (i = 0; i < groupIndexList.Count; i++)
            {
                if (groupIndexList[i] == nIndex.ToString())
                {
                    groupIndexList.RemoveAt(i);
                    i = -1;
                    nIndex++;
                }
            }
            if (i == groupIndexList.Count)
            {
                strIndex = nIndex.ToString();
            }
            return strIndex;
        }

        /// <summary>
        /// 投影装置情報を作成
        /// </summary>
        /// <param name="bCheck">ボタンクリック時判別用bool変数</param>
        private bool CreatePeripheralGroupInfo(bool bCheck)
        {
            bool bRet = true;

            //Anubis検討会議にて割り当て範囲の修正(0～255.0～255.0～255.1～254)
            int ip1, ip2, ip3, ip4;
            if (!int.TryParse(tbxPeri_IP1.Text, out ip1) || !int.TryParse(tbxPeri_IP2.Text, out ip2) ||
                !int.TryParse(tbxPeri_IP3.Text, out ip3) || !int.TryParse(tbxPeri_IP4.Text, out ip4) ||
                ip1 < 0 || 255 < ip1 ||
                ip2 < 0 || 255 < ip2 ||
                ip3 < 0 || 255 < ip3 ||
                ip4 < 1 || 254 < ip4)
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.InvalidIPAddress"),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information, FormStartPosition.CenterScreen);
                return false;
            }

            // Building the address from the parsed ints drops leading zeros, so a box holding
            // "010" yields 10.
            _GroupInfo.IPAddress = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4));

            // Repeats the range test on the dotted text and toggles the register button by its
            // outcome.
            if (CheckIPAddress(_GroupInfo.IPAddress.ToString()))
            {
                // Every successful build in new mode, live or on click, assigns a fresh Index from
                // the current group list.
                if (PropertyMode == EnuPropertyMode.NORMAL)
                {
                    _GroupInfo.Index = GetNewIndex();
                }

                if (!bCheck) //確認を目的としない作成時
                {
                    if (_GroupInfo.Name == String.Empty || _GroupInfo.Name == null)
                    {
                        tbxName.Text = string.Format("{0}-{1}.{2}.{3}.{4}", _selectCategory.Tag.ToString(), tbxPeri_IP1.Text, tbxPeri_IP2.Text, tbxPeri_IP3.Text, tbxPeri_IP4.Text);
                    }
                }
                else //確認の為の作成時
                {
                    // In both branches _GroupInfo.Name ends up equal to the name box text, which
                    // the click handler has already trimmed and found non-empty.
                    string name = String.Format("{0}-{1}.{2}.{3}.{4}", _selectCategory.Tag.ToString(), tbxPeri_IP1.Text, tbxPeri_IP2.Text, tbxPeri_IP3.Text, tbxPeri_IP4.Text);
                    if (name != tbxName.Text)
                    {
                        _GroupInfo.Name = tbxName.Text;
                    }
                    else
                    {
                        _GroupInfo.Name = name;
                    }
                }
                EnableButtonState(true);
            }
            else
            {
                bRet = false;
                EnableButtonState(false);
            }

            return bRet;
        }

        /// <summary>
        /// Expects the dotted IPv4 text produced by IPAddress.ToString; int.Parse throws on other
        /// text. Failure shows the warning through ClsBRIRORENMisc.ShowMessage and returns false.
        /// </summary>
        private bool CheckIPAddress(string ipaddress)
        {
            bool bRet = true;
            //IPアドレスを"."で分割する
            string[] parts = ipaddress.Split(new char[] { '.' });

            //Anubis検討会議にて割り当て範囲の修正(0～255.0～255.0～255.1～254)
            if (int.Parse(parts[0]) < 0 || 255 < int.Parse(parts[0]) ||
                int.Parse(parts[1]) < 0 || 255 < int.Parse(parts[1]) ||
                int.Parse(parts[2]) < 0 || 255 < int.Parse(parts[2]) ||
                int.Parse(parts[3]) < 1 || 254 < int.Parse(parts[3]))
            {
                //エラーメッセージ(不正なIPアドレスです。)
                ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyRmiaPeripheralEquipmentRegistration.InvalidIPAddress",
                    "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bRet = false;
            }

            return bRet;
        }

        private string NormalizeOctet(string text)
        {
            int value;
            // Numeric text is rewritten in plain decimal, "007" becoming "7"; empty or non-numeric
            // text passes through unchanged.
            return int.TryParse(text, out value) ? value.ToString() : text;
        }

        /// <summary>
        /// プロジェクトツリーから再帰で検索する
        /// </summary>
        /// <param name="currentId">現在選択しているID</param>
        /// <param name="treeNode">再帰で検索しているNode</param>
        /// <returns>対象Node</returns>
        private RemoteTreeNode GetRemoteCurrentIDChildNode(string currentId, RemoteTreeNode treeNode)
        {
            // Depth-first search in child order. Each child is compared by its Id string, and its
            // subtree is searched before the next sibling. The node passed in is never compared
            // itself. Returns the first match or null.
            RemoteTreeNode ret = null;

            foreach (RemoteTreeNode childNode in treeNode.Sub_node)
            {
                if (currentId == childNode.Id.ToString())
                {
                    ret = childNode;
                    break;
                }
                else
                {
                    ret = this.GetRemoteCurrentIDChildNode(currentId, childNode);
                }

                if (ret != null)
                {
                    break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Buttonステータスを有効/無効を切り替える
        /// </summary>
        /// <param name="bEnable">有効/無効判別用bool変数</param>
        private void EnableButtonState(bool bEnable)
        {
            // These colours match the ones setDefaultSettings uses, so the button looks the same
            // whichever path set its state.
            if (bEnable)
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

        private bool IsSelectCategory()
        {
            bool result = false;

            // Also refreshes _selectCategory as a side effect, which the rebuild handlers rely on
            // before calling CreatePeripheralGroupInfo.
            _selectCategory = gbxRmiaPeripheral.Controls.OfType<RadioButton>().SingleOrDefault(rb => rb.Checked);
            if (_selectCategory != null)
            {
                result = true;
            }

            return result;
        }
        #endregion
    }
}

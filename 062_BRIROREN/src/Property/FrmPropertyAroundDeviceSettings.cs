/*
 * Edits one projector's peripheral devices in a modal dialog: a network camera with optional image
 * judgment, and a digital link box. Load copies the ClsProjectorInfo supplied through ProjInfo or
 * SetProjectorInfo into the controls, then clears the change flags that the control events raised
 * while the controls were being filled. Any edit enables that group's register button. Pressing it
 * writes the fields into the same ClsProjectorInfo, sends them through PJAWServiceSender, re-reads
 * the projector record through PJAWDatabaseSender to pick up the target ID, and stores the result
 * via the data control. Closing with unregistered edits asks first; on OK it reloads the device
 * fields from the service record, so those edits are discarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using TALTEREL;
using TALTEREL.ProjectorInformation;
using BRIROREN.Resource;

using BRIROREN.Window;
using TALTEREL.AppCommunicator;

namespace BRIROREN.Property
{
    public partial class FrmPropertyAroundDeviceSettings : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region 定数

        /// <summary>
        /// 基本通信待ち時間（msec）
        /// </summary>
        private const int DEFAULT_TIME_OUT = 5000;

        private const string CAMERA_COMMAND_FORMAT = "http://{0}/cgi-bin/camera?&quality=3";
        #endregion

        #region 変数

        /// <summary>
        /// データ管理クラス
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;

        /// <summary>
        /// PJセンサー通信クラス
        /// </summary>
        private static ClsBRIRORENCommand _BRIRORENCommand;

        private List<ClsProjInfoDisplay> _DispList = new List<ClsProjInfoDisplay>();
        private string _ParentIndex = string.Empty;

        private List<ClsProjectorInfo> _lstAutoRegistList = new List<ClsProjectorInfo>();

        /// <summary>
        /// SetEWSInfo replaces this default instance, and Button_CameraSettings_Click passes
        /// whatever this field holds to the judgment dialog. If SetEWSInfo was never called, that
        /// dialog gets this empty object.
        /// </summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();
        /// <summary>
        /// The record this dialog edits in place. The register handlers and Button_Close_Click
        /// write straight into it, so the caller's object carries every change, and
        /// GetAroundDeviceInfo returns this same instance. It must be set before Load runs, because
        /// setDefaultSettings reads it without a null check.
        /// </summary>
        ClsProjectorInfo _projInfo;

        /// <summary>
        /// ネットワークカメラ設定変更フラグ
        /// </summary>
        private bool bChangedNetworkCameraItemFlag;

        /// <summary>
        /// デジタルリンクボックス設定変更フラグ
        /// </summary>
        private bool bChangedDigitalLinkBoxItemFlag;

        /// <summary>
        /// 出画判定設定数
        /// </summary>
        private int _videoStopSettingNum;

        private IPAddress[] adrList = new IPAddress[0];

        public UpdateDelegate Updated;

        public AddProjErrInfoInvoke AddProjErrInfo;
        #endregion

        #region プロパティ
        /// <summary>
        /// プロパティ
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get { return _projInfo; }
            // Writes the same field as SetProjectorInfo, so either entry point prepares the form
            // before it is shown.
            set { _projInfo = value; }
        }
        #endregion

        #region delegate

        /// <summary>
        /// Has the same signature as _ShowMessage, so _ShowMessageInvoke can wrap that method for
        /// Control.Invoke.
        /// </summary>
        private delegate DialogResult ShowMessageDelegate(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon);

        public delegate void AddProjErrInfoInvoke(ClsErrorProjectorInfo errorInfo);

        public delegate void UpdateDelegate(ClsProjectorInfo projInfo);
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPropertyAroundDeviceSettings()
        {
            // Must run first, because setLocalizeString and the font setup both write to controls
            // that InitializeComponent creates.
            InitializeComponent();
            // Overwrites the designer captions with strings fetched by key from ClsZendaRa. A
            // caption added in the designer without a matching line in that method keeps its
            // designer text.
            this.setLocalizeString();
            this.SetLocalizeFont();
        }
        #endregion

        /// <summary>
        /// ローカライズ対象文字列検出
        /// </summary>
        private void setLocalizeString()
        {
            // ウィンドウ タイトル
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Title");

            // ネットワークカメラ設定エリア
            gbxNetworkCamera.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Label_NetworkCamera");
            // 使用するチェックボックスのテキスト
            chkValidNetworkCamera.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_Use");
            // IPアドレスのラベル
            lblCam_IPAddress.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_IPAddress");
            // ユーザ名のラベル
            lblCam_UserName.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_User");
            // パスワードのラベル
            lblCam_Password.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_Password");
            // 出画判定チェックボックスのラベル
            chkImageJudgment.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_Judge");
            // 登録ボタンのラベル
            Button_CameraRegist.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_Regist");
            // 出画判定設定ボタンのラベル
            Button_CameraSettings.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCamera_JudgeSetting");

            // デジタルリンクボックス設定エリア
            gbxDigitalLink.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Label_DigitalLink");
            // 使用するチェックボックスのテキスト
            chkValidDigitalLink.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.DigitalLink_Use");
            // IPアドレスのラベル
            lblDigi_IPAddress.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.DigitalLink_IPAddress");
            // ユーザ名のラベル
            lblDigi_UserName.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.DigitalLink_User");
            // パスワードのラベル
            lblDigi_Password.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.DigitalLink_Password");
            // 登録ボタンのラベル
            Button_DigitalLinkBoxRegist.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.DigitalLink_Regist");

            // 閉じるボタンのラベル
            Button_Close.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Close");
            // This overlay label nearly covers the camera group. Its text is localized here, and
            // setDefaultSettings decides whether it is visible.
            lblNotCameraRegist.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.NetworkCameraNotRegist");
        }
       

        #region イベント

        #region ウィンドウイベント

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void FrmPropertyAroundDeviceSettings_Load(object sender, EventArgs e)
        {
            // Both instances go into static fields, so every instance of this form shares them.
            // SetEWSAndOtherFuncActiveSetting relies on _DataControl being set here, and fetches
            // it itself if it is not.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();

            // With AutoCheck off, clicking the use-camera box does not toggle it. Its Checked
            // state changes only through assignments in code such as setDefaultSettings, so it
            // reflects the stored record rather than user clicks.
            chkValidNetworkCamera.AutoCheck = false;
            chkValidNetworkCamera.ForeColor = Color.DimGray;
            // Disables and greys the camera text boxes before the record is loaded.
            // setDefaultSettings never passes true to this method, so after Load the camera fields
            // stay disabled in both of its branches.
            this.setEnableNetworkCamera(false);

            // Filling the controls fires their TextChanged and CheckedChanged handlers. Those
            // handlers enable the register buttons and set both change flags, and the steps that
            // follow undo those side effects.
            setDefaultSettings(_projInfo);

            // Counts every listed projector that carries a DioSetting, not only this one. If 2 of
            // 5 listed projectors have one, the label shows 2.
            _videoStopSettingNum = checkDioSettingNum();
            // The count fills a format string fetched by key. Button_CameraRegist_Click repeats
            // both steps after a successful camera registration.
            lblRegistNum.Text = string.Format(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.RegistNum"), _videoStopSettingNum);

            // Must come after setDefaultSettings, because loading the fields calls
            // setCameraRegistValid and setDigitalLinkBoxRegistValid, and both set these flags.
            // Without this reset, closing an untouched dialog would still ask about unsaved
            // changes.
            bChangedNetworkCameraItemFlag = false;
            bChangedDigitalLinkBoxItemFlag = false;

            // Which warning icons and whether the digital link group appear depend on the data
            // control's IsActiveEWS flag, not on the projector record.
            SetEWSAndOtherFuncActiveSetting();

        }

        /// <summary>
        /// EWS有効状態に応じた表示設定
        /// </summary>
        private void SetEWSAndOtherFuncActiveSetting()
        {
            // Covers a call made before Load has fetched the shared instance.
            if (_DataControl == null)
            {
                _DataControl = ClsBRIRORENDataControl.GetInstance();
            }

            // Only the two warning icons and the digital link group differ between the branches.
            // The camera register button, settings button, judgment box, separator and count label
            // are shown in both.
            if (_DataControl.IsActiveEWS)
            {
                //EWS有効時
                pbxEarlyWarning.Visible = true;
                pbxEarlyWarning2.Visible = true;
                Button_CameraSettings.Visible = true;
                Button_CameraRegist.Visible = true;
                this.chkImageJudgment.Visible = true;
                this.lblRegistNum.Visible = true;
                lblNetworkCameraSeparator.Visible = true;
                // Each child's own Visible flag is set as well as the group's, because a child
                // with its own flag false stays hidden even inside a visible group.
                gbxDigitalLink.Visible = true;
                chkValidDigitalLink.Visible = true;
                lblDigi_IPAddress.Visible = true;
                tbxDigi_IP1.Visible = true;
                tbxDigi_IP2.Visible = true;
                tbxDigi_IP3.Visible = true;
                tbxDigi_IP4.Visible = true;
                lblDigi_P1.Visible = true;
                lblDigi_P2.Visible = true;
                lblDigi_P3.Visible = true;
                lblDigi_UserName.Visible = true;
                tbxDigi_UserName.Visible = true;
                lblDigi_Password.Visible = true;
                tbxDigi_Password.Visible = true;
                Button_DigitalLinkBoxRegist.Visible = true;
            }
            else
            {
                //EWS無効時
                pbxEarlyWarning.Visible = false;
                pbxEarlyWarning2.Visible = false;
                Button_CameraSettings.Visible = true;
                Button_CameraRegist.Visible = true;
                this.chkImageJudgment.Visible = true;
                this.lblRegistNum.Visible = true;
                lblNetworkCameraSeparator.Visible = true;
                // Hiding the group hides all of its children whatever their own flags say. The
                // lines below clear those flags too, so the children match the group when it is
                // shown again.
                gbxDigitalLink.Visible = false;
                chkValidDigitalLink.Visible = false;
                lblDigi_IPAddress.Visible = false;
                tbxDigi_IP1.Visible = false;
                tbxDigi_IP2.Visible = false;
                tbxDigi_IP3.Visible = false;
                tbxDigi_IP4.Visible = false;
                lblDigi_P1.Visible = false;
                lblDigi_P2.Visible = false;
                lblDigi_P3.Visible = false;
                lblDigi_UserName.Visible = false;
                tbxDigi_UserName.Visible = false;
                lblDigi_Password.Visible = false;
                tbxDigi_Password.Visible = false;
                Button_DigitalLinkBoxRegist.Visible = false;
            }
        }

        /// <summary>
        /// 初期値設定
        /// </summary>
        /// <param name="projInfo">設定情報</param>
        private void setDefaultSettings(ClsProjectorInfo projInfo)
        {
            // Reads the parameter here, while the not-in-use branch writes its defaults to
            // _projInfo. Load passes _projInfo, so both names refer to the same object.
            if (projInfo.ValidNetworkCamera) // ネットワークカメラ使用有り
            {
                // Removes the check-invalid images, which sit over the use-camera box and the
                // judgment box at nearly the same positions.
                pbxCheckInvalid.Visible = false;
                pbxCheckInvalidJudge.Visible = false;
                gbxNetworkCamera.ForeColor = Color.White;
                lblNotCameraRegist.Visible = false;
                // Setting this fires chkValidNetworkCamera_CheckedChanged, which enables the
                // register button and sets the change flag. It is set before the judgment box so
                // that chkImageJudgment_CheckedChanged sees the camera as in use and keeps the
                // stored value.
                chkValidNetworkCamera.Checked = true;
                chkValidNetworkCamera.AutoCheck = false;
                chkValidNetworkCamera.ForeColor = Color.DimGray;

                // Splitting on '.' gives four parts only for a dotted a.b.c.d string. An empty or
                // malformed stored value gives another count, so the else branch clears the boxes.
                string[] IPAddr = projInfo.NetworkCameraIP.Split('.');
                if (IPAddr.Length == 4)
                {
                    // Each assignment fires the matching TextChanged handler. That handler enables
                    // the register button and moves focus to the next box when the part has three
                    // characters; the setCameraRegistValid(false) call below turns the button off
                    // again.
                    tbxCam_IP1.Text = IPAddr[0];
                    tbxCam_IP2.Text = IPAddr[1];
                    tbxCam_IP3.Text = IPAddr[2];
                    tbxCam_IP4.Text = IPAddr[3];
                    tbxCam_UserName.Text = projInfo.NetworkCameraUserName;
                    tbxCam_Password.Text = projInfo.NetworkCameraPassword;

                    // When the stored value is true, this fires chkImageJudgment_CheckedChanged,
                    // which calls setCameraRegistValid(true) again.
                    chkImageJudgment.Checked = projInfo.NetworkCameraJudgment.ValidJudgment;

                    // Turns off the register button that the handlers above enabled. Those same
                    // handler calls disabled Button_CameraSettings, so that button can only be
                    // re-enabled after this point.
                    this.setCameraRegistValid(false);
                    //出画判定対象がONの場合
                    if (chkImageJudgment.Checked)
                    {
                        // Judgment settings can be edited on load only when the stored record
                        // already has judgment on. In this form, black with white text is the
                        // enabled look, and SystemColors.Control with DimGray is the disabled
                        // look.
                        Button_CameraSettings.Enabled = true;
                        Button_CameraSettings.BackColor = Color.Black;
                        Button_CameraSettings.ForeColor = Color.White;
                    }
                }
                else
                {
                    // When the stored address is unusable, the boxes are cleared and judgment is
                    // off, but the use-camera box stays checked.
                    tbxCam_IP1.Text = "";
                    tbxCam_IP2.Text = "";
                    tbxCam_IP3.Text = "";
                    tbxCam_IP4.Text = "";
                    tbxCam_UserName.Text = "";
                    tbxCam_Password.Text = "";

                    chkImageJudgment.Checked = false;
                    this.setCameraRegistValid(false);
                }

                lblRegistNum.ForeColor = Color.White;
            }
            else // ネットワークカメラ使用無し
            {
                // Shows the check-invalid images and the overlay label that tells the user no
                // camera is linked.
                pbxCheckInvalid.Visible = true;
                pbxCheckInvalidJudge.Visible = true;
                gbxNetworkCamera.ForeColor = Color.DimGray;
                lblNotCameraRegist.Visible = true;
                lblNotCameraRegist.BackColor = Color.Transparent;  // 背景を透過にしているので。
                lblNotCameraRegist.ForeColor = Color.White;
                chkValidNetworkCamera.Checked = false;
                // Besides greying the fields, this unchecks chkImageJudgment and disables
                // Button_CameraSettings.
                this.setEnableNetworkCamera(false);
                tbxCam_IP1.Text = "";
                tbxCam_IP2.Text = "";
                tbxCam_IP3.Text = "";
                tbxCam_IP4.Text = "";
                tbxCam_UserName.Text = "";
                tbxCam_Password.Text = "";
                // Builds default judgment settings for a camera that is off: level 4, interval 1,
                // person mask on, popup detection off, and a cutout covering a full 800x600 frame
                // with corners (0,0), (799,0), (0,599) and (799,599).
                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo info_EWS = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                info_EWS.NetworkCameraInfo.DioSetting = new TALTEREL.RemoteInterface.Data.RemoteDioSetting();
                info_EWS.NetworkCameraInfo.DioSetting.Level = DioLevel.Level4;
                info_EWS.NetworkCameraInfo.DioSetting.Interval = 1;
                info_EWS.NetworkCameraInfo.DioSetting.PersonDetMask = true;
                info_EWS.NetworkCameraInfo.DioSetting.PopupDet = false;
                info_EWS.NetworkCameraInfo.DioSetting.CutoutList = new List<Point>();
                // Point is a struct, so each Add stores a copy. Reusing point_EWS for the next
                // corner does not change entries already in the list.
                Point point_EWS = new Point();
                point_EWS.X = 0; point_EWS.Y = 0; info_EWS.NetworkCameraInfo.DioSetting.CutoutList.Add(point_EWS);
                point_EWS.X = 799; point_EWS.Y = 0; info_EWS.NetworkCameraInfo.DioSetting.CutoutList.Add(point_EWS);
                point_EWS.X = 0; point_EWS.Y = 599; info_EWS.NetworkCameraInfo.DioSetting.CutoutList.Add(point_EWS);
                point_EWS.X = 799; point_EWS.Y = 599; info_EWS.NetworkCameraInfo.DioSetting.CutoutList.Add(point_EWS);

                // Converts the remote-format defaults into the local DioSetting, then mirrors them
                // in the flat fields below. JudgmentLevel 4 is kept in step with DioLevel.Level4,
                // following the same mapping Button_CameraSettings_Click uses.
                _projInfo.NetworkCameraJudgment.CameraDioSetting = new DioSetting(
                                    info_EWS.NetworkCameraInfo.DioSetting.Level,
                                    info_EWS.NetworkCameraInfo.DioSetting.CutoutList,
                                    info_EWS.NetworkCameraInfo.DioSetting.Interval,
                                    info_EWS.NetworkCameraInfo.DioSetting.PersonDetMask,
                                    info_EWS.NetworkCameraInfo.DioSetting.PopupDet);
                _projInfo.NetworkCameraJudgment.Interval = 1;
                _projInfo.NetworkCameraJudgment.JudgmentLevel = 4;
                _projInfo.NetworkCameraJudgment.TopLeft = new Point(0, 0);
                _projInfo.NetworkCameraJudgment.TopRight = new Point(799, 0);
                _projInfo.NetworkCameraJudgment.BottomLeft = new Point(0, 599);
                _projInfo.NetworkCameraJudgment.BottomRight = new Point(799, 599);
                this.setCameraRegistValid(false);
                lblRegistNum.ForeColor = Color.DimGray;
            }

            // Unlike the camera group, the link box fields are enabled here when the box is in
            // use, so the user can edit them at once.
            if (projInfo.ValidDigitalLinkBox) // デジタルリンクボックス使用有り
            {
                chkValidDigitalLink.Checked = true;
                this.setEnableDigitalLinkBox(true);
                string[] IPAddr = projInfo.DigitalLinkBoxIP.Split('.');
                if (IPAddr.Length == 4)
                {
                    tbxDigi_IP1.Text = IPAddr[0];
                    tbxDigi_IP2.Text = IPAddr[1];
                    tbxDigi_IP3.Text = IPAddr[2];
                    tbxDigi_IP4.Text = IPAddr[3];
                }
                else
                {
                    tbxDigi_IP1.Text = "";
                    tbxDigi_IP2.Text = "";
                    tbxDigi_IP3.Text = "";
                    tbxDigi_IP4.Text = "";
                }
                // The user name and password are copied even when the stored address could not be
                // split.
                tbxDigi_UserName.Text = projInfo.DigitalLinkBoxUserName;
                tbxDigi_Password.Text = projInfo.DigitalLinkBoxPassword;

                // Filling and enabling the fields fired handlers that enabled the register button;
                // this disables it again.
                this.setDigitalLinkBoxRegistValid(false);
            }
            else // デジタルリンクボックス使用無し
            {
                chkValidDigitalLink.Checked = false;
                this.setEnableDigitalLinkBox(false);
                tbxDigi_IP1.Text = "";
                tbxDigi_IP2.Text = "";
                tbxDigi_IP3.Text = "";
                tbxDigi_IP4.Text = "";
                tbxDigi_UserName.Text = "";
                tbxDigi_Password.Text = "";
                this.setDigitalLinkBoxRegistValid(false);
            }
        }

        /// <summary>
        /// ネットワークカメラ設定部の有効/無効
        /// </summary>
        /// <param name="enable">有効/無効状態</param>
        private void setEnableNetworkCamera(bool enable)
        {
            tbxCam_IP1.Enabled = enable;
            tbxCam_IP2.Enabled = enable;
            tbxCam_IP3.Enabled = enable;
            tbxCam_IP4.Enabled = enable;
            tbxCam_UserName.Enabled = enable;
            tbxCam_Password.Enabled = enable;
            tbxCam_IP1.BackColor = enable ? Color.White : Color.Gray;
            tbxCam_IP2.BackColor = enable ? Color.White : Color.Gray;
            tbxCam_IP3.BackColor = enable ? Color.White : Color.Gray;
            tbxCam_IP4.BackColor = enable ? Color.White : Color.Gray;
            tbxCam_UserName.BackColor = enable ? Color.White : Color.Gray;
            tbxCam_Password.BackColor = enable ? Color.White : Color.Gray;
            // Disabled camera labels turn black here, while the link box labels in
            // setEnableDigitalLinkBox turn gray.
            lblCam_IPAddress.ForeColor = enable ? Color.White : Color.Black;
            lblCam_P1.ForeColor = enable ? Color.White : Color.DimGray;
            lblCam_P2.ForeColor = enable ? Color.White : Color.DimGray;
            lblCam_P3.ForeColor = enable ? Color.White : Color.DimGray;
            lblCam_UserName.ForeColor = enable ? Color.White : Color.Black;
            lblCam_Password.ForeColor = enable ? Color.White : Color.Black;
            
            // Whatever the value of enable, the judgment box ends up unchecked and the settings
            // button disabled. Re-enabling the group therefore never restores an earlier judgment
            // choice; a caller that needs it checked must set it afterwards.
            if (!enable)
            {
                chkImageJudgment.Checked = false;
                chkImageJudgment.ForeColor = Color.DimGray;
            }
            else
            {
                chkImageJudgment.ForeColor = Color.White;
            }

            chkImageJudgment.Checked = false;

            Button_CameraSettings.Enabled = false;
            Button_CameraSettings.BackColor = SystemColors.Control;
            Button_CameraSettings.ForeColor = Color.DimGray;
        }

        /// <summary>
        /// デジタルリンクボックス設定部の有効/無効
        /// </summary>
        /// <param name="enable">有効/無効状態</param>
        private void setEnableDigitalLinkBox(bool enable)
        {
            tbxDigi_IP1.Enabled = enable;
            tbxDigi_IP2.Enabled = enable;
            tbxDigi_IP3.Enabled = enable;
            tbxDigi_IP4.Enabled = enable;
            tbxDigi_UserName.Enabled = enable;
            tbxDigi_Password.Enabled = enable;
            tbxDigi_IP1.BackColor = enable ? Color.White : Color.Gray;
            tbxDigi_IP2.BackColor = enable ? Color.White : Color.Gray;
            tbxDigi_IP3.BackColor = enable ? Color.White : Color.Gray;
            tbxDigi_IP4.BackColor = enable ? Color.White : Color.Gray;
            tbxDigi_UserName.BackColor = enable ? Color.White : Color.Gray;
            tbxDigi_Password.BackColor = enable ? Color.White : Color.Gray;
            lblDigi_IPAddress.ForeColor = enable ? Color.White : Color.Gray;
            lblDigi_P1.ForeColor = enable ? Color.White : Color.Gray;
            lblDigi_P2.ForeColor = enable ? Color.White : Color.Gray;
            lblDigi_P3.ForeColor = enable ? Color.White : Color.Gray;
            lblDigi_UserName.ForeColor = enable ? Color.White : Color.Gray;
            lblDigi_Password.ForeColor = enable ? Color.White : Color.Gray;
        }

        /// <summary>
        /// ネットワークカメラ設定をプロジェクタ情報に反映する
        /// </summary>
        /// <returns>true:設定成功, false:設定失敗</returns>
        private bool SetProjInfoCamera()
        {
            // Copies the camera controls into the record without contacting the service. Turning
            // the camera off clears the address and credentials but leaves NetworkCameraJudgment
            // as it is. The method returns true on every path.
            _projInfo.ValidNetworkCamera = chkValidNetworkCamera.Checked;
            if (chkValidNetworkCamera.Checked)
            {
                // Joins the four boxes with dots without checking them, so empty boxes give "..."
                // and a part such as "999" is kept as typed.
                _projInfo.NetworkCameraIP = String.Format("{0}.{1}.{2}.{3}", tbxCam_IP1.Text, tbxCam_IP2.Text, tbxCam_IP3.Text, tbxCam_IP4.Text);
                _projInfo.NetworkCameraUserName = tbxCam_UserName.Text;
                _projInfo.NetworkCameraPassword = tbxCam_Password.Text;
                if (chkImageJudgment.Checked)
                {
                    _projInfo.NetworkCameraJudgment = this.ProjInfo.NetworkCameraJudgment;
                    _projInfo.NetworkCameraJudgment.ValidJudgment = true;
                }
                else
                {
                    _projInfo.NetworkCameraJudgment.ValidJudgment = false;
                }
            }
            else
            {
                _projInfo.NetworkCameraIP = "";
                _projInfo.NetworkCameraUserName = "";
                _projInfo.NetworkCameraPassword = "";
            }
            return true;
        }


        /// <summary>
        /// デジタルリンクボックス設定部をプロジェクタ情報に反映する
        /// </summary>
        /// <returns>true:設定成功, false:設定失敗</returns>
        private bool SetProjInfoDigitalLinkBox()
        {
            // Same copy step for the link box, again with no service call, and it also returns
            // true on every path.
            _projInfo.ValidDigitalLinkBox = chkValidDigitalLink.Checked;
            if (chkValidDigitalLink.Checked)
            {
                _projInfo.DigitalLinkBoxIP = String.Format("{0}.{1}.{2}.{3}", tbxDigi_IP1.Text, tbxDigi_IP2.Text, tbxDigi_IP3.Text, tbxDigi_IP4.Text);
                _projInfo.DigitalLinkBoxUserName = tbxDigi_UserName.Text;
                _projInfo.DigitalLinkBoxPassword = tbxDigi_Password.Text;
            }
            else
            {
                _projInfo.DigitalLinkBoxIP = "";
                _projInfo.DigitalLinkBoxUserName = "";
                _projInfo.DigitalLinkBoxPassword = "";
            }
            return true;
        }

        /// <summary>
        /// ネットワークカメラ画像取得
        /// </summary>
        /// <param name="proj">プロジェクタ情報</param>
        /// <param name="size">画像サイズ</param>
        /// <returns>1:成功, -1:画像が小さすぎる, -2:画像が大きすぎる</returns>
        private int GetCameraImage(ClsProjectorInfo proj, out Size size)
        {
            // Result 1 and an 800x600 size are returned unchanged in several cases: the projector
            // is not in the service list, the image fetch fails or returns an empty path, or an
            // exception is caught. Callers treat all of these as a usable 800x600 image.
            int result = 1;
            Size imageSize = new Size(800, 600);
            try
            {
                TALTEREL.RemoteInterface.Data.ProjectorListInfo listInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
                // The service list is matched on exact string equality with IPAddressStr. The
                // first match supplies the DeviceId used by the following calls.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
                bool bFind = false;
                foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
                {
                    if (tmpInfo.IpAddress == proj.IPAddressStr)
                    {
                        bFind = true;
                        listInfo = tmpInfo;
                        break;
                    }
                }
                if (bFind)
                {
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjInfo;
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out remoteProjInfo);
                    string imagePath;
                    // The service writes a captured frame to a file and returns its path. Either a
                    // non-success code or an empty path skips the size check.
                    if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(listInfo.DeviceId, remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imagePath) == TALTEREL.ErrorId.Success
                        && imagePath != string.Empty)
                    {
                        using (Stream stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
                        {
                            // The image is disposed inside the using block, before its source
                            // stream closes, because an Image built from a stream needs that
                            // stream for as long as the image is alive.
                            Image image = Image.FromStream(stream);
                            imageSize = image.Size;
                            // Width and height are checked separately against 640x360 at the low
                            // end and 4096x2160 at the high end. 1920x1080 gives 1; 320x240 gives
                            // -1 because the width is too small; 4800x1200 gives -2 because the
                            // width is too large, even though the height fits.
                            if (imageSize.Width < 640 || imageSize.Height < 360)
                            {
                                result = -1;
                            }
                            else if (imageSize.Width > 4096 || imageSize.Height > 2160)
                            {
                                result = -2;
                            }
                            else
                            {
                                result = 1;
                            }
                            image.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }
            size = imageSize;
            return result;
        }

        /// <summary>
        /// EWS用ネットワークカメラ登録更新
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        /// <param name="imageSize">画像サイズ</param>
        /// <returns>成否</returns>
        private bool SetEWSNetworkCameraRegistUpdate(ClsProjectorInfo projInfo, out Size imageSize)
        {
            Size size;
            // Runs for both registration and removal, so a failed size check stops either one
            // before the service is called.
            int retStatus = this.GetCameraImage(projInfo, out size);
            imageSize = size;

            // -1 and -2 both uncheck judgment. If judgment was checked and the camera is in use,
            // the CheckedChanged handler re-enables the register button. The caller also
            // re-enables it when this returns false.
            if (retStatus == -1)
            {
                //「設定内容を確認後、再度実施してください。」
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.JudgementSettingFailed"),
                                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                chkImageJudgment.Checked = false;
                return false;
            }
            else if (retStatus == -2)
            {
                //「取得した画像が登録できない大きさです。ネットワークカメラの設定を確認後、再度お試しください。」
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.JudgementSettingOverFailed"),
                                    TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                chkImageJudgment.Checked = false;
                return false;
            }

            //登録、それとも削除かの判定が必要
            // ネットワークカメラ使用の時はEWS登録を行い、そうでない場合はEWS登録を解除する

            TALTEREL.RemoteInterface.Data.ProjectorListInfo listInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
            List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
            // Looks the projector up again by IP rather than reusing the result from
            // GetCameraImage. If it is not listed, nothing is sent and the method returns true.
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
            bool bFind = false;
            foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
            {
                if (tmpInfo.IpAddress == projInfo.IPAddressStr)
                {
                    bFind = true;
                    listInfo = tmpInfo;
                    break;
                }
            }
            if (bFind)
            {
                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjInfo;
                // The current service record supplies the existing camera TargetId, so the request
                // carries the service's value rather than the local NetworkCameraTargetID.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out remoteProjInfo);

                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo info = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                info.NetworkCameraInfo.Use = projInfo.ValidNetworkCamera;

                TALTEREL.ErrorId ewsError;

                // ネットワークカメラ使用の場合
                if (projInfo.ValidNetworkCamera)
                {
                    info.NetworkCameraInfo.IpAddr = projInfo.NetworkCameraIP;
                    //EWS登録出画判定番号を指定する
                    info.NetworkCameraInfo.TargetId = remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                    info.NetworkCameraInfo.User = projInfo.NetworkCameraUserName;
                    info.NetworkCameraInfo.Password = projInfo.NetworkCameraPassword;

                    // With no stored DioSetting and judgment checked, the cutout defaults to the
                    // whole measured frame. A 1280x720 image gives corners (0,0), (1279,0),
                    // (0,719) and (1279,719), with level 4, interval 1, person mask on and popup
                    // detection off. With judgment unchecked, no DioSetting is sent.
                    if (projInfo.NetworkCameraJudgment.CameraDioSetting == null)
                    {
                        if (chkImageJudgment.Checked)
                        {
                            info.NetworkCameraInfo.DioSetting = new TALTEREL.RemoteInterface.Data.RemoteDioSetting();
                            info.NetworkCameraInfo.DioSetting.Level = DioLevel.Level4;
                            info.NetworkCameraInfo.DioSetting.Interval = 1;
                            info.NetworkCameraInfo.DioSetting.PersonDetMask = true;
                            info.NetworkCameraInfo.DioSetting.PopupDet = false;
                            Point point_EWS = new Point();
                            List<Point> listPoint = new List<Point>();
                            point_EWS.X = 0; point_EWS.Y = 0; listPoint.Add(point_EWS);
                            point_EWS.X = size.Width - 1; point_EWS.Y = 0; listPoint.Add(point_EWS);
                            point_EWS.X = 0; point_EWS.Y = size.Height - 1; listPoint.Add(point_EWS);
                            point_EWS.X = size.Width - 1; point_EWS.Y = size.Height - 1; listPoint.Add(point_EWS);
                            info.NetworkCameraInfo.DioSetting.CutoutList = listPoint;
                            //ネットワークカメラ追加ダイアログで実施するため修正
                            _projInfo.NetworkCameraJudgment.ValidJudgment = true;
                        }
                        else
                        {
                            info.NetworkCameraInfo.DioSetting = null;
                            _projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        }
                    }
                    else
                    {
                        // An existing DioSetting is copied field by field, but CutoutList is
                        // passed as the same list instance, not a copy.
                        if (chkImageJudgment.Checked) 
                        {
                            info.NetworkCameraInfo.DioSetting = new TALTEREL.RemoteInterface.Data.RemoteDioSetting();
                            info.NetworkCameraInfo.DioSetting.Level = projInfo.NetworkCameraJudgment.CameraDioSetting.Level;
                            info.NetworkCameraInfo.DioSetting.Interval = projInfo.NetworkCameraJudgment.CameraDioSetting.Interval;
                            info.NetworkCameraInfo.DioSetting.PersonDetMask = projInfo.NetworkCameraJudgment.CameraDioSetting.PersonDetMask;
                            info.NetworkCameraInfo.DioSetting.PopupDet = projInfo.NetworkCameraJudgment.CameraDioSetting.PopupDet;
                            info.NetworkCameraInfo.DioSetting.CutoutList = projInfo.NetworkCameraJudgment.CameraDioSetting.CutoutList;
                            _projInfo.NetworkCameraJudgment.ValidJudgment                        = true;
                        }
                        else
                        {
                            info.NetworkCameraInfo.DioSetting = null;
                            _projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        }
                    }
                  
                    Guid guid;
                    // Only the returned ErrorId decides the branch below; guid is not examined.
                    ewsError = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(listInfo.DeviceId, info.NetworkCameraInfo, false, out guid);
                    //ここから追加
                    //投入が終わってのステートチェック
                    TALTEREL.RemoteInterface.Data.QueryStateInfo queryInfo = new TALTEREL.RemoteInterface.Data.QueryStateInfo();
                    queryInfo.State = TALTEREL.RemoteInterface.Data.InvokeState.Unknown;
                    // queryInfo is newly built here and never filled by a QueryState call; the
                    // branch taken follows ewsError, the outcome of ChangeNetworkCameraInfo.
                    if (ewsError == TALTEREL.ErrorId.Success)
                    {
                        /// < 登録が完了しました。
                        IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Regist_Success"),
                                            ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        /// < 処理が失敗しました。
                        IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Regist_Failed"),
                                            ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // After a rejected request, the check box and _projInfo both agree that
                        // judgment is off.
                        if (chkImageJudgment.Checked)
                        {
                            chkImageJudgment.Checked = false;
                            info.NetworkCameraInfo.DioSetting = null;
                            _projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        }
                        return false;
                    }

                    //ここまで追加

                    //ターゲットID上書きしておく。
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo newRemoteProjInfo;
                    // Re-reads the record after the change, so a TargetId set by the service is
                    // copied into projInfo before UpdateProjectorInfo stores it. If the re-read
                    // returns null, neither step happens, but the method still returns true.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out newRemoteProjInfo);
                    if (newRemoteProjInfo != null)
                    {
                        Guid targetId = newRemoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                        if (projInfo.NetworkCameraTargetID != targetId)
                        {
                            projInfo.NetworkCameraTargetID = targetId;
                        }
                        _DataControl.ProjectorInfo.UpdateProjectorInfo(_projInfo);
                    }
                }
                else
                {
                    //ネットワークカメラ使用設定無しの場合
                    {
                        info.NetworkCameraInfo.IpAddr = string.Empty;
                        info.NetworkCameraInfo.User = string.Empty;
                        info.NetworkCameraInfo.Password = string.Empty;
                        info.NetworkCameraInfo.DioSetting = null;
                        // Removal uses the locally stored NetworkCameraTargetID, whereas link box
                        // removal takes its TargetId from the service record.
                        ewsError = TALTEREL.AppCommunicator.PJAWServiceSender.DeleteNetworkCameraInfo(listInfo.DeviceId, projInfo.NetworkCameraTargetID);
                        if (ewsError == TALTEREL.ErrorId.Success)
                        {
                            IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Regist_Success"),
                                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            //ターゲットID上書きしておく。
                            TALTEREL.RemoteInterface.Data.RemoteProjectorInfo newRemoteProjInfo;
                            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out newRemoteProjInfo);
                            if (newRemoteProjInfo != null)
                            {
                                Guid targetId = newRemoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                                if (projInfo.NetworkCameraTargetID != targetId)
                                {
                                    projInfo.NetworkCameraTargetID = targetId;
                                }
                                _DataControl.ProjectorInfo.UpdateProjectorInfo(_projInfo);
                            }

                        }
                        else
                        {
                            // The error text is looked up by "ErrorMessage." followed by the
                            // ErrorId member name, so each error code shown this way needs a
                            // matching resource key.
                            IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + ewsError.ToString()),
                                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// EWS用デジタルリンク登録更新
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        /// <returns>成否</returns>
        private bool SetEWSDigitalLinkRegistUpdate(ClsProjectorInfo projInfo)
        {
            //登録、それとも削除かの判定が必要
            // デジタルリンクボックス使用の時はEWS登録を行い、そうでない場合はEWS登録を解除する

            TALTEREL.RemoteInterface.Data.ProjectorListInfo listInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
            List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
            bool bFind = false;
            foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
            {
                if (tmpInfo.IpAddress == projInfo.IPAddressStr)
                {
                    bFind = true;
                    listInfo = tmpInfo;
                    break;
                }
            }
            if (bFind)
            {
                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjInfo;
                // Reads the current record so an update keeps the service's existing link box
                // TargetId and a removal targets it.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out remoteProjInfo);

                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo info = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                info.DigitalLinkSwitcherInfo.Use = projInfo.ValidDigitalLinkBox;
                TALTEREL.ErrorId ewsError;

                //デジタルリンクボックス使用の場合
                if (projInfo.ValidDigitalLinkBox)
                {
                    info.DigitalLinkSwitcherInfo.IpAddr = projInfo.DigitalLinkBoxIP;
                    info.DigitalLinkSwitcherInfo.User = projInfo.DigitalLinkBoxUserName;
                    info.DigitalLinkSwitcherInfo.Password = projInfo.DigitalLinkBoxPassword;
                    info.DigitalLinkSwitcherInfo.TargetId = remoteProjInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId;

                    // The return value of this call is not checked. The outcome comes from the
                    // QueryState polling that follows.
                    TALTEREL.AppCommunicator.PJAWServiceSender.ChangeDigitalLinkSwitcherInfo(listInfo.DeviceId, info.DigitalLinkSwitcherInfo);
                    //ここから追加
                    //投入が終わってのステートチェック
                    TALTEREL.RemoteInterface.Data.QueryStateInfo queryInfo = new TALTEREL.RemoteInterface.Data.QueryStateInfo();
                    // Starting at Unknown forces at least one QueryState call. The loop then polls
                    // every 100 ms until the state is neither Executing nor Unknown. It runs on
                    // the UI thread, so the dialog does not respond while it waits.
                    queryInfo.State = TALTEREL.RemoteInterface.Data.InvokeState.Unknown;
                    while (TALTEREL.RemoteInterface.Data.InvokeState.Executing == queryInfo.State || TALTEREL.RemoteInterface.Data.InvokeState.Unknown == queryInfo.State)
                    {
                        TALTEREL.AppCommunicator.PJAWServiceSender.QueryState(TALTEREL.RemoteInterface.Data.QueryStateRequestType.DigitalLinkSwitcher, out queryInfo);
                        System.Threading.Thread.Sleep(100);
                    }

                    // The Result of the final poll decides success. On failure, the
                    // ErrorMessage-keyed text is shown and the method returns before the record is
                    // stored.
                    if (queryInfo.Result != TALTEREL.ErrorId.Success)
                    {
                        IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + queryInfo.Result.ToString()),
                                            ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Regist_Success"),
                                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    //ここまで追加

                    //ターゲットID上書きしておく。
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo newRemoteProjInfo;
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out newRemoteProjInfo);
                    if (newRemoteProjInfo != null)
                    {
                        Guid targetId = newRemoteProjInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId;
                        if (projInfo.DigitalLinkBoxTargetID != targetId)
                        {
                            projInfo.DigitalLinkBoxTargetID = targetId;
                        }
                    }
                    // Unlike the camera path, the record is stored even when the re-read returns
                    // null.
                    _DataControl.ProjectorInfo.UpdateProjectorInfo(_projInfo);
                }
                else
                {
                    //デジタルリンクボックス使用設定無しの場合
                    {
                        info.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
                        info.DigitalLinkSwitcherInfo.User = string.Empty;
                        info.DigitalLinkSwitcherInfo.Password = string.Empty;
                        // Removal passes the TargetId from the service record fetched above.
                        ewsError = TALTEREL.AppCommunicator.PJAWServiceSender.DeleteDigitalLinkSwitcherInfo(listInfo.DeviceId, remoteProjInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId);
                        if (ewsError == TALTEREL.ErrorId.Success)
                        {
                            IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Regist_Success"),
                                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            //ターゲットID上書きしておく。
                            TALTEREL.RemoteInterface.Data.RemoteProjectorInfo newRemoteProjInfo;
                            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out newRemoteProjInfo);
                            if (newRemoteProjInfo != null)
                            {
                                Guid targetId = newRemoteProjInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId;
                                if (projInfo.DigitalLinkBoxTargetID != targetId)
                                {
                                    projInfo.DigitalLinkBoxTargetID = targetId;
                                }
                            }
                            _DataControl.ProjectorInfo.UpdateProjectorInfo(_projInfo);

                        }
                        else
                        {
                            IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + ewsError.ToString()),
                                                ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sends only the judgment settings for an already registered camera, using the locally
        /// stored TargetId. It shows its own result message and returns nothing, so a caller cannot
        /// tell whether it succeeded. A projector missing from the service list is skipped without
        /// any message.
        /// </summary>
        private void SetEWSDioSetting(ClsProjectorInfo projInfo)
        {
            //登録、それとも削除かの判定が必要
            // ネットワークカメラ使用の時はEWS登録を行い、そうでない場合はEWS登録を解除する

            TALTEREL.RemoteInterface.Data.ProjectorListInfo listInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
            List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
            bool bFind = false;
            foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
            {
                if (tmpInfo.IpAddress == projInfo.IPAddressStr)
                {
                    bFind = true;
                    listInfo = tmpInfo;
                    break;
                }
            }
            if (bFind)
            {
                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo info = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                info.NetworkCameraInfo.Use = projInfo.ValidNetworkCamera;
                TALTEREL.ErrorId ewsError;

                //ネットワークカメラ使用の場合
                if (projInfo.ValidNetworkCamera)
                {
                    info.NetworkCameraInfo.IpAddr = projInfo.NetworkCameraIP;
                    info.NetworkCameraInfo.TargetId = projInfo.NetworkCameraTargetID;
                    info.NetworkCameraInfo.User = projInfo.NetworkCameraUserName;
                    info.NetworkCameraInfo.Password = projInfo.NetworkCameraPassword;

                    // A null local DioSetting is sent as null, and so is the setting when the
                    // camera is off.
                    if (projInfo.NetworkCameraJudgment.CameraDioSetting == null)
                    {
                        info.NetworkCameraInfo.DioSetting = null;
                    }
                    else
                    {
                        info.NetworkCameraInfo.DioSetting = new TALTEREL.RemoteInterface.Data.RemoteDioSetting();

                        info.NetworkCameraInfo.DioSetting.Level = projInfo.NetworkCameraJudgment.CameraDioSetting.Level;
                        info.NetworkCameraInfo.DioSetting.Interval = projInfo.NetworkCameraJudgment.CameraDioSetting.Interval;
                        info.NetworkCameraInfo.DioSetting.PersonDetMask = projInfo.NetworkCameraJudgment.CameraDioSetting.PersonDetMask;
                        info.NetworkCameraInfo.DioSetting.PopupDet = projInfo.NetworkCameraJudgment.CameraDioSetting.PopupDet;
                        info.NetworkCameraInfo.DioSetting.CutoutList = projInfo.NetworkCameraJudgment.CameraDioSetting.CutoutList;
                    }
                }
                else
                {
                    info.NetworkCameraInfo.IpAddr = string.Empty;
                    info.NetworkCameraInfo.User = string.Empty;
                    info.NetworkCameraInfo.Password = string.Empty;
                    info.NetworkCameraInfo.DioSetting = null;
                }

                // The TargetId sent here is the local copy that the registration methods refresh
                // from the service after each successful change.
                ewsError = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeDioSetting(listInfo.DeviceId, info.NetworkCameraInfo.TargetId, info.NetworkCameraInfo.DioSetting);
                if (ewsError == TALTEREL.ErrorId.Success)
                {
                    IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Setting_Success"),
                                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The record is stored only on success. On failure, the judgment settings
                    // already written into _projInfo stay in memory but are not stored.
                    _DataControl.ProjectorInfo.UpdateProjectorInfo(_projInfo);

                }
                else
                {
                    IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + ewsError.ToString()),
                                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region 汎用

        /// <summary>
        /// 出画判定設定ボタン押下
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void Button_CameraSettings_Click(object sender, EventArgs e)
        {
            // pnlJudgementSetting is shown modally, and the using block disposes it after its
            // results are read.
            using (pnlJudgementSetting judgeSetting = new pnlJudgementSetting())
            {
                judgeSetting.SetEWSInfo(this._ewsRegistInfo);
                //判定設定状態を送る。
                judgeSetting.SetCameraJudgementSettings(_projInfo);
                judgeSetting.SetProjInfo(_projInfo);

                DialogResult ret = judgeSetting.ShowDialog();
                if (DialogResult.OK == ret)
                {
                    // On OK, the dialog's image size and the settings returned by
                    // SetPointToImageSize replace the record's judgment settings. Judgment is then
                    // marked on, and the record no longer counts as using the default camera
                    // setting.
                    Size size = judgeSetting.GetImageSize();
                    _projInfo.NetworkCameraJudgment.ImageSize = size;
                    CameraJudgmentSettings tmpJudge = judgeSetting.SetPointToImageSize(size);
                    _projInfo.NetworkCameraJudgment = tmpJudge;
                    _projInfo.NetworkCameraJudgment.ValidJudgment = true;
                    _projInfo.DefaultNetworkCameraSetting = false;
                    // DioLevel.Level1 through Level7 map to JudgmentLevel 1 through 7, so Level6
                    // gives 6. Any other level falls back to 4, matching the Level4 default used
                    // elsewhere.
                    if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level7)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 7;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level6)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 6;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level5)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 5;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level4)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 4;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level3)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 3;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level2)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 2;
                    }
                    else if (_projInfo.NetworkCameraJudgment.CameraDioSetting.Level == DioLevel.Level1)
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 1;
                    }
                    else
                    {
                        _projInfo.NetworkCameraJudgment.JudgmentLevel = 4;
                    }
                    // Sent to the service at once, without the register button. SetEWSDioSetting
                    // shows its own result message.
                    SetEWSDioSetting(_projInfo);
                }
                else if (DialogResult.Abort == ret)
                {
                    //切断
                    IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.Setting_Failed"),
                                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 出画判定チェックの変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void chkImageJudgment_CheckedChanged(object sender, EventArgs e)
        {
            // Judgment cannot stay checked while the camera is off. Unchecking re-enters this
            // handler once, finds the box already false and stops there. With the camera on, any
            // change offers registration.
            if (chkValidNetworkCamera.Checked)
            {
                setCameraRegistValid(true);
            }
            else
            {
                chkImageJudgment.Checked = false;
            }
        }

        /// <summary>
        /// ネットワーク登録実施
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void chkValidNetworkCamera_CheckedChanged(object sender, EventArgs e)
        {
            // Because AutoCheck is off, this runs when code changes the box, for example in
            // setDefaultSettings. It offers registration and raises the change flag in both
            // directions.
            setCameraRegistValid(true);

            if (chkValidNetworkCamera.Checked)
            {
                lblRegistNum.ForeColor = Color.White;
            }
            else
            {
                lblRegistNum.ForeColor = Color.DimGray;
            }
            bChangedNetworkCameraItemFlag = true;
        }

        /// <summary>
        /// デジタルリンク登録実施
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void chkValidDigitalLink_CheckedChanged(object sender, EventArgs e)
        {
            // Enables or disables the link box fields to match the box, then offers registration
            // and marks the link box as changed.
            this.setEnableDigitalLinkBox(chkValidDigitalLink.Checked);
            this.setDigitalLinkBoxRegistValid(true);

            bChangedDigitalLinkBoxItemFlag = true;
        }

        /// <summary>
        /// 登録ボタン(ネットワークカメラ)押下
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void Button_CameraRegist_Click(object sender, EventArgs e)
        {
            // With no record there is nothing to register, and the button state is left as it is.
            if (_projInfo == null)
            {
                return;
            }


            //登録ボタンの無効化
            Button_CameraRegist.Enabled = false;
            Button_CameraRegist.BackColor = SystemColors.Control;
            Button_CameraRegist.ForeColor = Color.DimGray;
            // Forces the disabled look to paint now, because the service calls below block the UI
            // thread until they return.
            Button_CameraRegist.Refresh();
            Size imageSize = new Size();

            // The record takes the control values before the service call, so a failed
            // registration still leaves the new values in _projInfo.
            _projInfo.ValidNetworkCamera = chkValidNetworkCamera.Checked;
            if (chkValidNetworkCamera.Checked)
            {//有効な時
                // A record without a DioSetting is marked as using the default camera setting
                // before registration.
                if (_projInfo.NetworkCameraJudgment.CameraDioSetting == null)
                {
                    _projInfo.DefaultNetworkCameraSetting = true;
                }
                _projInfo.NetworkCameraIP = String.Format("{0}.{1}.{2}.{3}", tbxCam_IP1.Text, tbxCam_IP2.Text, tbxCam_IP3.Text, tbxCam_IP4.Text);
                _projInfo.NetworkCameraUserName = tbxCam_UserName.Text;
                _projInfo.NetworkCameraPassword = tbxCam_Password.Text;
                // imageSize is the camera frame size measured inside
                // SetEWSNetworkCameraRegistUpdate, or 800x600 when no frame could be read.
                if (SetEWSNetworkCameraRegistUpdate(_projInfo, out imageSize))
                {
                    if (chkImageJudgment.Checked)
                    {
                        // The update may have sent a default full-frame cutout without storing a
                        // DioSetting locally; the same defaults are written here. A 1920x1080
                        // frame gives corners (0,0), (1919,0), (0,1079) and (1919,1079), with
                        // level 4 and interval 1.
                        if (_projInfo.NetworkCameraJudgment.CameraDioSetting == null)
                        {
                            Point point_EWS = new Point();
                            List<Point> listPoint = new List<Point>();
                            point_EWS.X = 0; point_EWS.Y = 0; listPoint.Add(point_EWS);
                            point_EWS.X = imageSize.Width - 1; point_EWS.Y = 0; listPoint.Add(point_EWS);
                            point_EWS.X = 0; point_EWS.Y = imageSize.Height - 1; listPoint.Add(point_EWS);
                            point_EWS.X = imageSize.Width - 1; point_EWS.Y = imageSize.Height - 1; listPoint.Add(point_EWS);

                            _projInfo.NetworkCameraJudgment.CameraDioSetting = new DioSetting(DioLevel.Level4, listPoint, 1, true, false);
                            _projInfo.NetworkCameraJudgment.TopLeft = new Point(0, 0);
                            _projInfo.NetworkCameraJudgment.TopRight = new Point(imageSize.Width - 1, 0);
                            _projInfo.NetworkCameraJudgment.BottomLeft = new Point(0, imageSize.Height - 1);
                            _projInfo.NetworkCameraJudgment.BottomRight = new Point(imageSize.Width - 1, imageSize.Height - 1);
                            _projInfo.NetworkCameraJudgment.JudgmentLevel = 4;
                            _projInfo.NetworkCameraJudgment.Interval = 1;
                            _projInfo.NetworkCameraJudgment.ImageSize = imageSize;
                        }

                        //ダイアログ判定結果を受け取ったときには判定するように変更
                        _projInfo.NetworkCameraJudgment.ValidJudgment = true;
                        Button_CameraSettings.Enabled = true;
                        Button_CameraSettings.BackColor = Color.Black;
                        Button_CameraSettings.ForeColor = Color.White;
                    }
                    else
                    {
                        // Without judgment, the settings object is replaced by a fresh
                        // CameraJudgmentSettings, which drops any stored cutout, and the settings
                        // button is disabled.
                        _projInfo.NetworkCameraJudgment = new CameraJudgmentSettings();
                        _projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        Button_CameraSettings.Enabled = false;
                        Button_CameraSettings.BackColor = SystemColors.Control;
                        Button_CameraSettings.ForeColor = Color.DimGray;
                    }
                    //取得OKなら登録ボタン無効化する
                    Button_CameraRegist.Enabled = false;
                    Button_CameraRegist.BackColor = SystemColors.Control;
                    Button_CameraRegist.ForeColor = Color.DimGray;

                    //登録状況更新
                    _videoStopSettingNum = checkDioSettingNum();
                    lblRegistNum.Text = string.Format(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.RegistNum"), _videoStopSettingNum);
                    // Only the camera flag is cleared, so pending link box edits still trigger the
                    // close prompt.
                    bChangedNetworkCameraItemFlag = false;
                }
                else
                {
                    //取得ＮＧなら有効状態にして
                    Button_CameraRegist.Enabled = true;
                    Button_CameraRegist.BackColor = Color.Black;
                    Button_CameraRegist.ForeColor = Color.White;
                }
            }
            else
            { //無効な時
                _projInfo.NetworkCameraIP = String.Empty;
                _projInfo.NetworkCameraUserName = String.Empty;
                _projInfo.NetworkCameraPassword = String.Empty;
                // Clearing the local DioSetting and image size means a later re-enable starts from
                // the defaults built above.
                _projInfo.NetworkCameraJudgment.CameraDioSetting = null;
                _projInfo.NetworkCameraJudgment.ImageSize = new Size();
                // With the camera off, this call deletes the service entry instead of updating it.
                if (SetEWSNetworkCameraRegistUpdate(_projInfo, out imageSize))
                {
                    //取得OKなら登録ボタン無効化する
                    Button_CameraRegist.Enabled = false;
                    Button_CameraRegist.BackColor = SystemColors.Control;
                    Button_CameraRegist.ForeColor = Color.DimGray;
                    bChangedNetworkCameraItemFlag = false;

                }
                else
                {
                    //取得ＮＧなら有効状態にして
                    Button_CameraRegist.Enabled = true;
                    Button_CameraRegist.BackColor = Color.Black;
                    Button_CameraRegist.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// 登録ボタン(デジタルリンク)押下
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void Button_DigitalLinkBoxRegist_Click(object sender, EventArgs e)
        {
            if (_projInfo == null)
            {
                return;
            }

            //登録ボタンの無効化
            Button_DigitalLinkBoxRegist.Enabled = false;
            Button_DigitalLinkBoxRegist.BackColor = SystemColors.Control;
            Button_DigitalLinkBoxRegist.ForeColor = Color.DimGray;

            // Follows the same pattern as the camera register: the fields go into the record
            // first, then the service result decides the button state and whether the change flag
            // clears.
            _projInfo.ValidDigitalLinkBox = chkValidDigitalLink.Checked;
            if (chkValidDigitalLink.Checked)
            {
                _projInfo.DigitalLinkBoxIP = String.Format("{0}.{1}.{2}.{3}", tbxDigi_IP1.Text, tbxDigi_IP2.Text, tbxDigi_IP3.Text, tbxDigi_IP4.Text);
                _projInfo.DigitalLinkBoxUserName = tbxDigi_UserName.Text;
                _projInfo.DigitalLinkBoxPassword = tbxDigi_Password.Text;
            }
            else
            {
                _projInfo.DigitalLinkBoxIP = string.Empty;
                _projInfo.DigitalLinkBoxUserName = string.Empty;
                _projInfo.DigitalLinkBoxPassword = string.Empty;
            }
            if (SetEWSDigitalLinkRegistUpdate(_projInfo))
            {
                //取得OKなら登録ボタン無効化する
                Button_DigitalLinkBoxRegist.Enabled = false;
                Button_DigitalLinkBoxRegist.BackColor = SystemColors.Control;
                Button_DigitalLinkBoxRegist.ForeColor = Color.DimGray;
                bChangedDigitalLinkBoxItemFlag = false;
            }
            else
            {
                //取得ＮＧなら有効状態にして
                Button_DigitalLinkBoxRegist.Enabled = true;
                Button_DigitalLinkBoxRegist.BackColor = Color.Black;
                Button_DigitalLinkBoxRegist.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// ネットワークカメラ登録ボタンの有効/無効
        /// </summary>
        /// <param name="bValid">有効/無効状態</param>
        private void setCameraRegistValid(bool bValid)
        {

            // true offers registration and locks the settings button until the new values are
            // registered. false disables registration; when the camera is on and all four address
            // parts are filled, it also restores the judgment box to its enabled colour.
            if (bValid)
            {

                Button_CameraRegist.Enabled = true;
                Button_CameraRegist.BackColor = Color.Black;
                Button_CameraRegist.ForeColor = Color.White;

                Button_CameraSettings.Enabled = false;
                Button_CameraSettings.BackColor = SystemColors.Control;
                Button_CameraSettings.ForeColor = Color.DimGray;
            }
            else
            {
                Button_CameraRegist.Enabled = false;
                Button_CameraRegist.BackColor = SystemColors.Control;
                Button_CameraRegist.ForeColor = Color.DimGray;

                if (chkValidNetworkCamera.Checked &&
                        tbxCam_IP1.Text != "" &&
                        tbxCam_IP2.Text != "" &&
                        tbxCam_IP3.Text != "" &&
                        tbxCam_IP4.Text != "")
                {
                    chkImageJudgment.ForeColor = Color.White;
                   
                }
            }
            // Every call marks the camera as changed, including calls with false, which is why
            // Load clears the flags after loading.
            bChangedNetworkCameraItemFlag = true;
        }

        /// <summary>
        /// ネットワークカメラの出画判定チェックの有効/無効
        /// </summary>
        /// <param name="bValid">有効/無効状態</param>
        private void setCameraJudgeValid(bool bValid)
        {
            // The settings button is set after Checked because, with the camera on, the
            // CheckedChanged handler disables that button through setCameraRegistValid(true).
            if (bValid)
            {
                chkImageJudgment.Checked = true;

                Button_CameraSettings.Enabled = true;
                Button_CameraSettings.BackColor = Color.Black;
                Button_CameraSettings.ForeColor = Color.White;
            }
            else
            {
                chkImageJudgment.Checked = false;

                Button_CameraSettings.Enabled = false;
                Button_CameraSettings.BackColor = SystemColors.Control;
                Button_CameraSettings.ForeColor = Color.DimGray;
            }
        }

        /// <summary>
        /// デジタルリンクボックスの登録実施の有効/無効
        /// </summary>
        /// <param name="bValid">有効/無効状態</param>
        private void setDigitalLinkBoxRegistValid(bool bValid)
        {
            if (bValid)
            {
                Button_DigitalLinkBoxRegist.Enabled = true;
                Button_DigitalLinkBoxRegist.BackColor = Color.Black;
                Button_DigitalLinkBoxRegist.ForeColor = Color.White;
            }
            else
            {
                Button_DigitalLinkBoxRegist.Enabled = false;
                Button_DigitalLinkBoxRegist.BackColor = SystemColors.Control;
                Button_DigitalLinkBoxRegist.ForeColor = Color.DimGray;
            }
            // As in the camera version, every call sets the link box change flag, whichever value
            // is passed.
            bChangedDigitalLinkBoxItemFlag = true;
        }

        /// <summary>
        /// テキストボックス ネットワークカメラIPアドレス１のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_IP1_TextChanged(object sender, EventArgs e)
        {
            // Registration is offered on every keystroke. Each trim below assigns Text, which
            // re-enters this handler with the shorter value.
            setCameraRegistValid(true);
            // Any character other than a digit or '.' is removed by dropping the last character,
            // which assumes it was the one just typed: "1a" becomes "1".
            if (tbxCam_IP1.Text != string.Empty && NumericCheck(tbxCam_IP1.Text) == false)
            {
                int end = tbxCam_IP1.Text.Length;
                string delStr = tbxCam_IP1.Text.Substring(0, end - 1);
                tbxCam_IP1.Text = delStr;
            }
            // A '.' typed after digits acts as a separator key: "19." becomes "19" and focus moves
            // to the next part. Three characters also move focus, so "192" moves on without a dot.
            // A lone "." is simply removed.
            if (tbxCam_IP1.Text.IndexOf(".") >= 0 && tbxCam_IP1.Text.Length > 1)
            {
                int end = tbxCam_IP1.Text.Length;
                string delStr = tbxCam_IP1.Text.Substring(0, end - 1);
                tbxCam_IP1.Text = delStr;
                tbxCam_IP2.Focus();
            }
            else if (tbxCam_IP1.Text.Length >= 3)
            {
                tbxCam_IP2.Focus();
            }
            else if (tbxCam_IP1.Text.IndexOf(".") >= 0)
            {
                int end = tbxCam_IP1.Text.Length;
                string delStr = tbxCam_IP1.Text.Substring(0, end - 1);
                tbxCam_IP1.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス ネットワークカメラIPアドレス２のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_IP2_TextChanged(object sender, EventArgs e)
        {
            // Same trimming and focus rules as the first part, moving on to the third part.
            setCameraRegistValid(true);
            if (tbxCam_IP2.Text != string.Empty && NumericCheck(tbxCam_IP2.Text) == false)
            {
                int end = tbxCam_IP2.Text.Length;
                string delStr = tbxCam_IP2.Text.Substring(0, end - 1);
                tbxCam_IP2.Text = delStr;
            }
            if (tbxCam_IP2.Text.IndexOf(".") >= 0 && tbxCam_IP2.Text.Length > 1)
            {
                int end = tbxCam_IP2.Text.Length;
                string delStr = tbxCam_IP2.Text.Substring(0, end - 1);
                tbxCam_IP2.Text = delStr;
                tbxCam_IP3.Focus();
            }
            else if (tbxCam_IP2.Text.Length >= 3)
            {
                tbxCam_IP3.Focus();
            }
            else if (tbxCam_IP2.Text.IndexOf(".") >= 0)
            {
                int end = tbxCam_IP2.Text.Length;
                string delStr = tbxCam_IP2.Text.Substring(0, end - 1);
                tbxCam_IP2.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス ネットワークカメラIPアドレス３のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_IP3_TextChanged(object sender, EventArgs e)
        {
            // Same rules again, moving on to the fourth part.
            setCameraRegistValid(true);
            if (tbxCam_IP3.Text != string.Empty && NumericCheck(tbxCam_IP3.Text) == false)
            {
                int end = tbxCam_IP3.Text.Length;
                string delStr = tbxCam_IP3.Text.Substring(0, end - 1);
                tbxCam_IP3.Text = delStr;
            }
            if (tbxCam_IP3.Text.IndexOf(".") >= 0 && tbxCam_IP3.Text.Length > 1)
            {
                int end = tbxCam_IP3.Text.Length;
                string delStr = tbxCam_IP3.Text.Substring(0, end - 1);
                tbxCam_IP3.Text = delStr;
                tbxCam_IP4.Focus();
            }
            else if (tbxCam_IP3.Text.Length >= 3)
            {
                tbxCam_IP4.Focus();
            }
            else if (tbxCam_IP3.Text.IndexOf(".") >= 0)
            {
                int end = tbxCam_IP3.Text.Length;
                string delStr = tbxCam_IP3.Text.Substring(0, end - 1);
                tbxCam_IP3.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス ネットワークカメラIPアドレス4のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_IP4_TextChanged(object sender, EventArgs e)
        {
            setCameraRegistValid(true);
            if (tbxCam_IP4.Text != string.Empty && NumericCheck(tbxCam_IP4.Text) == false)
            {
                int end = tbxCam_IP4.Text.Length;
                string delStr = tbxCam_IP4.Text.Substring(0, end - 1);
                tbxCam_IP4.Text = delStr;
            }
            // The last part has no next box, so any '.' is removed whatever the length.
            if (tbxCam_IP4.Text.IndexOf(".") >= 0)
            {
                int end = tbxCam_IP4.Text.Length;
                string delStr = tbxCam_IP4.Text.Substring(0, end - 1);
                tbxCam_IP4.Text = delStr;
            }
        }

        /// <summary>
        /// 数値の入力チェック
        /// </summary>
        /// <param name="str">入力文字</param>
        /// <returns></returns>
        private bool NumericCheck(string str)
        {
            // Checks each byte against the ASCII codes 48 to 57 ('0' to '9') and 46 ('.').
            // Encoding.ASCII turns any non-ASCII character into '?', which fails the test. "12."
            // passes, "1a" fails, and an empty string passes because the loop never runs.
            bool isNo = true;
            byte[] bA = System.Text.Encoding.ASCII.GetBytes(str);

            for (int i = 0; i < str.Length; i++)
            {
                if (bA[i] < 48 || 57 < bA[i])
                {
                    if (bA[i] != 46)//.のとき以外
                    {
                        isNo = false;
                    }
                }
            }
            return isNo;
        }

        /// <summary>
        /// テキストボックス ネットワークカメラユーザ名のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_UserName_TextChanged(object sender, EventArgs e)
        {
            // Credential edits only offer registration; their content is not checked.
            setCameraRegistValid(true);
        }

        /// <summary>
        /// テキストボックス ネットワークカメラパスワードのテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxCam_Password_TextChanged(object sender, EventArgs e)
        {
            setCameraRegistValid(true);
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスIPアドレス１のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_IP1_TextChanged(object sender, EventArgs e)
        {
            // Link box parts follow the same trimming and focus rules as the camera parts, but
            // mark the link box as changed.
            setDigitalLinkBoxRegistValid(true);
            if (tbxDigi_IP1.Text != string.Empty && NumericCheck(tbxDigi_IP1.Text) == false)
            {
                int end = tbxDigi_IP1.Text.Length;
                string delStr = tbxDigi_IP1.Text.Substring(0, end - 1);
                tbxDigi_IP1.Text = delStr;
            }
            if (tbxDigi_IP1.Text.IndexOf(".") >= 0 && tbxDigi_IP1.Text.Length > 1)
            {
                int end = tbxDigi_IP1.Text.Length;
                string delStr = tbxDigi_IP1.Text.Substring(0, end - 1);
                tbxDigi_IP1.Text = delStr;
                tbxDigi_IP2.Focus();
            }
            else if (tbxDigi_IP1.Text.Length >= 3)
            {
                tbxDigi_IP2.Focus();
            }
            else if (tbxDigi_IP1.Text.IndexOf(".") >= 0)
            {
                int end = tbxDigi_IP1.Text.Length;
                string delStr = tbxDigi_IP1.Text.Substring(0, end - 1);
                tbxDigi_IP1.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスIPアドレス２のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_IP2_TextChanged(object sender, EventArgs e)
        {
            // Same rules, moving on to the third link box part.
            setDigitalLinkBoxRegistValid(true);
            if (tbxDigi_IP2.Text != string.Empty && NumericCheck(tbxDigi_IP2.Text) == false)
            {
                int end = tbxDigi_IP2.Text.Length;
                string delStr = tbxDigi_IP2.Text.Substring(0, end - 1);
                tbxDigi_IP2.Text = delStr;
            }
            if (tbxDigi_IP2.Text.IndexOf(".") >= 0 && tbxDigi_IP2.Text.Length > 1)
            {
                int end = tbxDigi_IP2.Text.Length;
                string delStr = tbxDigi_IP2.Text.Substring(0, end - 1);
                tbxDigi_IP2.Text = delStr;
                tbxDigi_IP3.Focus();
            }
            else if (tbxDigi_IP2.Text.Length >= 3)
            {
                tbxDigi_IP3.Focus();
            }
            else if (tbxDigi_IP2.Text.IndexOf(".") >= 0)
            {
                int end = tbxDigi_IP2.Text.Length;
                string delStr = tbxDigi_IP2.Text.Substring(0, end - 1);
                tbxDigi_IP2.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスIPアドレス３のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_IP3_TextChanged(object sender, EventArgs e)
        {
            // Same rules, moving on to the last link box part.
            setDigitalLinkBoxRegistValid(true);
            if (tbxDigi_IP3.Text != string.Empty && NumericCheck(tbxDigi_IP3.Text) == false)
            {
                int end = tbxDigi_IP3.Text.Length;
                string delStr = tbxDigi_IP3.Text.Substring(0, end - 1);
                tbxDigi_IP3.Text = delStr;
            }
            if (tbxDigi_IP3.Text.IndexOf(".") >= 0 && tbxDigi_IP3.Text.Length > 1)
            {
                int end = tbxDigi_IP3.Text.Length;
                string delStr = tbxDigi_IP3.Text.Substring(0, end - 1);
                tbxDigi_IP3.Text = delStr;
                tbxDigi_IP4.Focus();
            }
            else if (tbxDigi_IP3.Text.Length >= 3)
            {
                tbxDigi_IP4.Focus();
            }
            else if (tbxDigi_IP3.Text.IndexOf(".") >= 0)
            {
                int end = tbxDigi_IP3.Text.Length;
                string delStr = tbxDigi_IP3.Text.Substring(0, end - 1);
                tbxDigi_IP3.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスIPアドレス４のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_IP4_TextChanged(object sender, EventArgs e)
        {
            // As with the camera's last part, any '.' is removed and focus stays here.
            setDigitalLinkBoxRegistValid(true);
            if (tbxDigi_IP4.Text != string.Empty && NumericCheck(tbxDigi_IP4.Text) == false)
            {
                int end = tbxDigi_IP4.Text.Length;
                string delStr = tbxDigi_IP4.Text.Substring(0, end - 1);
                tbxDigi_IP4.Text = delStr;
            }
            if (tbxDigi_IP4.Text.IndexOf(".") >= 0)
            {
                int end = tbxDigi_IP4.Text.Length;
                string delStr = tbxDigi_IP4.Text.Substring(0, end - 1);
                tbxDigi_IP4.Text = delStr;
            }
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスユーザ名のテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_UserName_TextChanged(object sender, EventArgs e)
        {
            setDigitalLinkBoxRegistValid(true);
        }

        /// <summary>
        /// テキストボックス デジタルリンクボックスパスワードのテキスト変更
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void tbxDigi_Password_TextChanged(object sender, EventArgs e)
        {
            setDigitalLinkBoxRegistValid(true);
        }

        #endregion

        #region クリック

        /// <summary>
        /// 閉じる押下時
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            // Starts as OK, so with no pending changes the dialog closes without asking.
            DialogResult tmpResult = DialogResult.OK;
            if (bChangedNetworkCameraItemFlag || bChangedDigitalLinkBoxItemFlag)
            {
                // On Cancel the flags stay set, and FrmPropertyAroundDeviceSettings_FormClosing
                // uses them to keep the window open.
                tmpResult = IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPropertyAroundDeviceSettings.ChangedMessage"),
                                                TALTEREL.ApplicationInfo.GetAppName(),
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
            if (tmpResult == DialogResult.OK)
            {
                // Confirming discards unregistered edits by reloading the device fields of
                // _projInfo from the service record, found by IP as elsewhere. If the projector is
                // not listed or the record is null, the edited values remain in _projInfo.
                if (bChangedNetworkCameraItemFlag || bChangedDigitalLinkBoxItemFlag)
                {
                    TALTEREL.RemoteInterface.Data.ProjectorListInfo listInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                    List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
                    bool bFind = false;
                    foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
                    {
                        if (tmpInfo.IpAddress == _projInfo.IPAddressStr)
                        {
                            bFind = true;
                            listInfo = tmpInfo;
                            break;
                        }
                    }
                    if (bFind)
                    {
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listInfo.DeviceId, out remoteProjectorInfo);
                        if (remoteProjectorInfo != null)
                        {
                            // Only the use flags, addresses and credentials are reloaded. Judgment
                            // settings and target IDs keep their local values.
                            _projInfo.ValidNetworkCamera = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.Use;
                            _projInfo.NetworkCameraIP = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.IpAddr;
                            _projInfo.NetworkCameraUserName = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.User;
                            _projInfo.NetworkCameraPassword = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.Password;

                            _projInfo.ValidDigitalLinkBox = remoteProjectorInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
                            _projInfo.DigitalLinkBoxIP = remoteProjectorInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
                            _projInfo.DigitalLinkBoxUserName = remoteProjectorInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.User;
                            _projInfo.DigitalLinkBoxPassword = remoteProjectorInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
                        }
                    }
                }
                bChangedNetworkCameraItemFlag = false;
                bChangedDigitalLinkBoxItemFlag = false;
                // Setting DialogResult on the modal dialog closes it, which raises FormClosing and
                // runs this method again. By then the flags are false, so no second prompt
                // appears.
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msg">表示メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">表示ボタン</param>
        /// <param name="icon">アイコン</param>
        private DialogResult _ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Passes the arguments to ClsBRIRORENMisc.ShowMessage and returns the button it
            // reports.
            return (ClsBRIRORENMisc.ShowMessage(msg, title, buttons, icon));
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msg">表示メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">表示ボタン</param>
        /// <param name="icon">アイコン</param>
        private DialogResult _ShowMessageInvoke(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // When called from a non-UI thread, Invoke runs _ShowMessage on the form's thread and
            // waits for the answer; otherwise the method calls it directly.
            DialogResult result;

            // メッセージ表示
            if (this.InvokeRequired == true)
            {
                result = (DialogResult)this.Invoke(
                            new ShowMessageDelegate(_ShowMessage),
                            new object[] { msg, title, buttons, icon });
            }
            else
            {
                result = this._ShowMessage(msg, title, buttons, icon);
            }
            return (result);
        }

        #endregion

        #region ウィンドウクローズ

        /// <summary>
        /// ウィンドウクローズ時
        /// </summary>
        /// <param name="sender">inheritdoc/></param>
        /// <param name="e">inheritdoc/></param>
        private void FrmPropertyAroundDeviceSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any route runs the close-button logic, so the unsaved-change prompt and
            // the reload from the service also happen when the window is closed from its title
            // bar. Cancelling the prompt leaves a change flag set, which keeps the form open.
            Button_Close_Click(sender, e);
            if (bChangedNetworkCameraItemFlag || bChangedDigitalLinkBoxItemFlag)
            {
                e.Cancel = true;
            }
        }
        #endregion


        #region 範囲選択処理(フォーカスイン)
        /// <summary>
        /// Selecting all on entry lets a typed value replace the old one instead of being appended
        /// to it. The three handlers below do the same for the other credential boxes.
        /// </summary>
        private void tbxCam_UserName_Enter(object sender, EventArgs e)
        {
            this.tbxCam_UserName.SelectAll();
        }

        private void tbxCam_Password_Enter(object sender, EventArgs e)
        {
            this.tbxCam_Password.SelectAll();
        }

        private void tbxDigi_UserName_Enter(object sender, EventArgs e)
        {
            this.tbxDigi_UserName.SelectAll();
        }

        private void tbxDigi_Password_Enter(object sender, EventArgs e)
        {
            this.tbxDigi_Password.SelectAll();
        }
        #endregion
        #endregion

        #region 関数

        /// <summary>
        /// Must be called before the judgment settings button is used. The object is passed
        /// unchanged to pnlJudgementSetting.
        /// </summary>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            this._ewsRegistInfo = info;
        }

        public void SetProjectorInfo(ClsProjectorInfo projInfo)
        {
            // Same effect as the ProjInfo setter; it must happen before the form loads.
            _projInfo = projInfo;
        }

        /// <summary>
        /// 値を取得
        /// </summary>
        /// <returns>プロジェクタ情報</returns>
        public ClsProjectorInfo GetAroundDeviceInfo()
        {
            // Returns the same instance that was passed in, now carrying whatever the dialog wrote
            // into it.
            return _projInfo;
        }

        #endregion

        /// <summary>
        /// 出画判定設定済みプロジェクタ数を取得
        /// </summary>
        /// <returns>設定数</returns>
        private int checkDioSettingNum()
        {
            // Makes one GetProjector call per listed projector, so opening the dialog and each
            // successful camera registration cost service calls in proportion to the list length.
            // A null record is skipped by the ?. operator.
            int num = 0;
            List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projInfoList;
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projInfoList);
            foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo tmpInfo in projInfoList)
            {
                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjInfo;
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(tmpInfo.DeviceId, out remoteProjInfo);
                if (remoteProjInfo?.AroundDeviceInfo.NetworkCameraInfo.DioSetting != null)
                {
                    num++;
                }
            }
            return num;
        }
    }
}

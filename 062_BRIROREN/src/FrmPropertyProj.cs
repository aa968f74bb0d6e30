/*
 * Holds the state behind a projector property window built on AdvanceWarningBaseForm. That state
 * is the projector record being shown, an original copy and a test copy of it, early-warning
 * registration and activation data, keyword and brightness-control index lists, and references for
 * two worker threads. Construction runs in a fixed order: InitializeComponent first, then
 * setLocalizeString fills control captions from the resource table and turns on the borders of
 * four panels, and finally the base class applies its localized font. Callers configure the window
 * through plain properties and two setter methods, none of which validates or copies what it
 * receives.
 */
using System.Collections.Generic;
using TALTEREL.RemoteInterface.Data;

using PR = BRIROREN.Resource;


namespace BRIROREN
{
    public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// Starts as null, and the property below neither copies nor checks its value, so reading
        /// ProjInfo before a caller assigns it yields null, and an assigned object is shared with
        /// the caller rather than duplicated.
        /// </summary>
        private ClsProjectorInfo _ProjInfo = null;
        public ClsProjectorInfo ProjInfo
        {
            get { return _ProjInfo; }
            set { _ProjInfo = value; }
        }

        /// <summary>輝度制限回路初期化が解除されたかどうか。</summary>
        private bool _isBrightnessControlReset = false;

        /// <summary>画像表示スケジュールが削除されたかどうか。</summary>
        private bool _isImageDistScheduleDelete = false;

        /// <summary>削除した画像表示スケジュール。</summary>
        private List<ScheduleInfo> _deleteImageDistScheduleList = null;

        /// <summary>送出表スケジュールが削除されたかどうか。</summary>
        private bool _isSendContentsScheduleDelete = false;

        /// <summary>サイネージ対応しているかどうか。</summary>
        private bool _isSignageSupport = false;

        /// <summary>削除した送出表スケジュール。</summary>
        private List<ScheduleInfo> _deleteSendContentsScheduleList = null;

        /// <summary>テロップスケジュールが削除されたかどうか。</summary>
        private bool _isTelopDistScheduleDelete = false;

        /// <summary>削除したテロップスケジュール。</summary>
        private List<ScheduleInfo> _deleteTelopDistScheduleList = null;

        /// <summary>初期化処理実施時表示するタブページ</summary>
        private StartPage _StartPageIndex;
        /// <summary>
        /// The backing field has no initializer, so until a caller sets this property it holds the
        /// enum's default zero value rather than any page picked by the form.
        /// </summary>
        public StartPage StartPageIndex
        {
            get { return _StartPageIndex; }
            set { _StartPageIndex = value; }
        }

        /// <summary>
        /// These are public delegate fields rather than events: they stay null until a caller
        /// assigns them, and any holder of the form can replace or invoke them directly.
        /// </summary>
        public FrmPropertyProj.UpdateDelegate Updated;
        public AddProjErrInfoInvoke AddProjErrInfo;

        /// <summary>
        /// Defaults to NORMAL, so a form whose PropertyMode is never set reports NORMAL.
        /// </summary>
        private EnuPropertyMode _PropertyMode = EnuPropertyMode.NORMAL;
        public EnuPropertyMode PropertyMode
        {
            get { return _PropertyMode; }
            set { _PropertyMode = value; }
        }

        /// <summary>
        /// Unlike _ProjInfo, this field and _TestProjInfo start as fresh instances, so they are not
        /// null after construction unless something reassigns them.
        /// </summary>
        private ClsProjectorInfo _ProjInfoOrg = new ClsProjectorInfo();

        private ClsProjectorInfo _TestProjInfo = new ClsProjectorInfo();

        /// <summary>
        /// Both thread references start as null; no thread object exists here until one is created
        /// and stored.
        /// </summary>
        private System.Threading.Thread _thread = null;
        private System.Threading.Thread _GetInfoThread = null;

        private bool _UpdateButtonEnable = false;

        private ClsBRIRORENModelInfo _ModelInfo;

        /// <summary>
        /// These three lists start empty rather than null, so they can be counted or iterated
        /// straight after construction.
        /// </summary>
        private List<string> _KeyIndexList = new List<string>();
        private List<string> _BrightnessControlIndexList = new List<string>();
        private List<ClsProjInfoDisplay> _DispList = new List<ClsProjInfoDisplay>();

        /// <summary>
        /// Starts as an empty string rather than null, but the setter stores whatever it is given,
        /// null included.
        /// </summary>
        private string _ParentIndex = string.Empty;
        public string ParentIndex
        {
            get { return _ParentIndex; }
            set { _ParentIndex = value; }
        }
        /// <summary>
        /// No initializer, so this is 0 until SetEWSRegistMaxNumber is called, and that method
        /// stores any value, negative included, without a range check.
        /// </summary>
        private int _iEWSRegistMax;

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<ClsProjectorInfo> _lstAutoRegistList = new List<ClsProjectorInfo>();

        /// <summary>
        /// Both flags default to false until something sets them.
        /// </summary>
        private bool _bActivationValid;

        private bool bUpdateThreadProc;

        /// <summary>
        /// Both start as new default instances, and SetEWSInfo replaces _ewsRegistInfo outright
        /// with the caller's object.
        /// </summary>
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();
        private RemoteActivationInfo _activationInfo = new RemoteActivationInfo();

        /// <summary>
        /// A zero-length array instead of null, so looping over it before any addresses are stored
        /// runs zero times instead of throwing.
        /// </summary>
        private System.Net.IPAddress[] adrList = new System.Net.IPAddress[0];

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.Label Label_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private TALTEREL.Gui.Control.ColoredTabControl TabControl_ProjectorProperty;
        private System.Windows.Forms.TabPage TabPage_Property;
        private System.Windows.Forms.TabPage TabPage_DetailInfo;
        private System.Windows.Forms.Button Button_TestAndRegist;
        private System.Windows.Forms.Label lblAroundDeviveSeparator;
        private BRIROREN.Property.View.AroundDeviceRegistView _ucnAroundDeviceRegistView;
        private BRIROREN.Property.View.AroundDeviceSettinsView _ucnAroundDeviceSettinsView;
        private System.Windows.Forms.Button Button_ReUpdateProperty;
        private System.Windows.Forms.Label Label_Memo2;
        private System.Windows.Forms.TextBox TextBox_Memo2;
        private System.Windows.Forms.ComboBox ComboBox_BrightnessControl;
        private BRIROREN.Controls.ColoredBorderPanel GroupBox_KeywordSetting;
        private System.Windows.Forms.Button Button_SetKeyword;
        private System.Windows.Forms.Label Label_SettingKeywordList;
        private System.Windows.Forms.Button Button_RemoveKeyword;
        private System.Windows.Forms.Label Label_KeywordList;
        private System.Windows.Forms.ListBox ListBox_KeywordList;
        private System.Windows.Forms.ListBox ListBox_SettingKeywordList;
        private System.Windows.Forms.Label Label_BrightnessControl;
        private System.Windows.Forms.TextBox TextBox_Memo;
        private System.Windows.Forms.Label Label_Memo;
        private System.Windows.Forms.CheckBox chkEWSRegist;
        private BRIROREN.Controls.ColoredBorderPanel _gbxWebControl;
        private System.Windows.Forms.TextBox TextBox_Password;
        private System.Windows.Forms.TextBox TextBox_UserName;
        private System.Windows.Forms.Label Label_UserName;
        private System.Windows.Forms.Label Label_Password;
        private BRIROREN.Controls.ColoredBorderPanel _gbxSignageSetting;
        private BRIROREN.Controls.CustomDisableCheckBox _chkUseDefaultSignageSetting;
        private System.Windows.Forms.Label _lblSignageUserName;
        private System.Windows.Forms.Label _lblSignagePassword;
        private System.Windows.Forms.TextBox _txtSignagePassword;
        private System.Windows.Forms.TextBox _txtSignageUserName;
        private System.Windows.Forms.TextBox TextBox_IP4;
        private System.Windows.Forms.TextBox TextBox_IP3;
        private System.Windows.Forms.TextBox TextBox_IP2;
        private System.Windows.Forms.TextBox TextBox_IP1;
        private System.Windows.Forms.Label Label_Period3;
        private System.Windows.Forms.Label Label_Period2;
        private System.Windows.Forms.Label Label_Period1;
        private System.Windows.Forms.Label Label_IPAddress;
        private System.Windows.Forms.DataGridView DataGridView_DetailInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Content;
        private System.Windows.Forms.TabPage TabPage_EWSStatus;
        private System.Windows.Forms.Button btnEWSStatus;
        private System.Windows.Forms.PictureBox pbxEarlyWarning;
        private System.Windows.Forms.Label _lblWebControl;
        private System.Windows.Forms.Label _lblSignageSetting;
        private System.Windows.Forms.Label lbl_CreateAttention;
        private System.Windows.Forms.Label lblCurrentRegisteredNum;
        private BRIROREN.Controls.ColoredBorderPanel GroupBox_FailSafeFunction;
        private System.Windows.Forms.CheckBox CheckBox_PowerOnControl;
        private System.Windows.Forms.CheckBox CheckBox_HotplugControl;
        private System.Windows.Forms.Button btnEarlyWarning_FailsafeSettinng;
        private System.Windows.Forms.Label Label_PJLink;
        private System.Windows.Forms.Label Label_PJLinkPassword;
        private System.Windows.Forms.TextBox TextBox_PJLinkPassword;
        private System.Windows.Forms.Label label_SeperatorPJLink;
        private System.Windows.Forms.CheckBox chkPushNotification;
        private System.Windows.Forms.PictureBox brirorenPassword_eye;
        private System.Windows.Forms.PictureBox syvaLinPassword_eye;
        private System.Windows.Forms.PictureBox brirorenSignagePassword_eye;
        private System.Windows.Forms.TabPage TabPage_EWSMaintePeriod;
        private System.Windows.Forms.Button btnEWSMaintePeriod;


        /// <summary>
        /// The control fields have no initializers, so captions can only be written after
        /// InitializeComponent has built them. Reversing the first two calls would throw a
        /// NullReferenceException, and the font is applied last, once the text is in place.
        /// </summary>
        public FrmPropertyProj()
        {
            InitializeComponent();
            setLocalizeString();
            base.SetLocalizeFont();
        }

        /// <summary>
        /// EWS情報設定メソッド
        /// </summary>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            // Stores the caller's reference as given, with no copy and no null check, so passing
            // null replaces the default instance created at field initialization with null.
            _ewsRegistInfo = info;
        }

        /// <summary>
        /// EWS対応機器最大登録台数設定メソッド
        /// </summary>
        public void SetEWSRegistMaxNumber(int maxNum)
        {
            // Keeps maxNum exactly as passed, so zero, negative or very large values are accepted
            // unchanged.
            _iEWSRegistMax = maxNum;
        }

        /// <summary>
        /// Looks up each caption by key through PR.ClsZendaRa.GetString and writes it to the
        /// matching control's Text, or to HeaderText for the grid columns. It takes no arguments,
        /// and running it again reloads the same keys and clears lbl_CreateAttention once more.
        /// </summary>
        private void setLocalizeString()
        {
            // The window title uses the normal-mode key here whatever PropertyMode holds.
            this.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Title_Normal");
            TabPage_Property.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.TabPage_Property");
            TabPage_DetailInfo.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.TabPage_DetailInfo");
            TabPage_EWSStatus.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.TabPage_EWSStatus");
            TabPage_EWSMaintePeriod.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.TabPage_EWSMaintePeriod");
            Label_IPAddress.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_IPAddress");
            Label_UserName.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_UserName");
            Label_Password.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_Password");
            Label_PJLink.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_PJLink");
            // Reuses the Label_Password key, so this label and Label_Password show the same text.
            Label_PJLinkPassword.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_Password");
            _lblSignageSetting.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.SignageSetting");
            _lblWebControl.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.WebControl");
            _chkUseDefaultSignageSetting.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.UseDefaultSignageSetting");
            _lblSignageUserName.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.SignageUserName");
            _lblSignagePassword.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.SignagePassword");
            GroupBox_KeywordSetting.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.GroupBox_KeywordSetting");
            Label_KeywordList.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_KeywordList");
            Label_SettingKeywordList.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_SettingKeywordList");
            Label_BrightnessControl.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_BrightnessControlSetting");
            Label_Memo.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_Memo");
            Label_Memo2.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_Memo2");
            // Both update buttons share the BRIROREN.Button_Update key and therefore display the
            // same caption.
            Button_ReUpdateProperty.Text = PR.ClsZendaRa.GetString("BRIROREN.Button_Update");
            Button_TestAndRegist.Text = PR.ClsZendaRa.GetString("BRIROREN.Button_Update");
            Column_Item.HeaderText = PR.ClsZendaRa.GetString("FrmPropertyProj.Column_Item");
            Column_Content.HeaderText = PR.ClsZendaRa.GetString("FrmPropertyProj.Column_Content");
            Button_Close.Text = PR.ClsZendaRa.GetString("BRIROREN.Button_Close");
            // Label_Status receives the Label_NowUpdating wording at construction; this method
            // sets only its text, not whether it is visible.
            Label_Status.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_NowUpdating");
            btnEWSStatus.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Detail_EWSStatus");
            chkEWSRegist.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Use_EWSFunction");
            btnEWSMaintePeriod.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Button_EWSMaintePeriod");
            chkPushNotification.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.Label_PushNotification");
            GroupBox_FailSafeFunction.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_GroupBoxFailSafeFunction");
            CheckBox_HotplugControl.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_HotplugControl");
            CheckBox_PowerOnControl.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_PowerOnControl");
            btnEarlyWarning_FailsafeSettinng.Text = PR.ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_FailsafeUpdate");
            // Turns on the border of all four ColoredBorderPanel groups: fail-safe, web control,
            // signage and keyword.
            GroupBox_FailSafeFunction.BorderVisible = true;
            _gbxWebControl.BorderVisible = true;
            _gbxSignageSetting.BorderVisible = true;
            GroupBox_KeywordSetting.BorderVisible = true;
            // Cleared directly instead of loaded from a resource key, so this label starts out
            // showing nothing.
            lbl_CreateAttention.Text = "";
        }
    }
}

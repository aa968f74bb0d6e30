/*
 * Lets the user edit one schedule entry: a date mode, a time, and one action picked with radio
 * buttons, each button tied to its own view in a shared panel. On Load the form gets the shared
 * data-control singletons and builds the command buttons. It resets the date, order and PJLink
 * command controls, then fills the flat-contents and telop views with rows built from the target
 * projectors, matched against saved settings by IP address and schedule number. That schedule
 * number comes from the first command data of the edited ScheduleInfo, or, for a new schedule, is
 * the lowest free number. Last, the selected projector's model decides which action buttons are
 * grayed and made non-checkable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyvaLin;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FlatContentsDataManager;

using Privatra.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// スケジュール編集(FrmScheduleEdit)
    /// </summary>
    public partial class FrmScheduleEdit : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {

        #region "定数定義"

        /// <summary>
        /// 順序情報1
        /// </summary>
        private const int ORDER_FIRST = 0;
        /// <summary>
        /// 順序情報2
        /// </summary>
        private const int ORDER_SECOND = 1;
        /// <summary>
        /// 順序情報3
        /// </summary>
        private const int ORDER_THIRD = 2;

        /// <summary>
        /// タイマー入力最小値
        /// </summary>
        private const int INPUT_MIN = 0;
        /// <summary>
        /// タイマー入力最大値
        /// </summary>
        private const int INPUT_MAX = 9;

        /// <summary>
        /// 日曜日
        /// </summary>
        private const int WEEK_INDEX_SUNDAY = 0;

        /// <summary>
        /// 月曜日
        /// </summary>
        private const int WEEK_INDEX_MONDAY = 1;

        /// <summary>
        /// 火曜日
        /// </summary>
        private const int WEEK_INDEX_TUESDAY = 2;

        /// <summary>
        /// 水曜日
        /// </summary>
        private const int WEEK_INDEX_WEDNESDAY = 3;

        /// <summary>
        /// 木曜日
        /// </summary>
        private const int WEEK_INDEX_THURSDAY = 4;

        /// <summary>
        /// 金曜日
        /// </summary>
        private const int WEEK_INDEX_FRIDAY = 5;

        /// <summary>
        /// 土曜日
        /// </summary>
        private const int WEEK_INDEX_SATURDAY = 6;

        /// <summary>
        /// 時間最小値
        /// </summary>
        private const int HOUR_MIN = 0;

        /// <summary>
        /// 時間最大値
        /// </summary>
        private const int HOUR_MAX = 23;

        /// <summary>
        /// 分最小値
        /// </summary>
        private const int MINUTE_MIN = 0;

        /// <summary>
        /// 分最大値
        /// </summary>
        private const int MINUTE_MAX = 59;


        #endregion

        #region "列挙子宣言"
        #endregion
        #region "変数"
        /// <summary>
        /// The schedule being edited. Load reads it to choose schedule numbers and, outside CREATE
        /// mode, to fill date, time and action. In CREATE mode Load swaps in a new instance after
        /// those reads, so a caller still holding the reference it passed in will not see that new
        /// object.
        /// </summary>
        public ScheduleInfo ScheduleInfo
        {
            get { return _scheduleInfo; }
            set { _scheduleInfo = value; }
        }

        /// <summary>
        /// Backed by _scheduleInfoMap, which starts as an empty list rather than null.
        /// </summary>
        public List<ScheduleInfo> ScheduleInfoMap
        {
            get { return this._scheduleInfoMap; }
            set { this._scheduleInfoMap = value; }
        }

        /// <summary>
        /// Load checks this value: CREATE switches the title to the create text and starts a fresh
        /// ScheduleInfo with the operation view selected, while any other value loads the existing
        /// date, time and action. The backing field defaults to EDIT.
        /// </summary>
        public FrmScheduleEdit.EnuEditMode EditMode
        {
            get { return this._EditMode; }
            set { this._EditMode = value; }
        }
        public TreeViewEx TreeView
        {
            get { return _TreeView; }
            set { _TreeView = value; }
        }
        /// <summary>
        /// Key that Load passes to ProjectorInfo.GetProjInfo. When no projector is found for it,
        /// Load grays no action button for model support and leaves them as InitializeComponent set
        /// them.
        /// </summary>
        public string TreeIndex {
            get { return _TreeIndex; }
            set { _TreeIndex = value; }
        }

        public int ScheduleListCount
        {
            get { return this._scheduleListCount; }
            set { this._scheduleListCount = value; }
        }

        /// <summary>
        /// Every read and write goes through _FlagLock, so callers on different threads see the
        /// flag one at a time. Use this property rather than the backing field so the lock is not
        /// bypassed.
        /// </summary>
        private bool InternalChangeIndex
        {
            get { lock (_FlagLock) { return this._InternalChangeIndex; } }
            set { lock (_FlagLock) { this._InternalChangeIndex = value; } }
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this form. It is set from
        /// GetInstance in each Load and stays null until the first form loads.
        /// </summary>
        private static ClsBRIRORENMainControl _MainControl;

        /// <summary>
        /// 編集モード
        /// </summary>
        private EnuEditMode _EditMode = EnuEditMode.EDIT;

        /// <summary>
        /// Starts as an empty list, so readers of ScheduleInfoMap get no null before a caller
        /// assigns one.
        /// </summary>
        private List<ScheduleInfo> _scheduleInfoMap = new List<ScheduleInfo>();
        /// <summary>
        /// スケジュール情報
        /// </summary>
        private ScheduleInfo _scheduleInfo = null;
        /// <summary>
        /// ツリービュー
        /// </summary>
        private TreeViewEx _TreeView = null;
        /// <summary>
        /// プロジェクター設定情報の取得用キー
        /// </summary>
        private string _TreeIndex = string.Empty;

        private int _scheduleListCount = 0;

        /// <summary>
        /// Default order combo indexes that Load applies: power first (0), AV mute second (1) and
        /// input third (2), the same numbers as ORDER_FIRST to ORDER_THIRD.
        /// </summary>
        private int _OrderIndex_Power = 0;

        private int _OrderIndex_AVMute = 1;

        private int _OrderIndex_Input = 2;

        private List<ClsProjectorInfo> _targetlist = new List<ClsProjectorInfo>();

        /// <summary>
        /// Static and shared like _MainControl. Load assigns it before anything else in Load uses
        /// it, and every later step of Load calls through it, so it must not be touched before the
        /// first Load.
        /// </summary>
        private static ClsBRIRORENDataControl _brirorenDataControl;

        /// <summary>
        /// Projectors that Load walks to build the flat-contents rows. Load calls
        /// CreateFPContentsDeviceList just before that loop.
        /// </summary>
        private List<ClsProjectorInfo> _targetDevicelist = new List<ClsProjectorInfo>();
        /// <summary>
        /// Rows shown by _fpContentsListView. Load clears it and rebuilds it on every load, so rows
        /// never pile up across loads.
        /// </summary>
        private FPDeviceList _fpTargetDevicelist = new FPDeviceList();

        private List<ClsProjectorInfo> _telopTargetlist = new List<ClsProjectorInfo>();

        /// <summary>
        /// Projectors that Load walks to build the telop rows, right after it calls
        /// CreateFPTelopDeviceList.
        /// </summary>
        private List<ClsProjectorInfo> _telopTargetDevicelist = new List<ClsProjectorInfo>();
        /// <summary>
        /// Rows shown by _telopDistributionListView, cleared and rebuilt in Load the same way as
        /// _fpTargetDevicelist.
        /// </summary>
        private FPTelopDeviceList _fpTelopTargetDevicelist = new FPTelopDeviceList();

        private string _pjlinkSelectName = string.Empty;

        private List<ClsProjectorInfo> _targetMapDevicelist = new List<ClsProjectorInfo>();
        /// <summary>
        /// Keeps the caller's list object itself, not a copy, so later changes the caller makes to
        /// that list show up here too.
        /// </summary>
        public void SetTargetMapDeviceList(List<ClsProjectorInfo> info)
        {
            this._targetMapDevicelist = info;
        }
        private List<ClsGroupInfo> _targetMapGrouplist = new List<ClsGroupInfo>();

        /// <summary>
        /// Like SetTargetMapDeviceList, this keeps a reference to the caller's list and does not
        /// copy it.
        /// </summary>
        public void SetTargetMapGroupList(List<ClsGroupInfo> info)
        {
            this._targetMapGrouplist = info;
        }

        public BRIROREN.Command.PJLinkCommandSubWnd subWnd;
        List<ColorCheckButton> _directBtnPJLinkList = null;
        List<ColorCheckButton> _directBtnDigitalLinkBoxList = null;

        /// <summary>
        /// Created once in the constructor and kept for the life of this form.
        /// </summary>
        FrmPJLink frmPJLink;

        private bool bSubWndDisplay;
        private bool bSubWindowCmdInputFlag;
        private bool bEnterkeyEventFlag;
        /// <summary>
        /// Load sets this to true before its first SetCommandInfoPower call. It is set back to
        /// false only on the edit path, when the power checkbox ends up unchecked.
        /// </summary>
        private bool bValidPowerFlag;
        private bool bValidAVMuteFlag;
        private bool bValidInputFlag;
        #endregion

        #region "コントロール"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label_Clock;
        private System.Windows.Forms.RadioButton RadioButton_SpecifyDate;
        private System.Windows.Forms.Label Label_Time;
        private System.Windows.Forms.ComboBox ComboBox_Status_AVMute;
        private System.Windows.Forms.ComboBox ComboBox_Function_AVMute;
        private BRIROREN.Controls.ColoredBorderPanel GroupBox_DateSettings;
        private BRIROREN.Controls.ColoredBorderPanel GroupBox_SettingAndControl;
        private System.Windows.Forms.CheckBox CheckBox_Saturday;
        private System.Windows.Forms.CheckBox CheckBox_Friday;
        private System.Windows.Forms.CheckBox CheckBox_Thursday;
        private System.Windows.Forms.CheckBox CheckBox_Wednesday;
        private System.Windows.Forms.CheckBox CheckBox_Tuesday;
        private System.Windows.Forms.CheckBox CheckBox_Monday;
        private System.Windows.Forms.CheckBox CheckBox_Sunday;
        private System.Windows.Forms.RadioButton RadioButton_Weekly;
        private System.Windows.Forms.RadioButton RadioButton_Everyday;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.DateTimePicker DateTimePicker_SpecifyDate;
        private System.Windows.Forms.Label Label_Order;
        private System.Windows.Forms.CheckBox CheckBox_Vaild_Power;
        private System.Windows.Forms.ComboBox ComboBox_Order_Power;
        private System.Windows.Forms.ComboBox ComboBox_Order_Input;
        private System.Windows.Forms.CheckBox CheckBox_Vaild_Input;
        private System.Windows.Forms.ComboBox ComboBox_Order_AVMute;
        private System.Windows.Forms.CheckBox CheckBox_Vaild_AVMute;
        private System.Windows.Forms.TextBox TextBox_Minute;
        private System.Windows.Forms.TextBox TextBox_Hour;
        private System.Windows.Forms.RadioButton _operationButton;
        private System.Windows.Forms.RadioButton _brightnessButton;
        private Privatra.Windows.Forms.ColorCheckButton CheckBox_PowerOFF;
        private Privatra.Windows.Forms.ColorCheckButton CheckBox_PowerON;
        private Privatra.Windows.Forms.ColorCheckButton CheckBox_MuteShutterOFF;
        private Privatra.Windows.Forms.ColorCheckButton CheckBox_MuteShutterON;
        private System.Windows.Forms.Panel _operationView;
        private System.Windows.Forms.Panel _brightnessView;
        private System.Windows.Forms.Panel _imageDeleteView;
        private System.Windows.Forms.RadioButton _imageDistButton;
        private System.Windows.Forms.RadioButton _imageDeleteButton;
        private System.Windows.Forms.Panel _actionViewPanel;
        private System.Windows.Forms.RadioButton _orderCommandButton;
        private System.Windows.Forms.RadioButton _sendContentsButton;
        private System.Windows.Forms.RadioButton _flatContentButton;
        private System.Windows.Forms.Label Label_Separator1;
        private System.Windows.Forms.Label Label_Separator3;
        private System.Windows.Forms.Label Label_Separator2;
        private System.Windows.Forms.Label Label_Separator5;
        private System.Windows.Forms.Label Label_Separator4;
        private System.Windows.Forms.RadioButton _lightIDControlButton;
        private BRIROREN.View.FPContentsListView _fpContentsListView;
        private BRIROREN.View.FlatContentsView _flatContentsView;
        private BRIROREN.View.LightIDControlScheduleView _lightIDControlScheduleView;
        private BRIROREN.View.OrderCommandScheduleSettingView _orderCommandSettingView;
        private BRIROREN.View.ImageDistributionView _imageDistributionView;
        private BRIROREN.View.SendContentsView _sendContentsView;
        private BRIROREN.Controls.ColoredBorderPanel Panel_Operation_View;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Panel_Command_Power;
        private System.Windows.Forms.Panel Panel_Command_AVMute;
        private System.Windows.Forms.Panel Panel_Command_Input;
        private System.Windows.Forms.Label _lblInputSelect;
        private System.Windows.Forms.Panel _pnlDirectButtonDigitalLinkBox;
        private System.Windows.Forms.Panel _pnlDirectButtonPJLink;
        private System.Windows.Forms.Label _lblDigitalLink;
        private System.Windows.Forms.ComboBox ComboBox_Function_Input;
        private System.Windows.Forms.Label _lblDigitalLinkBoxSeparater;
        private System.Windows.Forms.Label _lblStatus;
        private System.Windows.Forms.ComboBox ComboBox_Status_Input;
        private System.Windows.Forms.Label Label_Separater;
        private System.Windows.Forms.Label _lblFunction;
        private System.Windows.Forms.Label lblSeparator3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label Label_Separator6;
        private System.Windows.Forms.RadioButton _telopDeleteButton;
        private System.Windows.Forms.RadioButton _telopDistButton;
        private BRIROREN.View.TelopDistributionListView _telopDistributionListView;
        private System.Windows.Forms.Panel _telopDeleteView;
        private BRIROREN.View.CommandListScheduleView _commandListScheduleView;
        private System.Windows.Forms.RadioButton _commandListButton;
        private System.Windows.Forms.Label lblPJLinkCommandMessage;
        #endregion

        /// <summary>
        /// Maps each action radio button to the view it shows. The constructor gives every view the
        /// same parent, _actionViewPanel, so views overlap in one place and only the visible one is
        /// seen.
        /// </summary>
        Dictionary<RadioButton, Control> _actionViews = new Dictionary<RadioButton, Control>();

        public FrmScheduleEdit()
        {
            // Must run first, because the localization calls and the dictionary entries below use
            // the controls it creates.
            InitializeComponent();

            // ローカライズ文言の設定
            SetLocalizeString();

            // Runs after the texts are set, so the localized font applies to the final strings.
            base.SetLocalizeFont();

            // Dictionary.Add throws an ArgumentException for a key it already holds, so each radio
            // button may be added only once.
            _actionViews.Add(_operationButton, _operationView);
            _actionViews.Add(_orderCommandButton, _orderCommandSettingView);
            _actionViews.Add(_imageDistButton, _imageDistributionView);
            _actionViews.Add(_imageDeleteButton, _imageDeleteView);
            _actionViews.Add(_sendContentsButton, _sendContentsView);
            _actionViews.Add(_flatContentButton, _fpContentsListView);
            _actionViews.Add(_brightnessButton, _brightnessView);
            _actionViews.Add(_lightIDControlButton, _lightIDControlScheduleView);
            _actionViews.Add(_telopDistButton, _telopDistributionListView);
            _actionViews.Add(_telopDeleteButton, _telopDeleteView);

            _actionViews.Add(_commandListButton, _commandListScheduleView);

            // Every view starts hidden and disabled, so renewActionViewVisible starts from a state
            // where no view is shown.
            foreach (Control view in _actionViews.Values) {
                view.Parent = _actionViewPanel;
                view.Enabled = false;
                view.Visible = false;
            }
            renewActionViewVisible();

            // Handlers are attached only after the views are in place and the first visibility
            // pass has run.
            addEventHandler();

            // PJLink制御画面のインスタンスを生成
            frmPJLink = new FrmPJLink();
        }

        /// <summary>
        /// 各リソースの解放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the components container and the base form are
            // disposed.
            removeEventHandler();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Backing field for InternalChangeIndex. Read and write it only through that property so
        /// the lock is always taken.
        /// </summary>
        private bool _InternalChangeIndex = false;
        /// <summary>
        /// Private object used only as the monitor for InternalChangeIndex. No outside code can
        /// lock on it.
        /// </summary>
        private object _FlagLock = new object();

        #region "ローカライズ"
        /// <summary>
        /// ローカライズ設定
        /// </summary>
        private void SetLocalizeString()
        {
            //------------------------------------
            // Form
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Title_Edit");
            //-----------------------------------
            // スケジュール日付設定
            this.GroupBox_DateSettings.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.GroupBox_DateSettings");
            // Each text is looked up by a fixed key through ClsZendaRa.GetString. The key follows
            // the pattern form name dot control name.
            this.RadioButton_SpecifyDate.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_SpecifyDate");
            this.RadioButton_Everyday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_Everyday");
            this.RadioButton_Weekly.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_Weekly");
            this.CheckBox_Sunday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Sunday");
            this.CheckBox_Monday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Monday");
            this.CheckBox_Tuesday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Tuesday");
            this.CheckBox_Wednesday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Wednesday");
            this.CheckBox_Thursday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Thursday");
            this.CheckBox_Friday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Friday");
            this.CheckBox_Saturday.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.CheckBox_Saturday");
            this.Label_Time.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Label_Time");
            //-----------------------------------
            // スケジュール設定・制御
            this.GroupBox_SettingAndControl.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.GroupBox_SettingAndControl");
            // Inside namespace BRIROREN the short name Resource resolves to BRIROREN.Resource, so
            // this is the same lookup class as the other lines.
            this._operationButton.Text = Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_OperationSettings");
            this.Label_Order.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Label_Order");

            // コマンド-電源制御
            this.CheckBox_Vaild_Power.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.GroupBox_Command_Power");
            this.CheckBox_PowerON.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Button_PowerON");
            this.CheckBox_PowerOFF.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Button_PowerOFF");

            // コマンド-入力切り替え
            // ラベル追加[入力選択][プロジェクターからの選択済残り、DigitalLink機器の選択済なし][PJLink通信ステータス][コマンド選択]
            this._lblInputSelect.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Label_ProjectorInput");
            // These labels reuse the FrmPJLink keys, so they show the same wording as the PJLink
            // control form.
            this._lblDigitalLink.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Label_DigitalLink");
            this._lblFunction.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Label_PJLinkCommand");
            this._lblStatus.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Label_CommandStatus");

            // コマンド-AVミュート/シャッター
            this.CheckBox_MuteShutterON.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Button_MuteON");
            this.CheckBox_MuteShutterOFF.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Button_MuteOFF");
            this.CheckBox_Vaild_AVMute.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.GroupBox_Command_AVMute");
            // The input checkbox text is set here, next to the AV mute texts, and not in the input
            // section above.
            this.CheckBox_Vaild_Input.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.GroupBox_Command_Input");

            this._orderCommandButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_OrderCommand");

            this._commandListButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_CommandList");
            this._brightnessButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_BrightnessControl");
            this._imageDistButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_ImageDist");
            this._imageDeleteButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_ImageDistClear");

            this._sendContentsButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_SendContents");
            // The flat-content button takes its text from the send-contents-list key.
            this._flatContentButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_SendContentsList");			
            this._lightIDControlButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_LightIDControl");
            this._telopDistButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_TelopDist");
            this._telopDeleteButton.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.RadioButton_TelopClear");

            this.lblPJLinkCommandMessage.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.PJLinkCommandMessage");


            // OK/Cancel Button
            this.Button_OK.Text = BRIROREN.Resource.ClsZendaRa.GetString("BRIROREN.Button_OK");
            // The OK and Cancel texts use shared BRIROREN keys instead of keys for this form.
            this.Button_Cancel.Text = BRIROREN.Resource.ClsZendaRa.GetString("BRIROREN.Button_Cancel");


        }
        #endregion ローカライズ

        #region イベントハンドル
        /// <summary>
        /// イベント登録
        /// </summary>
        private void addEventHandler()
        {
        }

        /// <summary>
        /// イベント登録解除
        /// </summary>
        private void removeEventHandler()
        {
        }
        #endregion イベントハンドル

        #region 関数
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// フォーム表示時のイベント
        /// </summary>
        private void FrmScheduleEdit_Load(object sender, EventArgs e)
        {
            // The singletons are fetched here, not in the constructor, and every later step of
            // Load depends on both being set.
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
            _MainControl = ClsBRIRORENMainControl.GetInstance();

            // Both direct-button sets are created before makeDirectButtonList runs.
            createDirectButtonPJLink();
            createDirectButtonDigitalLinkBox();
            // コマンドリストとPJLinkへ作成と表示
            makeDirectButtonList();

            // A specific-date schedule defaults to the current date and time when it is opened.
            this.DateTimePicker_SpecifyDate.Value = DateTime.Now;

           
            // 表示状態等を初期化
            this._commandListButton.Visible = true;
            // The date mode is set first to EVERYDAY and then to SPECIFY, so SPECIFY is the last
            // mode requested.
            ChangeRadioButtonChecked(EnuDateStatus.EVERYDAY);
            ChangeRadioButtonChecked(EnuDateStatus.SPECIFY);

            // Setting SelectedIndex throws ArgumentOutOfRangeException unless each order combo
            // holds at least three items, because the input index is 2.
            this.ComboBox_Order_Power.SelectedIndex = this._OrderIndex_Power;
            this.ComboBox_Order_AVMute.SelectedIndex = this._OrderIndex_AVMute;
            this.ComboBox_Order_Input.SelectedIndex = this._OrderIndex_Input;

            // The function and status combos each start on their first entry and must not be
            // empty.
            this.ComboBox_Function_AVMute.SelectedIndex = 0;
            this.ComboBox_Status_AVMute.SelectedIndex = 0;
            this.ComboBox_Function_Input.SelectedIndex = 0;
            this.ComboBox_Status_Input.SelectedIndex = 0;

            // The power command is marked valid before SetCommandInfoPower fills in POWR with 0.
            // Input and AV mute start unchecked, so only power is active by default.
            this.bValidPowerFlag = true;
            SetCommandInfoPower(SyvaLin.EnuPJLinkCommand.POWR,0);
            this.CheckBox_Vaild_Input.Checked = false;
            this.CheckBox_Vaild_AVMute.Checked = false;

            BRIROREN.Data.ImageDistSetting setting;
            ///ここにやり取りされてきた情報が格納される
            Image iFilledCanvas;
            Image thumbnail_transparent;
            // LoadSchedule returns the saved settings, the base image and the transparent
            // thumbnail through out parameters. All three are handed straight to the image
            // distribution view.
            _brirorenDataControl.ImageDist.LoadSchedule(out setting, out iFilledCanvas, out thumbnail_transparent);
            this._imageDistributionView.Setting = setting;
            this._imageDistributionView.SetBaseImage(iFilledCanvas, thumbnail_transparent);



            // Takes the most recent content delivery info recorded for the SCHEDULE operation type
            // and shows it in the send-contents view.
            SignageDataManager.ContentDeliveryInformationArgs signageInfo
                 = _brirorenDataControl.Signage.GetLastContentDeliveryInformation(SignageDataManager.OperationType.SCHEDULE);
            this._sendContentsView.SetContentsInfo(signageInfo);

            // The view and the data manager both switch to SCHEDULE before GetDeviceListInfo reads
            // the saved schedule rows, so both work on the same operation type.
            this._fpContentsListView.SetFPContentOperationType(FlatContentsDataManager.FlatOperationType.SCHEDULE);
            _brirorenDataControl.FPContentsInfo.SetFlatOperationType(FlatContentsDataManager.FlatOperationType.SCHEDULE);
            FPDeviceList fpContentinfo = _brirorenDataControl.FPContentsInfo.GetDeviceListInfo(FlatContentsDataManager.FlatOperationType.SCHEDULE);

            // Holds the schedule number that the flat-contents view and every row built below will
            // use.
            int no = 0;
            if (this.ScheduleInfo != null)
            {
                // CommandInfos must hold at least one entry. Each `as` cast yields null when the
                // stored data is some other type, and then the next check is tried.
                FPDeviceList list = this.ScheduleInfo.CommandInfos[0].Data as FPDeviceList;
                FPDeviceDeliveryInfoList infoList = this.ScheduleInfo.CommandInfos[0].Data as FPDeviceDeliveryInfoList;
                // ScheduleIndex must parse as an integer, or int.Parse throws a FormatException.
                // It is the fallback when no saved row gives a number.
                no = int.Parse(this.ScheduleInfo.ScheduleIndex);

                if (list != null)
                {
                    no = int.Parse(this.ScheduleInfo.ScheduleIndex);
                    // The ScheduleNo of the first saved row wins. An empty list keeps the
                    // ScheduleIndex value.
                    if(list != null && list.Count > 0)
                        no = int.Parse(list[0].ScheduleNo);
                }
                else if(infoList!= null && infoList != null && infoList.Count > 0)
                {
                    // The same rule holds for delivery-info data: the first entry's ScheduleNo, if
                    // there is one.
                    no = int.Parse(infoList[0].ScheduleNo);
                }
                this._fpContentsListView.ScheduleIndex = no;
            }
            else
            {
                //新規スケジュールの場合
                no = 1;
                // Finds the lowest number from 1 upward that no saved row uses. It tries at most
                // Count numbers, so the result is never above Count + 1. Example: saved numbers 1,
                // 2 and 4 give 1 used, 2 used, then 3 free, so the result is 3. With no saved rows
                // the loop does not run and the result is 1. A ScheduleNo that is not numeric
                // makes int.Parse throw.
                bool bFind = false;
                for (int i = 0; i < fpContentinfo.Count; i++)
                {
                    bFind = false;
                    foreach (FPDeviceInfo info in fpContentinfo)
                    {
                        if (no == int.Parse(info.ScheduleNo))
                        {
                            bFind = true;
                            break;
                        }
                    }

                    if (bFind == false)
                        break;

                    no++;
                }
                this._fpContentsListView.ScheduleIndex = no;
            }

            // Load calls this to prepare the projector list for the loop below. The loop reads
            // _targetDevicelist.
            CreateFPContentsDeviceList();

            this._fpTargetDevicelist.Clear();
            // Counter that numbers the rows 1, 2, 3 and so on, counting only the projectors that
            // pass the filter, so skipped projectors leave no gaps.
            int check = 0;

            foreach (ClsProjectorInfo info in this._targetDevicelist)
            {
                ClsBRIRORENModelInfo model = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                // A projector is kept when its model is unknown, or when its model supports
                // content lists and its USB info is not "ERROR". An unknown model is kept whatever
                // its USB info is.
                if (model == null || (model.ContentListSupport == (int)EnuContentListSupport.Supporting && info.FP_UsbInfo != "ERROR"))
                {
                    FPDeviceInfo item = new FPDeviceInfo();
                    item.DeviceListNo = ++check;
                    item.DeviceName = info.Name;
                    item.DeviceIP = info.IPAddressStr;
                    item.PJInfo = info;
                    // Every row gets the schedule number chosen above, so the match below only
                    // finds saved rows for this schedule.
                    item.ScheduleNo = this._fpContentsListView.ScheduleIndex.ToString();


                    bool bFind = false;
                    // A saved row matches when both the IP address and the schedule number are
                    // equal. The first match gives its content list, group parent, playback group
                    // and playback mode to the new row.
                    foreach (FPDeviceInfo getInfo in fpContentinfo)
                    {
                        if ( getInfo.DeviceIP == item.DeviceIP && item.ScheduleNo == getInfo.ScheduleNo)
                        {
                            bFind = true;
                            item.ContentListName = getInfo.ContentListName;
                            item.GroupParent = getInfo.GroupParent;
                            item.PlaybackGroup = getInfo.PlaybackGroup;
                            item.PlaybackMode = getInfo.PlaybackMode;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        // A projector with no saved row starts with no content list, no group, and
                        // single playback.
                        item.ContentListName = "";
                        item.GroupParent = false;
                        item.PlaybackGroup = "";
                        item.PlaybackMode = "Single-Playback";
                    }

                    string status = string.Empty;
                    // The substrings are checked in the order SP, MPM, MPS, NON, and the first hit
                    // picks the status. Anything else shows "---".
                    if (info.FP_UsbInfo.IndexOf("SP") >= 0)
                    {
                        status = string.Format("Single-Playback");
                    }
                    else if (info.FP_UsbInfo.IndexOf("MPM") >= 0)
                    {
                        string gNo = string.Empty;
                        if (info.FP_MultiGroup != string.Empty && info.FP_MultiGroup != "G--")
                        {
                            // Takes the two characters after the first one, so a value such as
                            // "G05" gives "05". The value must then be at least three characters
                            // long, or Substring throws. An empty value or "G--" shows "--".
                            gNo = info.FP_MultiGroup.Substring(1, 2);
                        }
                        else
                        {
                            gNo = string.Format("--");
                        }
                        // For example, group "05" gives the status "Multi-Playback/05(Parent)".
                        status = string.Format("Multi-Playback/{0}(Parent)", gNo);
                    }
                    else if (info.FP_UsbInfo.IndexOf("MPS") >= 0)
                    {
                        string gNo = string.Empty;
                        if (info.FP_MultiGroup != string.Empty && info.FP_MultiGroup != "G--")
                        {
                            gNo = info.FP_MultiGroup.Substring(1, 2);
                        }
                        else
                        {
                            gNo = string.Format("--");
                        }
                        status = string.Format("Multi-Playback/{0}(Child)", gNo);
                    }
                    else if (info.FP_UsbInfo.IndexOf("NON") >= 0)
                    {
                        status = string.Format("No USB Memory");
                    }
                    else
                    {
                        status = string.Format("---");

                    }
                    item.CurrentStatus = string.Format("{0}", status);
                    this._fpTargetDevicelist.Add(item);
                }


            }
            // The finished row list is handed to the view only after every row is built.
            this._fpContentsListView.SetFPScheduleDeviceList(this._fpTargetDevicelist);



            //Telop配信対応
            //テロップ表示にデフォルト変更
            this._telopDistributionListView.SetFPTelopOperationType(TelopDataManager.TelopOperationType.SCHEDULE);

            // Switched to SCHEDULE before the saved telop rows are read, just as in the
            // flat-contents section.
            _brirorenDataControl.FPTelopInfo.SetTelopOperationType(TelopDataManager.TelopOperationType.SCHEDULE);
            FPTelopDeviceList fpTelopinfo = _brirorenDataControl.FPTelopInfo.GetDeviceListInfo(TelopDataManager.TelopOperationType.SCHEDULE);

            

            // The telop schedule number is worked out on its own, from the first command data cast
            // to FPTelopDeviceList. It can differ from the flat-contents number. ScheduleIndex is
            // the fallback and must parse as an integer.
            if (this.ScheduleInfo != null)
            {
                FPTelopDeviceList list = this.ScheduleInfo.CommandInfos[0].Data as FPTelopDeviceList;

                int Telopno = int.Parse(this.ScheduleInfo.ScheduleIndex);

                if (list != null && list.Count > 0)
                    Telopno = int.Parse(list[0].ScheduleNo);

                this._telopDistributionListView.ScheduleIndex = Telopno;                
            }
            else
            {
                //新規スケジュールの場合
                int telopno = 1;
                // Same lowest-free-number search as for flat contents, run over the saved telop
                // rows. Example: saved numbers 1 and 3 give 2.
                bool bFind = false;
                for (int i = 0; i < fpTelopinfo.Count; i++)
                {
                    bFind = false;
                    foreach (FPTelopDeviceInfo info in fpTelopinfo)
                    {
                        if (telopno == int.Parse(info.ScheduleNo))
                        {
                            bFind = true;
                            break;
                        }
                    }

                    if (bFind == false)
                        break;

                    telopno++;
                }
                this._telopDistributionListView.ScheduleIndex = telopno;
            }

            // Load calls this to prepare the projector list for the telop loop below.
            CreateFPTelopDeviceList();

            this._fpTelopTargetDevicelist.Clear();
            // The row counter restarts at 0, so telop rows are numbered from 1 on their own.
            check = 0;

            foreach (ClsProjectorInfo info in this._telopTargetDevicelist)
            {
                ClsBRIRORENModelInfo model = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);

                // Telop rows are filtered by model telop support alone. There is no USB check
                // here, unlike the flat-contents rows, and an unknown model is still kept.
                if (model == null || (model.TelopSupport == EnuTelopSupport.Supporting))// telopに関しても、対応機種かどうかの判定
                {
                    FPTelopDeviceInfo item = new FPTelopDeviceInfo();
                    item.DeviceListNo = ++check;
                    item.DeviceName = info.Name;
                    item.DeviceIP = info.IPAddressStr;
                    item.PJInfo = info;
                    item.ScheduleNo = this._telopDistributionListView.ScheduleIndex.ToString();
                    
                    bool bFind = false;
                    foreach (FPTelopDeviceInfo getInfo in fpTelopinfo)
                    {
                        // Matched by IP address and schedule number like the flat-contents rows,
                        // but only the content list name is copied.
                        if (getInfo.DeviceIP == item.DeviceIP && item.ScheduleNo == getInfo.ScheduleNo)
                        {
                            bFind = true;
                            item.ContentListName = getInfo.ContentListName;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        item.ContentListName = "";
                    }

                    // Every telop row gets an empty status string.
                    string status = string.Empty;
                    item.CurrentStatus = string.Format("{0}", status);
                    this._fpTelopTargetDevicelist.Add(item);
                }
            }

            this._telopDistributionListView.SetFPTelopScheduleDeviceList(this._fpTelopTargetDevicelist);


            //---------------

            // 編集・新規作成モードによって表示状態等を切り替え
            if (this._EditMode == EnuEditMode.CREATE)
            {
                // Runs after both schedule-number sections, so those sections saw a null
                // ScheduleInfo and took the new-schedule branch.
                this.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmScheduleEdit.Title_Create");
                this._scheduleInfo = new ScheduleInfo();

                // Checking the operation button selects the power, AV mute and input view as the
                // default action for a new schedule.
                this._operationButton.Checked = true;
            }
            else
            {
                // The edit path fills date and time from the existing ScheduleInfo before
                // drawActionView restores the action.
                SetDateInfo();
                SetTimeInfo();
                // Both branches clear bValidPowerFlag when the power checkbox ends up unchecked.
                // When drawActionView returns false, the power command is always reset to POWR
                // with 0. When it returns true, the reset happens only if power is unchecked.
                if (!this.drawActionView(this._scheduleInfo))
                {
                    if (!this.CheckBox_Vaild_Power.Checked)
                    {
                        this.bValidPowerFlag = false;
                    }
                

                    SetCommandInfoPower(SyvaLin.EnuPJLinkCommand.POWR, 0);
                }
                else
                {
                    if (!this.CheckBox_Vaild_Power.Checked)
                    {
                        this.bValidPowerFlag = false;

                        SetCommandInfoPower(SyvaLin.EnuPJLinkCommand.POWR, 0);
                    }
                }
             }

            //------------------
            // 色補正
            _brightnessButton.Enabled = true;
            // AutoCheck comes from checkBrightnessControlSchedule. When it is false, clicking the
            // button leaves it unchecked, and the gray text marks it as unavailable.
            _brightnessButton.AutoCheck = checkBrightnessControlSchedule();
            _brightnessButton.ForeColor = _brightnessButton.AutoCheck ? Color.White : Color.Gray;

            // Model support is judged from the projector that TreeIndex selects. With no such
            // projector, no button in this block is changed.
            ClsProjectorInfo projInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(this._TreeIndex);
            if (projInfo != null)
            {
                ClsBRIRORENModelInfo model = _brirorenDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);

                if(model != null)
                {
                    // For each unsupported feature, the button stays enabled but AutoCheck is
                    // turned off and the text is grayed. The button still takes clicks but cannot
                    // become checked through them.
                    if (model.ImageDistSupport == EnuImageDistSupport.NotSupporting)
                    {
                        _imageDistButton.Enabled = true;
                        _imageDistButton.AutoCheck = false;

                        _imageDeleteButton.Enabled = true;
                        _imageDeleteButton.AutoCheck = false;

                        _imageDistButton.ForeColor = Color.Gray;
                        _imageDeleteButton.ForeColor = Color.Gray;
                    }
                    
                    // SignageSupport and ContentListSupport are compared to their enum values cast
                    // to int. ImageDistSupport and TelopSupport are compared to the enum values
                    // directly.
                    if(model.SignageSupport == (int)EnuSignageSupport.NotSupporting)
                    {
                        _sendContentsButton.Enabled = true;
                        _sendContentsButton.AutoCheck = false;

                        _sendContentsButton.ForeColor = Color.Gray;
                    }

                    if (model.ContentListSupport == (int)EnuContentListSupport.NotSupporting)
                    {
                        _flatContentButton.Enabled = true;
                        _flatContentButton.AutoCheck = false;

                        _flatContentButton.ForeColor = Color.Gray;
                    }

                    // A LightIDSupport value of 0 is treated as not supported.
                    if (model.LightIDSupport == 0)
                    {
                        _lightIDControlButton.Enabled = true;
                        _lightIDControlButton.AutoCheck = false;

                        _lightIDControlButton.ForeColor = Color.Gray;
                    }

                    // Both telop buttons are grayed together, so telop distribution and telop
                    // clearing cannot be picked one without the other.
                    if (model.TelopSupport == EnuTelopSupport.NotSupporting)// telop非対応の場合
                    {
                        this._telopDistButton.Enabled = true;
                        this._telopDistButton.AutoCheck = false;
                        this._telopDeleteButton.Enabled = true;
                        this._telopDeleteButton.AutoCheck = false;

                        this._telopDistButton.ForeColor = System.Drawing.Color.Gray;
                        this._telopDeleteButton.ForeColor = System.Drawing.Color.Gray;
                    }
                }
                else
                {
                    // With no model info, every model-dependent action button is grayed and made
                    // non-checkable. This differs from the device filters above, where an unknown
                    // model keeps the projector.
                    _imageDistButton.Enabled = true;
                    _imageDistButton.AutoCheck = false;

                    _imageDeleteButton.Enabled = true;
                    _imageDeleteButton.AutoCheck = false;

                    _sendContentsButton.Enabled = true;
                    _sendContentsButton.AutoCheck = false;

                    _imageDistButton.ForeColor = Color.Gray;
                    _imageDeleteButton.ForeColor = Color.Gray;
                    _sendContentsButton.ForeColor = Color.Gray;

                    _flatContentButton.Enabled = true;
                    _flatContentButton.AutoCheck = false;

                    _flatContentButton.ForeColor = Color.Gray;

                    _lightIDControlButton.Enabled = true;
                    _lightIDControlButton.AutoCheck = false;

                    _lightIDControlButton.ForeColor = Color.Gray;

                    this._telopDistButton.Enabled = true;
                    this._telopDistButton.AutoCheck = false;
                    this._telopDeleteButton.Enabled = true;
                    this._telopDeleteButton.AutoCheck = false;

                    this._telopDistButton.ForeColor = System.Drawing.Color.Gray;
                    this._telopDeleteButton.ForeColor = System.Drawing.Color.Gray;
                }
            }


            //EWSの使用可否の設定
            SetEWSActiveSetting();
        }


        #endregion 関数
    }
}

/*
 * Holds the last-known state of one projector as a mutable record: identity and credentials,
 * power, input and error status, lamp, fan and temperature readings, FP content and USB data,
 * camera, link-box, map and preview settings, and response-time history. Most setters compare the
 * new value with the stored one and raise a private dirty flag only on a real change. A caller can
 * batch updates by setting UpdateInfoProcFlag to true, assigning values, then calling
 * UpdateProjData, which clears the flag and arms a one-shot 500 ms timer that raises
 * PropertyChanged once. A few status setters arm that timer themselves when no batch is open, and
 * re-arming within the delay pushes the event back, so bursts collapse into one notification.
 */
using System;
using System.Collections.Generic;
using System.Net;

using System.Drawing;
using System.Threading;

namespace BRIROREN
{
    /// <summary>
    /// プロジェクタ情報クラス
    /// </summary>
    [Serializable]
    public class ClsProjectorInfo : IDisposable
    {
        #region // 定数

        /// <summary>初期値：Signage設定を使用する:ONが初期値</summary>
        private const bool DEFAULT_USE_DEFAULT_SIGNAGE_SETTING = true;
        /// <summary>初期値：Signageファームウェア更新用ユーザ名</summary>
        private const string DEFAULT_SIGNAGE_USER_NAME = "";
        /// <summary>初期値：Signageファームウェア更新用パスワード</summary>
        private const string DEFAULT_SIGNAGE_PASSWORD = "";

        #endregion // 定数

        /// <summary>プロパティー値変更時に発生する</summary>
        public event EventHandler PropertyChanged = (object o, EventArgs e) => { };


        /// <summary>
        /// Identity and credential fields from here down to the model names are written only
        /// through change-checked setters that raise the dirty flag. None of them arms the
        /// notification timer on its own, so edits to them are announced only by a later
        /// UpdateProjData call.
        /// </summary>
        private string _index;

        private string _name;

        /// <summary>
        /// Starts as null. The IPAddress setter compares with object.Equals, so a new instance
        /// holding the same address is not counted as a change. IPAddressStr calls ToString on this
        /// field without a check.
        /// </summary>
        private IPAddress _ipAddress;

        private string _user;

        private string _password;

        /// <summary>
        /// Kept apart from _password, and each has its own setter. Changing either one raises the
        /// dirty flag independently of the other.
        /// </summary>
        private string _pjlinkpassword;

        /// <summary>
        /// Signage設定を使用する
        /// </summary>
        private bool _useDefaultSignageSetting = DEFAULT_USE_DEFAULT_SIGNAGE_SETTING;

        /// <summary>ファームウェア更新用ユーザ名</summary>
        private string _signageUserName = DEFAULT_SIGNAGE_USER_NAME;
        /// <summary>ファームウェア更新用パスワード</summary>
        private string _signagePassword = DEFAULT_SIGNAGE_PASSWORD;

        /// <summary>
        /// Plain descriptive strings. Their setters treat null and every string by value, so
        /// reassigning an equal model or developer name does nothing.
        /// </summary>
        private string _developer;

        private string _modelName;

        private string _newModelName;


        /// <summary>
        /// Raw status text. Only its first six characters feed the ErrorInfo setter, which derives
        /// _errorState from it; _errorState has no setter of its own.
        /// </summary>
        private string _errorInfo;
        /// <summary>
        /// Changes only inside the ErrorInfo setter when a different string arrives. Writing
        /// _errorInfo directly, as ClearPjLink does, leaves this value untouched.
        /// </summary>
        private EnuErrorStates _errorState;

        /// <summary>
        /// ClearPjLink resets this to EnmPowerInfos.NO_INFO directly, which bypasses the PowerInfo
        /// setter and therefore its timer call.
        /// </summary>
        private EnmPowerInfos _powerInfo;

        /// <summary>
        /// Set to null by ClearPjLink. The AVMuteInfo setter treats null as a distinct value, so
        /// going from null to text counts as a change.
        /// </summary>
        private String _avMuteInfo;

        /// <summary>
        /// Category decoded by SetInputInfo from the first character of a two-character code. The
        /// matching channel character goes to _inputCh, and the two are always updated together
        /// there.
        /// </summary>
        private EnuInputInfos _inputInfo = EnuInputInfos.NO_INFO;

        private String _inputCh;

        /// <summary>
        /// Input list text. It is reset to null by ClearPjLink together with the other
        /// PJLink-sourced strings, not by ClearHttp.
        /// </summary>
        private string _inputList;

        private string _otherInfo;

        private string _classInfo;


        /// <summary>
        /// Stored as text and compared by value. Re-parenting to an equal index string therefore
        /// does not raise the dirty flag.
        /// </summary>
        private string _parentGroupIndex;

        /// <summary>
        /// Starts as string.Empty rather than null, so Memo reads as empty until a value is stored.
        /// It is not touched by either clear method.
        /// </summary>
        private string _memo = string.Empty;

        /// <remarks>ﾌﾟﾛｼﾞｪｸﾀ端末登録ﾁｪｯｸ用に追加</remarks>
        private string _memo2 = string.Empty;


        /// <summary>
        /// The HTTP-sourced strings below start as null and ClearHttp returns them to null, so null
        /// is what readers see before the first reading and after each clear.
        /// </summary>
        private string _sourceSignal;

        private string _lampSelect;

        private string _lampOutput;


        private string _projectorUsedTime;

        private string _serialNumber;

        private string _selfDiagnosis;

        /// <summary>
        /// Sized by EnmLampLevels.MAX and indexed by the enum. The LampN properties each read and
        /// write one slot, and ClearHttp nulls every slot of this array and its three siblings.
        /// </summary>
        private string[] _lampWarningHour = new string[(int)EnmLampLevels.MAX];

        private string[] _lampErrorHour = new string[(int)EnmLampLevels.MAX];

        private string[] _lampLifeTime = new string[(int)EnmLampLevels.MAX];

        private string[] _lampRemain = new string[(int)EnmLampLevels.MAX];

        /// <summary>
        /// The array is allocated but holds no ClsLampStatus objects until the LampNStatus setters
        /// store them. ClearPjLink resets the statuses inside _lampInfo, not these slots.
        /// </summary>
        private ClsLampStatus[] _lampStatus = new ClsLampStatus[(int)EnmLampLevels.MAX];

        /// <summary>
        /// Firmware version strings. ClearHttp nulls _subMicomVersion only; the main and network
        /// versions keep their values across a clear.
        /// </summary>
        private string _mainMicomVersion;

        private string _subMicomVersion;

        private string _networkMicomVersion;

        private string _closedCaption;

        /// <summary>
        /// -1 is both the starting value and the value ClearHttp restores for the level and its
        /// companion value. Readers therefore see -1 until a reading is stored.
        /// </summary>
        private int _ecoLevel = -1;
        private int _ecoLevelValue = -1;

        /// <summary>
        /// Starts as string.Empty, but ClearHttp sets it to null. Readers of WirelessSetting may
        /// see either value when no reading is present.
        /// </summary>
        private string _wirelessSetting = string.Empty;

        /// <summary>SignageSettingのステータス格納用(0は取得無し？)</summary>
        private int _categoryStatus;

        /// <summary>入力端子のサブ値</summary>
        private string _inputChSub;

        /// <summary>
        /// SignageSettingを格納
        /// </summary>
        private string _signageSetting = "---";

        /// <summary>
        /// OSDSettingを格納
        /// OSDの設定状態を[短辺]に寄せて格納する。値は向きを変えないで固定。
        /// OSDSettingの取り出しでは、必要に応じて[短辺]の値をスワップしてよしなに返すこと。
        /// </summary>
        private string _osdSetting = "---";


        /// <summary>
        /// Run-time and power-on counters. Both are nulled by ClearHttp, and both have
        /// change-checked setters that raise the dirty flag.
        /// </summary>
        private string _setRunTime;

        private string _powerOnCount;

        /// <summary>
        /// 22 string slots, null until set. GetFanTargetRpm and its siblings return "---" for a
        /// null slot. The int arrays _fp_Fan* further down have the same length but are separate
        /// storage.
        /// </summary>
        private string[] _fanTargetRpm = new string[22];

        private string[] _fanRegularRpm = new string[22];

        private string[] _fanWarningRpm = new string[22];


        /// <summary>
        /// Distinct from _inputCh. This one is set through InputChannel and cleared by ClearHttp,
        /// while _inputCh comes from SetInputInfo and is cleared by ClearPjLink.
        /// </summary>
        private string _inputChannel;

        private string _registSignal;

        private string _hClock;

        private string _vClock;

        private string _powerSaveSetting;


        /// <summary>
        /// Starts as "---", and ClearHttp writes "---" back, so the property never reads null
        /// unless a caller stores null.
        /// </summary>
        private string _acVoltage = "---";

        /// <summary>
        /// Ten string slots per sensor group, null until set. The Get*Temp methods return "---" for
        /// null, and indexes outside 0–9 throw IndexOutOfRangeException.
        /// </summary>
        private string[] _boardTemp = new string[10];

        private string[] _exhaustTemp = new string[10];

        private string[] _intakeTemp = new string[10];

        private string[] _panelTemp = new string[10];

        private string[] _boardWarningTemp = new string[10];

        private string[] _exhaustWarningTemp = new string[10];

        private string[] _intakeWarningTemp = new string[10];

        private string[] _panelWarningTemp = new string[10];

        /// <summary>
        /// Each ClsTemperatureInfo is created when the object is built, so ClearHttp can write DegC
        /// and DegF on it without checking for null first.
        /// </summary>
        private ClsTemperatureInfo _inputAirTemperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _inputAirWarningTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _inputAirErrorTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirTemperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _opticalModuleTemperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _opticalModuleWarningTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _opticalModuleErrorTemp = new ClsTemperatureInfo();

        /// <summary>
        /// Laser-diode temperature triples follow the same pattern: current reading, warning
        /// threshold and error threshold, each with its own change-checked property.
        /// </summary>
        private ClsTemperatureInfo _outputAirLD1Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirLD2Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningLD2Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorLD2Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirLD3Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningLD3Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorLD3Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirLD4Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningLD4Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorLD4Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirYLD1Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningYLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorYLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirYLD2Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningYLD2Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorYLD2Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirBLDTemperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningBLDTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorBLDTemp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirRLD1Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningRLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorRLD1Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirRLD2Temperature = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirWarningRLD2Temp = new ClsTemperatureInfo();

        private ClsTemperatureInfo _outputAirErrorRLD2Temp = new ClsTemperatureInfo();


        /// <summary>
        /// An integer counter. Each new value raises the dirty flag, so a poller that increments it
        /// on failures produces a notification at the next UpdateProjData call.
        /// </summary>
        private int _networkErrorCount;


        private string _keyCode;


        /// <summary>
        /// Created when the object is built. ClearPjLink walks its entries by index from zero up to
        /// Count, and replacing it through LampInfo changes which entries a later clear resets.
        /// </summary>
        private ClsLampInfo _lampInfo = new ClsLampInfo();


        /// <summary>
        /// Separate strings for the first two laser diodes, both nulled by ClearHttp. The richer
        /// _ldRemainTime object is not cleared there.
        /// </summary>
        private string _ld1RemainTime;

        private string _ld2RemainTime;


        private ClsLDRemainTime _ldRemainTime = new ClsLDRemainTime();


        private ClsLDInfo _ldInfo = new ClsLDInfo();


        private EnuInfoStatus _infoStatus;


        private EnuEarlyWarningStatus _earlyWarningStatus;


        /// <summary>
        /// Plain FP-content fields below have pass-through properties with no change check. Storing
        /// them never raises the dirty flag.
        /// </summary>
        private bool _fp_Contents_MasterSetting;
        private string _fp_Contents_MultiGroupID = String.Empty;

        private int[] _fp_FanRegularRpm = new int[22];
        private int[] _fp_FanTargetRpm = new int[22];
        private int[] _fp_FanWarningRpm = new int[22];
        /// <summary>
        /// 60 slots, null until Set_FP_FanStatus stores an entry. Get_FP_FanStatus returns null for
        /// any slot never set.
        /// </summary>
        private FanStatus[] _fanStatus = new FanStatus[60];

        /// <summary>
        /// Each array holds ten references that start as null. A GetFP* call on an unset slot
        /// returns null rather than an empty object.
        /// </summary>
        private ClsTempDataInfo[] _fp_BoardModuleTemperature = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_BoardModuleWarningTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_BoardModuleErrorTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_ExhaustTemperature = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_ExhaustWarningTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_ExhaustErrorTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_IntakeTemperature = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_IntakeWarningTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_IntakeErrorTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_PanelModuleTemperature = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_PanelModuleWarningTemp = new ClsTempDataInfo[10];

        private ClsTempDataInfo[] _fp_PanelModuleErrorTemp = new ClsTempDataInfo[10];


        /// <summary>
        /// Starts at NO_INFO. The ImageDistState setter is one of the few that also arms the
        /// notification timer outside a batch.
        /// </summary>
        private EnuImageDistState _imageDistState = EnuImageDistState.NO_INFO;

        /// <summary>
        /// FP USB details start as empty strings. They are written only through plain setters, so
        /// changes here raise no dirty flag.
        /// </summary>
        private string _fp_Contents_UsbInfo = String.Empty;
        private string _fp_USBMemory_Total = string.Empty;
        private string _fp_USBMemory_Used = string.Empty;
        private string _fp_USBMemory_NotUsed = string.Empty;
        private string _fp_USBMemory_Status = string.Empty;


        /// <summary>
        /// Defaults to true. It is read and written only through EWSRigistSupport, with no change
        /// tracking.
        /// </summary>
        private bool _ewsSupportFlag = true;

        /// <summary>
        /// Camera and link-box switches default to false. Their credentials and addresses below
        /// start as empty strings.
        /// </summary>
        private bool _validNetworkCamera;
        private bool _defaultNetworkCameraSetting;
        private bool _validDigitalLinkBox;

        private string _networkCamera_IP = String.Empty;
        private string _networkCamera_User = String.Empty;
        private string _networkCamera_Pass = String.Empty;
        /// <summary>
        /// Both target IDs start from ClsBRIRORENDefine.NEW_SESSION_ID, and _ewsDeviceId holds the
        /// string form of that same value.
        /// </summary>
        private Guid _networkCamera_TargetID = ClsBRIRORENDefine.NEW_SESSION_ID;
        private CameraJudgmentSettings _networkCamera_Judgment = new CameraJudgmentSettings();

        private string _digitalLinkBox_IP = String.Empty;
        private string _digitalLinkBox_User = String.Empty;
        private string _digitalLinkBox_Pass = String.Empty;
        private Guid _digitalLinkBox_TargetID = ClsBRIRORENDefine.NEW_SESSION_ID;

        /// <summary>
        /// Map layout values are kept as strings, not numbers, and start empty. _mapDeviceSelect
        /// starts as true.
        /// </summary>
        private string _mapGroupID = String.Empty;
        private string _mapGroupBaseW = string.Empty;
        private string _mapGroupBaseH = string.Empty;
        private string _mapPositionX = string.Empty;
        private string _mapPositionY = string.Empty;
        private bool _mapDeviceSelect = true;

        /// <summary>
        /// The string form of the same starting ID used for the camera and link-box targets.
        /// </summary>
        private string _ewsDeviceId = ClsBRIRORENDefine.NEW_SESSION_ID.ToString();


        /// <summary>アップデート情報</summary>
        private bool _updateRequestFlag;
        /// <summary>アップデート情報処理中</summary>
        private bool _updateInfoProcFlag;

        /// <summary>コンストラクタで生成したタイマのハンドル</summary>
        private Timer _propertyChangedTimer;
        /// <summary>プロパティー変更通知タイマ時間</summary>
        private const int PROPERTY_CHANGED_TIMER_DURTIME = 500;

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until a caller sets LastUpdateDate.
        /// Nothing in this class updates it.
        /// </summary>
        private System.DateTime _lastUpdateDate;

        /// <summary>
        /// Plain storage for the hot-plug choice, written only through HotplugControl with no
        /// change tracking.
        /// </summary>
        private EnuHotPlugControlType _hotplugControl;

        private bool _updateProjInfo = true;

        
        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ情報 プレビューグループ幅</summary>
        private string _previewGroupBaseW = string.Empty;
        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ情報 プレビューグループ高さ</summary>
        private string _previewGroupBaseH = string.Empty;
        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ情報 プレビューX位置</summary>
        private string _previewPositionX = string.Empty;
        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ情報 プレビューY位置</summary>
        private string _previewPositionY = string.Empty;
        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ情報 拡大率</summary>
        private int _lanPreviewExpansion = 1;
        
        /// <summary>LCOS情報</summary>
        private string _geometoryStatus= string.Empty;
        /// <summary>ﾃﾛｯﾌﾟｽﾃｰﾀｽ</summary>
        private string _telopStatus= string.Empty;

        /// <summary>LAN(プロジェクタ)プレビュー画像フィールド</summary>
        private Image _lanPreview;

        /// <summary>LAN(プロジェクタ)プレビュー取得状態フィールド</summary>
        private int _lanPreviewStatus;

        /// <summary>LAN(プロジェクタ)プレビュー取得エラー数</summary>
        private int _lanPreviewErrCount;

        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ端末登録ﾁｪｯｸ用に追加 機種名格納用フィールド</summary>
        private string _modelID;

        /// <summary>
        /// Starts as "---" and is read and written only through FPContentsNameInfo.
        /// </summary>
        private string _fpContentsNameInfo =  "---";

        /// <summary> プロジェクタごとに通知をする/しないの判断 通知する:true / 通知しない:false </summary>
        private bool _pushNotification;
        /// <summary>プロジェクタのパスワード未設定フレグ</summary>
        private bool _notSetPassword;

        /// <summary> PJLINK応答時間履歴 </summary>
        private CommandResponse[] _pjlinkCommandResponseTime = new CommandResponse[3];

        /// <summary> ntcontrol応答時間履歴 </summary>
        private CommandResponse[] _ntcontrolCommandResponseTime = new CommandResponse[3];

        /// <summary> Argo応答時間平均 </summary>
        private CommandResponse[] _averageResponseTime = new CommandResponse[3];

        /// <summary> ルート最大ホップID </summary>        
        private int _routeMaxHopID = 0;

        /// <summary> ルート情報 </summary>        
        private List<TracertEntry> _lstRouteEntry = new List<TracertEntry>();

        /// <summary> アクセス接続待ち時間 </summary>        
        private string _connectAccessWaitTime = string.Empty;

        #region // コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsProjectorInfo()
        {
            // プロパティー変更通知遅延タイマを設定する
            _propertyChangedTimer = new Timer((o) =>
            {
                // Runs on a thread-pool thread when the timer fires, so UI subscribers must
                // marshal back themselves. PropertyChanged starts with an empty handler that
                // cannot be removed from outside, so Invoke never meets null.
                PropertyChanged.Invoke(this, EventArgs.Empty);
            }, null, Timeout.Infinite, Timeout.Infinite);
        }
        #endregion // コンストラクタ

        /// <summary>遅延プロパティ変更通知タイマを生成する</summary>
        public void CreatePropertyChangeTimer()
        {
            // Rebuilds the timer only when the field is null, as it is after Dispose. Calling this
            // while a timer already exists does nothing.
            if (_propertyChangedTimer == null)
            {
                // Uses the same dormant setup as the constructor: infinite due time and period.
                // The timer does not fire until startPropertyChangedTimer arms it.
                _propertyChangedTimer = new Timer((o) =>
                {
                    PropertyChanged.Invoke(this, EventArgs.Empty);
                }, null, Timeout.Infinite, Timeout.Infinite);
            }
        }

        #region // プロパティ
        /// <summary>
        /// プロパティ：情報更新中フラグ
        /// </summary>
        public bool UpdateInfoProcFlag
        {
            get
            {
                return _updateInfoProcFlag;
            }
            // Setting true opens a batch, and the status setters then skip arming the timer.
            // UpdateProjData sets this back to false, but only when something changed since its
            // last call.
            set
            {
                _updateInfoProcFlag = value;
            }
        }

        /// <summary>
        /// プロパティ：インデックス
        /// </summary>
        public string Index
        {
            get
            {
                return _index;
            }
            set
            {
                // String != compares by value. Assigning an equal string, or null over null,
                // leaves the dirty flag alone, and that is true of every string setter here.
                if (_index != value)
                {
                    _index = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Like the other identity setters, this only raises the dirty flag. The change
                // becomes visible to subscribers when UpdateProjData next arms the timer.
                if (_name != value)
                {
                    _name = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：IPアドレス
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                // object.Equals handles null on either side and uses IPAddress value equality.
                // Replacing the address with an equal one therefore flags nothing.
                if (!object.Equals(_ipAddress, value))
                {
                    _ipAddress = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：IPアドレス
        /// </summary>
        public string IPAddressStr
        {
            get
            {
                // Throws NullReferenceException while no address has been assigned, because
                // _ipAddress starts as null.
                return _ipAddress.ToString();
            }
        }

        /// <summary>
        /// プロパティ：ユーザー
        /// </summary>
        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                // Stored as given with no trimming or validation. Any differing string, including
                // empty, counts as a change.
                if (_user != value)
                {
                    _user = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：パスワード
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                // Compared and stored like the user name. Setting a different password raises the
                // dirty flag only.
                if (_password != value)
                {
                    _password = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：PJLinkパスワード
        /// </summary>
        public string PJLinkPassword
        {
            get
            {
                return _pjlinkpassword;
            }
            set
            {
                // Tracked separately from Password. A change here raises the dirty flag without
                // arming the timer.
                if (_pjlinkpassword != value)
                {
                    _pjlinkpassword = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Signage:Use Default Settingフラグ
        /// </summary>
        public bool UseDefaultSignageSetting
        {
            get
            {
                return _useDefaultSignageSetting;
            }
            set
            {
                // Defaults to true. SetDefaultSignageSetting restores it by writing the field
                // directly, which, unlike this setter, leaves the dirty flag as it was.
                if (_useDefaultSignageSetting != value)
                {
                    _useDefaultSignageSetting = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Signage:ユーザ名
        /// </summary>
        public string SignageUserName
        {
            get
            {
                return _signageUserName;
            }
            set
            {
                // Starts as an empty string. SetDefaultSignageSetting writes that back directly
                // without going through this setter.
                if (_signageUserName != value)
                {
                    _signageUserName = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Signage:パスワードー
        /// </summary>
        public string SignagePassword
        {
            get
            {
                return _signagePassword;
            }
            set
            {
                // Starts as an empty string. SetDefaultSignageSetting resets it the same way as
                // the user name.
                if (_signagePassword != value)
                {
                    _signagePassword = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：機種
        /// </summary>
        public string Developer
        {
            get
            {
                return _developer;
            }
            set
            {
                // Value-compared like the other descriptive strings, so only a differing name
                // raises the flag.
                if (_developer != value)
                {
                    _developer = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：型式
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                // A changed model name raises the dirty flag. The value is not used anywhere else
                // in this class.
                if (_modelName != value)
                {
                    _modelName = value;
                    _updateRequestFlag = true;
                }
            }
        }

        public string NewModelName
        {
            get
            {
                return _newModelName;
            }
            set
            {
                // Kept apart from ModelName, with the same change check and dirty-flag rule.
                if (_newModelName != value)
                {
                    _newModelName = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        ///  プロパティ：ステータス情報
        /// </summary>
        public EnuErrorStates ErrorState
        {
            // Read-only. It is recomputed only when ErrorInfo receives a different string, so
            // ClearPjLink, which nulls _errorInfo directly, leaves this at its last derived value.
            get
            {
                return _errorState;
            }
        }

        /// <summary>
        /// プロパティ：ステータス情報
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return _errorInfo;
            }
            set
            {
                // Assigning the same string again skips both the derivation and the timer.
                if (_errorInfo != value)
                {
                    _errorInfo = value;

                    if (_errorInfo != null)
                    {
                        // Starting at '0' means an empty string, or one made only of '0'
                        // characters, maps to Normal.
                        char maxStatus = '0';

                        //   Warning =4 端子回転情報 Warning = 5 LAN Warning = 6 サーバー情報
                        for (int i = 0; i < 6 && i < _errorInfo.Length; i++)
                        {
                            // Characters compare by their code values, so among digits the highest
                            // wins. Only the first six positions count. Example: "010200" leaves
                            // '2'.
                            if (maxStatus < _errorInfo[i])
                            {
                                maxStatus = _errorInfo[i];
                            }
                        }

                        // Worked cases: "010200" gives '2' and Error. "003100" gives '3' and
                        // Information, since '3' beats '2' in the scan. "400000" gives '4', which
                        // matches no case and falls to Normal.
                        switch (maxStatus)
                        {
                            case '3':
                                _errorState = EnuErrorStates.Information;           // Information
                                break;
                            case '2':
                                _errorState = EnuErrorStates.Error;                 // Error
                                break;
                            case '1':
                                _errorState = EnuErrorStates.Warning;               // Warning
                                break;
                            default:
                                _errorState = EnuErrorStates.Normal;                // ALL Normal
                                break;
                        }

                    }
                    else
                    {
                        _errorState = EnuErrorStates.Normal;   // Not Read Error Information
                    }

                    // Raised for every actual change, including a change to null, so the batch
                    // path through UpdateProjData also sees it.
                    _updateRequestFlag = true;

                    // Outside a batch the debounced event is armed at once, so a status change
                    // surfaces within about 500 ms. Inside a batch, UpdateProjData arms it
                    // instead.
                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        /// <summary>
        /// プロパティ：電源情報
        /// </summary>
        public EnmPowerInfos PowerInfo
        {
            get
            {
                return _powerInfo;
            }
            set
            {
                // Enum comparison. Only a different power state raises the flag and, outside a
                // batch, arms the timer.
                if (_powerInfo != value)
                {
                    _powerInfo = value;
                    _updateRequestFlag = true;

                    // Power changes share the same 500 ms window as the other status setters.
                    // Several changes close together produce a single PropertyChanged event.
                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        /// <summary>
        /// プロパティ：AVミュート情報
        /// </summary>
        public String AVMuteInfo
        {
            get
            {
                return _avMuteInfo;
            }
            set
            {
                // A differing mute string, including null, flags and arms the timer just like the
                // power state.
                if (_avMuteInfo != value)
                {
                    _avMuteInfo = value;
                    _updateRequestFlag = true;

                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        /// <summary>
        /// プロパティ：入力端子情報
        /// </summary>
        public EnuInputInfos InputInfo
        {
            get
            {
                return _inputInfo;
            }
            // Writes without comparing or flagging. SetInputInfo is the path that both decodes a
            // code and raises the dirty flag.
            set
            {
                _inputInfo = value;	// 関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ：入力端子情報
        /// </summary>
        public String InputCh
        {
            // Has no setter. Only SetInputInfo and ClearPjLink change the channel.
            get
            {
                return _inputCh;
            }
        }

        /// <summary>
        /// プロパティ：入力端子リスト情報
        /// </summary>
        public string InputList
        {
            get
            {
                return _inputList;
            }
            set
            {
                // Change-checked. Unlike the status fields, it never arms the timer, even outside
                // a batch.
                if (_inputList != value)
                {
                    _inputList = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：その他情報
        /// </summary>
        public string OtherInfo
        {
            get
            {
                return _otherInfo;
            }
            set
            {
                // Set to null by ClearPjLink. Here a differing value only raises the dirty flag.
                if (_otherInfo != value)
                {
                    _otherInfo = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：分類情報
        /// </summary>
        public string ClassInfo
        {
            get
            {
                return _classInfo;
            }
            set
            {
                // Category text that ClearPjLink resets alongside the other info. It is
                // change-checked and flag-only.
                if (_classInfo != value)
                {
                    _classInfo = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：親グループインデックス
        /// </summary>
        public string ParentGroupIndex
        {
            get
            {
                return _parentGroupIndex;
            }
            set
            {
                // Text key of the containing group. A change raises the dirty flag only.
                if (_parentGroupIndex != value)
                {
                    _parentGroupIndex = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：memoのデータ保存(MultiGroupID格納用)
        /// </summary>
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                // Starts as string.Empty, so a first assignment of an empty string counts as no
                // change.
                if (_memo != value)
                {
                    _memo = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ : memo2データ保存(ﾌﾟﾛｼﾞｪｸﾀ端末登録ﾁｪｯｸ用)
        /// </summary>
        public string Memo2
        {
            get
            {
                return _memo2;
            }
            set
            {
                // Same change rule as Memo, with its own separate field.
                if (_memo2 != value)
                {
                    _memo2 = value;
                    _updateRequestFlag = true;
                }
            }
        }
        /// <summary>
        /// プロパティ：SourceSignal
        /// </summary>
        public string SourceSignal
        {
            get
            {
                return _sourceSignal;
            }
            set
            {
                // Nulled by ClearHttp. A differing value raises the dirty flag only.
                if (_sourceSignal != value)
                {
                    _sourceSignal = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：LampSelect
        /// </summary>
        public string LampSelect
        {
            get
            {
                return _lampSelect;
            }
            set
            {
                // Lamp selection text, nulled by ClearHttp and flag-only on change.
                if (_lampSelect != value)
                {
                    _lampSelect = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ出力数
        /// </summary>
        public string LampOutput
        {
            get
            {
                return _lampOutput;
            }
            set
            {
                // Lamp output text, cleared with the other HTTP readings.
                if (_lampOutput != value)
                {
                    _lampOutput = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：プロジェクター使用時間
        /// </summary>
        public string ProjectorUsedTime
        {
            get
            {
                return _projectorUsedTime;
            }
            set
            {
                // Usage time kept as the raw string. No numeric parsing happens here.
                if (_projectorUsedTime != value)
                {
                    _projectorUsedTime = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：製造番号
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                // Nulled by ClearHttp even though it identifies the unit, so it reads null until
                // the next HTTP reading.
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：自己診断結果
        /// </summary>
        public string SelfDiagnosis
        {
            get
            {
                return _selfDiagnosis;
            }
            set
            {
                // Diagnosis text that ClearHttp nulls. A change raises the flag only.
                if (_selfDiagnosis != value)
                {
                    _selfDiagnosis = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ１警告予告時間
        /// </summary>
        public string Lamp1WarningHour
        {
            get
            {
                return _lampWarningHour[(int)EnmLampLevels.LAMP1];
            }
            set
            {
                // Uses the EnmLampLevels.LAMP1 slot of the shared array. Each LAMPn value must lie
                // below MAX or the access throws IndexOutOfRangeException.
                if (_lampWarningHour[(int)EnmLampLevels.LAMP1] != value)
                {
                    _lampWarningHour[(int)EnmLampLevels.LAMP1] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ１エラー値
        /// </summary>
        public string Lamp1ErrorHour
        {
            get
            {
                return _lampErrorHour[(int)EnmLampLevels.LAMP1];
            }
            set
            {
                // Uses the same LAMP1 index as the warning hour, in the parallel error array.
                if (_lampErrorHour[(int)EnmLampLevels.LAMP1] != value)
                {
                    _lampErrorHour[(int)EnmLampLevels.LAMP1] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ１寿命
        /// </summary>
        public string Lamp1LifeTime
        {
            get
            {
                return _lampLifeTime[(int)EnmLampLevels.LAMP1];
            }
            set
            {
                // The lifetime slot for LAMP1. Every slot is cleared to null by ClearHttp.
                if (_lampLifeTime[(int)EnmLampLevels.LAMP1] != value)
                {
                    _lampLifeTime[(int)EnmLampLevels.LAMP1] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ２警告予告時間
        /// </summary>
        public string Lamp2WarningHour
        {
            get
            {
                return _lampWarningHour[(int)EnmLampLevels.LAMP2];
            }
            set
            {
                // The LAMP2 slot of the warning-hour array. Its change rules match the LAMP1
                // property.
                if (_lampWarningHour[(int)EnmLampLevels.LAMP2] != value)
                {
                    _lampWarningHour[(int)EnmLampLevels.LAMP2] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ２エラー値
        /// </summary>
        public string Lamp2ErrorHour
        {
            get
            {
                return _lampErrorHour[(int)EnmLampLevels.LAMP2];
            }
            set
            {
                // The LAMP2 slot of the error-hour array.
                if (_lampErrorHour[(int)EnmLampLevels.LAMP2] != value)
                {
                    _lampErrorHour[(int)EnmLampLevels.LAMP2] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ２寿命
        /// </summary>
        public string Lamp2LifeTime
        {
            get
            {
                return _lampLifeTime[(int)EnmLampLevels.LAMP2];
            }
            set
            {
                // The LAMP2 slot of the lifetime array.
                if (_lampLifeTime[(int)EnmLampLevels.LAMP2] != value)
                {
                    _lampLifeTime[(int)EnmLampLevels.LAMP2] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ３警告予告時間
        /// </summary>
        public string Lamp3WarningHour
        {
            get
            {
                return _lampWarningHour[(int)EnmLampLevels.LAMP3];
            }
            set
            {
                // The LAMP3 slot of the warning-hour array.
                if (_lampWarningHour[(int)EnmLampLevels.LAMP3] != value)
                {
                    _lampWarningHour[(int)EnmLampLevels.LAMP3] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ ：ランプ３エラー値
        /// </summary>
        public string Lamp3ErrorHour
        {
            get
            {
                return _lampErrorHour[(int)EnmLampLevels.LAMP3];
            }
            set
            {
                // The LAMP3 slot of the error-hour array.
                if (_lampErrorHour[(int)EnmLampLevels.LAMP3] != value)
                {
                    _lampErrorHour[(int)EnmLampLevels.LAMP3] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ３寿命
        /// </summary>
        public string Lamp3LifeTime
        {
            get
            {
                return _lampLifeTime[(int)EnmLampLevels.LAMP3];
            }
            set
            {
                // The LAMP3 slot of the lifetime array.
                if (_lampLifeTime[(int)EnmLampLevels.LAMP3] != value)
                {
                    _lampLifeTime[(int)EnmLampLevels.LAMP3] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ４警告予告時間
        /// </summary>
        public string Lamp4WarningHour
        {
            get
            {
                return _lampWarningHour[(int)EnmLampLevels.LAMP4];
            }
            set
            {
                // The LAMP4 slot of the warning-hour array.
                if (_lampWarningHour[(int)EnmLampLevels.LAMP4] != value)
                {
                    _lampWarningHour[(int)EnmLampLevels.LAMP4] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ４エラー値
        /// </summary>
        public string Lamp4ErrorHour
        {
            get
            {
                return _lampErrorHour[(int)EnmLampLevels.LAMP4];
            }
            set
            {
                // The LAMP4 slot of the error-hour array.
                if (_lampErrorHour[(int)EnmLampLevels.LAMP4] != value)
                {
                    _lampErrorHour[(int)EnmLampLevels.LAMP4] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ４寿命
        /// </summary>
        public string Lamp4LifeTime
        {
            get
            {
                return _lampLifeTime[(int)EnmLampLevels.LAMP4];
            }
            set
            {
                // The LAMP4 slot of the lifetime array.
                if (_lampLifeTime[(int)EnmLampLevels.LAMP4] != value)
                {
                    _lampLifeTime[(int)EnmLampLevels.LAMP4] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ１残時間
        /// </summary>
        public string Lamp1Remain
        {
            get
            {
                return _lampRemain[(int)EnmLampLevels.LAMP1];
            }
            set
            {
                // ClearHttp nulls every slot of _lampRemain, so the remaining-time properties read
                // null after a clear until the next reading arrives.
                if(_lampRemain[(int)EnmLampLevels.LAMP1] != value)
                {
                    _lampRemain[(int)EnmLampLevels.LAMP1] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ２残時間
        /// </summary>
        public string Lamp2Remain
        {
            get
            {
                return _lampRemain[(int)EnmLampLevels.LAMP2];
            }
            set
            {
                // The LAMP2 remaining-time slot. A differing string raises the dirty flag.
                if (_lampRemain[(int)EnmLampLevels.LAMP2] != value)
                {
                    _lampRemain[(int)EnmLampLevels.LAMP2] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ３残時間
        /// </summary>
        public string Lamp3Remain
        {
            get
            {
                return _lampRemain[(int)EnmLampLevels.LAMP3];
            }
            set
            {
                // The LAMP3 remaining-time slot, with the same change rule.
                if (_lampRemain[(int)EnmLampLevels.LAMP3] != value)
                {
                    _lampRemain[(int)EnmLampLevels.LAMP3] = value;
                    _updateRequestFlag = true;
                }
        }
        }

        /// <summary>
        /// プロパティ：ランプ１ステータス
        /// </summary>
        public ClsLampStatus Lamp1Status
        {
            get
            {
                return _lampStatus[(int)EnmLampLevels.LAMP1];
            }
            set
            {
                // Compared with the type's != operator before storing. These slots start as null
                // because no ClsLampStatus objects are created for the array.
                if (_lampStatus[(int)EnmLampLevels.LAMP1] != value)
                {
                    _lampStatus[(int)EnmLampLevels.LAMP1] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ２ステータス
        /// </summary>
        public ClsLampStatus Lamp2Status
        {
            get
            {
                return _lampStatus[(int)EnmLampLevels.LAMP2];
            }
            set
            {
                // The LAMP2 status slot. Storing a different object raises the dirty flag.
                if (_lampStatus[(int)EnmLampLevels.LAMP2] != value)
                {
                    _lampStatus[(int)EnmLampLevels.LAMP2] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ３ステータス
        /// </summary>
        public ClsLampStatus Lamp3Status
        {
            get
            {
                return _lampStatus[(int)EnmLampLevels.LAMP3];
            }
            set
            {
                // The LAMP3 status slot.
                if (_lampStatus[(int)EnmLampLevels.LAMP3] != value)
                {
                    _lampStatus[(int)EnmLampLevels.LAMP3] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ４ステータス
        /// </summary>
        public ClsLampStatus Lamp4Status
        {
            get
            {
                return _lampStatus[(int)EnmLampLevels.LAMP4];
            }
            set
            {
                // The LAMP4 status slot.
                if (_lampStatus[(int)EnmLampLevels.LAMP4] != value)
                {
                    _lampStatus[(int)EnmLampLevels.LAMP4] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ４残時間
        /// </summary>
        public string Lamp4Remain
        {
            get
            {
                return _lampRemain[(int)EnmLampLevels.LAMP4];
            }
            set
            {
                // The LAMP4 remaining-time slot, cleared with the others by ClearHttp.
                if (_lampRemain[(int)EnmLampLevels.LAMP4] != value)
                {
                    _lampRemain[(int)EnmLampLevels.LAMP4] = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：メインマイコンVersion
        /// </summary>
        public string MainMicomVersion
        {
            get
            {
                return _mainMicomVersion;
            }
            set
            {
                // Not reset by ClearHttp, so the last known main version stays visible across
                // clears.
                if (_mainMicomVersion != value)
                {
                    _mainMicomVersion = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：サブマイコンVersion
        /// </summary>
        public string SubMicomVersion
        {
            get
            {
                return _subMicomVersion;
            }
            set
            {
                // Nulled by ClearHttp. A differing value raises the dirty flag.
                if (_subMicomVersion != value)
                {
                    _subMicomVersion = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ネットワークマイコンVersion
        /// </summary>
        public string NetworkMicomVersion
        {
            get
            {
                return _networkMicomVersion;
            }
            set
            {
                // Not touched by ClearHttp. It changes only through this setter.
                if (_networkMicomVersion != value)
                {
                    _networkMicomVersion = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Caption状態
        /// </summary>
        public string ClosedCaption
        {
            get
            {
                return _closedCaption;
            }
            set
            {
                // Caption state text, nulled by ClearHttp.
                if (_closedCaption != value)
                {
                    _closedCaption = value;
                    _updateRequestFlag = true;
                }
            }
        }
 
        /// <summary>
        /// プロパティ:Eco Level
        /// </summary>
        public int EcoLevel
        {
            get
            {
                return _ecoLevel;
            }
            set
            {
                // An integer compare. Moving away from -1 or between levels raises the dirty flag.
                if (_ecoLevel != value)
                {
                    _ecoLevel = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ:Eco Level 値
        /// </summary>
        public int EcoLevelValue
        {
            get
            {
                return _ecoLevelValue;
            }
            set
            {
                _ecoLevelValue = value;	// 各ProjectorのECOLevel=Min/High等の値は関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ：無線LAN
        /// </summary>
        public string WirelessSetting
        {
            get
            {
                return _wirelessSetting;
            }
            set
            {
                // Starts as string.Empty but ClearHttp stores null, so null and empty can both
                // mean no reading.
                if (_wirelessSetting != value)
                {
                    _wirelessSetting = value;
                    _updateRequestFlag = true;
                }
            }
        }        

        /// <summary>
        /// プロパティ：SignageSetting
        /// LCOS-SX+に適用。プロジェクタでRotateの向きを決めても
        /// 製品からはRotateの向きに応じて短辺と長辺の値が反転して帰ってくる。
        /// たとえばTV設置モード(90度回転)で
        /// OSD設定・水平は http POST osdSetting=b2,W,960で入っているが
        /// SignageSettingで帰ってくる値はhorizontal=W,540となる。
        ///ClsProjectorInfo.OSDSettingを用意し、両者をよしなに見る。。
        /// </summary>
        public string SignageSetting
        {
            get
            {
                return _signageSetting;
            }
            set
            {
                _signageSetting = value;	// 「OSDボタン押下時動作」設定(SignageSetting)
                                            // 各ProjectorのStart-up Screen Logo=?,？の値は関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// Plain storage with no change check or flag. Its meaning comes from the caller.
        /// </summary>
        public int CategoryStatus
        {
            get
            {
                return _categoryStatus;
            }
            set
            {
                // Plain storage, so a new status value never triggers a notification.
                _categoryStatus = value;
            }
        }

        /// <summary>
        /// プロパティ：入力端子Sub名
        /// </summary>
        public string InputChSub
        {
            get
            {
                return _inputChSub;
            }
            set
            {
                // Not compared and not flagged. ClearHttp nulls it.
                _inputChSub = value;	// 関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ：OSDSetting
        /// LCOS-SX+に適用。プロジェクタでRotateの向きを決めても
        /// 製品からはRotateの向きに応じて短辺と長辺の値が反転して帰ってくる。
        /// たとえばTV設置モード(90度回転)で
        /// OSD設定・水平は http POST osdSetting=b2,W,960で入っているが
        /// SignageSettingで帰ってくる値はhorizontal=W,540となるので
        /// ClsProjectorInfo.OSDSettingを用意し、両者をよしなに見る。
        /// </summary>
        public string OSDSetting
        {
            get
            {
                return _osdSetting;
            }
            set
            {
                // ClearHttp writes "---" back, so that text is the no-reading value here as well.
                _osdSetting = value;	// 関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ：電圧
        /// </summary>
        public string ACVoltage
        {
            get
            {
                return _acVoltage;
            }
            set
            {
                // ClearHttp resets this to "---", the same as its starting value.
                _acVoltage = value;	// 関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ：ネットワークエラー数
        /// </summary>
        public int NetworkErrorCount
        {
            get
            {
                return _networkErrorCount;
            }
            set
            {
                // Any differing count raises the flag. There is no range check, so negative values
                // are stored as given.
                if (_networkErrorCount != value)
                {
                    _networkErrorCount = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Communication用ｷｰｺｰﾄﾞ
        /// </summary>
        public string KeyCode
        {
            get
            {
                return _keyCode;
            }
            set
            {
                // Change-checked and flag-only, like the other identity fields.
                if (_keyCode != value)
                {
                    _keyCode = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ ：吸気温度
        /// </summary>
        public ClsTemperatureInfo InputAirTemperature
        {
            get
            {
                return _inputAirTemperature;
            }
            set
            {
                // Compares with the type's != operator. Storing a different object raises the
                // dirty flag, while ClearHttp changes DegC and DegF on the existing object without
                // flagging per field.
                if (_inputAirTemperature != value)
                {
                    _inputAirTemperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：吸気温警告温度
        /// </summary>
        public ClsTemperatureInfo InputAirWarningTemp
        {
            get
            {
                return _inputAirWarningTemp;
            }
            set
            {
                // Warning-threshold counterpart of the intake temperature, with the same change
                // rule.
                if (_inputAirWarningTemp != value)
                {
                    _inputAirWarningTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：吸気温エラー温度
        /// </summary>
        public ClsTemperatureInfo InputAirErrorTemp
        {
            get
            {
                return _inputAirErrorTemp;
            }
            set
            {
                // Error-threshold counterpart of the intake temperature.
                if (_inputAirErrorTemp != value)
                {
                    _inputAirErrorTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ ：排気温度
        /// </summary>
        public ClsTemperatureInfo OutputAirTemperature
        {
            get
            {
                return _outputAirTemperature;
            }
            set
            {
                // Exhaust reading. Its DegC and DegF are nulled by ClearHttp.
                if (_outputAirTemperature != value)
                {
                    _outputAirTemperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：排気温警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningTemp
        {
            get
            {
                return _outputAirWarningTemp;
            }
            set
            {
                // Exhaust warning threshold. It is replaced only through this setter.
                if (_outputAirWarningTemp != value)
                {
                    _outputAirWarningTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：排気温エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorTemp
        {
            get
            {
                return _outputAirErrorTemp;
            }
            set
            {
                // Exhaust error threshold, with the same change rule.
                if (_outputAirErrorTemp != value)
                {
                    _outputAirErrorTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ1温度
        /// </summary>
        public ClsTemperatureInfo OutputAirLD1Temperature
        {
            get
            {
                return _outputAirLD1Temperature;
            }
            set
            {
                // LD1 reading. ClearHttp nulls its DegC and DegF in place.
                if (_outputAirLD1Temperature != value)
                {
                    _outputAirLD1Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ1警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningLD1Temp
        {
            get
            {
                return _outputAirWarningLD1Temp;
            }
            set
            {
                // LD1 warning threshold.
                if (_outputAirWarningLD1Temp != value)
                {
                    _outputAirWarningLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ1エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorLD1Temp
        {
            get
            {
                return _outputAirErrorLD1Temp;
            }
            set
            {
                // LD1 error threshold.
                if (_outputAirErrorLD1Temp != value)
                {
                    _outputAirErrorLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ2温度
        /// </summary>
        public ClsTemperatureInfo OutputAirLD2Temperature
        {
            get
            {
                return _outputAirLD2Temperature;
            }
            set
            {
                // LD2 reading, cleared in place by ClearHttp.
                if (_outputAirLD2Temperature != value)
                {
                    _outputAirLD2Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ2警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningLD2Temp
        {
            get
            {
                return _outputAirWarningLD2Temp;
            }
            set
            {
                // LD2 warning threshold.
                if (_outputAirWarningLD2Temp != value)
                {
                    _outputAirWarningLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ2エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorLD2Temp
        {
            get
            {
                return _outputAirErrorLD2Temp;
            }
            set
            {
                // LD2 error threshold.
                if (_outputAirErrorLD2Temp != value)
                {
                    _outputAirErrorLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ3温度
        /// </summary>
        public ClsTemperatureInfo OutputAirLD3Temperature
        {
            get
            {
                return _outputAirLD3Temperature;
            }
            set
            {
                // LD3 reading, cleared in place by ClearHttp.
                if (_outputAirLD3Temperature != value)
                {
                    _outputAirLD3Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ3警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningLD3Temp
        {
            get
            {
                return _outputAirWarningLD3Temp;
            }
            set
            {
                // LD3 warning threshold.
                if (_outputAirWarningLD3Temp != value)
                {
                    _outputAirWarningLD3Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ3エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorLD3Temp
        {
            get
            {
                return _outputAirErrorLD3Temp;
            }
            set
            {
                // LD3 error threshold.
                if (_outputAirErrorLD3Temp != value)
                {
                    _outputAirErrorLD3Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ4温度
        /// </summary>
        public ClsTemperatureInfo OutputAirLD4Temperature
        {
            get
            {
                return _outputAirLD4Temperature;
            }
            set
            {
                // LD4 reading, cleared in place by ClearHttp.
                if (_outputAirLD4Temperature != value)
                {
                    _outputAirLD4Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ4警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningLD4Temp
        {
            get
            {
                return _outputAirWarningLD4Temp;
            }
            set
            {
                // LD4 warning threshold.
                if (_outputAirWarningLD4Temp != value)
                {
                    _outputAirWarningLD4Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ4エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorLD4Temp
        {
            get
            {
                return _outputAirErrorLD4Temp;
            }
            set
            {
                // LD4 error threshold.
                if (_outputAirErrorLD4Temp != value)
                {
                    _outputAirErrorLD4Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD1温度
        /// </summary>
        public ClsTemperatureInfo OutputAirYLD1Temperature
        {
            get
            {
                return _outputAirYLD1Temperature;
            }
            set
            {
                // Y-LD1 reading. Replacing the object raises the dirty flag.
                if (_outputAirYLD1Temperature != value)
                {
                    _outputAirYLD1Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD1警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningYLD1Temp
        {
            get
            {
                return _outputAirWarningYLD1Temp;
            }
            set
            {
                // Y-LD1 warning threshold.
                if (_outputAirWarningYLD1Temp != value)
                {
                    _outputAirWarningYLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD1エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorYLD1Temp
        {
            get
            {
                return _outputAirErrorYLD1Temp;
            }
            set
            {
                // Y-LD1 error threshold.
                if (_outputAirErrorYLD1Temp != value)
                {
                    _outputAirErrorYLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD2温度
        /// </summary>
        public ClsTemperatureInfo OutputAirYLD2Temperature
        {
            get
            {
                return _outputAirYLD2Temperature;
            }
            set
            {
                // Y-LD2 reading.
                if (_outputAirYLD2Temperature != value)
                {
                    _outputAirYLD2Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD2警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningYLD2Temp
        {
            get
            {
                return _outputAirWarningYLD2Temp;
            }
            set
            {
                // Y-LD2 warning threshold.
                if (_outputAirWarningYLD2Temp != value)
                {
                    _outputAirWarningYLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Y-LD2エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorYLD2Temp
        {
            get
            {
                return _outputAirErrorYLD2Temp;
            }
            set
            {
                // Y-LD2 error threshold.
                if (_outputAirErrorYLD2Temp != value)
                {
                    _outputAirErrorYLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：B-LD温度
        /// </summary>
        public ClsTemperatureInfo OutputAirBLDTemperature
        {
            get
            {
                return _outputAirBLDTemperature;
            }
            set
            {
                // B-LD reading.
                if (_outputAirBLDTemperature != value)
                {
                    _outputAirBLDTemperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：B-LD警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningBLDTemp
        {
            get
            {
                return _outputAirWarningBLDTemp;
            }
            set
            {
                // B-LD warning threshold.
                if (_outputAirWarningBLDTemp != value)
                {
                    _outputAirWarningBLDTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：B-LDエラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorBLDTemp
        {
            get
            {
                return _outputAirErrorBLDTemp;
            }
            set
            {
                // B-LD error threshold.
                if (_outputAirErrorBLDTemp != value)
                {
                    _outputAirErrorBLDTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD1温度
        /// </summary>
        public ClsTemperatureInfo OutputAirRLD1Temperature
        {
            get
            {
                return _outputAirRLD1Temperature;
            }
            set
            {
                // R-LD1 reading.
                if (_outputAirRLD1Temperature != value)
                {
                    _outputAirRLD1Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD1警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningRLD1Temp
        {
            get
            {
                return _outputAirWarningRLD1Temp;
            }
            set
            {
                // R-LD1 warning threshold.
                if (_outputAirWarningRLD1Temp != value)
                {
                    _outputAirWarningRLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD1エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorRLD1Temp
        {
            get
            {
                return _outputAirErrorRLD1Temp;
            }
            set
            {
                // R-LD1 error threshold.
                if (_outputAirErrorRLD1Temp != value)
                {
                    _outputAirErrorRLD1Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD2温度
        /// </summary>
        public ClsTemperatureInfo OutputAirRLD2Temperature
        {
            get
            {
                return _outputAirRLD2Temperature;
            }
            set
            {
                // R-LD2 reading.
                if (_outputAirRLD2Temperature != value)
                {
                    _outputAirRLD2Temperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD2警告温度
        /// </summary>
        public ClsTemperatureInfo OutputAirWarningRLD2Temp
        {
            get
            {
                return _outputAirWarningRLD2Temp;
            }
            set
            {
                // R-LD2 warning threshold.
                if (_outputAirWarningRLD2Temp != value)
                {
                    _outputAirWarningRLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：R-LD2エラー温度
        /// </summary>
        public ClsTemperatureInfo OutputAirErrorRLD2Temp
        {
            get
            {
                return _outputAirErrorRLD2Temp;
            }
            set
            {
                // R-LD2 error threshold.
                if (_outputAirErrorRLD2Temp != value)
                {
                    _outputAirErrorRLD2Temp = value;
                    _updateRequestFlag = true;
                }
            }
        }
        /// <summary>
        /// プロパティ：光学エンジン温度
        /// </summary>
        public ClsTemperatureInfo OpticalModuleTemperature
        {
            get
            {
                return _opticalModuleTemperature;
            }
            set
            {
                // Optical module reading. ClearHttp nulls its DegC and DegF.
                if (_opticalModuleTemperature != value)
                {
                    _opticalModuleTemperature = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：光学エンジン警告温度
        /// </summary>
        public ClsTemperatureInfo OpticalModuleWarningTemp
        {
            get
            {
                return _opticalModuleWarningTemp;
            }
            set
            {
                // Optical module warning threshold, cleared in place by ClearHttp.
                if (_opticalModuleWarningTemp != value)
                {
                    _opticalModuleWarningTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：光学エンジンエラー温度
        /// </summary>
        public ClsTemperatureInfo OpticalModuleErrorTemp
        {
            get
            {
                return _opticalModuleErrorTemp;
            }
            set
            {
                // Optical module error threshold, cleared in place by ClearHttp.
                if (_opticalModuleErrorTemp != value)
                {
                    _opticalModuleErrorTemp = value;
                    _updateRequestFlag = true;
                }
            }
        }

        #region // FPコンテンツ処理 ファン情報

        /// <summary>FPコンテンツ処理 ファン情報取得</summary>
        public int GetFPFanTargetRpmData(int index)
        {
            // Index must be 0–21, and an unset slot reads 0. These FP fan methods neither flag
            // updates nor are touched by either clear method.
            return _fp_FanTargetRpm[index];
        }

        /// <summary>FPコンテンツ処理 ファン情報格納</summary>
        public void SetFPFanTargetRpmData(int index, int iData)
        {
            // Stores without comparing, so a poller can overwrite every slot on each cycle without
            // side effects.
            _fp_FanTargetRpm[index] = iData;
        }

        /// <summary>FPコンテンツ処理 ファン情報取得</summary>
        public int GetFPFanRegularRpmData(int index)
        {
            return _fp_FanRegularRpm[index];
        }

        /// <summary>FPコンテンツ処理 ファン情報格納</summary>
        public void SetFPFanRegularRpmData(int index, int iData)
        {
            // Regular-speed slot. The same 0–21 index range applies.
            _fp_FanRegularRpm[index] = iData;
        }

        /// <summary>FPコンテンツ処理 ファン情報取得</summary>
        public int GetFPFanWarningRpmData(int index)
        {
            return _fp_FanWarningRpm[index];
        }

        /// <summary>FPコンテンツ処理 ファン情報格納</summary>
        public void SetFPFanWarningRpmData(int index, int iData)
        {
            // Warning-speed slot. The same 0–21 index range applies.
            _fp_FanWarningRpm[index] = iData;
        }

        #endregion // FPコンテンツ処理 ファン情報

        #region // FPコンテンツ処理 温度情報

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPBoardModuleTempData(int index)
        {
            // Index must be 0–9. A slot never set returns null, so callers must check before using
            // members.
            return _fp_BoardModuleTemperature[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPBoardModuleTempData(int index, ClsTempDataInfo cData)
        {
            // Stores the reference as given. No dirty flag is raised and no clear method resets
            // these arrays.
            _fp_BoardModuleTemperature[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPBoardModuleWarningTempData(int index)
        {
            return _fp_BoardModuleWarningTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPBoardModuleWarningTempData(int index, ClsTempDataInfo cData)
        {
            // Board warning slot, with the same 0–9 index range.
            _fp_BoardModuleWarningTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPBoardModuleErrorTempData(int index)
        {
            return _fp_BoardModuleErrorTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPBoardModuleErrorTempData(int index, ClsTempDataInfo cData)
        {
            // Board error slot.
            _fp_BoardModuleErrorTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPExhaustTempData(int index)
        {
            return _fp_ExhaustTemperature[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPExhaustTempData(int index, ClsTempDataInfo cData)
        {
            // Exhaust slot, with the same 0–9 index range.
            _fp_ExhaustTemperature[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPExhaustWarningTempData(int index)
        {
            return _fp_ExhaustWarningTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPExhaustWarningTempData(int index, ClsTempDataInfo cData)
        {
            // Exhaust warning slot.
            _fp_ExhaustWarningTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPExhaustErrorTempData(int index)
        {
            return _fp_ExhaustErrorTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPExhaustErrorTempData(int index, ClsTempDataInfo cData)
        {
            // Exhaust error slot.
            _fp_ExhaustErrorTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPIntakeTempData(int index)
        {
            return _fp_IntakeTemperature[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPIntakeTempData(int index, ClsTempDataInfo cData)
        {
            // Intake slot, with the same 0–9 index range.
            _fp_IntakeTemperature[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPIntakeWarningTempData(int index)
        {
            return _fp_IntakeWarningTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPIntakeWarningTempData(int index, ClsTempDataInfo cData)
        {
            // Intake warning slot.
            _fp_IntakeWarningTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPIntakeErrorTempData(int index)
        {
            return _fp_IntakeErrorTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPIntakeErrorTempData(int index, ClsTempDataInfo cData)
        {
            // Intake error slot.
            _fp_IntakeErrorTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPPanelModuleTempData(int index)
        {
            return _fp_PanelModuleTemperature[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPPanelModuleTempData(int index, ClsTempDataInfo cData)
        {
            // Panel slot, with the same 0–9 index range.
            _fp_PanelModuleTemperature[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPPanelModuleWarningTempData(int index)
        {
            return _fp_PanelModuleWarningTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPPanelModuleWarningTempData(int index, ClsTempDataInfo cData)
        {
            // Panel warning slot.
            _fp_PanelModuleWarningTemp[index] = cData;
        }

        /// <summary>FPコンテンツ処理 温度情報取得</summary>
        public ClsTempDataInfo GetFPPanelModuleErrorTempData(int index)
        {
            return _fp_PanelModuleErrorTemp[index];
        }

        /// <summary>FPコンテンツ処理 温度情報格納</summary>
        public void SetFPPanelModuleErrorTempData(int index, ClsTempDataInfo cData)
        {
            // Panel error slot.
            _fp_PanelModuleErrorTemp[index] = cData;
        }

        #endregion // FPコンテンツ処理 温度情報

        /// <summary>
        /// プロパティ：ランプ情報
        /// </summary>
        public ClsLampInfo LampInfo
        {
            get
            {
                return _lampInfo;
            }
            set
            {
                // Replacing the object changes which entries ClearPjLink resets, because it walks
                // whatever _lampInfo holds at that moment.
                if (_lampInfo != value)
                {
                    _lampInfo = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ1残時間
        /// </summary>
        public string LD1RemainTime
        {
            get
            {
                return _ld1RemainTime;
            }
            set
            {
                // LD1 remaining time as text, nulled by ClearHttp.
                if (_ld1RemainTime != value)
                {
                    _ld1RemainTime = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ2残時間
        /// </summary>
        public string LD2RemainTime
        {
            get
            {
                return _ld2RemainTime;
            }
            set
            {
                // LD2 remaining time as text, nulled by ClearHttp.
                if (_ld2RemainTime != value)
                {
                    _ld2RemainTime = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ランプ残時間情報
        /// </summary>
        public ClsLDRemainTime LDRemainTime
        {
            get
            {
                return _ldRemainTime;
            }
            set
            {
                // Starts as a new object and is not reset by either clear method. Only replacing
                // it raises the flag.
                if (_ldRemainTime != value)
                {
                    _ldRemainTime = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：LD情報
        /// </summary>
        public ClsLDInfo LDInfo
        {
            get
            {
                return _ldInfo;
            }
            set
            {
                // Starts as a new object. Replacing it flags an update, and neither clear method
                // touches it.
                if (_ldInfo != value)
                {
                    _ldInfo = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ステータス情報
        /// </summary>
        public EnuInfoStatus InfoStatus
        {
            get
            {
                return _infoStatus;
            }
            set
            {
                // Enum compare. A differing status raises the dirty flag only.
                if (_infoStatus != value)
                {
                    _infoStatus = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：映像配信状態
        /// </summary>
        public EnuImageDistState ImageDistState
        {
            get
            {
                return _imageDistState;
            }
            set
            {
                // Besides flagging, arms the timer outside a batch, like the power and error
                // setters.
                if (_imageDistState != value)
                {
                    _imageDistState = value;
                    _updateRequestFlag = true;

                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        #endregion // プロパティ

        #region // メソッド
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void ClearAll()
        {
            // Runs the PJLink group first, then the HTTP group. Both raise the dirty flag, but
            // neither arms the timer, so UpdateProjData is needed to announce the reset.
            ClearPjLink();
            ClearHttp();
        }

        /// <summary>
        /// 初期化処理
        /// pjlink root ＬＡＮ→セットト間
        /// </summary>
        public void ClearPjLink()
        {
            //-----アイコン画像関連-----

            // 電源状態
            _powerInfo = EnmPowerInfos.NO_INFO;

            // 入力端子
            _inputInfo = EnuInputInfos.NO_INFO;

            // AVミュート
            _avMuteInfo = null;

            // エラー状態
            _errorInfo = null;

            // ランプ状態
            for (int i = 0; i < _lampInfo.Count; i++)
            {
                // Entries are fetched by position, and some may be null. Those are skipped rather
                // than replaced.
                ClsLampStatus lampStatus = _lampInfo.GetLampStatus(i);

                if (lampStatus != null)
                {
                    // Each field is reset in place on the existing status object, so anyone
                    // holding a reference to it sees the cleared values.
                    lampStatus.RemainTime = null;
                    lampStatus.Status = null;
                    // Passes null through SetUsedTime rather than a property, matching how that
                    // type exposes used time.
                    lampStatus.SetUsedTime(null);
                }
            }

            //-----アイコン画像関連-----

            // 入力信号リスト
            _inputList = null;

            // 入力信号
            _inputCh = null;

            // その他情報
            _otherInfo = null;

            // 分類情報
            _classInfo = null;

            // PJLink情報はデータ更新必要のため更新を促す
            _updateRequestFlag = true;
        }

        /// <summary>
        /// 初期化処理
        /// http root ＬＡＮ→セットト間
        /// </summary>
        public void ClearHttp()
        {
            // ランプ選択
            _lampSelect = null;

            // ランプ出力数
            _lampOutput = null;

            // 吸気温(℃)
            _inputAirTemperature.DegC = null;

            // 吸気温(華氏)
            _inputAirTemperature.DegF = null;

            // 吸気温警告(℃)
            _inputAirWarningTemp.DegC = null;

            // 吸気温警告(華氏)
            _inputAirWarningTemp.DegF = null;

            // 吸気温エラー(℃)
            _inputAirErrorTemp.DegC = null;

            // 吸気温エラー(華氏)
            _inputAirErrorTemp.DegF = null;

            // 排気温(℃)
            _outputAirTemperature.DegC = null;

            // 排気温(華氏)
            _outputAirTemperature.DegF = null;

            // 排気温警告(℃)
            _outputAirWarningTemp.DegC = null;

            // 排気温警告(華氏)
            _outputAirWarningTemp.DegF = null;

            // 排気温エラー(℃)
            _outputAirErrorTemp.DegC = null;

            // 排気温エラー(華氏)
            _outputAirErrorTemp.DegF = null;

            // 光学エンジン温度(℃)
            _opticalModuleTemperature.DegC = null;

            // 光学エンジン温度(華氏)
            _opticalModuleTemperature.DegF = null;

            // 光学エンジン警告(℃)
            _opticalModuleWarningTemp.DegC = null;

            // 光学エンジン警告(華氏)
            _opticalModuleWarningTemp.DegF = null;

            // 光学エンジンエラー(℃)
            _opticalModuleErrorTemp.DegC = null;

            // 光学エンジンエラー(華氏)
            _opticalModuleErrorTemp.DegF = null;

            // ランプ寿命
            for (int i = 0; i < _lampLifeTime.Length; i++)
            {
                // Each loop runs over the full array length, so every slot up to EnmLampLevels.MAX
                // is cleared, not only LAMP1 through LAMP4.
                _lampLifeTime[i] = null;
            }

            // ランプ警告予告時間
            for (int i = 0; i < _lampWarningHour.Length; i++)
            {
                // Warning hours go back to null for every lamp slot.
                _lampWarningHour[i] = null;
            }

            // ランプエラー値
            for (int i = 0; i < _lampErrorHour.Length; i++)
            {
                // Error hours go back to null for every lamp slot.
                _lampErrorHour[i] = null;
            }
            // ランプ残時間
            for (int i = 0; i < _lampRemain.Length; i++)
            {
                // Remaining times go back to null, so the LampNRemain properties read null
                // afterwards.
                _lampRemain[i] = null;
            }

            // プロジェクター使用時間
            _projectorUsedTime = null;

            // 自己診断結果
            _selfDiagnosis = null;

            // SourceSignal
            _sourceSignal = null;

            // 製造番号
            _serialNumber = null;

            // サブマイコンVersion
            _subMicomVersion = null;

            // closedCaption
            _closedCaption = null;

            // ecoLevel
            _ecoLevel = -1;
            // The companion value returns to -1 together with EcoLevel, keeping the pair
            // consistent.
            _ecoLevelValue = -1;

            // 無線LAN
            _wirelessSetting = null;

            // プロジェクター停止中積算時間
            _setRunTime = null;

            // 電源投入回数
            _powerOnCount = null;

            // FAN目標回転数
            for (int i = 0; i < _fanTargetRpm.Length; i++)
            {
                // After this, GetFanTargetRpm returns "---" for every index from 0 to 21.
                _fanTargetRpm[i] = null;
            }

            // FAN定常回転数
            for (int i = 0; i < _fanRegularRpm.Length; i++)
            {
                // GetFanRegularRpm then returns "---" for every index.
                _fanRegularRpm[i] = null;
            }

            // FAN警告回転数
            for (int i = 0; i < _fanWarningRpm.Length; i++)
            {
                // GetFanWarningRpm then returns "---" for every index.
                _fanWarningRpm[i] = null;
            }

            // 入力端子
            _inputChannel = null;

            // 有効映像部
            _registSignal = null;

            // 水平クロック
            _hClock = null;

            // 垂直クロック
            _vClock = null;

            // 省エネ設定
            _powerSaveSetting = null;

            // Board温度
            for (int i = 0; i < _boardTemp.Length; i++)
            {
                // After these loops, every Get*Temp and Get*WarningTemp call returns "---" until
                // new readings are stored.
                _boardTemp[i] = null;
            }

            // 排気温
            for (int i = 0; i < _exhaustTemp.Length; i++)
            {
                // Exhaust readings are cleared across all ten slots.
                _exhaustTemp[i] = null;
            }

            // 吸気温
            for (int i = 0; i < _intakeTemp.Length; i++)
            {
                // Intake readings are cleared across all ten slots.
                _intakeTemp[i] = null;
            }

            // パネル温
            for (int i = 0; i < _panelTemp.Length; i++)
            {
                // Panel readings are cleared across all ten slots.
                _panelTemp[i] = null;
            }

            // Board温警告
            for (int i = 0; i < _boardWarningTemp.Length; i++)
            {
                // Board warning thresholds are cleared across all ten slots.
                _boardWarningTemp[i] = null;
            }

            // 排気温警告
            for (int i = 0; i < _exhaustWarningTemp.Length; i++)
            {
                // Exhaust warning thresholds are cleared across all ten slots.
                _exhaustWarningTemp[i] = null;
            }

            // 吸気温警告
            for (int i = 0; i < _intakeWarningTemp.Length; i++)
            {
                // Intake warning thresholds are cleared across all ten slots.
                _intakeWarningTemp[i] = null;
            }

            // パネル温警告
            for (int i = 0; i < _panelWarningTemp.Length; i++)
            {
                // Panel warning thresholds are cleared across all ten slots.
                _panelWarningTemp[i] = null;
            }

            // ランプ1残時間
            _ld1RemainTime = null;

            // ランプ2残時間
            _ld2RemainTime = null;

            // LD-1温度(℃)
            _outputAirLD1Temperature.DegC = null;

            // LD-1温度(華氏)
            _outputAirLD1Temperature.DegF = null;

            // LD-1温度警告(℃)
            _outputAirWarningLD1Temp.DegC = null;

            // LD-1温度警告(華氏)
            _outputAirWarningLD1Temp.DegF = null;

            // LD-1温度エラー(℃)
            _outputAirErrorLD1Temp.DegC = null;

            // LD-1温度エラー(華氏)
            _outputAirErrorLD1Temp.DegF = null;

            // LD-2温度(℃)
            _outputAirLD2Temperature.DegC = null;

            // LD-2温度(華氏)
            _outputAirLD2Temperature.DegF = null;

            // LD-2温度警告(℃)
            _outputAirWarningLD2Temp.DegC = null;

            // LD-2温度警告(華氏)
            _outputAirWarningLD2Temp.DegF = null;

            // LD-2温度エラー(℃)
            _outputAirErrorLD2Temp.DegC = null;

            // LD-2温度エラー(華氏)
            _outputAirErrorLD2Temp.DegF = null;

            // LD-3温度(℃)
            _outputAirLD3Temperature.DegC = null;

            // LD-3温度(華氏)
            _outputAirLD3Temperature.DegF = null;

            // LD-3温度警告(℃)
            _outputAirWarningLD3Temp.DegC = null;

            // LD-3温度警告(華氏)
            _outputAirWarningLD3Temp.DegF = null;

            // LD-3温度エラー(℃)
            _outputAirErrorLD3Temp.DegC = null;

            // LD-3温度エラー(華氏)
            _outputAirErrorLD3Temp.DegF = null;

            // LD-4温度(℃)
            _outputAirLD4Temperature.DegC = null;

            // LD-4温度(華氏)
            _outputAirLD4Temperature.DegF = null;

            // LD-4温度警告(℃)
            _outputAirWarningLD4Temp.DegC = null;

            // LD-4温度警告(華氏)
            _outputAirWarningLD4Temp.DegF = null;

            // LD-4温度エラー(℃)
            _outputAirErrorLD4Temp.DegC = null;

            // LD-4温度エラー(華氏)
            _outputAirErrorLD4Temp.DegF = null;

            //-----PCT用埋込み情報-----

            // Signage設定
            _signageSetting = "---";

            //-----PCT用埋込み情報-----

            // 入力端子Sub名
            _inputChSub = null;

            // OSD設定
            _osdSetting = "---";

            // 電圧
            _acVoltage = "---";

            // HTTP情報はデータ更新必要のため更新を促す
            _updateRequestFlag = true;
        }

        /// <summary>
        /// 入力端子情報情報から端子情報を取得する。
        /// </summary>
        /// <param name="inputInfo">入力端子情報</param>
        public void SetInputInfo(String inputInfo)
        {
            // These defaults cover null, empty, and any length other than two: the category
            // becomes NO_INFO and the channel null.
            EnuInputInfos tempInfo = EnuInputInfos.NO_INFO;
            string tempCh = null;

            if (inputInfo != null && inputInfo.Length == 2)
            {
                // The first character chooses the category. Any character outside '1'–'5' yields
                // NO_INFO.
                switch (inputInfo[0])
                {
                    case '1':
                        tempInfo = EnuInputInfos.RGB;
                        break;

                    case '2':
                        tempInfo = EnuInputInfos.VIDEO;
                        break;

                    case '3':
                        tempInfo = EnuInputInfos.DIGITAL;
                        break;

                    case '4':
                        tempInfo = EnuInputInfos.STORAGE;
                        break;

                    case '5':
                        tempInfo = EnuInputInfos.NETWORK;
                        break;

                    default:
                        tempInfo = EnuInputInfos.NO_INFO;
                        break;
                }

                // The second character is kept as the channel even when the category is NO_INFO.
                // Example: "31" gives DIGITAL with channel "1", and "91" gives NO_INFO with
                // channel "1".
                tempCh = inputInfo[1].ToString();
            }

            // Flags only when the category or the channel differs from what is stored. Unlike the
            // status setters, it never arms the timer.
            if (_inputInfo != tempInfo || _inputCh != tempCh)
            {
                _inputInfo = tempInfo;
                _inputCh = tempCh;
                _updateRequestFlag = true;
            }
        }

        /// <summary>
        /// プロパティ変更通知タイマを再開する
        /// イベント発生タイミングをずらし、情報が更新の都度にアイコン更新処理が実行されないようにする。
        /// </summary>
        private void startPropertyChangedTimer()
        {
            // Change(500, 0) schedules one callback 500 ms from now and replaces any earlier
            // schedule. Repeated calls inside the window push the event back, so they yield a
            // single notification.
            try
            {
                // The field is null after Dispose, until CreatePropertyChangeTimer runs again. In
                // that state nothing is scheduled.
                if (_propertyChangedTimer != null)
                {
                    // A disposed timer throws here. The empty catch turns that into a no-op, so
                    // setters never fail because of notification.
                    _propertyChangedTimer.Change(PROPERTY_CHANGED_TIMER_DURTIME, 0);
                }
            }
            catch
            { /* _propertyChangedTimerが解放されている場合は何もしない */ }
        }
        #endregion // メソッド

        #region << SetDefaultSignageSetting v5.0.0 >>
        /// <summary>
        /// Writes the three fields directly, so no dirty flag is raised and no notification
        /// follows.
        /// </summary>
        public void SetDefaultSignageSetting()
        {
            _useDefaultSignageSetting = DEFAULT_USE_DEFAULT_SIGNAGE_SETTING;   // true
            _signageUserName = DEFAULT_SIGNAGE_USER_NAME;                      // ""
            _signagePassword = DEFAULT_SIGNAGE_PASSWORD;                       // ""
        }
        #endregion

        #region // プロパティ
        #region // アイコン画像 フィールド

        /// <summary>
        /// プロパティ：プロジェクター停止中積算時間
        /// </summary>
        public string SetRunTime
        {
            get
            {
                return _setRunTime;
            }
            set
            {
                // Nulled by ClearHttp. A differing value raises the flag only.
                if (_setRunTime != value)
                {
                    _setRunTime = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：電源投入回数
        /// </summary>
        public string PowerOnCount
        {
            get
            {
                return _powerOnCount;
            }
            set
            {
                // Nulled by ClearHttp. A differing value raises the flag only.
                if (_powerOnCount != value)
                {
                    _powerOnCount = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：ファン目標回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <returns>目標回転数</returns>
        public string GetFanTargetRpm(int i)
        {
            // Returns "---" for a null slot, so display code gets text either way. An index
            // outside 0–21 throws IndexOutOfRangeException.
            string workStr = "---";
            if (_fanTargetRpm[i] != null)
            {
                workStr = _fanTargetRpm[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：ファン目標回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <param name="value">値</param>
        public void SetFanTargetRpm(int i, string value)
        {
            // Storing null makes the getter report "---" again.
            _fanTargetRpm[i] = value;	// 各ファンインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：ファン定常回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <returns>定常回転数</returns>
        public string GetFanRegularRpm(int i)
        {
            // Same null-to-"---" rule as the target speed.
            string workStr = "---";
            if (_fanRegularRpm[i] != null)
            {
                workStr = _fanRegularRpm[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：ファン定常回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <param name="value">値</param>
        public void SetFanRegularRpm(int i, string value)
        {
            // Stores without a change check. An index outside 0–21 throws.
            _fanRegularRpm[i] = value;	// 各ファンインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：ファン警告回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <returns>警告回転数</returns>
        public string GetFanWarningRpm(int i)
        {
            // Same null-to-"---" rule as the other fan getters.
            string workStr = "---";
            if (_fanWarningRpm[i] != null)
            {
                workStr = _fanWarningRpm[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：ファン警告回転数のインデックス指定
        /// </summary>
        /// <param name="i">インデックス値</param>
        /// <param name="value">値</param>
        public void SetFanWarningRpm(int i, string value)
        {
            // Stores without a change check or notification.
            _fanWarningRpm[i] = value;	// 各ファンインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：入力端子
        /// </summary>
        public string InputChannel
        {
            get
            {
                return _inputChannel;
            }
            set
            {
                // Distinct from InputCh. This value is cleared by ClearHttp and, when changed
                // outside a batch, arms the timer.
                if (_inputChannel != value)
                {
                    _inputChannel = value;
                    _updateRequestFlag = true;

                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        /// <summary>
        /// プロパティ：有効映像部
        /// </summary>
        public string RegistSignal
        {
            get
            {
                return _registSignal;
            }
            set
            {
                // Also arms the timer outside a batch, so a signal change shows within the 500 ms
                // window.
                if (_registSignal != value)
                {
                    _registSignal = value;
                    _updateRequestFlag = true;

                    if (!UpdateInfoProcFlag) { startPropertyChangedTimer(); }
                }
            }
        }

        /// <summary>
        /// プロパティ：水平クロック
        /// </summary>
        public string HClock
        {
            get
            {
                return _hClock;
            }
            set
            {
                // Flag-only, and cleared by ClearHttp.
                if (_hClock != value)
                {
                    _hClock = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：垂直クロック
        /// </summary>
        public string VClock
        {
            get
            {
                return _vClock;
            }
            set
            {
                // Flag-only, and cleared by ClearHttp.
                if (_vClock != value)
                {
                    _vClock = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：省エネ設定
        /// </summary>
        public string PowerSaveSetting
        {
            get
            {
                return _powerSaveSetting;
            }
            set
            {
                // Flag-only, and cleared by ClearHttp.
                if (_powerSaveSetting != value)
                {
                    _powerSaveSetting = value;
                    _updateRequestFlag = true;
                }
            }
        }

        /// <summary>
        /// プロパティ：Board温度のインデックス指定
        /// </summary>
        /// <param name="i">Boardインデックス値</param>
        /// <returns>Board温度</returns>
        public string GetBoardTemp(int i)
        {
            // Returns "---" for an empty slot. Valid indexes run from 0 to 9.
            string workStr = "---";
            if (_boardTemp[i] != null)
            {
                workStr = _boardTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：Board温度のインデックス指定
        /// </summary>
        /// <param name="i">Boardインデックス値</param>
        /// <param name="value">値</param>
        public void SetBoardTemp(int i, string value)
        {
            // A plain store, so writing every sensor each poll causes no notification churn.
            _boardTemp[i] = value;		// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：Board温度警告のインデックス指定
        /// </summary>
        /// <param name="i">Boardインデックス値</param>
        /// <returns>Board温度警告</returns>
        public string GetBoardWarningTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_boardWarningTemp[i] != null)
            {
                workStr = _boardWarningTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：Board温度警告のインデックス指定
        /// </summary>
        /// <param name="i">Boardインデックス値</param>
        /// <param name="value">値</param>
        public void SetBoardWarningTemp(int i, string value)
        {
            // A plain store with no change check.
            _boardWarningTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：排気温度のインデックス指定
        /// </summary>
        /// <param name="i">排気温度インデックス値</param>
        /// <returns>排気温度</returns>
        public string GetExhaustTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_exhaustTemp[i] != null)
            {
                workStr = _exhaustTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：排気温度のインデックス指定
        /// </summary>
        /// <param name="i">排気温度インデックス値</param>
        /// <param name="value">値</param>
        public void SetExhaustTemp(int i, string value)
        {
            // A plain store with no change check.
            _exhaustTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：排気温度警告のインデックス指定
        /// </summary>
        /// <param name="i">排気温度インデックス値</param>
        /// <returns>排気温度</returns>
        public string GetExhaustWarningTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_exhaustWarningTemp[i] != null)
            {
                workStr = _exhaustWarningTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：排気温度警告のインデックス指定
        /// </summary>
        /// <param name="i">排気温度インデックス値</param>
        /// <param name="value">値</param>
        public void SetExhaustWarningTemp(int i, string value)
        {
            // A plain store with no change check.
            _exhaustWarningTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：吸気温のインデックス指定
        /// </summary>
        /// <param name="i">吸気温インデックス値</param>
        /// <returns>吸気温</returns>
        public string GetIntakeTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_intakeTemp[i] != null)
            {
                workStr = _intakeTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：吸気温のインデックス指定
        /// </summary>
        /// <param name="i">吸気温インデックス値</param>
        /// <param name="value">値</param>
        public void SetIntakeTemp(int i, string value)
        {
            // A plain store with no change check.
            _intakeTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：吸気温度警告のインデックス指定
        /// </summary>
        /// <param name="i">吸気温インデックス値</param>
        /// <returns>吸気温</returns>
        public string GetIntakeWarningTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_intakeWarningTemp[i] != null)
            {
                workStr = _intakeWarningTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：吸気温度警告のインデックス指定
        /// </summary>
        /// <param name="i">吸気温度インデックス値</param>
        /// <param name="value">値</param>
        public void SetIntakeWarningTemp(int i, string value)
        {
            // A plain store with no change check.
            _intakeWarningTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：パネル温度のインデックス指定
        /// </summary>
        /// <param name="i">パネルインデックス値</param>
        /// <returns>パネル温度</returns>
        public string GetPanelTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_panelTemp[i] != null)
            {
                workStr = _panelTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：パネル温度のインデックス指定
        /// </summary>
        /// <param name="i">パネルインデックス値</param>
        /// <param name="value">値</param>
        public void SetPanelTemp(int i, string value)
        {
            // A plain store with no change check.
            _panelTemp[i] = value;		// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        /// <summary>
        /// プロパティ：パネル温度警告のインデックス指定
        /// </summary>
        /// <param name="i">パネルインデックス値</param>
        /// <returns>パネル温度警告</returns>
        public string GetPanelWarningTemp(int i)
        {
            // Returns "---" for an empty slot.
            string workStr = "---";
            if (_panelWarningTemp[i] != null)
            {
                workStr = _panelWarningTemp[i];
            }
            return workStr;
        }

        /// <summary>
        /// プロパティ：パネル温度警告のインデックス指定
        /// </summary>
        /// <param name="i">パネルインデックス値</param>
        /// <param name="value">値</param>
        public void SetPanelWarningTemp(int i, string value)
        {
            // A plain store with no change check.
            _panelWarningTemp[i] = value;	// 各センサーインデックス等は関連付けられているのでアップデート通知は不要
        }

        #endregion // アイコン画像 フィールド

        #region // FPコンテンツ処理 プロパティ

        /// <summary>
        /// プロパティ：早期警告設定ステータス情報
        /// </summary>
        public EnuEarlyWarningStatus EalyWarningStatus
        {
            get
            {
                return _earlyWarningStatus;
            }
            set
            {
                _earlyWarningStatus = value;	// 各ProjectorのEarly Warning情報は関連付けられているのでアップデート通知は不要
            }
        }

        /// <summary>
        /// プロパティ ：FPマスター設定
        /// </summary>
        public bool FP_MasterSetting
        {
            get
            {
                return _fp_Contents_MasterSetting;
            }
            set
            {
                // Plain storage with no flag. It is not reset by either clear method.
                _fp_Contents_MasterSetting = value;
            }
        }

        /// <summary>
        /// プロパティ ：FPマルチグループID
        /// </summary>
        public string FP_MultiGroup
        {
            get
            {
                return _fp_Contents_MultiGroupID;
            }
            set
            {
                // Starts as an empty string. It is stored apart from Memo, so keeping both in step
                // is up to callers.
                _fp_Contents_MultiGroupID = value;
            }
        }

        /// <summary>
        /// プロパティ ：FPコンテンツ処理 USB情報
        /// </summary>
        public string FP_UsbInfo
        {
            get
            {
                return _fp_Contents_UsbInfo;
            }
            set
            {
                // Plain storage. The USB fields below share this rule and all start empty.
                _fp_Contents_UsbInfo = value;
            }
        }

        /// <summary>
        /// プロパティ ：FP USB全体容量
        /// </summary>
        public string FP_UsbMemoryTotal
        {
            get
            {
                return _fp_USBMemory_Total;
            }
            set
            {
                // Capacity kept as text, with no parsing or validation.
                _fp_USBMemory_Total = value;
            }
        }

        /// <summary>
        /// プロパティ ：FP USB使用容量
        /// </summary>
        public string FP_UsbMemoryUsed
        {
            get
            {
                return _fp_USBMemory_Used;
            }
            set
            {
                // Used capacity kept as text.
                _fp_USBMemory_Used = value;
            }
        }

        /// <summary>
        /// プロパティ ：FP USB空き容量
        /// </summary>
        public string FP_UsbMemoryNotUsed
        {
            get
            {
                return _fp_USBMemory_NotUsed;
            }
            set
            {
                // Free capacity kept as text.
                _fp_USBMemory_NotUsed = value;
            }
        }

        /// <summary>
        /// プロパティ ：FP USB状態
        /// </summary>
        public string FP_UsbMemoryStatus
        {
            get
            {
                return _fp_USBMemory_Status;
            }
            set
            {
                // Status kept as text.
                _fp_USBMemory_Status = value;
            }
        }

        #endregion // FPコンテンツ処理 プロパティ

        #region // EWS対応専用プロパティ

        /// <summary>
        /// EWS対応同時接続制限プロパティー
        /// </summary>
        public bool EWSRigistSupport
        {
            // Defaults to true, with no change tracking.
            get { return _ewsSupportFlag; }
            set { _ewsSupportFlag = value; }
        }

        /// <summary>
        /// 有効/無効カメラプロパティー
        /// </summary>
        public bool ValidNetworkCamera
        {
            // Defaults to false. The camera fields below are plain storage.
            get { return _validNetworkCamera; }
            set { _validNetworkCamera = value; }
        }

        /// <summary>
        /// ネットワークカメラアドレスプロパティー
        /// </summary>
        public string NetworkCameraIP
        {
            // Kept as a string, not an IPAddress, so no format check happens here.
            get { return _networkCamera_IP; }
            set { _networkCamera_IP = value; }
        }

        /// <summary>
        /// ネットワークカメラユーザプロパティー
        /// </summary>
        public string NetworkCameraUserName
        {
            // Starts as an empty string.
            get { return _networkCamera_User; }
            set { _networkCamera_User = value; }
        }

        /// <summary>
        /// ネットワークカメラパスワードプロパティー
        /// </summary>
        public string NetworkCameraPassword
        {
            // Starts as an empty string and is stored as given.
            get { return _networkCamera_Pass; }
            set { _networkCamera_Pass = value; }
        }

        /// <summary>
        /// ネットワークカメラ　ターゲットＩＤプロパティー
        /// </summary>
        public Guid NetworkCameraTargetID
        {
            // Starts as ClsBRIRORENDefine.NEW_SESSION_ID until a target is assigned.
            get { return _networkCamera_TargetID; }
            set { _networkCamera_TargetID = value; }
        }

        /// <summary>
        /// ネットワークカメラ　判定設定プロパティー
        /// </summary>
        public CameraJudgmentSettings NetworkCameraJudgment
        {
            get { return _networkCamera_Judgment; }
            // Starts as a fresh CameraJudgmentSettings. The setter stores whatever it receives,
            // including null.
            set { _networkCamera_Judgment = value; }
        }

        /// <summary>
        /// ネットワークカメラ判定プロパティー
        /// </summary>
        public bool DefaultNetworkCameraSetting
        {
            get { return _defaultNetworkCameraSetting; }
            // Defaults to false.
            set { _defaultNetworkCameraSetting = value; }
        }

        /// <summary>
        /// デジタルリンクボックス　有効無効プロパティー
        /// </summary>
        public bool ValidDigitalLinkBox
        {
            get { return _validDigitalLinkBox; }
            // Defaults to false. The link-box fields below are plain storage.
            set { _validDigitalLinkBox = value; }
        }

        /// <summary>
        /// デジタルリンクボックスアドレスプロパティー
        /// </summary>
        public string DigitalLinkBoxIP
        {
            get { return _digitalLinkBox_IP; }
            // Kept as a string with no format check.
            set { _digitalLinkBox_IP = value; }
        }

        /// <summary>
        /// デジタルリンクボックスユーザプロパティー
        /// </summary>
        public string DigitalLinkBoxUserName
        {
            get { return _digitalLinkBox_User; }
            // Starts as an empty string.
            set { _digitalLinkBox_User = value; }
        }

        /// <summary>
        /// デジタルリンクボックスパスワードプロパティー
        /// </summary>
        public string DigitalLinkBoxPassword
        {
            get { return _digitalLinkBox_Pass; }
            // Starts as an empty string.
            set { _digitalLinkBox_Pass = value; }
        }

        /// <summary>
        /// デジタルリンクボックス　ターゲットＩＤプロパティー
        /// </summary>
        public Guid DigitalLinkBoxTargetID
        {
            get { return _digitalLinkBox_TargetID; }
            // Starts from the same NEW_SESSION_ID as the camera target.
            set { _digitalLinkBox_TargetID = value; }
        }


        /// <summary>
        /// プロパティ ：CommonMapグループⅠＤ設定
        /// </summary>
        public string MapGroupID
        {
            get
            {
                return _mapGroupID;
            }
            set
            {
                // Starts as an empty string. The map layout fields are plain text with no change
                // tracking.
                _mapGroupID = value;
            }
        }

        /// <summary>
        /// プロパティ ：CommonMap設置場所背景アプリ横設定
        /// </summary>
        public string MapGroupBaseW
        {
            get
            {
                return _mapGroupBaseW;
            }
            set
            {
                // Width kept as text.
                _mapGroupBaseW = value;
            }
        }

        /// <summary>
        /// プロパティ ：CommonMap設置場所背景アプリ縦設定
        /// </summary>
        public string MapGroupBaseH
        {
            get
            {
                return _mapGroupBaseH;
            }
            set
            {
                // Height kept as text.
                _mapGroupBaseH = value;
            }
        }

        /// <summary>
        /// プロパティ ：CommonMap設置場所PositionX設定
        /// </summary>
        public string MapPositionX
        {
            get
            {
                return _mapPositionX;
            }
            set
            {
                // X position kept as text.
                _mapPositionX = value;
            }
        }

        /// <summary>
        /// プロパティ ：CommonMap設置場所PositionY設定
        /// </summary>
        public string MapPositionY
        {
            get
            {
                return _mapPositionY;
            }
            set
            {
                // Y position kept as text.
                _mapPositionY = value;
            }
        }

        /// <summary>
        /// プロパティ ：CommonMap設置場所Device選択設定
        /// </summary>
        public bool MapDeviceSelect
        {
            get
            {
                return _mapDeviceSelect;
            }
            set
            {
                // Defaults to true.
                _mapDeviceSelect = value;
            }
        }
               
        /// <summary>
        /// プロパティ：最終取得時間
        /// </summary>
        public DateTime LastUpdateDate
        {
            get
            {
                return _lastUpdateDate;
            }
            set
            {
                // Stored as given. The class never stamps it on its own.
                _lastUpdateDate = value;
            }
        }

        /// <summary>
        /// プロパティ：FPコンテンツ処理 ファン情報取得・格納
        /// </summary>
        /// <param name="index">Fanインデックス値</param>
        public FanStatus Get_FP_FanStatus(int index)
        {
            // Valid indexes run from 0 to 59. Returns null for a slot never set.
            return _fanStatus[index];
        }

        /// <summary>
        /// プロパティ：FPコンテンツ処理 ファン情報取得・格納
        /// </summary>
        /// <param name="index">Fanインデックス値</param>
        /// <param name="value">FP ファン情報</param>
        public void Set_FP_FanStatus(int index, FanStatus value)
        {
            // Stores the reference without a change check or flag.
            _fanStatus[index] = value;        // 各ファンインデックス等は関連付けられているのでアップデート通知は不要
        }  

        /// <summary>
        /// プロパティー:EWS端末 DeviceID
        /// </summary>
        public string EWSDeviceID
        {
            // Starts as the string form of NEW_SESSION_ID.
            get { return _ewsDeviceId; }
            set { _ewsDeviceId = value; }
        }

        /// <summary>
        /// 更新フラグ情報更新処理
        /// </summary>
        /// <param name="value">true:情報更新/false:情報更新しない</param>
        public void UpdateProjData(bool value)
        {
            // Records the passed flag, then decides whether to notify based on the dirty flag.
            _updateProjInfo = value;
            // The event is armed only if some flagged setter or clear ran since the last call.
            // Otherwise UpdateInfoProcFlag is left as it was.
            if (_updateRequestFlag)
            {
                _updateRequestFlag = false;
                // Closing the batch here lets later status setters arm the timer themselves again.
                UpdateInfoProcFlag = false;

                // PropertyChanged then fires about 500 ms later on a thread-pool thread, or later
                // still if another change re-arms the timer first.
                startPropertyChangedTimer();
            }
        }

        /// <summary>
        /// プロパティ : Hot Plugの方法
        /// </summary>
        public EnuHotPlugControlType HotplugControl
        {
            get
            {
                return _hotplugControl;
            }
            set
            {
                // Plain storage with no change tracking.
                _hotplugControl = value;
            }
        }

        #endregion // EWS対応専用プロパティ

        #region // LAN(プロジェクタ)プレビュー

        /// <summary>プレビューイメージプロパティ</summary>
        public Image LANPreviewImage
        {
            get { return _lanPreview; }
            // Stores the reference only. The image is neither copied nor disposed by this class,
            // and Dispose leaves it alone.
            set { _lanPreview = value; }
        }

        /// <summary>プレビュー取得状態プロパティ  0:未接続  1:接続中  2:接続済  3:停止中  9:接続エラー</summary>
        public int LANPreviewStatus
        {
            get { return _lanPreviewStatus; }
            // Plain storage of the status code listed above.
            set { _lanPreviewStatus = value; }
        }

        /// <summary>プレビュー取得エラープロパティ</summary>
        public int LANPreviewErrCount
        {
            get { return _lanPreviewErrCount; }
            // Plain counter. Nothing here resets it.
            set { _lanPreviewErrCount = value; }
        }

        /// <summary>プレビュー グループ幅格納</summary>
        public string PreviewGroupBaseW
        {
            get { return _previewGroupBaseW; }
            // Preview width kept as text.
            set { _previewGroupBaseW = value; }
        }
        /// <summary>プレビュー グループ高さ格納</summary>
        public string PreviewGroupBaseH
        {
            get { return _previewGroupBaseH; }
            // Preview height kept as text.
            set { _previewGroupBaseH = value; }
        }
        /// <summary>プレビュー 表示X位置格納</summary>
        public string PreviewPositionX
        {
            get { return _previewPositionX; }
            // Preview X position kept as text.
            set { _previewPositionX = value; }
        }
        /// <summary>プレビュー 表示Y位置格納</summary>
        public string PreviewPositionY
        {
            get { return _previewPositionY; }
            // Preview Y position kept as text.
            set { _previewPositionY = value; }
        }
        /// <summary>プレビュー 拡大率格納</summary>
        public int LANPreviewExpansion
        {
            get { return _lanPreviewExpansion; }
            // Starts at 1. There is no range check on assignment.
            set { _lanPreviewExpansion = value; }
        }

        /// <summary>ﾌﾟﾛｼﾞｪｸﾀ端末登録ﾁｪｯｸ用に追加 機種ID格納用プロパティー</summary>
        public string ModelID
        {
            get { return _modelID; }
            // Plain storage, separate from ModelName.
            set { _modelID = value; }
        }
        #endregion // LAN(プロジェクタ)プレビュー
        /// <summary>
        /// プロパティ：LCOS情報
        /// </summary>
        public string GeometoryStatus
        {
            get
            { return _geometoryStatus; }
            // Starts as an empty string, with no change tracking.
            set
            { _geometoryStatus = value; }
        }
        /// <summary>
        /// プロパティ：ﾃﾛｯﾌﾟｽﾃｰﾀｽ
        /// </summary>
        public string TelopStatus
        {
            get
            { return _telopStatus; }
            // Starts as an empty string, with no change tracking.
            set
            { _telopStatus = value; }
        }
        /// <summary>
        /// プロパティ：FPコンテンツ名称情報設定
        /// </summary>
        public string FPContentsNameInfo
        {
            get
            {
                return _fpContentsNameInfo;
            }
            set
            {
                // Starts as "---", with no change tracking.
                _fpContentsNameInfo = value;
            }
        }

        /// <summary> プロジェクタの通知をするしないの判断するプロパティ </summary>
        public bool PushNotification
        {
            get
            {
                return _pushNotification;
            }
            // Defaults to false.
            set { _pushNotification = value; }
        }

        /// <summary> プロジェクタのパスワードの設定有無</summary>
        public bool NotSetPassword
        {
            get { return _notSetPassword; }
            // Defaults to false.
            set { _notSetPassword = value; }
        }
        /// <summary>
        /// プロパティ：PJLINK応答時間履歴設定
        /// </summary>
        public void SetPJLinkCommandResponse(System.DateTime updateTime, long response)
        {
            // First fills any empty slots with blank CommandResponse objects, so after the first
            // call all three slots are non-null.
            if (_pjlinkCommandResponseTime[2] == null)
            {
                CommandResponse cr = new CommandResponse();
                _pjlinkCommandResponseTime[2] = cr;
            }
            if (_pjlinkCommandResponseTime[1] == null)
            {
                CommandResponse cr = new CommandResponse();
                _pjlinkCommandResponseTime[1] = cr;
            }
            if (_pjlinkCommandResponseTime[0] == null)
            {
                CommandResponse cr = new CommandResponse();
                _pjlinkCommandResponseTime[0] = cr;
            }

            CommandResponse cres = new CommandResponse();
            cres.UpdateTime = updateTime;
            cres.ResponseTime = response;

            // Shifts the history one place toward the end, dropping the oldest, and puts the new
            // entry at index 0. Trace: t1 gives [t1, blank, blank], then t2 gives [t2, t1, blank],
            // then t3 gives [t3, t2, t1].
            _pjlinkCommandResponseTime[2] = _pjlinkCommandResponseTime[1];
            _pjlinkCommandResponseTime[1] = _pjlinkCommandResponseTime[0];
            _pjlinkCommandResponseTime[0] = cres;
        }

        /// <summary>
        /// プロパティ：PJLINK応答時間履歴取得
        /// </summary>
        public CommandResponse GetPJLinkCommandResponse(int cnt)
        {
            // cnt 0 is the newest and 2 the oldest. Returns null before any Set call and throws
            // IndexOutOfRangeException for cnt outside 0–2.
            return _pjlinkCommandResponseTime[cnt];
        }

        /// <summary>
        /// プロパティ：NTControl応答時間履歴設定
        /// </summary>
        public void SetNTControlCommandResponse(System.DateTime updateTime, long response)
        {
            // Same blank-filling step as the PJLink history, but on its own array.
            if (_ntcontrolCommandResponseTime[2] == null)
            {
                CommandResponse cr = new CommandResponse();
                _ntcontrolCommandResponseTime[2] = cr;
            }
            if (_ntcontrolCommandResponseTime[1] == null)
            {
                CommandResponse cr = new CommandResponse();
                _ntcontrolCommandResponseTime[1] = cr;
            }
            if (_ntcontrolCommandResponseTime[0] == null)
            {
                CommandResponse cr = new CommandResponse();
                _ntcontrolCommandResponseTime[0] = cr;
            }

            CommandResponse cres = new CommandResponse();
            cres.UpdateTime = updateTime;
            cres.ResponseTime = response;

            // Same three-slot shift: the newest entry sits at index 0 and the entry at index 2 is
            // dropped on each call.
            _ntcontrolCommandResponseTime[2] = _ntcontrolCommandResponseTime[1];
            _ntcontrolCommandResponseTime[1] = _ntcontrolCommandResponseTime[0];
            _ntcontrolCommandResponseTime[0] = cres;
        }

        /// <summary>
        /// プロパティ：NTControl応答時間履歴取得
        /// </summary>
        public CommandResponse GetNTControlCommandResponse(int cnt)
        {
            // Same 0–2 index rule. Returns null until the first SetNTControlCommandResponse call.
            return _ntcontrolCommandResponseTime[cnt];
        }

        /// <summary>
        /// プロパティ：応答時間平均設定
        /// </summary>
        public void SetAverageResponseTime(System.DateTime updateTime, long response)
        {
            // Stores the value passed in unchanged; no averaging is done here. Blank filling and
            // shifting match the other two histories.
            if (_averageResponseTime[2] == null)
            {
                CommandResponse cr = new CommandResponse();
                _averageResponseTime[2] = cr;
            }
            if (_averageResponseTime[1] == null)
            {
                CommandResponse cr = new CommandResponse();
                _averageResponseTime[1] = cr;
            }
            if (_averageResponseTime[0] == null)
            {
                CommandResponse cr = new CommandResponse();
                _averageResponseTime[0] = cr;
            }

            CommandResponse cres = new CommandResponse();
            cres.UpdateTime = updateTime;
            cres.ResponseTime = response;

            // After three calls the array holds the three most recent values, newest first.
            _averageResponseTime[2] = _averageResponseTime[1];
            _averageResponseTime[1] = _averageResponseTime[0];
            _averageResponseTime[0] = cres;
        }

        /// <summary>
        /// プロパティ：応答時間平均取得
        /// </summary>
        public CommandResponse GetAverageResponseTime(int cnt)
        {
            // Same 0–2 index rule. Returns null before the first call.
            return _averageResponseTime[cnt];
        }

        /// <summary>
        /// プロパティ：ルート情報(Route)
        /// </summary>
        public int RouteMaxHopID
        {
            get { return _routeMaxHopID; }
            // Plain storage that starts at 0.
            set { _routeMaxHopID = value; }
        }

        /// <summary>
        /// プロパティ：ルート情報(Route)
        /// </summary>
        public List<TracertEntry> LstRouteEntry
        {
            // The getter returns the live list, so callers that add entries change this object's
            // route data. The setter replaces the whole list and may store null.
            get { return _lstRouteEntry; }
            set { _lstRouteEntry = value; }
        }

        /// <summary>
        /// アクセス接続待ち格納プロパティ
        /// </summary>
        public string ConnectAccessWaitTime
        {
            // Starts as an empty string and is stored as given.
            get { return _connectAccessWaitTime; }
            set { _connectAccessWaitTime = value; }
        }
        #endregion // プロパティ

        /// <summary>ﾘｿｰｽの解放処理</summary>
        /// <remarks>
        ///  以下のタイマは、FanStatusクラスのプロパティであるClsProjectorInfo
        ///  を操作するので解放する必要がある。
        ///   ・ClsProjectorInfo#_propertyChangedTimer
        /// </remarks>
        public void Dispose()
        {
            // After this, timer-arming calls do nothing until CreatePropertyChangeTimer builds a
            // new timer. A callback already queued may still raise PropertyChanged once.
            if (_propertyChangedTimer != null)
            {
                _propertyChangedTimer.Dispose();
                // startPropertyChangedTimer and CreatePropertyChangeTimer both test this null.
                // Calling Dispose twice is therefore harmless.
                _propertyChangedTimer = null;
            }
        }
    }
}

/*
 * Declares the program's shared data carriers. Each class is a set of public properties over
 * private fields, and no class has any logic beyond get and set. The five empty List subclasses
 * only give a named type to a list of one item class. Behaviour therefore comes only from field
 * initializers, which set what a fresh object reports before anything is assigned, and from
 * attributes: EWSInformation and ClsLightIDInformation are Serializable, and the CUKWebAccount and
 * session classes map members to fixed wire names through DataContract and DataMember. Nothing
 * here validates, converts or copies what callers store.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BRIROREN
{
    /// <summary>
    /// ファイルリストデータ格納クラス
    /// </summary>
    public class FPContentsFileInfo
    {
        /// <summary>
        /// A plain int with no initializer, so a fresh object reports index 0. Nothing here checks
        /// that the number matches the item's position in any list. The class has no change
        /// notification, so a control bound to it does not see values assigned later in code.
        /// </summary>
        private int _filelistIndex;

        /// <summary>
        /// FilelistIndex
        /// </summary>
        public int FilelistIndex
        {
            get { return _filelistIndex; }
            set { _filelistIndex = value; }
        }

        /// <summary>
        /// The selection flag is false until set. The setter stores any value without side effects.
        /// </summary>
        private bool _filelistSelect;

        /// <summary>
        /// FilelistSelect
        /// </summary>
        public bool FilelistSelect
        {
            get { return _filelistSelect; }
            set { _filelistSelect = value; }
        }

        /// <summary>
        /// ScheduleListNo, SendGroup and ListNo are strings with no initializer, so they are null
        /// rather than empty until assigned. Comparisons against them must allow for null.
        /// </summary>
        private string _scheduleListNo;

        /// <summary>
        /// ScheduleListNo
        /// </summary>
        public string ScheduleListNo
        {
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }

        private string _sendGroup;

        /// <summary>
        /// SendGroup
        /// </summary>
        public string SendGroup
        {
            get { return _sendGroup; }
            set { _sendGroup = value; }
        }

        private string _listNo;

        /// <summary>
        /// ListNo
        /// </summary>
        public string ListNo
        {
            get { return _listNo; }
            set { _listNo = value; }
        }

        private string _filePath;

        /// <summary>
        /// FilePath
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        private string _playbackTime;

        /// <summary>
        /// PlaybackTime
        /// </summary>
        public string PlaybackTime
        {
            get { return _playbackTime; }
            set { _playbackTime = value; }
        }

        /// <summary>
        /// This is the only field in the class with an initializer, so a new object already holds
        /// an empty list and callers can Add without a null check. The setter stores the caller's
        /// list by reference, so later changes to that list show up here, and assigning null makes
        /// the property null.
        /// </summary>
        private List<string> _invalidIndexList = new List<string>();

        /// <summary>
        /// InvalidIndexList
        /// </summary>
        public List<string> InvalidIndexList
        {
            get { return _invalidIndexList; }
            set { _invalidIndexList = value; }
        }

        /// <summary>
        /// A plain flag that starts false. This class does nothing with it, so any removal it marks
        /// is carried out by the code that reads it.
        /// </summary>
        private bool _Delete;

        /// <summary>
        /// Delete
        /// </summary>
        public bool Delete
        {
            get { return _Delete; }
            set { _Delete = value; }
        }

        /// <summary>
        /// SingleMulti, MasterSlave and SlaveNo are free text with no allowed set of values
        /// enforced here. Whatever a caller stores is kept unchanged, including null.
        /// </summary>
        private string _singleMulti;

        /// <summary>
        /// SingleMulti
        /// </summary>
        public string SingleMulti
        {
            get { return _singleMulti; }
            set { _singleMulti = value; }
        }

        private string _masterSlave;

        /// <summary>
        /// MasterSlave
        /// </summary>
        public string MasterSlave
        {
            get { return _masterSlave; }
            set { _masterSlave = value; }
        }

        private string _slaveNo;

        /// <summary>
        /// SlaveNo
        /// </summary>
        public string SlaveNo
        {
            get { return _slaveNo; }
            set { _slaveNo = value; }
        }

        /// <summary>
        /// The number is kept as a string, so leading zeros or non-digit text survive exactly as
        /// given. ClsLightIDInformation keeps a number in several separate text forms instead.
        /// </summary>
        private string _lightIDNumber;

        /// <summary>
        /// LightIDNumber
        /// </summary>
        public string LightIDNumber
        {
            get { return _lightIDNumber; }
            set { _lightIDNumber = value; }
        }

        /// <summary>
        /// The backing field is named _portrait while the property is PortraitMode. The value is
        /// false until set.
        /// </summary>
        private bool _portrait;

        /// <summary>
        /// PortraitMode
        /// </summary>
        public bool PortraitMode
        {
            get { return _portrait; }
            set { _portrait = value; }
        }
    }

    /// <summary>
    /// ネットワーク解析ツールグループ格納クラス
    /// </summary>
    public class ClsNetworkAnalysisGroupInfo
    {
        /// <summary>
        /// Unlike FPContentsFileInfo, every string field in this class starts as string.Empty. A
        /// fresh group therefore never returns null for Name, RouterName, Index, EwsGuid,
        /// ParentEwsGuid or ParentEwsName unless null is assigned.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// グループ名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The value is a plain string, not an IPAddress, so nothing checks the format described in
        /// the summary when it is assigned.
        /// </summary>
        private string _routerName = string.Empty;

        /// <summary>
        /// 紐つくルーターを10進数で指定（255.255.255.255固定）
        /// </summary>
        public string RouterName
        {
            get { return _routerName; }
            set { _routerName = value; }
        }

        private string _index = string.Empty;

        /// <summary>
        /// kintone上のリスト番号
        /// </summary>
        public string Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// This id and ParentEwsGuid are free strings. A group is linked to its parent only by a
        /// caller storing matching text in the child's ParentEwsGuid. Nothing here checks that the
        /// parent exists or that following parents never loops back.
        /// </summary>
        private string _ewsGuid = string.Empty;

        /// <summary>
        /// GUID（kintone上のリスト番号+グループ名）id
        /// </summary>
        public string EwsGuid
        {
            get { return _ewsGuid; }
            set { _ewsGuid = value; }
        }

        /// <summary>
        /// No initializer, so a new group reports 0, which is the device value the summary gives.
        /// </summary>
        private int _category;

        /// <summary>
        /// デバイス 0：投写機
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }

        private string _parentGroupGuid = string.Empty;

        /// <summary>
        /// 親グループのGUID（kintone上のリスト番号+グループ名）parentid
        /// </summary>
        public string ParentEwsGuid
        {
            get { return _parentGroupGuid; }
            set { _parentGroupGuid = value; }
        }

        private string _parentGroupName = string.Empty;

        /// <summary>
        /// 親グループのグループ名
        /// </summary>
        public string ParentEwsName
        {
            get { return _parentGroupName; }
            set { _parentGroupName = value; }
        }

        /// <summary>
        /// Both projector lists have no initializer and are null until assigned, so callers must
        /// set a list before adding to it or iterating it. The two are separate references, and
        /// nothing keeps the current list a subset of the total list.
        /// </summary>
        private List<ClsProjectorInfo> _totalLstProjectorInfo;

        /// <summary>
        /// 配下の全プロジェクター情報格納リスト
        /// </summary>
        public List<ClsProjectorInfo> TotalLstProjectorInfo
        {
            get { return _totalLstProjectorInfo; }
            set { _totalLstProjectorInfo = value; }
        }

        private List<ClsProjectorInfo> _currentLstProjectorInfo;

        /// <summary>
        /// 配下の現在稼働中のプロジェクター情報格納リスト
        /// </summary>
        public List<ClsProjectorInfo> CurrentLstProjectorInfo
        {
            get { return _currentLstProjectorInfo; }
            set { _currentLstProjectorInfo = value; }
        }

        /// <summary>
        /// Plain ints that start at 0, with no range check. Any accumulation or reset is done by
        /// the code that writes them.
        /// </summary>
        private int _responseTimeTotal;

        /// <summary>
        /// 配下の全プロジェクターの逐次疎通用格納バッファ
        /// </summary>
        public int ResponseTimeTotal
        {
            get { return _responseTimeTotal; }
            set { _responseTimeTotal = value; }
        }

        private int _responseTimeCurrent;

        /// <summary>
        /// 配下の稼働中プロジェクターの逐次疎通用格納バッファ
        /// </summary>
        public int ResponseTimeCurrent
        {
            get { return _responseTimeCurrent; }
            set { _responseTimeCurrent = value; }
        }

        /// <summary>
        /// The field has no initializer, so it starts at the zero value of EnuErrorStates. Which
        /// state that is depends on how that enum is declared.
        /// </summary>
        private EnuErrorStates _status;
        /// <summary>
        /// グループ内投写機の最悪状態
        /// </summary>
        public EnuErrorStates Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    /// <summary>
    /// EWS情報クラス
    /// </summary>
    [Serializable]
    public class EWSInformation
    {
        /// <summary>
        /// The class is marked Serializable, so field-based runtime serializers such as
        /// BinaryFormatter write these private field names, not the property names. Renaming a
        /// field breaks reading data written earlier with such a serializer. Every string starts
        /// null.
        /// </summary>
        private string _projectorName;

        /// <summary>
        /// プロジェクター名称.
        /// </summary>
        public string ProjectorName
        {
            get { return _projectorName; }
            set { _projectorName = value; }
        }

        private string _ipAddress;

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        private string _modelName;

        /// <summary>
        /// 型式.
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        private string _serialNumber;

        /// <summary>
        /// シリアルナンバー.
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        /// <summary>
        /// The three flags are independent and all start false. Nothing makes them exclusive, so
        /// one object can report error, warning and information at the same time.
        /// </summary>
        private bool _isExistError;

        /// <summary>
        /// 異常発生フラグ
        /// </summary>
        public bool IsExistError
        {
            get { return _isExistError; }
            set { _isExistError = value; }
        }

        private bool _isExistWarning;

        /// <summary>
        /// 注意発生フラグ
        /// </summary>
        public bool IsExistWarning
        {
            get { return _isExistWarning; }
            set { _isExistWarning = value; }
        }

        private bool _isExistInformation;

        /// <summary>
        /// 情報発生フラグ
        /// </summary>
        public bool IsExistInformation
        {
            get { return _isExistInformation; }
            set { _isExistInformation = value; }
        }
    }

    /// <summary>
    /// ライトID関連情報クラス
    /// </summary>
    [Serializable]
    public class ClsLightIDInformation
    {
        /// <summary>
        /// The class is serializable like EWSInformation, so its field names matter to field-based
        /// serializers. Every member is a string with no initializer and starts null. Numeric parts
        /// such as sizes and the ID number are neither parsed nor checked here.
        /// </summary>
        private string _idSeries;

        /// <summary>
        /// ID系列
        /// </summary>
        public string IDSeries
        {
            get { return _idSeries; }
            set { _idSeries = value; }
        }

        /// <summary>
        /// Issue and expiry dates are text, not DateTime, so their format and any check that expiry
        /// follows issue are left to callers.
        /// </summary>
        private string _issueDate;

        /// <summary>
        /// 発⾏年月⽇
        /// </summary>
        public string IssueDate
        {
            get { return _issueDate; }
            set { _issueDate = value; }
        }

        private string _expirationDate;

        /// <summary>
        /// 有効期限
        /// </summary>
        public string ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        private string _managedNumber;

        /// <summary>
        /// 管理番号
        /// </summary>
        public string ManagedNumber
        {
            get { return _managedNumber; }
            set { _managedNumber = value; }
        }

        private string _standardType;

        /// <summary>
        /// 規格識別
        /// </summary>
        public string StandardType
        {
            get { return _standardType; }
            set { _standardType = value; }
        }

        private string _idType;

        /// <summary>
        /// ID種類情報
        /// </summary>
        public string IDType
        {
            get { return _idType; }
            set { _idType = value; }
        }

        /// <summary>
        /// The decimal, binary and hexadecimal forms of the ID number, each with and without CRC,
        /// are six separate fields. Setting one does not update the others, so a caller that
        /// changes the number must rewrite every form to keep them in agreement.
        /// </summary>
        private string _lightIDNum_dec;

        /// <summary>
        /// ライトID番号（10進数）
        /// </summary>
        public string LightIDNumDec
        {
            get { return _lightIDNum_dec; }
            set { _lightIDNum_dec = value; }
        }

        private string _syncAvoidDummy;

        /// <summary>
        /// 同期回避ダミー
        /// </summary>
        public string SyncAvoidDummy
        {
            get { return _syncAvoidDummy; }
            set { _syncAvoidDummy = value; }
        }
        
        /// <summary>
        /// TotalFrameSize, FrameSize and PreambleSize are strings, so no arithmetic relation among
        /// the three lengths is enforced here.
        /// </summary>
        private string _totalFrameSize;

        /// <summary>
        /// ライトID全体の長さ
        /// </summary>
        public string TotalFrameSize
        {
            get { return _totalFrameSize; }
            set { _totalFrameSize = value; }
        }

        private string _frameSize;

        /// <summary>
        /// ライトID番号の長さ
        /// </summary>
        public string FrameSize
        {
            get { return _frameSize; }
            set { _frameSize = value; }
        }

        private string _preambleSize;

        /// <summary>
        /// プリアンブルの長さ
        /// </summary>
        public string PreambleSize
        {
            get { return _preambleSize; }
            set { _preambleSize = value; }
        }

        private string _lightIDNum_bin;

        /// <summary>
        /// ライトID番号（2進数）
        /// </summary>
        public string LightIDNumBin
        {
            get { return _lightIDNum_bin; }
            set { _lightIDNum_bin = value; }
        }

        private string _lightIDNum_binCRC;

        /// <summary>
        /// ライトID番号（2進数） CRC付
        /// </summary>
        public string LightIDNumBinCRC
        {
            get { return _lightIDNum_binCRC; }
            set { _lightIDNum_binCRC = value; }
        }

        private string _lightIDNum_hex;

        /// <summary>
        /// ライトID番号（16進数）
        /// </summary>
        public string LightIDNumHex
        {
            get { return _lightIDNum_hex; }
            set { _lightIDNum_hex = value; }
        }

        private string _lightIDNum_hexCRC;

        /// <summary>
        /// ライトID番号（16進数） CRC付
        /// </summary>
        public string LightIDNumHexCRC
        {
            get { return _lightIDNum_hexCRC; }
            set { _lightIDNum_hexCRC = value; }
        }

        /// <summary>
        /// The company, product number, product name and manufacturer data are independent free
        /// strings, and none is derived from the ID number fields.
        /// </summary>
        private string _companyName;

        /// <summary>
        /// 会社名識別情報
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        private string _productNumber;

        /// <summary>
        /// 製品番号識別情報
        /// </summary>
        public string ProductNumber
        {
            get { return _productNumber; }
            set { _productNumber = value; }
        }

        private string _productName;

        /// <summary>
        /// 製品名
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        private string _manufactureNumber;

        /// <summary>
        /// 製造者固有データ
        /// </summary>
        public string ManufactureNumber
        {
            get { return _manufactureNumber; }
            set { _manufactureNumber = value; }
        }
        
        /// <summary>
        /// The field is named _lightIDOn while the property is LightIDOnOff. It is a string rather
        /// than a bool, so the texts that mean on and off are decided by callers.
        /// </summary>
        private string _lightIDOn;

        /// <summary>
        /// ライトIDオンオフ
        /// </summary>
        public string LightIDOnOff
        {
            get { return _lightIDOn; }
            set { _lightIDOn = value; }
        }
    }

    /// <summary>
    /// An empty subclass of List&lt;FPContentListInfo&gt;. It adds no members, so it behaves
    /// exactly like the generic list and only gives it a name. FPDeviceList, FPTelopManagementList,
    /// TelopList and FPTelopDeviceList follow the same pattern for their item types.
    /// </summary>
    public class FPContentManagementList : List<FPContentListInfo>
    {
    }

    /// <summary>
    /// 情報表示コンテンツリスト格納クラス
    /// </summary>
    public class FPContentListInfo
    {
        /// <summary>
        /// The sequence number is an int, but ScheduleListNo below is a string, so the two cannot
        /// be compared without conversion.
        /// </summary>
        private int _contentListNo;

        /// <summary>
        /// 情報表示コンテンツ連番
        /// </summary>
        public int ContentNo
        {
            get { return _contentListNo; }
            set { _contentListNo = value; }
        }

        private string _contentListBaseName;

        /// <summary>
        /// 情報表示コンテンツ名
        /// </summary>
        public string ContentListBaseName
        {
            get { return _contentListBaseName; }
            set { _contentListBaseName = value; }
        }

        /// <summary>
        /// The base name and the changed name are kept side by side and both start null. Nothing
        /// here copies one into the other when either is set.
        /// </summary>
        private string _contentListChangedName;

        /// <summary>
        /// 変更後の情報表示コンテンツ名
        /// </summary>
        public string ContentListChangedName
        {
            get { return _contentListChangedName; }
            set { _contentListChangedName = value; }
        }

        private string _scheduleListNo;

        /// <summary>
        /// スケジュール設定連番
        /// </summary>
        public string ScheduleListNo
        {
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }

        /// <summary>
        /// This class has the same property names as FPContentsFileInfo for index, path, playback
        /// time, light ID and portrait, but the two are unrelated types. Moving data between them
        /// means copying field by field.
        /// </summary>
        private int _filelistIndex;

        /// <summary>
        /// ファイルリスト順序
        /// </summary>
        public int FilelistIndex
        {
            get { return _filelistIndex; }
            set { _filelistIndex = value; }
        }

        private string _filePath;

        /// <summary>
        /// ファイル名(パス付き)
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Playback time is text, so its unit and format are not fixed by this class.
        /// </summary>
        private string _playbackTime;

        /// <summary>
        /// 再生時間
        /// </summary>
        public string PlaybackTime
        {
            get { return _playbackTime; }
            set { _playbackTime = value; }
        }

        private string _lightIDNumber;

        /// <summary>
        /// ライトID番号
        /// </summary>
        public string LightIDNumber
        {
            get { return _lightIDNumber; }
            set { _lightIDNumber = value; }
        }

        private bool _portrait;

        /// <summary>
        /// ポートレート
        /// </summary>
        public bool PortraitMode
        {
            get { return _portrait; }
            set { _portrait = value; }
        }
    }

    /// <summary>
    /// 情報表示装置リスト格納クラス
    /// </summary>
    public class FPDeviceList : List<FPDeviceInfo>
    {
    }

    /// <summary>
    /// 情報表示装置情報格納クラス
    /// </summary>
    public class FPDeviceInfo
    {
        /// <summary>
        /// The device number is an int that starts at 0. Every string in this class has no
        /// initializer and starts null.
        /// </summary>
        private int _deviceListNo;

        /// <summary>
        /// 装置連番
        /// </summary>
        public int DeviceListNo
        {
            get { return _deviceListNo; }
            set { _deviceListNo = value; }
        }

        private string _deviceName;

        /// <summary>
        /// 装置名
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }

        /// <summary>
        /// The address is plain text, not System.Net.IPAddress, so it is not checked when assigned.
        /// </summary>
        private string _deviceIP;

        /// <summary>
        /// 装置IPアドレス
        /// </summary>
        public string DeviceIP
        {
            get { return _deviceIP; }
            set { _deviceIP = value; }
        }

        private string _scheduleNo;

        /// <summary>
        /// スケジュール設定連番
        /// </summary>
        public string ScheduleNo
        {
            get { return _scheduleNo; }
            set { _scheduleNo = value; }
        }

        private string _currentStatus;

        /// <summary>
        /// 現在再生状況
        /// </summary>
        public string CurrentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }

        private string _contentListName;

        /// <summary>
        /// コンテンツ一覧名
        /// </summary>
        public string ContentListName
        {
            get { return _contentListName; }
            set { _contentListName = value; }
        }

        private string _playbackMode;

        /// <summary>
        /// 再生モード
        /// </summary>
        public string PlaybackMode
        {
            get { return _playbackMode; }
            set { _playbackMode = value; }
        }

        /// <summary>
        /// PlaybackGroup and GroupParent together describe group membership. Nothing here stops two
        /// devices in the same group from both having GroupParent set.
        /// </summary>
        private string _playbackGroup;

        /// <summary>
        /// 再生グループ
        /// </summary>
        public string PlaybackGroup
        {
            get { return _playbackGroup; }
            set { _playbackGroup = value; }
        }

        private bool _groupParent;

        /// <summary>
        /// 親装置設定
        /// </summary>
        public bool GroupParent
        {
            get { return _groupParent; }
            set { _groupParent = value; }
        }

        /// <summary>
        /// Null until assigned, unlike DeviceFileInfo.ProjInfo, which starts with a new
        /// ClsProjectorInfo. Callers must check PJInfo for null before reading its members.
        /// </summary>
        private ClsProjectorInfo _pjinfo;

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        public ClsProjectorInfo PJInfo
        {
            get { return _pjinfo; }
            set { _pjinfo=value; }
        }
    }

    /// <summary>
    /// カメラ判定設定格納クラス
    /// </summary>
    public class CameraJudgmentSettings
    {
        /// <summary>
        /// Point is a struct, so the TopLeft getter returns a copy. Writing settings.TopLeft.X
        /// directly does not compile; a corner must be changed by assigning a whole new Point. A
        /// fresh object has all four corners at (0,0).
        /// </summary>
        private Point _topleft;

        /// <summary>
        /// 左上
        /// </summary>
        public Point TopLeft
        {
            get { return _topleft; }
            set { _topleft = value; }
        }

        /// <summary>
        /// The four corners are stored independently, so nothing guarantees they form a correctly
        /// ordered shape. For example, TopRight may be stored to the left of TopLeft.
        /// </summary>
        private Point _topright;

        /// <summary>
        /// 右上
        /// </summary>
        public Point TopRight
        {
            get { return _topright; }
            set { _topright = value; }
        }

        private Point _bottomleft;

        /// <summary>
        /// 左下
        /// </summary>
        public Point BottomLeft
        {
            get { return _bottomleft; }
            set { _bottomleft = value; }
        }

        private Point _bottomright;

        /// <summary>
        /// 右下
        /// </summary>
        public Point BottomRight
        {
            get { return _bottomright; }
            set { _bottomright = value; }
        }

        /// <summary>
        /// JudgmentLevel and Interval are ints with no range check and start at 0. A caller that
        /// uses Interval as a period cannot rely on it being positive.
        /// </summary>
        private int _judgmentlevel;

        /// <summary>
        /// 検出レベル
        /// </summary>
        public int JudgmentLevel
        {
            get { return _judgmentlevel; }
            set { _judgmentlevel = value; }
        }

        /// <summary>
        /// PowerOnCheck, NoSignalCheck, ValidJudgment and PopupDet all start false.
        /// </summary>
        private bool _poweroncheck;

        /// <summary>
        /// 電源オン状態チェック
        /// </summary>
        public bool PowerOnCheck
        {
            get { return _poweroncheck; }
            set { _poweroncheck = value; }
        }

        private bool _nosignalcheck;

        /// <summary>
        /// 映像信号なしチェック
        /// </summary>
        public bool NoSignalCheck
        {
            get { return _nosignalcheck; }
            set { _nosignalcheck = value; }
        }

        private bool _validjudgment;

        /// <summary>
        /// 画面表示有効判定
        /// </summary>
        public bool ValidJudgment
        {
            get { return _validjudgment; }
            set { _validjudgment = value; }
        }

        private int _interval;

        /// <summary>
        /// 比較間隔
        /// </summary>
        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// The image data is held as a string rather than a byte array or Image, so its encoding is
        /// set by the code that writes and reads it.
        /// </summary>
        private string _imagedata;

        /// <summary>
        /// イメージデータ
        /// </summary>
        public string ImageData
        {
            get { return _imagedata; }
            set { _imagedata = value; }
        }

        private DioSetting _diosetting;

        /// <summary>
        /// カメラDIO設定
        /// </summary>
        public DioSetting CameraDioSetting
        {
            get { return _diosetting; }
            set { _diosetting = value; }
        }

        /// <summary>
        /// Size is a struct like Point, so the same whole-value assignment rule applies. A new
        /// object reports a size of 0 by 0.
        /// </summary>
        private Size _imageSize;

        /// <summary>
        /// 画面表示有効判定中の解析画像サイズ
        /// </summary>
        public Size ImageSize
        {
            get { return _imageSize; }
            set { _imageSize = value; }
        }

        /// <summary>
        /// This is the only flag in the class that starts true. A settings object created with new
        /// and not otherwise filled has the person mask on while every other check is off.
        /// </summary>
        private bool _personDetMask = true;

        /// <summary>
        /// 人物検知有効マスク設定
        /// </summary>
        public bool PersonDetMask
        {
            get { return _personDetMask; }
            set { _personDetMask = value; }
        }

        private bool _popupDet;

        /// <summary>
        /// ポップアップ表示検出マスク判定
        /// </summary>
        public bool PopupDet
        {
            get { return _popupDet; }
            set { _popupDet = value; }
        }

    }

    /// <summary>
    /// マップ表示設定格納クラス
    /// </summary>
    public class MapImageSetting
    {
        /// <summary>
        /// Selected starts true, so a new entry counts as shown until it is cleared. The error
        /// status starts at the enum's zero value.
        /// </summary>
        private bool _selected = true;

        /// <summary>
        /// 表示
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        private EnuErrorStates errStatus;
        /// <summary>
        /// エラー状態
        /// </summary>
        public EnuErrorStates ErrStatus
        {
            get { return errStatus; }
            set { errStatus = value; }
        }
    }

    /// <summary>
    /// 一括登録ファイル用
    /// </summary>
    public class DeviceFileInfo
    {
        /// <summary>
        /// Every string in this class starts empty and both flags start false, so an entry filled
        /// only in part still returns non-null text.
        /// </summary>
        private bool _select = false;
        /// <summary>
        /// 選択するか
        /// </summary>
        public bool Select
        {
            get { return _select; }
            set { _select=value; }
        }

        private string _ipaddress = string.Empty;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }

        private string _username = string.Empty;
        /// <summary>
        /// User Name
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Password and PJLinkPassword are separate values, and setting one does not affect the
        /// other.
        /// </summary>
        private string _password = string.Empty;
        /// <summary>
        /// EWS Password
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _pjlinkpassword = string.Empty;
        /// <summary>
        /// PJLink Password
        /// </summary>
        public string PJLinkPassword
        {
            get { return _pjlinkpassword; }
            set { _pjlinkpassword = value; }
        }

        private bool _ewsregisutallow = false;
        /// <summary>
        /// EWS登録を許可するか
        /// </summary>
        public bool EWSRegistAllow
        {
            get { return _ewsregisutallow; }
            set { _ewsregisutallow = value; }
        }

        /// <summary>
        /// Initialized with a new ClsProjectorInfo, so ProjInfo is not null on a fresh object and
        /// each DeviceFileInfo gets its own instance. Assigning one object's ProjInfo to another
        /// makes the two share it.
        /// </summary>
        private ClsProjectorInfo _projinfo = new ClsProjectorInfo();
        /// <summary>
        /// プロジェクタ情報
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get { return _projinfo; }
            set { _projinfo = value; }
        }
    }

    /// <summary>
    /// テロップ情報リスト格納クラス
    /// </summary>
    public class FPTelopManagementList : List<TelopDistributionInfo>
    {
    }

    /// <summary>
    ///テロップ情報格納クラス
    /// </summary>
    public class TelopDistributionInfo
    {
        /// <summary>
        /// SelectedFont and InputText are the only strings in this class, and both have no
        /// initializer, so they are null until set. Every other member has an explicit default or
        /// starts at 0.
        /// </summary>
        private string _selectedFont;

        /// <summary>
        /// フォントの名前
        /// <summary>
        public string SelectedFont
        {
            get { return _selectedFont; }
            set { _selectedFont = value; }
        }

        /// <summary>
        /// A new object starts with large white text, scrolling on at the middle position and
        /// normal speed, 999 repeats with no wait, BackGroundPosition_Under true, and a black
        /// background with transparency 0.
        /// </summary>
        private bool _charSize_Large = true;

        /// <summary>
        /// 大：True
        /// 中：False
        /// <summary>
        public bool CharSize_Large
        {
            get { return _charSize_Large; }
            set { _charSize_Large = value; }
        }

        /// <summary>
        /// Color is a struct, so reading CharColor gives a copy. Changing the colour means
        /// assigning a new Color value.
        /// </summary>
        private Color _charColor = Color.White;

        /// <summary>
        /// フォントの色
        /// <summary>
        public Color CharColor
        {
            get { return _charColor; }
            set { _charColor = value; }
        }

        private bool _scrollDisplay = true;

        /// <summary>
        /// スクロール表示のオンオフ
        /// オン：true
        /// オフ：false
        /// <summary>
        public bool ScrollDisplay
        {
            get { return _scrollDisplay; }
            set { _scrollDisplay = value; }
        }

        private TelopScrollPosition _scrollPosition = TelopScrollPosition.Middle;
	
	    /// <summary>
        /// スクロールの位置
        /// <summary>
        public TelopScrollPosition ScrollPosition
        {
            get { return _scrollPosition; }
            set { _scrollPosition = value; }
        }
	
        private TelopScrollSpeed _scrollSpeed = TelopScrollSpeed.Normal;

        /// <summary>
        /// スクロール速度
        /// <summary>
        public TelopScrollSpeed ScrollSpeed
        {
            get { return _scrollSpeed; }
            set { _scrollSpeed = value; }
        }

        /// <summary>
        /// 999 is only the starting value. No bound is enforced, so 0 or a negative count is stored
        /// as given.
        /// </summary>
        private int _scrollRepeatNum = 999;

        /// <summary>
        /// 繰り返し回数
        /// <summary>
        public int ScrollRepeatNum
        {
            get { return _scrollRepeatNum; }
            set { _scrollRepeatNum = value; }
        }

        /// <summary>
        /// No initializer, so the wait between repeats starts at 0. Its unit is not fixed by this
        /// class.
        /// </summary>
        private int _scrollRepeatWaitTime;

        /// <summary>
        /// 繰り返し待ち時間
        /// <summary>
        public int ScrollRepeatWaitTime
        {
            get { return _scrollRepeatWaitTime; }
            set { _scrollRepeatWaitTime = value; }
        }

        private bool _backGroundPosition_Under = true;

        /// <summary>
        /// 背景位置
        /// 上：True
        /// 下：False
        /// <summary>
        public bool BackGroundPosition_Under
        {
            get { return _backGroundPosition_Under; }
            set { _backGroundPosition_Under = value; }
        }

        /// <summary>
        /// Transparency starts at 0 and has no range check, so any int is stored unchanged.
        /// </summary>
        private int _backGroundTransmit;

        /// <summary>
        /// 背景透明度
        /// <summary>
        public int BackGroundTransmit
        {
            get { return _backGroundTransmit; }
            set { _backGroundTransmit = value; }
        }

        private Color _backGroundColor = Color.Black;

        /// <summary>
        /// 背景色
        /// <summary>
        public Color BackGroundColor
        {
            get { return _backGroundColor; }
            set { _backGroundColor = value; }
        }

        private string _inputText;

        /// <summary>
        /// テキストエリア
        /// <summary>
        public string InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }
    }

    /// <summary>
    /// The same named-list pattern as FPContentManagementList, here for TelopInfo items.
    /// </summary>
    public class TelopList : List<TelopInfo>
    {
    }

    /// <summary>
    /// Pairs a telop entry's identity (number, names, schedule, file) with its display settings.
    /// Unlike FPContentListInfo, most strings here start empty; only ContentListBaseName starts
    /// null.
    /// </summary>
    public class TelopInfo
    {
        private int _contentListNo;

        /// <summary>
        /// テロップ配信連番
        /// </summary>
        public int ContentNo
        {
            get { return _contentListNo; }
            set { _contentListNo = value; }
        }

        private string _contentListBaseName;

        /// <summary>
        /// テロップ配信名
        /// </summary>
        public string ContentListBaseName
        {
            get { return _contentListBaseName; }
            set { _contentListBaseName = value; }
        }

        private string _contentListChangedName = string.Empty;

        /// <summary>
        /// テロップ配信名(変更後)
        /// </summary>
        public string ContentListChangedName
        {
            get { return _contentListChangedName; }
            set { _contentListChangedName = value; }
        }

        private string _scheduleListNo = string.Empty;

        /// <summary>
        /// スケジュール設定連番
        /// </summary>
        public string ScheduleListNo
        {
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }

        private int _filelistIndex;

        /// <summary>
        /// ファイルリスト順序
        /// </summary>
        public int FilelistIndex
        {
            get { return _filelistIndex; }
            set { _filelistIndex = value; }
        }

        private string _filePath = string.Empty;

        /// <summary>
        /// ファイル名(パス付き)
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// The property has the same name as its type, which C# allows. Each TelopInfo starts with
        /// its own new settings object carrying that class's defaults, so the property is not null
        /// on a fresh entry. Assigning another entry's settings object makes the two share it.
        /// </summary>
        private TelopDistributionInfo _telopInfo = new TelopDistributionInfo();

        /// <summary>
        /// テロップ情報
        /// </summary>
        public TelopDistributionInfo TelopDistributionInfo
        {
            get { return _telopInfo; }
            set { _telopInfo = value; }
        }
    }

    /// <summary>
    /// テロップ情報表示装置リスト格納クラス
    /// </summary>
    public class FPTelopDeviceList : List<FPTelopDeviceInfo>
    {
    }

    /// <summary>
    /// テロップ情報表示装置情報格納クラス
    /// </summary>
    public class FPTelopDeviceInfo
    {
        /// <summary>
        /// Holds the same first six members as FPDeviceInfo but has no playback mode, group or
        /// parent flag. The two are separate types, so code that handles both cannot pass one where
        /// the other is expected.
        /// </summary>
        private int _deviceListNo;

        /// <summary>
        /// 装置連番
        /// </summary>
        public int DeviceListNo
        {
            get { return _deviceListNo; }
            set { _deviceListNo = value; }
        }

        private string _deviceName;

        /// <summary>
        /// 装置名
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }

        private string _deviceIP;

        /// <summary>
        /// 装置IPアドレス
        /// </summary>
        public string DeviceIP
        {
            get { return _deviceIP; }
            set { _deviceIP = value; }
        }

        private string _scheduleNo;

        /// <summary>
        /// スケジュール設定連番
        /// </summary>
        public string ScheduleNo
        {
            get { return _scheduleNo; }
            set { _scheduleNo = value; }
        }

        private string _currentStatus;

        /// <summary>
        /// 現在再生状況
        /// </summary>
        public string CurrentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }

        private string _contentListName;

        /// <summary>
        /// コンテンツ一覧名
        /// </summary>
        public string ContentListName
        {
            get { return _contentListName; }
            set { _contentListName = value; }
        }

        /// <summary>
        /// Null until assigned, like PJInfo in FPDeviceInfo, so readers must check it first.
        /// </summary>
        private ClsProjectorInfo _pjinfo;

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        public ClsProjectorInfo PJInfo
        {
            get { return _pjinfo; }
            set { _pjinfo = value; }
        }
    }

    /// <summary>
    /// TV device setting
    /// </summary>
    public class TVChannelInfo
    {
        /// <summary>
        /// Fields declared without an access modifier are private in C#. All six start empty, so a
        /// new channel never returns null text.
        /// </summary>
        string _chName = string.Empty;

        public string ChName
        {
            get { return _chName; }
            set { _chName = value; }
        }

        string _channelNo = string.Empty;

        public string ChannelNo
        {
            get { return _channelNo; }
            set { _channelNo = value; }
        }

        string _analogInfo = string.Empty;

        public string AnalogInfo
        {
            get { return _analogInfo; }
            set { _analogInfo = value; }
        }

        string _airInfo = string.Empty;

        public string AirInfo
        {
            get { return _airInfo; }
            set { _airInfo = value; }
        }

        /// <summary>
        /// The major and minor channel numbers are separate strings. Nothing here combines them or
        /// checks that they are numeric.
        /// </summary>
        string _chNumMajor = string.Empty;

        public string ChNumMajor
        {
            get { return _chNumMajor; }
            set { _chNumMajor = value; }
        }

        string _chNumMinor = string.Empty;

        public string ChNumMinor
        {
            get { return _chNumMinor; }
            set { _chNumMinor = value; }
        }
    }

    /// <summary>
    /// Data for EWS Data Cloning
    /// </summary>
    public class CloningDataModelInfo
    {
		/// <summary>
		/// All five strings start empty. ModelName and BaseModelName are independent, so a model is
		/// linked to a base model only by the text a caller stores.
		/// </summary>
		string _modelID = string.Empty;

        public string ModelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }

        string _derivedInfo = string.Empty;

        public string DerivedInfo
        {
            get { return _derivedInfo; }
            set { _derivedInfo = value; }
        }

        string _resolutionInfo = string.Empty;

        public string ResolutionInfo
        {
            get { return _resolutionInfo; }
            set { _resolutionInfo = value; }
        }

        string _modelName = string.Empty;

        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        string _baseModelName = string.Empty;

        public string BaseModelName
        {
            get { return _baseModelName; }
            set { _baseModelName = value; }
        }
    }

    /// <summary>
    /// Web Account information
    /// </summary>
    [DataContract]
    public class CUKWebAccountInfo
    {
        /// <summary>
        /// Username
        /// </summary>
        [DataMember(Name = "user")]
        public string user { get; set; }
        /// <summary>
        /// Password
        /// </summary>
        [DataMember(Name = "password")]
        public string password { get; set; }
    }

    /// <summary>
    /// Response of login
    /// </summary>
    [DataContract]
    public class CUKWebAccountResponse
    {

        /// <summary>
        /// Result
        /// </summary>
        [DataMember(Name = "Result")]
        public string result { get; set; }
        /// <summary>
        /// Web session information
        /// </summary>
        [DataMember(Name = "Info")]
        public CUKWebAccountResponseInfo info { get; set; }
    }

    /// <summary>
    /// Response of Login
    /// </summary>
    [DataContract]
    public class CUKWebAccountResponseInfo
    {
        /// <summary>
        /// Web session ID
        /// </summary>
        [DataMember(Name = "SessionId")]
        public string sessionID { get; set; }
    }

    /// <summary>
    /// Session ID information
    /// </summary>
    [DataContract]
    public class CUKWebSessionIDInfo
    {
        /// <summary>
        /// Web session ID
        /// </summary>
        [DataMember(Name = "SessionId")]
        public string sessionID { get; set; }
    }

    /// <summary>
    /// Project list information of CUK-Adjustment Web
    /// </summary>
    public class CUKWebProjectListInfo
    {
        /// <summary>
        /// Unlike the DataContract classes above it, this class has no serialization attributes, so
        /// the lowercase property names are the only mapping to outside data. Renaming a property
        /// changes the name that any serializer matching by member name looks for. Both members
        /// start null.
        /// </summary>
        private string _result;
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// No initializer, so the project list is null until set, and code iterating it must handle
        /// null.
        /// </summary>
        private List<CUKWebProjectInfo> _project;
        public List<CUKWebProjectInfo> project
        {
            get { return _project; }
            set { _project = value; }
        }
    }

    /// <summary>
    /// Project information of CUK-Adjustment Web
    /// </summary>
    public class CUKWebProjectInfo
    {
        /// <summary>
        /// projectName, lastResult, lastTime and target are kept as given. lastTime is not a
        /// DateTime, so ordering projects by time needs parsing first.
        /// </summary>
        private string _projectName;
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        private string _lastResult;
        public string lastResult
        {
            get { return _lastResult; }
            set { _lastResult = value; }
        }
        private string _lastTime;
        public string lastTime
        {
            get { return _lastTime; }
            set { _lastTime = value; }
        }
        private string _target;
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// adjustmentItems is an int that starts at 0. The two combination lists hold ints and
        /// start null, and nothing ties their lengths to adjustmentItems.
        /// </summary>
        private int _adjustmentItems;
        public int adjustmentItems
        {
            get { return _adjustmentItems; }
            set { _adjustmentItems = value; }
        }
        private List<int> _lstRecalibComb;
        public List<int> lstRecalibComb
        {
            get { return _lstRecalibComb; }
            set { _lstRecalibComb = value; }
        }
        private List<int> _lstMisalignComb;
        public List<int> lstMisalignComb
        {
            get { return _lstMisalignComb; }
            set { _lstMisalignComb = value; }
        }
        /// <summary>
        /// mode starts at the zero value of EnuAdjustmentMode.
        /// </summary>
        private EnuAdjustmentMode _mode;
        public EnuAdjustmentMode mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
    }

    /// <summary>
    /// Request class of CUK Web /api/RECALIB, /api/RECALIB_COMBINE
    /// </summary>
    public class CUKWebRecalibInfo
    {
        /// <summary>
        /// Each request class keeps its own sessionID field, so the session id must be set on every
        /// request object sent, alongside the project name and, here, the target.
        /// </summary>
        private string _sessionID;
        public string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        private string _projectName;
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        private string _target;
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }
    }

    /// <summary>
    /// Request class of CUK Web /api/CHECK_MISALIGNMENT
    /// </summary>
    public class CUKWebCheckMisalignmentInfo
    {
        /// <summary>
        /// Has the same two members as CUKWebStateInfo but no target, and it is a separate type.
        /// </summary>
        private string _sessionID;
        public string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        private string _projectName;
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
    }

    /// <summary>
    /// Response class of CUK Web /api/ABORT
    /// </summary>
    public class CUKWebResultResponse
    {
        /// <summary>
        /// Keeps only the result text. Any other member in incoming data has no place to go in this
        /// class.
        /// </summary>
        private string _result;
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    /// <summary>
    /// Request class of watching states of CUK Web /api/STATE
    /// </summary>
    public class CUKWebStateInfo
    {
        /// <summary>
        /// The session id and project name are plain strings that start null, with no check that
        /// either is filled before use.
        /// </summary>
        private string _sessionID;
        public string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }
        private string _projectName;
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
    }

    /// <summary>
    /// Response class of watching states of CUK Web /api/STATE
    /// </summary>
    public class CUKWebStateResponse
    {
        /// <summary>
        /// info is null until assigned, so readers must check it before reading any state member.
        /// </summary>
        private string _result;
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
        private CUKWebState _info;
        public CUKWebState info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
    /// <summary>
    /// State information of the task executed on CUK Web
    /// </summary>
    public class CUKWebState
    {
        /// <summary>
        /// state, projectname, processing and progress are all strings. progress in particular is
        /// not a number until a caller parses it.
        /// </summary>
        private string _state;
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _projectname;
        public string projectname
        {
            get { return _projectname; }
            set { _projectname = value; }
        }
        private string _processing;
        public string processing
        {
            get { return _processing; }
            set { _processing = value; }
        }
        private string _progress;
        public string progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// lastResult and lastResult2 are two independent strings, and nothing here relates them.
        /// </summary>
        private string _lastResult;
        public string lastResult
        {
            get { return _lastResult; }
            set { _lastResult = value; }
        }
        private string _lastResult2;
        public string lastResult2
        {
            get { return _lastResult2; }
            set { _lastResult2 = value; }
        }
        /// <summary>
        /// The error code is text, so it is compared as a string unless a caller converts it.
        /// </summary>
        private string _errorCode;
        public string errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        /// <summary>
        /// These later members use capitalised property names while the earlier ones are lowercase.
        /// The property ResultMessagees is named differently from its field _resultMessages. Code
        /// that matches by name must use the property names exactly as written.
        /// </summary>
        private CUKMessageResource _resultMessages;
        public CUKMessageResource ResultMessagees
        {
            get { return _resultMessages; }
            set { _resultMessages = value; }
        }
        private CUKMessageResource _errorEquipmentMessages;
        public CUKMessageResource ErrorEquipmentMessages
        {
            get { return _errorEquipmentMessages; }
            set { _errorEquipmentMessages = value; }
        }
        /// <summary>
        /// Null until assigned. Its own Messages and Details also start null, so each level needs a
        /// check.
        /// </summary>
        private LimitNotification _notification;
        public LimitNotification Notification
        {
            get { return _notification; }
            set { _notification = value; }
        }
        /// <summary>
        /// The camera and projector misalignment lists are separate and both null until set.
        /// </summary>
        private List<Misalignment> _lstCameraMisalignmentInfo;
        public List<Misalignment> CameraMisalignmentInfo
        {
            get { return _lstCameraMisalignmentInfo; }
            set { _lstCameraMisalignmentInfo = value; }
        }
        private List<Misalignment> _lstProjectorMisalignmentInfo;
        public List<Misalignment> ProjectorMisalignmentInfo
        {
            get { return _lstProjectorMisalignmentInfo; }
            set { _lstProjectorMisalignmentInfo = value; }
        }
        /// <summary>
        /// Colour, black level and white balance shift messages are separate CUKMessageResource
        /// objects, each null until assigned.
        /// </summary>
        private CUKMessageResource _colorShiftMessages;
        public CUKMessageResource ColorShiftMessages
        {
            get { return _colorShiftMessages; }
            set { _colorShiftMessages = value; }
        }
        private CUKMessageResource _blackLevelShiftMessages;
        public CUKMessageResource BlackLevelShiftMessages
        {
            get { return _blackLevelShiftMessages; }
            set { _blackLevelShiftMessages = value; }
        }
        private CUKMessageResource _whiteBalanceShiftMessages;
        public CUKMessageResource WhiteBalanceShiftMessages
        {
            get { return _whiteBalanceShiftMessages; }
            set { _whiteBalanceShiftMessages = value; }
        }
        /// <summary>
        /// A list of plain strings, null until set.
        /// </summary>
        private List<string> _lstDefocusPJInfo;
        public List<string> DefocusPJInfo
        {
            get { return _lstDefocusPJInfo; }
            set { _lstDefocusPJInfo = value; }
        }

    }

    /// <summary>
    /// Messages class
    /// </summary>
    public class CUKMessageResource
    {

        /// <summary>
        /// All three texts start empty, so a reader picking one language gets empty text rather
        /// than null when that language was never filled.
        /// </summary>
        private string _jpMessage = string.Empty;

        /// <summary>
        /// Messages body 
        /// </summary>
        public string JP_Message
        {
            get { return _jpMessage; }
            set { _jpMessage = value; }
        }

        private string _enMessage = string.Empty;
        /// <summary>
        /// Messages body 
        /// </summary>
        public string EN_Message
        {
            get { return _enMessage; }
            set { _enMessage = value; }
        }

        private string _chMessage = string.Empty;
        /// <summary>
        /// Messages body 
        /// </summary>
        public string CH_Message
        {
            get { return _chMessage; }
            set { _chMessage = value; }
        }
    }

    /// <summary>
    /// class of resulting limit notification
    /// </summary>
    public class LimitNotification
    {
        /// <summary>
        /// Both members start null. Messages uses CUKMessageResource, so once an instance is
        /// assigned its three texts follow that class's empty defaults.
        /// </summary>
        private CUKMessageResource _messages;
        
        /// <summary>
        /// Result and action messages
        /// </summary>
        public CUKMessageResource Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }
        /// <summary>
        /// Null until assigned, and no relation between Details and Messages is checked here.
        /// </summary>
        private LimitNotificationDetails _details;

        /// <summary>
        /// Detail body of limit notification
        /// </summary>
        public LimitNotificationDetails Details
        {
            get { return _details; }
            set { _details = value; }
        }
    }
}

/*
 * Defines plain data holders that the block passes between its forms and workers. ColumnConfig
 * pairs a column-order string with a width string. EWSRegistInfo carries a session GUID, node
 * GUIDs and a login pair. ClsProjInfoDisplay ties a grid column to its display text, resource text
 * and order. Two classes of boolean switches cover PJLink processing and HTTP processing. No type
 * validates or converts what it stores: each property reads and writes its backing field directly,
 * so a reader sees exactly the last value assigned.
 */
using System;
using System.Windows.Forms;

using BRIROREN.Properties;

namespace BRIROREN
{
    /// <summary>
    /// ブロック名：BRIROREN
    /// オブジェクトクラス定義
    /// </summary>

    /// <summary>
    /// カラムカンフィグ
    /// </summary>
    public class ColumnConfig
    {
        // DataGridViewの列順識別文字列
        public string DispIndexString;

        // DataGridViewの列幅値文字列
        public string WidthString;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dispIndexString">DataGridViewの列順識別文字列</param>
        /// <param name="widthString">DataGridViewの列幅値文字列</param>
        public ColumnConfig(string dispIndexString, string widthString)
        {
            // The order string is kept unparsed. The code that applies it to a DataGridView must
            // turn it into an index and handle text that does not parse.
            DispIndexString = dispIndexString;
            // Width stays a string for the same reason. An empty or null value is stored as given.
            WidthString = widthString;
        }
    }

    /// <summary>
    /// EWS登録情報
    /// </summary>
    public class EWSRegistInfo
    {
        // セッションID領域
        private Guid _session_id = Guid.Empty;

        // 親ノードID領域
        private Guid _parent_id = Guid.Empty;

        // 資格情報:ユーザ名領域
        private string _loginusername = null;

        // 資格情報:パスワード領域
        private string _loginpassword = null;

        // 選択した親ノードID領域
        private Guid _selectNode_id = Guid.Empty;

        // 対象としている子ノードID領域
        private Guid _targetNode_id = Guid.Empty;

        /// <summary>
        /// セッションID取得・設定メソッド
        /// </summary>
        public Guid SessionID
        {
            // Starts as Guid.Empty, which equals ClsBRIRORENDefine.NEW_SESSION_ID, so a fresh instance
            // counts as having no session.
            get { return _session_id; }
            // Assigning Guid.Empty returns the instance to the fresh, no-session state. No value
            // is rejected, so SPECIAL_SESSION_ID or any other GUID is stored as is.
            set { _session_id = value; }
        }

        /// <summary>
        /// 親プロジェクタID取得・設定メソッド
        /// </summary>
        public Guid ParentID
        {
            // ParentID stays Guid.Empty until a caller assigns it. Empty is therefore the only way
            // to tell that no parent has been set.
            get { return _parent_id; }
            set { _parent_id = value; }
        }

        /// <summary>
        /// ユーザ名取得・設定メソッド
        /// </summary>
        public string LoginUserName
        {
            // Starts as null, not as an empty string. A reader that needs text must allow for both
            // null and "".
            get { return _loginusername; }
            set { _loginusername = value; }
        }

        /// <summary>
        /// パスワード取得・設定メソッド
        /// </summary>
        public string LoginPassword
        {
            // Null until assigned. The value is handed back exactly as stored, with no
            // transformation.
            get { return _loginpassword; }
            set { _loginpassword = value; }
        }

        /// <summary>
        /// User選択IDゲットメソッド
        /// </summary>
        public Guid SelectNodeId
        {
            // The selected node and the target node are independent fields. Setting one never
            // changes the other, and both default to Guid.Empty.
            get { return _selectNode_id; }
            set { _selectNode_id = value; }
        }

        /// <summary>
        /// ターゲットになっているIDゲットメソッド
        /// </summary>
        public Guid TargetNodeId
        {
            // TargetNodeId is kept apart from SelectNodeId, so both can be held at the same time
            // without either overwriting the other.
            get { return _targetNode_id; }
            set { _targetNode_id = value; }
        }
    }


    /// <summary>
    /// ProjectorInfoView元情報ディスプレイ設定
    /// </summary>
    public class ClsProjInfoDisplay
    {

        // DataGridViewの列の設定
        private ColumnConfig _columnConfig = null;

        // DataGridView列オブジェクト
        private DataGridViewColumn _dataGridViewColumn = null;

        // 表示文字列
        private string _displayString = null;

        // リソース文字列
        private string _resourceString = null;

        // このセルの表示順
        private int _displayIndex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dispIndexString">DataGridViewの列順識別文字列</param>
        /// <param name="widthString">DataGridViewの列幅値文字列</param>
        public ClsProjInfoDisplay(string dispIndexString, string widthString)
        {
            // Only this constructor creates a ColumnConfig. The parameterless one below leaves it
            // null until the ColumnConfig property is set.
            this._columnConfig = new ColumnConfig(dispIndexString, widthString);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsProjInfoDisplay()
        {
        }

        /// <summary>
        /// カラムカンフィグ・セットメソッド
        /// </summary>
        public ColumnConfig ColumnConfig
        {
            // May return null when the instance was built with the parameterless constructor, so
            // readers must check before using DispIndexString or WidthString.
            get { return _columnConfig; }
            set { _columnConfig = value; }
        }

        /// <summary>
        /// DataGridViewの列編集オブジェクト・セットメソッド
        /// </summary>
        public DataGridViewColumn DataGridViewColumn
        {
            // Holds a reference to the column object, not a copy. Changes made through it act on
            // the column itself, and the field is null until assigned.
            get { return _dataGridViewColumn; }
            set { _dataGridViewColumn = value; }
        }

        /// <summary>
        /// 表示文字列・セットメソッド
        /// </summary>
        public string DisplayString
        {
            // The display text and the resource text are separate fields. Both start null, and
            // neither is filled from the other.
            get { return _displayString; }
            set { _displayString = value; }
        }

        /// <summary>
        /// テキスト文字列プロパティ設定
        /// </summary>
        public string ResourceString
        {
            // ResourceString is never resolved here. It is stored and returned exactly as
            // assigned.
            get { return _resourceString; }
            set { _resourceString = value; }
        }

        /// <summary>
        /// このセルの表示順・セットメソッド
        /// </summary>
        public int DisplayIndex
        {
            // An unassigned DisplayIndex is 0, the same as the first column. Two instances that
            // were never given an index therefore claim the same position.
            get { return _displayIndex; }
            set { _displayIndex = value; }
        }
    }


    /// <summary>
    /// PJLink処理する設定フラグを示す構造体
    /// </summary>
    public class ClsPJLinkExecuteFlags
    {
        /// <summary>
        /// Each PJLink switch is a bool field that starts false. A new instance selects none of the
        /// six items until a caller turns them on.
        /// </summary>
        private bool _IsName;
        private bool _IsDeveloper;
        private bool _IsModelName;
        private bool _IsPowerInfo;
        private bool _IsAVMuteInfo;
        private bool _IsInputInfo;

        /// <summary>
        /// Each property maps one-to-one onto its field with no side effects. Setting one flag
        /// leaves all the others unchanged.
        /// </summary>
        public bool IsName
        {
            get { return _IsName; }
            set { _IsName = value; }
        }

        public bool IsDeveloper
        {
            get { return _IsDeveloper; }
            set { _IsDeveloper = value; }
        }

        public bool IsModelName
        {
            get { return _IsModelName; }
            set { _IsModelName = value; }
        }

        public bool IsPowerInfo
        {
            get { return _IsPowerInfo; }
            set { _IsPowerInfo = value; }
        }

        /// <summary>
        /// The property IsAvMuteInfo reads and writes the field _IsAVMuteInfo; only the casing
        /// differs.
        /// </summary>
        public bool IsAvMuteInfo
        {
            get { return _IsAVMuteInfo; }
            set { _IsAVMuteInfo = value; }
        }

        public bool IsInputInfo
        {
            get { return _IsInputInfo; }
            set { _IsInputInfo = value; }
        }
    }

    /// <summary>
    /// HTTP処理する設定フラグを示す構造体
    /// </summary>
    public class ClsHttpExecuteFlags
    {
        /// <summary>
        /// There are twenty-four HTTP switches, all bool fields that start false. The lamp entries
        /// come in RunTime/Remain pairs for lamps 1 to 4.
        /// </summary>
        private bool _IsInputSignal;
        private bool _IsLampSelect;
        private bool _IsLampOutput;
        private bool _IsLamp1RunTime;
        private bool _IsLamp1Remain;
        private bool _IsLamp2RunTime;
        private bool _IsLamp2Remain;
        private bool _IsLamp3RunTime;
        private bool _IsLamp3Remain;
        private bool _IsLamp4RunTime;
        private bool _IsLamp4Remain;
        private bool _IsIntakeTemp;
        private bool _IsExhaustTemp;
        private bool _IsOptTemp;
        private bool _IsSetRunTime;
        private bool _IsSubSoftVer;
        private bool _IsSerialNumber;
        private bool _IsSelfDiagnoses;
        private bool _IsCcSetting;
        private bool _IsOSDSetting;
        private bool _IsACVoltage;
        private bool _IsCameraSupport;
        private bool _IsPreviewSupport;
        private bool _IsGeometory;

        /// <summary>
        /// Like the PJLink set, each property passes straight through to its field. There is no
        /// grouping or derived flag, so every item must be enabled on its own.
        /// </summary>
        public bool IsInputSignal
        {
            get { return _IsInputSignal; }
            set { _IsInputSignal = value; }
        }
        public bool IsLampSelect
        {
            get { return _IsLampSelect; }
            set { _IsLampSelect = value; }
        }
        public bool IsLampOutput
        {
            get { return _IsLampOutput; }
            set { _IsLampOutput = value; }
        }
        public bool IsLamp1RunTime
        {
            get { return _IsLamp1RunTime; }
            set { _IsLamp1RunTime = value; }
        }
        public bool IsLamp1Remain
        {
            get { return _IsLamp1Remain; }
            set { _IsLamp1Remain = value; }
        }
        public bool IsLamp2RunTime
        {
            get { return _IsLamp2RunTime; }
            set { _IsLamp2RunTime = value; }
        }
        public bool IsLamp2Remain
        {
            get { return _IsLamp2Remain; }
            set { _IsLamp2Remain = value; }
        }
        public bool IsLamp3RunTime
        {
            get { return _IsLamp3RunTime; }
            set { _IsLamp3RunTime = value; }
        }
        public bool IsLamp3Remain
        {
            get { return _IsLamp3Remain; }
            set { _IsLamp3Remain = value; }
        }
        public bool IsLamp4RunTime
        {
            get { return _IsLamp4RunTime; }
            set { _IsLamp4RunTime = value; }
        }
        public bool IsLamp4Remain
        {
            get { return _IsLamp4Remain; }
            set { _IsLamp4Remain = value; }
        }
        public bool IsIntakeTemp
        {
            get { return _IsIntakeTemp; }
            set { _IsIntakeTemp = value; }
        }
        public bool IsExhaustTemp
        {
            get { return _IsExhaustTemp; }
            set { _IsExhaustTemp = value; }
        }
        public bool IsOptTemp
        {
            get { return _IsOptTemp; }
            set { _IsOptTemp = value; }
        }
        public bool IsSetRunTime
        {
            get { return _IsSetRunTime; }
            set { _IsSetRunTime = value; }
        }
        public bool IsSubSoftVer
        {
            get { return _IsSubSoftVer; }
            set { _IsSubSoftVer = value; }
        }
        public bool IsSerialNumber
        {
            get { return _IsSerialNumber; }
            set { _IsSerialNumber = value; }
        }
        public bool IsSelfDiagnoses
        {
            get { return _IsSelfDiagnoses; }
            set { _IsSelfDiagnoses = value; }
        }
        public bool IsCcSetting
        {
            get { return _IsCcSetting; }
            set { _IsCcSetting = value; }
        }
        public bool IsOSDSetting
        {
            get { return _IsOSDSetting; }
            set { _IsOSDSetting = value; }
        }
        public bool IsACVoltage
        {
            get { return _IsACVoltage; }
            set { _IsACVoltage = value; }
        }
        public bool IsCameraSupport
        {
            get { return _IsCameraSupport; }
            set { _IsCameraSupport = value; }
        }
        public bool IsPreviewSupport
        {
            get { return _IsPreviewSupport; }
            set { _IsPreviewSupport = value; }
        }
        public bool IsGeometory
        {
            get { return _IsGeometory; }
            set { _IsGeometory = value; }
        }
    }
}

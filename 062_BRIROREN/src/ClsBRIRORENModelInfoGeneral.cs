/*
 * Holds the values shared by all models: the definition-file version, the channel-switch button
 * layout, the DigitalLink box button layout, and the application and assembly version strings.
 * Counts are plain settable ints. The lists are get-only List<string> instances created with the
 * object, so callers fill them in place and cannot replace them. Nothing in the class ties a count
 * to the length of the list beside it.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    /// <summary>
    /// プロジェクタ機種別情報クラス
    /// 各機種を通して定義の内容が変わらない項目が情報を管理する（最初に共通定義ファイルから読み込んだ内容を格納）
    /// </summary>
    public class ClsBRIRORENModelInfoGeneral
    {
        private string _PjModelInfoVer;
        private int _ChCtrlGroupButtonNo;//　チャンネル切替操作(ch)ボタン数
        /// <summary>
        /// Created empty with the object, so it is never null; the entries are added by callers
        /// through ChCtrlGroupButtonList.
        /// </summary>
        private List<string> _ChCtrlGroupButtonList = new List<string>();
        private List<string> _ChCtrlGroupButtonNumList = new List<string>();
        private List<string> _ChCtrlGroupSubButtonNameList = new List<string>();
        private int _ChCtrlGroupDefinedNo;//グループ定義ボタン数
        private List<string> _ChCtrlGroupDefinedNameList = new List<string>();
        private int _ChCtrlButtonNo;//　チャンネル切替操作ボタン数
        private List<string> _ChCtrlButtonList = new List<string>();
        private List<string> _ChVirtualInputButtonList = new List<string>();

        private int _digitallinkBoxControlButtonNumber;//デジタルリンクボックス制御画面（ボタン数）
        private List<string> _digitallinkBoxControlButtonList = new List<string>();
        private List<string> _digitallinkBoxVirtualInputButtonList = new List<string>();
        private List<string> _digitallinkBoxParamVirtualInputList = new List<string>();

        private string _applicationVersion;
        private string _assemblyVersion;

        /// <summary>
        /// 定義ファイルVer
        /// </summary>
        public string PjModelInfoVer
        {
            get { return _PjModelInfoVer; }
            set { _PjModelInfoVer = value; }
        }
        #region チャンネル切替関連
        /// <summary>
        /// Set independently of ChCtrlGroupButtonList; nothing here keeps this count equal to that
        /// list's length.
        /// </summary>
        public int ChCtrlGroupButtonNo
        {
            get { return _ChCtrlGroupButtonNo; }
            set { _ChCtrlGroupButtonNo = value; }
        }

        /// <summary>
        /// Get-only: callers add to or clear this same list, and there is no setter to swap it.
        /// </summary>
        public List<string> ChCtrlGroupButtonList
        {
            get { return _ChCtrlGroupButtonList; }
        }

        /// <summary>
        /// チャンネル切替ボタン表示設定数
        /// </summary>
        public List<string> ChCtrlGroupButtonNumList
        {
            get { return _ChCtrlGroupButtonNumList; }
        }

        public List<string> ChCtrlGroupSubButtonNameList
        {
            get { return _ChCtrlGroupSubButtonNameList; }
        }

        /// <summary>
        /// Stored separately from ChCtrlGroupDefinedNameList and not derived from its Count.
        /// </summary>
        public int ChCtrlGroupDefinedNo
        {
            get { return _ChCtrlGroupDefinedNo; }
            set { _ChCtrlGroupDefinedNo = value; }
        }

        public List<string> ChCtrlGroupDefinedNameList
        {
            get { return _ChCtrlGroupDefinedNameList; }
        }

        /// <summary>
        /// Stored separately from ChCtrlButtonList; a mismatch between the two is not detected
        /// here.
        /// </summary>
        public int ChCtrlButtonNo
        {
            get { return _ChCtrlButtonNo; }
            set { _ChCtrlButtonNo = value; }
        }

        public List<string> ChCtrlButtonList
        {
            get { return _ChCtrlButtonList; }
        }

        public List<string> ChVirtualInputButtonList
        {
            get { return _ChVirtualInputButtonList; }
        }

        /// <summary>
        /// Stored separately from DigitalBoxControlButtonList and not derived from its Count.
        /// </summary>
        public int DigitalBoxControlButtonNumber
        {
            get { return _digitallinkBoxControlButtonNumber; }
            set { _digitallinkBoxControlButtonNumber = value; }
        }

        public List<string> DigitalBoxControlButtonList
        {
            get { return _digitallinkBoxControlButtonList; }
        }

        public List<string> DigitalBoxVirtualInputButtonList
        {
            get { return _digitallinkBoxVirtualInputButtonList; }
        }

        /// <summary>
        /// Get-only list like the others; callers fill it in place.
        /// </summary>
        public List<string> DigitalBoxParamVirtualInputList
        {
            get { return _digitallinkBoxParamVirtualInputList; }
        }
        #endregion
        /// <summary>
        /// プロジェクタ制御アプリのバージョン情報
        /// </summary>
        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        /// <summary>
        /// A stored string only; this class does not compute it from the running assembly.
        /// </summary>
        public string AssemblyVersion
        {
            get { return _assemblyVersion; }
            set { _assemblyVersion = value; }
        }
    }
}

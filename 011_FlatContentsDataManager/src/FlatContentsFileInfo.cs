using System.Collections.Generic;

namespace FlatContentsDataManager
{
    /// <summary>
    /// ファイルリスト用の情報クラス
    /// </summary>
    public class FlatContentsFileInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentsFileInfo()
        {
        }
        /// <summary>
        /// ファイルリスト内のインデックス
        /// </summary>
        public int FilelistIndex
        {
            // Position of this entry in the file list.
            get { return _filelistIndex; }
            set { _filelistIndex = value; }
        }
        /// <summary>
        /// ファイルリスト内の選択状態
        /// </summary>
        public bool FilelistSelect
        {
            get { return _filelistSelect; }
            set { _filelistSelect = value; }
        }
        /// <summary>
        /// スケジュールのインデックス
        /// </summary>
        public string ScheduleListNo
        {
            // Kept as a string here, while the delivery record keeps its schedule number as an
            // int.
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }
        /// <summary>
        /// ファイルリスト内のファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// ファイルリスト内の再生時間
        /// </summary>
        public string PlaybackTime
        {
            // Kept as text; it is not converted to a number in this class.
            get { return _playbackTime; }
            set { _playbackTime = value; }
        }
        /// <summary>
        /// ファイルリスト内の無効なファイルのインデックスの配列
        /// </summary>
        public List<string> InvalidIndexList
        {
            // Starts as an empty list, so adding to it needs no null check.
            get { return _invalidIndexList; }
            set { _invalidIndexList = value; }
        }
        /// <summary>
        /// ファイルのディレクトリ上の存在
        /// </summary>
        public bool Delete
        {
            // Set when the file is no longer present in its directory.
            get { return _Delete; }
            set { _Delete = value; }
        }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// ファイル分割FLAG
        /// </summary>
        public bool FileSeparate
        {
            // When this flag is set, FileSepNo, FileSepTotalNo and the separate name and path
            // describe one part of a split file.
            get { return _fileSeparateFlag; }
            set { _fileSeparateFlag = value; }
        }
        /// <summary>
        /// ファイル分割順番
        /// </summary>
        public int FileSepNo
        {
            // Order of this part within the split file.
            get { return _fileSepNo; }
            set { _fileSepNo = value; }
        }
        /// <summary>
        /// ファイル分割総数
        /// </summary>
        public int FileSepTotalNo
        {
            // Total number of parts the file was split into.
            get { return _fileSepTotalNo; }
            set { _fileSepTotalNo = value; }
        }
        /// <summary>
        /// 分割ファイルの名前
        /// </summary>
        public string FileSeparateName
        {
            get { return _fileSeparateName; }
            set { _fileSeparateName = value; }
        }
        /// <summary>
        /// 分割ファイルのパス
        /// </summary>
        public string FileSeparatePath
        {
            get { return _fileSeparatePath; }
            set { _fileSeparatePath = value; }
        }
        /// <summary>
        /// 装置本体アンテナIDIndex
        /// </summary>
        public string LightIDNumber
        {
            get { return _lightIDNumber; }
            set { _lightIDNumber = value; }
        }
        /// <summary>
        /// 縦画面モード確認
        /// </summary>
        public bool PortraitMode
        {
            get { return _portrait; }
            set { _portrait = value; }
        }

        /// <summary>
        /// ファイルリスト内のインデックス
        /// </summary>
        private int _filelistIndex;
        /// <summary>
        /// ファイルリスト内の選択状態
        /// </summary>
        private bool _filelistSelect;
        /// <summary>
        /// スケジュールのインデックス
        /// </summary>
        private string _scheduleListNo = string.Empty;
        /// <summary>
        /// ファイルリスト内のファイルパス
        /// </summary>
        private string _filePath = string.Empty;
        /// <summary>
        /// ファイルリスト内の再生時間
        /// </summary>
        private string _playbackTime = string.Empty;
        /// <summary>
        /// ファイルリスト内の無効なファイルのインデックスの配列
        /// </summary>
        private List<string> _invalidIndexList = new List<string>();
        /// <summary>
        /// ファイルのディレクトリ上の存在
        /// </summary>
        private bool _Delete;
        /// <summary>
        /// ファイル名
        /// </summary>
        private string _fileName = string.Empty;
        /// <summary>
        /// ファイル分割FLAG
        /// </summary>
        private bool _fileSeparateFlag;
        /// <summary>
        /// ファイル分割順番
        /// </summary>
        private int _fileSepNo;
        /// <summary>
        /// ファイル分割総数
        /// </summary>
        private int _fileSepTotalNo;
        /// <summary>
        /// 分割ファイルの名前
        /// </summary>
        private string _fileSeparateName = string.Empty;
        /// <summary>
        /// 分割ファイルのパス
        /// </summary>
        private string _fileSeparatePath = string.Empty;
        /// <summary>
        /// 装置本体アンテナIDIndex
        /// </summary>
        private string _lightIDNumber = string.Empty;
        /// <summary>
        /// 縦画面配信かの管理
        /// </summary>
        private bool _portrait;
    }
}

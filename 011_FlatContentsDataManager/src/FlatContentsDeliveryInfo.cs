using System.Collections.Generic;

namespace FlatContentsDataManager
{
    /// <summary>
    /// FlatPanel各操作の種類
    /// </summary>
    public enum FlatOperationType
    {
        /// <summary>
        /// 手動操作
        /// </summary>
        Manual = 0,
        /// <summary>
        /// スケジュール操作
        /// </summary>
        Schedule,
        /// <summary>
        /// 手動とスケジュールの両方(機器一覧の取得)
        /// </summary>
        AllSelect,
        /// <summary>
        /// 表示内容編集画面の状態(未設定・作成・編集・送信)
        /// </summary>
        None,
        Create,
        Edit,
        Send,

        // Names the PJMC callers use for the two lists: the main window's device list and its
        // send work on the manual list; the schedule editor, command lists and the removal of a
        // schedule's devices on the scheduled one.
        OT_MANUALEXECUTION = Manual,
        Main = Manual,
        SendOnly = Manual,
        SCHEDULE = Schedule,
        EDITOR = Schedule,
        CommandList = Schedule,
        Delete = Schedule,
        DELETE = Schedule,
    }

    /// <summary>
    /// コンテンツ情報クラス
    /// </summary>
    public class FlatContentsDeliveryInfo
    {
        /// <summary>
        /// ファイルのインデックス
        /// </summary>
        public int FileIndex
        {
            // Manual deletion from the delivery list matches entries on this value.
            get { return _fileindex; }
            set { _fileindex = value; }
        }
        /// <summary>
        /// コンテンツ情報
        /// </summary>
        public FlatContentXml.XmlBase ContentInfo
        {
            get { return _content_info; }
            set { _content_info = value; }
        }
        /// <summary>
        /// リストインデックス
        /// </summary>
        public int ListNo
        {
            // ListNo and ScheduleListNo read and write the same field, so setting either one
            // changes both.
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }
        /// <summary>
        /// スケジュールリストインデックス
        /// </summary>
        public int ScheduleListNo
        {
            // Scheduled deletion from the delivery list matches entries on this value.
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }
        /// <summary>
        /// 送信するファイルのパス
        /// </summary>
        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }
        /// <summary>
        /// 再生時間
        /// </summary>
        public float PlaybackTime
        {
            // Stored as a float, but the file-path constructor accepts only whole seconds.
            get { return _playbacktime; }
            set { _playbacktime = value; }
        }
        /// <summary>
        /// 操作の種類
        /// </summary>
        public FlatOperationType OpeType
        {
            // Decides whether the last-delivery store keeps this entry in the manual slot or the
            // schedule slot.
            get { return _ope_type; }
            set { _ope_type = value; }
        }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public int FileSize
        {
            // Size in kilobytes when set by the file-path constructor, not in bytes.
            get { return _filesize; }
            set { _filesize = value; }
        }
        /// <summary>
        /// ディスプレイ参照モード
        /// </summary>
        public string SingleMulti
        {
            get { return _singleMulti; }
            set { _singleMulti = value; }
        }
        /// <summary>
        /// マスタースレーブモード
        /// </summary>
        public string MasterSlave
        {
            get { return _masterSlave; }
            set { _masterSlave = value; }
        }
        /// <summary>
        /// Slave（登録位置）
        /// </summary>
        public string SlaveNo
        {
            get { return _slaveNo; }
            set { _slaveNo = value; }
        }
        /// <summary>
        /// 装置本体送信先グループ
        /// </summary>
        public string SendGroup
        {
            // Group deletion compares this value as an exact, case-sensitive string.
            get { return _sendGroup; }
            set { _sendGroup = value; }
        }
        /// <summary>
        /// 取得プロパティ-装置本体アンテナIDIndex
        /// </summary>
        public string LightIDNumber
        {
            get { return _lightIDNumber; }
            set { _lightIDNumber = value; }
        }
        /// <summary>
        /// 取得プロパティ-リストベース名称
        /// </summary>
        public string ContentListBaseName
        {
            get { return _contentListBaseName; }
            set { _contentListBaseName = value; }
        }
        /// <summary>
        /// 取得プロパティ-リスト名称
        /// </summary>
        public string ContentListChangedName
        {
            get { return _contentListChangedName; }
            set { _contentListChangedName = value; }
        }
        /// <summary>
        /// コンテンツ番号
        /// </summary>
        public int ContentNo
        {
            get { return _contentNo; }
            set { _contentNo = value; }
        }
        /// <summary>
        /// 縦画面配信かの管理
        /// </summary>
        public bool PortraitMode
        {
            get { return _portrait; }
            set { _portrait = value; }
        }

        /// <summary>
        /// 送信するファイルのパス
        /// </summary>
        private string _file_path = DEFAULT_FILE_PATH;
        /// <summary>
        /// 再生時間
        /// </summary>
        private float _playbacktime = DEFAULT_PLAYBACKTIME;
        /// <summary>
        /// ファイル名
        /// </summary>
        private string _filename = string.Empty;
        /// <summary>
        /// ディスプレイ参照モード
        /// </summary>
        private string _singleMulti = string.Empty;
        /// <summary>
        /// マスタースレーブモード
        /// </summary>
        private string _masterSlave = string.Empty;
        /// <summary>
        /// Slave（登録位置）
        /// </summary>
        private string _slaveNo = string.Empty;
        /// <summary>
        /// 装置本体送信先グループ
        /// </summary>
        private string _sendGroup = string.Empty;
        /// <summary>
        /// 装置本体アンテナIDIndex
        /// </summary>
        private string _lightIDNumber = string.Empty;
        /// <summary>
        /// 取得プロパティ-リストベース名称
        /// </summary>
        private string _contentListBaseName = string.Empty;
        /// <summary>
        /// 取得プロパティ-リスト名称
        /// </summary>
        private string _contentListChangedName = string.Empty;

        /// <summary>
        /// ファイルのインデックス
        /// </summary>
        private int _fileindex;
        /// <summary>
        /// リストインデックス
        /// </summary>
        private int _scheduleListNo;
        /// <summary>
        /// 操作の種類
        /// </summary>
        private FlatOperationType _ope_type;
        /// <summary>
        /// コンテンツ情報
        /// </summary>
        private FlatContentXml.XmlBase _content_info;
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        private int _filesize;
        /// <summary>
        /// コンテンツ番号
        /// </summary>
        private int _contentNo;
        /// <summary>
        /// 縦画面配信かの管理
        /// </summary>
        private bool _portrait;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentsDeliveryInfo()
        {

        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentsDeliveryInfo(string filepath, int time)
        {
            // The file must exist, because FileInfo.Length throws for a missing file.
            _file_path = filepath;
            _playbacktime = time;
            // The file name is taken from the path, so a path ending in a separator gives an empty
            // name.
            _filename = System.IO.Path.GetFileName(filepath);
            var fileInfo = new System.IO.FileInfo(filepath);
            // Integer division truncates to whole kilobytes; for example 5000 bytes gives 4.
            _filesize = (int)(fileInfo.Length / 1024);
        }

        //デフォルトの値
        public static string DEFAULT_FILE_PATH = string.Empty;
        /// <summary>
        /// Default playback time of 10 seconds, used by the parameterless constructor.
        /// </summary>
        public static int DEFAULT_PLAYBACKTIME = 10; 
    }

    /// <summary>
    /// コンテンツ情報リスト
    /// </summary>
    public class FlatContentDeliveryInfoList : List<FlatContentsFileInfo>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentDeliveryInfoList()
        {
        }

    }
}

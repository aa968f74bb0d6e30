namespace FlatContentsDataManager
{
    /// <summary>
    /// コンテンツ情報クラスの引数
    /// </summary>
    public class FlatContentDeliveryInformationArgs
    {
        /// <summary>
        /// 最大タイトル長さ
        /// </summary>
        public static int MAX_LENGTH_TITLE = 24;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentDeliveryInformationArgs()
        { 
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentDeliveryInformationArgs(string filepath, string filename, int size)
        { 
            // The path, name and size are stored as given, without any check against the file on
            // disk.
            _file_path = filepath;
            _file_name = filename;
            _file_size = size;
        }

        /// <summary>
        /// 送信するファイルの絶対パス
        /// </summary>
        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return _file_name; }
            set { _file_name = value; }
        }
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public int FileSize
        {
            // The unit of the size is whatever the caller passes in.
            get { return _file_size; }
            set { _file_size = value; }
        }

        /// <summary>
        /// 送信するファイルの絶対パス
        /// </summary>
        private string _file_path = DEFAULT_FILE_PATH;
        /// <summary>
        /// ファイル名
        /// </summary>
        private string _file_name = string.Empty;
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        private int _file_size;

        /// <summary>
        /// デフォルト値-FilePath
        /// </summary>
        public static string DEFAULT_FILE_PATH = string.Empty;
        /// <summary>
        /// デフォルト値-Title
        /// </summary>
        public static string DEFAULT_TITLE = string.Empty;
        /// <summary>
        /// デフォルト値-IsCopyOnly
        /// </summary>
        public static bool DEFAULT_IS_COPY_ONLY = false;
        /// <summary>
        /// デフォルト値-CheckEndtime
        /// </summary>
        public static bool DEFAULT_END_TIME_CHECKED = true;
    }
}

/*
 * Argument object carrying a file's path, name and size, plus shared default values kept as public
 * static fields. The parameterless constructor leaves the path at DEFAULT_FILE_PATH, the name
 * empty and the size 0. The three-argument constructor stores its values exactly as given, with no
 * checks.
 */
namespace TelopDataManager
{
    using TelopXml;

    public class TelopDeliveryInformationArgs
    {
        #region Private Members

        /// <summary>
        /// Static fields are initialized before any instance exists, so this picks up the current
        /// DEFAULT_FILE_PATH at construction.
        /// </summary>
        private string _file_path = DEFAULT_FILE_PATH;
        private string _file_name = string.Empty;
        private int _file_size;

        #endregion

        #region Public Constants

        /// <summary>
        /// These are static fields rather than consts, so code anywhere may reassign them, and
        /// every later reader sees the new value.
        /// </summary>
        public static int MAX_LENGTH_TITLE = 24;
        public static string DEFAULT_FILE_PATH = string.Empty;
        public static string DEFAULT_TITLE = string.Empty;
        public static bool DEFAULT_IS_COPY_ONLY = false;
        public static bool DEFAULT_END_TIME_CHECKED = true;

        #endregion

        #region Public Properties

        /// <summary>
        /// ファイルパス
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
            get { return _file_size; }
            set { _file_size = value; }
        }

        #endregion

        #region Contructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TelopDeliveryInformationArgs() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        /// <param name="size"></param>
        public TelopDeliveryInformationArgs(string filepath, string filename, int size)
        {
            _file_path = filepath;
            _file_name = filename;
            _file_size = size;
        }

        #endregion
    }
}

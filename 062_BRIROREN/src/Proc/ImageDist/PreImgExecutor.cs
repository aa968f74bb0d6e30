/*
 * Runs preimg from the lib folder under a given root on one image file, with a 10-second timeout
 * and a retry count of 0. It turns the exit code into a Results value. Set ImageFilePath before
 * calling Execute; Result reads NotExecute until Execute has run.
 */
using System.IO;

namespace BRIROREN.Proc.ImageDist
{
    /// <summary>
    /// PRE-IMGの実行クラス
    /// </summary>
    /// <seealso cref="BRIROREN.Proc.ProcessExecutor" />
    public class PreImgExecutor : ProcessExecutor
    {
        #region 定数
        private const string EXE_FILENAME = @"lib\preimg.exe";
        private const int TIMEOUT = 10000;
        private const int RETRY_MAX = 0;
        #endregion

        #region メンバー
        private string _imageFilePath;

        private Results _result = Results.NotExecute;

        /// <summary>
        ///リターンコード
        /// </summary>
        public enum Results
        {
            /// <summary>
            /// Each member equals the exit code it names, so a cast maps 1 to CompleteRlv. Codes
            /// outside -1 to 7 become unnamed Results values.
            /// </summary>
            NotExecute = -1,
            CompleteJpg = 0,
            CompleteRlv = 1,
            Error = 2,
            FileNotFount = 3,
            NotBitmap = 4,
            ConvertFail = 5,
            CantWriteFile = 6,
            RecievdClose = 7
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// プリ画像実行クラス
        /// </summary>
        /// <param name="exeFolderPath"></param>
        public PreImgExecutor(string exeFolderPath)
        {
            _processStartInfo.FileName = Path.Combine(exeFolderPath, EXE_FILENAME);

            _timeout = TIMEOUT;
            _retryMax = RETRY_MAX;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 画像ファルパス
        /// </summary>
        public string ImageFilePath
        {
            get
            {
                return _imageFilePath ;
            }
            set
            {
                _imageFilePath = value;
            }
        }
        
        /// <summary>
        /// 実施結果
        /// </summary>
        public Results Result
        {
            get
            {
                return _result;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 実行する
        /// </summary>
        /// <returns>実施結果</returns>
        public bool Execute()
        {
            // The path is wrapped in double quotes so that a path with spaces reaches the program
            // as a single argument.
            _processStartInfo.Arguments = string.Format("\"{0}\"", _imageFilePath);
            bool result = base.Execute();

            try
            {
                // Cast after base.Execute returns, so Result reflects the exit code held once this
                // run is over.
                _result = (Results)_exitCode;
            }
            catch
            {
                ;
            }

            return result;
        }

        #endregion

    }
}

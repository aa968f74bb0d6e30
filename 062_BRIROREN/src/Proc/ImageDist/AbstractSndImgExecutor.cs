/*
 * Common base for the executors that run sndimg from the lib folder under a given root. It fixes
 * the program path, holds the target IP address and exposes the last result as a Results value.
 * Subclasses supply the arguments, the timeout, the retry count and the conversion of the exit
 * code into _result.
 */
using BRIROREN;
using System.IO;

namespace BRIROREN.Proc.ImageDist
{
    /// <summary>
    /// SNDIMG実行機能クラス
    /// </summary>
    /// <seealso cref="BRIROREN.Proc.ProcessExecutor" />
    public abstract class AbstractSndImgExecutor : ProcessExecutor
    {
        private const string EXE_FILENAME = @"lib\sndimg.exe";
        #region メンバ変数
        protected string _ipAddress;
        /// <summary>
        /// Stays NotExecute until a subclass stores a cast exit code here.
        /// </summary>
        protected Results _result = Results.NotExecute;

        #endregion
        #region リターンコード
        /// <summary>
        /// リターンコード
        /// </summary>
        public enum Results
        {
            /// <summary>
            /// Each member equals the exit code it names, so an exit code can be cast straight to
            /// this enum. NotExecute is negative and only marks that nothing has been stored yet.
            /// </summary>
            NotExecute = -1,
            DoneXga = 0,
            DoneWxga = 1,
            DisplayedXga = 2,
            DisplayedWxga = 3,
            Error = 4,
            FileNotFount = 5,
            UnicastError = 6,
            MultiLiving = 7,
            CantCutIn = 8,
            PasswordError = 9,
            CantChangeNetwork = 10,
            StandbyMode = 11,
            ParallelControl = 12,
            GetInfoError = 13,
            SessionError = 14,
            LiveError = 15,
            PcHibernation = 16,
            RecievdClose = 17,

            // The image-distribution process names the two "displayed" results by the picture
            // the unit restarted with (still JPEG for XGA, the other format for WXGA).
            RestartJpg = DisplayedXga,
            RestartRlv = DisplayedWxga,
        };
        #endregion

        #region コンストラクタ
        public AbstractSndImgExecutor(string exeFolderPath)
        {

            // Path.Combine joins the root and the relative program path, e.g. C:\App becomes
            // C:\App\lib\sndimg.exe.
            _processStartInfo.FileName = Path.Combine(exeFolderPath, EXE_FILENAME);

        }
        #endregion

        #region プロパティ
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        /// <summary>
        /// 実行結果
        /// </summary>
        public Results Result
        {
            get
            {
                return _result;
            }
        }
        #endregion
    }
}

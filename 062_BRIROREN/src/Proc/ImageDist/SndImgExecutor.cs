/*
 * Runs sndimg to send a normal and a wide image to one IP address, allowing 75 seconds and a retry
 * count of 3. Execute builds the arguments, runs the process through executeProcess and stores the
 * exit code as Result. checkExitCode accepts codes 0 to 3. The confirmation subclass reuses all of
 * this and narrows only checkExitCode.
 */
namespace BRIROREN.Proc.ImageDist
{
    /// <summary>
    /// SND-IMGの実行クラス
    /// </summary>
    /// <seealso cref="BRIROREN.Proc.ImageDist.AbstractSndImgExecutor" />
    public class SndImgExecutor : AbstractSndImgExecutor
    {
        #region 定数
        private const int TIMEOUT = 75 * 1000;
        private const int RETRY_MAX = 3;
        #endregion

        #region メンバ変数
        protected string _normImageFilePath;
        protected string _wideImageFIlePath;
        #endregion
        #region コンストラクタ
        public SndImgExecutor(string exeFolderPath)
            : base(exeFolderPath)
        {
            _timeout = TIMEOUT;
            _retryMax = RETRY_MAX;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 画像投射画面（通常）
        /// </summary>
        public string NormalImageFilePath
        {
            get
            {
                return _normImageFilePath;
            }
            set
            {
                _normImageFilePath = value;
            }
        }

        /// <summary>
        /// 画像投射画面（ワイド）
        /// </summary>
        public string WideImageFilePath
        {
            get
            {
                return _wideImageFIlePath;
            }
            set
            {
                _wideImageFIlePath = value;
            }
        }

        /// <summary>
        /// 画像投射処理結果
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
        public override bool Execute()
        {
            bool retB = false;

            // The IP address comes first, then the normal path and the wide path, each quoted so
            // that paths with spaces stay single arguments.
            string strArguments = string.Format("{0} \"{1}\" \"{2}\"", _ipAddress, _normImageFilePath, _wideImageFIlePath);
            _processStartInfo.Arguments = strArguments;

            // Calls executeProcess directly instead of base.Execute, passing _exitCode by
            // reference; the cast below reads it after the call.
            retB = executeProcess(_processStartInfo, _timeout, ref _exitCode);

            try
            {
                // For example, exit code 2 becomes DisplayedXga, which equals RestartJpg since the
                // two share a value.
                _result = (Results)_exitCode;
            }
            catch
            {
            }

            return retB;
        }

        /// <summary>
        /// 戻り値で成否判断する
        /// 戻り値0～3（送信完了、送信およびイメージ表示完了）を正常と判断し、
        /// それ以外は異常終了と判断
        /// </summary>
        protected override bool checkExitCode(int exitCode)
        {
            bool retB = false;

            if (exitCode == (int)Results.DoneXga ||
                exitCode == (int)Results.DoneWxga ||
                exitCode == (int)Results.DisplayedXga ||
                exitCode == (int)Results.DisplayedWxga)
            {
                retB = true;
            }
            else
            {
                retB = false;
            }
            return retB;
        }
        #endregion
    }
}

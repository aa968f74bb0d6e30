/*
 * Runs sndimg with the DELETE argument against one IP address. It allows 45 seconds and a retry
 * count of 1, and treats only exit code 0 as success.
 */
namespace BRIROREN.Proc.ImageDist
{
    /// <summary>
    /// DEL-IMGの実行クラス
    /// </summary>
    public class DelImgExecutor : AbstractSndImgExecutor
    {
        private const string ARGUMENT = "DELETE";
        private const int TIMEOUT = 45000;
        private const int RETRY_MAX = 1;

        public DelImgExecutor(string exeFolderPath) : base(exeFolderPath)
        {
            _timeout = TIMEOUT;
            _retryMax = RETRY_MAX;
        }

        /// <summary>
        /// 実行する
        /// </summary>
        public override bool Execute()
        {
            // The arguments are the IP address followed by DELETE, separated by one space.
            string strArguments = string.Format("{0} {1}", _ipAddress, ARGUMENT);
            _processStartInfo.Arguments = strArguments;

            return base.Execute();
        }

        /// <summary>
        /// 戻り値で成否判断する
        /// 戻り値0を正常と判断し、それ以外は異常終了と判断
        /// </summary>
        protected override bool checkExitCode(int exitCode)
        {
            bool retB = false;

            // The success test borrows PreImgExecutor's CompleteJpg, whose value is 0, so any
            // other exit code fails.
            if (exitCode == (int)PreImgExecutor.Results.CompleteJpg)
            {
                retB = true;
            }
            else
            {
                retB = false;
            }
            return retB;
        }
    }
}

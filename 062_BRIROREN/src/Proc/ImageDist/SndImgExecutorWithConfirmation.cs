/*
 * Same sndimg run as SndImgExecutor, with the same arguments, timeout and retries, but success
 * requires the image to be displayed. Only exit codes 2 and 3 pass, so 0 and 1, which the parent
 * accepts, count as failure here.
 */
namespace BRIROREN.Proc.ImageDist
{
    /// <summary>
    /// SND-IMGの実行クラス（イメージ表示まで確認）
    /// </summary>
    /// <seealso cref="BRIROREN.Proc.ImageDist.SndImgExecutor" />
    public class SndImgExecutorWithConfirmation : SndImgExecutor
    {
        #region コンストラクタ
        public SndImgExecutorWithConfirmation(string exeFolderPath)
            : base(exeFolderPath)
        {
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 戻り値で成否判断する
        /// 戻り値2、3（送信およびイメージ表示完了）を正常と判断し、
        /// それ以外は異常終了と判断
        /// </summary>
        protected override bool checkExitCode(int exitCode)
        {
            bool retB = false;

            if (exitCode == (int)Results.DisplayedXga ||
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

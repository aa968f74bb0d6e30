/*
 * Sends the current day's gateway logs under the short name "APPLY". Once GatewayDataSend has
 * tried the upload, PostProcess ignores the result and only removes the compressed archive that
 * CreateData left behind.
 */
using RennoTo.Data.ProgramDataForSending.Gateway;
using System.IO;

namespace RennoTo
{
    /// <summary>
    /// 適用クラス
    /// </summary>
    internal sealed class ApplySendProcedure : GatewayDataSendProcBase
    {
        /// <summary>
        /// 適用クラス
        /// </summary>
        public ApplySendProcedure()
            : base(SendLogType.CurrentDay,
            "APPLY"
        )
        {
        }

        /// <summary>
        /// 処理後実行
        /// </summary>
        /// <param name="result"></param>
        public override void PostProcess(bool result)
        {
            if (File.Exists(this.CompressedFilePath))
            {
                File.Delete(this.CompressedFilePath);
            }
        }
    }

}

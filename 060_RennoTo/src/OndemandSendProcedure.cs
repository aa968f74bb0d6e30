/*
 * Sends the current day's logs on request under the short name "SendRequest". The static
 * IsExecuting flag is raised when an instance is created and lowered in PostProcess.
 * RequestDataCommand reads this flag to refuse a second request while one is pending; PostProcess
 * also deletes the archive.
 */
using RennoTo.Data.ProgramDataForSending.Gateway;
using System.IO;

namespace RennoTo
{
    /// <summary>
    /// 即時クラス
    /// </summary>
    internal sealed class OndemandSendProcedure : GatewayDataSendProcBase
    {
        public static bool IsExecuting { get; private set; }

        /// <summary>
        /// 即時クラス
        /// </summary>
        public OndemandSendProcedure()
            : base(SendLogType.CurrentDay,
            "SendRequest"
        )
        {
            IsExecuting = true;
        }

        /// <summary>
        /// 処理後実行
        /// </summary>
        /// <param name="result"></param>
        public override void PostProcess(bool result)
        {
            IsExecuting = false;
            if (File.Exists(this.CompressedFilePath))
            {
                File.Delete(this.CompressedFilePath);
            }
        }
    }
}

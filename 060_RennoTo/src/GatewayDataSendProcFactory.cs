/*
 * Creates the gateway send procedures. Construction has side effects: a new DailySendProcedure
 * marks the daily send as in progress, and a new OndemandSendProcedure sets IsExecuting, both
 * before anything is queued.
 */
namespace RennoTo
{
    /// <summary>
    /// GatewayDataSendProcBaseの生成を行うロジック
    /// </summary>
    public static class GatewayDataSendProcFactory
    {
        /// <summary>
        /// 適用の生成
        /// </summary>
        /// <returns></returns>
        public static GatewayDataSendProcBase CreateApplySendProcedure()
        {
            return new ApplySendProcedure();
        }

        /// <summary>
        /// 日次の生成
        /// </summary>
        /// <returns></returns>
        public static GatewayDataSendProcBase CreateDailySendProcedure()
        {
            return new DailySendProcedure();
        }

        /// <summary>
        /// 即時の生成
        /// </summary>
        /// <returns></returns>
        public static GatewayDataSendProcBase CreateOndemandSendProcedure()
        {
            return new OndemandSendProcedure();
        }
    }
}

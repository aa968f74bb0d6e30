/*
 * Builds the object tree for preparing gateway send data: an Rm node over the top directory that
 * holds config, log and last-send-date children. One Create call on the result prunes the top
 * folder and then prepares each child in list order.
 */
using System.Collections.Generic;
using RennoTo.Data.ProgramDataForSending.Rm;

namespace RennoTo.Data.ProgramDataForSending.Gateway
{
    public static class GatewayDataFactory
    {
        /// <summary>
        /// ゲートウェイ送信用リソースファイルの作成
        /// </summary>
        /// <param name="topDirectoryPath"></param>
        /// <param name="sendLogType"></param>
        /// <returns></returns>
        public static IGatewayData Create(string topDirectoryPath, SendLogType sendLogType)
        {
            var gatewayDataList = new List<IGatewayData>
            {
                new ConfigForSending(topDirectoryPath),
                new LogForSending(topDirectoryPath, sendLogType),
                new LogDataSendLastDateForSending(topDirectoryPath)
            };

            return new RmForSending(topDirectoryPath, gatewayDataList);
        }
    }
}

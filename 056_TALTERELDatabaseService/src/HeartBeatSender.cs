/*
 * Sends a "Heartbeat" message through a pipe client each time the timer runs, discards the reply
 * and swallows any send failure.
 */
using NamedPipe.Client;
using System;

namespace TALTEREL.DatabaseService
{
    public partial class HeartBeatSender : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// One minute.
        /// </summary>
        private static readonly TimeSpan DefaultHeartBeatInterval = TimeSpan.FromMinutes(1);

        // ハートビートの送信先コンポーネント
        private readonly PipeClient _heartBeatClient;

        protected override void Execute()
        {
            try
            {
                object[] _;
                _heartBeatClient.SendData("Heartbeat", out _);
            }
            catch { }
        }
    }
}

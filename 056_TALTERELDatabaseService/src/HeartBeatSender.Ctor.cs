using NamedPipe.Client;
using System;

namespace TALTEREL.DatabaseService
{
    public partial class HeartBeatSender
    {
        /// <summary>
        /// Sends to the monitor's heartbeat pipe every interval; null takes the default of one
        /// minute.
        /// </summary>
        public HeartBeatSender(TimeSpan? interval)
            : base((int)(interval ?? DefaultHeartBeatInterval).TotalMilliseconds)
        {
            _heartBeatClient = new PipeClient(PipeClient.Name.ToPJAWDatabaseMonitor1);
        }
    }
}

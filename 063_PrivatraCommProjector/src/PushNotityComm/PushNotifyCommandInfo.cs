using System;
using System.Collections.Generic;
using System.Threading;

namespace Privatra.Comm.Projector.PushNotityComm
{
    /// <summary>
    /// A push notification received from a device: its address, the time it came and the
    /// command made from it.
    /// </summary>
    public class PushNotifyCommandInfo
    {
        public string IpAddress { get; private set; }
        public DateTime Time { get; private set; }
        public PushNotifyCommandBase Command { get; private set; }

        public PushNotifyCommandInfo(string ipAddress, DateTime time, PushNotifyCommandBase command)
        {
            IpAddress = ipAddress;
            Time = time;
            Command = command;
        }
    }

    public class PushNotifyCommandReceivedEventArgs : EventArgs
    {
        public List<PushNotifyCommandInfo> CommandInfos { get; private set; }

        public PushNotifyCommandReceivedEventArgs(List<PushNotifyCommandInfo> commandInfos)
        {
            CommandInfos = commandInfos;
        }
    }

    /// <summary>
    /// Hands received push notifications to the subscribers, each on a pool thread so that the
    /// sender (a receive loop, or a handler that gives a notification back) is not held up.
    /// </summary>
    public class PushNotifyCommandEventRaiser
    {
        public static readonly PushNotifyCommandEventRaiser Instance = new PushNotifyCommandEventRaiser();

        public event EventHandler<PushNotifyCommandReceivedEventArgs> CommandReceived;

        private PushNotifyCommandEventRaiser()
        {
        }

        public void AddRecvCommand(PushNotifyCommandInfo commandInfo)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                CommandReceived?.Invoke(this, new PushNotifyCommandReceivedEventArgs(new List<PushNotifyCommandInfo> { commandInfo }));
            });
        }
    }
}

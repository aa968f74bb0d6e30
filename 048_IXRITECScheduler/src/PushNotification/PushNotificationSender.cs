using System;
using NamedPipe.Client;

namespace IXRITECScheduler.PushNotification
{
    /// <summary>
    /// Sends a schedule update notification to a specific system.
    /// </summary>
    public static class PushNotificationSender
    {
        #region public process
        /// <summary>
        /// Send schedule update notification.
        /// </summary>
        /// <param name="target">Notification the destination system.</param>
        /// <param name="notifyId">notify type</param>
        public static void Send(PipeClient.Name target, string notifyId, out object[] tmp, params Object[] input)
        {
            // Connection and send failures are swallowed. The out value is then null, which also
            // satisfies the rule that out parameters are assigned on every path.
            try
            {
                PipeClient client = new PipeClient(target);
                client.SendData(notifyId, out tmp, input);
            }
            catch
            {
                tmp = null;
            }
        }
        #endregion public process

    }


}

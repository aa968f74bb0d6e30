using NamedPipe.Client;
using BRIROREN;

namespace IXRITECScheduler.PushNotification
{
    /// <summary>
    /// notify IXRITEC.
    /// </summary>
    public static class PushNotificationToIXRITEC
    {
        #region public process

        /// <summary>
        /// Notifies that the schedule has been updated.
        /// </summary>
        public static void PushNotifyScheduleUpdated()
        {
            // Fire and forget: the reply is discarded, and a send failure is ignored inside Send.
            PushNotificationSender.Send(PipeClient.Name.IXRITEC, "ScheduleUpdated", out _);
        }

        /// <summary>
        /// Instruct to display the schedule execution result of IXRITEC
        /// </summary>
        /// <param name="logData"></param>
        public static void PushNotifyRequestLogDisplay(AddBRIRORENLogData logData)
        {
            // The array itself is passed as the params argument, so IXRITEC receives a single
            // element, logData.
            object[] input = new object[] { logData };
            PushNotificationSender.Send(PipeClient.Name.IXRITEC, "RequestLogDisplay", out _, input);
        }
        #endregion public process
    }


}

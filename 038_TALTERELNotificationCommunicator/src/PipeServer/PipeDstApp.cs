/*
 * Picks which named pipe a PipeNotificationServer listens on.
 */
namespace TALTEREL.NotificationCommunicator.PipeServer
{
    using PipeCommon;

    public enum PipeDstApp
    {
        DESTINATION_IXRITEC,
        DESTINATION_SWA700
    };

}

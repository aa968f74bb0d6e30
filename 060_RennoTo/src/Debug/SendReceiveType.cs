/*
 * Distinguishes three debug direction modes: send, receive, and send-only.
 */
namespace RennoTo.Debug
{
    public enum SendReceiveType
    {
        Send,
        Receive,
        SendOnly
    }
}

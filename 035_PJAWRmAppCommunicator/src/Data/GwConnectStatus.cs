/*
 * Process-wide store for the last sent gateway status and destination.
 */
namespace PJAWRmAppCommunicator.Data
{
    static class GwConnectStatus
    {
        public static string DestType { get; set; } = "0";
        public static bool Status { get; set; } = false;
    }
}

/*
 * Declares the callback type that receives a finished transaction.
 */
namespace TALTEREL.RemoteServer.TransactionManager
{
    public delegate void TransactionFinishedEventHandler(AwsTransaction transaction);
}

/*
 * Calls CheckCukWebServiceState on the interface synchronously through SyncStartProcess and
 * returns its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class SyncCheckCukWebSerivceState : SyncCommand
    {
        public SyncCheckCukWebSerivceState() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.CheckCukWebServiceState();
        }
    }
}

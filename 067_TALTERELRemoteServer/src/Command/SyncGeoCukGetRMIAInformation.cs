/*
 * Calls GeoCukGetRMIAInformation on the interface synchronously through SyncStartProcess and
 * returns its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncGeoCukGetRMIAInformation : SyncCommand
    {
        public SyncGeoCukGetRMIAInformation() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.GeoCukGetRMIAInformation();
        }
    }
}

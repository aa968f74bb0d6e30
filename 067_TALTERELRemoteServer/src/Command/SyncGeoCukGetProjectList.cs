/*
 * Calls GetGeoCukProjectList on the interface synchronously through SyncStartProcess and returns
 * its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class SyncGeoCukGetProjectList : SyncCommand
    {
        public SyncGeoCukGetProjectList() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.GetGeoCukProjectList();
        }
    }
}

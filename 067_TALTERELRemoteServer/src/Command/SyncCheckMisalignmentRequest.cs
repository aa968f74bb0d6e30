/*
 * Calls SetGeoCukMisalignmentRequest on the interface synchronously through SyncStartProcess and
 * returns its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class SyncCheckMisalignmentRequest : SyncCommand
    {
        public SyncCheckMisalignmentRequest() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.SetGeoCukMisalignmentRequest();
        }
    }
}

/*
 * Calls RequestCukServiceStart on the interface synchronously through SyncStartProcess and returns
 * its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncGeoCukStart : SyncCommand
    {
        public SyncGeoCukStart() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.RequestCukServiceStart();
        }
    }
}

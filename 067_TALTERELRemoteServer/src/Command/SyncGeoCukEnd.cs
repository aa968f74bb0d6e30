/*
 * Calls RequestCukServiceEnd on the interface synchronously through SyncStartProcess and returns
 * its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class SyncGeoCukEnd : SyncCommand
    {
        public SyncGeoCukEnd() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.RequestCukServiceEnd();
        }
    }
}

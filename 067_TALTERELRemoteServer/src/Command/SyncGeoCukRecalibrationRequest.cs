/*
 * Calls GeoCukRecalibrationRequest on the interface synchronously through SyncStartProcess and
 * returns its ErrorId unchanged.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class SyncGeoCukRecalibrationRequest : SyncCommand
    {
        public SyncGeoCukRecalibrationRequest() { }

        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.GeoCukRecalibrationRequest();
        }
    }
}

/*
 * Asks for the used time of one part definition on a device to be reset, then waits for the parts
 * reset event. The event's arguments are ignored, so any reset event ends the wait and leaves the
 * start result unchanged.
 */
using System;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncResetMaintenanceTime : SyncCommand
    {
        #region member
        private Guid _id;
        private string _partsDefId;
        #endregion

        #region constructor
        public SyncResetMaintenanceTime(Guid id,string partsDefId)
        {
            _id = id;
            _partsDefId = partsDefId;
        }
        #endregion

        #region override method
        protected override ErrorId startProccess()
        {
            return AdvanceWarningInterface.Instance.ResetPartsUsedTime(_id,_partsDefId);
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.PartsReset += new PartsResetEventHandler(AwsIf_PartsReset);
        }
        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.PartsReset -= new PartsResetEventHandler(AwsIf_PartsReset);
        }

        private void AwsIf_PartsReset(object sender,EventArgs e)
        {
            completeExecute();
        }

        #endregion
    }
}

/*
 * Applies new device info to an existing node by id and waits for the tree's node changed event. A
 * null info fails at once with ERR_UNKNOWN and no wait. Otherwise the ChangeProjector result
 * decides whether Execute waits, and any node changed event ends that wait.
 */
using System;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using System.ServiceModel;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncChangeProjector : SyncCommand
    {
        #region member
        private Guid _target_id;
        private DeviceInfoBase _projInfo;
        #endregion


        #region constructor
        public SyncChangeProjector(Guid target_id, DeviceInfoBase projInfo)
        {
            _target_id = target_id;
            _projInfo = projInfo;
        }
        #endregion


        #region override method
        protected override ErrorId startProccess()
        {
            if (_projInfo != null)
            {
                return AdvanceWarningInterface.Instance.ChangeProjector(_target_id, _projInfo);
            }
            return ErrorId.ERR_UNKNOWN;
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeChanged += new TreeNodeChangedEventHandler(AwsIf_TreeNodeChanged);
        }
        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeChanged -= new TreeNodeChangedEventHandler(AwsIf_TreeNodeChanged);
        }

        private void AwsIf_TreeNodeChanged(object sender, TreeNodeEventArgs e)
        {
            completeExecute();
        }
        #endregion
    }
}

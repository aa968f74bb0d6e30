/*
 * Adds a given device info under a parent node and waits for the tree's node added event. The
 * handler initializes the added node, if it is a device, before ending the wait, so the command
 * returns only after Initialize has run.
 */
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncAddProjector : SyncCommand
    {
        #region member
        private Guid _parrentId;
        private DeviceInfoBase _projInfo;
        #endregion


        #region constructor
        public SyncAddProjector(Guid parrent_id, DeviceInfoBase projInfo)
        {
            _parrentId = parrent_id;
            _projInfo = projInfo;
        }
        #endregion


        #region override method
        protected override ErrorId startProccess()
        {
            if (_projInfo != null)
            {
                return AdvanceWarningInterface.Instance.AddProjecter(_parrentId, _projInfo);
            }
            // A null device info fails at once, so no wait takes place.
            return ErrorId.ERR_UNKNOWN;
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeAdded += new TreeNodeAddedEventHandler(AwsIf_TreeNodeAdded);
        }
        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeAdded -= new TreeNodeAddedEventHandler(AwsIf_TreeNodeAdded);
        }

        private void AwsIf_TreeNodeAdded(object sender, TreeNodeEventArgs e)
        {
            var node = e.Node as DeviceInfoBase;
            if (node != null)
            {
                node.Initialize();
            }
            completeExecute();
        }
        #endregion
    }
}

/*
 * Builds a new group info from a name, a memo and either a camera flag or an IP address and
 * category, then applies it to an existing group by id. After that it waits for the tree's node
 * changed event. A failed creation returns before ChangeGroup is called.
 */
using System;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using System.ServiceModel;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncChangeGroup : SyncCommand
    {
        private Guid _target_id;
        private string _name;
        private string _memo1;
        private bool _isCamera;

        private string _ipAddress;
        private int _category;

        public SyncChangeGroup(Guid target_id, string name, string memo1, bool isCamera)
        {
            _target_id = target_id;
            _name = name;
            _memo1 = memo1;
            _isCamera = isCamera;
            // The empty address with category 99 is the marker that selects the camera flag
            // overload in startProccess.
            _ipAddress = "";
            _category = 99;
        }

        public SyncChangeGroup(Guid target_id, string name, string memo1, string ipAddress, int category)
        {
            _target_id = target_id;
            _name = name;
            _memo1 = memo1;
            _isCamera = false;
            _ipAddress = ipAddress;
            _category = category;
        }

        protected override ErrorId startProccess()
        {
            // A null name passes this check; only an empty one is refused.
            if ("" == _name)
            {
                return ErrorId.ERR_INVALID_NODE_NAME;
            }

            ErrorId ret;
            GroupInfo info = null;
            if (string.IsNullOrEmpty(_ipAddress) && _category == 99)
            {
                ret = AdvanceWarningInterface.Instance.CreateGroupInfo(_name, _memo1, _isCamera, out info);
            }
            else
            {
                ret = AdvanceWarningInterface.Instance.CreateGroupInfo(_name, _memo1, _ipAddress, _category, out info);
            }

            // info is used only when creation reports ERR_NONE.
            if (ret != ErrorId.ERR_NONE)
            {
                return ret;
            }
            else
            {
                return AdvanceWarningInterface.Instance.ChangeGroup(_target_id, info);
            }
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
            // Any node changed event completes the wait, without checking which node changed.
            completeExecute();
        }
    }
}

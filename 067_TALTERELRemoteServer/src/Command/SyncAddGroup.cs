/*
 * Builds a group info object from a name, a memo and either a camera flag or an IP address and
 * category. It then adds that object under the parent node and waits for the tree's node added
 * event. The id of the created group is exposed through the public guid field after the run.
 */
using System;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using System.ServiceModel;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncAddGroup : SyncCommand
    {
        private Guid _parrent_id;
        private string _name;
        private string _memo1;
        private bool _isCamera;

        private string _ipAddress;
        private int _category;

        public Guid guid;

        public SyncAddGroup(Guid parrent_id, string name, string memo1, bool isCamera)
        {
            _parrent_id = parrent_id;
            _name = name;
            _memo1 = memo1;
            _isCamera = isCamera;
            // An empty address together with category 99 marks this form, and startProccess uses
            // that pair to pick the camera flag overload.
            _ipAddress = "";
            _category = 99;
        }

        public SyncAddGroup(Guid parrent_id, string name, string memo1, string ipAddress, int category)
        {
            _parrent_id = parrent_id;
            _name = name;
            _memo1 = memo1;
            _isCamera = false;
            _ipAddress = ipAddress;
            _category = category;
        }

        protected override ErrorId startProccess()
        {
            // Only the exact empty string is refused here; a null name goes on to CreateGroupInfo.
            if ("" == _name)
            {
                return ErrorId.ERR_INVALID_NODE_NAME;
            }

            ErrorId ret;
            GroupInfo info = null;
            // The second constructor, given an empty address and category 99, also takes this
            // branch, so its isCamera is passed as false.
            if (string.IsNullOrEmpty(_ipAddress) && _category == 99)
            {
                ret = AdvanceWarningInterface.Instance.CreateGroupInfo(_name, _memo1, _isCamera, out info);
            }
            else
            {
                ret = AdvanceWarningInterface.Instance.CreateGroupInfo(_name, _memo1, _ipAddress, _category, out info);
            }
            // A failed creation gives no info, and guid stays empty.
            guid = (info != null) ? info.Id : Guid.Empty;

            // AddGroup runs only after creation succeeds, and its result decides whether Execute
            // waits for the added event.
            if (ret != ErrorId.ERR_NONE)
            {
                return ret;
            }
            else
            {
                return AdvanceWarningInterface.Instance.AddGroup(_parrent_id, info);
            }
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
            // Any node added event ends the wait; neither the sender nor the node is checked.
            completeExecute();
        }
    }
}

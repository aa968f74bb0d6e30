/*
 * Deletes a tree node by id, unless its device is communicating, and waits for the tree's node
 * removed event.
 */
using System;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncDeleteNode : SyncCommand
    {
        private Guid _targetId;

        public SyncDeleteNode(Guid targetId)
        {
            _targetId = targetId;
        }

        protected override ErrorId startProccess()
        {
            var error = ErrorId.ERR_NONE;
            bool isCommunicating;
            // A failed check returns its error without trying the delete.
            error = AdvanceWarningInterface.Instance.IsCommunicateDevice(_targetId, out isCommunicating);
            if (error == ErrorId.ERR_NONE)
            {
                if (isCommunicating)
                {
                    // A communicating device is refused with ERR_REMOVE_NEGATIVE, so no delete
                    // starts and no wait follows.
                    return ErrorId.ERR_REMOVE_NEGATIVE;
                }
                else
                {
                    return AdvanceWarningInterface.Instance.DeleteInfo(_targetId);
                }
            }
            return error;
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeRemoved += new TreeNodeRemovedEventHandler(AwsIf_TreeNodeRemoved);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeRemoved -= new TreeNodeRemovedEventHandler(AwsIf_TreeNodeRemoved);
        }

        private void AwsIf_TreeNodeRemoved(object sender, TreeNodeEventArgs e)
        {
            // Any removed event ends the wait, whichever node it reports.
            completeExecute();
        }
    }
}

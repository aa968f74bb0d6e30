/*
 * Calls MoveInfo with the target id and the node id, in that order, and waits for the tree's node
 * moved event. A failed MoveInfo returns its error without a wait. Any moved event ends the wait,
 * whichever node it reports.
 */
using System;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncMoveNode : SyncCommand
    {
        private Guid _targetId;
        private Guid _nodeId;

        public SyncMoveNode(Guid targetId, Guid nodeId)
        {
            _targetId = targetId;
            _nodeId = nodeId;
        }

        protected override ErrorId startProccess()
        {
            return AdvanceWarningInterface.Instance.MoveInfo(_targetId, _nodeId);
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeMoved += new TreeNodeMovedEventHandler(AwsIf_TreeNodeMoved);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.TreeNodeMoved -= new TreeNodeMovedEventHandler(AwsIf_TreeNodeMoved);
        }

        private void AwsIf_TreeNodeMoved(object sender, TreeNodeEventArgs e)
        {
            completeExecute();
        }
    }
}

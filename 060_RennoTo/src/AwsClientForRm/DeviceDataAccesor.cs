/*
 * Reads the projector tree through IAwsRemoteClientAdapter and flattens it into one list of
 * TreeNodeForSend, each stamped with the same lastUpdateDate string. GetProjectorTree returns null
 * for any ErrorId other than Ok. Otherwise FormatTreeNode adds the root, and GetSubNode walks the
 * children recursively, appending to that shared list.
 */
using System.Collections.Generic;

using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo.AwsClientForRm
{
	/// <summary>
	/// Aws設備からデータを取得する
	/// 10分間隔になるもの
	/// </summary>
	public sealed class DeviceDataAccesor
	{
		private readonly IAwsRemoteClientAdapter _client;

		public DeviceDataAccesor(IAwsRemoteClientAdapter client)
		{
			_client = client;
		}

		/// <summary>
		/// ツリー情報を取得する
		/// </summary>
		public List<TreeNodeForSend> GetProjectorTree(string lastUpdateDate)
		{
			var annResult = _client.GetProjectorTree(out var remoteTree);
			if (annResult != ErrorId.Ok)
			{
				return null;
			}

			return FormatTreeNode(remoteTree, lastUpdateDate);
		}

		/// <summary>
		/// TreeNode型を転送用の型に整形
		/// </summary>
		private List<TreeNodeForSend> FormatTreeNode(RemoteTreeNode remoteTree, string lastUpdateDate)
		{
			var parentNode = new TreeNodeForSend(
				remoteTree.Id,
				remoteTree.ParentId,
				remoteTree.Name,
				remoteTree.ParentName,
				remoteTree.IsGroup,
				remoteTree.ModelName,
				remoteTree.UseNetworkCamera,
				remoteTree.IconId,
				lastUpdateDate);

			var treeNode = new List<TreeNodeForSend>();
			treeNode.Add(parentNode);

			//子ノードを取得する
			return GetSubNode(remoteTree.Sub_node, treeNode, lastUpdateDate);
		}

		/// <summary>
		/// 子ノードを取得する
		/// </summary>
		private List<TreeNodeForSend> GetSubNode(List<RemoteTreeNode> Node, List<TreeNodeForSend> treeNode, string lastUpdateDate)
		{
			// Depth-first pre-order: each node is added before its own children, so a root R with
			// children A (holding A1) and B becomes [R, A, A1, B]. Node and every Sub_node reached
			// must be non-null, since foreach and Count use them directly.
			foreach (var node in Node)
			{
				var subNode = new TreeNodeForSend(
					node.Id,
					node.ParentId,
					node.Name,
					node.ParentName,
					node.IsGroup,
					node.ModelName,
					node.UseNetworkCamera,
					node.IconId,
					lastUpdateDate);

				treeNode.Add(subNode);

				if (node.Sub_node.Count > 0)
				{
					GetSubNode(node.Sub_node, treeNode, lastUpdateDate);
				}
			}

			return treeNode;
		}
	}
}

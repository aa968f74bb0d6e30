using System;

namespace TALTEREL.ProjectorInformation
{
	/// <summary>
	/// NodeのEventArgsクラスです
	/// </summary>
	public class NodeEventArgs : EventArgs
	{
		/// <summary>
		/// TreeNode基底クラス
		/// </summary>
		private TreeNodeBase _node;
		/// <summary>
		/// Node(ReadOnly)
		/// </summary>
		public TreeNodeBase Node { get { return _node; } }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="node">ノード</param>
		public NodeEventArgs(TreeNodeBase node)
		{
			// The node is stored as given, without copying, so handlers see the live tree node and
			// any later changes to it.
			_node = node;
		}
	}
}

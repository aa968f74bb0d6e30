/*
 * Orders TreeNode objects as an IComparer. Each node is ranked first by the EnuTreeKind that
 * ClsBRIRORENMisc.GetTreeKind derives from its string Tag, and nodes of the same kind are then
 * ordered by their Text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BRIROREN
{
	public class TreeSorter : IComparer
	{
		/// <summary>
		/// TreeNodeを辞書比較する
		/// </summary>
		/// <param name="x">TreeNode</param>
		/// <param name="y">TreeNode</param>
		/// <returns>ソート順</returns>
		public int Compare(Object x, Object y){
			TreeNode _node1 = x as TreeNode;
			TreeNode _node2 = y as TreeNode;

			if(_node1 == null || _node2 == null)	// Null check
				return 0;
			if(_node1.Tag == null || _node2.Tag == null)
				return 0;

			// Tag is cast directly to string, so a non-string Tag throws InvalidCastException.
			EnuTreeKind EnumYouso1 = ClsBRIRORENMisc.GetTreeKind((string)_node1.Tag);
			EnuTreeKind EnumYouso2 = ClsBRIRORENMisc.GetTreeKind((string)_node2.Tag);

			// Kinds compare by their underlying enum values, and Text is compared with
			// culture-sensitive String.Compare.
			if (EnumYouso1 < EnumYouso2) return -1;
			if (EnumYouso1 > EnumYouso2) return 1;
			if(_node1.Text == _node2.Text)
				return 1;
			else{
				return String.Compare(_node1.Text, _node2.Text);
			}
		}
	}
}

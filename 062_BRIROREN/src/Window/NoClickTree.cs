/*
 * Provides a TreeView that ignores left double-clicks, keeps checkbox states consistent between
 * parents and descendants, and collects checked node names. LinkNodesCheckStatus takes the tree's
 * check events, pushes a user's change down to every descendant, then recomputes each ancestor
 * from its children. CallNonRecursive walks each root level by level and returns checked names
 * that parse as integers below 20000.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROREN.Window
{
    /// <summary>
    /// ダブルクリックでの展開が不可能なようにしたTreeView
    /// </summary>
    public class NoClickTree : TreeView
    {
        /// <summary>
        /// ウィンドウメッセージを処理する
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0x0203 is WM_LBUTTONDBLCLK; returning before base.WndProc keeps the control from
            // seeing the double-click, so a node is neither expanded nor collapsed by it.
            if (m.Msg == 0x0203)
            {
                m.Result = IntPtr.Zero;
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// 兄弟ノードがすべてチェックされているか
        /// </summary>
        /// <param name="nodeToCheck">ノード</param>
        /// <returns></returns>
        static Boolean IsAllSiblingsSelected(TreeNode nodeToCheck)
        {
            if (nodeToCheck.Parent != null)
            {
                // The loop includes the node itself, so one unchecked child makes the result
                // false; a node without a parent yields true.
                for (int i = 0; i < nodeToCheck.Parent.Nodes.Count; i++)
                {
                    if (nodeToCheck.Parent.Nodes[i].Checked == false)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// すべての子ノードのチェック状態を設定する
        /// </summary>
        /// <param name="node"></param>
        /// <param name="isChecked"></param>
        static void SetAllChilds(TreeNode node, Boolean isChecked)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                // Setting Checked here raises a check event with Action Unknown, which
                // LinkNodesCheckStatus ignores.
                childNode.Checked = isChecked;
                if (childNode.Nodes.Count > 0)
                {
                    SetAllChilds(childNode, isChecked);
                }
            }
        }

        /// <summary>
        /// 子ノードと親ノードのチェックステータスを連動させる
        /// </summary>
        /// <param name="e"></param>
        public void LinkNodesCheckStatus(TreeViewEventArgs e)
        {
            // Only user actions are handled; the Checked changes made below arrive with Action
            // Unknown, so this guard keeps them from re-entering the update.
            if (e.Action != TreeViewAction.Unknown)
            {
                TreeNode clickNode = e.Node;
                if (clickNode.Nodes.Count > 0)
                {
                    SetAllChilds(clickNode, clickNode.Checked);
                }
                // Walks up one level at a time: unchecking a leaf clears its parent, grandparent
                // and so on up to the root.
                while (clickNode.Parent != null)
                {
                    if (IsAllSiblingsSelected(clickNode))
                    {
                        clickNode.Parent.Checked = true;
                    }
                    else
                    {
                        clickNode.Parent.Checked = false;
                    }

                    clickNode = clickNode.Parent;
                }
            }
        }

        /// <summary>
        /// 非再帰関数を呼ぶ
        /// </summary>
        public List<String> CallNonRecursive()
        {
            List<String> nodeNameList = new List<String>();

            foreach (TreeNode treeNode in this.Nodes)
            {
                PrintNonRecursive(treeNode, nodeNameList);
            }

            return nodeNameList;
        }

        /// <summary>
        /// ツリーの内、チェックされている部分の階層を抜き出す
        /// 再起を使わない実装（TreeNode内のNodesはパブリック）
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="nodeNameList"></param>
        static void PrintNonRecursive(TreeNode treeNode, List<String> nodeNameList)
        {
            if (treeNode != null)
            {
                // This is a FIFO queue, so nodes are visited level by level and the list comes out
                // in breadth-first order.
                var stack = new Queue<TreeNode>();
                stack.Enqueue(treeNode);

                while (stack.Count > 0)
                {
                    treeNode = stack.Dequeue();

                    if (treeNode.Checked == true)
                    {
                        int nodeNum = 0;
                        if (int.TryParse(treeNode.Name, out nodeNum) == true)
                        {
                            // A name of "150" is added; "20000", "abc" or an empty name is
                            // skipped, while negative numbers pass.
                            if (nodeNum < 20000)
                            {
                                nodeNameList.Add(treeNode.Name);
                            }
                            
                        }
                    }

                   // Children are queued even when their parent is unchecked, so checked
                   // descendants of unchecked nodes are still found.
                   foreach (TreeNode childNode in treeNode.Nodes)
                   {
                        stack.Enqueue(childNode);
                   }
                }
            }
        }
    }
}

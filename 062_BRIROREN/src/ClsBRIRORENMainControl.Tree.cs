using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;

namespace BRIROREN
{
    /// <summary>
    /// Builds and keeps the device trees of the main window (groups, keywords, brightness-control
    /// patterns, map, cameras, LAN preview) from the registered data, with their icons.
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        #region ツリー作成

        /// <summary>
        /// 機器一覧ツリーを作成する: グループ(配下のグループと機器)、キーワード、一括輝度調整
        /// </summary>
        public void MakeTreeView(TreeViewEx treeView)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();

            _brirorenDataControl.ProjectorInfo.GetGroupList();
            TreeNodeEx groupRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.GroupRoot"), GroupRootIndex, EnuTreeImageIndex.GROUP_ROOT);
            treeView.Nodes.Add(groupRoot);
            AddGroupChildren(groupRoot, GroupRootIndex, true);

            _brirorenDataControl.ProjectorInfo.GetKeywordList();
            TreeNodeEx keywordRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.KeywordRoot"), KeywordRootIndex, EnuTreeImageIndex.KEYWORD_ROOT);
            treeView.Nodes.Add(keywordRoot);
            foreach (ClsKeywordInfo keyword in _brirorenDataControl.ProjectorInfo.KeywordList)
            {
                TreeNodeEx node = MakeNode(keyword.Name, keyword.Index, (int)EnuTreeImageIndex.KEYWORD);
                keywordRoot.Nodes.Add(node);
            }

            _brirorenDataControl.ProjectorInfo.GetBrightnessControlList();
            TreeNodeEx brightnessRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.BrightnessControlRoot"), BrightnessControlRootIndex, EnuTreeImageIndex.BRIGHTNESSCONTROL_ROOT);
            treeView.Nodes.Add(brightnessRoot);
            foreach (ClsBrightnessControlInfo brightness in _brirorenDataControl.ProjectorInfo.BrightnessControlList)
            {
                brightnessRoot.Nodes.Add(MakeNode(brightness.Name, brightness.Index, (int)EnuTreeImageIndex.BRIGHTNESSCONTROL));
            }

            SortTreeView_Main(treeView);
            groupRoot.Expand();
            UpdateScheduleTreeImage(treeView.Nodes);
            treeView.EndUpdate();
        }

        /// <summary>
        /// 地図ツリーを作成する: グループと機器
        /// </summary>
        public void MakeTreeViewMap(TreeViewEx treeView)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            TreeNodeEx groupRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.GroupRoot"), GroupRootIndex, EnuTreeImageIndex.GROUP_ROOT);
            treeView.Nodes.Add(groupRoot);
            AddGroupChildren(groupRoot, GroupRootIndex, true);
            SortTreeView_Map(treeView);
            treeView.EndUpdate();
        }

        /// <summary>
        /// カメラ監視ツリーを作成する: カメラのグループだけ
        /// </summary>
        public void MakeTreeViewCamera(TreeViewEx treeView)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            TreeNodeEx groupRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.GroupRoot"), GroupRootIndex, EnuTreeImageIndex.GROUP_ROOT);
            treeView.Nodes.Add(groupRoot);
            foreach (ClsGroupInfo group in _brirorenDataControl.ProjectorInfo.GroupList)
            {
                if (group.CategoryStatus == (int)EnuCategoryStatus.Camera || group.CategoryStatus == (int)EnuCategoryStatus.RMIA_Camera)
                {
                    groupRoot.Nodes.Add(MakeNode(group.Name, group.Index, GetCameraGroupImageIndex(GetCameraGroupState(group))));
                }
            }
            SortTreeView_Main(treeView);
            treeView.EndUpdate();
        }

        /// <summary>
        /// LANプレビューツリーを作成する: グループと機器(カメラを除く)
        /// </summary>
        public void MakeTreeViewLANPreview(TreeViewEx treeView)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            TreeNodeEx groupRoot = MakeRootNode(ClsZendaRa.GetString("ClsBRIRORENMainControl.GroupRoot"), GroupRootIndex, EnuTreeImageIndex.GROUP_ROOT);
            treeView.Nodes.Add(groupRoot);
            AddGroupChildren(groupRoot, GroupRootIndex, false);
            SortTreeView_Main(treeView);
            treeView.EndUpdate();
        }

        private TreeNodeEx MakeRootNode(string text, string index, EnuTreeImageIndex image)
        {
            return MakeNode(text, index, (int)image);
        }

        private TreeNodeEx MakeNode(string text, string index, int imageIndex)
        {
            TreeNodeEx node = new TreeNodeEx(text);
            node.ToolTipText = text;
            node.Tag = index;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
            return node;
        }

        /// <summary>
        /// 親グループの直下のグループ(再帰)と機器をノードに加える
        /// </summary>
        private void AddGroupChildren(TreeNode parentNode, string parentIndex, bool withCameras)
        {
            foreach (ClsGroupInfo group in _brirorenDataControl.ProjectorInfo.GroupList)
            {
                if (group.ParentGroupIndex != parentIndex)
                {
                    continue;
                }
                bool isCamera = group.CategoryStatus == (int)EnuCategoryStatus.Camera || group.CategoryStatus == (int)EnuCategoryStatus.RMIA_Camera;
                if (isCamera && !withCameras)
                {
                    continue;
                }
                int imageIndex = isCamera ? GetCameraGroupImageIndex(GetCameraGroupState(group)) : (int)EnuTreeImageIndex.GROUP;
                TreeNodeEx groupNode = MakeNode(group.Name, group.Index, imageIndex);
                parentNode.Nodes.Add(groupNode);
                AddGroupChildren(groupNode, group.Index, withCameras);
            }
            foreach (ClsProjectorInfo info in _brirorenDataControl.ProjectorInfo.ProjectorList)
            {
                if (info.ParentGroupIndex == parentIndex)
                {
                    TreeNodeEx projNode = MakeNode(info.Name, info.Index, GetProjectorImageIndex(info));
                    parentNode.Nodes.Add(projNode);
                    if (parentIndex != GroupRootIndex)
                    {
                        ChangeParentGroupTreeImageMoveNode(projNode);
                    }
                }
            }
        }

        /// <summary>
        /// カメラグループの状態(ErrorInfo の文字列から)
        /// </summary>
        private EnuTreeImageInfo GetCameraGroupState(ClsGroupInfo groupInfo)
        {
            if (groupInfo.ErrorInfo == "NoImage")
            {
                return EnuTreeImageInfo.WARNING;
            }
            if (groupInfo.ErrorInfo == "AuthenticationError" || groupInfo.ErrorInfo == "Error")
            {
                return EnuTreeImageInfo.ERROR;
            }
            return EnuTreeImageInfo.NORMAL;
        }

        /// <summary>
        /// 機器一覧ツリーを名前順に並べる(ルートの並びはそのまま)
        /// </summary>
        public void SortTreeView_Main(TreeView treeView)
        {
            foreach (TreeNode root in treeView.Nodes)
            {
                SortNodes(root.Nodes);
            }
        }

        /// <summary>
        /// 地図ツリーを名前順に並べる
        /// </summary>
        public void SortTreeView_Map(TreeView treeView)
        {
            SortTreeView_Main(treeView);
        }

        /// <summary>
        /// グループを先に、その後に機器を、それぞれ名前順に並べる(下の階層も)
        /// </summary>
        private void SortNodes(TreeNodeCollection nodes)
        {
            if (nodes.Count == 0)
            {
                return;
            }
            List<TreeNode> list = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                list.Add(node);
            }
            list.Sort(delegate (TreeNode a, TreeNode b)
            {
                bool aDevice = ClsBRIRORENMisc.GetTreeKind((string)a.Tag) == EnuTreeKind.PROJECTOR;
                bool bDevice = ClsBRIRORENMisc.GetTreeKind((string)b.Tag) == EnuTreeKind.PROJECTOR;
                if (aDevice != bDevice)
                {
                    return aDevice ? 1 : -1;
                }
                return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture);
            });
            bool changed = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (nodes[i] != list[i])
                {
                    changed = true;
                    break;
                }
            }
            if (changed)
            {
                TreeView treeView = list[0].TreeView;
                TreeNode selected = (treeView != null) ? treeView.SelectedNode : null;
                nodes.Clear();
                nodes.AddRange(list.ToArray());
                if (treeView != null && selected != null && selected.TreeView == treeView)
                {
                    treeView.SelectedNode = selected;
                }
            }
            foreach (TreeNode node in list)
            {
                SortNodes(node.Nodes);
            }
        }

        #endregion

        #region アイコン

        /// <summary>
        /// 機器の種類と状態からツリーの画像番号を返す
        /// </summary>
        public int GetProjectorImageIndex(ClsProjectorInfo info)
        {
            EnuTreeImageIndex normal = EnuTreeImageIndex.PROJECTOR;
            EnuTreeImageIndex error = EnuTreeImageIndex.PROJECTOR_ERROR;
            EnuTreeImageIndex warning = EnuTreeImageIndex.PROJECTOR_WARNING;
            EnuTreeImageIndex information = EnuTreeImageIndex.PROJECTOR_INFORMATION;
            switch (IsCategoryStatus(info))
            {
                case EnuCategoryStatus.FlatPanel:
                    normal = EnuTreeImageIndex.FLATPANEL;
                    error = EnuTreeImageIndex.FLATPANEL_ERROR;
                    warning = EnuTreeImageIndex.FLATPANEL_WARNING;
                    information = EnuTreeImageIndex.FLATPANEL_INFORMATION;
                    break;
                case EnuCategoryStatus.InfoLite:
                    normal = EnuTreeImageIndex.INFOLITE;
                    error = EnuTreeImageIndex.INFOLITE_ERROR;
                    warning = EnuTreeImageIndex.INFOLITE_WARNING;
                    information = EnuTreeImageIndex.INFOLITE_INFORMATION;
                    break;
                case EnuCategoryStatus.FlatPanel_Projector:
                    normal = EnuTreeImageIndex.FLATPANEL_PROJECTOR;
                    error = EnuTreeImageIndex.FLATPANEL_PROJECTOR_ERROR;
                    warning = EnuTreeImageIndex.FLATPANEL_PROJECTOR_WARNING;
                    information = EnuTreeImageIndex.FLATPANEL_PROJECTOR_INFORMATION;
                    break;
                default:
                    break;
            }
            if (info == null)
            {
                return (int)normal;
            }
            switch (info.ErrorState)
            {
                case EnuErrorStates.Error:
                case EnuErrorStates.NetworkError:
                    return (int)error;
                case EnuErrorStates.Warning:
                    return (int)warning;
                case EnuErrorStates.Information:
                    return _brirorenDataControl.IsActiveEWS ? (int)information : (int)normal;
                default:
                    return (int)normal;
            }
        }

        /// <summary>
        /// カメラグループの画像番号を返す
        /// </summary>
        private int GetCameraGroupImageIndex(EnuTreeImageInfo state)
        {
            switch (state)
            {
                case EnuTreeImageInfo.WARNING:
                    return (int)EnuTreeImageIndex.CAMERA2_WARNING;
                case EnuTreeImageInfo.ERROR:
                    return (int)EnuTreeImageIndex.CAMERA2_ERROR;
                default:
                    return (int)EnuTreeImageIndex.CAMERA2;
            }
        }

        /// <summary>
        /// 子ノードの状態を親グループへ伝える(ルートの手前まで)
        /// </summary>
        private void UpdateGroupTreeImageMoveNode(TreeNode groupNode, EnuTreeImageInfo changeState)
        {
            TreeNode pNode = groupNode.Parent;
            if (pNode == null || (string)pNode.Tag == GroupRootIndex)
            {
                return;
            }
            if (changeState == EnuTreeImageInfo.ERROR && pNode.ImageIndex != (int)EnuTreeImageIndex.GROUP_ERROR)
            {
                pNode.ImageIndex = (int)EnuTreeImageIndex.GROUP_ERROR;
                pNode.SelectedImageIndex = (int)EnuTreeImageIndex.GROUP_ERROR;
            }
            else if (changeState == EnuTreeImageInfo.WARNING && pNode.ImageIndex == (int)EnuTreeImageIndex.GROUP)
            {
                pNode.ImageIndex = (int)EnuTreeImageIndex.GROUP_WARNING;
                pNode.SelectedImageIndex = (int)EnuTreeImageIndex.GROUP_WARNING;
            }
            else
            {
                return;
            }
            UpdateGroupTreeImageMoveNode(pNode, changeState);
        }

        /// <summary>
        /// 削除されるノードの親グループの画像を、残る子から求め直す
        /// </summary>
        public void ChangeParentGroupTreeImageDeleteNode(TreeNode deleteNode)
        {
            TreeNode pNode = deleteNode.Parent;
            if (pNode == null || (string)pNode.Tag == GroupRootIndex || ClsBRIRORENMisc.GetTreeKind((string)pNode.Tag) != EnuTreeKind.GROUP)
            {
                return;
            }
            TreeNode parent = deleteNode.Parent;
            deleteNode.Remove();
            if (pNode.Nodes.Count > 0)
            {
                UpdateGroupTreeImageUpdateNode(pNode.Nodes[0]);
            }
            else
            {
                pNode.ImageIndex = (int)EnuTreeImageIndex.GROUP;
                pNode.SelectedImageIndex = (int)EnuTreeImageIndex.GROUP;
                UpdateGroupTreeImageUpdateNode(pNode);
            }
            parent.Nodes.Add(deleteNode);
        }

        #endregion

        #region ツリー操作

        /// <summary>
        /// パスの区切り文字を、ノードの名前に使われていない文字から選ぶ
        /// </summary>
        private string CheckSeparator(string fullPath)
        {
            foreach (string sep in new[] { "\\", "/", "|", "\t", "\u0001" })
            {
                bool used = false;
                foreach (ClsGroupInfo group in _brirorenDataControl.ProjectorInfo.GroupList)
                {
                    if (group.Name != null && group.Name.Contains(sep))
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    return sep;
                }
            }
            return "\u0001";
        }

        /// <summary>
        /// 監視サービスのツリーから ID のノードを探す(なければ null)
        /// </summary>
        private RemoteTreeNode GetRemoteCurrentIDChildNode(string id, RemoteTreeNode tree)
        {
            if (tree == null)
            {
                return null;
            }
            if (tree.Id.ToString() == id)
            {
                return tree;
            }
            if (tree.Sub_node != null)
            {
                foreach (RemoteTreeNode child in tree.Sub_node)
                {
                    RemoteTreeNode found = GetRemoteCurrentIDChildNode(id, child);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// ドラッグしたノードを移動先へ移せるか: 機器とグループはグループ(ルート)の下へ、
        /// 自分自身や自分の配下へは移せない
        /// </summary>
        public bool CheckMoveTreeNode(TreeNode draggingNode, TreeNode targetNode)
        {
            if (draggingNode == null || targetNode == null || draggingNode == targetNode)
            {
                return false;
            }
            EnuTreeKind dragKind = ClsBRIRORENMisc.GetTreeKind((string)draggingNode.Tag);
            EnuTreeKind targetKind = ClsBRIRORENMisc.GetTreeKind((string)targetNode.Tag);
            if (dragKind != EnuTreeKind.PROJECTOR && dragKind != EnuTreeKind.GROUP)
            {
                return false;
            }
            if (targetKind != EnuTreeKind.GROUP && targetKind != EnuTreeKind.GROUP_ROOT)
            {
                return false;
            }
            if (draggingNode.Parent == targetNode)
            {
                return false;
            }
            for (TreeNode node = targetNode; node != null; node = node.Parent)
            {
                if (node == draggingNode)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}

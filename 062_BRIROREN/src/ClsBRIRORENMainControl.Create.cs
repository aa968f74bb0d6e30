using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;

namespace BRIROREN
{
    /// <summary>
    /// New groups and keywords: the name is asked for, the entry is recorded with the data (a group
    /// also with the service, under its parent's service id) and a node is added to the trees.
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        /// <summary>
        /// 新規グループを作成する: 選択中のグループ(またはルート)の下に作り、機器一覧と地図の
        /// ツリーに加える。作った名前は GetGroupName で読める(作らなかった場合は空)。
        /// </summary>
        public void CreateNewGroup(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo)
        {
            _newGroupName = string.Empty;
            string name = AskName(ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewGroup"));
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            string parentIndex = GetParentGroupIndex(selectedNode);

            _brirorenDataControl.ProjectorInfo.GetGroupList();
            List<string> used = new List<string>();
            foreach (ClsGroupInfo group in _brirorenDataControl.ProjectorInfo.GroupList)
            {
                used.Add(group.Index);
            }
            ClsGroupInfo groupInfo = new ClsGroupInfo();
            groupInfo.Index = GetUnusedIndex(used, 20001);
            groupInfo.Name = name;
            groupInfo.ParentGroupIndex = parentIndex;
            groupInfo.Memo = string.Empty;
            groupInfo.MapGroupImagePath = string.Empty;
            Guid ewsGroupId;
            TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(parentIndex == GroupRootIndex ? new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65") : new Guid(_brirorenDataControl.ProjectorInfo.GetGroupInfo(parentIndex).EwsGroupId), name, string.Empty, false, out ewsGroupId);
            groupInfo.EwsGroupId = ewsGroupId.ToString();
            groupInfo.CategoryStatus = (int)EnuCategoryStatus.Projector;
            _brirorenDataControl.ProjectorInfo.CreateGroupInfo(groupInfo);
            _brirorenDataControl.ProjectorInfo.GetGroupList();

            TreeNode mainParent = (parentIndex == GroupRootIndex) ? ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Main) : ClsBRIRORENMisc.GetNodeByIndex(treeView_Main, parentIndex);
            if (mainParent != null)
            {
                mainParent.Nodes.Add(MakeNode(name, groupInfo.Index, (int)EnuTreeImageIndex.GROUP));
                mainParent.Expand();
                SortTreeView_Main(treeView_Main);
            }
            TreeNode mapParent = (parentIndex == GroupRootIndex) ? ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Map) : ClsBRIRORENMisc.GetNodeByIndex(treeView_Map, parentIndex);
            if (mapParent != null)
            {
                mapParent.Nodes.Add(MakeNode(name, groupInfo.Index, (int)EnuTreeImageIndex.GROUP));
                mapParent.Expand();
                SortTreeView_Map(treeView_Map);
            }
            _newGroupName = name;
        }

        /// <summary>
        /// 新規キーワードを作成して、キーワードのルートの下に加える
        /// </summary>
        public void CreateNewKeyword(TreeViewEx treeView_Main)
        {
            string name = AskName(ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewKeyword"));
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            _brirorenDataControl.ProjectorInfo.GetKeywordList();
            List<string> used = new List<string>();
            foreach (ClsKeywordInfo keyword in _brirorenDataControl.ProjectorInfo.KeywordList)
            {
                used.Add(keyword.Index);
            }
            ClsKeywordInfo keywordInfo = new ClsKeywordInfo();
            keywordInfo.Index = GetUnusedIndex(used, 30001);
            keywordInfo.Name = name;
            _brirorenDataControl.ProjectorInfo.CreateKeywordInfo(keywordInfo);
            _brirorenDataControl.ProjectorInfo.GetKeywordList();

            TreeNode root = ClsBRIRORENMisc.GetRootNode(KeywordRootIndex, treeView_Main);
            if (root != null)
            {
                root.Nodes.Add(MakeNode(name, keywordInfo.Index, (int)EnuTreeImageIndex.KEYWORD));
                root.Expand();
                SortTreeView_Main(treeView_Main);
            }
        }

        /// <summary>
        /// 名前を入力してもらう(取り消し・空は null)
        /// </summary>
        private static string AskName(string title)
        {
            string name = Microsoft.VisualBasic.Interaction.InputBox(title, TALTEREL.ApplicationInfo.GetAppName(), string.Empty);
            name = (name ?? string.Empty).Trim();
            return name.Length == 0 ? null : name;
        }

        /// <summary>
        /// first から数えて、使われていない最小の番号
        /// </summary>
        private static string GetUnusedIndex(List<string> used, int first)
        {
            int index = first;
            while (used.Contains(index.ToString()))
            {
                index++;
            }
            return index.ToString();
        }
    }
}

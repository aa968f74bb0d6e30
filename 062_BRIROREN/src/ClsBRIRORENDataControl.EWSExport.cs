/*
 * Copies the locally held group tree and projector list into the remote side reached through
 * PJAWServiceSender and PJAWDatabaseSender. Each group is created remotely with AddGroup, and its
 * new remote ID is found by re-reading the tree with GetProjectorTree and matching name and
 * parent. That ID is then written back into the local group record as EwsGroupId. Groups are
 * processed before devices because each device is imported under the remote node named by its
 * group's EwsGroupId. The addGroupRegistID list is shared across the group phases; once devices
 * are imported, the BRIROREN file is reread and stored server credentials are cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Net;
using System.Net.NetworkInformation;

using BRIROREN.Data;
using BRIROREN.Common;
using System.Windows.Forms;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.AppCommunicator;
using TALTEREL.Activation;
using TALTEREL.ProjectorInformation;


namespace BRIROREN
{
	#region ■ ClsBRIRORENDataControlクラス

	/// <summary>
	/// ClsBRIRORENDataControlクラスの宣言
	/// </summary>
	public partial class ClsBRIRORENDataControl
	{
        /// <summary>
        /// Recursively rebuilds part of the old group tree held by _projectorInfoOldDataManager
        /// under the remote node whose ID string is EwsGroupId. For each index in lstChiled it
        /// finds the matching old group and creates it under that node. It then recovers the new
        /// node's ID from a fresh tree and records the group as a new entry in
        /// ProjectorInfo.GroupList. Finally it calls itself with that group's children and the new
        /// ID. An empty EwsGroupId, an unknown parent node or an empty lstChiled adds nothing and
        /// does not recurse.
        /// </summary>
        private void CreateChildOldGroup2(List<string> lstChiled, string EwsGroupId)
        {
            // 特別セッションIDと新規セッションIDを生成
            string specialUserID = ClsBRIRORENDefine.SPECIAL_SESSION_ID.ToString();
            Guid newSessionID = new Guid(specialUserID);

            // Holds the index, name, parent index and remote ID of the new local group record that
            // is added to ProjectorInfo below.
            ClsGroupInfo groupInfo = new ClsGroupInfo();

            // Each requested index is looked up by a full scan of the old group list, so an index
            // that appears twice in lstChiled, or twice in the list, is processed once per
            // occurrence.
            foreach (string index in lstChiled)
            {
                for (int i = 0; i < _projectorInfoOldDataManager.GroupList.Count; i++)
                {
                    ClsGroupInfo grInfo = _projectorInfoOldDataManager.GroupList[i];

                    // Only the group whose Index equals the requested index is handled; the other
                    // entries of the old list are passed over.
                    if (index == grInfo.Index)
                    {
                        // The tree is fetched again for every matching group so that nodes added
                        // by earlier iterations and by deeper recursive calls are visible to the
                        // lookups below.
                        RemoteTreeNode parentNode;
                        // 全ツリー情報の取得
                        PJAWDatabaseSender.GetProjectorTree(out parentNode);

                        string insertGuid = EwsGroupId;

                        // With an empty parent ID nothing is created, and the group's children are
                        // never visited either. If the group's current EwsGroupId already names a
                        // node in the tree, it is also skipped. Because a processed group has its
                        // EwsGroupId set to a node that then exists, a group reached twice is not
                        // added a second time.
                        if (insertGuid != string.Empty)
                        {
                            // 検索対象の親ノードを取得
                            if (null == GetRemoteCurrentIDChildNode(grInfo.EwsGroupId, parentNode))
                            {
                                // The parent node is searched for by its ID string starting from
                                // the tree root. If it is not found, continue moves on to the next
                                // old group, and this group's subtree is left uncreated.
                                RemoteTreeNode parent_node = GetRemoteCurrentIDChildNode(insertGuid, parentNode);
                                if (parent_node == null)
                                {
                                    continue;
                                }

                                // A group counts as a camera group only when its IPAddress is
                                // non-null and its string form is not empty. The flag goes to
                                // AddGroup and also decides whether camera settings are sent
                                // afterwards.
                                bool valid_check = false;
                                if ((null != grInfo.IPAddress) && (string.Empty != grInfo.IPAddress.ToString()))
                                {
                                    valid_check = true;
                                }

                                // The new group's ID is not taken from this out value. It is
                                // recovered from the re-read tree below by matching parent ID and
                                // name.
                                Guid wkGroupID;
                                wkGroupID = new Guid();
                                // グループの重複チェック (EWS)
                                PJAWServiceSender.AddGroup(parent_node.Id, grInfo.Name, grInfo.Memo, valid_check, out wkGroupID);

                                // 新設した親ノードに対応するグループ情報をHDから取得する
                                RemoteTreeNode parentNode1;
                                // The tree is re-read after AddGroup so that the group just
                                // created appears among the parent's sub-nodes.
                                PJAWDatabaseSender.GetProjectorTree(out parentNode1);
                                // This locates the same parent node again, this time in the fresh
                                // tree, so that its Sub_node list includes the new child. If it is
                                // missing, no local record is created, but the child scan below
                                // still runs with the group's previous EwsGroupId.
                                RemoteTreeNode targetTreeNodeInfo = GetRemoteCurrentIDChildNode(parent_node.Id.ToString(), parentNode1);
                                // This stays the all-zero Guid unless a sub-node with a matching
                                // parent and name is found.
                                Guid resultCode = new Guid();
                                if (null != targetTreeNodeInfo)
                                {
                                    // 名たグループIDを取得して、PJMCにmdbにグループID情報を更新する
                                    for (int k = 0; k < targetTreeNodeInfo.Sub_node.Count; k++)
                                    {
                                        // A sub-node is taken as the new group when its ParentId
                                        // equals the parent node's ID and its Name equals the
                                        // group's name. If two children share the name, the first
                                        // one in Sub_node order wins. For example, with children
                                        // named "A" (id X) and "A" (id Y), X is chosen.
                                        if ((parent_node.Id == targetTreeNodeInfo.Sub_node[k].ParentId) &&
                                             (grInfo.Name == targetTreeNodeInfo.Sub_node[k].Name))
                                        {
                                            resultCode = targetTreeNodeInfo.Sub_node[k].Id;

                                            string srGrpID = string.Empty;
                                            // The local parent index is found from the
                                            // ProjectorInfo group whose EwsGroupId equals the
                                            // parent node's ID. If none matches, srGrpID stays the
                                            // empty string and the new record gets that as its
                                            // ParentGroupIndex.
                                            foreach (ClsGroupInfo wkGrInfo in ProjectorInfo.GroupList)
                                            {
                                                if (wkGrInfo.EwsGroupId == parent_node.Id.ToString())
                                                {
                                                    srGrpID = wkGrInfo.Index;
                                                    break;
                                                }
                                            }

                                            // Writing the new ID back into the old-list record
                                            // matters because the recursive call at the end passes
                                            // grInfo.EwsGroupId as the parent ID for this group's
                                            // children.
                                            grInfo.EwsGroupId = resultCode.ToString();

                                            // The new local record gets a fresh index from
                                            // GetNewIndex rather than reusing the old group's
                                            // index, and it carries over only the name from the
                                            // old group.
                                            groupInfo.Index = GetNewIndex();
                                            groupInfo.Name = grInfo.Name;
                                            groupInfo.ParentGroupIndex = srGrpID;
                                            groupInfo.EwsGroupId = resultCode.ToString();
                                            // The record is appended to the in-memory
                                            // ProjectorInfo list and then handed to
                                            // CreateGroupInfo.
                                            ProjectorInfo.GroupList.Add(groupInfo);
                                            ProjectorInfo.CreateGroupInfo(groupInfo);

                                            // The new data manager's group list is reloaded once
                                            // the record has been added.
                                            _projectorInfoDataManager.GetGroupList();

                                            if (true == valid_check)
                                            {
                                                // new Guid() is Guid.Empty, so camera settings are
                                                // pushed only when the matched node's ID is not all
                                                // zeros.
                                                Guid errCode = new Guid();
                                                errCode = new Guid();
                                                if (resultCode != errCode)
                                                {
                                                    //カメラ監視設定の反映開始(GroupID使用)
                                                    RemoteAroundDeviceInfo wkRemoteADI = new RemoteAroundDeviceInfo();

                                                    // 新設検出要求情報の送信用のデータの設定
                                                    {
                                                        // ネットワークカメラ監視要求情報
                                                        wkRemoteADI.NetworkCameraInfo.Use = true;
                                                        // The camera uses the group's own address and
                                                        // credentials. TargetId is set to the all-zero Guid,
                                                        // and DioSetting is left null, so no detection
                                                        // settings are sent for a group-level camera.
                                                        wkRemoteADI.NetworkCameraInfo.IpAddr = grInfo.IPAddress.ToString();
                                                        wkRemoteADI.NetworkCameraInfo.TargetId = errCode;
                                                        wkRemoteADI.NetworkCameraInfo.User = grInfo.UserName;
                                                        wkRemoteADI.NetworkCameraInfo.Password = grInfo.Password;
                                                        wkRemoteADI.NetworkCameraInfo.DioSetting = null;

                                                        // ネットワークカメラ情報セット
                                                        Guid wkGuid = new Guid();
                                                        wkGuid = new Guid();
                                                        // The camera settings are attached to the new
                                                        // group's remote ID with the flag false. The
                                                        // returned wkGuid is not inspected.
                                                        PJAWServiceSender.ChangeNetworkCameraInfo(resultCode, wkRemoteADI.NetworkCameraInfo, false, out wkGuid);
                                                        //カメラ監視設定の反映終了(GroupID使用)
                                                    }
                                                }
                                            }
                                            // Stops the sub-node scan at the first match, so only
                                            // one remote node is bound to this old group.
                                            break;
                                        }
                                    }
                                }

                                // 対象のグループを親とする子グループのインデックスを抽出する
                                List<string> lstChiledNext = new List<string>();
                                // Collects the indexes of old groups whose ParentGroupIndex equals
                                // this group's Index, that is, its direct children, in list order.
                                foreach (ClsGroupInfo wkGrInfo in _projectorInfoOldDataManager.GroupList)
                                {
                                    if (grInfo.Index == wkGrInfo.ParentGroupIndex)
                                    {
                                        lstChiledNext.Add(wkGrInfo.Index);
                                    }
                                }

                                // 子グループが存在する場合
                                if (lstChiledNext.Count > 0)
                                {
                                    // 子供のグループを追加する関数を再帰的に処理を呼び出す
                                    CreateChildOldGroup2(lstChiledNext, grInfo.EwsGroupId);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports every group and projector from _projectorInfoDataManager to the remote side in
        /// five phases. Root-level groups are created first and their remote IDs stored, followed
        /// by the direct children of those groups. Each child's own children are handed to
        /// CreateChildNewGroup. After a 500 ms pause, each projector is imported under the root or
        /// its group's node, subject to the activation's device limit, and receives its camera and
        /// switcher settings. Finally the BRIROREN file is reread and stored server credentials are
        /// cleared when a password is present.
        /// </summary>
        private void deviceInfoCopyNewPJMCToPJAW()
        {
            // Both lists are loaded up front because every phase below iterates them by index or
            // by foreach.
            _projectorInfoDataManager.GetGroupList();
            _projectorInfoDataManager.GetProjectorList();

            // 特別セッションIDと新規セッションIDを生成
            string specialUserID = ClsBRIRORENDefine.SPECIAL_SESSION_ID.ToString();
            // The Guid built from SPECIAL_SESSION_ID serves as the parent ID for root-level groups
            // and devices. Root sub-nodes in the tree are recognised by having this value as their
            // ParentId.
            Guid newSessionID = new Guid(specialUserID);

            // 親グループのIDリスト
            List<string> addParentID = new List<string>();

            // 親グループ取得用名
            List<string> lstParent = new List<string>();

            // addGroupRegistID collects every remote group ID bound during this run. Clearing it
            // first means that IDs from an earlier call do not block matching. Without it, two
            // local groups with the same name under the same parent could both bind the same
            // remote node.
            addGroupRegistID.Clear();

            // アクティベーション情報
            RemoteActivationInfo info;

            // デバイス登録数
            int regDevCnt;
            // regSw is passed to ImportDevice for each projector and is recomputed from the device
            // count and activation status before every import.
            bool regSw;

            // グループをインポート
            for (int i = 0; i < _projectorInfoDataManager.GroupList.Count; i++)
            {
                // currentIndex keeps the local index, which is later used to find this group's
                // record in ProjectorInfo.GroupList.
                ClsGroupInfo grInfo = _projectorInfoDataManager.GroupList[i];
                string currentIndex = grInfo.Index;

                // Groups whose ParentGroupIndex is null are left out of every group phase.
                if (null != grInfo.ParentGroupIndex)
                {
                    // ADD start 2010/10/04 for EWS連携不具合修正
                    // 全台のグループ情報のリストを作成する
                    // 取得した全台のグループ情報の親グループがルート以外のグループ情報なら名前をリスト化する

                    // 追加済みチェック
                    bool chk_dbl = false;
                    // lstParent receives each non-root parent index at most once. The loop sets
                    // chk_dbl when the parent index is already present, and only new, non-root
                    // indexes are appended.
                    foreach (string wkPGroup in lstParent)
                    {
                        if (wkPGroup == grInfo.ParentGroupIndex)
                        {
                            chk_dbl = true;
                            break;
                        }
                    }

                    if (true != chk_dbl)
                    {
                        if (grInfo.ParentGroupIndex != GROUP_ROOT_INDEX)
                        {
                            lstParent.Add(grInfo.ParentGroupIndex);
                        }
                    }
                    // ADD end 2010/10/04 for EWS連携不具合修正

                    // 最新のグループリストを取得しておく
                    ProjectorInfo.GetGroupList();


                    // Only groups directly under the root are created in this first loop. Their
                    // indexes go into addParentID so the second phase can create their children
                    // under them.
                    if (grInfo.ParentGroupIndex == GROUP_ROOT_INDEX)
                    {
                        addParentID.Add(grInfo.Index);

                        // 重複チェックを行い、追加可能であればグループ情報をインポートする
                        bool valid_check = false;
                        // As for child groups, a non-empty IPAddress marks a camera group. The
                        // flag goes to AddGroup and decides whether camera settings follow.
                        if ((null != grInfo.IPAddress) && (string.Empty != grInfo.IPAddress.ToString()))
                        {
                            valid_check = true;
                        }

                        Guid wkGroupID;
                        // The new group's ID is not read from this out value. It is found by
                        // scanning the root's sub-nodes in the tree fetched next.
                        wkGroupID = new Guid();
                        // グループの重複チェック (EWS)
                        PJAWServiceSender.AddGroup(newSessionID, grInfo.Name, grInfo.Memo, valid_check, out wkGroupID);

                        // The tree is fetched after AddGroup, so the root's Sub_node list includes
                        // the group just created.
                        RemoteTreeNode parentNode;
                        // 全ツリー情報の取得
                        PJAWDatabaseSender.GetProjectorTree(out parentNode);

                        // Remains the all-zero Guid unless a matching root child is chosen below.
                        Guid resultCode = new Guid();
                        // Each direct child of the root is examined until one is bound to this
                        // group or the list runs out.
                        for (int j = 0; j < parentNode.Sub_node.Count; j++)
                        {
                            // A node is skipped when some local ProjectorInfo group already has
                            // both its name and its ID. This prevents a node that earlier work has
                            // already claimed from being bound again.
                            bool findNodefromGroup = false;

                            // 2014/10/30 検出要求情報送信ですでにカメラ情報に
                            // 新登録したグループIDが更新されていたので、
                            // すでにグループ情報に保持されているグループIDかを判断する
                            foreach (ClsGroupInfo wkGrInfo in ProjectorInfo.GroupList)
                            {
                                // 名前が一致
                                if (wkGrInfo.Name == parentNode.Sub_node[j].Name)
                                {
                                    // グループIDが一致
                                    if (wkGrInfo.EwsGroupId == parentNode.Sub_node[j].Id.ToString())
                                    {
                                        // 探索対象なし
                                        findNodefromGroup = true;
                                        break;
                                    }
                                }
                            }

                            // 探索対象なしの場合は、処理をスキップする
                            if (true == findNodefromGroup)
                            {
                                // 対象ノードからもし、ツリーに存在するが、グループ情報から見つけた場合は、
                                // 続行する
                                continue;
                            }
                        
                        
                            // fineSw becomes true only when the node sits directly under the root,
                            // has the group's name, is not yet in addGroupRegistID, and the local
                            // record for currentIndex does not already hold its ID. For example,
                            // if two local root groups are both named "A" and the tree holds "A"
                            // nodes X and Y, the first group takes X and records it, and the
                            // second group skips X and takes Y.
                            bool fineSw = false;
                            // 名前と親ノードが一致の場合は、IDを登録の為にセットする
                            if ((newSessionID == parentNode.Sub_node[j].ParentId)
                                && (grInfo.Name == parentNode.Sub_node[j].Name))
                            {
                                // 登録済みのグループIDの場合は、処理をスキップする
                                bool findRegistID = false;
                                // A node already bound earlier in this run is skipped with
                                // continue, so the scan moves on to the next sub-node.
                                foreach (Guid wkRegistID in addGroupRegistID)
                                {
                                    if (wkRegistID == parentNode.Sub_node[j].Id)
                                    {
                                        findRegistID = true;
                                        break;
                                    }
                                }

                                if (true == findRegistID)
                                {
                                    continue;
                                }

                                // 探索対象のグループがパソコンにすでに反映されているかを確認する
                                if (ProjectorInfo.GroupList.Count > 1)
                                {
                                    // When ProjectorInfo holds more than one group, the record
                                    // with the same index is checked. The node is taken only if
                                    // that record's EwsGroupId differs from the node's ID. If no
                                    // record has that index, fineSw stays false and the node is
                                    // not taken.
                                    foreach (ClsGroupInfo wkGroupInfo in ProjectorInfo.GroupList)
                                    {
                                        if (currentIndex == wkGroupInfo.Index)
                                        {
                                            if (wkGroupInfo.EwsGroupId != parentNode.Sub_node[j].Id.ToString())
                                            {
                                                // 反映してない
                                                fineSw = true;
                                                resultCode = parentNode.Sub_node[j].Id;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With zero or one local group there is nothing to compare
                                    // against, so the first node that matches parent and name is
                                    // taken directly.
                                    fineSw = true;
                                    resultCode = parentNode.Sub_node[j].Id;
                                }
                            }

                            // 反映してない場合は、反映処理を行う
                            if (true == fineSw)
                            {
                                // The chosen ID is stored on the data-manager record and added to
                                // addGroupRegistID. The list is then refreshed before
                                // UpdateGroupInfo is called with that record.
                                grInfo.EwsGroupId = resultCode.ToString();
                            
                                addGroupRegistID.Add(resultCode);

                                ProjectorInfo.GetGroupList();
                                ProjectorInfo.UpdateGroupInfo(grInfo);

                                if (true == valid_check)
                                {
                                    Guid errCode = new Guid();
                                    errCode = new Guid();
                                    // Camera settings are sent only when the chosen ID is not the
                                    // all-zero Guid.
                                    if (resultCode != errCode)
                                    {
                                        //カメラ監視設定の反映開始(GroupID使用)
                                        RemoteAroundDeviceInfo wkRemoteADI = new RemoteAroundDeviceInfo();

                                        // 新設検出要求情報の送信用のデータの設定
                                        {
                                            // ネットワークカメラ監視要求情報
                                            wkRemoteADI.NetworkCameraInfo.Use = true;
                                            // As in the child-group path, the group's address and
                                            // credentials are sent with a zero TargetId and no
                                            // DioSetting.
                                            wkRemoteADI.NetworkCameraInfo.IpAddr = grInfo.IPAddress.ToString();
                                            wkRemoteADI.NetworkCameraInfo.TargetId = errCode;
                                            wkRemoteADI.NetworkCameraInfo.User = grInfo.UserName;
                                            wkRemoteADI.NetworkCameraInfo.Password = grInfo.Password;
                                            wkRemoteADI.NetworkCameraInfo.DioSetting = null;

                                            // ネットワークカメラ情報セット
                                            Guid wkGuid = new Guid();
					                        wkGuid = new Guid();
                                            PJAWServiceSender.ChangeNetworkCameraInfo
                                            (
                                                 resultCode,                 // アイドル時のEWSグローバルID
                                                 wkRemoteADI.NetworkCameraInfo,
						                         false,
                                                 out wkGuid         // 通達結果コード
                                            );
                                            //カメラ監視設定の反映終了(GroupID使用)
                                        }
                                    }
                                }
                                // After binding one node, the scan over root sub-nodes ends for
                                // this group.
                                break;
                            }
                        }
                    }
                }
            }

            // 並列情報を再生成する
            foreach (string currentIndex in addParentID)
            {
                // For each root group recorded in the first phase, every group whose
                // ParentGroupIndex equals that root group's index is created under it. A group
                // listed twice in addParentID would be processed twice.
                for (int i = 0; i < _projectorInfoDataManager.GroupList.Count; i++)
                {
                    ClsGroupInfo grInfo = _projectorInfoDataManager.GroupList[i];
                    
                    if (currentIndex == grInfo.ParentGroupIndex)
                    {
                        // The tree is fetched once per child group so that the parent-node lookup
                        // sees nodes created by earlier iterations.
                        RemoteTreeNode parentNode;
                        // 全ツリー情報の取得
                        PJAWDatabaseSender.GetProjectorTree(out parentNode);

                        // 親グループIDを取得する
                        string insertGuid = string.Empty;
                        // The parent's remote ID comes from the parent's record in the data
                        // manager list, which the first phase has filled in.
                        foreach (ClsGroupInfo wkGrInfo in _projectorInfoDataManager.GroupList)
                        {
                            if (grInfo.ParentGroupIndex == wkGrInfo.Index)
                            {
                                insertGuid = wkGrInfo.EwsGroupId;
                                break;
                            }
                        }

                        // If the parent never received a remote ID, the child is not created, and
                        // its own children are not passed on either.
                        if (insertGuid != string.Empty)
                        {
                            // 検索対象の親ノードを取得
                            RemoteTreeNode parent_node = GetRemoteCurrentIDChildNode(insertGuid, parentNode);
                            // A parent ID that does not resolve to a node in the tree skips this
                            // child and its subtree through continue.
                            if (parent_node == null)
                            {
                                continue;
                            }

                            // A non-empty IPAddress again marks a camera group.
                            bool valid_check = false;
                            if ((null != grInfo.IPAddress) && (string.Empty != grInfo.IPAddress.ToString()))
                            {
                                valid_check = true;
                            }

                            Guid wkGroupID;
                            // The new ID is recovered from the re-read tree rather than from this
                            // out value.
                            wkGroupID = new Guid();
                            // グループの重複チェック (EWS)
                            PJAWServiceSender.AddGroup(parent_node.Id, grInfo.Name, grInfo.Memo, valid_check, out wkGroupID);

                            // 新設した親ノードに対応するグループ情報をHDから取得する
                            RemoteTreeNode parentNode1;
                            // The tree is re-read so the new group appears under its parent node,
                            // which is then looked up again by its ID.
                            PJAWDatabaseSender.GetProjectorTree(out parentNode1);
                            RemoteTreeNode targetTreeNodeInfo = GetRemoteCurrentIDChildNode(parent_node.Id.ToString(), parentNode1);
                            // Remains the all-zero Guid until a sub-node is selected.
                            Guid resultCode = new Guid();
                            if (null != targetTreeNodeInfo)
                            {
                                // 名たグループIDを取得して、PJMCにmdbにグループID情報を更新する
                                for (int j = 0; j < targetTreeNodeInfo.Sub_node.Count; j++)
                                {
                                    // findNodefromGroup marks a node already bound in this run,
                                    // and resultFind marks the node chosen for this group. Both
                                    // are reset for each sub-node.
                                    bool findNodefromGroup = false;
                                    bool resultFind = false;

                                    // 名前と親ノードが一致の場合は、IDを登録の為にセットする
                                    if ((parent_node.Id == targetTreeNodeInfo.Sub_node[j].ParentId)
                                        && (grInfo.Name == targetTreeNodeInfo.Sub_node[j].Name))
                                    {
                                        // 検索対象のIDがグループ情報に保持されているかを確認する
                                        // 検出要求後の再度情報を更新後のグループ情報を探知する

                                        // 保持されている場合は、存在する対象要素からやめる
                                        foreach (Guid wkGuid in addGroupRegistID)
                                        {
                                            // A node whose ID is already in addGroupRegistID is
                                            // skipped, so same-named siblings are bound to
                                            // distinct nodes in the order the local groups are
                                            // processed.
                                            if (wkGuid == targetTreeNodeInfo.Sub_node[j].Id)
                                            {
                                                findNodefromGroup = true;
                                                break;
                                            }
                                        }

                                        if (true == findNodefromGroup)
                                        {
                                            continue;
                                        }

                                        // 検索対象のグループがパソコンにすでに反映されているかを確認する
                                        // （直列の場合は、探索クリアしているので省く）
                                        // （新規の場合は、探索対象）

                                        // 2013.10.22 並列新規追加対象のグループを探索ターゲットにしない
                                        if (ProjectorInfo.GroupList.Count > 1)
                                        {
                                            // With more than one local group, the record with the
                                            // same index decides the outcome. If it already holds
                                            // this node's ID, the node is not taken and the scan
                                            // continues. Otherwise the node is chosen.
                                            foreach (ClsGroupInfo wkGrpInfo in ProjectorInfo.GroupList)
                                            {
                                                if (grInfo.Index == wkGrpInfo.Index)
                                                {
                                                    // 反映してある場合は、探索対象からやめる
                                                    if (wkGrpInfo.EwsGroupId == targetTreeNodeInfo.Sub_node[j].Id.ToString())
                                                    {
                                                        resultFind = false;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // 反映してない場合は、探索対象と判断する
                                                        resultFind = true;
                                                        resultCode = targetTreeNodeInfo.Sub_node[j].Id;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With at most one local group, the first node that
                                            // matches parent and name is taken.
                                            resultFind = true;
                                            resultCode = targetTreeNodeInfo.Sub_node[j].Id;
                                        }
                                    }

                                    // 対象グループが存在する場合は、
                                    // グループ情報に更新する
                                    if (true == resultFind)
                                    {
                                        // The ID is stored on the local record, registered in
                                        // addGroupRegistID, and saved through UpdateGroupInfo
                                        // after the list is refreshed.
                                        grInfo.EwsGroupId = resultCode.ToString();

                                        addGroupRegistID.Add(resultCode);

                                        ProjectorInfo.GetGroupList();
                                        ProjectorInfo.UpdateGroupInfo(grInfo);

                                        if (true == valid_check)
                                        {
                                            Guid errCode = new Guid();
                                            errCode = new Guid();
                                            // Group-level camera settings are sent only when the
                                            // chosen ID is not the all-zero Guid.
                                            if (resultCode != errCode)
                                            {
                                                //カメラ監視設定の反映開始(GroupID使用)
                                                RemoteAroundDeviceInfo wkRemoteADI = new RemoteAroundDeviceInfo();

                                                // 新設検出要求情報の送信用のデータの設定
                                                {
                                                    // ネットワークカメラ監視要求情報
                                                    wkRemoteADI.NetworkCameraInfo.Use = true;
                                                    // The group's camera address and credentials are
                                                    // attached to the new group ID, with a zero TargetId
                                                    // and no detection settings.
                                                    wkRemoteADI.NetworkCameraInfo.IpAddr = grInfo.IPAddress.ToString();
                                                    wkRemoteADI.NetworkCameraInfo.TargetId = errCode;
                                                    wkRemoteADI.NetworkCameraInfo.User = grInfo.UserName;
                                                    wkRemoteADI.NetworkCameraInfo.Password = grInfo.Password;
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting = null;

                                                    // ネットワークカメラ情報セット
                                                    Guid wkGuid = new Guid();
                                                    wkGuid = new Guid();
                                                    PJAWServiceSender.ChangeNetworkCameraInfo
                                                    (
                                                         resultCode,                 // アイドル時のEWSグローバルID
                                                         wkRemoteADI.NetworkCameraInfo,
                                                         false,
                                                         out wkGuid         // 通達結果コード
                                                    );
                                                    //カメラ監視設定の反映終了(GroupID使用)
                                                }

                                            }
                                        }
                                        // Once a node has been bound to this group, the sub-node
                                        // scan ends.
                                        break;
                                    }
                                }
                            }
                            {
                                // 対象となるグループに所属しているグループが存在していないかを探索する
                                List<string> addChiledID = new List<string>();

                                // 対象のグループを親とする子グループを探索してリストを抽出する
                                foreach (ClsGroupInfo wkGrInfo in _projectorInfoDataManager.GroupList)
                                {
                                    // This block runs whether or not a node was bound. It collects
                                    // this group's direct children from the data manager list and
                                    // passes them, together with grInfo.EwsGroupId as the parent
                                    // ID, to CreateChildNewGroup.
                                    if (grInfo.Index == wkGrInfo.ParentGroupIndex)
                                    {
                                        addChiledID.Add(wkGrInfo.Index);
                                    }
                                }

                                // 所属しているグループが存在する場合
                                if (addChiledID.Count > 0)
                                {
                                    // 子供のグループを追加する関数を再帰的に処理を呼び出す
                                    CreateChildNewGroup(addChiledID, grInfo.EwsGroupId);
                                }
                            }
                        }
                    }
                }
            }

            // EWSでのグループ生成を遅くしてみる
            System.Threading.Thread.Sleep(500);

            // グループ情報を再取得する
            ProjectorInfo.GetGroupList();

            // デバイスを登録する
            // ADD start 2010/10/04 for EWS連携不具合修正
            //      ツリー版のWebPJMCにて、アイドルグループ配下のプロジェクタ情報が連携できないかった。
            PJAWServiceSender.GetActivationInfo(out info);
            // regDevCnt counts import attempts across both root-level and grouped projectors. With
            // RegisterableDeviceNum equal to 3, the first three imports get regSw true and the
            // fourth gets false. Any activation status other than Success makes regSw false for
            // every device.
            regDevCnt = 0;
            regSw = true;
            // ADD end 2010/10/04 for EWS連携不具合修正
            foreach (ClsProjectorInfo prjInfo in _projectorInfoDataManager.ProjectorList)
            {
                // A fresh settings object is built for each projector, with both camera and
                // switcher disabled and empty. A projector with neither feature therefore sends
                // disabled settings.
                RemoteAroundDeviceInfo wkRemoteADI = new RemoteAroundDeviceInfo();

                // 新設検出要求情報の送信用のデータの設定
                {
                    // ネットワークカメラ監視要求情報
                    wkRemoteADI.NetworkCameraInfo.Use = false;
                    wkRemoteADI.NetworkCameraInfo.IpAddr = string.Empty;
                    wkRemoteADI.NetworkCameraInfo.User = string.Empty;
                    wkRemoteADI.NetworkCameraInfo.Password = string.Empty;
			
			        // デジタルリンクボックス情報
                    wkRemoteADI.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
                    wkRemoteADI.DigitalLinkSwitcherInfo.Use = false;
                    wkRemoteADI.DigitalLinkSwitcherInfo.User = string.Empty;
                    wkRemoteADI.DigitalLinkSwitcherInfo.Password = string.Empty;

                }

                // Projectors directly under the root are imported with the root session ID as
                // their parent.
                if (prjInfo.ParentGroupIndex == GROUP_ROOT_INDEX)
                {
                    // The count is incremented before the comparison, so the Nth import is allowed
                    // when N is at most RegisterableDeviceNum.
                    regDevCnt++;
                    if (info.Status == ActivateStatus.Success)
                    {
                        if (regDevCnt <= info.RegisterableDeviceNum)
                        {
                            regSw = true;
                        }
                        else
                        {
                            regSw = false;
                        }
                    }
                    else
                    {
                        regSw = false;
                    }

                    // The two trailing arguments are always empty strings in this method.
                    PJAWServiceSender.ImportDevice(newSessionID, prjInfo.IPAddressStr, prjInfo.User, prjInfo.Password, prjInfo.PJLinkPassword, prjInfo.ModelName, prjInfo.Name, regSw, string.Empty, string.Empty);
                    // If no remote projector has this IP after the import, RetDevID keeps
                    // NEW_SESSION_ID, and the settings below are sent to that ID.
                    Guid RetDevID = ClsBRIRORENDefine.NEW_SESSION_ID;
                    List<ProjectorListInfo> prjListInfo;
                    // The new device's ID is recovered by matching the IP address in the remote
                    // projector list. The first entry with that IP is used.
                    PJAWDatabaseSender.GetProjectorList(out prjListInfo);
                    foreach (ProjectorListInfo remoteProjectorListInfo in prjListInfo)
                    {
                        if (remoteProjectorListInfo.IpAddress == prjInfo.IPAddressStr)
                        {
                            RetDevID = remoteProjectorListInfo.DeviceId;
                            break;
                        }
                    }

                    // Every local projector with the same IP string is updated. If several share
                    // one IP, each of them receives the same RetDevID and settings.
                    foreach (ClsProjectorInfo prjInfo1 in _projectorInfoDataManager.ProjectorList)
                    {
                        if (prjInfo1.IPAddressStr == prjInfo.IPAddressStr)
                        {
                            // カメラ情報を登録する
                            if (true == prjInfo1.ValidNetworkCamera)
                            {
                                // ネットワークカメラ監視要求情報
                                wkRemoteADI.NetworkCameraInfo.Use = true;
                                wkRemoteADI.NetworkCameraInfo.IpAddr = prjInfo1.NetworkCameraIP;
                                wkRemoteADI.NetworkCameraInfo.User = prjInfo1.NetworkCameraUserName;
                                wkRemoteADI.NetworkCameraInfo.Password = prjInfo1.NetworkCameraPassword;
                                // Detection settings are built only when judgment is enabled.
                                // Otherwise DioSetting is cleared to null.
                                if (true == prjInfo1.NetworkCameraJudgment.ValidJudgment)
                                {
                                    // DIO設定情報
                                    wkRemoteADI.NetworkCameraInfo.DioSetting = new RemoteDioSetting();
                                    // 判定間隔(秒)
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.Interval = prjInfo1.NetworkCameraJudgment.Interval;
                                    //判定マスク
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.PersonDetMask = prjInfo1.NetworkCameraJudgment.PersonDetMask;
                                    // 途中参加判定(政)
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.PopupDet = prjInfo1.NetworkCameraJudgment.PopupDet;

                                    // 00 → 0x07, 02 → 0x01, それ以外 → 0x04
                                    DioLevel tmpLevel = DioLevel.Lv4;
                                    // JudgmentLevel 0 maps to Lv7 and 2 maps to Lv1; every other
                                    // value, for example 1 or 5, maps to Lv4.
                                    if (prjInfo1.NetworkCameraJudgment.JudgmentLevel == 0)
                                    {
                                        tmpLevel = DioLevel.Lv7;
                                    }
                                    else if (prjInfo1.NetworkCameraJudgment.JudgmentLevel == 2)
                                    {
                                        tmpLevel = DioLevel.Lv1;
                                    }
                                    // レベル
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.Level = tmpLevel;
                                    // カットアウト枠
                                    Point tmpP = new Point();
                                    // The cut-out frame is sent as four points in the order
                                    // top-left, top-right, bottom-left, bottom-right. Because
                                    // System.Drawing.Point is a struct, each Add stores a copy, so
                                    // tmpP can be reused between the calls.
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList = new List<Point>();
                                    tmpP.X = prjInfo1.NetworkCameraJudgment.TopLeft.X;
                                    tmpP.Y = prjInfo1.NetworkCameraJudgment.TopLeft.Y;
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                    tmpP.X = prjInfo1.NetworkCameraJudgment.TopRight.X;
                                    tmpP.Y = prjInfo1.NetworkCameraJudgment.TopRight.Y;
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                    tmpP.X = prjInfo1.NetworkCameraJudgment.BottomLeft.X;
                                    tmpP.Y = prjInfo1.NetworkCameraJudgment.BottomLeft.Y;
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                    tmpP.X = prjInfo1.NetworkCameraJudgment.BottomRight.X;
                                    tmpP.Y = prjInfo1.NetworkCameraJudgment.BottomRight.Y;
                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                }
                                else
                                {
                                    wkRemoteADI.NetworkCameraInfo.DioSetting = null;
                                }
                            }

                            // The switcher settings are enabled only when the projector's
                            // ValidDigitalLinkBox flag is set; otherwise the disabled defaults are
                            // sent.
                            if (true == prjInfo1.ValidDigitalLinkBox)
                            {
                                // デジタルリンクボックス情報
                                wkRemoteADI.DigitalLinkSwitcherInfo.Use = true;
                                wkRemoteADI.DigitalLinkSwitcherInfo.IpAddr = prjInfo1.DigitalLinkBoxIP;
                                wkRemoteADI.DigitalLinkSwitcherInfo.User = prjInfo1.DigitalLinkBoxUserName;
                                wkRemoteADI.DigitalLinkSwitcherInfo.Password = prjInfo1.DigitalLinkBoxPassword;
                            }

                            // ネットワークカメラ情報セット
                            Guid wkGuid = new Guid();
                            // The camera settings are sent even when the projector has no camera,
                            // so the remote device receives Use false with empty fields. The out
                            // value is not inspected.
                            PJAWServiceSender.ChangeNetworkCameraInfo
                            (
                                 RetDevID,                 // アイドル時のEWSグローバルID
                                 wkRemoteADI.NetworkCameraInfo,
				                 false,
                                 out wkGuid         // 通達結果コード
                            );


                            // デジタルリンクボックス情報セット
                            PJAWServiceSender.ChangeDigitalLinkSwitcherInfo
                            (
                                RetDevID,   // アイドル時のEWSグローバルID
                                wkRemoteADI.DigitalLinkSwitcherInfo
                            );

                            // EWS連携フラグのチェックを入れて、プロジェクトdataファイルに保存する
                            prjInfo1.EWSRigistSupport = true;
                            // Setting EWSRigistSupport and EWSDeviceID and then calling
                            // UpdateProjectorInfo records the remote device ID on the local
                            // projector.
                            prjInfo1.EWSDeviceID = RetDevID.ToString();
                            ProjectorInfo.UpdateProjectorInfo(prjInfo1);
                        }
                    }

                }
                else
                {
                    // For a grouped projector, the group whose Index matches its ParentGroupIndex
                    // is searched for. If there is none, the projector is neither imported nor
                    // counted.
                    foreach (ClsGroupInfo currentGroupInfo in _projectorInfoDataManager.GroupList)
                    {
                        if (currentGroupInfo.Index == prjInfo.ParentGroupIndex)
                        {
                            RemoteTreeNode parentNode;
                            // 全ツリー情報の取得
                            PJAWDatabaseSender.GetProjectorTree(out parentNode);


                            // 登録先のカメラ情報を取得する必要がある。
                            // デバイスを属するグループ自身がカメラ情報を持っていない場合、親グループを調査して、カメラ情報を取得する
                            bool validCamera = false;
                            ClsGroupInfo currentValidCameraGroupInfo = new ClsGroupInfo();
                            // The first group in the list returned by GetParentGroupListByGroup
                            // with a non-empty IPAddress becomes the camera source. If none has
                            // one, validCamera stays false.
                            List<ClsGroupInfo> wkParentGroupList = GetParentGroupListByGroup(currentGroupInfo.Index, _projectorInfoDataManager.GroupList);
                            for (int i = 0; i < wkParentGroupList.Count; i++)
                            {
                                if ((null != wkParentGroupList[i].IPAddress) && (string.Empty != wkParentGroupList[i].IPAddress.ToString()))
                                {
                                    validCamera = true;
                                    currentValidCameraGroupInfo = wkParentGroupList[i];
                                    break;
                                }
                            }


                            // If the group's EwsGroupId has no node in the tree, break leaves the
                            // group search before the count is incremented. The projector is then
                            // neither imported nor counted against the device limit.
                            RemoteTreeNode targetParentTreeNode = GetRemoteCurrentIDChildNode(currentGroupInfo.EwsGroupId, parentNode);
                            if (null == targetParentTreeNode)
                            {
                                break;
                            }

                            // This applies the same limit rule as for root-level projectors and
                            // shares the running count with them.
                            regDevCnt++;
                            if (info.Status == ActivateStatus.Success)
                            {
                                if (regDevCnt <= info.RegisterableDeviceNum)
                                {
                                    regSw = true;
                                }
                                else
                                {
                                    regSw = false;
                                }
                            }
                            else
                            {
                                regSw = false;
                            }

                            // The projector is imported under the remote node of its group.
                            PJAWServiceSender.ImportDevice(targetParentTreeNode.Id, prjInfo.IPAddressStr, prjInfo.User, prjInfo.Password, prjInfo.PJLinkPassword, prjInfo.ModelName, prjInfo.Name, regSw, string.Empty, string.Empty);
                            // If no remote projector has this IP, NEW_SESSION_ID remains the
                            // target of the settings calls below.
                            Guid RetDevID = ClsBRIRORENDefine.NEW_SESSION_ID;
                            List<ProjectorListInfo> prjListInfo;
                            PJAWDatabaseSender.GetProjectorList(out prjListInfo);
                            foreach (ProjectorListInfo remoteProjectorListInfo in prjListInfo)
                            {
                                if (remoteProjectorListInfo.IpAddress == prjInfo.IPAddressStr)
                                {
                                    RetDevID = remoteProjectorListInfo.DeviceId;
                                    break;
                                }
                            }

                            foreach (ClsProjectorInfo prjInfo2 in _projectorInfoDataManager.ProjectorList)
                            {
                                if (prjInfo2.IPAddressStr == prjInfo.IPAddressStr)
                                {
                                    // カメラ情報を登録する
                                    Guid errCode = new Guid();

                                    // Without a camera group, a projector's own camera settings
                                    // are used when it has a valid camera. With a camera group,
                                    // settings are filled in only when RetDevID is not the
                                    // all-zero Guid. In that case the projector's own camera still
                                    // takes precedence over the group's camera.
                                    if (true != validCamera)
                                    {
                                        if (true == prjInfo2.ValidNetworkCamera)
                                        {
                                            // ネットワークカメラ監視要求情報
                                            wkRemoteADI.NetworkCameraInfo.Use = true;
                                            wkRemoteADI.NetworkCameraInfo.IpAddr = prjInfo2.NetworkCameraIP;
                                            wkRemoteADI.NetworkCameraInfo.User = prjInfo2.NetworkCameraUserName;
                                            wkRemoteADI.NetworkCameraInfo.Password = prjInfo2.NetworkCameraPassword;
                                            if (true == prjInfo2.NetworkCameraJudgment.ValidJudgment)
                                            {
                                                // DIO設定情報
                                                wkRemoteADI.NetworkCameraInfo.DioSetting = new RemoteDioSetting();
                                                // 判定間隔(秒)
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.Interval = prjInfo2.NetworkCameraJudgment.Interval;

                                                //判定マスク
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.PersonDetMask = prjInfo2.NetworkCameraJudgment.PersonDetMask;

                                                // 途中参加判定(政)
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.PopupDet = prjInfo2.NetworkCameraJudgment.PopupDet;

                                                // 00 → 0x07, 02 → 0x01, それ以外 → 0x04
                                                DioLevel tmpLevel = DioLevel.Lv4;
                                                // This applies the same mapping as for root devices:
                                                // 0 gives Lv7, 2 gives Lv1, and anything else gives
                                                // Lv4.
                                                if (prjInfo2.NetworkCameraJudgment.JudgmentLevel == 0)
                                                {
                                                    tmpLevel = DioLevel.Lv7;
                                                }
                                                else if (prjInfo2.NetworkCameraJudgment.JudgmentLevel == 2)
                                                {
                                                    tmpLevel = DioLevel.Lv1;
                                                }
                                                // レベル
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.Level = tmpLevel;
                                                // カットアウト枠
                                                Point tmpP = new Point();
                                                // The four corners are added in the same top-left,
                                                // top-right, bottom-left, bottom-right order as for
                                                // root devices.
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList = new List<Point>();
                                                tmpP.X = prjInfo2.NetworkCameraJudgment.TopLeft.X;
                                                tmpP.Y = prjInfo2.NetworkCameraJudgment.TopLeft.Y;
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                tmpP.X = prjInfo2.NetworkCameraJudgment.TopRight.X;
                                                tmpP.Y = prjInfo2.NetworkCameraJudgment.TopRight.Y;
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                tmpP.X = prjInfo2.NetworkCameraJudgment.BottomLeft.X;
                                                tmpP.Y = prjInfo2.NetworkCameraJudgment.BottomLeft.Y;
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                tmpP.X = prjInfo2.NetworkCameraJudgment.BottomRight.X;
                                                tmpP.Y = prjInfo2.NetworkCameraJudgment.BottomRight.Y;
                                                wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                            }
                                            else
                                            {
                                                wkRemoteADI.NetworkCameraInfo.DioSetting = null;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        errCode = new Guid();
                                        if (RetDevID != errCode)
                                        {
                                            if (true == prjInfo2.ValidNetworkCamera)
                                            {
                                                // ネットワークカメラ監視要求情報
                                                wkRemoteADI.NetworkCameraInfo.Use = true;
                                                wkRemoteADI.NetworkCameraInfo.IpAddr = prjInfo2.NetworkCameraIP;
                                                wkRemoteADI.NetworkCameraInfo.User = prjInfo2.NetworkCameraUserName;
                                                wkRemoteADI.NetworkCameraInfo.Password = prjInfo2.NetworkCameraPassword;
                                                if (true == prjInfo2.NetworkCameraJudgment.ValidJudgment)
                                                {
                                                    // DIO設定情報
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting = new RemoteDioSetting();
                                                    // 判定間隔(秒)
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.Interval = prjInfo2.NetworkCameraJudgment.Interval;
                                                    //判定マスク
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.PersonDetMask = prjInfo2.NetworkCameraJudgment.PersonDetMask;
                                                    // 途中参加判定(政)
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.PopupDet = prjInfo2.NetworkCameraJudgment.PopupDet;

                                                    // 00 → 0x07, 02 → 0x01, それ以外 → 0x04
                                                    DioLevel tmpLevel = DioLevel.Lv4;
                                                    if (prjInfo2.NetworkCameraJudgment.JudgmentLevel == 0)
                                                    {
                                                        tmpLevel = DioLevel.Lv7;
                                                    }
                                                    else if (prjInfo2.NetworkCameraJudgment.JudgmentLevel == 2)
                                                    {
                                                        tmpLevel = DioLevel.Lv1;
                                                    }
                                                    // レベル
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.Level = tmpLevel;
                                                    // カットアウト枠
                                                    Point tmpP = new Point();
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList = new List<Point>();
                                                    tmpP.X = prjInfo2.NetworkCameraJudgment.TopLeft.X;
                                                    tmpP.Y = prjInfo2.NetworkCameraJudgment.TopLeft.Y;
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                    tmpP.X = prjInfo2.NetworkCameraJudgment.TopRight.X;
                                                    tmpP.Y = prjInfo2.NetworkCameraJudgment.TopRight.Y;
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                    tmpP.X = prjInfo2.NetworkCameraJudgment.BottomLeft.X;
                                                    tmpP.Y = prjInfo2.NetworkCameraJudgment.BottomLeft.Y;
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                    tmpP.X = prjInfo2.NetworkCameraJudgment.BottomRight.X;
                                                    tmpP.Y = prjInfo2.NetworkCameraJudgment.BottomRight.Y;
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting.CutoutList.Add(tmpP);
                                                }
                                                else
                                                {
                                                    wkRemoteADI.NetworkCameraInfo.DioSetting = null;
                                                }
                                            }
                                            else
                                            {
                                                // ネットワークカメラ監視要求情報
                                                wkRemoteADI.NetworkCameraInfo.Use = true;
                                                // When the projector has no camera of its own, the
                                                // camera address and credentials of the camera group
                                                // are used. TargetId is zero, and no detection
                                                // settings are sent.
                                                wkRemoteADI.NetworkCameraInfo.IpAddr = currentValidCameraGroupInfo.IPAddress.ToString();
                                                wkRemoteADI.NetworkCameraInfo.TargetId = errCode;
                                                wkRemoteADI.NetworkCameraInfo.User = currentValidCameraGroupInfo.UserName;
                                                wkRemoteADI.NetworkCameraInfo.Password = currentValidCameraGroupInfo.Password;
                                                wkRemoteADI.NetworkCameraInfo.DioSetting = null;

                                            }
                                        }
                                    }

                                    // ネットワークカメラ情報セット
                                    errCode = new Guid();
                                    // The camera settings are sent in every case. errCode is
                                    // overwritten by the call's out value and not checked
                                    // afterwards.
                                    PJAWServiceSender.ChangeNetworkCameraInfo
                                    (
                                         RetDevID,                 // アイドル時のEWSグローバルID
                                         wkRemoteADI.NetworkCameraInfo,
				                         false,
                                         out errCode         // 通達結果コード
                                    );

                                    // Switcher settings follow the projector's own flag and are
                                    // not inherited from any group.
                                    if (true == prjInfo2.ValidDigitalLinkBox)
                                    {
                                        // デジタルリンクボックス情報
                                        wkRemoteADI.DigitalLinkSwitcherInfo.Use = true;
                                        wkRemoteADI.DigitalLinkSwitcherInfo.IpAddr = prjInfo2.DigitalLinkBoxIP;
                                        wkRemoteADI.DigitalLinkSwitcherInfo.User = prjInfo2.DigitalLinkBoxUserName;
                                        wkRemoteADI.DigitalLinkSwitcherInfo.Password = prjInfo2.DigitalLinkBoxPassword;
                                    }

                                    // デジタルリンクボックス情報セット
                                    PJAWServiceSender.ChangeDigitalLinkSwitcherInfo
                                    (
                                        RetDevID,                 // アイドル時のEWSグローバルID
                                        wkRemoteADI.DigitalLinkSwitcherInfo
                                    );

                                    // EWS連携フラグのチェックを入れて、プロジェクトdataファイルに保存する
                                    prjInfo2.EWSRigistSupport = true;
                                    // The remote device ID is stored on the local record and saved
                                    // through UpdateProjectorInfo.
                                    prjInfo2.EWSDeviceID = RetDevID.ToString();
                                    ProjectorInfo.UpdateProjectorInfo(prjInfo2);
                                }
                            }
                            // After the projector's group has been handled, the group search ends,
                            // so a projector is imported at most once per pass of the outer loop.
                            break;
                        }
                    }
                }
            }

            // 一応、PCTファイルの再読込を行っておく 2012.02.09
            ReadBRIRORENFile();

            // The server information is reloaded in both the data manager and ProjectorInfo before
            // the stored record is inspected.
            _projectorInfoDataManager.GetEWSServerInfo();

            ProjectorInfo.GetEWSServerInfo();

            ClsEWSServerInfo wkEWS = new ClsEWSServerInfo();
            wkEWS = ProjectorInfo.EWSServerInfo;
            // When a password is stored, the server setting flag is turned off and the address,
            // user and password are blanked. The blanked record is then handed to
            // CreateEWSServerInfo. With a null record or an empty password, nothing is changed.
            if ((wkEWS != null) && (wkEWS.Pass != string.Empty))
            {
                ClsAppConfig.EWSServerSetting = false;

                wkEWS.IPAddress = string.Empty;
                wkEWS.User = string.Empty;
                wkEWS.Pass = string.Empty;
                ProjectorInfo.EWSServerInfo = wkEWS;
                ProjectorInfo.CreateEWSServerInfo(wkEWS);
            }
        }
    }
	#endregion	
}

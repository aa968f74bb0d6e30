/*
 * Synchronises local group and projector records with the remote device tree reached through
 * PJAWServiceSender and PJAWDatabaseSender, in both directions. deviceInfoCopyNewPJMCToPJAW2
 * pushes local groups and projectors into the remote tree under one fixed network location id, and
 * writes the remote Guids it finds back into each record's EwsGroupId or EWSDeviceID so later
 * checks can tell what already exists. RegistRemoteDeviceInfoChildNode goes the other way,
 * building local groups and projectors from a remote subtree. Both rely on the recursive tree
 * searches, which match child nodes by name, id, parent id or group flag, and on GetNewIndex for
 * fresh group indexes. PJMCFileCopy separately copies content folders and shared files from the
 * old data folder to the current one.
 */
using System;
using System.Net;
using System.Collections.Generic;
using BradeFen;
using SignageDataManager;
using FlatContentsDataManager;
using BRIROREN.Data;
using System.IO;

//デュアルCPU対応用

namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        #region デバイス情報（アドレス）EWSとPCT間コピー
        /// <summary>
        /// Pushes local data into the remote tree in three passes: root-level groups, then their
        /// descendants, then projectors. It ends by reloading local data with ReadBRIRORENFile.
        /// After each remote write the tree is fetched again rather than reusing an older snapshot,
        /// so the next lookup can see the node just created.
        /// </summary>
        private void deviceInfoCopyNewPJMCToPJAW2()
        {
            // Both local lists are reloaded first, because the loops below index
            // _projectorInfoDataManager.GroupList and ProjectorList directly.
            _projectorInfoDataManager.GetGroupList();
            _projectorInfoDataManager.GetProjectorList();
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out TALTEREL.RemoteInterface.Data.RemoteTreeNode pTree);

            // Fixed parent id for every root-level group and root-level projector created or
            // imported here. The presence checks for root-level items also look only directly
            // under this id.
            System.Guid targetNetworkLocationId = new System.Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

            // Holds the indexes of root-level groups that exist remotely after the first pass,
            // whether found or just created. The second pass builds each one's child groups from
            // this list.
            List<string> AllCreateGroupList = new List<string>();
            List<string> parentGroupList = new List<string>();

            //グループ
            for (int i = 0; i < _projectorInfoDataManager.GroupList.Count; i++)
            {
                ClsGroupInfo pGroupInfo = _projectorInfoDataManager.GroupList[i];
                // sGroupIndex keeps this group's Index for the same-name check further down.
                string sGroupIndex = pGroupInfo.Index;
                // Groups whose parent index is null are skipped entirely in this pass.
                if (pGroupInfo.ParentGroupIndex != null)
                {
                    bool bChk = false;
                    foreach (string i20010 in parentGroupList)
                    {
                        if (i20010 == pGroupInfo.ParentGroupIndex)
                        {
                            bChk = true;
                            break;
                        }
                    }
                    if (!bChk && pGroupInfo.ParentGroupIndex != GROUP_ROOT_INDEX)
                    {
                        parentGroupList.Add(pGroupInfo.ParentGroupIndex);
                    }
                    // ProjectorInfo's group list is reloaded on every iteration, so the name and
                    // id checks against ProjectorInfo.GroupList below see ids written by earlier
                    // iterations.
                    ProjectorInfo.GetGroupList();
                    if (pGroupInfo.ParentGroupIndex == GROUP_ROOT_INDEX)
                    {
                        bool bGroupChk = false;
                        // 推奨NWロケーションからROOT直下にグループを作成する。
                        List<TALTEREL.RemoteInterface.Data.RemoteTreeNode> subNode = pTree.Sub_node;
                        // Only the direct children of the tree root are scanned. An existing group
                        // counts as present only when it is a group node directly under the fixed
                        // location whose Id string equals the stored EwsGroupId. Guid.ToString
                        // gives the lowercase hyphenated form, which is also the form this method
                        // writes into EwsGroupId.
                        for (int j = 0; j < subNode.Count; j++)
                        {
                            if (subNode[j].ParentId == targetNetworkLocationId && subNode[j].IsGroup == true)
                            {
                                System.Guid gubTest = subNode[j].Id;
                                if (gubTest.ToString() == pGroupInfo.EwsGroupId)
                                {
                                    bGroupChk = true;
                                    // When a group is found, it is only recorded for the second
                                    // pass and nothing is sent.
                                    AllCreateGroupList.Add(pGroupInfo.Index);
                                    break;
                                }
                            }
                        }
                        if (!bGroupChk)
                        {
                            // The group is recorded before creation, so the second pass still
                            // visits its children even if the new node is not identified below.
                            AllCreateGroupList.Add(pGroupInfo.Index);
                            bool camera = false;
                            // A non-empty IPAddress on a group marks it as having a network
                            // camera. The camera flag is passed to AddGroup and later decides
                            // whether camera settings are pushed.
                            if (null != pGroupInfo.IPAddress && pGroupInfo.IPAddress.ToString() != string.Empty)
                            {
                                camera = true;
                            }

                            System.Guid targetId = new System.Guid();
                            // The new node's Guid is taken from the reread tree below, by matching
                            // the group name under the fixed location.
                            TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(targetNetworkLocationId, pGroupInfo.Name, pGroupInfo.Memo, camera, out targetId);

                            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out TALTEREL.RemoteInterface.Data.RemoteTreeNode pNewTree);

                            System.Guid gID = new System.Guid();
                            // For each top-level node, a node whose Name and Id both match some
                            // local group is already linked and is passed over. This keeps an
                            // older group with the same name from being mistaken for the new one.
                            for (int j = 0; j < pNewTree.Sub_node.Count; j++)
                            {
                                bool bNameChk = false; ;
                                // IDでチェックをしないとツリーと同じ名前のものがくる可能性がある。
                                foreach (ClsGroupInfo pGrpInf in ProjectorInfo.GroupList)
                                {
                                    if (pGrpInf.Name == pNewTree.Sub_node[j].Name)
                                    {
                                        if (pGrpInf.EwsGroupId == pNewTree.Sub_node[j].Id.ToString())
                                        {
                                            bNameChk = true;
                                            break;
                                        }
                                    }
                                }
                                if (!bNameChk)
                                {
                                    bool gIdChk = false;
                                    // A candidate must sit directly under the fixed location and
                                    // carry this group's name.
                                    if (targetNetworkLocationId == pNewTree.Sub_node[j].ParentId && pGroupInfo.Name == pNewTree.Sub_node[j].Name)
                                    {
                                        // 複数同名の場合対応
                                        if (ProjectorInfo.GroupList.Count > 1)
                                        {
                                            // With more than one local group, a same-named node is
                                            // accepted only when its Id differs from this group's
                                            // stored EwsGroupId. With one group or none, the first
                                            // name match is taken.
                                            foreach (ClsGroupInfo GrpInfo in ProjectorInfo.GroupList)
                                            {
                                                if (sGroupIndex == GrpInfo.Index)
                                                {
                                                    if (GrpInfo.EwsGroupId != pNewTree.Sub_node[j].Id.ToString())
                                                    {
                                                        gIdChk = true;
                                                        gID = pNewTree.Sub_node[j].Id;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            gIdChk = true;
                                            gID = pNewTree.Sub_node[j].Id;
                                        }
                                    }
                                    if (gIdChk)
                                    {
                                        // The Guid is written to the in-memory group as well as
                                        // persisted through UpdateGroupInfo, after ProjectorInfo's
                                        // group list is reloaded.
                                        pGroupInfo.EwsGroupId = gID.ToString();
                                        ProjectorInfo.GetGroupList();
                                        ProjectorInfo.UpdateGroupInfo(pGroupInfo);

                                        // Groups without a camera stop here. The break ends the
                                        // node scan because the group's node has already been
                                        // linked.
                                        if (!camera)
                                        {
                                            break;
                                        }

                                        // An empty Guid means there is no node id to address, so
                                        // no camera settings are sent.
                                        if (gID == System.Guid.Empty)
                                        {
                                            break;
                                        }

                                        // Camera settings go to the group node itself. Use is
                                        // turned on, IpAddr, User and Password come from the local
                                        // group, TargetId is the empty Guid and DioSetting is
                                        // null.
                                        TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remotePJInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                                        remotePJInfo.NetworkCameraInfo.Use = true;
                                        remotePJInfo.NetworkCameraInfo.IpAddr = pGroupInfo.IPAddress.ToString();
                                        remotePJInfo.NetworkCameraInfo.TargetId = System.Guid.Empty;
                                        remotePJInfo.NetworkCameraInfo.User = pGroupInfo.UserName;
                                        remotePJInfo.NetworkCameraInfo.Password = pGroupInfo.Password;
                                        remotePJInfo.NetworkCameraInfo.DioSetting = null;
                                        System.Guid guid2;
                                        TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(gID, remotePJInfo.NetworkCameraInfo, false, out guid2);
                                        // At most one node is linked per group, because this break
                                        // ends the scan after a match.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Second pass. For each root-level group recorded above, each local group whose parent
            // is that group is created under its parent's remote node if it has no EwsGroupId yet.
            // Its own children are then handed to CreateChildNewGroup2.
            foreach (string gInfo in AllCreateGroupList)
            {
                for (int i = 0; i < _projectorInfoDataManager.GroupList.Count; i++)
                {
                    ClsGroupInfo pGroupInfo = _projectorInfoDataManager.GroupList[i];
                    // Only direct children of the recorded group are handled here. Deeper levels
                    // are reached only through the CreateChildNewGroup2 calls.
                    if (gInfo == pGroupInfo.ParentGroupIndex)
                    {
                        // 最新の状態にするためにここで再度取得する
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out pTree);
                        // sParentGID becomes the EwsGroupId of the local group whose Index equals
                        // this group's parent index. It stays empty when no such group exists.
                        string sParentGID = string.Empty;
                        foreach (ClsGroupInfo ptGroupInfo in _projectorInfoDataManager.GroupList)
                        {
                            if (pGroupInfo.ParentGroupIndex == ptGroupInfo.Index)
                            {
                                sParentGID = ptGroupInfo.EwsGroupId;
                                break;
                            }
                        }
                        // Collects the Index of every direct child of the current group, computed
                        // before any remote change.
                        List<string> childGroupList = new List<string>();
                        foreach (ClsGroupInfo cGroupInfo in _projectorInfoDataManager.GroupList)
                        {
                            if (pGroupInfo.Index == cGroupInfo.ParentGroupIndex)
                            {
                                childGroupList.Add(cGroupInfo.Index);
                            }
                        }
                        {
                            //グループ
                            if (pGroupInfo.EwsGroupId == string.Empty || pGroupInfo.EwsGroupId == "")
                            {
                                // A group with no remote id whose parent also has none is neither
                                // created nor passed on.
                                if (sParentGID != string.Empty)
                                {

                                    // This node is expected to exist. If the parent Guid is not in
                                    // the tree, this group is skipped.
                                    TALTEREL.RemoteInterface.Data.RemoteTreeNode pTreeNode = GetRemoteCurrentIDChildNode(sParentGID, pTree);
                                    if (pTreeNode == null)
                                    {
                                        continue;
                                    }
                                    // Same camera rule as in the first pass: a non-empty group
                                    // IPAddress means the group has a camera.
                                    bool camera = false;
                                    if (pGroupInfo.IPAddress != null && pGroupInfo.IPAddress.ToString() != string.Empty)
                                    {
                                        camera = true;
                                    }
                                    System.Guid targetId = new System.Guid();
                                    // The new group is created under the parent's node, whose Id
                                    // string is sParentGID.
                                    TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(pTreeNode.Id, pGroupInfo.Name, pGroupInfo.Memo, camera, out targetId);

                                    // 最新版を取得する
                                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out pTree);

                                    System.Guid gID = new System.Guid();

                                    // The parent node is looked up again in the fresh tree,
                                    // because pTreeNode belongs to the older snapshot and does not
                                    // list the new child.
                                    TALTEREL.RemoteInterface.Data.RemoteTreeNode pTreeNode2 = GetRemoteCurrentIDChildNode(pTreeNode.Id.ToString(), pTree);
                                    if (pTreeNode2 != null)
                                    {
                                        for (int j = 0; j < pTreeNode2.Sub_node.Count; j++)
                                        {
                                            bool gIdChk = false;
                                            // Matching mirrors the first pass, but only among the
                                            // parent node's direct children, so same-named groups
                                            // elsewhere in the tree are never candidates.
                                            if (pTreeNode.Id == pTreeNode2.Sub_node[j].ParentId && pGroupInfo.Name == pTreeNode2.Sub_node[j].Name)
                                            {
                                                // 複数同名の場合対応
                                                if (ProjectorInfo.GroupList.Count > 1)
                                                {
                                                    foreach (ClsGroupInfo GrpInfo in ProjectorInfo.GroupList)
                                                    {
                                                        if (pGroupInfo.Index == GrpInfo.Index)
                                                        {
                                                            if (GrpInfo.EwsGroupId != pTreeNode2.Sub_node[j].Id.ToString())
                                                            {
                                                                gIdChk = true;
                                                                gID = pTreeNode2.Sub_node[j].Id;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    gIdChk = true;
                                                    gID = pTreeNode2.Sub_node[j].Id;
                                                }
                                            }

                                            if (gIdChk)
                                            {
                                                // The found Guid is stored on the group and
                                                // persisted, in the same way as for root-level
                                                // groups.
                                                pGroupInfo.EwsGroupId = gID.ToString();
                                                ProjectorInfo.GetGroupList();
                                                ProjectorInfo.UpdateGroupInfo(pGroupInfo);

                                                if (!camera)
                                                {
                                                    break;
                                                }

                                                if (gID == System.Guid.Empty)
                                                {
                                                    break;
                                                }

                                                // The camera settings are built from the local group
                                                // and pushed to the new group node.
                                                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remotePJInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                                                remotePJInfo.NetworkCameraInfo.Use = true;
                                                remotePJInfo.NetworkCameraInfo.IpAddr = pGroupInfo.IPAddress.ToString();
                                                remotePJInfo.NetworkCameraInfo.TargetId = System.Guid.Empty;
                                                remotePJInfo.NetworkCameraInfo.User = pGroupInfo.UserName;
                                                remotePJInfo.NetworkCameraInfo.Password = pGroupInfo.Password;
                                                remotePJInfo.NetworkCameraInfo.DioSetting = null;
                                                System.Guid guid2;
                                                TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(gID, remotePJInfo.NetworkCameraInfo, false, out guid2);
                                                break;
                                            }
                                        }
                                    }
                                    // The child list is rebuilt after the remote create. If no
                                    // node matched above, EwsGroupId is still empty when it is
                                    // passed to CreateChildNewGroup2.
                                    childGroupList.Clear();
                                    foreach (ClsGroupInfo ccGroupInfo in _projectorInfoDataManager.GroupList)
                                    {
                                        if (pGroupInfo.Index == ccGroupInfo.ParentGroupIndex)
                                        {
                                            childGroupList.Add(ccGroupInfo.Index);
                                        }
                                    }
                                    if (childGroupList.Count > 0)
                                    {
                                        CreateChildNewGroup2(childGroupList, pGroupInfo.EwsGroupId);
                                    }
                                }
                            }
                            else if (childGroupList.Count > 0)
                            {
                                // A group that already has a remote id is not recreated, but its
                                // children are still passed on under that id.
                                CreateChildNewGroup2(childGroupList, pGroupInfo.EwsGroupId);
                            }
                        }
                    }
                }
            }
            //親の場合に長めのスリープを追加
            System.Threading.Thread.Sleep(500);
            // ProjectorInfo's group list is reloaded after the pause, so it reflects the
            // EwsGroupId values written in both passes.
            ProjectorInfo.GetGroupList();
            // プロジェクタ情報取得
            TALTEREL.RemoteInterface.Data.RemoteActivationInfo activationInfo;
            // Activation info limits which imports are flagged for update. deviceInfoUpdate is
            // true only while Status is 0 and the running deviceCount is at most
            // RegisterableDeviceNum. For example, with RegisterableDeviceNum 2 and three
            // projectors to import, the first two get true and the third gets false. Any nonzero
            // Status gives false to all of them.
            TALTEREL.AppCommunicator.PJAWServiceSender.GetActivationInfo(out activationInfo);
            // deviceCount counts only projectors that are actually imported, not those skipped as
            // already present.
            int deviceCount = 0;
            bool deviceInfoUpdate = true;


            //ぐループ名配下のプロジェクタ
            TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remotePJInfo2 = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
            remotePJInfo2.NetworkCameraInfo.Use = false;
            remotePJInfo2.NetworkCameraInfo.IpAddr = string.Empty;
            remotePJInfo2.NetworkCameraInfo.User = string.Empty;
            remotePJInfo2.NetworkCameraInfo.Password = string.Empty;
            remotePJInfo2.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
            remotePJInfo2.DigitalLinkSwitcherInfo.Use = false;
            remotePJInfo2.DigitalLinkSwitcherInfo.User = string.Empty;
            remotePJInfo2.DigitalLinkSwitcherInfo.Password = string.Empty;

            // Third pass. Every local projector is imported under the fixed location if its parent
            // is the root, or under its parent group's remote node otherwise, unless the tree
            // already holds it.
            foreach (ClsProjectorInfo pProjectorInfo in _projectorInfoDataManager.ProjectorList)
            {
                if (pProjectorInfo.ParentGroupIndex == GROUP_ROOT_INDEX)
                {
                    bool isSetNetworkLocation = false;
                    // The tree is fetched again for each projector, so imports made in earlier
                    // iterations are seen.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out TALTEREL.RemoteInterface.Data.RemoteTreeNode gnlTreeNode);
                    List<TALTEREL.RemoteInterface.Data.RemoteTreeNode> subNode = gnlTreeNode.Sub_node;
                    // A root-level projector counts as present only if a non-group node directly
                    // under the fixed location has an Id equal to its EWSDeviceID.
                    for (int i = 0; i < subNode.Count; i++)
                    {
                        if (subNode[i].ParentId == targetNetworkLocationId && subNode[i].IsGroup == false)
                        {
                            System.Guid gubTest = subNode[i].Id;
                            if (gubTest.ToString() == pProjectorInfo.EWSDeviceID)
                            {
                                isSetNetworkLocation = true;
                                break;
                            }
                        }
                    }
                    if (isSetNetworkLocation != true)
                    {
                        // デバイス登録数をカウント
                        deviceCount++;
                        if (activationInfo.Status == 0)
                        {
                            if (deviceCount <= activationInfo.RegisterableDeviceNum)
                            {
                                deviceInfoUpdate = true;
                            }
                            else
                            {
                                deviceInfoUpdate = false;
                            }
                        }
                        else
                        {
                            deviceInfoUpdate = false;
                        }
                        //PCTデバイス情報を取り込み
                        TALTEREL.AppCommunicator.PJAWServiceSender.ImportDevice(targetNetworkLocationId
                        , pProjectorInfo.IPAddressStr, pProjectorInfo.User, pProjectorInfo.Password, pProjectorInfo.PJLinkPassword
                        , pProjectorInfo.ModelName, pProjectorInfo.Name, deviceInfoUpdate, string.Empty, string.Empty);

                        //EWSプロジェクタIDを取り込み
                        System.Guid projectorId = ClsBRIRORENDefine.NEW_SESSION_ID;
                        // The imported device's id is found by scanning the remote projector list
                        // for the first entry with the same IP string. If nothing matches,
                        // projectorId stays NEW_SESSION_ID.
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList);
                        foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo projDate in projectorList)
                        {
                            if (projDate.IpAddress == pProjectorInfo.IPAddressStr)
                            {
                                projectorId = projDate.DeviceId;
                                break;
                            }
                        }

                        // PCTDB更新（ワーニングを少なくするために一回判定する。）
                        foreach (ClsProjectorInfo pJInfo in _projectorInfoDataManager.ProjectorList)
                        {
                            // Every local projector sharing this IP string is updated, not only
                            // the current one. Camera and digital link settings are cleared,
                            // EWSRigistSupport is set, EWSDeviceID receives the id found, and each
                            // record is saved with UpdateProjectorInfo.
                            if (pJInfo.IPAddressStr == pProjectorInfo.IPAddressStr)
                            {
                                pJInfo.ValidNetworkCamera = false;
                                pJInfo.NetworkCameraIP = string.Empty;
                                pJInfo.NetworkCameraUserName = string.Empty;
                                pJInfo.NetworkCameraPassword = string.Empty;
                                pJInfo.NetworkCameraTargetID = System.Guid.Empty;
                                pJInfo.NetworkCameraJudgment = new CameraJudgmentSettings();
                                pJInfo.ValidDigitalLinkBox = false;
                                pJInfo.DigitalLinkBoxIP = string.Empty;
                                pJInfo.DigitalLinkBoxUserName = string.Empty;
                                pJInfo.DigitalLinkBoxPassword = string.Empty;
                                pJInfo.DigitalLinkBoxTargetID = System.Guid.Empty;
                                pJInfo.EWSRigistSupport = true;
                                pJInfo.EWSDeviceID = projectorId.ToString();
                                ProjectorInfo.UpdateProjectorInfo(pJInfo);
                            }
                        }
                    }
                }
                else
                {
                    // A grouped projector is imported once, under the first local group whose
                    // Index equals its parent index and whose remote node exists.
                    foreach (ClsGroupInfo pGroup in _projectorInfoDataManager.GroupList)
                    {
                        if (pGroup.Index == pProjectorInfo.ParentGroupIndex)
                        {
                            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out TALTEREL.RemoteInterface.Data.RemoteTreeNode pTreeNode);

                            // Here the whole tree is searched by EWSDeviceID, unlike the root
                            // case, which checks only under the fixed location. A hit means the
                            // projector is already registered, and the break skips it.
                            if (GetRemoteCurrentIDChildNode(pProjectorInfo.EWSDeviceID, pTreeNode) != null)
                            {
                                break;
                            }

                            // bpGInfo and pGInfo record the first ancestor group that has a
                            // camera. Otherwise pGInfo stays a blank group.
                            bool bpGInfo = false;
                            ClsGroupInfo pGInfo = new ClsGroupInfo();

                            // AllParent starts with the parent group itself and continues up
                            // through its ancestors, nearest first. The closest group with a
                            // non-empty IPAddress therefore supplies the camera settings.
                            List<ClsGroupInfo> AllParent = GetParentGroupListByGroup(pGroup.Index, _projectorInfoDataManager.GroupList);

                            for (int h = 0; h < AllParent.Count; h++)
                            {
                                if (AllParent[h].IPAddress != null && AllParent[h].IPAddress.ToString() != string.Empty)
                                {
                                    bpGInfo = true;
                                    pGInfo = AllParent[h];
                                    break;
                                }
                            }

                            TALTEREL.RemoteInterface.Data.RemoteTreeNode pGTreeNode = null;
                            // The parent group's node is found anywhere in the tree by its
                            // EwsGroupId. If it is missing, the projector is not imported and the
                            // loop tries further groups with the same Index.
                            pGTreeNode = GetRemoteCurrentIDChildNode(pGroup.EwsGroupId, pTreeNode);

                            if (pGTreeNode != null)
                            {
                                // デバイス登録数をカウント
                                deviceCount++;

                                if (activationInfo.Status == 0)
                                {
                                    if (deviceCount <= activationInfo.RegisterableDeviceNum)
                                    {
                                        deviceInfoUpdate = true;
                                    }
                                    else
                                    {
                                        deviceInfoUpdate = false;
                                    }
                                }
                                else
                                {
                                    deviceInfoUpdate = false;
                                }
                                //PCTデバイス情報を取り込み
                                TALTEREL.AppCommunicator.PJAWServiceSender.ImportDevice(pGTreeNode.Id
                                , pProjectorInfo.IPAddressStr, pProjectorInfo.User, pProjectorInfo.Password, pProjectorInfo.PJLinkPassword
                                , pProjectorInfo.ModelName, pProjectorInfo.Name, deviceInfoUpdate, string.Empty, string.Empty);

                                //EWSプロジェクタIDを取り込み
                                System.Guid projectorId = ClsBRIRORENDefine.NEW_SESSION_ID;

                                // The device id is resolved by IP, in the same way as for
                                // root-level projectors, and defaults to NEW_SESSION_ID.
                                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList);
                                foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo projDate in projectorList)
                                {
                                    if (projDate.IpAddress == pProjectorInfo.IPAddressStr)
                                    {
                                        projectorId = projDate.DeviceId;
                                        break;
                                    }
                                }


                                foreach (ClsProjectorInfo pJInfo in _projectorInfoDataManager.ProjectorList)
                                {
                                    if (pJInfo.IPAddressStr == pProjectorInfo.IPAddressStr)
                                    {
                                        // Without an ancestor camera, the camera fields are
                                        // cleared. Otherwise they are copied from that ancestor
                                        // group. Digital link settings are cleared in both cases.
                                        if (!bpGInfo)
                                        {
                                            pJInfo.ValidNetworkCamera = false;
                                            pJInfo.NetworkCameraIP = string.Empty;
                                            pJInfo.NetworkCameraUserName = string.Empty;
                                            pJInfo.NetworkCameraPassword = string.Empty; ;
                                            pJInfo.NetworkCameraTargetID = System.Guid.Empty;
                                            pJInfo.NetworkCameraJudgment = new CameraJudgmentSettings();
                                        }
                                        else
                                        {
                                            pJInfo.ValidNetworkCamera = true;
                                            pJInfo.NetworkCameraIP = pGInfo.IPAddress.ToString();
                                            pJInfo.NetworkCameraUserName = pGInfo.UserName;
                                            pJInfo.NetworkCameraPassword = pGInfo.Password;
                                            pJInfo.NetworkCameraTargetID = System.Guid.Empty;
                                            pJInfo.NetworkCameraJudgment = new CameraJudgmentSettings();
                                        }
                                        pJInfo.ValidDigitalLinkBox = false;
                                        pJInfo.DigitalLinkBoxIP = string.Empty;
                                        pJInfo.DigitalLinkBoxUserName = string.Empty;
                                        pJInfo.DigitalLinkBoxPassword = string.Empty;
                                        pJInfo.DigitalLinkBoxTargetID = System.Guid.Empty;
                                        pJInfo.EWSRigistSupport = true;
                                        pJInfo.EWSDeviceID = projectorId.ToString();
                                        ProjectorInfo.UpdateProjectorInfo(pJInfo);
                                        // Camera settings are also pushed to the remote device,
                                        // but only when an ancestor has a camera and the device id
                                        // found is not the empty Guid. That same empty Guid is
                                        // sent as TargetId.
                                        if (bpGInfo)
                                        {
                                            System.Guid id = new System.Guid();
                                            if (projectorId != id)
                                            {
                                                TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remotePJInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                                                remotePJInfo.NetworkCameraInfo.Use = true;

                                                remotePJInfo.NetworkCameraInfo.IpAddr = pGInfo.IPAddress.ToString();
                                                remotePJInfo.NetworkCameraInfo.TargetId = id;
                                                remotePJInfo.NetworkCameraInfo.User = pGInfo.UserName;
                                                remotePJInfo.NetworkCameraInfo.Password = pGInfo.Password;

                                                remotePJInfo.NetworkCameraInfo.DioSetting = null;
                                                TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(projectorId, remotePJInfo.NetworkCameraInfo, false, out System.Guid callBackGUID);
                                            }
                                        }
                                    }
                                }
                                // Once the projector is imported, the remaining groups are not
                                // examined.
                                break;
                            }
                        }
                    }
                }
            }
            //データベース読込
            ReadBRIRORENFile();
        }

        /// <summary>
        /// 取得取りIndex
        /// </summary>
        private string GetNewIndex()
        {
            // Returns, as a string, the first integer counting up from 20001 that no group in
            // ProjectorInfo.GroupList uses as its Index. The comparison is ordinal string
            // equality, so an index written differently, such as with leading zeros, does not
            // count as taken.
            string rtn = string.Empty;
            List<string> sGroupList = new List<string>();
            int Index = 20001;
            foreach (ClsGroupInfo cGroupInfo in ProjectorInfo.GroupList)
            {
                sGroupList.Add(cGroupInfo.Index);
            }
            int k;
            // Each time the candidate is found, that entry is removed and the scan restarts, so
            // list order does not matter. For example, with indexes "20002" and "20001", "20001"
            // is found at k 1 and removed, and the candidate becomes 20002. The rescan finds it at
            // k 0, the list empties, and 20003 is returned. With only "20003" in the list, 20001
            // is never found and is returned.
            for (k = 0; k < sGroupList.Count; k++)
            {
                // インデックス番号から、使えるものを探す。
                if (sGroupList[k] == Index.ToString())
                {
                    sGroupList.RemoveAt(k);
                    // k is set to -1 because the loop's k++ brings it back to 0 for the rescan.
                    k = -1;
                    Index++;
                }
            }
            if (k == sGroupList.Count)
            {
                rtn = Index.ToString();
            }
            return rtn;
        }
        #endregion デバイス情報（アドレス）EWSとPCT間コピー

        #region 設定ファイルコピー
        /// <summary>
        /// Copies the FPContents, ImgDist and Signage folders, in that order, from
        /// _pjmcOldFolderPath to the same names under _pjmcFolderPath through CopyDirectory. With
        /// bAllCopy it also copies the old folder's top-level files.
        /// </summary>
        private void PJMCFileCopy(bool bAllCopy)
        { 
            string sOldDeviceInfoFolderPath;
            string sDeviceInfoFolderPath;
            sOldDeviceInfoFolderPath = _pjmcOldFolderPath;
            sDeviceInfoFolderPath = _pjmcFolderPath;

            string sOldFolderPath;
            string sFolderPath;
            // Folder paths are joined with a literal backslash separator.
            sOldFolderPath = sOldDeviceInfoFolderPath + "\\FPContents";
            sFolderPath = sDeviceInfoFolderPath + "\\FPContents";
            CopyDirectory(sOldFolderPath, sFolderPath);

            sOldFolderPath = sOldDeviceInfoFolderPath + "\\ImgDist";
            sFolderPath = sDeviceInfoFolderPath + "\\ImgDist";
            CopyDirectory(sOldFolderPath, sFolderPath);

            sOldFolderPath = sOldDeviceInfoFolderPath + "\\Signage";
            sFolderPath = sDeviceInfoFolderPath + "\\Signage";
            CopyDirectory(sOldFolderPath, sFolderPath);

            // PJAW対応変更
            // PJAW↔PJMC共通で使用するデータもコピーする
            if (bAllCopy)
            {
                // Directory.GetFiles lists only files directly in the old folder, not in its
                // subfolders. It throws if that folder does not exist, and the call sits outside
                // the per-file try.
                string[] sFile = Directory.GetFiles(sOldDeviceInfoFolderPath);
                foreach (string f in sFile)
                {
                    // Any file whose full path contains modelInfoMaster is left out. The test runs
                    // on the whole path GetFiles returns, not only the file name.
                    if (f.IndexOf("modelInfoMaster") < 0)
                    {
                        // Each copy overwrites an existing target. A failure on one file is
                        // ignored, so the remaining files are still copied.
                        try
                        {
                            string sPath = sDeviceInfoFolderPath + "\\" + Path.GetFileName(f);
                            File.Copy(f, sPath, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // PJAW対応変更 end
        }
        #endregion 設定ファイルコピー

        #region EWS系
        /// <summary>
        /// EWSツリー情報から指定した名前のノードを探す
        /// </summary>
        /// <param name="name">探索する文字列</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteChildNode(string name, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            // Depth-first, pre-order search. Each child is compared before its own subtree is
            // searched, siblings are taken in list order, and the node passed in is never compared
            // itself. The first node whose Name equals name is returned, or null if none does.
            // Every visited node needs a non-null Sub_node for the foreach.
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                if (name == iRemoteTreeNode.Name)
                {
                    rtnRemoteTreeNode = iRemoteTreeNode;
                    break;
                }
                else
                {
                    rtnRemoteTreeNode = GetRemoteChildNode(name, iRemoteTreeNode);
                    if (rtnRemoteTreeNode != null)
                    {
                        break;
                    }
                }
            }

            return rtnRemoteTreeNode;
        }

        /// <summary>
        /// EWSツリー情報から指定した名前のノードを探す
        /// </summary>
        /// <param name="parentId">探索する文字列</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteParentIDChildNode(string parentId, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                // Returns the first descendant whose ParentId string equals parentId, which is in
                // effect a child of the node with that id. Guid.ToString yields the lowercase
                // hyphenated form, so an uppercase or braced parentId never matches.
                if (parentId == iRemoteTreeNode.ParentId.ToString())
                {
                    rtnRemoteTreeNode = iRemoteTreeNode;
                    break;
                }
                else
                {
                    rtnRemoteTreeNode = GetRemoteParentIDChildNode(parentId, iRemoteTreeNode);
                    if (rtnRemoteTreeNode != null)
                    {
                        break;
                    }
                }
            }

            return rtnRemoteTreeNode;
        }

        /// <summary>
        /// EWSツリー情報から指定した名前のノードを探す
        /// </summary>
        /// <param name="currentId">探索する文字列</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        public TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteCurrentIDChildNode(string currentId, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                // Used above to find group and device nodes anywhere in the tree by a stored id. A
                // null or empty currentId matches nothing, since Guid.ToString never yields
                // either.
                if (currentId == iRemoteTreeNode.Id.ToString())
                {
                    rtnRemoteTreeNode = iRemoteTreeNode;
                    break;
                }
                else
                {
                    rtnRemoteTreeNode = GetRemoteCurrentIDChildNode(currentId, iRemoteTreeNode);
                    if (rtnRemoteTreeNode != null)
                    {
                        break;
                    }
                }
            }

            return rtnRemoteTreeNode;
        }


        /// <summary>
        /// EWSツリー情報から指定したグループ名のノードを探す
        /// </summary>
        /// <param name="name">探索する文字列</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteGroupNameChildNode(string name, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                // Only group nodes can match by name. A device node with the same name is searched
                // through rather than returned.
                if (iRemoteTreeNode.IsGroup && name == iRemoteTreeNode.Name)
                {
                    rtnRemoteTreeNode = iRemoteTreeNode;
                    break;
                }
                else
                {
                    rtnRemoteTreeNode = GetRemoteGroupNameChildNode(name, iRemoteTreeNode);
                    if (rtnRemoteTreeNode != null)
                    {
                        break;
                    }
                }
            }
            return rtnRemoteTreeNode;
        }

        /// <summary>
        /// EWSツリー情報から指定したグループ名のノードを探す
        /// </summary>
        /// <param name="bGroup">グループかどうか</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteGroupChildNode(bool bGroup, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                // Returns the first descendant whose IsGroup equals bGroup. Only non-matching
                // nodes are descended into, so with bGroup true this is the first group reached in
                // pre-order.
                if (iRemoteTreeNode.IsGroup == bGroup)
                {
                    rtnRemoteTreeNode = iRemoteTreeNode;
                    break;
                }
                else
                {
                    rtnRemoteTreeNode = GetRemoteGroupChildNode(bGroup, iRemoteTreeNode);
                    if (rtnRemoteTreeNode != null)
                    {
                        break;
                    }
                }
            }

            return rtnRemoteTreeNode;
        }

        /// <summary>
        /// グループかつ親グループのインデックスが合致したものを再帰で探す
        /// </summary>
        /// <param name="groupParentIndex">親グループインデックス</param>
        public List<ClsGroupInfo> GetParentGroupListByGroup(string groupParentIndex, List<ClsGroupInfo> lstGroupInfo)
        {
            // Collects every group whose Index equals groupParentIndex, then appends the result of
            // repeating the lookup with each such group's ParentGroupIndex, so the list runs
            // nearest first. For example, with group A (index 20003, parent 20001) and group B
            // (index 20001, parent the root index), a call with "20003" yields A then B. Any group
            // whose Index is the root index would follow. The recursion ends when no group has the
            // requested Index.
            List<ClsGroupInfo> parentList = new List<ClsGroupInfo>();

            for (int i = 0; i < lstGroupInfo.Count; i++)
            {
                if (lstGroupInfo[i].Index == groupParentIndex)
                {
                    parentList.Add(lstGroupInfo[i]);
                }
            }

            for (int i = 0; i < lstGroupInfo.Count; i++)
            {
                if (lstGroupInfo[i].Index == groupParentIndex)
                {
                    parentList.AddRange(GetParentGroupListByGroup(lstGroupInfo[i].ParentGroupIndex, lstGroupInfo));
                }
            }

            return parentList;
        }

        /// <summary>
        /// EWSツリー情報から指定したグループ名のノードを探す
        /// </summary>
        /// <param name="bGroup">グループかどうか</param>
        /// <param name="treeNode">EWSツリー情報</param>
        /// <returns>該当のツリーノード(ない場合はnull)</returns>
        private TALTEREL.RemoteInterface.Data.RemoteTreeNode RegistRemoteDeviceInfoChildNode(bool bGroup, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            // Walks treeNode's children, turning each node whose IsGroup equals bGroup into a new
            // local group and every other node into a new local projector. Recursion goes only
            // into the matching nodes, so children of a non-matching node are not visited.
            TALTEREL.RemoteInterface.Data.RemoteTreeNode rtnRemoteTreeNode = null;

            string parentName = string.Empty;
            // A new groupWork instance is created for each group node before it is filled in and
            // added.
            ClsGroupInfo groupWork = new ClsGroupInfo();
            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode iRemoteTreeNode in treeNode.Sub_node)
            {
                if (iRemoteTreeNode.IsGroup == bGroup)
                {
                    // The parent index comes from the local group whose Name equals the node's
                    // ParentName and whose EwsGroupId equals its ParentId string. With no such
                    // group, ParentGroupIndex is left empty.
                    parentName = string.Empty;
                    foreach (ClsGroupInfo groupInfo in ProjectorInfo.GroupList)
                    {
                        if (groupInfo.Name == iRemoteTreeNode.ParentName)
                        {
                            if (groupInfo.EwsGroupId == iRemoteTreeNode.ParentId.ToString())
                            {
                                parentName = groupInfo.Index;
                                break;
                            }
                        }
                    }
                    // The group is added to ProjectorInfo.GroupList before recursing. Its children
                    // can then find it as their parent in the lookup above, and GetNewIndex sees
                    // its index when picking theirs.
                    groupWork = new ClsGroupInfo();
                    groupWork.Index = GetNewIndex();
                    groupWork.Name = iRemoteTreeNode.Name;
                    groupWork.ParentGroupIndex = parentName;
                    groupWork.EwsGroupId = iRemoteTreeNode.Id.ToString();
                    ProjectorInfo.GroupList.Add(groupWork);
                    // CreateGroupInfo stores the record, and the data manager's group list is then
                    // reloaded to include it.
                    ProjectorInfo.CreateGroupInfo(groupWork);
                    _projectorInfoDataManager.GetGroupList();
                    // rtnRemoteTreeNode is assigned only from this recursive call, so it holds the
                    // result from the last matching child.
                    rtnRemoteTreeNode = RegistRemoteDeviceInfoChildNode(bGroup, iRemoteTreeNode);
                }
                else
                {
                    parentName = string.Empty;
                    foreach (ClsGroupInfo groupInfo in ProjectorInfo.GroupList)
                    {
                        if (groupInfo.Name == iRemoteTreeNode.ParentName)
                        {
                            if (groupInfo.EwsGroupId == iRemoteTreeNode.ParentId.ToString())
                            {
                                parentName = groupInfo.Index;
                                break;
                            }
                        }
                    }
                    ClsProjectorInfo projectorWork = new ClsProjectorInfo();
                    // 1
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteInfo;
                    // The projector's details are read from the remote database by node Id.
                    // IPAddress.Parse below throws if remoteInfo.IpAddress is not a valid address.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(iRemoteTreeNode.Id, out remoteInfo);

                    projectorWork.Index = ProjectorInfo.GetUnusedProjIndex();
                    projectorWork.ParentGroupIndex = parentName;
                    projectorWork.IPAddress = IPAddress.Parse(remoteInfo.IpAddress);
                    projectorWork.Name = remoteInfo.Name;
                    projectorWork.User = remoteInfo.UserName;
                    projectorWork.Password = remoteInfo.Password;
                    projectorWork.PJLinkPassword = remoteInfo.PJLinkPassword;
                    projectorWork.Memo = remoteInfo.Memo1;
                    projectorWork.Memo2 = remoteInfo.Memo2;
                    projectorWork.Developer = remoteInfo.Manufacturer;
                    projectorWork.ModelName = remoteInfo.ModelName;
                    projectorWork.ErrorInfo = remoteInfo.ErrorInfo;
                    projectorWork.SerialNumber = remoteInfo.SerialNumber;
                    projectorWork.EWSRigistSupport = true;

                    // 2
                    TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remotePJInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                    // Camera and digital link settings are copied only when GetAroundDeviceInfo
                    // leaves a non-null object. Otherwise those fields keep what the new
                    // ClsProjectorInfo started with.
                    TALTEREL.AppCommunicator.PJAWServiceSender.GetAroundDeviceInfo(iRemoteTreeNode.Id, out remotePJInfo);
                    if (remotePJInfo != null)
                    {
                        projectorWork.ValidNetworkCamera = remotePJInfo.NetworkCameraInfo.Use;
                        projectorWork.NetworkCameraIP = remotePJInfo.NetworkCameraInfo.IpAddr;
                        projectorWork.NetworkCameraUserName = remotePJInfo.NetworkCameraInfo.User;
                        projectorWork.NetworkCameraPassword = remotePJInfo.NetworkCameraInfo.Password;
                        projectorWork.ValidDigitalLinkBox = remotePJInfo.DigitalLinkSwitcherInfo.Use;
                        projectorWork.DigitalLinkBoxIP = remotePJInfo.DigitalLinkSwitcherInfo.IpAddr;
                        projectorWork.DigitalLinkBoxUserName = remotePJInfo.DigitalLinkSwitcherInfo.User;
                        projectorWork.DigitalLinkBoxPassword = remotePJInfo.DigitalLinkSwitcherInfo.Password;
                    }

                    // 3
                    System.Guid projectorId = ClsBRIRORENDefine.NEW_SESSION_ID;
                    // EWSDeviceID is resolved by matching the remote list's IpAddress against the
                    // new record's IPAddressStr. With no match it stays NEW_SESSION_ID.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList);
                    foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo projDate in projectorList)
                    {
                        if (projDate.IpAddress == projectorWork.IPAddressStr)
                        {
                            projectorId = projDate.DeviceId;
                            break;
                        }
                    }

                    projectorWork.EWSRigistSupport = true;
                    projectorWork.EWSDeviceID = projectorId.ToString();
                    // Each projector is added to the in-memory list, created in storage and saved
                    // with SaveBRIRORENData before the data manager's projector list is reloaded.
                    // Each projector is therefore saved as soon as it is built.
                    ProjectorInfo.ProjectorList.Add(projectorWork);
                    ProjectorInfo.CreateProjectorInfo(projectorWork);
                    ProjectorInfo.SaveBRIRORENData();
                    _projectorInfoDataManager.GetProjectorList();
                }
            }

            return rtnRemoteTreeNode;
        }
        #endregion EWS系
    }
}

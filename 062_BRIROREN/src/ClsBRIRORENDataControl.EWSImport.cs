/*
 * Imports projectors and groups from a remote database tree into the local projector data,
 * skipping any device or group whose remote id is already recorded locally. One method,
 * deviceInfoCopyPJAWToPJMC2, first checks the single node that GetProjectorTree returns and then
 * fetches the tree again to walk its sub-nodes two levels deep. Each new group or projector is
 * appended to ProjectorInfo's lists, registered through CreateGroupInfo or CreateProjectorInfo,
 * and followed by a refresh call on _projectorInfoDataManager. Each new projector also triggers
 * SaveBRIRORENData. The local data file is read again at the end.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using BRIROREN.AppCommunicator;
using BRIROREN.Common;
using BRIROREN.Data;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN
{
    /// <summary>
    /// PCTのデータ管理クラス.
    /// </summary>
    public partial class ClsBRIRORENDataControl
    {
        #region 機器情報インポート処理

        /// <summary>過去にpjawからexportしたデータの取り込み。
        /// </summary>
        private void deviceInfoCopyPJAWToPJMC2()
        {
            // Fixed id compared against each node's ParentId; only nodes whose parent equals it
            // are treated as top-level and given GROUP_ROOT_INDEX as their parent.
            Guid rootId = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
            RemoteTreeNode node;

            // データベースからプロジェクターツリーを取得
            PJAWDatabaseSender.GetProjectorTree(out node);

            // グループ
            ClsGroupInfo clsGroupInfo = new ClsGroupInfo();

            // プロジェクタ
            ClsProjectorInfo clsProjectorInfo = new ClsProjectorInfo();

            // This first pass looks only at the node returned by the tree query, not at its
            // sub-nodes, which are handled after the tree is fetched again below.
            if (node.ParentId == rootId)
            {
                if (node.IsGroup)
                {
                    // Linear scan of GroupList by remote id; a node already imported on an earlier
                    // run is skipped, so running the import twice adds nothing new.
                    bool isGroupFound = false;
                    foreach (ClsGroupInfo item in this.ProjectorInfo.GroupList)
                    {
                        if (item.EwsGroupId == node.Id.ToString())
                        {
                            isGroupFound = true;
                            break;
                        }
                    }

                    if (!isGroupFound)
                    {
                        // Groups take their index from GetNewIndex, while projectors below use
                        // ProjectorInfo.GetUnusedProjIndex, so the two kinds draw from different
                        // allocators.
                        clsGroupInfo.Index = GetNewIndex();
                        clsGroupInfo.Name = node.Name;
                        clsGroupInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
                        clsGroupInfo.EwsGroupId = node.Id.ToString();
                        // The string comparison is ordinal and case-sensitive: an IconId of
                        // exactly "Camera2" gives 0x5, and any other value, including null, gives
                        // 0x3.
                        if (node.IconId == "Camera2")
                        {
                            clsGroupInfo.CategoryStatus = 0x5;
                        }
                        else
                        {
                            clsGroupInfo.CategoryStatus = 0x3;
                        }
                        // The group is added to the in-memory list before CreateGroupInfo is
                        // called, and a fresh instance replaces the variable afterwards, so the
                        // next import cannot overwrite the object that is now held by the list.
                        ProjectorInfo.GroupList.Add(clsGroupInfo);
                        ProjectorInfo.CreateGroupInfo(clsGroupInfo);
                        clsGroupInfo = new ClsGroupInfo();
                        _projectorInfoDataManager.GetGroupList();
                    }
                }
                else
                {
                    RemoteProjectorInfo rootProjectorInfo;
                    // The remote projector record is fetched before the duplicate check, so this
                    // database call is made even when the projector already exists locally.
                    PJAWDatabaseSender.GetProjector(node.Id, out rootProjectorInfo);

                    bool isProjectorFound = false;
                    foreach (ClsProjectorInfo item in this.ProjectorInfo.ProjectorList)
                    {
                        // Guid.ToString() yields the lowercase hyphenated form, so a stored
                        // EWSDeviceID only matches if it was written the same way, as it is below.
                        if (item.EWSDeviceID == node.Id.ToString())
                        {
                            isProjectorFound = true;
                            break;
                        }
                    }

                    if (!isProjectorFound)
                    {
                        clsProjectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
                        clsProjectorInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
                        // IPAddress.Parse throws on a null or malformed address; that exception
                        // leaves this method, abandoning the rest of the import, and only the
                        // steps finished before it remain.
                        clsProjectorInfo.IPAddress = IPAddress.Parse(rootProjectorInfo.IpAddress);
                        clsProjectorInfo.Name = rootProjectorInfo.Name;
                        clsProjectorInfo.User = rootProjectorInfo.UserName;
                        clsProjectorInfo.Password = rootProjectorInfo.Password;
                        clsProjectorInfo.PJLinkPassword = rootProjectorInfo.PJLinkPassword;
                        clsProjectorInfo.Memo = rootProjectorInfo.Memo1;
                        clsProjectorInfo.Memo2 = rootProjectorInfo.Memo2;
                        clsProjectorInfo.Developer = rootProjectorInfo.Manufacturer;
                        clsProjectorInfo.ModelName = rootProjectorInfo.ModelName;
                        clsProjectorInfo.ErrorInfo = rootProjectorInfo.ErrorInfo;
                        clsProjectorInfo.SerialNumber = rootProjectorInfo.SerialNumber;
                        clsProjectorInfo.EWSDeviceID = rootProjectorInfo.Id.ToString();
                        clsProjectorInfo.EWSRigistSupport = true;
                        RemoteAroundDeviceInfo aroundDeviceInfo = new RemoteAroundDeviceInfo();
                        // The out value replaces the instance created on the line above, so that
                        // initial object is never read.
                        PJAWServiceSender.GetAroundDeviceInfo(node.Id, out aroundDeviceInfo);

                        // When the service returns null, the network camera and DIGITAL LINK
                        // switcher fields keep the defaults of a new ClsProjectorInfo.
                        if (aroundDeviceInfo != null)
                        {
                            clsProjectorInfo.ValidNetworkCamera = aroundDeviceInfo.NetworkCameraInfo.Use;
                            clsProjectorInfo.NetworkCameraIP = aroundDeviceInfo.NetworkCameraInfo.IpAddr;
                            clsProjectorInfo.NetworkCameraUserName = aroundDeviceInfo.NetworkCameraInfo.User;
                            clsProjectorInfo.NetworkCameraPassword = aroundDeviceInfo.NetworkCameraInfo.Password;
                            clsProjectorInfo.ValidDigitalLinkBox = aroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
                            clsProjectorInfo.DigitalLinkBoxIP = aroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
                            clsProjectorInfo.DigitalLinkBoxUserName = aroundDeviceInfo.DigitalLinkSwitcherInfo.User;
                            clsProjectorInfo.DigitalLinkBoxPassword = aroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
                        }
                        clsProjectorInfo.EWSRigistSupport = true;
                        // The list add, CreateProjectorInfo and the new instance follow the same
                        // order as for groups, so the stored projector is never changed by a later
                        // import.
                        ProjectorInfo.ProjectorList.Add(clsProjectorInfo);
                        ProjectorInfo.CreateProjectorInfo(clsProjectorInfo);
                        clsProjectorInfo = new ClsProjectorInfo();

                        // そのデータをxmlファイルへと書き込み
                        ProjectorInfo.SaveBRIRORENData();
                        // Saving after every single projector means that the projectors already
                        // imported are written out even if a later step throws.
                        _projectorInfoDataManager.GetProjectorList();
                    }
                }
            }

            // データベースからプロジェクターツリーを取得
            PJAWDatabaseSender.GetProjectorTree(out node);
            // Only the direct sub-nodes of the refetched tree and their own sub-nodes are walked
            // here; deeper levels are not visited by these loops.
            List<RemoteTreeNode> remoteTreeNode = node.Sub_node;

            for (int i = 0; i < remoteTreeNode.Count; i++)
            {
                // Sub-nodes whose ParentId is not the fixed root id are skipped entirely, together
                // with everything beneath them.
                if (remoteTreeNode[i].ParentId == rootId)
                {
                    if (remoteTreeNode[i].IsGroup)
                    {
                        bool isGroupFound = false;
                        foreach (ClsGroupInfo item in this.ProjectorInfo.GroupList)
                        {
                            if (item.EwsGroupId == remoteTreeNode[i].Id.ToString())
                            {
                                isGroupFound = true;
                                break;
                            }
                        }

                        // The root-level group must be in GroupList before the inner loop runs,
                        // because child lookups below find their parent by searching that list.
                        if (!isGroupFound)
                        {
                            clsGroupInfo.Index = GetNewIndex();
                            clsGroupInfo.Name = remoteTreeNode[i].Name;
                            clsGroupInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
                            clsGroupInfo.EwsGroupId = remoteTreeNode[i].Id.ToString();
                            if (remoteTreeNode[i].IconId == "Camera2")
                            {
                                clsGroupInfo.CategoryStatus = 0x5;
                            }
                            else
                            {
                                clsGroupInfo.CategoryStatus = 0x3;
                            }
                            ProjectorInfo.GroupList.Add(clsGroupInfo);
                            ProjectorInfo.CreateGroupInfo(clsGroupInfo);
                            clsGroupInfo = new ClsGroupInfo();
                            _projectorInfoDataManager.GetGroupList();
                        }

                        // The inner loop runs whether or not the group was created just now, so
                        // the children of a group imported on an earlier run are still checked one
                        // by one.
                        for (int j = 0; j < remoteTreeNode[i].Sub_node.Count; j++)
                        {
                            // ルートグループ直下のグループ
                            if (remoteTreeNode[i].Sub_node[j].IsGroup)
                            {
                                // The flag is reused from the outer check, so it is reset before
                                // each child is tested.
                                isGroupFound = false;
                                foreach (ClsGroupInfo item in this.ProjectorInfo.GroupList)
                                {
                                    if (item.EwsGroupId == remoteTreeNode[i].Sub_node[j].Id.ToString())
                                    {
                                        isGroupFound = true;
                                        break;
                                    }
                                }

                                if (!isGroupFound)
                                {
                                    // Both Name and EwsGroupId must match for a parent to be
                                    // found; if no group matches, ParentGID stays string.Empty and
                                    // the new group is stored with that as its parent index.
                                    string ParentGID = string.Empty;
                                    foreach (ClsGroupInfo item in this.ProjectorInfo.GroupList)
                                    {
                                        if (item.Name == remoteTreeNode[i].Sub_node[j].ParentName)
                                        {
                                            if (item.EwsGroupId == remoteTreeNode[i].Sub_node[j].ParentId.ToString())
                                            {
                                                ParentGID = item.Index;
                                                break;
                                            }
                                        }
                                    }

                                    clsGroupInfo.Index = GetNewIndex();
                                    clsGroupInfo.Name = remoteTreeNode[i].Sub_node[j].Name;
                                    clsGroupInfo.ParentGroupIndex = ParentGID;
                                    clsGroupInfo.EwsGroupId = remoteTreeNode[i].Sub_node[j].Id.ToString();
                                    if (remoteTreeNode[i].Sub_node[j].IconId == "Camera2")
                                    {
                                        clsGroupInfo.CategoryStatus = 0x5;
                                    }
                                    else
                                    {
                                        clsGroupInfo.CategoryStatus = 0x3;
                                    }
                                    ProjectorInfo.GroupList.Add(clsGroupInfo);
                                    ProjectorInfo.CreateGroupInfo(clsGroupInfo);
                                    clsGroupInfo = new ClsGroupInfo();


                                    // Called only for a child group created just now, with the
                                    // remote child node; this loop itself does not visit that
                                    // node's own sub-nodes.
                                    RegistRemoteDeviceInfoChildNode(true, remoteTreeNode[i].Sub_node[j]);
                                    _projectorInfoDataManager.GetGroupList();
                                }
                            }
                            else
                            {
                                // Despite its name, isGroupFound here records whether a projector
                                // with this remote id already exists in ProjectorList.
                                RemoteTreeNode childNode = remoteTreeNode[i].Sub_node[j];
                                isGroupFound = false;
                                foreach (ClsProjectorInfo item in this.ProjectorInfo.ProjectorList)
                                {
                                    if (item.EWSDeviceID == remoteTreeNode[i].Sub_node[j].Id.ToString())
                                    {
                                        isGroupFound = true;
                                        break;
                                    }
                                }

                                if (!isGroupFound)
                                {
                                    // Same two-key parent search as for child groups; with no
                                    // match, parentGID is empty and the projector is stored with
                                    // an empty parent index.
                                    string parentGID = string.Empty;
                                    foreach (ClsGroupInfo item in this.ProjectorInfo.GroupList)
                                    {
                                        if (item.Name == childNode.ParentName)
                                        {
                                            if (item.EwsGroupId == childNode.ParentId.ToString())
                                            {
                                                parentGID = item.Index;
                                                break;
                                            }
                                        }
                                    }

                                    RemoteProjectorInfo remoteTreeNode2;
                                    // The full record for the child projector is fetched only
                                    // after the duplicate check, unlike the root-level cases,
                                    // which fetch it first.
                                    PJAWDatabaseSender.GetProjector(remoteTreeNode[i].Sub_node[j].Id, out remoteTreeNode2);

                                    clsProjectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
                                    clsProjectorInfo.ParentGroupIndex = parentGID;
                                    // As at the root level, a missing or malformed address throws
                                    // here and ends the import at this node.
                                    clsProjectorInfo.IPAddress = IPAddress.Parse(remoteTreeNode2.IpAddress);
                                    clsProjectorInfo.Name = remoteTreeNode2.Name;
                                    clsProjectorInfo.User = remoteTreeNode2.UserName;
                                    clsProjectorInfo.Password = remoteTreeNode2.Password;
                                    clsProjectorInfo.PJLinkPassword = remoteTreeNode2.PJLinkPassword;
                                    clsProjectorInfo.Memo = remoteTreeNode2.Memo1;
                                    clsProjectorInfo.Memo2 = remoteTreeNode2.Memo2;
                                    clsProjectorInfo.Developer = remoteTreeNode2.Manufacturer;
                                    clsProjectorInfo.ModelName = remoteTreeNode2.ModelName;
                                    clsProjectorInfo.ErrorInfo = remoteTreeNode2.ErrorInfo;
                                    clsProjectorInfo.SerialNumber = remoteTreeNode2.SerialNumber;
                                    clsProjectorInfo.EWSDeviceID = remoteTreeNode2.Id.ToString();
                                    clsProjectorInfo.EWSRigistSupport = true;
                                    RemoteAroundDeviceInfo remoteAroundDeviceInfo = new RemoteAroundDeviceInfo();
                                    // The around-device query is keyed by the id from the fetched
                                    // record, not by the tree node's id as in the first pass.
                                    PJAWServiceSender.GetAroundDeviceInfo(remoteTreeNode2.Id, out remoteAroundDeviceInfo);

                                    if (remoteAroundDeviceInfo != null)
                                    {
                                        clsProjectorInfo.ValidNetworkCamera = remoteAroundDeviceInfo.NetworkCameraInfo.Use;
                                        clsProjectorInfo.NetworkCameraIP = remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr;
                                        clsProjectorInfo.NetworkCameraUserName = remoteAroundDeviceInfo.NetworkCameraInfo.User;
                                        clsProjectorInfo.NetworkCameraPassword = remoteAroundDeviceInfo.NetworkCameraInfo.Password;
                                        clsProjectorInfo.ValidDigitalLinkBox = remoteAroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
                                        clsProjectorInfo.DigitalLinkBoxIP = remoteAroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
                                        clsProjectorInfo.DigitalLinkBoxUserName = remoteAroundDeviceInfo.DigitalLinkSwitcherInfo.User;
                                        clsProjectorInfo.DigitalLinkBoxPassword = remoteAroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
                                    }
                                    // The projector is stored under the parent group index found
                                    // above, not under GROUP_ROOT_INDEX.
                                    clsProjectorInfo.EWSRigistSupport = true;

                                    ProjectorInfo.ProjectorList.Add(clsProjectorInfo);
                                    ProjectorInfo.CreateProjectorInfo(clsProjectorInfo);
                                    clsProjectorInfo = new ClsProjectorInfo();

                                    // そのデータをxmlファイルへと書き込み
                                    ProjectorInfo.SaveBRIRORENData();
                                    // The refresh runs after the save, so it sees the list with
                                    // the new projector added.
                                    _projectorInfoDataManager.GetProjectorList();
                                }
                            }
                        }
                    }
                    else
                    {
                        bool isGroupFound = false;
                        RemoteProjectorInfo Syokizi;
                        // A projector directly under the root: its record is fetched before the
                        // existing-id check, so a database call is made for every such node.
                        PJAWDatabaseSender.GetProjector(remoteTreeNode[i].Id, out Syokizi);

                        foreach (ClsProjectorInfo item in this.ProjectorInfo.ProjectorList)
                        {
                            // Same id-based duplicate test as above, so a root-level projector
                            // imported by the first pass is not added a second time.
                            if (item.EWSDeviceID == remoteTreeNode[i].Id.ToString())
                            {
                                isGroupFound = true;
                                break;
                            }
                        }
                        if (!isGroupFound)
                        {
                            clsProjectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
                            // Projectors found at this level get GROUP_ROOT_INDEX as their parent,
                            // with no group lookup.
                            clsProjectorInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
                            clsProjectorInfo.IPAddress = IPAddress.Parse(Syokizi.IpAddress);
                            clsProjectorInfo.Name = Syokizi.Name;
                            clsProjectorInfo.User = Syokizi.UserName;
                            clsProjectorInfo.Password = Syokizi.Password;
                            clsProjectorInfo.PJLinkPassword = Syokizi.PJLinkPassword;
                            clsProjectorInfo.Memo = Syokizi.Memo1;
                            clsProjectorInfo.Memo2 = Syokizi.Memo2;
                            clsProjectorInfo.Developer = Syokizi.Manufacturer;
                            clsProjectorInfo.ModelName = Syokizi.ModelName;
                            clsProjectorInfo.ErrorInfo = Syokizi.ErrorInfo;
                            clsProjectorInfo.SerialNumber = Syokizi.SerialNumber;
                            clsProjectorInfo.EWSRigistSupport = true;
                            clsProjectorInfo.EWSDeviceID = Syokizi.Id.ToString();
                            RemoteAroundDeviceInfo remoteTreeNode2 = new RemoteAroundDeviceInfo();
                            PJAWServiceSender.GetAroundDeviceInfo(Syokizi.Id, out remoteTreeNode2);

                            // A null result from the service leaves the camera and switcher fields
                            // at their defaults, as in the other two projector branches.
                            if (remoteTreeNode2 != null)
                            {
                                clsProjectorInfo.ValidNetworkCamera = remoteTreeNode2.NetworkCameraInfo.Use;
                                clsProjectorInfo.NetworkCameraIP = remoteTreeNode2.NetworkCameraInfo.IpAddr;
                                clsProjectorInfo.NetworkCameraUserName = remoteTreeNode2.NetworkCameraInfo.User;
                                clsProjectorInfo.NetworkCameraPassword = remoteTreeNode2.NetworkCameraInfo.Password;
                                clsProjectorInfo.ValidDigitalLinkBox = remoteTreeNode2.DigitalLinkSwitcherInfo.Use;
                                clsProjectorInfo.DigitalLinkBoxIP = remoteTreeNode2.DigitalLinkSwitcherInfo.IpAddr;
                                clsProjectorInfo.DigitalLinkBoxUserName = remoteTreeNode2.DigitalLinkSwitcherInfo.User;
                                clsProjectorInfo.DigitalLinkBoxPassword = remoteTreeNode2.DigitalLinkSwitcherInfo.Password;
                            }
                            clsProjectorInfo.EWSRigistSupport = true;
                            // After the add, the variable is replaced with a new instance, so the
                            // object disposed at the end of the method is always one that was
                            // never put in ProjectorList.
                            ProjectorInfo.ProjectorList.Add(clsProjectorInfo);
                            ProjectorInfo.CreateProjectorInfo(clsProjectorInfo);
                            clsProjectorInfo = new ClsProjectorInfo();

                            // そのデータをxmlファイルへと書き込み
                            ProjectorInfo.SaveBRIRORENData();
                            // After this last refresh the loop moves to the next root-level node;
                            // once all nodes are handled, the method reads the data file again and
                            // disposes the unused local projector instance.
                            _projectorInfoDataManager.GetProjectorList();
                        }
                    }
                }
            }

            // pctファイルの再読み込みを行い、再度pjaw系のdatの読み込みを行わないようにしておく。
            ReadBRIRORENFile();

            // ローカル変数のプロジェクタ情報を解放する
            clsProjectorInfo.Dispose();
        }

        #endregion
    }
}

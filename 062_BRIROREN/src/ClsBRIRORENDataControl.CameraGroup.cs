/*
 * Keeps the local group and projector lists in step with a remote device tree, covering
 * network-camera groups, device account settings and a one-time import. CheckCameraDevice does one
 * of two things. If camera groups already exist, it refreshes them through UpdateCameraGroupInfo.
 * If none exist, it builds one camera group per distinct projector camera IP and registers each
 * remotely under its parent or under a fixed root GUID. It then sends each group's camera settings
 * and moves the matching projectors under it, both locally and remotely. CheckEWSSupport pushes
 * projector account settings to remote devices matched by device id or IP, and
 * deviceInfoCopyPJAWToPJMC copies the remote tree into the local lists and records a localhost
 * server entry. Local writes go through ProjectorInfo, and _projectorInfoDataManager lists are
 * re-read afterwards so later lookups in the same method see the new entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;

using BRIROREN;
using BRIROREN.Data;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface;

using System.Xml.Serialization;
namespace BRIROREN
{
  public partial class ClsBRIRORENDataControl
  {
    /// <summary>
    /// Reads both lists first, since every branch below indexes into GroupList and ProjectorList.
    /// Even one camera-category group decides the path: existing camera groups are then only
    /// refreshed, and no new camera groups are created.
    /// </summary>
    private void CheckCameraDevice()
    {
      _projectorInfoDataManager.GetProjectorList();
      _projectorInfoDataManager.GetGroupList();

      bool isCameraIndex = false;
      List<string> lstCameraIndex = new List<string>();
      // Collects the Index of each group whose CategoryStatus equals the Camera code;
      // isCameraIndex ends up true exactly when lstCameraIndex is non-empty.
      for (int i = 0; i < _projectorInfoDataManager.GroupList.Count; i++) // group Index
      {
        ClsGroupInfo groupinfo = _projectorInfoDataManager.GroupList[i];

        if (groupinfo.CategoryStatus == (int)ProjectorInfoDataManager.ItemTypeCode.Camera)
        {
          isCameraIndex = true;
          lstCameraIndex.Add(groupinfo.Index);
        }
      }

      if (isCameraIndex)
      {
        UpdateCameraGroupInfo(lstCameraIndex);
      }
      else
      {
        // No camera group exists yet, so candidates come from projectors flagged
        // ValidNetworkCamera. lstvalidNetworkProjectorinfo keeps every flagged projector, even one
        // with an empty camera IP, for the parenting pass at the end.
        bool isValidNetworkCamera = false;
        List<ClsProjectorInfo> lstvalidNetworkProjectorinfo = new List<ClsProjectorInfo>();
        List<ClsGroupInfo> lstvalidCameraGroupinfo = new List<ClsGroupInfo>();

        for (int index = 0; index < _projectorInfoDataManager.ProjectorList.Count; index++) // proj Index
        {
          ClsProjectorInfo projectorInfo = _projectorInfoDataManager.ProjectorList[index];
          if (projectorInfo.ValidNetworkCamera)
          {
            isValidNetworkCamera = true;
            lstvalidNetworkProjectorinfo.Add(projectorInfo);
            
            bool isSame = false;
            foreach (ClsGroupInfo infoGrp  in lstvalidCameraGroupinfo)
            {
              if (infoGrp.IPAddress.ToString() == projectorInfo.NetworkCameraIP)
              {
                isSame = true;
                break;
              }
            }

            // A flagged projector with an empty camera IP gets no group. For any other text,
            // IPAddress.Parse throws FormatException if it is not an IP address, which ends the
            // whole method.
            if (!isSame && projectorInfo.NetworkCameraIP != string.Empty)
            {
              ClsGroupInfo cameraGroupInfo = new ClsGroupInfo();
              cameraGroupInfo.IPAddress = IPAddress.Parse(projectorInfo.NetworkCameraIP);
              cameraGroupInfo.UserName = projectorInfo.NetworkCameraUserName;
              cameraGroupInfo.Password = projectorInfo.NetworkCameraPassword;
              // The IP text also serves as the group name, and the remote lookups below find the
              // new node by this name.
              cameraGroupInfo.Name = projectorInfo.NetworkCameraIP;
              cameraGroupInfo.ParentGroupIndex = projectorInfo.ParentGroupIndex;
              cameraGroupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Camera;
              cameraGroupInfo.Memo = string.Empty;
              lstvalidCameraGroupinfo.Add(cameraGroupInfo);
            }
          }
        }
        // Runs only when at least one projector was flagged. Each candidate is created locally,
        // registered remotely, and then bound to the remote id read back from the tree, which is
        // stored as its EwsGroupId.
        if (isValidNetworkCamera)
        {
          var session = ClsBRIRORENDefine.SPECIAL_SESSION_ID;
          // Fixed GUID used as the parent id when a group is added at the top of the remote tree;
          // the other methods here declare the same value.
          var rootIndex = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
          for (int i = 0; i < lstvalidCameraGroupinfo.Count; i++)
          {
            ClsGroupInfo groupInfo = lstvalidCameraGroupinfo[i];
            // The group gets a fresh local index and is saved before remote registration, so it
            // exists locally even when no remote child is matched below.
            groupInfo.Index = GetNewIndex();
            ProjectorInfo.GroupList.Add(groupInfo);
            ProjectorInfo.CreateGroupInfo(groupInfo);
            // Re-read after creation, so the parent lookup below runs on a list that includes the
            // new group.
            this._projectorInfoDataManager.GetGroupList();
            RemoteTreeNode treeNode;
            // Snapshot taken before AddGroup; it is used only to check that the parent's remote
            // node exists.
            PJAWDatabaseSender.GetProjectorTree(out treeNode);
            //親IDのチェック
            #region 親が存在する場合
            String parentguid = string.Empty;
            // Resolves the local parent to its remote id; parentguid stays empty when no group in
            // the list has that Index.
            foreach (ClsGroupInfo ginfo in _projectorInfoDataManager.GroupList)
            {
              if (groupInfo.ParentGroupIndex == ginfo.Index)
              {
                parentguid = ginfo.EwsGroupId;
                break;
              }
            }
            // The parent branch is taken only when the parent has a remote id that is present in
            // the tree; otherwise the else branch adds the group at the top.
            if (parentguid != string.Empty && this.GetRemoteCurrentIDChildNode(parentguid, treeNode) != null)
            {
              RemoteTreeNode ParentnodeTree = this.GetRemoteCurrentIDChildNode(parentguid, treeNode);
              bool IsGroup = true;

              Guid regGuid = new Guid();
              // The id returned in regGuid is not read. Instead, the new node is found by
              // re-reading the tree and matching ParentId and Name among the parent's children.
              PJAWServiceSender.AddGroup(ParentnodeTree.Id, groupInfo.Name, groupInfo.Memo, IsGroup, out regGuid);
              PJAWDatabaseSender.GetProjectorTree(out treeNode);
              Guid parentID = ParentnodeTree.Id;
              // Looks the parent up again in the fresh tree, because ParentnodeTree comes from the
              // snapshot taken before the add.
              RemoteTreeNode Reg_node = GetRemoteCurrentIDChildNode(parentID.ToString(), treeNode);
              Guid regChildID = new Guid();
              RemoteProjectorInfo projectorInfo;
              if (Reg_node != null)
              {
                for (int j = 0; j < Reg_node.Sub_node.Count; j++)
                {
                  bool check = false;
                  // A child qualifies when its parent and name match. With more than one group in
                  // ProjectorInfo.GroupList, its id must also differ from the EwsGroupId held by
                  // the local group with the same Index; with a count of 1, the first name match
                  // is taken at once.
                  if (ParentnodeTree.Id == Reg_node.Sub_node[j].ParentId && groupInfo.Name == Reg_node.Sub_node[j].Name)
                  {
                    if (ProjectorInfo.GroupList.Count > 1)
                    {
                      foreach (ClsGroupInfo ginfo in ProjectorInfo.GroupList)
                      {
                        if (groupInfo.Index == ginfo.Index)
                        {
                          string compare = ginfo.EwsGroupId;
                          if (compare != Reg_node.Sub_node[j].Id.ToString())
                          {
                            check = true;
                            regChildID = Reg_node.Sub_node[j].Id;
                            break;
                          }
                        }
                      }
                    }
                    else
                    {
                      check = true;
                      regChildID = Reg_node.Sub_node[j].Id;
                    }
                  }
                  if (check)
                  {
                    // Binds the local group to the matched node, then reads that node's device
                    // record so its existing DioSetting can be carried over.
                    groupInfo.EwsGroupId = regChildID.ToString();
                    PJAWDatabaseSender.GetProjector(regChildID, out projectorInfo);
                    ProjectorInfo.UpdateGroupInfo(groupInfo);

                    if (!IsGroup)
                      break;


                    Guid guidnull = new Guid();
                    // Camera settings are sent only for a non-default id. The IP, user and
                    // password come from the group; DioSetting is copied from the remote record
                    // when one was returned, otherwise it is set to null.
                    if (regChildID != guidnull)
                    {
                      // 機器のネットワークカメラ情報登録
                      RemoteAroundDeviceInfo remoteAroundDeviceInfo = new RemoteAroundDeviceInfo();
                      remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
                      remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = groupInfo.IPAddress.ToString();
                      remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = guidnull;
                      remoteAroundDeviceInfo.NetworkCameraInfo.User = groupInfo.UserName;
                      remoteAroundDeviceInfo.NetworkCameraInfo.Password = groupInfo.Password;
                      if (projectorInfo != null)
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = projectorInfo.AroundDeviceInfo.NetworkCameraInfo.DioSetting;
                      }
                      else
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
                      }
                      Guid regChildnetworkguid = new Guid();
                      PJAWServiceSender.ChangeNetworkCameraInfo(regChildID, remoteAroundDeviceInfo.NetworkCameraInfo, false, out regChildnetworkguid);
                    }
                    // Stops at the first bound child, so each candidate is bound to at most one
                    // remote node.
                    break;
                  }
                }
                ProjectorInfo.GetGroupList();
              }
            }
            #endregion
            #region 親が存在しない場合
            else
            {
              bool IsGroup = true;
              Guid regGuid = new Guid();
              // With no known remote parent, the group is added directly under the fixed root
              // GUID, whatever its local ParentGroupIndex holds.
              PJAWServiceSender.AddGroup(rootIndex, groupInfo.Name, groupInfo.Memo, IsGroup, out regGuid);

              RemoteTreeNode treeAdd;
              PJAWDatabaseSender.GetProjectorTree(out treeAdd);
              Guid parentID = new Guid();
              Guid regChildID = new Guid();
              RemoteProjectorInfo projectorInfo;
              // A group that belongs at the local root is searched among treeAdd's top-level
              // children. Unlike the parent branch, the duplicate check here compares by Name
              // against the data manager's list, not by Index.
              if (groupInfo.ParentGroupIndex == GROUP_ROOT_INDEX)
              {
                parentID = rootIndex;
                for (int j = 0; j < treeAdd.Sub_node.Count; j++)
                {
                  bool check = false;
                  if (parentID == treeAdd.Sub_node[j].ParentId && groupInfo.Name == treeAdd.Sub_node[j].Name)
                  {
                    if (this._projectorInfoDataManager.GroupList.Count > 1)
                    {
                      foreach (ClsGroupInfo ginfo in this._projectorInfoDataManager.GroupList)
                      {
                        if (groupInfo.Name == ginfo.Name)
                        {
                          string compare = ginfo.EwsGroupId;
                          if (compare != treeAdd.Sub_node[j].Id.ToString())
                          {
                            check = true;
                            regChildID = treeAdd.Sub_node[j].Id;
                            break;
                          }
                        }
                      }
                    }
                    else
                    {
                      check = true;
                      regChildID = treeAdd.Sub_node[j].Id;
                    }
                  }
                  if (check)
                  {
                    groupInfo.EwsGroupId = regChildID.ToString();
                    PJAWDatabaseSender.GetProjector(regChildID, out projectorInfo);
                    ProjectorInfo.UpdateGroupInfo(groupInfo);

                    if (!IsGroup)
                      break;


                    Guid guidnull = new Guid();
                    if (regChildID != guidnull)
                    {
                      // 機器のネットワークカメラ情報登録
                      RemoteAroundDeviceInfo remoteAroundDeviceInfo = new RemoteAroundDeviceInfo();
                      remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
                      remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = groupInfo.IPAddress.ToString();
                      remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = guidnull;
                      remoteAroundDeviceInfo.NetworkCameraInfo.User = groupInfo.UserName;
                      remoteAroundDeviceInfo.NetworkCameraInfo.Password = groupInfo.Password;
                      if (projectorInfo != null)
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = projectorInfo.AroundDeviceInfo.NetworkCameraInfo.DioSetting;
                      }
                      else
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
                      }
                      Guid regChildnetworkguid = new Guid();
                      PJAWServiceSender.ChangeNetworkCameraInfo(regChildID, remoteAroundDeviceInfo.NetworkCameraInfo, false, out regChildnetworkguid);
                    }
                    break;
                  }
                }
              }
              else
              {
                // The group was added under the fixed root node, so it is searched among the
                // root's children, by name as in the branch above.
                parentID = rootIndex;
                // treeAdd is the whole tree, so its top node is tested first, and its direct
                // children are scanned only when the top node does not match.
                RemoteTreeNode Reg_node = treeAdd;
                if (Reg_node != null)
                {
                  bool check = false;
                  if (parentID == Reg_node.ParentId && groupInfo.Name == Reg_node.Name)
                  {
                    if (this._projectorInfoDataManager.GroupList.Count > 1)
                    {
                      foreach (ClsGroupInfo ginfo in this._projectorInfoDataManager.GroupList)
                      {
                        // For the top node, the duplicate check looks for a local group whose
                        // EwsGroupId equals the root GUID's text, and the device record is read as
                        // soon as a node is chosen.
                        if (parentID.ToString() == ginfo.EwsGroupId)
                        {
                          string compare = ginfo.EwsGroupId;
                          if (compare != Reg_node.Id.ToString())
                          {
                            check = true;
                            regChildID = Reg_node.Id;
                            PJAWDatabaseSender.GetProjector(regChildID, out projectorInfo);
                            break;
                          }
                        }
                      }
                    }
                    else
                    {
                      check = true;
                      regChildID = Reg_node.Id;
                      PJAWDatabaseSender.GetProjector(regChildID, out projectorInfo);
                    }
                  }
                  else
                  {
                    // The scan does not stop on a match, so when several children qualify, the
                    // last one sets regChildID.
                    for (int j = 0; j < Reg_node.Sub_node.Count; j++)
                    {
                      if (parentID == Reg_node.Sub_node[j].ParentId && groupInfo.Name == Reg_node.Sub_node[j].Name)
                      {
                        if (this._projectorInfoDataManager.GroupList.Count > 1)
                        {
                          foreach (ClsGroupInfo ginfo in this._projectorInfoDataManager.GroupList)
                          {
                            if (groupInfo.Name == ginfo.Name)
                            {
                              string compare = ginfo.EwsGroupId;
                              if (compare != Reg_node.Sub_node[j].Id.ToString())
                              {
                                check = true;
                                regChildID = Reg_node.Sub_node[j].Id;
                                break;
                              }
                            }
                          }
                        }
                        else
                        {
                          check = true;
                          regChildID = Reg_node.Sub_node[j].Id;
                        }
                      }
                    }
                  }
                  if (check)
                  {
                    groupInfo.EwsGroupId = regChildID.ToString();
                    PJAWDatabaseSender.GetProjector(regChildID, out projectorInfo);
                    ProjectorInfo.UpdateGroupInfo(groupInfo);

                    if (!IsGroup)
                      break;


                    Guid guidnull = new Guid();
                    if (regChildID != guidnull)
                    {
                      // 機器のネットワークカメラ情報登録
                      RemoteAroundDeviceInfo remoteAroundDeviceInfo = new RemoteAroundDeviceInfo();
                      remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
                      remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = groupInfo.IPAddress.ToString();
                      remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = guidnull;
                      remoteAroundDeviceInfo.NetworkCameraInfo.User = groupInfo.UserName;
                      remoteAroundDeviceInfo.NetworkCameraInfo.Password = groupInfo.Password;
                      if (projectorInfo != null)
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = projectorInfo.AroundDeviceInfo.NetworkCameraInfo.DioSetting;
                      }
                      else
                      {
                        remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
                      }
                      Guid regChildnetworkguid = new Guid();
                      PJAWServiceSender.ChangeNetworkCameraInfo(regChildID, remoteAroundDeviceInfo.NetworkCameraInfo, false, out regChildnetworkguid);
                    }
                  }
                }
              }
              // Runs after either root-branch case, whether or not a node was bound.
              ProjectorInfo.GetGroupList();
            }
            #endregion

          }
          #region ネットワークカメラの登録された機器の設定を反映する処理
          // Parenting pass: for each candidate, the local group with the same IP is found in the
          // re-read list, and every projector using that camera IP is moved under it, both locally
          // and in the remote tree.
          foreach (ClsGroupInfo ginfo in lstvalidCameraGroupinfo)
          {
            string cameraindex = string.Empty;
            Guid searchguid = new Guid();
            // Groups without an IPAddress are skipped. The first group whose IP text matches
            // supplies the local index and, when its EwsGroupId is in the tree, the remote node
            // id.
            foreach (ClsGroupInfo ginfo2 in this._projectorInfoDataManager.GroupList)
            {
              if (ginfo2.IPAddress != null)
              {
                if (ginfo.IPAddress.ToString() == ginfo2.IPAddress.ToString())
                {
                  cameraindex = ginfo2.Index;
                  RemoteTreeNode treeNode2;
                  PJAWDatabaseSender.GetProjectorTree(out treeNode2);
                  RemoteTreeNode Add_node = this.GetRemoteCurrentIDChildNode(ginfo2.EwsGroupId, treeNode2);
                  if (Add_node != null)
                  {
                    // When no node is found, searchguid keeps the value it was initialised with
                    // and is still passed to MoveNode below.
                    searchguid = Add_node.Id;
                  }
                  break;
                }
              }
            }
            // An empty cameraindex means no group carries this IP, and its projectors keep their
            // current parent.
            if (cameraindex != string.Empty)
            {
              for (int i = 0; i < lstvalidNetworkProjectorinfo.Count; i++)
              {
                if (ginfo.IPAddress.ToString() == lstvalidNetworkProjectorinfo[i].NetworkCameraIP)
                {
                  lstvalidNetworkProjectorinfo[i].ParentGroupIndex = cameraindex;
                  // The parent changes in the in-memory projector and in the store. Then the
                  // projector's node, found by EWSDeviceID in a fresh tree, is passed with the
                  // camera node id to MoveNode.
                  ProjectorInfo.UpdateParentIndex(cameraindex, lstvalidNetworkProjectorinfo[i].Index);

                  RemoteTreeNode treeNode2;
                  PJAWDatabaseSender.GetProjectorTree(out treeNode2);
                  RemoteTreeNode SearchGroup = this.GetRemoteCurrentIDChildNode(lstvalidNetworkProjectorinfo[i].EWSDeviceID, treeNode2);
                  if (SearchGroup != null)
                  {
                    Guid fromguid = SearchGroup.Id;

                    PJAWServiceSender.MoveNode(searchguid, fromguid);
                  }
                }
              }
              // Re-read once per camera group, after all its projectors have been moved.
              this._projectorInfoDataManager.GetProjectorList();
            }
          }
          #endregion
        }
      }
    }

    /// <summary>
    /// For each camera group index, fills an IP-less group from the first projector parented to it.
    /// It then pushes the group and its camera settings to the remote node named by its EwsGroupId.
    /// Groups that already have an IPAddress are left as they are.
    /// </summary>
    private void UpdateCameraGroupInfo(List<string> lstIndex)
    {
      var session = ClsBRIRORENDefine.SPECIAL_SESSION_ID;
      #region "登録データ用"
      var rootIndex = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
      #endregion

      foreach (string index in lstIndex)
      {
        bool isValidNetworkcamera = false;

        for (int jindex = 0; jindex < this._projectorInfoDataManager.GroupList.Count; jindex++) // group Index
        {
          ClsGroupInfo groupinfo = this._projectorInfoDataManager.GroupList[jindex];
          if (groupinfo.Index == index)
          {
            // A group that already has an IPAddress ends the group scan for this index at once.
            if (groupinfo.IPAddress == null)
            {
              foreach (ClsProjectorInfo projinfo in this._projectorInfoDataManager.ProjectorList)
              {
                // Only the first projector under the group is used; the break after the remote
                // calls ends the projector loop.
                if (projinfo.ParentGroupIndex == index)
                {
                  isValidNetworkcamera = true;
                  // The local group takes the IP, user and password only when the projector has a
                  // camera IP; the remote calls below still run when the IP is empty.
                  if (projinfo.NetworkCameraIP != string.Empty)
                  {
                    groupinfo.IPAddress = IPAddress.Parse(projinfo.NetworkCameraIP);
                    groupinfo.UserName = projinfo.NetworkCameraUserName;
                    groupinfo.Password = projinfo.NetworkCameraPassword;

                    this._projectorInfoDataManager.UpdateGroupInfo(groupinfo);
                  }

                  // new Guid throws FormatException when EwsGroupId is not GUID text, so the group
                  // must already hold a remote id before this runs.
                  PJAWServiceSender.ChangeGroup(new Guid(groupinfo.EwsGroupId), groupinfo.Name, groupinfo.Memo, true);

                  RemoteNetworkCameraInfo remoteNetworkCameraInfo = new RemoteNetworkCameraInfo();
                  remoteNetworkCameraInfo.IpAddr = projinfo.NetworkCameraIP;
                  remoteNetworkCameraInfo.User = projinfo.NetworkCameraUserName;
                  remoteNetworkCameraInfo.Password = projinfo.NetworkCameraPassword;
                  remoteNetworkCameraInfo.TargetId = Guid.Empty;
                  remoteNetworkCameraInfo.Use = true;
                  RemoteProjectorInfo cameraDevice;
                  // Reads the current remote record so its DioSetting is carried over; when no
                  // record is returned, DioSetting is sent as the new object holds it.
                  PJAWDatabaseSender.GetProjector(new Guid(groupinfo.EwsGroupId), out cameraDevice);
                  if (cameraDevice != null)
                  {
                    remoteNetworkCameraInfo.DioSetting = cameraDevice.AroundDeviceInfo.NetworkCameraInfo.DioSetting;
                  }

                  Guid cameraGuid = Guid.Empty;
                  PJAWServiceSender.ChangeNetworkCameraInfo(new Guid(groupinfo.EwsGroupId), remoteNetworkCameraInfo, false, out cameraGuid);
                  break;
                }
              }
            }
            else
            {
              break;
            }
          }
          // Once a projector was found for this index, the group scan ends and the next index is
          // processed.
          if (isValidNetworkcamera)
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Two passes push projector account settings to the remote service. The first starts from
    /// local projectors not yet marked, the second from remote devices whose SupportEws is false.
    /// Each NoError result sets EWSRigistSupport and saves the projector.
    /// </summary>
    private void CheckEWSSupport()
    {
      var session = ClsBRIRORENDefine.SPECIAL_SESSION_ID;

      for (int pindex = 0; pindex < this._projectorInfoDataManager.ProjectorList.Count; pindex++) // Projector Index
      {
        ClsProjectorInfo projectorinfo = this._projectorInfoDataManager.ProjectorList[pindex];

        if (projectorinfo.EWSRigistSupport == false)
        {
          List<ProjectorListInfo> lstProjectorInfo;
          // The remote list is fetched again for each unmarked projector.
          PJAWDatabaseSender.GetProjectorList(out lstProjectorInfo);
          ProjectorListInfo info = new ProjectorListInfo();

          bool isEWSSupport = false;
          foreach (ProjectorListInfo infoproj in lstProjectorInfo)
          {
            // A stored device id that is neither empty nor the NEW_SESSION_ID text is matched
            // against DeviceId; otherwise the IP text is compared. The first match wins.
            if (projectorinfo.EWSDeviceID != string.Empty && projectorinfo.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
            {
              if (infoproj.DeviceId.ToString() == projectorinfo.EWSDeviceID)
              {
                isEWSSupport = true;
                info = infoproj;
                break;
              }
            }
            else
            {
              if (infoproj.IpAddress == projectorinfo.IPAddressStr)
              {
                isEWSSupport = true;
                info = infoproj;
                break;
              }
            }
          }
          if (isEWSSupport)
          {
            // The two trailing arguments are empty strings here. Any result other than NoError
            // leaves the projector unmarked, so a later call tries it again.
            if (PJAWServiceSender.ChangeDeviceAccountSetting(info.DeviceId, projectorinfo.User, projectorinfo.Password, projectorinfo.PJLinkPassword, "", "") == ErrorId.NoError)
            {
              projectorinfo.EWSRigistSupport = true;
              this._projectorInfoDataManager.UpdateProjectorInfo(projectorinfo);
            }
          }
        }
      }

      // The second pass matches by IP only. It can update several local projectors sharing one IP,
      // including ones already marked by the first pass.
      List<ProjectorListInfo> lstProjInfo;
      PJAWDatabaseSender.GetProjectorList(out lstProjInfo);
      for (int i = 0; i < lstProjInfo.Count; i++)
      {
        RemoteProjectorInfo projectordetailinfo;
        PJAWDatabaseSender.GetProjector(lstProjInfo[i].DeviceId, out projectordetailinfo);
        if (projectordetailinfo != null)
        {
          if (projectordetailinfo.SupportEws == false)
          {
            for (int j = 0; j < this._projectorInfoDataManager.ProjectorList.Count; j++)
            {
              ClsProjectorInfo projectorinfo = this._projectorInfoDataManager.ProjectorList[j];
              if (projectorinfo.IPAddressStr == projectordetailinfo.IpAddress)
              {
                // Uses the remote record's Id rather than any stored device id.
                if (PJAWServiceSender.ChangeDeviceAccountSetting(projectordetailinfo.Id, projectorinfo.User, projectorinfo.Password, projectorinfo.PJLinkPassword, "", "") == ErrorId.NoError)
                {
                  projectorinfo.EWSRigistSupport = true;
                  this._projectorInfoDataManager.UpdateProjectorInfo(projectorinfo);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Imports the remote tree into the local store, then records a localhost server entry. It
    /// walks the tree's top node, that node's children, and one level below each child group;
    /// sub-groups found there are also passed to RegistRemoteDeviceInfoChildNode.
    /// </summary>
    private void deviceInfoCopyPJAWToPJMC()
    {
      var session = ClsBRIRORENDefine.SPECIAL_SESSION_ID;
      Guid RootIndex = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
      RemoteTreeNode treeNode;
      PJAWDatabaseSender.GetProjectorTree(out treeNode);
      ClsGroupInfo groupInfo = new ClsGroupInfo();
      ClsProjectorInfo projectorInfo = new ClsProjectorInfo();
      // The top node is imported only when its own ParentId is the fixed root GUID.
      if (treeNode.ParentId == RootIndex)
      {
        if (treeNode.IsGroup)
        {
          groupInfo.Index = GetNewIndex();
          groupInfo.Name = treeNode.Name;
          groupInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
          groupInfo.EwsGroupId = treeNode.Id.ToString();
          // IconId "Camera2" is the only value mapped to the Camera category; any other icon makes
          // a Projector group.
          if (treeNode.IconId == "Camera2")
            groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Camera;
          else
            groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Projector;
          ProjectorInfo.GroupList.Add(groupInfo);
          ProjectorInfo.CreateGroupInfo(groupInfo);
          this._projectorInfoDataManager.GetGroupList();
        }
        else
        {
          RemoteProjectorInfo rinfo;
          PJAWDatabaseSender.GetProjector(treeNode.Id, out rinfo);
          // A device takes a fresh unused index and copies identity, credentials, memos and model
          // data from the remote record; it is marked as registered because it came from the
          // remote side.
          projectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
          projectorInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
          projectorInfo.IPAddress = IPAddress.Parse(rinfo.IpAddress);
          projectorInfo.Name = rinfo.Name;
          projectorInfo.User = rinfo.UserName;
          projectorInfo.Password = rinfo.Password;
          projectorInfo.PJLinkPassword = rinfo.PJLinkPassword;
          projectorInfo.Memo = rinfo.Memo1;
          projectorInfo.Memo2 = rinfo.Memo2;
          projectorInfo.Developer = rinfo.Manufacturer;
          projectorInfo.ModelName = rinfo.ModelName;
          projectorInfo.ErrorInfo = rinfo.ErrorInfo;
          projectorInfo.SerialNumber = rinfo.SerialNumber;
          projectorInfo.EWSDeviceID = rinfo.Id.ToString();
          projectorInfo.EWSRigistSupport = true;
          RemoteAroundDeviceInfo aroundDeviceInfo = new RemoteAroundDeviceInfo();
          // Peripheral settings are read separately; when null is returned, the camera and
          // link-box fields keep the values of a new ClsProjectorInfo.
          PJAWServiceSender.GetAroundDeviceInfo(treeNode.Id, out aroundDeviceInfo);
          if (aroundDeviceInfo != null)
          {
            projectorInfo.ValidNetworkCamera = aroundDeviceInfo.NetworkCameraInfo.Use;
            projectorInfo.NetworkCameraIP = aroundDeviceInfo.NetworkCameraInfo.IpAddr;
            projectorInfo.NetworkCameraUserName = aroundDeviceInfo.NetworkCameraInfo.User;
            projectorInfo.NetworkCameraPassword = aroundDeviceInfo.NetworkCameraInfo.Password;
            projectorInfo.ValidDigitalLinkBox = aroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
            projectorInfo.DigitalLinkBoxIP = aroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
            projectorInfo.DigitalLinkBoxUserName = aroundDeviceInfo.DigitalLinkSwitcherInfo.User;
            projectorInfo.DigitalLinkBoxPassword = aroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
          }
          projectorInfo.EWSRigistSupport = true;
          ProjectorInfo.ProjectorList.Add(projectorInfo);
          ProjectorInfo.CreateProjectorInfo(projectorInfo);
          // Each imported device is saved at once, and the list is re-read before the next one.
          ProjectorInfo.SaveBRIRORENData();
          this._projectorInfoDataManager.GetProjectorList();
        }
      }
      // The tree is re-read, and only top-level children whose ParentId is the fixed root GUID are
      // imported below.
      PJAWDatabaseSender.GetProjectorTree(out treeNode);
      List<RemoteTreeNode> ParentTree = treeNode.Sub_node;
      for (int i = 0; i < ParentTree.Count; i++)
      {
        if (ParentTree[i].ParentId == RootIndex)
        {
          if (ParentTree[i].IsGroup)
          {
            groupInfo = new ClsGroupInfo();
            groupInfo.Index = GetNewIndex();
            groupInfo.Name = ParentTree[i].Name;
            groupInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
            groupInfo.EwsGroupId = ParentTree[i].Id.ToString();
            if (ParentTree[i].IconId == "Camera2")
              groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Camera;
            else
              groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Projector;
            ProjectorInfo.GroupList.Add(groupInfo);
            ProjectorInfo.CreateGroupInfo(groupInfo);
            this._projectorInfoDataManager.GetGroupList();
            // A group's children are processed right after the group itself is created, so the
            // parent lookups below can find it in ProjectorInfo.GroupList.
            for (int j = 0; j < ParentTree[i].Sub_node.Count; j++)
            {
              if (ParentTree[i].Sub_node[j].IsGroup)
              {
                string compareIndexName = string.Empty;
                foreach (ClsGroupInfo ginfo in ProjectorInfo.GroupList)
                {
                  // The parent's local index is found by matching both ParentName and ParentId,
                  // which tells apart groups that share a name. With no match, ParentGroupIndex is
                  // an empty string.
                  if (ginfo.Name == ParentTree[i].Sub_node[j].ParentName)
                  {
                    if (ginfo.EwsGroupId == ParentTree[i].Sub_node[j].ParentId.ToString())
                    {
                      compareIndexName = ginfo.Index;
                      break;
                    }
                  }
                }
                groupInfo = new ClsGroupInfo();
                groupInfo.Index = GetNewIndex();
                groupInfo.Name = ParentTree[i].Sub_node[j].Name;
                groupInfo.ParentGroupIndex = compareIndexName;
                groupInfo.EwsGroupId = ParentTree[i].Sub_node[j].Id.ToString();
                if (ParentTree[i].Sub_node[j].IconId == "Camera2")
                  groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Camera;
                else
                  groupInfo.CategoryStatus = (int)ProjectorInfoDataManager.ItemTypeCode.Projector;
                ProjectorInfo.GroupList.Add(groupInfo);
                ProjectorInfo.CreateGroupInfo(groupInfo);
                // The sub-group is created locally before its node is passed on, then the data
                // manager's group list is re-read.
                RegistRemoteDeviceInfoChildNode(true, ParentTree[i].Sub_node[j]);
                this._projectorInfoDataManager.GetGroupList();

              }
              else
              {
                RemoteTreeNode sub = ParentTree[i].Sub_node[j];
                string compareIndexName = string.Empty;
                foreach (ClsGroupInfo ginfo in ProjectorInfo.GroupList)
                {
                  if (ginfo.Name == sub.ParentName)
                  {
                    if (ginfo.EwsGroupId == sub.ParentId.ToString())
                    {
                      compareIndexName = ginfo.Index;
                      break;
                    }
                  }
                }
                RemoteProjectorInfo rinfo;
                PJAWDatabaseSender.GetProjector(sub.Id, out rinfo);
                projectorInfo = new ClsProjectorInfo();
                projectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
                projectorInfo.ParentGroupIndex = compareIndexName;
                projectorInfo.IPAddress = IPAddress.Parse(rinfo.IpAddress);
                projectorInfo.Name = rinfo.Name;
                projectorInfo.User = rinfo.UserName;
                projectorInfo.Password = rinfo.Password;
                projectorInfo.PJLinkPassword = rinfo.PJLinkPassword;
                projectorInfo.Memo = rinfo.Memo1;
                projectorInfo.Memo2 = rinfo.Memo2;
                projectorInfo.Developer = rinfo.Manufacturer;
                projectorInfo.ModelName = rinfo.ModelName;
                projectorInfo.ErrorInfo = rinfo.ErrorInfo;
                projectorInfo.SerialNumber = rinfo.SerialNumber;
                projectorInfo.EWSRigistSupport = true;
                projectorInfo.EWSDeviceID = rinfo.Id.ToString();
                RemoteAroundDeviceInfo aroundDeviceInfo = new RemoteAroundDeviceInfo();
                PJAWServiceSender.GetAroundDeviceInfo(rinfo.Id, out aroundDeviceInfo);
                if (aroundDeviceInfo != null)
                {
                  projectorInfo.ValidNetworkCamera = aroundDeviceInfo.NetworkCameraInfo.Use;
                  projectorInfo.NetworkCameraIP = aroundDeviceInfo.NetworkCameraInfo.IpAddr;
                  projectorInfo.NetworkCameraUserName = aroundDeviceInfo.NetworkCameraInfo.User;
                  projectorInfo.NetworkCameraPassword = aroundDeviceInfo.NetworkCameraInfo.Password;
                  projectorInfo.ValidDigitalLinkBox = aroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
                  projectorInfo.DigitalLinkBoxIP = aroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
                  projectorInfo.DigitalLinkBoxUserName = aroundDeviceInfo.DigitalLinkSwitcherInfo.User;
                  projectorInfo.DigitalLinkBoxPassword = aroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
                }
                projectorInfo.EWSRigistSupport = true;
                ProjectorInfo.ProjectorList.Add(projectorInfo);
                ProjectorInfo.CreateProjectorInfo(projectorInfo);
                ProjectorInfo.SaveBRIRORENData();
                this._projectorInfoDataManager.GetProjectorList();
              }
            }
          }
          else
          {
            // A device directly under the root gets GROUP_ROOT_INDEX as its parent.
            RemoteProjectorInfo rinfo;
            PJAWDatabaseSender.GetProjector(ParentTree[i].Id, out rinfo);
            projectorInfo = new ClsProjectorInfo();
            projectorInfo.Index = ProjectorInfo.GetUnusedProjIndex();
            projectorInfo.ParentGroupIndex = GROUP_ROOT_INDEX;
            projectorInfo.IPAddress = IPAddress.Parse(rinfo.IpAddress);
            projectorInfo.Name = rinfo.Name;
            projectorInfo.User = rinfo.UserName;
            projectorInfo.Password = rinfo.Password;
            projectorInfo.PJLinkPassword = rinfo.PJLinkPassword;
            projectorInfo.Memo = rinfo.Memo1;
            projectorInfo.Memo2 = rinfo.Memo2;
            projectorInfo.Developer = rinfo.Manufacturer;
            projectorInfo.ModelName = rinfo.ModelName;
            projectorInfo.ErrorInfo = rinfo.ErrorInfo;
            projectorInfo.SerialNumber = rinfo.SerialNumber;
            projectorInfo.EWSRigistSupport = true;
            projectorInfo.EWSDeviceID = rinfo.Id.ToString();
            RemoteAroundDeviceInfo aroundDeviceInfo = new RemoteAroundDeviceInfo();
            PJAWServiceSender.GetAroundDeviceInfo(rinfo.Id, out aroundDeviceInfo);
            if (aroundDeviceInfo != null)
            {
              projectorInfo.ValidNetworkCamera = aroundDeviceInfo.NetworkCameraInfo.Use;
              projectorInfo.NetworkCameraIP = aroundDeviceInfo.NetworkCameraInfo.IpAddr;
              projectorInfo.NetworkCameraUserName = aroundDeviceInfo.NetworkCameraInfo.User;
              projectorInfo.NetworkCameraPassword = aroundDeviceInfo.NetworkCameraInfo.Password;
              projectorInfo.ValidDigitalLinkBox = aroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
              projectorInfo.DigitalLinkBoxIP = aroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
              projectorInfo.DigitalLinkBoxUserName = aroundDeviceInfo.DigitalLinkSwitcherInfo.User;
              projectorInfo.DigitalLinkBoxPassword = aroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
            }
            projectorInfo.EWSRigistSupport = true;
            ProjectorInfo.ProjectorList.Add(projectorInfo);
            ProjectorInfo.CreateProjectorInfo(projectorInfo);
            ProjectorInfo.SaveBRIRORENData();
            this._projectorInfoDataManager.GetProjectorList();
          }
        }
      }
      // After the import, the saved file and server info are reloaded. They are then replaced by a
      // localhost entry for user Administrator with the password returned by
      // GetAdministratorPassword.
      ReadBRIRORENFile();
      this._projectorInfoDataManager.GetEWSServerInfo();
      ClsAppConfig.EWSServerSetting = true;
      ClsEWSServerInfo info = new ClsEWSServerInfo();
      string pass;
      PJAWServiceSender.GetAdministratorPassword(out pass);
      info.IPAddress = "localhost";
      info.User = "Administrator";
      info.Pass = pass;
      ProjectorInfo.EWSServerInfo = info;
      ProjectorInfo.CreateEWSServerInfo(info);
      // Disposes only the ClsProjectorInfo held last in projectorInfo; when no device was
      // imported, that is the one created at the start of the method.
      projectorInfo.Dispose();
    }
  }
}

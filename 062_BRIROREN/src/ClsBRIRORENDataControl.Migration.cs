/*
 * Moves groups and projectors read from the old PJMC database into the PJAW service through remote
 * calls. deviceInfoCopyPJMCToPJAW first recreates the groups directly under a fixed root, then
 * walks each root child's descendants, registering every group beneath its parent's stored EWS
 * group ID and recursing through CreateChildGroup. It then imports each projector under the root
 * or under its group's remote node, and finally clears the stored EWS server credentials.
 * _projectorInfoOldDataManager supplies the PJMC groups and projectors being copied, while
 * _projectorInfoDataManager and ProjectorInfo hold current data that is re-fetched after writes so
 * later lookups see the new IDs. A newly added remote group is identified by re-reading the remote
 * tree and matching parent and name. CreateChildNewGroup and CreateChildNewGroup2 run the same
 * recursion over the current group list instead of the PJMC one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Net;
using BRIROREN.Data;
using System.Threading;

namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
		/// <summary>
		/// Copies the PJMC file, re-reads it and refreshes the current group and projector lists
		/// before any remote registration, so the loops below compare against fresh local data.
		/// </summary>
		private void deviceInfoCopyPJMCToPJAW()
		{
			//ファイルコピー
			PJMCFileCopy( true );
			//現在のPJMCデータベースを再読出し
			ReadBRIRORENFile( );

			//グループ一覧取得
			_projectorInfoDataManager.GetGroupList();
			//プロジェクター一覧取得
			_projectorInfoDataManager.GetProjectorList();

			// Fixed ID of the remote tree root; root-level groups and root-level projectors are
			// attached to it, and the same literal appears in each method below.
			var rootID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
			// Indexes of PJMC groups whose parent is GROUP_ROOT_INDEX, gathered in the first loop
			// and used as the starting set for the descendant pass.
			List<string> lstRootChiled = new List<string>();       //ルートの子のグループ保存用
			// Records each distinct non-root ParentGroupIndex once, in the order first met.
			List<string> lstIndex = new List<string>();  //配置済みグループの保存用

			//先にグループの登録
			foreach (ClsGroupInfo gi in _projectorInfoOldDataManager.GroupList)
			{
				//インデックスを保存しておく
				string strOldIndex = gi.Index;
				//配置済みかチェック
				bool bAllocFlag = false;
				// Linear duplicate check, e.g. parent indexes "3", "3", "5" leave lstIndex as
				// ["3", "5"].
				foreach( string s in lstIndex )
				{
					if (s == gi.ParentGroupIndex)
					{
						bAllocFlag = true;
						break;
					}

				}

				// The root index is never stored here; groups under the root are handled through
				// lstRootChiled instead.
				if (bAllocFlag == false && gi.ParentGroupIndex != GROUP_ROOT_INDEX)
				{
					lstIndex.Add(gi.ParentGroupIndex ); //配置済みにする
				}

				//最新のデータに更新
				ProjectorInfo.GetGroupList();
				//ルートの子のグループかチェック
				if (gi.ParentGroupIndex != null && gi.ParentGroupIndex ==GROUP_ROOT_INDEX)
				{
					// Only direct children of the root are registered in this loop; deeper groups
					// wait for the descendant pass, which needs each parent's EWS group ID first.
					lstRootChiled.Add(gi.Index); //リストに追加
					//ネットワークカメラ情報使用判定
					bool networkCameraInfoUse = false;
					// A group counts as having a network camera only when its IPAddress is present
					// and its text is not empty; the same test is repeated in every registration
					// block.
					if (gi.IPAddress != null && gi.IPAddress.ToString() != string.Empty)
					{
						networkCameraInfoUse = true;
					}
					//リモートで登録
					Guid retGroupId = Guid.Empty;
					// Creates the group under the fixed root with the PJMC name and memo, and
					// flags camera use so the remote side expects camera settings.
					TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(rootID, gi.Name, gi.Memo, networkCameraInfoUse, out retGroupId);
					//現在の最新のリモートツリーを取得する。
					TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
					// The tree is fetched after AddGroup so the new node can be found among the
					// root's sub-nodes.
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);

					Guid addedGroupId = Guid.Empty;
					//取得したツリー情報と登録したグループ情報が一致しているかチェック
					for (int j = 0; j < remoteProjectorTree.Sub_node.Count; j++)
					{
						//グループ情報の中に存在しないインデックスが登録されているかどうか（最初に登録したグループを使用）
						bool bExistFlag = false;
						// A remote node whose name and ID both match a current local group is
						// already bound and is skipped, so re-running the copy does not rebind
						// existing groups.
						foreach (ClsGroupInfo cig in ProjectorInfo.GroupList)
						{
							if (cig.Name == remoteProjectorTree.Sub_node[j].Name)
							{
								if (cig.EwsGroupId == remoteProjectorTree.Sub_node[j].Id.ToString())
								{
									bExistFlag = true;
									break;
								}
							}
						}

						// Only unbound nodes are candidates, and the next test further requires
						// the node to sit directly under the root with the same name as the PJMC
						// group.
						if (bExistFlag == false)
						{
							bool bUpdateFlag = false;
							if (rootID == remoteProjectorTree.Sub_node[j].ParentId && gi.Name == remoteProjectorTree.Sub_node[j].Name)
							{
								// With more than one current group, the node is taken only when
								// the current group at the PJMC index holds a different
								// EwsGroupId; with one group or none, the first candidate is
								// accepted without that check.
								if (ProjectorInfo.GroupList.Count > 1)
								{
									foreach(ClsGroupInfo cig in ProjectorInfo.GroupList)
									{
										if (strOldIndex == cig.Index)
										{
											//cigのewsgroupidチェック
											if (cig.EwsGroupId != remoteProjectorTree.Sub_node[j].Id.ToString())
											{
												bUpdateFlag = true;
												addedGroupId = remoteProjectorTree.Sub_node[j].Id;
												break;
											}
										}
									}
								}
								else
								{
									bUpdateFlag = true;
									addedGroupId = remoteProjectorTree.Sub_node[j].Id;
								}
							}

							//インデックスの同じグループがなければ
							if (bUpdateFlag == true)
							{
								//ewsグループIDを保存
								gi.EwsGroupId = addedGroupId.ToString();
								//最新のグループデータに更新する
								ProjectorInfo.GetGroupList();	
								//ネットワークカメラ情報更新
								ProjectorInfo.UpdateGroupInfo(gi);

								//あらかじめネットワークカメラ情報使用判定がネットワークカメラ情報なしだったので処理抜け
								if (networkCameraInfoUse == false)
								{
									// Leaves the sub-node scan once the new ID is stored when the
									// group has no camera, so at most one remote node is bound per
									// PJMC group.
									break;
								}

								//Guid上で追加されたグループのIDを上書きして、存在チェックをする
								bool bExistAddedGroup = false;
								// The camera is sent only when a non-empty node ID was found.
								if (addedGroupId != Guid.Empty)
								{
									bExistAddedGroup = true;
								}

								if (bExistAddedGroup == true)
								{
									// Builds camera info from the PJMC group's address and
									// credentials with no target and no DIO setting, then applies
									// it to the new remote group ID.
									TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
									remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
									remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = gi.IPAddress.ToString();
									remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
									remoteAroundDeviceInfo.NetworkCameraInfo.User = gi.UserName;
									remoteAroundDeviceInfo.NetworkCameraInfo.Password = gi.Password;
									remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
									Guid retProjectorId = Guid.Empty;
									//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
									TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(addedGroupId,remoteAroundDeviceInfo.NetworkCameraInfo,false, out retProjectorId);
								}
								// Stops scanning after the camera info is sent; together with the
								// earlier break this binds at most one node per group.
								break;
							}
						}
					}
				}
			}

			//ルートの子のグループに更に子グループがあるかチェック
			foreach (string s in lstRootChiled)
			{
				// Each PJMC group whose parent is a root child becomes a registration; its own
				// descendants are reached by the recursion at the end of this block.
				foreach (ClsGroupInfo gi in _projectorInfoOldDataManager.GroupList)
				{
					if (s == gi.ParentGroupIndex)
					{
						//子グループが存在していた場合にリモートIDを取得する（自分が配置されている親グループのリモートIDを取得する必要がある）
						TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
						// The tree is re-read for every child, because groups registered in
						// earlier iterations change it.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);
						//親グループリモートID取得
						string parentEwsGroupId = string.Empty;
						// Takes the parent's EwsGroupId from the current group list by index; an
						// empty result means the parent was never bound remotely.
						foreach (ClsGroupInfo parentgroup in _projectorInfoDataManager.GroupList)
						{
							if (gi.ParentGroupIndex == parentgroup.Index)
							{
								parentEwsGroupId = parentgroup.EwsGroupId;
								break;
							}
						}
						//親EwsGroupIDを持っていなかったら、処理を抜ける
						if (parentEwsGroupId == string.Empty)
						{
							// Without a parent ID the child is skipped, and so is its whole
							// subtree, because the child collection below is never reached.
							continue;
						}
						//親ノードを取得
						var remoteParentNode = GetRemoteCurrentIDChildNode(parentEwsGroupId, remoteProjectorTree);
						if (remoteParentNode == null)
						{
							continue;
						}
						//ネットワークカメラ情報使用判定
						bool networkCameraInfoUse = false;
						if (gi.IPAddress != null && gi.IPAddress.ToString() != string.Empty)
						{
							networkCameraInfoUse = true;
						}
						//親グループIDに対して、リモートでグループを登録
						Guid retGroupId = Guid.Empty;
						// Adds the group beneath the resolved parent node rather than the fixed
						// root.
						TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(remoteParentNode.Id, gi.Name, gi.Memo, networkCameraInfoUse, out retGroupId);

						//現在の最新のリモートツリーを取得する。
						TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree2;
						// A fresh tree is needed so the parent node returned next includes the
						// group just added among its sub-nodes.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree2);
						//新規登録したグループIDを取得しなければならない。
						TALTEREL.RemoteInterface.Data.RemoteTreeNode node = GetRemoteCurrentIDChildNode(remoteParentNode.Id.ToString(), remoteProjectorTree2);
						//ewsグループIDを取得用のGuidを宣言
						Guid addedGroupId = Guid.Empty;

						//取得したツリー情報と登録したグループ情報が一致しているかチェック
						if (node != null)
						{ 
							for (int j = 0; j < node.Sub_node.Count; j++)
							{
								bool bUpdateFlag = false;
								// Candidates must be direct sub-nodes of this parent with the same
								// name; unlike the root pass, there is no check that the node is
								// already bound to another local group.
								if (remoteParentNode.Id == node.Sub_node[j].ParentId && gi.Name == node.Sub_node[j].Name)
								{
									// Same rule as the root pass: with several current groups,
									// bind only when the current group at this index holds a
									// different ID.
									if (ProjectorInfo.GroupList.Count > 1)
									{
										foreach (ClsGroupInfo cig in ProjectorInfo.GroupList)
										{
											if (gi.Index == cig.Index)
											{
												//cigのewsgroupidチェック
												if (cig.EwsGroupId != node.Sub_node[j].Id.ToString())
												{
													bUpdateFlag = true;
													addedGroupId = node.Sub_node[j].Id;
													break;
												}
											}
										}
									}
									else
									{
										bUpdateFlag = true;
										addedGroupId = node.Sub_node[j].Id;
									}
								}

								//インデックスの同じグループがなければ
								if (bUpdateFlag == true)
								{
									//ewsグループIDを保存
									gi.EwsGroupId = addedGroupId.ToString();
									//最新のグループデータに更新する
									ProjectorInfo.GetGroupList();
									//グループデータ更新
									ProjectorInfo.UpdateGroupInfo(gi);

									//あらかじめネットワークカメラ情報使用判定がネットワークカメラ情報なしだったので処理抜け
									if (networkCameraInfoUse == false)
									{
										break;
									}

									//Guid上で追加されたグループのIDを上書きして、存在チェックをする
									bool bExistAddedGroup = false;
									if (addedGroupId != Guid.Empty)
									{
										bExistAddedGroup = true;
									}

									if (bExistAddedGroup == true)
									{
										TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
										remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
										remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = gi.IPAddress.ToString();
										remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
										remoteAroundDeviceInfo.NetworkCameraInfo.User = gi.UserName;
										remoteAroundDeviceInfo.NetworkCameraInfo.Password = gi.Password;
										remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
										Guid retProjectorId = Guid.Empty;
										//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
										TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(addedGroupId, remoteAroundDeviceInfo.NetworkCameraInfo ,false, out retProjectorId);
									}
									// One node is bound per group, after which the sub-node scan
									// ends.
									break;
								}
							}
						}

						//新規登録したグループは子グループを持つ可能性が高いので処理を続ける処理
						List<string> lstChild = new List<string>();
						// Collects the PJMC groups whose parent is this one so the subtree is
						// registered depth first.
						foreach (ClsGroupInfo cg in _projectorInfoOldDataManager.GroupList)
						{
							if (gi.Index == cg.ParentGroupIndex)
							{
								lstChild.Add(cg.Index);
							}
						}

						if (lstChild.Count > 0)
						{
							// Passes gi.EwsGroupId, which holds the new node's ID when a match was
							// found above, as the parent ID for the children.
							CreateChildGroup(lstChild, gi.EwsGroupId);
						}
					}
				}
			}

			// Waits 500 ms before the final group refresh and the start of projector import.
			Thread.Sleep(500);
			//念のため現在の最新のグループデータに更新する
			ProjectorInfo.GetGroupList();
			//アクティベーション情報の取得
			TALTEREL.RemoteInterface.Data.RemoteActivationInfo actInfo;
			// Activation status and RegisterableDeviceNum decide which imported projectors are
			// registered with the default flag.
			TALTEREL.AppCommunicator.PJAWServiceSender.GetActivationInfo(out actInfo);
			// Counts imported projectors across both branches in PJMC list order; an unactivated
			// service with RegisterableDeviceNum 3 gives the first three bDefault true and the
			// fourth onward false.
			int nCounter = 0;
			//端末集約処理
			bool bDefault = true;
			//ネットワークカメラ処理用の変数
			TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo2 = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
			// Device info with camera and switcher use turned off and empty address and credential
			// strings.
			remoteAroundDeviceInfo2.NetworkCameraInfo.Use = false;
			remoteAroundDeviceInfo2.NetworkCameraInfo.IpAddr = string.Empty;
			remoteAroundDeviceInfo2.NetworkCameraInfo.User = string.Empty;
			remoteAroundDeviceInfo2.NetworkCameraInfo.Password = string.Empty;
			remoteAroundDeviceInfo2.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
			remoteAroundDeviceInfo2.DigitalLinkSwitcherInfo.Use = false;
			remoteAroundDeviceInfo2.DigitalLinkSwitcherInfo.User = string.Empty;
			remoteAroundDeviceInfo2.DigitalLinkSwitcherInfo.Password = string.Empty;
			//一度読み込んだPJMCのプロジェクター情報を回す
			foreach (ClsProjectorInfo cpi in _projectorInfoOldDataManager.ProjectorList)
			{
				//ルートの配下につく端末
				if (cpi.ParentGroupIndex == GROUP_ROOT_INDEX)
				{
					//カウンターアップ
					nCounter++;
					// Any status other than UnActivated makes every import non-default.
					if (actInfo.Status == TALTEREL.Activation.ActivateStatus.UnActivated)
					{
						if (nCounter <= actInfo.RegisterableDeviceNum)
						{
							bDefault = true;
						}
						else
						{
							bDefault = false;
						}

					}
					else
					{
						bDefault = false;
					}

					//取り込み処理
					TALTEREL.AppCommunicator.PJAWServiceSender.ImportDevice(rootID, cpi.IPAddressStr, cpi.User, cpi.Password, cpi.PJLinkPassword, cpi.ModelName, cpi.Name, bDefault, "", "");

					// Starts from NEW_SESSION_ID and takes the DeviceId of the first remote
					// projector whose address equals the PJMC address; with no match it stays
					// NEW_SESSION_ID.
					Guid projectorId = ClsBRIRORENDefine.NEW_SESSION_ID;
					//プロジェクターリストからPJ-LinkID取得
					List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProject;
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProject);
					// Matching is by address string only, so two remote projectors sharing an
					// address resolve to the first one listed.
					foreach (var pj in lstProject)
					{
						if (pj.IpAddress == cpi.IPAddressStr)
						{
							projectorId = pj.DeviceId;
							break;
						}
					}
					//EWSのみにするため、IP端末の判定を行う
					foreach (ClsProjectorInfo info in _projectorInfoDataManager.ProjectorList)
					{
						// When the PJMC projector already has a real EWS device ID, current
						// projectors are matched by that ID and only flagged, keeping their
						// existing ID; continue skips the address match for every entry.
						if(cpi.EWSDeviceID != string.Empty && cpi.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString() )
						{
							if (info.EWSDeviceID == cpi.EWSDeviceID)
							{
								info.EWSRigistSupport = true;
								ProjectorInfo.UpdateProjectorInfo(info);
								_projectorInfoDataManager.GetProjectorList();
							}
							continue;
						}

						// Otherwise the current projector with the same address is flagged and
						// given the ID found in the remote list.
						if (info.IPAddressStr == cpi.IPAddressStr)
						{
							info.EWSRigistSupport = true;
							info.EWSDeviceID = projectorId.ToString();
							ProjectorInfo.UpdateProjectorInfo(info);
						}
					}

					//更新する
					_projectorInfoDataManager.GetProjectorList();
				}
				else
				{
					//グループIDを持つプロジェクタをチェック
					foreach (ClsGroupInfo group in _projectorInfoOldDataManager.GroupList)
					{
						// Finds the PJMC group that holds this projector; the break at the end of
						// the block stops after that group.
						if (group.Index == cpi.ParentGroupIndex)
						{
							TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
							// The tree is re-read so the group's node reflects all groups
							// registered above.
							TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);

							//新規登録したグループIDを取得しなければならない。
							//EWSGroupIDを使用
							TALTEREL.RemoteInterface.Data.RemoteTreeNode parentNode = GetRemoteCurrentIDChildNode(group.EwsGroupId, remoteProjectorTree);
							// If the group has no remote node, the projector is not imported and
							// nCounter is not advanced, so it does not use a default slot.
							if (parentNode == null)
							{
								break;
							}

							//ネットワークカメラ情報が設定されているグループがあるかチェック
							bool validNetworkCamera = false;
							ClsGroupInfo networkGroupInfo = new ClsGroupInfo();
							//親グループの中に、ネットワークカメラ情報を持っているかどうか
							List<ClsGroupInfo> lstParentGroup = GetParentGroupListByGroup(group.Index, _projectorInfoDataManager.GroupList);
							// Takes the first group in the list from GetParentGroupListByGroup
							// that has a camera address; its address and credentials are copied
							// onto the projector.
							for (int i = 0; i < lstParentGroup.Count; i++)
							{
								if (lstParentGroup[i].IPAddress != null && lstParentGroup[i].IPAddress.ToString() != string.Empty)
								{
									validNetworkCamera = true;
									networkGroupInfo = lstParentGroup[i];
									break;
								}
							}
							
							//カウンターアップ
							nCounter++;
							// Same default rule as the root branch, sharing the same running
							// counter.
							if (actInfo.Status == TALTEREL.Activation.ActivateStatus.UnActivated)
							{
								if (nCounter <= actInfo.RegisterableDeviceNum)
								{
									bDefault = true;
								}
								else
								{
									bDefault = false;
								}

							}
							else
							{
								bDefault = false;
							}

							//取り込み処理
							TALTEREL.AppCommunicator.PJAWServiceSender.ImportDevice(parentNode.Id, cpi.IPAddressStr, cpi.User, cpi.Password, cpi.PJLinkPassword, cpi.ModelName, cpi.Name, bDefault, "", "");
							// Resolved the same way as in the root branch: first remote projector
							// with the same address, otherwise NEW_SESSION_ID.
							Guid projectorId = ClsBRIRORENDefine.NEW_SESSION_ID;
							//プロジェクターリストからPJ-LinkID取得
							List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProject;
							TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProject);
							foreach (var pj in lstProject)
							{
								if (pj.IpAddress == cpi.IPAddressStr)
								{
									projectorId = pj.DeviceId;
									break;
								}
							}
							//EWSのみにするため、IP端末の判定を行う
							foreach (ClsProjectorInfo info in _projectorInfoDataManager.ProjectorList)
							{
								// Projectors with an existing EWS device ID are matched by that
								// ID; the camera fields are still copied when a camera group was
								// found.
								if (cpi.EWSDeviceID != string.Empty && cpi.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
								{
									if (info.EWSDeviceID == cpi.EWSDeviceID)
									{
										info.EWSRigistSupport = true;
										// Camera settings are written to the local record here;
										// the remote copy is sent further down.
										if (validNetworkCamera == true)
										{
											info.ValidNetworkCamera = true;
											info.NetworkCameraIP = networkGroupInfo.IPAddress.ToString();
											info.NetworkCameraUserName = networkGroupInfo.UserName;
											info.NetworkCameraPassword = networkGroupInfo.Password;
										}
										ProjectorInfo.UpdateProjectorInfo(info);
										_projectorInfoDataManager.GetProjectorList();
									}
									continue;
								}

								// Address match for projectors without a real EWS ID, which also
								// receives the resolved remote device ID.
								if (info.IPAddressStr == cpi.IPAddressStr)
								{
									info.EWSRigistSupport = true;
									if (validNetworkCamera == true)
									{
										info.ValidNetworkCamera = true;
										info.NetworkCameraIP = networkGroupInfo.IPAddress.ToString();
										info.NetworkCameraUserName = networkGroupInfo.UserName;
										info.NetworkCameraPassword = networkGroupInfo.Password;
									}
									info.EWSDeviceID = projectorId.ToString();
									ProjectorInfo.UpdateProjectorInfo(info);
								}
							}
							//更新する
							_projectorInfoDataManager.GetProjectorList();

							//親グループにネットワークカメラ情報が設定されたグループがあるかチェック
							if (validNetworkCamera == false)
							{
								//ネットワークカメラ情報のないグループなのでそのまま抜ける
								break;
							}

							//ネットワークカメラ情報登録できているか判定
							bool bExistProjectorId = false;
							// The remote camera update needs a non-empty projector ID.
							if (projectorId != Guid.Empty)
							{
								bExistProjectorId = true;
							}

							if (bExistProjectorId == true)
							{
								// Applies the camera settings taken from the group found earlier
								// to the imported projector rather than to a group.
								TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
								remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
								remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = networkGroupInfo.IPAddress.ToString();
								remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
								remoteAroundDeviceInfo.NetworkCameraInfo.User = networkGroupInfo.UserName;
								remoteAroundDeviceInfo.NetworkCameraInfo.Password = networkGroupInfo.Password;
								remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
								Guid retProjectorId = Guid.Empty;
								//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
								TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(projectorId, remoteAroundDeviceInfo.NetworkCameraInfo, false, out retProjectorId);
							}
							// Only the projector's own group is processed, so the outer scan ends
							// here.
							break;
						}
					}
				}
			}

			//PJMCを再読出し
			ReadBRIRORENFile();
			// The PJMC file is read again and both managers reload EWS server info so the check
			// below sees stored values.
			_projectorInfoDataManager.GetEWSServerInfo();
			ProjectorInfo.GetEWSServerInfo();
			//EWSサーバ情報が存在したら、削除処理
			ClsEWSServerInfo ewsServerInfo = new ClsEWSServerInfo();
			// The object created on the line above is replaced by the stored instance.
			ewsServerInfo = ProjectorInfo.EWSServerInfo;
			// Only a stored entry with a non-empty password is cleared; the setting flag is turned
			// off, address, user and password are blanked and the blank record is saved.
			if (ewsServerInfo != null &&  ewsServerInfo.Pass != string.Empty )
			{
				ClsAppConfig.EWSServerSetting = false;
				ewsServerInfo.IPAddress = string.Empty;
				ewsServerInfo.User = string.Empty;
				ewsServerInfo.Pass = string.Empty;
				ProjectorInfo.EWSServerInfo = ewsServerInfo;
				ProjectorInfo.CreateEWSServerInfo(ewsServerInfo);
			}
		}

		/// <summary>
		/// 子グループを持つグループの登録
		/// </summary>
		/// <param name="lstChiled"></param>
		private void CreateChildGroup( List<string> lstChiled, string EwsGroupId )
		{
			// Registers each group whose index is in lstChiled beneath the remote node of
			// EwsGroupId, binds the new node's ID to the PJMC group, then recurses with that
			// group's PJMC children and its new ID, so the recursion is as deep as the PJMC tree.
			var rootID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

			// Each index is looked up in the PJMC group list; an index with no matching group is
			// passed over.
			foreach (string s in lstChiled)
			{
				foreach (ClsGroupInfo gi in _projectorInfoOldDataManager.GroupList)
				{
					//親が登録されている場合は処理する
					if (s == gi.Index)
					{
						//親グループの取得
						TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
						// The tree is re-read per group so sub-nodes added by earlier
						// registrations and recursion are visible.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);
						//自分が配置されている親グループのEWSグループID
						string parentEwsGroupId = EwsGroupId;
						// An empty parent ID skips the group and its whole subtree.
						if (parentEwsGroupId != string.Empty)
						{

							var remoteParentNode = GetRemoteCurrentIDChildNode(parentEwsGroupId, remoteProjectorTree);
							// No remote parent node means the group is skipped before anything is
							// added.
							if (remoteParentNode == null)
							{
								continue;
							}
							//ネットワークカメラ情報使用判定
							bool networkCameraInfoUse = false;

							if (gi.IPAddress != null && gi.IPAddress.ToString() != string.Empty)
							{
								networkCameraInfoUse = true;
							}
							//親グループIDに対して、リモートでグループを登録
							Guid retGroupId = Guid.Empty;
							TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(remoteParentNode.Id, gi.Name, gi.Memo, networkCameraInfoUse, out retGroupId);

							//現在の最新のリモートツリーを取得する。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree2;
							TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree2);
							//新規登録したグループIDを取得しなければならない。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode node = GetRemoteCurrentIDChildNode(remoteParentNode.Id.ToString(), remoteProjectorTree2);
							//ewsグループIDを取得用のGuidを宣言
							Guid addedGroupId = Guid.Empty;

							//取得したツリー情報と登録したグループ情報が一致しているかチェック
							if (node != null)
							{
								for (int j = 0; j < node.Sub_node.Count; j++)
								{
									bool bUpdateFlag = false;
									// Binds a same-named direct sub-node of the parent, subject to
									// the index and ID check that follows.
									if (remoteParentNode.Id == node.Sub_node[j].ParentId && gi.Name == node.Sub_node[j].Name)
									{
										// With several current groups, a node already held by the
										// current group at this index is not taken again.
										if (ProjectorInfo.GroupList.Count > 1)
										{
											foreach (ClsGroupInfo cig in ProjectorInfo.GroupList)
											{
												if (gi.Index == cig.Index)
												{
													//cigのewsgroupidチェック
													if (cig.EwsGroupId != node.Sub_node[j].Id.ToString())
													{
														bUpdateFlag = true;
														addedGroupId = node.Sub_node[j].Id;
														break;
													}
												}
											}
										}
										else
										{
											bUpdateFlag = true;
											addedGroupId = node.Sub_node[j].Id;
										}
									}

									//インデックスの同じグループがなければ
									if (bUpdateFlag == true)
									{
										//ewsグループIDを保存
										gi.EwsGroupId = addedGroupId.ToString();
										//最新のグループデータに更新する
										ProjectorInfo.GetGroupList();
										//グループデータ更新
										ProjectorInfo.UpdateGroupInfo(gi);

										//あらかじめネットワークカメラ情報使用判定がネットワークカメラ情報なしだったので処理抜け
										if (networkCameraInfoUse == false)
										{
											break;
										}

										//Guid上で追加されたグループのIDを上書きして、存在チェックをする
										bool bExistAddedGroup = false;
										if (addedGroupId != Guid.Empty)
										{
											bExistAddedGroup = true;
										}

										if (bExistAddedGroup == true)
										{
											TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
											remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
											remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = gi.IPAddress.ToString();
											remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
											remoteAroundDeviceInfo.NetworkCameraInfo.User = gi.UserName;
											remoteAroundDeviceInfo.NetworkCameraInfo.Password = gi.Password;
											remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
											Guid retProjectorId = Guid.Empty;
											//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
											TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(addedGroupId, remoteAroundDeviceInfo.NetworkCameraInfo, false, out retProjectorId);
										}
										// One node per group; the scan ends after binding.
										break;
									}
								}
							}

							//新規登録したグループは子グループを持つ可能性が高いので処理を続ける処理
							List<string> lstChild = new List<string>();
							// Children are taken from the PJMC list, matching the source of
							// lstChiled.
							foreach (ClsGroupInfo cg in _projectorInfoOldDataManager.GroupList)
							{
								if (gi.Index == cg.ParentGroupIndex)
								{
									lstChild.Add(cg.Index);
								}
							}

							if (lstChild.Count > 0)
							{
								// The recursion receives the ID just stored on gi, so
								// grandchildren attach beneath the newly created node.
								CreateChildGroup(lstChild, gi.EwsGroupId);
							}

						}

					}

				}
			}
		}

		/// <summary>
		/// 現在の新規グループのみの登録
		/// </summary>
		/// <param name="lstChiled"></param>
		/// <param name="EwsGroupId"></param>
		private void CreateChildNewGroup(List<string> lstChiled, string EwsGroupId)
		{
			// Same registration and recursion as CreateChildGroup, but groups and children come
			// from the current list by index, and remote nodes already listed in addGroupRegistID
			// are never bound again.
			var rootID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
			// Indexed loops over the current group list, which GetGroupList on ProjectorInfo may
			// refresh during the body.
			for (int i = 0; i < lstChiled.Count; i++)
			{
				string s = lstChiled[i];
				for (int k = 0; k < _projectorInfoDataManager.GroupList.Count; k++)
				{
					ClsGroupInfo gi = _projectorInfoDataManager.GroupList[k];

					//親が登録されている場合は処理する
					if (s == gi.Index)
					{
						//親グループの取得
						TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
						// The tree is re-read per group so nodes added earlier are visible.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);
						//自分が配置されている親グループのEWSグループID
						string parentEwsGroupId = EwsGroupId;
						// An empty parent ID skips the group and its subtree.
						if (parentEwsGroupId != string.Empty)
						{

							var remoteParentNode = GetRemoteCurrentIDChildNode(parentEwsGroupId, remoteProjectorTree);
							if (remoteParentNode == null)
							{
								// No remote parent node skips the group before any remote call.
								continue;
							}
							//ネットワークカメラ情報使用判定
							bool networkCameraInfoUse = false;

							if (gi.IPAddress != null && gi.IPAddress.ToString() != string.Empty)
							{
								networkCameraInfoUse = true;
							}
							//親グループIDに対して、リモートでグループを登録
							Guid retGroupId = Guid.Empty;
							TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(remoteParentNode.Id, gi.Name, gi.Memo, networkCameraInfoUse, out retGroupId);

							//現在の最新のリモートツリーを取得する。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree2;
							TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree2);
							//新規登録したグループIDを取得しなければならない。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode node = GetRemoteCurrentIDChildNode(remoteParentNode.Id.ToString(), remoteProjectorTree2);
							//ewsグループIDを取得用のGuidを宣言
							Guid addedGroupId = Guid.Empty;

							//取得したツリー情報と登録したグループ情報が一致しているかチェック
							if (node != null)
							{
								for (int j = 0; j < node.Sub_node.Count; j++)
								{
									bool bUpdateFlag = false;
									// A candidate must be a direct sub-node of the parent with the
									// group's name.
									if (remoteParentNode.Id == node.Sub_node[j].ParentId && gi.Name == node.Sub_node[j].Name)
									{
										var isExist = false;
										// Skips nodes already bound in this or earlier calls; e.g.
										// two current groups named "A" under one parent bind node
										// X first, then the second scan skips X and binds Y.
										foreach (Guid addedGuildId in addGroupRegistID)
										{
											if (addedGuildId == node.Sub_node[j].Id)
											{
												isExist = true;
												break;
											}
										}
										if (isExist)
											continue;

										// Same index and ID rule as the other methods once a node
										// survives the registry check.
										if (ProjectorInfo.GroupList.Count > 1)
										{
											foreach (ClsGroupInfo cig in ProjectorInfo.GroupList)
											{
												if (gi.Index == cig.Index)
												{
													//cigのewsgroupidチェック
													if (cig.EwsGroupId != node.Sub_node[j].Id.ToString())
													{
														bUpdateFlag = true;
														addedGroupId = node.Sub_node[j].Id;
														break;
													}
												}
											}
										}
										else
										{
											bUpdateFlag = true;
											addedGroupId = node.Sub_node[j].Id;
										}
									}

									//インデックスの同じグループがなければ
									if (bUpdateFlag == true)
									{
										//ewsグループIDを保存
										gi.EwsGroupId = addedGroupId.ToString();
										// Recording the ID here is what lets later same-named
										// groups pass over this node.
										addGroupRegistID.Add(addedGroupId);
										//最新のグループデータに更新する
										ProjectorInfo.GetGroupList();
										//グループデータ更新
										ProjectorInfo.UpdateGroupInfo(gi);

										//あらかじめネットワークカメラ情報使用判定がネットワークカメラ情報なしだったので処理抜け
										if (networkCameraInfoUse == false)
										{
											// Without a camera the group is done once its ID is
											// stored.
											break;
										}

										//Guid上で追加されたグループのIDを上書きして、存在チェックをする
										bool bExistAddedGroup = false;
										if (addedGroupId != Guid.Empty)
										{
											bExistAddedGroup = true;
										}

										if (bExistAddedGroup == true)
										{
											TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
											remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
											remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = gi.IPAddress.ToString();
											remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
											remoteAroundDeviceInfo.NetworkCameraInfo.User = gi.UserName;
											remoteAroundDeviceInfo.NetworkCameraInfo.Password = gi.Password;
											remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
											Guid retProjectorId = Guid.Empty;
											//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
											TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(addedGroupId, remoteAroundDeviceInfo.NetworkCameraInfo, false, out retProjectorId);
										}
										break;
									}
								}
							}

							//新規登録したグループは子グループを持つ可能性が高いので処理を続ける処理
							List<string> lstChild = new List<string>();
							// Children are collected from the current list, so recursion follows
							// the current hierarchy.
							foreach (ClsGroupInfo cg in _projectorInfoDataManager.GroupList)
							{
								if (gi.Index == cg.ParentGroupIndex)
								{
									lstChild.Add(cg.Index);
								}
							}

							if (lstChild.Count > 0)
							{
								// The new node's ID becomes the parent ID for the next level.
								CreateChildNewGroup(lstChild, gi.EwsGroupId);
							}

						}

					}

				}
			}
		}


		/// <summary>
		/// 現在の新規グループのみの登録
		/// </summary>
		/// <param name="lstChiled"></param>
		/// <param name="EwsGroupId"></param>
		private void CreateChildNewGroup2(List<string> lstChiled, string EwsGroupId)
		{
			// Same registration and recursion as CreateChildNewGroup over the current group list,
			// but a group is skipped when its own EWS group ID already resolves to a node in the
			// tree, and there is no registry of bound IDs.
			var rootID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
			for (int i = 0; i < lstChiled.Count; i++)
			{
				string s = lstChiled[i];
				for (int k = 0; k < _projectorInfoDataManager.GroupList.Count; k++)
				{
					ClsGroupInfo gi = _projectorInfoDataManager.GroupList[k];

					//親が登録されている場合は処理する
					if (s == gi.Index)
					{
						//親グループの取得
						TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree;
						// The tree is read once per group and serves both the existence check and
						// the parent lookup.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree);
						//自分が配置されている親グループのEWSグループID
						string parentEwsGroupId = EwsGroupId;
						if (parentEwsGroupId != string.Empty)
						{
							// A group that already has a node is not added again; continue also
							// skips recursion into its children.
							if ( GetRemoteCurrentIDChildNode(gi.EwsGroupId, remoteProjectorTree) != null ) continue;
							var remoteParentNode = GetRemoteCurrentIDChildNode(parentEwsGroupId, remoteProjectorTree);
							if (remoteParentNode == null)
							{
								// No remote parent node skips the group and its subtree.
								continue;
							}
							//ネットワークカメラ情報使用判定
							bool networkCameraInfoUse = false;

							if (gi.IPAddress != null && gi.IPAddress.ToString() != string.Empty)
							{
								networkCameraInfoUse = true;
							}
							//親グループIDに対して、リモートでグループを登録
							Guid retGroupId = Guid.Empty;
							TALTEREL.AppCommunicator.PJAWServiceSender.AddGroup(remoteParentNode.Id, gi.Name, gi.Memo, networkCameraInfoUse, out retGroupId);

							//現在の最新のリモートツリーを取得する。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode remoteProjectorTree2;
							TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out remoteProjectorTree2);
							//新規登録したグループIDを取得しなければならない。
							TALTEREL.RemoteInterface.Data.RemoteTreeNode node = GetRemoteCurrentIDChildNode(remoteParentNode.Id.ToString(), remoteProjectorTree2);
							//ewsグループIDを取得用のGuidを宣言
							Guid addedGroupId = Guid.Empty;

							//取得したツリー情報と登録したグループ情報が一致しているかチェック
							if (node != null)
							{
								for (int j = 0; j < node.Sub_node.Count; j++)
								{
									bool bUpdateFlag = false;
									// Binds a same-named direct sub-node of the parent after the
									// index and ID check.
									if (remoteParentNode.Id == node.Sub_node[j].ParentId && gi.Name == node.Sub_node[j].Name)
									{

										// With several current groups, a node already held by the
										// group at this index is passed over.
										if (ProjectorInfo.GroupList.Count > 1)
										{
											foreach (ClsGroupInfo cig in ProjectorInfo.GroupList)
											{
												if (gi.Index == cig.Index)
												{
													//cigのewsgroupidチェック
													if (cig.EwsGroupId != node.Sub_node[j].Id.ToString())
													{
														bUpdateFlag = true;
														addedGroupId = node.Sub_node[j].Id;
														break;
													}
												}
											}
										}
										else
										{
											bUpdateFlag = true;
											addedGroupId = node.Sub_node[j].Id;
										}
									}

									//インデックスの同じグループがなければ
									if (bUpdateFlag == true)
									{
										//ewsグループIDを保存
										gi.EwsGroupId = addedGroupId.ToString();
										//最新のグループデータに更新する
										ProjectorInfo.GetGroupList();
										//グループデータ更新
										ProjectorInfo.UpdateGroupInfo(gi);

										//あらかじめネットワークカメラ情報使用判定がネットワークカメラ情報なしだったので処理抜け
										if (networkCameraInfoUse == false)
										{
											break;
										}

										//Guid上で追加されたグループのIDを上書きして、存在チェックをする
										bool bExistAddedGroup = false;
										if (addedGroupId != Guid.Empty)
										{
											bExistAddedGroup = true;
										}

										if (bExistAddedGroup == true)
										{
											TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteAroundDeviceInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
											remoteAroundDeviceInfo.NetworkCameraInfo.Use = true;
											remoteAroundDeviceInfo.NetworkCameraInfo.IpAddr = gi.IPAddress.ToString();
											remoteAroundDeviceInfo.NetworkCameraInfo.TargetId = Guid.Empty;
											remoteAroundDeviceInfo.NetworkCameraInfo.User = gi.UserName;
											remoteAroundDeviceInfo.NetworkCameraInfo.Password = gi.Password;
											remoteAroundDeviceInfo.NetworkCameraInfo.DioSetting = null;
											Guid retProjectorId = Guid.Empty;
											//PJAW　プロジェクタ情報をネットワークカメラのチェックを入れるのみで情報を渡さなくする
											TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(addedGroupId, remoteAroundDeviceInfo.NetworkCameraInfo, false, out retProjectorId);
										}
										// One node per group; the scan ends after binding and any
										// camera update.
										break;
									}
								}
							}

							//新規登録したグループは子グループを持つ可能性が高いので処理を続ける処理
							List<string> lstChild = new List<string>();
							// Children come from the current list, as in CreateChildNewGroup.
							foreach (ClsGroupInfo cg in _projectorInfoDataManager.GroupList)
							{
								if (gi.Index == cg.ParentGroupIndex)
								{
									lstChild.Add(cg.Index);
								}
							}

							if (lstChild.Count > 0)
							{
								// The stored ID is the parent ID for the next level, and each
								// child again gets the existence check at its own level.
								CreateChildNewGroup2(lstChild, gi.EwsGroupId);
							}

						}

					}

				}
			}
		}
    }
}

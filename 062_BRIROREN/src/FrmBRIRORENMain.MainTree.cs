using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using System.Xml.Linq;

using Privatra.Windows.Forms;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN
{
	public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
	{
		#region ツールボタンイベント

		/// <summary>
		/// イベントハンドラ  ツールメニューの更新クリックイベント
		/// </summary>
		private void ToolButton_UpdateInformation_Click(object sender, System.EventArgs e)
		{
			_BRIRORENThread.IsInterval = false;
			if (TreeView_Main.SelectedNode == null)
			{
				_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
			}
			else
			{
				if ((string)TreeView_Main.SelectedNode.Tag == "20000")
				{
					_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
				}
				else
				{
					_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
				}
			}
		}

		private void ToolButton_Abort_Click(object sender, System.EventArgs e)
		{
			_BRIRORENThread.Abort(true);
		}

		/// <summary>
		/// 新規プロジェクタ作成ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_CreateNewProjector_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.CreateNewProjector(TreeView_Main, TreeView_Main.SelectedNode, TreeView_Map, TreeView_Map.SelectedNode, _ewsRegistInfo, this._activationInfo.RegisterableDeviceNum);
		}

		/// <summary>
		/// 新規グループ作成ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_CreateNewGroup_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.CreateNewGroup(TreeView_Main, TreeView_Main.SelectedNode, TreeView_Map, TreeView_Map.SelectedNode, _ewsRegistInfo);
		}

		/// <summary>
		/// 新規キーワード作成ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_CreateNewKeyword_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.CreateNewKeyword(TreeView_Main);
		}

		/// <summary>
		/// 削除ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_Delete_Click(object sender, System.EventArgs e)
		{
            string messageDeleteButton = string.Empty;

			switch (ClsBRIRORENMisc.GetTreeKind((string)TreeView_Main.SelectedNode.Tag))
			{
				case EnuTreeKind.GROUP_ROOT:
					messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
					break;
				case EnuTreeKind.GROUP:
					ClsGroupInfo gInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)TreeView_Main.SelectedNode.Tag);
					bool isCameraGroup = false;
					if ((gInfo.IPAddress != null) && (gInfo.IPAddress.ToString() != string.Empty))
					{
						isCameraGroup = true;
					}
					if (TreeView_Main.SelectedNode.Nodes.Count != 0)
					{
						if (isCameraGroup)
						{
							messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderCameraGroupTreeItem";
						}
						else
						{
							messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
						}
					}
					else
					{
						if (isCameraGroup)
						{
							messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteCameraGroupTreeItem";
						}
						else
						{
							messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteGroupTreeItem";
						}
					}
					break;
				case EnuTreeKind.KEYWORD:
					messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteKeywordTreeItem";
					break;
				case EnuTreeKind.PROJECTOR:
					messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteProjTreeItem";
					break;
				case EnuTreeKind.BRIGHTNESSCONTROL:
					messageDeleteButton = "Msg.ClsBRIRORENMainControl.Ask_DeleteBrightnessControlTreeItem";
					break;
				default:
					break;
			}

			// The node kinds that match no case above leave the message key empty, and the
			// question is still shown with that empty key.
			if (ClsBRIRORENMisc.ShowMessage(messageDeleteButton, "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, TreeView_Main.SelectedNode.Text) == DialogResult.OK)
			{
				bool isNextTimeUpdate = false;
				string nextTime = string.Empty; ;

				try
				{
					List<TreeNode> lst_deleteTreeNode = new List<TreeNode>();
					lst_deleteTreeNode = CreateDeleteNodeList();

					// AccessIDを削除する前に、Updateスレッドの処理を止めます
					PJAWServiceSender.StopUpdateProjectorInfo();

					// Alarmが登録されている場合にSQLからEventが削除される前にAlarmが上書きされるのを防ぐために　mmcsservice終了まで時間をかせぎます
					PJAWServiceSender.DelayUpdateProjectorInfo(0, out nextTime);
					if (nextTime != string.Empty)
					{
						isNextTimeUpdate = true;
						string delayedTime;
						// The next update is pushed 90 further out so that it cannot overwrite
						// alarms before the service has removed their events.
						PJAWServiceSender.DelayUpdateProjectorInfo(90, out delayedTime);	// 次のメンテナンス機情報取得処理実施時間をより遅らせました。
					}

					// Any failure in the deletion is swallowed by the empty catch, but the finally
					// block still restores the original schedule.
					_BRIRORENMainControl.DeleteListSelectNode(TreeView_Main, DataGridView_ErrorProjector, TreeView_Map, lst_deleteTreeNode, this._ewsRegistInfo);
				}
				catch
				{
				}
				finally
				{
					// AccessIDを削除した後に、元々取得する予定だった時間を設定する。
					if (isNextTimeUpdate)
					{
						string adjustedTime;
						// The update time read before the delay is put back only when one was
						// actually scheduled.
						AdjustNextUpdateTime(nextTime, out adjustedTime);
					}
				}
			}

			// The refresh and the registered-count display run even when the user cancels the
			// question.
			_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
			this.displayCurrentEWSRegisteredNum();
		}

		private void ToolButton_PJLink_Click(object sender, System.EventArgs e)
		{
			ShowPJLink();
		}

		/// <summary>
		/// プロパティボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_Property_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.ShowProperty(TreeView_Main, DataGridView_ErrorProjector, this._ewsRegistInfo, this._activationInfo.RegisterableDeviceNum);
		}

		/// <summary>
		/// スケジュール設定ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_Schedule_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.ShowScheduleSetting(TreeView_Main);
		}

		/// <summary>
		/// スケジュール一覧ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_AllScheduleList_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.ShowAllScheduleList();
		}

		/// <summary>
		/// 設定ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_Setting_Click(object sender, System.EventArgs e)
		{
			this.SettingBRIROREN();
		}

		/// <summary>
		/// 保存ボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_SaveProjectorInformation_Click(object sender, System.EventArgs e)
		{
			_BRIRORENMainControl.SaveErrorProjectorInformation();
		}

		/// <summary>
		/// バージョンボタンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolButton_Version_Click(object sender, EventArgs e)
		{
			_BRIRORENMainControl.ShowVersion();
		}

		#endregion

		#region ツリーイベント

		/// <summary>
		/// イベントハンドラ  ツリーがクリックされたときのイベント
		/// groupクリックの場合はgroup下の情報一覧表を表示。
		/// keywordクリックの場合はkeyword下の情報一覧表を表示。
		/// プロジェクタ選択の場合はプロジェクタの情報を表示。
		///
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeView_Main_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null)
			{
				string nodeTag = e.Node.Tag as string;

				// クリックしたノードのPointを取得する。
				TreeView_Main.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));

				if (nodeTag != null && nodeTag != string.Empty)
				{
					_BRIRORENMainControl.SelectedProjInfoList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(nodeTag);

					DataGridView_ProjectorInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					DataGridView_ProjectorInfo.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					DataGridView_ProjectorInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
					DataGridView_ProjectorInfo.SetProjectorList(_BRIRORENMainControl.SelectedProjInfoList);
					DataGridView_ProjectorInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
					DataGridView_ProjectorInfo.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
					DataGridView_ProjectorInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

					_BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

                    if (_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty)
					{
						bool flag_enabled = false;
						for (int i = 0; i < _BRIRORENMainControl.SelectedProjInfoList.Count; i++)
						{
							if ((_BRIRORENMainControl.SelectedProjInfoList[i].CategoryStatus == (int)EnuCategoryStatus.Projector)
							&&	(_BRIRORENMainControl.SelectedProjInfoList[i].InfoStatus == EnuInfoStatus.OK))
							{
								flag_enabled = true;
								break;
							}
						}
						if (flag_enabled)
						{
							this.ContextMenu_Tree_Application_Geo.Enabled = true;
						}
						else
						{
							this.ContextMenu_Tree_Application_Geo.Enabled = false;
						}
					}
				}
			}
		}

		private void TreeView_Main_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// クリックしたノードのPointを取得する。
			Point p = TreeView_Main.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
			TreeNode getNode = TreeView_Main.GetNodeAt(p);

			// GetNodeAt is called before the null check on TreeView_Main, so the check protects
			// nothing.
			if ((TreeView_Main != null) && (getNode != null))
			{
				TreeView_Main.SelectedNode = getNode;
			}
		}

		private void TreeView_Main_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// クリックしたノードのPointを取得する。
			Point p = TreeView_Main.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));

			TreeNode getNode = TreeView_Main.GetNodeAt(p);
			if (getNode != null)
			{
				TreeView_Main.SelectedNode = getNode;

				if (TreeView_Main.SelectedNode != null)
				{
					TreeView_Main.SelectedNode.Expand();
				}
			}
		}

		private void TreeView_Main_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Expanding is cancelled when nothing is selected or the selected node is already
			// expanded. AfterExpand expands the node under the cursor itself.
			if (TreeView_Main.SelectedNode != null)
			{
				if (TreeView_Main.SelectedNode.IsExpanded == true)
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region Drag And Drop 移動
		/// <summary>
		/// イベントハンドラ  ツリーがドラッグされたときのイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeView_Main_ItemDrag(object sender, ItemDragEventArgs e)
		{
			_BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
			// Moving is refused while device information is being updated or a monitoring-service
			// job is running, so the tree never changes in the middle of a sync.
			if ((!_BRIRORENThread.IsProjInfoUpdate)&&(!_BRIRORENThread.IsEWSProcExecuting()))
			{
				// ドラッグされた場合は選択されたノードを設定する。
				TreeView_Main.SelectedNode = (TreeNode)e.Item;

				// ドラッグされたノードを保存する。
				TreeNode item = (TreeNode)e.Item;

				// The source path is kept before DoDragDrop, because the selection changes while
				// the drop is being handled.
				selectDragSrcPath = TreeView_Main.SelectedNode.FullPath;

				//DoDragDropでドロップを行う。このメソッドはドロップ完了までは復帰しない。
				if ((TreeView_Main.DoDragDrop(e.Item, DragDropEffects.All) & DragDropEffects.Move) == DragDropEffects.Move)
				{
					// ５.親が線ノードのものにセルを付加する。
					_BRIRORENMainControl.ChangeParentGroupTreeImageDeleteNode((TreeNode)e.Item);
					//セルをドラッグしていたのを中止しているので、
					//ドラッグしていたノードを削除する。(from wherever it stands; Mono's Nodes.Remove
					// removes only a node of the top level)
					((TreeNode)e.Item).Remove();
				}
				// Camera registration is updated even when the drop was cancelled or refused.
				UpdateCameraRegistInfo(TreeView_Main.SelectedNode, (TreeNode)e.Item);

				TreeNodeEx rootNode = ClsBRIRORENMisc.GetRootNode(_BRIRORENMainControl.GroupRootIndex, TreeView_Main);
				// The moved node is looked up again by its Tag under the group root, because the
				// node now in the tree is the clone, not e.Item.
				TreeNode moveNode = _BRIRORENMainControl.GetProjectorTreeNode(rootNode.Nodes, (string)item.Tag);
				// Clearing the selection first makes the next assignment raise AfterSelect even if
				// the same node would be selected again.
				TreeView_Main.SelectedNode = null;

				TreeView_Main.SelectedNode = moveNode;
				_BRIRORENMainControl.UpdateScheduleTreeImage(moveNode);	// 19.保存先がスケジュールツリーの場合は、ツリービューの情報を更新する。
			}
			else
			{
				BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.CannotMoveDevice"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		// Pathにはいかなる記号や文言が含まれているかチェック
		// 第２引数は順番注意マーク
		private string CheckSeparator(string fullpath)
		{
			string separator = ">";
			string[] str = new string[] { ">", "<", "!", "\"", "#", "$", "%", "'", "(", ")",
				"{", "}", "+", "*", "?", "_", "/", "-", ".", "a", "b", "c", "d", "e", "f",
				"g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t",
				"u", "v", "x", "y", "z", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0"
			};
			for (int i = 0; i < str.Length; i++)
			{
				if (fullpath.IndexOf(str[i]) < 0)
				{
					separator = str[i];
					break;
				}
			}
			return separator;
		}

		/// <summary>
		/// イベントハンドラ  ツリー上でドラッグ操作の実行時に発生。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeView_Main_DragOver(object sender, DragEventArgs e)
		{
			bool checkRet = true;

			// ドラッグアンドドロップ操作で、ドラッグされるデータがTreeNodeであるか調べる
			if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
			{
				// 操作が、(Moveの)ドロップを許可しているか調べる
				if ((e.AllowedEffect & DragDropEffects.Move) != DragDropEffects.Move)
				{
					checkRet = false;
				}
			} 
			else
			{
				checkRet = false;
			}

			// マウスの座標位置に従った、点の位置を取得する。
			if (checkRet)
			{
				TreeNode draggingNode = (System.Windows.Forms.TreeNode)e.Data.GetData(typeof(TreeNodeEx));

				System.Drawing.Point pt = this.TreeView_Main.PointToClient(new System.Drawing.Point(e.X, e.Y));
				TreeNode targetNode = this.TreeView_Main.GetNodeAt(pt);
				// Tags are numeric strings, and int.Parse throws on any other value. Under 20000
				// the node is treated as a device. From 20000 to under 30000 it is treated as a
				// group and goes through the camera checks below. At 30000 or above no branch
				// applies, so checkRet stays true.
				if (int.Parse((string)draggingNode.Tag) < 20000)
				{
					if (_BRIRORENMainControl.CheckMoveTreeNode(draggingNode, targetNode))
					{
						// CheckMoveTreeNode returning true is taken to mean targetNode is not
						// null, because IsSelected is read on it without a check.
						if (!(targetNode.IsSelected == true))
						{
							TreeView_Main.SelectedNode = targetNode;
						}
					}
					else
					{
						checkRet = false;
					}
					if (targetNode != null)
					{
						// Hovering within 30 pixels of the top or bottom edge scrolls by one
						// visible node, so the drag can reach nodes that are off screen.
						if (pt.Y < 30)
						{
							if (targetNode.PrevVisibleNode != null)
							{
								targetNode.PrevVisibleNode.EnsureVisible();
							}
						}
						else
						{
							if (pt.Y > this.TreeView_Main.Size.Height - 30)
							{
								if (targetNode.NextVisibleNode != null)
								{
									targetNode.NextVisibleNode.EnsureVisible();
								}
							}
						}
					}
				}
                else if (int.Parse((string)draggingNode.Tag) < 30000)          // カメラが存在しないグループであれば移動可能。
				{
                    bool isDraggingNode = false;
                    ClsGroupInfo dragginggroupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)draggingNode.Tag);
                    // The dragged group counts as camera-bearing if it or any group returned for
                    // it has a non-empty IP address.
                    if ((dragginggroupInfo.IPAddress != null) && (dragginggroupInfo.IPAddress.ToString() != string.Empty))
                    {
                        isDraggingNode = true;
                    }
                    else
                    {
                        foreach(ClsGroupInfo childGroupInfo in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupListByGroup((string)draggingNode.Tag))
                        {
                            if ((childGroupInfo.IPAddress != null) && (childGroupInfo.IPAddress.ToString() != string.Empty))
                            {
                                isDraggingNode = true;
                                break;
                            }
                        }
                    }
                    bool isTargetedGroup = false;
					ClsGroupInfo targetgroupInfo = (targetNode != null) ? _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)targetNode.Tag) : null;

					// Returning here leaves e.Effect unchanged from the last DragOver, so the drop
					// may still be allowed over a node that is not a group.
					if (targetgroupInfo == null)
						return;

					if ((targetgroupInfo.IPAddress != null) && (targetgroupInfo.IPAddress.ToString() != string.Empty))
                    {
                        isTargetedGroup = true;
                    }
					else
					{
						// The target counts as being under a camera if any ancestor group has an
						// IP address, not only the target itself.
						List<ClsGroupInfo> parentListinfo = GetParentGroupListByGroup(targetgroupInfo.ParentGroupIndex, _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList);

						foreach (ClsGroupInfo _info in parentListinfo)
						{
							if ((_info.IPAddress != null) && (_info.IPAddress.ToString() != string.Empty))
							{
								isTargetedGroup = true;
								break;
							}
						}
					}

                    // A group is refused only when both sides carry a camera. For example, a
                    // camera group can go under a plain group, and a plain group can go under a
                    // camera group.
                    if ((!isTargetedGroup) || (!isDraggingNode))            // カメラを含まないグループであれば移動可能。カメラを含まないグループのノード直下にもカメラを含まないグループなら移動可能。
                    {
                        if (_BRIRORENMainControl.CheckMoveTreeNode(draggingNode, targetNode))
                        {
                            if (!(targetNode.IsSelected == true))
                            {
                                TreeView_Main.SelectedNode = targetNode;
                            }
                        }
                        else
                        {
                            checkRet = false;
                        }
                        if (targetNode != null)
                        {
                            if (pt.Y < 30)
                            {
                                if (targetNode.PrevVisibleNode != null)
                                {
                                    targetNode.PrevVisibleNode.EnsureVisible();
                                }
                            }
                            else
                            {
                                if (pt.Y > this.TreeView_Main.Size.Height - 30)
                                {
                                    if (targetNode.NextVisibleNode != null)
                                    {
                                        targetNode.NextVisibleNode.EnsureVisible();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        checkRet = false;
                    }
				}
			}

			if (checkRet)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// 取得したグループリストから親グループのリストを作成する。
		/// </summary>
		public List<ClsGroupInfo> GetParentGroupListByGroup(string groupParentIndex, List<ClsGroupInfo> lstGroupInfo)
		{
			// 親のグループを含むリストを作成する
			List<ClsGroupInfo> groupList = new List<ClsGroupInfo>();

			for (int j = 0; j < lstGroupInfo.Count; j++)
			{
				// 親のIndexを持っている場合は
				if (lstGroupInfo[j].Index == groupParentIndex)
				{
					groupList.Add(lstGroupInfo[j]);
				}
			}

			// 再帰で親子関係のリストを取得する
			for (int j = 0; j < lstGroupInfo.Count; j++)
			{
				if (lstGroupInfo[j].Index == groupParentIndex)
				{
					groupList.AddRange(GetParentGroupListByGroup(lstGroupInfo[j].ParentGroupIndex, lstGroupInfo));
				}
			}

			return groupList;
		}

		/// <summary>
		/// イベントハンドラ  ドロップされたときのイベント。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeView_Main_DragDrop(object sender, DragEventArgs e)
		{
			// ドラッグアンドドロップ操作において、ドラッグされるデータがTreeNodeか調べる
			if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
			{
				// ドラッグされてくるTreeNodeを取得
				TreeNode draggingNode = (System.Windows.Forms.TreeNode)e.Data.GetData(typeof(TreeNodeEx));
				System.Drawing.Point pt = this.TreeView_Main.PointToClient(new System.Drawing.Point(e.X, e.Y));

				// マウスはスクリーン座標であるのである位置からTreeViewコントロール内でのクライアント座標を計算する。
				TreeNode targetNode = this.TreeView_Main.GetNodeAt(pt);

				if (_BRIRORENMainControl.CheckMoveTreeNode(draggingNode, targetNode))
				{
					bool exp_tag = draggingNode.IsExpanded;
					// The node is cloned, not moved. The original is removed in ItemDrag once
					// DoDragDrop returns Move.
					System.Windows.Forms.TreeNode newNode = (TreeNode)draggingNode.Clone();

					//ドロップした位置にあるノードの子ノードにする
					targetNode.Nodes.Add(newNode);

					targetDropPath = targetNode.FullPath;

					//６.ドロップ先ノードの親ノードが線ノードのものにセルを付加する。
					_BRIRORENMainControl.ChangeParentGroupTreeImageMoveNode(newNode);

					// ツリーのソートを行う
					_BRIRORENMainControl.SortTreeView_Main(TreeView_Main);

					// スケジュールの親Indexを更新する
					_BRIRORENMainControl.BRIRORENDataControl.UpdateParentScheduleInvalidIndex((string)draggingNode.Tag);


					//親のGroupの名称に変更する
					_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateParentIndex((string)targetNode.Tag, (string)draggingNode.Tag);
					UpdateErrorProjParentGroupName((string)targetNode.Tag, (string)draggingNode.Tag);
					//ドロップ先のノードを選択し、展開する
					TreeView_Main.SelectedNode = targetNode;
					targetNode.Expand();
					if (exp_tag)
					{
						newNode.Expand();
					}

					_BRIRORENMainControl.UpdateScheduleTreeImage(TreeView_Main.Nodes);	// 20.更新を実施した場合、ツリーノードの表示を更新する。

					Guid currentId, targetId;
					// The sync uses the monitoring-service tree ids. Each id falls back to
					// _group_parent_id when no match is found, so a failed lookup moves the node
					// to, or from, that parent.
					GetEWSTreeId(draggingNode, targetNode, out currentId, out targetId);
					PJAWServiceSender.MoveNode(targetId, currentId);
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		#endregion

		#region Drag And Drop 改名
		/// <summary>
		/// イベントハンドラ 	ラベルの編集中で発生します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeView_Main_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// ルートのノードは修正不可
			if (e.Node.Parent == null)
			{
				e.CancelEdit = true;
			}
			else
			{
				if (TreeView_Main.SelectedNode != null)
				{
					// Above 20000 the label is not editable. A tag of exactly 20000 still passes
					// this check, and so does any non-root device node.
					if (int.Parse((string)TreeView_Main.SelectedNode.Tag) > 20000)
					{
						e.CancelEdit = true;
					}
				}
				else
				{
					e.CancelEdit = true;
				}
			}
		}

		private void TreeView_Main_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// nullは無い
			if (e.Label != null)
			{
				// プロジェクタのIndexより表示名を変更する
				ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo((string)TreeView_Main.SelectedNode.Tag);
				if (projInfo != null)
				{
					// プロジェクタに失敗するとエラーになるため、通信で確認する
					ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
					if (modelInfo != null)
					{
						string order_cmd = string.Empty;
						string set_order_cmd = string.Empty;
						if (modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
						{
							// Flat panels accept at most 8 characters and projectors at most 12.
							// The limit is passed into the message text. For example, "ROOM-A1" is
							// sent as "00SSU:LDNROOM-A1\r".
							if ((e.Label.Length <= 8) && (this.CheckDisplayName(e.Label, true)))
							{
								order_cmd = "SSU:LDN" + e.Label;
								set_order_cmd = string.Format("00{0}\r", order_cmd);
							}
							else
							{
								e.CancelEdit = true;
								BRIROREN.Window.IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Invalid_DisplayName"), 8), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
								return;
							}
						}
						else
						{
							if ((e.Label.Length <= 12) && (this.CheckDisplayName(e.Label, false)))
							{
								order_cmd = "VXX:NCGS8=" + e.Label;
								set_order_cmd = string.Format("00{0}\r", order_cmd);
							}
							else
							{
								e.CancelEdit = true;
								BRIROREN.Window.IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Invalid_DisplayName"), 12), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
								return;
							}
						}

						// プロジェクタ名がF100～F300は、名称変更不可
						if ((projInfo.ModelName.IndexOf("F100") >= 0)
						||	(projInfo.ModelName.IndexOf("F200") >= 0)
						||	(projInfo.ModelName.IndexOf("F300") >= 0))
						{
							e.CancelEdit = true;
							BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_ChangeDisplayName"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
							return;
						}
						else if (_BRIRORENCommand.SendNTControlOrderCommand(projInfo, set_order_cmd, false, 0) == 0)
						{
							// ディスプレイ名の表示名のための情報を取る
							if (modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
							{
								order_cmd = "QSU:LDN";
								set_order_cmd = string.Format("00{0}\r", order_cmd);
							}
							else
							{
								order_cmd = "QVX:NCGS8";
								set_order_cmd = string.Format("00{0}\r", order_cmd);
							}

							string recvData = string.Empty;
							if (_BRIRORENCommand.GetNTControlOrderCommand(projInfo, set_order_cmd, ref recvData, false) == 0)
							{
								// 設定が反映されていない場合は変更を破棄
								if (recvData.IndexOf(e.Label) < 0)
								{
									e.CancelEdit = true;
									BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_ChangeDisplayName"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
									return;
								}
								_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
							}
							else
							{
								e.CancelEdit = true;
								BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_ChangeDisplayName"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
								return;
							}
						}
						else
						{
							e.CancelEdit = true;
							BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_ChangeDisplayName"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
							return;
						}
					}
					else
					{
						e.CancelEdit = true;
						BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_ChangeDisplayName"), TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
					}
				}
			}
		}

		private bool CheckDisplayName(string name, bool flat)
		{
			bool ret = false;

			if (name == string.Empty)
			{
				return ret;
			}

			if (flat == true)
			{
				// 半角英数記号（スペースを除く記号）で
				ret = !Regex.IsMatch(name, @"[^A-Z0-9\-]");
			}
			else
			{
				// 半角英数記号（スペースを除く記号）で
				ret = !Regex.IsMatch(name, @"[^A-Z0-9\-]");
			}

			return ret;
		}

		private void TreeView_Main_KeyUp(object sender, KeyEventArgs e)
		{
			TreeView tree = (TreeView)sender;
			if ((e.KeyCode == Keys.F2) && (tree.SelectedNode != null))
			{
				if (tree.LabelEdit == true)
				{
					tree.SelectedNode.BeginEdit();
				}
			}
		}

		private void TreeView_Main_KeyDown(object sender, KeyEventArgs e)
		{
			// Label editing is turned on only while F2 is down. Any other key turns it off, so the
			// KeyUp handler below can start editing only after F2.
			if (e.KeyCode == Keys.F2)
			{
				TreeView_Main.LabelEdit = true;
			}
			else
			{
				TreeView_Main.LabelEdit = false;
			}
		}

        /// <summary>
        /// 移動後のEWS側でのTreeNodeIdを取得する
        /// </summary>
        /// <param name="srcNode"></param>
        /// <param name="targetNode"></param>
        private void GetEWSTreeId(TreeNode srcNode, TreeNode targetNode, out Guid currentId, out Guid targetId)
		{
            // Both ids default to the group parent, so a drop on the root tag "20000", or a failed
            // lookup, maps to that id.
            Guid tmpCurrentId = this._group_parent_id;
			Guid tmpTargetId = this._group_parent_id;
			EnuTreeKind GroupKind = ClsBRIRORENMisc.GetTreeKind((string)srcNode.Tag);

            bool isSrcProjector = false;
            // The flag is named for projectors but is true for GROUP. Groups are matched through
            // EwsGroupId in the remote tree, while all other kinds are matched by IP address in
            // the device list.
            if (GroupKind == EnuTreeKind.GROUP)
            {
                isSrcProjector = true;
            }

            if (isSrcProjector)
            {
                RemoteTreeNode remoteTree;
				PJAWDatabaseSender.GetProjectorTree(out remoteTree);

                string srcTag = (string)srcNode.Tag;
                string targetTag = (string)targetNode.Tag;

                // 移動元となるEwsDeviceIdを検索し、そのカレントIDを参照する
                ClsGroupInfo srcGroupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(srcTag);
                string currentEwsDeviceId = string.Empty;

                if(srcGroupInfo != null)
                {
                    currentEwsDeviceId = srcGroupInfo.EwsGroupId;
                }
                
				RemoteTreeNode remoteNode = GetRemoteCurrentIDChildNode(currentEwsDeviceId, remoteTree);
				if (remoteNode != null)
				{
					tmpCurrentId = remoteNode.Id;
				}

				// 移動先となるEwsDeviceIdを検索し、そのカレントIDを参照する
				if (targetTag != "20000")
				{
					srcGroupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(targetTag);
					currentEwsDeviceId = string.Empty;

					if (srcGroupInfo != null)
					{
						currentEwsDeviceId = srcGroupInfo.EwsGroupId;
					}

					remoteNode = GetRemoteCurrentIDChildNode(currentEwsDeviceId, remoteTree);
					if (remoteNode != null)
					{
						tmpTargetId = remoteNode.Id;
					}
				}
			}
            else
            {
                RemoteTreeNode remoteTree;
				PJAWDatabaseSender.GetProjectorTree(out remoteTree);

                string srcTag = (string)srcNode.Tag;
                string targetTag = (string)targetNode.Tag;

                // 移動元となるDeviceIdを検索し、そのカレントIDを参照する
                ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(srcTag);
                string currentEwsDeviceId = string.Empty;

                if (projInfo != null)
                {
					// 指定したIPアドレスと、DeviceIdの一致を調べる
					List<ProjectorListInfo> ret_list;
					PJAWDatabaseSender.GetProjectorList(out ret_list);
					foreach (ProjectorListInfo _info in ret_list)
                    {
                        // The device is matched by IP address. The first entry with that address
                        // wins, and if none matches, the fallback id is kept.
                        if (projInfo.IPAddressStr == _info.IpAddress)
						{
							tmpCurrentId = _info.DeviceId;
							break;
                        }
                    }
				}

				// 移動先となるEwsDeviceIdを検索し、そのカレントIDを参照する
				if (targetTag != "20000")
                {
					ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(targetTag);

					groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(targetTag);
                    currentEwsDeviceId = string.Empty;

					if (groupInfo != null)
                    {
						currentEwsDeviceId = groupInfo.EwsGroupId;
					}

					RemoteTreeNode remoteNode = GetRemoteCurrentIDChildNode(currentEwsDeviceId, remoteTree);
					if (remoteNode != null)
					{
						tmpTargetId = remoteNode.Id;
					}
				}
			}
			currentId = tmpCurrentId;
			targetId = tmpTargetId;
		}
		#endregion // 移動後のEWS側でのTreeNodeIdを取得する

		#region ルートのEwsDeviceIdより子機を取得
		/// <summary>
		/// ルートのEwsDeviceIdより子機を取得する。（再帰での取得）
		/// </summary>
		/// <param name="currentId"></param>
		/// <param name="treeNode"></param>
		/// <returns></returns>
		private RemoteTreeNode GetRemoteCurrentIDChildNode(string currentId, RemoteTreeNode treeNode)
		{
            RemoteTreeNode subRemoteNode = null;
			foreach (RemoteTreeNode subNode in treeNode.Sub_node)
			{
				if (currentId == subNode.Id.ToString())
				{
                    subRemoteNode = subNode;
                    break;
				}
                else
                {
                    subRemoteNode = GetRemoteCurrentIDChildNode(currentId, subNode);
                    if (subRemoteNode != null)
                    {
                        break;
                    }
                }
			}
			return subRemoteNode;
		}
		#endregion // ルートのEwsDeviceIdより子機を取得

		/// <summary>
		/// イベントハンドラ  ツリーがクリックされたときのイベント  ドラッグ＆ドロワ具合
		/// グループ名を変えるため、
		/// 選択中にクリックしたらツリーのTextでラベル編集を行えるようにする。
		/// </summary>
		private void TreeView_Main_MouseDown(object sender, MouseEventArgs e)
		{
			// Every mouse button moves the selection to the node under the pointer, or clears it
			// on empty space. Only the left button counts toward the click-to-edit state.
			this.TreeView_Main.SelectedNode = this.TreeView_Main.GetNodeAt(e.X, e.Y);
			if (e.Button == MouseButtons.Left)
			{
				// A second left click on a node that is already selected turns on label editing.
				// The node is then forgotten, so a third click turns editing off again.
				if ((_oldSelectNode == this.TreeView_Main.SelectedNode))
				{
					this.TreeView_Main.LabelEdit = true;
					_oldSelectNode = null;
				}
				else
				{
					this.TreeView_Main.LabelEdit = false;
					_oldSelectNode = this.TreeView_Main.SelectedNode;
				}
			}
		}
	}
}

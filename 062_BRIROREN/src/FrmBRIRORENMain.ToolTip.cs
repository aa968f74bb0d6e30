/*
 * Keeps the main window's views in step with its data: it copies map selections into the projector
 * data store and enables the map buttons, applies schedule notifications and schedule-list
 * reloads, rebuilds each main tab's view when the tab changes, shuts the form down, and shows
 * status tooltips over the projector grid. Each method ending in Invoke runs its partner directly
 * on the UI thread; from any other thread it queues the partner with BeginInvoke and returns
 * before the work runs. The mouse-move handler maps the pointer to a grid row and a 25-pixel icon
 * band, then asks GetProjectorInfoToolTip for the text. State shared across calls includes the map
 * list items' Tags, the selected projector list on _BRIRORENMainControl, the remembered pointer
 * and row (pointOld, iPosOld), and the finalize flag that the closing handler waits on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;

namespace BRIROREN
{
	/// <summary>
	/// Power Control Tool Form
	/// </summary>
	public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// Map上の選択状態を反映し、ボタンの状態を更新する
		/// </summary>
		private void _CheckMapImage()
		{
			// Counts the selected entries that belong to the map tab now shown; only this count
			// decides whether the control and schedule buttons are enabled.
			int iCount = 0;

			//チェックされているMapをメモリ上でチェックされているのかどうか確認する
			for (int i = 0; i < lstMapSetting.Count; i++)
			{
				// An entry whose Tag is a ClsProjectorInfo is a device, even with CategoryStatus 3
				// (a device with no model name); every other entry is a group with a ClsGroupInfo Tag.
				if (lstMapSetting[i].Tag is ClsProjectorInfo)
				{
					// Every entry must carry a non-null Tag of one of the two types: a null Tag
					// fails the is test, is cast to a null ClsGroupInfo in the else branch and
					// throws on assignment, and any other type throws on the cast.
					ClsProjectorInfo clsProjectorInfo = (ClsProjectorInfo)lstMapSetting[i].Tag;
					
					// The selection flag is written to every entry's object, but only entries of
					// the current tab are pushed to the data store below.
					clsProjectorInfo.MapDeviceSelect = lstMapSetting[i].Selected;
					
					// Default group index, used when the selected map tab has no Tag or an empty
					// one.
					int iIndex = 20000;

					if ((string)this.TabControl_Map.SelectedTab.Tag != null && (string)this.TabControl_Map.SelectedTab.Tag != string.Empty)
					{
						// int.Parse throws if the tab Tag is not a whole number, so map tab Tags
						// must hold numeric group indexes.
						iIndex = int.Parse((string)this.TabControl_Map.SelectedTab.Tag);
					}

					// The comparison is done as strings on the re-formatted number, so a tab Tag
					// of "007" becomes 7 and matches a ParentGroupIndex of "7" but not "007".
					if (iIndex.ToString() == clsProjectorInfo.ParentGroupIndex)
					{
						// Writes the updated selection back to the shared projector data so other
						// views see it.
						_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(clsProjectorInfo);
						if (clsProjectorInfo.MapDeviceSelect == true)
						{
							iCount++;
						}
					}
				}
				else
				{
					ClsGroupInfo clsGroupInfo = (ClsGroupInfo)lstMapSetting[i].Tag;
					clsGroupInfo.MapDeviceSelect = lstMapSetting[i].Selected;

					// Same default and tab lookup as the device branch; the value is recomputed
					// for each entry but is the same for all of them.
					int iIndex = 20000;

					if ((string)this.TabControl_Map.SelectedTab.Tag != null && (string)this.TabControl_Map.SelectedTab.Tag != string.Empty)
					{
						iIndex = int.Parse((string)this.TabControl_Map.SelectedTab.Tag);
					}

					if (iIndex.ToString() == clsGroupInfo.ParentGroupIndex)
					{
						// Group entries are stored through UpdateGroupInfo rather than
						// UpdateProjectorInfo and count toward the same total as devices.
						_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(clsGroupInfo);
						if (clsGroupInfo.MapDeviceSelect == true)
						{
							iCount++;
						}
					}
				}
			}

			// The delete button is enabled no matter how many entries are selected; only the
			// control and schedule buttons depend on iCount.
			btnMapSelectDiviceDelete.Enabled = true;
			btnMapSelectDiviceDelete.BackColor = System.Drawing.Color.Black;
			btnMapSelectDiviceDelete.ForeColor = System.Drawing.Color.White;

			// With nothing selected on the current tab, the control and schedule buttons are
			// disabled and drawn in grey; any selection enables them with black and white colours.
			if (iCount == 0)
			{
				//制御ボタン制御
				btnMapSelectDeviceControl.Enabled = false;
				btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
				btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;

				//スケジュールボタン制御
				btnMapSelectDeviceSchedule.Enabled = false;
				btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
				btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;


			}
			else
			{
				//制御ボタン制御
				btnMapSelectDeviceControl.Enabled = true;
				btnMapSelectDeviceControl.BackColor = System.Drawing.Color.Black;
				btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.White;

				//スケジュールボタン制御
				btnMapSelectDeviceSchedule.Enabled = true;
				btnMapSelectDeviceSchedule.BackColor = System.Drawing.Color.Black;
				btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.White;
			}
		}

		/// <summary>
		/// Map上の選択状態を反映する（UIスレッドで実行）
		/// </summary>
		private void _CheckMapImageInvoke()
		{
			// BeginInvoke does not wait, so a caller on a worker thread continues before the
			// buttons are updated.
			if (this.InvokeRequired)
			{
				BeginInvoke(new CheckMapImageDelegate(_CheckMapImage));
			}
			else
			{
				_CheckMapImage();
			}
		}

		/// <summary>
		/// EWSから通知されたスケジュール情報を反映する
		/// </summary>
		private void _NotifiedEWSScheduleInfo(int action, List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> schInfo)
		{
			// Converts each remote schedule entry into the form's own CommandListScheduleInfo, one
			// at a time, and hands it on together with the action code.
			for (int i = 0; i < schInfo.Count; i++)
			{
				CommandListScheduleInfo newSchInfo = new CommandListScheduleInfo();
				newSchInfo.ScheduleIndex = schInfo[i].ScheduleIndex;
				// DeviceID is stored as text in the local record.
				newSchInfo.DeviceID = schInfo[i].DeviceID.ToString();
				newSchInfo.RepeatIndex = schInfo[i].RepeatSetting;
				newSchInfo.ActionDate = schInfo[i].ActionDate;
				newSchInfo.ActionWeek = schInfo[i].ActionWeek;
				newSchInfo.ActionTime = schInfo[i].ActionTime;
				List<TALTEREL.RemoteInterface.Data.CommandListInfo> listCommand = schInfo[i].CommandList;
				List<CommandData> listCommandData = new List<CommandData>();
				// At most 100 commands are copied per schedule: when j reaches 100 the loop stops,
				// so a schedule of 150 commands keeps its first 100.
				for (int j = 0; j < listCommand.Count; j++)
				{
					if (j > 99)
					{
						break;
					}
					CommandData data = new CommandData();
					data.Command = listCommand[j].Command;
					data.Interval = listCommand[j].Time;

					listCommandData.Add(data);
				}

				newSchInfo.lstCommandList = listCommandData;
				// The action code is kept in the field _scheduleAction as well as passed on, so it
				// stays set after the loop ends.
				_scheduleAction = action;

				//ここからスケジュールユーザ詳細の処理
				UpdateCommandScheduleInfo(newSchInfo, _scheduleAction);

			}

            // The command list schedule is rebuilt once after every entry has been applied, and
            // also when the notification holds no entries.
            CreateCommandListSchedule();
		}

		/// <summary>
		/// EWSから通知されたスケジュール情報を反映する（UIスレッドで実行）
		/// </summary>
		private void _NotifiedEWSScheduleInfoInvoke(int action, List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> schInfo)
		{
			if (this.InvokeRequired)
			{
				// The arguments are boxed into an object array for BeginInvoke; the list is passed
				// by reference, so the UI thread reads whatever the list holds when the queued
				// call runs.
				BeginInvoke(new NotifiedEWSScheduleInfoDelegate(_NotifiedEWSScheduleInfo), new object[] { action, schInfo });
			}
			else
			{
				_NotifiedEWSScheduleInfo(action, schInfo);
			}
		}

		/// <summary>
		/// スケジュールリスト更新
		/// </summary>
		private void _NotifiedUpdateScheduleList()
		{
			// The order matters: the data file is re-read first, then the schedule list is rebuilt
			// from it, and only then are the tree images updated from the new list.
			this._BRIRORENMainControl.BRIRORENDataControl.ReadBRIRORENFileAPI();
			this._BRIRORENMainControl.BRIRORENDataControl.Schedule.MakeScheduleList();
			this._BRIRORENMainControl.UpdateScheduleTreeImage(this.TreeView_Main.Nodes);
			this.TreeView_Main.Refresh();
		}

		/// <summary>
		/// スケジュールリスト更新
		/// </summary>
		private void _NotifiedUpdateScheduleListInvoke()
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new NotifiedUpdateScheduleListDelegate(_NotifiedUpdateScheduleList));
			}
			else
			{
				_NotifiedUpdateScheduleList();
			}
		}

		/// <summary>
		/// タブインデックスが切り替わるときにメッセージ送信
		/// </summary>
		private void TabControl_Main_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each tab branch rebuilds that tab's tree and view; most of them first turn off grid
			// list building with SetMakeGridList(false) so the tree work does not trigger grid
			// redraws.
			if (this.TabControl_Main.SelectedIndex == 0)
			{
				//グリッド初期化済みチェック
				if (this.TreeView_Main.CanFocus == true)
				{
					// 折りたたみ解除の処理を行う前にGrid表示要求を禁止する
					this.DataGridView_ErrorProjector.SetMakeGridList(false);

					// This work runs only when TreeView_Main can take focus, which the code uses
					// as its check that the grid and tree are ready.
					this._BRIRORENMainControl.MakeTreeView(this.TreeView_Main);
					this.TreeView_Main.Focus();
					//チェックなく親のみ選択する
					this.TreeView_Main.SelectedNode = this.TreeView_Main.Nodes[0];

					//現在表示のプロジェクタをリスト化する
					List<ClsProjectorInfo> listTargetProjInfo = new List<ClsProjectorInfo>();

					// The projector list under group index "20000" is passed to the background
					// thread as its EWS target list; the map and camera tabs do the same.
					listTargetProjInfo = this._BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");

					this._BRIRORENThread.SetEWSTargetProjList(listTargetProjInfo);

					refreshMainForm();
				}
			}
			else if (this.TabControl_Main.SelectedIndex == 1)
			{
				//グリッド処理を行う前にGrid表示要求を禁止する
				this.DataGridView_ErrorProjector.SetMakeGridList(false);

				// The map tree is rebuilt and fully expanded before mapTargetNode is set from its
				// first node and the first map tab is built from it.
				this._BRIRORENMainControl.MakeTreeViewMap(this.TreeView_Map);
				this.TreeView_Map.ExpandAll();

				//mapTargetNodeをここで設定しないとMap2が表示されない事があります。
				mapTargetNode = TreeView_Map.Nodes[0];

				this.TabControl_Map.SelectedIndex = 0;
				MakeTabViewMap();

				this.TreeView_Map.Focus();

				//チェックなく親のみ選択する
				this.TreeView_Map.SelectedNode = this.TreeView_Main.Nodes[0];
				this.TreeView_Map.Nodes[0].EnsureVisible();

				//現在表示のプロジェクタをリスト化する
				List<ClsProjectorInfo> listTargetProjInfo = new List<ClsProjectorInfo>();

				listTargetProjInfo = this._BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");

				this._BRIRORENThread.SetEWSTargetProjList(listTargetProjInfo);

				refreshMainForm();
			}
			else if (this.TabControl_Main.SelectedIndex == 2)
			{
				//グリッド処理を行う前にGrid表示要求を禁止する
				this.DataGridView_ErrorProjector.SetMakeGridList(false);

				this._BRIRORENMainControl.MakeTreeViewCamera(this.TreeView_Camera);
				this.TreeView_Camera.ExpandAll();

				// Camera image refresh is marked incomplete and its button disabled until the
				// delayed update started at the end of this branch runs.
				_bCameraImageUpdateComplete = false;
				btn_CameraImageUpdate.Enabled = false;
				btn_CameraImageUpdate.BackColor = System.Drawing.SystemColors.Control;

				// Paging restarts at the first item, page 1 of 1, and the old image controls are
				// cleared before the grid size is worked out.
				_cameraViewStartNo = 0;
				_cameraViewPageNow = 1;
				_cameraViewPageTotal = 1;
				_pnlCameraImage.Controls.Clear();
				_pnlCameraImage.Refresh();
				// Works out how many whole 286 by 266 pixel cells fit in the panel; for example, a
				// 900 by 500 panel gives 3 across and 1 down.
				_cameraViewHorizonMaxNum = _pnlCameraImage.Width / 286;
				_cameraViewVerticalMaxNum = _pnlCameraImage.Height / 266;

				// A panel smaller than one cell would give 0, so each count is raised to at least
				// 1 to keep one cell per page.
				if (_cameraViewHorizonMaxNum == 0)
				{
					_cameraViewHorizonMaxNum = 1;
				}

				if (_cameraViewVerticalMaxNum == 0)
				{
					_cameraViewVerticalMaxNum = 1;
				}

				MakeTabViewCamera();
				SetCameraViewPage();
				this.TreeView_Camera.Focus();
				//チェックなく親のみ選択する
				this.TreeView_Camera.SelectedNode = this.TreeView_Main.Nodes[0];
				this.TreeView_Camera.Nodes[0].EnsureVisible();

				//現在表示のプロジェクタをリスト化する
				List<ClsProjectorInfo> listTargetProjInfo = new List<ClsProjectorInfo>();

				listTargetProjInfo = this._BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");

				this._BRIRORENThread.SetEWSTargetProjList(listTargetProjInfo);

				refreshMainForm();

				//timer start
				_cameraImageDisplayTimer.Change(5000, -1);
			}
			else if (this.TabControl_Main.SelectedIndex == 3)
			{
				//グリッド処理を行う前にGrid表示要求を禁止する
				this.DataGridView_ErrorProjector.SetMakeGridList(false);

				this._BRIRORENMainControl.MakeTreeViewLANPreview(this.TreeView_LANPreview);
				this.TreeView_LANPreview.ExpandAll();

				// Same reset as the camera tab, but DisposeLanPreview runs before the panel
				// controls are cleared, and cells are 272 by 202 pixels.
				_bLANPreviewImageUpdateComplete = false;
				btn_PreviewImageUpdate.Enabled = false;
				btn_PreviewImageUpdate.BackColor = System.Drawing.SystemColors.Control;

				_lanPreviewStartNo = 0;
				_lanPreviewPageNow = 1;
				_lanPreviewPageTotal = 1;
				DisposeLanPreview();
				_pnlLANPreview.Controls.Clear();
				_pnlLANPreview.Refresh();
				_lanPreviewHorizonMaxNum = _pnlLANPreview.Width / 272;
				_lanPreviewVerticalMaxNum = _pnlLANPreview.Height / 202;

				if (_lanPreviewHorizonMaxNum == 0)
				{
					_lanPreviewHorizonMaxNum = 1;
				}

				if (_lanPreviewVerticalMaxNum == 0)
				{
					_lanPreviewVerticalMaxNum = 1;
				}

				// MakeTabViewLANPreview returns a count that is used below to set the first
				// refresh delay.
				int logCount = MakeTabViewLANPreview();
				SetLANPreviewPage();
				this.TreeView_LANPreview.Focus();
				//チェックなく親のみ選択する
				this.TreeView_LANPreview.SelectedNode = this.TreeView_Main.Nodes[0];
				this.TreeView_LANPreview.Nodes[0].EnsureVisible();

				//ボタンは無効に・・・
				btnPreviewPlus.Enabled = false;
				btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_d;
				btnPreviewMinus.Enabled = false;
				btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_d;

				// Unlike the other tabs, this one sets the selected projector list to the LAN
				// preview list and does not update the EWS target list.
				_BRIRORENMainControl.SelectedProjInfoList = lstLANPreviewInfo;

				refreshMainForm();

				// Integer division makes the delay rise in 100 ms steps for every 4 items: a count
				// of 10 gives 250 + 2 * 100 = 450 ms, fired once.
				int iTime = 250 + (logCount / 4) * 100;
				_previewImageDisplayTimer.Change(iTime, -1);
			}
			else if (this.TabControl_Main.SelectedIndex == 4)
			{
				// Selecting this tab only resets error projector detection to NotDetect; no tree
				// or grid is rebuilt.
				this._BRIRORENMainControl.BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.NotDetect;//自動表示制御
			}
			else if (this.TabControl_Main.SelectedIndex == 5)
			{
				// 折りたたみ解除、プロジェクタ状態リフレッシュの処理を行う前にGrid表示要求を禁止する
				this.DataGridView_ErrorProjector.SetMakeGridList(false);

				this.clearKeyCode();
			}
			// Whichever tab is chosen, the icon image form is hidden afterwards.
			this.iconImageForm.Visible = false;
		} //TabControl_Main_SelectedIndexChanged(object sender, System.EventArgs e)


		/// <summary>
		/// フォーカスノード変更イベント
		/// </summary>
		private void TreeView_Main_FocusNodeChanged(object sender, EventArgs e)
		{
			//勝手に親のみが選択しないようにした
		}


		/// <summary>
		/// フォーム終了イベント
		/// </summary>
		private void FrmBRIRORENMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 終了中フラグを立てる
			this._bFormClosing = true;

			// プロジェクター情報(プロジェクタ状態リフレッシュ)処理終了を通知する
			DataGridView_ProjectorInfo.IsMainFormClosing = true;

			//プッシュポーリング用タイマの破棄
			if (_pushPollingTimer != null)
			{
				// The push polling timer is disposed and set to null before the threads are
				// stopped, so it cannot fire during shutdown.
				_pushPollingTimer.Dispose();
				_pushPollingTimer = null;
			}

			//通常スレッド(転送スレッド、PING、EWS共に含む)
			this._BRIRORENThread.Abort(false);

			//アプリ終了画面
			EndAppDlg endAppDlg = new EndAppDlg();
			// The end dialog is shown modelessly, so this handler keeps running while it is on
			// screen.
			endAppDlg.StartPosition = FormStartPosition.CenterScreen;
			endAppDlg.Owner = this;
			endAppDlg.Show();

			//終了フラグON
			this._bFinalizeFlag = true;

			// The final log save runs on its own thread and is given the current buffer slot and
			// its item count.
			_saveLogDataThread = new Thread(SaveLogDataFinalizeThreadMethod);
			ClsLogDataListInfo data = new ClsLogDataListInfo();
			data.LogData = this._tempLogData[this._saveLogData_Addr];
			data.Size = this._saveLogData_DataCount;
			_saveLogDataThread.Start(data);

			//アラート作成中、終了すると落ちるので、終了するまで回す
			int count = 5;
			// The UI thread spins here until _bFinalizeFlag is set back to false; after every 5
			// turns it removes and dispatches at most one WM_PAINT so the end dialog can still
			// repaint.
			while (this._bFinalizeFlag == true)
			{
				//ウイルスバスターの影響でビジーになる可能性があるので、
				//念のためタイムアウトで終了する。
				if (--count <= 0)
				{
					//WM_PAINT 受信
					MSG msg = new MSG();
					if (PeekMessage(ref msg, 0, WM_PAINT, WM_PAINT, PeekMsgOption.PM_REMOVE))
					{
						DispatchMessage(ref msg);
					}
					count = 5;
				}
			}

			//終了画面の破棄
			endAppDlg.Close();

			//プロジェクタ情報、スケジュールのデータを保存して終了する
			finalize();
		}

		/// <summary>
		/// フォームが閉じられたときのイベント
		/// </summary>
		private void FrmBRIRORENMain_FormClosed(object sender, FormClosedEventArgs e)
		{
		}
		#region イベント処理

		
		/// <summary>
		/// プロジェクタ情報のセルクリックイベント
		/// </summary>
		private void DataGridView_ProjectorInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Each click on cell content sets the column header background to black.
			this.DataGridView_ProjectorInfo.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
		}


		/// <summary>
		/// プロジェクタ情報のカラム幅変更イベント
		/// </summary>
		private void DataGridView_ProjectorInfo_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// プロジェクタ情報のフォームレイアウトの保存処理（カラム幅）
			DataGridView_ProjectorInfo.SaveProjInfoColumnWidth();
			//DataGridView再構成
			DataGridView_ProjectorInfo.RestructProjMonitorInfoGrid(false);
		}


		#endregion EventHandler(Grid)

		/// <summary>
		/// DataGridView_MouseMove
		/// </summary>
		private void DataGridView_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// プロジェクター情報(プロジェクタ状態リフレッシュ)グリッドのスクロールイベントを取得
				SCROLLINFO scrlinfo = new SCROLLINFO();
				// GetScrollInfo needs cbSize set to the structure's size; SIF_ALL asks for every
				// field, including nPos.
				scrlinfo.cbSize = (uint)Marshal.SizeOf(scrlinfo);
				scrlinfo.fMask = (uint)ScrollInfoMask.SIF_ALL;
				GetScrollInfo(TreeView_Main.Handle, (int)ScrollBarFlag.SB_VERT, ref scrlinfo);
				// The scroll position read is that of TreeView_Main. When it has changed since the
				// last move, the new position is stored and the handler returns, so the first move
				// after a scroll shows no tooltip.
				if (this._oldScrollPosition != scrlinfo.nPos)
				{
					this._oldScrollPosition = scrlinfo.nPos;
					return;
				}

				string strToolTip = "";
				int iPos = 0;
				int iPosY = 0;
				int width = this.TreeView_Main.Width;

				#region Header ToolTip
				// Tooltips need at least the icon column and the next column, whose widths set the
				// hit zones.
				if (this.DataGridView_ProjectorInfo.Columns.Count >= 2)
				{
					int imgWidth = this.DataGridView_ProjectorInfo.Columns[0].Width;
					int imgHeight = this.DataGridView_ProjectorInfo.ColumnHeadersHeight;
					int lanWidth = this.DataGridView_ProjectorInfo.Columns[1].Width;
					int start_row = 0;
					if (this.DataGridView_ProjectorInfo.FirstDisplayedCell != null)
					{
						start_row = this.DataGridView_ProjectorInfo.FirstDisplayedCell.RowIndex;
					}
					else
					{
						// With no displayed cell (for example an empty grid) there is no row to
						// map, so the handler returns without updating pointOld.
						return;
					}
					int end_row = this.DataGridView_ProjectorInfo.RowCount;

					// Work is done only when the pointer has moved since the last call.
					if (pointOld.X != e.X || pointOld.Y != e.Y)
					{
						bool bShowToolTip = true;

						// 状態アイコン、LINK
						if ((e.X >= imgWidth && e.X < imgWidth + 150) || (e.X >= imgWidth + lanWidth - 25 && e.X < imgWidth + lanWidth))
						{
							// ヘッダーよりも下か？
							if (e.Y >= imgHeight)
							{
								// Rows are taken as 25 pixels high below the header: with a
								// 30-pixel header, e.Y = 80 and first shown row 3, the row is (50
								// / 25) + 3 = 5.
								iPosY = ((e.Y - imgHeight) / 25) + start_row;
								// A row past the end of the selected projector list shows no
								// tooltip.
								if (this._BRIRORENMainControl.SelectedProjInfoList.Count - 1 < iPosY )
								{
									bShowToolTip = false;
								}
								else if (end_row == this._BRIRORENMainControl.SelectedProjInfoList.Count )
								{
									// When the grid has exactly as many rows as the list, the grid
									// row number is used as the list position, and it is kept in
									// iPosOld so it can be deselected later.
									DataGridView_ProjectorInfo.Rows[iPosY].Selected = true;
									iPos = iPosY;
									iPosOld = iPosY;
								}
								else if ( end_row - 1 < iPosY )
								{
									bShowToolTip = false;
								}
								else
								{
									// Otherwise the row is selected and its projector is looked up
									// by Index in the selected list; if none matches, iPos stays
									// 0.
									DataGridView_ProjectorInfo.Rows[iPosY].Selected = true;
									//SelectedRows の0はWM選択の先頭を示しているため使わない
									ClsProjectorInfo projinfo1 = DataGridView_ProjectorInfo.GetSelectedProjInfo();

									for (int j = 0; j < this._BRIRORENMainControl.SelectedProjInfoList.Count; j++)
									{
										ClsProjectorInfo projinfo2 = this._BRIRORENMainControl.SelectedProjInfoList[j];
										if (projinfo1 != null && projinfo2 != null && projinfo1.Index == projinfo2.Index)
										{
											iPos = j;
											break;
										}
									}
								}

								if (bShowToolTip)
								{
									// The projector is read from the Tag of grid row iPos; a null
									// result from the text lookup turns the tooltip off.
									ClsProjectorInfo projinfo = (ClsProjectorInfo)DataGridView_ProjectorInfo.Rows[iPos].Tag;
									strToolTip = GetProjectorInfoToolTip(projinfo, e.X, imgWidth, lanWidth);
									bShowToolTip = (strToolTip != null);
								}
							}
						}

						if (bShowToolTip)
						{
							// When the pointer is in the header or past the computed bottom of the
							// rows, the row kept in iPosOld is deselected, provided that index is
							// still within the grid.
							if (((e.Y < imgHeight) || (e.Y > imgHeight * end_row + imgHeight))
								&& (this.DataGridView_ProjectorInfo.Rows.Count > iPosOld && end_row >= iPosOld))
							{
								// With one row and the grid scrolled to the top, a leftover
								// iPosOld is reset to 0 so the only existing row is the one
								// deselected.
								if (iPosOld != 0 && end_row == 1
									&& start_row == 0 )
								{
									iPosOld = 0 ;
								}


								// プロジェクター情報(プロジェクタ状態リフレッシュ)グリッドの行選択を解除する
								this.DataGridView_ProjectorInfo.Rows[iPosOld].Selected = false;
							}

							//ToolTip を表示
							ToolTip1.Show(
								strToolTip,
								this,
								e.X + width + 50,
								e.Y + 130,
								3000 // 3秒間表示
								);
						}
					}
				}
				#endregion

				// The last pointer position is stored only when no early return was taken.
				pointOld.X = e.X;
				pointOld.Y = e.Y;
			}
			catch
			{
				// ここにクルという事は座標ずれているどころか、フォーム外に外出て、
				// カーソルが動いた状態の時だけなので封じる。
			}
		}

		/// <summary>
		/// マウス位置のアイコンに対応するツールチップ文字列を取得する
		/// </summary>
		/// <returns>ツールチップを表示しない場合はnull</returns>
		private string GetProjectorInfoToolTip(ClsProjectorInfo projinfo, int posX, int imgWidth, int lanWidth)
		{
			// The icon band is chosen from posX in 25-pixel steps after imgWidth: with imgWidth 40
			// and posX 100, the tests against 65 and 90 fail and 100 <= 115 selects the Lamp band.
			string strToolTip = "";

			// power
			if (posX <= imgWidth + 25)
			{
				// Power state is checked first; InfoStatus is looked at only when PowerInfo
				// matches none of the four listed states.
				if (projinfo.PowerInfo == EnmPowerInfos.POWER_OFF)
				{
					strToolTip = "Power Off";
				}
				else if (projinfo.PowerInfo == EnmPowerInfos.POWER_ON)
				{
					strToolTip = "Power On";
				}
				else if (projinfo.PowerInfo == EnmPowerInfos.POWER_COOLING)
				{
					strToolTip = "Power Cooling";
				}
				else if (projinfo.PowerInfo == EnmPowerInfos.POWER_WARMUP)
				{
					strToolTip = "Power Warm Up";
				}
				else if (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
				{
					strToolTip = "No Information";
				}
				else if (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
				{
					strToolTip = "Network Error";
				}
				else if (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
				{
					strToolTip = "Model Different";
				}
				else
				{
					strToolTip = "No Information";
				}
			}

			// shutter
			else if (posX <= imgWidth + 50)
			{
				// No tooltip when mute data is missing, the information status is any error, or
				// the mute text contains "ERR".
				if ((projinfo.AVMuteInfo == null)
					|| (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
					|| (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
					|| (projinfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
					|| (0 <= projinfo.AVMuteInfo.IndexOf("ERR")))
				{
					return null;
				}

				// Both the code form ("11", "21", "31") and the text form of each mute state give
				// the same tooltip.
				if ((projinfo.AVMuteInfo == @"11") || (projinfo.AVMuteInfo == @"VIDEO ON"))
					strToolTip = "Shutter CLOSE(VIDEO Mute ON)";
				else if ((projinfo.AVMuteInfo == @"21" || projinfo.AVMuteInfo == "AUDIO ON"))
					strToolTip = "Shutter OPEN(AUDIO Mute ON)";
				else if ((projinfo.AVMuteInfo == @"31" || projinfo.AVMuteInfo == "AUDIO+VIDEO ON"))
					strToolTip = "Shutter CLOSE(VIDEO+AUDIO Mute ON)";
				else if (projinfo.AVMuteInfo == "OPEN(OFF)")
					strToolTip = "Shutter Open";
				else if (projinfo.AVMuteInfo == "CLOSE(ON)")
					strToolTip = "Shutter Close";
				else if (projinfo.AVMuteInfo == "---")
					strToolTip = "No Information";
				else
				{
					// Any unlisted mute value means mute off, unless power information is NO_INFO,
					// in which case no tooltip is shown.
					if (projinfo.PowerInfo == EnmPowerInfos.NO_INFO)
					{
						return null;
					}
					strToolTip = "Shutter OPEN(Mute Off)";
				}
			}

			// Lamp
			else if (posX <= imgWidth + 75)
			{
				// The ErrorInfo bands read characters 0 to 5, so ErrorInfo must hold at least six
				// characters; in each, '1' is a warning, '2' an error and '3' information.
				if ((projinfo.ErrorInfo == null)
					|| (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
					|| (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
					|| (projinfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
					|| (0 <= projinfo.ErrorInfo.IndexOf("ERR")))
				{
					return null;
				}

				// Lamp時間
				if (projinfo.ErrorInfo[1] == '1')
					strToolTip = "Lamp Warning";		// Warning
				else if (projinfo.ErrorInfo[1] == '2')
					strToolTip = "Lamp Error";		// Error

				// Filter時間
				else if (projinfo.ErrorInfo[4] == '1')
					strToolTip = "Filter Warning";		// Warning
				else if (projinfo.ErrorInfo[4] == '2')
					strToolTip = "Filter Error";		// Error

				// Temp情報
				else if (projinfo.ErrorInfo[2] == '1')
					strToolTip = "Temp. Warning";		// Warning
				else if (projinfo.ErrorInfo[2] == '2')
					strToolTip = "Temp. Error";		// Error

				// Other 情報
				else if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
					strToolTip = "Other Warning";		// Warning
				else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
					strToolTip = "Other Error";		// Error
				else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
					strToolTip = "Other Information";		// Information

				// Normal
				else
					return null;
			}

			// Temp
			else if (posX <= imgWidth + 100)
			{
				if ((projinfo.ErrorInfo == null)
					|| (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
					|| (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
					|| (projinfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
					|| (0 <= projinfo.ErrorInfo.IndexOf("ERR")))
				{
					return null;
				}

				// Lamp情報
				if ((projinfo.ErrorInfo[1] == '1') || (projinfo.ErrorInfo[1] == '2'))
				{
					// Filter情報
					if (projinfo.ErrorInfo[4] == '1')
						strToolTip = "Filter Warning";		// Warning
					else if (projinfo.ErrorInfo[4] == '2')
						strToolTip = "Filter Error";		// Error

					// Temp情報
					else if (projinfo.ErrorInfo[2] == '1')
						strToolTip = "Temp. Warning";		// Warning
					else if (projinfo.ErrorInfo[2] == '2')
						strToolTip = "Temp. Error";		// Error

					// Other 情報
					else if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}

				// Filter情報
				else if ((projinfo.ErrorInfo[4] == '1') || (projinfo.ErrorInfo[4] == '2'))
				{
					// Temp情報
					if (projinfo.ErrorInfo[2] == '1')
						strToolTip = "Temp. Warning";		// Warning
					else if (projinfo.ErrorInfo[2] == '2')
						strToolTip = "Temp. Error";		// Error

					// Other 情報
					else if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}
					// Temp情報
				else if ((projinfo.ErrorInfo[2] == '1') || (projinfo.ErrorInfo[2] == '2'))
				{
					// Other 情報
					if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}

				// Normal
				else
					return null;
			}

			// Others
			else if (posX <= imgWidth + 125)
			{
				if ((projinfo.ErrorInfo == null)
					|| (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
					|| (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
					|| (projinfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
					|| (0 <= projinfo.ErrorInfo.IndexOf("ERR")))
				{
					return null;
				}

				// Lamp, Filter情報
				if (((projinfo.ErrorInfo[1] == '1') || (projinfo.ErrorInfo[1] == '2'))
					&& ((projinfo.ErrorInfo[4] == '1') || (projinfo.ErrorInfo[4] == '2')))
				{
					// Temp情報
					if (projinfo.ErrorInfo[2] == '1')
						strToolTip = "Temp. Warning";		// Warning
					else if (projinfo.ErrorInfo[2] == '2')
						strToolTip = "Temp. Error";		// Error

					// Other 情報
					else if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}

				// Filter, Temp情報
				else if (((projinfo.ErrorInfo[4] == '1') || (projinfo.ErrorInfo[4] == '2'))
					&& ((projinfo.ErrorInfo[2] == '1') || (projinfo.ErrorInfo[2] == '2')))
				{
					// Other 情報
					if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}
				// Normal
				else
					return null;
			}

			// Total
			else if (posX <= imgWidth + 150)
			{
				// Besides the usual checks, an empty ErrorInfo also gives null here.
				if ((projinfo.ErrorInfo == null)
					|| (projinfo.InfoStatus == EnuInfoStatus.NO_INFO)
					|| (projinfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
					|| (projinfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
					|| (projinfo.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
					|| (0 <= projinfo.ErrorInfo.IndexOf("ERR"))
					|| (projinfo.ErrorInfo == null)
					|| (!(projinfo.ErrorInfo != string.Empty)))
				{
					return null;
				}

				// Lamp情報
				if (((projinfo.ErrorInfo[1] == '1') || (projinfo.ErrorInfo[1] == '2'))
					&& ((projinfo.ErrorInfo[4] == '1') || (projinfo.ErrorInfo[4] == '2'))
					&& ((projinfo.ErrorInfo[2] == '1') || (projinfo.ErrorInfo[2] == '2')))
				{
					// Other 情報
					if ((projinfo.ErrorInfo[0] == '1') || (projinfo.ErrorInfo[3] == '1') || (projinfo.ErrorInfo[5] == '1'))
						strToolTip = "Other Warning";		// Warning
					else if ((projinfo.ErrorInfo[0] == '2') || (projinfo.ErrorInfo[3] == '2') || (projinfo.ErrorInfo[5] == '2'))
						strToolTip = "Other Error";		// Error
					else if ((projinfo.ErrorInfo[0] == '3') || (projinfo.ErrorInfo[3] == '3') || (projinfo.ErrorInfo[5] == '3'))
						strToolTip = "Other Information";		// Information
				}
			}

			// LINK
			else if (posX >= imgWidth + lanWidth - 25 && posX < imgWidth + lanWidth)
			{
				// The link zone is the last 25 pixels of column 1 and needs EWS registration
				// support on the projector.
				if (projinfo.EWSRigistSupport == false)
				{
					return null;
				}
				// Only the first license entry is checked: it counts as set when its start or end
				// date differs from a default DateTime.
				List<LicenseStatusInfo> outLicense = this._BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
				// 早期警戒WebAPICall追加
				if (outLicense.Count > 0)
				{
					DateTime chkDateTime = new DateTime();
					if (outLicense[0].StartDate != chkDateTime || outLicense[0].EndDate != chkDateTime)
					{
						// The link text is shown only when the projector has an early warning
						// status other than None; in every other case the empty string is
						// returned.
						if (projinfo.EalyWarningStatus != EnuEarlyWarningStatus.None)
						{
							strToolTip = "Link to Early Warning";		// ブラウザ起動
						}
					}
				}
			}

			return strToolTip;
		}

    }	// public partial class FrmBRIRORENMain
}	// namespace BRIROREN

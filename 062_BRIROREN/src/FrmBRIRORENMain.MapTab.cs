/*
 * Handles a click on the map tab strip, where each tab stands for a map group whose ID string sits
 * in the tab's Tag, with "20000" used whenever that Tag is null or empty. Clicking a tab that has
 * no matching map-tree node, other than the first tab, creates a new group through
 * _BRIRORENMainControl, swaps the clicked tab for one named after that group and appends a "+"
 * tab. Otherwise the tab's background, icons and device grid are rebuilt from lstMapSetting and
 * the data control, and the tree selection, mapTargetNode and targetDropPath follow the tab. Both
 * paths then list devices of every descendant group in dataGridView_MapDeviceInfo and set the
 * enabled state and colours of the control, schedule and delete buttons from that grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using BRIROREN.AppCommunicator;
using BRIROREN.View;
using Privatra.Windows.Forms;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
	public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
	{
		/// <summary>
		/// Runs on every click, including one on the tab already selected; iSelectTabPage is left
		/// holding the index that the rest of the method reads and writes through.
		/// </summary>
		private void TabControl_Map_Click(object sender, EventArgs e)
		{
			TabControl tab = (TabControl)sender;
			bool newTabFlag = false;
			iSelectTabPage = (tab).SelectedIndex;
			// The tab's Tag is the key SearchNode uses to find the group in the map tree; a null
			// result means the tab has no group there yet.
			TreeNode tmpNode = SearchNode(TreeView_Map.Nodes, (string)tab.TabPages[iSelectTabPage].Tag);
			if (tmpNode != null)
			{
				targetDropPath = tmpNode.FullPath;
			}
			else
			{
				// Tab 0 falls back to the root node instead, so only later tabs without a node are
				// treated as a request for a new group.
				if (iSelectTabPage != 0)
				{
					newTabFlag = true;
				}
				else
				{
					tmpNode = TreeView_Map.Nodes[0];
				}
			}

			// Clearing first lets iTabRowCnt, the next row index, start at 0 and match the row
			// each Rows.Add creates further down.
			dataGridView_MapDeviceInfo.Rows.Clear();
			int iTabRowCnt = 0;

			if (newTabFlag == true)
			{
				_BRIRORENMainControl.CreateNewGroup(TreeView_Main, TreeView_Main.Nodes[0], TreeView_Map, TreeView_Map.Nodes[0], _ewsRegistInfo);
				string sNewGroupName = _BRIRORENMainControl.GetGroupName();
				// An empty name counts as a cancelled creation: selection goes back to the first
				// tab and the method returns before the grid or buttons are touched, leaving the
				// grid empty.
				if (sNewGroupName == string.Empty)
				{
					iSelectTabPage = 0;
					TabControl_Map.SelectedIndex = 0;
					return;
				}
				TabPage oldTP = TabControl_Map.SelectedTab;
				// The clicked page is removed and the new page is appended, so when the clicked
				// tab was the last one the new page takes over its index, which the SelectedIndex
				// assignment below relies on.
				TabControl_Map.TabPages.Remove(oldTP);
				TabPage newTP = new TabPage(sNewGroupName);
				newTP.Location = new System.Drawing.Point(TabControl_Map.TabPages[0].Location.X, TabControl_Map.TabPages[0].Location.Y);
				newTP.TabIndex = TabControl_Map.TabCount + 1;
				newTP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
				newTP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				newTP.Padding = new System.Windows.Forms.Padding(3);
				newTP.UseVisualStyleBackColor = true;
				newTP.MouseDown += new MouseEventHandler(this.TabPage_Map_MouseDown);
				newTP.MouseEnter += new EventHandler(this.TabPage_Map_MouseEnter);
				newTP.MouseHover += new EventHandler(this.TabPage_Map_MouseHover);
				newTP.MouseMove += new MouseEventHandler(this.TabPage_Map_MouseMove);
				newTP.MouseUp += new MouseEventHandler(this.TabPage_Map_MouseUp);
				TabControl_Map.TabPages.Add(newTP);
				TabControl_Map.SelectedTab = newTP;
				TabControl_Map.SelectedIndex = iSelectTabPage;

				// Clicking this Tag-less tab later lands in the new-group branch again, since it
				// matches no tree node and is not tab 0.
				TabControl_Map.TabPages.Add("+");

				// The group ID falls back to 20000 for a null or empty Tag, and the resolved ID is
				// written back into the Tag so the SearchNode call and loops below see the same
				// value.
				int iMapGrpID2 = 20000;
				if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) && ((string)(TabControl_Map.TabPages[iSelectTabPage].Tag)) != string.Empty)
				{
					iMapGrpID2 = int.Parse(((string)(TabControl_Map.TabPages[iSelectTabPage].Tag)));
				}

				ClsGroupInfo tagGroupInfo2 = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(iMapGrpID2.ToString());
				TabControl_Map.TabPages[iSelectTabPage].Tag = iMapGrpID2.ToString();
				if ((tagGroupInfo2 != null) && (tagGroupInfo2.MapGroupImagePath != "") && (tagGroupInfo2.MapGroupImagePath != null))
				{
					if (File.Exists(tagGroupInfo2.MapGroupImagePath))
					{
						// The old background is disposed before replacement so its GDI resources
						// are released now rather than at finalization.
						if (TabControl_Map.TabPages[iSelectTabPage].BackgroundImage != null)
						{
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImage.Dispose();
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = null;
						}
						// Image.FromStream expects its stream to stay open for the image's
						// lifetime, so the image is copied into a Bitmap before the using block
						// closes the stream.
						using (Stream reader = new FileStream(tagGroupInfo2.MapGroupImagePath, FileMode.Open, FileAccess.Read))
						{
							Image previewImg = null;
							using (Image srcImg = Image.FromStream(reader)) previewImg = new Bitmap(srcImg);
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = previewImg;
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImageLayout = ImageLayout.Zoom;
						}
					}
				}
				// Only icons whose MapGroupID equals the tab's ID are placed on the page; this
				// path neither refreshes icon views nor fills grid rows for them, unlike the
				// existing-tab path.
				foreach (MapImageView m in lstMapSetting)
				{
					// An icon whose Tag is a ClsProjectorInfo is a device, even with CategoryStatus 3
					// (a device with no model name); every other icon is a group with a ClsGroupInfo Tag.
					if (m.Tag is ClsProjectorInfo)
					{
						ClsProjectorInfo projInfo = (ClsProjectorInfo)m.Tag;
						string selectMapGrpID = "20000";
						if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
							((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty))
						{
							selectMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
						}
						if (selectMapGrpID == projInfo.MapGroupID)
						{
							TabControl_Map.TabPages[iSelectTabPage].Controls.Add(m);
						}
					}
					else
					{
						ClsGroupInfo groupInfo = (ClsGroupInfo)m.Tag;
						string selectMapGrpID = "20000";
						if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
							((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty))
						{
							selectMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
						}
						if (selectMapGrpID == groupInfo.MapGroupID)
						{
							TabControl_Map.TabPages[iSelectTabPage].Controls.Add(m);
						}
					}
				}

				// The node is looked up again with the Tag as just rewritten; with no match the
				// root is used so SelectedNode is set before its FullPath is read.
				tmpNode = SearchNode(TreeView_Map.Nodes, (string)tab.TabPages[iSelectTabPage].Tag);
				if (tmpNode == null)
				{
					tmpNode = TreeView_Map.Nodes[0];
				}
				TreeView_Map.SelectedNode = tmpNode;
				mapTargetNode = tmpNode;

				targetDropPath = TreeView_Map.SelectedNode.FullPath;
			}
			else
			{
				// Here tmpNode is either the node found for the Tag or the root for tab 0, and the
				// whole tree is expanded so the selection is visible.
				TreeView_Map.SelectedNode = tmpNode;
                TreeView_Map.ExpandAll();
				mapTargetNode = tmpNode;

				targetDropPath = TreeView_Map.SelectedNode.FullPath;

				// Same 20000 fallback as above, but the Tag itself is not rewritten on this path.
				int iMapGrpID = 20000;
				if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
					((string)(TabControl_Map.TabPages[iSelectTabPage].Tag)) != string.Empty)
				{
					iMapGrpID = int.Parse((string)(TabControl_Map.TabPages[iSelectTabPage].Tag));
				}

				ClsGroupInfo tagGroupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(iMapGrpID.ToString());

				// With no group info for the ID, the image, icons and same-tab grid rows are left
				// unchanged; only the descendant pass below still runs.
				if (tagGroupInfo != null)
				{
					// An empty path clears the background, while a set path whose file does not
					// exist leaves the previous image in place.
					if (tagGroupInfo.MapGroupImagePath != string.Empty && tagGroupInfo.MapGroupImagePath != null)
					{
						if (File.Exists(tagGroupInfo.MapGroupImagePath))
						{
							if (TabControl_Map.TabPages[iSelectTabPage].BackgroundImage != null)
							{
								TabControl_Map.TabPages[iSelectTabPage].BackgroundImage.Dispose();
								TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = null;
							}
							using (Stream reader = new FileStream(tagGroupInfo.MapGroupImagePath, FileMode.Open, FileAccess.Read))
							{
								Image previewImg = null;
								using (Image srcImg = Image.FromStream(reader)) previewImg = new Bitmap(srcImg);
								TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = previewImg;
								TabControl_Map.TabPages[iSelectTabPage].BackgroundImageLayout = ImageLayout.Zoom;
							}
						}
					}
					else
					{
						if (TabControl_Map.TabPages[iSelectTabPage].BackgroundImage != null)
						{
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImage.Dispose();
							TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = null;
						}
					}
					dataGridView_MapDeviceInfo.Rows.Clear();
					iTabRowCnt = 0;
					foreach (MapImageView m in lstMapSetting)
					{
						if (m.Tag is ClsProjectorInfo)
						{
							ClsProjectorInfo projInfo = (ClsProjectorInfo)m.Tag;
							string setMapGroupId = string.Empty;
							// A device with no MapGroupID is matched by its ParentGroupIndex
							// instead; e.g. MapGroupID "" and ParentGroupIndex "20000" puts the
							// device on the tab whose ID is 20000.
							if (projInfo.MapGroupID != string.Empty)
							{
								setMapGroupId = projInfo.MapGroupID;
							}
							else
							{
								setMapGroupId = projInfo.ParentGroupIndex;
							}
							string selectMapGrpID = "20000";
							if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
								((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty))
							{
								selectMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
							}
							if (selectMapGrpID == setMapGroupId)
							{
								// CategoryStatus is refreshed from the model table before
								// SetMapImageView builds the icon; a model name missing from the
								// table keeps the stored status.
								ClsBRIRORENModelInfo brirorenModelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
								if(brirorenModelInfo != null)
								{
									projInfo.CategoryStatus = (int)brirorenModelInfo.CategoryStatus;
								}
								m.SetMapImageView(projInfo, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
								TabControl_Map.TabPages[iSelectTabPage].Controls.Add(m);

								// Duplicate check by projector Index; the scan stops at the first
								// row whose Tag is null, so only rows filled by this method take
								// part in the comparison.
								bool iEquals = false;
								for (int selRows = 0; selRows < dataGridView_MapDeviceInfo.Rows.Count; selRows++)
								{
									ClsProjectorInfo dataGridViewInfo = (ClsProjectorInfo)(dataGridView_MapDeviceInfo[0, selRows].Tag);

									if (dataGridViewInfo == null)
									{
										break;
									}

									if (dataGridViewInfo.Index == projInfo.Index)
									{
										iEquals = true;
										break;
									}
								}
								if (iEquals == false)
								{
									// Rows.Add appends one empty row, and iTabRowCnt equals its
									// index because every row added in this method increments the
									// counter right after filling it.
									dataGridView_MapDeviceInfo.Rows.Add();
									dataGridView_MapDeviceInfo[0, iTabRowCnt].Value = projInfo.MapDeviceSelect;
									dataGridView_MapDeviceInfo[1, iTabRowCnt].Value = projInfo.Name;
									dataGridView_MapDeviceInfo[2, iTabRowCnt].Value = GetProjectorStatusImage(projInfo);
									dataGridView_MapDeviceInfo[3, iTabRowCnt].Value = projInfo.IPAddressStr;
									dataGridView_MapDeviceInfo[4, iTabRowCnt].Value = projInfo.ModelName;
									dataGridView_MapDeviceInfo[0, iTabRowCnt].Tag = projInfo;
									iTabRowCnt++;
								}
							}
						}
						else
						{
							ClsGroupInfo groupInfo = (ClsGroupInfo)m.Tag;
							string setMapGroupId = string.Empty;
							// A group falls back to ParentGroupIndex, then to null; null never
							// equals selectMapGrpID, which is "20000" or a non-empty Tag, so such
							// an icon is never placed.
							if (groupInfo.MapGroupID != string.Empty)
							{
								setMapGroupId = groupInfo.MapGroupID;
							}
							else if (groupInfo.ParentGroupIndex != null)
							{
								setMapGroupId = groupInfo.ParentGroupIndex;
							}
							else
							{
								setMapGroupId = null;
							}

							string selectMapGrpID = "20000";
							if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
								((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty))
							{
								selectMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
							}
							if (selectMapGrpID == setMapGroupId)
							{
								m.SetMapGroupImageView(groupInfo, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
								TabControl_Map.TabPages[iSelectTabPage].Controls.Add(m);
								// The check icon is derived from the devices of the icon's group
								// that have a MapGroupID: 2 when all are selected, 1 when some but
								// not all are, 0 otherwise; e.g. 3 placed with 3 selected gives 2,
								// 3 placed with 1 selected gives 1, none placed gives 0.
								if (!string.IsNullOrEmpty(tagGroupInfo.Index))
								{
									int iSubChildMapGrpCount = 0;
									int iSubCheckChildMapGrpCount = 0;
									foreach (var item2 in _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupInfo.Index))
									{
										if (item2.MapGroupID != string.Empty)
										{
											iSubChildMapGrpCount++;
											if (item2.MapDeviceSelect == true)
											{
												iSubCheckChildMapGrpCount++;
											}
										}
									}

									if (iSubChildMapGrpCount > 0 && iSubChildMapGrpCount == iSubCheckChildMapGrpCount)
									{
										m.CheckImageIcon(2);
									}
									else if (iSubChildMapGrpCount > 0 && iSubCheckChildMapGrpCount > 0 && iSubChildMapGrpCount > iSubCheckChildMapGrpCount)
									{
										m.CheckImageIcon(1);
									}
									else
									{
										m.CheckImageIcon(0);
									}
								}
							}
						}
					}
				}
			}

			// Only group icons with a ClsGroupInfo Tag enter the descendant search, which is what
			// makes the casts below hold.
			List<MapImageView> mapList = new List<MapImageView>();
			foreach (MapImageView mapImg in lstMapSetting) {
				if (mapImg.CategoryStatus == (int)EnuCategoryStatus.Group && mapImg.Tag is ClsGroupInfo) {
					mapList.Add(mapImg);
				}
			}
			// Starts from the tab's group ID and gathers every descendant group index: a group is
			// added when its ParentGroupIndex is already listed. The inner loop rereads Count, so
			// new entries are scanned in the same pass, and the outer loop repeats that pass once
			// per group icon. E.g. tab "20000", group A with parent "20000", B with parent A gives
			// [20000, A, B].
			List<string> mapGroupHistoryList = new List<string>();
			string selectTabSpecifyMapGrpID = "20000";
			if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
				((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty)) {
				selectTabSpecifyMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
			}
			mapGroupHistoryList.Add(selectTabSpecifyMapGrpID);
			foreach (MapImageView groupMapImg in mapList) {
				for (int i = 0; i < mapGroupHistoryList.Count; i++) {
					foreach (MapImageView groupMapImgSub in mapList) {
						ClsGroupInfo groupInfo2 = (ClsGroupInfo)groupMapImgSub.Tag;
						if (mapGroupHistoryList[i] == groupInfo2.ParentGroupIndex) {
							// Contains keeps each index once, so the list can hold at most one
							// entry per group icon even if parents form a cycle.
							if (!mapGroupHistoryList.Contains(groupInfo2.Index)) {
								mapGroupHistoryList.Add(groupInfo2.Index);
							}
						}
					}
				}
			}
			if (mapGroupHistoryList.Count > 0) {
				foreach (string groupIndex in mapGroupHistoryList) {
					string selectMapGrpID = "20000";
					if (((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != null) &&
						((string)(TabControl_Map.TabPages[iSelectTabPage].Tag) != string.Empty)) {
						selectMapGrpID = (string)(TabControl_Map.TabPages[iSelectTabPage].Tag);
					}
					// The tab's own group is skipped here; rows for its devices come only from the
					// icon loop of the existing-tab path.
					if (groupIndex == selectMapGrpID) {
						continue;
					}
					List<ClsProjectorInfo> lstProjectorInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupIndex);
					foreach (ClsProjectorInfo projInfo in lstProjectorInfo) {
						// Only devices with a MapGroupID are listed, using the same duplicate
						// check and row filling as the icon loop.
						if (projInfo.MapGroupID != string.Empty) {
							bool iEquals = false;
							for (int selRows = 0; selRows < dataGridView_MapDeviceInfo.Rows.Count; selRows++) {
								ClsProjectorInfo dataGridViewInfo = (ClsProjectorInfo)(dataGridView_MapDeviceInfo[0, selRows].Tag);
								if (dataGridViewInfo == null) {
									break;
								}
								if (dataGridViewInfo.Index == projInfo.Index) {
									iEquals = true;
									break;
								}
							}
							if (iEquals == false) {
								dataGridView_MapDeviceInfo.Rows.Add();
								dataGridView_MapDeviceInfo[0, iTabRowCnt].Value = projInfo.MapDeviceSelect;
								dataGridView_MapDeviceInfo[1, iTabRowCnt].Value = projInfo.Name;
								dataGridView_MapDeviceInfo[2, iTabRowCnt].Value = GetProjectorStatusImage(projInfo);
								dataGridView_MapDeviceInfo[3, iTabRowCnt].Value = projInfo.IPAddressStr;
								dataGridView_MapDeviceInfo[4, iTabRowCnt].Value = projInfo.ModelName;
								dataGridView_MapDeviceInfo[0, iTabRowCnt].Tag = projInfo;
								iTabRowCnt++;
							}
						}
					}
				}
			}
			// With an empty grid, control and schedule are disabled and greyed; delete is disabled
			// only when the page holds exactly one child control and is enabled otherwise.
			if (dataGridView_MapDeviceInfo.Rows.Count == 0)
			{
				btnMapSelectDeviceControl.Enabled = false;
				btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
				btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;
				btnMapSelectDeviceSchedule.Enabled = false;
				btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
				btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;
				//MapGroupDeleteButtonChange
				if (TabControl_Map.TabPages[iSelectTabPage].Controls.Count == 1)
				{
					btnMapSelectDiviceDelete.Enabled = false;
					btnMapSelectDiviceDelete.BackColor = System.Drawing.SystemColors.Control;
					btnMapSelectDiviceDelete.ForeColor = System.Drawing.Color.DimGray;
				}
				else
				{
					btnMapSelectDiviceDelete.Enabled = true;
					btnMapSelectDiviceDelete.BackColor = System.Drawing.Color.Black;
					btnMapSelectDiviceDelete.ForeColor = System.Drawing.Color.White;
				}
			}
			else
			{
				btnMapSelectDiviceDelete.Enabled = true;
				btnMapSelectDiviceDelete.BackColor = System.Drawing.Color.Black;
				btnMapSelectDiviceDelete.ForeColor = System.Drawing.Color.White;
				// With rows present, delete is always enabled, and control and schedule are
				// enabled only if at least one row's first column (MapDeviceSelect) is true; e.g.
				// 4 rows with none checked disables both.
				int iMapSelectCnt = 0;
				for (int i = 0; i < dataGridView_MapDeviceInfo.Rows.Count; i++)
				{
					if ((bool)dataGridView_MapDeviceInfo[0, i].Value == true)
					{
						iMapSelectCnt++;
					}
				}
				if (iMapSelectCnt == 0)
				{
					btnMapSelectDeviceControl.Enabled = false;
					btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
					btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;
					btnMapSelectDeviceSchedule.Enabled = false;
					btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
					btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;
				}
				else
				{
					btnMapSelectDeviceControl.Enabled = true;
					btnMapSelectDeviceControl.BackColor = System.Drawing.Color.Black;
					btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.White;
					btnMapSelectDeviceSchedule.Enabled = true;
					btnMapSelectDeviceSchedule.BackColor = System.Drawing.Color.Black;
					btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.White;
				}
			}
		}
	}
}

/*
 * Handles four areas of the main form: moving a group node in the map tree, clearing a map tab's
 * background image, the paged camera tile view and the paged LAN preview view. The camera and LAN
 * preview parts build lists of tile controls (lstCameraImage, lstLANPreviewImage) from
 * ProjectorInfo data. They lay the tiles out in a grid whose page size is the horizontal count
 * times the vertical count, and they match tiles to tree nodes by comparing the node Tag string
 * with the data Index. Paging state lives in shared fields (_cameraViewPageNow,
 * _cameraViewStartNo, _cameraViewPageTotal and their LAN preview twins). Handlers set those fields
 * first and then call SetCameraViewPage or SetLANPreviewPage to refresh the page labels and
 * buttons. Image downloads are not done here; they are requested from _BRIRORENThread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Net;
using System.Text;
using TALTEREL.Controller;
using TALTEREL.Gui.Window;
using TALTEREL.AppCommunicator;
using BRIROREN.View;
using BRIROREN.Common;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        #region сЃљсЃЃсѓ»сѓ░сЃЕсѓдсЃ│сЃЅухљТъюуѓ║УђЁ
        /// <summary>
        /// Moves srcNode under the group node targetNode by adding a clone there and removing the
        /// original, then updates the data, rebuilds TreeView_Main and reports the move through
        /// PJAWServiceSender. A node with empty Text on either side, a drop onto its own parent, or
        /// a move that CheckMoveTreeNode rejects leaves everything unchanged.
        /// </summary>
        private void MoveMapToTreeNode(TreeNode srcNode, TreeNode targetNode)
        {
            //уЕ║сЃјсЃ╝сЃЅсЂ«тѕцт«џ
            if (srcNode.Text == string.Empty || targetNode.Text == string.Empty)
            {
                return;
            }

            //УЄфтѕєТюгУ║ФсЂ«сЃЮсѓИсѓисЃДсЃ│ТЅђт▒ъ(сѓ░сЃФсЃ╝сЃЌ)сЂФсЃАсЃ│сЃљсЃ╝уД╗тІЋТЎѓуёАтіЏтїќ
            if ((string)srcNode.Parent.Tag == (string)targetNode.Tag)
            {
                return;
            }
            // All tree and data changes below depend on this check; when it returns false the
            // method ends without touching the tree, the data or the service.
            if (_BRIRORENMainControl.CheckMoveTreeNode(srcNode, targetNode))
            {
                // The expansion state is read before cloning because the clone is a separate node;
                // it is reapplied to copyNode near the end so the moved subtree looks the same as
                // before.
                bool isExpanded = srcNode.IsExpanded;

                // TreeNode.Clone copies the node together with its child nodes, so the whole
                // subtree reaches the target group.
                TreeNode copyNode = (TreeNode)srcNode.Clone();
                targetNode.Nodes.Add(copyNode);

                // Receives the clone after it is attached, so copyNode's parent is already
                // targetNode when the tree image is changed.
                _BRIRORENMainControl.ChangeParentGroupTreeImageMoveNode(copyNode);

                // The map tree is sorted only after the clone is added, so the moved node takes
                // its sorted place among the target's children.
                _BRIRORENMainControl.SortTreeView_Map(TreeView_Map);
                _BRIRORENMainControl.BRIRORENDataControl.UpdateParentScheduleInvalidIndex((string)srcNode.Tag);

                //IDсѓњТќ░сЂЌсЂёсѓ░сЃФсЃ╝сЃЌсѓњУеГт«џ
                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateParentIndex((string)targetNode.Tag, (string)srcNode.Tag);

                // Takes the same argument order as UpdateParentIndex above (new parent tag, then
                // moved tag), so error-projector records follow the same parent change as the
                // projector data.
                UpdateErrorProjParentGroupName((string)targetNode.Tag, (string)srcNode.Tag);

                // Selecting and expanding the target makes the moved node visible to the user
                // right after the move.
                TreeView_Map.SelectedNode = targetNode;
                targetNode.Expand();
                if (isExpanded)
                {
                    copyNode.Expand();
                }
                // The original node is removed only after the copy is in place, sorted, selected
                // and expanded. The data updates above still read srcNode.Tag. It is removed from wherever it stands
                // (Mono's Nodes.Remove removes only a node of the top level).
                srcNode.Remove();

                // TreeView_Main is rebuilt from the updated data rather than patched. It is fully
                // expanded only for 100 projectors or fewer; at 101 it is left as MakeTreeView
                // builds it.
                _BRIRORENMainControl.MakeTreeView(TreeView_Main);
                if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count <= 100)
                {
                    TreeView_Main.ExpandAll();
                }

                Guid srcTreeID;
                Guid targetTreeID;
                // At this point srcNode is detached from the tree but still carries its Tag. The
                // IDs passed to the service are looked up from srcNode and targetNode, not from
                // copyNode.
                GetEWSTreeId(srcNode, targetNode, out srcTreeID, out targetTreeID);
                // The arguments are in target-then-source order.
                PJAWServiceSender.MoveNode(targetTreeID, srcTreeID);
            }
        }
        /// <summary>
        /// Depth-first, preorder search through the tree. It returns the first node whose Tag
        /// string equals target and null when none matches. A parent is tested before its children,
        /// so a matching ancestor wins over a matching descendant.
        /// </summary>
        private TreeNode SearchNode(TreeNodeCollection tree, string target)
        {
            foreach (TreeNode item in tree)
            {
                if ((string)item.Tag == target)
                {
                    return item;
                }
                if (item.Nodes != null)
                {
                    TreeNode ret = SearchNode(item.Nodes, target);
                    if (ret != null)
                    {
                        return ret;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the background image of the selected map tab and clears the MapGroupImagePath of
        /// the group bound to that tab. The image file is deleted only when no group still
        /// references it and it lies in the temporary MapImage folder. Any exception ends the
        /// handler silently because of the empty catch.
        /// </summary>
        private void btnMapUI_ImageClear_Click(object sender, EventArgs e)
        {
            try
            {
                iSelectTabPage = TabControl_Map.SelectedIndex;

                if (TabControl_Map.TabPages[iSelectTabPage].BackgroundImage != null)
                {
                    // Dispose releases the image's GDI+ resources before the tab drops its
                    // reference.
                    TabControl_Map.TabPages[iSelectTabPage].BackgroundImage.Dispose();
					
                    TabControl_Map.TabPages[iSelectTabPage].BackgroundImage = null;
                }

                // A tab without a Tag, or with an empty one, falls back to group index 20000. Any
                // other Tag is parsed as an integer, and a non-numeric tag throws into the catch.
                int groupIndex = 20000;
                if (TabControl_Map.TabPages[iSelectTabPage].Tag != null && (string)TabControl_Map.TabPages[iSelectTabPage].Tag != string.Empty)
                {
                    groupIndex = int.Parse((string)TabControl_Map.TabPages[iSelectTabPage].Tag);
                }
                // The lookup key is the parsed number turned back into a string, so a tag such as
                // "020001" is looked up as "20001".
                ClsGroupInfo targetGroup = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(groupIndex.ToString());
                string backupImagePath = string.Empty;
                // The old path is kept before the group's path is cleared, because the usage count
                // and the deletion below both need it.
                backupImagePath = targetGroup.MapGroupImagePath;
                targetGroup.MapGroupImagePath = string.Empty;
                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(targetGroup);

                // Counting runs after the target group was cleared and saved, so the count is
                // meant to cover other groups still showing the same image. An empty old path is
                // never counted, which leaves the count at 0.
                int mapGroupImageUseCount = 0;
                foreach (ClsGroupInfo item in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                {
                    if (backupImagePath != string.Empty && item.MapGroupImagePath == backupImagePath)
                    {
                        mapGroupImageUseCount++;
                    }
                }
                // Deletion needs three things: no remaining use, an existing file, and the temp
                // MapImage folder path appearing somewhere in the old path. Images stored
                // elsewhere are never deleted here.
                if (mapGroupImageUseCount == 0)
                {
                    string mapImagePath = System.IO.Path.Combine(_BRIRORENMainControl.BRIRORENDataControl.TempFolderPath, "MapImage");
                    if (System.IO.File.Exists(backupImagePath) &&
                        backupImagePath.IndexOf(mapImagePath) >= 0)
                    {
                        System.IO.File.Delete(backupImagePath);
                    }
                }
            }
            catch { }
        }
        #endregion

        #region сѓФсЃАсЃЕ - сѓесЃфсѓбуљєт▒ђтюФсЂ«сѓцсЃАсЃ╝сѓИ
        /// <summary>
        /// Jumps the camera view to the page holding the tile of the selected tree node. Example
        /// with 3 columns and 2 rows (6 per page): a match at list position 8 gives start 6 and
        /// page 2. When no tile matches, selectNodeNo stays 0 and page 1 is shown.
        /// </summary>
        private void TreeView_Camera_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The panel is emptied first. With no camera tiles at all, only the warning label is
            // put back.
            _pnlCameraImage.Controls.Clear();
            string selectNodeKey = (string)TreeView_Camera.SelectedNode.Tag;
            if (lstCameraImage.Count == 0)
            {
                lblNotRegistrationCameraWarning.Visible = true;
                _pnlCameraImage.Controls.Add(lblNotRegistrationCameraWarning);
                return;
            }
            lblNotRegistrationCameraWarning.Visible = false;
            int count = 0;
            int selectNodeNo = 0;
            foreach (CameraImageView cameraImgView in lstCameraImage)
            {
                // Each tile's Tag is the ClsGroupInfo attached in MakeTabViewCamera, and it is
                // matched by its Index string.
                if (((ClsGroupInfo)cameraImgView.Tag).Index == selectNodeKey)
                {
                    selectNodeNo = count;
                    break;
                }
                count++;
            }

            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            int selectNodeStartNo = (selectNodeNo / perPageMax) * perPageMax;
            // The tiles are placed first. The page number and start fields are then updated so
            // that SetCameraViewPage refreshes the labels and the up/down buttons from the new
            // values.
            SetCameraViewImage(selectNodeStartNo);
            _cameraViewPageNow = (selectNodeStartNo / perPageMax) + 1;
            _cameraViewStartNo = selectNodeStartNo;
            SetCameraViewPage();
        }
        
        /// <summary>
        /// Rebuilds lstCameraImage from GroupList: each group with a non-empty IPAddress and
        /// CategoryStatus Camera gets a new CameraImageView tile. It then puts the first page of
        /// tiles on the panel, highlights the selected group, asks the background thread for images
        /// and sets the web button.
        /// </summary>
        private void MakeTabViewCamera()
        {
            _pnlCameraImage.Controls.Clear();
            // The web button starts disabled. It is enabled at the end only if the selected
            // group's tile is among those shown.
            btnCameraWEB.Enabled = false;
            btnCameraWEB.BackColor = SystemColors.Control;
            btnCameraWEB.ForeColor = Color.DimGray;
            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            if (perPageMax > 0)
            {
                // Ceiling division: 7 tiles at 6 per page give 2 pages, and 0 tiles give 0, which
                // is raised to 1. A zero grid size is treated as one page with one tile per page.
                _cameraViewPageTotal = (int)Math.Ceiling((decimal)lstCameraImage.Count / perPageMax);
                if (_cameraViewPageTotal == 0)
                {
                    _cameraViewPageTotal = 1;
                }
            }
            else
            {
                _cameraViewPageTotal = 1;
                perPageMax = 1;
            }

            ImageList imgList = new ImageList();
            int COUNT = 0;
            lstCameraImage.Clear();
            for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
            {
                ClsGroupInfo target = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i];
                ListViewItem lv = new ListViewItem();
                imgList.ImageSize = new Size(160, 100);
                imgList.ColorDepth = ColorDepth.Depth32Bit;
                //сѓФсЃАсЃЕ тЪ║Тюгжџјт▒ц
                if (target.IPAddress != null &&
                    target.IPAddress.ToString() != string.Empty &&
                    target.CategoryStatus == (int)EnuCategoryStatus.Camera)
                {
                    COUNT++;
                    CameraImageView cameraPreview = new CameraImageView();
                    cameraPreview.SetCameraImageView(target, _BRIRORENMainControl.BRIRORENDataControl, true);

                    // Tile position on the panel: the column is Count mod columns with a 246 px
                    // pitch (226 px tile plus 20 px gap), and the row within the page is (Count
                    // mod perPageMax) / columns with a 230 px pitch. Example with 3 columns and 6
                    // per page: the 8th tile (Count 7) lands at (266, 20), top row of page 2.
                    int loc_X = 20 + (lstCameraImage.Count % _cameraViewHorizonMaxNum) * 246;
                    int loc_Y = 20 + ((lstCameraImage.Count % perPageMax) / _cameraViewHorizonMaxNum) * 230;
                    cameraPreview.Location = new Point(loc_X, loc_Y);
                    cameraPreview.Tag = target;
                    cameraPreview.CategoryStatus = target.CategoryStatus;
                    cameraPreview.Size = new Size(226, 208);
                    // Every rebuild makes new tiles, so each tile gets exactly one MouseDown
                    // subscription.
                    cameraPreview.MouseDown += new MouseEventHandler(cameraPreview_MouseDown);
                    lstCameraImage.Add(cameraPreview);
                }
            }
            // With no camera groups, only the warning is shown and the method returns before any
            // image request or web-button update.
            if (lstCameraImage.Count == 0)
            {
                lblNotRegistrationCameraWarning.Visible = true;
                _pnlCameraImage.Controls.Add(lblNotRegistrationCameraWarning);

                if (imgList != null)
                {
                    imgList.Dispose();
                }
                return;
            }
            lblNotRegistrationCameraWarning.Visible = false;

            string findID = (string)TreeView_Camera.SelectedNode.Tag;
            int cnt = 0;
            bool selectStatusCamera = false;
            foreach (CameraImageView img in lstCameraImage)
            {
                // Only the first perPageMax tiles are added, so a rebuild always shows page 1.
                // _cameraViewPageNow and _cameraViewStartNo are not changed here.
                if (cnt == perPageMax)
                {
                    break;
                }
                ClsGroupInfo target = (ClsGroupInfo)img.Tag;
                img.SelectGroupIndex(findID);
                if (findID == target.Index)
                {
                    img.ActiveSelect(true);
                    selectStatusCamera = true;
                }
                else
                {
                    img.ActiveSelect(false);
                }
                _pnlCameraImage.Controls.Add(img);
                cnt++;
            }

            // Image fetching runs on _BRIRORENThread; this call only triggers it.
            _BRIRORENThread.GetCameraImage(null);

            if (imgList != null)
            {
                imgList.Dispose();
            }

            //сѓФсЃАсЃЕ
            #region сѓФсЃАсЃЕ
            if (selectStatusCamera)
            {
                // Enabled only when the selected group's tile is on the page just shown; otherwise
                // the button is greyed out.
                btnCameraWEB.Enabled = true;
                btnCameraWEB.BackColor = Color.Black;
                btnCameraWEB.ForeColor = Color.White;
            }
            else
            {
                btnCameraWEB.Enabled = false;
                btnCameraWEB.BackColor = SystemColors.Control;
                btnCameraWEB.ForeColor = Color.DimGray;
            }
            #endregion
        }

        /// <summary>
        /// A left click on a tile makes it the only highlighted tile, selects the matching node in
        /// TreeView_Camera and enables the web button. Other mouse buttons are ignored.
        /// </summary>
        private void cameraPreview_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            //сѓфсЃќсѓИсѓДсѓ»сЃѕТЏ┤Тќ░
            CameraImageView cameraPreview = (CameraImageView)sender;
            ClsGroupInfo target = (ClsGroupInfo)cameraPreview.Tag;
            // BringToFront raises the clicked tile above its neighbours in the panel. The press
            // offset is kept in the shared diffPoint field.
            cameraPreview.BringToFront();

            Cursor.Current = Cursors.Default;
            diffPoint = e.Location;
            cameraPreview.Visible = true;

            // All highlights are cleared first. Then only the first tile with the same group Index
            // is highlighted, so at most one tile stays active.
            foreach (CameraImageView img in lstCameraImage)
            {
                img.ActiveSelect(false);
            }
            foreach (CameraImageView img in lstCameraImage)
            {
                ClsGroupInfo view = (ClsGroupInfo)img.Tag;
                if (target.Index == view.Index)
                {
                    img.ActiveSelect(true);
                    break;
                }
            }

            TreeNode selectNode = GetTreeNode(target.Index, TreeView_Camera.Nodes);
            
            if (selectNode != null)
            {
                // Setting SelectedNode to a different node raises AfterSelect, which runs
                // TreeView_Camera_AfterSelect and re-pages the view. When the node is already
                // selected, no event is raised. When GetTreeNode returns null, the tree selection
                // is left as it was.
                TreeView_Camera.SelectedNode = selectNode;
            }

            // Enabled here without checking the selection, because a tile was just clicked.
            btnCameraWEB.Enabled = true;
            btnCameraWEB.BackColor = Color.Black;
            btnCameraWEB.ForeColor = Color.White;
        }
        #endregion

        #region сѓФсЃАсЃЕсЃџсЃ╝сѓИь╝ЪТюгуџётГЌУЅ▓sЂ«Тїѕ
        /// <summary>
        /// Recomputes the page total and shows the current page and total. It then enables the next
        /// (down) and previous (up) buttons with matching images. With one page both are off; on
        /// page 1 only down is on; on a middle page both are on; on the last page only up is on.
        /// Any page outside 1..total turns both off. Example: total 3, page 2, both on.
        /// </summary>
        private void SetCameraViewPage()
        {
            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            if (perPageMax > 0)
            {
                _cameraViewPageTotal = (int)Math.Ceiling((decimal)lstCameraImage.Count / perPageMax);
                if (_cameraViewPageTotal == 0)
                {
                    _cameraViewPageTotal = 1;
                }
            }
            else
            {
                _cameraViewPageTotal = 1;
                perPageMax = 1;
            }
            lblCameraViewPageNow.Text = _cameraViewPageNow.ToString();
            lblCameraViewPageTotal.Text = _cameraViewPageTotal.ToString();

            if (_cameraViewPageTotal == 1)
            {
                //no updown button 
                btnCameraViewDown.Enabled = false; btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_d;
                btnCameraViewUp.Enabled = false; btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_d;
            }
            else
            {
                if (_cameraViewPageNow == 1)
                {
                    //only down button
                    btnCameraViewDown.Enabled = true; btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_n;
                    btnCameraViewUp.Enabled = false; btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_d;
                }
                else
                {
                    if (_cameraViewPageNow < _cameraViewPageTotal)
                    {
                        //up down button
                        btnCameraViewDown.Enabled = true; btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_n;
                        btnCameraViewUp.Enabled = true; btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_n;
                    }
                    else
                    {
                        if (_cameraViewPageNow == _cameraViewPageTotal)
                        {
                            //only up button
                            btnCameraViewDown.Enabled = false; btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_d;
                            btnCameraViewUp.Enabled = true; btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_n;
                        }
                        else
                        {
                            //Unexpected status
                            btnCameraViewDown.Enabled = false; btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_d;
                            btnCameraViewUp.Enabled = false; btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_d;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps back one page: the page number drops by one and the start moves back by one page
        /// size. A negative start is clamped to 0. A start still at or past the new page's end is
        /// reset to 0. Example with 6 per page: page 2, start 12 becomes page 1, start 6, and
        /// because 6 &gt;= 1*6 the start is reset to 0.
        /// </summary>
        private void btnCameraViewUp_Click(object sender, EventArgs e)
        {
            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            if (perPageMax == 0)
            {
                perPageMax = 1;
            }
            _cameraViewPageNow--;
            _cameraViewStartNo -= perPageMax;
            if (_cameraViewStartNo < 0)
            {
                _cameraViewStartNo = 0;
            }
            else
            {
                if (_cameraViewStartNo >= (_cameraViewPageNow * perPageMax))
                {
                    _cameraViewStartNo = 0;
                }
            }

            SetCameraViewImage(_cameraViewStartNo);
            SetCameraViewPage();
        }

        /// <summary>
        /// Steps forward one page. If the new start passes the tile count, the start step is
        /// undone, but the page number keeps its increment. Example: 7 tiles at 6 per page, page 1
        /// start 0 becomes page 2 start 6, because 6 is not greater than 7.
        /// </summary>
        private void btnCameraViewDown_Click(object sender, EventArgs e)
        {
            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            if (perPageMax == 0)
            {
                perPageMax = 1;
            }
            _cameraViewPageNow++;
            _cameraViewStartNo += perPageMax;
            if (_cameraViewStartNo > lstCameraImage.Count)
            {
                _cameraViewStartNo -= perPageMax;
            }
            SetCameraViewImage(_cameraViewStartNo);
            SetCameraViewPage();
        }

        /// <summary>
        /// Shows the tiles from startIndex up to startIndex + perPageMax - 1, highlights the
        /// selected group and sets the web button. It relies on TreeView_Camera having a selected
        /// node.
        /// </summary>
        private void SetCameraViewImage(int startIndex)
        {
            _pnlCameraImage.Controls.Clear();
            // Refresh repaints the now-empty panel at once, before the tiles of the new page are
            // added.
            _pnlCameraImage.Refresh();

            int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
            if (perPageMax == 0)
            {
                perPageMax = 1;
            }
            string findID = (string)TreeView_Camera.SelectedNode.Tag;
            if (lstCameraImage.Count == 0)
            {
                lblNotRegistrationCameraWarning.Visible = true;
                _pnlCameraImage.Controls.Add(lblNotRegistrationCameraWarning);
                return;
            }
            lblNotRegistrationCameraWarning.Visible = false;
            int cnt = 0;
            bool selectStatusCamera = false;
            foreach (CameraImageView img in lstCameraImage)
            {
                // cnt is pre-incremented to skip tiles before startIndex, then decremented so it
                // equals the current tile's list position. Trace with start 6 and 6 per page:
                // positions 0-5 give cnt 1-6 and are skipped; position 6 gives cnt 6 and is
                // placed; position 12 gives cnt 12, which equals 6+6 and stops the loop.
                if ((++cnt) < (startIndex + 1)){ continue; }
                cnt--;
                if (cnt == perPageMax + startIndex)
                {
                    break;
                }
                // Position comes from the number of tiles already on this page, not from list
                // position, so the first tile of every page sits at (20, 20).
                int loc_X = 20 + ((_pnlCameraImage.Controls.Count) % _cameraViewHorizonMaxNum) * 246;
                int loc_Y = 20 + (((_pnlCameraImage.Controls.Count) % perPageMax) / _cameraViewHorizonMaxNum) * 230;
                img.Location = new Point(loc_X, loc_Y);

                ClsGroupInfo target = (ClsGroupInfo)img.Tag;
				
                // Tile status is refreshed from the group data only once
                // _bCameraImageUpdateComplete is set; before that the tiles keep their current
                // status.
                if (_bCameraImageUpdateComplete)
                {
					img.SetCameraStatus(target, false);
				}
				
                img.SelectGroupIndex(findID);
                if (findID == target.Index)
                {
                    img.ActiveSelect(true);
                    selectStatusCamera = true;
                }
                else
                {
                    img.ActiveSelect(false);
                }
                _pnlCameraImage.Controls.Add(img);
                cnt++;
            }

            //сѓФсЃАсЃЕ
            #region сѓФсЃАсЃЕ
            if (selectStatusCamera)
            {
                btnCameraWEB.Enabled = true;
                btnCameraWEB.BackColor = Color.Black;
                btnCameraWEB.ForeColor = Color.White;
            }
            else
            {
                btnCameraWEB.Enabled = false;
                btnCameraWEB.BackColor = SystemColors.Control;
                btnCameraWEB.ForeColor = Color.DimGray;
            }
            #endregion
        }
        #endregion

        #region сѓФсЃАсЃЕ - сѓесЃфсѓбуљєт▒ђтюФсЂ«сѓцсЃАсЃ╝сѓИsсЂ«Тїѕ
        /// <summary>сѓФсЃАсЃЕ тЏ│ТЈљуц║ТЏ┤Тќ░</summary>
        private void btn_CameraImageUpdate_Click(object sender, EventArgs e)
        {
            // Does nothing when there are no tiles. Otherwise it disables paging and this button,
            // clears each group's ImageData and each tile's status and background, and repaints
            // every tile with Update before asking the thread for new images. This handler does
            // not re-enable the buttons it disables.
            if (lstCameraImage.Count > 0)
            {
                btnCameraViewDown.Enabled = false; 
                btnCameraViewDown.BackgroundImage = BRIROREN.Properties.Resources.btn_down_d;
                
                btnCameraViewUp.Enabled = false; 
                btnCameraViewUp.BackgroundImage = BRIROREN.Properties.Resources.btn_up_d;
                
                btn_CameraImageUpdate.Enabled = false;
                btn_CameraImageUpdate.BackColor = SystemColors.Control;

                for (int i = 0; i < lstCameraImage.Count; i++)
                {
                    ClsGroupInfo target = (ClsGroupInfo)lstCameraImage[i].Tag;
                    target.ImageData = null;
                    lstCameraImage[i].ResetCameraStatus(target);
                    lstCameraImage[i].BackgroundImage = null;
                    lstCameraImage[i].Update();
                }

                _BRIRORENThread.GetCameraImage(null);
            }
        }

        /// <summary>
        /// Runs only while TabControl_Main index 2 is selected. On any other tab it returns before
        /// the Change call, so this call does not rearm the timer.
        /// </summary>
        private void UpdateCameraImage()
        {
            if (TabControl_Main.SelectedIndex != 2)
            {
                return;
            }
            if (lstCameraImage.Count > 0)
            {
                int perPageMax = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;
                // Example with 6 per page on page 2: fromIndex 6 and toIndex 12 cover tiles 6 to
                // 11. GetCameraImage(null) is called once for each tile in that range, always with
                // a null argument.
                int toIndex = _cameraViewPageNow * perPageMax;
                int fromIndex = (_cameraViewPageNow - 1) * perPageMax;
                for (int i = 0; i < lstCameraImage.Count; i++)
                {
                    ClsGroupInfo target = (ClsGroupInfo)lstCameraImage[i].Tag;
                    if (i >= fromIndex && i < toIndex)
                    {
                        _BRIRORENThread.GetCameraImage(null);
                    }
                    
                }
            }
            // Due time 5000 ms with period -1 (Timeout.Infinite) fires the timer once. Another run
            // needs another Change call.
            _cameraImageDisplayTimer.Change(5000, -1);
        }
        #endregion

        /// <summary>сѓФсЃАсЃЕсЂ«WebУАеуц║жќІтДІ</summary>
        private void btnCameraWEB_Click(object sender, EventArgs e)
        {
            string findID = (string)TreeView_Camera.SelectedNode.Tag;
            if (findID != string.Empty)
            {
                // The key is parsed as an integer, which throws on non-numeric text. Only values
                // strictly between 20000 and 30000 lead to a lookup.
                int findGrID = int.Parse(findID);
                if (findGrID > 20000 && findGrID < 30000)
                {
                    ClsGroupInfo target = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(findID);
                    if (target.IPAddress != null)
                    {
                        int cnt = 0;
                        bool AWWebUI = false;

                        // Probes each URL format in CAMERA_COMMAND_FORMAT with the camera IP and
                        // the configured CameraAccessPort, using the group's credentials and a 5 s
                        // timeout. Failures, including error statuses that GetResponse throws as
                        // exceptions, are ignored. AWWebUI turns true only when the second format
                        // answers, and it stays true whatever later formats return.
                        foreach (string cmdStr in CAMERA_COMMAND_FORMAT)
                        {
                            cnt++;
                            try
                            {
                                HttpWebRequest request =
                                    (HttpWebRequest)
                                    WebRequest.Create(string.Format(cmdStr, target.IPAddress, TALTEREL.Controller.AppConfigManager.Instance.Config.CameraAccessPort));
                                request.Credentials = new NetworkCredential(target.UserName, target.Password);
                                request.Timeout = 5000;

                                // The response is only disposed. Reaching this line, meaning the
                                // request did not throw, is what counts.
                                using (HttpWebResponse res = (HttpWebResponse)request.GetResponse())
                                {
                                    if (cnt == 2)
                                    {
                                        AWWebUI = true;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        #region WebУАеуц║WebControl
                        StringBuilder Url = new StringBuilder();
                        StringBuilder Title = new StringBuilder();
                        Title.Append("Camera Web Control - ");
                        Title.Append(target.IPAddress.ToString());
                        // The browse URL is plain http with the IP and no port, whatever port was
                        // probed above.
                        Url.Append("http://");
                        Url.Append(target.IPAddress.ToString());
                        // When the second format did not answer, the camera page opens in the
                        // embedded FrmWebContolSignage with the stored credentials. The button
                        // stays disabled until that form closes. Otherwise Process.Start hands the
                        // URL to the system's default handler.
                        if (!AWWebUI)
                        {
                            FrmWebContolSignage frmWebControl = new FrmWebContolSignage();
                            frmWebControl.Title = Title.ToString();
                            frmWebControl.Url = Url.ToString();
                            frmWebControl.Username = target.UserName;
                            frmWebControl.Password = target.Password;
                            frmWebControl.FormClosed += new FormClosedEventHandler(frmWebControl_FormClosed);
                            frmWebControl.Show();
                            btnCameraWEB.Enabled = false;
                            btnCameraWEB.BackColor = SystemColors.Control;
                            btnCameraWEB.ForeColor = Color.DimGray;
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(Url.ToString());
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Re-enables the web button when the embedded form closes, without checking the current
        /// selection.
        /// </summary>
        private void frmWebControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            //сѓФсЃАсЃЕ
            btnCameraWEB.Enabled = true;
            btnCameraWEB.BackColor = Color.Black;
            btnCameraWEB.ForeColor = Color.White;
        }

        #region LANсЃЌсЃгсЃЊсЃЦсЃ╝ - сѓесЃфсѓбуљєт▒ђтюФсЂ«сЃЌсЃгсЃЊсЃЦсЃ╝уФІ

        /// <summary>
        /// Rebuilds the LAN preview page around the selected tree node: it disposes the old
        /// previews, clears the info grid and fills it from the matching projector, and moves to
        /// the page holding that projector. It then sets the plus and minus buttons from the
        /// projector's LANPreviewExpansion.
        /// </summary>
        private void TreeView_LANPreview_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DisposeLanPreview();

            _pnlLANPreview.Controls.Clear();
            string selectNodeKey = (string)TreeView_LANPreview.SelectedNode.Tag;
            SetLANPreviewInfo(null);
            // The empty check uses the tile list, while the position search below walks
            // lstLANPreviewInfo. When no projector matches, position 0 and page 1 are used and the
            // grid stays empty.
            if (lstLANPreviewImage.Count == 0)
            {
                lblNotRegistrationPreviewWarning.Visible = true;
                _pnlLANPreview.Controls.Add(lblNotRegistrationPreviewWarning);
                return;
            }
            lblNotRegistrationPreviewWarning.Visible = false;
            int count = 0;
            int selectNodeNo = 0;
            foreach (ClsProjectorInfo lanPrev in lstLANPreviewInfo)
            {
                if (lanPrev.Index == selectNodeKey)
                {
                    selectNodeNo = count;
                    SetLANPreviewInfo(lanPrev);
                    break;
                }
                count++;
            }
            int perPageMax = _lanPreviewHorizonMaxNum * _lanPreviewVerticalMaxNum;
            int selectNodeStartNo = (selectNodeNo / perPageMax) * perPageMax;
            SetLANPreviewImage(selectNodeStartNo);
            _lanPreviewPageNow = (selectNodeStartNo / perPageMax) + 1;
            _lanPreviewStartNo = selectNodeStartNo;
            SetLANPreviewPage();

            // The key is parsed as an integer. Keys of 20000 and above turn both zoom buttons off.
            if (int.Parse(selectNodeKey) >= 20000)
            {
                btnPreviewPlus.Enabled = false; btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_d;
                btnPreviewMinus.Enabled = false; btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_d;
            }
            else
            {
                bool setUpDownButton = false;
                foreach (LANPreviewImageView lanpre in lstLANPreviewImage)
                {
                    ClsProjectorInfo target = (ClsProjectorInfo)lanpre.Tag;
                    if (selectNodeKey == target.Index)
                    {
                        setUpDownButton = true;
                        // Zoom buttons follow the matching tile's LANPreviewExpansion: 1 allows
                        // only plus, 6 or more allows only minus, and anything between (for
                        // example 3) allows both.
                        if (target.LANPreviewExpansion == 1)
                        {
                            //// only plus
                            btnPreviewPlus.Enabled = true; btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_n;
                            btnPreviewMinus.Enabled = false; btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_d;
                            break;
                        }
                        else if (target.LANPreviewExpansion >= 6)
                        {
                            //only minus
                            btnPreviewPlus.Enabled = false; btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_d;
                            btnPreviewMinus.Enabled = true; btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_n;
                            break;
                        }
                        else
                        {
                            //plus and minus both
                            btnPreviewPlus.Enabled = true; btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_n;
                            btnPreviewMinus.Enabled = true; btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_n;
                            break;
                        }
                    }
                }
                // No tile for the selected projector (for example when it is not on the built
                // page) leaves both zoom buttons disabled.
                if (setUpDownButton == false)
                {
                    btnPreviewPlus.Enabled = false; btnPreviewPlus.BackgroundImage = BRIROREN.Properties.Resources.btn_plus_d;
                    btnPreviewMinus.Enabled = false; btnPreviewMinus.BackgroundImage = BRIROREN.Properties.Resources.btn_minus_d;
                }
            }
        }

        /// <summary>
        /// Refills lstLANPreviewInfo in ProjectorList order. It keeps only projectors whose model
        /// info exists, whose PreviewSupport equals 1 and whose InfoStatus is not MODEL_DIFFERENT.
        /// </summary>
        private void SetLANPreviewProjInfo()
        {
            lstLANPreviewInfo.Clear();
            for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
            {
                ClsProjectorInfo target = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i];
                ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(target.ModelName);

                if (modelInfo != null &&
                   (1 == modelInfo.PreviewSupport) &&
                   (EnuInfoStatus.MODEL_DIFFERENT != target.InfoStatus))
                {
                    lstLANPreviewInfo.Add(target);
                }
            }
        }

        /// <summary>
        /// Creates one preview tile for projInfo and wires its mouse handlers. Its default grid
        /// position comes from lstLANPreviewImage.Count, so the caller must add each tile to that
        /// list before making the next one. Pitch is 232 px across and 182 px down; for example,
        /// with 2 columns and 4 per page, the third tile (Count 2) sits at (20, 202).
        /// </summary>
        private LANPreviewImageView MakeLANPreview(ClsProjectorInfo projInfo, int lanPreviewDisplayCount)
        {
            LANPreviewImageView lanPreview = new LANPreviewImageView();

            lanPreview.SetLANPreviewImageView(projInfo, _BRIRORENMainControl.BRIRORENDataControl, true);
            int loc_X = 20 + (lstLANPreviewImage.Count % _lanPreviewHorizonMaxNum) * 232;
            int loc_Y = 20 + ((lstLANPreviewImage.Count % lanPreviewDisplayCount) / _lanPreviewHorizonMaxNum) * 182;
            // When PreviewGroupBaseW is set, the stored PreviewPositionX and PreviewPositionY
            // replace the grid position. Both must parse as integers.
            if (projInfo.PreviewGroupBaseW != string.Empty)
            {
                lanPreview.Location = new Point(int.Parse(projInfo.PreviewPositionX), int.Parse(projInfo.PreviewPositionY));
            }
            else
            {
                lanPreview.Location = new Point(loc_X, loc_Y);
            }
            lanPreview.Tag = projInfo;
            lanPreview.CategoryStatus = projInfo.CategoryStatus;
            lanPreview.MouseDown += new MouseEventHandler(lanPreviewIcon_MouseDown);
            lanPreview.MouseMove += new MouseEventHandler(lanPreviewIcon_MouseMove);
            lanPreview.MouseUp += new MouseEventHandler(lanPreviewIcon_MouseUp);
            lanPreview.MouseWheel += new MouseEventHandler(lanPreviewIcon_MouseWheel);
            lanPreview.MouseHover += new EventHandler(lanPreviewIcon_MouseHover);

            return lanPreview;
        }

        /// <summary>
        /// Rebuilds the LAN preview tab and returns how many previews were put on the panel. Tiles
        /// are made only for the first perPageMax projectors, so lstLANPreviewImage holds at most
        /// one page. The page total, however, counts every previewable projector; for example, 10
        /// projectors at 4 per page give 3.
        /// </summary>
        private int MakeTabViewLANPreview()
        {
            DisposeLanPreview();
            _pnlLANPreview.Controls.Clear();
            SetLANPreviewProjInfo();
            int perPageMax = _lanPreviewHorizonMaxNum * _lanPreviewVerticalMaxNum;
            if (perPageMax > 0)
            {
                _lanPreviewPageTotal = (int)Math.Ceiling((decimal)lstLANPreviewInfo.Count / perPageMax);
                if (_lanPreviewPageTotal == 0)
                {
                    _lanPreviewPageTotal = 1;
                }
            }
            else
            {
                _lanPreviewPageTotal = 1;
                perPageMax = 1;
            }

            ImageList imgList = new ImageList();
            int COUNT = 0;
            lstLANPreviewImage.Clear();
            foreach (ClsProjectorInfo target in lstLANPreviewInfo)
            {
                ListViewItem lv = new ListViewItem();
                imgList.ImageSize = new Size(160, 100);
                imgList.ColorDepth = ColorDepth.Depth32Bit;

                COUNT++;
                lstLANPreviewImage.Add(MakeLANPreview(target, perPageMax));

                // Tile creation stops at one page, so at most perPageMax tiles are ever built.
                if (lstLANPreviewImage.Count >= perPageMax)
                {
                    break;
                }
            }
            // With no previewable projector, only the warning is shown and 0 is returned, without
            // handing anything to the thread.
            if (lstLANPreviewImage.Count == 0)
            {
                lblNotRegistrationPreviewWarning.Visible = true;
                _pnlLANPreview.Controls.Add(lblNotRegistrationPreviewWarning);

                if (imgList != null)
                {
                    imgList.Dispose();
                }
                return 0;
            }
            lblNotRegistrationPreviewWarning.Visible = false;

            string findID = (string)TreeView_LANPreview.SelectedNode.Tag;
            int cnt = 0;
            List<ClsProjectorInfo> targetProjList = new List<ClsProjectorInfo>();
            foreach (LANPreviewImageView lanPreview in lstLANPreviewImage)
            {
                if (cnt == perPageMax)
                {
                    break;
                }
                ClsProjectorInfo target = (ClsProjectorInfo)lanPreview.Tag;
                lanPreview.SelectLANPreviewIndex(findID);
                if (findID == target.Index)
                {
                    lanPreview.ActiveSelect(true);
                    lanPreview.BringToFront();
                }
                else
                {
                    lanPreview.ActiveSelect(false);
                }
                // The panel was cleared above and holds only tiles in add order, so Controls[cnt]
                // is the tile just added. Its location is written back after Add.
                Point loc = lanPreview.Location;
                _pnlLANPreview.Controls.Add(lanPreview);
                _pnlLANPreview.Controls[cnt].Location = loc;
                targetProjList.Add(target);
                cnt++;
            }

            // Second pass over the panel's tiles: SetLANPreviewImageView runs again now that each
            // tile has a parent. The selected tile is brought to front, which now reorders it
            // within the panel.
            for (int i=0; i<_pnlLANPreview.Controls.Count; i++)
            {
                ClsProjectorInfo target = (ClsProjectorInfo)_pnlLANPreview.Controls[i].Tag;
                LANPreviewImageView lanPreview = (LANPreviewImageView)_pnlLANPreview.Controls[i];
                lanPreview.SetLANPreviewImageView(target, _BRIRORENMainControl.BRIRORENDataControl, true);
                if (findID == target.Index)
                {
                    lanPreview.ActiveSelect(true);
                    lanPreview.BringToFront();
                }
                else
                {
                    lanPreview.ActiveSelect(false);
                }
            }

            // The thread receives exactly the projectors shown, in panel order, before the image
            // request is sent.
            _BRIRORENThread.SetLanPreviewTargetProjList(targetProjList);
            _BRIRORENThread.GetLANPreviewImage(null);

            if (imgList != null)
            {
                imgList.Dispose();
            }

            return targetProjList.Count;
        }
        /// <summary>
        /// Shows one projector in the info grid. Passing null leaves the grid empty. Otherwise row
        /// 0 holds name, status image, IP, input, signal and model in columns 0 to 5, and the
        /// projector object is kept in the Tag of the first cell.
        /// </summary>
        private void SetLANPreviewInfo(ClsProjectorInfo targetProj)
        {
            dataGridView_LANPreview.Rows.Clear();
            if (targetProj != null)
            {
                dataGridView_LANPreview.Rows.Add();
                dataGridView_LANPreview[0, 0].Value = targetProj.Name;
                dataGridView_LANPreview[1, 0].Value = GetLANPreviewProjectorStatusImage(targetProj);
                dataGridView_LANPreview[2, 0].Value = targetProj.IPAddressStr;
                dataGridView_LANPreview[3, 0].Value = targetProj.InputChannel;
                dataGridView_LANPreview[4, 0].Value = targetProj.SourceSignal;
                dataGridView_LANPreview[5, 0].Value = targetProj.ModelName;
                dataGridView_LANPreview[0, 0].Tag = targetProj;
            }
        }
        #endregion
    }
}

/*
 * Handles mouse input on the map view: a release on the device tree brings the matching map tab to
 * the front, and pressing, dragging and releasing a device or group icon moves it within the
 * current tab page and copies its position and check state into the stored records. MouseDown sets
 * deviceIconMoveFlag and diffPoint, MouseMove reads them to follow the pointer, and MouseUp clears
 * the flag and writes the result through BRIRORENDataControl.ProjectorInfo. The icons in
 * lstMapSetting and the rows of dataGridView_MapDeviceInfo, whose first-column Tag holds a
 * ClsProjectorInfo, are kept in step by matching on Index. The iconImageForm follows the cursor
 * over the tab page and is hidden when the tree receives a mouse-up.
 */
namespace BRIROREN
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Privatra.Windows.Forms;
    using TALTEREL.Gui.Control;
    using TALTEREL.Gui.Window;
    using BRIROREN.View;

    /// <summary>Form BRIROREN Main.</summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        /// <summary>Handles my treeview map mouse up.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TreeView_Map_MouseUp(object sender, MouseEventArgs e)
        {
            // flag marks a click on the root node (tag 20000), which goes straight to the first
            // tab; isControlGroup marks any other non-device node, whose own tag is matched
            // against the tab tags.
            bool flag = false;
            bool isControlGroup = false;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // A left release on the tree ends any icon preview: the floating icon form is hidden
            // and the selection and drag flags are cleared.
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            this.iconImageForm.Visible = false;
            this.bPjIconSelected = false;
            if (this.isIconDragged)
            {
                this.isIconDragged = false;
            }

            // Cursor.Position is in screen coordinates, and GetNodeAt needs tree-client
            // coordinates, so the node is found under the pointer at release time.
            Point clientsPosition = this.TreeView_Map.PointToClient(new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
            TreeNode selectNode = this.TreeView_Map.GetNodeAt(clientsPosition);
            if (selectNode != null)
            {
                this.TreeView_Map.SelectedNode = selectNode;
                this.TreeView_Map.Focus();
            }
            else
            {
                // A release over empty tree space leaves the tab selection and the device info
                // unchanged.
                return;
            }
            string tag = selectNode.Tag as string;
            // Node tags must be numeric strings; Int32.Parse throws on anything else, and the
            // numeric range decides the node kind.
            int iNumber = Int32.Parse(tag);
            // Example: tag "10005" falls in the device range (10001–19999); "20000" is the root;
            // "20003", or any number outside the device range, takes the group path.
            if (iNumber > 10000 && iNumber < 20000)
            {
                List<ClsProjectorInfo> lstProInfo = new List<ClsProjectorInfo>();
                lstProInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(tag);
                if (lstProInfo.Count > 0)
                {
                    // If the lookup returns no records, mapDeviceInfo keeps whatever it held
                    // before.
                    mapDeviceInfo = lstProInfo[0];
                }
            }
            else
            {
                // For non-device nodes, mapDeviceInfo is reset to an empty record so no earlier
                // device stays current.
                mapDeviceInfo = new ClsProjectorInfo();
                if (iNumber == 20000)
                {
                    flag = true;
                    isControlGroup = false;
                }
                else
                {
                    flag = false;
                    isControlGroup = true;
                }
            }
            // The loop stops at the first tab that matches; if no tab matches, the selected tab
            // stays as it was.
            if (!flag)
            {
                for (int i = 0; i < this.TabControl_Map.TabCount; i++)
                {
                    if (selectNode != null)
                    {
                        if (isControlGroup)
                        {
                            // A tab with no tag, or an empty tag, counts as the root tab "20000".
                            string strTag = TabControl_Map.TabPages[i].Tag != null && TabControl_Map.TabPages[i].Tag.ToString() != string.Empty ? TabControl_Map.TabPages[i].Tag.ToString() : "20000";
                            if (selectNode.Tag.ToString().Equals(strTag))
                            {
                                TabControl_Map.SelectedIndex = i;
                                break;
                            }
                            else
                            {
                                // When the group's own tag matches no tab, a group for which
                                // IsRmiaPeripheral holds is shown on the tab of its parent group.
                                if (IsRmiaPeripheral(selectNode.Tag.ToString())
                                    && _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(selectNode.Tag.ToString()).ParentGroupIndex.Equals(strTag))
                                {
                                    TabControl_Map.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A device node is placed on the tab whose tag equals the device's
                            // ParentGroupIndex.
                            ClsProjectorInfo pjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(selectNode.Tag.ToString());
                            if (pjInfo != null)
                            {
                                // Devices directly under the root go to the first tab; this break
                                // happens on the first pass of the loop.
                                if ("20000".Equals(pjInfo.ParentGroupIndex))
                                {
                                    TabControl_Map.SelectedIndex = 0;
                                    break;
                                }
                                else
                                {
                                    string strTag = TabControl_Map.TabPages[i].Tag != null && TabControl_Map.TabPages[i].Tag.ToString() != string.Empty ? TabControl_Map.TabPages[i].Tag.ToString() : "20000";
                                    if (pjInfo.ParentGroupIndex.Equals(strTag))
                                    {
                                        TabControl_Map.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With no stored record, the fallback compares the parent tree
                                // node's text with the tab page text.
                                if (selectNode.Parent.Text.Equals(this.TabControl_Map.TabPages[i].Text))
                                {
                                    TabControl_Map.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {

                this.TabControl_Map.SelectedIndex = 0;
            }

            // Runs the tab click handler on the tab that is now selected, so a tree selection gets
            // the same follow-up as a direct tab click.
            this.TabControl_Map_Click(this.TabControl_Map, e);
        }

        /// <summary>Occurs when mouse button is pressed while the pointer is over the control.</summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">MouseEventArgs.</param>
        private void deviceIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The handler is only attached to MapImageView icons; the cast throws for any other
            // sender.
            MapImageView mivClicked = (MapImageView)sender;
            // Brings the pressed icon in front of the others so it is drawn on top while it is
            // dragged.
            mivClicked.BringToFront();

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            // diffPoint is the grab offset inside the icon; MouseMove subtracts it so the icon
            // keeps its position relative to the pointer.
            this.diffPoint = e.Location;

            #region 機器・グループ 選択用の実装WK
            mivClicked.Visible = true;
            // deviceIconMoveFlag lets MouseMove and MouseHover act; MouseUp clears it again.
            this.deviceIconMoveFlag = true;
            // All highlights are cleared, and then only the first icon whose Index equals the
            // clicked one is highlighted again.
            foreach (MapImageView miv in this.lstMapSetting)
            {
                miv.ActiveSelect(false);
            }
            // An icon whose Tag is a ClsProjectorInfo is a device, even with CategoryStatus 3 (a device
            // with no model name); every other icon's Tag is a ClsGroupInfo.
            if (mivClicked.Tag is ClsProjectorInfo)
            {
                ClsProjectorInfo pjInfo = (ClsProjectorInfo)mivClicked.Tag;
                // Index is compared against both device and group tags, so a device and a group
                // with the same Index string are treated as the same item.
                foreach (MapImageView miv in this.lstMapSetting)
                {
                    if (miv.Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo mPjInfo = (ClsProjectorInfo)miv.Tag;
                        if (pjInfo.Index == mPjInfo.Index)
                        {
                            miv.ActiveSelect(true);
                            break;
                        }
                    }
                    else
                    {
                        ClsGroupInfo groupInfo = (ClsGroupInfo)miv.Tag;
                        if (pjInfo.Index == groupInfo.Index)
                        {
                            miv.ActiveSelect(true);
                            break;
                        }
                    }
                }
            }
            else
            {
                ClsGroupInfo groupInfo = (ClsGroupInfo)mivClicked.Tag;
                foreach (MapImageView miv in this.lstMapSetting)
                {
                    if (miv.Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo mPjInfo = (ClsProjectorInfo)miv.Tag;
                        if (groupInfo.Index == mPjInfo.Index)
                        {
                            miv.ActiveSelect(true);
                            break;
                        }
                    }
                    else
                    {
                        ClsGroupInfo mGroupInfo = (ClsGroupInfo)miv.Tag;
                        if (groupInfo.Index == mGroupInfo.Index)
                        {
                            miv.ActiveSelect(true);
                            break;
                        }
                    }
                }
            }
            if (mivClicked.Tag is ClsProjectorInfo)
            {
                ClsProjectorInfo pjInfo = (ClsProjectorInfo)mivClicked.Tag;
                // A device click selects a single grid row and scrolls it into view; every row's
                // column-0 Tag must be a ClsProjectorInfo or the cast throws.
                for (int i = 0; i < this.dataGridView_MapDeviceInfo.Rows.Count; i++)
                {
                    this.dataGridView_MapDeviceInfo.MultiSelect = false;
                    if (((ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, i].Tag).Index == pjInfo.Index)
                    {
                        dataGridView_MapDeviceInfo.Rows[i].Selected = true;
                        //GridViewのスクロール位置を対象の行まで持って行く
                        dataGridView_MapDeviceInfo.FirstDisplayedScrollingRowIndex = i;
                        break;
                    }
                }
            }
            else
            {
                ClsGroupInfo groupInfo = (ClsGroupInfo)mivClicked.Tag;
                for (int i = 0; i < this.dataGridView_MapDeviceInfo.Rows.Count; i++)
                {
                    // A group click turns on multi-select and clears every row, then selects each
                    // row whose device belongs to the group.
                    dataGridView_MapDeviceInfo.MultiSelect = true;
                    dataGridView_MapDeviceInfo.Rows[i].Selected = false;
                    ClsProjectorInfo pjList = (ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, i].Tag;

                    // For a group with a null or empty Index, every row ends up deselected.
                    if (!String.IsNullOrEmpty(groupInfo.Index))
                    {
                        foreach (ClsProjectorInfo pi in _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupInfo.Index))
                        {
                            if (pjList.Index == pi.Index)
                            {
                                dataGridView_MapDeviceInfo.Rows[i].Selected = true;
                                //GridViewのスクロール位置を対象の行まで持って行く
                                dataGridView_MapDeviceInfo.FirstDisplayedScrollingRowIndex = i;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>Handles my device icon map mouse move.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void deviceIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // Movement only happens while the left button is held after a MouseDown on an icon.
            if (e.Button != MouseButtons.Left || !this.deviceIconMoveFlag)
            {
                return;
            }

            MapImageView mivMove = (MapImageView)sender;
            int tabNum = this.TabControl_Map.SelectedIndex;

            // Example: an icon at (100, 50) grabbed at diffPoint (10, 10), with the pointer at
            // (25, 5) inside the icon, moves to (115, 45).
            if (this.diffPoint.HasValue)
            {
                //イメージが移動するX座標
                int moveX = mivMove.Location.X + e.X - this.diffPoint.Value.X;
                //イメージが移動するY座標
                int moveY = mivMove.Location.Y + e.Y - this.diffPoint.Value.Y;

                // タブサイズ以下の制御を行う
                if (moveX < 0)
                {
                    moveX = 0;
                }
                else if (moveX > this.TabControl_Map.TabPages[tabNum].Size.Width - mivMove.Width)
                {
                    // The position is clamped so the whole icon stays inside the selected tab
                    // page. Example: a page 400 wide and an icon 48 wide give a largest X of 352.
                    moveX = this.TabControl_Map.TabPages[tabNum].Size.Width - mivMove.Width;
                }
                if (moveY < 0)
                {
                    moveY = 0;
                }
                else if (moveY > this.TabControl_Map.TabPages[tabNum].Size.Height - mivMove.Height)
                {
                    moveY = this.TabControl_Map.TabPages[tabNum].Size.Height - mivMove.Height;
                }

                // Only this on-screen position changes here; the stored records are written on
                // MouseUp.
                mivMove.Location = new Point(moveX, moveY);
            }
        }

        /// <summary.Occurs when mouse button is released while the pointer is over the control..</summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">MouseEventArgs.</param>
        private void deviceIcon_MouseUp(object sender, MouseEventArgs e)
        {

            #region Variable
            // deleteIcon is set when the icon is dropped in the trash corner but the delete does
            // not complete; the position is then pinned at X 52.
            bool deleteIcon = false;            // 機器情報削除フラグ
            MapImageView mivClicked = (MapImageView)sender;
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            #endregion Variable

            // 機器ごみ箱削除処理
            if (mivClicked.Location.X < 54 && mivClicked.Location.Y > this.TabControl_Map.TabPages[this.iSelectTabPage].Height - 86)
            {
                // The trash area is the bottom-left corner of the page. Example: on a page 500
                // high, an icon at (30, 450) qualifies because 30 < 54 and 450 > 414. If
                // MapSelectDeviceDelete returns true, nothing below runs.
                if (this.MapSelectDeviceDelete(mivClicked))
                {
                    return;
                }
                deleteIcon = true;
            }
            mivClicked.Visible = true;
            this.deviceIconMoveFlag = false;
            // A tab with no tag, or an empty tag, stores its items under the root group 20000.
            int parentIndex = 20000;
            if (this.TabControl_Map.SelectedTab.Tag != null && this.TabControl_Map.SelectedTab.Tag.ToString() != string.Empty)
            {
                // A tab's tag must be numeric; Int32.Parse throws otherwise.
                parentIndex = Int32.Parse(this.TabControl_Map.SelectedTab.Tag.ToString());
            }
            if (mivClicked.Tag is ClsProjectorInfo)
            {
                ClsProjectorInfo pjInfo = (ClsProjectorInfo)mivClicked.Tag;
                // The stored record is fetched by Index and updated; the object in the icon's Tag
                // is not changed directly.
                ClsProjectorInfo pjInfoTemp = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(pjInfo.Index);
#pragma warning disable CS0612 // Type or member is obsolete
                pjInfoTemp.MapGroupID = parentIndex.ToString();
                // The tab page size is saved next to the position, taken from the page at
                // iSelectTabPage.
                pjInfoTemp.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                pjInfoTemp.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                if (!deleteIcon)
                {
                    pjInfoTemp.MapPositionX = mivClicked.Location.X.ToString();
                    pjInfoTemp.MapPositionY = mivClicked.Location.Y.ToString();
                }
                else
                {
                    pjInfoTemp.MapPositionY = mivClicked.Location.Y.ToString();
                    // Y is kept and X is set to 52, and the icon is moved to match the stored
                    // values.
                    pjInfoTemp.MapPositionX = "52";
                    mivClicked.Location = new System.Drawing.Point(int.Parse(pjInfoTemp.MapPositionX), int.Parse(pjInfoTemp.MapPositionY));
                }
#pragma warning restore CS0612 // Type or member is obsolete
                for (int i = 0; i < this.lstMapSetting.Count; i++)
                {
                    if (this.lstMapSetting[i].Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo pjInfoForMap = (ClsProjectorInfo)this.lstMapSetting[i].Tag;
                        // When both records have an IP address, icons are matched by IPAddressStr,
                        // so every device icon with the same address takes the updated record and
                        // its grid row's check value.
                        if (pjInfoForMap.IPAddress != null && pjInfoTemp.IPAddress != null)
                        {
                            if (pjInfoTemp.IPAddressStr == pjInfoForMap.IPAddressStr)
                            {
                                // The icon's current Selected state is copied into the record
                                // before it replaces the icon's Tag.
                                pjInfoTemp.MapDeviceSelect = this.lstMapSetting[i].Selected;
                                this.lstMapSetting[i].Tag = pjInfoTemp;
                                for (int ia = 0; ia < this.dataGridView_MapDeviceInfo.Rows.Count; ia++)
                                {
                                    // The grid row is found by the Index of the icon's previous
                                    // Tag.
                                    if (((ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, ia].Tag).Index == pjInfoForMap.Index)
                                    {
                                        this.dataGridView_MapDeviceInfo[0, ia].Value = pjInfoTemp.MapDeviceSelect;
                                        break;

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without IP addresses, matching falls back to Index.
                            if (pjInfoTemp.Index == pjInfoForMap.Index)
                            {
                                pjInfoTemp.MapDeviceSelect = this.lstMapSetting[i].Selected;
                                this.lstMapSetting[i].Tag = pjInfoTemp;
                            }
                            // Only the grid row of the icon whose Index matches takes pjInfoTemp's
                            // selection.
                            for (int ia = 0; ia < this.dataGridView_MapDeviceInfo.Rows.Count; ia++)
                            {
                                if (pjInfoTemp.Index == pjInfoForMap.Index && ((ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, ia].Tag).Index == pjInfoForMap.Index)
                                {
                                    this.dataGridView_MapDeviceInfo[0, ia].Value = pjInfoTemp.MapDeviceSelect;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A group icon whose Index equals the device's Index also receives the
                        // device record as its Tag.
                        ClsGroupInfo groupInfoForMap = (ClsGroupInfo)this.lstMapSetting[i].Tag;
                        if (pjInfoTemp.Index == groupInfoForMap.Index)
                        {
                            pjInfoTemp.MapDeviceSelect = this.lstMapSetting[i].Selected;
                            this.lstMapSetting[i].Tag = pjInfoTemp;
                        }

                    }
                }
                // Saves the record after its selection state has been collected from the icons.
                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(pjInfoTemp);
            }
            else
            {
                #region グループ行選択
                ClsGroupInfo groupInfo = (ClsGroupInfo)mivClicked.Tag;
                // Groups follow the same pattern as devices: fetch the stored group by Index,
                // update its map fields, then sync the icons.
                ClsGroupInfo groupInfoTemp = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(groupInfo.Index);
#pragma warning disable CS0612 // Type or member is obsolete
                groupInfoTemp.MapGroupID = parentIndex.ToString();
                groupInfoTemp.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                groupInfoTemp.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                if (!deleteIcon)
                {
                    groupInfoTemp.MapPositionX = mivClicked.Location.X.ToString();
                    groupInfoTemp.MapPositionY = mivClicked.Location.Y.ToString();
                }
                else
                {
                    groupInfoTemp.MapPositionY = mivClicked.Location.Y.ToString();
                    groupInfoTemp.MapPositionX = "52";
                    mivClicked.Location = new System.Drawing.Point(int.Parse(groupInfoTemp.MapPositionX), int.Parse(groupInfoTemp.MapPositionY));
                }
#pragma warning restore CS0612 // Type or member is obsolete
                for (int i = 0; i < this.lstMapSetting.Count; i++)
                {
                    if (this.lstMapSetting[i].Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo pjInfoForMap = (ClsProjectorInfo)this.lstMapSetting[i].Tag;
                        // A device icon whose Index equals the group's Index receives the group
                        // record as its Tag.
                        if (groupInfoTemp.Index == pjInfoForMap.Index)
                        {
                            groupInfoTemp.MapDeviceSelect = this.lstMapSetting[i].Selected;
                            this.lstMapSetting[i].Tag = groupInfoTemp;
                        }
                    }
                    else
                    {
                        ClsGroupInfo groupInfoForMap = (ClsGroupInfo)this.lstMapSetting[i].Tag;
                        if (groupInfoTemp.Index == groupInfoForMap.Index)
                        {
                            // pjInfoList holds the devices that belong to the dropped group; each
                            // member's selection is set to match the group icon.
                            List<ClsProjectorInfo> pjInfoList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupInfoForMap.Index);
                            bool bSelect = false;
                            int checkState = 0;// 軌道アイコンの表示モード
                            // Mapping from the clicked icon's check state: Indeterminate gives
                            // unselected with icon mode 0, Checked gives selected with mode 2, and
                            // any other state gives unselected with mode 0.
                            if (mivClicked.GetCheckStateImageIcon() == CheckState.Indeterminate)// 未選択状態
                            {
                                bSelect = false;
                                checkState = 0;
                            }
                            else if (mivClicked.GetCheckStateImageIcon() == CheckState.Checked)// 選択状態（機器選択状態）
                            {
                                bSelect = true;
                                checkState = 2;
                            }
                            else// 中途半端な状態からの選択時は、未選択状態へ
                            {
                                bSelect = false;
                                checkState = 0;
                            }
                            // For each member device, the stored record is updated, its grid check
                            // cell is set, and every device icon with the same Index gets the same
                            // check mode.
                            foreach (ClsProjectorInfo pjInfo in pjInfoList)
                            {
                                pjInfo.MapDeviceSelect = bSelect;
                                //デバイス一覧に対してもMapDeviceSelectを変更する。
                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(pjInfo);
                                for (int ir = 0; ir < this.dataGridView_MapDeviceInfo.Rows.Count; ir++)
                                {
                                    ClsProjectorInfo pjInfoForGrid = (ClsProjectorInfo)this.dataGridView_MapDeviceInfo[0, ir].Tag;
                                    if (pjInfoForGrid.Index == pjInfo.Index)
                                    {
                                        this.dataGridView_MapDeviceInfo[0, ir].Value = bSelect;
                                        foreach (MapImageView mapImage in this.lstMapSetting)
                                        {
                                            // Every icon that is not a group is expected to carry
                                            // a ClsProjectorInfo tag; the cast throws otherwise.
                                            if (mapImage.CategoryStatus != (int)EnuCategoryStatus.Group)
                                            {
                                                ClsProjectorInfo pjInfoForMap = (ClsProjectorInfo)mapImage.Tag;
                                                if (pjInfoForGrid.Index == pjInfoForMap.Index)
                                                {
                                                    pjInfoForMap.MapDeviceSelect = bSelect;
                                                    mapImage.CheckImageIcon(checkState);
                                                    mapImage.Tag = pjInfoForMap;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            // The group icon's own check image is set after its members, and its
                            // Selected value is read only after CheckImageIcon has been called.
                            this.lstMapSetting[i].CheckImageIcon(checkState);
                            groupInfoTemp.MapDeviceSelect = this.lstMapSetting[i].Selected;
                            this.lstMapSetting[i].Tag = groupInfoTemp;


                        }

                    }
                }
                // The group record is saved after the member devices have been saved one by one.
                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(groupInfoTemp);
                #endregion
            }
        }

        /// <summary.Handles my device icon map mouse hover.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void deviceIcon_MouseHover(object sender, EventArgs e)
        {
            // Hover handling only applies while an icon drag is in progress.
            if (!this.deviceIconMoveFlag)
            {
                return;
            }
            MapImageView mivClicked = (MapImageView)sender;
            Point mousePosition = new Point();
            mousePosition.X = System.Windows.Forms.Cursor.Position.X;
            mousePosition.Y = System.Windows.Forms.Cursor.Position.Y;
            this.TabPage_Main.PointToClient(mousePosition);
        }

        #region Tab Page Main - Easier
        private void TabPage_Map_MouseEnter(object sender, EventArgs e)
        {
        }


        private void TabPage_Map_MouseDown(object sender, MouseEventArgs e)
        {
            Point mousePosition = new Point();
            mousePosition.X = System.Windows.Forms.Cursor.Position.X;
            mousePosition.Y = System.Windows.Forms.Cursor.Position.Y;
            this.TabPage_Main.PointToClient(mousePosition);
            // The floating icon is placed 10 pixels right of the cursor and centred on it
            // vertically. Example: cursor at screen (300, 200) with a form 40 high gives (310,
            // 180).
            this.iconImageForm.Location = new Point(mousePosition.X + 10, mousePosition.Y - this.iconImageForm.Height / 2);
        }

        private void TabPage_Map_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePosition = new Point();
            mousePosition.X = System.Windows.Forms.Cursor.Position.X;
            mousePosition.Y = System.Windows.Forms.Cursor.Position.Y;
            this.TabPage_Main.PointToClient(mousePosition);
            // Repeats the MouseDown placement on every move, so the floating icon follows the
            // cursor across the tab page.
            this.iconImageForm.Location = new Point(mousePosition.X + 10, mousePosition.Y - this.iconImageForm.Height / 2);
        }
        #endregion Tab Page Main - Easier
    }
}

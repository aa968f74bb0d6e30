/*
 * Handles the left mouse release that ends dragging a tree node onto the map tabs, turning the
 * dragged node into a placed MapImageView icon on the selected tab page. It relies on state that
 * must already be set before the release: bPjIconSelected, mapSelectedNode, mapDeviceInfo,
 * isIconDragged, iSelectTabPage and the floating iconImageForm. The handler first rejects nodes
 * whose parent group does not match the current map tab, then checks lstMapSetting for an icon
 * already placed for the same device or group. An accepted drop clamps the icon position, writes
 * the map group, base size and position into the data control, adds the icon to lstMapSetting and
 * rebuilds the view. Every path clears bPjIconSelected and hides iconImageForm, so a later release
 * does not act on a stale selection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BradeFen;
using BRIROREN.Properties;
using BRIROREN.Resource;
using BRIROREN.View;
using BRIROREN.Window;
using TALTEREL;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// Acts only on a left-button release; other buttons leave the drag state untouched.
        /// </summary>
        private void TabPage_Map_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Root tree nodes, which have no Parent, are never placed, and the rest of the
                // handler is skipped for them.
                if (this.bPjIconSelected && this.mapSelectedNode.Parent != null)
                {
                    Cursor.Current = Cursors.Default;
                    bool isRegistedInOtherMapGroup = false;
                    // The node's Tag holds its index as a numeric string, and every lookup below
                    // keys on it.
                    string selectedNodeInfoIndex = (string)this.mapSelectedNode.Tag;
                    // Defaults to "20000" when the current tab has a null or empty Tag; otherwise
                    // the tab's Tag string is used as the map index.
                    string mapIndex = "20000";
                    if ((string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != null && (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != string.Empty)
                    {
                        mapIndex = (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag;
                    }

                    // int.Parse throws if the node Tag is not numeric. Indexes strictly between
                    // 10000 and 20000 are looked up as projector info and all others as group
                    // info. For example, "10005" goes to GetProjInfo, while "10000" and "20000" go
                    // to GetGroupInfo.
                    if (int.Parse(selectedNodeInfoIndex) > 10000 && int.Parse(selectedNodeInfoIndex) < 20000)
                    {
                        ClsProjectorInfo selectedProInOrGro = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(selectedNodeInfoIndex);
                        string mapinfoIndex = "20000";
                        if ((string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != null && (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != string.Empty)
                        {
                            mapinfoIndex = (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag;
                        }

                        // Rejects the drop if the node is the current map tab itself or if its
                        // ParentGroupIndex differs from the tab's index. For example, with a tab
                        // Tag of "20003", node "10005" whose ParentGroupIndex is "20001" is
                        // rejected, and node "20003" is rejected because it equals the tab.
                        if (selectedNodeInfoIndex == mapinfoIndex || selectedProInOrGro.ParentGroupIndex != mapIndex)
                        {
                            isRegistedInOtherMapGroup = true;
                        }
                    }
                    else
                    {
                        ClsGroupInfo selectedProInOrGro = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(selectedNodeInfoIndex);
                        string mapinfoIndex = "20000";
                        if ((string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != null && (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag != string.Empty)
                        {
                            mapinfoIndex = (string)this.TabControl_Map.TabPages[this.iSelectTabPage].Tag;
                        }

                        // Applies the same rule to group nodes: a group dropped on its own tab, or
                        // one whose parent is not this tab, is refused.
                        if (selectedNodeInfoIndex == mapinfoIndex || selectedProInOrGro.ParentGroupIndex != mapIndex)
                        {
                            isRegistedInOtherMapGroup = true;
                        }
                    }

                    // On refusal the selection is cleared and the floating icon is hidden before
                    // the message, so the drag ends cleanly.
                    if (isRegistedInOtherMapGroup)
                    {
                        this.bPjIconSelected = false;
                        if (this.iconImageForm.Visible)
                        {
                            this.iconImageForm.Visible = false;
                        }

                        IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.CannotPlacedMapDevice"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // isIconDragged is reset before any check, so an early return for a duplicate
                    // still ends the drag.
                    if (this.isIconDragged)
                    {
                        this.isIconDragged = false;

                        Point location = default(Point);
                        location.X = Cursor.Position.X;
                        location.Y = Cursor.Position.Y;
                        // The cursor's screen position is converted into client coordinates of the
                        // first tab page, and that page's size also bounds the clamping below.
                        Point mousePosition = this.TabControl_Map.TabPages[0].PointToClient(location);

                        if (this.bPjIconSelected)
                        {
                            // Non-group categories build a projector icon; the Group category
                            // takes the else branch that builds a group icon.
                            if (this.mapDeviceInfo.CategoryStatus != (int)EnuCategoryStatus.Group)
                            {
                                MapImageView newIcon = new MapImageView();
                                Image backgroundImage = null;

                                // A missing ModelName makes the device be treated as a group,
                                // forcing its CategoryStatus to Group.
                                if (this.mapDeviceInfo.ModelName != null)
                                {
                                    if (this.mapDeviceInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
                                    {
                                        backgroundImage = Resources.Projector_map;
                                    }
                                    else if (this.mapDeviceInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
                                    {
                                        backgroundImage = Resources.FlatPanel_map;
                                    }
                                    else if (this.mapDeviceInfo.CategoryStatus == (int)EnuCategoryStatus.InfoLite)
                                    {
                                        backgroundImage = Resources.InfoLite_map;
                                    }
                                    else if (this.mapDeviceInfo.CategoryStatus == (int)EnuCategoryStatus.Group)
                                    {
                                        backgroundImage = Resources.Group_map;
                                    }
                                    else if (this.mapDeviceInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel_Projector)
                                    {
                                        backgroundImage = Resources.FlatPanel_Projector_map;
                                    }
                                }
                                else
                                {
                                    this.mapDeviceInfo.CategoryStatus = (int)EnuCategoryStatus.Group;
                                    backgroundImage = Resources.Group_map;
                                }

                                // The target map index is parsed from the selected tab's Tag,
                                // falling back to 20000 when that Tag is null or empty.
                                int mapIndex2 = 20000;
                                if ((string)this.TabControl_Map.SelectedTab.Tag != null && (string)this.TabControl_Map.SelectedTab.Tag != string.Empty)
                                {
                                    mapIndex2 = int.Parse((string)this.TabControl_Map.SelectedTab.Tag);
                                }

                                // projectorModel takes the dragged device's identity and its new
                                // parent, the target tab index; it is the model checked for
                                // duplicates and given to the icon.
                                ClsProjectorInfo projectorModel = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(this.mapDeviceInfo.Index);
                                projectorModel.Index = this.mapDeviceInfo.Index;
                                projectorModel.Name = this.mapDeviceInfo.Name;
                                projectorModel.ParentGroupIndex = mapIndex2.ToString();
                                projectorModel.CategoryStatus = this.mapDeviceInfo.CategoryStatus;
                                projectorModel.EalyWarningStatus = this.mapDeviceInfo.EalyWarningStatus;
                                projectorModel.ErrorInfo = this.mapDeviceInfo.ErrorInfo;
                                projectorModel.IPAddress = this.mapDeviceInfo.IPAddress;

                                // Only icons whose Tag is a ClsProjectorInfo are compared. When
                                // both sides have an IPAddress, the match is on IPAddressStr;
                                // otherwise it falls back to Index. So two devices with the same
                                // address count as the same device even when their indexes differ.
                                bool isDupulcation = false;
                                foreach (MapImageView iconModel in this.lstMapSetting)
                                {
                                    if (iconModel.Tag is ClsProjectorInfo)
                                    {
                                        ClsProjectorInfo iconInfo = (ClsProjectorInfo)iconModel.Tag;
                                        if (projectorModel.IPAddress != null && iconInfo.IPAddress != null)
                                        {
                                            if (iconInfo.IPAddressStr == projectorModel.IPAddressStr)
                                            {
                                                isDupulcation = true;
                                                break;
                                            }
                                        }
                                        else if (iconInfo.Index == projectorModel.Index)
                                        {
                                            isDupulcation = true;
                                            break;
                                        }
                                    }
                                }

                                // A duplicate clears the selection, hides the floating icon, shows
                                // the already-registered message, and disposes both the model and
                                // the unused icon before returning, so nothing is added to the
                                // page or the list.
                                if (isDupulcation)
                                {
                                    this.bPjIconSelected = false;
                                    if (this.iconImageForm.Visible)
                                    {
                                        this.iconImageForm.Visible = false;
                                    }

                                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.MapListAlreadyRegistered",
                                        "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    projectorModel?.Dispose();
                                    newIcon?.Dispose();
                                    return;
                                }

                                // Binds the icon to the projector model and the data control;
                                // bMapNormalFlag is passed through to the icon unchanged.
                                newIcon.SetMapImageView(projectorModel, _BRIRORENMainControl.BRIRORENDataControl, this.bMapNormalFlag);

                                // Clamps the drop point so the icon's left and top edges stay at 0
                                // or more, and the point stays within the page minus half the
                                // icon's width or height. Here the icon's size is whatever
                                // SetMapImageView left, because it is resized to 100 by 50 only
                                // afterwards. For example, with a page width of 800 and an icon
                                // width of 100, an X of 790 becomes 750.
                                Point mapControlLocation = new Point(0, 0);
                                mapControlLocation.X = mousePosition.X;
                                mapControlLocation.Y = mousePosition.Y;
                                if (mapControlLocation.X < 0)
                                {
                                    mapControlLocation.X = 0;
                                }
                                if (mapControlLocation.X > this.TabControl_Map.TabPages[0].Size.Width - newIcon.Width / 2)
                                {
                                    mapControlLocation.X = this.TabControl_Map.TabPages[0].Size.Width - newIcon.Width / 2;
                                }
                                if (mapControlLocation.Y < 0)
                                {
                                    mapControlLocation.Y = 0;
                                }
                                if (mapControlLocation.Y > this.TabControl_Map.TabPages[0].Size.Height - newIcon.Height / 2)
                                {
                                    mapControlLocation.Y = this.TabControl_Map.TabPages[0].Size.Height - newIcon.Height / 2;
                                }
                                newIcon.Location = new Point(mapControlLocation.X, mapControlLocation.Y);

                                // The placement is stored as strings: the map tab index, the
                                // page's width and height as the base size, and the icon's clamped
                                // position. MapGroupBaseW and MapGroupBaseH are read from the page
                                // at the iSelectTabPage value held before the drop.
                                projectorModel.MapGroupID = mapIndex2.ToString();
                                projectorModel.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                                projectorModel.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                                projectorModel.MapPositionX = newIcon.Location.X.ToString();
                                projectorModel.MapPositionY = newIcon.Location.Y.ToString();
                                newIcon.Tag = projectorModel;

                                // From here iSelectTabPage follows the tab actually selected, and
                                // the icon is added to that page's controls.
                                newIcon.Size = new Size(100, 50);
                                this.iSelectTabPage = this.TabControl_Map.SelectedIndex;
                                this.TabControl_Map.TabPages[this.iSelectTabPage].Controls.Add(newIcon);

                                // The placed icon's mouse events go to the deviceIcon_ handlers,
                                // so it can be pressed, moved, released and hovered like other map
                                // icons.
                                newIcon.MouseDown += new MouseEventHandler(this.deviceIcon_MouseDown);
                                newIcon.MouseMove += new MouseEventHandler(this.deviceIcon_MouseMove);
                                newIcon.MouseUp += new MouseEventHandler(this.deviceIcon_MouseUp);
                                newIcon.MouseHover += new EventHandler(this.deviceIcon_MouseHover);

                                // The device record is fetched again, and the same identity and
                                // placement are written to it before it is persisted with
                                // UpdateProjectorInfo. Its ParentGroupIndex is copied from
                                // mapDeviceInfo, not set to the tab index.
                                ClsProjectorInfo dbInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(this.mapDeviceInfo.Index);
                                dbInfo.CategoryStatus = this.mapDeviceInfo.CategoryStatus;
                                dbInfo.Index = this.mapDeviceInfo.Index;
                                dbInfo.Name = this.mapDeviceInfo.Name;
                                dbInfo.ParentGroupIndex = this.mapDeviceInfo.ParentGroupIndex;
                                dbInfo.CategoryStatus = this.mapDeviceInfo.CategoryStatus;
                                dbInfo.EalyWarningStatus = this.mapDeviceInfo.EalyWarningStatus;
                                dbInfo.ErrorInfo = this.mapDeviceInfo.ErrorInfo;
                                dbInfo.IPAddress = this.mapDeviceInfo.IPAddress;

                                dbInfo.MapGroupID = mapIndex2.ToString();
                                dbInfo.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                                dbInfo.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                                dbInfo.MapPositionX = newIcon.Location.X.ToString();
                                dbInfo.MapPositionY = newIcon.Location.Y.ToString();

                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(dbInfo);

                                // The icon ends up tagged with the persisted record, not
                                // projectorModel. Later duplicate checks scan lstMapSetting, so
                                // adding it here is what blocks a second drop of the same device.
                                newIcon.CategoryStatus = projectorModel.CategoryStatus;
                                newIcon.Tag = dbInfo;
                                this.lstMapSetting.Add(newIcon);
                                this.iMapSetting++;
                                // iMapSetting counts placed icons, and MakeTabViewMap runs after
                                // the list has grown.
                                this.MakeTabViewMap();
                            }
                            else
                            {
                                MapImageView newIcon2 = new MapImageView();
                                // Group drops always use the Group category and build a new
                                // ClsGroupInfo; its parent is the target tab index, parsed the
                                // same way as for projectors.
                                this.mapDeviceInfo.CategoryStatus = (int)EnuCategoryStatus.Group;
                                Image backgroundImage = Resources.Group_map;
                                ClsGroupInfo groupModel = new ClsGroupInfo();
                                int mapIndex2 = 20000;
                                if ((string)this.TabControl_Map.SelectedTab.Tag != null && (string)this.TabControl_Map.SelectedTab.Tag != string.Empty)
                                {
                                    mapIndex2 = int.Parse((string)this.TabControl_Map.SelectedTab.Tag);
                                }

                                groupModel.Index = this.mapDeviceInfo.Index;
                                groupModel.Name = this.mapDeviceInfo.Name;
                                groupModel.Memo = this.mapDeviceInfo.Memo;
                                groupModel.ParentGroupIndex = mapIndex2.ToString();
                                // The stored group, when it exists, supplies MapGroupImagePath and
                                // EwsGroupId, which the new model does not otherwise carry.
                                ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(groupModel.Index);

                                if (groupInfo != null)
                                {
                                    groupModel.MapGroupImagePath = groupInfo.MapGroupImagePath;
                                    groupModel.EwsGroupId = groupInfo.EwsGroupId;
                                }

                                bool isDupulcation = false;
                                foreach (MapImageView g1 in this.lstMapSetting)
                                {
                                    // Groups are duplicates by index only, and only against icons
                                    // with CategoryStatus 3 whose Tag is a ClsGroupInfo.
                                    if (g1.CategoryStatus == (int)EnuCategoryStatus.Group && g1.Tag is ClsGroupInfo && ((ClsGroupInfo)g1.Tag).Index == groupModel.Index)
                                    {
                                        isDupulcation = true;
                                        break;
                                    }
                                }

                                // A duplicate group is refused the same way as a projector: the
                                // selection is cleared, the floating icon is hidden, the message
                                // is shown and the new icon is disposed.
                                if (isDupulcation)
                                {
                                    this.bPjIconSelected = false;
                                    if (this.iconImageForm.Visible)
                                    {
                                        this.iconImageForm.Visible = false;
                                    }

                                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.MapListAlreadyRegistered",
                                        "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    newIcon2?.Dispose();
                                    return;
                                }

                                // Binds the icon to the group model, passing bMapNormalFlag
                                // through unchanged.
                                newIcon2.SetMapGroupImageView(groupModel, _BRIRORENMainControl.BRIRORENDataControl, this.bMapNormalFlag);

                                // The clamp here matches the projector branch: left and top at 0
                                // or more, and the point within the first page's size less half
                                // the icon's width or height as set by SetMapGroupImageView.
                                Point mapControlLocation = new Point(0, 0);
                                mapControlLocation.X = mousePosition.X;
                                mapControlLocation.Y = mousePosition.Y;
                                if (mapControlLocation.X < 0)
                                {
                                    mapControlLocation.X = 0;
                                }
                                if (mapControlLocation.X > this.TabControl_Map.TabPages[0].Size.Width - newIcon2.Width / 2)
                                {
                                    mapControlLocation.X = this.TabControl_Map.TabPages[0].Size.Width - newIcon2.Width / 2;
                                }
                                if (mapControlLocation.Y < 0)
                                {
                                    mapControlLocation.Y = 0;
                                }
                                if (mapControlLocation.Y > this.TabControl_Map.TabPages[0].Size.Height - newIcon2.Height / 2)
                                {
                                    mapControlLocation.Y = this.TabControl_Map.TabPages[0].Size.Height - newIcon2.Height / 2;
                                }
                                newIcon2.Location = new Point(mapControlLocation.X, mapControlLocation.Y);

                                // The group model receives the target map index, the base page
                                // size and the clamped position as strings before it is attached
                                // to the icon.
                                groupModel.MapGroupID = mapIndex2.ToString();
                                groupModel.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                                groupModel.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                                groupModel.MapPositionX = newIcon2.Location.X.ToString();
                                groupModel.MapPositionY = newIcon2.Location.Y.ToString();
                                newIcon2.Tag = groupModel;

                                // The icon is sized to 100 by 50 after positioning, then added to
                                // the currently selected tab page.
                                newIcon2.Size = new Size(100, 50);
                                this.iSelectTabPage = this.TabControl_Map.SelectedIndex;
                                this.TabControl_Map.TabPages[this.iSelectTabPage].Controls.Add(newIcon2);

                                newIcon2.MouseDown += new MouseEventHandler(this.deviceIcon_MouseDown);
                                newIcon2.MouseMove += new MouseEventHandler(this.deviceIcon_MouseMove);
                                newIcon2.MouseUp += new MouseEventHandler(this.deviceIcon_MouseUp);
                                newIcon2.MouseHover += new EventHandler(this.deviceIcon_MouseHover);

                                // The stored group record is fetched by the dragged index, and its
                                // name, memo, image path, EwsGroupId and placement are overwritten
                                // before it is persisted with UpdateGroupInfo.
                                ClsGroupInfo g2 = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(this.mapDeviceInfo.Index);
                                g2.Name = this.mapDeviceInfo.Name;
                                g2.Memo = this.mapDeviceInfo.Memo;
                                g2.Index = this.mapDeviceInfo.Index;
                                g2.MapGroupImagePath = groupModel.MapGroupImagePath;
                                g2.EwsGroupId = groupModel.EwsGroupId;
                                g2.MapGroupID = mapIndex2.ToString();
                                g2.MapGroupBaseW = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Width.ToString();
                                g2.MapGroupBaseH = this.TabControl_Map.TabPages[this.iSelectTabPage].Size.Height.ToString();
                                g2.MapPositionX = newIcon2.Location.X.ToString();
                                g2.MapPositionY = newIcon2.Location.Y.ToString();

                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(g2);

                                // The icon is tagged with the persisted group and given the Group
                                // category, which together make it match the duplicate test for a
                                // later drop of the same group.
                                newIcon2.CategoryStatus = (int)EnuCategoryStatus.Group;
                                newIcon2.Tag = g2;
                                this.lstMapSetting.Add(newIcon2);
                                this.iMapSetting++;
                                this.MakeTabViewMap();
                            }
                        }

                        // MoveMapToTreeNode runs only for a drag that was not refused, and it
                        // receives both the dragged node and mapTargetNode.
                        MoveMapToTreeNode(this.mapSelectedNode, this.mapTargetNode);
                    }

                    // The end-of-drop cleanup matches the early returns: the selection is cleared
                    // and the floating icon is hidden, even when no icon was dragged.
                    this.bPjIconSelected = false;
                    if (this.iconImageForm.Visible)
                    {
                        this.iconImageForm.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Hovering the map page itself does nothing; hover behaviour for placed icons goes through
        /// deviceIcon_MouseHover, wired above.
        /// </summary>
        private void TabPage_Map_MouseHover(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Manages the map tabs of the main form, where device and group icons sit on a background image.
 * For a stored icon position, it computes where the icon goes when the map is shown at another
 * size. It removes icons from a tab in three ways: the selected icons of one tab, every icon of
 * the current tab, or one confirmed icon. It also gathers the selected icons into device or group
 * lists for the operation and schedule screens. All of these share lstMapSetting (the placed
 * MapImageView icons), TabControl_Map (whose tab Tag holds the map group ID as a string, with
 * 20000 when the Tag is empty), iSelectTabPage, the device grid and three buttons. Each removal
 * clears the item's map fields and writes the record back through UpdateProjectorInfo or
 * UpdateGroupInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using System.Resources;
using System.Text;
using System.Collections.Generic;

using Privatra.Windows.Forms;

using TALTEREL.Gui.Window;

using BRIROREN.View;
using BRIROREN.Window;
using BRIROREN.Resource;


using TALTEREL;

namespace BRIROREN
{
    /// <summary>プロジェクタ制御ツールのメインフォーム</summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        #region メソッド
        /// <summary>基準画像と表示時のサイズによる座標の変更を行う</summary>
        //カスタマイズ 13.04.25 start
        private Point MapIconPositionChange(int orgBaseW, int orgBaseH, int regPosX, int regPosY, int curBaseW, int curBaseH, int mapIconW, int mapIconH)
        {
            // The registered position is the result whenever no scaling applies, meaning there is
            // no usable group image or the base size has not changed.
            Point returnPos = new Point(regPosX, regPosY);
            int iRetX = 0, iRetY = 0;
            // Holds the group image's width-to-height ratio scaled by LOGDATA_SAVE_UNIT. It stays
            // 0 when there is no image file or the file cannot be read, and 0 makes the method
            // return early.
            int iImgWidth = 0;
            int iOrgchgW = 0, iOrgchgH = 0;
            int iImgwchgW = 0, iImgchgH = 0;

            // 基準画像のアスペクト比計算
            int iOrgAspect = orgBaseW * LOGDATA_SAVE_UNIT / orgBaseH;
            // 表示時の画像のアスペクト比計算
            int iCurAspect = curBaseW * LOGDATA_SAVE_UNIT / curBaseH;

            // Integer halves of each base size are the centers that offsets are measured from. For
            // example, a base width of 801 gives a center X of 400.
            Point OrgCenterPos = new Point(orgBaseW / 2, orgBaseH / 2);
            Point CurCenterPos = new Point(curBaseW / 2, curBaseH / 2);

            // 20000 is the group ID used when the tab's Tag is null or empty. A non-empty Tag must
            // parse as an int, or int.Parse throws a FormatException.
            int iMapGrpID = 20000;
            // The tab is picked by iSelectTabPage rather than SelectedIndex, so that field must
            // already point at the tab being laid out.
            if ((string)TabControl_Map.TabPages[iSelectTabPage].Tag != null && (string)TabControl_Map.TabPages[iSelectTabPage].Tag != string.Empty)
            {
                iMapGrpID = int.Parse((string)TabControl_Map.TabPages[iSelectTabPage].Tag);
            }
            // The group record is looked up by the ID as a string. A null result is handled by the
            // image check below and leads to the early return.
            ClsGroupInfo groupinfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(iMapGrpID.ToString());
            //カスタマイズ 13.04.25 start
            //ロゴの画像サイズ分を足す
            if (groupinfo != null && groupinfo.MapGroupImagePath != string.Empty && groupinfo.MapGroupImagePath != null &&  System.IO.File.Exists(groupinfo.MapGroupImagePath))
            {
                // The file is opened read-only and closed by the using block. Only the image's
                // dimensions are read from it.
                using (System.IO.Stream img = new System.IO.FileStream(groupinfo.MapGroupImagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    Image loadimg = null;
                    try
                    {
                        // Image.FromStream throws for data that is not an image. The empty catch
                        // then leaves iImgWidth at 0, so the position is returned unchanged.
                        loadimg = Image.FromStream(img);
                        // With U standing for LOGDATA_SAVE_UNIT, a 1600x900 image gives
                        // 1600*U/900. Integer division truncates this to about 1.78*U.
                        iImgWidth = loadimg.Width * LOGDATA_SAVE_UNIT / loadimg.Height;
                        
                    }
                    catch
                    {
                    }

                    // The image is disposed whether or not the ratio was computed. The stream is
                    // released by the using block.
                    if (loadimg != null)
                    {
                        loadimg.Dispose();
                        loadimg = null;
                    }
                }
            }

            // Without a ratio there is nothing to fit the position to, so the stored coordinates
            // are used as they are.
            if(iImgWidth == 0)
            {
                return returnPos;
            }

            // When the display size equals the size the position was saved at, any scale would be
            // 1, so the position is kept.
            if (orgBaseW == curBaseW && orgBaseH == curBaseH)
            {
                return returnPos;
            }
            
            //実行時の写真と比較して横が広い場合
            if (iImgWidth > iCurAspect)
            {
                //画像横位置の変更量
                iOrgchgW = iImgWidth * orgBaseH / LOGDATA_SAVE_UNIT;

                // This is the height an image of the group ratio would take at the original base
                // width. In this wider-than-display branch, only the width figure from the line
                // above is used to pick the divisor.
                iOrgchgH = orgBaseW * LOGDATA_SAVE_UNIT / iImgWidth;

                //横の変更量１			
                if (orgBaseW > iOrgchgW)
                {
                    // The scale is kept in units of U as the current width over the fitted width.
                    // For example, a current width of 1200 and a fitted width of 800 give 1.5*U.
                    iImgwchgW = curBaseW * LOGDATA_SAVE_UNIT / iOrgchgW;
                }
                else
                {
                    // When the fitted width is not smaller than the base width, the base width
                    // itself is the divisor. For example, 1200 over 1000 gives 1.2*U.
                    iImgwchgW = curBaseW * LOGDATA_SAVE_UNIT / orgBaseW;
                }

                //縦位置の変更量
                //変更量と座標の差から変更後の座標を割り出す
                //(変更前 - 中心) * 変更量
                iRetY = CurCenterPos.Y + ((regPosY - OrgCenterPos.Y) * iImgwchgW / LOGDATA_SAVE_UNIT);
                // Both axes use the same factor, so the icon layout keeps its proportions. Offsets
                // are scaled about the centers. For example, X 500 with original center 400,
                // factor 1.5*U and current center 600 gives 600+100*1.5=750. Integer division
                // truncates toward zero, so negative offsets round toward the center.
                iRetX = CurCenterPos.X + ((regPosX - OrgCenterPos.X) * iImgwchgW / LOGDATA_SAVE_UNIT);

            }
            // 縦が広い場合
            else
            {
                //画像横位置の変更量
                iOrgchgW = iImgWidth * orgBaseH / LOGDATA_SAVE_UNIT;
                //画像縦位置の変更量
                iOrgchgH = orgBaseW * LOGDATA_SAVE_UNIT / iImgWidth;

                //縦の変更量１			
                if (orgBaseH > iOrgchgH)
                {
                    // In the taller branch the factor comes from heights. For example, a current
                    // height of 900 over a fitted height of 600 gives 1.5*U.
                    iImgchgH = curBaseH * LOGDATA_SAVE_UNIT / iOrgchgH;
                }
                else
                {
                    // When the fitted height is not smaller than the base height, the base height
                    // is the divisor instead.
                    iImgchgH = curBaseH * LOGDATA_SAVE_UNIT / orgBaseH;
                }
                //縦位置の変更量
                //変更量と座標の差から変更後の座標を割り出す
                //(変更前 - 中心) * 変更量
                iRetY = CurCenterPos.Y + ((regPosY - OrgCenterPos.Y) * iImgchgH / LOGDATA_SAVE_UNIT);
                //横位置の変更量
                iRetX = CurCenterPos.X + ((regPosX - OrgCenterPos.X) * iImgchgH / LOGDATA_SAVE_UNIT);

            }
            //カスタマイズ 13.04.25 end

            returnPos.X = iRetX;
            // The remapped coordinates replace the registered ones only on the scaling paths. The
            // early returns above keep the original point.
            returnPos.Y = iRetY;


            // The caller receives display coordinates for the current image size. Nothing is
            // written back to the stored record.
            return returnPos;
        }
        //カスタマイズ 13.04.25 end

        private void MapDeviceAllDelete(int targetIndex)
        {
            // MAP用設置グループを取得する
            int iMapGrpID = 20000;
            // As in the other handlers, a null or empty Tag falls back to the default group.
            if ((string)TabControl_Map.TabPages[targetIndex].Tag != null && (string)TabControl_Map.TabPages[targetIndex].Tag != string.Empty)
            {
                // targetIndex picks the tab whose group ID is compared. The control is later
                // removed from the tab at SelectedIndex, so the two are expected to be the same
                // tab.
                iMapGrpID = int.Parse((string)TabControl_Map.TabPages[targetIndex].Tag);
            }

            // removeIndex is used directly as an index into the tab's Controls. It is built by
            // counting earlier lstMapSetting entries of the same group, so it relies on the tab's
            // controls being in the same order as those entries.
            int removeIndex = 0;
            // Entries are removed while this loop runs. The i-- after each removal makes the loop
            // look at the entry that moved into slot i.
            for (int i = 0; i < lstMapSetting.Count; i++)
            {
                // An entry whose Tag is a ClsProjectorInfo is a device, even with CategoryStatus 3 (a
                // device with no model name); every other entry holds a ClsGroupInfo.
                if (lstMapSetting[i].Tag is ClsProjectorInfo)
                {
                    ClsProjectorInfo orgProjInfo = (ClsProjectorInfo)lstMapSetting[i].Tag;
                    // The stored record is re-read by Index, so the group test uses saved map
                    // fields rather than the copy held in the icon's Tag.
                    ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(orgProjInfo.Index);

                    // Only icons that are both placed in this tab's group and selected are
                    // removed. Unselected icons of the same group stay on the map.
                    if (projInfo.MapGroupID != null && int.Parse(projInfo.MapGroupID) == iMapGrpID)
                    {
                        if (lstMapSetting[i].Selected)
                        {
                            //選択したタブのオブジェクトのみ削除する。
                            removeIndex = 0;
                            // Counts group entries of this group, plus device entries of this
                            // group that come before the device being removed. The count stops at
                            // the first device that matches the target.
                            for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                            {
                                // Group entries of this group are counted without a name test and
                                // then skipped. Each such group before the match adds one to the
                                // control index.
                                if (lstMapSetting[iDevice].CategoryStatus == (int)EnuCategoryStatus.Group && lstMapSetting[iDevice].Tag is ClsGroupInfo)
                                {
                                    ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                                    if (tagGroupInfo.MapGroupID != null && int.Parse(tagGroupInfo.MapGroupID) == iMapGrpID)
                                    {
                                        removeIndex++;
                                    }
                                    continue;
                                }
                                ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);


                                // A device is matched by IP address string when both sides have an
                                // address. When the target has no address, or the listed device
                                // has none, the device name is compared instead.
                                if (tagProjInfo.IPAddress != null)
                                {
                                    string strIPAdd = tagProjInfo.IPAddressStr;
                                    string strDevName = tagProjInfo.Name;

                                    if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                    {
                                        if (projInfo.IPAddress != null)
                                        {
                                            if (projInfo.IPAddressStr == strIPAdd)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                removeIndex++;
                                            }
                                        }
                                        else
                                        {
                                            if (projInfo.Name == strDevName)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                removeIndex++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    string strDevName = tagProjInfo.Name;

                                    if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                    {
                                        if (projInfo.Name == strDevName)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            removeIndex++;
                                        }
                                    }
                                }
                            }

                            // The list entry goes first, then the control at the counted position
                            // on the selected tab. i-- keeps the loop index aligned with the
                            // shortened list.
                            lstMapSetting.RemoveAt(i);
                            TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.RemoveAt(removeIndex);
                            i--;

                            //Dbからは削除する
                            projInfo.MapGroupID = string.Empty;
                            projInfo.MapGroupBaseH = string.Empty;
                            projInfo.MapGroupBaseW = string.Empty;
                            projInfo.MapPositionX = string.Empty;
                            projInfo.MapPositionY = string.Empty;
                            // With its group, base size and position emptied and saved, the device
                            // no longer belongs to any map when the map is next built.
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
                        }

                    }
                }
                else
                {
                    ClsGroupInfo orgGroupInfo = (ClsGroupInfo)lstMapSetting[i].Tag;
                    // Group entries are re-read by Index as well, so the saved group ID decides
                    // membership.
                    ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(orgGroupInfo.Index);

                    // A group icon is removed only when it is in this tab's group and is selected.
                    if (groupInfo.MapGroupID != null && int.Parse(groupInfo.MapGroupID) == iMapGrpID)
                    {
                        if (lstMapSetting[i].Selected)
                        {
                            //選択したタブのオブジェクトのみ削除する。
                            removeIndex = 0;

                            // Both devices and groups of this group are counted up to the first
                            // entry whose name equals the group's name. That count becomes the
                            // control index.
                            for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                            {
                                if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                                {
                                    ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);
                                    string strDevName = tagProjInfo.Name;

                                    if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                    {
                                        if (groupInfo.Name == strDevName)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            removeIndex++;
                                        }
                                    }
                                }
                                else
                                {

                                    ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                                    string strDevName = tagGroupInfo.Name;

                                    if (tagGroupInfo.MapGroupID != null && int.Parse(tagGroupInfo.MapGroupID) == iMapGrpID)
                                    {
                                        if (groupInfo.Name == strDevName)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            removeIndex++;
                                        }
                                    }
                                }
                            }

                            lstMapSetting.RemoveAt(i);

                            // 区切り線で動かないように
                            if (TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.Count > removeIndex)
                            {
                                // The bound check skips removing the control when the counted
                                // index is past the end. For example, with 3 controls and an index
                                // of 3, nothing is removed instead of throwing
                                // ArgumentOutOfRangeException.
                                TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.RemoveAt(removeIndex);
                            }
                            i--;

                            //Dbからは削除する
                            groupInfo.MapGroupID = string.Empty;
                            groupInfo.MapGroupBaseH = string.Empty;
                            groupInfo.MapGroupBaseW = string.Empty;
                            groupInfo.MapPositionX = string.Empty;
                            groupInfo.MapPositionY = string.Empty;
                            // Saving the emptied map fields takes the group off the map in the
                            // stored data.
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(groupInfo);
                        }
                    }
                }
            }
        }


        #region 機器一覧削除押下
        //====================================================
        // 名称  : btnMapSelectDiviceDelete_Click
        // 機能  : 機器一覧削除ボタンを押下した時のイベント
        // 引数  : なし
        // 戻り値: なし
        //====================================================
        private void btnMapSelectDiviceDelete_Click(object sender, EventArgs e)
        {
            // The user must confirm before anything is removed. The prompt text comes from the
            // resource key through ClsZendaRa.
            DialogResult ret = IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Ask_DeleteProjGroupItem"),
                ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, FormStartPosition.CenterScreen);

            // Cancel leaves the list, the tab and the stored data unchanged.
            if (DialogResult.Cancel == ret)
            {
                return;
            }

            // The group ID is read from SelectedTab, while the controls below are searched on
            // iSelectTabPage. Both refer to the tab in view.
            int iMapGrpID = 20000;
            if ((string)TabControl_Map.SelectedTab.Tag != null && (string)TabControl_Map.SelectedTab.Tag != string.Empty)
            {
                iMapGrpID = int.Parse((string)TabControl_Map.SelectedTab.Tag);
            }
            int removeIndex = 0;

            // The device grid is emptied before any removal. Nothing later in this method adds
            // rows, so the button update after the loop runs with an empty grid.
            dataGridView_MapDeviceInfo.Rows.Clear();

            // Unlike the selection-based delete, every entry of this tab's group is removed here,
            // selected or not.
            for (int i = 0; i < lstMapSetting.Count; i++)
            {
                //機器(機器整理モード)
                if (lstMapSetting[i].Tag is ClsProjectorInfo)
                {
                    ClsProjectorInfo orgProjInfo = (ClsProjectorInfo)lstMapSetting[i].Tag;
                    ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(orgProjInfo.Index);

                    if (projInfo.MapGroupID != null && int.Parse(projInfo.MapGroupID) == iMapGrpID)
                    {
                        // The stored Index is the key used below to find the matching control on
                        // the tab.
                        string strIndexMaster = projInfo.Index;
                        //選択したタブのオブジェクトのみ削除する。
                        removeIndex = 0;

                        for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                        {
                            if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                            {
                                ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);

                                if (tagProjInfo.IPAddress != null)
                                {
                                    string strIPAdd = tagProjInfo.IPAddressStr;
                                    string strIndex = tagProjInfo.Index;

                                    if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                    {
                                        removeIndex++;
                                        if (projInfo.IPAddress != null)
                                        {
                                            if (projInfo.IPAddressStr == strIPAdd)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (strIndexMaster == strIndex)
                                            {
                                                break;
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    string strDevName = tagProjInfo.Name;

                                    if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                    {
                                        removeIndex++;
                                        if (projInfo.Name == strDevName)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                                string strDevName = tagGroupInfo.Name;

                                if (tagGroupInfo.MapGroupID != null && int.Parse(tagGroupInfo.MapGroupID) == iMapGrpID)
                                {
                                    removeIndex++;
                                    if (projInfo.Name == strDevName)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // The list entry is removed first. Its control is then found by Index
                        // rather than by position.
                        lstMapSetting.RemoveAt(i);

                        // Walks the tab's controls until one whose Tag Index equals the removed
                        // item's Index. Only the first such control is removed.
                        for (int iDevice = 0; iDevice < TabControl_Map.TabPages[iSelectTabPage].Controls.Count; iDevice++)
                        {
                            try
                            {
                                // The direct cast throws InvalidCastException for a control that
                                // is not a MapImageView. The empty catch below skips that control
                                // and goes on to the next.
                                MapImageView mapImageView = (MapImageView)TabControl_Map.TabPages[iSelectTabPage].Controls[iDevice];
                                //機器(機器整理モード)
                                if (mapImageView.Tag is ClsProjectorInfo)
                                {
                                    ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(mapImageView.Tag);

                                    // Device and group tags are both compared by Index against the
                                    // same key string.
                                    if (tagProjInfo.Index == strIndexMaster)
                                    {
                                        TabControl_Map.TabPages[iSelectTabPage].Controls.RemoveAt(iDevice);
                                        break;
                                    }
                                }
                                else
                                {
                                    ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(mapImageView.Tag);

                                    if (tagGroupInfo.Index == strIndexMaster)
                                    {
                                        TabControl_Map.TabPages[iSelectTabPage].Controls.RemoveAt(iDevice);
                                        break;
                                    }
                                }
                            }
                            catch//ロゴあったらエラー対策
                            { }
                        }

                        // Steps back so the entry that moved into slot i is tested next.
                        i--;

                        //Dbからは削除する
                        projInfo.MapDeviceSelect = true;
                        // MapDeviceSelect is set to true along with emptying the map fields, and
                        // the whole record is saved in one update.
                        projInfo.MapGroupID = string.Empty;
                        projInfo.MapGroupBaseH = string.Empty;
                        projInfo.MapGroupBaseW = string.Empty;
                        projInfo.MapPositionX = string.Empty;
                        projInfo.MapPositionY = string.Empty;
                        // Persists the cleared placement for this device.
                        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
                    }
                }
                else
                {
                    ClsGroupInfo orgGroupInfo = (ClsGroupInfo)lstMapSetting[i].Tag;
                    ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(orgGroupInfo.Index);

                    // Here an empty MapGroupID is also ruled out before int.Parse, so a group with
                    // no map placement is skipped.
                    if (groupInfo.MapGroupID != null && groupInfo.MapGroupID != string.Empty && int.Parse(groupInfo.MapGroupID) == iMapGrpID)
                    {
                        string strIndexMaster = groupInfo.Index;
                        //選択したタブのオブジェクトのみ削除する。
                        removeIndex = 0;

                        for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                        {
                            if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                            {
                                ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);
                                
                                if (tagProjInfo.MapGroupID != null && int.Parse(tagProjInfo.MapGroupID) == iMapGrpID)
                                {
                                    removeIndex++;
                                    string strIndex = tagProjInfo.Index;
                                    if (strIndexMaster == strIndex)
                                        {
                                            break;
                                        }
                                    
                                }
                            }
                            else
                            {
                                ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                                
                                if (tagGroupInfo.MapGroupID != null && int.Parse(tagGroupInfo.MapGroupID) == iMapGrpID)
                                {
                                    removeIndex++;
                                    string strIndex = tagGroupInfo.Index;
                                    if (strIndexMaster == strIndex)
                                    {
                                        break;
                                    }

                                }
                            }
                        }
                        // The group's list entry is removed; its control is then found by Index,
                        // as for devices.
                        lstMapSetting.RemoveAt(i);

                        // Same Index search as for devices. Controls of other types are passed
                        // over by the empty catch.
                        for (int iDevice = 0; iDevice < TabControl_Map.TabPages[iSelectTabPage].Controls.Count; iDevice++)
                        {
                            try
                            {
                                MapImageView mapImageView = (MapImageView)TabControl_Map.TabPages[iSelectTabPage].Controls[iDevice];
                                //機器(機器整理モード)
                                if (mapImageView.Tag is ClsProjectorInfo)
                                {
                                    ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(mapImageView.Tag);

                                    if (tagProjInfo.Index == strIndexMaster)
                                    {
                                        TabControl_Map.TabPages[iSelectTabPage].Controls.RemoveAt(iDevice);
                                        break;
                                    }
                                }
                                else
                                {
                                    ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(mapImageView.Tag);

                                    if (tagGroupInfo.Index == strIndexMaster)
                                    {
                                        TabControl_Map.TabPages[iSelectTabPage].Controls.RemoveAt(iDevice);
                                        break;
                                    }
                                }
                            }
                            catch//ロゴあったらエラー対策
                            { }
                        }

                        // Keeps the outer loop on the entry that shifted into this slot.
                        i--;

                        //Dbからは削除する
                        groupInfo.MapDeviceSelect = true;
                        groupInfo.MapGroupID = string.Empty;
                        groupInfo.MapGroupBaseH = string.Empty;
                        groupInfo.MapGroupBaseW = string.Empty;
                        groupInfo.MapPositionX = string.Empty;
                        groupInfo.MapPositionY = string.Empty;
                        // The group's cleared placement is saved, together with MapDeviceSelect
                        // set to true.
                        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(groupInfo);
                    }
                }
            }


            // An empty grid disables the operation and schedule buttons, shown as grey text on the
            // system control color.
            if (dataGridView_MapDeviceInfo.Rows.Count == 0)
            {
                btnMapSelectDeviceControl.Enabled = false;
                btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;
                btnMapSelectDeviceSchedule.Enabled = false;
                btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;

                // When exactly one control remains on the tab, the delete button is disabled. With
                // more than one it stays enabled.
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
                return;
            }

            // With grid rows present, deletion stays available, shown as white on black.
            btnMapSelectDiviceDelete.Enabled = true;
            btnMapSelectDiviceDelete.BackColor = System.Drawing.Color.Black;
            btnMapSelectDiviceDelete.ForeColor = System.Drawing.Color.White;

            int selectCount = 0;
            for (int iChanged = 0; iChanged < dataGridView_MapDeviceInfo.Rows.Count; iChanged++)
            {
                // Column 0 is read as a check box bool, and each true cell counts as one selected
                // row.
                if ((bool)(dataGridView_MapDeviceInfo[0, iChanged].Value) == true)
                {
                    selectCount++;
                }
            }

            // With no checked rows, the operation and schedule buttons are disabled and the method
            // ends.
            if (selectCount == 0)
            {
                btnMapSelectDeviceControl.Enabled = false;
                btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;
                btnMapSelectDeviceSchedule.Enabled = false;
                btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;
                return;
            }

            // At least one checked row enables both buttons.
            btnMapSelectDeviceControl.Enabled = true;
            btnMapSelectDeviceControl.BackColor = System.Drawing.Color.Black;
            btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.White;
            btnMapSelectDeviceSchedule.Enabled = true;
            btnMapSelectDeviceSchedule.BackColor = System.Drawing.Color.Black;
            btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.White;
        }
        #endregion

        #region 機器一覧操作
        //====================================================
        // 名称  : btnMapSelectDeviceControl_Click
        // 機能  : 機器一覧操作ボタンを押下した時のイベント
        // 引数  : なし
        // 戻り値: なし
        //====================================================
        private void btnMapSelectDeviceControl_Click(object sender, EventArgs e)
        {
            //機器一覧を操作
            // MAP用設置グループを取得する
            int iMapGrpID = 20000;
            // The selected tab's Tag gives the group to compare. An empty Tag falls back to 20000.
            if ((string)TabControl_Map.SelectedTab.Tag != null && (string)TabControl_Map.SelectedTab.Tag != string.Empty)
            {
                iMapGrpID = int.Parse((string)TabControl_Map.SelectedTab.Tag);
            }

            // 選択中の機器情報リストを作成する
            List<ClsProjectorInfo> projInfoList = new List<ClsProjectorInfo>();

            // Builds the device list for the operation screen from every entry of lstMapSetting,
            // across all tabs, using the icons' Selected state.
            for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
            {
                if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                {
                    ClsProjectorInfo projInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);
                    if (projInfo.MapGroupID != null)
                    {

                        // An Index below 20000 is treated as a single device, added when it is
                        // selected and on this tab's group. Any other Index is expanded through
                        // GetProjInfoList.
                        if (int.Parse(projInfo.Index) < 20000)
                        {
                            if (iMapGrpID == int.Parse(projInfo.MapGroupID) && lstMapSetting[iDevice].Selected)
                            {
                                projInfoList.Add(projInfo);
                            }
                        }
                        else
                        {
                            if ((lstMapSetting[iDevice].Selected) && (projInfo.Index != null))
                            {
                                // Every device returned for that Index is added. No
                                // MapDeviceSelect filter or duplicate check applies on this path.
                                List<ClsProjectorInfo> lstProjInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(projInfo.Index);
                                foreach (ClsProjectorInfo projInfo2 in lstProjInfo)
                                {
                                    projInfoList.Add(projInfo2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    ClsGroupInfo groupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                    if (groupInfo.MapGroupID != null)
                    {

                        int childFlag = int.Parse(groupInfo.Index);
                        if ((lstMapSetting[iDevice].Selected) && (groupInfo.Index != null))
                        {
                            // A selected group is expanded into its devices by the group's Index.
                            List<ClsProjectorInfo> lstProjInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupInfo.Index);
                            foreach (ClsProjectorInfo projInfo2 in lstProjInfo)
                            {
                                // Only member devices with MapDeviceSelect set are taken.
                                if (projInfo2.MapDeviceSelect == true)
                                {
                                    bool bSameFlag = false;
                                    // Linear search by Index against the list built so far. A
                                    // device reached through two groups is added once.
                                    for (int pro = 0; pro < projInfoList.Count; pro++)
                                    {
                                        if (projInfo2.Index == projInfoList[pro].Index)
                                        {
                                            bSameFlag = true;
                                            break;
                                        }
                                    }
                                    if (!bSameFlag)
                                    {
                                        projInfoList.Add(projInfo2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Nothing happens when no device was collected. Otherwise the list is handed over and
            // the PJLink screen is shown.
            if (projInfoList.Count > 0)
            {
                _BRIRORENMainControl.SelectedProjInfoList = projInfoList;
                ShowPJLink();
            }
        }
        #endregion

        #region 機器一覧投影スケジュールを表示
        //====================================================
        // 名称  : btnMapSelectDeviceSchedule_Click
        // 機能  : 機器一覧投影スケジュール表示ボタンを押下した時のイベント
        // 引数  : なし
        // 戻り値: なし
        //====================================================
        private void btnMapSelectDeviceSchedule_Click(object sender, EventArgs e)
        {
            //機器一覧を操作
            // MAP用設置グループを取得する
            int iMapGrpID = 20000;
            if ((string)TabControl_Map.SelectedTab.Tag != null && (string)TabControl_Map.SelectedTab.Tag != string.Empty)
            {
                iMapGrpID = int.Parse((string)TabControl_Map.SelectedTab.Tag);
            }

            // 選択中の機器情報リストを作成する
            List<ClsProjectorInfo> projInfoList = new List<ClsProjectorInfo>();
            // Groups are passed to the schedule screen as groups, not expanded into devices as in
            // the operation handler.
            List<ClsGroupInfo> groupInfoList = new List<ClsGroupInfo>();
            for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
            {
                if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                {
                    ClsProjectorInfo projInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);

                    // Tab membership is tested here by comparing strings with the ID's ToString. A
                    // stored "0100" would not match ID 100, though int.Parse would treat them as
                    // equal.
                    if (projInfo.MapGroupID != null && projInfo.MapGroupID == iMapGrpID.ToString())
                    {

                        // An Index below 20000 is a single device, taken when selected. Any other
                        // Index is expanded to its member devices.
                        if (int.Parse(projInfo.Index) < 20000)
                        {
                            if (lstMapSetting[iDevice].Selected)
                            {
                                projInfoList.Add(projInfo);
                            }
                        }
                        else
                        {
                            if ((lstMapSetting[iDevice].Selected) && (projInfo.Index != null))
                            {
                                // Expanded devices are taken only when MapDeviceSelect is true. No
                                // duplicate check is made.
                                List<ClsProjectorInfo> lstProjInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(projInfo.Index);
                                foreach (ClsProjectorInfo projInfo2 in lstProjInfo)
                                {
                                    //カスタマイズ 13.04.22
                                    if (projInfo2.MapDeviceSelect == true)
                                    {
                                        // Adds each member device whose MapDeviceSelect flag is
                                        // set.
                                        projInfoList.Add(projInfo2);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    ClsGroupInfo groupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);
                    if (groupInfo.MapGroupID != null && groupInfo.MapGroupID == iMapGrpID.ToString())
                    {
                        int childFlag = int.Parse(groupInfo.Index);
                        if (lstMapSetting[iDevice].Selected)
                        {
                            // A selected group on this tab is added as itself.
                            groupInfoList.Add(groupInfo);
                        }
                    }
                }
            }

            // The schedule screen opens only when at least one device or group was collected.
            if (projInfoList.Count > 0 || groupInfoList.Count > 0)
            {
                // Both target lists are set on the main control before ShowMapScheduleSetting is
                // called. That call receives the main tree view.
                _BRIRORENMainControl.TargetProjInfoMapList = projInfoList;
                _BRIRORENMainControl.TargetGroupInfoMapList = groupInfoList; //カスタマイズ 13.04.30 、31
                _BRIRORENMainControl.ShowMapScheduleSetting(TreeView_Main);

                //モデルファイルが共通なので、全タブに再作成要求を出す
                foreach (MapImageView iv in lstMapSetting)
                {
                    // After the schedule screen returns, only icons whose ParentGroupIndex parses
                    // to this tab's group ID are rebuilt. Each icon is rebuilt through the method
                    // that matches its tag type.
                    if (iv.Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo projInfo = (ClsProjectorInfo)(iv.Tag);
                        if (iMapGrpID == int.Parse(projInfo.ParentGroupIndex))
                        {
                            // Redraws the device icon from its record using the current
                            // bMapNormalFlag display mode.
                            iv.SetMapImageView(projInfo, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
                        }
                    }
                    else
                    {
                        ClsGroupInfo groupInfo = (ClsGroupInfo)(iv.Tag);
                        if (iMapGrpID == int.Parse(groupInfo.ParentGroupIndex))
                        {
                            // Redraws the group icon the same way.
                            iv.SetMapGroupImageView(groupInfo, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
                        }
                    }
                }
            }
        }
        #endregion

        #region 機器一覧削除（1項目）
        //====================================================
        // 名称  : MapSelectDeviceDelete
        // 機能  : 機器一覧で指定した項目を削除する
        // 引数  : View: 削除対象
        // 戻り値: なし
        //====================================================
        private Boolean MapSelectDeviceDelete(MapImageView view)
        {
            // The prompt names the item from the icon's Tag. If the Tag is a null non-device
            // value, the text stays empty.
            string strMessage = string.Empty;
            DialogResult ret;
            if (view.Tag is ClsProjectorInfo)
            {
                ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(view.Tag);
                if (tagProjInfo != null)
                {
                    // Each & in the name is doubled before it is formatted into the message. For
                    // example, A&B becomes A&&B.
                    strMessage = string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Ask_DeleteSelectItem"),
                    tagProjInfo.Name.Replace("&", "&&"));
                }
            }
            else
            {
                ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(view.Tag);
                if (tagGroupInfo != null)
                {
                    strMessage = string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Ask_DeleteSelectItem"),
                    tagGroupInfo.Name.Replace("&", "&&"));
                }
            }
            // The confirmation is shown centred on the screen with OK and Cancel.
            ret = IxritecMessageBox.Show(strMessage, ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel,
                                      MessageBoxIcon.Question, FormStartPosition.CenterScreen);
            // Returns false on Cancel with nothing changed. The method returns true after an
            // attempted removal.
            if (DialogResult.Cancel == ret)
            {
                return false;
            }
            //削除対象を判別
            //機器(機器整理モード)
            if (view.Tag is ClsProjectorInfo)
            {
                ClsProjectorInfo tagProjInfo = (ClsProjectorInfo)(view.Tag);
                // Finds the first list entry with the same Index, removes it, removes its control
                // from the selected tab, then stops.
                for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                {
                    if (lstMapSetting[iDevice].Tag is ClsProjectorInfo)
                    {
                        ClsProjectorInfo tagChangedProjInfo = (ClsProjectorInfo)(lstMapSetting[iDevice].Tag);

                        // Devices are matched by Index alone, not by address or name.
                        if (tagProjInfo.Index == tagChangedProjInfo.Index)
                        {
                            lstMapSetting.RemoveAt(iDevice);
                            // The control is searched on the selected tab. A control that is not
                            // a MapImageView is skipped.
                            for (int iDevice2 = 0; iDevice2 < TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.Count; iDevice2++)
                            {
                                MapImageView mapImageView = TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls[iDevice2] as MapImageView;
                                if (mapImageView == null)
                                {
                                    continue;
                                }
                                //機器(機器整理モード)
                                if (mapImageView.Tag is ClsProjectorInfo)
                                {
                                    ClsProjectorInfo tagTabProjInfo = (ClsProjectorInfo)(mapImageView.Tag);
                                    // The first control whose Tag Index matches is removed. Group
                                    // tags are compared by the same Index.
                                    if (tagTabProjInfo.Index == tagProjInfo.Index)
                                    {
                                        TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.RemoveAt(iDevice2);
                                        break;
                                    }
                                }
                                else
                                {
                                    ClsGroupInfo tagTabGroupInfo = (ClsGroupInfo)(mapImageView.Tag);
                                    if (tagTabGroupInfo.Index == tagProjInfo.Index)
                                    {
                                        TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.RemoveAt(iDevice2);
                                        break;
                                    }
                                }
                            }
                            // The record held in the list entry is updated and saved directly,
                            // without re-reading it from the data store.
                            tagChangedProjInfo.MapDeviceSelect = true;
                            //Dbからは削除する
                            tagChangedProjInfo.MapGroupID = string.Empty;
                            tagChangedProjInfo.MapGroupBaseH = string.Empty;
                            tagChangedProjInfo.MapGroupBaseW = string.Empty;
                            tagChangedProjInfo.MapPositionX = string.Empty;
                            tagChangedProjInfo.MapPositionY = string.Empty;
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(tagChangedProjInfo);

                            //機器一覧REFLESH
                            for (int iChanged = 0; iChanged < dataGridView_MapDeviceInfo.Rows.Count; iChanged++)
                            {
                                // Grid rows carry a ClsProjectorInfo in the Tag of column 0. The
                                // first row with the same Index is removed.
                                if (((ClsProjectorInfo)dataGridView_MapDeviceInfo[0, iChanged].Tag).Index == tagProjInfo.Index)
                                {
                                    dataGridView_MapDeviceInfo.Rows.RemoveAt(iChanged);
                                    break;
                                }
                            }

                            // Only the first matching entry is handled.
                            break;
                        }
                    }
                }
            }
            else
            {
                ClsGroupInfo tagGroupInfo = (ClsGroupInfo)(view.Tag);
                for (int iDevice = 0; iDevice < lstMapSetting.Count; iDevice++)
                {
                    //機器(機器整理モード)
                    if (lstMapSetting[iDevice].CategoryStatus == (int)EnuCategoryStatus.Group && lstMapSetting[iDevice].Tag is ClsGroupInfo)
                    {
                        ClsGroupInfo tagChangedGroupInfo = (ClsGroupInfo)(lstMapSetting[iDevice].Tag);

                        if (tagGroupInfo.Index == tagChangedGroupInfo.Index)
                        {
                            lstMapSetting.RemoveAt(iDevice);
                            for (int iDevice2 = 0; iDevice2 < TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.Count; iDevice2++)
                            {
                                MapImageView mapImageView = TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls[iDevice2] as MapImageView;
                                if (mapImageView == null)
                                {
                                    continue;
                                }
                                //機器(機器整理モード)
                                if (mapImageView.CategoryStatus == (int)EnuCategoryStatus.Group && mapImageView.Tag is ClsGroupInfo)
                                {
                                    ClsGroupInfo tagTabGroupInfo = (ClsGroupInfo)(mapImageView.Tag);
                                    if (tagTabGroupInfo.Index == tagGroupInfo.Index)
                                    {
                                        TabControl_Map.TabPages[TabControl_Map.SelectedIndex].Controls.RemoveAt(iDevice2);
                                        break;
                                    }
                                }
                            }
                            // The group's own record gets MapDeviceSelect set and its placement
                            // emptied before saving.
                            tagChangedGroupInfo.MapDeviceSelect = true;
                            //Dbからは削除する
                            tagChangedGroupInfo.MapGroupID = string.Empty;
                            tagChangedGroupInfo.MapGroupBaseH = string.Empty;
                            tagChangedGroupInfo.MapGroupBaseW = string.Empty;
                            tagChangedGroupInfo.MapPositionX = string.Empty;
                            tagChangedGroupInfo.MapPositionY = string.Empty;
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(tagChangedGroupInfo);

                            // The group's member devices are fetched so that their rows can be
                            // taken out of the device grid.
                            List<ClsProjectorInfo> projInfoList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(tagGroupInfo.Index);
                            foreach (ClsProjectorInfo projInfo in projInfoList)
                            {

                                //機器一覧REFLESH
                                for (int iChanged = 0; iChanged < dataGridView_MapDeviceInfo.Rows.Count; iChanged++)
                                {
                                    // Each member removes at most one row, the first with its
                                    // Index.
                                    if (((ClsProjectorInfo)dataGridView_MapDeviceInfo[0, iChanged].Tag).Index == projInfo.Index)
                                    {
                                        dataGridView_MapDeviceInfo.Rows.RemoveAt(iChanged);
                                        break;
                                    }
                                }

                            }
                            break;
                        }
                    }
                }
            }

            // The buttons are recomputed as in the delete-all handler, but from the grid left
            // after single-item removal.
            if (dataGridView_MapDeviceInfo.Rows.Count == 0)
            {
                btnMapSelectDeviceControl.Enabled = false;
                btnMapSelectDeviceControl.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.DimGray;
                btnMapSelectDeviceSchedule.Enabled = false;
                btnMapSelectDeviceSchedule.BackColor = System.Drawing.SystemColors.Control;
                btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.DimGray;

                // When exactly one control remains on the tab, the delete button is disabled.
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

                // Counts checked rows in column 0 to decide whether operation and schedule stay
                // available.
                int selectCount = 0;
                for (int iChanged = 0; iChanged < dataGridView_MapDeviceInfo.Rows.Count; iChanged++)
                {
                    if ((bool)(dataGridView_MapDeviceInfo[0, iChanged].Value) == true)
                    {
                        selectCount++;
                    }
                }

                // No checked row disables operation and schedule.
                if (selectCount == 0)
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
                    // One or more checked rows enable both buttons.
                    btnMapSelectDeviceControl.Enabled = true;
                    btnMapSelectDeviceControl.BackColor = System.Drawing.Color.Black;
                    btnMapSelectDeviceControl.ForeColor = System.Drawing.Color.White;
                    btnMapSelectDeviceSchedule.Enabled = true;
                    btnMapSelectDeviceSchedule.BackColor = System.Drawing.Color.Black;
                    btnMapSelectDeviceSchedule.ForeColor = System.Drawing.Color.White;
                }

            }
            // Reports that the removal went ahead after confirmation.
            return true;
        }
        #endregion

        #region MAP機器をドラック
        //====================================================
        // 名称  : TreeView_Map_ItemDrag
        // 機能  : MAP機器をドラックした時のイベント(地図なし)
        // 引数  : なし
        // 戻り値: なし
        //====================================================
        private void TreeView_Map_ItemDrag(object sender, ItemDragEventArgs e)
        {
            //開始ノード
            mapSelectedNode = TreeView_Map.SelectedNode;
            // The selected node and its FullPath are stored when a drag starts. FullPath joins the
            // node texts from the root with the tree's PathSeparator.
            selectDragSrcPath = TreeView_Map.SelectedNode.FullPath;
        }
        #endregion

        #endregion
    }
}

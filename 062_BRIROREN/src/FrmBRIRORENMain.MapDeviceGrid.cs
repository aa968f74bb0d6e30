/*
 * Handles the map device grid of the main form and the small actions around it. A left click on a
 * grid row highlights the matching item on the current map tab. It matches by the row's projector
 * index against device and group items, and falls back to a group that holds the projector. A
 * click on the icon at the right of column 2 opens the early warning window. Mouse movement works
 * out which row and which 25-pixel icon is under the pointer and shows a tooltip read from the
 * projector's power, AV mute and error strings. The rest resizes and redraws the map, seeds the
 * default server account, runs data cloning get and set through the background thread object, and
 * wraps geo calibration requests.
 */
#pragma warning disable

#region 使用する名前空間を定義

using Privatra.Windows.Forms;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security.Principal;

using Microsoft.Win32;
using BradeFen;
using BRIROREN.Common;
using BRIROREN.Controls;
using BRIROREN.View;
using BRIROREN.Window;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui.Control;
using TALTEREL.Gui.Window;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Tab;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;

#endregion 使用する名前空間を定義

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        //
        //
        #region イベントハンドラ

        #region プロジェクタ紐付けマップ用
        #region マップ状態表示グリッド

        private void dataGridView_MapDeviceInfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the left button acts; other buttons leave both the map and the grid selection
            // unchanged.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // クリックされた座標
                // Ewsにつかうアイコンの場所
                if (e.ColumnIndex == 2)
                {
                    // e.X is relative to the clicked cell, so the icon zone is the rightmost 30
                    // pixels of column 2. With a 120-pixel column, that is X from 90 to 119. The
                    // zone is active only when the server setting is on and the row index is a
                    // real data row; the column header gives -1.
                    int iWidth = dataGridView_MapDeviceInfo.Columns[2].Width;
                    if (e.X >= (iWidth - 30) && e.X < iWidth && ClsAppConfig.EWSServerSetting
                        && e.RowIndex >= 0 && e.RowIndex < dataGridView_MapDeviceInfo.Rows.Count)
                    {
                        // An empty stored administrator password blocks the window and shows a
                        // warning instead.
                        if (getAdministratorPassword() == string.Empty)
                        {
                            BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                                ApplicationInfo.GetAppName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The row is selected first so the grid shows which projector the
                            // window belongs to.
                            dataGridView_MapDeviceInfo.Rows[e.RowIndex].Selected = true;
                            // Column 0's Tag on each row carries the projector record; every
                            // lookup in this handler reads it from there.
                            ClsProjectorInfo targetProjInfo = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, e.RowIndex].Tag;

                            // The window opens only when the projector has an early warning status
                            // other than None and supports registration; otherwise the click just
                            // falls through to map selection.
                            if (targetProjInfo.EalyWarningStatus != EnuEarlyWarningStatus.None && targetProjInfo.EWSRigistSupport)
                            {
                                _BRIRORENMainControl.ShowEWSControlWindow(targetProjInfo);
                            }
                        }
                    }
                }

                // クリックしていたらマップの選択を行う
                if (e.RowIndex >= 0 &&
                    e.RowIndex < dataGridView_MapDeviceInfo.Rows.Count)
                {
                    // Map selection runs for every left click on a data row, including clicks that
                    // already opened the early warning window above.
                    ClsProjectorInfo targetProjInfo = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, e.RowIndex].Tag;
                    // fCatchData records whether a map item was found, so the group fallback below
                    // runs only when the direct search fails.
                    bool fCatchData = false;

                    // Every map item is deselected first, so at most one item stays highlighted
                    // after this handler.
                    foreach (MapImageView items in this.lstMapSetting)
                    {
                        items.ActiveSelect(false);
                    }
                    // 単位場合
                    foreach (MapImageView items in this.lstMapSetting)
                    {
                        // Items whose Tag is a projector record are devices, even in category 3 (a
                        // device with no model name); the others hold a group record.
                        if (items.Tag is ClsProjectorInfo)
                        {
                            // An item matches only if it sits on the current tab and has the same
                            // Index as the clicked row. Items store their tab as text, so with
                            // iSelectTabPage = 3 the item's ParentGroupIndex must equal "20003".
                            ClsProjectorInfo devInfo = (ClsProjectorInfo)items.Tag;
                            // 現在選択しているタブページと、今のアイテムが紐付いているタブページが同じか調べる
                            if (devInfo.ParentGroupIndex.Equals((this.iSelectTabPage + 20000).ToString()) &&
                                targetProjInfo.Index == devInfo.Index)
                            {
                                // BringToFront keeps the selected item from being hidden under
                                // overlapping items on the map.
                                items.BringToFront();
                                items.ActiveSelect(true);
                                fCatchData = true;
                                break;
                            }
                        }
                        else
                        {
                            // 現在選択しているタブページと、今のアイテムが紐付いているタブページが同じか調べる
                            ClsGroupInfo devInfo = (ClsGroupInfo)items.Tag;
                            // For group items the same tab key is used, and the group's own Index
                            // is compared with the projector index from the grid row.
                            if (devInfo.ParentGroupIndex.Equals((this.iSelectTabPage + 20000).ToString()) &&
                                targetProjInfo.Index == devInfo.Index)
                            {
                                items.BringToFront();
                                items.ActiveSelect(true);
                                fCatchData = true;
                                break;
                            }
                        }
                    }

                    // 上の条件で一致するものが見つからない場合、グループ内部から引っ張ってきたもの
                    if (!fCatchData)
                    {
                        // このグループに現在選択しているタブページと、割り当てられたタブが等しいものか調べる
                        foreach (MapImageView items in this.lstMapSetting)
                        {
                            // Fallback: the projector is not placed directly on this tab, so each
                            // group on the tab is checked for it. The group is selected instead
                            // when its member list holds the projector.
                            if (items.CategoryStatus == (int)EnuCategoryStatus.Group && items.Tag is ClsGroupInfo)
                            {
                                // The Tag type check above makes this cast hold even if a
                                // group-category item carried a different record.
                                ClsGroupInfo groupInfo = (ClsGroupInfo)items.Tag;
                                // Only groups on the current tab are searched; groups on other
                                // tabs are skipped even if they contain the projector.
                                if (groupInfo.ParentGroupIndex.Equals((this.iSelectTabPage + 20000).ToString()))
                                {
                                    // 一致したら引っ張ってくる
                                    // その単位を選択状態にして他は非選択状態にする
                                    List<ClsProjectorInfo> grpInnerList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupInfo.Index);
                                    // The inner loop compares Index values, so the first member
                                    // with the same Index decides the match.
                                    foreach (ClsProjectorInfo item in grpInnerList)
                                    {
                                        // 目当ての値だったら前に持ってきて選択を許可する
                                        if (targetProjInfo.Index == item.Index)
                                        {
                                            items.BringToFront();
                                            items.ActiveSelect(true);
                                            fCatchData = true;
                                            break;
                                        }
                                    }
                                    // ループを抜ける
                                    if (fCatchData)
                                    {
                                        // This break leaves the outer loop once a group has been
                                        // selected, so later groups containing the same projector
                                        // are not highlighted.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Decides from the pointer position which status icon of which row is under the mouse and
        /// shows a three-second tooltip for it. pointOld holds the last handled location; a new
        /// tooltip is built only when the location changes.
        /// </summary>
        private void dataGridView_MapDeviceInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // The Win32 SCROLLINFO structure must carry its own marshaled size in cbSize. fMask
            // selects which fields GetScrollInfo fills.
            SCROLLINFO sc = new SCROLLINFO();
            sc.cbSize = (uint)Marshal.SizeOf(sc);
            sc.fMask = (int)(SIF.RANGE | SIF.TRACKPOS | SIF.PAGE | SIF.POS);

            // The vertical scroll position is read from the main tree view's scroll bar, not from
            // the grid.
            GetScrollInfo(TreeView_Main.Handle, SB.VERT, ref sc);


            // When that scroll position has moved since the last event, the new position is stored
            // and the event ends with no tooltip. pointOld is not updated, so the next move at any
            // point is handled normally.
            if (_oldScrollPosition != sc.nPos)
            {
                _oldScrollPosition = sc.nPos;
                return;
            }

            // strTip stays empty unless one of the icon branches below assigns text.
            string strTip = "";
            int iIdx = 0;

            // ツリーの幅の取得
            int iTreeWidth = TreeView_Map.Width;
            // The widths of columns 0 and 1 together give the left edge of column 2. The icons are
            // laid out from there in 25-pixel steps, and the header height is taken off Y before
            // rows are counted.
            int iColWidth = dataGridView_MapDeviceInfo.Columns[0].Width + dataGridView_MapDeviceInfo.Columns[1].Width;
            int iColHeight = dataGridView_MapDeviceInfo.ColumnHeadersHeight;
            int iColWidthEWS = dataGridView_MapDeviceInfo.Columns[2].Width;

            // With no displayed cell, for example an empty grid, there is no row to map the
            // pointer to.
            if (dataGridView_MapDeviceInfo.FirstDisplayedCell == null)
            {
                return;
            }
            // The first visible row index is added to the on-screen row number, so scrolled grids
            // still resolve to the right row.
            int iTopIdx = dataGridView_MapDeviceInfo.FirstDisplayedCell.RowIndex;
            int iEndIdx = dataGridView_MapDeviceInfo.RowCount - 1;


            // Repeated events at the same point skip straight to the final assignment, so an open
            // tooltip is not shown again.
            if (pointOld.X != e.X || pointOld.Y != e.Y)
            {

                // Two hot zones are checked. The first is six 25-pixel icons from iColWidth to
                // iColWidth + 149. The second is the last 25 pixels of column 2. With columns 0
                // and 1 at 200 px total and column 2 at 250 px, these are X 200 to 349 and X 425
                // to 449.
                if (((e.X >= iColWidth) && (e.X < iColWidth + 150)) ||
                    ((e.X >= iColWidth + iColWidthEWS - 25) && (e.X < iColWidth + iColWidthEWS)))
                {
                    // Positions over the column header give no row. Without this check, e.Y -
                    // iColHeight would be negative.
                    if (e.Y >= iColHeight)
                    {
                        // 0を1oWとして座標のcellNo÷25が配列の順番と合致する
                        iIdx = (e.Y - iColHeight) / 25 + iTopIdx;
                        // 本当かチェック
                        if (dataGridView_MapDeviceInfo.Rows.Count - 1 >= iIdx)
                        {
                            //だめ一番下のIndexは情報欄では追えない
                            if (iEndIdx != (dataGridView_MapDeviceInfo.Rows.Count - 1))
                            {
                                // Only a row index of iEndIdx - 1 or lower is looked up on this
                                // path; otherwise the event ends without a tooltip.
                                if (iEndIdx - 1 >= iIdx)
                                {
                                    ClsProjectorInfo target = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, iIdx].Tag;


                                    for (int i = 0; i < dataGridView_MapDeviceInfo.Rows.Count; i++)
                                    {
                                        ClsProjectorInfo tagstart = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, i].Tag;
                                        if (target != null && tagstart != null)
                                        {

                                             if ( target.Index == tagstart.Index)
                                                break;

                                        }
                                    }
                                }
                                else
                                {
                                    goto RET;
                                }
                            }
                            else
                            {
                                // Remembers the row under the pointer in iPosOld.
                                iPosOld = iIdx;
                            }
                            // The row's Tag gives only the Index. The record held by the data
                            // control under that Index is read for the status values, so the
                            // tooltip follows the data control's copy.
                            ClsProjectorInfo projInfoTemp = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, iIdx].Tag;
                            ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(projInfoTemp.Index);


                            // Each icon is 25 pixels wide, and the branches test the right edge in
                            // order. With iColWidth = 200, X = 210 is the power icon, X = 240 is
                            // AV mute, X = 260 is the first error icon, and so on up to X = 349.
                            if (e.X <= iColWidth + 25)
                            {
                                // The four power states take priority. InfoStatus is consulted
                                // only when power is none of them, and an unmatched status also
                                // reads "No Information".
                                if (projInfo.PowerInfo == EnmPowerInfos.POWER_OFF)
                                {
                                    strTip = "Power Off";
                                }
                                else if (projInfo.PowerInfo == EnmPowerInfos.POWER_ON)
                                {
                                    strTip = "Power On";
                                }
                                else if (projInfo.PowerInfo == EnmPowerInfos.POWER_COOLING)
                                {
                                    strTip = "Power Cooling";
                                }
                                else if (projInfo.PowerInfo == EnmPowerInfos.POWER_WARMUP)
                                {
                                    strTip = "Power Warm Up";
                                }
                                else if (projInfo.InfoStatus == EnuInfoStatus.NO_INFO)
                                {
                                    strTip = "No Information";
                                }
                                else if (projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
                                {
                                    strTip = "Network Error";
                                }
                                else if (projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
                                {
                                    strTip = "Model Different";
                                }
                                else
                                {
                                    strTip = "No Information";
                                }
                            }
                            else if (e.X <= iColWidth + 50)
                            {
                                // No AV mute tooltip is shown when the mute text is missing, when
                                // the device status is no info, network error or model different,
                                // or when the text contains "ERR".
                                if (((projInfo.AVMuteInfo == null) ||
                                    (projInfo.InfoStatus == EnuInfoStatus.NO_INFO ||
                                     projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                                     projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)) ||
                                    (projInfo.AVMuteInfo.IndexOf("ERR") >= 0))
                                {
                                    goto RET;
                                }

                                // Mute values arrive either as two-character codes or as text, and
                                // each pair here maps to the same tooltip. "11" and "VIDEO ON"
                                // both give the video mute text.
                                if (("11" == projInfo.AVMuteInfo) || ("VIDEO ON" == projInfo.AVMuteInfo))
                                {
                                    strTip = "Shutter CLOSE(VIDEO Mute ON)";
                                }
                                else if (("21" == projInfo.AVMuteInfo) || ("AUDIO ON" == projInfo.AVMuteInfo))
                                {
                                    strTip = "Shutter OPEN(AUDIO Mute ON)";
                                }
                                else if (("31" == projInfo.AVMuteInfo) || ("AUDIO+VIDEO ON" == projInfo.AVMuteInfo))
                                {
                                    strTip = "Shutter CLOSE(VIDEO+AUDIO Mute ON)";
                                }
                                else if (("OPEN(OFF)" == projInfo.AVMuteInfo))
                                {
                                    strTip = "Shutter Open";
                                }
                                else if (("CLOSE(ON)" == projInfo.AVMuteInfo))
                                {
                                    strTip = "Shutter Close";
                                }
                                else
                                {
                                    // Any other mute value reads as mute off, except when the
                                    // power state is NO_INFO, where no tooltip is shown.
                                    if (projInfo.PowerInfo == EnmPowerInfos.NO_INFO)
                                    {
                                        goto RET;
                                    }
                                    strTip = "Shutter OPEN(Mute Off)";
                                }
                            }
                            else if (e.X <= iColWidth + 75)
                            {
                                // Error icons use the same skip rules as the mute icon, applied to
                                // ErrorInfo. Characters 0 to 5 are read below, so a shown error
                                // string is expected to hold at least six characters.
                                if (((projInfo.ErrorInfo == null) ||
                                    (projInfo.InfoStatus == EnuInfoStatus.NO_INFO ||
                                     projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                                     projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)) ||
                                    (projInfo.ErrorInfo.IndexOf("ERR") >= 0))
                                {
                                    goto RET;
                                }

                                // The first error icon shows the highest-priority active category.
                                // The order is lamp (char 1), filter (char 4), temperature (char
                                // 2), and then the other chars 0, 3 and 5. In each, '1' is a
                                // warning and '2' an error; for the other chars '3' is
                                // information, and all warnings are checked before errors.
                                if (projInfo.ErrorInfo[1] == '1')  // Lamp Warning
                                {
                                    strTip = "Lamp Warning";
                                }
                                else if (projInfo.ErrorInfo[1] == '2')  // Lamp Error
                                {
                                    strTip = "Lamp Error";
                                }
                                else if (projInfo.ErrorInfo[4] == '1')  // Filter Warning
                                {
                                    strTip = "Filter Warning";
                                }
                                else if (projInfo.ErrorInfo[4] == '2')  // Filter Error
                                {
                                    strTip = "Filter Error";
                                }
                                else if (projInfo.ErrorInfo[2] == '1')  // Temp Warning
                                {
                                    strTip = "Temp. Warning";
                                }
                                else if (projInfo.ErrorInfo[2] == '2')  // Temp Error
                                {
                                    strTip = "Temp. Error";
                                }
                                // この３つが、原因がわかってれば優先度が高かった
                                else if ((projInfo.ErrorInfo[0] == '1') ||
                                         (projInfo.ErrorInfo[3] == '1') ||
                                         (projInfo.ErrorInfo[5] == '1'))
                                {
                                    strTip = "Other Warning";
                                }
                                else if ((projInfo.ErrorInfo[0] == '2') ||
                                         (projInfo.ErrorInfo[3] == '2') ||
                                         (projInfo.ErrorInfo[5] == '2'))
                                {
                                    strTip = "Other Error";
                                }
                                else if ((projInfo.ErrorInfo[0] == '3') ||
                                         (projInfo.ErrorInfo[3] == '3') ||
                                         (projInfo.ErrorInfo[5] == '3'))
                                {
                                    strTip = "Other Information";
                                }
                                else
                                {
                                    // An error string with no active category leaves this icon
                                    // without a tooltip.
                                    goto RET;
                                }
                            }
                            else if (e.X <= iColWidth + 100)
                            {
                                if (((projInfo.ErrorInfo == null) ||
                                    (projInfo.InfoStatus == EnuInfoStatus.NO_INFO ||
                                     projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                                     projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)) ||
                                    (projInfo.ErrorInfo.IndexOf("ERR") >= 0))
                                {
                                    goto RET;
                                }

                                // The second icon shows the category that follows the first one,
                                // skipping the category already shown. For "010200", the first
                                // icon gives Lamp Warning from char 1. Here lamp is active, filter
                                // and temperature are '0', and char 3 is '2', so "Other Error" is
                                // shown.
                                if (projInfo.ErrorInfo[1] == '1' || projInfo.ErrorInfo[1] == '2')  // Lamp Warning
                                {
                                    if (projInfo.ErrorInfo[4] == '1')  // Filter Warning
                                    {
                                        strTip = "Filter Warning";
                                    }
                                    else if (projInfo.ErrorInfo[4] == '2')  // Filter Error
                                    {
                                        strTip = "Filter Error";
                                    }
                                    else if (projInfo.ErrorInfo[2] == '1')  // Temp Warning
                                    {
                                        strTip = "Temp. Warning";
                                    }
                                    else if (projInfo.ErrorInfo[2] == '2')  // Temp Error
                                    {
                                        strTip = "Temp. Error";
                                    }
                                    // この３つが、原因がわかってれば優先度が高かった
                                    else if ((projInfo.ErrorInfo[0] == '1') ||
                                             (projInfo.ErrorInfo[3] == '1') ||
                                             (projInfo.ErrorInfo[5] == '1'))
                                    {
                                        strTip = "Other Warning";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '2') ||
                                             (projInfo.ErrorInfo[3] == '2') ||
                                             (projInfo.ErrorInfo[5] == '2'))
                                    {
                                        strTip = "Other Error";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '3') ||
                                             (projInfo.ErrorInfo[3] == '3') ||
                                             (projInfo.ErrorInfo[5] == '3'))
                                    {
                                        strTip = "Other Information";
                                    }
                                }
                                else if (projInfo.ErrorInfo[4] == '1' || projInfo.ErrorInfo[4] == '2')  // Filter Warning
                                {
                                    if (projInfo.ErrorInfo[2] == '1')  // Temp Warning
                                    {
                                        strTip = "Temp. Warning";
                                    }
                                    else if (projInfo.ErrorInfo[2] == '2')  // Temp Error
                                    {
                                        strTip = "Temp. Error";
                                    }
                                    // この３つが、原因がわかってれば優先度が高かった
                                    else if ((projInfo.ErrorInfo[0] == '1') ||
                                             (projInfo.ErrorInfo[3] == '1') ||
                                             (projInfo.ErrorInfo[5] == '1'))
                                    {
                                        strTip = "Other Warning";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '2') ||
                                             (projInfo.ErrorInfo[3] == '2') ||
                                             (projInfo.ErrorInfo[5] == '2'))
                                    {
                                        strTip = "Other Error";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '3') ||
                                             (projInfo.ErrorInfo[3] == '3') ||
                                             (projInfo.ErrorInfo[5] == '3'))
                                    {
                                        strTip = "Other Information";
                                    }
                                }
                                else if (projInfo.ErrorInfo[2] == '1' || projInfo.ErrorInfo[2] == '2')  // Temp Warning
                                {

                                    // この３つが、原因がわかってれば優先度が高かった
                                    if ((projInfo.ErrorInfo[0] == '1') ||
                                             (projInfo.ErrorInfo[3] == '1') ||
                                             (projInfo.ErrorInfo[5] == '1'))
                                    {
                                        strTip = "Other Warning";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '2') ||
                                             (projInfo.ErrorInfo[3] == '2') ||
                                             (projInfo.ErrorInfo[5] == '2'))
                                    {
                                        strTip = "Other Error";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '3') ||
                                             (projInfo.ErrorInfo[3] == '3') ||
                                             (projInfo.ErrorInfo[5] == '3'))
                                    {
                                        strTip = "Other Information";
                                    }
                                }
                                else
                                {
                                    // With lamp, filter and temperature all inactive, the first
                                    // icon already showed any other category, so the second shows
                                    // nothing.
                                    goto RET;
                                }
                            }
                            else if (e.X <= iColWidth + 125)
                            {
                                if (((projInfo.ErrorInfo == null) ||
                                    (projInfo.InfoStatus == EnuInfoStatus.NO_INFO ||
                                     projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                                     projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)) ||
                                    (projInfo.ErrorInfo.IndexOf("ERR") >= 0))
                                {
                                    goto RET;
                                }
                                // The third icon shows text only when lamp and filter are both
                                // active, or filter and temperature are both active. Lamp and
                                // temperature together without filter, or a single category, give
                                // no tooltip here.
                                if ((projInfo.ErrorInfo[1] == '1' || projInfo.ErrorInfo[1] == '2') &&  // Lamp Warning
                                    (projInfo.ErrorInfo[4] == '1' || projInfo.ErrorInfo[4] == '2'))  // Filter Warning
                                {

                                        if (projInfo.ErrorInfo[2] == '1')  // Temp Warning
                                        {
                                            strTip = "Temp. Warning";
                                            // goto END shows the tooltip at once; leaving the
                                            // branch normally would reach the same label.
                                            goto END;
                                        }
                                        else if (projInfo.ErrorInfo[2] == '2')  // Temp Error
                                        {
                                            strTip = "Temp. Error";
                                            goto END;
                                        }
                                        // この３つが、原因がわかってれば優先度が高かった
                                        else if ((projInfo.ErrorInfo[0] == '1') ||
                                                 (projInfo.ErrorInfo[3] == '1') ||
                                                 (projInfo.ErrorInfo[5] == '1'))
                                        {
                                            strTip = "Other Warning";
                                            goto END;
                                        }
                                        else if ((projInfo.ErrorInfo[0] == '2') ||
                                                 (projInfo.ErrorInfo[3] == '2') ||
                                                 (projInfo.ErrorInfo[5] == '2'))
                                        {
                                            strTip = "Other Error";
                                            goto END;
                                        }
                                        else if ((projInfo.ErrorInfo[0] == '3') ||
                                                 (projInfo.ErrorInfo[3] == '3') ||
                                                 (projInfo.ErrorInfo[5] == '3'))
                                        {
                                            strTip = "Other Information";
                                            goto END;
                                        }
                                }
                                else if ((projInfo.ErrorInfo[4] == '1' || projInfo.ErrorInfo[4] == '2') &&  // Filter Warning
                                         (projInfo.ErrorInfo[2] == '1' || projInfo.ErrorInfo[2] == '2'))  // Temp Warning
                                {
                                        // この３つが、原因がわかってれば優先度が高かった
                                        if ((projInfo.ErrorInfo[0] == '1') ||
                                                 (projInfo.ErrorInfo[3] == '1') ||
                                                 (projInfo.ErrorInfo[5] == '1'))
                                        {
                                            strTip = "Other Warning";
                                        }
                                        else if ((projInfo.ErrorInfo[0] == '2') ||
                                                 (projInfo.ErrorInfo[3] == '2') ||
                                                 (projInfo.ErrorInfo[5] == '2'))
                                        {
                                            strTip = "Other Error";
                                        }
                                        else if ((projInfo.ErrorInfo[0] == '3') ||
                                                 (projInfo.ErrorInfo[3] == '3') ||
                                                 (projInfo.ErrorInfo[5] == '3'))
                                        {
                                            strTip = "Other Information";
                                        }
                                }
                                else
                                {
                                    goto RET;
                                }
                            }
                            else if (e.X <= iColWidth + 150)
                            {
                                // The fourth icon also ends on an empty error string, besides the
                                // shared skip rules.
                                if (((projInfo.ErrorInfo == null) ||
                                    (projInfo.InfoStatus == EnuInfoStatus.NO_INFO ||
                                     projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                                     projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)) ||
                                    (projInfo.ErrorInfo.IndexOf("ERR") >= 0) ||
                                    (projInfo.ErrorInfo == null || projInfo.ErrorInfo == string.Empty))
                                {
                                    goto RET;
                                }

                                // This icon has text only when lamp, filter and temperature are
                                // all active. It then shows the other category, with warning
                                // before error before information.
                                if (('1' == projInfo.ErrorInfo[1] || '2' == projInfo.ErrorInfo[1])  // Lamp Warning
                                    && ('1' == projInfo.ErrorInfo[4] || '2' == projInfo.ErrorInfo[4])  // Filter Warning
                                    && ('1' == projInfo.ErrorInfo[2] || '2' == projInfo.ErrorInfo[2])  // Temp Warning
                                    )
                                {
                                    // この３つが、原因がわかってれば優先度が高かった
                                    if ((projInfo.ErrorInfo[0] == '1') ||
                                             (projInfo.ErrorInfo[3] == '1') ||
                                             (projInfo.ErrorInfo[5] == '1'))
                                    {
                                        strTip = "Other Warning";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '2') ||
                                             (projInfo.ErrorInfo[3] == '2') ||
                                             (projInfo.ErrorInfo[5] == '2'))
                                    {
                                        strTip = "Other Error";
                                    }
                                    else if ((projInfo.ErrorInfo[0] == '3') ||
                                             (projInfo.ErrorInfo[3] == '3') ||
                                             (projInfo.ErrorInfo[5] == '3'))
                                    {
                                        strTip = "Other Information";
                                    }
                                }
                            }
                            else if (e.X >= iColWidth + iColWidthEWS - 25 && e.X < iColWidth + iColWidthEWS)
                            {
                                // Projectors without registration support get no tooltip on this
                                // icon.
                                if (!projInfo.EWSRigistSupport) goto RET;

                                // Only the first license entry is checked. An empty list leaves
                                // strTip empty.
                                List<LicenseStatusInfo> lstLicenseStatus = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

                                if (lstLicenseStatus.Count > 0)
                                {
                                    // new DateTime() equals DateTime.MinValue, so a date left at
                                    // its default counts as unset. The tooltip needs a start or an
                                    // end date that has been set, plus an early warning status
                                    // other than None.
                                    DateTime dtDefault = new DateTime();

                                    if (lstLicenseStatus[0].StartDate != dtDefault ||
                                        lstLicenseStatus[0].EndDate != dtDefault)
                                    {
                                        if (projInfo.EalyWarningStatus != EnuEarlyWarningStatus.None)
                                        {
                                            strTip = "Link to Early Warning";
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            goto RET;
                        }
                    }
                }


            // The tooltip is placed relative to the form, not the grid. The tree width plus 50
            // pixels and 130 pixels down shift the point from grid to form coordinates, and it
            // stays visible for 3000 ms.
            END:
                ToolTip1.Show(strTip, this, e.X + iTreeWidth + 50, e.Y + 130, 3000);
            // Every path through a changed location ends here. Storing the location makes later
            // events at the same point take the short path below.
            RET:
                pointOld = e.Location; // この一行が無いとツールチップが動かなかった
                return; //ここまで            

            }

            // Reached only when the pointer has not moved since the last handled event.
            pointOld = e.Location;

        }


        /// <summary>
        /// マップ通常表示ボタンクリック時
        /// </summary>
        private void btnNormal_Click(object sender, System.EventArgs e)
        {
            // A second click on the button already in use does nothing, so the map is not rebuilt
            // again.
            if (bMapNormalFlag) return;
            bMapNormalFlag = true;
            // The "_s" and "_n" images mark the selected and the unselected half of the two-part
            // size switch. MakeTabViewMap then redraws the map using the new flag.
            this.btnNormal.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_left_s;
            this.btnSmall.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_right_n;
            MakeTabViewMap();
        }

        /// <summary>
        /// マップ小表示ボタンクリック時
        /// </summary>
        private void btnSmall_Click(object sender, System.EventArgs e)
        {
            // Mirror of the normal-size handler: ignored when the small view is already active,
            // otherwise it clears the flag, swaps the images and redraws.
            if (!bMapNormalFlag) return;
            bMapNormalFlag = false;
            this.btnNormal.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_left_n;
            this.btnSmall.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_right_s;
            MakeTabViewMap();
        }

        #endregion マップ状態表示グリッド
        #endregion プロジェクタ紐付けマップ用
        #endregion イベントハンドラ

        #region メソッド

        private void FrmBRIRORENMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F5 starts the same refresh as the update menu item, but only while the background
            // thread is not already updating projector information. A null EventArgs is passed
            // because no menu event exists.
            if (e.KeyCode == Keys.F5)
            {
                if (!_BRIRORENThread.IsProjInfoUpdate)
                {
                    SubMenuItem_UpdateInformation_Click(sender, null);
                }
            }
        }

        private void SplitContainer_Map_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The map is rebuilt for the new panel size only when tab index 1 is selected; other
            // tabs wait until the map is next built.
            if (TabControl_Main.SelectedIndex == 1) this.MakeTabViewMap();

        }

        private void splitContainer_MapTab_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Same rule as the other splitter: redraw only while tab index 1 is showing.
            if (TabControl_Main.SelectedIndex == 1) this.MakeTabViewMap();

        }


        /// <summary>
        /// Stores the default password, builds a server record for the local host with the
        /// Administrator user, and registers it with the projector data.
        /// </summary>
        private void SetEWSDefaultPass()
        {
            setAdministratorPassword(DEFAULT_EWSPASS);
            // The password is read back from storage rather than using the constant directly, so
            // the record holds whatever the store returns.
            string defaPass = getAdministratorPassword();

            ClsEWSServerInfo ewsInfo = new ClsEWSServerInfo();
            ewsInfo.IPAddress = "localhost";
            ewsInfo.User = "Administrator";
            ewsInfo.Pass = defaPass;

            // The record is assigned to the property first and then passed to CreateEWSServerInfo.
            this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.EWSServerInfo = ewsInfo;
            this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateEWSServerInfo(ewsInfo);
        }
#endregion メソッド
#region プロジェクタ紐付けマップ用

        #region DataGridView ContextMenu

        /// <summary>
        /// Fetches cloning data from the projector selected in the projector grid and hands it to
        /// the background thread. The menu acts only when the thread exists and the tree has a
        /// selected node with a Tag.
        /// </summary>
        private void ContextMenu_ProjInfo_GetDataCloning_Click(object sender, EventArgs e)
        {
            if (_BRIRORENThread == null || TreeView_Main == null || TreeView_Main.SelectedNode == null || TreeView_Main.SelectedNode.Tag == null)
            {
                return;
            }
            // Button2 is the default, so pressing Enter on the confirmation picks Cancel; any
            // answer other than Cancel continues.
            DialogResult result = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.ConfirmGetDataCloning",
                "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (DialogResult.Cancel == result)
            {
                // キャンセルの場合,生成しない
                return;
            }

            // The target comes from the projector grid's selection, not from the tree node checked
            // above.
            ClsProjectorInfo target = this.DataGridView_ProjectorInfo.GetSelectedProjInfo();
            List<ClsProjectorInfo> cloningTargetProjList = new List<ClsProjectorInfo>();
            cloningTargetProjList.Add(target);
            // The thread gets the one-item target list before the data is fetched, and the fetched
            // data is then passed back through GetCloningDataInfo.
            _BRIRORENThread.SetCloningTargetProjList(cloningTargetProjList);

            string cloningData = _BRIRORENMainControl.GetDataCloning(cloningTargetProjList);

            // A null result means nothing is forwarded to the thread.
            if (cloningData != null)
            {
                _BRIRORENThread.GetCloningDataInfo(cloningData);
            }
        }

        /// <summary>
        /// Sends stored cloning data to every selected projector that can take it, after checking
        /// each projector's model against the data's base model.
        /// </summary>
        private void ContextMenu_Tree_SetDataCloning_Click(object sender, EventArgs e)
        {
            if (_BRIRORENThread == null || TreeView_Main == null || TreeView_Main.SelectedNode == null || TreeView_Main.SelectedNode.Tag == null)
            {
                return;
            }
            DialogResult result = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.ConfirmSetDataCloning",
                "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (DialogResult.Cancel == result)
            {
                // キャンセルの場合,取得しない
                return;
            }

            List<ClsProjectorInfo> cloningTargetProjList = new List<ClsProjectorInfo>();
            // Projectors whose model supports cloning (CloningSupport == 1) and whose status is OK
            // are kept. Models marked 0 are logged as not delivered. Projectors with no model
            // info, or with a supported model but another status, are left out without a log
            // entry.
            foreach (ClsProjectorInfo proj in _BRIRORENMainControl.SelectedProjInfoList)
            {
                ClsBRIRORENModelInfo modelInfo = this._BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(proj.ModelName);
                if (modelInfo != null && modelInfo.CloningSupport == 1 &&
                    proj.InfoStatus == EnuInfoStatus.OK)
                {
                    cloningTargetProjList.Add(proj);
                }
                else if (modelInfo != null && modelInfo.CloningSupport == 0)
                {
                    _AddBRIRORENLog(proj.Name, "DELIVERING CLONING DATA", false, false, string.Empty);
                }
            }

            if (cloningTargetProjList.Count > 0)
            {
                // SetDataCloning returns the data list. CheckDecryptDataCloning derives the base
                // model name that every target is compared with.
                List<string> cloningDataList = _BRIRORENMainControl.SetDataCloning();
                var checkModel = _BRIRORENMainControl.CheckDecryptDataCloning(cloningDataList);
                var cloningListCheckedModel = new List<ClsProjectorInfo>();
                foreach (ClsProjectorInfo proj in cloningTargetProjList)
                {
                    // A projector matches when its model name contains the base model name
                    // anywhere. A base name "X1" would accept "X1" and "X1A" alike.
                    if (proj.ModelName.IndexOf(checkModel.BaseModelName) >= 0)
                    {
                        cloningListCheckedModel.Add(proj);
                    }
                    else
                    {
                        _AddBRIRORENLog(proj.Name, "DELIVERING CLONING DATA(MODEL DIFFERENT)", false, true, string.Empty);
                    }
                }

                if (0 < cloningListCheckedModel.Count)
                {
                    // Only projectors that passed both the support check and the model check go to
                    // the thread. The data list goes along only when it is not null.
                    _BRIRORENThread.SetCloningTargetProjList(cloningListCheckedModel);
                    if (cloningDataList != null)
                    {
                        _BRIRORENThread.SetCloningDataInfo(cloningDataList.ToArray());
                    }
                }
                else
                {
                    // The same "not found" message appears when every candidate failed the model
                    // check and, below, when none passed the support filter.
                    result = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.NotFoundSetDataCloning",
                        "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
            }
            else
            {
                result = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.NotFoundSetDataCloning",
                    "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
        }

        #region Geo Calibration for CUK

        /// <summary>
        /// Posts the account as JSON to the local geo web service's Start method and returns its
        /// parsed reply. Any exception is caught, and the caller then gets a response object
        /// created with its default constructor.
        /// </summary>
        private CUKWebAccountResponse GetCUKStartData(string user, string pass)
        {
            string uri = @"http://localhost/GEO/GeoWebService.svc/Start";
            string stdata = string.Empty;
            CUKWebAccountResponse ret = new CUKWebAccountResponse();
            CUKWebAccountInfo info = new CUKWebAccountInfo();
            info.user = user;
            // The password is sent in lower case; the user name is sent unchanged.
            info.password = pass.ToLower();
            Encoding enc = Encoding.GetEncoding("utf-8");
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    DataContractJsonSerializerSettings setting = new DataContractJsonSerializerSettings();
                    setting.UseSimpleDictionaryFormat = true;
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(CUKWebAccountInfo), setting);
                    // WriteObject leaves the stream position at the end of the written JSON.
                    serializer.WriteObject(stream, info);

                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // The position must return to 0 before reading. Otherwise ReadToEnd starts
                        // at the end and yields an empty string, and an empty body would be
                        // posted.
                        stream.Position = 0;
                        stdata = reader.ReadToEnd();
                    }
                }
                var data = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(stdata);
                var request = System.Net.WebRequest.Create(uri);
                request.Method = "POST";
                request.ContentType = "application/json";
                // ContentLength is the UTF-8 byte count, which can be larger than the character
                // count for non-ASCII input.
                request.ContentLength = data.Length;

                var reqStream = request.GetRequestStream();
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();

                var response = request.GetResponse();
                var resStream = response.GetResponseStream();
                var sr = new StreamReader(resStream, enc);
                var resStr = sr.ReadToEnd();

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(resStr)))
                {
                    // The reply is decoded from UTF-8 and parsed with a serializer created with
                    // default settings, unlike the request serializer.
                    ret = (CUKWebAccountResponse)new DataContractJsonSerializer(typeof(CUKWebAccountResponse)).ReadObject(stream);
                }

                //後始末
                response.Dispose();
            }
            catch (Exception ex)
            { }

            // ret is replaced only once the reply has been parsed, so a failure at any earlier
            // step returns the default response.
            return ret;
        }

        /// <summary>
        /// Gets the geo project list from the service sender and converts each entry into the
        /// web-facing project type.
        /// </summary>
        private CUKWebProjectListInfo GetCUKProjectList()
        {
            CUKWebProjectListInfo ret = new CUKWebProjectListInfo();
            List<TALTEREL.RemoteInterface.Data.CukProjectList> retlist = new List<TALTEREL.RemoteInterface.Data.CukProjectList>();
            TALTEREL.ErrorId err = TALTEREL.AppCommunicator.PJAWServiceSender.GetGeoCukProjectList(out retlist);
            // On success result is "0". On failure result is the error name and project is left as
            // the constructor set it.
            if (err == TALTEREL.ErrorId.SUCCESS)
            {
                // 取得成功
                ret.result = "0";

                // A successful call with a null list also leaves project unset, while result is
                // still "0".
                if (retlist != null)
                {
                    List<CUKWebProjectInfo> templist = new List<CUKWebProjectInfo>();
                    for (int i = 0; i < retlist.Count; i++)
                    {
                        CUKWebProjectInfo tempinfo = new CUKWebProjectInfo();
                        tempinfo.projectName = retlist[i].ProjectName;
                        tempinfo.lastTime = retlist[i].LastTime;
                        tempinfo.lastResult = retlist[i].LastResult;
                        // Target is stored as its string form, and Mode is cast to
                        // EnuAdjustmentMode below.
                        tempinfo.target = retlist[i].Target.ToString();
                        tempinfo.adjustmentItems = retlist[i].AdjustmentItems;
                        List<int> tempre = new List<int>();
                        // A null combination list becomes a one-element list holding 0, so
                        // consumers always receive a list. The misalignment list below follows the
                        // same rule.
                        if (retlist[i].RecalibComb != null)
                        {
                            for (int k = 0; k < retlist[i].RecalibComb.Count; k++)
                            {
                                tempre.Add(retlist[i].RecalibComb[k]);
                            }
                            tempinfo.lstRecalibComb = tempre;
                        }
                        else
                        {
                            tempre.Add(0);
                            tempinfo.lstRecalibComb = tempre;
                        }

                        List<int> tempmis = new List<int>();
                        if (retlist[i].ChkMisalignComb != null)
                        {
                            for (int k = 0; k < retlist[i].ChkMisalignComb.Count; k++)
                            {
                                tempmis.Add(retlist[i].ChkMisalignComb[k]);
                            }
                            tempinfo.lstMisalignComb = tempmis;
                        }
                        else
                        {
                            tempmis.Add(0);
                            tempinfo.lstMisalignComb = tempmis;
                        }

                        tempinfo.mode = (EnuAdjustmentMode)retlist[i].Mode;

                        // Entries keep the order the service returned them in.
                        templist.Add(tempinfo);
                    }

                    ret.project = templist;
                }
            }
            else
            {
                // 取得失敗
                ret.result = err.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Asks the service sender to recalibrate the named project, passing 1, the item parameter
        /// and the project's mode as an int. result is "0" on success or the error name otherwise.
        /// </summary>
        private CUKWebResultResponse RecalibCUKProject(CUKWebProjectInfo info, int itemParam)
        {
            CUKWebResultResponse ret = new CUKWebResultResponse();
            TALTEREL.ErrorId err = TALTEREL.AppCommunicator.PJAWServiceSender.SetGeoCukRecalibration(info.projectName, 1, itemParam, (int)info.mode);
            if (err == TALTEREL.ErrorId.SUCCESS)
            {
                ret.result = "0";
            }
            else
            {
                ret.result = err.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Same pattern as recalibration for the misalignment check, except that no mode is passed.
        /// </summary>
        private CUKWebResultResponse CheckMisalignmentCUKProject(CUKWebProjectInfo info, int itemParam)
        {
            CUKWebResultResponse ret = new CUKWebResultResponse();
            TALTEREL.ErrorId err = TALTEREL.AppCommunicator.PJAWServiceSender.SetGeoCukMisalignment(info.projectName, 1, itemParam);
            if (err == TALTEREL.ErrorId.SUCCESS)
            {
                ret.result = "0";
            }
            else
            {
                ret.result = err.ToString();
            }

            return ret;
        }
        #endregion Geo Calibration for CUK
        #endregion DataGridView ContextMenu



#endregion
    }
}

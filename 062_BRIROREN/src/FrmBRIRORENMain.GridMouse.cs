/*
 * Handles mouse and drawing events for the main window. It shows tooltips over the error-projector
 * grid and the projector information grid, draws the tabs itself, controls right-clicks in the log
 * list, and runs context-menu and menu commands by passing work to _BRIRORENThread and
 * _BRIRORENMainControl. Both grid handlers keep the last position or cell in form fields
 * (pointErrProjectorOld, RowIndexOld/ColumnIndexOld, cpOld, _oldSelectScrollPosition), so repeated
 * mouse-move events with no change do little. The flat-panel content command runs over two calls:
 * the first starts a USB data refresh on the worker thread and keeps the tree node in
 * _selectContentListNode, and the next call restores that node and opens the device list dialog.
 * The three log handlers share _blogMouseRightClick, which is set on right-button down and checked
 * while the list selection changes, so a right click opens the context menu without selecting a
 * row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BRIROREN.Controls;
using BRIROREN.Resource;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// PCTのメインウインドウクラスです。
    /// </summary>
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        // SignageManagement以下 制御
        private const int SB_VERT = 1;
        /// <summary>
        /// Win32 scroll-info mask bits; DataGridView_ProjectorInfo_CellMouseMove passes SIF_ALL so
        /// GetScrollInfo fills range, page, position and track position, although only nPos is read
        /// afterwards.
        /// </summary>
        private const int SIF_POS = 0x0004;
        private const int SIF_PAGE = 0x0002;
        private const int SIF_RANGE = 0x0001;
        private const int SIF_TRACKPOS = 0x0010;
        private const int SIF_ALL = (SIF_PAGE | SIF_RANGE | SIF_POS | SIF_TRACKPOS);

        // DataGridView_ErrorProjectorマウス移動時の処理
        private void DataGridView_ErrorProjector_MouseMove(object sender, MouseEventArgs e)
        {
            string tooltipstr = "";
            int num = 0;

            // ToolTip表示領域をError Message欄に限定する設定
            int x1 = this.DataGridView_ErrorProjector.Columns[0].Width +
                    this.DataGridView_ErrorProjector.Columns[1].Width +
                    this.DataGridView_ErrorProjector.Columns[2].Width +
                    this.DataGridView_ErrorProjector.Columns[3].Width +
                    this.DataGridView_ErrorProjector.Columns[4].Width +
                    this.DataGridView_ErrorProjector.Columns[5].Width +
                    this.DataGridView_ErrorProjector.Columns[6].Width / 2 - 50;
            // x1 is the left edge of a 100-pixel band centred on column 6: the widths of columns
            // 0–5, plus half of column 6, minus 50. E.g. columns 0–5 totalling 600 and column 6
            // being 200 wide give x1 = 650, so the band spans 650–749 around the centre at 700. y1
            // is the top of the first data row, just under the headers.
            int y1 = this.DataGridView_ErrorProjector.ColumnHeadersHeight;

            // With no displayed cell there is no visible row to map the cursor to; returning here
            // also leaves pointErrProjectorOld unchanged.
            if (this.DataGridView_ErrorProjector.FirstDisplayedCell == null)
            {
                return;
            }
            // Index of the top visible row, used to account for scrolling when a y position is
            // turned into a list index.
            int firstrow = this.DataGridView_ErrorProjector.FirstDisplayedCell.RowIndex;

            // Work is done only when the mouse really moved since the last event, so repeated
            // events at the same point do not re-show the tooltip.
            if (pointErrProjectorOld.X != e.X || pointErrProjectorOld.Y != e.Y)
            {
                bool skip = false;
                // The band is cut into four slots of about 25 pixels (the first includes x1 + 25).
                // Each slot is read as the first, second, third or fourth active status of the
                // row, in a fixed priority order.
                if (e.X >= x1 && e.X < x1 + 100 && e.Y >= y1)
                {
                    // Snapshot of the error list, so every lookup below indexes the same array.
                    ClsErrorProjectorInfo[] errTemp = _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.ToArray();
                    // Rows are taken as 25 pixels high, and the list is mapped in reverse order
                    // from its last element, shifted by the scroll offset. E.g. 10 entries,
                    // firstrow 0, e.Y = y1 + 30: 30 / 25 = 1, so num = 10 - 1 - 1 - 0 = 8.
                    num = _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.Count - 1 - ((e.Y - y1) / 25) - firstrow;
                    // A negative index means the cursor is past the last mapped row or the list is
                    // empty, so no tooltip is built.
                    if (num < 0)
                    {
                        skip = true;
                    }
                    else if (e.X <= x1 + 25)
                    {
                        // ErrorStatus is read one character at a time: position 1 is lamp, 4 is
                        // filter, 2 is temperature, and 0, 3 and 5 together are "other". '1' means
                        // warning and '2' means error; '3' means information and is checked only
                        // for the "other" positions. The first slot reports the highest-priority
                        // active item in that order.
                        if (errTemp[num].ErrorStatus != null && errTemp[num].ErrorStatus != "")
                        {
                            if (errTemp[num].ErrorStatus[1] == '1') { tooltipstr = "Lamp Warning"; }
                            else if (errTemp[num].ErrorStatus[1] == '2') { tooltipstr = "Lamp Error"; }
                            else if (errTemp[num].ErrorStatus[4] == '1') { tooltipstr = "Filter Warning"; }
                            else if (errTemp[num].ErrorStatus[4] == '2') { tooltipstr = "Filter Error"; }
                            else if (errTemp[num].ErrorStatus[2] == '1') { tooltipstr = "Temp. Warning"; }
                            else if (errTemp[num].ErrorStatus[2] == '2') { tooltipstr = "Temp. Error"; }
                            else if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                            {
                                // Only the "other" messages append DetailInfo, in parentheses
                                // after the label.
                                tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                            }
                            else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                            {
                                tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                            }
                            else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                            {
                                tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                            }
                            else { skip = true; }
                        }
                    }
                    else if (e.X <= x1 + 50)
                    {
                        if (errTemp[num].ErrorStatus != null && errTemp[num].ErrorStatus != "")
                        {
                            // Second slot: the next active item after the first. With the lamp
                            // active it continues at filter, then temperature, then other. With
                            // the filter leading (no lamp) it starts at temperature. Otherwise
                            // temperature must be active for "other" to be second; if not, the
                            // slot is skipped.
                            if (errTemp[num].ErrorStatus[1] == '1' || errTemp[num].ErrorStatus[1] == '2')
                            {
                                if (errTemp[num].ErrorStatus[4] == '1') { tooltipstr = "Filter Warning"; }
                                else if (errTemp[num].ErrorStatus[4] == '2') { tooltipstr = "Filter Error"; }
                                else if (errTemp[num].ErrorStatus[2] == '1') { tooltipstr = "Temp. Warning"; }
                                else if (errTemp[num].ErrorStatus[2] == '2') { tooltipstr = "Temp. Error"; }
                                else if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                {
                                    tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                }
                                else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                {
                                    tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                }
                                else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                {
                                    tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                }
                            }
                            else if (errTemp[num].ErrorStatus[4] == '1' || errTemp[num].ErrorStatus[4] == '2')
                            {
                                if (errTemp[num].ErrorStatus[2] == '1') { tooltipstr = "Temp. Warning"; }
                                else if (errTemp[num].ErrorStatus[2] == '2') { tooltipstr = "Temp. Error"; }
                                else if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                {
                                    tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                }
                                else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                {
                                    tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                }
                                else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                {
                                    tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                }
                            }
                            else
                            {
                                if (errTemp[num].ErrorStatus[2] == '1' || errTemp[num].ErrorStatus[2] == '2')
                                {
                                    if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                    {
                                        tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                    }
                                    else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                    {
                                        tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                    }
                                    else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                    {
                                        tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                    }
                                }
                                else
                                {
                                    skip = true;
                                }
                            }
                        }
                    }
                    else if (e.X <= x1 + 75)
                    {
                        if (errTemp[num].ErrorStatus != null && errTemp[num].ErrorStatus != "")
                        {
                            // The third slot is filled only when lamp and filter are both active
                            // (then temperature or other), or when filter and temperature are
                            // active without the lamp (then other). Example "010120": lamp '1',
                            // filter '2', temperature '0', position 3 '1', so slot 1 shows Lamp
                            // Warning, slot 2 Filter Error, slot 3 Other Warning, and slot 4 is
                            // skipped.
                            if (errTemp[num].ErrorStatus[1] == '1' || errTemp[num].ErrorStatus[1] == '2')
                            {
                                if (errTemp[num].ErrorStatus[4] == '1' || errTemp[num].ErrorStatus[4] == '2')
                                {
                                    if (errTemp[num].ErrorStatus[2] == '1') { tooltipstr = "Temp. Warning"; }
                                    else if (errTemp[num].ErrorStatus[2] == '2') { tooltipstr = "Temp. Error"; }
                                    else if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                    {
                                        tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                    }
                                    else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                    {
                                        tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                    }
                                    else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                    {
                                        tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                    }
                                }
                                else { skip = true; }
                            }
                            else
                            {
                                if (errTemp[num].ErrorStatus[4] == '1' || errTemp[num].ErrorStatus[4] == '2')
                                {
                                    if (errTemp[num].ErrorStatus[2] == '1' || errTemp[num].ErrorStatus[2] == '2')
                                    {
                                        if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                        {
                                            tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                        }
                                        else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                        {
                                            tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                        }
                                        else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                        {
                                            tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                        }
                                    }
                                    else { skip = true; }
                                }
                                else { skip = true; }
                            }
                        }
                    }
                    else if (e.X <= x1 + 100)
                    {
                        if (errTemp[num].ErrorStatus != null && errTemp[num].ErrorStatus != "")
                        {
                            // The fourth slot needs lamp, filter and temperature all active, and
                            // then shows the "other" item; if any of the three is missing the slot
                            // is skipped.
                            if (errTemp[num].ErrorStatus[1] == '1' || errTemp[num].ErrorStatus[1] == '2')
                            {
                                if (errTemp[num].ErrorStatus[4] == '1' || errTemp[num].ErrorStatus[4] == '2')
                                {
                                    if (errTemp[num].ErrorStatus[2] == '1' || errTemp[num].ErrorStatus[2] == '2')
                                    {
                                        if (errTemp[num].ErrorStatus[0] == '1' || errTemp[num].ErrorStatus[3] == '1' || errTemp[num].ErrorStatus[5] == '1')
                                        {
                                            tooltipstr = "Other Warning ( " + errTemp[num].DetailInfo + " )";
                                        }
                                        else if (errTemp[num].ErrorStatus[0] == '2' || errTemp[num].ErrorStatus[3] == '2' || errTemp[num].ErrorStatus[5] == '2')
                                        {
                                            tooltipstr = "Other Error ( " + errTemp[num].DetailInfo + " )";
                                        }
                                        else if (errTemp[num].ErrorStatus[0] == '3' || errTemp[num].ErrorStatus[3] == '3' || errTemp[num].ErrorStatus[5] == '3')
                                        {
                                            tooltipstr = "Other Information ( " + errTemp[num].DetailInfo + " )";
                                        }
                                    }
                                    else { skip = true; }
                                }
                                else { skip = true; }
                            }
                            else { skip = true; }
                        }
                    }
                }

                // skip is set only on the paths above that found nothing to report. The tooltip
                // stays up for 3000 ms, placed at the mouse point shifted by fixed offsets and
                // positioned relative to the form rather than the grid.
                if (!skip)
                {
                    ToolTipErr1.Show(tooltipstr, this, e.X + 50, e.Y + 130, 3000);
                }
            }

            // Stored on every event that gets this far, including events that showed nothing, so
            // the next event compares against the latest position.
            pointErrProjectorOld.X = e.X;
            pointErrProjectorOld.Y = e.Y;
        }

        // TabControl描画処理
        private void TabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draw handler called once per tab: it fills the tab rectangle and then draws
            // the centred caption.
            TabControl tabCtrl = (TabControl)sender;
            Graphics g = e.Graphics;
            Brush brush;
            Brush brush1;
            // backcolor fills the selected tab, backcolor1 fills the other tabs, and backcolor2
            // fills the empty strip to the right of the last tab.
            Color backcolor = Color.FromArgb(255, 109, 103, 33);
            Color backcolor1 = Color.FromArgb(255, 38, 38, 38);
            Color backcolor2 = Color.FromArgb(255, 38, 38, 38);
            ToolStripStatusLabel _textLabel = new ToolStripStatusLabel();
            _textLabel.TextAlign = ContentAlignment.MiddleRight;
            _textLabel.Spring = true;

            bool temp = _BRIRORENMainControl.BRIRORENDataControl._errorProjectorDetect == EnuErrorProjectorDetect.Detect;

            string tabName1 = tabCtrl.TabPages[e.Index].Text;
            Brush brush2;

            // The selected tab always gets the highlight fill and white text and does not touch
            // the status label.
            if (e.Index == tabCtrl.SelectedIndex)
            {
                brush = new SolidBrush(backcolor);
                brush1 = Brushes.White;
            }
            else
            {
                brush1 = Brushes.White;
                // While tab 1 is selected, every other tab gets the plain fill and the status
                // label is cleared. So the password prompt below can appear only while a different
                // tab is selected.
                if (tabCtrl.SelectedIndex == 1)
                {
                    brush = new SolidBrush(backcolor1);
                    StripStatus_ErrorPopup.Text = "";
                }
                else
                {
                    // The early-warning settings tab is recognised by comparing its caption with
                    // the localized resource string, so it is found only while the caption equals
                    // that string.
                    string adminTabName = BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_EarlyWarningSetting");
                    if (tabCtrl.TabPages[e.Index].Text == adminTabName)
                    {
                        String password = getAdministratorPassword();
                        // With no administrator password set, this tab is painted yellow with
                        // black text and the status bar shows the localized prompt. Once a
                        // password exists the tab is drawn like the others.
                        if (password == String.Empty)
                        {
                            brush = new SolidBrush(Color.Yellow);
                            StripStatus_ErrorPopup.Text = BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel");
                            brush1 = Brushes.Black;
                        }
                        else
                        {
                            brush = new SolidBrush(backcolor1);
                            StripStatus_ErrorPopup.Text = "";
                        }
                    }
                    else
                    {
                        brush = new SolidBrush(backcolor1);
                        StripStatus_ErrorPopup.Text = "";
                    }
                }
            }
            // GetTabRect covers the whole tab, while the caption below is laid out in e.Bounds.
            g.FillRectangle(brush, tabCtrl.GetTabRect(e.Index));

            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString(tabName1, e.Font, brush1, e.Bounds, sf);

            // When drawing the last tab, the area from its right edge to the control's right edge
            // is filled as well. That area lies outside e.Bounds, so it is painted through a
            // Graphics created from the control handle, which is disposed right after.
            if (e.Index == tabCtrl.TabCount - 1)
            {
                brush2 = new SolidBrush(backcolor2);
                var r = tabCtrl.GetTabRect(e.Index);
                var gg = Graphics.FromHwnd(tabCtrl.Handle);
                gg.FillRectangle(brush2, r.Right, r.Top, tabCtrl.Width - r.Right, r.Height);
                gg.Dispose();
            }
            _textLabel.Dispose();
        }

        // ツリービューControl_Main ContextMenu Signage機能 Signage設定画面 click
        private void ContextMenu_ProjInfo_Signage_Click(object sender, EventArgs e)
        {
            // 左ペインで選択されているProjectorInfoリスト取得
            ClsProjectorInfo ProjInfo = DataGridView_ProjectorInfo.GetSelectedProjInfo();
            // Nothing happens when no projector row is selected in the grid.
            if (ProjInfo != null)
            {
                _BRIRORENMainControl.ShowSignageSettingWindow(ProjInfo);
            }
        }

        // ログファイル保存メニュー
        private void SubMenuItem_SaveMaintenanceLogFile_Click(object sender, EventArgs e)
        {
            // Passes the current selection to the worker thread first, then asks it to write the
            // maintenance log file.
            _BRIRORENThread.SetMainteTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
            _BRIRORENThread.ManualCreateMaintenanceLogFile();
        }
        /// <summary>
        /// Paint handler with an empty body; it draws nothing.
        /// </summary>
        private void MenuOnPaint(object sender, PaintEventArgs e)
        {
        }

        // DataGridviewマウス移動時の処理
        private void DataGridView_ProjectorInfo_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Reads the tree view's vertical scroll info through Win32 GetScrollInfo; cbSize must
            // hold the struct size before the call. Only nPos is used afterwards.
            SCROLLINFO si = new SCROLLINFO();
            si.cbSize = (uint)Marshal.SizeOf(si);
            si.fMask = SIF_ALL;
            var ret = GetScrollInfo(this.TreeView_Main.Handle, SB_VERT, ref si);

            // If the tree's scroll position differs from the last recorded one, the event is
            // dropped and the new position stored, so the first move after any tree scroll does
            // nothing. Header cells (row < 0) and the first two columns are ignored the same way.
            if (_oldSelectScrollPosition != si.nPos || e.RowIndex < 0 || e.ColumnIndex < 2)
            {
                // ツリーのスクロール移動中のスクロールは無視する
                _oldSelectScrollPosition = si.nPos;
                return;
            }

            // ワーニング設定を変更するプロジェクタ情報の設定
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

            if (e.RowIndex >= 0 && e.ColumnIndex >= 2)
            {
                // マウスが移動した場合のみ処理を行う、毎回処理を行うと行数が多いと良くない
                if (e.RowIndex != RowIndexOld || e.ColumnIndex != ColumnIndexOld)
                {
                    // A new cell has been entered, so it is recorded. Moves that stay in the same
                    // cell take the else branch, which resets both values to -1, so the next move
                    // there is treated as a new cell again. Inside one cell the refresh therefore
                    // runs on every other event.
                    RowIndexOld = e.RowIndex;
                    ColumnIndexOld = e.ColumnIndex;
                    // 該当行を選択状態にする
                    this.DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;
                    // The row is selected first so that GetSelectedProjInfo returns the projector
                    // under the cursor.
                    ClsProjectorInfo temp = DataGridView_ProjectorInfo.GetSelectedProjInfo();
                    // 表示情報オブジェクトを取得
                    List<ClsProjInfoDisplay>  listProjInfoDisplay = DataGridView_ProjectorInfo.GetMonitorDispList();
                    // Toolip検索用リスト作成
                    List<ClsProjInfoDisplay> listProjInfoDispTool = new List<ClsProjInfoDisplay>();
                    // Keeps only display entries whose DisplayIndex is below LOGDATA_SAVE_UNIT;
                    // the index c found below refers to this filtered list.
                    for (int i = 0; i < listProjInfoDisplay.Count; i++)
                    {
                        ClsProjInfoDisplay projInfoDisplay = listProjInfoDisplay[i];
                        if (projInfoDisplay.DisplayIndex < LOGDATA_SAVE_UNIT)
                        {
                            listProjInfoDispTool.Add(projInfoDisplay);
                        }
                    }

                    // ToolTip対象となる列インデックスを取得
                    if (e.ColumnIndex < 0)
                    {
                        return;
                    }
                    int c = -1;
                    // Finds the entry whose grid column sits at the hovered column index; c stays
                    // -1 when none matches, and the handler returns.
                    for (int i = 0; i < listProjInfoDispTool.Count; i++)
                    {
                        if (e.ColumnIndex == listProjInfoDispTool[i].DataGridViewColumn.DisplayIndex)
                        {
                            c = i;
                            break;
                        }
                    }
                    if (c < 0 || c >= listProjInfoDispTool.Count)
                    {
                        return;
                    }

                    // Tooltip text is built only for the lamp runtime column and the four
                    // temperature columns; any other column returns without showing anything.
                    if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "Lamp1Runtime") == 0 ||
                        string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "BoardTemperature") == 0 ||
                        string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "ExhaustTemperature") == 0 ||
                        string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "IntakeTemperature") == 0 ||
                        string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "PanelTemperature") == 0)
                    {
                        string tooltipText = string.Empty;
                        // カーソルの位置取得
                        Point p = Cursor.Position;
                        // The cursor position is read from the screen and converted to form
                        // coordinates, because the tooltip is shown relative to the form.
                        Point p2 = this.PointToClient(p);
                        int x = p2.X;
                        int y = p2.Y;

                        if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "Lamp1Runtime") == 0)
                        {
                            // Remaining light-source times are listed when either LD value is
                            // present and not "---"; otherwise the used hours of each lamp are
                            // listed. The remaining-time text also needs model info for the
                            // projector's model; without it the text stays empty.
                            if ((temp.LD1RemainTime != null && string.Compare(temp.LD1RemainTime, "---") != 0) || (temp.LD2RemainTime != null && string.Compare(temp.LD2RemainTime, "---") != 0))
                            {
                                ClsBRIRORENModelInfo modeltemp = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(temp.ModelName);
                                if (modeltemp != null)
                                {
                                    if (string.Compare(temp.LD1RemainTime, "---") != 0)
                                    {
                                        tooltipText += "Light1:" + temp.LD1RemainTime + " h\n";
                                    }
                                    else
                                    {
                                        tooltipText += "Light1:--- h\n";
                                    }
                                    // Dual
                                    if (modeltemp.LampSelect != 0)
                                    {
                                        // A second light line is added only for models whose
                                        // LampSelect is non-zero. E.g. LD1 "12000", LD2 "---" and
                                        // LampSelect 1 give "Light1:12000 h\nLight2:--- h\n".
                                        if (string.Compare(temp.LD2RemainTime, "---") != 0)
                                        {
                                            tooltipText += "Light2:" + temp.LD2RemainTime + " h\n";
                                        }
                                        else
                                        {
                                            tooltipText += "Light2:--- h\n";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Each lamp with a non-null status adds one line of used hours, in
                                // order from lamp 1 to lamp 4.
                                if (temp.Lamp1Status != null)
                                {
                                    tooltipText += "Lamp1: " + temp.Lamp1Status.UsedTime + " h\n";
                                }
                                if (temp.Lamp2Status != null)
                                {
                                    tooltipText += "Lamp2: " + temp.Lamp2Status.UsedTime + " h\n";
                                }
                                if (temp.Lamp3Status != null)
                                {
                                    tooltipText += "Lamp3: " + temp.Lamp3Status.UsedTime + " h\n";
                                }
                                if (temp.Lamp4Status != null)
                                {
                                    tooltipText += "Lamp4: " + temp.Lamp4Status.UsedTime + " h\n";
                                }
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "LDRuntime") == 0)
                        {
                            for (int j = 0; j < temp.LDInfo.Count; j++)
                            {
                                tooltipText = tooltipText + "LD" + ((j + 1).ToString()) + ": " + temp.LDInfo.GetLDStatus(j).UsedTime + " h\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "FanTargetRotation") == 0)
                        {
                            for (int j = 0; j < 22; j++)
                            {
                                if (string.Compare(temp.GetFanTargetRpm(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Fan" + ((j + 1).ToString()) + ": " + temp.GetFanTargetRpm(j) + " rpm\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "FanRegularRotation") == 0)
                        {
                            for (int j = 0; j < 22; j++)
                            {
                                if (string.Compare(temp.GetFanRegularRpm(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Fan" + ((j + 1).ToString()) + ": " + temp.GetFanRegularRpm(j) + " rpm\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "BoardTemperature") == 0)
                        {
                            // Lists at most 10 sensors and stops at the first "---". E.g. readings
                            // "45", "47", "---" give "Board1: 45\nBoard2: 47\n".
                            for (int j = 0; j < 10; j++)
                            {
                                if (string.Compare(temp.GetBoardTemp(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Board" + ((j + 1).ToString()) + ": " + temp.GetBoardTemp(j) + "\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "ExhaustTemperature") == 0)
                        {
                            // Same rule as the board sensors: at most 10 lines, ending at the
                            // first "---".
                            for (int j = 0; j < 10; j++)
                            {
                                if (string.Compare(temp.GetExhaustTemp(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Exhaust" + ((j + 1).ToString()) + ": " + temp.GetExhaustTemp(j) + "\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "IntakeTemperature") == 0)
                        {
                            // Same rule again for intake sensors: at most 10 lines, ending at the
                            // first "---".
                            for (int j = 0; j < 10; j++)
                            {
                                if (string.Compare(temp.GetIntakeTemp(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Intake" + ((j + 1).ToString()) + ": " + temp.GetIntakeTemp(j) + "\n";
                            }
                        }
                        else if (string.Compare(listProjInfoDispTool[c].DataGridViewColumn.Name, "PanelTemperature") == 0)
                        {
                            // Same rule for panel sensors: at most 10 lines, ending at the first
                            // "---".
                            for (int j = 0; j < 10; j++)
                            {
                                if (string.Compare(temp.GetPanelTemp(j), "---") == 0)
                                {
                                    break;
                                }
                                tooltipText = tooltipText + "Panel" + ((j + 1).ToString()) + ": " + temp.GetPanelTemp(j) + "\n";
                            }
                        }

                        // The tooltip is re-shown only when the cursor's form position changed
                        // since it was last shown, and cpOld is updated only then.
                        if (x != cpOld.X || y != cpOld.Y)
                        {
                            ToolTipFP1.Show(tooltipText, this, x + 50, y + 80, 3000);
                            cpOld = p2;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Same cell as last time: both values are cleared so the next move is handled
                    // as a new cell.
                    RowIndexOld = -1;
                    ColumnIndexOld = -1;
                    return;
                }
            }
            else
            {
                RowIndexOld = -1;
                ColumnIndexOld = -1;
            }
        }

        //--- ツリービューControl_Main ContextMenu FP制御 click
        private void ContextMenu_FPContents_Click(object sender, EventArgs e)
        {

            // Needs the worker thread and a selected tree node with a tag; the tag is cast to a
            // string below and used as the key for the projector list.
            if (null == _BRIRORENThread ||
                null == TreeView_Main ||
                TreeView_Main.SelectedNode == null ||
                TreeView_Main.SelectedNode.Tag == null)
            {
                return;
            }

            // All known projectors. Whether this list is empty decides between the direct-dialog
            // path and the refresh-then-dialog path.
            List<ClsProjectorInfo> listAll = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;

            TreeNode _node = null;
            // A node kept from the previous call takes priority over the current selection, so the
            // second call of the two-step flow works on the node chosen in the first call. The
            // first call stores the node that is selected now.
            if (_selectContentListNode != null)
            {
                _node = _selectContentListNode;
            }
            else
            {
                _node = this.TreeView_Main.SelectedNode;
                _selectContentListNode = this.TreeView_Main.SelectedNode;
            }

            string projectorInfo = (string)_node.Tag;

            // Projectors belonging to the node's tag, copied to an array so the loops below index
            // a fixed set.
            ClsProjectorInfo[] pjList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(projectorInfo).ToArray();

            List<ClsProjectorInfo> listSupport = new List<ClsProjectorInfo>();
            List<ClsProjectorInfo> listUsb = new List<ClsProjectorInfo>();
            List<ClsProjectorInfo> listNonSupport = new List<ClsProjectorInfo>();

            // Each projector whose model has ContentListSupport 1 is asked for its USB media info.
            // A result other than "ERROR" puts it in listSupport, with CategoryStatus overwritten
            // from the model. Projectors of other models, or whose query returns "ERROR", are left
            // out here.
            for (int cnt = 0; cnt < pjList.Length; cnt++)
            {
                ClsBRIRORENModelInfo model = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(pjList[cnt].ModelName);
                if (null != model && 1 == model.ContentListSupport)
                {
                    // USB情報取得
                    string strUsbInfo = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(pjList[cnt], true);
                    pjList[cnt].FP_UsbInfo = strUsbInfo;
                    if (1 == model.ContentListSupport &&
                            pjList[cnt].FP_UsbInfo != "ERROR")
                    {
                        // 選択情報にカテゴリ上書き
                        pjList[cnt].CategoryStatus = (int)model.CategoryStatus;
                        listSupport.Add(pjList[cnt]);
                    }
                }
            }

            // No projectors known: the dialog is shown at once with an empty non-support list. Any
            // result but OK forgets the stored node and stops; after OK nothing more is done on
            // this path.
            if (0 == listAll.Count)
            {
                // 初回実行時
                using (FPDeviceListSettingForm flatPanelForm = new FPDeviceListSettingForm(listSupport, listNonSupport))
                {

                    DialogResult result = flatPanelForm.ShowDialog();
                    if (DialogResult.OK != result)
                    {
                        _selectContentListNode = null;
                        return;
                    }
                }
            }
            else
            {
                // 前回転送リストの差分がないときはダイアログ表示を行わず、処理を行う
                if (!_BRIRORENThread.IsFlatPanelInfoUpdate)
                {
                    // 押下時は何もしないが、一連のUSBデータ取得を行う
                    if (_flatPanelUSBMediaUpdateFlag == false)
                    {
                        // First step, taken only while IsFlatPanelInfoUpdate is false (when it is
                        // true the click does nothing): set the flag, start the USB data refresh
                        // on the worker thread, and return while keeping _selectContentListNode
                        // for the next call.
                        _flatPanelUSBMediaUpdateFlag = true;
                        // Flat Panel USBデータ取得開始を指示
                        _BRIRORENThread.UpdateInformationFP();
                        return;
                    }
                    else
                    {
                        // Second step: clear the flag, move the tree selection back to the stored
                        // node, and forget that node. Projectors of supporting models that are not
                        // in listSupport (matched by IP address) go to listNonSupport, so the
                        // dialog can show them separately.
                        _flatPanelUSBMediaUpdateFlag = false;
                        TreeView_Main.SelectedNode = _selectContentListNode;
                        _selectContentListNode = null;
                        // 対応機種のうち今回取得できなかったPJを追加する
                        for (int i = 0; i < listAll.Count; i++)
                        {
                            ClsBRIRORENModelInfo model = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(listAll[i].ModelName);
                            if (model != null && model.ContentListSupport == (int)EnuContentListSupport.Supporting)
                            {
                                bool exists = false;
                                foreach (var item in listSupport)
                                {
                                    if (item.IPAddressStr == listAll[i].IPAddressStr)
                                    {
                                        exists = true;
                                        break;
                                    }
                                }
                                if (!exists)
                                {
                                    listNonSupport.Add(listAll[i]);
                                }
                            }
                        }
                    }

                    // When there are supported projectors, the user must confirm first, and Cancel
                    // ends the command. The flag is already cleared at this point, so the next
                    // click starts a new refresh.
                    if (listSupport.Count > 0)
                    {
                        _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                        DialogResult result = BRIROREN.Window.IxritecMessageBox.Show(
                            BRIROREN.Resource.ClsZendaRa.GetString("Msg.FlatContentsView.Ask_SingleMultiPlaySetting"),
                            TALTEREL.ApplicationInfo.GetAppName(),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);
                        if (DialogResult.Cancel == result) return;
                    }

                    // Any dialog result other than OK stops here; a Yes result also shows the
                    // apply-device-list information message.
                    using (FPDeviceListSettingForm flatPanelForm = new FPDeviceListSettingForm(listSupport, listNonSupport))
                    {
                        DialogResult result = flatPanelForm.ShowDialog();
                        if (DialogResult.OK != result)
                        {
                            // 警告（Yesボタンは設定「再実行」の応答）
                            if (DialogResult.Yes == result)
                            {
                                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                                DialogResult resultYes = BRIROREN.Window.IxritecMessageBox.Show(
                                                                                    BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.ApplyDeviceList"),
                                                                                    TALTEREL.ApplicationInfo.GetAppName(),
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // 通信未対応機種の表示を行う
                            for (int i = 0; i < pjList.Length; i++)
                            {
                                // Projectors whose model is marked NotSupporting get a log entry
                                // for the content-list delivery, with false for both flags.
                                ClsBRIRORENModelInfo model = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(pjList[i].ModelName);
                                if (model != null && model.ContentListSupport == (int)EnuContentListSupport.NotSupporting)
                                {
                                    // ログ書き込み
                                    this._AddBRIRORENLog(pjList[i].Name, "DELIVERING CONTENTS LIST", false, false, String.Empty);
                                }
                            }

                            // Narrows the full device list to devices whose IP matches a projector
                            // in listSupport; the break means each device is added at most once.
                            FPDeviceList list_all = _BRIRORENMainControl.BRIRORENDataControl.FPContentsInfo.GetDeviceListInfo(FlatContentsDataManager.FlatOperationType.AllSelect);
                            FPDeviceList list = new FPDeviceList();
                            foreach (var flat in list_all)
                            {
                                foreach (var temp in listSupport)
                                {
                                    if (temp.IPAddressStr == flat.DeviceIP)
                                    {
                                        list.Add(flat);
                                        break;
                                    }
                                }
                            }

                            // USB info is queried again for each kept device; devices that now
                            // answer "ERROR" are collected in listUsb, once per IP address.
                            foreach (var v in list)
                            {
                                if (v.PJInfo != null && (_BRIRORENCommand.GetFlatContentsUSBMediaInfo(v.PJInfo, true) == "ERROR"))
                                {
                                    bool exists = false;
                                    foreach (var item in listUsb)
                                    {
                                        if (item.IPAddressStr == v.PJInfo.IPAddressStr)
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }
                                    if (!exists)
                                    {
                                        listUsb.Add(v.PJInfo);
                                    }
                                }
                            }

                            if (listUsb.Count > 0)
                            {
                                // Each failed projector is logged with the fourth argument true,
                                // and its device is removed from the send list. The break right
                                // after Remove ends the enumeration over the list that was just
                                // changed.
                                foreach (ClsProjectorInfo usb in listUsb)
                                {
                                    // ログ書き込み
                                    this._AddBRIRORENLog(usb.Name, "DELIVERING CONTENTS LIST", false, true, String.Empty);

                                    // 送信対象リストから対象機種を削除
                                    foreach (FPDeviceInfo fp in list)
                                    {
                                        if (fp.PJInfo != null && (usb.IPAddressStr == fp.PJInfo.IPAddressStr))
                                        {
                                            list.Remove(fp);
                                            break;
                                        }
                                    }
                                }
                            }

                            // 設定変更 するPJリスト登録
                            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                            // Sending is refused while a flat-panel content or telop operation is
                            // running. Otherwise the worker starts sending the remaining list,
                            // with the projectors whose USB query failed passed separately.
                            if (_BRIRORENThread.IsFlatContentProcess || _BRIRORENThread.IsTelopProcess)
                            {
                                // フラットパネル制御中、テロップ制御中はスキップ
                                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                                BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DuringPracticeProcess"),
                                                    TALTEREL.ApplicationInfo.GetAppName(),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                _BRIRORENThread.BeginFPSendDisplayList(list, listUsb);
                            }
                        }
                    }
                }
            }
        }

        // ログ領域 マウスのボタンが押されたときの動作
        private void FrmBRIRORENMain_Log_MouseDown(object sender, MouseEventArgs e)
        {
            // 右クリックによるListViewItemの選択防止
            if (e.Button == MouseButtons.Right)
            {
                // Marks a right-button press, so ListView_BRIRORENLog_ItemSelectionChanged undoes
                // any selection the click causes, and clears the current selection.
                _blogMouseRightClick = true;
                this.ListView_BRIRORENLog.SelectedIndices.Clear();
            }
        }

        // ログ領域 マウスのボタンが離された時の動作
        private void FrmBRIRORENMain_Log_MouseUp(object sender, MouseEventArgs e)
        {
            // 右クリックによるListViewItemの選択防止
            if (e.Button == MouseButtons.Right)
            {
                // ContextMenu はクリック時の処理とは別に行う
                if (_BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count > 0)
                {
                    // The flag is cleared and the menu shown only when there are log entries; with
                    // an empty log the flag stays set from the button press.
                    _blogMouseRightClick = false;
                    this.ListView_BRIRORENLog.SelectedIndices.Clear();
                    ContextMenu_LogData.Show(ListView_BRIRORENLog, e.X, e.Y);
                }
            }
        }

        // ログ領域 アイテム選択
        private void ListView_BRIRORENLog_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // While the right-button flag is set, any item that becomes selected is deselected at
            // once.
            if (this._blogMouseRightClick && e.IsSelected == true)
            {
                e.Item.Selected = false;
            }
        }
    }
}

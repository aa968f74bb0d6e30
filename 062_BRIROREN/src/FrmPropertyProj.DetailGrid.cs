/*
 * Fills the projector property form's detail grid and keeps its brightness-control combo box and
 * related controls in step with the selected projector. _AddProjDetailInfo walks
 * _DataControl.ProjDetailDispList in display order and writes each value into column 1 of
 * DataGridView_DetailInfo, colouring the row by the warning state. Fan and temperature entries can
 * expand into several rows, one per instance reported by _ModelInfo. Each UI routine has an
 * ...Invoke companion that marshals it onto the form's thread when InvokeRequired is true.
 * setBeforeControl and setAfterControl chain these helpers to lock, rebuild and re-enable the
 * brightness and signage controls around work on _ProjInfo.
 */
using TALTEREL.Gui.Window;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN
{
    public partial class FrmPropertyProj : AdvanceWarningBaseForm
    {
        #region function(_AddProjDetailInfo)
        /// <summary>
        /// Writes value and colour into existing grid rows and adds none, so the grid must already
        /// hold enough rows for every visible entry plus every extra fan or temperature instance.
        /// Rows are addressed as dispIndex - hiddenCnt + cnt, with both counters kept across the
        /// whole walk.
        /// </summary>
        private void _AddProjDetailInfo()
        {
            // _DispList is rebuilt from scratch each call and holds only the visible entries;
            // within this method it serves only as the emptiness check below.
            _DispList.Clear();
            foreach (ClsProjInfoDisplay element in _DataControl.ProjDetailDispList)
            {
                // A DisplayIndex of 1000 or more marks an entry that is not shown; such entries
                // use 1001 and up, matched further down.
                if (element.DisplayIndex < 1000)
                {
                    _DispList.Add(element);
                }
            }

            // With no visible entries the method returns without touching the grid.
            if (_DispList.Count > 0)
            {
                // Counts hidden entries met so far; each one pulls every later row up by one,
                // because hidden entries take a display position but no grid row.
                int hiddenCnt = 0;
                int cnt = 0;
                // These six counters each hold the last zero-based instance index written for
                // their label, which is the number of extra rows that label added beyond its own
                // slot; their sum, cnt, pushes every later row down.
                int fanstatus = 0;
                int fanregular = 0;
                int boardtemp = 0;
                int exhausttemp = 0;
                int intaketemp = 0;
                int paneltemp = 0;

                // These labels are compared exactly against DisplayString, so an entry is expanded
                // per instance only when its text matches one of them character for character.
                string sFanStatus = "Fan Status", sFanRegular = "Fan Regular [rpm]", sBoardTemperature = "Board Temperature", sExhaustTemperature = "Exhaust Temperature", sIntakeTemperature = "Intake Temperature", sPanelTemperature = "Panel Temperature";

                // dispIndex runs over the full list length, hidden entries included, and stands
                // for display position dispIndex + 1.
                for (int dispIndex = 0; dispIndex < _DataControl.ProjDetailDispList.Count; dispIndex++)
                {
                    // Each position rescans the whole list for the entry whose DisplayIndex equals
                    // that position, so list order does not decide row order; the cost grows with
                    // the square of the list length.
                    foreach (ClsProjInfoDisplay projDispInfo in _DataControl.ProjDetailDispList)
                    {
                        // DisplayIndex is one-based, so position 0 matches DisplayIndex 1.
                        if ((dispIndex + 1) == projDispInfo.DisplayIndex)
                        {
                            // state starts NORMAL for each matched entry and is handed to
                            // GetProjValue by ref; the row colour follows whatever value it holds
                            // after the call.
                            DetailWarningInfo state = DetailWarningInfo.NORMAL;
                            string message = string.Empty;

                            // Only these six labels can cover more than one row; every other entry
                            // goes to the single-row branch at the end.
                            if (string.Compare(projDispInfo.DisplayString, sFanStatus) == 0 ||
                                string.Compare(projDispInfo.DisplayString, sFanRegular) == 0 ||
                                string.Compare(projDispInfo.DisplayString, sBoardTemperature) == 0 ||
                                string.Compare(projDispInfo.DisplayString, sExhaustTemperature) == 0 ||
                                string.Compare(projDispInfo.DisplayString, sIntakeTemperature) == 0 ||
                                string.Compare(projDispInfo.DisplayString, sPanelTemperature) == 0)
                            {
                                // Without model information the instance counts are unknown, so
                                // even these labels fall through to a single row with instance
                                // index 0.
                                if (_ModelInfo != null)
                                {
                                    if (string.Compare(projDispInfo.DisplayString, sFanStatus) == 0)
                                    {
                                        // A count of zero still gives the label one row, read with
                                        // instance 0, at the current offset and with no change to
                                        // fanstatus.
                                        if (_ModelInfo.FanTargetNum != 0)
                                        {
                                            // One row per reported instance; index is also passed
                                            // to GetProjValue to choose which instance is read.
                                            for (int index = 0; index < _ModelInfo.FanTargetNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(3, (index + 1).ToString());

                                                // Example: FanTargetNum 3 gives fanstatus 0, 1, 2
                                                // and rows r, r+1, r+2 for the base row r; after the
                                                // loop fanstatus stays 2, so every later entry lands
                                                // two rows lower.
                                                fanstatus = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                // Example: dispIndex 4 with one earlier hidden entry
                                                // and cnt 1 writes to row 4 - 1 + 1 = 4.
                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                // Warning shows black on yellow, error black on red,
                                                // and any other state white on the grid's dark
                                                // background; every branch below uses the same
                                                // mapping.
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    // RGB 29, 29, 29 is the dark grey used for rows in
                                                    // normal state.
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            // Without instances the value is read with instance 0
                                            // into the row at the current offset.
                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }

                                    // Each label is tested in its own if rather than else-if;
                                    // because DisplayString can equal only one label, only one
                                    // block runs per entry.
                                    if (string.Compare(projDispInfo.DisplayString, sFanRegular) == 0)
                                    {
                                        if (_ModelInfo.FanRegularNum != 0)
                                        {
                                            for (int index = 0; index < _ModelInfo.FanRegularNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(3, (index + 1).ToString());

                                                // fanregular adds to the offset the same way
                                                // fanstatus does, so a multi-row fan regular block
                                                // pushes all later rows down by FanRegularNum - 1.
                                                fanregular = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }

                                    if (string.Compare(projDispInfo.DisplayString, sBoardTemperature) == 0)
                                    {
                                        if (_ModelInfo.BoardTempNum != 0)
                                        {
                                            for (int index = 0; index < _ModelInfo.BoardTempNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(5, (index + 1).ToString());

                                                // With two boards, for example, boardtemp ends at 1
                                                // and every later row moves down by one.
                                                boardtemp = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }

                                    if (string.Compare(projDispInfo.DisplayString, sExhaustTemperature) == 0)
                                    {
                                        if (_ModelInfo.ExhaustTempNum != 0)
                                        {
                                            for (int index = 0; index < _ModelInfo.ExhaustTempNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(7, (index + 1).ToString());

                                                // exhausttemp ends at ExhaustTempNum - 1 and stays
                                                // in cnt for every later entry.
                                                exhausttemp = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }

                                    if (string.Compare(projDispInfo.DisplayString, sIntakeTemperature) == 0)
                                    {
                                        if (_ModelInfo.IntakeTempNum != 0)
                                        {
                                            for (int index = 0; index < _ModelInfo.IntakeTempNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(6, (index + 1).ToString());

                                                // intaketemp ends at IntakeTempNum - 1 and stays in
                                                // cnt for every later entry.
                                                intaketemp = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }

                                    if (string.Compare(projDispInfo.DisplayString, sPanelTemperature) == 0)
                                    {
                                        if (_ModelInfo.PanelTempNum != 0)
                                        {
                                            for (int index = 0; index < _ModelInfo.PanelTempNum; index++)
                                            {
                                                projDispInfo.DisplayString.Insert(5, (index + 1).ToString());

                                                // paneltemp is the last of the six counters; cnt
                                                // already carries the rows added by any earlier
                                                // blocks.
                                                paneltemp = index;
                                                cnt = (fanstatus + fanregular + boardtemp + exhausttemp + intaketemp + paneltemp);

                                                DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, index);
                                                if (state == DetailWarningInfo.WARNING)
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.Yellow;
                                                }
                                                else if (state == DetailWarningInfo.ERROR)
                                                {
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                                }
                                                else
                                                {
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.ForeColor = Color.White;
                                                    DataGridView_DetailInfo.Rows[(dispIndex - hiddenCnt + cnt)].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string resourceString = projDispInfo.DisplayString;

                                            DataGridView_DetailInfo[1, dispIndex - hiddenCnt + cnt].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                            if (state == DetailWarningInfo.WARNING)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                            }
                                            else if (state == DetailWarningInfo.ERROR)
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                            }
                                            else
                                            {
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                                DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Model information is missing: one row with instance 0,
                                    // shifted only by rows added by earlier entries.
                                    string resourceString = projDispInfo.DisplayString;

                                    DataGridView_DetailInfo[1, (dispIndex - hiddenCnt + cnt)].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                    if (state == DetailWarningInfo.WARNING)
                                    {
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                    }
                                    else if (state == DetailWarningInfo.ERROR)
                                    {
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                    }
                                    else
                                    {
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                        DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                    }
                                }
                            }
                            else
                            {
                                // Any other label is one value in one row, read with instance 0.
                                string resourceString = projDispInfo.DisplayString;
                                DataGridView_DetailInfo[1, (dispIndex - hiddenCnt + cnt)].Value = GetProjValue(projDispInfo.ResourceString, ref state, 0);
                                if (state == DetailWarningInfo.WARNING)
                                {
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Yellow;
                                }
                                else if (state == DetailWarningInfo.ERROR)
                                {
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.Black;
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.Red;
                                }
                                else
                                {
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.ForeColor = Color.White;
                                    DataGridView_DetailInfo.Rows[dispIndex - hiddenCnt + cnt].DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
                                }
                            }
                            // Stops the scan once this position's entry is written, so any entry
                            // after it in the list is not looked at for this position.
                            break;
                        }
                        else if ((dispIndex + 1001) == projDispInfo.DisplayIndex)
                        {
                            // Counted only if the scan reaches it before the break above, which
                            // happens when no visible entry for this position comes first in the
                            // list.
                            hiddenCnt += 1;
                        }
                    }
                }
            }
        }

        #endregion

        #region function(_AddProjDetailInfoInvoke)
        /// <summary>
        /// When called off the UI thread the refresh is queued with BeginInvoke and this method
        /// returns at once, before the grid is updated.
        /// </summary>
        private void _AddProjDetailInfoInvoke()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke throws if the form's handle is not created or already gone; the
                // empty catch drops the refresh in that case.
                try
                {
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        _AddProjDetailInfo();
                    }));
                }
                catch
                { }
            }
            else
            {
                _AddProjDetailInfo();
            }
        }

        #endregion

        #region function(_SetAutoSizeColumnsMode)
        /// <summary>
        /// Passes straight to ClsBRIRORENMisc.SetAutoSizeColumnsMode and must run on the UI thread.
        /// </summary>
        private void _SetAutoSizeColumnsMode(DataGridView dataGridView)
        {
            ClsBRIRORENMisc.SetAutoSizeColumnsMode(dataGridView);
        }

        #endregion

        #region function(_SetAutoSizeColumnsModeInvoke)
        /// <summary>
        /// Same pattern as the detail refresh: queued asynchronously off the UI thread, run inline
        /// on it, and silently skipped if posting throws.
        /// </summary>
        private void _SetAutoSizeColumnsModeInvoke(DataGridView dataGridView)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        _SetAutoSizeColumnsMode(dataGridView);
                    }));
                }
                catch
                { }
            }
            else
            {
                _SetAutoSizeColumnsMode(dataGridView);
            }
        }

        #endregion

        #region function(ChangeEnableBrightnessCombobox)
        /// <summary>
        /// Always posts with BeginInvoke, even on the UI thread, so the Enabled change happens only
        /// after the current message finishes and after anything queued before it.
        /// </summary>
        private void ChangeEnableBrightnessCombobox(Boolean enable)
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // enable is captured by the lambda, so the value passed at call time is the one
                // applied.
                ComboBox_BrightnessControl.Enabled = enable;
            }));
        }

        #endregion

        #region function(取得輝度制御名の取得処理)
        /// <summary>
        /// Returns the combo box's visible text, or an empty string when it shows nothing; the
        /// blank first item also yields an empty string.
        /// </summary>
        private string _GetBrightnessControlName()
        {
            string brightnessName = string.Empty;
            if(ComboBox_BrightnessControl.Text != string.Empty)
            {
                brightnessName = ComboBox_BrightnessControl.Text;
            }
            return brightnessName;
        }

        #endregion

        #region function(取得輝度制御名の取得処理の_InvokeRequired)
        /// <summary>
        /// Uses synchronous Invoke so the caller gets the text back; if Invoke throws, the empty
        /// catch leaves the result as an empty string.
        /// </summary>
        private string _GetBrightnessControlNameInvoke()
        {
            string brightnessName = string.Empty;
            if (this.InvokeRequired)
            {
                try
                {
                    brightnessName = (string)this.Invoke(new GetBrightnessControlNameDelegate(this._GetBrightnessControlName));
                }
                catch
                { }
            }
            else
            {
                brightnessName = _GetBrightnessControlName();
            }
            return brightnessName;
        }

        #endregion

        #region function(輝度制御10のコンボボックスの項目の取得処理)
        /// <summary>
        /// The as cast gives null both when nothing is selected and when the blank string entry at
        /// index 0 is selected.
        /// </summary>
        private BrightnessControlComboboxItem getBrightnessControlComboboxItem()
        {
            return ComboBox_BrightnessControl.SelectedItem as BrightnessControlComboboxItem;
        }
        
        #endregion

        #region function(輝度制御10のコンボボックスの項目の取得処理_InvokeRequired)
        /// <summary>
        /// Reads the selection on the UI thread through a blocking Invoke; a failed Invoke leaves
        /// item null, the same as having no group selected.
        /// </summary>
        private BrightnessControlComboboxItem getBrightnessControlComboboxItemInvoke()
        {
            BrightnessControlComboboxItem item = null;
            if (this.InvokeRequired)
            {
                try
                {
                    item = (BrightnessControlComboboxItem)this.Invoke(new getBrightnessControlComboboxItemDelegate(this.getBrightnessControlComboboxItem));
                }
                catch
                { }
            }
            else
            {
                item = getBrightnessControlComboboxItem();
            }
            return item;
        }

        #endregion

        #region function(輝度制御10のコンボBOXの設定処理)
        /// <summary>
        /// Fills the combo box with the groups that this projector's model may join, leaving
        /// nothing selected; the caller picks the item afterwards.
        /// </summary>
        private void setBrightnessControlComboBox()
        {
            //クリア
            ComboBox_BrightnessControl.Items.Clear();
            // Index 0 is always a blank string entry, used to mean no group.
            ComboBox_BrightnessControl.Items.AddRange(new object[] {
                string.Empty});
            //モデル情報を取得
            if (_ModelInfo == null || _ModelInfo.BrightnessControl == 0)
            {
                // Without model information, or with a model whose BrightnessControl is 0, only
                // the blank entry is offered.
                return;
            }

            //コンボボックスに制御装置連動グループが表示できるか確認
            foreach (ClsBrightnessControlInfo brightnessControlInfo in _DataControl.ProjectorInfo.BrightnessControlList)
            {
                //装置連動グループに属しているプロジェクタのリストを取得
                List<ClsProjectorInfo> projInfoList = _DataControl.GetProjInfoListByBrightness(brightnessControlInfo.Index);
                // A group with no member projectors yet can be joined by any model that supports
                // brightness control, so it is listed unconditionally.
                if (projInfoList.Count == 0)
                {
                    //装置連動グループに属しているプロジェクタが存在しない場合はコンボボックスへ表示
                    ComboBox_BrightnessControl.Items.Add(new BrightnessControlComboboxItem(brightnessControlInfo));
                }
                else
                {
                    //装置連動グループに属しているプロジェクタが存在する場合は属しているプロジェクタのモデルが対応しているモデルか確認。
                    ClsBRIRORENModelInfo saveModelInfo = _DataControl.ModelInfo.GetModelInfo(projInfoList[0].ModelName);
                    // Only the first member's model is looked up; an unknown model or one without
                    // brightness control hides the whole group.
                    if(saveModelInfo == null)
                    {
                        continue;
                    }
                    else if(saveModelInfo.BrightnessControl == 0)
                    {
                        continue;
                    }
                    else
                    {
                        // The group is listed only when its first member's BrightnessControl value
                        // equals this projector's model value.
                        if(saveModelInfo.BrightnessControl == _ModelInfo.BrightnessControl)
                        {
                            //制御装置連動が対応しているモデルであればコンボボックスに表示する。
                            ComboBox_BrightnessControl.Items.Add(new BrightnessControlComboboxItem(brightnessControlInfo));
                        }
                    }
                }
            }

            // Clears any selection so the list starts with neither the blank entry nor a group
            // chosen.
            ComboBox_BrightnessControl.SelectedIndex = -1;
        }

        #endregion

        #region function(輝度制御10のコンボBOXの設定処理_InvokeRequired)
        private void setBrightnessControlComboBoxInvoke()
        {
            if (this.InvokeRequired)
            {
                // Queued asynchronously off the UI thread and with no try, so an exception from
                // BeginInvoke reaches the caller.
                this.BeginInvoke(new setBrightnessControlComboBoxDelegate(this.setBrightnessControlComboBox));
            }
            else
            {
                setBrightnessControlComboBox();
            }
        }

        #endregion

        #region function(輝度制御10のコンボBOXの項目を選択設定処理)
        /// <summary>
        /// Looks up the group this projector is registered in and selects the matching item; if
        /// none matches, the selection is left as it was.
        /// </summary>
        private void selectedBrightnessControlComboBox()
        {
            string brightnessControlIndex = _DataControl.BrightnessRelation.GetBrightnessControlIndexByProjIndex(_ProjInfo.Index);
            // A projector not in any group returns early, which keeps the blank state set by
            // setBrightnessControlComboBox.
            if (string.IsNullOrEmpty(brightnessControlIndex))
            {
                return;
            }
            // The blank string entry becomes null under the as cast and is skipped; group items
            // are matched by an ordinal string comparison of Index.
            foreach (Object item in ComboBox_BrightnessControl.Items)
            {
                BrightnessControlComboboxItem tmpItem = item as BrightnessControlComboboxItem;
                if (tmpItem != null)
                {
                    if (tmpItem.Index == brightnessControlIndex)
                    {
                        ComboBox_BrightnessControl.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        #endregion

        #region function(輝度制御10のコンボBOXの項目を選択設定処理_InvokeRequired)
        /// <summary>
        /// Off the UI thread this is queued after any earlier posted fill, so the list is in place
        /// before the search runs.
        /// </summary>
        private void selectedBrightnessControlComboBoxInvoke()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new selectedBrightnessControlComboBoxDelegate(this.selectedBrightnessControlComboBox));
            }
            else
            {
                selectedBrightnessControlComboBox();
            }
        }

        #endregion

        #region function(登録済み連動グループのコンボボックスの項目を選択状態にする)
        /// <summary>
        /// Replaces the list with the blank entry plus, at most, the projector's registered group,
        /// and selects that group; returns whether a group was found.
        /// </summary>
        private bool selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroup()
        {
            //コンボボックスをクリア。
            ComboBox_BrightnessControl.Items.Clear();
            // The blank entry goes first so the registered group lands at index 1.
            ComboBox_BrightnessControl.Items.AddRange(new object[] {
                string.Empty});
            //プロジェクタに登録済みの制御装置連動グループを取得
            string brightnessControlIndex = _DataControl.BrightnessRelation.GetBrightnessControlIndexByProjIndex(_ProjInfo.Index);
            // No registration means the list holds only the blank entry and the method reports
            // false.
            if (string.IsNullOrEmpty(brightnessControlIndex))
            {
                return false;
            }
            // A registration whose group cannot be found also leaves only the blank entry and
            // returns false.
            ClsBrightnessControlInfo brightnessControlInfo = _DataControl.ProjectorInfo.GetBrightnessControlInfo(brightnessControlIndex);
            if (brightnessControlInfo == null)
            {
                return false;
            }
            //コンボボックスに内蔵装置連動グループ名称を表示。
            ComboBox_BrightnessControl.Items.Add(new BrightnessControlComboboxItem(brightnessControlInfo));
            // Index 1 is the group just added after the blank entry.
            ComboBox_BrightnessControl.SelectedIndex = 1;
            return true;
        }

        #endregion

        #region function(登録済み連動グループのコンボボックスの項目を選択状態にする_InvokeRequired)
        /// <summary>
        /// Uses blocking Invoke so the bool result can drive the caller's enable decision; with no
        /// try around it, any exception from Invoke reaches the caller.
        /// </summary>
        private bool selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupInvoke()
        {
            bool check = false;
            if (this.InvokeRequired)
            {
                check = (bool)this.Invoke(new selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupDelegate(this.selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroup));
            }
            else
            {
                check = selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroup();
            }
            return check;
        }

        #endregion

        #region function(プロジェクタを連動させるか判断)
        /// <summary>
        /// Returns true when the projector may join the selected group: with no group selected the
        /// check passes, otherwise the projector's adjustment mode must be "PC".
        /// </summary>
        private bool _CheckProjectorMode(ClsProjectorInfo pjInfo)
        {
            bool bCheck = false;
            if (ComboBox_BrightnessControl.SelectedItem is BrightnessControlComboboxItem)
            {
                // The mode is queried with the current form's _ModelInfo, not a model looked up
                // from pjInfo.
                string mode = _BRIRORENCommand.GetAdjustmentMode(pjInfo, _ModelInfo);
                // "PC" is the only mode accepted from the first query.
                if (mode == "PC")
                {
                    //正常
                    bCheck = true;
                }
                else if (mode == "---" || mode == string.Empty)
                {
                    // When the first query returns "---" or an empty string, the answer is taken
                    // from GetNTControlAdjustmentMode instead, called with false as its second
                    // argument.
                    if (_BRIRORENCommand.GetNTControlAdjustmentMode(pjInfo, false) == "PC")
                    {
                        //正常
                        bCheck = true;
                    }
                }
            }
            else
            {
                // The blank entry or no selection means no group, so no mode requirement applies.
                bCheck = true;
            }
            return bCheck;
        }

        #endregion

        #region function(_CheckProjectorModeInvoke)
        /// <summary>
        /// Blocks on Invoke because the check reads the combo box selection; if Invoke throws, the
        /// result stays false and the projector is treated as not allowed.
        /// </summary>
        private bool _CheckProjectorModeInvoke(ClsProjectorInfo pjInfo)
        {
            bool bCheck = false;
            if (this.InvokeRequired)
            {
                try
                {
                    bCheck = (bool)this.Invoke(new CheckProjectorModeDelegate(_CheckProjectorMode), new object[] { pjInfo });
                }
                catch
                { }
            }
            else
            {
                bCheck = _CheckProjectorMode(pjInfo);
            }
            return bCheck;
        }

        #endregion

        #region function(VisibleStatusLabel)
        /// <summary>
        /// Always queued with BeginInvoke, so the label, the flag and the enabled state change
        /// together on the UI thread, after the current message.
        /// </summary>
        private void VisibleStatusLabel(bool isDisp)
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
                Label_Status.Visible = isDisp;
                // bUpdateThreadProc is set to the same value as the label's visibility, so it is
                // true exactly while the status label is shown.
                bUpdateThreadProc = isDisp;
                if (isDisp)
                {
                    // While the status label shows, _SetEnableInvoke is called with false for both
                    // arguments.
                    _SetEnableInvoke(false, false);
                }
                else
                {
                    // When the label hides, the second argument is restored from
                    // _UpdateButtonEnable rather than forced to true.
                    _SetEnableInvoke(true, _UpdateButtonEnable);
                }
            }));
        }

        #endregion

        #region function(setKeyCode)
        private void setKeyCode(string keyCode)
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
            }));
        }

        #endregion

        #region function(SetUpdateEnableInvoke)
        /// <summary>
        /// Off the UI thread the change is queued asynchronously, with no try around BeginInvoke.
        /// </summary>
        private void SetUpdateEnableInvoke(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetUpdateEnableDelegate(SetUpdateEnable), new object[] { enabled });
            }
            else
            {
                SetUpdateEnable(enabled);
            }
        }

        #endregion

        #region function(SetUpdateEnable)
        /// <summary>
        /// Must run on the UI thread; SetUpdateEnableInvoke handles the marshalling.
        /// </summary>
        private void SetUpdateEnable(bool enabled)
        {
            Button_ReUpdateProperty.Enabled = enabled;
        }

        #endregion

        #region function(setBeforeControl)
        /// <summary>
        /// Puts the brightness and signage controls into a locked state before work on _ProjInfo;
        /// setAfterControl reverses it.
        /// </summary>
        private void setBeforeControl()
        {
            _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);
            // Synchronous, so the combo box already shows only the registered group, or only the
            // blank entry, before it is disabled.
            selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupInvoke();      //選択状態にする。
            // Queued, so the disable runs after the rebuild above.
            ChangeEnableBrightnessCombobox(false);
            setDisplaySignageSettingInvoke(_ProjInfo);

            // Signage settings stay disabled until setAfterControl decides from the model.
            setEnabledSignageSettingInvoke(false);
        }

        #endregion

        #region function(setAfterControl)
        /// <summary>
        /// Rebuilds the brightness combo box and re-enables controls according to what the
        /// projector's model supports.
        /// </summary>
        private void setAfterControl()
        {
            ClsBRIRORENModelInfo modelInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);
            // An unknown model can only keep an existing registration; the combo box is enabled
            // only when one was found.
            if (modelInfo == null)
            {
                if (selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupInvoke())      //選択状態にする。
                {
                    ChangeEnableBrightnessCombobox(true);
                }
                else
                {
                    ChangeEnableBrightnessCombobox(false);
                }
            }
            else
            {
                // A model with brightness control gets the full list of compatible groups, selects
                // its registered group and is always enabled.
                if (modelInfo.BrightnessControl != 0)
                {
                    // Fill and select are posted in this order, so the selection search runs on
                    // the freshly filled list.
                    setBrightnessControlComboBoxInvoke();
                    selectedBrightnessControlComboBoxInvoke();
                    ChangeEnableBrightnessCombobox(true);
                }
                else
                {
                    // A model without brightness control sees only its registered group and can
                    // edit it only when such a registration exists.
                    if (selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupInvoke())      //選択状態にする。
                    {
                        ChangeEnableBrightnessCombobox(true);
                    }
                    else
                    {
                        ChangeEnableBrightnessCombobox(false);
                    }
                }
            }
            // The signage display is refreshed for every model, known or not.
            setDisplaySignageSettingInvoke(_ProjInfo);

            // err is 1 when the model is unknown or reports NotSupporting for signage, so signage
            // settings are enabled only for a known model that supports them.
            var err = (modelInfo == null || modelInfo.SignageSupport == (int)EnuSignageSupport.NotSupporting) ? 1 : 0;
            setEnabledSignageSettingInvoke(err == 0);
        }
        #endregion

        /// <summary>
        /// Returns the _lstAutoRegistList field itself, not a copy, so callers see and share later
        /// changes to it.
        /// </summary>
        public List<ClsProjectorInfo> GetAutoRegistList()
        {
            return _lstAutoRegistList;
        }
    }
}

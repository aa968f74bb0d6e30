/*
 * Lets the user build an ordered command list in a two-column grid (command and interval), import
 * and export it as comma-separated text, and send it to the selected ClsProjectorInfo targets on a
 * background worker thread. Moves, deletes and cell edits rebuild _lstCommandListInfo from the
 * grid rows that have a command, and that list is what the worker hands to the ClsBRIRORENThread
 * instance. Typed commands go to the front of two recent-command lists that feed the command
 * drop-down; one of them is the caller's own list, trimmed by createCommandList. The owner passes
 * in the history and the targets before loading and sending. During a send, progress returns
 * through events marshalled to the UI thread with Invoke, the editing buttons stay locked, and the
 * window refuses to close until the send ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO.Ports;
using System.Security.Permissions;
using System.IO;

using BRIROREN;
using BRIROREN.Window;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Proc.CommandList;
using BRIROREN.Resource;

namespace BRIROREN.Command
{
    public class CommandListSettingsWnd : Form
    {
        #region メンバ変数

        private static ClsBRIRORENDataControl _DataControl;				// データ管理オブジェクト

        private ValroLor.ValroLor _valroLor;

        /// <summary>
        /// Holds the caller's list object from SetCommandHistory, not a copy. The move-to-front and
        /// eviction done in createCommandList therefore change the caller's list too, and
        /// GetCommandHistory returns that same object.
        /// </summary>
        private List<string> _lstCommandHistory = new List<string>();
        /// <summary>
        /// Separate copy of the history that feeds the command drop-down, newest first.
        /// createCommandList and list import move entries to its front, and nothing here limits its
        /// length.
        /// </summary>
        private List<string> _lstCommandListHistory = new List<string>();
        private ClsCommandFunctionListInfo[] _lstFunctionInfo = new ClsCommandFunctionListInfo[COMMAND_REGISTRATION_MAX];
        /// <summary>
        /// The list actually sent: one entry per grid row whose command cell is neither null nor
        /// empty, in grid order. CellEndEdit and CellValidating rebuild it from scratch each time,
        /// so it is always derived from the grid.
        /// </summary>
        private List<ClsCommandListInfo> _lstCommandListInfo = new List<ClsCommandListInfo>();
        /// <summary>
        /// Scratch list filled by GetFileInfo. It is emptied whenever GetFileInfo reports a
        /// failure, so after a nonzero result it holds nothing.
        /// </summary>
        private List<ClsCommandListInfo> _lstImportCommandListInfo = new List<ClsCommandListInfo>();
        /// <summary>
        /// Both thread fields are taken from ClsBRIRORENThread.GetInstance(). This static one
        /// carries the UpdateCommandList subscription and the abort request; the instance field
        /// below starts the send and carries the per-target events.
        /// </summary>
        private static ClsBRIRORENThread _BRIRORENThread;
        /// <summary>
        /// Worker running sendDirectCommandListThread. The worker sets it back to null in its
        /// finally block, and the stop branch only requests an abort while it is non-null.
        /// </summary>
        private Thread _thread;
        private ClsBRIRORENThread _brirorenThread;
        /// <summary>
        /// Owner form that receives each per-target result through _UpdateResultInvoke.
        /// </summary>
        private FrmPJLink frmPJLink;

        /// <summary>
        /// Targets set by SetProjectorList; while this is still null, the send thread exits at
        /// once.
        /// </summary>
        private List<ClsProjectorInfo> _selectProjectorList;
        /// <summary>
        /// Targets in the order their send started, appended by the start event and cleared at the
        /// beginning of each send.
        /// </summary>
        private List<ClsProjectorInfo> _orderComandSendedProjInfoList;

        /// <summary>
        /// True from a successful start click until the worker's final UpdateCommandListInvoke(0,
        /// false). It decides whether the send button starts or stops, and it blocks closing the
        /// window.
        /// </summary>
        private bool bSendStartFlag;
        /// <summary>
        /// Set on the first stop click of a run so later clicks do not repeat the abort request; it
        /// is cleared again only when the next send starts.
        /// </summary>
        private bool bSendStopReqFlag;
        /// <summary>
        /// True when the last key pressed in the command editor was Ctrl+V, so that KeyPress lets
        /// the control character of that keystroke through the character filter.
        /// </summary>
        private bool bCtrlVKeyDown;

        /// <summary>
        /// Upper bound on the shared command history, enforced by createCommandList.
        /// </summary>
        private const int COMMAND_REGISTRATION_MAX = 20;
        /// <summary>
        /// Maximum number of grid rows, enforced by the add buttons, and maximum number of rows
        /// accepted from an imported file.
        /// </summary>
        private const int COMMAND_LIST_MAX = 100;


        /// <summary>
        /// Pseudo-command that marks a wait row. Only rows with this command get an editable
        /// interval; all other rows show "---".
        /// </summary>
        private const string COMMAND_INTERVAL = "Interval";
        /// <summary>
        /// Interval used when a wait row is added, or when an imported wait row has a non-numeric
        /// value.
        /// </summary>
        private const string COMMAND_INTERVAL_DEFAULT = "5";

        private System.ComponentModel.IContainer components = null;
        private BRIROREN.Controls.ColoredBorderPanel cbpanalCommandList;
        private DataGridView DataGridView_CommandList;
        private Button btnListFileExport;
        private Button btnListFileImport;
        private Button btnListUp;
        private Button btnSendStartStop;
        private Button btnAllListDelete;
        private Button btnSelectListDelete;
        private Button btnAddList;
        private Button btnListDown;
        private Button btnClose;
        private Button btnIntervalAdd;
        private Label lbl_Separator1;
        private DataGridViewComboBoxColumn Column_Command;
        private DataGridViewTextBoxColumn Column_Interval;
        #endregion

        #region コンストラクタ
        public CommandListSettingsWnd(FrmPJLink frmPJLinkBase)
        {
            InitializeComponent();

            // Runs after InitializeComponent because it writes captions into the controls that
            // call creates.
            SetLocalizeString();

            _brirorenThread = ClsBRIRORENThread.GetInstance();
            _orderComandSendedProjInfoList = new List<ClsProjectorInfo>();
            frmPJLink = frmPJLinkBase;
        }
        /// <summary>
        /// Keeps the given list by reference as the shared history and copies its items into the
        /// drop-down history. Call it before the form loads, since Load builds the drop-down items
        /// from the copy.
        /// </summary>
        public void SetCommandHistory(List<string> history)
        {
            _lstCommandHistory = history;
            _lstCommandListHistory.Clear();
            foreach ( string command in history )
            {
                _lstCommandListHistory.Add(command);
            }
        }
        public List<string> GetCommandHistory()
        {
            return _lstCommandHistory;
        }
        /// <summary>
        /// Stored by reference. The send thread copies it with ToArray only when a send starts, so
        /// changes made before then are seen.
        /// </summary>
        public void SetProjectorList( List<ClsProjectorInfo> projList )
        {
            _selectProjectorList = projList;
        }
        #endregion

        // ローカライズ対応
        private void SetLocalizeString()
        {
            // Every visible caption is replaced by a lookup in the ClsZendaRa string table,
            // overriding the placeholder texts set in InitializeComponent.
            Text = ClsZendaRa.GetString("CommandListSettingsWnd.Title");
            cbpanalCommandList.Text = ClsZendaRa.GetString("CommandListSettingsWnd.Groupbox");

            btnListFileImport.Text = ClsZendaRa.GetString("CommandListSettingsWnd.ListImport");
            btnListFileExport.Text = ClsZendaRa.GetString("CommandListSettingsWnd.ListExport");
            btnAddList.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AddList");
            btnIntervalAdd.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AddInterval");
            btnSelectListDelete.Text = ClsZendaRa.GetString("CommandListSettingsWnd.SelectedListDelete");
            btnAllListDelete.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AllDelete");
            btnSendStartStop.Text = ClsZendaRa.GetString("CommandListSettingsWnd.CommandSendStart");

            Column_Command.HeaderText = ClsZendaRa.GetString("CommandListSettingsWnd.Column_Command");
            Column_Interval.HeaderText = ClsZendaRa.GetString("CommandListSettingsWnd.Column_Interval");
            btnClose.Text = ClsZendaRa.GetString("CommandListSettingsWnd.Close");
        }

        #region ロードイベント
        private void CommandListSettingsWnd_Load(object sender, EventArgs e)
        {
            _DataControl = ClsBRIRORENDataControl.GetInstance();

            _valroLor = new ValroLor.ValroLor();

            _BRIRORENThread = ClsBRIRORENThread.GetInstance();
            // Lets the sending thread move the row highlight and change the button label;
            // FormClosing removes the same handler.
            _BRIRORENThread.UpdateCommandList += new ClsBRIRORENThread.UpdateCommandListInvoke(_UpdateCommandListInvoke);

            // Drop-down order: a blank entry, then Interval, then the history newest first.
            // Entries whose first character is a space are left out; an empty entry passes the
            // length test and is kept.
            Column_Command.Items.Clear();
            Column_Command.Items.Add("");
            Column_Command.Items.Add(COMMAND_INTERVAL);
            for (int ii = 0; ii < (_lstCommandListHistory.Count); ii++)
            {
                if ((_lstCommandListHistory[ii].Length <= 0) || (_lstCommandListHistory[ii].Substring(0, 1) != " "))
                {
                    Column_Command.Items.Add(_lstCommandListHistory[ii]);
                }
            }
            // The grid starts empty, so sending and every row-editing button start disabled.
            SetSendStartButtonEnable(false);
            SetDeleteListButtonEnable(false);
        }
        #endregion

        #region 閉じるボタン
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region リストインポートボタン
        private void btnListFileImport_Click(object sender, EventArgs e)
        {
            string TitleString = ClsZendaRa.GetString("CommandListSettingsWnd.FileDialogCaption");

            string initialDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string cmdListFilter = createCommandListFileFilter();

            string filename = string.Empty;
            if (!DialogFunctions.SelectFile(TitleString, initialDir, cmdListFilter, out filename, out initialDir))
            {
                return;
            }

            // A cancelled dialog has already returned. A path that does not exist does nothing and
            // leaves the current list unchanged.
            if (System.IO.File.Exists(filename) == true)
            {
                _lstImportCommandListInfo.Clear();

                // GetFileInfo returns 0 on success, the 1-based number of the first bad line, or
                // COMMAND_LIST_MAX + 1 when the file has too many rows.
                int fileFlg = GetFileInfo(filename);
                // Example: a file whose third line has no comma returns 3, falls in 1..100 and
                // shows the bad-line message. A file of 101 good rows returns 101 and takes the
                // branch below. In both cases the grid is left as it was.
                if ((fileFlg != 0) && (fileFlg <= COMMAND_LIST_MAX))
                {
                    string mess = string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.NGListNo"), fileFlg.ToString());
                    IxritecMessageBox.Show(mess,
                                        TALTEREL.ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        FormStartPosition.CenterScreen );
                    return;
                }
                else if (fileFlg > COMMAND_LIST_MAX)
                {
                    // Too many rows: the returned count is shown together with the row-limit
                    // message.
                    string mess = string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.NGListNo"), fileFlg.ToString()) + "\r\n";
                    mess += string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over"));
                    IxritecMessageBox.Show(mess,
                                        TALTEREL.ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        FormStartPosition.CenterScreen );
                    return;
                }
                // Walks the imported rows from last to first and moves each non-Interval command
                // to the front of both drop-down sources, so the file's first row ends up newest.
                // Example: rows A, B give history A, B, … and items "", A, B, …. Only the
                // drop-down history changes; the shared history is not touched.
                for (int ii = 0; ii < _lstImportCommandListInfo.Count; ii++)
                {
                    string command = _lstImportCommandListInfo[_lstImportCommandListInfo.Count - ii - 1].Command;
                    if (command != COMMAND_INTERVAL)
                    {
                        for (int ij = 0; ij < _lstCommandListHistory.Count; ij++)
                        {
                            if (command == _lstCommandListHistory[ij])
                            {
                                _lstCommandListHistory.RemoveAt(ij);
                                break;
                            }
                        }
                        for (int ij = 0; ij < Column_Command.Items.Count; ij++)
                        {
                            if (command == Column_Command.Items[ij].ToString())
                            {
                                Column_Command.Items.RemoveAt(ij);
                                break;
                            }
                        }
                        _lstCommandListHistory.Insert(0, command);
                        // Index 1 keeps the blank entry first, at index 0.
                        Column_Command.Items.Insert(1, command);

                    }
                }
                // Import replaces rather than appends: the grid and the model are cleared and
                // refilled from the imported rows in file order.
                DataGridView_CommandList.Rows.Clear();
                _lstCommandListInfo.Clear();

                for (int ii = 0; ii < _lstImportCommandListInfo.Count; ii++)
                {
                    DataGridView_CommandList.Rows.Add();
                    DataGridView_CommandList[0, ii].Value = _lstImportCommandListInfo[ii].Command;
                    DataGridView_CommandList[1, ii].Value = _lstImportCommandListInfo[ii].Interval;
                    _lstCommandListInfo.Add(_lstImportCommandListInfo[ii]);
                }

                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.OKListImport"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    FormStartPosition.CenterScreen );

                // An empty file imports successfully as an empty list, which disables the send and
                // row-editing buttons.
                if (DataGridView_CommandList.Rows.Count > 0)
                {
                    SetDeleteListButtonEnable(true);
                    SetSendStartButtonEnable(true);
                }
                else
                {
                    SetDeleteListButtonEnable(false);
                    SetSendStartButtonEnable(false);
                }
            }
        }
        #endregion
        #region リストエクスポートボタン
        private void btnListFileExport_Click(object sender, EventArgs e)
        {
            // SaveFileDialogクラスのインスタンスを作成
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.Filter = "CSV File (*.csv)|*.csv";
            sfd.FilterIndex = 1;

            // ダイアログを表示する
            if (sfd.ShowDialog() == DialogResult.Cancel)
            {
                sfd.Dispose();
                return;
            }

            string strExport = string.Empty;
            string mess;

            // Each row becomes "command,interval" followed by a bare LF, and null cells become
            // empty text. Commands are not quoted. GetFileInfo rejoins all but the last field, so
            // a command that contains commas still reads back whole.
            for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
            {
                string col1 = (string)DataGridView_CommandList[0, ii].Value;
                string col2 = (string)DataGridView_CommandList[1, ii].Value;
                strExport = strExport + col1 + "," + col2 + "\n";
            }
            // With no rows, nothing is written and no message is shown.
            if (strExport == string.Empty)
            {
                sfd.Dispose();
                return;
            }
            mess = ClsZendaRa.GetString("CommandListSettingsWnd.NGListExport");

            try
            {
                // UTF-8でCSVにコマンドリストを出力します
                UTF8Encoding myEncoding = new UTF8Encoding(false);
                // UTF8Encoding(false) writes no byte-order mark. The false second argument of
                // StreamWriter overwrites an existing file instead of appending to it.
                using ( StreamWriter sw = new StreamWriter( sfd.FileName, false, myEncoding ) )
                {
                    sw.Write(strExport);
                    if (sw != null)
                    {
                        sw.Close();
                    }

                }
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.OKListExport"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    FormStartPosition.CenterScreen);
            }
            catch (PathTooLongException) // 選択したパスが長すぎる
            {
                // A path that is too long gets its own message. Any other write failure shows the
                // generic export-failure text fetched before the try.
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    FormStartPosition.CenterScreen);
            }
            catch (Exception)
            {
                IxritecMessageBox.Show(mess,
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    FormStartPosition.CenterScreen);
            }
            sfd.Dispose();
        }
        #endregion

        #region 並び上げボタン
        /// <summary>
        /// The target row is the first selected row, or the current cell if none is selected. The
        /// row swaps values with the one above, and the model is rebuilt from the grid.
        /// </summary>
        private void btnListUp_Click(object sender, EventArgs e)
        {
            if (DataGridView_CommandList.Rows.Count > 1)
            {
                ClsCommandListInfo listInfo = new ClsCommandListInfo();
                // Starts from the current cell, then is replaced by the first row whose command
                // cell is selected.
                int nowcell = DataGridView_CommandList.CurrentCell.RowIndex;
                for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
                {
                    if (DataGridView_CommandList[0, ii].Selected)
                    {
                        nowcell = ii;
                        break;
                    }
                }
                if (DataGridView_CommandList.RowCount > 1)
                {
                    // Row 0 cannot move up.
                    if ((1 <= nowcell) && (nowcell < DataGridView_CommandList.Rows.Count))
                    {
                        // Swaps the cell values of both columns instead of moving the row objects.
                        for (int col = 0; col < 2; col++)
                        {
                            object value = DataGridView_CommandList[col, nowcell].Value;
                            DataGridView_CommandList[col, nowcell].Value = DataGridView_CommandList[col, nowcell - 1].Value;
                            DataGridView_CommandList[col, nowcell - 1].Value = value;
                        }
                        DataGridView_CommandList_CellEndEdit(DataGridView_CommandList, null);
                        // Selects the row at its new position so the highlight follows the moved
                        // entry.
                        DataGridView_CommandList.Rows[nowcell - 1].Selected = true;
                    }
                }
            }
        }
        #endregion
        #region 並び下げボタン
        /// <summary>
        /// Mirror of btnListUp_Click: the target row swaps values with the row below it, the model
        /// is rebuilt from the grid, and the selection follows the moved entry.
        /// </summary>
        private void btnListDown_Click(object sender, EventArgs e)
        {
            if (DataGridView_CommandList.Rows.Count > 1)
            {
                ClsCommandListInfo listInfo = new ClsCommandListInfo();
                int nowcell = DataGridView_CommandList.CurrentCell.RowIndex;

                for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
                {
                    if (DataGridView_CommandList[0, ii].Selected)
                    {
                        nowcell = ii;
                        break;
                    }
                }

                if (DataGridView_CommandList.RowCount > 1)
                {
                    // The last row cannot move down. Example: with 3 rows and row 2 as the target,
                    // 2 < 2 fails and nothing changes.
                    if ((0 <= nowcell) && (nowcell < DataGridView_CommandList.Rows.Count - 1))
                    {
                        for (int col = 0; col < 2; col++)
                        {
                            object value = DataGridView_CommandList[col, nowcell].Value;
                            DataGridView_CommandList[col, nowcell].Value = DataGridView_CommandList[col, nowcell + 1].Value;
                            DataGridView_CommandList[col, nowcell + 1].Value = value;
                        }
                        DataGridView_CommandList_CellEndEdit(DataGridView_CommandList, null);
                        DataGridView_CommandList.Rows[nowcell + 1].Selected = true;
                    }
                }
            }
        }
        #endregion

        #region 行追加ボタン
        private void btnAddList_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so Rows.Count counts only real rows against the limit
            // of 100.
            if (DataGridView_CommandList.Rows.Count < COMMAND_LIST_MAX)
            {
                // The new row is blank. It joins the model only after a command is entered,
                // because model rebuilds skip empty commands.
                DataGridView_CommandList.Rows.Add();
            }
            else
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    FormStartPosition.CenterScreen);
            }
            // Runs even after the limit message, since the grid already has rows in that case.
            SetDeleteListButtonEnable(true);
        }
        #endregion
        #region 待ち時間追加ボタン
        private void btnIntervalAdd_Click(object sender, EventArgs e)
        {
            if (DataGridView_CommandList.Rows.Count < COMMAND_LIST_MAX)
            {
                DataGridView_CommandList.Rows.Add();
            }
            else
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    FormStartPosition.CenterScreen);
                // At the limit, the method returns before touching the buttons or the cells.
                return;
            }
            SetDeleteListButtonEnable(true);

            // The new row is always the last one, so Rows.Count - 1 addresses it.
            DataGridView_CommandList[0, DataGridView_CommandList.Rows.Count - 1].Value = COMMAND_INTERVAL;
            DataGridView_CommandList[1, DataGridView_CommandList.Rows.Count - 1].Value = COMMAND_INTERVAL_DEFAULT;
        }
        #endregion

        #region 選択行削除ボタン
        /// <summary>
        /// Removes the grid row and rebuilds the model from the grid.
        /// </summary>
        private void btnSelectListDelete_Click(object sender, EventArgs e)
        {
            // With no current cell, for example in an empty grid, there is nothing to delete.
            if ( DataGridView_CommandList.CurrentCell == null )
            {
                return;
            }
            int nowcell = DataGridView_CommandList.CurrentCell.RowIndex;

            if ((nowcell >= 0) && (nowcell < DataGridView_CommandList.Rows.Count))
            {
                DataGridView_CommandList.Rows.RemoveAt(nowcell);
            }
            // The model is rebuilt even when no row was removed.
            DataGridView_CommandList_CellEndEdit(DataGridView_CommandList, null);
            // The button states follow the number of remaining rows.
            if (DataGridView_CommandList.Rows.Count > 0)
            {
                SetDeleteListButtonEnable(true);
                SetSendStartButtonEnable(true);
            }
            else
            {
                SetDeleteListButtonEnable(false);
                SetSendStartButtonEnable(false);

            }
        }
        #endregion
        #region 全削除ボタン
        private void btnAllListDelete_Click(object sender, EventArgs e)
        {
            // Grid and model are cleared together, and with no rows left, sending and row editing
            // are disabled.
            DataGridView_CommandList.Rows.Clear();
            _lstCommandListInfo.Clear();
            SetSendStartButtonEnable(false);
            SetDeleteListButtonEnable(false);
        }
        #endregion

        #region 送信開始ボタン
        /// <summary>
        /// Acts as Start when no send is running and as Stop otherwise; bSendStartFlag selects the
        /// branch.
        /// </summary>
        private void btnSendStartStop_Click(object sender, EventArgs e)
        {
            if (!bSendStartFlag)
            {
                // Rows without a command are removed first. ii is stepped back after each removal
                // because the next row shifts into the same index. Example: for rows A, "", "", B,
                // two removals happen in turn at ii = 1, leaving A, B.
                for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
                {
                    if (((string)DataGridView_CommandList[0, ii].Value == string.Empty) || (DataGridView_CommandList[0, ii].Value == null))
                    {
                        DataGridView_CommandList.Rows.RemoveAt(ii);
                        ii--;
                    }
                }
                // If nothing is left after pruning, the method warns and disables the buttons
                // instead of starting.
                if (DataGridView_CommandList.Rows.Count == 0)
                {
                    string mess = ClsZendaRa.GetString("CommandListSettingsWnd.CommandListRequest");
                    IxritecMessageBox.Show(mess,
                                        TALTEREL.ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        FormStartPosition.CenterScreen);
                    SetDeleteListButtonEnable(false);
                    SetSendStartButtonEnable(false);
                    return;
                }
                // The flags and the label change before the thread starts, so a click that arrives
                // meanwhile is treated as Stop.
                bSendStartFlag = true;
                bSendStopReqFlag = false;
                DataGridView_CommandList.Rows[0].Selected = true;
                btnSendStartStop.Text = ClsZendaRa.GetString("CommandListSettingsWnd.CommandSendStop");
                _thread = new Thread(sendDirectCommandListThread);
                // A background thread does not keep the process alive if the application exits
                // during a send.
                _thread.IsBackground = true;
                _thread.Start();
            }
            else
            {
                // Only the first stop click of a run sends an abort. The buttons and flags are
                // reset later by the worker's finally block, not here.
                if (!bSendStopReqFlag)
                {
                    bSendStopReqFlag = true;
                    if (_thread != null)
                    {
                        // Sets the abort flag and asks the thread instance to stop; the worker
                        // clears the flag again when it finishes.
                        _BRIRORENThread.SendCommandListAbortInfo = true;
                        _BRIRORENThread.AbortSendCommandList();
                    }
                }
            }
        }
        #endregion
        #region セル編集イベント
        private void DataGridView_CommandList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid supplies an editing control when a cell enters edit mode; this branch
            // configures it for each column.
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                if (((DataGridView)sender).CurrentCell.OwningColumn.Name == "Column_Command")
                {
                    DataGridViewComboBoxEditingControl ctrl = (DataGridViewComboBoxEditingControl)e.Control;

                    // Hooks the character filter and the Ctrl+V tracking onto the command editor.
                    // The PreviewKeyDown handler makes Enter commit the edit.
                    ctrl.KeyPress += new KeyPressEventHandler(DataGridView_CommandList_KeyPress);
                    ctrl.KeyDown += new KeyEventHandler(DataGridView_CommandList_KeyDown);

                    ((DataGridViewComboBoxEditingControl)e.Control).PreviewKeyDown += new PreviewKeyDownEventHandler(DataGridViewComboBoxEditingControl_PreviewKeyDown);
                    // DropDown style lets the user type a command that is not in the list, instead
                    // of only picking one.
                    ctrl.DropDownStyle = ComboBoxStyle.DropDown;
                    ctrl.ImeMode = ImeMode.Disable;
                }
            }
            else if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dataGrid = (DataGridView)sender;
                if (dataGrid.CurrentCell.OwningColumn.Name == "Column_Interval")
                {
                    ((DataGridViewTextBoxEditingControl)e.Control).ImeMode = ImeMode.Disable;
                    // On a row whose command is not Interval, the interval cell is marked
                    // read-only.
                    if ((string)dataGrid[0, dataGrid.CurrentCell.RowIndex].Value != COMMAND_INTERVAL)
                    {
                        dataGrid[1, dataGrid.CurrentCell.RowIndex].ReadOnly = true;
                    }
                }
            }

        }
        #endregion

        #region セル入力バリデートイベント
        /// <summary>
        /// Runs whenever a cell is left, whether or not it was edited. For the command column it
        /// records the text in the histories, rebuilds the drop-down, stores the value and sets up
        /// the interval cell. For the interval column it forces "---" on non-wait rows. Both paths
        /// then rebuild the model.
        /// </summary>
        private void DataGridView_CommandList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dataGrid = (DataGridView)sender;

            if ((dataGrid.Columns[e.ColumnIndex].Name == "Column_Command")
            && (dataGrid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn))
            {
                DataGridViewComboBoxColumn cell = (DataGridViewComboBoxColumn)dataGrid.Columns[e.ColumnIndex];
                // The histories are updated before the items are rebuilt, so the typed command
                // appears at the top of the new list.
                createCommandList((string)e.FormattedValue, e.RowIndex);
                // Rebuilt in the same order as in Load: blank, Interval, then the history newest
                // first, skipping entries that start with a space. The inner loop removes an entry
                // that was already added, so each text appears once.
                cell.Items.Clear();
                cell.Items.Add("");
                cell.Items.Add(COMMAND_INTERVAL);
                for (int ii = 0; ii < (_lstCommandListHistory.Count); ii++)
                {
                    if ((_lstCommandListHistory[ii].Length <= 0) || (_lstCommandListHistory[ii].Substring(0, 1) != " "))
                    {
                        for (int ij = 0; ij < Column_Command.Items.Count; ij++)
                        {
                            if (_lstCommandListHistory[ii] == cell.Items[ij].ToString())
                            {
                                cell.Items.RemoveAt(ij);
                                break;
                            }
                        }
                        cell.Items.Add(_lstCommandListHistory[ii]);
                    }
                }
                // A combo-box cell only accepts values that are present in its column's Items.
                // Typed text that the loop above did not add, such as text starting with a space,
                // is therefore added before it is stored.
                if (cell.Items.Contains(e.FormattedValue) == false)
                {
                    cell.Items.Add(e.FormattedValue);
                }
                dataGrid[e.ColumnIndex, e.RowIndex].Value = e.FormattedValue;

                // A blank command leaves the interval cell as it is. A regular command shows "---"
                // and locks the interval. Interval unlocks it and fills in "5" if it is empty, the
                // same value as COMMAND_INTERVAL_DEFAULT.
                if (((string)e.FormattedValue != string.Empty) && (e.FormattedValue != null))
                {
                    if ((string)e.FormattedValue != COMMAND_INTERVAL)
                    {
                        dataGrid[e.ColumnIndex + 1, e.RowIndex].Value = "---";
                        dataGrid[e.ColumnIndex + 1, e.RowIndex].ReadOnly = true;
                    }
                    else
                    {
                        if (((string)dataGrid[e.ColumnIndex + 1, e.RowIndex].Value == string.Empty) || ((string)dataGrid[e.ColumnIndex + 1, e.RowIndex].Value == null))
                        {
                            dataGrid[e.ColumnIndex + 1, e.RowIndex].Value = "5";
                        }
                        dataGrid[e.ColumnIndex + 1, e.RowIndex].ReadOnly = false;
                    }
                }
            }
            else if ((dataGrid.Columns[e.ColumnIndex].Name == "Column_Interval")
                && (dataGrid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn))
            {
                // Whatever was typed into the interval of a non-wait row is replaced by "---".
                if ((string)dataGrid[0, e.RowIndex].Value != COMMAND_INTERVAL)
                {
                    dataGrid[e.ColumnIndex, e.RowIndex].Value = "---";
                }
            }

            // Same rebuild as DataGridView_CommandList_CellEndEdit: only rows with a command are
            // kept, in grid order.
            _lstCommandListInfo.Clear();
            for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
            {
                ClsCommandListInfo listInfo = new ClsCommandListInfo();
                if (((string)DataGridView_CommandList[0, ii].Value != string.Empty) && (DataGridView_CommandList[0, ii].Value != null))
                {
                    listInfo.Command = (string)DataGridView_CommandList[0, ii].Value;
                    listInfo.Interval = (string)DataGridView_CommandList[1, ii].Value;
                    _lstCommandListInfo.Add(listInfo);
                }
            }
            // Sending is allowed as soon as any row exists, even a blank one; the start click
            // prunes blank rows.
            if ( DataGridView_CommandList.Rows.Count > 0 )
            {
                SetSendStartButtonEnable(true);
            }
            else
            {
                SetSendStartButtonEnable(false);
            }
        }
        #endregion

        #region コンボボックスPreviewKeyDownイベント
        private void DataGridViewComboBoxEditingControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Clearing CurrentCell makes the grid leave the cell, which commits the edit and
                // runs the validation and end-edit handlers. Putting the same cell back keeps the
                // user in place.
                DataGridViewCell cell = ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell;
                ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell = null;
                ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell = cell;
            }
        }
        #endregion

        #region キー入力イベント
        void DataGridView_CommandList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the command column is filtered.
            if (DataGridView_CommandList.CurrentCell.ColumnIndex == 0)
            {
                // Rejects any character outside the letters, digits and punctuation the pattern
                // allows, except backspace (0x08) and the keystroke right after Ctrl+V.
                // GetFileInfo applies the same pattern to imported commands.
                if ((Regex.IsMatch(e.KeyChar.ToString(), @"[^a-zA-Z0-9-+=:,_$; \\""./@()]"))
                    && (e.KeyChar != 0x08)
                    && (bCtrlVKeyDown == false))
                {
                    e.Handled = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Records on every key-down whether the key is Ctrl+V; the next key-down overwrites it.
        /// </summary>
        void DataGridView_CommandList_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control == true) && (e.KeyCode == Keys.V))
            {
                bCtrlVKeyDown = true;
            }
            else
            {
                bCtrlVKeyDown = false;
            }
        }
        #endregion

        #region セル編集終了イベント
        /// <summary>
        /// Rebuilds the model from scratch from every grid row with a non-empty command, copying
        /// both cells as text and keeping the row order. It ignores its arguments, so the move and
        /// delete handlers call it directly with null event data.
        /// </summary>
        private void DataGridView_CommandList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _lstCommandListInfo.Clear();
            for (int ii = 0; ii < DataGridView_CommandList.Rows.Count; ii++)
            {
                ClsCommandListInfo listInfo = new ClsCommandListInfo();
                if (((string)DataGridView_CommandList[0, ii].Value != string.Empty) && (DataGridView_CommandList[0, ii].Value != null))
                {
                    listInfo.Command = (string)DataGridView_CommandList[0, ii].Value;
                    listInfo.Interval = (string)DataGridView_CommandList[1, ii].Value;
                    _lstCommandListInfo.Add(listInfo);
                }
            }
        }
        #endregion

        #region 送信リスト作成
        /// <summary>
        /// Records a typed command as the newest entry in both histories. Empty text and Interval
        /// are not recorded.
        /// </summary>
        private void createCommandList(string input, int index)
        {
            if (input == string.Empty
                || input == COMMAND_INTERVAL)
            {
                return;
            }
            // Any existing copy is removed first, so the entry moves to the front instead of being
            // duplicated.
            for (int ii = 0; ii < (_lstCommandListHistory.Count); ii++)
            {
                if (_lstCommandListHistory[ii] == input)
                {
                    _lstCommandListHistory.RemoveAt(ii);
                    break;
                }
            }
            for (int ii = 0; ii < (_lstCommandHistory.Count); ii++)
            {
                if (_lstCommandHistory[ii] == input)
                {
                    _lstCommandHistory.RemoveAt(ii);
                    break;
                }
            }
            // When the shared history is full, one entry is evicted: the oldest one not used by
            // any grid row other than the row being edited. If every entry is in use, index
            // COMMAND_REGISTRATION_MAX - 1 is removed.
            if (_lstCommandHistory.Count >= COMMAND_REGISTRATION_MAX)
            {
                int setflg = COMMAND_REGISTRATION_MAX - 1;
                // Example: with 20 entries h0…h19 and h19 used in another row, ii = 0 finds h19 in
                // use and ii = 1 finds h18 unused. h18 is removed, and inserting the new command
                // brings the count back to 20.
                for (int ii = 0; ii < _lstCommandHistory.Count; ii++)
                {
                    bool reg = false;
                    for (int ij = 0; ij < DataGridView_CommandList.Rows.Count; ij++)
                    {
                        if (ij != index)
                        {
                            // Convert.ToString turns a null cell into an empty string, which the
                            // next test skips.
                            string removeItem = Convert.ToString( DataGridView_CommandList[0, ij].Value );
                            if ( ( removeItem != string.Empty ) && ( removeItem == _lstCommandHistory[_lstCommandHistory.Count - ii - 1] ) )
                            {
                                reg = true;
                                break;
                            }
                        }
                    }
                    if (reg == false)
                    {
                        setflg = _lstCommandHistory.Count - ii - 1;
                        break;
                    }
                }
                _lstCommandHistory.RemoveAt(setflg);
            }
            // Newest first in both lists; the drop-down copy has no length limit.
            _lstCommandListHistory.Insert(0, input);
            _lstCommandHistory.Insert(0, input);
        }
        #endregion
        #region 送信処理実行スレッド

        /// <summary>
        /// Body of the worker started by the Start click. It builds the send parameters from the
        /// model and the target list, hooks the per-target events and calls SendCommandList. The
        /// finally block unhooks them and returns the window to its idle state, whether
        /// SendCommandList returned normally or threw.
        /// </summary>
        private void sendDirectCommandListThread()
        {
            try
            {
                // Both early returns still run the finally block, so the buttons and flags are
                // reset even when nothing is sent.
                if (_selectProjectorList == null)
                {
                    return;
                }
                if (_lstCommandListInfo.Count == 0)
                {
                    return;
                }
                // Locks the editing buttons through Invoke, because this code runs off the UI
                // thread.
                _SetSendCommandButtonStateInvoke(true);
                // Wraps the model list as it stands, together with an array snapshot of the
                // targets.
                CommandListExecuteData prm = new CommandListExecuteData(
                    new CommandListSetting(
                        new OneCommandListSetting(_lstCommandListInfo)),
                        _selectProjectorList.ToArray());
                _brirorenThread.SendCommandListStartOnce += new EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs>(_brirorenThread_SendCommandListStartOnce);
                _brirorenThread.SendCommandListDoneOnce += new EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs>(_brirorenThread_DoneOnce);
                // Cleared after the start event is hooked and before sending, so it holds only
                // this run's start order.
                _orderComandSendedProjInfoList.Clear();
                _brirorenThread.SendCommandList(prm);
            }
            finally
            {
                // Removing with new delegate instances works because delegates with the same
                // target and method compare equal.
                _brirorenThread.SendCommandListStartOnce -= new EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs>(_brirorenThread_SendCommandListStartOnce);
                _brirorenThread.SendCommandListDoneOnce -= new EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs>(_brirorenThread_DoneOnce);
                // Cleared so the stop branch no longer sees a running worker.
                _thread = null;
                _brirorenThread.SendCommandListAbortInfo = false;
                // Status 0 selects the first row again; false restores the Start label and clears
                // bSendStartFlag.
                _UpdateCommandListInvoke(0, false);
                _SetSendCommandButtonStateInvoke(false);
            }
        }

        /// <summary>
        /// Called as each target's send starts; appends the target to the start-order list.
        /// </summary>
        void _brirorenThread_SendCommandListStartOnce(object sender, BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs e)
        {
            _orderComandSendedProjInfoList.Add(e.ProjInfo);
        }

        void _brirorenThread_DoneOnce(object sender, BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs e)
        {
            // Success maps to -2. The three listed failures, and any result not listed, keep -31.
            int result = -31;
            bool error = true;
            switch (e.Result)
            {
                case BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs.Results.Success:
                    result = -2;
                    break;

                case BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs.Results.SessionCreateError:
                case BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs.Results.SocketWriteError:
                case BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs.Results.SocketReadError:
                    result = -31;
                    break;
            }

            // Forwards the target, the status code and the received data to the owner form.
            frmPJLink._UpdateResultInvoke(e.ProjInfo, result, error, e.RecvInfo);

        }

        private delegate void UpdateResultDelegate(int status, bool bSend);

        /// <summary>
        /// Runs on the UI thread. status is a grid row index to highlight and scroll to; a value at
        /// or beyond the row count only skips that step.
        /// </summary>
        private void UpdateCommandListInvoke(int status, bool bSend)
        {
            if (status < DataGridView_CommandList.Rows.Count)
            {
                DataGridView_CommandList.Rows[status].Selected = true;
                DataGridView_CommandList.FirstDisplayedScrollingRowIndex = status;
            }
            // bSend true shows the Stop label and marks a send as running; false restores the
            // Start label and clears the flag.
            if (bSend == true)
            {
                btnSendStartStop.Text = ClsZendaRa.GetString("CommandListSettingsWnd.CommandSendStop");
                bSendStartFlag = true;
            }
            else
            {
                btnSendStartStop.Text = ClsZendaRa.GetString("CommandListSettingsWnd.CommandSendStart");
                bSendStartFlag = false;
            }
        }

        // 送信ステータス表示の更新
        public void _UpdateCommandListInvoke(int status, bool bSend)
        {
            // Invoke is synchronous, so the calling thread waits until the UI thread has applied
            // the update. Called by the thread instance's UpdateCommandList event and by the
            // worker's finally block.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new UpdateResultDelegate(UpdateCommandListInvoke), status, bSend);
            }
            else
            {
                UpdateCommandListInvoke(status, bSend);
            }
        }
        #endregion
        private delegate void SetSendCommandButtonStateDelegate(bool bStart);
        /// <summary>
        /// Same marshalling pattern for the button set: true locks editing during a send, false
        /// restores it.
        /// </summary>
        public void _SetSendCommandButtonStateInvoke(bool bStart)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new SetSendCommandButtonStateDelegate(SetSendCommandButtonEnable), bStart);
            }
            else
            {
                SetSendCommandButtonEnable(bStart);
            }
        }

        /// <summary>
        /// Example: the extensions {".csv"} give extFilter "*.csv" and the filter "&lt;label&gt;
        /// (*.csv)|*.csv"; two extensions would join as "*.csv;*.txt".
        /// </summary>
        private string createCommandListFileFilter()
        {
            string CommandList = ClsZendaRa.GetString("CommandListSettingsWnd.CommandList");
            string[] extentions = GetSupportCommandListFileExtensionList();

            string extFilter = string.Format("*{0}", string.Join(";*", extentions));

            return string.Format("{0} ({1})|{1}", CommandList, extFilter);
        }

        // 対応拡張子の取得	
        public static string[] GetSupportCommandListFileExtensionList()
        {
            // Extensions accepted by the import dialog; only .csv is listed.
            var extList = new List<string>();
            extList.Add( ".csv" );
            return ( extList.ToArray() );
        }


        /// <summary>
        /// Reads a command-list file into _lstImportCommandListInfo. Returns 0 on success.
        /// Otherwise the list is emptied and the result is the 1-based number of the first rejected
        /// line, or COMMAND_LIST_MAX + 1 when too many rows are read. GetCode guesses the encoding
        /// from the whole file before it is read line by line.
        /// </summary>
        private int GetFileInfo(string file)
        {
            int fileFlg = 0;
            int num = 0;

            try
            {
                //　エンコードの自動判別
                System.Text.Encoding enc = GetCode(System.IO.File.ReadAllBytes(file));

                // テキストファイルを1行ずつ読み込む
                using (System.IO.StreamReader sr = new System.IO.StreamReader(file, enc))
                {
                    // Each line is either accepted, which increments num, or stops the loop, so
                    // num + 1 is always the number of the line being handled.
                    while (sr.EndOfStream == false)
                    {
                        ClsCommandListInfo listInfo = new ClsCommandListInfo();

                        // 配列に格納
                        string[] col = sr.ReadLine().Split(',');

                        // Two fields: command and interval. For Interval, a value containing any
                        // non-digit becomes the default "5"; an empty value has no non-digit and
                        // is kept empty. Every other command gets "---".
                        if (col.Length == 2)
                        {

                            listInfo.Command = col[0].ToString();
                            if (listInfo.Command == COMMAND_INTERVAL)
                            {
                                if (Regex.IsMatch(col[1].ToString(), @"[^0-9]"))
                                {
                                    listInfo.Interval = COMMAND_INTERVAL_DEFAULT;
                                }
                                else
                                {
                                    listInfo.Interval = col[1].ToString();
                                }
                            }
                            else
                            {
                                listInfo.Interval = "---";
                            }

                            // 使用可能文字のチェック
                            if (Regex.IsMatch(listInfo.Command, @"[^a-zA-Z0-9-+=:,_$; \\""./@()]") == false)
                            {
                                _lstImportCommandListInfo.Add(listInfo);
                            }
                            else
                            {
                                // A command with a character outside the allowed set rejects the
                                // line.
                                fileFlg = num + 1;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                            num++;
                            // The 101st accepted row stops reading with the result 101, so a file
                            // of exactly 100 rows still imports.
                            if (num > COMMAND_LIST_MAX)
                            {
                                fileFlg = num;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                        }
                        else if (col.Length > 2)
                        {
                            // More than two fields: all but the last are rejoined with commas to
                            // form the command, which lets a command contain commas. Example:
                            // "a,b,---" gives the command "a,b". Empty leading fields add no
                            // comma, so ",a,---" gives "a".
                            string setCommand = string.Empty;
                            for (int ii = 0; ii < (col.Length - 1); ii++)
                            {
                                if (setCommand.Length > 0)
                                {
                                    setCommand += ",";
                                }
                                setCommand += col[ii].ToString();
                            }
                            listInfo.Command = setCommand;
                            if (listInfo.Command == COMMAND_INTERVAL)
                            {
                                if (Regex.IsMatch(col[1].ToString(), @"[^0-9]"))
                                {
                                    listInfo.Interval = COMMAND_INTERVAL_DEFAULT;
                                }
                                else
                                {
                                    listInfo.Interval = col[col.Length - 1].ToString();
                                }
                            }
                            else
                            {
                                listInfo.Interval = "---";
                            }
                            if (Regex.IsMatch(listInfo.Command, @"[^a-zA-Z0-9-+=:,_$; \\""./@()]") == false)
                            {
                                _lstImportCommandListInfo.Add(listInfo);
                            }
                            else
                            {
                                fileFlg = num + 1;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                            num++;
                            if (num > COMMAND_LIST_MAX)
                            {
                                fileFlg = num;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                        }
                        else
                        {
                            // Fewer than two fields, which includes a blank line, rejects the
                            // line. Example: a blank third line returns 3.
                            fileFlg = num + 1;
                            _lstImportCommandListInfo.Clear();
                            break;
                        }

                    }
                    if (fileFlg != 0)
                    {
                        _lstImportCommandListInfo.Clear();
                    }
                }

            }
            catch
            {
                // Any exception, including one raised while the file is being opened, reports the
                // line being processed and discards all rows. GetCode can return null, and the
                // StreamReader constructor throws on a null encoding, so such a file ends here
                // with the result 1.
                fileFlg = num + 1;
                _lstImportCommandListInfo.Clear();
            }
            return (fileFlg);
        }

        /// <summary>
        /// 文字コードを返す関数
        /// </summary>
        /// <param name="bytes">文字コードを調べるデータ</param>
        /// <returns>指定したバイト列の文字コード</returns>
        public static System.Text.Encoding GetCode(byte[] bytes)
        {
            const byte bEscape = 0x1B;      // ESC
            const byte bAt = 0x40;          // @
            const byte bDollar = 0x24;      // $
            const byte bAnd = 0x26;         // &
            const byte bOpen = 0x28;        // (
            const byte bB = 0x42;           // B
            const byte bD = 0x44;           // D
            const byte bJ = 0x4A;           // J
            const byte bI = 0x49;           // I

            // Guesses a text encoding from raw bytes in a fixed order: a binary/UTF-16 check,
            // plain ASCII, JIS escape sequences, and then a byte-pattern score for Shift JIS, EUC
            // and UTF-8. Returns null for binary data, or when no score is strictly the highest.
            int len = bytes.Length;
            byte b1, b2, b3, b4;

            bool isBinary = false;
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                // Bytes 0x00–0x06, 0x7F and 0xFF count as binary.
                if (b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)
                {
                    // バイナリファイルである
                    isBinary = true;
                    // A 0x00 followed by a byte up to 0x7F returns Encoding.Unicode (UTF-16
                    // little-endian) at once, even if other binary bytes were seen. Otherwise, any
                    // binary byte makes the result null.
                    if (b1 == 0x00 && i < len - 1 && bytes[i + 1] <= 0x7F)
                    {
                        // 0x00以降がバイナリなのでユニコードであると思われる
                        return System.Text.Encoding.Unicode;
                    }
                }
            }
            if (isBinary)
            {
                return null;
            }

            // 以下、テキストファイルである前提での処理

            // ESCや0x80以上の文字が使われていなければASCII
            bool isJis = true;
            // With no ESC and no byte of 0x80 or above, the data is taken as ASCII; an empty array
            // also lands here.
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                if (b1 == bEscape || 0x80 <= b1)
                {
                    isJis = false;
                    break;
                }
            }
            if (isJis == true)
            {
                return System.Text.Encoding.ASCII;
            }

            // JISコードかどうか
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];

                // Each of the escape sequences below selects code page 50220, the JIS encoding.
                if (b1 == bEscape)
                {
                    if (b2 == bDollar && b3 == bAt)
                    {
                        // JIS_0208 1978
                        //JIS
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bDollar && b3 == bB)
                    {
                        // JIS_0208 1983
                        //JIS
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bOpen)
                    {
                        if (b3 == bB || b3 == bJ)
                        {
                            // JIS_ASC
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                    if (b2 == bOpen && b3 == bI)
                    {
                        // JIS_KANA
                        //JIS
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    // The four- and six-byte sequences are checked only when enough bytes remain,
                    // so every read stays inside the array.
                    if (i < len - 3)
                    {
                        b4 = bytes[i + 3];
                        if (b2 == bDollar && b3 == bOpen && b4 == bD)
                        {
                            // JIS_0212
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        if (i < len - 5 &&
                            b2 == bAnd && b3 == bAt && b4 == bEscape &&
                            bytes[i + 4] == bDollar && bytes[i + 5] == bB)
                        {
                            // JIS_0208 1990
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            // 次にシフトJISである確率を調べる
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;
            // Each scorer walks the bytes separately, adding the length of every pattern it
            // recognises and skipping past it. Example: the UTF-8 bytes E3 81 82 score sjis 2 (E3
            // 81 fits a Shift JIS pair), euc 0 and utf8 3, so UTF-8 wins.
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
                    ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
                {
                    // SJISふしぎ文字6396点を含む
                    sjis += 2;
                    i++;
                }
            }
            // EUC counts two-byte pairs in 0xA1–0xFE, the 0x8E pair, and three-byte sequences that
            // start with 0x8F.
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
                    (b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
                {
                    // EUCふしぎ文字6494点を含む
                    euc += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) &&
                        (0xA1 <= b3 && b3 <= 0xFE))
                    {
                        euc += 3;
                        i += 2;
                    }
                }
            }
            // UTF-8 counts two-byte sequences with a 0xC0–0xDF lead and three-byte sequences with
            // a 0xE0–0xEF lead; four-byte forms are not scored.
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
                {
                    // UTF-8
                    utf8 += 2;
                    ++i;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF) &&
                        (0x80 <= b3 && b3 <= 0xBF))
                    {
                        //UTF8
                        utf8 += 3;
                        i += 2;
                    }
                }
            }
            //EUCのスコアがSJISのスコアより大きければEUC
            if (euc > sjis && euc > utf8)
            {
                return System.Text.Encoding.GetEncoding(51932);
            }
            //SJISのスコアがEUCのスコアより大きければSJIS
            else if (sjis > euc && sjis > utf8)
            {
                return System.Text.Encoding.GetEncoding(932);
            }
            // UTF8のスコアがEUCのスコア、SJISのスコアより大きい場合はUTF8
            if (utf8 > euc && utf8 > sjis)
            {
                return System.Text.Encoding.UTF8;
            }
            // Ties reach here, including all three scores at zero. Example: a single byte 0x80
            // passes the binary and ASCII checks but scores zero everywhere, so the result is
            // null.
            return null;
        }

        /// <summary>
        /// Enabled buttons are drawn white on black, and disabled ones dim grey on the system
        /// control colour; the two helpers below use the same scheme.
        /// </summary>
        private void SetSendStartButtonEnable(bool bEnable)
        {
            if (bEnable == false)
            {
                btnSendStartStop.Enabled = false;
                btnSendStartStop.BackColor = SystemColors.Control;
                btnSendStartStop.ForeColor = Color.DimGray;
            }
            else
            {
                btnSendStartStop.Enabled = true;
                btnSendStartStop.BackColor = Color.Black;
                btnSendStartStop.ForeColor = Color.White;
            }
        }
        /// <summary>
        /// Covers the row-editing group: interval add, move up, move down, delete selected and
        /// delete all. The plain add-row button is not part of it.
        /// </summary>
        private void SetDeleteListButtonEnable(bool bEnable)
        {
            if (bEnable == false)
            {
                btnIntervalAdd.Enabled = false;
                btnIntervalAdd.BackColor = SystemColors.Control;
                btnIntervalAdd.ForeColor = Color.DimGray;
                btnListUp.Enabled = false;
                btnListUp.BackColor = SystemColors.Control;
                btnListUp.ForeColor = Color.DimGray;
                btnListDown.Enabled = false;
                btnListDown.BackColor = SystemColors.Control;
                btnListDown.ForeColor = Color.DimGray;
                btnSelectListDelete.Enabled = false;
                btnSelectListDelete.BackColor = SystemColors.Control;
                btnSelectListDelete.ForeColor = Color.DimGray;
                btnAllListDelete.Enabled = false;
                btnAllListDelete.BackColor = SystemColors.Control;
                btnAllListDelete.ForeColor = Color.DimGray;

            }
            else
            {
                btnIntervalAdd.Enabled = true;
                btnIntervalAdd.BackColor = Color.Black;
                btnIntervalAdd.ForeColor = Color.White;
                btnListUp.Enabled = true;
                btnListUp.BackColor = Color.Black;
                btnListUp.ForeColor = Color.White;
                btnListDown.Enabled = true;
                btnListDown.BackColor = Color.Black;
                btnListDown.ForeColor = Color.White;
                btnSelectListDelete.Enabled = true;
                btnSelectListDelete.BackColor = Color.Black;
                btnSelectListDelete.ForeColor = Color.White;
                btnAllListDelete.Enabled = true;
                btnAllListDelete.BackColor = Color.Black;
                btnAllListDelete.ForeColor = Color.White;
            }
        }
        /// <summary>
        /// True locks the list-editing buttons for a send, including import, export and add. The
        /// send button itself is left alone so it can act as Stop.
        /// </summary>
        private void SetSendCommandButtonEnable( bool bStart )
        {
            if ( bStart == true )
            {
                SetDeleteListButtonEnable( false );
                btnListFileImport.Enabled = false;
                btnListFileImport.BackColor = SystemColors.Control;
                btnListFileImport.ForeColor = Color.DimGray;
                btnListFileExport.Enabled = false;
                btnListFileExport.BackColor = SystemColors.Control;
                btnListFileExport.ForeColor = Color.DimGray;
                btnListUp.Enabled = false;
                btnListUp.BackColor = SystemColors.Control;
                btnListUp.ForeColor = Color.DimGray;
                btnListDown.Enabled = false;
                btnListDown.BackColor = SystemColors.Control;
                btnListDown.ForeColor = Color.DimGray;
                btnAddList.Enabled = false;
                btnAddList.BackColor = SystemColors.Control;
                btnAddList.ForeColor = Color.DimGray;
            }
            else
            {
                // False re-enables the row-editing group only when rows exist.
                if ( DataGridView_CommandList.Rows.Count > 0 )
                {
                    SetDeleteListButtonEnable( true );
                }
                else
                {
                    SetDeleteListButtonEnable( false );
                }
                btnListFileImport.Enabled = true;
                btnListFileImport.BackColor = Color.Black;
                btnListFileImport.ForeColor = Color.White;
                btnListFileExport.Enabled = true;
                btnListFileExport.BackColor = Color.Black;
                btnListFileExport.ForeColor = Color.White;
                btnListUp.Enabled = true;
                btnListUp.BackColor = Color.Black;
                btnListUp.ForeColor = Color.White;
                btnListDown.Enabled = true;
                btnListDown.BackColor = Color.Black;
                btnListDown.ForeColor = Color.White;
                btnAddList.Enabled = true;
                btnAddList.BackColor = Color.Black;
                btnAddList.ForeColor = Color.White;
            }
        }
        private void CommandListSettingsWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a send is running; the user has to stop it first.
            if (bSendStartFlag == true)
            {
                string mess = ClsZendaRa.GetString("CommandListSettingsWnd.SendProcess");
                IxritecMessageBox.Show( mess,
                                     ClsZendaRa.GetString("Msg.Title"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning );
                e.Cancel = true;
                return;
            }
            // The thread outlives the window: a later send must not report to this closed one.
            _BRIRORENThread.UpdateCommandList -= new ClsBRIRORENThread.UpdateCommandListInvoke(_UpdateCommandListInvoke);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Settings the handlers rely on: AllowUserToAddRows is false, so
        /// Rows.Count holds only real rows; MultiSelect is off, with full-row selection; column 0
        /// is the combo-box command column, and column 1 is the interval text column, limited to 3
        /// characters. The grid's CellEndEdit, CellValidating and EditingControlShowing events and
        /// the form's Load and FormClosing events are wired here, and btnClose carries
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.btnClose = new Button();
            this.cbpanalCommandList = new BRIROREN.Controls.ColoredBorderPanel();
            this.lbl_Separator1 = new Label();
            this.btnIntervalAdd = new Button();
            this.DataGridView_CommandList = new DataGridView();
            this.Column_Command = new DataGridViewComboBoxColumn();
            this.Column_Interval = new DataGridViewTextBoxColumn();
            this.btnSendStartStop = new Button();
            this.btnAllListDelete = new Button();
            this.btnSelectListDelete = new Button();
            this.btnAddList = new Button();
            this.btnListDown = new Button();
            this.btnListUp = new Button();
            this.btnListFileExport = new Button();
            this.btnListFileImport = new Button();
            this.cbpanalCommandList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CommandList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.FlatStyle = FlatStyle.Popup;
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(483, 422);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 28);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "とじる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // cbpanalCommandList
            // 
            this.cbpanalCommandList.BorderColor = Color.FromArgb(201, 174, 11);
            this.cbpanalCommandList.BorderVisible = true;
            this.cbpanalCommandList.Controls.Add(this.lbl_Separator1);
            this.cbpanalCommandList.Controls.Add(this.btnIntervalAdd);
            this.cbpanalCommandList.Controls.Add(this.DataGridView_CommandList);
            this.cbpanalCommandList.Controls.Add(this.btnSendStartStop);
            this.cbpanalCommandList.Controls.Add(this.btnAllListDelete);
            this.cbpanalCommandList.Controls.Add(this.btnSelectListDelete);
            this.cbpanalCommandList.Controls.Add(this.btnAddList);
            this.cbpanalCommandList.Controls.Add(this.btnListDown);
            this.cbpanalCommandList.Controls.Add(this.btnListUp);
            this.cbpanalCommandList.Controls.Add(this.btnListFileExport);
            this.cbpanalCommandList.Controls.Add(this.btnListFileImport);
            this.cbpanalCommandList.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.cbpanalCommandList.ForeColor = Color.White;
            this.cbpanalCommandList.Location = new Point(12, 12);
            this.cbpanalCommandList.Name = "cbpanalCommandList";
            this.cbpanalCommandList.Size = new Size(610, 387);
            this.cbpanalCommandList.TabIndex = 0;
            this.cbpanalCommandList.Text = "こまんどりすと";
            // 
            // lbl_Separator1
            // 
            this.lbl_Separator1.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_Separator1.FlatStyle = FlatStyle.Popup;
            this.lbl_Separator1.Location = new Point(413, 217);
            this.lbl_Separator1.Name = "lbl_Separator1";
            this.lbl_Separator1.Size = new Size(178, 1);
            this.lbl_Separator1.TabIndex = 12;
            // 
            // btnIntervalAdd
            // 
            this.btnIntervalAdd.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnIntervalAdd.FlatStyle = FlatStyle.Popup;
            this.btnIntervalAdd.Location = new Point(413, 107);
            this.btnIntervalAdd.Name = "btnIntervalAdd";
            this.btnIntervalAdd.Size = new Size(178, 28);
            this.btnIntervalAdd.TabIndex = 11;
            this.btnIntervalAdd.Text = "待ち時間行ついか";
            this.btnIntervalAdd.UseVisualStyleBackColor = true;
            this.btnIntervalAdd.Click += new EventHandler(this.btnIntervalAdd_Click);
            // 
            // DataGridView_CommandList
            // 
            this.DataGridView_CommandList.AllowUserToAddRows = false;
            this.DataGridView_CommandList.AllowUserToDeleteRows = false;
            this.DataGridView_CommandList.AllowUserToResizeRows = false;
            this.DataGridView_CommandList.BackgroundColor = Color.FromArgb(38, 38, 38);
            this.DataGridView_CommandList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = Color.Black;
            columnHeaderStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            columnHeaderStyle.ForeColor = Color.White;
            columnHeaderStyle.SelectionBackColor = Color.Black;
            columnHeaderStyle.SelectionForeColor = Color.White;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.DataGridView_CommandList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.DataGridView_CommandList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_CommandList.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Command,
            this.Column_Interval});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.Black;
            defaultCellStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            defaultCellStyle.ForeColor = Color.White;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            defaultCellStyle.SelectionForeColor = Color.FloralWhite;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.DataGridView_CommandList.DefaultCellStyle = defaultCellStyle;
            this.DataGridView_CommandList.EnableHeadersVisualStyles = false;
            this.DataGridView_CommandList.ImeMode = ImeMode.Disable;
            this.DataGridView_CommandList.Location = new Point(34, 74);
            this.DataGridView_CommandList.MultiSelect = false;
            this.DataGridView_CommandList.Name = "DataGridView_CommandList";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.Black;
            rowHeaderStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            rowHeaderStyle.ForeColor = Color.White;
            rowHeaderStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            rowHeaderStyle.SelectionForeColor = Color.FloralWhite;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.DataGridView_CommandList.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.DataGridView_CommandList.RowHeadersVisible = false;
            this.DataGridView_CommandList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DataGridView_CommandList.RowTemplate.Height = 21;
            this.DataGridView_CommandList.ScrollBars = ScrollBars.Vertical;
            this.DataGridView_CommandList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_CommandList.Size = new Size(359, 256);
            this.DataGridView_CommandList.TabIndex = 4;
            this.DataGridView_CommandList.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CommandList_CellEndEdit);
            this.DataGridView_CommandList.CellValidating += new DataGridViewCellValidatingEventHandler(this.DataGridView_CommandList_CellValidating);
            this.DataGridView_CommandList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_CommandList_EditingControlShowing);
            // 
            // Column_Command
            // 
            this.Column_Command.AutoComplete = false;
            this.Column_Command.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Command.DisplayStyleForCurrentCellOnly = true;
            this.Column_Command.FlatStyle = FlatStyle.Popup;
            this.Column_Command.HeaderText = "";
            this.Column_Command.Name = "Column_Command";
            this.Column_Command.Resizable = DataGridViewTriState.True;
            // 
            // Column_Interval
            // 
            this.Column_Interval.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Interval.FillWeight = 40F;
            this.Column_Interval.HeaderText = "";
            this.Column_Interval.MaxInputLength = 3;
            this.Column_Interval.Name = "Column_Interval";
            this.Column_Interval.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSendStartStop
            // 
            this.btnSendStartStop.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnSendStartStop.FlatStyle = FlatStyle.Popup;
            this.btnSendStartStop.Location = new Point(413, 344);
            this.btnSendStartStop.Name = "btnSendStartStop";
            this.btnSendStartStop.Size = new Size(178, 28);
            this.btnSendStartStop.TabIndex = 10;
            this.btnSendStartStop.Text = "送信開始_停止";
            this.btnSendStartStop.UseVisualStyleBackColor = true;
            this.btnSendStartStop.Click += new EventHandler(this.btnSendStartStop_Click);
            // 
            // btnAllListDelete
            // 
            this.btnAllListDelete.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnAllListDelete.FlatStyle = FlatStyle.Popup;
            this.btnAllListDelete.Location = new Point(413, 175);
            this.btnAllListDelete.Name = "btnAllListDelete";
            this.btnAllListDelete.Size = new Size(178, 28);
            this.btnAllListDelete.TabIndex = 9;
            this.btnAllListDelete.Text = "全さくじょ";
            this.btnAllListDelete.UseVisualStyleBackColor = true;
            this.btnAllListDelete.Click += new EventHandler(this.btnAllListDelete_Click);
            // 
            // btnSelectListDelete
            // 
            this.btnSelectListDelete.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnSelectListDelete.FlatStyle = FlatStyle.Popup;
            this.btnSelectListDelete.Location = new Point(413, 141);
            this.btnSelectListDelete.Name = "btnSelectListDelete";
            this.btnSelectListDelete.Size = new Size(178, 28);
            this.btnSelectListDelete.TabIndex = 8;
            this.btnSelectListDelete.Text = "せんたく行さくじょ";
            this.btnSelectListDelete.UseVisualStyleBackColor = true;
            this.btnSelectListDelete.Click += new EventHandler(this.btnSelectListDelete_Click);
            // 
            // btnAddList
            // 
            this.btnAddList.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnAddList.FlatStyle = FlatStyle.Popup;
            this.btnAddList.Location = new Point(413, 73);
            this.btnAddList.Name = "btnAddList";
            this.btnAddList.Size = new Size(178, 28);
            this.btnAddList.TabIndex = 7;
            this.btnAddList.Text = "行ついか";
            this.btnAddList.UseVisualStyleBackColor = true;
            this.btnAddList.Click += new EventHandler(this.btnAddList_Click);
            // 
            // btnListDown
            // 
            this.btnListDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListDown.FlatStyle = FlatStyle.Popup;
            this.btnListDown.Image = global::BRIROREN.Properties.Resources.Downside2;
            this.btnListDown.Location = new Point(413, 269);
            this.btnListDown.Name = "btnListDown";
            this.btnListDown.Size = new Size(178, 28);
            this.btnListDown.TabIndex = 6;
            this.btnListDown.UseVisualStyleBackColor = true;
            this.btnListDown.Click += new EventHandler(this.btnListDown_Click);
            // 
            // btnListUp
            // 
            this.btnListUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListUp.FlatStyle = FlatStyle.Popup;
            this.btnListUp.Image = global::BRIROREN.Properties.Resources.Upside2;
            this.btnListUp.Location = new Point(413, 235);
            this.btnListUp.Name = "btnListUp";
            this.btnListUp.Size = new Size(178, 28);
            this.btnListUp.TabIndex = 5;
            this.btnListUp.UseVisualStyleBackColor = true;
            this.btnListUp.Click += new EventHandler(this.btnListUp_Click);
            // 
            // btnListFileExport
            // 
            this.btnListFileExport.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListFileExport.FlatStyle = FlatStyle.Popup;
            this.btnListFileExport.ForeColor = Color.White;
            this.btnListFileExport.Location = new Point(413, 27);
            this.btnListFileExport.Name = "btnListFileExport";
            this.btnListFileExport.Size = new Size(178, 28);
            this.btnListFileExport.TabIndex = 3;
            this.btnListFileExport.Text = "りすとエクスポート";
            this.btnListFileExport.UseVisualStyleBackColor = true;
            this.btnListFileExport.Click += new EventHandler(this.btnListFileExport_Click);
            // 
            // btnListFileImport
            // 
            this.btnListFileImport.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListFileImport.FlatStyle = FlatStyle.Popup;
            this.btnListFileImport.ForeColor = Color.White;
            this.btnListFileImport.Location = new Point(229, 27);
            this.btnListFileImport.Name = "btnListFileImport";
            this.btnListFileImport.Size = new Size(178, 28);
            this.btnListFileImport.TabIndex = 2;
            this.btnListFileImport.Text = "りすとインポート";
            this.btnListFileImport.UseVisualStyleBackColor = true;
            this.btnListFileImport.Click += new EventHandler(this.btnListFileImport_Click);
            // 
            // CommandListSettingsWnd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(26, 26, 26);
            this.ClientSize = new Size(634, 462);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cbpanalCommandList);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandListSettingsWnd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.CommandListSettingsWnd_FormClosing);
            this.Load += new EventHandler(this.CommandListSettingsWnd_Load);
            this.cbpanalCommandList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CommandList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows an editable two-column grid of commands and their wait intervals, offers typed commands
 * from a history in the Command column's drop-down, and round-trips the list through CSV files and
 * a CommandListSetting object. The grid holds the data itself; _lstCommandListInfo is rebuilt from
 * it during cell validation, end of edit and moves, and some handlers edit both together. Import
 * detects the file's encoding with GetCode, validates every line in GetFileInfo, and on success
 * replaces the grid and pushes the imported commands to the front of the history. The host should
 * call SetCommandHistory before the control loads, because Load builds the drop-down from that
 * copy. It reads the list back through GetCommandHistory and GetConnmadListSetting, and loads a
 * setting from any thread through SetCommnadListSettingInvoke.
 */
namespace BRIROREN.View
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using BRIROREN.Data;
    using BRIROREN.Resource;
    using BRIROREN.Window;

    /// <summary>
    /// Command列設定画面 表示クラス
    /// </summary>
    public class CommandListScheduleView : UserControl
    {
        /// <summary>Command登録最大数</summary>
        private const int COMMAND_REGISTRATION_MAX = 20;
        /// <summary>Command列登録最大数</summary>
        private const int COMMAND_LIST_MAX = 100;
        /// <summary>Command列文字列Interval</summary>
        private const string COMMAND_INTERVAL = "Interval";
        /// <summary>Interval既定値</summary>
        private const string COMMAND_INTERVAL_DEFAULT = "5";

        /// <summary>Command登録履歴リスト</summary>
        private List<string> _lstCommandHistory = new List<string>();

        /// <summary>Command列設定画面履歴リスト</summary>
        private List<string> _lstCommandListHistory = new List<string>();

        /// <summary>Command列情報リスト (入力欄に表示しているCommandをリストに保持)</summary>
        private List<ClsCommandListInfo> _lstCommandListInfo = new List<ClsCommandListInfo>();

        /// <summary>Importしたコマンドリスト情報リスト(コマンドリストファイルから読み取ったコマンドのリストを保持)</summary>
        private List<ClsCommandListInfo> _lstImportCommandListInfo = new List<ClsCommandListInfo>();

        /// <summary>データコントロールインスタンス</summary>
        private static ClsBRIRORENDataControl _DataControl;

        /// <summary>
        /// Set by DataGridView_CommandList_KeyDown while Ctrl+V is the last key pressed, so that
        /// DataGridView_CommandList_KeyPress lets the paste's control character through the
        /// character filter.
        /// </summary>
        private bool bCtrlVKeyDown = false;

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommandListScheduleView()
        {
            // The designer code must run first, because SetLocalizeString writes into the controls
            // it creates.
            InitializeComponent();
            // Replaces the designer's placeholder captions with strings looked up by resource key.
            SetLocalizeString();
        }

        #endregion

        #region 画面設定

        /// <summary>
        /// Label設定
        /// </summary>
        private void SetLocalizeString()
        {
            // Every caption below comes from a key under CommandListSettingsWnd, so changing a key
            // here changes which localized text the user sees.
            Text = ClsZendaRa.GetString("CommandListSettingsWnd.Title");
            cbpCommandList.Text = ClsZendaRa.GetString("CommandListSettingsWnd.Groupbox");
            btnCommandListImport.Text = ClsZendaRa.GetString("CommandListSettingsWnd.ListImport");
            btnCommandListExport.Text = ClsZendaRa.GetString("CommandListSettingsWnd.ListExport");
            btnAddList.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AddList");
            btnIntervalAdd.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AddInterval");
            btnSelectListDelete.Text = ClsZendaRa.GetString("CommandListSettingsWnd.SelectedListDelete");
            btnAllListDelete.Text = ClsZendaRa.GetString("CommandListSettingsWnd.AllDelete");
            Column_Command.HeaderText = ClsZendaRa.GetString("CommandListSettingsWnd.Column_Command");
            Column_Interval.HeaderText = ClsZendaRa.GetString("CommandListSettingsWnd.Column_Interval");
        }

        /// <summary>
        /// Command列設定画面履歴をセットします
        /// </summary>
        /// <param name="history">Command列設定画面履歴のリスト</param>
        public void SetCommandHistory(List<string> history)
        {
            // Keeps the caller's list object itself, not a copy, so createCommandList's removals
            // and insertions show up in the caller's list and in GetCommandHistory.
            _lstCommandHistory = history;
            // The second history is a separate copy. Import, validation and SetCommnadListSetting
            // reorder it on their own, and it has no size cap.
            _lstCommandListHistory.Clear();
            foreach (string str in history)
            {
                _lstCommandListHistory.Add(str);
            }
        }

        /// <summary>
        /// Command列設定画面履歴を返します
        /// </summary>
        /// <returns>Command列設定画面履歴</returns>
        public List<string> GetCommandHistory()
        {
            return _lstCommandHistory;
        }

        /// <summary>
        /// フォームが表示される直前に発生します
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void CommandListScheduleView_Load(object sender, EventArgs e)
        {
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            Column_Command.Items.Clear();
            // The drop-down always starts with an empty entry at index 0 and the Interval keyword
            // at index 1. Import and SetCommnadListSetting insert at index 1, so they rely on this
            // order.
            Column_Command.Items.Add("");
            Column_Command.Items.Add(COMMAND_INTERVAL);
            for (int i = 0; i < _lstCommandListHistory.Count; i++)
            {
                // Empty strings and entries whose first character is not a space are listed;
                // entries that start with a space stay hidden from the drop-down but remain in the
                // history.
                if (_lstCommandListHistory[i].Length <= 0 ||
                    _lstCommandListHistory[i].Substring(0, 1) != " ")
                {
                    // 先頭が空白でないコマンド履歴をコンボリストに追加
                    Column_Command.Items.Add(_lstCommandListHistory[i]);
                }
            }
            // The grid is empty on load, so the move, delete and interval buttons start disabled;
            // add row, import and export are never disabled by this class.
            SetDeleteListButtonEnable(false);
        }

        /// <summary>
        /// 削除ボタンのイネーブルを設定します
        /// </summary>
        /// <param name="bEnable">true:enable false:disable</param>
        private void SetDeleteListButtonEnable(bool bEnable)
        {
            // Toggles five buttons together: interval add, move up, move down, delete selected and
            // delete all. Enabled buttons are drawn white on black and disabled ones dim gray on
            // the system control color.
            if (!bEnable)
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
        /// インポートボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnCommandListImport_Click(object sender, EventArgs e)
        {
            // The initial folder is the user's Personal folder, and the filter is built by
            // createCommandListFileFilter, so only the supported extensions are offered.
            string caption = ClsZendaRa.GetString("CommandListSettingsWnd.FileDialogCaption");
            string initDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filter = this.createCommandListFileFilter();
            string file = string.Empty;

            // A false return from the dialog helper means the user cancelled, and nothing in the
            // grid or the histories changes.
            if (!DialogFunctions.SelectFile(caption, initDir, filter, out file, out initDir))
            {
                return;
            }

            // A chosen path that no longer exists is ignored without any message.
            if (File.Exists(file))
            {
                // GetFileInfo appends to this list, so it must be emptied before every import.
                _lstImportCommandListInfo.Clear();
                // 0 means every line was accepted. A value from 1 to 100 is the 1-based number of
                // the first rejected line, and 101 means the file has more than COMMAND_LIST_MAX
                // lines. In both failure cases the grid is left unchanged.
                int iInvalidLine = this.GetFileInfo(file);
                if (iInvalidLine != 0 && iInvalidLine <= COMMAND_LIST_MAX)
                {
                    IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.NGListNo"), iInvalidLine.ToString()),
                        TALTEREL.ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);

                    return;
                }
                else if (iInvalidLine > COMMAND_LIST_MAX)
                {
                    // The over-limit case shows the same line-number text as a bad line, with the
                    // row-limit warning appended.
                    IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.NGListNo"), iInvalidLine.ToString())+ "\r\n" +
                                        string.Format(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over")),
                        TALTEREL.ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                // インポートデータの履歴を更新
                for (int i = 0; i < _lstImportCommandListInfo.Count; i++)
                {
                    // Walks the imported rows from last to first and inserts each at the front.
                    // After the loop the first imported command is first in the history and in the
                    // drop-down at index 1. A command that occurs twice is removed before each
                    // reinsertion, so it ends up only once.
                    string command = _lstImportCommandListInfo[_lstImportCommandListInfo.Count - i - 1].Command;
                    if (command != COMMAND_INTERVAL)
                    {
                        for (int j = 0; j < _lstCommandListHistory.Count; j++)
                        {
                            if (command == _lstCommandListHistory[j])
                            {// コマンド履歴がリストに存在していた場合は削除(先頭行に挿入するため)
                                // Only the first match is removed, which is enough as long as the
                                // history holds no duplicates.
                                _lstCommandListHistory.RemoveAt(j);
                                break;
                            }
                        }
                        for (int j = 0; j < Column_Command.Items.Count; j++)
                        {// コマンド履歴がコンボリストに存在していた場合は削除
                            if (command == Column_Command.Items[j].ToString())
                            {
                                Column_Command.Items.RemoveAt(j);
                                break;
                            }
                        }
                        // 取り込んだコマンドをコマンド列編集に記憶させつつコンボボックスリストに追加
                        _lstCommandListHistory.Insert(0, command);
                        // Inserting at index 1 puts the command right after the empty entry, ahead
                        // of the Interval keyword.
                        Column_Command.Items.Insert(1, command);
                    }
                }

                // The import replaces the grid and the info list completely rather than appending
                // to them.
                DataGridView_CommandList.Rows.Clear();
                _lstCommandListInfo.Clear();

                for (int i = 0; i < _lstImportCommandListInfo.Count; i++)
                {
                    // Rows are added one at a time, so i is always the index of the row just
                    // created.
                    DataGridView_CommandList.Rows.Add();
                    DataGridView_CommandList[0, i].Value = _lstImportCommandListInfo[i].Command;
                    DataGridView_CommandList[1, i].Value = _lstImportCommandListInfo[i].Interval;
                    _lstCommandListInfo.Add(_lstImportCommandListInfo[i]);
                }

                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.OKListImport"),
                    TALTEREL.ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, FormStartPosition.CenterScreen);

                // Enables the editing buttons only if the file produced at least one row. An empty
                // file imports as zero rows and still shows the success message.
                if (DataGridView_CommandList.Rows.Count > 0)
                {
                    SetDeleteListButtonEnable(true);
                }
                else
                {
                    SetDeleteListButtonEnable(false);
                }
            }
        }

        /// <summary>
        /// エクスポートボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnCommandListExport_Click(object sender, EventArgs e)
        {
            // The dialog is created here and disposed by hand on every exit path below.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Export always writes CSV, while import builds its filter from
            // GetSupportCommandListFileExtensionList.
            dialog.Filter = $"CSV File (*.csv)|*.csv";
            dialog.FilterIndex = 1;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                dialog.Dispose();
                return;
            }

            string strExport = string.Empty;
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                // A cell that was never filled has a null value, which the concatenation below
                // writes as an empty field.
                string command  = (string)(DataGridView_CommandList[0, i].Value);
                string interval = (string)(DataGridView_CommandList[1, i].Value);

                // Each row becomes "command,interval" with a bare LF. A command that contains
                // commas is written unquoted, and GetFileInfo's branch for more than two fields
                // joins it back together.
                strExport = strExport + command + "," + interval + "\n";
            }

            // An empty grid writes no file at all, even though the user has already picked a name.
            if (strExport == string.Empty)
            {
                dialog.Dispose();
                return;
            }

            string strNG = ClsZendaRa.GetString("CommandListSettingsWnd.NGListExport");

            try
            {
                // UTF-8 without a byte order mark. On import, GetCode reads such a file as ASCII
                // if it has no bytes of 0x80 or above, and otherwise by byte-pattern scoring.
                Encoding encode = new UTF8Encoding(false);
                // ファイルの作成
                using (StreamWriter file = new StreamWriter(dialog.FileName, false, encode))
                {
                    file.Write(strExport);
                    if (file != null)
                    {
                        file.Close();
                    }
                }
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.OKListExport"),
                    TALTEREL.ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, FormStartPosition.CenterScreen);
            }
            catch (PathTooLongException)
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength"),
                TALTEREL.ApplicationInfo.GetAppName(),
                MessageBoxButtons.OK, MessageBoxIcon.Information, FormStartPosition.CenterScreen);
            }
            catch (Exception)
            {
                IxritecMessageBox.Show(strNG, TALTEREL.ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, FormStartPosition.CenterScreen);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// 行追加ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnAddList_Click(object sender, EventArgs e)
        {
            // Caps the grid at COMMAND_LIST_MAX (100) rows. The new row is blank, and its cells
            // are filled only when the user edits them.
            if (DataGridView_CommandList.Rows.Count < COMMAND_LIST_MAX)
            {
                DataGridView_CommandList.Rows.Add();
            }
            else
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over"),
                    TALTEREL.ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, FormStartPosition.CenterScreen);
            }

            // Runs even when the cap was hit, which is harmless because the grid then holds 100
            // rows.
            SetDeleteListButtonEnable(true);
        }

        /// <summary>
        /// 待ち時間行追加ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnIntervalAdd_Click(object sender, EventArgs e)
        {
            // Uses the same 100-row cap as btnAddList_Click, but returns early when the grid is
            // full so that no existing row is overwritten.
            if (DataGridView_CommandList.Rows.Count < COMMAND_LIST_MAX)
            {
                DataGridView_CommandList.Rows.Add();
            }
            else
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("CommandListSettingsWnd.AddList_Over"),
                    TALTEREL.ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, FormStartPosition.CenterScreen);
                return;
            }

            SetDeleteListButtonEnable(true);

            // Rows.Add appends at the end, so Count - 1 is the new row, which gets the Interval
            // keyword and the default of 5.
            DataGridView_CommandList[0, DataGridView_CommandList.Rows.Count - 1].Value = COMMAND_INTERVAL;
            DataGridView_CommandList[1, DataGridView_CommandList.Rows.Count - 1].Value = COMMAND_INTERVAL_DEFAULT;
        }

        /// <summary>
        /// 選択行削除ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnSelectListDelete_Click(object sender, EventArgs e)
        {
            // 選択行を削除
            if (DataGridView_CommandList.CurrentCell == null)
            {
                // Nothing happens when no cell is current, for example on an empty grid.
                return;
            }
            // With full-row selection and MultiSelect off, the current cell's row is the selected
            // row.
            int iIndex = DataGridView_CommandList.CurrentCell.RowIndex;
            if (iIndex >= 0 && DataGridView_CommandList.Rows.Count > iIndex)
            {
                DataGridView_CommandList.Rows.RemoveAt(iIndex);
            }

            ClsCommandListInfo delItem = new ClsCommandListInfo();
            // Removes the info entry at the same index only when the list is long enough.
            // Validation leaves out rows with blank commands, so this entry is matched by index
            // alone.
            if (iIndex < _lstCommandListInfo.Count)
            {
                delItem = _lstCommandListInfo[iIndex];
                _lstCommandListInfo.Remove(delItem);
            }

            // After the last row is deleted the editing buttons turn off again.
            if (DataGridView_CommandList.Rows.Count > 0)
            {
                SetDeleteListButtonEnable(true);
            }
            else
            {
                SetDeleteListButtonEnable(false);
            }
        }

        /// <summary>
        /// 全消去ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnAllListDelete_Click(object sender, EventArgs e)
        {
            // Clears the grid and the info list together so that both stay empty; the histories
            // are kept.
            DataGridView_CommandList.Rows.Clear();
            _lstCommandListInfo.Clear();
            SetDeleteListButtonEnable(false);
        }

        /// <summary>
        /// 上移動ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnListUp_Click(object sender, EventArgs e)
        {
            // A single row has nowhere to move.
            if (DataGridView_CommandList.Rows.Count <= 1)
            {
                return;
            }
            ClsCommandListInfo movetItem = new ClsCommandListInfo();
            // The current cell's row is only a fallback; the loop below uses the first row whose
            // command cell is selected, which with full-row selection is the highlighted row.
            int index = DataGridView_CommandList.CurrentCell.RowIndex;
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                if (DataGridView_CommandList[0, i].Selected)
                {
                    index = i;
                    break;
                }
            }
            if (DataGridView_CommandList.RowCount <= 1)
            {
                return;
            }
            // Rebuilds the info list from every row so that index refers to the same entry in the
            // list as in the grid.
            RebuildCommandListInfoFromAllRows();
            // Row 0 cannot move up. The index must also exist in the info list.
            if (0 < index && index < _lstCommandListInfo.Count)
            {
                // Swaps the entry with the one above it, then rewrites every grid cell from the
                // list. Example: rows A, B, C with C selected (index 2) become A, C, B, and row 1
                // is selected.
                movetItem = _lstCommandListInfo[index];
                _lstCommandListInfo.Remove(movetItem);
                _lstCommandListInfo.Insert(index - 1, movetItem);

                int iRow = 0;
                foreach (ClsCommandListInfo info in _lstCommandListInfo)
                {

                    DataGridView_CommandList[0, iRow].Value = info.Command;
                    DataGridView_CommandList[1, iRow].Value = info.Interval;

                    iRow++;
                }

                // Moves the highlight so that repeated clicks keep moving the same entry.
                DataGridView_CommandList.Rows[index - 1].Selected = true;
            }
        }

        /// <summary>
        /// 下移動ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnListDown_Click(object sender, EventArgs e)
        {
            if (DataGridView_CommandList.Rows.Count <= 1)
            {
                return;
            }
            ClsCommandListInfo movetItem = new ClsCommandListInfo();
            // Finds the row the same way as btnListUp_Click: current cell first, then overridden
            // by the first selected row.
            int index = DataGridView_CommandList.CurrentCell.RowIndex;
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                if (DataGridView_CommandList[0, i].Selected)
                {
                    index = i;
                    break;
                }
            }
            if (DataGridView_CommandList.RowCount <= 1)
            {
                return;
            }
            RebuildCommandListInfoFromAllRows();
            // The last row cannot move down; the index must also have an info entry after it.
            if (DataGridView_CommandList.Rows.Count - 1 > index && index + 1 < _lstCommandListInfo.Count)
            {
                // Example: rows A, B, C with A selected (index 0) become B, A, C, and row 1 is
                // selected.
                movetItem = _lstCommandListInfo[index];
                _lstCommandListInfo.RemoveAt(index);
                _lstCommandListInfo.Insert(index + 1, movetItem);

                int iRow = 0;
                foreach (ClsCommandListInfo info in _lstCommandListInfo)
                {
                    DataGridView_CommandList[0, iRow].Value = info.Command;
                    DataGridView_CommandList[1, iRow].Value = info.Interval;

                    iRow++;
                }

                DataGridView_CommandList.Rows[index + 1].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the info list from every grid row, blank rows included, so list indexes match grid rows.
        /// </summary>
        private void RebuildCommandListInfoFromAllRows()
        {
            _lstCommandListInfo.Clear();
            // Unlike the rebuilds in CellEndEdit and CellValidating, this one keeps blank rows, so
            // both move handlers call it before indexing.
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                ClsCommandListInfo addInfo = new ClsCommandListInfo();
                addInfo.Command = (string)(DataGridView_CommandList[0, i].Value);
                addInfo.Interval = (string)(DataGridView_CommandList[1, i].Value);
                _lstCommandListInfo.Add(addInfo);
            }
        }

        /// <summary>
        /// Command列ボックス モード変更
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridView_CommandList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing controls, so this runs on every edit start and picks the
            // behaviour by control type and column name.
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                if (((DataGridView)sender).CurrentCell.OwningColumn.Name == "Column_Command")
                {
                    DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)e.Control;
                    // 文字制限を設定
                    combo.KeyPress += new KeyPressEventHandler(DataGridView_CommandList_KeyPress);
                    // These attach the character filter, the Ctrl+V tracker and the Return
                    // override to the combo box while it edits a command.
                    combo.KeyDown += new KeyEventHandler(DataGridView_CommandList_KeyDown);
                    ((DataGridViewComboBoxEditingControl)e.Control).PreviewKeyDown += new PreviewKeyDownEventHandler(DataGridViewComboBoxEditingControl_PreviewKeyDown);

                    // DropDown style makes the combo editable, so a command can be typed as well
                    // as picked from the history.
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                    combo.ImeMode = ImeMode.Disable;
                }
            }
            else if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView view = (DataGridView)sender;
                if (view.CurrentCell.OwningColumn.Name == "Column_Interval")
                {
                    // Interval以外は入力不可
                    ((DataGridViewTextBoxEditingControl)e.Control).ImeMode = ImeMode.Disable;

                    // An Interval cell on a row whose command is not the keyword is made
                    // read-only, so only Interval rows accept a wait time.
                    if ((string)(view[0, view.CurrentCell.RowIndex].Value) != COMMAND_INTERVAL)
                    {
                        view[1, view.CurrentCell.RowIndex].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// 編集モードが終了した際にDataGridView_CommandListのCell情報を再度生成
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridView_CommandList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rebuilds the info list from the grid in row order, leaving out rows whose command is
            // empty or null.
            _lstCommandListInfo.Clear();
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                ClsCommandListInfo addInfo = new ClsCommandListInfo();

                if ((string)(DataGridView_CommandList[0, i].Value) != string.Empty && (string)(DataGridView_CommandList[0, i].Value) != null)
                {
                    addInfo.Command = (string)(DataGridView_CommandList[0, i].Value);
                    addInfo.Interval = (string)(DataGridView_CommandList[1, i].Value);
                    _lstCommandListInfo.Add(addInfo);
                }
            }
        }

        /// <summary>
        /// CellがValidatingになった際に操作(Commandリストにも隠し状態で値代入)
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridView_CommandList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // ComboModeCell
            DataGridView view = (DataGridView)sender;
            // Command column: records the typed value in the histories, rebuilds the drop-down,
            // stores the value in the cell and sets up the Interval cell next to it.
            if (view.Columns[e.ColumnIndex].Name == "Column_Command" &&
                view.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                // The column's Items collection is shared by every Command cell, so rebuilding it
                // changes the choices offered on every row.
                DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)view.Columns[e.ColumnIndex];

                // 入力値をリストへの挿入
                createCommandList((string)e.FormattedValue, e.RowIndex);

                // コンボリストの生成
                combo.Items.Clear();
                // Rebuilds the drop-down in the same order as Load: empty entry, Interval keyword,
                // then the visible history entries.
                combo.Items.Add("");
                combo.Items.Add(COMMAND_INTERVAL);
                for (int i = 0; i < _lstCommandListHistory.Count; i++)
                {
                    if (_lstCommandListHistory[i].Length <= 0 ||
                        _lstCommandListHistory[i].Substring(0, 1) != " ")
                    {
                        // コマンド履歴がコンボリストに存在していた場合は削除
                        for (int j = 0; j < Column_Command.Items.Count; j++)
                        {
                            if (_lstCommandListHistory[i] == combo.Items[j].ToString())
                            {
                                combo.Items.RemoveAt(j);
                                break;
                            }
                        }
                        // Any earlier copy of the entry is removed first, so each history entry is
                        // listed once, in history order.
                        combo.Items.Add(_lstCommandListHistory[i]);
                    }
                }

                // 入力時の値が存在していない場合は追加
                if (!combo.Items.Contains(e.FormattedValue))
                {
                    // A combo box cell accepts only values found in Items, so a typed command that
                    // is not yet listed must be added before it is stored.
                    combo.Items.Add(e.FormattedValue);
                }

                view[e.ColumnIndex, e.RowIndex].Value = e.FormattedValue;

                // 入力値に応じてInterval欄を設定
                if ((string)e.FormattedValue != string.Empty && e.FormattedValue != null)
                {
                    // Any command other than the keyword shows "---" in a read-only Interval cell.
                    // The keyword keeps an existing interval or gets the default of 5, and its
                    // cell becomes editable.
                    if ((string)e.FormattedValue != COMMAND_INTERVAL)
                    {
                        view[e.ColumnIndex + 1, e.RowIndex].Value = "---";
                        view[e.ColumnIndex + 1, e.RowIndex].ReadOnly = true;
                    }
                    else
                    {
                        if ((string)(view[e.ColumnIndex + 1, e.RowIndex].Value) == string.Empty ||
                            (string)(view[e.ColumnIndex + 1, e.RowIndex].Value) == null)
                        {
                            view[e.ColumnIndex + 1, e.RowIndex].Value = COMMAND_INTERVAL_DEFAULT;
                        }
                        view[e.ColumnIndex + 1, e.RowIndex].ReadOnly = false;
                    }
                }
            }
            // TextModeCell
            else if (view.Columns[e.ColumnIndex].Name == "Column_Interval" &&
                view.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                // Interval column: on a non-Interval row, whatever was typed is replaced with
                // "---".
                if ((string)(view[0, e.RowIndex].Value) != COMMAND_INTERVAL)
                {
                    // Interval以外は表示不可
                    view[e.ColumnIndex, e.RowIndex].Value = "---";
                }
            }

            // CommandListInfoの更新はここで行う
            _lstCommandListInfo.Clear();
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                ClsCommandListInfo addInfo = new ClsCommandListInfo();

                if ((string)(DataGridView_CommandList[0, i].Value) != string.Empty && (string)(DataGridView_CommandList[0, i].Value) != null)
                {
                    addInfo.Command = (string)(DataGridView_CommandList[0, i].Value);
                    addInfo.Interval = (string)(DataGridView_CommandList[1, i].Value);
                    _lstCommandListInfo.Add(addInfo);
                }
            }
        }

        /// <summary>
        /// コンボボックスにおけるReturnキー押下処理を上書き
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridViewComboBoxEditingControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Pressing Return clears the current cell and sets it again. This ends the combo edit
            // and sends the value through CellValidating without moving to another row.
            if (e.KeyCode == Keys.Return)
            {
                DataGridViewCell cell = ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell;

                ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell = null;
                ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.CurrentCell = cell;
            }
        }

        /// <summary>
        /// Command列編集機能 半角文字制限処理を設定する
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridView_CommandList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters only the Command column. A typed character outside the allowed letters,
            // digits, space and listed punctuation is dropped, except Backspace (code 8) and keys
            // that arrive while the Ctrl+V flag is set.
            if (DataGridView_CommandList.CurrentCell.ColumnIndex == 0)
            {
                // 文字の制限
                // BackSpaceキーは例外で入力を許可
                if (Regex.IsMatch(e.KeyChar.ToString(),
                    "[^a-zA-Z0-9-+=:,_$; \\\\\"./@()]") && e.KeyChar != 8 && !bCtrlVKeyDown)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Command列編集機能 KeyDownイベント処理を設定する
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void DataGridView_CommandList_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+V sets the flag; every other key clears it, so the filter is bypassed only
            // for the keystroke that follows the paste.
            if (e.Control)
            {
                if (e.KeyCode == Keys.V)
                {
                    bCtrlVKeyDown = true;
                    return;
                }
            }
            bCtrlVKeyDown = false;
        }

        /// <summary>
        /// 入力値により登録やリスト更新を行います
        /// </summary>
        /// <param name="input">コマンド列に入力された文字列</param>
        /// <param name="index">指定行</param>
        private void createCommandList(string input, int index)
        {
            // The empty string and the Interval keyword never go into either history.
            if (input == string.Empty || input == COMMAND_INTERVAL)
            {
                return;
            }

            // 入力値がコマンド登録履歴に存在していた場合は削除
            for (int i = 0; i < _lstCommandListHistory.Count; i++)
            {
                if (_lstCommandListHistory[i] == input)
                {
                    _lstCommandListHistory.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < _lstCommandHistory.Count; i++)
            {
                if (_lstCommandHistory[i] == input)
                {
                    _lstCommandHistory.RemoveAt(i);
                    break;
                }
            }

            // The registration history holds at most 20 entries. When it is full, the oldest entry
            // not used by any other grid row is dropped; the row being edited does not count.
            if (_lstCommandHistory.Count >= COMMAND_REGISTRATION_MAX)
            {
                // If every entry is still in use, index 19 (the last one) is dropped. Example:
                // with 20 entries, where the last is used in row 3 and the second-to-last is
                // unused, index 18 is removed.
                int retIndex = (COMMAND_REGISTRATION_MAX - 1);
                for (int i = 0; i < _lstCommandHistory.Count; i++)
                {
                    bool blateExist = false;
                    for (int j = 0; j < DataGridView_CommandList.Rows.Count; j++)
                    {
                        if (j != index)
                        {
                            string command = (string)(DataGridView_CommandList[0, j].Value);
                            if (command != string.Empty && command == _lstCommandHistory[_lstCommandHistory.Count - i - 1])
                            {
                                blateExist = true;
                                break;
                            }
                        }
                    }

                    if (!blateExist)
                    {
                        retIndex = _lstCommandHistory.Count - i - 1;
                        break;
                    }
                }
                _lstCommandHistory.RemoveAt(retIndex);
            }

            // New input goes to index 0 of both histories, making it the most recent.
            _lstCommandListHistory.Insert(0, input);
            _lstCommandHistory.Insert(0, input);
        }

        /// <summary>
        /// ダイアログ表示用のコマンド列ファイルフィルタを作成します
        /// </summary>
        /// <returns>ファイルフィルタ文字列</returns>
        private string createCommandListFileFilter()
        {

            // ファイルダイアログの拡張子フィルタ[コマンド列]
            string commandListDescription = ClsZendaRa.GetString("CommandListSettingsWnd.CommandList");
            // Produces, for example, "<description> (*.csv)|*.csv", and would join several
            // extensions as "*.csv;*.txt".
            string[] commandList = GetSupportCommandListFileExtensionList();
            string commandListFilter = string.Format("*{0}", string.Join(";*", commandList));
            return string.Format("{0} ({1})|{1}", commandListDescription, commandListFilter);
        }

        /// <summary>
        /// Command列ファイルの拡張子を返す
        /// </summary>
        /// <returns>Command列ファイルの拡張子リスト</returns>
        public static string[] GetSupportCommandListFileExtensionList()
        {
            // CSV is the only extension listed.
            List<string> exception = new List<string> { ".csv" };
            return exception.ToArray();
        }

        /// <summary>
        /// インポート時ファイル情報取得
        /// </summary>
        /// <param name="file">ファイルの絶対パス</param>
        /// <returns>不正な行</returns>
        private int GetFileInfo(string file)
        {
            // iCount counts accepted lines. Every earlier line has been accepted when a line is
            // rejected, so iCount + 1 is that line's 1-based number.
            int iCount = 0;
            int iInvalidLine = 0;
            try
            {
                // .NET Frameworkでファイル名がshift_jisだったりutf-8だったりで
                // 混ざってると読み込みが出来ないため対策
                Encoding enc = GetCode(File.ReadAllBytes(file));
                using (StreamReader sr = new System.IO.StreamReader(file, enc))
                {
                    while (!sr.EndOfStream)
                    {
                        ClsCommandListInfo list = new ClsCommandListInfo();
                        String line = sr.ReadLine();
                        // Fields are split on every comma, with no quoting.
                        string[] values = line.Split(',');
                        if (values.Length == 2)
                        {
                            list.Command = values[0].ToString();
                            if(list.Command == COMMAND_INTERVAL)
                            {
                                // A value with no non-digit character is kept, which includes an
                                // empty field. Anything else falls back to the default interval of
                                // 5.
                                if (!Regex.IsMatch(values[1].ToString(), "[^0-9]"))//数字のみ入っているか
                                {
                                    list.Interval = values[1].ToString();
                                }
                                else
                                {
                                    list.Interval = COMMAND_INTERVAL_DEFAULT;
                                }
                            }
                            else
                            {
                                // Non-Interval rows always get "---", whatever the file's second
                                // field holds.
                                list.Interval = "---";
                            }
                            // Uses the same character set as the KeyPress filter, so an imported
                            // command contains only characters that could also be typed.
                            if (!Regex.IsMatch(list.Command, 
                                            "[^a-zA-Z0-9-+=:,_$; \\\\\"./@()]"))
                            {
                                _lstImportCommandListInfo.Add(list);
                            }
                            else//該当行の文字制限
                            {
                                // The first bad command rejects the whole file and reports its
                                // line number.
                                iInvalidLine = iCount + 1;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }

                            iCount++;
                            // The 101st accepted line stops the read and reports 101, which the
                            // caller treats as over the limit.
                            if (iCount >= (COMMAND_LIST_MAX+1))
                            {
                                iInvalidLine = iCount;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                        }
                        else if(values.Length > 2)
                        {
                            // 区切り文字以降の文字列を想定外の区切りとみなし、最後の文字列以外を全て繋げて表示させる処理
                            string join = string.Empty;
                            // All fields except the last are joined back with commas. Example:
                            // "set,a,---" gives the command "set,a", and as a non-Interval row its
                            // interval becomes "---".
                            for (int i = 0;i < (values.Length - 1); i++)
                            {
                                if(join.Length > 0)
                                {
                                    join += ",";
                                }
                                join += values[i].ToString();
                            }
                            list.Command = join;
                            if(list.Command == COMMAND_INTERVAL)
                            {
                                if (!Regex.IsMatch(values[1].ToString(), "[^0-9]"))//数字のみ入っているか
                                {
                                    list.Interval = values[(values.Length - 1)].ToString();
                                }
                                else
                                {
                                    list.Interval = COMMAND_INTERVAL_DEFAULT;
                                }
                            }
                            else
                            {
                                list.Interval = "---";
                            }
                            if (!Regex.IsMatch(list.Command, 
                                            "[^a-zA-Z0-9-+=:,_$; \\\\\"./@()]"))
                            {
                                _lstImportCommandListInfo.Add(list);
                            }
                            else//該当行の文字制限
                            {
                                iInvalidLine = iCount + 1;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }

                            iCount++;
                            if (iCount >= (COMMAND_LIST_MAX+1))
                            {
                                iInvalidLine = iCount;
                                _lstImportCommandListInfo.Clear();
                                break;
                            }
                        }
                        else
                        {
                            // A line with fewer than two fields, including a blank line, rejects
                            // the file at that line.
                            iInvalidLine = iCount+1;
                            _lstImportCommandListInfo.Clear();
                            break;
                        }
                    }
                    
                    if (iInvalidLine != 0)
                    {
                        _lstImportCommandListInfo.Clear();
                    }

                }
            }
            catch
            {
                // Any exception while reading, or a null encoding from GetCode, reports the line
                // after the last accepted one and discards everything read so far.
                iInvalidLine = iCount + 1;
                _lstImportCommandListInfo.Clear();
            }

            return iInvalidLine;
        }

        /// <summary>
        /// インポートファイル文字コードを調べる
        /// </summary>
        /// <param name="bytes">バイト配列</param>
        /// <returns>バイト配列からエンコード情報を取得した結果</returns>
        public static Encoding GetCode(byte[] bytes)
        {
            // The byte constants are characters that appear in the escape sequences checked below.
            const byte bEscape = 0x1B;
            const byte bAt = 0x40;
            const byte bDollar = 0x24;
            const byte bAnd = 0x26;
            const byte bOpen = 0x28;    //'('
            const byte bB = 0x42;
            const byte bD = 0x44;
            const byte bJ = 0x4A;
            const byte bI = 0x49;

            // Detection runs in stages: binary check, plain ASCII, escape sequences, then scores
            // for three multibyte encodings. An empty array passes straight to the ASCII result.
            int iLength = bytes.Length;
            byte b1, b2, b3, b4;

            //Encode::is_utf8 は無視

            bool isBinary = false;
            // Bytes up to 0x06, 0x7F or 0xFF mark the data as binary.
            for (int i = 0; i < iLength; i++)
            {
                b1 = bytes[i];
                if (b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)
                {
                    //'binary'
                    isBinary = true;
                    // A zero byte followed by a byte of 0x7F or below returns UTF-16 at once, even
                    // partway through the scan.
                    if (b1 == 0x00 && i < iLength - 1 && bytes[i + 1] <= 0x7F)
                    {
                        //smells like raw unicode
                        return Encoding.Unicode;
                    }
                }
            }
            // Binary data without that pattern gets null, and the caller's reader then fails and
            // reports the file as invalid.
            if (isBinary)
            {
                return null;
            }

            //not Japanese
            bool notJapanese = true;
            // With no escape byte and no byte of 0x80 or above, the data is plain ASCII.
            for (int i = 0; i < iLength; i++)
            {
                b1 = bytes[i];
                if (b1 == bEscape || 0x80 <= b1)
                {
                    notJapanese = false;
                    break;
                }
            }
            if (notJapanese)
            {
                return Encoding.ASCII;
            }

            // Each three-byte window starting with ESC is matched against the listed escape
            // sequences; any match selects code page 50220.
            for (int i = 0; i < iLength - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];

                if (b1 == bEscape)
                {
                    if (b2 == bDollar && b3 == bAt)
                    {
                        //JIS_0208 1978
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bDollar && b3 == bB)
                    {
                        //JIS_0208 1983
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == bOpen)
                    {
                        if (b3 == bB || b3 == bJ)
                        {
                            //JIS_ASC
                            //JIS
                            return Encoding.GetEncoding(50220);
                        }
                    }
                    if (b2 == bOpen && b3 == bI)
                    {
                        //JIS_KANA 
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    // The four-byte and six-byte sequences are checked only when enough bytes
                    // remain after i.
                    if (i < iLength - 3)
                    {
                        b4 = bytes[i + 3];
                        if (b2 == bDollar && b3 == bOpen && b4 == bD)
                        {
                            //JIS_0212
                            //JIS
                            return Encoding.GetEncoding(50220);
                        }
                        // This sequence needs six bytes, so i must be below iLength - 5.
                        if (i < iLength - 5 &&
                            b2 == bAnd && b3 == bAt && b4 == bEscape &&
                            bytes[i + 4] == bDollar && bytes[i + 5] == bB)
                        {
                            //JIS_0208 1990
                            //JIS
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            //should be euc|sjis|utf8
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;
            // Counts the bytes that fit the Shift_JIS lead and trail byte ranges, skipping past
            // each matched pair.
            for (int i = 0; i < iLength - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
                    ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
                {
                    //SJIS_C
                    sjis += 2;
                    i++;
                }
            }
            // Counts EUC two-byte pairs and three-byte sequences that start with 0x8F, skipping
            // past each match.
            for (int i = 0; i < iLength - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
                    (b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
                {
                    //EUC_C
                    //EUC_KANA
                    euc += 2;
                    i++;
                }
                else if (i < iLength - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) &&
                        (0xA1 <= b3 && b3 <= 0xFE))
                    {
                        //EUC_0212
                        euc += 3;
                        i += 2;
                    }
                }
            }
            // Counts two-byte and three-byte UTF-8 sequences. Example: E3 81 82 scores 3 here, 2
            // for Shift_JIS (E3 81 as a pair) and 0 for EUC, so UTF-8 wins.
            for (int i = 0; i < iLength - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
                {
                    //UTF8
                    utf8 += 2;
                    i++;
                }
                else if (i < iLength - 2)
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

            // Only a strictly highest score wins. Ties, such as all three at 0, end in null.
            if (euc > sjis && euc > utf8)
            {
                //EUC
                return Encoding.GetEncoding(51932);
            }
            else if (sjis > euc && sjis > utf8)
            {
                //SJIS
                return Encoding.GetEncoding(932);
            }
            else if (utf8 > euc && utf8 > sjis)
            {
                //UTF8
                return Encoding.UTF8;
            }

            return null;
        }

        /// <summary>
        /// コマンドリストを取得して返す
        /// </summary>
        /// <returns>コマンドリスト</returns>
        public CommandListSetting GetConnmadListSetting()
        {
            // 現状のDataGridからCommandListを作成して返す(コミュニケーター送信用)
            List<ClsCommandListInfo> commandList = new List<ClsCommandListInfo>();
            // Copies every grid row in order, blank rows included, so the setting matches what is
            // shown on screen.
            for (int i = 0; i < DataGridView_CommandList.Rows.Count; i++)
            {
                ClsCommandListInfo tmpCommandInfo = new ClsCommandListInfo();
                tmpCommandInfo.Command = (string)(DataGridView_CommandList[0, i].Value);
                tmpCommandInfo.Interval = (string)(DataGridView_CommandList[1, i].Value);
                commandList.Add(tmpCommandInfo);
            }

            // The whole list is wrapped as the single entry of a new CommandListSetting.
            return new CommandListSetting(new OneCommandListSetting() { InputCommand = commandList });
        }

        /// <summary>
        /// コマンド列設定内容をセットする
        /// </summary>
        /// <param name="setting">コマンドリストデータクラス</param>
        private void SetCommnadListSetting(CommandListSetting setting)
        {
            // Only the first entry of SettingList is read.
            List<ClsCommandListInfo> commandList = setting.SettingList[0].InputCommand;
            DataGridView_CommandList.Enabled = true;
            DataGridView_CommandList.Rows.Clear();
            _lstCommandListInfo.Clear();

            for (int i = 0; i < commandList.Count; i++)
            {
                string tempCommand = commandList[i].Command;
                // Moves each command to index 1 of the drop-down. Going forward through the list,
                // the last command ends up at index 1.
                for (int j = 0; j < Column_Command.Items.Count; j++)
                {
                    if (tempCommand == Column_Command.Items[j].ToString())
                    {
                        Column_Command.Items.RemoveAt(j);
                        break;
                    }
                }
                _lstCommandListInfo.Add(commandList[i]);
                // Each command is pushed to the front of the drop-down history without removing
                // older copies, so repeated loads can add duplicates.
                _lstCommandListHistory.Insert(0, commandList[i].Command);
                Column_Command.Items.Insert(1, tempCommand);

            }

            // The grid is filled in a second pass in list order; row i matches commandList[i].
            for (int i = 0; i < commandList.Count; i++)
            {
                DataGridView_CommandList.Rows.Add();
                DataGridView_CommandList[0, i].Value = commandList[i].Command;
                DataGridView_CommandList[1, i].Value = commandList[i].Interval;
            }

            if (DataGridView_CommandList.Rows.Count > 0)
            {
                SetDeleteListButtonEnable(true);
            }
            else
            {
                SetDeleteListButtonEnable(false);
            }
        }

        /// <summary>
        /// コマンド列設定内容をセットする(スレッドセーフ)
        /// </summary>
        /// <param name="setting">コマンドリストデータクラス</param>
        public void SetCommnadListSettingInvoke(CommandListSetting setting)
        {
            // BeginInvoke queues the call on the control's UI thread and returns without waiting
            // for the grid to be filled.
            BeginInvoke(new SetCommnadListSettingDeledate(SetCommnadListSetting), setting);
        }
        #endregion

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cbpCommandList = new BRIROREN.Controls.ColoredBorderPanel();
            this.DataGridView_CommandList = new System.Windows.Forms.DataGridView();
            this.Column_Command = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Interval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnIntervalAdd = new System.Windows.Forms.Button();
            this.btnAllListDelete = new System.Windows.Forms.Button();
            this.btnSelectListDelete = new System.Windows.Forms.Button();
            this.btnAddList = new System.Windows.Forms.Button();
            this.btnListDown = new System.Windows.Forms.Button();
            this.btnListUp = new System.Windows.Forms.Button();
            this.btnCommandListExport = new System.Windows.Forms.Button();
            this.btnCommandListImport = new System.Windows.Forms.Button();
            this.cbpCommandList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CommandList)).BeginInit();
            this.SuspendLayout();
            // 
            // cbpCommandList
            // 
            this.cbpCommandList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbpCommandList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.cbpCommandList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.cbpCommandList.BorderVisible = true;
            this.cbpCommandList.Controls.Add(this.DataGridView_CommandList);
            this.cbpCommandList.Controls.Add(this.btnIntervalAdd);
            this.cbpCommandList.Controls.Add(this.btnAllListDelete);
            this.cbpCommandList.Controls.Add(this.btnSelectListDelete);
            this.cbpCommandList.Controls.Add(this.btnAddList);
            this.cbpCommandList.Controls.Add(this.btnListDown);
            this.cbpCommandList.Controls.Add(this.btnListUp);
            this.cbpCommandList.Controls.Add(this.btnCommandListExport);
            this.cbpCommandList.Controls.Add(this.btnCommandListImport);
            this.cbpCommandList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(128)));
            this.cbpCommandList.ForeColor = System.Drawing.Color.White;
            this.cbpCommandList.Location = new System.Drawing.Point(3, 3);
            this.cbpCommandList.Name = "cbpCommandList";
            this.cbpCommandList.Size = new System.Drawing.Size(850, 382);
            this.cbpCommandList.TabIndex = 0;
            this.cbpCommandList.Text = "こまんどりすと";
            // 
            // DataGridView_CommandList
            // 
            this.DataGridView_CommandList.AllowUserToAddRows = false;
            this.DataGridView_CommandList.AllowUserToDeleteRows = false;
            this.DataGridView_CommandList.AllowUserToResizeRows = false;
            this.DataGridView_CommandList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.DataGridView_CommandList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_CommandList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_CommandList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_CommandList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Command,
            this.Column_Interval});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_CommandList.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_CommandList.EnableHeadersVisualStyles = false;
            this.DataGridView_CommandList.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DataGridView_CommandList.Location = new System.Drawing.Point(120, 78);
            this.DataGridView_CommandList.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.DataGridView_CommandList.MultiSelect = false;
            this.DataGridView_CommandList.Name = "DataGridView_CommandList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_CommandList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_CommandList.RowHeadersVisible = false;
            this.DataGridView_CommandList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DataGridView_CommandList.RowTemplate.Height = 21;
            this.DataGridView_CommandList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_CommandList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_CommandList.Size = new System.Drawing.Size(459, 276);
            this.DataGridView_CommandList.TabIndex = 18;
            this.DataGridView_CommandList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CommandList_CellEndEdit);
            this.DataGridView_CommandList.CellValidating += 
                new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridView_CommandList_CellValidating);
            this.DataGridView_CommandList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_CommandList_EditingControlShowing);
            // 
            // Column_Command
            // 
            this.Column_Command.AutoComplete = false;
            this.Column_Command.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Command.DisplayStyleForCurrentCellOnly = true;
            this.Column_Command.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Column_Command.HeaderText = "";
            this.Column_Command.Name = "Column_Command";
            this.Column_Command.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_Interval
            // 
            this.Column_Interval.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Interval.FillWeight = 40F;
            this.Column_Interval.HeaderText = "";
            this.Column_Interval.MaxInputLength = 3;
            this.Column_Interval.Name = "Column_Interval";
            this.Column_Interval.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnIntervalAdd
            // 
            this.btnIntervalAdd.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnIntervalAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIntervalAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnIntervalAdd.Location = new System.Drawing.Point(622, 114);
            this.btnIntervalAdd.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnIntervalAdd.Name = "btnIntervalAdd";
            this.btnIntervalAdd.Size = new System.Drawing.Size(120, 28);
            this.btnIntervalAdd.TabIndex = 17;
            this.btnIntervalAdd.Text = "待ち時間行ついか";
            this.btnIntervalAdd.UseVisualStyleBackColor = true;
            this.btnIntervalAdd.Click += new System.EventHandler(this.btnIntervalAdd_Click);
            // 
            // btnAllListDelete
            // 
            this.btnAllListDelete.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnAllListDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAllListDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAllListDelete.Location = new System.Drawing.Point(622, 186);
            this.btnAllListDelete.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnAllListDelete.Name = "btnAllListDelete";
            this.btnAllListDelete.Size = new System.Drawing.Size(120, 28);
            this.btnAllListDelete.TabIndex = 16;
            this.btnAllListDelete.Text = "全さくじょ";
            this.btnAllListDelete.UseVisualStyleBackColor = true;
            this.btnAllListDelete.Click += new System.EventHandler(this.btnAllListDelete_Click);
            // 
            // btnSelectListDelete
            // 
            this.btnSelectListDelete.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnSelectListDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectListDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectListDelete.Location = new System.Drawing.Point(622, 150);
            this.btnSelectListDelete.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnSelectListDelete.Name = "btnSelectListDelete";
            this.btnSelectListDelete.Size = new System.Drawing.Size(120, 28);
            this.btnSelectListDelete.TabIndex = 15;
            this.btnSelectListDelete.Text = "せんたく行さくじょ";
            this.btnSelectListDelete.UseVisualStyleBackColor = true;
            this.btnSelectListDelete.Click += new System.EventHandler(this.btnSelectListDelete_Click);
            // 
            // btnAddList
            // 
            this.btnAddList.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnAddList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddList.Location = new System.Drawing.Point(622, 78);
            this.btnAddList.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnAddList.Name = "btnAddList";
            this.btnAddList.Size = new System.Drawing.Size(120, 28);
            this.btnAddList.TabIndex = 14;
            this.btnAddList.Text = "行ついか";
            this.btnAddList.UseVisualStyleBackColor = true;
            this.btnAddList.Click += new System.EventHandler(this.btnAddList_Click);
            // 
            // btnListDown
            // 
            this.btnListDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnListDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnListDown.Image = global::BRIROREN.Properties.Resources.Downside2;
            this.btnListDown.Location = new System.Drawing.Point(622, 281);
            this.btnListDown.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnListDown.Name = "btnListDown";
            this.btnListDown.Size = new System.Drawing.Size(120, 28);
            this.btnListDown.TabIndex = 13;
            this.btnListDown.UseVisualStyleBackColor = true;
            this.btnListDown.Click += new System.EventHandler(this.btnListDown_Click);
            // 
            // btnListUp
            // 
            this.btnListUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnListUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnListUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnListUp.Image = global::BRIROREN.Properties.Resources.Upside2;
            this.btnListUp.Location = new System.Drawing.Point(622, 245);
            this.btnListUp.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnListUp.Name = "btnListUp";
            this.btnListUp.Size = new System.Drawing.Size(120, 28);
            this.btnListUp.TabIndex = 12;
            this.btnListUp.UseVisualStyleBackColor = true;
            this.btnListUp.Click += new System.EventHandler(this.btnListUp_Click);
            // 
            // btnCommandListExport
            // 
            this.btnCommandListExport.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCommandListExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCommandListExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCommandListExport.Location = new System.Drawing.Point(622, 31);
            this.btnCommandListExport.Name = "btnCommandListExport";
            this.btnCommandListExport.Size = new System.Drawing.Size(120, 28);
            this.btnCommandListExport.TabIndex = 3;
            this.btnCommandListExport.Text = "えくすぽーと";
            this.btnCommandListExport.UseVisualStyleBackColor = true;
            this.btnCommandListExport.Click += new System.EventHandler(this.btnCommandListExport_Click);
            // 
            // btnCommandListImport
            // 
            this.btnCommandListImport.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCommandListImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCommandListImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCommandListImport.Location = new System.Drawing.Point(485, 31);
            this.btnCommandListImport.Name = "btnCommandListImport";
            this.btnCommandListImport.Size = new System.Drawing.Size(120, 28);
            this.btnCommandListImport.TabIndex = 2;
            this.btnCommandListImport.Text = "いんぽーと";
            this.btnCommandListImport.UseVisualStyleBackColor = true;
            this.btnCommandListImport.Click += new System.EventHandler(this.btnCommandListImport_Click);
            // 
            // CommandListScheduleView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.cbpCommandList);
            this.Name = "CommandListScheduleView";
            this.Size = new System.Drawing.Size(856, 385); 
            this.Load += new System.EventHandler(this.CommandListScheduleView_Load);
            this.cbpCommandList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CommandList)).EndInit(); 
            this.ResumeLayout(false);
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private IContainer components = null;
        /// <summary>デリゲート メソッド定義</summary>
        public delegate void SetCommnadListSettingDeledate(CommandListSetting setting);

        /// <summary>
        /// The panel contains every button and the grid, and is anchored on all four sides so it
        /// resizes with the control.
        /// </summary>
        private BRIROREN.Controls.ColoredBorderPanel cbpCommandList;  // Command列設定完成タイトルパネル
        private Button btnCommandListExport;                            // Command列設定画面 エクスポート
        private Button btnCommandListImport;                            // Command列設定画面 インポート
        private Button btnIntervalAdd;                                  // Commad列設定画面 待ち時間行追加
        private Button btnAllListDelete;                                // Commad列設定画面 全消去
        private Button btnSelectListDelete;                             // Command列設定画面 選択行削除
        private Button btnAddList;                                      // Command列設定画面 行追加
        private Button btnListDown;                                     // Command列設定画面 下移動
        private Button btnListUp;                                       // Command列設定画面 上移動
        /// <summary>
        /// Users cannot add or delete rows in the grid itself, so rows change only through the
        /// buttons, import and SetCommnadListSetting. Selection is by full row, one row at a time.
        /// </summary>
        private DataGridView DataGridView_CommandList;                  // Command列設定 DataGridView
        /// <summary>
        /// Column 0. Its Items collection is rebuilt on Load, import, validation and setting loads,
        /// and every cell uses it as its drop-down list.
        /// </summary>
        private DataGridViewComboBoxColumn Column_Command;              // Command
        /// <summary>
        /// Column 1, limited to three characters, so a typed interval holds at most three digits.
        /// </summary>
        private DataGridViewTextBoxColumn Column_Interval;              // Interval
        #endregion
    }
}

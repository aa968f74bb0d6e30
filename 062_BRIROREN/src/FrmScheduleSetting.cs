/*
 * Shows, in a grid, the schedules that apply to the tree node in TreeIndex: the node's own
 * schedules plus those set on its ancestor groups. MakeScheduleListView collects the node's index
 * chain, asks the shared data control for matching schedules, and AddScheduleList turns each into
 * a row whose Tag keeps the ScheduleInfo for later handlers. The add and edit buttons open
 * FrmScheduleEdit as a dialog and refresh the grid from its result. The delete button removes the
 * schedule and, for some command strings, related flat contents or telop entries. The per-row
 * invalid checkboxes are only written back to the data control when the form closes. Callers must
 * set TreeIndex and TreeView before showing the form, because Load reads them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Text;

using TALTEREL.Gui.Window;
using Privatra.Windows.Forms;

using BRIROREN.Resource;
using BRIROREN.Window;
using TelopDataManager;
using FlatContentsDataManager;

namespace BRIROREN
{
    public partial class FrmScheduleSetting : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Compared with the total schedule count held by the data control, not with the rows shown
        /// here, so schedules of other nodes also count toward the limit.
        /// </summary>
        private const int SCHEDULE_COUNT_MAX = 100;

        // ツリーリスト
        private TreeViewEx _TreeView = null;

        /// <summary>
        /// Decides which schedules are listed, which rows may be edited or deleted, and under which
        /// index invalid flags are stored on close.
        /// </summary>
        private string _TreeIndex = string.Empty;               // treeControlで選択したidxをセット

        /// <summary>
        /// Static, so it is shared by every instance of the form; each Load sets it again from
        /// GetInstance before anything reads it.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl = null;   // DataControl

        /// <summary>
        /// Not used by this form itself; it is only handed on to the edit dialog.
        /// </summary>
        public TreeViewEx TreeView
        {
            get { return _TreeView; }
            set { _TreeView = value; }
        }

        public string TreeIndex
        {
            get { return _TreeIndex; }
            set { _TreeIndex = value; }
        }

        public FrmScheduleSetting()
        {
            // The localized texts are assigned after InitializeComponent, because the columns and
            // buttons must already exist.
            InitializeComponent();
            SetLocalizeString();
            base.SetLocalizeFont();
        }

        private void SetLocalizeString()
        {
            this.Text = ClsZendaRa.GetString("FrmScheduleSetting.Title");
            Column_Invalid.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_Invalid");
            Column_SetPosition.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_SetPosition");
            Column_Date.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_Date");
            Column_Command1.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_Command1");
            Column_Command2.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_Command2");
            Column_Command3.HeaderText = ClsZendaRa.GetString("FrmScheduleSetting.Column_Command3");
            Button_AddSchedule.Text = ClsZendaRa.GetString("FrmScheduleSetting.Button_AddSchedule");
            Button_EditSchedule.Text = ClsZendaRa.GetString("FrmScheduleSetting.Button_EditSchedule");
            Button_DeleteSchedule.Text = ClsZendaRa.GetString("FrmScheduleSetting.Button_DeleteSchedule");
            Button_Close.Text = ClsZendaRa.GetString("BRIROREN.Button_Close");
        }

        private void FrmScheduleSetting_Load(object sender, EventArgs e)
        {
            // The data control must be fetched before the list is built, because
            // MakeScheduleListView and the row helpers all read it.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            MakeScheduleListView();

            if (DataGridView_ScheduleSetting.Rows.Count > 0)
            {
                // Clearing and then setting the selection of row 0 raises SelectionChanged, which
                // sets the edit and delete buttons for that row.
                DataGridView_ScheduleSetting.Rows[0].Selected = false;
                DataGridView_ScheduleSetting.Rows[0].Selected = true;
            }
            else
            {
                // With no rows there is nothing to edit or delete.
                SetEnable(false);
            }

            ClsBRIRORENMisc.SetAutoSizeColumnsMode(DataGridView_ScheduleSetting);
        }

        private void FrmScheduleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This also runs when the window is closed from the title bar, so checkbox changes are
            // kept however the form is closed.
            for (int row = 0; row < DataGridView_ScheduleSetting.Rows.Count; row++)
            {
                ScheduleInfo scheduleInfo = (ScheduleInfo)DataGridView_ScheduleSetting.Rows[row].Tag;
                // Rows locked by AddScheduleList because an ancestor group is invalid are skipped,
                // so their stored state is left untouched.
                if (!DataGridView_ScheduleSetting[0, row].ReadOnly)
                {
                    // The cast is safe for rows built by AddScheduleList, which always stores a
                    // bool in column 0.
                    if ((bool)DataGridView_ScheduleSetting[0, row].Value)
                    {
                        _DataControl.Schedule.AddInvalidIndex(scheduleInfo, _TreeIndex);
                    }
                    else
                    {
                        _DataControl.Schedule.RemoveInvalidIndex(scheduleInfo, _TreeIndex);
                    }
                }
            }
        }

        private void Button_AddSchedule_Click(object sender, EventArgs e)
        {
            if (_DataControl.Schedule.Count >= SCHEDULE_COUNT_MAX)
            {
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FrmScheduleSetting.Schedule_AlreadyCreatedMax"), SCHEDULE_COUNT_MAX),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (FrmScheduleEdit frmEdit = new FrmScheduleEdit())
            {
                frmEdit.EditMode = FrmScheduleEdit.EnuEditMode.CREATE;
                // The number the new schedule will have in this list; for example, with 3 rows
                // shown the dialog receives 4.
                frmEdit.ScheduleListCount = DataGridView_ScheduleSetting.Rows.Count + 1;
                frmEdit.TreeIndex = _TreeIndex;
                frmEdit.TreeView = _TreeView;

                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    AddScheduleList(frmEdit.ScheduleInfo);
                    ClsBRIRORENMisc.SetAutoSizeColumnsMode(DataGridView_ScheduleSetting);

                    // When the new row is the only row, the buttons are enabled directly and the
                    // method returns; otherwise the new last row is selected, which runs
                    // SelectionChanged.
                    if (DataGridView_ScheduleSetting.RowCount == 1)
                    {
                        SetEnable(true);
                        return;
                    }
                    DataGridView_ScheduleSetting.Rows[DataGridView_ScheduleSetting.RowCount - 1].Selected = true;
                }
            }
        }

        private void Button_EditSchedule_Click(object sender, EventArgs e)
        {
            // The button is enabled only while SelectionChanged sees exactly one selected row, so
            // SelectedRows[0] exists here.
            ScheduleInfo scheduleInfo = (ScheduleInfo)DataGridView_ScheduleSetting.SelectedRows[0].Tag;
            if (scheduleInfo == null)
            {
                return;
            }

            // Guards against a schedule that is still shown in the grid but no longer exists in
            // the data control.
            if (!_DataControl.Schedule.FindScheduleInfo(scheduleInfo))
            {
                ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleSetting.Schedule_CannotEditAlreadyDelete", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (FrmScheduleEdit frmEdit = new FrmScheduleEdit())
            {
                frmEdit.ScheduleInfo = scheduleInfo;
                // The schedule's own setting index is passed on; SelectionChanged enables editing
                // only when it equals _TreeIndex.
                frmEdit.TreeIndex = scheduleInfo.SettingIndex;
                frmEdit.TreeView = _TreeView;

                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    UpdateScheduleList(frmEdit.ScheduleInfo);
                    ClsBRIRORENMisc.SetAutoSizeColumnsMode(DataGridView_ScheduleSetting);
                }
            }
        }

        private void Button_DeleteSchedule_Click(object sender, EventArgs e)
        {
            ScheduleInfo scheduleInfo = (ScheduleInfo)DataGridView_ScheduleSetting.SelectedRows[0].Tag;
            if (scheduleInfo == null)
            {
                return;
            }

            if (!_DataControl.Schedule.FindScheduleInfo(scheduleInfo))
            {
                ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleSetting.Schedule_AlreadyDelete", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Button2 makes Cancel the default, so pressing Enter does not delete.
            if (ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleSetting.Ask_DeleteSchedule", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }

            // The schedule is removed from the data control before its row is removed; the
            // schedule number is worked out afterwards from the ScheduleInfo that is still held.
            _DataControl.Schedule.DeleteByScheduleIndex(scheduleInfo.ScheduleIndex);
            DataGridView_ScheduleSetting.Rows.Remove(DataGridView_ScheduleSetting.SelectedRows[0]);
            ClsBRIRORENMisc.SetAutoSizeColumnsMode(DataGridView_ScheduleSetting);

            // The schedule number defaults to ScheduleIndex and is replaced by the first delivery
            // entry's ScheduleNo when the first command carries a non-empty
            // FPDeviceDeliveryInfoList; int.Parse throws FormatException on non-numeric text.
            FPDeviceDeliveryInfoList deliveryList = scheduleInfo.CommandInfos[0].Data as FPDeviceDeliveryInfoList;
            int scheduleNo = int.Parse(scheduleInfo.ScheduleIndex);
            if (deliveryList != null && deliveryList.Count > 0)
            {
                scheduleNo = int.Parse(deliveryList[0].ScheduleNo);
            }

            // The two checks are independent and look only at the first command; the operation
            // type is set before the matching entries are deleted by schedule number.
            if (scheduleInfo.CommandInfos[0].CmdStr == "4001")
            {
                _DataControl.FPContentsInfo.SetFlatOperationType(FlatOperationType.Delete);
                _DataControl.FPContentsInfo.DeleteByFPDeviceListScheduleIndex(scheduleNo);
            }
            if (scheduleInfo.CommandInfos[0].CmdStr == "6001")
            {
                _DataControl.FPTelopInfo.SetTelopOperationType(TelopOperationType.Delete);
                _DataControl.FPTelopInfo.DeleteByFPDeviceListScheduleIndex(scheduleNo);
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void DataGridView_ScheduleSetting_SelectionChanged(object sender, EventArgs e)
        {
            // Schedules inherited from ancestor groups are shown read-only: edit and delete are
            // enabled only when the schedule was set on the node itself. A row with a null Tag
            // leaves the buttons as they were.
            if (DataGridView_ScheduleSetting.SelectedRows.Count == 1)
            {
                ScheduleInfo scheduleInfo = (ScheduleInfo)DataGridView_ScheduleSetting.SelectedRows[0].Tag;
                if (scheduleInfo != null)
                {
                    SetEnable(scheduleInfo.SettingIndex == _TreeIndex);
                }
            }
            else
            {
                SetEnable(false);
            }
        }

        /// <summary>
        /// Returns a group name only for a schedule set on a group other than the current node. For
        /// example, on a projector under group G, a schedule set on G shows G's name, while one set
        /// on the projector shows an empty cell.
        /// </summary>
        private string GetSetPositionStr(string setPositionIndex)
        {
            string positionStr = string.Empty;
            EnuTreeKind treeKind = ClsBRIRORENMisc.GetTreeKind(setPositionIndex);
            if (treeKind == EnuTreeKind.GROUP || treeKind == EnuTreeKind.GROUP_ROOT)
            {
                if (setPositionIndex != _TreeIndex)
                {
                    positionStr = _DataControl.ProjectorInfo.GetGroupName(setPositionIndex);
                }
            }
            return positionStr;
        }

        /// <summary>
        /// Walks up from the parent of _TreeIndex toward setPositionIndex, including it, and stops
        /// at the first index found in invalidIndexList; it then also sets parentInvalid. The loop
        /// ends only on a match or on reaching setPositionIndex, so setPositionIndex must lie on
        /// the node's ancestor chain. Example: with chain P, G1, G2, a schedule on G2 and list
        /// {G1}, the result is true because of G1.
        /// </summary>
        private bool CheckParentInvalidInfo(string setPositionIndex, List<string> invalidIndexList, ref bool parentInvalid, bool group)
        {
            bool invalid = false;
            string parentIndex;
            if (group)
            {
                parentIndex = _DataControl.ProjectorInfo.GetGroupInfo(_TreeIndex).ParentGroupIndex;
            }
            else
            {
                parentIndex = _DataControl.ProjectorInfo.GetProjInfo(_TreeIndex).ParentGroupIndex;
            }

            while (true)
            {
                if (invalidIndexList.Contains(parentIndex))
                {
                    invalid = true;
                    parentInvalid = true;
                    break;
                }
                if (setPositionIndex == parentIndex)
                {
                    break;
                }
                parentIndex = _DataControl.ProjectorInfo.GetGroupInfo(parentIndex).ParentGroupIndex;
            }
            return invalid;
        }

        private bool GetInvalidInfo(string setPositionIndex, List<string> invalidIndexList, ref bool parentInvalid)
        {
            bool invalid = false;
            // An empty list means the row is never invalid and never locked.
            if (0 < invalidIndexList.Count)
            {
                if (setPositionIndex != _TreeIndex)
                {
                    EnuTreeKind treeKind = ClsBRIRORENMisc.GetTreeKind(_TreeIndex);
                    if (treeKind == EnuTreeKind.PROJECTOR)
                    {
                        // Only projector and group nodes check their ancestors; for other kinds,
                        // and for a schedule set on the node itself, only the node's own index is
                        // checked below.
                        invalid = CheckParentInvalidInfo(setPositionIndex, invalidIndexList, ref parentInvalid, false);
                    }
                    else if (treeKind == EnuTreeKind.GROUP)
                    {
                        invalid = CheckParentInvalidInfo(setPositionIndex, invalidIndexList, ref parentInvalid, true);
                    }
                }
                // Invalid because of the node's own index: the checkbox is checked but stays
                // editable, since parentInvalid is not set. Example: with chain P, G1, G2, a
                // schedule on G2 and list {P}, the walk finds nothing, then this check returns
                // true.
                if (!invalid && invalidIndexList.Contains(_TreeIndex))
                {
                    invalid = true;
                }
            }
            return invalid;
        }

        private string GetDirectButtonInputIndex(ScheduleInfo scheduleInfo)
        {
            // Starts from the schedule's stored InputIndex. The first direct-button command that
            // yields a non-empty index replaces it. A matching command that yields an empty index
            // overwrites it too, so the result can end up empty.
            string inputIndex = scheduleInfo.InputIndex;
            foreach (ScheduleCommandInfo commandInfo in scheduleInfo.CommandInfos)
            {
                string cmdStr = commandInfo.CmdStr;
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
            }
            return inputIndex;
        }

        private void AddScheduleList(ScheduleInfo scheduleInfo)
        {
            bool parentInvalid = false;
            // The index of the new row is the count before Add, so the row is always added at the
            // end.
            int row = DataGridView_ScheduleSetting.Rows.Count;
            DataGridView_ScheduleSetting.Rows.Add();

            // Column order matches the designer: 0 invalid checkbox, 1 set position, 2 date, 3 to
            // 5 the first three command strings.
            DataGridView_ScheduleSetting[0, row].Value = GetInvalidInfo(scheduleInfo.SettingIndex, scheduleInfo.InvalidIndexList, ref parentInvalid);
            if (parentInvalid)
            {
                // A row made invalid by an ancestor is locked and grayed, and FormClosing skips
                // it.
                DataGridView_ScheduleSetting[0, row].ReadOnly = parentInvalid;
                DataGridView_ScheduleSetting[0, row].Style.BackColor = Color.LightGray;
            }

            string inputIndex = GetDirectButtonInputIndex(scheduleInfo);

            DataGridView_ScheduleSetting[1, row].Value = GetSetPositionStr(scheduleInfo.SettingIndex);
            DataGridView_ScheduleSetting[2, row].Value = ClsBRIRORENMisc.GetDateStr(scheduleInfo);
            // GetCommandStrs must return at least three entries, since indexes 0 to 2 are read.
            string[] commandStrs = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);
            DataGridView_ScheduleSetting[3, row].Value = commandStrs[0];
            DataGridView_ScheduleSetting[4, row].Value = commandStrs[1];
            DataGridView_ScheduleSetting[5, row].Value = commandStrs[2];
            // The Tag carries the ScheduleInfo that the close, edit, delete and selection handlers
            // read back.
            DataGridView_ScheduleSetting.Rows[row].Tag = scheduleInfo;
        }

        /// <summary>
        /// Finds the first row whose schedule has the same ScheduleIndex and refreshes only its
        /// date and command cells. The invalid and position columns keep their values, and nothing
        /// happens if no row matches.
        /// </summary>
        private void UpdateScheduleList(ScheduleInfo scheduleInfo)
        {
            string inputIndex = GetDirectButtonInputIndex(scheduleInfo);

            for (int row = 0; row < DataGridView_ScheduleSetting.Rows.Count; row++)
            {
                if (((ScheduleInfo)DataGridView_ScheduleSetting.Rows[row].Tag).ScheduleIndex == scheduleInfo.ScheduleIndex)
                {
                    DataGridView_ScheduleSetting[2, row].Value = ClsBRIRORENMisc.GetDateStr(scheduleInfo);
                    string[] commandStrs = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);
                    DataGridView_ScheduleSetting[3, row].Value = commandStrs[0];
                    DataGridView_ScheduleSetting[4, row].Value = commandStrs[1];
                    DataGridView_ScheduleSetting[5, row].Value = commandStrs[2];
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the node's index chain from the node up to the top group. For a projector, its
        /// own index comes first, then its parent group. For a group, the chain starts with the
        /// group itself. The walk ends when ParentGroupIndex is null or empty. Example: projector P
        /// in G1 in root R gives [P, G1, R].
        /// </summary>
        private void MakeIndexList(string index, ref List<string> indexList, bool group)
        {
            string groupIndex = string.Empty;
            if (group)
            {
                groupIndex = index;
            }
            else
            {
                indexList.Add(index);
                groupIndex = _DataControl.ProjectorInfo.GetProjInfo(index).ParentGroupIndex;
            }

            do
            {
                indexList.Add(groupIndex);
                groupIndex = _DataControl.ProjectorInfo.GetGroupInfo(groupIndex).ParentGroupIndex;
            } while (!string.IsNullOrEmpty(groupIndex));
        }

        private void MakeScheduleListView()
        {
            List<string> indexList = new List<string>();
            EnuTreeKind treeKind = ClsBRIRORENMisc.GetTreeKind(_TreeIndex);
            // Keyword and brightness-control nodes use only their own index; any other tree kind
            // leaves the list empty.
            switch (treeKind)
            {
                case EnuTreeKind.GROUP:
                case EnuTreeKind.GROUP_ROOT:
                    MakeIndexList(_TreeIndex, ref indexList, true);
                    break;
                case EnuTreeKind.KEYWORD:
                    indexList.Add(_TreeIndex);
                    break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    indexList.Add(_TreeIndex);
                    break;
                case EnuTreeKind.PROJECTOR:
                    MakeIndexList(_TreeIndex, ref indexList, false);
                    break;
            }

            foreach (ScheduleInfo scheduleInfo in _DataControl.Schedule.GetScheduleInfoListBySettingIndex(indexList))
            {
                AddScheduleList(scheduleInfo);
            }
        }

        /// <summary>
        /// Only edit and delete are toggled; the add button is never disabled here, and its limit
        /// is checked on click instead.
        /// </summary>
        private void SetEnable(bool enabled)
        {
            Button_EditSchedule.Enabled = enabled;
            Button_EditSchedule.BackColor = enabled ? Color.Black : SystemColors.Control;
            Button_EditSchedule.ForeColor = enabled ? Color.White : Color.DimGray;
            Button_DeleteSchedule.Enabled = enabled;
            Button_DeleteSchedule.BackColor = enabled ? Color.Black : SystemColors.Control;
            Button_DeleteSchedule.ForeColor = enabled ? Color.White : Color.DimGray;
        }

        private void DataGridView_ScheduleSetting_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once, so the cell's Value is updated right away rather
            // than when the cell loses focus.
            if (DataGridView_ScheduleSetting.IsCurrentCellDirty)
            {
                DataGridView_ScheduleSetting.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}

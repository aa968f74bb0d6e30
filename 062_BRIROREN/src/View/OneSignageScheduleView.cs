using BRIROREN.Resource;
using SignageDataManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.View
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
    public class OneSignageScheduleView : UserControl
    {
        /// <summary>
        /// This is the caller's own list object, not a copy; it is null after Clear.
        /// </summary>
        private List<ScheduleInfo> _scheduleList;
        /// <summary>
        /// It is created only when a non-empty list is bound, and SetAllCheck relies on that.
        /// </summary>
        private BindingSource _bindingSource;
        /// <summary>
        /// The five columns are built once and the same instances are added again on every SetKind
        /// call.
        /// </summary>
        private DataGridViewCheckBoxColumn _colSelect;
        private DataGridViewTextBoxColumn _colDay;
        private DataGridViewTextBoxColumn _colWeek;
        private DataGridViewTextBoxColumn _colProjectorName;
        private DataGridViewTextBoxColumn _colSchedule;
        private System.ComponentModel.IContainer components = null;
        private BRIROREN.Controls.SignageScheduleDataGridView _dgvSchedule;

        /// <summary>
        /// Raised when a cell in the Selected column changes and whenever the grid is cleared.
        /// </summary>
        public event EventHandler CheckBoxCheckedChanged;
        private void onCheckBoxCheckedChanged(EventArgs e)
        {
            if (this.CheckBoxCheckedChanged != null)
            {
                this.CheckBoxCheckedChanged(this, e);
            }
        }

        public OneSignageScheduleView()
        {
            // Order matters: the grid must exist before columns are built, and the columns must
            // exist before their header texts are set. No column is shown until SetKind runs.
            InitializeComponent();
            this.initColumnsProperty();
            // Without this, binding would add a column for each public property of ScheduleInfo.
            _dgvSchedule.AutoGenerateColumns = false;
            setLocalizeString();
        }

        private void setLocalizeString()
        {
            // Each header text is the string returned by ClsZendaRa.GetString for its key.
            _colSelect.HeaderText = ClsZendaRa.GetString("OneSignageScheduleView.Select");
            _colDay.HeaderText = ClsZendaRa.GetString("OneSignageScheduleView.Day");
            _colWeek.HeaderText = ClsZendaRa.GetString("OneSignageScheduleView.Week");
            _colProjectorName.HeaderText = ClsZendaRa.GetString("OneSignageScheduleView.ProjectorName");
            _colSchedule.HeaderText = ClsZendaRa.GetString("OneSignageScheduleView.Schedule");
        }

        private void initColumnsProperty()
        {
            _colSelect = new DataGridViewCheckBoxColumn();
            // CellValueChanged finds this column by the name "Selected". DataPropertyName binds
            // each column to the ScheduleInfo member of the same name.
            _colSelect.Name = "Selected";
            _colSelect.DataPropertyName = "Selected";
            _colSelect.ReadOnly = false;
            _colSelect.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colSelect.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colSelect.MinimumWidth = 50;
            _colSelect.Width = 50;
            _colDay = new DataGridViewTextBoxColumn();
            _colDay.Name = "Day";
            _colDay.DataPropertyName = "Day";
            _colDay.ReadOnly = true;
            _colDay.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colDay.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colDay.MinimumWidth = 100;
            _colDay.Width = 100;
            _colWeek = new DataGridViewTextBoxColumn();
            _colWeek.Name = "WeekDay";
            _colWeek.DataPropertyName = "WeekDay";
            _colWeek.ReadOnly = true;
            _colWeek.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colWeek.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colWeek.MinimumWidth = 100;
            _colWeek.Width = 100;
            _colProjectorName = new DataGridViewTextBoxColumn();
            _colProjectorName.Name = "ProjectorName";
            _colProjectorName.DataPropertyName = "ProjectorName";
            _colProjectorName.ReadOnly = true;
            _colProjectorName.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colProjectorName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colProjectorName.MinimumWidth = 100;
            _colProjectorName.Width = 100;
            _colSchedule = new DataGridViewTextBoxColumn();
            _colSchedule.Name = "Schedule";
            _colSchedule.DataPropertyName = "Schedule";
            _colSchedule.ReadOnly = true;
            _colSchedule.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Schedule is the only Fill column, so it takes the width left over by the fixed-width
            // columns.
            _colSchedule.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _colSchedule.MinimumWidth = 100;
            _colSchedule.Width = 100;
        }

        private void setColumns(ProccessKind processkind, ScheduleKind schedulekind)
        {
            // Clearing first is needed because a column instance can belong to only one grid at a
            // time, so re-adding the same instances would fail.
            _dgvSchedule.Columns.Clear();
            switch (schedulekind)
            {
                // Day shows the date column; Week or any other value shows the weekday column.
                case ScheduleKind.Day:
                    _dgvSchedule.Columns.AddRange(new DataGridViewColumn[] { _colSelect, _colDay, _colProjectorName, _colSchedule });
                    break;
                case ScheduleKind.Week:
                default:
                    _dgvSchedule.Columns.AddRange(new DataGridViewColumn[] { _colSelect, _colWeek, _colProjectorName, _colSchedule });
                    break;
            }
            // The projector name column is kept only for Delete. For example, SetKind(Delete, Day)
            // gives Selected, Day, ProjectorName, Schedule, while any other process kind gives the
            // three columns without ProjectorName.
            if (processkind != ProccessKind.Delete)
            {
                _dgvSchedule.Columns.Remove(_colProjectorName);
            }
        }

        public void SetKind(ProccessKind processkind, ScheduleKind schedulekind)
        {
            setColumns(processkind, schedulekind);
        }

        public void Clear()
        {
            // This empties the list the caller passed in before the reference is dropped.
            if (this._scheduleList != null)
            {
                this._scheduleList.Clear();
                this._scheduleList = null;
            }
            // Invoke waits for the UI thread, so the grid is already cleared when Clear returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.clearInvoke();
                }));
            }
            else
            {
                this.clearInvoke();
            }
        }

        private void clearInvoke()
        {
            // The grid is unbound first because the rows of a bound grid cannot be cleared
            // directly.
            _dgvSchedule.DataSource = null;
            _dgvSchedule.Rows.Clear();
            // Owners are told that nothing is selected anymore.
            this.onCheckBoxCheckedChanged(EventArgs.Empty);
        }

        public List<ScheduleInfo> GetSchedule()
        {
            return _scheduleList;
        }

        public void SetSchedule(List<ScheduleInfo> datalist)
        {
            // If datalist is the same list that is already held, Clear empties it, so Count
            // becomes 0 and the grid stays unbound.
            this.Clear();
            this._scheduleList = datalist;
            // On null or empty input the grid stays unbound; the previous binding source's list was
            // just emptied by Clear.
            if (this._scheduleList == null || this._scheduleList.Count == 0)
            {
                return;
            }
            // A new BindingSource is made for each call. With a null data member, the list itself
            // is the data source.
            _bindingSource = new BindingSource(this._scheduleList, null);
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this._dgvSchedule.DataSource = _bindingSource;
                }));
            }
            else
            {
                this._dgvSchedule.DataSource = _bindingSource;
            }
        }

        /// <summary>
        /// 全選択
        /// </summary>
        /// <param name="check">チェック値</param>
        public void SetAllCheck(bool check)
        {
            // Returning here when nothing is bound also ensures that _bindingSource exists at the
            // ResetBindings call.
            if (this._scheduleList == null || this._scheduleList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < this._scheduleList.Count; i++)
            {
                this._scheduleList[i].Selected = check;
            }
            // A List does not report item changes, so the grid re-reads every value here; false
            // means the columns themselves have not changed.
            this._bindingSource.ResetBindings(false);
        }

        private void _dgvSchedule_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell pNow = this._dgvSchedule[e.ColumnIndex, e.RowIndex];
                // Any exception, for example when no "Selected" column is present, is caught and
                // the change is ignored.
                int nColSelect = this._dgvSchedule.Columns["Selected"].Index;
                if (pNow.ColumnIndex == nColSelect)
                {// チェックを変更
                    onCheckBoxCheckedChanged(e);
                }
            }
            catch { }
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
        /// Replaces the cell style objects the grid's constructor set with new ones that add a
        /// font, hides the row headers, turns off the tab stop, and attaches CellValueChanged as
        /// the only grid event handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            this._dgvSchedule = new BRIROREN.Controls.SignageScheduleDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSchedule)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvSchedule
            // 
            this._dgvSchedule.AllowUserToAddRows = false;
            this._dgvSchedule.AllowUserToDeleteRows = false;
            this._dgvSchedule.AllowUserToResizeColumns = false;
            this._dgvSchedule.AllowUserToResizeRows = false;
            this._dgvSchedule.BackgroundColor = Color.FromArgb(38, 38, 38);
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = Color.Black;
            columnHeadersCellStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            columnHeadersCellStyle.ForeColor = Color.White;
            columnHeadersCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            columnHeadersCellStyle.SelectionForeColor = Color.FloralWhite;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this._dgvSchedule.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this._dgvSchedule.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
            defaultCellStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            defaultCellStyle.ForeColor = Color.WhiteSmoke;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            defaultCellStyle.SelectionForeColor = Color.FloralWhite;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this._dgvSchedule.DefaultCellStyle = defaultCellStyle;
            this._dgvSchedule.Dock = DockStyle.Fill;
            this._dgvSchedule.EnableHeadersVisualStyles = false;
            this._dgvSchedule.Location = new Point(0, 0);
            this._dgvSchedule.MultiSelect = false;
            this._dgvSchedule.Name = "_dgvSchedule";
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = SystemColors.Control;
            rowHeadersCellStyle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this._dgvSchedule.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this._dgvSchedule.RowHeadersVisible = false;
            this._dgvSchedule.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._dgvSchedule.RowTemplate.Height = 21;
            this._dgvSchedule.ScrollBars = ScrollBars.Vertical;
            this._dgvSchedule.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._dgvSchedule.ShowCellErrors = false;
            this._dgvSchedule.ShowCellToolTips = false;
            this._dgvSchedule.ShowEditingIcon = false;
            this._dgvSchedule.ShowRowErrors = false;
            this._dgvSchedule.Size = new Size(414, 298);
            this._dgvSchedule.StandardTab = true;
            this._dgvSchedule.TabIndex = 0;
            this._dgvSchedule.TabStop = false;
            this._dgvSchedule.CellValueChanged += new DataGridViewCellEventHandler(this._dgvSchedule_CellValueChanged);
            // 
            // OneSignageScheduleView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(11, 84, 121);
            this.Controls.Add(this._dgvSchedule);
            this.Name = "OneSignageScheduleView";
            this.Size = new Size(414, 298);
            ((System.ComponentModel.ISupportInitialize)(this._dgvSchedule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

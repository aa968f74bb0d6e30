/*
 * Shows a fixed 410 by 198 grid with one row per date and a horizontal bar for its used time,
 * scaled from 0 to 1440 beneath hour labels 0 to 24. Callers assign a DataView to
 * UsedTimeDataView, which marks invalid rows before binding. ScrollingRowIndex reads and restores
 * the scroll position. Mouse enter and leave move focus between the grid and a transparent panel,
 * so the selection frame shows only while the pointer is over the grid.
 */
using Privatra.Windows.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.View
{
    public class TotalUsedTimeView : UserControl
    {
        /// <summary>
        /// The column fields are built in initColumnsProperty, which the constructor calls after
        /// InitializeComponent.
        /// </summary>
        private DataGridViewTextBoxColumn _colDate;
        private DataGridViewBarColumn _colUsedTime;
        private DataGridViewTextBoxColumn _colDummy;
        private Panel _dummyFocusPanel;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._lbl0th = new System.Windows.Forms.Label();
            this._lbl12th = new System.Windows.Forms.Label();
            this._lbl18th = new System.Windows.Forms.Label();
            this._lbl24th = new System.Windows.Forms.Label();
            this._lbl6th = new System.Windows.Forms.Label();
            this._dgvUsedTime = new BRIROREN.Controls.ElectricPowerLogDataGridView();
            this._lbl3th = new System.Windows.Forms.Label();
            this._lbl9th = new System.Windows.Forms.Label();
            this._lbl15th = new System.Windows.Forms.Label();
            this._lbl21th = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._dgvUsedTime)).BeginInit();
            this.SuspendLayout();
            // 
            // _lbl0th
            // 
            this._lbl0th.AutoSize = true;
            this._lbl0th.Location = new System.Drawing.Point(97, 5);
            this._lbl0th.Name = "_lbl0th";
            this._lbl0th.Size = new System.Drawing.Size(11, 12);
            this._lbl0th.TabIndex = 0;
            this._lbl0th.Text = "0";
            // 
            // _lbl12th
            // 
            this._lbl12th.AutoSize = true;
            this._lbl12th.Location = new System.Drawing.Point(234, 5);
            this._lbl12th.Name = "_lbl12th";
            this._lbl12th.Size = new System.Drawing.Size(17, 12);
            this._lbl12th.TabIndex = 0;
            this._lbl12th.Text = "12";
            // 
            // _lbl18th
            // 
            this._lbl18th.AutoSize = true;
            this._lbl18th.Location = new System.Drawing.Point(304, 5);
            this._lbl18th.Name = "_lbl18th";
            this._lbl18th.Size = new System.Drawing.Size(17, 12);
            this._lbl18th.TabIndex = 0;
            this._lbl18th.Text = "18";
            // 
            // _lbl24th
            // 
            this._lbl24th.AutoSize = true;
            this._lbl24th.Location = new System.Drawing.Point(374, 5);
            this._lbl24th.Name = "_lbl24th";
            this._lbl24th.Size = new System.Drawing.Size(17, 12);
            this._lbl24th.TabIndex = 0;
            this._lbl24th.Text = "24";
            // 
            // _lbl6th
            // 
            this._lbl6th.AutoSize = true;
            this._lbl6th.Location = new System.Drawing.Point(167, 5);
            this._lbl6th.Name = "_lbl6th";
            this._lbl6th.Size = new System.Drawing.Size(11, 12);
            this._lbl6th.TabIndex = 0;
            this._lbl6th.Text = "6";
            // 
            // _dgvUsedTime
            // 
            this._dgvUsedTime.AllowUserToAddRows = false;
            this._dgvUsedTime.AllowUserToDeleteRows = false;
            this._dgvUsedTime.AllowUserToResizeColumns = false;
            this._dgvUsedTime.AllowUserToResizeRows = false;
            this._dgvUsedTime.BackgroundColor = System.Drawing.Color.White;
            this._dgvUsedTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvUsedTime.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvUsedTime.DefaultCellStyle = dataGridViewCellStyle1;
            this._dgvUsedTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._dgvUsedTime.EnableHeadersVisualStyles = false;
            this._dgvUsedTime.GridColor = System.Drawing.Color.LightBlue;
            this._dgvUsedTime.Location = new System.Drawing.Point(0, 20);
            this._dgvUsedTime.MultiSelect = false;
            this._dgvUsedTime.Name = "_dgvUsedTime";
            this._dgvUsedTime.ReadOnly = true;
            this._dgvUsedTime.RowHeadersVisible = false;
            this._dgvUsedTime.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._dgvUsedTime.RowTemplate.Height = 25;
            this._dgvUsedTime.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._dgvUsedTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvUsedTime.ShowCellErrors = false;
            this._dgvUsedTime.ShowCellToolTips = false;
            this._dgvUsedTime.ShowEditingIcon = false;
            this._dgvUsedTime.ShowRowErrors = false;
            this._dgvUsedTime.Size = new System.Drawing.Size(410, 178);
            this._dgvUsedTime.StandardTab = true;
            this._dgvUsedTime.TabIndex = 0;
            this._dgvUsedTime.TabStop = false;
            this._dgvUsedTime.MouseLeave += new System.EventHandler(this._dgvUsedTime_MouseLeave);
            this._dgvUsedTime.MouseEnter += new System.EventHandler(this._dgvUsedTime_MouseEnter);
            // 
            // _lbl3th
            // 
            this._lbl3th.AutoSize = true;
            this._lbl3th.Location = new System.Drawing.Point(132, 5);
            this._lbl3th.Name = "_lbl3th";
            this._lbl3th.Size = new System.Drawing.Size(11, 12);
            this._lbl3th.TabIndex = 0;
            this._lbl3th.Text = "3";
            // 
            // _lbl9th
            // 
            this._lbl9th.AutoSize = true;
            this._lbl9th.Location = new System.Drawing.Point(202, 5);
            this._lbl9th.Name = "_lbl9th";
            this._lbl9th.Size = new System.Drawing.Size(11, 12);
            this._lbl9th.TabIndex = 0;
            this._lbl9th.Text = "9";
            // 
            // _lbl15th
            // 
            this._lbl15th.AutoSize = true;
            this._lbl15th.Location = new System.Drawing.Point(269, 5);
            this._lbl15th.Name = "_lbl15th";
            this._lbl15th.Size = new System.Drawing.Size(17, 12);
            this._lbl15th.TabIndex = 0;
            this._lbl15th.Text = "15";
            // 
            // _lbl21th
            // 
            this._lbl21th.AutoSize = true;
            this._lbl21th.Location = new System.Drawing.Point(339, 5);
            this._lbl21th.Name = "_lbl21th";
            this._lbl21th.Size = new System.Drawing.Size(17, 12);
            this._lbl21th.TabIndex = 0;
            this._lbl21th.Text = "21";
            // 
            // TotalUsedTimeView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._lbl21th);
            this.Controls.Add(this._lbl15th);
            this.Controls.Add(this._lbl9th);
            this.Controls.Add(this._lbl3th);
            this.Controls.Add(this._lbl6th);
            this.Controls.Add(this._lbl24th);
            this.Controls.Add(this._lbl18th);
            this.Controls.Add(this._lbl12th);
            this.Controls.Add(this._lbl0th);
            this.Controls.Add(this._dgvUsedTime);
            this.MaximumSize = new System.Drawing.Size(410, 198);
            this.MinimumSize = new System.Drawing.Size(410, 198);
            this.Name = "TotalUsedTimeView";
            this.Size = new System.Drawing.Size(410, 198);
            ((System.ComponentModel.ISupportInitialize)(this._dgvUsedTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private BRIROREN.Controls.ElectricPowerLogDataGridView _dgvUsedTime;
        private System.Windows.Forms.Label _lbl0th;
        private System.Windows.Forms.Label _lbl12th;
        private System.Windows.Forms.Label _lbl18th;
        private System.Windows.Forms.Label _lbl24th;
        private System.Windows.Forms.Label _lbl6th;
        private System.Windows.Forms.Label _lbl3th;
        private System.Windows.Forms.Label _lbl9th;
        private System.Windows.Forms.Label _lbl15th;
        private System.Windows.Forms.Label _lbl21th;

        public DataView UsedTimeDataView
        {
            set
            {
                // Rows are edited in place, so the caller's underlying table also gets the -1
                // values.
                var enable = value;
                for (int i = 0; i < enable.Count; i++)
                {
                    // IsValid must render as "True" or "False"; any other text, DBNull included,
                    // makes Boolean.Parse throw.
                    if (!Boolean.Parse(enable[i]["IsValid"].ToString()))
                    {
                        // -1 is below the bar column's Min of 0, and that column's OutOfRangeText
                        // is empty.
                        enable[i]["UsedTime"] = -1;
                    }
                }
                _dgvUsedTime.DataSource = enable;
            }
        }

        public int ScrollingRowIndex
        {
            get { return _dgvUsedTime.FirstDisplayedScrollingRowIndex; }
            set
            {
                // With no rows there is nothing to scroll to, so the value is ignored.
                if (_dgvUsedTime.Rows.Count == 0)
                {
                    return;
                }

                // Negative values match none of the branches and leave the scroll position
                // unchanged.
                if (value == 0)
                {
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = _dgvUsedTime.Rows.Count - 1; // 一番下にした後
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = 0;                           // 一番上にスキップすると一番上になる
                }
                else if (_dgvUsedTime.Rows.Count <= value)
                {
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = 0;                           // 一番上にした後
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = _dgvUsedTime.Rows.Count - 1; // 一番下にすると一番下になる
                }
                else if (0 < value && value < _dgvUsedTime.Rows.Count)
                {
                    // For example, with 10 rows and value 5, the grid first goes to row 0 and then
                    // to row 5, as in the other two branches.
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = 0;
                    _dgvUsedTime.FirstDisplayedScrollingRowIndex = value;
                }
            }
        }

        public TotalUsedTimeView()
        {
            InitializeComponent();

            // 自動生成は行わない
            initColumnsProperty();
            // This is set before any DataSource is assigned, so binding shows only the three
            // columns added below.
            _dgvUsedTime.AutoGenerateColumns = false;
            // The widths are 100 + 280 + 27 = 407, which fits the 410-wide grid. The bar column
            // starts near x 100, level with the "0" label at x 97.
            _dgvUsedTime.Columns.AddRange(
                new DataGridViewColumn[] { _colDate, _colUsedTime, _colDummy });


            // 見た目上の選択枠を非表示にするためバーチャル非フォーカスパネルを設けます。
            // マウスがデータグリッドビュー上にあるときはデータグリッドにフォーカスが当たるようにし（見た目上は選択枠付）
            // マウスがデータグリッドビューの外に出たときはこのパネルにフォーカスを当てます（見た目上は選択枠なし）
            _dummyFocusPanel = new Panel();
            _dummyFocusPanel.BackColor = Color.Transparent;
            // The panel keeps its default size and position; it exists only to take focus.
            this.Controls.Add(_dummyFocusPanel);
        }

        private void initColumnsProperty()
        {
            _colDate = new DataGridViewTextBoxColumn();
            _colDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colDate.Name = "Date";
            _colDate.DataPropertyName = "Date";
            _colDate.ReadOnly = true;
            _colDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colDate.Width = 100;

            _colUsedTime = new DataGridViewBarColumn();
            _colUsedTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _colUsedTime.Name = "UsedTime";
            _colUsedTime.DataPropertyName = "UsedTime";
            _colUsedTime.ReadOnly = true;
            _colUsedTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colUsedTime.Width = 280;
            // Rows set to -1 fall outside Min and Max and show this empty text instead of a bar.
            _colUsedTime.OutOfRangeText = "";
            _colUsedTime.Min = 0;
            _colUsedTime.Max = 1440;
            _colUsedTime.BarBrush = new SolidBrush(Color.DodgerBlue);

            _colDummy = new DataGridViewTextBoxColumn();
            _colDummy.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // No DataPropertyName is set, so this column stays blank and only pads the row to the
            // grid width.
            _colDummy.Name = "Dummy";
            _colDummy.ReadOnly = true;
            _colDummy.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colDummy.Width = 27;

        }

        private void _dgvUsedTime_MouseEnter(object sender, EventArgs e)
        {
            // The Focused check avoids refocusing a grid that already has focus.
            if (!_dgvUsedTime.Focused)
            {
                _dgvUsedTime.Focus();
            }
        }

        private void _dgvUsedTime_MouseLeave(object sender, EventArgs e)
        {
            if (_dgvUsedTime.Focused)
            {
                // Focus leaves only when the grid holds it, so focus elsewhere in the form is not
                // taken.
                _dummyFocusPanel.Focus();
            }
        }
    }
}

/*
 * Sets up a grid for schedule lists with a dark colour scheme, one full-row selection at a time,
 * fixed column and row sizes, and no adding or deleting of rows by the user. All of this is done
 * in the constructor, so every instance starts with the same look. Adding rows, removing rows and
 * scrolling each run the base handling first and then one shared background colour step, so the
 * colouring always sees the grid's updated rows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// DataGridView コントロールを定義します。
    /// </summary>
    public class SignageScheduleDataGridView : System.Windows.Forms.DataGridView
    {

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SignageScheduleDataGridView()
            : base()
        {
            // The grid stays editable so that a column left writable, such as a checkbox column,
            // can be edited; each column sets its own read-only state.
            this.ReadOnly = false;
            // Together with FullRowSelect below, at most one whole row is selected at a time.
            this.MultiSelect = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            // Header height grows to fit the text, and header wrapping is turned on further down,
            // so long header text wraps onto extra lines instead of being cut off.
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RowTemplate.Height = 21;
            // There is no horizontal bar, so columns wider than the control cannot be scrolled
            // into view.
            this.ScrollBars = ScrollBars.Vertical;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Dock = DockStyle.Fill;
            this.BackgroundColor = Color.FromArgb(38, 38, 38);
            // Tab moves focus to the next control instead of the next cell.
            this.StandardTab = true;
            this.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            this.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
            // Selected header cells use the same colours as selected body cells below.
            this.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            this.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.FloralWhite;
            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
            this.DefaultCellStyle.BackColor = Color.FromArgb(29, 29, 29);
            this.DefaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
            this.DefaultCellStyle.SelectionForeColor = Color.FloralWhite;
            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            // Error icons, the editing icon and cell tooltips are all hidden.
            this.ShowRowErrors = false;
            this.ShowEditingIcon = false;
            this.ShowCellErrors = false;
            this.ShowCellToolTips = false;
            // Row headers keep the system colours instead of the dark scheme.
            this.RowHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.RowHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RowHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.RowHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.RowHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Rows can only come from code or data binding.
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;

            this.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
            this.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            this.BackgroundColor = Color.FromArgb(38, 38, 38);
        }

        /// <summary>
        /// 行への要素の追加が発生したときに発生します。
        /// </summary>
        /// <param name="e">イベントのデータ。</param>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // The base call comes first so that the new rows exist, and RowsAdded subscribers have
            // run, before the colours are updated.
            base.OnRowsAdded(e);
            this.updateBackColors();
        }
        /// <summary>
        /// 行削除の発生時に発生します。
        /// </summary>
        /// <param name="e">イベントのデータ。</param>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            // The base handling runs first, then the colours are updated for the rows that remain.
            base.OnRowsRemoved(e);
            this.updateBackColors();
        }
        /// <summary>
        /// 水平スクロール バーのスクロール時に発生します。
        /// </summary>
        /// <param name="e">イベントのデータ。</param>
        protected override void OnScroll(ScrollEventArgs e)
        {
            // The colours are updated after every scroll, once the base scroll handling is done.
            base.OnScroll(e);
            this.updateBackColors();
        }
        /// <summary>
        /// 背景色変更
        /// </summary>
        private void updateBackColors()
        {
        }


    }
}

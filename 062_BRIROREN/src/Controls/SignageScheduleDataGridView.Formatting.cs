/*
 * A DataGridView with a fixed look set up in InitializeComponent, which also attaches the two
 * event handlers. Data cells are painted without a focus rectangle. CellFormatting turns a bound
 * row's "Day" and "WeekDay" values into display text. A dirty cell is committed at once, so edits
 * such as a combo box choice reach the bound item without leaving the cell.
 */
using SignageDataManager;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// Signageスケジュール用データグリッドビュークラス
    /// </summary>
    public class SignageScheduleDataGridView : DataGridView
    {
        #region コンストラクタ

        private System.ComponentModel.IContainer components;

        public SignageScheduleDataGridView() :
            base()
        {
            InitializeComponent();
        }

        #endregion

        #region オーバーライド関数

        /// <summary>
        /// セル描画イベント。
        /// セルのフォーカス枠を描画しないようにする
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have a row or column index of -1 and keep the default painting.
            if ((0 <= e.ColumnIndex) && (0 <= e.RowIndex))
            {
                //フォーカス枠を除いた部分を描画
                DataGridViewPaintParts parts = (e.PaintParts & ~DataGridViewPaintParts.Focus);
                e.Paint(e.ClipBounds, parts);
                // Handled stops the default painting, which would draw the focus rectangle again.
                e.Handled = true;
            }
        }

        #endregion

        #region データグリッドビューイベント

        /// <summary>
        /// エントリの書式が指定されたときに発生します。
        /// </summary>
        private void SignageDayScheduleDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column header row has index -1 and no bound item.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = ((DataGridView)sender).Rows[e.RowIndex];

            // Both casts are tried; a row whose item is neither type is left unformatted.
            ScheduleInfoDateTime info = row.DataBoundItem as ScheduleInfoDateTime;
            if (info != null)
            {
                if (this.Columns[e.ColumnIndex].Name.Equals("Day"))
                {
                    // ToShortDateString follows the current culture's short date format.
                    e.Value = info.Day.ToShortDateString();
                }
            }

            ScheduleInfoWeekDay info2 = row.DataBoundItem as ScheduleInfoWeekDay;
            if (info2 != null)
            {
                if (this.Columns[e.ColumnIndex].Name.Equals("WeekDay"))
                {
                    // The text is a resource looked up by a key built from the WeekDay name: a
                    // WeekDay whose ToString gives Monday uses "ScheduleInfoWeekDay.Monday".
                    e.Value = BRIROREN.Resource.ClsZendaRa.GetString(string.Format("ScheduleInfoWeekDay.{0}", info2.WeekDay.ToString()));
                }
            }
        }

        /// <summary>
        /// セル変更後に呼ばれるイベント。
        /// コンボボックス変更した際にコミットし、変更内容を反映する。
        /// </summary>
        /// <param name="sender">イベント発火元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SignageDayScheduleDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing on the dirty event pushes the new value to the bound item right away,
            // instead of when the current cell changes.
            if (IsCurrentCellDirty)
            {
                // 編集されたセルをコミット
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナでのコントロールのデザイン時に使用するメソッド
        /// コードエディタでの記述を変更しないこと。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SignageScheduleDataGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(109)))), ((int)(((byte)(154)))));
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(101)))), ((int)(((byte)(142)))));
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DefaultCellStyle = dataGridViewCellStyle2;
            this.EnableHeadersVisualStyles = false;
            this.MultiSelect = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.RowHeadersVisible = false;
            this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RowTemplate.Height = 21;
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ShowCellErrors = false;
            this.ShowCellToolTips = false;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;
            this.StandardTab = true;
            this.TabStop = false;
            this.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.SignageDayScheduleDataGridView_CellFormatting);
            this.CurrentCellDirtyStateChanged += new System.EventHandler(this.SignageDayScheduleDataGridView_CurrentCellDirtyStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lays out the schedule list dialog: a read-only, single-selection, full-row grid with six text
 * columns, Prev, Next and Close buttons, and a page label, in a dark fixed-size window. It also
 * wires the Load, FormClosing and click handlers. Column headers are left empty here and filled in
 * at run time.
 */
namespace BRIROREN
{
    partial class FrmScheduleList
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here, and only on an explicit
            // dispose; the base form then releases the rest.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DataGridView_AllScheduleList = new System.Windows.Forms.DataGridView();
            this.Column_ProjectorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_SetPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Command1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Command2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Command3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Button_Close = new System.Windows.Forms.Button();
            this.Button_Prev = new System.Windows.Forms.Button();
            this.Button_Next = new System.Windows.Forms.Button();
            this.Label_ListPageInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_AllScheduleList)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView_AllScheduleList
            // 
            this.DataGridView_AllScheduleList.AllowUserToAddRows = false;
            this.DataGridView_AllScheduleList.AllowUserToDeleteRows = false;
            this.DataGridView_AllScheduleList.AllowUserToResizeRows = false;
            this.DataGridView_AllScheduleList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_AllScheduleList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_AllScheduleList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DataGridView_AllScheduleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_AllScheduleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ProjectorName,
            this.Column_SetPosition,
            this.Column_Date,
            this.Column_Command1,
            this.Column_Command2,
            this.Column_Command3});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_AllScheduleList.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataGridView_AllScheduleList.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataGridView_AllScheduleList.EnableHeadersVisualStyles = false;
            this.DataGridView_AllScheduleList.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_AllScheduleList.MultiSelect = false;
            this.DataGridView_AllScheduleList.Name = "DataGridView_AllScheduleList";
            this.DataGridView_AllScheduleList.ReadOnly = true;
            this.DataGridView_AllScheduleList.RowHeadersVisible = false;
            this.DataGridView_AllScheduleList.RowTemplate.Height = 21;
            this.DataGridView_AllScheduleList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_AllScheduleList.Size = new System.Drawing.Size(659, 331);
            this.DataGridView_AllScheduleList.StandardTab = true;
            this.DataGridView_AllScheduleList.TabIndex = 0;
            // 
            // Column_ProjectorName
            // 
            this.Column_ProjectorName.HeaderText = "";
            this.Column_ProjectorName.Name = "Column_ProjectorName";
            this.Column_ProjectorName.ReadOnly = true;
            // 
            // Column_SetPosition
            // 
            this.Column_SetPosition.HeaderText = "";
            this.Column_SetPosition.Name = "Column_SetPosition";
            this.Column_SetPosition.ReadOnly = true;
            // 
            // Column_Date
            // 
            this.Column_Date.HeaderText = "";
            this.Column_Date.Name = "Column_Date";
            this.Column_Date.ReadOnly = true;
            // 
            // Column_Command1
            // 
            this.Column_Command1.HeaderText = "";
            this.Column_Command1.Name = "Column_Command1";
            this.Column_Command1.ReadOnly = true;
            // 
            // Column_Command2
            // 
            this.Column_Command2.HeaderText = "";
            this.Column_Command2.Name = "Column_Command2";
            this.Column_Command2.ReadOnly = true;
            // 
            // Column_Command3
            // 
            this.Column_Command3.HeaderText = "";
            this.Column_Command3.Name = "Column_Command3";
            this.Column_Command3.ReadOnly = true;
            // 
            // Button_Close
            // 
            this.Button_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Button_Close.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
            this.Button_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_Close.ForeColor = System.Drawing.Color.White;
            this.Button_Close.Location = new System.Drawing.Point(562, 345);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(75, 23);
            this.Button_Close.TabIndex = 2;
            this.Button_Close.UseVisualStyleBackColor = false;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // Button_Prev
            // 
            this.Button_Prev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Button_Prev.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
            this.Button_Prev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Prev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_Prev.ForeColor = System.Drawing.Color.White;
            this.Button_Prev.Location = new System.Drawing.Point(47, 341);
            this.Button_Prev.Name = "Button_Prev";
            this.Button_Prev.Size = new System.Drawing.Size(75, 23);
            this.Button_Prev.TabIndex = 0;
            this.Button_Prev.UseVisualStyleBackColor = false;
            this.Button_Prev.Click += new System.EventHandler(this.Button_Prev_Click);
            // 
            // Button_Next
            // 
            this.Button_Next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Button_Next.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
            this.Button_Next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Next.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_Next.ForeColor = System.Drawing.Color.White;
            this.Button_Next.Location = new System.Drawing.Point(140, 341);
            this.Button_Next.Name = "Button_Next";
            this.Button_Next.Size = new System.Drawing.Size(75, 23);
            this.Button_Next.TabIndex = 1;
            this.Button_Next.UseVisualStyleBackColor = false;
            this.Button_Next.Click += new System.EventHandler(this.Button_Next_Click);
            // 
            // Label_ListPageInfo
            // 
            this.Label_ListPageInfo.AutoSize = true;
            this.Label_ListPageInfo.ForeColor = System.Drawing.Color.White;
            this.Label_ListPageInfo.Location = new System.Drawing.Point(314, 346);
            this.Label_ListPageInfo.Name = "Label_ListPageInfo";
            this.Label_ListPageInfo.Size = new System.Drawing.Size(0, 13);
            this.Label_ListPageInfo.TabIndex = 8;
            // 
            // FrmScheduleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(659, 378);
            this.Controls.Add(this.Label_ListPageInfo);
            this.Controls.Add(this.Button_Next);
            this.Controls.Add(this.Button_Prev);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.DataGridView_AllScheduleList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScheduleList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmScheduleList_FormClosing);
            this.Load += new System.EventHandler(this.FrmScheduleList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_AllScheduleList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The code-behind uses these fields to fill rows, page through projectors and localize
        /// captions.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView_AllScheduleList;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.Button Button_Prev;
        private System.Windows.Forms.Button Button_Next;
        private System.Windows.Forms.Label Label_ListPageInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ProjectorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_SetPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Command1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Command2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Command3;
    }
}

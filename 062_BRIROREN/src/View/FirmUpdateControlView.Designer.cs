namespace BRIROREN.View
{
    partial class FirmUpdateControlView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BRIROREN.Controls.ColoredBorderPanel _gbxFirmUpdateList;
        private System.Windows.Forms.DataGridView DataGridView_ModelList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ModelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FirmUpdateTool;
        private System.Windows.Forms.DataGridViewButtonColumn Column_Select;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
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
            this._gbxFirmUpdateList = new BRIROREN.Controls.ColoredBorderPanel();
            this.DataGridView_ModelList = new System.Windows.Forms.DataGridView();
            this.Column_ModelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_FirmUpdateTool = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Select = new System.Windows.Forms.DataGridViewButtonColumn();
            this._gbxFirmUpdateList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_ModelList)).BeginInit();
            this.SuspendLayout();
            // 
            // _gbxFirmUpdateList
            // 
            this._gbxFirmUpdateList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxFirmUpdateList.BorderVisible = true;
            this._gbxFirmUpdateList.Controls.Add(this.DataGridView_ModelList);
            this._gbxFirmUpdateList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxFirmUpdateList.Location = new System.Drawing.Point(8, 8);
            this._gbxFirmUpdateList.Name = "_gbxFirmUpdateList";
            this._gbxFirmUpdateList.Size = new System.Drawing.Size(780, 480);
            this._gbxFirmUpdateList.TabIndex = 0;
            this._gbxFirmUpdateList.Text = "ふぁーむあっぷでーとりすと";
            // 
            // DataGridView_ModelList
            // 
            this.DataGridView_ModelList.AllowUserToAddRows = false;
            this.DataGridView_ModelList.AllowUserToDeleteRows = false;
            this.DataGridView_ModelList.AllowUserToResizeRows = false;
            this.DataGridView_ModelList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_ModelList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_ModelList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_ModelList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_ModelList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_ModelList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_ModelList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_ModelList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ModelName,
            this.Column_FirmUpdateTool,
            this.Column_Select});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_ModelList.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_ModelList.EnableHeadersVisualStyles = false;
            this.DataGridView_ModelList.Location = new System.Drawing.Point(47, 36);
            this.DataGridView_ModelList.MultiSelect = false;
            this.DataGridView_ModelList.Name = "DataGridView_ModelList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_ModelList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_ModelList.RowHeadersVisible = false;
            this.DataGridView_ModelList.RowTemplate.Height = 21;
            this.DataGridView_ModelList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_ModelList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_ModelList.Size = new System.Drawing.Size(690, 410);
            this.DataGridView_ModelList.TabIndex = 2;
            this.DataGridView_ModelList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_ModelList_CellContentClick);
            // 
            // Column_ModelName
            // 
            this.Column_ModelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_ModelName.FillWeight = 80F;
            this.Column_ModelName.HeaderText = "";
            this.Column_ModelName.Name = "Column_ModelName";
            this.Column_ModelName.ReadOnly = true;
            // 
            // Column_FirmUpdateTool
            // 
            this.Column_FirmUpdateTool.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_FirmUpdateTool.FillWeight = 200F;
            this.Column_FirmUpdateTool.HeaderText = "";
            this.Column_FirmUpdateTool.Name = "Column_FirmUpdateTool";
            this.Column_FirmUpdateTool.ReadOnly = true;
            // 
            // Column_Select
            // 
            this.Column_Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Select.FillWeight = 70F;
            this.Column_Select.HeaderText = "";
            this.Column_Select.Name = "Column_Select";
            // 
            // FirmUpdateControlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this._gbxFirmUpdateList);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FirmUpdateControlView";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.FirmUpdateControlView_Load);
            this._gbxFirmUpdateList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_ModelList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

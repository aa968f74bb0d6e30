namespace BRIROREN.Property
{
    partial class FrmPropertyAutoRegistrationNotSetPassword
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new System.Windows.Forms.Button();
            this.DataGridView_NotSetPasswordList = new System.Windows.Forms.DataGridView();
            this.Column_IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_WEB = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Label_NotSetPasswordList = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_NotSetPasswordList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(200, 379);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // DataGridView_NotSetPasswordList
            // 
            this.DataGridView_NotSetPasswordList.AllowUserToAddRows = false;
            this.DataGridView_NotSetPasswordList.AllowUserToDeleteRows = false;
            this.DataGridView_NotSetPasswordList.AllowUserToResizeRows = false;
            this.DataGridView_NotSetPasswordList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_NotSetPasswordList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_NotSetPasswordList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_NotSetPasswordList.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.DataGridView_NotSetPasswordList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            headerCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            headerCellStyle.ForeColor = System.Drawing.Color.White;
            headerCellStyle.SelectionBackColor = System.Drawing.Color.Black;
            headerCellStyle.SelectionForeColor = System.Drawing.Color.White;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_NotSetPasswordList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.DataGridView_NotSetPasswordList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_NotSetPasswordList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_IPAddress,
            this.Column_WEB});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.Black;
            defaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            defaultCellStyle.ForeColor = System.Drawing.Color.White;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FloralWhite;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_NotSetPasswordList.DefaultCellStyle = defaultCellStyle;
            this.DataGridView_NotSetPasswordList.EnableHeadersVisualStyles = false;
            this.DataGridView_NotSetPasswordList.Location = new System.Drawing.Point(28, 43);
            this.DataGridView_NotSetPasswordList.MultiSelect = false;
            this.DataGridView_NotSetPasswordList.Name = "DataGridView_NotSetPasswordList";
            this.DataGridView_NotSetPasswordList.RowHeadersVisible = false;
            this.DataGridView_NotSetPasswordList.RowTemplate.Height = 21;
            this.DataGridView_NotSetPasswordList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_NotSetPasswordList.Size = new System.Drawing.Size(292, 313);
            this.DataGridView_NotSetPasswordList.TabIndex = 1;
            this.DataGridView_NotSetPasswordList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_NotSetPasswordList_CellContentClick);
            // 
            // Column_IPAddress
            // 
            this.Column_IPAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_IPAddress.FillWeight = 150F;
            this.Column_IPAddress.HeaderText = "";
            this.Column_IPAddress.MaxInputLength = 20;
            this.Column_IPAddress.Name = "Column_IPAddress";
            this.Column_IPAddress.ReadOnly = true;
            this.Column_IPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_WEB
            // 
            this.Column_WEB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_WEB.FillWeight = 91.47878F;
            this.Column_WEB.HeaderText = "";
            this.Column_WEB.Name = "Column_WEB";
            this.Column_WEB.Text = "WEB";
            this.Column_WEB.UseColumnTextForButtonValue = true;
            // 
            // Label_NotSetPasswordList
            // 
            this.Label_NotSetPasswordList.AutoSize = true;
            this.Label_NotSetPasswordList.ForeColor = System.Drawing.Color.White;
            this.Label_NotSetPasswordList.Location = new System.Drawing.Point(25, 18);
            this.Label_NotSetPasswordList.Name = "Label_NotSetPasswordList";
            this.Label_NotSetPasswordList.Size = new System.Drawing.Size(86, 13);
            this.Label_NotSetPasswordList.TabIndex = 2;
            this.Label_NotSetPasswordList.Text = "みせっていりすと";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 150F;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewButtonColumn1.FillWeight = 50F;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dataGridViewButtonColumn1.HeaderText = "";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Text = "URL";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            // 
            // FrmPropertyAutoRegistrationNotSetPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 432);
            this.Controls.Add(this.Label_NotSetPasswordList);
            this.Controls.Add(this.DataGridView_NotSetPasswordList);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyAutoRegistrationNotSetPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmPropertyAutoRegistrationNotSetPassword";
            this.Load += new System.EventHandler(this.FrmPropertyAutoRegistrationNotSetPassword_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_NotSetPasswordList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView DataGridView_NotSetPasswordList;
        private System.Windows.Forms.Label Label_NotSetPasswordList;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IPAddress;
        private System.Windows.Forms.DataGridViewButtonColumn Column_WEB;
    }
}

namespace BRIROREN.View
{
    partial class CUKProjectListView
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this._gbxCUKProjectList = new BRIROREN.Controls.ColoredBorderPanel();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.rbtnRecalib = new System.Windows.Forms.RadioButton();
            this.rbtnCheckMisalgnment = new System.Windows.Forms.RadioButton();
            this.lblMode = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cbxGeoEdgeBlending = new System.Windows.Forms.CheckBox();
            this.cbxColorMatching = new System.Windows.Forms.CheckBox();
            this.cbxWhiteBalance = new System.Windows.Forms.CheckBox();
            this.cbxBlackLevel = new System.Windows.Forms.CheckBox();
            this.cbxAutoFocus = new System.Windows.Forms.CheckBox();
            this.DataGridView_ProjectList = new System.Windows.Forms.DataGridView();
            this.Column_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_LastResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_LastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._gbxCUKProjectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_ProjectList)).BeginInit();
            this.SuspendLayout();
            // 
            // _gbxCUKProjectList
            // 
            this._gbxCUKProjectList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gbxCUKProjectList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxCUKProjectList.BorderVisible = true;
            this._gbxCUKProjectList.Controls.Add(this.lblSeperator);
            this._gbxCUKProjectList.Controls.Add(this.rbtnRecalib);
            this._gbxCUKProjectList.Controls.Add(this.rbtnCheckMisalgnment);
            this._gbxCUKProjectList.Controls.Add(this.lblMode);
            this._gbxCUKProjectList.Controls.Add(this.lblType);
            this._gbxCUKProjectList.Controls.Add(this.cbxGeoEdgeBlending);
            this._gbxCUKProjectList.Controls.Add(this.cbxColorMatching);
            this._gbxCUKProjectList.Controls.Add(this.cbxWhiteBalance);
            this._gbxCUKProjectList.Controls.Add(this.cbxBlackLevel);
            this._gbxCUKProjectList.Controls.Add(this.cbxAutoFocus);
            this._gbxCUKProjectList.Controls.Add(this.DataGridView_ProjectList);
            this._gbxCUKProjectList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxCUKProjectList.ForeColor = System.Drawing.Color.White;
            this._gbxCUKProjectList.Location = new System.Drawing.Point(5, 5);
            this._gbxCUKProjectList.Name = "_gbxCUKProjectList";
            this._gbxCUKProjectList.Size = new System.Drawing.Size(740, 340);
            this._gbxCUKProjectList.TabIndex = 0;
            this._gbxCUKProjectList.Text = "ProjectList";
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeperator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblSeperator.Location = new System.Drawing.Point(50, 232);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(640, 1);
            this.lblSeperator.TabIndex = 14;
            this.lblSeperator.Visible = false;
            // 
            // rbtnRecalib
            // 
            this.rbtnRecalib.Location = new System.Drawing.Point(344, 252);
            this.rbtnRecalib.Name = "rbtnRecalib";
            this.rbtnRecalib.Size = new System.Drawing.Size(130, 17);
            this.rbtnRecalib.TabIndex = 13;
            this.rbtnRecalib.Text = "Recalibration";
            this.rbtnRecalib.UseVisualStyleBackColor = true;
            this.rbtnRecalib.Visible = false;
            // 
            // rbtnCheckMisalgnment
            // 
            this.rbtnCheckMisalgnment.Checked = true;
            this.rbtnCheckMisalgnment.Location = new System.Drawing.Point(166, 252);
            this.rbtnCheckMisalgnment.Name = "rbtnCheckMisalgnment";
            this.rbtnCheckMisalgnment.Size = new System.Drawing.Size(146, 17);
            this.rbtnCheckMisalgnment.TabIndex = 12;
            this.rbtnCheckMisalgnment.TabStop = true;
            this.rbtnCheckMisalgnment.Text = "CheckMisalgnment";
            this.rbtnCheckMisalgnment.UseVisualStyleBackColor = true;
            this.rbtnCheckMisalgnment.Visible = false;
            // 
            // lblMode
            // 
            this.lblMode.Location = new System.Drawing.Point(39, 254);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(121, 16);
            this.lblMode.TabIndex = 9;
            this.lblMode.Text = "Mode";
            this.lblMode.Visible = false;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(39, 286);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(121, 16);
            this.lblType.TabIndex = 8;
            this.lblType.Text = "Adjustment Type";
            this.lblType.Visible = false;
            // 
            // cbxGeoEdgeBlending
            // 
            this.cbxGeoEdgeBlending.Location = new System.Drawing.Point(166, 285);
            this.cbxGeoEdgeBlending.Name = "cbxGeoEdgeBlending";
            this.cbxGeoEdgeBlending.Size = new System.Drawing.Size(180, 17);
            this.cbxGeoEdgeBlending.TabIndex = 7;
            this.cbxGeoEdgeBlending.Text = "Geometry && Edge Blending";
            this.cbxGeoEdgeBlending.UseVisualStyleBackColor = true;
            this.cbxGeoEdgeBlending.Visible = false;
            // 
            // cbxColorMatching
            // 
            this.cbxColorMatching.Location = new System.Drawing.Point(344, 285);
            this.cbxColorMatching.Name = "cbxColorMatching";
            this.cbxColorMatching.Size = new System.Drawing.Size(120, 17);
            this.cbxColorMatching.TabIndex = 6;
            this.cbxColorMatching.Text = "Color Matching";
            this.cbxColorMatching.UseVisualStyleBackColor = true;
            this.cbxColorMatching.Visible = false;
            // 
            // cbxWhiteBalance
            // 
            this.cbxWhiteBalance.Location = new System.Drawing.Point(166, 308);
            this.cbxWhiteBalance.Name = "cbxWhiteBalance";
            this.cbxWhiteBalance.Size = new System.Drawing.Size(120, 17);
            this.cbxWhiteBalance.TabIndex = 5;
            this.cbxWhiteBalance.Text = "White Balance";
            this.cbxWhiteBalance.UseVisualStyleBackColor = true;
            this.cbxWhiteBalance.Visible = false;
            // 
            // cbxBlackLevel
            // 
            this.cbxBlackLevel.Location = new System.Drawing.Point(344, 308);
            this.cbxBlackLevel.Name = "cbxBlackLevel";
            this.cbxBlackLevel.Size = new System.Drawing.Size(120, 17);
            this.cbxBlackLevel.TabIndex = 4;
            this.cbxBlackLevel.Text = "Black Level";
            this.cbxBlackLevel.UseVisualStyleBackColor = true;
            this.cbxBlackLevel.Visible = false;
            // 
            // cbxAutoFocus
            // 
            this.cbxAutoFocus.Location = new System.Drawing.Point(522, 308);
            this.cbxAutoFocus.Name = "cbxAutoFocus";
            this.cbxAutoFocus.Size = new System.Drawing.Size(86, 17);
            this.cbxAutoFocus.TabIndex = 3;
            this.cbxAutoFocus.Text = "Focus";
            this.cbxAutoFocus.UseVisualStyleBackColor = true;
            this.cbxAutoFocus.Visible = false;
            // 
            // DataGridView_ProjectList
            // 
            this.DataGridView_ProjectList.AllowUserToAddRows = false;
            this.DataGridView_ProjectList.AllowUserToDeleteRows = false;
            this.DataGridView_ProjectList.AllowUserToResizeRows = false;
            this.DataGridView_ProjectList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_ProjectList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_ProjectList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_ProjectList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_ProjectList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_ProjectList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_ProjectList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_ProjectList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Select,
            this.Column_ProjectName,
            this.Column_LastResult,
            this.Column_LastTime});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_ProjectList.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_ProjectList.EnableHeadersVisualStyles = false;
            this.DataGridView_ProjectList.Location = new System.Drawing.Point(40, 36);
            this.DataGridView_ProjectList.MultiSelect = false;
            this.DataGridView_ProjectList.Name = "DataGridView_ProjectList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_ProjectList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_ProjectList.RowHeadersVisible = false;
            this.DataGridView_ProjectList.RowTemplate.Height = 21;
            this.DataGridView_ProjectList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_ProjectList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_ProjectList.Size = new System.Drawing.Size(660, 190);
            this.DataGridView_ProjectList.StandardTab = true;
            this.DataGridView_ProjectList.TabIndex = 2;
            this.DataGridView_ProjectList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_ProjectList_CellClick);
            this.DataGridView_ProjectList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_ProjectList_CellContentClick);
            this.DataGridView_ProjectList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_ProjectList_CellDoubleClick);
            // 
            // Column_Select
            // 
            this.Column_Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Select.FillWeight = 25F;
            this.Column_Select.HeaderText = "";
            this.Column_Select.Name = "Column_Select";
            this.Column_Select.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Select.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column_ProjectName
            // 
            this.Column_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_ProjectName.HeaderText = "";
            this.Column_ProjectName.Name = "Column_ProjectName";
            this.Column_ProjectName.ReadOnly = true;
            // 
            // Column_LastResult
            // 
            this.Column_LastResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_LastResult.FillWeight = 60F;
            this.Column_LastResult.HeaderText = "";
            this.Column_LastResult.Name = "Column_LastResult";
            this.Column_LastResult.ReadOnly = true;
            // 
            // Column_LastTime
            // 
            this.Column_LastTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_LastTime.FillWeight = 60F;
            this.Column_LastTime.HeaderText = "";
            this.Column_LastTime.Name = "Column_LastTime";
            this.Column_LastTime.ReadOnly = true;
            // 
            // CUKProjectListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this._gbxCUKProjectList);
            this.Name = "CUKProjectListView";
            this.Size = new System.Drawing.Size(750, 350);
            this.Load += new System.EventHandler(this.CUKProjectListView_Load);
            this._gbxCUKProjectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_ProjectList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BRIROREN.Controls.ColoredBorderPanel _gbxCUKProjectList;
        private System.Windows.Forms.DataGridView DataGridView_ProjectList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ProjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_LastResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_LastTime;
        private System.Windows.Forms.CheckBox cbxGeoEdgeBlending;
        private System.Windows.Forms.CheckBox cbxColorMatching;
        private System.Windows.Forms.CheckBox cbxWhiteBalance;
        private System.Windows.Forms.CheckBox cbxBlackLevel;
        private System.Windows.Forms.CheckBox cbxAutoFocus;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.RadioButton rbtnRecalib;
        private System.Windows.Forms.RadioButton rbtnCheckMisalgnment;
        private System.Windows.Forms.Label lblSeperator;
    }
}

namespace BRIROREN.Window
{
    partial class LicenseSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.pnlRequestCode = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.txtRequestCode = new System.Windows.Forms.TextBox();
            this.pnlCurrentLicenseStatus = new BRIROREN.Controls.ColoredBorderPanel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.dgvPreLicense = new System.Windows.Forms.DataGridView();
            this.Column_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_StartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_EndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnReload = new System.Windows.Forms.Button();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblLicenseType = new System.Windows.Forms.Label();
            this.lblPreLicense = new System.Windows.Forms.Label();
            this.lblStatusTitle = new System.Windows.Forms.Label();
            this.lblEndDateTitle = new System.Windows.Forms.Label();
            this.lblLicenseTypeTitle = new System.Windows.Forms.Label();
            this.lblStartDateTitle = new System.Windows.Forms.Label();
            this.pnlLicenseSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this.pnlInputCode = new BRIROREN.Controls.ColoredBorderPanel();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.dtpInputEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpInputStartDate = new System.Windows.Forms.DateTimePicker();
            this.cmbInputType = new System.Windows.Forms.ComboBox();
            this.lblActivationCodeTitle = new System.Windows.Forms.Label();
            this.lblInputEndDate = new System.Windows.Forms.Label();
            this.lblStep1Title = new System.Windows.Forms.Label();
            this.lblInputStateDate = new System.Windows.Forms.Label();
            this.btnInputCode = new System.Windows.Forms.Button();
            this.lblInputTypeTitle = new System.Windows.Forms.Label();
            this.lblInputCodeSep = new System.Windows.Forms.Label();
            this.lblStep2Title = new System.Windows.Forms.Label();
            this.pnlFileImport = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnFileImport = new System.Windows.Forms.Button();
            this.pnlRequestCode.SuspendLayout();
            this.pnlCurrentLicenseStatus.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreLicense)).BeginInit();
            this.pnlLicenseSetting.SuspendLayout();
            this.pnlInputCode.SuspendLayout();
            this.pnlFileImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(709, 390);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeperator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblSeperator.Location = new System.Drawing.Point(19, 378);
            this.lblSeperator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(810, 1);
            this.lblSeperator.TabIndex = 0;
            // 
            // pnlRequestCode
            // 
            this.pnlRequestCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pnlRequestCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlRequestCode.BorderVisible = true;
            this.pnlRequestCode.Controls.Add(this.btnCopy);
            this.pnlRequestCode.Controls.Add(this.txtRequestCode);
            this.pnlRequestCode.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlRequestCode.ForeColor = System.Drawing.Color.White;
            this.pnlRequestCode.Location = new System.Drawing.Point(19, 10);
            this.pnlRequestCode.Name = "pnlRequestCode";
            this.pnlRequestCode.Size = new System.Drawing.Size(450, 72);
            this.pnlRequestCode.TabIndex = 10;
            this.pnlRequestCode.Text = "Request Code";
            // 
            // btnCopy
            // 
            this.btnCopy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnCopy.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCopy.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnCopy.ForeColor = System.Drawing.Color.White;
            this.btnCopy.Location = new System.Drawing.Point(320, 25);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(120, 28);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // txtRequestCode
            // 
            this.txtRequestCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.txtRequestCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRequestCode.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.txtRequestCode.ForeColor = System.Drawing.Color.White;
            this.txtRequestCode.Location = new System.Drawing.Point(15, 30);
            this.txtRequestCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtRequestCode.Name = "txtRequestCode";
            this.txtRequestCode.ReadOnly = true;
            this.txtRequestCode.Size = new System.Drawing.Size(263, 20);
            this.txtRequestCode.TabIndex = 0;
            // 
            // pnlCurrentLicenseStatus
            // 
            this.pnlCurrentLicenseStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pnlCurrentLicenseStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlCurrentLicenseStatus.BorderVisible = true;
            this.pnlCurrentLicenseStatus.Controls.Add(this.pnlStatus);
            this.pnlCurrentLicenseStatus.Controls.Add(this.dgvPreLicense);
            this.pnlCurrentLicenseStatus.Controls.Add(this.btnReload);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblEndDate);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblStartDate);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblLicenseType);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblPreLicense);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblStatusTitle);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblEndDateTitle);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblLicenseTypeTitle);
            this.pnlCurrentLicenseStatus.Controls.Add(this.lblStartDateTitle);
            this.pnlCurrentLicenseStatus.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlCurrentLicenseStatus.ForeColor = System.Drawing.Color.White;
            this.pnlCurrentLicenseStatus.Location = new System.Drawing.Point(19, 88);
            this.pnlCurrentLicenseStatus.Name = "pnlCurrentLicenseStatus";
            this.pnlCurrentLicenseStatus.Size = new System.Drawing.Size(450, 276);
            this.pnlCurrentLicenseStatus.TabIndex = 20;
            this.pnlCurrentLicenseStatus.Text = "Current License Status";
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackgroundImage = global::BRIROREN.Properties.Resources.Active;
            this.pnlStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Location = new System.Drawing.Point(107, 29);
            this.pnlStatus.Margin = new System.Windows.Forms.Padding(2);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(60, 17);
            this.pnlStatus.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(60, 17);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Active";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvPreLicense
            // 
            this.dgvPreLicense.AllowUserToAddRows = false;
            this.dgvPreLicense.AllowUserToDeleteRows = false;
            this.dgvPreLicense.AllowUserToResizeColumns = false;
            this.dgvPreLicense.AllowUserToResizeRows = false;
            this.dgvPreLicense.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPreLicense.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPreLicense.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dgvPreLicense.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.DimGray;
            headerStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            headerStyle.ForeColor = System.Drawing.Color.White;
            headerStyle.SelectionBackColor = System.Drawing.Color.DimGray;
            headerStyle.SelectionForeColor = System.Drawing.Color.White;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPreLicense.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvPreLicense.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreLicense.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Type,
            this.ColumnMode,
            this.Column_StartDate,
            this.Column_EndDate});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            cellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            cellStyle.ForeColor = System.Drawing.Color.White;
            cellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            cellStyle.SelectionForeColor = System.Drawing.Color.White;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreLicense.DefaultCellStyle = cellStyle;
            this.dgvPreLicense.EnableHeadersVisualStyles = false;
            this.dgvPreLicense.Location = new System.Drawing.Point(8, 169);
            this.dgvPreLicense.Margin = new System.Windows.Forms.Padding(2);
            this.dgvPreLicense.MultiSelect = false;
            this.dgvPreLicense.Name = "dgvPreLicense";
            this.dgvPreLicense.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.Color.Black;
            rowHeaderStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            rowHeaderStyle.ForeColor = System.Drawing.Color.White;
            rowHeaderStyle.SelectionBackColor = System.Drawing.Color.Black;
            rowHeaderStyle.SelectionForeColor = System.Drawing.Color.White;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPreLicense.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvPreLicense.RowHeadersVisible = false;
            this.dgvPreLicense.RowHeadersWidth = 51;
            this.dgvPreLicense.RowTemplate.Height = 21;
            this.dgvPreLicense.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPreLicense.ShowCellToolTips = false;
            this.dgvPreLicense.Size = new System.Drawing.Size(435, 99);
            this.dgvPreLicense.TabIndex = 10;
            // 
            // Column_Type
            // 
            this.Column_Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Type.FillWeight = 20F;
            this.Column_Type.HeaderText = "Type";
            this.Column_Type.MinimumWidth = 6;
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.ReadOnly = true;
            // 
            // ColumnMode
            // 
            this.ColumnMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnMode.FillWeight = 20F;
            this.ColumnMode.HeaderText = "Status";
            this.ColumnMode.MinimumWidth = 6;
            this.ColumnMode.Name = "ColumnMode";
            this.ColumnMode.ReadOnly = true;
            // 
            // Column_StartDate
            // 
            this.Column_StartDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_StartDate.FillWeight = 50F;
            this.Column_StartDate.HeaderText = "Start Date";
            this.Column_StartDate.MinimumWidth = 6;
            this.Column_StartDate.Name = "Column_StartDate";
            this.Column_StartDate.ReadOnly = true;
            // 
            // Column_EndDate
            // 
            this.Column_EndDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_EndDate.FillWeight = 50F;
            this.Column_EndDate.HeaderText = "End Date";
            this.Column_EndDate.MinimumWidth = 6;
            this.Column_EndDate.Name = "Column_EndDate";
            this.Column_EndDate.ReadOnly = true;
            // 
            // btnReload
            // 
            this.btnReload.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnReload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnReload.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnReload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnReload.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnReload.ForeColor = System.Drawing.Color.White;
            this.btnReload.Location = new System.Drawing.Point(322, 24);
            this.btnReload.Margin = new System.Windows.Forms.Padding(2);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(120, 28);
            this.btnReload.TabIndex = 11;
            this.btnReload.Text = "Refresh";
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblEndDate.ForeColor = System.Drawing.Color.White;
            this.lblEndDate.Location = new System.Drawing.Point(112, 115);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(135, 13);
            this.lblEndDate.TabIndex = 8;
            this.lblEndDate.Text = "----/--/-- HH:mm:ss";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStartDate.ForeColor = System.Drawing.Color.White;
            this.lblStartDate.Location = new System.Drawing.Point(112, 87);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(135, 13);
            this.lblStartDate.TabIndex = 6;
            this.lblStartDate.Text = "----/--/-- HH:mm:ss";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.AutoSize = true;
            this.lblLicenseType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblLicenseType.ForeColor = System.Drawing.Color.White;
            this.lblLicenseType.Location = new System.Drawing.Point(112, 59);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new System.Drawing.Size(35, 13);
            this.lblLicenseType.TabIndex = 4;
            this.lblLicenseType.Text = "----";
            this.lblLicenseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreLicense
            // 
            this.lblPreLicense.AutoSize = true;
            this.lblPreLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lblPreLicense.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblPreLicense.ForeColor = System.Drawing.Color.White;
            this.lblPreLicense.Location = new System.Drawing.Point(10, 150);
            this.lblPreLicense.Name = "lblPreLicense";
            this.lblPreLicense.Size = new System.Drawing.Size(123, 13);
            this.lblPreLicense.TabIndex = 9;
            this.lblPreLicense.Text = "Registration License";
            this.lblPreLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusTitle
            // 
            this.lblStatusTitle.AutoSize = true;
            this.lblStatusTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStatusTitle.ForeColor = System.Drawing.Color.White;
            this.lblStatusTitle.Location = new System.Drawing.Point(10, 30);
            this.lblStatusTitle.Name = "lblStatusTitle";
            this.lblStatusTitle.Size = new System.Drawing.Size(44, 13);
            this.lblStatusTitle.TabIndex = 1;
            this.lblStatusTitle.Text = "Status";
            this.lblStatusTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEndDateTitle
            // 
            this.lblEndDateTitle.AutoSize = true;
            this.lblEndDateTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lblEndDateTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblEndDateTitle.ForeColor = System.Drawing.Color.White;
            this.lblEndDateTitle.Location = new System.Drawing.Point(10, 114);
            this.lblEndDateTitle.Name = "lblEndDateTitle";
            this.lblEndDateTitle.Size = new System.Drawing.Size(57, 13);
            this.lblEndDateTitle.TabIndex = 7;
            this.lblEndDateTitle.Text = "End Date";
            this.lblEndDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLicenseTypeTitle
            // 
            this.lblLicenseTypeTitle.AutoSize = true;
            this.lblLicenseTypeTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblLicenseTypeTitle.ForeColor = System.Drawing.Color.White;
            this.lblLicenseTypeTitle.Location = new System.Drawing.Point(10, 58);
            this.lblLicenseTypeTitle.Name = "lblLicenseTypeTitle";
            this.lblLicenseTypeTitle.Size = new System.Drawing.Size(34, 13);
            this.lblLicenseTypeTitle.TabIndex = 3;
            this.lblLicenseTypeTitle.Text = "Type";
            this.lblLicenseTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDateTitle
            // 
            this.lblStartDateTitle.AutoSize = true;
            this.lblStartDateTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lblStartDateTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStartDateTitle.ForeColor = System.Drawing.Color.White;
            this.lblStartDateTitle.Location = new System.Drawing.Point(10, 86);
            this.lblStartDateTitle.Name = "lblStartDateTitle";
            this.lblStartDateTitle.Size = new System.Drawing.Size(66, 13);
            this.lblStartDateTitle.TabIndex = 5;
            this.lblStartDateTitle.Text = "Start Date";
            this.lblStartDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLicenseSetting
            // 
            this.pnlLicenseSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pnlLicenseSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlLicenseSetting.BorderVisible = true;
            this.pnlLicenseSetting.Controls.Add(this.pnlInputCode);
            this.pnlLicenseSetting.Controls.Add(this.pnlFileImport);
            this.pnlLicenseSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlLicenseSetting.ForeColor = System.Drawing.Color.White;
            this.pnlLicenseSetting.Location = new System.Drawing.Point(480, 10);
            this.pnlLicenseSetting.Name = "pnlLicenseSetting";
            this.pnlLicenseSetting.Size = new System.Drawing.Size(345, 354);
            this.pnlLicenseSetting.TabIndex = 30;
            this.pnlLicenseSetting.Text = "Request Code";
            // 
            // pnlInputCode
            // 
            this.pnlInputCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pnlInputCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlInputCode.BorderVisible = true;
            this.pnlInputCode.Controls.Add(this.txtActivationCode);
            this.pnlInputCode.Controls.Add(this.dtpInputEndDate);
            this.pnlInputCode.Controls.Add(this.dtpInputStartDate);
            this.pnlInputCode.Controls.Add(this.cmbInputType);
            this.pnlInputCode.Controls.Add(this.lblActivationCodeTitle);
            this.pnlInputCode.Controls.Add(this.lblInputEndDate);
            this.pnlInputCode.Controls.Add(this.lblStep1Title);
            this.pnlInputCode.Controls.Add(this.lblInputStateDate);
            this.pnlInputCode.Controls.Add(this.btnInputCode);
            this.pnlInputCode.Controls.Add(this.lblInputTypeTitle);
            this.pnlInputCode.Controls.Add(this.lblInputCodeSep);
            this.pnlInputCode.Controls.Add(this.lblStep2Title);
            this.pnlInputCode.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlInputCode.ForeColor = System.Drawing.Color.White;
            this.pnlInputCode.Location = new System.Drawing.Point(8, 90);
            this.pnlInputCode.Name = "pnlInputCode";
            this.pnlInputCode.Size = new System.Drawing.Size(330, 255);
            this.pnlInputCode.TabIndex = 11;
            this.pnlInputCode.Text = "Manual Activation";
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtActivationCode.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.txtActivationCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtActivationCode.Location = new System.Drawing.Point(155, 180);
            this.txtActivationCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtActivationCode.MaxLength = 8;
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(166, 20);
            this.txtActivationCode.TabIndex = 12;
            // 
            // dtpInputEndDate
            // 
            this.dtpInputEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpInputEndDate.CalendarFont = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.dtpInputEndDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.dtpInputEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInputEndDate.Location = new System.Drawing.Point(155, 112);
            this.dtpInputEndDate.Margin = new System.Windows.Forms.Padding(2);
            this.dtpInputEndDate.MinDate = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
            this.dtpInputEndDate.Name = "dtpInputEndDate";
            this.dtpInputEndDate.Size = new System.Drawing.Size(166, 20);
            this.dtpInputEndDate.TabIndex = 11;
            this.dtpInputEndDate.ValueChanged += new System.EventHandler(this.dtpInputEndDate_ValueChanged);
            this.dtpInputEndDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtDate_KeyPress);
            // 
            // dtpInputStartDate
            // 
            this.dtpInputStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpInputStartDate.CalendarFont = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.dtpInputStartDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.dtpInputStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInputStartDate.Location = new System.Drawing.Point(155, 80);
            this.dtpInputStartDate.Margin = new System.Windows.Forms.Padding(2);
            this.dtpInputStartDate.MinDate = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
            this.dtpInputStartDate.Name = "dtpInputStartDate";
            this.dtpInputStartDate.Size = new System.Drawing.Size(166, 20);
            this.dtpInputStartDate.TabIndex = 10;
            this.dtpInputStartDate.ValueChanged += new System.EventHandler(this.dtpInputStartDate_ValueChanged);
            this.dtpInputStartDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtDate_KeyPress);
            // 
            // cmbInputType
            // 
            this.cmbInputType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.cmbInputType.FormattingEnabled = true;
            this.cmbInputType.Location = new System.Drawing.Point(155, 48);
            this.cmbInputType.Margin = new System.Windows.Forms.Padding(2);
            this.cmbInputType.Name = "cmbInputType";
            this.cmbInputType.Size = new System.Drawing.Size(166, 21);
            this.cmbInputType.TabIndex = 9;
            // 
            // lblActivationCodeTitle
            // 
            this.lblActivationCodeTitle.AutoSize = true;
            this.lblActivationCodeTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblActivationCodeTitle.ForeColor = System.Drawing.Color.White;
            this.lblActivationCodeTitle.Location = new System.Drawing.Point(15, 183);
            this.lblActivationCodeTitle.Name = "lblActivationCodeTitle";
            this.lblActivationCodeTitle.Size = new System.Drawing.Size(95, 13);
            this.lblActivationCodeTitle.TabIndex = 8;
            this.lblActivationCodeTitle.Text = "Activation code";
            this.lblActivationCodeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputEndDate
            // 
            this.lblInputEndDate.AutoSize = true;
            this.lblInputEndDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblInputEndDate.ForeColor = System.Drawing.Color.White;
            this.lblInputEndDate.Location = new System.Drawing.Point(15, 115);
            this.lblInputEndDate.Name = "lblInputEndDate";
            this.lblInputEndDate.Size = new System.Drawing.Size(57, 13);
            this.lblInputEndDate.TabIndex = 7;
            this.lblInputEndDate.Text = "End Date";
            this.lblInputEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStep1Title
            // 
            this.lblStep1Title.AutoSize = true;
            this.lblStep1Title.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStep1Title.ForeColor = System.Drawing.Color.White;
            this.lblStep1Title.Location = new System.Drawing.Point(11, 23);
            this.lblStep1Title.Name = "lblStep1Title";
            this.lblStep1Title.Size = new System.Drawing.Size(234, 13);
            this.lblStep1Title.TabIndex = 3;
            this.lblStep1Title.Text = "Step1:Please select license information.";
            this.lblStep1Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputStateDate
            // 
            this.lblInputStateDate.AutoSize = true;
            this.lblInputStateDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblInputStateDate.ForeColor = System.Drawing.Color.White;
            this.lblInputStateDate.Location = new System.Drawing.Point(15, 83);
            this.lblInputStateDate.Name = "lblInputStateDate";
            this.lblInputStateDate.Size = new System.Drawing.Size(66, 13);
            this.lblInputStateDate.TabIndex = 6;
            this.lblInputStateDate.Text = "Start Date";
            this.lblInputStateDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnInputCode
            // 
            this.btnInputCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInputCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnInputCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnInputCode.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnInputCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInputCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInputCode.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnInputCode.ForeColor = System.Drawing.Color.White;
            this.btnInputCode.Location = new System.Drawing.Point(200, 215);
            this.btnInputCode.Margin = new System.Windows.Forms.Padding(2);
            this.btnInputCode.Name = "btnInputCode";
            this.btnInputCode.Size = new System.Drawing.Size(120, 28);
            this.btnInputCode.TabIndex = 1;
            this.btnInputCode.Text = "Add";
            this.btnInputCode.UseVisualStyleBackColor = false;
            this.btnInputCode.Click += new System.EventHandler(this.btnInputCode_Click);
            // 
            // lblInputTypeTitle
            // 
            this.lblInputTypeTitle.AutoSize = true;
            this.lblInputTypeTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblInputTypeTitle.ForeColor = System.Drawing.Color.White;
            this.lblInputTypeTitle.Location = new System.Drawing.Point(15, 51);
            this.lblInputTypeTitle.Name = "lblInputTypeTitle";
            this.lblInputTypeTitle.Size = new System.Drawing.Size(34, 13);
            this.lblInputTypeTitle.TabIndex = 5;
            this.lblInputTypeTitle.Text = "Type";
            this.lblInputTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputCodeSep
            // 
            this.lblInputCodeSep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInputCodeSep.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblInputCodeSep.Location = new System.Drawing.Point(7, 146);
            this.lblInputCodeSep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInputCodeSep.Name = "lblInputCodeSep";
            this.lblInputCodeSep.Size = new System.Drawing.Size(315, 1);
            this.lblInputCodeSep.TabIndex = 2;
            // 
            // lblStep2Title
            // 
            this.lblStep2Title.AutoSize = true;
            this.lblStep2Title.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblStep2Title.ForeColor = System.Drawing.Color.White;
            this.lblStep2Title.Location = new System.Drawing.Point(11, 157);
            this.lblStep2Title.Name = "lblStep2Title";
            this.lblStep2Title.Size = new System.Drawing.Size(205, 13);
            this.lblStep2Title.TabIndex = 4;
            this.lblStep2Title.Text = "Step2:Please input activation code.";
            this.lblStep2Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFileImport
            // 
            this.pnlFileImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pnlFileImport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlFileImport.BorderVisible = true;
            this.pnlFileImport.Controls.Add(this.btnFileImport);
            this.pnlFileImport.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlFileImport.ForeColor = System.Drawing.Color.White;
            this.pnlFileImport.Location = new System.Drawing.Point(8, 18);
            this.pnlFileImport.Name = "pnlFileImport";
            this.pnlFileImport.Size = new System.Drawing.Size(330, 65);
            this.pnlFileImport.TabIndex = 10;
            this.pnlFileImport.Text = "File Activation";
            // 
            // btnFileImport
            // 
            this.btnFileImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFileImport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnFileImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnFileImport.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnFileImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFileImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFileImport.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnFileImport.ForeColor = System.Drawing.Color.White;
            this.btnFileImport.Location = new System.Drawing.Point(170, 25);
            this.btnFileImport.Margin = new System.Windows.Forms.Padding(2);
            this.btnFileImport.Name = "btnFileImport";
            this.btnFileImport.Size = new System.Drawing.Size(150, 28);
            this.btnFileImport.TabIndex = 1;
            this.btnFileImport.Text = "Add File";
            this.btnFileImport.UseVisualStyleBackColor = false;
            this.btnFileImport.Click += new System.EventHandler(this.btnFileImport_Click);
            // 
            // LicenseSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(842, 426);
            this.Controls.Add(this.pnlLicenseSetting);
            this.Controls.Add(this.pnlCurrentLicenseStatus);
            this.Controls.Add(this.pnlRequestCode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSeperator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseSettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LicenseSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.LicenseSettingForm_Load);
            this.pnlRequestCode.ResumeLayout(false);
            this.pnlRequestCode.PerformLayout();
            this.pnlCurrentLicenseStatus.ResumeLayout(false);
            this.pnlCurrentLicenseStatus.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreLicense)).EndInit();
            this.pnlLicenseSetting.ResumeLayout(false);
            this.pnlInputCode.ResumeLayout(false);
            this.pnlInputCode.PerformLayout();
            this.pnlFileImport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblSeperator;
        private BRIROREN.Controls.ColoredBorderPanel pnlRequestCode;
        private System.Windows.Forms.TextBox txtRequestCode;
        private System.Windows.Forms.Button btnCopy;
        private BRIROREN.Controls.ColoredBorderPanel pnlCurrentLicenseStatus;
        private System.Windows.Forms.Label lblStatusTitle;
        private System.Windows.Forms.Label lblStartDateTitle;
        private System.Windows.Forms.Label lblLicenseTypeTitle;
        private System.Windows.Forms.Label lblEndDateTitle;
        private System.Windows.Forms.Label lblPreLicense;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblLicenseType;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.DataGridView dgvPreLicense;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_StartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_EndDate;
        private BRIROREN.Controls.ColoredBorderPanel pnlLicenseSetting;
        private BRIROREN.Controls.ColoredBorderPanel pnlInputCode;
        private System.Windows.Forms.Label lblActivationCodeTitle;
        private System.Windows.Forms.Label lblInputEndDate;
        private System.Windows.Forms.Label lblInputStateDate;
        private System.Windows.Forms.Label lblInputTypeTitle;
        private System.Windows.Forms.Label lblStep2Title;
        private System.Windows.Forms.Label lblStep1Title;
        private System.Windows.Forms.Label lblInputCodeSep;
        private System.Windows.Forms.Button btnInputCode;
        private BRIROREN.Controls.ColoredBorderPanel pnlFileImport;
        private System.Windows.Forms.Button btnFileImport;
        private System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.DateTimePicker dtpInputEndDate;
        private System.Windows.Forms.DateTimePicker dtpInputStartDate;
        private System.Windows.Forms.ComboBox cmbInputType;
        private System.Windows.Forms.Panel pnlStatus;
    }
}

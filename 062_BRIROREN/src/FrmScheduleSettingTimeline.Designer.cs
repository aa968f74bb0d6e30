namespace BRIROREN
{
    partial class FrmScheduleSettingTimeline
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を設定し、マネージ リソースを破棄しない場合は false を設定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateTimeSetting = new System.Windows.Forms.DateTimePicker();
            this.gbxScheduleInfomation = new BRIROREN.Controls.ColoredBorderPanel();
            this.gbxSelectedScheduleInfo = new BRIROREN.Controls.ColoredBorderPanel();
            this.lblSeparator7 = new System.Windows.Forms.Label();
            this.lblSeparator6 = new System.Windows.Forms.Label();
            this.lblSeparator5 = new System.Windows.Forms.Label();
            this.lblSeparator4 = new System.Windows.Forms.Label();
            this.lblSeparator3 = new System.Windows.Forms.Label();
            this.lblCommand3 = new System.Windows.Forms.Label();
            this.lblCommand2 = new System.Windows.Forms.Label();
            this.lblCommand1 = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblHeaderCommand3 = new System.Windows.Forms.Label();
            this.lblHeaderCommand2 = new System.Windows.Forms.Label();
            this.lblHeaderCommand1 = new System.Windows.Forms.Label();
            this.lblHeaderTime = new System.Windows.Forms.Label();
            this.lblHeaderDate = new System.Windows.Forms.Label();
            this.lblHeaderDeviceName = new System.Windows.Forms.Label();
            this.btnScheduleDelete = new System.Windows.Forms.Button();
            this.btnScheduleEdit = new System.Windows.Forms.Button();
            this.dataGridView_ScheduleTimeLine = new System.Windows.Forms.DataGridView();
            this.Column_DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnScheduleAdd = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.tbxScheduleData = new System.Windows.Forms.TextBox();
            this.gbxDateSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this.rbtnEveryDaySetting = new System.Windows.Forms.RadioButton();
            this.rbtnWeekSetting = new System.Windows.Forms.RadioButton();
            this.rbtnTargetDateSetting = new System.Windows.Forms.RadioButton();
            this.gbxScheduleInfomation.SuspendLayout();
            this.gbxSelectedScheduleInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ScheduleTimeLine)).BeginInit();
            this.gbxDateSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(850, 593);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gbxScheduleInfomation
            // 
            this.gbxScheduleInfomation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.gbxScheduleInfomation.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.gbxScheduleInfomation.BorderVisible = true;
            this.gbxScheduleInfomation.Controls.Add(this.gbxSelectedScheduleInfo);
            this.gbxScheduleInfomation.Controls.Add(this.btnScheduleDelete);
            this.gbxScheduleInfomation.Controls.Add(this.btnScheduleEdit);
            this.gbxScheduleInfomation.Controls.Add(this.dataGridView_ScheduleTimeLine);
            this.gbxScheduleInfomation.Controls.Add(this.btnScheduleAdd);
            this.gbxScheduleInfomation.Controls.Add(this.btnPrev);
            this.gbxScheduleInfomation.Controls.Add(this.btnNext);
            this.gbxScheduleInfomation.Controls.Add(this.tbxScheduleData);
            this.gbxScheduleInfomation.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxScheduleInfomation.Location = new System.Drawing.Point(38, 94);
            this.gbxScheduleInfomation.Name = "gbxScheduleInfomation";
            this.gbxScheduleInfomation.Size = new System.Drawing.Size(932, 466);
            this.gbxScheduleInfomation.TabIndex = 8;
            this.gbxScheduleInfomation.Text = "Schedule";
            // 
            // gbxSelectedScheduleInfo
            // 
            this.gbxSelectedScheduleInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbxSelectedScheduleInfo.BorderVisible = true;
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblSeparator7);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblSeparator6);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblSeparator5);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblSeparator4);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblSeparator3);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblCommand3);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblCommand2);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblCommand1);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblTime);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblDate);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblDeviceName);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderCommand3);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderCommand2);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderCommand1);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderTime);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderDate);
            this.gbxSelectedScheduleInfo.Controls.Add(this.lblHeaderDeviceName);
            this.gbxSelectedScheduleInfo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxSelectedScheduleInfo.Location = new System.Drawing.Point(30, 336);
            this.gbxSelectedScheduleInfo.Name = "gbxSelectedScheduleInfo";
            this.gbxSelectedScheduleInfo.Size = new System.Drawing.Size(650, 106);
            this.gbxSelectedScheduleInfo.TabIndex = 15;
            this.gbxSelectedScheduleInfo.Text = "SettingData";
            // 
            // lblSeparator7
            // 
            this.lblSeparator7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator7.Location = new System.Drawing.Point(528, 17);
            this.lblSeparator7.Name = "lblSeparator7";
            this.lblSeparator7.Size = new System.Drawing.Size(1, 65);
            this.lblSeparator7.TabIndex = 33;
            // 
            // lblSeparator6
            // 
            this.lblSeparator6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator6.Location = new System.Drawing.Point(408, 18);
            this.lblSeparator6.Name = "lblSeparator6";
            this.lblSeparator6.Size = new System.Drawing.Size(1, 65);
            this.lblSeparator6.TabIndex = 32;
            // 
            // lblSeparator5
            // 
            this.lblSeparator5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator5.Location = new System.Drawing.Point(288, 17);
            this.lblSeparator5.Name = "lblSeparator5";
            this.lblSeparator5.Size = new System.Drawing.Size(1, 65);
            this.lblSeparator5.TabIndex = 31;
            // 
            // lblSeparator4
            // 
            this.lblSeparator4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator4.Location = new System.Drawing.Point(198, 16);
            this.lblSeparator4.Name = "lblSeparator4";
            this.lblSeparator4.Size = new System.Drawing.Size(1, 65);
            this.lblSeparator4.TabIndex = 30;
            // 
            // lblSeparator3
            // 
            this.lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator3.Location = new System.Drawing.Point(98, 17);
            this.lblSeparator3.Name = "lblSeparator3";
            this.lblSeparator3.Size = new System.Drawing.Size(1, 65);
            this.lblSeparator3.TabIndex = 29;
            // 
            // lblCommand3
            // 
            this.lblCommand3.Location = new System.Drawing.Point(538, 35);
            this.lblCommand3.Name = "lblCommand3";
            this.lblCommand3.Size = new System.Drawing.Size(100, 55);
            this.lblCommand3.TabIndex = 28;
            this.lblCommand3.Text = "---";
            this.lblCommand3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCommand2
            // 
            this.lblCommand2.Location = new System.Drawing.Point(418, 35);
            this.lblCommand2.Name = "lblCommand2";
            this.lblCommand2.Size = new System.Drawing.Size(100, 55);
            this.lblCommand2.TabIndex = 27;
            this.lblCommand2.Text = "---";
            this.lblCommand2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCommand1
            // 
            this.lblCommand1.Location = new System.Drawing.Point(298, 35);
            this.lblCommand1.Name = "lblCommand1";
            this.lblCommand1.Size = new System.Drawing.Size(100, 55);
            this.lblCommand1.TabIndex = 26;
            this.lblCommand1.Text = "---";
            this.lblCommand1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(205, 35);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(70, 55);
            this.lblTime.TabIndex = 25;
            this.lblTime.Text = "---";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(108, 35);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(80, 55);
            this.lblDate.TabIndex = 24;
            this.lblDate.Text = "---";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.Location = new System.Drawing.Point(13, 35);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(80, 55);
            this.lblDeviceName.TabIndex = 23;
            this.lblDeviceName.Text = "---";
            this.lblDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderCommand3
            // 
            this.lblHeaderCommand3.Location = new System.Drawing.Point(538, 20);
            this.lblHeaderCommand3.Name = "lblHeaderCommand3";
            this.lblHeaderCommand3.Size = new System.Drawing.Size(80, 15);
            this.lblHeaderCommand3.TabIndex = 22;
            this.lblHeaderCommand3.Text = "Command3";
            // 
            // lblHeaderCommand2
            // 
            this.lblHeaderCommand2.Location = new System.Drawing.Point(418, 19);
            this.lblHeaderCommand2.Name = "lblHeaderCommand2";
            this.lblHeaderCommand2.Size = new System.Drawing.Size(80, 15);
            this.lblHeaderCommand2.TabIndex = 21;
            this.lblHeaderCommand2.Text = "Command2";
            // 
            // lblHeaderCommand1
            // 
            this.lblHeaderCommand1.Location = new System.Drawing.Point(298, 19);
            this.lblHeaderCommand1.Name = "lblHeaderCommand1";
            this.lblHeaderCommand1.Size = new System.Drawing.Size(80, 15);
            this.lblHeaderCommand1.TabIndex = 20;
            this.lblHeaderCommand1.Text = "Command1";
            // 
            // lblHeaderTime
            // 
            this.lblHeaderTime.Location = new System.Drawing.Point(208, 20);
            this.lblHeaderTime.Name = "lblHeaderTime";
            this.lblHeaderTime.Size = new System.Drawing.Size(70, 15);
            this.lblHeaderTime.TabIndex = 19;
            this.lblHeaderTime.Text = "Time";
            // 
            // lblHeaderDate
            // 
            this.lblHeaderDate.Location = new System.Drawing.Point(108, 20);
            this.lblHeaderDate.Name = "lblHeaderDate";
            this.lblHeaderDate.Size = new System.Drawing.Size(80, 15);
            this.lblHeaderDate.TabIndex = 18;
            this.lblHeaderDate.Text = "Date";
            // 
            // lblHeaderDeviceName
            // 
            this.lblHeaderDeviceName.Location = new System.Drawing.Point(13, 20);
            this.lblHeaderDeviceName.Name = "lblHeaderDeviceName";
            this.lblHeaderDeviceName.Size = new System.Drawing.Size(80, 15);
            this.lblHeaderDeviceName.TabIndex = 17;
            this.lblHeaderDeviceName.Text = "DeviceName";
            // 
            // btnScheduleDelete
            // 
            this.btnScheduleDelete.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnScheduleDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScheduleDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScheduleDelete.Location = new System.Drawing.Point(725, 398);
            this.btnScheduleDelete.Name = "btnScheduleDelete";
            this.btnScheduleDelete.Size = new System.Drawing.Size(178, 28);
            this.btnScheduleDelete.TabIndex = 14;
            this.btnScheduleDelete.Text = "削除";
            this.btnScheduleDelete.UseVisualStyleBackColor = true;
            this.btnScheduleDelete.Click += new System.EventHandler(this.btnScheduleDelete_Click);
            // 
            // btnScheduleEdit
            // 
            this.btnScheduleEdit.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnScheduleEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScheduleEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScheduleEdit.Location = new System.Drawing.Point(725, 348);
            this.btnScheduleEdit.Name = "btnScheduleEdit";
            this.btnScheduleEdit.Size = new System.Drawing.Size(178, 28);
            this.btnScheduleEdit.TabIndex = 13;
            this.btnScheduleEdit.Text = "編集";
            this.btnScheduleEdit.UseVisualStyleBackColor = true;
            this.btnScheduleEdit.Click += new System.EventHandler(this.btnScheduleEdit_Click);
            // 
            // dataGridView_ScheduleTimeLine
            // 
            this.dataGridView_ScheduleTimeLine.AllowUserToAddRows = false;
            this.dataGridView_ScheduleTimeLine.AllowUserToDeleteRows = false;
            this.dataGridView_ScheduleTimeLine.AllowUserToResizeColumns = false;
            this.dataGridView_ScheduleTimeLine.AllowUserToResizeRows = false;
            this.dataGridView_ScheduleTimeLine.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dataGridView_ScheduleTimeLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ScheduleTimeLine.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ScheduleTimeLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ScheduleTimeLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_DeviceName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_ScheduleTimeLine.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_ScheduleTimeLine.GridColor = System.Drawing.Color.White;
            this.dataGridView_ScheduleTimeLine.Location = new System.Drawing.Point(30, 70);
            this.dataGridView_ScheduleTimeLine.MultiSelect = false;
            this.dataGridView_ScheduleTimeLine.Name = "dataGridView_ScheduleTimeLine";
            this.dataGridView_ScheduleTimeLine.ReadOnly = true;
            this.dataGridView_ScheduleTimeLine.RowHeadersVisible = false;
            this.dataGridView_ScheduleTimeLine.RowTemplate.Height = 21;
            this.dataGridView_ScheduleTimeLine.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView_ScheduleTimeLine.Size = new System.Drawing.Size(873, 255);
            this.dataGridView_ScheduleTimeLine.TabIndex = 11;
            this.dataGridView_ScheduleTimeLine.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ScheduleTimeLine_CellClick);
            this.dataGridView_ScheduleTimeLine.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ScheduleTimeLine_CellContentClick);
            // 
            // Column_DeviceName
            // 
            this.Column_DeviceName.HeaderText = "";
            this.Column_DeviceName.Name = "Column_DeviceName";
            this.Column_DeviceName.ReadOnly = true;
            this.Column_DeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnScheduleAdd
            // 
            this.btnScheduleAdd.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnScheduleAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScheduleAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScheduleAdd.Location = new System.Drawing.Point(725, 20);
            this.btnScheduleAdd.Name = "btnScheduleAdd";
            this.btnScheduleAdd.Size = new System.Drawing.Size(178, 28);
            this.btnScheduleAdd.TabIndex = 10;
            this.btnScheduleAdd.Text = "スケジュール追加";
            this.btnScheduleAdd.UseVisualStyleBackColor = true;
            this.btnScheduleAdd.Click += new System.EventHandler(this.btnScheduleAdd_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.White;
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.ForeColor = System.Drawing.Color.Black;
            this.btnPrev.Location = new System.Drawing.Point(30, 27);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(23, 22);
            this.btnPrev.TabIndex = 9;
            this.btnPrev.Text = "<";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.Location = new System.Drawing.Point(236, 27);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tbxScheduleData
            // 
            this.tbxScheduleData.Location = new System.Drawing.Point(50, 28);
            this.tbxScheduleData.Name = "tbxScheduleData";
            this.tbxScheduleData.Size = new System.Drawing.Size(186, 20);
            this.tbxScheduleData.TabIndex = 7;
            this.tbxScheduleData.Text = "2017/04/13";
            this.tbxScheduleData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbxDateSetting
            // 
            this.gbxDateSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.gbxDateSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.gbxDateSetting.BorderVisible = true;
            this.gbxDateSetting.Controls.Add(this.rbtnEveryDaySetting);
            this.gbxDateSetting.Controls.Add(this.rbtnWeekSetting);
            this.gbxDateSetting.Controls.Add(this.rbtnTargetDateSetting);
            this.gbxDateSetting.Controls.Add(this.dateTimeSetting);
            this.gbxDateSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxDateSetting.Location = new System.Drawing.Point(38, 12);
            this.gbxDateSetting.Name = "gbxDateSetting";
            this.gbxDateSetting.Size = new System.Drawing.Size(932, 75);
            this.gbxDateSetting.TabIndex = 5;
            this.gbxDateSetting.Text = "DateSetting";
            // 
            // rbtnEveryDaySetting
            // 
            this.rbtnEveryDaySetting.AutoSize = true;
            this.rbtnEveryDaySetting.Location = new System.Drawing.Point(314, 23);
            this.rbtnEveryDaySetting.Name = "rbtnEveryDaySetting";
            this.rbtnEveryDaySetting.Size = new System.Drawing.Size(51, 17);
            this.rbtnEveryDaySetting.TabIndex = 3;
            this.rbtnEveryDaySetting.TabStop = true;
            this.rbtnEveryDaySetting.Text = "毎日";
            this.rbtnEveryDaySetting.UseVisualStyleBackColor = true;
            this.rbtnEveryDaySetting.CheckedChanged += new System.EventHandler(this.rbtnEveryDaySetting_CheckedChanged);
            // 
            // rbtnWeekSetting
            // 
            this.rbtnWeekSetting.AutoSize = true;
            this.rbtnWeekSetting.Location = new System.Drawing.Point(450, 23);
            this.rbtnWeekSetting.Name = "rbtnWeekSetting";
            this.rbtnWeekSetting.Size = new System.Drawing.Size(51, 17);
            this.rbtnWeekSetting.TabIndex = 2;
            this.rbtnWeekSetting.TabStop = true;
            this.rbtnWeekSetting.Text = "毎週";
            this.rbtnWeekSetting.UseVisualStyleBackColor = true;
            this.rbtnWeekSetting.CheckedChanged += new System.EventHandler(this.rbtnWeekSetting_CheckedChanged);
            // 
            // rbtnTargetDateSetting
            // 
            this.rbtnTargetDateSetting.AutoSize = true;
            this.rbtnTargetDateSetting.Checked = true;
            this.rbtnTargetDateSetting.Location = new System.Drawing.Point(14, 23);
            this.rbtnTargetDateSetting.Name = "rbtnTargetDateSetting";
            this.rbtnTargetDateSetting.Size = new System.Drawing.Size(64, 17);
            this.rbtnTargetDateSetting.TabIndex = 1;
            this.rbtnTargetDateSetting.TabStop = true;
            this.rbtnTargetDateSetting.Text = "指定日";
            this.rbtnTargetDateSetting.UseVisualStyleBackColor = true;
            this.rbtnTargetDateSetting.CheckedChanged += new System.EventHandler(this.rbtnTargetDateSetting_CheckedChanged);
            // 
            // dateTimeSetting
            // 
            this.dateTimeSetting.CustomFormat = "yyyy/MM/dd";
            this.dateTimeSetting.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeSetting.Location = new System.Drawing.Point(136, 23);
            this.dateTimeSetting.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimeSetting.Name = "dateTimeSetting";
            this.dateTimeSetting.Size = new System.Drawing.Size(118, 20);
            this.dateTimeSetting.TabIndex = 0;
            this.dateTimeSetting.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimeSetting.ValueChanged += new System.EventHandler(this.dateTimeSetting_ValueChanged);
            // 
            // FrmScheduleSettingTimeline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(1008, 647);
            this.Controls.Add(this.gbxScheduleInfomation);
            this.Controls.Add(this.gbxDateSetting);
            this.Controls.Add(this.btnCancel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScheduleSettingTimeline";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmScheduleSettingTimeline_Load);
            this.gbxScheduleInfomation.ResumeLayout(false);
            this.gbxScheduleInfomation.PerformLayout();
            this.gbxSelectedScheduleInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ScheduleTimeLine)).EndInit();
            this.gbxDateSetting.ResumeLayout(false);
            this.gbxDateSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimeSetting;
        private System.Windows.Forms.RadioButton rbtnEveryDaySetting;
        private System.Windows.Forms.RadioButton rbtnWeekSetting;
        private System.Windows.Forms.RadioButton rbtnTargetDateSetting;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private BRIROREN.Controls.ColoredBorderPanel gbxDateSetting;
        private BRIROREN.Controls.ColoredBorderPanel gbxScheduleInfomation;
        private System.Windows.Forms.Button btnScheduleDelete;
        private System.Windows.Forms.Button btnScheduleEdit;
        private System.Windows.Forms.DataGridView dataGridView_ScheduleTimeLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_DeviceName;
        private System.Windows.Forms.Button btnScheduleAdd;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TextBox tbxScheduleData;
        private Controls.ColoredBorderPanel gbxSelectedScheduleInfo;
        private System.Windows.Forms.Label lblSeparator7;
        private System.Windows.Forms.Label lblSeparator6;
        private System.Windows.Forms.Label lblSeparator5;
        private System.Windows.Forms.Label lblSeparator4;
        private System.Windows.Forms.Label lblSeparator3;
        private System.Windows.Forms.Label lblCommand3;
        private System.Windows.Forms.Label lblCommand2;
        private System.Windows.Forms.Label lblCommand1;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label lblHeaderCommand3;
        private System.Windows.Forms.Label lblHeaderCommand2;
        private System.Windows.Forms.Label lblHeaderCommand1;
        private System.Windows.Forms.Label lblHeaderTime;
        private System.Windows.Forms.Label lblHeaderDate;
        private System.Windows.Forms.Label lblHeaderDeviceName;
    }
}

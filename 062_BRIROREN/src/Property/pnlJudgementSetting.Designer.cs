namespace BRIROREN.Property
{
    partial class pnlJudgementSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trkBarJudgmentLevel = new System.Windows.Forms.TrackBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblJudgmentInterval = new System.Windows.Forms.Label();
            this.tbxInterval = new System.Windows.Forms.TextBox();
            this.lblMinute = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.pbxP4 = new System.Windows.Forms.PictureBox();
            this.pbxP3 = new System.Windows.Forms.PictureBox();
            this.pbxP2 = new System.Windows.Forms.PictureBox();
            this.pbxP1 = new System.Windows.Forms.PictureBox();
            this.btnImageCapture = new System.Windows.Forms.Button();
            this.pbxImageData = new System.Windows.Forms.PictureBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblLevel7 = new System.Windows.Forms.Label();
            this.lblLevel1 = new System.Windows.Forms.Label();
            this.btnPreviewStartStop = new System.Windows.Forms.Button();
            this.lblPreviewStart = new System.Windows.Forms.Label();
            this.lblPreviewProcess = new System.Windows.Forms.Label();
            this.progressBar_Preview = new System.Windows.Forms.ProgressBar();
            this.lblLevel4 = new System.Windows.Forms.Label();
            this.btnCameraWEB = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnPreviewManualSettings = new System.Windows.Forms.Button();
            this.pnlJudgementLevel = new System.Windows.Forms.Panel();
            this.lblJudgeSetting = new System.Windows.Forms.Label();
            this.pnlJudgementInterval = new System.Windows.Forms.Panel();
            this.pbxImageIntense = new System.Windows.Forms.PictureBox();
            this.pbxImageStandard = new System.Windows.Forms.PictureBox();
            this.pbxImageCalm = new System.Windows.Forms.PictureBox();
            this.lblImageIntense = new System.Windows.Forms.Label();
            this.lblImageStandard = new System.Windows.Forms.Label();
            this.lblImageCalm = new System.Windows.Forms.Label();
            this.pnlJudgementArea = new System.Windows.Forms.Panel();
            this.btnJudgmentArea = new System.Windows.Forms.Button();
            this.lblJudgmentArea = new System.Windows.Forms.Label();
            this.pnlJudgementOption = new System.Windows.Forms.Panel();
            this.lblPopupDetect = new System.Windows.Forms.Label();
            this.cbxPopupDetect = new System.Windows.Forms.CheckBox();
            this.lblPersonDetect = new System.Windows.Forms.Label();
            this.cbxPersonDetect = new System.Windows.Forms.CheckBox();
            this.lblJudgementOption = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarJudgmentLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageData)).BeginInit();
            this.pnlJudgementLevel.SuspendLayout();
            this.pnlJudgementInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageIntense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageCalm)).BeginInit();
            this.pnlJudgementArea.SuspendLayout();
            this.pnlJudgementOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // trkBarJudgmentLevel
            // 
            this.trkBarJudgmentLevel.AutoSize = false;
            this.trkBarJudgmentLevel.LargeChange = 1;
            this.trkBarJudgmentLevel.Location = new System.Drawing.Point(466, 46);
            this.trkBarJudgmentLevel.Maximum = 7;
            this.trkBarJudgmentLevel.Minimum = 1;
            this.trkBarJudgmentLevel.Name = "trkBarJudgmentLevel";
            this.trkBarJudgmentLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkBarJudgmentLevel.Size = new System.Drawing.Size(45, 271);
            this.trkBarJudgmentLevel.TabIndex = 6;
            this.trkBarJudgmentLevel.Value = 4;
            this.trkBarJudgmentLevel.Scroll += new System.EventHandler(this.trkBarJudgmentLevel_Scroll);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(604, 577);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "Set";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(694, 577);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblJudgmentInterval
            // 
            this.lblJudgmentInterval.AutoSize = true;
            this.lblJudgmentInterval.ForeColor = System.Drawing.Color.White;
            this.lblJudgmentInterval.Location = new System.Drawing.Point(18, 16);
            this.lblJudgmentInterval.Name = "lblJudgmentInterval";
            this.lblJudgmentInterval.Size = new System.Drawing.Size(129, 20);
            this.lblJudgmentInterval.TabIndex = 10;
            this.lblJudgmentInterval.Text = "画像判定間隔";
            // 
            // tbxInterval
            // 
            this.tbxInterval.Location = new System.Drawing.Point(248, 12);
            this.tbxInterval.MaxLength = 2;
            this.tbxInterval.Name = "tbxInterval";
            this.tbxInterval.Size = new System.Drawing.Size(37, 27);
            this.tbxInterval.TabIndex = 11;
            this.tbxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxInterval.TextChanged += new System.EventHandler(this.tbxInterval_TextChanged);
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.ForeColor = System.Drawing.Color.White;
            this.lblMinute.Location = new System.Drawing.Point(291, 19);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(89, 20);
            this.lblMinute.TabIndex = 12;
            this.lblMinute.Text = "分（1-10）";
            // 
            // lblLevel
            // 
            this.lblLevel.ForeColor = System.Drawing.Color.White;
            this.lblLevel.Location = new System.Drawing.Point(443, 9);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(130, 35);
            this.lblLevel.TabIndex = 17;
            this.lblLevel.Text = "判定レベル";
            this.lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLevel.UseMnemonic = false;
            // 
            // pbxP4
            // 
            this.pbxP4.BackColor = System.Drawing.Color.Transparent;
            this.pbxP4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxP4.Image = global::BRIROREN.Properties.Resources.point;
            this.pbxP4.Location = new System.Drawing.Point(48, 294);
            this.pbxP4.Name = "pbxP4";
            this.pbxP4.Size = new System.Drawing.Size(12, 12);
            this.pbxP4.TabIndex = 5;
            this.pbxP4.TabStop = false;
            this.pbxP4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxP4_MouseDown);
            this.pbxP4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxP4_MouseMove);
            this.pbxP4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxP4_MouseUp);
            // 
            // pbxP3
            // 
            this.pbxP3.BackColor = System.Drawing.Color.Transparent;
            this.pbxP3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxP3.Image = global::BRIROREN.Properties.Resources.point;
            this.pbxP3.Location = new System.Drawing.Point(399, 294);
            this.pbxP3.Name = "pbxP3";
            this.pbxP3.Size = new System.Drawing.Size(12, 12);
            this.pbxP3.TabIndex = 4;
            this.pbxP3.TabStop = false;
            this.pbxP3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxP3_MouseDown);
            this.pbxP3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxP3_MouseMove);
            this.pbxP3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxP3_MouseUp);
            // 
            // pbxP2
            // 
            this.pbxP2.BackColor = System.Drawing.Color.Transparent;
            this.pbxP2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxP2.Image = global::BRIROREN.Properties.Resources.point;
            this.pbxP2.Location = new System.Drawing.Point(399, 36);
            this.pbxP2.Name = "pbxP2";
            this.pbxP2.Size = new System.Drawing.Size(12, 12);
            this.pbxP2.TabIndex = 3;
            this.pbxP2.TabStop = false;
            this.pbxP2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxP2_MouseDown);
            this.pbxP2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxP2__MouseMove);
            this.pbxP2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxP2__MouseUp);
            // 
            // pbxP1
            // 
            this.pbxP1.BackColor = System.Drawing.Color.Transparent;
            this.pbxP1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxP1.Image = global::BRIROREN.Properties.Resources.point;
            this.pbxP1.Location = new System.Drawing.Point(48, 36);
            this.pbxP1.Name = "pbxP1";
            this.pbxP1.Size = new System.Drawing.Size(12, 12);
            this.pbxP1.TabIndex = 2;
            this.pbxP1.TabStop = false;
            this.pbxP1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxP1_MouseDown);
            this.pbxP1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxP1_MouseMove);
            this.pbxP1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxP1_MouseUp);
            // 
            // btnImageCapture
            // 
            this.btnImageCapture.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnImageCapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImageCapture.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImageCapture.ForeColor = System.Drawing.Color.White;
            this.btnImageCapture.Location = new System.Drawing.Point(26, 328);
            this.btnImageCapture.Name = "btnImageCapture";
            this.btnImageCapture.Size = new System.Drawing.Size(178, 28);
            this.btnImageCapture.TabIndex = 1;
            this.btnImageCapture.Text = "ImageCapture";
            this.btnImageCapture.UseVisualStyleBackColor = true;
            this.btnImageCapture.Click += new System.EventHandler(this.btnImageCapture_Click);
            // 
            // pbxImageData
            // 
            this.pbxImageData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbxImageData.Location = new System.Drawing.Point(26, 21);
            this.pbxImageData.Name = "pbxImageData";
            this.pbxImageData.Size = new System.Drawing.Size(401, 301);
            this.pbxImageData.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxImageData.TabIndex = 0;
            this.pbxImageData.TabStop = false;
            // 
            // lblTop
            // 
            this.lblTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTop.Location = new System.Drawing.Point(24, 20);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(403, 2);
            this.lblTop.TabIndex = 21;
            // 
            // lblBottom
            // 
            this.lblBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBottom.Location = new System.Drawing.Point(24, 322);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(403, 2);
            this.lblBottom.TabIndex = 22;
            // 
            // lblLeft
            // 
            this.lblLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLeft.Location = new System.Drawing.Point(24, 20);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(2, 302);
            this.lblLeft.TabIndex = 23;
            // 
            // lblRight
            // 
            this.lblRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRight.Location = new System.Drawing.Point(427, 20);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(2, 302);
            this.lblRight.TabIndex = 24;
            // 
            // lblLevel7
            // 
            this.lblLevel7.ForeColor = System.Drawing.Color.White;
            this.lblLevel7.Location = new System.Drawing.Point(498, 53);
            this.lblLevel7.Name = "lblLevel7";
            this.lblLevel7.Size = new System.Drawing.Size(75, 19);
            this.lblLevel7.TabIndex = 25;
            this.lblLevel7.Text = "8(強)";
            // 
            // lblLevel1
            // 
            this.lblLevel1.ForeColor = System.Drawing.Color.White;
            this.lblLevel1.Location = new System.Drawing.Point(498, 299);
            this.lblLevel1.Name = "lblLevel1";
            this.lblLevel1.Size = new System.Drawing.Size(65, 18);
            this.lblLevel1.TabIndex = 26;
            this.lblLevel1.Text = "1(弱)";
            // 
            // btnPreviewStartStop
            // 
            this.btnPreviewStartStop.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnPreviewStartStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreviewStartStop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPreviewStartStop.ForeColor = System.Drawing.Color.White;
            this.btnPreviewStartStop.Location = new System.Drawing.Point(226, 11);
            this.btnPreviewStartStop.Name = "btnPreviewStartStop";
            this.btnPreviewStartStop.Size = new System.Drawing.Size(84, 28);
            this.btnPreviewStartStop.TabIndex = 37;
            this.btnPreviewStartStop.Text = "自動";
            this.btnPreviewStartStop.UseVisualStyleBackColor = true;
            this.btnPreviewStartStop.Click += new System.EventHandler(this.btnPreviewStartStop_Click);
            // 
            // lblPreviewStart
            // 
            this.lblPreviewStart.ForeColor = System.Drawing.Color.White;
            this.lblPreviewStart.Location = new System.Drawing.Point(438, 7);
            this.lblPreviewStart.Name = "lblPreviewStart";
            this.lblPreviewStart.Size = new System.Drawing.Size(328, 318);
            this.lblPreviewStart.TabIndex = 38;
            this.lblPreviewStart.Text = "プレビュー判定を行っていません";
            this.lblPreviewStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreviewProcess
            // 
            this.lblPreviewProcess.ForeColor = System.Drawing.Color.White;
            this.lblPreviewProcess.Location = new System.Drawing.Point(463, 381);
            this.lblPreviewProcess.Name = "lblPreviewProcess";
            this.lblPreviewProcess.Size = new System.Drawing.Size(256, 34);
            this.lblPreviewProcess.TabIndex = 57;
            this.lblPreviewProcess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar_Preview
            // 
            this.progressBar_Preview.ForeColor = System.Drawing.Color.White;
            this.progressBar_Preview.Location = new System.Drawing.Point(480, 362);
            this.progressBar_Preview.Name = "progressBar_Preview";
            this.progressBar_Preview.Size = new System.Drawing.Size(250, 10);
            this.progressBar_Preview.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_Preview.TabIndex = 58;
            // 
            // lblLevel4
            // 
            this.lblLevel4.ForeColor = System.Drawing.Color.White;
            this.lblLevel4.Location = new System.Drawing.Point(498, 176);
            this.lblLevel4.Name = "lblLevel4";
            this.lblLevel4.Size = new System.Drawing.Size(75, 19);
            this.lblLevel4.TabIndex = 60;
            this.lblLevel4.Text = "ひょうじゅん";
            // 
            // btnCameraWEB
            // 
            this.btnCameraWEB.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCameraWEB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCameraWEB.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCameraWEB.ForeColor = System.Drawing.Color.White;
            this.btnCameraWEB.Location = new System.Drawing.Point(311, 328);
            this.btnCameraWEB.Name = "btnCameraWEB";
            this.btnCameraWEB.Size = new System.Drawing.Size(120, 28);
            this.btnCameraWEB.TabIndex = 61;
            this.btnCameraWEB.Text = "かめらWEB";
            this.btnCameraWEB.UseVisualStyleBackColor = true;
            this.btnCameraWEB.Click += new System.EventHandler(this.btnCameraWEB_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.toolTip1.ForeColor = System.Drawing.Color.White;
            // 
            // btnPreviewManualSettings
            // 
            this.btnPreviewManualSettings.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnPreviewManualSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreviewManualSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPreviewManualSettings.ForeColor = System.Drawing.Color.White;
            this.btnPreviewManualSettings.Location = new System.Drawing.Point(316, 11);
            this.btnPreviewManualSettings.Name = "btnPreviewManualSettings";
            this.btnPreviewManualSettings.Size = new System.Drawing.Size(84, 28);
            this.btnPreviewManualSettings.TabIndex = 69;
            this.btnPreviewManualSettings.Text = "手動";
            this.btnPreviewManualSettings.UseVisualStyleBackColor = true;
            this.btnPreviewManualSettings.Click += new System.EventHandler(this.btnPreviewManualSettings_Click);
            // 
            // pnlJudgementLevel
            // 
            this.pnlJudgementLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJudgementLevel.Controls.Add(this.lblJudgeSetting);
            this.pnlJudgementLevel.Controls.Add(this.btnPreviewStartStop);
            this.pnlJudgementLevel.Controls.Add(this.btnPreviewManualSettings);
            this.pnlJudgementLevel.Location = new System.Drawing.Point(26, 415);
            this.pnlJudgementLevel.Name = "pnlJudgementLevel";
            this.pnlJudgementLevel.Size = new System.Drawing.Size(405, 50);
            this.pnlJudgementLevel.TabIndex = 70;
            // 
            // lblJudgeSetting
            // 
            this.lblJudgeSetting.AutoSize = true;
            this.lblJudgeSetting.ForeColor = System.Drawing.Color.White;
            this.lblJudgeSetting.Location = new System.Drawing.Point(18, 18);
            this.lblJudgeSetting.Name = "lblJudgeSetting";
            this.lblJudgeSetting.Size = new System.Drawing.Size(129, 20);
            this.lblJudgeSetting.TabIndex = 70;
            this.lblJudgeSetting.Text = "判定感度調整";
            // 
            // pnlJudgementInterval
            // 
            this.pnlJudgementInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJudgementInterval.Controls.Add(this.lblJudgmentInterval);
            this.pnlJudgementInterval.Controls.Add(this.tbxInterval);
            this.pnlJudgementInterval.Controls.Add(this.lblMinute);
            this.pnlJudgementInterval.Location = new System.Drawing.Point(26, 560);
            this.pnlJudgementInterval.Name = "pnlJudgementInterval";
            this.pnlJudgementInterval.Size = new System.Drawing.Size(405, 45);
            this.pnlJudgementInterval.TabIndex = 71;
            // 
            // pbxImageIntense
            // 
            this.pbxImageIntense.BackgroundImage = global::BRIROREN.Properties.Resources.intense;
            this.pbxImageIntense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxImageIntense.Location = new System.Drawing.Point(580, 46);
            this.pbxImageIntense.Name = "pbxImageIntense";
            this.pbxImageIntense.Size = new System.Drawing.Size(42, 42);
            this.pbxImageIntense.TabIndex = 72;
            this.pbxImageIntense.TabStop = false;
            // 
            // pbxImageStandard
            // 
            this.pbxImageStandard.BackgroundImage = global::BRIROREN.Properties.Resources.standard;
            this.pbxImageStandard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxImageStandard.Location = new System.Drawing.Point(580, 160);
            this.pbxImageStandard.Name = "pbxImageStandard";
            this.pbxImageStandard.Size = new System.Drawing.Size(42, 42);
            this.pbxImageStandard.TabIndex = 73;
            this.pbxImageStandard.TabStop = false;
            // 
            // pbxImageCalm
            // 
            this.pbxImageCalm.BackgroundImage = global::BRIROREN.Properties.Resources.calm;
            this.pbxImageCalm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxImageCalm.Location = new System.Drawing.Point(580, 280);
            this.pbxImageCalm.Name = "pbxImageCalm";
            this.pbxImageCalm.Size = new System.Drawing.Size(42, 42);
            this.pbxImageCalm.TabIndex = 74;
            this.pbxImageCalm.TabStop = false;
            // 
            // lblImageIntense
            // 
            this.lblImageIntense.ForeColor = System.Drawing.Color.White;
            this.lblImageIntense.Location = new System.Drawing.Point(630, 46);
            this.lblImageIntense.Name = "lblImageIntense";
            this.lblImageIntense.Size = new System.Drawing.Size(160, 42);
            this.lblImageIntense.TabIndex = 75;
            this.lblImageIntense.Text = "全体に大きな動きがある";
            this.lblImageIntense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblImageStandard
            // 
            this.lblImageStandard.ForeColor = System.Drawing.Color.White;
            this.lblImageStandard.Location = new System.Drawing.Point(630, 160);
            this.lblImageStandard.Name = "lblImageStandard";
            this.lblImageStandard.Size = new System.Drawing.Size(160, 42);
            this.lblImageStandard.TabIndex = 76;
            this.lblImageStandard.Text = "大きな動きと小さな動きの混在（一般的な動き）";
            this.lblImageStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblImageCalm
            // 
            this.lblImageCalm.ForeColor = System.Drawing.Color.White;
            this.lblImageCalm.Location = new System.Drawing.Point(630, 280);
            this.lblImageCalm.Name = "lblImageCalm";
            this.lblImageCalm.Size = new System.Drawing.Size(160, 42);
            this.lblImageCalm.TabIndex = 77;
            this.lblImageCalm.Text = "小さな動きのみ";
            this.lblImageCalm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlJudgementArea
            // 
            this.pnlJudgementArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJudgementArea.Controls.Add(this.btnJudgmentArea);
            this.pnlJudgementArea.Controls.Add(this.lblJudgmentArea);
            this.pnlJudgementArea.Location = new System.Drawing.Point(26, 365);
            this.pnlJudgementArea.Name = "pnlJudgementArea";
            this.pnlJudgementArea.Size = new System.Drawing.Size(405, 45);
            this.pnlJudgementArea.TabIndex = 78;
            // 
            // btnJudgmentArea
            // 
            this.btnJudgmentArea.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnJudgmentArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnJudgmentArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnJudgmentArea.ForeColor = System.Drawing.Color.White;
            this.btnJudgmentArea.Location = new System.Drawing.Point(281, 8);
            this.btnJudgmentArea.Name = "btnJudgmentArea";
            this.btnJudgmentArea.Size = new System.Drawing.Size(120, 28);
            this.btnJudgmentArea.TabIndex = 1;
            this.btnJudgmentArea.Text = "じどうけんしゅつ";
            this.btnJudgmentArea.UseVisualStyleBackColor = true;
            this.btnJudgmentArea.Click += new System.EventHandler(this.btnJudgmentArea_Click);
            // 
            // lblJudgmentArea
            // 
            this.lblJudgmentArea.AutoSize = true;
            this.lblJudgmentArea.ForeColor = System.Drawing.Color.White;
            this.lblJudgmentArea.Location = new System.Drawing.Point(19, 16);
            this.lblJudgmentArea.Name = "lblJudgmentArea";
            this.lblJudgmentArea.Size = new System.Drawing.Size(131, 20);
            this.lblJudgmentArea.TabIndex = 0;
            this.lblJudgmentArea.Text = "判定エリア検出";
            // 
            // pnlJudgementOption
            // 
            this.pnlJudgementOption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJudgementOption.Controls.Add(this.lblPopupDetect);
            this.pnlJudgementOption.Controls.Add(this.cbxPopupDetect);
            this.pnlJudgementOption.Controls.Add(this.lblPersonDetect);
            this.pnlJudgementOption.Controls.Add(this.cbxPersonDetect);
            this.pnlJudgementOption.Controls.Add(this.lblJudgementOption);
            this.pnlJudgementOption.Location = new System.Drawing.Point(26, 471);
            this.pnlJudgementOption.Name = "pnlJudgementOption";
            this.pnlJudgementOption.Size = new System.Drawing.Size(405, 83);
            this.pnlJudgementOption.TabIndex = 79;
            // 
            // lblPopupDetect
            // 
            this.lblPopupDetect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPopupDetect.ForeColor = System.Drawing.Color.White;
            this.lblPopupDetect.Location = new System.Drawing.Point(193, 51);
            this.lblPopupDetect.Name = "lblPopupDetect";
            this.lblPopupDetect.Size = new System.Drawing.Size(206, 21);
            this.lblPopupDetect.TabIndex = 4;
            this.lblPopupDetect.Text = "ポップアップ画面表示を検出する";
            // 
            // cbxPopupDetect
            // 
            this.cbxPopupDetect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxPopupDetect.AutoSize = true;
            this.cbxPopupDetect.ForeColor = System.Drawing.Color.White;
            this.cbxPopupDetect.Location = new System.Drawing.Point(165, 51);
            this.cbxPopupDetect.Name = "cbxPopupDetect";
            this.cbxPopupDetect.Size = new System.Drawing.Size(22, 21);
            this.cbxPopupDetect.TabIndex = 3;
            this.cbxPopupDetect.UseVisualStyleBackColor = true;
            this.cbxPopupDetect.CheckedChanged += new System.EventHandler(this.cbxPopupDetect_CheckedChanged);
            // 
            // lblPersonDetect
            // 
            this.lblPersonDetect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPersonDetect.ForeColor = System.Drawing.Color.White;
            this.lblPersonDetect.Location = new System.Drawing.Point(193, 16);
            this.lblPersonDetect.Name = "lblPersonDetect";
            this.lblPersonDetect.Size = new System.Drawing.Size(206, 21);
            this.lblPersonDetect.TabIndex = 2;
            this.lblPersonDetect.Text = "判定エリア内の人物を検出する";
            // 
            // cbxPersonDetect
            // 
            this.cbxPersonDetect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxPersonDetect.AutoSize = true;
            this.cbxPersonDetect.Checked = true;
            this.cbxPersonDetect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPersonDetect.ForeColor = System.Drawing.Color.White;
            this.cbxPersonDetect.Location = new System.Drawing.Point(165, 16);
            this.cbxPersonDetect.Name = "cbxPersonDetect";
            this.cbxPersonDetect.Size = new System.Drawing.Size(22, 21);
            this.cbxPersonDetect.TabIndex = 1;
            this.cbxPersonDetect.UseVisualStyleBackColor = true;
            this.cbxPersonDetect.CheckedChanged += new System.EventHandler(this.cbxPersonDetect_CheckedChanged);
            // 
            // lblJudgementOption
            // 
            this.lblJudgementOption.AutoSize = true;
            this.lblJudgementOption.ForeColor = System.Drawing.Color.White;
            this.lblJudgementOption.Location = new System.Drawing.Point(20, 31);
            this.lblJudgementOption.Name = "lblJudgementOption";
            this.lblJudgementOption.Size = new System.Drawing.Size(120, 20);
            this.lblJudgementOption.TabIndex = 0;
            this.lblJudgementOption.Text = "判定オプション";
            // 
            // pnlJudgementSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(804, 637);
            this.Controls.Add(this.pnlJudgementOption);
            this.Controls.Add(this.pnlJudgementArea);
            this.Controls.Add(this.lblImageCalm);
            this.Controls.Add(this.lblImageStandard);
            this.Controls.Add(this.lblImageIntense);
            this.Controls.Add(this.pbxImageCalm);
            this.Controls.Add(this.pbxImageStandard);
            this.Controls.Add(this.pbxImageIntense);
            this.Controls.Add(this.pnlJudgementInterval);
            this.Controls.Add(this.pnlJudgementLevel);
            this.Controls.Add(this.btnCameraWEB);
            this.Controls.Add(this.lblLevel4);
            this.Controls.Add(this.progressBar_Preview);
            this.Controls.Add(this.lblPreviewProcess);
            this.Controls.Add(this.lblLevel1);
            this.Controls.Add(this.lblLevel7);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.trkBarJudgmentLevel);
            this.Controls.Add(this.pbxP4);
            this.Controls.Add(this.pbxP3);
            this.Controls.Add(this.pbxP2);
            this.Controls.Add(this.pbxP1);
            this.Controls.Add(this.btnImageCapture);
            this.Controls.Add(this.pbxImageData);
            this.Controls.Add(this.lblBottom);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblPreviewStart);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pnlJudgementSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyCameraImageSettings_FormClosing);
            this.Load += new System.EventHandler(this.FrmPropertyCameraImageSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trkBarJudgmentLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageData)).EndInit();
            this.pnlJudgementLevel.ResumeLayout(false);
            this.pnlJudgementLevel.PerformLayout();
            this.pnlJudgementInterval.ResumeLayout(false);
            this.pnlJudgementInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageIntense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImageCalm)).EndInit();
            this.pnlJudgementArea.ResumeLayout(false);
            this.pnlJudgementArea.PerformLayout();
            this.pnlJudgementOption.ResumeLayout(false);
            this.pnlJudgementOption.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxImageData;
        private System.Windows.Forms.Button btnImageCapture;
        private System.Windows.Forms.PictureBox pbxP1;
        private System.Windows.Forms.PictureBox pbxP2;
        private System.Windows.Forms.PictureBox pbxP3;
        private System.Windows.Forms.PictureBox pbxP4;
        private System.Windows.Forms.TrackBar trkBarJudgmentLevel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblJudgmentInterval;
        private System.Windows.Forms.TextBox tbxInterval;
        private System.Windows.Forms.Label lblMinute;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblBottom;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblLevel7;
        private System.Windows.Forms.Label lblLevel1;
        private System.Windows.Forms.Button btnPreviewStartStop;
        private System.Windows.Forms.Label lblPreviewStart;
        private System.Windows.Forms.Label lblPreviewProcess;
        private System.Windows.Forms.ProgressBar progressBar_Preview;
        private System.Windows.Forms.Label lblLevel4;
        private System.Windows.Forms.Button btnCameraWEB;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnPreviewManualSettings;
        private System.Windows.Forms.Panel pnlJudgementLevel;
        private System.Windows.Forms.Panel pnlJudgementInterval;
        private System.Windows.Forms.Label lblJudgeSetting;
        private System.Windows.Forms.PictureBox pbxImageIntense;
        private System.Windows.Forms.PictureBox pbxImageStandard;
        private System.Windows.Forms.PictureBox pbxImageCalm;
        private System.Windows.Forms.Label lblImageIntense;
        private System.Windows.Forms.Label lblImageStandard;
        private System.Windows.Forms.Label lblImageCalm;
        private System.Windows.Forms.Panel pnlJudgementArea;
        private System.Windows.Forms.Button btnJudgmentArea;
        private System.Windows.Forms.Label lblJudgmentArea;
        private System.Windows.Forms.Panel pnlJudgementOption;
        private System.Windows.Forms.Label lblPopupDetect;
        private System.Windows.Forms.CheckBox cbxPopupDetect;
        private System.Windows.Forms.Label lblPersonDetect;
        private System.Windows.Forms.CheckBox cbxPersonDetect;
        private System.Windows.Forms.Label lblJudgementOption;
    }
}

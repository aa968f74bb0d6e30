namespace BRIROREN.Property
{
    partial class FrmPropertyAroundDeviceSettings
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button_Close = new System.Windows.Forms.Button();
            this.gbxDigitalLink = new BRIROREN.Controls.ColoredBorderPanel();
            this.pbxEarlyWarning2 = new System.Windows.Forms.PictureBox();
            this.Button_DigitalLinkBoxRegist = new System.Windows.Forms.Button();
            this.chkValidDigitalLink = new System.Windows.Forms.CheckBox();
            this.tbxDigi_Password = new System.Windows.Forms.TextBox();
            this.tbxDigi_UserName = new System.Windows.Forms.TextBox();
            this.lblDigi_Password = new System.Windows.Forms.Label();
            this.lblDigi_UserName = new System.Windows.Forms.Label();
            this.lblDigi_IPAddress = new System.Windows.Forms.Label();
            this.lblDigi_P3 = new System.Windows.Forms.Label();
            this.lblDigi_P2 = new System.Windows.Forms.Label();
            this.lblDigi_P1 = new System.Windows.Forms.Label();
            this.tbxDigi_IP4 = new System.Windows.Forms.TextBox();
            this.tbxDigi_IP3 = new System.Windows.Forms.TextBox();
            this.tbxDigi_IP2 = new System.Windows.Forms.TextBox();
            this.tbxDigi_IP1 = new System.Windows.Forms.TextBox();
            this.gbxNetworkCamera = new BRIROREN.Controls.ColoredBorderPanel();
            this.lblNotCameraRegist = new System.Windows.Forms.Label();
            this.pbxCheckInvalidJudge = new System.Windows.Forms.PictureBox();
            this.pbxCheckInvalid = new System.Windows.Forms.PictureBox();
            this.lblRegistNum = new System.Windows.Forms.Label();
            this.pbxEarlyWarning = new System.Windows.Forms.PictureBox();
            this.lblNetworkCameraSeparator = new System.Windows.Forms.Label();
            this.Button_CameraRegist = new System.Windows.Forms.Button();
            this.chkImageJudgment = new System.Windows.Forms.CheckBox();
            this.Button_CameraSettings = new System.Windows.Forms.Button();
            this.chkValidNetworkCamera = new System.Windows.Forms.CheckBox();
            this.tbxCam_Password = new System.Windows.Forms.TextBox();
            this.tbxCam_UserName = new System.Windows.Forms.TextBox();
            this.lblCam_Password = new System.Windows.Forms.Label();
            this.lblCam_UserName = new System.Windows.Forms.Label();
            this.lblCam_IPAddress = new System.Windows.Forms.Label();
            this.lblCam_P3 = new System.Windows.Forms.Label();
            this.lblCam_P2 = new System.Windows.Forms.Label();
            this.lblCam_P1 = new System.Windows.Forms.Label();
            this.tbxCam_IP4 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP3 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP2 = new System.Windows.Forms.TextBox();
            this.tbxCam_IP1 = new System.Windows.Forms.TextBox();
            this.gbxDigitalLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning2)).BeginInit();
            this.gbxNetworkCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheckInvalidJudge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheckInvalid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // Button_Close
            // 
            this.Button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.Button_Close.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_Close.ForeColor = System.Drawing.Color.White;
            this.Button_Close.Location = new System.Drawing.Point(259, 519);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(120, 28);
            this.Button_Close.TabIndex = 19;
            this.Button_Close.Text = "閉じる";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // gbxDigitalLink
            // 
            this.gbxDigitalLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxDigitalLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.gbxDigitalLink.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.gbxDigitalLink.BorderVisible = true;
            this.gbxDigitalLink.Controls.Add(this.pbxEarlyWarning2);
            this.gbxDigitalLink.Controls.Add(this.Button_DigitalLinkBoxRegist);
            this.gbxDigitalLink.Controls.Add(this.chkValidDigitalLink);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_Password);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_UserName);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_Password);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_UserName);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_IPAddress);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_P3);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_P2);
            this.gbxDigitalLink.Controls.Add(this.lblDigi_P1);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_IP4);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_IP3);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_IP2);
            this.gbxDigitalLink.Controls.Add(this.tbxDigi_IP1);
            this.gbxDigitalLink.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxDigitalLink.ForeColor = System.Drawing.Color.White;
            this.gbxDigitalLink.Location = new System.Drawing.Point(26, 307);
            this.gbxDigitalLink.Name = "gbxDigitalLink";
            this.gbxDigitalLink.Size = new System.Drawing.Size(363, 191);
            this.gbxDigitalLink.TabIndex = 18;
            this.gbxDigitalLink.Text = "デジタルリンクボックス設定";
            // 
            // pbxEarlyWarning2
            // 
            this.pbxEarlyWarning2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxEarlyWarning2.BackgroundImage = global::BRIROREN.Properties.Resources.EWS_RM;
            this.pbxEarlyWarning2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxEarlyWarning2.Location = new System.Drawing.Point(330, 13);
            this.pbxEarlyWarning2.Name = "pbxEarlyWarning2";
            this.pbxEarlyWarning2.Size = new System.Drawing.Size(24, 24);
            this.pbxEarlyWarning2.TabIndex = 18;
            this.pbxEarlyWarning2.TabStop = false;
            // 
            // Button_DigitalLinkBoxRegist
            // 
            this.Button_DigitalLinkBoxRegist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_DigitalLinkBoxRegist.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_DigitalLinkBoxRegist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_DigitalLinkBoxRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_DigitalLinkBoxRegist.Location = new System.Drawing.Point(233, 153);
            this.Button_DigitalLinkBoxRegist.Name = "Button_DigitalLinkBoxRegist";
            this.Button_DigitalLinkBoxRegist.Size = new System.Drawing.Size(120, 28);
            this.Button_DigitalLinkBoxRegist.TabIndex = 16;
            this.Button_DigitalLinkBoxRegist.Text = "登録";
            this.Button_DigitalLinkBoxRegist.UseVisualStyleBackColor = true;
            this.Button_DigitalLinkBoxRegist.Click += new System.EventHandler(this.Button_DigitalLinkBoxRegist_Click);
            // 
            // chkValidDigitalLink
            // 
            this.chkValidDigitalLink.AutoSize = true;
            this.chkValidDigitalLink.Location = new System.Drawing.Point(18, 20);
            this.chkValidDigitalLink.Name = "chkValidDigitalLink";
            this.chkValidDigitalLink.Size = new System.Drawing.Size(190, 17);
            this.chkValidDigitalLink.TabIndex = 12;
            this.chkValidDigitalLink.Text = "デジタルリンクボックスを使用する";
            this.chkValidDigitalLink.UseVisualStyleBackColor = true;
            this.chkValidDigitalLink.CheckedChanged += new System.EventHandler(this.chkValidDigitalLink_CheckedChanged);
            // 
            // tbxDigi_Password
            // 
            this.tbxDigi_Password.Location = new System.Drawing.Point(20, 153);
            this.tbxDigi_Password.MaxLength = 32;
            this.tbxDigi_Password.Name = "tbxDigi_Password";
            this.tbxDigi_Password.PasswordChar = '*';
            this.tbxDigi_Password.Size = new System.Drawing.Size(162, 20);
            this.tbxDigi_Password.TabIndex = 11;
            this.tbxDigi_Password.TextChanged += new System.EventHandler(this.tbxDigi_Password_TextChanged);
            this.tbxDigi_Password.Enter += new System.EventHandler(this.tbxDigi_Password_Enter);
            // 
            // tbxDigi_UserName
            // 
            this.tbxDigi_UserName.Location = new System.Drawing.Point(20, 109);
            this.tbxDigi_UserName.MaxLength = 32;
            this.tbxDigi_UserName.Name = "tbxDigi_UserName";
            this.tbxDigi_UserName.Size = new System.Drawing.Size(162, 20);
            this.tbxDigi_UserName.TabIndex = 10;
            this.tbxDigi_UserName.TextChanged += new System.EventHandler(this.tbxDigi_UserName_TextChanged);
            this.tbxDigi_UserName.Enter += new System.EventHandler(this.tbxDigi_UserName_Enter);
            // 
            // lblDigi_Password
            // 
            this.lblDigi_Password.AutoSize = true;
            this.lblDigi_Password.Location = new System.Drawing.Point(18, 139);
            this.lblDigi_Password.Name = "lblDigi_Password";
            this.lblDigi_Password.Size = new System.Drawing.Size(59, 13);
            this.lblDigi_Password.TabIndex = 9;
            this.lblDigi_Password.Text = "Password";
            // 
            // lblDigi_UserName
            // 
            this.lblDigi_UserName.AutoSize = true;
            this.lblDigi_UserName.Location = new System.Drawing.Point(18, 94);
            this.lblDigi_UserName.Name = "lblDigi_UserName";
            this.lblDigi_UserName.Size = new System.Drawing.Size(64, 13);
            this.lblDigi_UserName.TabIndex = 8;
            this.lblDigi_UserName.Text = "UserName";
            // 
            // lblDigi_IPAddress
            // 
            this.lblDigi_IPAddress.AutoSize = true;
            this.lblDigi_IPAddress.Location = new System.Drawing.Point(18, 44);
            this.lblDigi_IPAddress.Name = "lblDigi_IPAddress";
            this.lblDigi_IPAddress.Size = new System.Drawing.Size(62, 13);
            this.lblDigi_IPAddress.TabIndex = 7;
            this.lblDigi_IPAddress.Text = "IPAddress";
            // 
            // lblDigi_P3
            // 
            this.lblDigi_P3.AutoSize = true;
            this.lblDigi_P3.Location = new System.Drawing.Point(142, 71);
            this.lblDigi_P3.Name = "lblDigi_P3";
            this.lblDigi_P3.Size = new System.Drawing.Size(10, 13);
            this.lblDigi_P3.TabIndex = 6;
            this.lblDigi_P3.Text = ".";
            // 
            // lblDigi_P2
            // 
            this.lblDigi_P2.AutoSize = true;
            this.lblDigi_P2.Location = new System.Drawing.Point(98, 71);
            this.lblDigi_P2.Name = "lblDigi_P2";
            this.lblDigi_P2.Size = new System.Drawing.Size(10, 13);
            this.lblDigi_P2.TabIndex = 5;
            this.lblDigi_P2.Text = ".";
            // 
            // lblDigi_P1
            // 
            this.lblDigi_P1.AutoSize = true;
            this.lblDigi_P1.Location = new System.Drawing.Point(54, 71);
            this.lblDigi_P1.Name = "lblDigi_P1";
            this.lblDigi_P1.Size = new System.Drawing.Size(10, 13);
            this.lblDigi_P1.TabIndex = 4;
            this.lblDigi_P1.Text = ".";
            // 
            // tbxDigi_IP4
            // 
            this.tbxDigi_IP4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxDigi_IP4.Location = new System.Drawing.Point(152, 59);
            this.tbxDigi_IP4.MaxLength = 3;
            this.tbxDigi_IP4.Name = "tbxDigi_IP4";
            this.tbxDigi_IP4.Size = new System.Drawing.Size(30, 22);
            this.tbxDigi_IP4.TabIndex = 3;
            this.tbxDigi_IP4.TextChanged += new System.EventHandler(this.tbxDigi_IP4_TextChanged);
            // 
            // tbxDigi_IP3
            // 
            this.tbxDigi_IP3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxDigi_IP3.Location = new System.Drawing.Point(108, 59);
            this.tbxDigi_IP3.MaxLength = 4;
            this.tbxDigi_IP3.Name = "tbxDigi_IP3";
            this.tbxDigi_IP3.Size = new System.Drawing.Size(30, 22);
            this.tbxDigi_IP3.TabIndex = 2;
            this.tbxDigi_IP3.TextChanged += new System.EventHandler(this.tbxDigi_IP3_TextChanged);
            // 
            // tbxDigi_IP2
            // 
            this.tbxDigi_IP2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxDigi_IP2.Location = new System.Drawing.Point(64, 59);
            this.tbxDigi_IP2.MaxLength = 4;
            this.tbxDigi_IP2.Name = "tbxDigi_IP2";
            this.tbxDigi_IP2.Size = new System.Drawing.Size(30, 22);
            this.tbxDigi_IP2.TabIndex = 1;
            this.tbxDigi_IP2.TextChanged += new System.EventHandler(this.tbxDigi_IP2_TextChanged);
            // 
            // tbxDigi_IP1
            // 
            this.tbxDigi_IP1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxDigi_IP1.Location = new System.Drawing.Point(20, 59);
            this.tbxDigi_IP1.MaxLength = 4;
            this.tbxDigi_IP1.Name = "tbxDigi_IP1";
            this.tbxDigi_IP1.Size = new System.Drawing.Size(30, 22);
            this.tbxDigi_IP1.TabIndex = 0;
            this.tbxDigi_IP1.TextChanged += new System.EventHandler(this.tbxDigi_IP1_TextChanged);
            // 
            // gbxNetworkCamera
            // 
            this.gbxNetworkCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxNetworkCamera.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.gbxNetworkCamera.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.gbxNetworkCamera.BorderVisible = true;
            this.gbxNetworkCamera.Controls.Add(this.lblNotCameraRegist);
            this.gbxNetworkCamera.Controls.Add(this.pbxCheckInvalidJudge);
            this.gbxNetworkCamera.Controls.Add(this.pbxCheckInvalid);
            this.gbxNetworkCamera.Controls.Add(this.lblRegistNum);
            this.gbxNetworkCamera.Controls.Add(this.pbxEarlyWarning);
            this.gbxNetworkCamera.Controls.Add(this.lblNetworkCameraSeparator);
            this.gbxNetworkCamera.Controls.Add(this.Button_CameraRegist);
            this.gbxNetworkCamera.Controls.Add(this.chkImageJudgment);
            this.gbxNetworkCamera.Controls.Add(this.Button_CameraSettings);
            this.gbxNetworkCamera.Controls.Add(this.chkValidNetworkCamera);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_Password);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_UserName);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_Password);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_UserName);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_IPAddress);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P3);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P2);
            this.gbxNetworkCamera.Controls.Add(this.lblCam_P1);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP4);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP3);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP2);
            this.gbxNetworkCamera.Controls.Add(this.tbxCam_IP1);
            this.gbxNetworkCamera.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxNetworkCamera.ForeColor = System.Drawing.Color.White;
            this.gbxNetworkCamera.Location = new System.Drawing.Point(26, 16);
            this.gbxNetworkCamera.Name = "gbxNetworkCamera";
            this.gbxNetworkCamera.Size = new System.Drawing.Size(363, 277);
            this.gbxNetworkCamera.TabIndex = 17;
            this.gbxNetworkCamera.Text = "ネットワークカメラ設定";
            // 
            // lblNotCameraRegist
            // 
            this.lblNotCameraRegist.Location = new System.Drawing.Point(3, 13);
            this.lblNotCameraRegist.Name = "lblNotCameraRegist";
            this.lblNotCameraRegist.Size = new System.Drawing.Size(357, 254);
            this.lblNotCameraRegist.TabIndex = 21;
            this.lblNotCameraRegist.Text = "ネットワークかめらがりんくされていません";
            this.lblNotCameraRegist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxCheckInvalidJudge
            // 
            this.pbxCheckInvalidJudge.BackgroundImage = global::BRIROREN.Properties.Resources.Check_Invalid;
            this.pbxCheckInvalidJudge.Location = new System.Drawing.Point(20, 184);
            this.pbxCheckInvalidJudge.Name = "pbxCheckInvalidJudge";
            this.pbxCheckInvalidJudge.Size = new System.Drawing.Size(18, 19);
            this.pbxCheckInvalidJudge.TabIndex = 20;
            this.pbxCheckInvalidJudge.TabStop = false;
            this.pbxCheckInvalidJudge.Visible = false;
            // 
            // pbxCheckInvalid
            // 
            this.pbxCheckInvalid.BackgroundImage = global::BRIROREN.Properties.Resources.Check_Invalid;
            this.pbxCheckInvalid.Location = new System.Drawing.Point(18, 18);
            this.pbxCheckInvalid.Name = "pbxCheckInvalid";
            this.pbxCheckInvalid.Size = new System.Drawing.Size(18, 19);
            this.pbxCheckInvalid.TabIndex = 19;
            this.pbxCheckInvalid.TabStop = false;
            // 
            // lblRegistNum
            // 
            this.lblRegistNum.AutoSize = true;
            this.lblRegistNum.Location = new System.Drawing.Point(18, 212);
            this.lblRegistNum.Name = "lblRegistNum";
            this.lblRegistNum.Size = new System.Drawing.Size(94, 13);
            this.lblRegistNum.TabIndex = 18;
            this.lblRegistNum.Text = "Video stop: 0/0";
            // 
            // pbxEarlyWarning
            // 
            this.pbxEarlyWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxEarlyWarning.BackgroundImage = global::BRIROREN.Properties.Resources.EWS_RM;
            this.pbxEarlyWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxEarlyWarning.Location = new System.Drawing.Point(330, 13);
            this.pbxEarlyWarning.Name = "pbxEarlyWarning";
            this.pbxEarlyWarning.Size = new System.Drawing.Size(24, 24);
            this.pbxEarlyWarning.TabIndex = 17;
            this.pbxEarlyWarning.TabStop = false;
            // 
            // lblNetworkCameraSeparator
            // 
            this.lblNetworkCameraSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetworkCameraSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNetworkCameraSeparator.Location = new System.Drawing.Point(20, 232);
            this.lblNetworkCameraSeparator.Name = "lblNetworkCameraSeparator";
            this.lblNetworkCameraSeparator.Size = new System.Drawing.Size(330, 1);
            this.lblNetworkCameraSeparator.TabIndex = 16;
            // 
            // Button_CameraRegist
            // 
            this.Button_CameraRegist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_CameraRegist.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_CameraRegist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_CameraRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_CameraRegist.Location = new System.Drawing.Point(234, 177);
            this.Button_CameraRegist.Name = "Button_CameraRegist";
            this.Button_CameraRegist.Size = new System.Drawing.Size(120, 28);
            this.Button_CameraRegist.TabIndex = 15;
            this.Button_CameraRegist.Text = "登録";
            this.Button_CameraRegist.UseVisualStyleBackColor = true;
            this.Button_CameraRegist.Click += new System.EventHandler(this.Button_CameraRegist_Click);
            // 
            // chkImageJudgment
            // 
            this.chkImageJudgment.AutoSize = true;
            this.chkImageJudgment.Location = new System.Drawing.Point(20, 186);
            this.chkImageJudgment.Name = "chkImageJudgment";
            this.chkImageJudgment.Size = new System.Drawing.Size(109, 17);
            this.chkImageJudgment.TabIndex = 14;
            this.chkImageJudgment.Text = "出画判定を行う";
            this.chkImageJudgment.UseVisualStyleBackColor = true;
            this.chkImageJudgment.CheckedChanged += new System.EventHandler(this.chkImageJudgment_CheckedChanged);
            // 
            // Button_CameraSettings
            // 
            this.Button_CameraSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_CameraSettings.BackgroundImage = global::BRIROREN.Properties.Resources.btn290_28_d_n;
            this.Button_CameraSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_CameraSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_CameraSettings.Location = new System.Drawing.Point(18, 239);
            this.Button_CameraSettings.Name = "Button_CameraSettings";
            this.Button_CameraSettings.Size = new System.Drawing.Size(336, 28);
            this.Button_CameraSettings.TabIndex = 13;
            this.Button_CameraSettings.Text = "出画判定設定";
            this.Button_CameraSettings.UseVisualStyleBackColor = true;
            this.Button_CameraSettings.Click += new System.EventHandler(this.Button_CameraSettings_Click);
            // 
            // chkValidNetworkCamera
            // 
            this.chkValidNetworkCamera.AutoSize = true;
            this.chkValidNetworkCamera.Location = new System.Drawing.Point(18, 20);
            this.chkValidNetworkCamera.Name = "chkValidNetworkCamera";
            this.chkValidNetworkCamera.Size = new System.Drawing.Size(168, 17);
            this.chkValidNetworkCamera.TabIndex = 12;
            this.chkValidNetworkCamera.Text = "ネットワークカメラを使用する";
            this.chkValidNetworkCamera.UseVisualStyleBackColor = true;
            this.chkValidNetworkCamera.CheckedChanged += new System.EventHandler(this.chkValidNetworkCamera_CheckedChanged);
            // 
            // tbxCam_Password
            // 
            this.tbxCam_Password.Location = new System.Drawing.Point(20, 153);
            this.tbxCam_Password.MaxLength = 32;
            this.tbxCam_Password.Name = "tbxCam_Password";
            this.tbxCam_Password.PasswordChar = '*';
            this.tbxCam_Password.Size = new System.Drawing.Size(162, 20);
            this.tbxCam_Password.TabIndex = 11;
            this.tbxCam_Password.TextChanged += new System.EventHandler(this.tbxCam_Password_TextChanged);
            this.tbxCam_Password.Enter += new System.EventHandler(this.tbxCam_Password_Enter);
            // 
            // tbxCam_UserName
            // 
            this.tbxCam_UserName.Location = new System.Drawing.Point(20, 109);
            this.tbxCam_UserName.MaxLength = 32;
            this.tbxCam_UserName.Name = "tbxCam_UserName";
            this.tbxCam_UserName.Size = new System.Drawing.Size(162, 20);
            this.tbxCam_UserName.TabIndex = 10;
            this.tbxCam_UserName.TextChanged += new System.EventHandler(this.tbxCam_UserName_TextChanged);
            this.tbxCam_UserName.Enter += new System.EventHandler(this.tbxCam_UserName_Enter);
            // 
            // lblCam_Password
            // 
            this.lblCam_Password.AutoSize = true;
            this.lblCam_Password.Location = new System.Drawing.Point(18, 139);
            this.lblCam_Password.Name = "lblCam_Password";
            this.lblCam_Password.Size = new System.Drawing.Size(59, 13);
            this.lblCam_Password.TabIndex = 9;
            this.lblCam_Password.Text = "Password";
            // 
            // lblCam_UserName
            // 
            this.lblCam_UserName.AutoSize = true;
            this.lblCam_UserName.Location = new System.Drawing.Point(18, 94);
            this.lblCam_UserName.Name = "lblCam_UserName";
            this.lblCam_UserName.Size = new System.Drawing.Size(64, 13);
            this.lblCam_UserName.TabIndex = 8;
            this.lblCam_UserName.Text = "UserName";
            // 
            // lblCam_IPAddress
            // 
            this.lblCam_IPAddress.AutoSize = true;
            this.lblCam_IPAddress.Location = new System.Drawing.Point(18, 45);
            this.lblCam_IPAddress.Name = "lblCam_IPAddress";
            this.lblCam_IPAddress.Size = new System.Drawing.Size(62, 13);
            this.lblCam_IPAddress.TabIndex = 7;
            this.lblCam_IPAddress.Text = "IPAddress";
            // 
            // lblCam_P3
            // 
            this.lblCam_P3.AutoSize = true;
            this.lblCam_P3.Location = new System.Drawing.Point(140, 71);
            this.lblCam_P3.Name = "lblCam_P3";
            this.lblCam_P3.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P3.TabIndex = 6;
            this.lblCam_P3.Text = ".";
            // 
            // lblCam_P2
            // 
            this.lblCam_P2.AutoSize = true;
            this.lblCam_P2.Location = new System.Drawing.Point(98, 71);
            this.lblCam_P2.Name = "lblCam_P2";
            this.lblCam_P2.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P2.TabIndex = 5;
            this.lblCam_P2.Text = ".";
            // 
            // lblCam_P1
            // 
            this.lblCam_P1.AutoSize = true;
            this.lblCam_P1.Location = new System.Drawing.Point(54, 71);
            this.lblCam_P1.Name = "lblCam_P1";
            this.lblCam_P1.Size = new System.Drawing.Size(10, 13);
            this.lblCam_P1.TabIndex = 4;
            this.lblCam_P1.Text = ".";
            // 
            // tbxCam_IP4
            // 
            this.tbxCam_IP4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP4.Location = new System.Drawing.Point(150, 60);
            this.tbxCam_IP4.MaxLength = 3;
            this.tbxCam_IP4.Name = "tbxCam_IP4";
            this.tbxCam_IP4.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP4.TabIndex = 3;
            this.tbxCam_IP4.TextChanged += new System.EventHandler(this.tbxCam_IP4_TextChanged);
            // 
            // tbxCam_IP3
            // 
            this.tbxCam_IP3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP3.Location = new System.Drawing.Point(108, 60);
            this.tbxCam_IP3.MaxLength = 4;
            this.tbxCam_IP3.Name = "tbxCam_IP3";
            this.tbxCam_IP3.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP3.TabIndex = 2;
            this.tbxCam_IP3.TextChanged += new System.EventHandler(this.tbxCam_IP3_TextChanged);
            // 
            // tbxCam_IP2
            // 
            this.tbxCam_IP2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP2.Location = new System.Drawing.Point(64, 60);
            this.tbxCam_IP2.MaxLength = 4;
            this.tbxCam_IP2.Name = "tbxCam_IP2";
            this.tbxCam_IP2.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP2.TabIndex = 1;
            this.tbxCam_IP2.TextChanged += new System.EventHandler(this.tbxCam_IP2_TextChanged);
            // 
            // tbxCam_IP1
            // 
            this.tbxCam_IP1.BackColor = System.Drawing.Color.White;
            this.tbxCam_IP1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxCam_IP1.Location = new System.Drawing.Point(20, 60);
            this.tbxCam_IP1.MaxLength = 4;
            this.tbxCam_IP1.Name = "tbxCam_IP1";
            this.tbxCam_IP1.Size = new System.Drawing.Size(30, 22);
            this.tbxCam_IP1.TabIndex = 0;
            this.tbxCam_IP1.TextChanged += new System.EventHandler(this.tbxCam_IP1_TextChanged);
            // 
            // FrmPropertyAroundDeviceSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(414, 557);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.gbxDigitalLink);
            this.Controls.Add(this.gbxNetworkCamera);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyAroundDeviceSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "周辺機器意設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyAroundDeviceSettings_FormClosing);
            this.Load += new System.EventHandler(this.FrmPropertyAroundDeviceSettings_Load);
            this.gbxDigitalLink.ResumeLayout(false);
            this.gbxDigitalLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning2)).EndInit();
            this.gbxNetworkCamera.ResumeLayout(false);
            this.gbxNetworkCamera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheckInvalidJudge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCheckInvalid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button Button_Close;
        private BRIROREN.Controls.ColoredBorderPanel gbxNetworkCamera;
        private System.Windows.Forms.CheckBox chkValidNetworkCamera;
        private System.Windows.Forms.TextBox tbxCam_Password;
        private System.Windows.Forms.TextBox tbxCam_UserName;
        private System.Windows.Forms.Label lblCam_Password;
        private System.Windows.Forms.Label lblCam_UserName;
        private System.Windows.Forms.Label lblCam_IPAddress;
        private System.Windows.Forms.Label lblCam_P3;
        private System.Windows.Forms.Label lblCam_P2;
        private System.Windows.Forms.Label lblCam_P1;
        private System.Windows.Forms.TextBox tbxCam_IP4;
        private System.Windows.Forms.TextBox tbxCam_IP3;
        private System.Windows.Forms.TextBox tbxCam_IP2;
        private System.Windows.Forms.TextBox tbxCam_IP1;
        private BRIROREN.Controls.ColoredBorderPanel gbxDigitalLink;
        private System.Windows.Forms.CheckBox chkValidDigitalLink;
        private System.Windows.Forms.TextBox tbxDigi_Password;
        private System.Windows.Forms.TextBox tbxDigi_UserName;
        private System.Windows.Forms.Label lblDigi_Password;
        private System.Windows.Forms.Label lblDigi_UserName;
        private System.Windows.Forms.Label lblDigi_IPAddress;
        private System.Windows.Forms.Label lblDigi_P3;
        private System.Windows.Forms.Label lblDigi_P2;
        private System.Windows.Forms.Label lblDigi_P1;
        private System.Windows.Forms.TextBox tbxDigi_IP4;
        private System.Windows.Forms.TextBox tbxDigi_IP3;
        private System.Windows.Forms.TextBox tbxDigi_IP2;
        private System.Windows.Forms.TextBox tbxDigi_IP1;
        private System.Windows.Forms.Button Button_CameraSettings;
        private System.Windows.Forms.CheckBox chkImageJudgment;
        private System.Windows.Forms.Button Button_CameraRegist;
        private System.Windows.Forms.Button Button_DigitalLinkBoxRegist;
        private System.Windows.Forms.Label lblNetworkCameraSeparator;
        private System.Windows.Forms.PictureBox pbxEarlyWarning;
        private System.Windows.Forms.Label lblRegistNum;
        private System.Windows.Forms.PictureBox pbxEarlyWarning2;
        private System.Windows.Forms.PictureBox pbxCheckInvalid;
        private System.Windows.Forms.PictureBox pbxCheckInvalidJudge;
        private System.Windows.Forms.Label lblNotCameraRegist;

    }
}

/*
 * Builds the layout for editing two devices' connection settings, network camera and
 * DigitalLinkBox. Each has a bordered panel holding four IP octet boxes with dot labels between
 * them, user name and password boxes (the password masked with '*') and a warning icon. The camera
 * panel, its checkbox and all its contents start hidden, while the DigitalLinkBox panel and its
 * checkbox start visible. The first three octet boxes accept four characters and the fourth
 * accepts three. The checkboxes, each octet box's TextChanged and the control's Load are wired to
 * handlers in the other part of the class.
 */
namespace BRIROREN.Property.View
{
	partial class AroundDeviceRegistView
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer component container is disposed here; child controls are disposed
			// through the base call.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// Layout is suspended on both panels and on the control while properties are set, then
		/// resumed and performed once at the end. BeginInit and EndInit bracket each picture box
		/// the same way.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkValidNetworkCamera = new System.Windows.Forms.CheckBox();
			this.chkValidDigitalLink = new System.Windows.Forms.CheckBox();
			this.gbxDigitalLink = new BRIROREN.Controls.ColoredBorderPanel();
			this.pbxEarlyWarning2 = new System.Windows.Forms.PictureBox();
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
			this.pbxEarlyWarning1 = new System.Windows.Forms.PictureBox();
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
			((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning1)).BeginInit();
			this.SuspendLayout();
			// 
			// chkValidNetworkCamera
			// 
			this.chkValidNetworkCamera.AutoSize = true;
			this.chkValidNetworkCamera.ForeColor = System.Drawing.Color.White;
			this.chkValidNetworkCamera.Location = new System.Drawing.Point(10, 5);
			this.chkValidNetworkCamera.Name = "chkValidNetworkCamera";
			this.chkValidNetworkCamera.Size = new System.Drawing.Size(18, 17);
			this.chkValidNetworkCamera.TabIndex = 12;
			this.chkValidNetworkCamera.UseVisualStyleBackColor = true;
			this.chkValidNetworkCamera.Visible = false;
			this.chkValidNetworkCamera.CheckedChanged += new System.EventHandler(this.chkValidNetworkCamera_CheckedChanged);
			// 
			// chkValidDigitalLink
			// 
			this.chkValidDigitalLink.AutoSize = true;
			this.chkValidDigitalLink.ForeColor = System.Drawing.Color.White;
			this.chkValidDigitalLink.Location = new System.Drawing.Point(10, 260);
			this.chkValidDigitalLink.Name = "chkValidDigitalLink";
			this.chkValidDigitalLink.Size = new System.Drawing.Size(133, 21);
			this.chkValidDigitalLink.TabIndex = 12;
			this.chkValidDigitalLink.Text = "DigitalLinkBox";
			this.chkValidDigitalLink.UseVisualStyleBackColor = true;
			this.chkValidDigitalLink.CheckedChanged += new System.EventHandler(this.chkValidDigitalLink_CheckedChanged);
			// 
			// gbxDigitalLink
			// 
			this.gbxDigitalLink.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
			this.gbxDigitalLink.BorderVisible = true;
			this.gbxDigitalLink.Controls.Add(this.pbxEarlyWarning2);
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
			this.gbxDigitalLink.Location = new System.Drawing.Point(2, 262);
			this.gbxDigitalLink.Name = "gbxDigitalLink";
			this.gbxDigitalLink.Size = new System.Drawing.Size(206, 163);
			this.gbxDigitalLink.TabIndex = 19;
			// 
			// pbxEarlyWarning2
			// 
			this.pbxEarlyWarning2.BackgroundImage = global::BRIROREN.Properties.Resources.EWS_RM;
			this.pbxEarlyWarning2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pbxEarlyWarning2.Location = new System.Drawing.Point(180, 10);
			this.pbxEarlyWarning2.Name = "pbxEarlyWarning2";
			this.pbxEarlyWarning2.Size = new System.Drawing.Size(20, 20);
			this.pbxEarlyWarning2.TabIndex = 14;
			this.pbxEarlyWarning2.TabStop = false;
			// 
			// tbxDigi_Password
			// 
			this.tbxDigi_Password.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_Password.Location = new System.Drawing.Point(16, 128);
			this.tbxDigi_Password.MaxLength = 32;
			this.tbxDigi_Password.Name = "tbxDigi_Password";
			this.tbxDigi_Password.PasswordChar = '*';
			this.tbxDigi_Password.Size = new System.Drawing.Size(162, 24);
			this.tbxDigi_Password.TabIndex = 11;
			// 
			// tbxDigi_UserName
			// 
			this.tbxDigi_UserName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_UserName.Location = new System.Drawing.Point(16, 84);
			this.tbxDigi_UserName.MaxLength = 32;
			this.tbxDigi_UserName.Name = "tbxDigi_UserName";
			this.tbxDigi_UserName.Size = new System.Drawing.Size(162, 24);
			this.tbxDigi_UserName.TabIndex = 10;
			// 
			// lblDigi_Password
			// 
			this.lblDigi_Password.AutoSize = true;
			this.lblDigi_Password.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblDigi_Password.Location = new System.Drawing.Point(14, 114);
			this.lblDigi_Password.Name = "lblDigi_Password";
			this.lblDigi_Password.Size = new System.Drawing.Size(76, 17);
			this.lblDigi_Password.TabIndex = 9;
			this.lblDigi_Password.Text = "Password";
			// 
			// lblDigi_UserName
			// 
			this.lblDigi_UserName.AutoSize = true;
			this.lblDigi_UserName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblDigi_UserName.Location = new System.Drawing.Point(14, 69);
			this.lblDigi_UserName.Name = "lblDigi_UserName";
			this.lblDigi_UserName.Size = new System.Drawing.Size(82, 17);
			this.lblDigi_UserName.TabIndex = 8;
			this.lblDigi_UserName.Text = "UserName";
			// 
			// lblDigi_IPAddress
			// 
			this.lblDigi_IPAddress.AutoSize = true;
			this.lblDigi_IPAddress.Location = new System.Drawing.Point(14, 19);
			this.lblDigi_IPAddress.Name = "lblDigi_IPAddress";
			this.lblDigi_IPAddress.Size = new System.Drawing.Size(80, 17);
			this.lblDigi_IPAddress.TabIndex = 7;
			this.lblDigi_IPAddress.Text = "IPAddress";
			// 
			// lblDigi_P3
			// 
			this.lblDigi_P3.AutoSize = true;
			this.lblDigi_P3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblDigi_P3.Location = new System.Drawing.Point(137, 44);
			this.lblDigi_P3.Name = "lblDigi_P3";
			this.lblDigi_P3.Size = new System.Drawing.Size(11, 17);
			this.lblDigi_P3.TabIndex = 6;
			this.lblDigi_P3.Text = ".";
			// 
			// lblDigi_P2
			// 
			this.lblDigi_P2.AutoSize = true;
			this.lblDigi_P2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblDigi_P2.Location = new System.Drawing.Point(93, 44);
			this.lblDigi_P2.Name = "lblDigi_P2";
			this.lblDigi_P2.Size = new System.Drawing.Size(11, 17);
			this.lblDigi_P2.TabIndex = 5;
			this.lblDigi_P2.Text = ".";
			// 
			// lblDigi_P1
			// 
			this.lblDigi_P1.AutoSize = true;
			this.lblDigi_P1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblDigi_P1.Location = new System.Drawing.Point(49, 44);
			this.lblDigi_P1.Name = "lblDigi_P1";
			this.lblDigi_P1.Size = new System.Drawing.Size(11, 17);
			this.lblDigi_P1.TabIndex = 4;
			this.lblDigi_P1.Text = ".";
			// 
			// tbxDigi_IP4
			// 
			this.tbxDigi_IP4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_IP4.Location = new System.Drawing.Point(148, 34);
			this.tbxDigi_IP4.MaxLength = 3;
			this.tbxDigi_IP4.Name = "tbxDigi_IP4";
			this.tbxDigi_IP4.Size = new System.Drawing.Size(30, 24);
			this.tbxDigi_IP4.TabIndex = 3;
			this.tbxDigi_IP4.TextChanged += new System.EventHandler(this.tbxDigi_IP4_TextChanged);
			// 
			// tbxDigi_IP3
			// 
			this.tbxDigi_IP3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_IP3.Location = new System.Drawing.Point(104, 34);
			this.tbxDigi_IP3.MaxLength = 4;
			this.tbxDigi_IP3.Name = "tbxDigi_IP3";
			this.tbxDigi_IP3.Size = new System.Drawing.Size(30, 24);
			this.tbxDigi_IP3.TabIndex = 2;
			this.tbxDigi_IP3.TextChanged += new System.EventHandler(this.tbxDigi_IP3_TextChanged);
			// 
			// tbxDigi_IP2
			// 
			this.tbxDigi_IP2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_IP2.Location = new System.Drawing.Point(60, 34);
			this.tbxDigi_IP2.MaxLength = 4;
			this.tbxDigi_IP2.Name = "tbxDigi_IP2";
			this.tbxDigi_IP2.Size = new System.Drawing.Size(30, 24);
			this.tbxDigi_IP2.TabIndex = 1;
			this.tbxDigi_IP2.TextChanged += new System.EventHandler(this.tbxDigi_IP2_TextChanged);
			// 
			// tbxDigi_IP1
			// 
			this.tbxDigi_IP1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxDigi_IP1.Location = new System.Drawing.Point(16, 34);
			this.tbxDigi_IP1.MaxLength = 4;
			this.tbxDigi_IP1.Name = "tbxDigi_IP1";
			this.tbxDigi_IP1.Size = new System.Drawing.Size(30, 24);
			this.tbxDigi_IP1.TabIndex = 0;
			this.tbxDigi_IP1.TextChanged += new System.EventHandler(this.tbxDigi_IP1_TextChanged);
			// 
			// gbxNetworkCamera
			// 
			this.gbxNetworkCamera.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
			this.gbxNetworkCamera.BorderVisible = true;
			this.gbxNetworkCamera.Controls.Add(this.pbxEarlyWarning1);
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
			this.gbxNetworkCamera.Location = new System.Drawing.Point(2, 5);
			this.gbxNetworkCamera.Name = "gbxNetworkCamera";
			this.gbxNetworkCamera.Size = new System.Drawing.Size(206, 171);
			this.gbxNetworkCamera.TabIndex = 18;
			this.gbxNetworkCamera.Visible = false;
			// 
			// pbxEarlyWarning1
			// 
			this.pbxEarlyWarning1.BackgroundImage = global::BRIROREN.Properties.Resources.EWS_RM;
			this.pbxEarlyWarning1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pbxEarlyWarning1.Location = new System.Drawing.Point(180, 10);
			this.pbxEarlyWarning1.Name = "pbxEarlyWarning1";
			this.pbxEarlyWarning1.Size = new System.Drawing.Size(20, 20);
			this.pbxEarlyWarning1.TabIndex = 13;
			this.pbxEarlyWarning1.TabStop = false;
			this.pbxEarlyWarning1.Visible = false;
			// 
			// tbxCam_Password
			// 
			this.tbxCam_Password.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_Password.Location = new System.Drawing.Point(16, 131);
			this.tbxCam_Password.MaxLength = 32;
			this.tbxCam_Password.Name = "tbxCam_Password";
			this.tbxCam_Password.PasswordChar = '*';
			this.tbxCam_Password.Size = new System.Drawing.Size(162, 24);
			this.tbxCam_Password.TabIndex = 11;
			this.tbxCam_Password.Visible = false;
			// 
			// tbxCam_UserName
			// 
			this.tbxCam_UserName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_UserName.Location = new System.Drawing.Point(16, 87);
			this.tbxCam_UserName.MaxLength = 32;
			this.tbxCam_UserName.Name = "tbxCam_UserName";
			this.tbxCam_UserName.Size = new System.Drawing.Size(162, 24);
			this.tbxCam_UserName.TabIndex = 10;
			this.tbxCam_UserName.Visible = false;
			// 
			// lblCam_Password
			// 
			this.lblCam_Password.AutoSize = true;
			this.lblCam_Password.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCam_Password.Location = new System.Drawing.Point(14, 117);
			this.lblCam_Password.Name = "lblCam_Password";
			this.lblCam_Password.Size = new System.Drawing.Size(76, 17);
			this.lblCam_Password.TabIndex = 9;
			this.lblCam_Password.Text = "Password";
			this.lblCam_Password.Visible = false;
			// 
			// lblCam_UserName
			// 
			this.lblCam_UserName.AutoSize = true;
			this.lblCam_UserName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCam_UserName.Location = new System.Drawing.Point(14, 72);
			this.lblCam_UserName.Name = "lblCam_UserName";
			this.lblCam_UserName.Size = new System.Drawing.Size(82, 17);
			this.lblCam_UserName.TabIndex = 8;
			this.lblCam_UserName.Text = "UserName";
			this.lblCam_UserName.Visible = false;
			// 
			// lblCam_IPAddress
			// 
			this.lblCam_IPAddress.AutoSize = true;
			this.lblCam_IPAddress.Location = new System.Drawing.Point(14, 22);
			this.lblCam_IPAddress.Name = "lblCam_IPAddress";
			this.lblCam_IPAddress.Size = new System.Drawing.Size(80, 17);
			this.lblCam_IPAddress.TabIndex = 7;
			this.lblCam_IPAddress.Text = "IPAddress";
			this.lblCam_IPAddress.Visible = false;
			// 
			// lblCam_P3
			// 
			this.lblCam_P3.AutoSize = true;
			this.lblCam_P3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCam_P3.Location = new System.Drawing.Point(137, 47);
			this.lblCam_P3.Name = "lblCam_P3";
			this.lblCam_P3.Size = new System.Drawing.Size(11, 17);
			this.lblCam_P3.TabIndex = 6;
			this.lblCam_P3.Text = ".";
			this.lblCam_P3.Visible = false;
			// 
			// lblCam_P2
			// 
			this.lblCam_P2.AutoSize = true;
			this.lblCam_P2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCam_P2.Location = new System.Drawing.Point(93, 47);
			this.lblCam_P2.Name = "lblCam_P2";
			this.lblCam_P2.Size = new System.Drawing.Size(11, 17);
			this.lblCam_P2.TabIndex = 5;
			this.lblCam_P2.Text = ".";
			this.lblCam_P2.Visible = false;
			// 
			// lblCam_P1
			// 
			this.lblCam_P1.AutoSize = true;
			this.lblCam_P1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCam_P1.Location = new System.Drawing.Point(49, 47);
			this.lblCam_P1.Name = "lblCam_P1";
			this.lblCam_P1.Size = new System.Drawing.Size(11, 17);
			this.lblCam_P1.TabIndex = 4;
			this.lblCam_P1.Text = ".";
			this.lblCam_P1.Visible = false;
			// 
			// tbxCam_IP4
			// 
			this.tbxCam_IP4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_IP4.Location = new System.Drawing.Point(148, 37);
			this.tbxCam_IP4.MaxLength = 3;
			this.tbxCam_IP4.Name = "tbxCam_IP4";
			this.tbxCam_IP4.Size = new System.Drawing.Size(30, 24);
			this.tbxCam_IP4.TabIndex = 3;
			this.tbxCam_IP4.Visible = false;
			this.tbxCam_IP4.TextChanged += new System.EventHandler(this.tbxCam_IP4_TextChanged);
			// 
			// tbxCam_IP3
			// 
			this.tbxCam_IP3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_IP3.Location = new System.Drawing.Point(104, 37);
			this.tbxCam_IP3.MaxLength = 4;
			this.tbxCam_IP3.Name = "tbxCam_IP3";
			this.tbxCam_IP3.Size = new System.Drawing.Size(30, 24);
			this.tbxCam_IP3.TabIndex = 2;
			this.tbxCam_IP3.Visible = false;
			this.tbxCam_IP3.TextChanged += new System.EventHandler(this.tbxCam_IP3_TextChanged);
			// 
			// tbxCam_IP2
			// 
			this.tbxCam_IP2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_IP2.Location = new System.Drawing.Point(60, 37);
			this.tbxCam_IP2.MaxLength = 4;
			this.tbxCam_IP2.Name = "tbxCam_IP2";
			this.tbxCam_IP2.Size = new System.Drawing.Size(30, 24);
			this.tbxCam_IP2.TabIndex = 1;
			this.tbxCam_IP2.Visible = false;
			this.tbxCam_IP2.TextChanged += new System.EventHandler(this.tbxCam_IP2_TextChanged);
			// 
			// tbxCam_IP1
			// 
			this.tbxCam_IP1.BackColor = System.Drawing.Color.White;
			this.tbxCam_IP1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbxCam_IP1.Location = new System.Drawing.Point(16, 37);
			this.tbxCam_IP1.MaxLength = 4;
			this.tbxCam_IP1.Name = "tbxCam_IP1";
			this.tbxCam_IP1.Size = new System.Drawing.Size(30, 24);
			this.tbxCam_IP1.TabIndex = 0;
			this.tbxCam_IP1.Visible = false;
			this.tbxCam_IP1.TextChanged += new System.EventHandler(this.tbxCam_IP1_TextChanged);
			// 
			// AroundDeviceRegistView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Controls.Add(this.chkValidDigitalLink);
			this.Controls.Add(this.chkValidNetworkCamera);
			this.Controls.Add(this.gbxDigitalLink);
			this.Controls.Add(this.gbxNetworkCamera);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "AroundDeviceRegistView";
			this.Size = new System.Drawing.Size(220, 440);
			this.Load += new System.EventHandler(this.AroundDeviceRegistView_Load);
			this.gbxDigitalLink.ResumeLayout(false);
			this.gbxDigitalLink.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning2)).EndInit();
			this.gbxNetworkCamera.ResumeLayout(false);
			this.gbxNetworkCamera.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Controls.ColoredBorderPanel gbxNetworkCamera;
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
		private Controls.ColoredBorderPanel gbxDigitalLink;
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
		private System.Windows.Forms.PictureBox pbxEarlyWarning1;
		private System.Windows.Forms.PictureBox pbxEarlyWarning2;

	}
}

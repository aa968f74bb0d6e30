namespace BRIROREN
{
    public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIROREN.FrmPropertyProj));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Label_Status = new System.Windows.Forms.Label();
            this.Button_Close = new System.Windows.Forms.Button();
            this.TabControl_ProjectorProperty = new TALTEREL.Gui.Control.ColoredTabControl(this.components);
            this.TabPage_Property = new System.Windows.Forms.TabPage();
            this.chkPushNotification = new System.Windows.Forms.CheckBox();
            this.lblCurrentRegisteredNum = new System.Windows.Forms.Label();
            this._lblWebControl = new System.Windows.Forms.Label();
            this._lblSignageSetting = new System.Windows.Forms.Label();
            this.pbxEarlyWarning = new System.Windows.Forms.PictureBox();
            this.Button_TestAndRegist = new System.Windows.Forms.Button();
            this.lblAroundDeviveSeparator = new System.Windows.Forms.Label();
            this._ucnAroundDeviceSettinsView = new BRIROREN.Property.View.AroundDeviceSettinsView();
            this.Button_ReUpdateProperty = new System.Windows.Forms.Button();
            this.Label_Memo2 = new System.Windows.Forms.Label();
            this.TextBox_Memo2 = new System.Windows.Forms.TextBox();
            this.ComboBox_BrightnessControl = new System.Windows.Forms.ComboBox();
            this.GroupBox_KeywordSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this.Button_SetKeyword = new System.Windows.Forms.Button();
            this.Label_SettingKeywordList = new System.Windows.Forms.Label();
            this.Button_RemoveKeyword = new System.Windows.Forms.Button();
            this.Label_KeywordList = new System.Windows.Forms.Label();
            this.ListBox_KeywordList = new System.Windows.Forms.ListBox();
            this.ListBox_SettingKeywordList = new System.Windows.Forms.ListBox();
            this.Label_BrightnessControl = new System.Windows.Forms.Label();
            this.TextBox_Memo = new System.Windows.Forms.TextBox();
            this.Label_Memo = new System.Windows.Forms.Label();
            this.chkEWSRegist = new System.Windows.Forms.CheckBox();
            this._gbxWebControl = new BRIROREN.Controls.ColoredBorderPanel();
            this.syvaLinPassword_eye = new System.Windows.Forms.PictureBox();
            this.brirorenPassword_eye = new System.Windows.Forms.PictureBox();
            this.label_SeperatorPJLink = new System.Windows.Forms.Label();
            this.Label_PJLink = new System.Windows.Forms.Label();
            this.Label_PJLinkPassword = new System.Windows.Forms.Label();
            this.TextBox_PJLinkPassword = new System.Windows.Forms.TextBox();
            this.TextBox_Password = new System.Windows.Forms.TextBox();
            this.TextBox_UserName = new System.Windows.Forms.TextBox();
            this.Label_UserName = new System.Windows.Forms.Label();
            this.Label_Password = new System.Windows.Forms.Label();
            this._gbxSignageSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this.brirorenSignagePassword_eye = new System.Windows.Forms.PictureBox();
            this._chkUseDefaultSignageSetting = new BRIROREN.Controls.CustomDisableCheckBox(this.components);
            this._lblSignageUserName = new System.Windows.Forms.Label();
            this._lblSignagePassword = new System.Windows.Forms.Label();
            this._txtSignagePassword = new System.Windows.Forms.TextBox();
            this._txtSignageUserName = new System.Windows.Forms.TextBox();
            this.TextBox_IP4 = new System.Windows.Forms.TextBox();
            this.TextBox_IP3 = new System.Windows.Forms.TextBox();
            this.TextBox_IP2 = new System.Windows.Forms.TextBox();
            this.TextBox_IP1 = new System.Windows.Forms.TextBox();
            this.Label_Period3 = new System.Windows.Forms.Label();
            this.Label_Period2 = new System.Windows.Forms.Label();
            this.Label_Period1 = new System.Windows.Forms.Label();
            this.Label_IPAddress = new System.Windows.Forms.Label();
            this._ucnAroundDeviceRegistView = new BRIROREN.Property.View.AroundDeviceRegistView();
            this.TabPage_DetailInfo = new System.Windows.Forms.TabPage();
            this.DataGridView_DetailInfo = new System.Windows.Forms.DataGridView();
            this.Column_Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabPage_EWSStatus = new System.Windows.Forms.TabPage();
            this.GroupBox_FailSafeFunction = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnEarlyWarning_FailsafeSettinng = new System.Windows.Forms.Button();
            this.CheckBox_PowerOnControl = new System.Windows.Forms.CheckBox();
            this.CheckBox_HotplugControl = new System.Windows.Forms.CheckBox();
            this.btnEWSStatus = new System.Windows.Forms.Button();
            this.TabPage_EWSMaintePeriod = new System.Windows.Forms.TabPage();
            this.btnEWSMaintePeriod = new System.Windows.Forms.Button();
            this.lbl_CreateAttention = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabControl_ProjectorProperty.SuspendLayout();
            this.TabPage_Property.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning)).BeginInit();
            this.GroupBox_KeywordSetting.SuspendLayout();
            this._gbxWebControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syvaLinPassword_eye)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenPassword_eye)).BeginInit();
            this._gbxSignageSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenSignagePassword_eye)).BeginInit();
            this.TabPage_DetailInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_DetailInfo)).BeginInit();
            this.TabPage_EWSStatus.SuspendLayout();
            this.GroupBox_FailSafeFunction.SuspendLayout();
            this.TabPage_EWSMaintePeriod.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label_Status
            // 
            this.Label_Status.AutoSize = true;
            this.Label_Status.Font = new System.Drawing.Font("MS UI Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_Status.ForeColor = System.Drawing.Color.White;
            this.Label_Status.Location = new System.Drawing.Point(7, 567);
            this.Label_Status.Name = "Label_Status";
            this.Label_Status.Size = new System.Drawing.Size(85, 27);
            this.Label_Status.TabIndex = 0;
            this.Label_Status.Tag = "NoChangeFontSize";
            this.Label_Status.Text = "Status";
            this.Label_Status.Visible = false;
            // 
            // Button_Close
            // 
            this.Button_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Button_Close.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_Close.ForeColor = System.Drawing.Color.White;
            this.Button_Close.Location = new System.Drawing.Point(676, 566);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(120, 28);
            this.Button_Close.TabIndex = 1;
            this.Button_Close.UseVisualStyleBackColor = false;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // TabControl_ProjectorProperty
            // 
            this.TabControl_ProjectorProperty.BackgroundMode = TALTEREL.Gui.Control.ColoredTabControl.BackgroundKind.Solid;
            this.TabControl_ProjectorProperty.ControlBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.TabControl_ProjectorProperty.Controls.Add(this.TabPage_Property);
            this.TabControl_ProjectorProperty.Controls.Add(this.TabPage_DetailInfo);
            this.TabControl_ProjectorProperty.Controls.Add(this.TabPage_EWSStatus);
            this.TabControl_ProjectorProperty.Controls.Add(this.TabPage_EWSMaintePeriod);
            this.TabControl_ProjectorProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabControl_ProjectorProperty.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl_ProjectorProperty.Location = new System.Drawing.Point(0, 0);
            this.TabControl_ProjectorProperty.Name = "TabControl_ProjectorProperty";
            this.TabControl_ProjectorProperty.SelectedIndex = 0;
            this.TabControl_ProjectorProperty.SelectTabBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(30)))), ((int)(((byte)(37)))));
            this.TabControl_ProjectorProperty.SelectTabForeColor = System.Drawing.Color.WhiteSmoke;
            this.TabControl_ProjectorProperty.SelectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(75)))), ((int)(((byte)(87)))));
            this.TabControl_ProjectorProperty.Size = new System.Drawing.Size(818, 553);
            this.TabControl_ProjectorProperty.TabIcon = ((System.Drawing.Image)(resources.GetObject("TabControl_ProjectorProperty.TabIcon")));
            this.TabControl_ProjectorProperty.TabIndex = 2;
            this.TabControl_ProjectorProperty.UnSelectTabBackColor = System.Drawing.Color.Black;
            this.TabControl_ProjectorProperty.UnSelectTabForeColor = System.Drawing.Color.DarkGray;
            this.TabControl_ProjectorProperty.UnselectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(56)))), ((int)(((byte)(68)))));
            // 
            // TabPage_Property
            // 
            this.TabPage_Property.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.TabPage_Property.Controls.Add(this.chkPushNotification);
            this.TabPage_Property.Controls.Add(this.lblCurrentRegisteredNum);
            this.TabPage_Property.Controls.Add(this._lblWebControl);
            this.TabPage_Property.Controls.Add(this._lblSignageSetting);
            this.TabPage_Property.Controls.Add(this.pbxEarlyWarning);
            this.TabPage_Property.Controls.Add(this.Button_TestAndRegist);
            this.TabPage_Property.Controls.Add(this.lblAroundDeviveSeparator);
            this.TabPage_Property.Controls.Add(this._ucnAroundDeviceSettinsView);
            this.TabPage_Property.Controls.Add(this.Button_ReUpdateProperty);
            this.TabPage_Property.Controls.Add(this.Label_Memo2);
            this.TabPage_Property.Controls.Add(this.TextBox_Memo2);
            this.TabPage_Property.Controls.Add(this.ComboBox_BrightnessControl);
            this.TabPage_Property.Controls.Add(this.GroupBox_KeywordSetting);
            this.TabPage_Property.Controls.Add(this.Label_BrightnessControl);
            this.TabPage_Property.Controls.Add(this.TextBox_Memo);
            this.TabPage_Property.Controls.Add(this.Label_Memo);
            this.TabPage_Property.Controls.Add(this.chkEWSRegist);
            this.TabPage_Property.Controls.Add(this._gbxWebControl);
            this.TabPage_Property.Controls.Add(this._gbxSignageSetting);
            this.TabPage_Property.Controls.Add(this.TextBox_IP4);
            this.TabPage_Property.Controls.Add(this.TextBox_IP3);
            this.TabPage_Property.Controls.Add(this.TextBox_IP2);
            this.TabPage_Property.Controls.Add(this.TextBox_IP1);
            this.TabPage_Property.Controls.Add(this.Label_Period3);
            this.TabPage_Property.Controls.Add(this.Label_Period2);
            this.TabPage_Property.Controls.Add(this.Label_Period1);
            this.TabPage_Property.Controls.Add(this.Label_IPAddress);
            this.TabPage_Property.Controls.Add(this._ucnAroundDeviceRegistView);
            this.TabPage_Property.Location = new System.Drawing.Point(4, 28);
            this.TabPage_Property.Name = "TabPage_Property";
            this.TabPage_Property.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_Property.Size = new System.Drawing.Size(810, 521);
            this.TabPage_Property.TabIndex = 0;
            this.TabPage_Property.Text = "tabPage1";
            // 
            // chkPushNotification
            // 
            this.chkPushNotification.AutoSize = true;
            this.chkPushNotification.Checked = true;
            this.chkPushNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPushNotification.ForeColor = System.Drawing.Color.White;
            this.chkPushNotification.Location = new System.Drawing.Point(45, 450);
            this.chkPushNotification.Name = "chkPushNotification";
            this.chkPushNotification.Size = new System.Drawing.Size(185, 17);
            this.chkPushNotification.TabIndex = 19;
            this.chkPushNotification.Text = "えらー通知機能をゆうこうにする";
            this.chkPushNotification.UseVisualStyleBackColor = true;
            this.chkPushNotification.CheckedChanged += new System.EventHandler(this.chkPushNotification_CheckedChanged);
            // 
            // lblCurrentRegisteredNum
            // 
            this.lblCurrentRegisteredNum.ForeColor = System.Drawing.Color.White;
            this.lblCurrentRegisteredNum.Location = new System.Drawing.Point(64, 500);
            this.lblCurrentRegisteredNum.Name = "lblCurrentRegisteredNum";
            this.lblCurrentRegisteredNum.Size = new System.Drawing.Size(359, 17);
            this.lblCurrentRegisteredNum.TabIndex = 36;
            this.lblCurrentRegisteredNum.Text = "げんざいのよちょうかんしとうろくだいすう";
            // 
            // _lblWebControl
            // 
            this._lblWebControl.ForeColor = System.Drawing.Color.White;
            this._lblWebControl.Location = new System.Drawing.Point(22, 56);
            this._lblWebControl.Name = "_lblWebControl";
            this._lblWebControl.Size = new System.Drawing.Size(157, 28);
            this._lblWebControl.TabIndex = 35;
            this._lblWebControl.Text = "WEBせいぎょよう";
            // 
            // _lblSignageSetting
            // 
            this._lblSignageSetting.ForeColor = System.Drawing.Color.White;
            this._lblSignageSetting.Location = new System.Drawing.Point(22, 265);
            this._lblSignageSetting.Name = "_lblSignageSetting";
            this._lblSignageSetting.Size = new System.Drawing.Size(157, 28);
            this._lblSignageSetting.TabIndex = 34;
            this._lblSignageSetting.Text = "さいねーじようゆーざー名、ぱすわーど設定";
            // 
            // pbxEarlyWarning
            // 
            this.pbxEarlyWarning.BackgroundImage = global::BRIROREN.Properties.Resources.EWS_RM;
            this.pbxEarlyWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxEarlyWarning.Location = new System.Drawing.Point(19, 476);
            this.pbxEarlyWarning.Name = "pbxEarlyWarning";
            this.pbxEarlyWarning.Size = new System.Drawing.Size(20, 20);
            this.pbxEarlyWarning.TabIndex = 33;
            this.pbxEarlyWarning.TabStop = false;
            // 
            // Button_TestAndRegist
            // 
            this.Button_TestAndRegist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Button_TestAndRegist.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_TestAndRegist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_TestAndRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_TestAndRegist.ForeColor = System.Drawing.Color.White;
            this.Button_TestAndRegist.Location = new System.Drawing.Point(672, 479);
            this.Button_TestAndRegist.Name = "Button_TestAndRegist";
            this.Button_TestAndRegist.Size = new System.Drawing.Size(120, 28);
            this.Button_TestAndRegist.TabIndex = 32;
            this.Button_TestAndRegist.Text = "登録";
            this.Button_TestAndRegist.UseVisualStyleBackColor = false;
            this.Button_TestAndRegist.Click += new System.EventHandler(this.Button_Test_Click);
            // 
            // lblAroundDeviveSeparator
            // 
            this.lblAroundDeviveSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAroundDeviveSeparator.Location = new System.Drawing.Point(579, 16);
            this.lblAroundDeviveSeparator.Name = "lblAroundDeviveSeparator";
            this.lblAroundDeviveSeparator.Size = new System.Drawing.Size(1, 400);
            this.lblAroundDeviveSeparator.TabIndex = 31;
            this.lblAroundDeviveSeparator.Text = "label1";
            this.lblAroundDeviveSeparator.Click += new System.EventHandler(this.Button_Test_Click);
            // 
            // _ucnAroundDeviceSettinsView
            // 
            this._ucnAroundDeviceSettinsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._ucnAroundDeviceSettinsView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._ucnAroundDeviceSettinsView.Location = new System.Drawing.Point(581, 5);
            this._ucnAroundDeviceSettinsView.Name = "_ucnAroundDeviceSettinsView";
            this._ucnAroundDeviceSettinsView.Size = new System.Drawing.Size(220, 440);
            this._ucnAroundDeviceSettinsView.TabIndex = 29;
            this._ucnAroundDeviceSettinsView.Visible = false;
            // 
            // Button_ReUpdateProperty
            // 
            this.Button_ReUpdateProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Button_ReUpdateProperty.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.Button_ReUpdateProperty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_ReUpdateProperty.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_ReUpdateProperty.ForeColor = System.Drawing.Color.White;
            this.Button_ReUpdateProperty.Location = new System.Drawing.Point(429, 479);
            this.Button_ReUpdateProperty.Name = "Button_ReUpdateProperty";
            this.Button_ReUpdateProperty.Size = new System.Drawing.Size(120, 28);
            this.Button_ReUpdateProperty.TabIndex = 28;
            this.Button_ReUpdateProperty.UseVisualStyleBackColor = false;
            this.Button_ReUpdateProperty.Click += new System.EventHandler(this.Button_UpdateProperty_Click);
            // 
            // Label_Memo2
            // 
            this.Label_Memo2.AutoSize = true;
            this.Label_Memo2.ForeColor = System.Drawing.Color.White;
            this.Label_Memo2.Location = new System.Drawing.Point(227, 371);
            this.Label_Memo2.Name = "Label_Memo2";
            this.Label_Memo2.Size = new System.Drawing.Size(48, 13);
            this.Label_Memo2.TabIndex = 27;
            this.Label_Memo2.Text = "Memo2";
            // 
            // TextBox_Memo2
            // 
            this.TextBox_Memo2.BackColor = System.Drawing.Color.White;
            this.TextBox_Memo2.Location = new System.Drawing.Point(230, 387);
            this.TextBox_Memo2.MaxLength = 512;
            this.TextBox_Memo2.Multiline = true;
            this.TextBox_Memo2.Name = "TextBox_Memo2";
            this.TextBox_Memo2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBox_Memo2.Size = new System.Drawing.Size(319, 41);
            this.TextBox_Memo2.TabIndex = 26;
            this.TextBox_Memo2.TextChanged += new System.EventHandler(this.TextBox_Memo2_TextChanged);
            // 
            // ComboBox_BrightnessControl
            // 
            this.ComboBox_BrightnessControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_BrightnessControl.FormattingEnabled = true;
            this.ComboBox_BrightnessControl.Items.AddRange(new object[] {
            ""});
            this.ComboBox_BrightnessControl.Location = new System.Drawing.Point(230, 282);
            this.ComboBox_BrightnessControl.Name = "ComboBox_BrightnessControl";
            this.ComboBox_BrightnessControl.Size = new System.Drawing.Size(319, 21);
            this.ComboBox_BrightnessControl.TabIndex = 24;
            this.ComboBox_BrightnessControl.TextChanged += new System.EventHandler(this.ComboBox_BrightnessControl_TextChanged);
            // 
            // GroupBox_KeywordSetting
            // 
            this.GroupBox_KeywordSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.GroupBox_KeywordSetting.BorderVisible = false;
            this.GroupBox_KeywordSetting.Controls.Add(this.Button_SetKeyword);
            this.GroupBox_KeywordSetting.Controls.Add(this.Label_SettingKeywordList);
            this.GroupBox_KeywordSetting.Controls.Add(this.Button_RemoveKeyword);
            this.GroupBox_KeywordSetting.Controls.Add(this.Label_KeywordList);
            this.GroupBox_KeywordSetting.Controls.Add(this.ListBox_KeywordList);
            this.GroupBox_KeywordSetting.Controls.Add(this.ListBox_SettingKeywordList);
            this.GroupBox_KeywordSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GroupBox_KeywordSetting.ForeColor = System.Drawing.Color.White;
            this.GroupBox_KeywordSetting.Location = new System.Drawing.Point(212, 10);
            this.GroupBox_KeywordSetting.Name = "GroupBox_KeywordSetting";
            this.GroupBox_KeywordSetting.Size = new System.Drawing.Size(356, 241);
            this.GroupBox_KeywordSetting.TabIndex = 23;
            this.GroupBox_KeywordSetting.Text = "きーわーどせってい";
            // 
            // Button_SetKeyword
            // 
            this.Button_SetKeyword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Button_SetKeyword.BackgroundImage = global::BRIROREN.Properties.Resources.btn_right_n;
            this.Button_SetKeyword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_SetKeyword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_SetKeyword.ForeColor = System.Drawing.Color.Black;
            this.Button_SetKeyword.Location = new System.Drawing.Point(163, 71);
            this.Button_SetKeyword.Name = "Button_SetKeyword";
            this.Button_SetKeyword.Size = new System.Drawing.Size(30, 34);
            this.Button_SetKeyword.TabIndex = 2;
            this.Button_SetKeyword.UseVisualStyleBackColor = false;
            this.Button_SetKeyword.Click += new System.EventHandler(this.Button_SetKeyword_Click);
            // 
            // Label_SettingKeywordList
            // 
            this.Label_SettingKeywordList.ForeColor = System.Drawing.Color.White;
            this.Label_SettingKeywordList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_SettingKeywordList.Location = new System.Drawing.Point(201, 18);
            this.Label_SettingKeywordList.Name = "Label_SettingKeywordList";
            this.Label_SettingKeywordList.Size = new System.Drawing.Size(143, 18);
            this.Label_SettingKeywordList.TabIndex = 29;
            this.Label_SettingKeywordList.Text = "Refistered Keywoed List";
            this.Label_SettingKeywordList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Button_RemoveKeyword
            // 
            this.Button_RemoveKeyword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Button_RemoveKeyword.BackgroundImage = global::BRIROREN.Properties.Resources.btn_left_n;
            this.Button_RemoveKeyword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_RemoveKeyword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Button_RemoveKeyword.ForeColor = System.Drawing.Color.Black;
            this.Button_RemoveKeyword.Location = new System.Drawing.Point(163, 139);
            this.Button_RemoveKeyword.Name = "Button_RemoveKeyword";
            this.Button_RemoveKeyword.Size = new System.Drawing.Size(30, 34);
            this.Button_RemoveKeyword.TabIndex = 3;
            this.Button_RemoveKeyword.UseVisualStyleBackColor = false;
            this.Button_RemoveKeyword.Click += new System.EventHandler(this.Button_RemoveKeyword_Click);
            // 
            // Label_KeywordList
            // 
            this.Label_KeywordList.ForeColor = System.Drawing.Color.White;
            this.Label_KeywordList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_KeywordList.Location = new System.Drawing.Point(15, 18);
            this.Label_KeywordList.Name = "Label_KeywordList";
            this.Label_KeywordList.Size = new System.Drawing.Size(116, 18);
            this.Label_KeywordList.TabIndex = 0;
            this.Label_KeywordList.Text = "Keyword";
            this.Label_KeywordList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListBox_KeywordList
            // 
            this.ListBox_KeywordList.FormattingEnabled = true;
            this.ListBox_KeywordList.HorizontalScrollbar = true;
            this.ListBox_KeywordList.Location = new System.Drawing.Point(18, 36);
            this.ListBox_KeywordList.Name = "ListBox_KeywordList";
            this.ListBox_KeywordList.Size = new System.Drawing.Size(136, 160);
            this.ListBox_KeywordList.Sorted = true;
            this.ListBox_KeywordList.TabIndex = 0;
            // 
            // ListBox_SettingKeywordList
            // 
            this.ListBox_SettingKeywordList.FormattingEnabled = true;
            this.ListBox_SettingKeywordList.HorizontalScrollbar = true;
            this.ListBox_SettingKeywordList.Location = new System.Drawing.Point(201, 36);
            this.ListBox_SettingKeywordList.Name = "ListBox_SettingKeywordList";
            this.ListBox_SettingKeywordList.Size = new System.Drawing.Size(136, 160);
            this.ListBox_SettingKeywordList.Sorted = true;
            this.ListBox_SettingKeywordList.TabIndex = 1;
            // 
            // Label_BrightnessControl
            // 
            this.Label_BrightnessControl.AutoSize = true;
            this.Label_BrightnessControl.ForeColor = System.Drawing.Color.White;
            this.Label_BrightnessControl.Location = new System.Drawing.Point(227, 266);
            this.Label_BrightnessControl.Name = "Label_BrightnessControl";
            this.Label_BrightnessControl.Size = new System.Drawing.Size(114, 13);
            this.Label_BrightnessControl.TabIndex = 21;
            this.Label_BrightnessControl.Text = "Brightness Control";
            // 
            // TextBox_Memo
            // 
            this.TextBox_Memo.BackColor = System.Drawing.Color.White;
            this.TextBox_Memo.Location = new System.Drawing.Point(230, 329);
            this.TextBox_Memo.MaxLength = 512;
            this.TextBox_Memo.Multiline = true;
            this.TextBox_Memo.Name = "TextBox_Memo";
            this.TextBox_Memo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBox_Memo.Size = new System.Drawing.Size(319, 39);
            this.TextBox_Memo.TabIndex = 25;
            this.TextBox_Memo.TextChanged += new System.EventHandler(this.TextBox_Memo_TextChanged);
            // 
            // Label_Memo
            // 
            this.Label_Memo.AutoSize = true;
            this.Label_Memo.ForeColor = System.Drawing.Color.White;
            this.Label_Memo.Location = new System.Drawing.Point(227, 313);
            this.Label_Memo.Name = "Label_Memo";
            this.Label_Memo.Size = new System.Drawing.Size(41, 13);
            this.Label_Memo.TabIndex = 22;
            this.Label_Memo.Text = "Memo";
            // 
            // chkEWSRegist
            // 
            this.chkEWSRegist.AutoSize = true;
            this.chkEWSRegist.Checked = true;
            this.chkEWSRegist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEWSRegist.ForeColor = System.Drawing.Color.White;
            this.chkEWSRegist.Location = new System.Drawing.Point(45, 478);
            this.chkEWSRegist.Name = "chkEWSRegist";
            this.chkEWSRegist.Size = new System.Drawing.Size(201, 17);
            this.chkEWSRegist.TabIndex = 20;
            this.chkEWSRegist.Text = "予兆監視機能（有償）に登録する";
            this.chkEWSRegist.UseVisualStyleBackColor = true;
            this.chkEWSRegist.CheckedChanged += new System.EventHandler(this.chkEWSRegist_CheckedChanged);
            // 
            // _gbxWebControl
            // 
            this._gbxWebControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxWebControl.BorderVisible = false;
            this._gbxWebControl.Controls.Add(this.syvaLinPassword_eye);
            this._gbxWebControl.Controls.Add(this.brirorenPassword_eye);
            this._gbxWebControl.Controls.Add(this.label_SeperatorPJLink);
            this._gbxWebControl.Controls.Add(this.Label_PJLink);
            this._gbxWebControl.Controls.Add(this.Label_PJLinkPassword);
            this._gbxWebControl.Controls.Add(this.TextBox_PJLinkPassword);
            this._gbxWebControl.Controls.Add(this.TextBox_Password);
            this._gbxWebControl.Controls.Add(this.TextBox_UserName);
            this._gbxWebControl.Controls.Add(this.Label_UserName);
            this._gbxWebControl.Controls.Add(this.Label_Password);
            this._gbxWebControl.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxWebControl.ForeColor = System.Drawing.Color.White;
            this._gbxWebControl.Location = new System.Drawing.Point(15, 58);
            this._gbxWebControl.Name = "_gbxWebControl";
            this._gbxWebControl.Size = new System.Drawing.Size(182, 194);
            this._gbxWebControl.TabIndex = 16;
            // 
            // syvaLinPassword_eye
            // 
            this.syvaLinPassword_eye.BackColor = System.Drawing.Color.White;
            this.syvaLinPassword_eye.BackgroundImage = global::BRIROREN.Properties.Resources.pc_eye;
            this.syvaLinPassword_eye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.syvaLinPassword_eye.Location = new System.Drawing.Point(149, 166);
            this.syvaLinPassword_eye.Name = "syvaLinPassword_eye";
            this.syvaLinPassword_eye.Size = new System.Drawing.Size(20, 20);
            this.syvaLinPassword_eye.TabIndex = 11;
            this.syvaLinPassword_eye.TabStop = false;
            this.syvaLinPassword_eye.Click += new System.EventHandler(this.syvaLinPassword_eye_Click);
            // 
            // brirorenPassword_eye
            // 
            this.brirorenPassword_eye.BackColor = System.Drawing.Color.White;
            this.brirorenPassword_eye.BackgroundImage = global::BRIROREN.Properties.Resources.pc_eye;
            this.brirorenPassword_eye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.brirorenPassword_eye.Location = new System.Drawing.Point(149, 89);
            this.brirorenPassword_eye.Name = "brirorenPassword_eye";
            this.brirorenPassword_eye.Size = new System.Drawing.Size(20, 20);
            this.brirorenPassword_eye.TabIndex = 10;
            this.brirorenPassword_eye.TabStop = false;
            this.brirorenPassword_eye.Click += new System.EventHandler(this.brirorenPassword_eye_Click);
            // 
            // label_SeperatorPJLink
            // 
            this.label_SeperatorPJLink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SeperatorPJLink.Location = new System.Drawing.Point(5, 115);
            this.label_SeperatorPJLink.Name = "label_SeperatorPJLink";
            this.label_SeperatorPJLink.Size = new System.Drawing.Size(171, 1);
            this.label_SeperatorPJLink.TabIndex = 9;
            // 
            // Label_PJLink
            // 
            this.Label_PJLink.Location = new System.Drawing.Point(7, 122);
            this.Label_PJLink.Name = "Label_PJLink";
            this.Label_PJLink.Size = new System.Drawing.Size(162, 28);
            this.Label_PJLink.TabIndex = 8;
            this.Label_PJLink.Text = "PJLinkパスワード";
            // 
            // Label_PJLinkPassword
            // 
            this.Label_PJLinkPassword.AutoSize = true;
            this.Label_PJLinkPassword.Location = new System.Drawing.Point(12, 151);
            this.Label_PJLinkPassword.Name = "Label_PJLinkPassword";
            this.Label_PJLinkPassword.Size = new System.Drawing.Size(59, 13);
            this.Label_PJLinkPassword.TabIndex = 7;
            this.Label_PJLinkPassword.Text = "Password";
            // 
            // TextBox_PJLinkPassword
            // 
            this.TextBox_PJLinkPassword.BackColor = System.Drawing.Color.White;
            this.TextBox_PJLinkPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBox_PJLinkPassword.Location = new System.Drawing.Point(12, 166);
            this.TextBox_PJLinkPassword.MaxLength = 32;
            this.TextBox_PJLinkPassword.Name = "TextBox_PJLinkPassword";
            this.TextBox_PJLinkPassword.PasswordChar = '*';
            this.TextBox_PJLinkPassword.Size = new System.Drawing.Size(139, 20);
            this.TextBox_PJLinkPassword.TabIndex = 6;
            this.TextBox_PJLinkPassword.TextChanged += new System.EventHandler(this.TextBox_PJLinkPassword_TextChanged);
            this.TextBox_PJLinkPassword.Enter += new System.EventHandler(this.TextBox_PJLinkPassword_Enter);
            this.TextBox_PJLinkPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_PJLinkPassword_KeyUp);
            // 
            // TextBox_Password
            // 
            this.TextBox_Password.BackColor = System.Drawing.Color.White;
            this.TextBox_Password.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBox_Password.Location = new System.Drawing.Point(12, 89);
            this.TextBox_Password.MaxLength = 32;
            this.TextBox_Password.Name = "TextBox_Password";
            this.TextBox_Password.PasswordChar = '*';
            this.TextBox_Password.Size = new System.Drawing.Size(139, 20);
            this.TextBox_Password.TabIndex = 5;
            this.TextBox_Password.TextChanged += new System.EventHandler(this.TextBox_Password_TextChanged);
            this.TextBox_Password.Enter += new System.EventHandler(this.TextBox_Password_Enter);
            this.TextBox_Password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_Password_KeyUp);
            // 
            // TextBox_UserName
            // 
            this.TextBox_UserName.BackColor = System.Drawing.Color.White;
            this.TextBox_UserName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBox_UserName.Location = new System.Drawing.Point(12, 48);
            this.TextBox_UserName.MaxLength = 32;
            this.TextBox_UserName.Name = "TextBox_UserName";
            this.TextBox_UserName.Size = new System.Drawing.Size(157, 20);
            this.TextBox_UserName.TabIndex = 4;
            this.TextBox_UserName.TextChanged += new System.EventHandler(this.TextBox_UserName_TextChanged);
            this.TextBox_UserName.Enter += new System.EventHandler(this.TextBox_UserName_Enter);
            // 
            // Label_UserName
            // 
            this.Label_UserName.AutoSize = true;
            this.Label_UserName.ForeColor = System.Drawing.Color.White;
            this.Label_UserName.Location = new System.Drawing.Point(12, 32);
            this.Label_UserName.Name = "Label_UserName";
            this.Label_UserName.Size = new System.Drawing.Size(64, 13);
            this.Label_UserName.TabIndex = 0;
            this.Label_UserName.Text = "UserName";
            // 
            // Label_Password
            // 
            this.Label_Password.AutoSize = true;
            this.Label_Password.ForeColor = System.Drawing.Color.White;
            this.Label_Password.Location = new System.Drawing.Point(12, 74);
            this.Label_Password.Name = "Label_Password";
            this.Label_Password.Size = new System.Drawing.Size(59, 13);
            this.Label_Password.TabIndex = 0;
            this.Label_Password.Text = "Password";
            // 
            // _gbxSignageSetting
            // 
            this._gbxSignageSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxSignageSetting.BorderVisible = false;
            this._gbxSignageSetting.Controls.Add(this.brirorenSignagePassword_eye);
            this._gbxSignageSetting.Controls.Add(this._chkUseDefaultSignageSetting);
            this._gbxSignageSetting.Controls.Add(this._lblSignageUserName);
            this._gbxSignageSetting.Controls.Add(this._lblSignagePassword);
            this._gbxSignageSetting.Controls.Add(this._txtSignagePassword);
            this._gbxSignageSetting.Controls.Add(this._txtSignageUserName);
            this._gbxSignageSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxSignageSetting.ForeColor = System.Drawing.Color.White;
            this._gbxSignageSetting.Location = new System.Drawing.Point(15, 269);
            this._gbxSignageSetting.Name = "_gbxSignageSetting";
            this._gbxSignageSetting.Size = new System.Drawing.Size(182, 161);
            this._gbxSignageSetting.TabIndex = 17;
            // 
            // brirorenSignagePassword_eye
            // 
            this.brirorenSignagePassword_eye.BackColor = System.Drawing.Color.White;
            this.brirorenSignagePassword_eye.BackgroundImage = global::BRIROREN.Properties.Resources.pc_eye;
            this.brirorenSignagePassword_eye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.brirorenSignagePassword_eye.Location = new System.Drawing.Point(149, 126);
            this.brirorenSignagePassword_eye.Name = "brirorenSignagePassword_eye";
            this.brirorenSignagePassword_eye.Size = new System.Drawing.Size(20, 20);
            this.brirorenSignagePassword_eye.TabIndex = 3;
            this.brirorenSignagePassword_eye.TabStop = false;
            this.brirorenSignagePassword_eye.Click += new System.EventHandler(this.brirorenSignagePassword_eye_Click);
            // 
            // _chkUseDefaultSignageSetting
            // 
            this._chkUseDefaultSignageSetting.DisableForeColor = System.Drawing.Color.White;
            this._chkUseDefaultSignageSetting.ForeColor = System.Drawing.Color.White;
            this._chkUseDefaultSignageSetting.Location = new System.Drawing.Point(12, 30);
            this._chkUseDefaultSignageSetting.Name = "_chkUseDefaultSignageSetting";
            this._chkUseDefaultSignageSetting.Size = new System.Drawing.Size(167, 33);
            this._chkUseDefaultSignageSetting.TabIndex = 0;
            this._chkUseDefaultSignageSetting.Text = "WEBせいぎょようをしよう";
            this._chkUseDefaultSignageSetting.UseVisualStyleBackColor = true;
            this._chkUseDefaultSignageSetting.CheckedChanged += new System.EventHandler(this._chkUseDefaultSignageSetting_CheckedChanged);
            // 
            // _lblSignageUserName
            // 
            this._lblSignageUserName.AutoSize = true;
            this._lblSignageUserName.ForeColor = System.Drawing.Color.White;
            this._lblSignageUserName.Location = new System.Drawing.Point(14, 70);
            this._lblSignageUserName.Name = "_lblSignageUserName";
            this._lblSignageUserName.Size = new System.Drawing.Size(63, 13);
            this._lblSignageUserName.TabIndex = 0;
            this._lblSignageUserName.Text = "ゆーざー名";
            // 
            // _lblSignagePassword
            // 
            this._lblSignagePassword.AutoSize = true;
            this._lblSignagePassword.ForeColor = System.Drawing.Color.White;
            this._lblSignagePassword.Location = new System.Drawing.Point(14, 111);
            this._lblSignagePassword.Name = "_lblSignagePassword";
            this._lblSignagePassword.Size = new System.Drawing.Size(61, 13);
            this._lblSignagePassword.TabIndex = 0;
            this._lblSignagePassword.Text = "ぱすわーど";
            // 
            // _txtSignagePassword
            // 
            this._txtSignagePassword.BackColor = System.Drawing.Color.White;
            this._txtSignagePassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this._txtSignagePassword.Location = new System.Drawing.Point(12, 126);
            this._txtSignagePassword.MaxLength = 32;
            this._txtSignagePassword.Name = "_txtSignagePassword";
            this._txtSignagePassword.PasswordChar = '*';
            this._txtSignagePassword.ShortcutsEnabled = false;
            this._txtSignagePassword.Size = new System.Drawing.Size(139, 20);
            this._txtSignagePassword.TabIndex = 2;
            this._txtSignagePassword.UseSystemPasswordChar = true;
            this._txtSignagePassword.TextChanged += new System.EventHandler(this._txtSignagePassword_TextChanged);
            this._txtSignagePassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this._txtSignagePassword_KeyUp);
            // 
            // _txtSignageUserName
            // 
            this._txtSignageUserName.BackColor = System.Drawing.Color.White;
            this._txtSignageUserName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this._txtSignageUserName.Location = new System.Drawing.Point(12, 85);
            this._txtSignageUserName.MaxLength = 32;
            this._txtSignageUserName.Name = "_txtSignageUserName";
            this._txtSignageUserName.ShortcutsEnabled = false;
            this._txtSignageUserName.Size = new System.Drawing.Size(157, 20);
            this._txtSignageUserName.TabIndex = 1;
            this._txtSignageUserName.TextChanged += new System.EventHandler(this._txtSignageUserName_TextChanged);
            // 
            // TextBox_IP4
            // 
            this.TextBox_IP4.BackColor = System.Drawing.Color.White;
            this.TextBox_IP4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBox_IP4.Location = new System.Drawing.Point(156, 23);
            this.TextBox_IP4.MaxLength = 3;
            this.TextBox_IP4.Name = "TextBox_IP4";
            this.TextBox_IP4.Size = new System.Drawing.Size(30, 20);
            this.TextBox_IP4.TabIndex = 15;
            this.TextBox_IP4.TextChanged += new System.EventHandler(this.TextBox_IP4_TextChanged);
            // 
            // TextBox_IP3
            // 
            this.TextBox_IP3.BackColor = System.Drawing.Color.White;
            this.TextBox_IP3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBox_IP3.Location = new System.Drawing.Point(112, 23);
            this.TextBox_IP3.MaxLength = 3;
            this.TextBox_IP3.Name = "TextBox_IP3";
            this.TextBox_IP3.Size = new System.Drawing.Size(30, 20);
            this.TextBox_IP3.TabIndex = 14;
            this.TextBox_IP3.TextChanged += new System.EventHandler(this.TextBox_IP3_TextChanged);
            // 
            // TextBox_IP2
            // 
            this.TextBox_IP2.BackColor = System.Drawing.Color.White;
            this.TextBox_IP2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBox_IP2.Location = new System.Drawing.Point(68, 23);
            this.TextBox_IP2.MaxLength = 3;
            this.TextBox_IP2.Name = "TextBox_IP2";
            this.TextBox_IP2.Size = new System.Drawing.Size(30, 20);
            this.TextBox_IP2.TabIndex = 13;
            this.TextBox_IP2.TextChanged += new System.EventHandler(this.TextBox_IP2_TextChanged);
            // 
            // TextBox_IP1
            // 
            this.TextBox_IP1.BackColor = System.Drawing.Color.White;
            this.TextBox_IP1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBox_IP1.Location = new System.Drawing.Point(24, 23);
            this.TextBox_IP1.MaxLength = 3;
            this.TextBox_IP1.Name = "TextBox_IP1";
            this.TextBox_IP1.Size = new System.Drawing.Size(30, 20);
            this.TextBox_IP1.TabIndex = 8;
            this.TextBox_IP1.TextChanged += new System.EventHandler(this.TextBox_IP1_TextChanged);
            // 
            // Label_Period3
            // 
            this.Label_Period3.AutoSize = true;
            this.Label_Period3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_Period3.ForeColor = System.Drawing.Color.White;
            this.Label_Period3.Location = new System.Drawing.Point(146, 33);
            this.Label_Period3.Name = "Label_Period3";
            this.Label_Period3.Size = new System.Drawing.Size(10, 13);
            this.Label_Period3.TabIndex = 9;
            this.Label_Period3.Text = ".";
            // 
            // Label_Period2
            // 
            this.Label_Period2.AutoSize = true;
            this.Label_Period2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_Period2.ForeColor = System.Drawing.Color.White;
            this.Label_Period2.Location = new System.Drawing.Point(102, 33);
            this.Label_Period2.Name = "Label_Period2";
            this.Label_Period2.Size = new System.Drawing.Size(10, 13);
            this.Label_Period2.TabIndex = 10;
            this.Label_Period2.Text = ".";
            // 
            // Label_Period1
            // 
            this.Label_Period1.AutoSize = true;
            this.Label_Period1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_Period1.ForeColor = System.Drawing.Color.White;
            this.Label_Period1.Location = new System.Drawing.Point(58, 33);
            this.Label_Period1.Name = "Label_Period1";
            this.Label_Period1.Size = new System.Drawing.Size(10, 13);
            this.Label_Period1.TabIndex = 11;
            this.Label_Period1.Text = ".";
            // 
            // Label_IPAddress
            // 
            this.Label_IPAddress.AutoSize = true;
            this.Label_IPAddress.ForeColor = System.Drawing.Color.White;
            this.Label_IPAddress.Location = new System.Drawing.Point(17, 8);
            this.Label_IPAddress.Name = "Label_IPAddress";
            this.Label_IPAddress.Size = new System.Drawing.Size(62, 13);
            this.Label_IPAddress.TabIndex = 12;
            this.Label_IPAddress.Text = "IPAddress";
            // 
            // _ucnAroundDeviceRegistView
            // 
            this._ucnAroundDeviceRegistView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._ucnAroundDeviceRegistView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._ucnAroundDeviceRegistView.Location = new System.Drawing.Point(581, 5);
            this._ucnAroundDeviceRegistView.Name = "_ucnAroundDeviceRegistView";
            this._ucnAroundDeviceRegistView.Size = new System.Drawing.Size(220, 440);
            this._ucnAroundDeviceRegistView.TabIndex = 30;
            // 
            // TabPage_DetailInfo
            // 
            this.TabPage_DetailInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.TabPage_DetailInfo.Controls.Add(this.DataGridView_DetailInfo);
            this.TabPage_DetailInfo.Location = new System.Drawing.Point(4, 28);
            this.TabPage_DetailInfo.Name = "TabPage_DetailInfo";
            this.TabPage_DetailInfo.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_DetailInfo.Size = new System.Drawing.Size(810, 521);
            this.TabPage_DetailInfo.TabIndex = 1;
            this.TabPage_DetailInfo.Text = "tabPage2";
            // 
            // DataGridView_DetailInfo
            // 
            this.DataGridView_DetailInfo.AllowUserToAddRows = false;
            this.DataGridView_DetailInfo.AllowUserToDeleteRows = false;
            this.DataGridView_DetailInfo.AllowUserToResizeRows = false;
            this.DataGridView_DetailInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_DetailInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_DetailInfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_DetailInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_DetailInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_DetailInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_DetailInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Item,
            this.Column_Content});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_DetailInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_DetailInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_DetailInfo.EnableHeadersVisualStyles = false;
            this.DataGridView_DetailInfo.Location = new System.Drawing.Point(3, 3);
            this.DataGridView_DetailInfo.MultiSelect = false;
            this.DataGridView_DetailInfo.Name = "DataGridView_DetailInfo";
            this.DataGridView_DetailInfo.ReadOnly = true;
            this.DataGridView_DetailInfo.RowHeadersVisible = false;
            this.DataGridView_DetailInfo.RowTemplate.Height = 21;
            this.DataGridView_DetailInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_DetailInfo.Size = new System.Drawing.Size(804, 515);
            this.DataGridView_DetailInfo.StandardTab = true;
            this.DataGridView_DetailInfo.TabIndex = 2;
            // 
            // Column_Item
            // 
            this.Column_Item.HeaderText = "";
            this.Column_Item.Name = "Column_Item";
            this.Column_Item.ReadOnly = true;
            this.Column_Item.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Content
            // 
            this.Column_Content.HeaderText = "";
            this.Column_Content.Name = "Column_Content";
            this.Column_Content.ReadOnly = true;
            this.Column_Content.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TabPage_EWSStatus
            // 
            this.TabPage_EWSStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.TabPage_EWSStatus.Controls.Add(this.GroupBox_FailSafeFunction);
            this.TabPage_EWSStatus.Controls.Add(this.btnEWSStatus);
            this.TabPage_EWSStatus.Location = new System.Drawing.Point(4, 28);
            this.TabPage_EWSStatus.Name = "TabPage_EWSStatus";
            this.TabPage_EWSStatus.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_EWSStatus.Size = new System.Drawing.Size(810, 521);
            this.TabPage_EWSStatus.TabIndex = 2;
            this.TabPage_EWSStatus.Text = "tabPage1";
            // 
            // GroupBox_FailSafeFunction
            // 
            this.GroupBox_FailSafeFunction.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.GroupBox_FailSafeFunction.BorderVisible = false;
            this.GroupBox_FailSafeFunction.Controls.Add(this.btnEarlyWarning_FailsafeSettinng);
            this.GroupBox_FailSafeFunction.Controls.Add(this.CheckBox_PowerOnControl);
            this.GroupBox_FailSafeFunction.Controls.Add(this.CheckBox_HotplugControl);
            this.GroupBox_FailSafeFunction.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GroupBox_FailSafeFunction.ForeColor = System.Drawing.Color.White;
            this.GroupBox_FailSafeFunction.Location = new System.Drawing.Point(15, 82);
            this.GroupBox_FailSafeFunction.Name = "GroupBox_FailSafeFunction";
            this.GroupBox_FailSafeFunction.Size = new System.Drawing.Size(777, 90);
            this.GroupBox_FailSafeFunction.TabIndex = 1;
            this.GroupBox_FailSafeFunction.Text = "フェイルソフト機能";
            // 
            // btnEarlyWarning_FailsafeSettinng
            // 
            this.btnEarlyWarning_FailsafeSettinng.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnEarlyWarning_FailsafeSettinng.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEarlyWarning_FailsafeSettinng.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEarlyWarning_FailsafeSettinng.Location = new System.Drawing.Point(645, 50);
            this.btnEarlyWarning_FailsafeSettinng.Name = "btnEarlyWarning_FailsafeSettinng";
            this.btnEarlyWarning_FailsafeSettinng.Size = new System.Drawing.Size(120, 28);
            this.btnEarlyWarning_FailsafeSettinng.TabIndex = 4;
            this.btnEarlyWarning_FailsafeSettinng.Text = "Update";
            this.btnEarlyWarning_FailsafeSettinng.UseVisualStyleBackColor = true;
            this.btnEarlyWarning_FailsafeSettinng.Click += new System.EventHandler(this.btnEarlyWarning_FailsafeSetting_Click);
            // 
            // CheckBox_PowerOnControl
            // 
            this.CheckBox_PowerOnControl.AutoSize = true;
            this.CheckBox_PowerOnControl.Location = new System.Drawing.Point(23, 57);
            this.CheckBox_PowerOnControl.Name = "CheckBox_PowerOnControl";
            this.CheckBox_PowerOnControl.Size = new System.Drawing.Size(88, 17);
            this.CheckBox_PowerOnControl.TabIndex = 3;
            this.CheckBox_PowerOnControl.Text = "電源リセット";
            this.CheckBox_PowerOnControl.UseVisualStyleBackColor = true;
            this.CheckBox_PowerOnControl.CheckedChanged += new System.EventHandler(this.CheckBox_PowerOnControl_CheckedChanged);
            // 
            // CheckBox_HotplugControl
            // 
            this.CheckBox_HotplugControl.AutoSize = true;
            this.CheckBox_HotplugControl.Location = new System.Drawing.Point(23, 29);
            this.CheckBox_HotplugControl.Name = "CheckBox_HotplugControl";
            this.CheckBox_HotplugControl.Size = new System.Drawing.Size(119, 17);
            this.CheckBox_HotplugControl.TabIndex = 2;
            this.CheckBox_HotplugControl.Text = "ホットプラグリセット";
            this.CheckBox_HotplugControl.UseVisualStyleBackColor = true;
            this.CheckBox_HotplugControl.CheckedChanged += new System.EventHandler(this.CheckBox_HotplugControl_CheckedChanged);
            // 
            // btnEWSStatus
            // 
            this.btnEWSStatus.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnEWSStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEWSStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEWSStatus.ForeColor = System.Drawing.Color.White;
            this.btnEWSStatus.Location = new System.Drawing.Point(15, 35);
            this.btnEWSStatus.Name = "btnEWSStatus";
            this.btnEWSStatus.Size = new System.Drawing.Size(178, 28);
            this.btnEWSStatus.TabIndex = 0;
            this.btnEWSStatus.Text = "Status";
            this.btnEWSStatus.UseVisualStyleBackColor = true;
            this.btnEWSStatus.Click += new System.EventHandler(this.btnEWSStatus_Click);
            // 
            // TabPage_EWSMaintePeriod
            // 
            this.TabPage_EWSMaintePeriod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.TabPage_EWSMaintePeriod.Controls.Add(this.btnEWSMaintePeriod);
            this.TabPage_EWSMaintePeriod.Location = new System.Drawing.Point(4, 28);
            this.TabPage_EWSMaintePeriod.Name = "TabPage_EWSMaintePeriod";
            this.TabPage_EWSMaintePeriod.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_EWSMaintePeriod.Size = new System.Drawing.Size(810, 521);
            this.TabPage_EWSMaintePeriod.TabIndex = 3;
            this.TabPage_EWSMaintePeriod.Text = "tabPage4";
            // 
            // btnEWSMaintePeriod
            // 
            this.btnEWSMaintePeriod.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnEWSMaintePeriod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEWSMaintePeriod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEWSMaintePeriod.ForeColor = System.Drawing.Color.White;
            this.btnEWSMaintePeriod.Location = new System.Drawing.Point(15, 35);
            this.btnEWSMaintePeriod.Name = "btnEWSMaintePeriod";
            this.btnEWSMaintePeriod.Size = new System.Drawing.Size(178, 28);
            this.btnEWSMaintePeriod.TabIndex = 1;
            this.btnEWSMaintePeriod.Text = "MaintePeriod";
            this.btnEWSMaintePeriod.UseVisualStyleBackColor = true;
            this.btnEWSMaintePeriod.Click += new System.EventHandler(this.btnMaintePeriod_Click);
            // 
            // lbl_CreateAttention
            // 
            this.lbl_CreateAttention.ForeColor = System.Drawing.Color.White;
            this.lbl_CreateAttention.Location = new System.Drawing.Point(10, 564);
            this.lbl_CreateAttention.Name = "lbl_CreateAttention";
            this.lbl_CreateAttention.Size = new System.Drawing.Size(554, 35);
            this.lbl_CreateAttention.TabIndex = 3;
            this.lbl_CreateAttention.Text = "パスワードへんこうちゅうい";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 279;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 278;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 279;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 278;
            // 
            // FrmPropertyProj
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(818, 611);
            this.Controls.Add(this.Label_Status);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.TabControl_ProjectorProperty);
            this.Controls.Add(this.lbl_CreateAttention);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyProj";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPropertyProj_FormClosing);
            this.Load += new System.EventHandler(this.FrmPropertyProj_Load);
            this.TabControl_ProjectorProperty.ResumeLayout(false);
            this.TabPage_Property.ResumeLayout(false);
            this.TabPage_Property.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxEarlyWarning)).EndInit();
            this.GroupBox_KeywordSetting.ResumeLayout(false);
            this._gbxWebControl.ResumeLayout(false);
            this._gbxWebControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syvaLinPassword_eye)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenPassword_eye)).EndInit();
            this._gbxSignageSetting.ResumeLayout(false);
            this._gbxSignageSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brirorenSignagePassword_eye)).EndInit();
            this.TabPage_DetailInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_DetailInfo)).EndInit();
            this.TabPage_EWSStatus.ResumeLayout(false);
            this.GroupBox_FailSafeFunction.ResumeLayout(false);
            this.GroupBox_FailSafeFunction.PerformLayout();
            this.TabPage_EWSMaintePeriod.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

namespace BRIROREN
{
	partial class FrmScheduleEdit
	{
		private void InitializeComponent()
		{
			this.Button_Cancel = new System.Windows.Forms.Button();
			this.Button_OK = new System.Windows.Forms.Button();
			this.GroupBox_SettingAndControl = new BRIROREN.Controls.ColoredBorderPanel();
			this._commandListButton = new System.Windows.Forms.RadioButton();
			this._telopDeleteButton = new System.Windows.Forms.RadioButton();
			this._telopDistButton = new System.Windows.Forms.RadioButton();
			this.Label_Separator6 = new System.Windows.Forms.Label();
			this._lightIDControlButton = new System.Windows.Forms.RadioButton();
			this.Label_Separator5 = new System.Windows.Forms.Label();
			this.Label_Separator4 = new System.Windows.Forms.Label();
			this.Label_Separator3 = new System.Windows.Forms.Label();
			this.Label_Separator2 = new System.Windows.Forms.Label();
			this.Label_Separator1 = new System.Windows.Forms.Label();
			this._flatContentButton = new System.Windows.Forms.RadioButton();
			this._sendContentsButton = new System.Windows.Forms.RadioButton();
			this._orderCommandButton = new System.Windows.Forms.RadioButton();
			this._imageDistButton = new System.Windows.Forms.RadioButton();
			this._imageDeleteButton = new System.Windows.Forms.RadioButton();
			this._brightnessButton = new System.Windows.Forms.RadioButton();
			this._operationButton = new System.Windows.Forms.RadioButton();
			this._actionViewPanel = new System.Windows.Forms.Panel();
			this._operationView = new System.Windows.Forms.Panel();
			this.Label_Order = new System.Windows.Forms.Label();
			this.Panel_Operation_View = new BRIROREN.Controls.ColoredBorderPanel();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Panel_Command_Input = new System.Windows.Forms.Panel();
			this._lblInputSelect = new System.Windows.Forms.Label();
			this._pnlDirectButtonDigitalLinkBox = new System.Windows.Forms.Panel();
			this._pnlDirectButtonPJLink = new System.Windows.Forms.Panel();
			this._lblDigitalLink = new System.Windows.Forms.Label();
			this.ComboBox_Function_Input = new System.Windows.Forms.ComboBox();
			this._lblDigitalLinkBoxSeparater = new System.Windows.Forms.Label();
			this._lblStatus = new System.Windows.Forms.Label();
			this.ComboBox_Status_Input = new System.Windows.Forms.ComboBox();
			this.Label_Separater = new System.Windows.Forms.Label();
			this._lblFunction = new System.Windows.Forms.Label();
			this.Panel_Command_AVMute = new System.Windows.Forms.Panel();
			this.CheckBox_MuteShutterOFF = new Privatra.Windows.Forms.ColorCheckButton();
			this.CheckBox_MuteShutterON = new Privatra.Windows.Forms.ColorCheckButton();
			this.ComboBox_Function_AVMute = new System.Windows.Forms.ComboBox();
			this.ComboBox_Status_AVMute = new System.Windows.Forms.ComboBox();
			this.Panel_Command_Power = new System.Windows.Forms.Panel();
			this.CheckBox_PowerOFF = new Privatra.Windows.Forms.ColorCheckButton();
			this.CheckBox_PowerON = new Privatra.Windows.Forms.ColorCheckButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboBox_Order_Input = new System.Windows.Forms.ComboBox();
			this.ComboBox_Order_AVMute = new System.Windows.Forms.ComboBox();
			this.CheckBox_Vaild_Input = new System.Windows.Forms.CheckBox();
			this.ComboBox_Order_Power = new System.Windows.Forms.ComboBox();
			this.CheckBox_Vaild_AVMute = new System.Windows.Forms.CheckBox();
			this.CheckBox_Vaild_Power = new System.Windows.Forms.CheckBox();
			this._telopDeleteView = new System.Windows.Forms.Panel();
			this._commandListScheduleView = new BRIROREN.View.CommandListScheduleView();
			this._telopDistributionListView = new BRIROREN.View.TelopDistributionListView();
			this._brightnessView = new System.Windows.Forms.Panel();
			this._imageDeleteView = new System.Windows.Forms.Panel();
			this._sendContentsView = new BRIROREN.View.SendContentsView();
			this._imageDistributionView = new BRIROREN.View.ImageDistributionView();
			this._lightIDControlScheduleView = new BRIROREN.View.LightIDControlScheduleView();
			this._fpContentsListView = new BRIROREN.View.FPContentsListView();
			this._flatContentsView = new BRIROREN.View.FlatContentsView();
			this._orderCommandSettingView = new BRIROREN.View.OrderCommandScheduleSettingView();
			this.GroupBox_DateSettings = new BRIROREN.Controls.ColoredBorderPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblSeparator3 = new System.Windows.Forms.Label();
			this.TextBox_Minute = new System.Windows.Forms.TextBox();
			this.TextBox_Hour = new System.Windows.Forms.TextBox();
			this.DateTimePicker_SpecifyDate = new System.Windows.Forms.DateTimePicker();
			this.Label_Time = new System.Windows.Forms.Label();
			this.CheckBox_Saturday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Friday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Thursday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Wednesday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Tuesday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Monday = new System.Windows.Forms.CheckBox();
			this.CheckBox_Sunday = new System.Windows.Forms.CheckBox();
			this.RadioButton_Weekly = new System.Windows.Forms.RadioButton();
			this.RadioButton_Everyday = new System.Windows.Forms.RadioButton();
			this.RadioButton_SpecifyDate = new System.Windows.Forms.RadioButton();
			this.Label_Clock = new System.Windows.Forms.Label();
			this.lblPJLinkCommandMessage = new System.Windows.Forms.Label();
			this.GroupBox_SettingAndControl.SuspendLayout();
			this._actionViewPanel.SuspendLayout();
			this._operationView.SuspendLayout();
			this.Panel_Operation_View.SuspendLayout();
			this.Panel_Command_Input.SuspendLayout();
			this.Panel_Command_AVMute.SuspendLayout();
			this.Panel_Command_Power.SuspendLayout();
			this._telopDeleteView.SuspendLayout();
			this.GroupBox_DateSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// Button_Cancel
			// 
			this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Button_Cancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
			this.Button_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_Cancel.ForeColor = System.Drawing.Color.White;
			this.Button_Cancel.Location = new System.Drawing.Point(1192, 602);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new System.Drawing.Size(120, 28);
			this.Button_Cancel.TabIndex = 3;
			this.Button_Cancel.UseVisualStyleBackColor = false;
			this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// Button_OK
			// 
			this.Button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Button_OK.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
			this.Button_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_OK.ForeColor = System.Drawing.Color.White;
			this.Button_OK.Location = new System.Drawing.Point(1064, 602);
			this.Button_OK.Name = "Button_OK";
			this.Button_OK.Size = new System.Drawing.Size(120, 28);
			this.Button_OK.TabIndex = 2;
			this.Button_OK.UseVisualStyleBackColor = false;
			this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// GroupBox_SettingAndControl
			// 
			this.GroupBox_SettingAndControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBox_SettingAndControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.GroupBox_SettingAndControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
			this.GroupBox_SettingAndControl.BorderVisible = true;
			this.GroupBox_SettingAndControl.Controls.Add(this._commandListButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._telopDeleteButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._telopDistButton);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator6);
			this.GroupBox_SettingAndControl.Controls.Add(this._lightIDControlButton);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator5);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator4);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator3);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator2);
			this.GroupBox_SettingAndControl.Controls.Add(this.Label_Separator1);
			this.GroupBox_SettingAndControl.Controls.Add(this._flatContentButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._sendContentsButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._orderCommandButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._imageDistButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._imageDeleteButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._brightnessButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._operationButton);
			this.GroupBox_SettingAndControl.Controls.Add(this._actionViewPanel);
			this.GroupBox_SettingAndControl.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.GroupBox_SettingAndControl.ForeColor = System.Drawing.Color.White;
			this.GroupBox_SettingAndControl.Location = new System.Drawing.Point(12, 143);
			this.GroupBox_SettingAndControl.Name = "GroupBox_SettingAndControl";
			this.GroupBox_SettingAndControl.Size = new System.Drawing.Size(1310, 445);
			this.GroupBox_SettingAndControl.TabIndex = 1;
			this.GroupBox_SettingAndControl.Text = "せいぎょせってい";
			// 
			// _commandListButton
			// 
			this._commandListButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._commandListButton.Location = new System.Drawing.Point(204, 46);
			this._commandListButton.Name = "_commandListButton";
			this._commandListButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._commandListButton.TabIndex = 58;
			this._commandListButton.TabStop = true;
			this._commandListButton.Text = "こまんどりすと";
			this._commandListButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._commandListButton.UseVisualStyleBackColor = true;
			// 
			// _telopDeleteButton
			// 
			this._telopDeleteButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._telopDeleteButton.Location = new System.Drawing.Point(767, 45);
			this._telopDeleteButton.Name = "_telopDeleteButton";
			this._telopDeleteButton.Size = new System.Drawing.Size(154, 30);
			this._telopDeleteButton.TabIndex = 57;
			this._telopDeleteButton.TabStop = true;
			this._telopDeleteButton.Text = "てろっぷしょうきょ";
			this._telopDeleteButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._telopDeleteButton.UseVisualStyleBackColor = true;
			this._telopDeleteButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _telopDistButton
			// 
			this._telopDistButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._telopDistButton.Location = new System.Drawing.Point(766, 16);
			this._telopDistButton.Name = "_telopDistButton";
			this._telopDistButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._telopDistButton.TabIndex = 56;
			this._telopDistButton.TabStop = true;
			this._telopDistButton.Text = "てろっぷはいしん";
			this._telopDistButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._telopDistButton.UseVisualStyleBackColor = true;
			this._telopDistButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// Label_Separator6
			// 
			this.Label_Separator6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Label_Separator6.Location = new System.Drawing.Point(1130, 16);
			this.Label_Separator6.Name = "Label_Separator6";
			this.Label_Separator6.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator6.TabIndex = 55;
			// 
			// _lightIDControlButton
			// 
			this._lightIDControlButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._lightIDControlButton.Location = new System.Drawing.Point(1134, 45);
			this._lightIDControlButton.Name = "_lightIDControlButton";
			this._lightIDControlButton.Size = new System.Drawing.Size(165, HOUR_MAX);
			this._lightIDControlButton.TabIndex = 54;
			this._lightIDControlButton.TabStop = true;
			this._lightIDControlButton.Text = "ひかりIDせいぎょ";
			this._lightIDControlButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._lightIDControlButton.UseVisualStyleBackColor = true;
			this._lightIDControlButton.Visible = false;
			// 
			// Label_Separator5
			// 
			this.Label_Separator5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator5.Location = new System.Drawing.Point(947, 16);
			this.Label_Separator5.Name = "Label_Separator5";
			this.Label_Separator5.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator5.TabIndex = 53;
			// 
			// Label_Separator4
			// 
			this.Label_Separator4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator4.Location = new System.Drawing.Point(759, 16);
			this.Label_Separator4.Name = "Label_Separator4";
			this.Label_Separator4.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator4.TabIndex = 52;
			// 
			// Label_Separator3
			// 
			this.Label_Separator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator3.Location = new System.Drawing.Point(571, 16);
			this.Label_Separator3.Name = "Label_Separator3";
			this.Label_Separator3.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator3.TabIndex = 51;
			// 
			// Label_Separator2
			// 
			this.Label_Separator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator2.Location = new System.Drawing.Point(383, 16);
			this.Label_Separator2.Name = "Label_Separator2";
			this.Label_Separator2.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator2.TabIndex = 50;
			// 
			// Label_Separator1
			// 
			this.Label_Separator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Label_Separator1.Location = new System.Drawing.Point(195, 16);
			this.Label_Separator1.Name = "Label_Separator1";
			this.Label_Separator1.Size = new System.Drawing.Size(1, 50);
			this.Label_Separator1.TabIndex = 49;
			// 
			// _flatContentButton
			// 
			this._flatContentButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._flatContentButton.Location = new System.Drawing.Point(1134, 16);
			this._flatContentButton.Name = "_flatContentButton";
			this._flatContentButton.Size = new System.Drawing.Size(165, HOUR_MAX);
			this._flatContentButton.TabIndex = 5;
			this._flatContentButton.TabStop = true;
			this._flatContentButton.Text = "ふらっとこんてんつ";
			this._flatContentButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._flatContentButton.UseVisualStyleBackColor = true;
			this._flatContentButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _sendContentsButton
			// 
			this._sendContentsButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._sendContentsButton.Location = new System.Drawing.Point(578, 19);
			this._sendContentsButton.Name = "_sendContentsButton";
			this._sendContentsButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._sendContentsButton.TabIndex = 4;
			this._sendContentsButton.TabStop = true;
			this._sendContentsButton.Text = "こんてんつはいしん";
			this._sendContentsButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._sendContentsButton.UseVisualStyleBackColor = true;
			this._sendContentsButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _orderCommandButton
			// 
			this._orderCommandButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._orderCommandButton.Location = new System.Drawing.Point(204, 16);
			this._orderCommandButton.Name = "_orderCommandButton";
			this._orderCommandButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._orderCommandButton.TabIndex = 1;
			this._orderCommandButton.TabStop = true;
			this._orderCommandButton.Text = "こまんどせってい";
			this._orderCommandButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._orderCommandButton.UseVisualStyleBackColor = true;
			this._orderCommandButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _imageDistButton
			// 
			this._imageDistButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._imageDistButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			this._imageDistButton.Location = new System.Drawing.Point(391, 14);
			this._imageDistButton.Name = "_imageDistButton";
			this._imageDistButton.Size = new System.Drawing.Size(174, 30);
			this._imageDistButton.TabIndex = 2;
			this._imageDistButton.TabStop = true;
			this._imageDistButton.Text = "いっせいがぞうはいしん";
			this._imageDistButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._imageDistButton.UseVisualStyleBackColor = true;
			this._imageDistButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _imageDeleteButton
			// 
			this._imageDeleteButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._imageDeleteButton.Location = new System.Drawing.Point(391, 45);
			this._imageDeleteButton.Name = "_imageDeleteButton";
			this._imageDeleteButton.Size = new System.Drawing.Size(154, 30);
			this._imageDeleteButton.TabIndex = 3;
			this._imageDeleteButton.TabStop = true;
			this._imageDeleteButton.Text = "はいしんがぞうしょうきょ";
			this._imageDeleteButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._imageDeleteButton.UseVisualStyleBackColor = true;
			this._imageDeleteButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _brightnessButton
			// 
			this._brightnessButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._brightnessButton.Location = new System.Drawing.Point(954, 19);
			this._brightnessButton.Name = "_brightnessButton";
			this._brightnessButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._brightnessButton.TabIndex = 6;
			this._brightnessButton.TabStop = true;
			this._brightnessButton.Text = "ぶらいとねすこんとろーる";
			this._brightnessButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._brightnessButton.UseVisualStyleBackColor = true;
			this._brightnessButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _operationButton
			// 
			this._operationButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this._operationButton.Checked = true;
			this._operationButton.Location = new System.Drawing.Point(14, 19);
			this._operationButton.Name = "_operationButton";
			this._operationButton.Size = new System.Drawing.Size(154, HOUR_MAX);
			this._operationButton.TabIndex = 0;
			this._operationButton.TabStop = true;
			this._operationButton.Text = "そうさせってい";
			this._operationButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._operationButton.UseVisualStyleBackColor = true;
			this._operationButton.CheckedChanged += new System.EventHandler(this.actionButton_CheckedChanged);
			// 
			// _actionViewPanel
			// 
			this._actionViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._actionViewPanel.Controls.Add(this._operationView);
			this._actionViewPanel.Controls.Add(this._brightnessView);
			this._actionViewPanel.Controls.Add(this._imageDeleteView);
			this._actionViewPanel.Controls.Add(this._sendContentsView);
			this._actionViewPanel.Controls.Add(this._imageDistributionView);
			this._actionViewPanel.Controls.Add(this._lightIDControlScheduleView);
			this._actionViewPanel.Controls.Add(this._fpContentsListView);
			this._actionViewPanel.Controls.Add(this._flatContentsView);
			this._actionViewPanel.Controls.Add(this._orderCommandSettingView);
			this._actionViewPanel.Location = new System.Drawing.Point(8, 72);
			this._actionViewPanel.Name = "_actionViewPanel";
			this._actionViewPanel.Size = new System.Drawing.Size(1295, 366);
			this._actionViewPanel.TabIndex = 48;
			// 
			// _operationView
			// 
			this._operationView.Controls.Add(this.Label_Order);
			this._operationView.Controls.Add(this.Panel_Operation_View);
			this._operationView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._operationView.Location = new System.Drawing.Point(0, 0);
			this._operationView.Name = "_operationView";
			this._operationView.Size = new System.Drawing.Size(1295, 366);
			this._operationView.TabIndex = 42;
			// 
			// Label_Order
			// 
			this.Label_Order.AutoSize = true;
			this.Label_Order.Location = new System.Drawing.Point(137, 5);
			this.Label_Order.Name = "Label_Order";
			this.Label_Order.Size = new System.Drawing.Size(36, 13);
			this.Label_Order.TabIndex = 41;
			this.Label_Order.Text = "じゅん";
			// 
			// Panel_Operation_View
			// 
			this.Panel_Operation_View.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Panel_Operation_View.BorderColor = System.Drawing.Color.White;
			this.Panel_Operation_View.BorderVisible = true;
			this.Panel_Operation_View.Controls.Add(this.label7);
			this.Panel_Operation_View.Controls.Add(this.label6);
			this.Panel_Operation_View.Controls.Add(this.label5);
			this.Panel_Operation_View.Controls.Add(this.Panel_Command_Input);
			this.Panel_Operation_View.Controls.Add(this.Panel_Command_AVMute);
			this.Panel_Operation_View.Controls.Add(this.Panel_Command_Power);
			this.Panel_Operation_View.Controls.Add(this.label2);
			this.Panel_Operation_View.Controls.Add(this.label1);
			this.Panel_Operation_View.Controls.Add(this.ComboBox_Order_Input);
			this.Panel_Operation_View.Controls.Add(this.ComboBox_Order_AVMute);
			this.Panel_Operation_View.Controls.Add(this.CheckBox_Vaild_Input);
			this.Panel_Operation_View.Controls.Add(this.ComboBox_Order_Power);
			this.Panel_Operation_View.Controls.Add(this.CheckBox_Vaild_AVMute);
			this.Panel_Operation_View.Controls.Add(this.CheckBox_Vaild_Power);
			this.Panel_Operation_View.Controls.Add(this._telopDeleteView);
			this.Panel_Operation_View.Controls.Add(this._telopDistributionListView);
			this.Panel_Operation_View.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Panel_Operation_View.Location = new System.Drawing.Point(3, 3);
			this.Panel_Operation_View.Name = "Panel_Operation_View";
			this.Panel_Operation_View.Size = new System.Drawing.Size(1289, 360);
			this.Panel_Operation_View.TabIndex = 42;
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label7.Location = new System.Drawing.Point(184, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(1, 244);
			this.label7.TabIndex = 53;
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Location = new System.Drawing.Point(184, 62);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(1, 36);
			this.label6.TabIndex = 57;
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Location = new System.Drawing.Point(184, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(1, 36);
			this.label5.TabIndex = 56;
			// 
			// Panel_Command_Input
			// 
			this.Panel_Command_Input.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Panel_Command_Input.Controls.Add(this._lblInputSelect);
			this.Panel_Command_Input.Controls.Add(this._pnlDirectButtonDigitalLinkBox);
			this.Panel_Command_Input.Controls.Add(this._pnlDirectButtonPJLink);
			this.Panel_Command_Input.Controls.Add(this._lblDigitalLink);
			this.Panel_Command_Input.Controls.Add(this.ComboBox_Function_Input);
			this.Panel_Command_Input.Controls.Add(this._lblDigitalLinkBoxSeparater);
			this.Panel_Command_Input.Controls.Add(this._lblStatus);
			this.Panel_Command_Input.Controls.Add(this.ComboBox_Status_Input);
			this.Panel_Command_Input.Controls.Add(this.Label_Separater);
			this.Panel_Command_Input.Controls.Add(this._lblFunction);
			this.Panel_Command_Input.Location = new System.Drawing.Point(184, 108);
			this.Panel_Command_Input.Name = "Panel_Command_Input";
			this.Panel_Command_Input.Size = new System.Drawing.Size(1097, 243);
			this.Panel_Command_Input.TabIndex = 8;
			// 
			// _lblInputSelect
			// 
			this._lblInputSelect.AutoSize = true;
			this._lblInputSelect.Location = new System.Drawing.Point(11, 53);
			this._lblInputSelect.Name = "_lblInputSelect";
			this._lblInputSelect.Size = new System.Drawing.Size(96, 13);
			this._lblInputSelect.TabIndex = 0;
			this._lblInputSelect.Text = "にゅうりょくきりかえ";
			// 
			// _pnlDirectButtonDigitalLinkBox
			// 
			this._pnlDirectButtonDigitalLinkBox.Location = new System.Drawing.Point(186, 129);
			this._pnlDirectButtonDigitalLinkBox.Name = "_pnlDirectButtonDigitalLinkBox";
			this._pnlDirectButtonDigitalLinkBox.Size = new System.Drawing.Size(752, 75);
			this._pnlDirectButtonDigitalLinkBox.TabIndex = 1;
			// 
			// _pnlDirectButtonPJLink
			// 
			this._pnlDirectButtonPJLink.Location = new System.Drawing.Point(186, 7);
			this._pnlDirectButtonPJLink.Name = "_pnlDirectButtonPJLink";
			this._pnlDirectButtonPJLink.Size = new System.Drawing.Size(752, 111);
			this._pnlDirectButtonPJLink.TabIndex = 0;
			// 
			// _lblDigitalLink
			// 
			this._lblDigitalLink.Location = new System.Drawing.Point(11, 136);
			this._lblDigitalLink.Name = "_lblDigitalLink";
			this._lblDigitalLink.Size = new System.Drawing.Size(145, 51);
			this._lblDigitalLink.TabIndex = 0;
			this._lblDigitalLink.Text = "でじたるりんく";
			this._lblDigitalLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboBox_Function_Input
			// 
			this.ComboBox_Function_Input.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Function_Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Function_Input.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Function_Input.FormattingEnabled = true;
			this.ComboBox_Function_Input.ItemHeight = 13;
			this.ComboBox_Function_Input.Items.AddRange(new object[] {
            "",
            "RGB",
            "VIDEO",
            "DIGITAL",
            "STORAGE",
            "NETWORK"});
			this.ComboBox_Function_Input.Location = new System.Drawing.Point(190, 217);
			this.ComboBox_Function_Input.Name = "ComboBox_Function_Input";
			this.ComboBox_Function_Input.Size = new System.Drawing.Size(170, 21);
			this.ComboBox_Function_Input.TabIndex = 2;
			this.ComboBox_Function_Input.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Function_Input_SelectedIndexChanged);
			// 
			// _lblDigitalLinkBoxSeparater
			// 
			this._lblDigitalLinkBoxSeparater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblDigitalLinkBoxSeparater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._lblDigitalLinkBoxSeparater.ForeColor = System.Drawing.Color.White;
			this._lblDigitalLinkBoxSeparater.Location = new System.Drawing.Point(5, 204);
			this._lblDigitalLinkBoxSeparater.Name = "_lblDigitalLinkBoxSeparater";
			this._lblDigitalLinkBoxSeparater.Size = new System.Drawing.Size(1087, 1);
			this._lblDigitalLinkBoxSeparater.TabIndex = 51;
			// 
			// _lblStatus
			// 
			this._lblStatus.Location = new System.Drawing.Point(456, 221);
			this._lblStatus.Name = "_lblStatus";
			this._lblStatus.Size = new System.Drawing.Size(100, 13);
			this._lblStatus.TabIndex = 0;
			this._lblStatus.Text = "じょう";
			this._lblStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ComboBox_Status_Input
			// 
			this.ComboBox_Status_Input.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Status_Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Status_Input.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Status_Input.FormattingEnabled = true;
			this.ComboBox_Status_Input.IntegralHeight = false;
			this.ComboBox_Status_Input.ItemHeight = 13;
			this.ComboBox_Status_Input.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
			this.ComboBox_Status_Input.Location = new System.Drawing.Point(562, 217);
			this.ComboBox_Status_Input.Name = "ComboBox_Status_Input";
			this.ComboBox_Status_Input.Size = new System.Drawing.Size(170, 21);
			this.ComboBox_Status_Input.TabIndex = 3;
			this.ComboBox_Status_Input.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Status_Input_SelectedIndexChanged);
			// 
			// Label_Separater
			// 
			this.Label_Separater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Label_Separater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Label_Separater.ForeColor = System.Drawing.Color.White;
			this.Label_Separater.Location = new System.Drawing.Point(5, 118);
			this.Label_Separater.Name = "Label_Separater";
			this.Label_Separater.Size = new System.Drawing.Size(1087, 1);
			this.Label_Separater.TabIndex = 52;
			// 
			// _lblFunction
			// 
			this._lblFunction.Location = new System.Drawing.Point(11, 215);
			this._lblFunction.Name = "_lblFunction";
			this._lblFunction.Size = new System.Drawing.Size(145, HOUR_MAX);
			this._lblFunction.TabIndex = 0;
			this._lblFunction.Text = "きのう";
			this._lblFunction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel_Command_AVMute
			// 
			this.Panel_Command_AVMute.Controls.Add(this.CheckBox_MuteShutterOFF);
			this.Panel_Command_AVMute.Controls.Add(this.CheckBox_MuteShutterON);
			this.Panel_Command_AVMute.Controls.Add(this.ComboBox_Function_AVMute);
			this.Panel_Command_AVMute.Controls.Add(this.ComboBox_Status_AVMute);
			this.Panel_Command_AVMute.Location = new System.Drawing.Point(370, 66);
			this.Panel_Command_AVMute.Name = "Panel_Command_AVMute";
			this.Panel_Command_AVMute.Size = new System.Drawing.Size(567, 28);
			this.Panel_Command_AVMute.TabIndex = 5;
			// 
			// CheckBox_MuteShutterOFF
			// 
			this.CheckBox_MuteShutterOFF.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_MuteShutterOFF.AutoCheck = false;
			this.CheckBox_MuteShutterOFF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this.CheckBox_MuteShutterOFF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CheckBox_MuteShutterOFF.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBox_MuteShutterOFF.ForeColor = System.Drawing.Color.White;
			this.CheckBox_MuteShutterOFF.Location = new System.Drawing.Point(0, 0);
			this.CheckBox_MuteShutterOFF.Name = "CheckBox_MuteShutterOFF";
			this.CheckBox_MuteShutterOFF.Size = new System.Drawing.Size(86, 28);
			this.CheckBox_MuteShutterOFF.TabIndex = 0;
			this.CheckBox_MuteShutterOFF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_MuteShutterOFF.UncheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterOFF.UseVisualStyleBackColor = false;
			this.CheckBox_MuteShutterOFF.Click += new System.EventHandler(this.avMuteButtonClicked);
			// 
			// CheckBox_MuteShutterON
			// 
			this.CheckBox_MuteShutterON.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_MuteShutterON.AutoCheck = false;
			this.CheckBox_MuteShutterON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this.CheckBox_MuteShutterON.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CheckBox_MuteShutterON.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBox_MuteShutterON.ForeColor = System.Drawing.Color.White;
			this.CheckBox_MuteShutterON.Location = new System.Drawing.Point(92, 0);
			this.CheckBox_MuteShutterON.Name = "CheckBox_MuteShutterON";
			this.CheckBox_MuteShutterON.Size = new System.Drawing.Size(86, 28);
			this.CheckBox_MuteShutterON.TabIndex = 1;
			this.CheckBox_MuteShutterON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_MuteShutterON.UncheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_MuteShutterON.UseVisualStyleBackColor = false;
			this.CheckBox_MuteShutterON.Click += new System.EventHandler(this.avMuteButtonClicked);
			// 
			// ComboBox_Function_AVMute
			// 
			this.ComboBox_Function_AVMute.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Function_AVMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Function_AVMute.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Function_AVMute.FormattingEnabled = true;
			this.ComboBox_Function_AVMute.Items.AddRange(new object[] {
            "",
            "VIDEO",
            "AUDIO",
            "VIDEO + AUDIO"});
			this.ComboBox_Function_AVMute.Location = new System.Drawing.Point(194, 4);
			this.ComboBox_Function_AVMute.Name = "ComboBox_Function_AVMute";
			this.ComboBox_Function_AVMute.Size = new System.Drawing.Size(170, 21);
			this.ComboBox_Function_AVMute.TabIndex = 2;
			this.ComboBox_Function_AVMute.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Function_AVMute_SelectedIndexChanged);
			// 
			// ComboBox_Status_AVMute
			// 
			this.ComboBox_Status_AVMute.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Status_AVMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Status_AVMute.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Status_AVMute.FormattingEnabled = true;
			this.ComboBox_Status_AVMute.Items.AddRange(new object[] {
            "",
            "ON",
            "OFF"});
			this.ComboBox_Status_AVMute.Location = new System.Drawing.Point(375, 4);
			this.ComboBox_Status_AVMute.Name = "ComboBox_Status_AVMute";
			this.ComboBox_Status_AVMute.Size = new System.Drawing.Size(170, 21);
			this.ComboBox_Status_AVMute.TabIndex = 3;
			this.ComboBox_Status_AVMute.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Status_AVMute_SelectedIndexChanged);
			// 
			// Panel_Command_Power
			// 
			this.Panel_Command_Power.Controls.Add(this.CheckBox_PowerOFF);
			this.Panel_Command_Power.Controls.Add(this.CheckBox_PowerON);
			this.Panel_Command_Power.Location = new System.Drawing.Point(370, 17);
			this.Panel_Command_Power.Name = "Panel_Command_Power";
			this.Panel_Command_Power.Size = new System.Drawing.Size(235, 28);
			this.Panel_Command_Power.TabIndex = 2;
			// 
			// CheckBox_PowerOFF
			// 
			this.CheckBox_PowerOFF.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_PowerOFF.AutoCheck = false;
			this.CheckBox_PowerOFF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this.CheckBox_PowerOFF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CheckBox_PowerOFF.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBox_PowerOFF.ForeColor = System.Drawing.Color.White;
			this.CheckBox_PowerOFF.Location = new System.Drawing.Point(0, 0);
			this.CheckBox_PowerOFF.Name = "CheckBox_PowerOFF";
			this.CheckBox_PowerOFF.Size = new System.Drawing.Size(86, 28);
			this.CheckBox_PowerOFF.TabIndex = 0;
			this.CheckBox_PowerOFF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_PowerOFF.UncheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerOFF.UseVisualStyleBackColor = false;
			this.CheckBox_PowerOFF.Click += new System.EventHandler(this.powerButtonClicked);
			// 
			// CheckBox_PowerON
			// 
			this.CheckBox_PowerON.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_PowerON.AutoCheck = false;
			this.CheckBox_PowerON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this.CheckBox_PowerON.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CheckBox_PowerON.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBox_PowerON.ForeColor = System.Drawing.Color.White;
			this.CheckBox_PowerON.Location = new System.Drawing.Point(92, 0);
			this.CheckBox_PowerON.Name = "CheckBox_PowerON";
			this.CheckBox_PowerON.Size = new System.Drawing.Size(86, 28);
			this.CheckBox_PowerON.TabIndex = 1;
			this.CheckBox_PowerON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_PowerON.UncheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.CheckBox_PowerON.UseVisualStyleBackColor = false;
			this.CheckBox_PowerON.Click += new System.EventHandler(this.powerButtonClicked);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(10, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(1270, 1);
			this.label2.TabIndex = 55;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(10, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(1270, 1);
			this.label1.TabIndex = 54;
			// 
			// ComboBox_Order_Input
			// 
			this.ComboBox_Order_Input.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Order_Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Order_Input.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Order_Input.FormattingEnabled = true;
			this.ComboBox_Order_Input.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
			this.ComboBox_Order_Input.Location = new System.Drawing.Point(132, 218);
			this.ComboBox_Order_Input.Name = "ComboBox_Order_Input";
			this.ComboBox_Order_Input.Size = new System.Drawing.Size(43, 21);
			this.ComboBox_Order_Input.TabIndex = 7;
			this.ComboBox_Order_Input.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Order_Input_SelectedIndexChanged);
			// 
			// ComboBox_Order_AVMute
			// 
			this.ComboBox_Order_AVMute.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Order_AVMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Order_AVMute.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Order_AVMute.FormattingEnabled = true;
			this.ComboBox_Order_AVMute.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
			this.ComboBox_Order_AVMute.Location = new System.Drawing.Point(132, 69);
			this.ComboBox_Order_AVMute.Name = "ComboBox_Order_AVMute";
			this.ComboBox_Order_AVMute.Size = new System.Drawing.Size(43, 21);
			this.ComboBox_Order_AVMute.TabIndex = 4;
			this.ComboBox_Order_AVMute.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Order_AVMute_SelectedIndexChanged);
			// 
			// CheckBox_Vaild_Input
			// 
			this.CheckBox_Vaild_Input.AutoSize = true;
			this.CheckBox_Vaild_Input.Checked = true;
			this.CheckBox_Vaild_Input.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBox_Vaild_Input.Location = new System.Drawing.Point(15, 221);
			this.CheckBox_Vaild_Input.Name = "CheckBox_Vaild_Input";
			this.CheckBox_Vaild_Input.Size = new System.Drawing.Size(76, 17);
			this.CheckBox_Vaild_Input.TabIndex = 6;
			this.CheckBox_Vaild_Input.Text = "にゅうりょく";
			this.CheckBox_Vaild_Input.UseVisualStyleBackColor = true;
			this.CheckBox_Vaild_Input.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_Input_CheckedChanged);
			// 
			// ComboBox_Order_Power
			// 
			this.ComboBox_Order_Power.BackColor = System.Drawing.Color.Black;
			this.ComboBox_Order_Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_Order_Power.ForeColor = System.Drawing.Color.White;
			this.ComboBox_Order_Power.FormattingEnabled = true;
			this.ComboBox_Order_Power.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
			this.ComboBox_Order_Power.Location = new System.Drawing.Point(132, 21);
			this.ComboBox_Order_Power.Name = "ComboBox_Order_Power";
			this.ComboBox_Order_Power.Size = new System.Drawing.Size(43, 21);
			this.ComboBox_Order_Power.TabIndex = 1;
			this.ComboBox_Order_Power.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Order_Power_SelectedIndexChanged);
			// 
			// CheckBox_Vaild_AVMute
			// 
			this.CheckBox_Vaild_AVMute.AutoSize = true;
			this.CheckBox_Vaild_AVMute.Checked = true;
			this.CheckBox_Vaild_AVMute.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBox_Vaild_AVMute.Location = new System.Drawing.Point(15, 66);
			this.CheckBox_Vaild_AVMute.Name = "CheckBox_Vaild_AVMute";
			this.CheckBox_Vaild_AVMute.Size = new System.Drawing.Size(80, 30);
			this.CheckBox_Vaild_AVMute.TabIndex = 3;
			this.CheckBox_Vaild_AVMute.Text = "シャッター\r\n（みゅーと）";
			this.CheckBox_Vaild_AVMute.UseVisualStyleBackColor = true;
			this.CheckBox_Vaild_AVMute.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_AVMute_CheckedChanged);
			// 
			// CheckBox_Vaild_Power
			// 
			this.CheckBox_Vaild_Power.AutoSize = true;
			this.CheckBox_Vaild_Power.Checked = true;
			this.CheckBox_Vaild_Power.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBox_Vaild_Power.Location = new System.Drawing.Point(15, HOUR_MAX);
			this.CheckBox_Vaild_Power.Name = "CheckBox_Vaild_Power";
			this.CheckBox_Vaild_Power.Size = new System.Drawing.Size(70, 17);
			this.CheckBox_Vaild_Power.TabIndex = 0;
			this.CheckBox_Vaild_Power.Text = "でんげん";
			this.CheckBox_Vaild_Power.UseVisualStyleBackColor = true;
			this.CheckBox_Vaild_Power.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_Power_CheckedChanged);
			// 
			// _telopDeleteView
			// 
			this._telopDeleteView.Controls.Add(this._commandListScheduleView);
			this._telopDeleteView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._telopDeleteView.Location = new System.Drawing.Point(0, 0);
			this._telopDeleteView.Name = "_telopDeleteView";
			this._telopDeleteView.Size = new System.Drawing.Size(1289, 360);
			this._telopDeleteView.TabIndex = MINUTE_MAX;
			// 
			// _commandListScheduleView
			// 
			this._commandListScheduleView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this._commandListScheduleView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commandListScheduleView.Location = new System.Drawing.Point(0, 0);
			this._commandListScheduleView.Name = "_commandListScheduleView";
			this._commandListScheduleView.Size = new System.Drawing.Size(1289, 360);
			this._commandListScheduleView.TabIndex = 0;
			// 
			// _telopDistributionListView
			// 
			this._telopDistributionListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this._telopDistributionListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._telopDistributionListView.Location = new System.Drawing.Point(0, 0);
			this._telopDistributionListView.Name = "_telopDistributionListView";
			this._telopDistributionListView.ScheduleIndex = 0;
			this._telopDistributionListView.Size = new System.Drawing.Size(1289, 360);
			this._telopDistributionListView.TabIndex = 58;
			// 
			// _brightnessView
			// 
			this._brightnessView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._brightnessView.Location = new System.Drawing.Point(0, 0);
			this._brightnessView.Name = "_brightnessView";
			this._brightnessView.Size = new System.Drawing.Size(1295, 366);
			this._brightnessView.TabIndex = 45;
			// 
			// _imageDeleteView
			// 
			this._imageDeleteView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageDeleteView.Location = new System.Drawing.Point(0, 0);
			this._imageDeleteView.Name = "_imageDeleteView";
			this._imageDeleteView.Size = new System.Drawing.Size(1295, 366);
			this._imageDeleteView.TabIndex = 44;
			// 
			// _sendContentsView
			// 
			this._sendContentsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._sendContentsView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._sendContentsView.Location = new System.Drawing.Point(0, 0);
			this._sendContentsView.Name = "_sendContentsView";
			this._sendContentsView.Size = new System.Drawing.Size(1295, 366);
			this._sendContentsView.TabIndex = 64;
			// 
			// _imageDistributionView
			// 
			this._imageDistributionView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._imageDistributionView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageDistributionView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this._imageDistributionView.Location = new System.Drawing.Point(0, 0);
			this._imageDistributionView.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._imageDistributionView.Name = "_imageDistributionView";
			this._imageDistributionView.Setting = new BRIROREN.Data.ImageDistSetting() {BackColor = System.Drawing.Color.Black, BackColorForXml = "Black", FontFamilyName = "MS UI Gothic", FontSize = 72F, ForeColor = System.Drawing.Color.White, ForeColorForXml = "White", Text = "", TextAlign = System.Drawing.ContentAlignment.MiddleCenter, TextForXml = "", TextMarginSize = new System.Drawing.Size(16, 16)};
			this._imageDistributionView.Size = new System.Drawing.Size(1295, 366);
			this._imageDistributionView.TabIndex = 62;
			// 
			// _lightIDControlScheduleView
			// 
			this._lightIDControlScheduleView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._lightIDControlScheduleView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lightIDControlScheduleView.ForeColor = System.Drawing.Color.Black;
			this._lightIDControlScheduleView.Location = new System.Drawing.Point(0, 0);
			this._lightIDControlScheduleView.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._lightIDControlScheduleView.Name = "_lightIDControlScheduleView";
			this._lightIDControlScheduleView.Size = new System.Drawing.Size(1295, 366);
			this._lightIDControlScheduleView.TabIndex = 58;
			// 
			// _fpContentsListView
			// 
			this._fpContentsListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._fpContentsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._fpContentsListView.Location = new System.Drawing.Point(0, 0);
			this._fpContentsListView.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._fpContentsListView.Name = "_fpContentsListView";
			this._fpContentsListView.ScheduleIndex = 0;
			this._fpContentsListView.Size = new System.Drawing.Size(1295, 366);
			this._fpContentsListView.TabIndex = 54;
			// 
			// _flatContentsView
			// 
			this._flatContentsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._flatContentsView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this._flatContentsView.ForeColor = System.Drawing.Color.White;
			this._flatContentsView.Location = new System.Drawing.Point(10, 4);
			this._flatContentsView.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._flatContentsView.Name = "_flatContentsView";
			this._flatContentsView.ScheduleIndex = 0;
			this._flatContentsView.Size = new System.Drawing.Size(856, 385);
			this._flatContentsView.TabIndex = 52;
			this._flatContentsView.Visible = false;
			// 
			// _orderCommandSettingView
			// 
			this._orderCommandSettingView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._orderCommandSettingView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._orderCommandSettingView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this._orderCommandSettingView.ForeColor = System.Drawing.Color.White;
			this._orderCommandSettingView.Location = new System.Drawing.Point(0, 0);
			this._orderCommandSettingView.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._orderCommandSettingView.Name = "_orderCommandSettingView";
			this._orderCommandSettingView.Size = new System.Drawing.Size(1295, 366);
			this._orderCommandSettingView.TabIndex = 60;
			// 
			// GroupBox_DateSettings
			// 
			this.GroupBox_DateSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBox_DateSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.GroupBox_DateSettings.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
			this.GroupBox_DateSettings.BorderVisible = true;
			this.GroupBox_DateSettings.Controls.Add(this.label4);
			this.GroupBox_DateSettings.Controls.Add(this.label3);
			this.GroupBox_DateSettings.Controls.Add(this.lblSeparator3);
			this.GroupBox_DateSettings.Controls.Add(this.TextBox_Minute);
			this.GroupBox_DateSettings.Controls.Add(this.TextBox_Hour);
			this.GroupBox_DateSettings.Controls.Add(this.DateTimePicker_SpecifyDate);
			this.GroupBox_DateSettings.Controls.Add(this.Label_Time);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Saturday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Friday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Thursday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Wednesday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Tuesday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Monday);
			this.GroupBox_DateSettings.Controls.Add(this.CheckBox_Sunday);
			this.GroupBox_DateSettings.Controls.Add(this.RadioButton_Weekly);
			this.GroupBox_DateSettings.Controls.Add(this.RadioButton_Everyday);
			this.GroupBox_DateSettings.Controls.Add(this.RadioButton_SpecifyDate);
			this.GroupBox_DateSettings.Controls.Add(this.Label_Clock);
			this.GroupBox_DateSettings.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.GroupBox_DateSettings.ForeColor = System.Drawing.Color.White;
			this.GroupBox_DateSettings.Location = new System.Drawing.Point(12, 22);
			this.GroupBox_DateSettings.Name = "GroupBox_DateSettings";
			this.GroupBox_DateSettings.Size = new System.Drawing.Size(1310, 100);
			this.GroupBox_DateSettings.TabIndex = 0;
			this.GroupBox_DateSettings.Text = "にちじせってい";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(1054, 27);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(11, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "]";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(525, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(11, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "[";
			// 
			// lblSeparator3
			// 
			this.lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSeparator3.Location = new System.Drawing.Point(14, 55);
			this.lblSeparator3.Name = "lblSeparator3";
			this.lblSeparator3.Size = new System.Drawing.Size(1285, 1);
			this.lblSeparator3.TabIndex = 0;
			// 
			// TextBox_Minute
			// 
			this.TextBox_Minute.Location = new System.Drawing.Point(188, 66);
			this.TextBox_Minute.MaxLength = 2;
			this.TextBox_Minute.Name = "TextBox_Minute";
			this.TextBox_Minute.Size = new System.Drawing.Size(32, 20);
			this.TextBox_Minute.TabIndex = 12;
			this.TextBox_Minute.Text = "00";
			this.TextBox_Minute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBox_Hour
			// 
			this.TextBox_Hour.Location = new System.Drawing.Point(136, 66);
			this.TextBox_Hour.MaxLength = 2;
			this.TextBox_Hour.Name = "TextBox_Hour";
			this.TextBox_Hour.Size = new System.Drawing.Size(32, 20);
			this.TextBox_Hour.TabIndex = 11;
			this.TextBox_Hour.Text = "0";
			this.TextBox_Hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// DateTimePicker_SpecifyDate
			// 
			this.DateTimePicker_SpecifyDate.CustomFormat = "yyyy/MM/dd";
			this.DateTimePicker_SpecifyDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DateTimePicker_SpecifyDate.Location = new System.Drawing.Point(136, HOUR_MAX);
			this.DateTimePicker_SpecifyDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.DateTimePicker_SpecifyDate.Name = "DateTimePicker_SpecifyDate";
			this.DateTimePicker_SpecifyDate.Size = new System.Drawing.Size(118, 20);
			this.DateTimePicker_SpecifyDate.TabIndex = 1;
			this.DateTimePicker_SpecifyDate.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			// 
			// Label_Time
			// 
			this.Label_Time.Location = new System.Drawing.Point(33, 65);
			this.Label_Time.Name = "Label_Time";
			this.Label_Time.Size = new System.Drawing.Size(88, 20);
			this.Label_Time.TabIndex = 11;
			this.Label_Time.Text = "たいむ";
			this.Label_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CheckBox_Saturday
			// 
			this.CheckBox_Saturday.Location = new System.Drawing.Point(982, 22);
			this.CheckBox_Saturday.Name = "CheckBox_Saturday";
			this.CheckBox_Saturday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Saturday.TabIndex = 10;
			this.CheckBox_Saturday.Text = "ど";
			this.CheckBox_Saturday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Friday
			// 
			this.CheckBox_Friday.Location = new System.Drawing.Point(910, 22);
			this.CheckBox_Friday.Name = "CheckBox_Friday";
			this.CheckBox_Friday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Friday.TabIndex = 9;
			this.CheckBox_Friday.Text = "きん";
			this.CheckBox_Friday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Thursday
			// 
			this.CheckBox_Thursday.Location = new System.Drawing.Point(838, 22);
			this.CheckBox_Thursday.Name = "CheckBox_Thursday";
			this.CheckBox_Thursday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Thursday.TabIndex = 8;
			this.CheckBox_Thursday.Text = "もく";
			this.CheckBox_Thursday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Wednesday
			// 
			this.CheckBox_Wednesday.Location = new System.Drawing.Point(766, 22);
			this.CheckBox_Wednesday.Name = "CheckBox_Wednesday";
			this.CheckBox_Wednesday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Wednesday.TabIndex = 7;
			this.CheckBox_Wednesday.Text = "すい";
			this.CheckBox_Wednesday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Tuesday
			// 
			this.CheckBox_Tuesday.Location = new System.Drawing.Point(694, 22);
			this.CheckBox_Tuesday.Name = "CheckBox_Tuesday";
			this.CheckBox_Tuesday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Tuesday.TabIndex = 6;
			this.CheckBox_Tuesday.Text = "か";
			this.CheckBox_Tuesday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Monday
			// 
			this.CheckBox_Monday.Location = new System.Drawing.Point(622, 22);
			this.CheckBox_Monday.Name = "CheckBox_Monday";
			this.CheckBox_Monday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Monday.TabIndex = 5;
			this.CheckBox_Monday.Text = "げつ";
			this.CheckBox_Monday.UseVisualStyleBackColor = true;
			// 
			// CheckBox_Sunday
			// 
			this.CheckBox_Sunday.Location = new System.Drawing.Point(550, 22);
			this.CheckBox_Sunday.Name = "CheckBox_Sunday";
			this.CheckBox_Sunday.Size = new System.Drawing.Size(66, HOUR_MAX);
			this.CheckBox_Sunday.TabIndex = 4;
			this.CheckBox_Sunday.Text = "にち";
			this.CheckBox_Sunday.UseVisualStyleBackColor = true;
			// 
			// RadioButton_Weekly
			// 
			this.RadioButton_Weekly.AutoSize = true;
			this.RadioButton_Weekly.Checked = true;
			this.RadioButton_Weekly.Location = new System.Drawing.Point(450, HOUR_MAX);
			this.RadioButton_Weekly.Name = "RadioButton_Weekly";
			this.RadioButton_Weekly.Size = new System.Drawing.Size(64, 17);
			this.RadioButton_Weekly.TabIndex = 3;
			this.RadioButton_Weekly.TabStop = true;
			this.RadioButton_Weekly.Text = "Weekly";
			this.RadioButton_Weekly.UseVisualStyleBackColor = true;
			this.RadioButton_Weekly.CheckedChanged += new System.EventHandler(this.RadioButton_Weekly_CheckedChanged);
			// 
			// RadioButton_Everyday
			// 
			this.RadioButton_Everyday.AutoSize = true;
			this.RadioButton_Everyday.Location = new System.Drawing.Point(314, HOUR_MAX);
			this.RadioButton_Everyday.Name = "RadioButton_Everyday";
			this.RadioButton_Everyday.Size = new System.Drawing.Size(74, 17);
			this.RadioButton_Everyday.TabIndex = 2;
			this.RadioButton_Everyday.Text = "Everyday";
			this.RadioButton_Everyday.UseVisualStyleBackColor = true;
			this.RadioButton_Everyday.CheckedChanged += new System.EventHandler(this.RadioButton_Everyday_CheckedChanged);
			// 
			// RadioButton_SpecifyDate
			// 
			this.RadioButton_SpecifyDate.Location = new System.Drawing.Point(14, 22);
			this.RadioButton_SpecifyDate.Name = "RadioButton_SpecifyDate";
			this.RadioButton_SpecifyDate.Size = new System.Drawing.Size(106, HOUR_MAX);
			this.RadioButton_SpecifyDate.TabIndex = 0;
			this.RadioButton_SpecifyDate.Text = "Specified Date";
			this.RadioButton_SpecifyDate.UseVisualStyleBackColor = true;
			this.RadioButton_SpecifyDate.CheckedChanged += new System.EventHandler(this.RadioButton_SpecifyDate_CheckedChanged);
			// 
			// Label_Clock
			// 
			this.Label_Clock.AutoSize = true;
			this.Label_Clock.Location = new System.Drawing.Point(175, 71);
			this.Label_Clock.Name = "Label_Clock";
			this.Label_Clock.Size = new System.Drawing.Size(10, 13);
			this.Label_Clock.TabIndex = 7;
			this.Label_Clock.Text = ":";
			// 
			// lblPJLinkCommandMessage
			// 
			this.lblPJLinkCommandMessage.Location = new System.Drawing.Point(213, 592);
			this.lblPJLinkCommandMessage.Name = "lblPJLinkCommandMessage";
			this.lblPJLinkCommandMessage.Size = new System.Drawing.Size(800, 12);
			this.lblPJLinkCommandMessage.TabIndex = 4;
			this.lblPJLinkCommandMessage.Text = "（注意）";
			// 
			// FrmScheduleEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.ClientSize = new System.Drawing.Size(1334, 642);
			this.Controls.Add(this.lblPJLinkCommandMessage);
			this.Controls.Add(this.Button_Cancel);
			this.Controls.Add(this.Button_OK);
			this.Controls.Add(this.GroupBox_SettingAndControl);
			this.Controls.Add(this.GroupBox_DateSettings);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmScheduleEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FrmScheduleEdit_Load);
			this.GroupBox_SettingAndControl.ResumeLayout(false);
			this._actionViewPanel.ResumeLayout(false);
			this._operationView.ResumeLayout(false);
			this._operationView.PerformLayout();
			this.Panel_Operation_View.ResumeLayout(false);
			this.Panel_Operation_View.PerformLayout();
			this.Panel_Command_Input.ResumeLayout(false);
			this.Panel_Command_Input.PerformLayout();
			this.Panel_Command_AVMute.ResumeLayout(false);
			this.Panel_Command_Power.ResumeLayout(false);
			this._telopDeleteView.ResumeLayout(false);
			this.GroupBox_DateSettings.ResumeLayout(false);
			this.GroupBox_DateSettings.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}

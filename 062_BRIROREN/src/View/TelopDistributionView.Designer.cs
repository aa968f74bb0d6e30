namespace BRIROREN.View
{
    partial class TelopDistributionView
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._lblTelopList = new System.Windows.Forms.Label();
            this._cbxTelopList = new System.Windows.Forms.ComboBox();
            this._btnTelopNameChange = new System.Windows.Forms.Button();
            this._btnTelopClear = new System.Windows.Forms.Button();
            this._pnlTelopDistribution = new BRIROREN.Controls.ColoredBorderPanel();
            this._lblInputTextWarning = new System.Windows.Forms.Label();
            this._lblTelopTextDown2 = new System.Windows.Forms.Label();
            this._lblTelopTextUpper2 = new System.Windows.Forms.Label();
            this._lblTelopTextUpper = new System.Windows.Forms.Label();
            this._lblTelopTextDown = new System.Windows.Forms.Label();
            this._lblTelopImageUpper2 = new System.Windows.Forms.Label();
            this._lblTelopImageDown2 = new System.Windows.Forms.Label();
            this._lblTelopImageUpper = new System.Windows.Forms.Label();
            this._lblTelopImageDown = new System.Windows.Forms.Label();
            this._btnBackAlphaPlus = new System.Windows.Forms.Button();
            this._btnBackAlphaMinus = new System.Windows.Forms.Button();
            this._txtBackAlphaValue = new System.Windows.Forms.TextBox();
            this._lblSeparator5 = new System.Windows.Forms.Label();
            this._lblSeparator4 = new System.Windows.Forms.Label();
            this._lblSeparator3 = new System.Windows.Forms.Label();
            this._lblSeparator2 = new System.Windows.Forms.Label();
            this._lblSeparator1 = new System.Windows.Forms.Label();
            this._lblSeparator6 = new System.Windows.Forms.Label();
            this._pbxTelopImageH = new System.Windows.Forms.PictureBox();
            this._pbxTelopImageW = new System.Windows.Forms.PictureBox();
            this._pbxBackColor = new System.Windows.Forms.PictureBox();
            this._pbxCharColor = new System.Windows.Forms.PictureBox();
            this._txtInputText = new System.Windows.Forms.TextBox();
            this._cbxCharFont = new System.Windows.Forms.ComboBox();
            this._btnBackColor = new System.Windows.Forms.Button();
            this._btnBackPosUp = new System.Windows.Forms.Button();
            this._btnBackPosDown = new System.Windows.Forms.Button();
            this._cbxScrollRepeatWaitTime = new System.Windows.Forms.ComboBox();
            this._cbxScrollRepeatCount = new System.Windows.Forms.ComboBox();
            this._btnScrollSpeedFast = new System.Windows.Forms.Button();
            this._btnScrollSpeedMiddle = new System.Windows.Forms.Button();
            this._btnScrollSpeedLow = new System.Windows.Forms.Button();
            this._btnScrollPosRight = new System.Windows.Forms.Button();
            this._btnScrollPosMiddle = new System.Windows.Forms.Button();
            this._btnScrollPosLeft = new System.Windows.Forms.Button();
            this._btnCharColor = new System.Windows.Forms.Button();
            this._btnScrollDisplayOff = new System.Windows.Forms.Button();
            this._btnScrollDisplayOn = new System.Windows.Forms.Button();
            this._btnCharSmall = new System.Windows.Forms.Button();
            this._btnCharLarge = new System.Windows.Forms.Button();
            this._lblTelopLayoutImage = new System.Windows.Forms.Label();
            this._lblInputText = new System.Windows.Forms.Label();
            this._lblBackColor = new System.Windows.Forms.Label();
            this._lblBackAlphaUnit = new System.Windows.Forms.Label();
            this._lblBackAlphaBlend = new System.Windows.Forms.Label();
            this._lblBackPosition = new System.Windows.Forms.Label();
            this._lblBackGround = new System.Windows.Forms.Label();
            this._lblScrollWaitTimeUnit = new System.Windows.Forms.Label();
            this._lblScrollWitTime = new System.Windows.Forms.Label();
            this._lblScrollRepeatCount = new System.Windows.Forms.Label();
            this._lblScrollSpeed = new System.Windows.Forms.Label();
            this._lblScrollPosition = new System.Windows.Forms.Label();
            this._lblScrollDisplay = new System.Windows.Forms.Label();
            this._lblScroll = new System.Windows.Forms.Label();
            this._lblCharColor = new System.Windows.Forms.Label();
            this._lblCharSize = new System.Windows.Forms.Label();
            this._lblCharFont = new System.Windows.Forms.Label();
            this._lblCharactor = new System.Windows.Forms.Label();
            this._pnlTelopDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxTelopImageH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxTelopImageW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxCharColor)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblTelopList
            // 
            this._lblTelopList.AutoSize = true;
            this._lblTelopList.ForeColor = System.Drawing.Color.White;
            this._lblTelopList.Location = new System.Drawing.Point(21, 14);
            this._lblTelopList.Name = "_lblTelopList";
            this._lblTelopList.Size = new System.Drawing.Size(31, 12);
            this._lblTelopList.TabIndex = 1;
            this._lblTelopList.Text = "りすと";
            // 
            // _cbxTelopList
            // 
            this._cbxTelopList.BackColor = System.Drawing.SystemColors.Window;
            this._cbxTelopList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbxTelopList.DropDownWidth = 350;
            this._cbxTelopList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbxTelopList.ForeColor = System.Drawing.Color.Black;
            this._cbxTelopList.FormattingEnabled = true;
            this._cbxTelopList.IntegralHeight = false;
            this._cbxTelopList.Location = new System.Drawing.Point(133, 10);
            this._cbxTelopList.MaxLength = 32;
            this._cbxTelopList.Name = "_cbxTelopList";
            this._cbxTelopList.Size = new System.Drawing.Size(233, 20);
            this._cbxTelopList.TabIndex = 2;
            this._cbxTelopList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._cbxTelopList_DrawItem);
            this._cbxTelopList.SelectedIndexChanged += new System.EventHandler(this._cbxTelopList_SelectedIndexChanged);
            this._cbxTelopList.TextChanged += new System.EventHandler(this._cbxTelopList_TextChanged);
            // 
            // _btnTelopNameChange
            // 
            this._btnTelopNameChange.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnTelopNameChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnTelopNameChange.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnTelopNameChange.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnTelopNameChange.ForeColor = System.Drawing.Color.White;
            this._btnTelopNameChange.Location = new System.Drawing.Point(459, 7);
            this._btnTelopNameChange.Name = "_btnTelopNameChange";
            this._btnTelopNameChange.Size = new System.Drawing.Size(84, 28);
            this._btnTelopNameChange.TabIndex = 3;
            this._btnTelopNameChange.Text = "めいしょう";
            this._btnTelopNameChange.UseVisualStyleBackColor = true;
            this._btnTelopNameChange.Click += new System.EventHandler(this._btnTelopNameChange_Click);
            // 
            // _btnTelopClear
            // 
            this._btnTelopClear.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnTelopClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnTelopClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnTelopClear.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnTelopClear.ForeColor = System.Drawing.Color.White;
            this._btnTelopClear.Location = new System.Drawing.Point(551, 7);
            this._btnTelopClear.Name = "_btnTelopClear";
            this._btnTelopClear.Size = new System.Drawing.Size(84, 28);
            this._btnTelopClear.TabIndex = 4;
            this._btnTelopClear.Text = "くりあ";
            this._btnTelopClear.UseVisualStyleBackColor = true;
            this._btnTelopClear.Click += new System.EventHandler(this._btnTelopClear_Click);
            // 
            // _pnlTelopDistribution
            // 
            this._pnlTelopDistribution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._pnlTelopDistribution.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._pnlTelopDistribution.BorderVisible = true;
            this._pnlTelopDistribution.Controls.Add(this._lblInputTextWarning);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopTextDown2);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopTextUpper2);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopTextUpper);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopTextDown);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopImageUpper2);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopImageDown2);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopImageUpper);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopImageDown);
            this._pnlTelopDistribution.Controls.Add(this._btnBackAlphaPlus);
            this._pnlTelopDistribution.Controls.Add(this._btnBackAlphaMinus);
            this._pnlTelopDistribution.Controls.Add(this._txtBackAlphaValue);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator5);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator4);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator3);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator2);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator1);
            this._pnlTelopDistribution.Controls.Add(this._lblSeparator6);
            this._pnlTelopDistribution.Controls.Add(this._pbxTelopImageH);
            this._pnlTelopDistribution.Controls.Add(this._pbxTelopImageW);
            this._pnlTelopDistribution.Controls.Add(this._pbxBackColor);
            this._pnlTelopDistribution.Controls.Add(this._pbxCharColor);
            this._pnlTelopDistribution.Controls.Add(this._txtInputText);
            this._pnlTelopDistribution.Controls.Add(this._cbxCharFont);
            this._pnlTelopDistribution.Controls.Add(this._btnBackColor);
            this._pnlTelopDistribution.Controls.Add(this._btnBackPosUp);
            this._pnlTelopDistribution.Controls.Add(this._btnBackPosDown);
            this._pnlTelopDistribution.Controls.Add(this._cbxScrollRepeatWaitTime);
            this._pnlTelopDistribution.Controls.Add(this._cbxScrollRepeatCount);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollSpeedFast);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollSpeedMiddle);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollSpeedLow);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollPosRight);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollPosMiddle);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollPosLeft);
            this._pnlTelopDistribution.Controls.Add(this._btnCharColor);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollDisplayOff);
            this._pnlTelopDistribution.Controls.Add(this._btnScrollDisplayOn);
            this._pnlTelopDistribution.Controls.Add(this._btnCharSmall);
            this._pnlTelopDistribution.Controls.Add(this._btnCharLarge);
            this._pnlTelopDistribution.Controls.Add(this._lblTelopLayoutImage);
            this._pnlTelopDistribution.Controls.Add(this._lblInputText);
            this._pnlTelopDistribution.Controls.Add(this._lblBackColor);
            this._pnlTelopDistribution.Controls.Add(this._lblBackAlphaUnit);
            this._pnlTelopDistribution.Controls.Add(this._lblBackAlphaBlend);
            this._pnlTelopDistribution.Controls.Add(this._lblBackPosition);
            this._pnlTelopDistribution.Controls.Add(this._lblBackGround);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollWaitTimeUnit);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollWitTime);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollRepeatCount);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollSpeed);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollPosition);
            this._pnlTelopDistribution.Controls.Add(this._lblScrollDisplay);
            this._pnlTelopDistribution.Controls.Add(this._lblScroll);
            this._pnlTelopDistribution.Controls.Add(this._lblCharColor);
            this._pnlTelopDistribution.Controls.Add(this._lblCharSize);
            this._pnlTelopDistribution.Controls.Add(this._lblCharFont);
            this._pnlTelopDistribution.Controls.Add(this._lblCharactor);
            this._pnlTelopDistribution.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._pnlTelopDistribution.ForeColor = System.Drawing.Color.White;
            this._pnlTelopDistribution.Location = new System.Drawing.Point(5, 40);
            this._pnlTelopDistribution.Name = "_pnlTelopDistribution";
            this._pnlTelopDistribution.Size = new System.Drawing.Size(1250, 350);
            this._pnlTelopDistribution.TabIndex = 0;
            this._pnlTelopDistribution.Text = "てろっぷじょうほう";
            // 
            // _lblInputTextWarning
            // 
            this._lblInputTextWarning.Location = new System.Drawing.Point(922, 292);
            this._lblInputTextWarning.Name = "_lblInputTextWarning";
            this._lblInputTextWarning.Size = new System.Drawing.Size(229, 34);
            this._lblInputTextWarning.TabIndex = 65;
            this._lblInputTextWarning.Text = "もじをにゅうりょくしてください";
            this._lblInputTextWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblTelopTextDown2
            // 
            this._lblTelopTextDown2.AutoSize = true;
            this._lblTelopTextDown2.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopTextDown2.Location = new System.Drawing.Point(1124, 264);
            this._lblTelopTextDown2.Name = "_lblTelopTextDown2";
            this._lblTelopTextDown2.Size = new System.Drawing.Size(37, 13);
            this._lblTelopTextDown2.TabIndex = 64;
            this._lblTelopTextDown2.Text = "text2";
            // 
            // _lblTelopTextUpper2
            // 
            this._lblTelopTextUpper2.AutoSize = true;
            this._lblTelopTextUpper2.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopTextUpper2.Location = new System.Drawing.Point(1126, 84);
            this._lblTelopTextUpper2.Name = "_lblTelopTextUpper2";
            this._lblTelopTextUpper2.Size = new System.Drawing.Size(37, 13);
            this._lblTelopTextUpper2.TabIndex = 63;
            this._lblTelopTextUpper2.Text = "text2";
            // 
            // _lblTelopTextUpper
            // 
            this._lblTelopTextUpper.AutoSize = true;
            this._lblTelopTextUpper.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopTextUpper.Location = new System.Drawing.Point(895, 124);
            this._lblTelopTextUpper.Name = "_lblTelopTextUpper";
            this._lblTelopTextUpper.Size = new System.Drawing.Size(30, 13);
            this._lblTelopTextUpper.TabIndex = 62;
            this._lblTelopTextUpper.Text = "text";
            // 
            // _lblTelopTextDown
            // 
            this._lblTelopTextDown.AutoSize = true;
            this._lblTelopTextDown.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopTextDown.Location = new System.Drawing.Point(895, 228);
            this._lblTelopTextDown.Name = "_lblTelopTextDown";
            this._lblTelopTextDown.Size = new System.Drawing.Size(30, 13);
            this._lblTelopTextDown.TabIndex = 61;
            this._lblTelopTextDown.Text = "text";
            this._lblTelopTextDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblTelopImageUpper2
            // 
            this._lblTelopImageUpper2.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopImageUpper2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblTelopImageUpper2.ForeColor = System.Drawing.Color.White;
            this._lblTelopImageUpper2.Location = new System.Drawing.Point(1089, 80);
            this._lblTelopImageUpper2.Name = "_lblTelopImageUpper2";
            this._lblTelopImageUpper2.Size = new System.Drawing.Size(125, 20);
            this._lblTelopImageUpper2.TabIndex = 60;
            this._lblTelopImageUpper2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblTelopImageDown2
            // 
            this._lblTelopImageDown2.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopImageDown2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblTelopImageDown2.ForeColor = System.Drawing.Color.White;
            this._lblTelopImageDown2.Location = new System.Drawing.Point(1089, 260);
            this._lblTelopImageDown2.Name = "_lblTelopImageDown2";
            this._lblTelopImageDown2.Size = new System.Drawing.Size(125, 20);
            this._lblTelopImageDown2.TabIndex = 59;
            this._lblTelopImageDown2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblTelopImageUpper
            // 
            this._lblTelopImageUpper.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopImageUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblTelopImageUpper.ForeColor = System.Drawing.Color.White;
            this._lblTelopImageUpper.Location = new System.Drawing.Point(855, 120);
            this._lblTelopImageUpper.Name = "_lblTelopImageUpper";
            this._lblTelopImageUpper.Size = new System.Drawing.Size(200, 20);
            this._lblTelopImageUpper.TabIndex = 58;
            this._lblTelopImageUpper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblTelopImageDown
            // 
            this._lblTelopImageDown.BackColor = System.Drawing.Color.Transparent;
            this._lblTelopImageDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblTelopImageDown.ForeColor = System.Drawing.Color.White;
            this._lblTelopImageDown.Location = new System.Drawing.Point(855, 225);
            this._lblTelopImageDown.Name = "_lblTelopImageDown";
            this._lblTelopImageDown.Size = new System.Drawing.Size(200, 20);
            this._lblTelopImageDown.TabIndex = 57;
            this._lblTelopImageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnBackAlphaPlus
            // 
            this._btnBackAlphaPlus.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnBackAlphaPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnBackAlphaPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnBackAlphaPlus.ForeColor = System.Drawing.Color.White;
            this._btnBackAlphaPlus.Location = new System.Drawing.Point(576, 191);
            this._btnBackAlphaPlus.Name = "_btnBackAlphaPlus";
            this._btnBackAlphaPlus.Size = new System.Drawing.Size(56, 28);
            this._btnBackAlphaPlus.TabIndex = 52;
            this._btnBackAlphaPlus.Text = "+";
            this._btnBackAlphaPlus.UseVisualStyleBackColor = true;
            this._btnBackAlphaPlus.Click += new System.EventHandler(this._btnBackAlphaPlus_Click);
            // 
            // _btnBackAlphaMinus
            // 
            this._btnBackAlphaMinus.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnBackAlphaMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnBackAlphaMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnBackAlphaMinus.ForeColor = System.Drawing.Color.White;
            this._btnBackAlphaMinus.Location = new System.Drawing.Point(454, 191);
            this._btnBackAlphaMinus.Name = "_btnBackAlphaMinus";
            this._btnBackAlphaMinus.Size = new System.Drawing.Size(56, 28);
            this._btnBackAlphaMinus.TabIndex = 51;
            this._btnBackAlphaMinus.Text = "-";
            this._btnBackAlphaMinus.UseVisualStyleBackColor = true;
            this._btnBackAlphaMinus.Click += new System.EventHandler(this._btnBackAlphaMinus_Click);
            // 
            // _txtBackAlphaValue
            // 
            this._txtBackAlphaValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._txtBackAlphaValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtBackAlphaValue.ForeColor = System.Drawing.Color.White;
            this._txtBackAlphaValue.Location = new System.Drawing.Point(518, 196);
            this._txtBackAlphaValue.MaxLength = 3;
            this._txtBackAlphaValue.Name = "_txtBackAlphaValue";
            this._txtBackAlphaValue.Size = new System.Drawing.Size(46, 20);
            this._txtBackAlphaValue.TabIndex = 50;
            this._txtBackAlphaValue.Text = "100";
            this._txtBackAlphaValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._txtBackAlphaValue.TextChanged += new System.EventHandler(this._txtBackAlphaValue_TextChanged);
            // 
            // _lblSeparator5
            // 
            this._lblSeparator5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator5.Location = new System.Drawing.Point(10, 227);
            this._lblSeparator5.Name = "_lblSeparator5";
            this._lblSeparator5.Size = new System.Drawing.Size(810, 1);
            this._lblSeparator5.TabIndex = 49;
            // 
            // _lblSeparator4
            // 
            this._lblSeparator4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator4.Location = new System.Drawing.Point(10, 182);
            this._lblSeparator4.Name = "_lblSeparator4";
            this._lblSeparator4.Size = new System.Drawing.Size(810, 1);
            this._lblSeparator4.TabIndex = 48;
            this._lblSeparator4.Text = "label2";
            // 
            // _lblSeparator3
            // 
            this._lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator3.Location = new System.Drawing.Point(120, 137);
            this._lblSeparator3.Name = "_lblSeparator3";
            this._lblSeparator3.Size = new System.Drawing.Size(700, 1);
            this._lblSeparator3.TabIndex = 46;
            // 
            // _lblSeparator2
            // 
            this._lblSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator2.Location = new System.Drawing.Point(120, 92);
            this._lblSeparator2.Name = "_lblSeparator2";
            this._lblSeparator2.Size = new System.Drawing.Size(700, 1);
            this._lblSeparator2.TabIndex = 45;
            // 
            // _lblSeparator1
            // 
            this._lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator1.Location = new System.Drawing.Point(10, 48);
            this._lblSeparator1.Name = "_lblSeparator1";
            this._lblSeparator1.Size = new System.Drawing.Size(810, 1);
            this._lblSeparator1.TabIndex = 44;
            // 
            // _lblSeparator6
            // 
            this._lblSeparator6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator6.Location = new System.Drawing.Point(825, 16);
            this._lblSeparator6.Name = "_lblSeparator6";
            this._lblSeparator6.Size = new System.Drawing.Size(1, 325);
            this._lblSeparator6.TabIndex = 43;
            // 
            // _pbxTelopImageH
            // 
            this._pbxTelopImageH.BackgroundImage = global::BRIROREN.Properties.Resources.preview_vertical_base;
            this._pbxTelopImageH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._pbxTelopImageH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxTelopImageH.Location = new System.Drawing.Point(1089, 80);
            this._pbxTelopImageH.Name = "_pbxTelopImageH";
            this._pbxTelopImageH.Size = new System.Drawing.Size(125, 200);
            this._pbxTelopImageH.TabIndex = 42;
            this._pbxTelopImageH.TabStop = false;
            // 
            // _pbxTelopImageW
            // 
            this._pbxTelopImageW.BackgroundImage = global::BRIROREN.Properties.Resources.preview_side_base;
            this._pbxTelopImageW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._pbxTelopImageW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxTelopImageW.Location = new System.Drawing.Point(855, 120);
            this._pbxTelopImageW.Name = "_pbxTelopImageW";
            this._pbxTelopImageW.Size = new System.Drawing.Size(200, 125);
            this._pbxTelopImageW.TabIndex = 41;
            this._pbxTelopImageW.TabStop = false;
            // 
            // _pbxBackColor
            // 
            this._pbxBackColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pbxBackColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._pbxBackColor.Location = new System.Drawing.Point(785, 195);
            this._pbxBackColor.Name = "_pbxBackColor";
            this._pbxBackColor.Size = new System.Drawing.Size(20, 20);
            this._pbxBackColor.TabIndex = 40;
            this._pbxBackColor.TabStop = false;
            // 
            // _pbxCharColor
            // 
            this._pbxCharColor.BackColor = System.Drawing.Color.White;
            this._pbxCharColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pbxCharColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._pbxCharColor.Location = new System.Drawing.Point(785, 18);
            this._pbxCharColor.Name = "_pbxCharColor";
            this._pbxCharColor.Size = new System.Drawing.Size(20, 20);
            this._pbxCharColor.TabIndex = 39;
            this._pbxCharColor.TabStop = false;
            // 
            // _txtInputText
            // 
            this._txtInputText.BackColor = System.Drawing.SystemColors.Window;
            this._txtInputText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtInputText.ForeColor = System.Drawing.Color.Black;
            this._txtInputText.Location = new System.Drawing.Point(185, 248);
            this._txtInputText.MaxLength = 524;
            this._txtInputText.Multiline = true;
            this._txtInputText.Name = "_txtInputText";
            this._txtInputText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtInputText.Size = new System.Drawing.Size(445, 78);
            this._txtInputText.TabIndex = 38;
            this._txtInputText.TextChanged += new System.EventHandler(this._txtInputText_TextChanged);
            this._txtInputText.Enter += new System.EventHandler(this._txtInputText_Enter);
            this._txtInputText.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtInputText_KeyDown);
            // 
            // _cbxCharFont
            // 
            this._cbxCharFont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._cbxCharFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxCharFont.ForeColor = System.Drawing.Color.White;
            this._cbxCharFont.FormattingEnabled = true;
            this._cbxCharFont.Location = new System.Drawing.Point(185, 16);
            this._cbxCharFont.Name = "_cbxCharFont";
            this._cbxCharFont.Size = new System.Drawing.Size(176, 21);
            this._cbxCharFont.TabIndex = 37;
            this._cbxCharFont.SelectedIndexChanged += new System.EventHandler(this._cbxCharFont_SelectedIndexChanged);
            // 
            // _btnBackColor
            // 
            this._btnBackColor.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnBackColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnBackColor.ForeColor = System.Drawing.Color.White;
            this._btnBackColor.Location = new System.Drawing.Point(693, 191);
            this._btnBackColor.Name = "_btnBackColor";
            this._btnBackColor.Size = new System.Drawing.Size(84, 28);
            this._btnBackColor.TabIndex = 36;
            this._btnBackColor.Text = "いろしてい";
            this._btnBackColor.UseVisualStyleBackColor = true;
            this._btnBackColor.Click += new System.EventHandler(this._btnBackColor_Click);
            // 
            // _btnBackPosUp
            // 
            this._btnBackPosUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnBackPosUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnBackPosUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnBackPosUp.ForeColor = System.Drawing.Color.White;
            this._btnBackPosUp.Location = new System.Drawing.Point(277, 191);
            this._btnBackPosUp.Name = "_btnBackPosUp";
            this._btnBackPosUp.Size = new System.Drawing.Size(84, 28);
            this._btnBackPosUp.TabIndex = 35;
            this._btnBackPosUp.Text = "うえ";
            this._btnBackPosUp.UseVisualStyleBackColor = true;
            this._btnBackPosUp.Click += new System.EventHandler(this._btnBackPosUp_Click);
            // 
            // _btnBackPosDown
            // 
            this._btnBackPosDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnBackPosDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnBackPosDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnBackPosDown.ForeColor = System.Drawing.Color.White;
            this._btnBackPosDown.Location = new System.Drawing.Point(185, 191);
            this._btnBackPosDown.Name = "_btnBackPosDown";
            this._btnBackPosDown.Size = new System.Drawing.Size(84, 28);
            this._btnBackPosDown.TabIndex = 34;
            this._btnBackPosDown.Text = "した";
            this._btnBackPosDown.UseVisualStyleBackColor = true;
            this._btnBackPosDown.Click += new System.EventHandler(this._btnBackPosDown_Click);
            // 
            // _cbxScrollRepeatWaitTime
            // 
            this._cbxScrollRepeatWaitTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._cbxScrollRepeatWaitTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxScrollRepeatWaitTime.ForeColor = System.Drawing.Color.White;
            this._cbxScrollRepeatWaitTime.FormattingEnabled = true;
            this._cbxScrollRepeatWaitTime.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "5",
            "10"});
            this._cbxScrollRepeatWaitTime.Location = new System.Drawing.Point(514, 148);
            this._cbxScrollRepeatWaitTime.Name = "_cbxScrollRepeatWaitTime";
            this._cbxScrollRepeatWaitTime.Size = new System.Drawing.Size(116, 21);
            this._cbxScrollRepeatWaitTime.TabIndex = 33;
            this._cbxScrollRepeatWaitTime.SelectedIndexChanged += new System.EventHandler(this._cbxScrollRepeatWaitTime_SelectedIndexChanged);
            // 
            // _cbxScrollRepeatCount
            // 
            this._cbxScrollRepeatCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._cbxScrollRepeatCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxScrollRepeatCount.ForeColor = System.Drawing.Color.White;
            this._cbxScrollRepeatCount.FormattingEnabled = true;
            this._cbxScrollRepeatCount.Items.AddRange(new object[] {
            "0",
            "2",
            "3",
            "5",
            "10",
            "Infinite"});
            this._cbxScrollRepeatCount.Location = new System.Drawing.Point(245, 148);
            this._cbxScrollRepeatCount.Name = "_cbxScrollRepeatCount";
            this._cbxScrollRepeatCount.Size = new System.Drawing.Size(116, 21);
            this._cbxScrollRepeatCount.TabIndex = 32;
            this._cbxScrollRepeatCount.SelectedIndexChanged += new System.EventHandler(this._cbxScrollRepeatCount_SelectedIndexChanged);
            // 
            // _btnScrollSpeedFast
            // 
            this._btnScrollSpeedFast.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollSpeedFast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollSpeedFast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollSpeedFast.ForeColor = System.Drawing.Color.White;
            this._btnScrollSpeedFast.Location = new System.Drawing.Point(574, 102);
            this._btnScrollSpeedFast.Name = "_btnScrollSpeedFast";
            this._btnScrollSpeedFast.Size = new System.Drawing.Size(56, 28);
            this._btnScrollSpeedFast.TabIndex = 31;
            this._btnScrollSpeedFast.Text = "はやい";
            this._btnScrollSpeedFast.UseVisualStyleBackColor = true;
            this._btnScrollSpeedFast.Click += new System.EventHandler(this._btnScrollSpeedFast_Click);
            // 
            // _btnScrollSpeedMiddle
            // 
            this._btnScrollSpeedMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollSpeedMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollSpeedMiddle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollSpeedMiddle.ForeColor = System.Drawing.Color.White;
            this._btnScrollSpeedMiddle.Location = new System.Drawing.Point(514, 102);
            this._btnScrollSpeedMiddle.Name = "_btnScrollSpeedMiddle";
            this._btnScrollSpeedMiddle.Size = new System.Drawing.Size(56, 28);
            this._btnScrollSpeedMiddle.TabIndex = 30;
            this._btnScrollSpeedMiddle.Text = "ちゅう";
            this._btnScrollSpeedMiddle.UseVisualStyleBackColor = true;
            this._btnScrollSpeedMiddle.Click += new System.EventHandler(this._btnScrollSpeedMiddle_Click);
            // 
            // _btnScrollSpeedLow
            // 
            this._btnScrollSpeedLow.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollSpeedLow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollSpeedLow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollSpeedLow.ForeColor = System.Drawing.Color.White;
            this._btnScrollSpeedLow.Location = new System.Drawing.Point(454, 102);
            this._btnScrollSpeedLow.Name = "_btnScrollSpeedLow";
            this._btnScrollSpeedLow.Size = new System.Drawing.Size(56, 28);
            this._btnScrollSpeedLow.TabIndex = 29;
            this._btnScrollSpeedLow.Text = "おそい";
            this._btnScrollSpeedLow.UseVisualStyleBackColor = true;
            this._btnScrollSpeedLow.Click += new System.EventHandler(this._btnScrollSpeedLow_Click);
            // 
            // _btnScrollPosRight
            // 
            this._btnScrollPosRight.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollPosRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollPosRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollPosRight.ForeColor = System.Drawing.Color.White;
            this._btnScrollPosRight.Location = new System.Drawing.Point(305, 102);
            this._btnScrollPosRight.Name = "_btnScrollPosRight";
            this._btnScrollPosRight.Size = new System.Drawing.Size(56, 28);
            this._btnScrollPosRight.TabIndex = 28;
            this._btnScrollPosRight.Text = "みぎ";
            this._btnScrollPosRight.UseVisualStyleBackColor = true;
            this._btnScrollPosRight.Click += new System.EventHandler(this._btnScrollPosRight_Click);
            // 
            // _btnScrollPosMiddle
            // 
            this._btnScrollPosMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollPosMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollPosMiddle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollPosMiddle.ForeColor = System.Drawing.Color.White;
            this._btnScrollPosMiddle.Location = new System.Drawing.Point(245, 102);
            this._btnScrollPosMiddle.Name = "_btnScrollPosMiddle";
            this._btnScrollPosMiddle.Size = new System.Drawing.Size(56, 28);
            this._btnScrollPosMiddle.TabIndex = 27;
            this._btnScrollPosMiddle.Text = "ちゅう";
            this._btnScrollPosMiddle.UseVisualStyleBackColor = true;
            this._btnScrollPosMiddle.Click += new System.EventHandler(this._btnScrollPosMiddle_Click);
            // 
            // _btnScrollPosLeft
            // 
            this._btnScrollPosLeft.BackgroundImage = global::BRIROREN.Properties.Resources.btn56_28_f_n;
            this._btnScrollPosLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollPosLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollPosLeft.ForeColor = System.Drawing.Color.White;
            this._btnScrollPosLeft.Location = new System.Drawing.Point(185, 102);
            this._btnScrollPosLeft.Name = "_btnScrollPosLeft";
            this._btnScrollPosLeft.Size = new System.Drawing.Size(56, 28);
            this._btnScrollPosLeft.TabIndex = 26;
            this._btnScrollPosLeft.Text = "ひだり";
            this._btnScrollPosLeft.UseVisualStyleBackColor = true;
            this._btnScrollPosLeft.Click += new System.EventHandler(this._btnScrollPosLeft_Click);
            // 
            // _btnCharColor
            // 
            this._btnCharColor.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnCharColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnCharColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCharColor.ForeColor = System.Drawing.Color.White;
            this._btnCharColor.Location = new System.Drawing.Point(693, 14);
            this._btnCharColor.Name = "_btnCharColor";
            this._btnCharColor.Size = new System.Drawing.Size(84, 28);
            this._btnCharColor.TabIndex = 23;
            this._btnCharColor.Text = "いろしてい";
            this._btnCharColor.UseVisualStyleBackColor = true;
            this._btnCharColor.Click += new System.EventHandler(this._btnCharColor_Click);
            // 
            // _btnScrollDisplayOff
            // 
            this._btnScrollDisplayOff.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnScrollDisplayOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollDisplayOff.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollDisplayOff.ForeColor = System.Drawing.Color.White;
            this._btnScrollDisplayOff.Location = new System.Drawing.Point(275, 57);
            this._btnScrollDisplayOff.Name = "_btnScrollDisplayOff";
            this._btnScrollDisplayOff.Size = new System.Drawing.Size(84, 28);
            this._btnScrollDisplayOff.TabIndex = 25;
            this._btnScrollDisplayOff.Text = "しない";
            this._btnScrollDisplayOff.UseVisualStyleBackColor = true;
            this._btnScrollDisplayOff.Click += new System.EventHandler(this._btnScrollDisplayOff_Click);
            // 
            // _btnScrollDisplayOn
            // 
            this._btnScrollDisplayOn.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnScrollDisplayOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnScrollDisplayOn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnScrollDisplayOn.ForeColor = System.Drawing.Color.White;
            this._btnScrollDisplayOn.Location = new System.Drawing.Point(185, 57);
            this._btnScrollDisplayOn.Name = "_btnScrollDisplayOn";
            this._btnScrollDisplayOn.Size = new System.Drawing.Size(84, 28);
            this._btnScrollDisplayOn.TabIndex = 24;
            this._btnScrollDisplayOn.Text = "する";
            this._btnScrollDisplayOn.UseVisualStyleBackColor = true;
            this._btnScrollDisplayOn.Click += new System.EventHandler(this._btnScrollDisplayOn_Click);
            // 
            // _btnCharSmall
            // 
            this._btnCharSmall.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnCharSmall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnCharSmall.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCharSmall.ForeColor = System.Drawing.Color.White;
            this._btnCharSmall.Location = new System.Drawing.Point(546, 14);
            this._btnCharSmall.Name = "_btnCharSmall";
            this._btnCharSmall.Size = new System.Drawing.Size(84, 28);
            this._btnCharSmall.TabIndex = 22;
            this._btnCharSmall.Text = "しょう";
            this._btnCharSmall.UseVisualStyleBackColor = true;
            this._btnCharSmall.Click += new System.EventHandler(this._btnCharSmall_Click);
            // 
            // _btnCharLarge
            // 
            this._btnCharLarge.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnCharLarge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnCharLarge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCharLarge.ForeColor = System.Drawing.Color.White;
            this._btnCharLarge.Location = new System.Drawing.Point(454, 14);
            this._btnCharLarge.Name = "_btnCharLarge";
            this._btnCharLarge.Size = new System.Drawing.Size(84, 28);
            this._btnCharLarge.TabIndex = 21;
            this._btnCharLarge.Text = "だい";
            this._btnCharLarge.UseVisualStyleBackColor = true;
            this._btnCharLarge.Click += new System.EventHandler(this._btnCharLarge_Click);
            // 
            // _lblTelopLayoutImage
            // 
            this._lblTelopLayoutImage.AutoSize = true;
            this._lblTelopLayoutImage.ForeColor = System.Drawing.Color.White;
            this._lblTelopLayoutImage.Location = new System.Drawing.Point(844, 22);
            this._lblTelopLayoutImage.Name = "_lblTelopLayoutImage";
            this._lblTelopLayoutImage.Size = new System.Drawing.Size(138, 13);
            this._lblTelopLayoutImage.TabIndex = 20;
            this._lblTelopLayoutImage.Text = "てろっぷれいあうといめーじ";
            // 
            // _lblInputText
            // 
            this._lblInputText.ForeColor = System.Drawing.Color.White;
            this._lblInputText.Location = new System.Drawing.Point(15, 248);
            this._lblInputText.Name = "_lblInputText";
            this._lblInputText.Size = new System.Drawing.Size(164, 78);
            this._lblInputText.TabIndex = 19;
            this._lblInputText.Text = "ひょうじもじにゅうりょく";
            // 
            // _lblBackColor
            // 
            this._lblBackColor.AutoSize = true;
            this._lblBackColor.ForeColor = System.Drawing.Color.White;
            this._lblBackColor.Location = new System.Drawing.Point(653, 200);
            this._lblBackColor.Name = "_lblBackColor";
            this._lblBackColor.Size = new System.Drawing.Size(28, 13);
            this._lblBackColor.TabIndex = 18;
            this._lblBackColor.Text = "いろ";
            // 
            // _lblBackAlphaUnit
            // 
            this._lblBackAlphaUnit.AutoSize = true;
            this._lblBackAlphaUnit.ForeColor = System.Drawing.Color.White;
            this._lblBackAlphaUnit.Location = new System.Drawing.Point(563, 205);
            this._lblBackAlphaUnit.Name = "_lblBackAlphaUnit";
            this._lblBackAlphaUnit.Size = new System.Drawing.Size(14, 13);
            this._lblBackAlphaUnit.TabIndex = 17;
            this._lblBackAlphaUnit.Text = "%";
            // 
            // _lblBackAlphaBlend
            // 
            this._lblBackAlphaBlend.ForeColor = System.Drawing.Color.White;
            this._lblBackAlphaBlend.Location = new System.Drawing.Point(400, 191);
            this._lblBackAlphaBlend.Name = "_lblBackAlphaBlend";
            this._lblBackAlphaBlend.Size = new System.Drawing.Size(52, 28);
            this._lblBackAlphaBlend.TabIndex = 15;
            this._lblBackAlphaBlend.Text = "とうかりつ";
            this._lblBackAlphaBlend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblBackPosition
            // 
            this._lblBackPosition.AutoSize = true;
            this._lblBackPosition.ForeColor = System.Drawing.Color.White;
            this._lblBackPosition.Location = new System.Drawing.Point(125, 200);
            this._lblBackPosition.Name = "_lblBackPosition";
            this._lblBackPosition.Size = new System.Drawing.Size(39, 13);
            this._lblBackPosition.TabIndex = 14;
            this._lblBackPosition.Text = "はいち";
            // 
            // _lblBackGround
            // 
            this._lblBackGround.AutoSize = true;
            this._lblBackGround.ForeColor = System.Drawing.Color.White;
            this._lblBackGround.Location = new System.Drawing.Point(15, 200);
            this._lblBackGround.Name = "_lblBackGround";
            this._lblBackGround.Size = new System.Drawing.Size(51, 13);
            this._lblBackGround.TabIndex = 13;
            this._lblBackGround.Text = "はいけい";
            // 
            // _lblScrollWaitTimeUnit
            // 
            this._lblScrollWaitTimeUnit.AutoSize = true;
            this._lblScrollWaitTimeUnit.ForeColor = System.Drawing.Color.White;
            this._lblScrollWaitTimeUnit.Location = new System.Drawing.Point(633, 155);
            this._lblScrollWaitTimeUnit.Name = "_lblScrollWaitTimeUnit";
            this._lblScrollWaitTimeUnit.Size = new System.Drawing.Size(48, 13);
            this._lblScrollWaitTimeUnit.TabIndex = 12;
            this._lblScrollWaitTimeUnit.Text = "（びょう）";
            // 
            // _lblScrollWitTime
            // 
            this._lblScrollWitTime.AutoSize = true;
            this._lblScrollWitTime.ForeColor = System.Drawing.Color.White;
            this._lblScrollWitTime.Location = new System.Drawing.Point(400, 152);
            this._lblScrollWitTime.Name = "_lblScrollWitTime";
            this._lblScrollWitTime.Size = new System.Drawing.Size(103, 13);
            this._lblScrollWitTime.TabIndex = 11;
            this._lblScrollWitTime.Text = "くりかえしまちじかん";
            // 
            // _lblScrollRepeatCount
            // 
            this._lblScrollRepeatCount.AutoSize = true;
            this._lblScrollRepeatCount.ForeColor = System.Drawing.Color.White;
            this._lblScrollRepeatCount.Location = new System.Drawing.Point(125, 152);
            this._lblScrollRepeatCount.Name = "_lblScrollRepeatCount";
            this._lblScrollRepeatCount.Size = new System.Drawing.Size(93, 13);
            this._lblScrollRepeatCount.TabIndex = 10;
            this._lblScrollRepeatCount.Text = "くりかえしかいすう";
            // 
            // _lblScrollSpeed
            // 
            this._lblScrollSpeed.AutoSize = true;
            this._lblScrollSpeed.ForeColor = System.Drawing.Color.White;
            this._lblScrollSpeed.Location = new System.Drawing.Point(400, 108);
            this._lblScrollSpeed.Name = "_lblScrollSpeed";
            this._lblScrollSpeed.Size = new System.Drawing.Size(34, 13);
            this._lblScrollSpeed.TabIndex = 9;
            this._lblScrollSpeed.Text = "そくど";
            // 
            // _lblScrollPosition
            // 
            this._lblScrollPosition.AutoSize = true;
            this._lblScrollPosition.ForeColor = System.Drawing.Color.White;
            this._lblScrollPosition.Location = new System.Drawing.Point(125, 108);
            this._lblScrollPosition.Name = "_lblScrollPosition";
            this._lblScrollPosition.Size = new System.Drawing.Size(39, 13);
            this._lblScrollPosition.TabIndex = 8;
            this._lblScrollPosition.Text = "はいち";
            // 
            // _lblScrollDisplay
            // 
            this._lblScrollDisplay.AutoSize = true;
            this._lblScrollDisplay.ForeColor = System.Drawing.Color.White;
            this._lblScrollDisplay.Location = new System.Drawing.Point(125, 62);
            this._lblScrollDisplay.Name = "_lblScrollDisplay";
            this._lblScrollDisplay.Size = new System.Drawing.Size(43, 13);
            this._lblScrollDisplay.TabIndex = 7;
            this._lblScrollDisplay.Text = "ひょうじ";
            // 
            // _lblScroll
            // 
            this._lblScroll.AutoSize = true;
            this._lblScroll.ForeColor = System.Drawing.Color.White;
            this._lblScroll.Location = new System.Drawing.Point(15, 62);
            this._lblScroll.Name = "_lblScroll";
            this._lblScroll.Size = new System.Drawing.Size(56, 13);
            this._lblScroll.TabIndex = 6;
            this._lblScroll.Text = "すくろーる";
            // 
            // _lblCharColor
            // 
            this._lblCharColor.AutoSize = true;
            this._lblCharColor.ForeColor = System.Drawing.Color.White;
            this._lblCharColor.Location = new System.Drawing.Point(653, 18);
            this._lblCharColor.Name = "_lblCharColor";
            this._lblCharColor.Size = new System.Drawing.Size(28, 13);
            this._lblCharColor.TabIndex = 5;
            this._lblCharColor.Text = "いろ";
            // 
            // _lblCharSize
            // 
            this._lblCharSize.AutoSize = true;
            this._lblCharSize.ForeColor = System.Drawing.Color.White;
            this._lblCharSize.Location = new System.Drawing.Point(400, 20);
            this._lblCharSize.Name = "_lblCharSize";
            this._lblCharSize.Size = new System.Drawing.Size(38, 13);
            this._lblCharSize.TabIndex = 4;
            this._lblCharSize.Text = "さいず";
            // 
            // _lblCharFont
            // 
            this._lblCharFont.AutoSize = true;
            this._lblCharFont.ForeColor = System.Drawing.Color.White;
            this._lblCharFont.Location = new System.Drawing.Point(125, 20);
            this._lblCharFont.Name = "_lblCharFont";
            this._lblCharFont.Size = new System.Drawing.Size(46, 13);
            this._lblCharFont.TabIndex = 3;
            this._lblCharFont.Text = "ふぉんと";
            // 
            // _lblCharactor
            // 
            this._lblCharactor.AutoSize = true;
            this._lblCharactor.ForeColor = System.Drawing.Color.White;
            this._lblCharactor.Location = new System.Drawing.Point(15, 21);
            this._lblCharactor.Name = "_lblCharactor";
            this._lblCharactor.Size = new System.Drawing.Size(26, 13);
            this._lblCharactor.TabIndex = 2;
            this._lblCharactor.Text = "もじ";
            // 
            // TelopDistributionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this._btnTelopClear);
            this.Controls.Add(this._btnTelopNameChange);
            this.Controls.Add(this._cbxTelopList);
            this.Controls.Add(this._lblTelopList);
            this.Controls.Add(this._pnlTelopDistribution);
            this.Name = "TelopDistributionView";
            this.Size = new System.Drawing.Size(1260, 400);
            this.Load += new System.EventHandler(this.TelopDistributionView_Load);
            this._pnlTelopDistribution.ResumeLayout(false);
            this._pnlTelopDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxTelopImageH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxTelopImageW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxCharColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BRIROREN.Controls.ColoredBorderPanel _pnlTelopDistribution;
        private System.Windows.Forms.PictureBox _pbxCharColor;
        private System.Windows.Forms.TextBox _txtInputText;
        private System.Windows.Forms.ComboBox _cbxCharFont;
        private System.Windows.Forms.Button _btnBackColor;
        private System.Windows.Forms.Button _btnBackPosUp;
        private System.Windows.Forms.Button _btnBackPosDown;
        private System.Windows.Forms.ComboBox _cbxScrollRepeatWaitTime;
        private System.Windows.Forms.ComboBox _cbxScrollRepeatCount;
        private System.Windows.Forms.Button _btnScrollSpeedFast;
        private System.Windows.Forms.Button _btnScrollSpeedMiddle;
        private System.Windows.Forms.Button _btnScrollSpeedLow;
        private System.Windows.Forms.Button _btnScrollPosRight;
        private System.Windows.Forms.Button _btnScrollPosMiddle;
        private System.Windows.Forms.Button _btnScrollPosLeft;
        private System.Windows.Forms.Button _btnCharColor;
        private System.Windows.Forms.Button _btnScrollDisplayOff;
        private System.Windows.Forms.Button _btnScrollDisplayOn;
        private System.Windows.Forms.Button _btnCharSmall;
        private System.Windows.Forms.Button _btnCharLarge;
        private System.Windows.Forms.Label _lblTelopLayoutImage;
        private System.Windows.Forms.Label _lblInputText;
        private System.Windows.Forms.Label _lblBackColor;
        private System.Windows.Forms.Label _lblBackAlphaUnit;
        private System.Windows.Forms.Label _lblBackAlphaBlend;
        private System.Windows.Forms.Label _lblBackPosition;
        private System.Windows.Forms.Label _lblBackGround;
        private System.Windows.Forms.Label _lblScrollWaitTimeUnit;
        private System.Windows.Forms.Label _lblScrollWitTime;
        private System.Windows.Forms.Label _lblScrollRepeatCount;
        private System.Windows.Forms.Label _lblScrollSpeed;
        private System.Windows.Forms.Label _lblScrollPosition;
        private System.Windows.Forms.Label _lblScrollDisplay;
        private System.Windows.Forms.Label _lblScroll;
        private System.Windows.Forms.Label _lblCharColor;
        private System.Windows.Forms.Label _lblCharSize;
        private System.Windows.Forms.Label _lblCharFont;
        private System.Windows.Forms.Label _lblCharactor;
        private System.Windows.Forms.PictureBox _pbxBackColor;
        private System.Windows.Forms.TextBox _txtBackAlphaValue;
        private System.Windows.Forms.Label _lblSeparator5;
        private System.Windows.Forms.Label _lblSeparator4;
        private System.Windows.Forms.Label _lblSeparator3;
        private System.Windows.Forms.Label _lblSeparator2;
        private System.Windows.Forms.Label _lblSeparator1;
        private System.Windows.Forms.Label _lblSeparator6;
        private System.Windows.Forms.PictureBox _pbxTelopImageH;
        private System.Windows.Forms.PictureBox _pbxTelopImageW;
        private System.Windows.Forms.Button _btnBackAlphaPlus;
        private System.Windows.Forms.Button _btnBackAlphaMinus;
        private System.Windows.Forms.Label _lblTelopImageUpper2;
        private System.Windows.Forms.Label _lblTelopImageDown2;
        private System.Windows.Forms.Label _lblTelopImageUpper;
        private System.Windows.Forms.Label _lblTelopImageDown;
        private System.Windows.Forms.Label _lblTelopList;
        private System.Windows.Forms.ComboBox _cbxTelopList;
        private System.Windows.Forms.Button _btnTelopNameChange;
        private System.Windows.Forms.Button _btnTelopClear;
        private System.Windows.Forms.Label _lblTelopTextDown;
        private System.Windows.Forms.Label _lblTelopTextDown2;
        private System.Windows.Forms.Label _lblTelopTextUpper2;
        private System.Windows.Forms.Label _lblTelopTextUpper;
        private System.Windows.Forms.Label _lblInputTextWarning;
    }
}

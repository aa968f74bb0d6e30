namespace BRIROREN.View
{
    partial class ImageDistributionView
    {
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this._pnlBorder = new BRIROREN.Controls.ColoredBorderPanel();
            this._lblSeparator3 = new System.Windows.Forms.Label();
            this._lblSeparator2 = new System.Windows.Forms.Label();
            this._lblSeparator1 = new System.Windows.Forms.Label();
            this._textAlignLabel = new System.Windows.Forms.Label();
            this._layoutImageLabel = new System.Windows.Forms.Label();
            this._outWidePictureBox = new System.Windows.Forms.PictureBox();
            this._lblText = new System.Windows.Forms.Label();
            this._outStdPictureBox = new System.Windows.Forms.PictureBox();
            this._text = new System.Windows.Forms.TextBox();
            this._TextLabel = new System.Windows.Forms.Label();
            this._fontLabel = new System.Windows.Forms.Label();
            this._fontComboBox = new Privatra.Windows.Forms.FontComboBox();
            this._lblBack = new System.Windows.Forms.Label();
            this._textAlign = new Privatra.Windows.Forms.AlignBox();
            this._setImageButton = new System.Windows.Forms.Button();
            this._setForeColorButton = new System.Windows.Forms.Button();
            this._releaseImageButton = new System.Windows.Forms.Button();
            this._foreColorPanel = new System.Windows.Forms.Panel();
            this._fontSizeLabel = new System.Windows.Forms.Label();
            this._backColorPanel = new System.Windows.Forms.Panel();
            this._sizeComboBox = new System.Windows.Forms.ComboBox();
            this._fontColorLabel = new System.Windows.Forms.Label();
            this._setBackColorButton = new System.Windows.Forms.Button();
            this._pnlBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._outWidePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._outStdPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlBorder
            // 
            this._pnlBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlBorder.BorderColor = System.Drawing.Color.White;
            this._pnlBorder.BorderVisible = true;
            this._pnlBorder.Controls.Add(this._lblSeparator3);
            this._pnlBorder.Controls.Add(this._lblSeparator2);
            this._pnlBorder.Controls.Add(this._lblSeparator1);
            this._pnlBorder.Controls.Add(this._textAlignLabel);
            this._pnlBorder.Controls.Add(this._layoutImageLabel);
            this._pnlBorder.Controls.Add(this._outWidePictureBox);
            this._pnlBorder.Controls.Add(this._lblText);
            this._pnlBorder.Controls.Add(this._outStdPictureBox);
            this._pnlBorder.Controls.Add(this._text);
            this._pnlBorder.Controls.Add(this._TextLabel);
            this._pnlBorder.Controls.Add(this._fontLabel);
            this._pnlBorder.Controls.Add(this._fontComboBox);
            this._pnlBorder.Controls.Add(this._lblBack);
            this._pnlBorder.Controls.Add(this._textAlign);
            this._pnlBorder.Controls.Add(this._setImageButton);
            this._pnlBorder.Controls.Add(this._setForeColorButton);
            this._pnlBorder.Controls.Add(this._releaseImageButton);
            this._pnlBorder.Controls.Add(this._foreColorPanel);
            this._pnlBorder.Controls.Add(this._fontSizeLabel);
            this._pnlBorder.Controls.Add(this._backColorPanel);
            this._pnlBorder.Controls.Add(this._sizeComboBox);
            this._pnlBorder.Controls.Add(this._fontColorLabel);
            this._pnlBorder.Controls.Add(this._setBackColorButton);
            this._pnlBorder.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._pnlBorder.Location = new System.Drawing.Point(3, 3);
            this._pnlBorder.Name = "_pnlBorder";
            this._pnlBorder.Size = new System.Drawing.Size(1044, 318);
            this._pnlBorder.TabIndex = 0;
            // 
            // _lblSeparator3
            // 
            this._lblSeparator3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator3.ForeColor = System.Drawing.Color.White;
            this._lblSeparator3.Location = new System.Drawing.Point(524, 12);
            this._lblSeparator3.Name = "_lblSeparator3";
            this._lblSeparator3.Size = new System.Drawing.Size(1, 299);
            this._lblSeparator3.TabIndex = 58;
            // 
            // _lblSeparator2
            // 
            this._lblSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator2.ForeColor = System.Drawing.Color.White;
            this._lblSeparator2.Location = new System.Drawing.Point(10, 210);
            this._lblSeparator2.Name = "_lblSeparator2";
            this._lblSeparator2.Size = new System.Drawing.Size(507, 1);
            this._lblSeparator2.TabIndex = 57;
            // 
            // _lblSeparator1
            // 
            this._lblSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator1.ForeColor = System.Drawing.Color.White;
            this._lblSeparator1.Location = new System.Drawing.Point(10, 56);
            this._lblSeparator1.Name = "_lblSeparator1";
            this._lblSeparator1.Size = new System.Drawing.Size(507, 1);
            this._lblSeparator1.TabIndex = 56;
            // 
            // _textAlignLabel
            // 
            this._textAlignLabel.ForeColor = System.Drawing.Color.White;
            this._textAlignLabel.Location = new System.Drawing.Point(114, 136);
            this._textAlignLabel.Name = "_textAlignLabel";
            this._textAlignLabel.Size = new System.Drawing.Size(67, 13);
            this._textAlignLabel.TabIndex = 15;
            this._textAlignLabel.Text = "****";
            this._textAlignLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _layoutImageLabel
            // 
            this._layoutImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._layoutImageLabel.ForeColor = System.Drawing.Color.White;
            this._layoutImageLabel.Location = new System.Drawing.Point(549, 26);
            this._layoutImageLabel.Name = "_layoutImageLabel";
            this._layoutImageLabel.Size = new System.Drawing.Size(300, 13);
            this._layoutImageLabel.TabIndex = 18;
            this._layoutImageLabel.Text = "****";
            // 
            // _outWidePictureBox
            // 
            this._outWidePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._outWidePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._outWidePictureBox.Location = new System.Drawing.Point(784, 72);
            this._outWidePictureBox.Name = "_outWidePictureBox";
            this._outWidePictureBox.Size = new System.Drawing.Size(240, 150);
            this._outWidePictureBox.TabIndex = 1;
            this._outWidePictureBox.TabStop = false;
            // 
            // _lblText
            // 
            this._lblText.AutoSize = true;
            this._lblText.ForeColor = System.Drawing.Color.White;
            this._lblText.Location = new System.Drawing.Point(22, 73);
            this._lblText.Name = "_lblText";
            this._lblText.Size = new System.Drawing.Size(28, 13);
            this._lblText.TabIndex = 15;
            this._lblText.Text = "***";
            // 
            // _outStdPictureBox
            // 
            this._outStdPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._outStdPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._outStdPictureBox.Location = new System.Drawing.Point(549, 68);
            this._outStdPictureBox.Name = "_outStdPictureBox";
            this._outStdPictureBox.Size = new System.Drawing.Size(212, 159);
            this._outStdPictureBox.TabIndex = 0;
            this._outStdPictureBox.TabStop = false;
            // 
            // _text
            // 
            this._text.AcceptsReturn = true;
            this._text.Location = new System.Drawing.Point(185, 222);
            this._text.MaxLength = 128;
            this._text.Multiline = true;
            this._text.Name = "_text";
            this._text.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._text.Size = new System.Drawing.Size(330, 79);
            this._text.TabIndex = 9;
            this._text.WordWrap = false;
            this._text.TextChanged += new System.EventHandler(this._text_TextChanged);
            // 
            // _TextLabel
            // 
            this._TextLabel.ForeColor = System.Drawing.Color.White;
            this._TextLabel.Location = new System.Drawing.Point(22, 222);
            this._TextLabel.Name = "_TextLabel";
            this._TextLabel.Size = new System.Drawing.Size(147, 35);
            this._TextLabel.TabIndex = 17;
            this._TextLabel.Text = "****";
            // 
            // _fontLabel
            // 
            this._fontLabel.ForeColor = System.Drawing.Color.White;
            this._fontLabel.Location = new System.Drawing.Point(114, 73);
            this._fontLabel.Name = "_fontLabel";
            this._fontLabel.Size = new System.Drawing.Size(67, 13);
            this._fontLabel.TabIndex = 8;
            this._fontLabel.Text = "****";
            this._fontLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _fontComboBox
            // 
            this._fontComboBox.BackColor = System.Drawing.Color.Black;
            this._fontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fontComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._fontComboBox.ForeColor = System.Drawing.Color.White;
            this._fontComboBox.FormattingEnabled = true;
            this._fontComboBox.Location = new System.Drawing.Point(185, 70);
            this._fontComboBox.Name = "_fontComboBox";
            this._fontComboBox.Size = new System.Drawing.Size(165, 21);
            this._fontComboBox.TabIndex = 4;
            this._fontComboBox.SelectedIndexChanged += new System.EventHandler(this._fontComboBox_SelectedIndexChanged);
            // 
            // _lblBack
            // 
            this._lblBack.AutoSize = true;
            this._lblBack.ForeColor = System.Drawing.Color.White;
            this._lblBack.Location = new System.Drawing.Point(22, 26);
            this._lblBack.Name = "_lblBack";
            this._lblBack.Size = new System.Drawing.Size(28, 13);
            this._lblBack.TabIndex = 14;
            this._lblBack.Text = "***";
            // 
            // _textAlign
            // 
            this._textAlign.Align = System.Drawing.ContentAlignment.TopLeft;
            this._textAlign.ButtonColor = System.Drawing.Color.AliceBlue;
            this._textAlign.CheckedColor = System.Drawing.Color.Orange;
            this._textAlign.Location = new System.Drawing.Point(185, 129);
            this._textAlign.Name = "_textAlign";
            this._textAlign.Size = new System.Drawing.Size(118, 73);
            this._textAlign.TabIndex = 8;
            this._textAlign.UncheckedColor = System.Drawing.Color.AliceBlue;
            this._textAlign.AlignChanged += new System.EventHandler(this._textAlign_AlignChanged);
            // 
            // _setImageButton
            // 
            this._setImageButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._setImageButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._setImageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._setImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._setImageButton.ForeColor = System.Drawing.Color.White;
            this._setImageButton.Location = new System.Drawing.Point(185, 18);
            this._setImageButton.Name = "_setImageButton";
            this._setImageButton.Size = new System.Drawing.Size(84, 28);
            this._setImageButton.TabIndex = 0;
            this._setImageButton.Text = "****";
            this._setImageButton.UseVisualStyleBackColor = false;
            this._setImageButton.Click += new System.EventHandler(this._setImageButton_Click);
            // 
            // _setForeColorButton
            // 
            this._setForeColorButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._setForeColorButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._setForeColorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._setForeColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._setForeColorButton.ForeColor = System.Drawing.Color.White;
            this._setForeColorButton.Location = new System.Drawing.Point(405, 65);
            this._setForeColorButton.Name = "_setForeColorButton";
            this._setForeColorButton.Size = new System.Drawing.Size(84, 28);
            this._setForeColorButton.TabIndex = 5;
            this._setForeColorButton.Text = "****";
            this._setForeColorButton.UseVisualStyleBackColor = false;
            this._setForeColorButton.Click += new System.EventHandler(this._setForeColorButton_Click);
            // 
            // _releaseImageButton
            // 
            this._releaseImageButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._releaseImageButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._releaseImageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._releaseImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._releaseImageButton.ForeColor = System.Drawing.Color.White;
            this._releaseImageButton.Location = new System.Drawing.Point(270, 18);
            this._releaseImageButton.Name = "_releaseImageButton";
            this._releaseImageButton.Size = new System.Drawing.Size(84, 28);
            this._releaseImageButton.TabIndex = 1;
            this._releaseImageButton.Text = "****";
            this._releaseImageButton.UseVisualStyleBackColor = false;
            this._releaseImageButton.Click += new System.EventHandler(this._releaseImageButton_Click);
            // 
            // _foreColorPanel
            // 
            this._foreColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._foreColorPanel.Location = new System.Drawing.Point(489, 68);
            this._foreColorPanel.Name = "_foreColorPanel";
            this._foreColorPanel.Size = new System.Drawing.Size(24, 21);
            this._foreColorPanel.TabIndex = 6;
            this._foreColorPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // _fontSizeLabel
            // 
            this._fontSizeLabel.ForeColor = System.Drawing.Color.White;
            this._fontSizeLabel.Location = new System.Drawing.Point(114, 103);
            this._fontSizeLabel.Name = "_fontSizeLabel";
            this._fontSizeLabel.Size = new System.Drawing.Size(67, 13);
            this._fontSizeLabel.TabIndex = 9;
            this._fontSizeLabel.Text = "****";
            this._fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _backColorPanel
            // 
            this._backColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._backColorPanel.Location = new System.Drawing.Point(489, 21);
            this._backColorPanel.Name = "_backColorPanel";
            this._backColorPanel.Size = new System.Drawing.Size(24, 21);
            this._backColorPanel.TabIndex = 3;
            // 
            // _sizeComboBox
            // 
            this._sizeComboBox.BackColor = System.Drawing.Color.Black;
            this._sizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._sizeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._sizeComboBox.ForeColor = System.Drawing.Color.White;
            this._sizeComboBox.FormattingEnabled = true;
            this._sizeComboBox.Items.AddRange(new object[] {
            "12",
            "18",
            "24",
            "36",
            "48",
            "72",
            "96",
            "144"});
            this._sizeComboBox.Location = new System.Drawing.Point(185, 100);
            this._sizeComboBox.MaxLength = 3;
            this._sizeComboBox.Name = "_sizeComboBox";
            this._sizeComboBox.Size = new System.Drawing.Size(48, 21);
            this._sizeComboBox.TabIndex = 7;
            this._sizeComboBox.TextChanged += new System.EventHandler(this._sizeComboBox_TextChanged);
            this._sizeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._sizeComboBox_KeyPress);
            // 
            // _fontColorLabel
            // 
            this._fontColorLabel.ForeColor = System.Drawing.Color.White;
            this._fontColorLabel.Location = new System.Drawing.Point(355, 73);
            this._fontColorLabel.Name = "_fontColorLabel";
            this._fontColorLabel.Size = new System.Drawing.Size(45, 13);
            this._fontColorLabel.TabIndex = 10;
            this._fontColorLabel.Text = "****";
            this._fontColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _setBackColorButton
            // 
            this._setBackColorButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._setBackColorButton.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._setBackColorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._setBackColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._setBackColorButton.ForeColor = System.Drawing.Color.White;
            this._setBackColorButton.Location = new System.Drawing.Point(405, 18);
            this._setBackColorButton.Name = "_setBackColorButton";
            this._setBackColorButton.Size = new System.Drawing.Size(84, 28);
            this._setBackColorButton.TabIndex = 2;
            this._setBackColorButton.Text = "****";
            this._setBackColorButton.UseVisualStyleBackColor = false;
            this._setBackColorButton.Click += new System.EventHandler(this._setBackColorButton_Click);
            // 
            // ImageDistributionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Controls.Add(this._pnlBorder);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ImageDistributionView";
            this.Size = new System.Drawing.Size(1050, 326);
            this.Load += new System.EventHandler(this.DistributionView_Load);
            this._pnlBorder.ResumeLayout(false);
            this._pnlBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._outWidePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._outStdPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox _outStdPictureBox;
        private System.Windows.Forms.PictureBox _outWidePictureBox;
        private System.Windows.Forms.TextBox _text;
        private Privatra.Windows.Forms.FontComboBox _fontComboBox;
        private System.Windows.Forms.ComboBox _sizeComboBox;
        private System.Windows.Forms.Panel _foreColorPanel;
        private System.Windows.Forms.Button _setImageButton;
        private System.Windows.Forms.Button _releaseImageButton;
        private System.Windows.Forms.Label _fontLabel;
        private System.Windows.Forms.Label _fontSizeLabel;
        private System.Windows.Forms.Label _fontColorLabel;
        private Privatra.Windows.Forms.AlignBox _textAlign;
        private System.Windows.Forms.Button _setBackColorButton;
        private System.Windows.Forms.Panel _backColorPanel;
        private System.Windows.Forms.Button _setForeColorButton;
        private System.Windows.Forms.Label _textAlignLabel;
        private System.Windows.Forms.Label _TextLabel;
        private System.Windows.Forms.Label _layoutImageLabel;
        private BRIROREN.Controls.ColoredBorderPanel _pnlBorder;
        private System.Windows.Forms.Label _lblText;
        private System.Windows.Forms.Label _lblBack;
        private System.Windows.Forms.Label _lblSeparator1;
        private System.Windows.Forms.Label _lblSeparator3;
        private System.Windows.Forms.Label _lblSeparator2;
    }
}

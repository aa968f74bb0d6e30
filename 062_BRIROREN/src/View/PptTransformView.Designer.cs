namespace BRIROREN.View
{
    partial class PptTransformView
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
            this._gbxPPTContents = new BRIROREN.Controls.ColoredBorderPanel();
            this._lblPPTSelect = new System.Windows.Forms.Label();
            this._txtPPTSelectList = new System.Windows.Forms.TextBox();
            this._btnPPTSelectClear = new System.Windows.Forms.Button();
            this._btnPPTSelect = new System.Windows.Forms.Button();
            this._btnPPTNew = new System.Windows.Forms.Button();
            this._pbxPPTLayoutImage = new System.Windows.Forms.PictureBox();
            this._lblPPTLayout = new System.Windows.Forms.Label();
            this._btnPPT2Jpeg = new System.Windows.Forms.Button();
            this._btnPPT2WMV = new System.Windows.Forms.Button();
            this._lblProcess = new System.Windows.Forms.Label();
            this._cbxJPEGSize = new System.Windows.Forms.ComboBox();
            this.lblJPEGSize = new System.Windows.Forms.Label();
            this.gbxJpeg = new BRIROREN.Controls.ColoredBorderPanel();
            this._gbxPPTContents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxPPTLayoutImage)).BeginInit();
            this.gbxJpeg.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbxPPTContents
            // 
            this._gbxPPTContents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._gbxPPTContents.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxPPTContents.BorderVisible = true;
            this._gbxPPTContents.Controls.Add(this._lblPPTSelect);
            this._gbxPPTContents.Controls.Add(this._txtPPTSelectList);
            this._gbxPPTContents.Controls.Add(this._btnPPTSelectClear);
            this._gbxPPTContents.Controls.Add(this._btnPPTSelect);
            this._gbxPPTContents.Controls.Add(this._btnPPTNew);
            this._gbxPPTContents.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxPPTContents.ForeColor = System.Drawing.Color.White;
            this._gbxPPTContents.Location = new System.Drawing.Point(20, 24);
            this._gbxPPTContents.Name = "_gbxPPTContents";
            this._gbxPPTContents.Size = new System.Drawing.Size(300, 121);
            this._gbxPPTContents.TabIndex = 0;
            this._gbxPPTContents.Text = "こんてんつじょうほう";
            // 
            // _lblPPTSelect
            // 
            this._lblPPTSelect.AutoSize = true;
            this._lblPPTSelect.Location = new System.Drawing.Point(22, 61);
            this._lblPPTSelect.Name = "_lblPPTSelect";
            this._lblPPTSelect.Size = new System.Drawing.Size(128, 13);
            this._lblPPTSelect.TabIndex = 4;
            this._lblPPTSelect.Text = "せんたくされたこんてんつ";
            // 
            // _txtPPTSelectList
            // 
            this._txtPPTSelectList.Location = new System.Drawing.Point(20, 79);
            this._txtPPTSelectList.Name = "_txtPPTSelectList";
            this._txtPPTSelectList.ReadOnly = true;
            this._txtPPTSelectList.Size = new System.Drawing.Size(260, 20);
            this._txtPPTSelectList.TabIndex = 3;
            // 
            // _btnPPTSelectClear
            // 
            this._btnPPTSelectClear.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnPPTSelectClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPTSelectClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelectClear.Location = new System.Drawing.Point(200, 27);
            this._btnPPTSelectClear.Name = "_btnPPTSelectClear";
            this._btnPPTSelectClear.Size = new System.Drawing.Size(85, 24);
            this._btnPPTSelectClear.TabIndex = 2;
            this._btnPPTSelectClear.Text = "かいじょ";
            this._btnPPTSelectClear.UseVisualStyleBackColor = true;
            this._btnPPTSelectClear.Click += new System.EventHandler(this._btnPPTSelectClear_Click);
            // 
            // _btnPPTSelect
            // 
            this._btnPPTSelect.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnPPTSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPTSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPTSelect.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelect.Location = new System.Drawing.Point(110, 27);
            this._btnPPTSelect.Name = "_btnPPTSelect";
            this._btnPPTSelect.Size = new System.Drawing.Size(85, 24);
            this._btnPPTSelect.TabIndex = 1;
            this._btnPPTSelect.Text = "せんたく";
            this._btnPPTSelect.UseVisualStyleBackColor = true;
            this._btnPPTSelect.Click += new System.EventHandler(this._btnPPTSelect_Click);
            // 
            // _btnPPTNew
            // 
            this._btnPPTNew.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnPPTNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPTNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPTNew.ForeColor = System.Drawing.Color.White;
            this._btnPPTNew.Location = new System.Drawing.Point(20, 27);
            this._btnPPTNew.Name = "_btnPPTNew";
            this._btnPPTNew.Size = new System.Drawing.Size(85, 24);
            this._btnPPTNew.TabIndex = 0;
            this._btnPPTNew.Text = "しんき";
            this._btnPPTNew.UseVisualStyleBackColor = true;
            this._btnPPTNew.Click += new System.EventHandler(this._btnPPTNew_Click);
            // 
            // _pbxPPTLayoutImage
            // 
            this._pbxPPTLayoutImage.BackColor = System.Drawing.Color.Black;
            this._pbxPPTLayoutImage.Location = new System.Drawing.Point(389, 42);
            this._pbxPPTLayoutImage.Name = "_pbxPPTLayoutImage";
            this._pbxPPTLayoutImage.Size = new System.Drawing.Size(256, 160);
            this._pbxPPTLayoutImage.TabIndex = 1;
            this._pbxPPTLayoutImage.TabStop = false;
            // 
            // _lblPPTLayout
            // 
            this._lblPPTLayout.AutoSize = true;
            this._lblPPTLayout.ForeColor = System.Drawing.Color.White;
            this._lblPPTLayout.Location = new System.Drawing.Point(391, 24);
            this._lblPPTLayout.Name = "_lblPPTLayout";
            this._lblPPTLayout.Size = new System.Drawing.Size(99, 13);
            this._lblPPTLayout.TabIndex = 2;
            this._lblPPTLayout.Text = "れいあうといめーじ";
            // 
            // _btnPPT2Jpeg
            // 
            this._btnPPT2Jpeg.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnPPT2Jpeg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPT2Jpeg.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.White;
            this._btnPPT2Jpeg.Location = new System.Drawing.Point(18, 57);
            this._btnPPT2Jpeg.Name = "_btnPPT2Jpeg";
            this._btnPPT2Jpeg.Size = new System.Drawing.Size(110, 25);
            this._btnPPT2Jpeg.TabIndex = 3;
            this._btnPPT2Jpeg.Text = "へんかん（JPG)";
            this._btnPPT2Jpeg.UseVisualStyleBackColor = true;
            this._btnPPT2Jpeg.Click += new System.EventHandler(this._btnPPT2Jpeg_Click);
            // 
            // _btnPPT2WMV
            // 
            this._btnPPT2WMV.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnPPT2WMV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPT2WMV.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.White;
            this._btnPPT2WMV.Location = new System.Drawing.Point(195, 214);
            this._btnPPT2WMV.Name = "_btnPPT2WMV";
            this._btnPPT2WMV.Size = new System.Drawing.Size(110, 24);
            this._btnPPT2WMV.TabIndex = 4;
            this._btnPPT2WMV.Text = "へんかん（WMV）";
            this._btnPPT2WMV.UseVisualStyleBackColor = true;
            this._btnPPT2WMV.Click += new System.EventHandler(this._btnPPT2WMV_Click);
            // 
            // _lblProcess
            // 
            this._lblProcess.AutoSize = true;
            this._lblProcess.ForeColor = System.Drawing.Color.White;
            this._lblProcess.Location = new System.Drawing.Point(439, 221);
            this._lblProcess.Name = "_lblProcess";
            this._lblProcess.Size = new System.Drawing.Size(50, 13);
            this._lblProcess.TabIndex = 5;
            this._lblProcess.Text = "ぷろせす";
            // 
            // _cbxJPEGSize
            // 
            this._cbxJPEGSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbxJPEGSize.FormattingEnabled = true;
            this._cbxJPEGSize.Items.AddRange(new object[] {
            "Default(PPT)",
            "1024x768",
            "1280x720",
            "1280x800",
            "1366x768",
            "1920x1080"});
            this._cbxJPEGSize.Location = new System.Drawing.Point(19, 31);
            this._cbxJPEGSize.Name = "_cbxJPEGSize";
            this._cbxJPEGSize.Size = new System.Drawing.Size(110, 21);
            this._cbxJPEGSize.TabIndex = 6;
            // 
            // lblJPEGSize
            // 
            this.lblJPEGSize.AutoSize = true;
            this.lblJPEGSize.ForeColor = System.Drawing.Color.White;
            this.lblJPEGSize.Location = new System.Drawing.Point(15, 15);
            this.lblJPEGSize.Name = "lblJPEGSize";
            this.lblJPEGSize.Size = new System.Drawing.Size(31, 13);
            this.lblJPEGSize.TabIndex = 7;
            this.lblJPEGSize.Text = "Size";
            // 
            // gbxJpeg
            // 
            this.gbxJpeg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.gbxJpeg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.gbxJpeg.BorderVisible = true;
            this.gbxJpeg.Controls.Add(this._cbxJPEGSize);
            this.gbxJpeg.Controls.Add(this.lblJPEGSize);
            this.gbxJpeg.Controls.Add(this._btnPPT2Jpeg);
            this.gbxJpeg.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxJpeg.ForeColor = System.Drawing.Color.White;
            this.gbxJpeg.Location = new System.Drawing.Point(20, 157);
            this.gbxJpeg.Name = "gbxJpeg";
            this.gbxJpeg.Size = new System.Drawing.Size(146, 92);
            this.gbxJpeg.TabIndex = 8;
            this.gbxJpeg.Text = "JPEG";
            // 
            // PptTransformView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.gbxJpeg);
            this.Controls.Add(this._lblProcess);
            this.Controls.Add(this._btnPPT2WMV);
            this.Controls.Add(this._lblPPTLayout);
            this.Controls.Add(this._pbxPPTLayoutImage);
            this.Controls.Add(this._gbxPPTContents);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "PptTransformView";
            this.Size = new System.Drawing.Size(680, 270);
            this.Load += new System.EventHandler(this.PptTransformView_Load);
            this._gbxPPTContents.ResumeLayout(false);
            this._gbxPPTContents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxPPTLayoutImage)).EndInit();
            this.gbxJpeg.ResumeLayout(false);
            this.gbxJpeg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BRIROREN.Controls.ColoredBorderPanel _gbxPPTContents;
        private System.Windows.Forms.Button _btnPPTSelectClear;
        private System.Windows.Forms.Button _btnPPTSelect;
        private System.Windows.Forms.Button _btnPPTNew;
        private System.Windows.Forms.Label _lblPPTSelect;
        private System.Windows.Forms.PictureBox _pbxPPTLayoutImage;
        private System.Windows.Forms.Label _lblPPTLayout;
        private System.Windows.Forms.Button _btnPPT2Jpeg;
        private System.Windows.Forms.Button _btnPPT2WMV;
        private System.Windows.Forms.Label _lblProcess;
        private System.Windows.Forms.TextBox _txtPPTSelectList;
        private System.Windows.Forms.ComboBox _cbxJPEGSize;
        private System.Windows.Forms.Label lblJPEGSize;
        private BRIROREN.Controls.ColoredBorderPanel gbxJpeg;
    }
}

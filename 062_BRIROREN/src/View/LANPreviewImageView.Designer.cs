namespace BRIROREN.View
{
    partial class LANPreviewImageView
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxActiveRight = new System.Windows.Forms.PictureBox();
            this.pbxActiveLeft = new System.Windows.Forms.PictureBox();
            this.pbxActiveBottom = new System.Windows.Forms.PictureBox();
            this.pbxActiveTop = new System.Windows.Forms.PictureBox();
            this.pbxLANPreviewStatus = new System.Windows.Forms.PictureBox();
            this.pbxLANPreviewLoading = new System.Windows.Forms.PictureBox();
            this.pbxLANPreview = new System.Windows.Forms.PictureBox();
            this.pbxStatusTop = new System.Windows.Forms.PictureBox();
            this.pbxStatusRight = new System.Windows.Forms.PictureBox();
            this.pbxStatusLeft = new System.Windows.Forms.PictureBox();
            this.pbxStatusBottom = new System.Windows.Forms.PictureBox();
            this.lblPreShow = new System.Windows.Forms.Label();
            this.lblHDCPMessage = new System.Windows.Forms.Label();
            this.pbxLANPreviewInformation = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxActiveRight
            // 
            this.pbxActiveRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveRight.Location = new System.Drawing.Point(69, 129);
            this.pbxActiveRight.Name = "pbxActiveRight";
            this.pbxActiveRight.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveRight.TabIndex = 6;
            this.pbxActiveRight.TabStop = false;
            // 
            // pbxActiveLeft
            // 
            this.pbxActiveLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveLeft.Location = new System.Drawing.Point(52, 129);
            this.pbxActiveLeft.Name = "pbxActiveLeft";
            this.pbxActiveLeft.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveLeft.TabIndex = 5;
            this.pbxActiveLeft.TabStop = false;
            // 
            // pbxActiveBottom
            // 
            this.pbxActiveBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveBottom.Location = new System.Drawing.Point(35, 129);
            this.pbxActiveBottom.Name = "pbxActiveBottom";
            this.pbxActiveBottom.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveBottom.TabIndex = 4;
            this.pbxActiveBottom.TabStop = false;
            // 
            // pbxActiveTop
            // 
            this.pbxActiveTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveTop.Location = new System.Drawing.Point(18, 129);
            this.pbxActiveTop.Name = "pbxActiveTop";
            this.pbxActiveTop.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveTop.TabIndex = 3;
            this.pbxActiveTop.TabStop = false;
            // 
            // pbxLANPreviewStatus
            // 
            this.pbxLANPreviewStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLANPreviewStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbxLANPreviewStatus.BackgroundImage = global::BRIROREN.Properties.Resources.Error;
            this.pbxLANPreviewStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxLANPreviewStatus.Location = new System.Drawing.Point(175, 11);
            this.pbxLANPreviewStatus.Name = "pbxLANPreviewStatus";
            this.pbxLANPreviewStatus.Size = new System.Drawing.Size(25, 25);
            this.pbxLANPreviewStatus.TabIndex = 2;
            this.pbxLANPreviewStatus.TabStop = false;
            // 
            // pbxLANPreviewLoading
            // 
            this.pbxLANPreviewLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLANPreviewLoading.BackgroundImage = global::BRIROREN.Properties.Resources.Loading;
            this.pbxLANPreviewLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxLANPreviewLoading.Location = new System.Drawing.Point(80, 55);
            this.pbxLANPreviewLoading.Name = "pbxLANPreviewLoading";
            this.pbxLANPreviewLoading.Size = new System.Drawing.Size(40, 40);
            this.pbxLANPreviewLoading.TabIndex = 1;
            this.pbxLANPreviewLoading.TabStop = false;
            // 
            // pbxLANPreview
            // 
            this.pbxLANPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxLANPreview.Location = new System.Drawing.Point(6, 6);
            this.pbxLANPreview.Name = "pbxLANPreview";
            this.pbxLANPreview.Size = new System.Drawing.Size(200, 150);
            this.pbxLANPreview.TabIndex = 0;
            this.pbxLANPreview.TabStop = false;
            // 
            // pbxStatusTop
            // 
            this.pbxStatusTop.BackColor = System.Drawing.Color.Red;
            this.pbxStatusTop.Location = new System.Drawing.Point(85, 129);
            this.pbxStatusTop.Name = "pbxStatusTop";
            this.pbxStatusTop.Size = new System.Drawing.Size(10, 10);
            this.pbxStatusTop.TabIndex = 7;
            this.pbxStatusTop.TabStop = false;
            this.pbxStatusTop.Visible = false;
            // 
            // pbxStatusRight
            // 
            this.pbxStatusRight.BackColor = System.Drawing.Color.Red;
            this.pbxStatusRight.Location = new System.Drawing.Point(101, 129);
            this.pbxStatusRight.Name = "pbxStatusRight";
            this.pbxStatusRight.Size = new System.Drawing.Size(10, 10);
            this.pbxStatusRight.TabIndex = 8;
            this.pbxStatusRight.TabStop = false;
            this.pbxStatusRight.Visible = false;
            // 
            // pbxStatusLeft
            // 
            this.pbxStatusLeft.BackColor = System.Drawing.Color.Red;
            this.pbxStatusLeft.Location = new System.Drawing.Point(117, 129);
            this.pbxStatusLeft.Name = "pbxStatusLeft";
            this.pbxStatusLeft.Size = new System.Drawing.Size(10, 10);
            this.pbxStatusLeft.TabIndex = 9;
            this.pbxStatusLeft.TabStop = false;
            this.pbxStatusLeft.Visible = false;
            // 
            // pbxStatusBottom
            // 
            this.pbxStatusBottom.BackColor = System.Drawing.Color.Red;
            this.pbxStatusBottom.Location = new System.Drawing.Point(133, 129);
            this.pbxStatusBottom.Name = "pbxStatusBottom";
            this.pbxStatusBottom.Size = new System.Drawing.Size(10, 10);
            this.pbxStatusBottom.TabIndex = 10;
            this.pbxStatusBottom.TabStop = false;
            this.pbxStatusBottom.Visible = false;
            // 
            // lblPreShow
            // 
            this.lblPreShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreShow.BackColor = System.Drawing.Color.Transparent;
            this.lblPreShow.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPreShow.ForeColor = System.Drawing.Color.White;
            this.lblPreShow.Location = new System.Drawing.Point(40, 10);
            this.lblPreShow.Name = "lblPreShow";
            this.lblPreShow.Size = new System.Drawing.Size(120, 15);
            this.lblPreShow.TabIndex = 11;
            this.lblPreShow.Text = "準備モード";
            this.lblPreShow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHDCPMessage
            // 
            this.lblHDCPMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHDCPMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblHDCPMessage.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHDCPMessage.ForeColor = System.Drawing.Color.White;
            this.lblHDCPMessage.Location = new System.Drawing.Point(10, 35);
            this.lblHDCPMessage.Name = "lblHDCPMessage";
            this.lblHDCPMessage.Size = new System.Drawing.Size(190, 90);
            this.lblHDCPMessage.TabIndex = 12;
            this.lblHDCPMessage.Text = "HDCP";
            this.lblHDCPMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHDCPMessage.Visible = false;
            // 
            // pbxLANPreviewInformation
            // 
            this.pbxLANPreviewInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLANPreviewInformation.BackColor = System.Drawing.Color.Transparent;
            this.pbxLANPreviewInformation.BackgroundImage = global::BRIROREN.Properties.Resources.Information;
            this.pbxLANPreviewInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxLANPreviewInformation.Location = new System.Drawing.Point(149, 11);
            this.pbxLANPreviewInformation.Name = "pbxLANPreviewInformation";
            this.pbxLANPreviewInformation.Size = new System.Drawing.Size(25, 25);
            this.pbxLANPreviewInformation.TabIndex = 13;
            this.pbxLANPreviewInformation.TabStop = false;
            // 
            // LANPreviewImageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Controls.Add(this.pbxLANPreviewInformation);
            this.Controls.Add(this.lblHDCPMessage);
            this.Controls.Add(this.lblPreShow);
            this.Controls.Add(this.pbxStatusBottom);
            this.Controls.Add(this.pbxStatusLeft);
            this.Controls.Add(this.pbxStatusRight);
            this.Controls.Add(this.pbxStatusTop);
            this.Controls.Add(this.pbxActiveRight);
            this.Controls.Add(this.pbxActiveLeft);
            this.Controls.Add(this.pbxActiveBottom);
            this.Controls.Add(this.pbxActiveTop);
            this.Controls.Add(this.pbxLANPreviewStatus);
            this.Controls.Add(this.pbxLANPreviewLoading);
            this.Controls.Add(this.pbxLANPreview);
            this.Name = "LANPreviewImageView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(212, 162);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LANPreviewImageView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LANPreviewImageView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LANPreviewImageView_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStatusBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLANPreviewInformation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxLANPreview;
        private System.Windows.Forms.PictureBox pbxLANPreviewLoading;
        private System.Windows.Forms.PictureBox pbxLANPreviewStatus;
        private System.Windows.Forms.PictureBox pbxActiveTop;
        private System.Windows.Forms.PictureBox pbxActiveBottom;
        private System.Windows.Forms.PictureBox pbxActiveLeft;
        private System.Windows.Forms.PictureBox pbxActiveRight;
        private System.Windows.Forms.PictureBox pbxStatusTop;
        private System.Windows.Forms.PictureBox pbxStatusRight;
        private System.Windows.Forms.PictureBox pbxStatusLeft;
        private System.Windows.Forms.PictureBox pbxStatusBottom;
        private System.Windows.Forms.Label lblPreShow;
        private System.Windows.Forms.Label lblHDCPMessage;
        private System.Windows.Forms.PictureBox pbxLANPreviewInformation;
    }
}

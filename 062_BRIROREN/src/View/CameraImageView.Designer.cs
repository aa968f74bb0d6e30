namespace BRIROREN.View
{
    partial class CameraImageView
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.lblCameraName = new System.Windows.Forms.Label();
            this.pbxCameraLoading = new System.Windows.Forms.PictureBox();
            this.pbxCameraStatus = new System.Windows.Forms.PictureBox();
            this.pbxActiveLeft = new System.Windows.Forms.PictureBox();
            this.pbxActiveRight = new System.Windows.Forms.PictureBox();
            this.pbxActiveBottom = new System.Windows.Forms.PictureBox();
            this.pbxActiveTop = new System.Windows.Forms.PictureBox();
            this.pbxCameraImage = new System.Windows.Forms.PictureBox();
            this.lblCameraMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCameraName
            // 
            this.lblCameraName.AutoEllipsis = true;
            this.lblCameraName.ForeColor = System.Drawing.Color.White;
            this.lblCameraName.Location = new System.Drawing.Point(4, 185);
            this.lblCameraName.Name = "lblCameraName";
            this.lblCameraName.Size = new System.Drawing.Size(219, 23);
            this.lblCameraName.TabIndex = 5;
            this.lblCameraName.Text = "Name";
            this.lblCameraName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxCameraLoading
            // 
            this.pbxCameraLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxCameraLoading.BackColor = System.Drawing.Color.Transparent;
            this.pbxCameraLoading.BackgroundImage = global::BRIROREN.Properties.Resources.Loading;
            this.pbxCameraLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxCameraLoading.Location = new System.Drawing.Point(91, 61);
            this.pbxCameraLoading.Name = "pbxCameraLoading";
            this.pbxCameraLoading.Size = new System.Drawing.Size(40, 40);
            this.pbxCameraLoading.TabIndex = 7;
            this.pbxCameraLoading.TabStop = false;
            // 
            // pbxCameraStatus
            // 
            this.pbxCameraStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbxCameraStatus.BackgroundImage = global::BRIROREN.Properties.Resources.thumbnail_error;
            this.pbxCameraStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxCameraStatus.Location = new System.Drawing.Point(168, 7);
            this.pbxCameraStatus.Name = "pbxCameraStatus";
            this.pbxCameraStatus.Size = new System.Drawing.Size(50, 50);
            this.pbxCameraStatus.TabIndex = 6;
            this.pbxCameraStatus.TabStop = false;
            // 
            // pbxActiveLeft
            // 
            this.pbxActiveLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveLeft.Location = new System.Drawing.Point(52, 176);
            this.pbxActiveLeft.Name = "pbxActiveLeft";
            this.pbxActiveLeft.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveLeft.TabIndex = 4;
            this.pbxActiveLeft.TabStop = false;
            // 
            // pbxActiveRight
            // 
            this.pbxActiveRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveRight.Location = new System.Drawing.Point(20, 176);
            this.pbxActiveRight.Name = "pbxActiveRight";
            this.pbxActiveRight.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveRight.TabIndex = 3;
            this.pbxActiveRight.TabStop = false;
            // 
            // pbxActiveBottom
            // 
            this.pbxActiveBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveBottom.Location = new System.Drawing.Point(36, 176);
            this.pbxActiveBottom.Name = "pbxActiveBottom";
            this.pbxActiveBottom.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveBottom.TabIndex = 2;
            this.pbxActiveBottom.TabStop = false;
            // 
            // pbxActiveTop
            // 
            this.pbxActiveTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.pbxActiveTop.Location = new System.Drawing.Point(4, 176);
            this.pbxActiveTop.Name = "pbxActiveTop";
            this.pbxActiveTop.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveTop.TabIndex = 1;
            this.pbxActiveTop.TabStop = false;
            // 
            // pbxCameraImage
            // 
            this.pbxCameraImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxCameraImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.pbxCameraImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxCameraImage.Location = new System.Drawing.Point(4, 4);
            this.pbxCameraImage.Name = "pbxCameraImage";
            this.pbxCameraImage.Size = new System.Drawing.Size(222, 167);
            this.pbxCameraImage.TabIndex = 0;
            this.pbxCameraImage.TabStop = false;
            // 
            // lblCameraMessage
            // 
            this.lblCameraMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCameraMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lblCameraMessage.ForeColor = System.Drawing.Color.White;
            this.lblCameraMessage.Location = new System.Drawing.Point(6, 52);
            this.lblCameraMessage.Name = "lblCameraMessage";
            this.lblCameraMessage.Size = new System.Drawing.Size(217, 96);
            this.lblCameraMessage.TabIndex = 8;
            this.lblCameraMessage.Text = "Message";
            this.lblCameraMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CameraImageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.lblCameraMessage);
            this.Controls.Add(this.pbxCameraLoading);
            this.Controls.Add(this.pbxCameraStatus);
            this.Controls.Add(this.lblCameraName);
            this.Controls.Add(this.pbxActiveLeft);
            this.Controls.Add(this.pbxActiveRight);
            this.Controls.Add(this.pbxActiveBottom);
            this.Controls.Add(this.pbxActiveTop);
            this.Controls.Add(this.pbxCameraImage);
            this.Name = "CameraImageView";
            this.Size = new System.Drawing.Size(228, 210);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCameraImage;
        private System.Windows.Forms.PictureBox pbxActiveTop;
        private System.Windows.Forms.PictureBox pbxActiveBottom;
        private System.Windows.Forms.PictureBox pbxActiveRight;
        private System.Windows.Forms.PictureBox pbxActiveLeft;
        private System.Windows.Forms.Label lblCameraName;
        private System.Windows.Forms.PictureBox pbxCameraStatus;
        private System.Windows.Forms.PictureBox pbxCameraLoading;
        private System.Windows.Forms.Label lblCameraMessage;
    }
}

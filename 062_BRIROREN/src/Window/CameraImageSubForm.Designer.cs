namespace BRIROREN.Window
{
    partial class CameraImageSubForm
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxCameraImage = new System.Windows.Forms.PictureBox();
            this.pbxCameraLoading = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxCameraImage
            // 
            this.pbxCameraImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxCameraImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxCameraImage.Location = new System.Drawing.Point(0, 0);
            this.pbxCameraImage.Name = "pbxCameraImage";
            this.pbxCameraImage.Size = new System.Drawing.Size(304, 202);
            this.pbxCameraImage.TabIndex = 0;
            this.pbxCameraImage.TabStop = false;
            // 
            // pbxCameraLoading
            // 
            this.pbxCameraLoading.BackgroundImage = global::BRIROREN.Properties.Resources.Loading;
            this.pbxCameraLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxCameraLoading.Location = new System.Drawing.Point(126, 73);
            this.pbxCameraLoading.Name = "pbxCameraLoading";
            this.pbxCameraLoading.Size = new System.Drawing.Size(40, 40);
            this.pbxCameraLoading.TabIndex = 1;
            this.pbxCameraLoading.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(0, 38);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(304, 123);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CameraImageSubForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(304, 202);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pbxCameraLoading);
            this.Controls.Add(this.pbxCameraImage);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraImageSubForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CameraImageSubForm_FormClosed);
            this.Load += new System.EventHandler(this.CameraImageSubForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCameraLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCameraImage;
        private System.Windows.Forms.PictureBox pbxCameraLoading;
        private System.Windows.Forms.Label lblMessage;
    }
}

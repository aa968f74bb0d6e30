namespace BRIROREN.Window
{
    partial class SignageScheduleUploadForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._btnUpload = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._pnlBackground = new System.Windows.Forms.Panel();
            this._lblDistContentsOverwriteMessage = new System.Windows.Forms.Label();
            this._ucnSignageSchedule = new BRIROREN.View.SignageScheduleTabView();
            this._pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnUpload
            // 
            this._btnUpload.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._btnUpload.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnUpload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnUpload.ForeColor = System.Drawing.Color.White;
            this._btnUpload.Location = new System.Drawing.Point(53, 53);
            this._btnUpload.Name = "_btnUpload";
            this._btnUpload.Size = new System.Drawing.Size(120, 28);
            this._btnUpload.TabIndex = 0;
            this._btnUpload.Text = "あっぷろーど";
            this._btnUpload.UseVisualStyleBackColor = false;
            this._btnUpload.Click += new System.EventHandler(this._btnUpload_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._btnDelete.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnDelete.ForeColor = System.Drawing.Color.White;
            this._btnDelete.Location = new System.Drawing.Point(179, 53);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(120, 28);
            this._btnDelete.TabIndex = 1;
            this._btnDelete.Text = "さくじょ";
            this._btnDelete.UseVisualStyleBackColor = false;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._btnClose.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnClose.ForeColor = System.Drawing.Color.White;
            this._btnClose.Location = new System.Drawing.Point(305, 53);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 28);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = false;
            // 
            // _pnlBackground
            // 
            this._pnlBackground.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._pnlBackground.Controls.Add(this._lblDistContentsOverwriteMessage);
            this._pnlBackground.Controls.Add(this._btnDelete);
            this._pnlBackground.Controls.Add(this._btnClose);
            this._pnlBackground.Controls.Add(this._btnUpload);
            this._pnlBackground.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBackground.Location = new System.Drawing.Point(0, 364);
            this._pnlBackground.Name = "_pnlBackground";
            this._pnlBackground.Size = new System.Drawing.Size(445, 88);
            this._pnlBackground.TabIndex = 1;
            // 
            // _lblDistContentsOverwriteMessage
            // 
            this._lblDistContentsOverwriteMessage.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._lblDistContentsOverwriteMessage.ForeColor = System.Drawing.Color.White;
            this._lblDistContentsOverwriteMessage.Location = new System.Drawing.Point(3, 3);
            this._lblDistContentsOverwriteMessage.Name = "_lblDistContentsOverwriteMessage";
            this._lblDistContentsOverwriteMessage.Size = new System.Drawing.Size(422, 47);
            this._lblDistContentsOverwriteMessage.TabIndex = 3;
            this._lblDistContentsOverwriteMessage.Text = "はいしんさきに";
            this._lblDistContentsOverwriteMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ucnSignageSchedule
            // 
            this._ucnSignageSchedule.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._ucnSignageSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucnSignageSchedule.Location = new System.Drawing.Point(0, 0);
            this._ucnSignageSchedule.Margin = new System.Windows.Forms.Padding(4);
            this._ucnSignageSchedule.Name = "_ucnSignageSchedule";
            this._ucnSignageSchedule.Size = new System.Drawing.Size(445, 364);
            this._ucnSignageSchedule.TabIndex = 0;
            // 
            // SignageScheduleUploadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(11, 84, 121);
            this.ClientSize = new System.Drawing.Size(445, 452);
            this.Controls.Add(this._ucnSignageSchedule);
            this.Controls.Add(this._pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignageScheduleUploadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "さいねーじあっぷろーど";
            this._pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button _btnUpload;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Panel _pnlBackground;
        private BRIROREN.View.SignageScheduleTabView _ucnSignageSchedule;
        private System.Windows.Forms.Label _lblDistContentsOverwriteMessage;
    }
}

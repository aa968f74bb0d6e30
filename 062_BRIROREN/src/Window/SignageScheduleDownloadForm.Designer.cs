namespace BRIROREN.Window
{
    partial class SignageScheduleDownloadForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlBackground = new System.Windows.Forms.Panel();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnDownload = new System.Windows.Forms.Button();
            this._ucnSignageSchedule = new BRIROREN.View.SignageScheduleTabView();
            this._pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBackground
            // 
            this._pnlBackground.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._pnlBackground.Controls.Add(this._btnClose);
            this._pnlBackground.Controls.Add(this._btnDownload);
            this._pnlBackground.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBackground.Location = new System.Drawing.Point(0, 334);
            this._pnlBackground.Name = "_pnlBackground";
            this._pnlBackground.Size = new System.Drawing.Size(425, 49);
            this._pnlBackground.TabIndex = 1;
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
            this._btnClose.Location = new System.Drawing.Point(288, 14);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 23);
            this._btnClose.TabIndex = 1;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = false;
            // 
            // _btnDownload
            // 
            this._btnDownload.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._btnDownload.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnDownload.ForeColor = System.Drawing.Color.White;
            this._btnDownload.Location = new System.Drawing.Point(162, 14);
            this._btnDownload.Name = "_btnDownload";
            this._btnDownload.Size = new System.Drawing.Size(120, 23);
            this._btnDownload.TabIndex = 0;
            this._btnDownload.Text = "だうんろーど";
            this._btnDownload.UseVisualStyleBackColor = false;
            this._btnDownload.Click += new System.EventHandler(this._btnDownload_Click);
            // 
            // _ucnSignageSchedule
            // 
            this._ucnSignageSchedule.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._ucnSignageSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucnSignageSchedule.Location = new System.Drawing.Point(0, 0);
            this._ucnSignageSchedule.Margin = new System.Windows.Forms.Padding(4);
            this._ucnSignageSchedule.Name = "_ucnSignageSchedule";
            this._ucnSignageSchedule.Size = new System.Drawing.Size(425, 334);
            this._ucnSignageSchedule.TabIndex = 0;
            // 
            // SignageScheduleDownloadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(11, 84, 121);
            this.ClientSize = new System.Drawing.Size(425, 383);
            this.Controls.Add(this._ucnSignageSchedule);
            this.Controls.Add(this._pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignageScheduleDownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "さいねーじだうんろーど";
            this._pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _pnlBackground;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnDownload;
        private BRIROREN.View.SignageScheduleTabView _ucnSignageSchedule;
    }
}

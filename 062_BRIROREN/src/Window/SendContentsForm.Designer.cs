namespace BRIROREN.Window
{
    partial class SendContentsForm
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
            this.Label_Separater = new System.Windows.Forms.Label();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnSendContents = new System.Windows.Forms.Button();
            this._ucnSendContentsView = new BRIROREN.View.SendContentsView();
            this.SuspendLayout();
            // 
            // Label_Separater
            // 
            this.Label_Separater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Separater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label_Separater.ForeColor = System.Drawing.Color.White;
            this.Label_Separater.Location = new System.Drawing.Point(12, 308);
            this.Label_Separater.Name = "Label_Separater";
            this.Label_Separater.Size = new System.Drawing.Size(1011, 1);
            this.Label_Separater.TabIndex = 26;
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
            this._btnClose.Location = new System.Drawing.Point(899, 325);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 23);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = false;
            // 
            // _btnSendContents
            // 
            this._btnSendContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendContents.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._btnSendContents.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnSendContents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSendContents.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSendContents.ForeColor = System.Drawing.Color.White;
            this._btnSendContents.Location = new System.Drawing.Point(773, 325);
            this._btnSendContents.Name = "_btnSendContents";
            this._btnSendContents.Size = new System.Drawing.Size(120, 23);
            this._btnSendContents.TabIndex = 1;
            this._btnSendContents.Text = "はいしん";
            this._btnSendContents.UseVisualStyleBackColor = false;
            this._btnSendContents.Click += new System.EventHandler(this._btnSendContents_Click);
            // 
            // _ucnSendContentsView
            // 
            this._ucnSendContentsView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ucnSendContentsView.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this._ucnSendContentsView.Location = new System.Drawing.Point(12, 14);
            this._ucnSendContentsView.Name = "_ucnSendContentsView";
            this._ucnSendContentsView.Size = new System.Drawing.Size(1007, 286);
            this._ucnSendContentsView.TabIndex = 27;
            // 
            // SendContentsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(1031, 360);
            this.Controls.Add(this._ucnSendContentsView);
            this.Controls.Add(this.Label_Separater);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnSendContents);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendContentsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "こんてんつはいしん";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label_Separater;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnSendContents;
        private BRIROREN.View.SendContentsView _ucnSendContentsView;
    }
}

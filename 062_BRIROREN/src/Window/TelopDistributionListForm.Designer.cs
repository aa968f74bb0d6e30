namespace BRIROREN.Window
{
    partial class TelopDistributionListForm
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._lblSeparator = new System.Windows.Forms.Label();
            this._btnTelopDistribution = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._ucntelopDistributionListView = new BRIROREN.View.TelopDistributionListView();
            this.SuspendLayout();
            // 
            // _lblSeparator
            // 
            this._lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator.Location = new System.Drawing.Point(5, 350);
            this._lblSeparator.Name = "_lblSeparator";
            this._lblSeparator.Size = new System.Drawing.Size(690, 1);
            this._lblSeparator.TabIndex = 1;
            // 
            // _btnTelopDistribution
            // 
            this._btnTelopDistribution.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnTelopDistribution.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnTelopDistribution.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnTelopDistribution.ForeColor = System.Drawing.Color.White;
            this._btnTelopDistribution.Location = new System.Drawing.Point(323, 362);
            this._btnTelopDistribution.Name = "_btnTelopDistribution";
            this._btnTelopDistribution.Size = new System.Drawing.Size(120, 28);
            this._btnTelopDistribution.TabIndex = 2;
            this._btnTelopDistribution.Text = "はいしん";
            this._btnTelopDistribution.UseVisualStyleBackColor = true;
            this._btnTelopDistribution.Click += new System.EventHandler(this._btnTelopDistribution_Click);
            // 
            // _btnClose
            // 
            this._btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnClose.ForeColor = System.Drawing.Color.White;
            this._btnClose.Location = new System.Drawing.Point(575, 362);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 28);
            this._btnClose.TabIndex = 3;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _btnSave
            // 
            this._btnSave.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this._btnSave.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSave.ForeColor = System.Drawing.Color.White;
            this._btnSave.Location = new System.Drawing.Point(449, 362);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(120, 28);
            this._btnSave.TabIndex = 4;
            this._btnSave.Text = "ほぞん";
            this._btnSave.UseVisualStyleBackColor = false;
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            // 
            // _ucntelopDistributionListView
            // 
            this._ucntelopDistributionListView.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._ucntelopDistributionListView.Location = new System.Drawing.Point(2, 0);
            this._ucntelopDistributionListView.Name = "_ucntelopDistributionListView";
            this._ucntelopDistributionListView.ScheduleIndex = 0;
            this._ucntelopDistributionListView.Size = new System.Drawing.Size(700, 350);
            this._ucntelopDistributionListView.TabIndex = 0;
            // 
            // TelopDistributionListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(704, 402);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnTelopDistribution);
            this.Controls.Add(this._lblSeparator);
            this.Controls.Add(this._ucntelopDistributionListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelopDistributionListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "てろっぷはいしん";
            this.Load += new System.EventHandler(this.TelopDistributionListForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private BRIROREN.View.TelopDistributionListView _ucntelopDistributionListView;
        private System.Windows.Forms.Label _lblSeparator;
        private System.Windows.Forms.Button _btnTelopDistribution;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnSave;
    }
}

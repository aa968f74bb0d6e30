namespace BRIROREN.Window
{
    partial class TelopDistributionForm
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
            this._btnTelopSetting = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._ucnTelopDistributionView = new BRIROREN.View.TelopDistributionView();
            this.SuspendLayout();
            // 
            // _lblSeparator
            // 
            this._lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._lblSeparator.Location = new System.Drawing.Point(5, 410);
            this._lblSeparator.Name = "_lblSeparator";
            this._lblSeparator.Size = new System.Drawing.Size(1300, 1);
            this._lblSeparator.TabIndex = 0;
            // 
            // _btnTelopSetting
            // 
            this._btnTelopSetting.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnTelopSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnTelopSetting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnTelopSetting.Location = new System.Drawing.Point(996, 420);
            this._btnTelopSetting.Name = "_btnTelopSetting";
            this._btnTelopSetting.Size = new System.Drawing.Size(120, 28);
            this._btnTelopSetting.TabIndex = 1;
            this._btnTelopSetting.Text = "せってい";
            this._btnTelopSetting.UseVisualStyleBackColor = true;
            this._btnTelopSetting.Click += new System.EventHandler(this._btnTelopSetting_Click);
            // 
            // _btnClose
            // 
            this._btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnClose.Location = new System.Drawing.Point(1140, 420);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 28);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _ucnTelopDistributionView
            // 
            this._ucnTelopDistributionView.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this._ucnTelopDistributionView.Location = new System.Drawing.Point(0, 5);
            this._ucnTelopDistributionView.Name = "_ucnTelopDistributionView";
            this._ucnTelopDistributionView.ScheduleIndex = 0;
            this._ucnTelopDistributionView.Size = new System.Drawing.Size(1260, 400);
            this._ucnTelopDistributionView.TabIndex = 3;
            // 
            // TelopDistributionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(1264, 462);
            this.Controls.Add(this._ucnTelopDistributionView);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnTelopSetting);
            this.Controls.Add(this._lblSeparator);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelopDistributionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TelopDistributionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TelopDistributionForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblSeparator;
        private System.Windows.Forms.Button _btnTelopSetting;
        private System.Windows.Forms.Button _btnClose;
        private BRIROREN.View.TelopDistributionView _ucnTelopDistributionView;
    }
}

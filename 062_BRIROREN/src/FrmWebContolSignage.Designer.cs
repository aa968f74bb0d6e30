namespace BRIROREN
{
    partial class FrmWebContolSignage
    {
        /// <summary>
        /// 必要なデザイナー変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
        /// デザイナー サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWebContolSignage));
            this.WebBrowser_ProjWebControl = new Privatra.Windows.Forms.WebBrowserEx();
            this.SuspendLayout();
            // 
            // WebBrowser_ProjWebControl
            // 
            this.WebBrowser_ProjWebControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser_ProjWebControl.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser_ProjWebControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser_ProjWebControl.Name = "WebBrowser_ProjWebControl";
            this.WebBrowser_ProjWebControl.Size = new System.Drawing.Size(1350, 730);
            this.WebBrowser_ProjWebControl.TabIndex = 0;
            // 
            // FrmWebContolSignage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.ClientSize = new System.Drawing.Size(1350, 730);
            this.Controls.Add(this.WebBrowser_ProjWebControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmWebContolSignage";
            this.Text = "FrmWebContolSignage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWebControlSignage_FormClosing);
            this.Load += new System.EventHandler(this.FrmWebControlSignage_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Privatra.Windows.Forms.WebBrowserEx WebBrowser_ProjWebControl;
    }
}

namespace BRIROREN.Window
{
    partial class NetworkTopologyForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxNetworkDiag = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNetworkDiag)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxNetworkDiag
            // 
            this.pbxNetworkDiag.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.pbxNetworkDiag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxNetworkDiag.Location = new System.Drawing.Point(0, 0);
            this.pbxNetworkDiag.Name = "pbxNetworkDiag";
            this.pbxNetworkDiag.Size = new System.Drawing.Size(1350, 729);
            this.pbxNetworkDiag.TabIndex = 1;
            this.pbxNetworkDiag.TabStop = false;
            // 
            // NetworkTopologyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1350, 729);
            this.Controls.Add(this.pbxNetworkDiag);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkTopologyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Network Configration Diagram";
            this.Load += new System.EventHandler(this.NetworkTopologyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxNetworkDiag)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbxNetworkDiag;
    }
}

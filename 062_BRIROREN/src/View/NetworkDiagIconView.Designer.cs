namespace BRIROREN.View
{
	partial class NetworkDiagIconView
    {
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private TALTEREL.Gui.Control.RoundPanel rndPanel;
        private System.Windows.Forms.PictureBox pbxIcon;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel pnlNetworkDiag;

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
            this.rndPanel = new TALTEREL.Gui.Control.RoundPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.pbxIcon = new System.Windows.Forms.PictureBox();
            this.pnlNetworkDiag = new System.Windows.Forms.Panel();
            this.rndPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // rndPanel
            // 
            this.rndPanel.ArcHeight = 15;
            this.rndPanel.ArcWidth = 15;
            this.rndPanel.BackColor = System.Drawing.Color.Transparent;
            this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.rndPanel.BackGroundKind = TALTEREL.Gui.Control.RoundPanel.BackgroundKind.Solid;
            this.rndPanel.BorderColor = System.Drawing.Color.Red;
            this.rndPanel.BorderWidth = 1;
            this.rndPanel.Controls.Add(this.lblName);
            this.rndPanel.Controls.Add(this.pbxIcon);
            this.rndPanel.GradEndColor = System.Drawing.Color.Black;
            this.rndPanel.GradStartColor = System.Drawing.Color.Silver;
            this.rndPanel.Location = new System.Drawing.Point(30, 5);
            this.rndPanel.Name = "rndPanel";
            this.rndPanel.Size = new System.Drawing.Size(140, 30);
            this.rndPanel.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(40, 5);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(80, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "test";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxIcon
            // 
            this.pbxIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbxIcon.BackgroundImage = global::BRIROREN.Properties.Resources.Pc_Router;
            this.pbxIcon.Location = new System.Drawing.Point(3, 3);
            this.pbxIcon.Name = "pbxIcon";
            this.pbxIcon.Size = new System.Drawing.Size(24, 24);
            this.pbxIcon.TabIndex = 0;
            this.pbxIcon.TabStop = false;
            // 
            // pnlNetworkDiag
            // 
            this.pnlNetworkDiag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNetworkDiag.Location = new System.Drawing.Point(0, 0);
            this.pnlNetworkDiag.Name = "pnlNetworkDiag";
            this.pnlNetworkDiag.Size = new System.Drawing.Size(170, 40);
            this.pnlNetworkDiag.TabIndex = 1;
            // 
            // NetworkDiagIconView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rndPanel);
            this.Controls.Add(this.pnlNetworkDiag);
            this.Name = "NetworkDiagIconView";
            this.Size = new System.Drawing.Size(170, 40);
            this.Load += new System.EventHandler(this.NetworkDiagIconView_Load);
            this.rndPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}

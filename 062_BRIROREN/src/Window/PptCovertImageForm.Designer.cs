namespace BRIROREN.Window
{
    partial class PptCovertImageForm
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
            this._lblSeparator = new System.Windows.Forms.Label();
            this._btnClose = new System.Windows.Forms.Button();
            this._ucnPptTransformView1 = new BRIROREN.View.PptTransformView();
            this.SuspendLayout();
            // 
            // _lblSeparator
            // 
            this._lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator.Location = new System.Drawing.Point(13, 270);
            this._lblSeparator.Name = "_lblSeparator";
            this._lblSeparator.Size = new System.Drawing.Size(660, 1);
            this._lblSeparator.TabIndex = 1;
            // 
            // _btnClose
            // 
            this._btnClose.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnClose.ForeColor = System.Drawing.Color.White;
            this._btnClose.Location = new System.Drawing.Point(528, 287);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 28);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "くろーず";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _ucnPptTransformView1
            // 
            this._ucnPptTransformView1.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this._ucnPptTransformView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._ucnPptTransformView1.Location = new System.Drawing.Point(0, 0);
            this._ucnPptTransformView1.Name = "_ucnPptTransformView1";
            this._ucnPptTransformView1.Size = new System.Drawing.Size(680, 270);
            this._ucnPptTransformView1.TabIndex = 0;
            this._ucnPptTransformView1.Load += new System.EventHandler(this._ucnPptTransformView1_Load);
            // 
            // PptCovertImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(680, 327);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._lblSeparator);
            this.Controls.Add(this._ucnPptTransformView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PptCovertImageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "こんてんつはいしん";
            this.ResumeLayout(false);
        }

        private BRIROREN.View.PptTransformView _ucnPptTransformView1;
        private System.Windows.Forms.Label _lblSeparator;
        private System.Windows.Forms.Button _btnClose;
    }
}

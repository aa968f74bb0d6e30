namespace BRIROREN.Window
{
    partial class FirmUpdateControlForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナにより生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeperator = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.ucnFirmUpdateControlList = new BRIROREN.View.FirmUpdateControlView();
            this.SuspendLayout();
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeperator.Location = new System.Drawing.Point(10, 500);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(778, 1);
            this.lblSeperator.TabIndex = 1;
            this.lblSeperator.Text = "label1";
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(610, 513);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(178, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "じっこう";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ucnFirmUpdateControlList
            // 
            this.ucnFirmUpdateControlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ucnFirmUpdateControlList.ForeColor = System.Drawing.Color.White;
            this.ucnFirmUpdateControlList.Location = new System.Drawing.Point(0, 0);
            this.ucnFirmUpdateControlList.Margin = new System.Windows.Forms.Padding(4);
            this.ucnFirmUpdateControlList.Name = "ucnFirmUpdateControlList";
            this.ucnFirmUpdateControlList.Size = new System.Drawing.Size(800, 500);
            this.ucnFirmUpdateControlList.TabIndex = 3;
            // 
            // FirmUpdateControlForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(802, 553);
            this.Controls.Add(this.ucnFirmUpdateControlList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSeperator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmUpdateControlForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ふぁーむあっぷでーと";
            this.Load += new System.EventHandler(this.FirmUpdateControlForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.Button btnOK;
        private View.FirmUpdateControlView ucnFirmUpdateControlList;
    }
}

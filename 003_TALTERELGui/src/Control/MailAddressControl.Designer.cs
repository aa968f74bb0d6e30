namespace TALTEREL.Gui.Control
{
    partial class MailAddressControl
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._txtMailAddress = new System.Windows.Forms.TextBox();
            this._chkMailAddress = new CustomDisableCheckBox(this.components);
            this.SuspendLayout();
            // 
            // _txtMailAddress
            // 
            this._txtMailAddress.Enabled = false;
            this._txtMailAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._txtMailAddress.Location = new System.Drawing.Point(180, 1);
            this._txtMailAddress.Name = "_txtMailAddress";
            this._txtMailAddress.Size = new System.Drawing.Size(261, 19);
            this._txtMailAddress.TabIndex = 1;
            this._txtMailAddress.TextChanged += new System.EventHandler(this._txtMailAddress_TextChanged);
            // 
            // _chkMailAddress
            // 
            this._chkMailAddress.Location = new System.Drawing.Point(3, 1);
            this._chkMailAddress.Name = "_chkMailAddress";
            this._chkMailAddress.Size = new System.Drawing.Size(171, 20);
            this._chkMailAddress.TabIndex = 0;
            this._chkMailAddress.Text = "めーるあどれす";
            this._chkMailAddress.UseVisualStyleBackColor = true;
            this._chkMailAddress.CheckedChanged += new System.EventHandler(this._chkMailAddress_CheckedChanged);
            // 
            // MailAddressControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._txtMailAddress);
            this.Controls.Add(this._chkMailAddress);
            this.Name = "MailAddressControl";
            this.Size = new System.Drawing.Size(444, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox _txtMailAddress;
        private CustomDisableCheckBox _chkMailAddress;
    }
}

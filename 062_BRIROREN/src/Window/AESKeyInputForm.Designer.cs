namespace BRIROREN.Window
{
    partial class AESKeyInputForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this._lblSeparater = new System.Windows.Forms.Label();
            this._btnAESKeyInputOK = new System.Windows.Forms.Button();
            this._ucnAESKeyInputView = new BRIROREN.View.AESKeyInputView();
            this.SuspendLayout();
            // 
            // _lblSeparater
            // 
            this._lblSeparater.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblSeparater.Location = new System.Drawing.Point(2, 173);
            this._lblSeparater.Name = "_lblSeparater";
            this._lblSeparater.Size = new System.Drawing.Size(496, 1);
            this._lblSeparater.TabIndex = 1;
            this._lblSeparater.Text = "label1";
            // 
            // _btnAESKeyInputOK
            // 
            this._btnAESKeyInputOK.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnAESKeyInputOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnAESKeyInputOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnAESKeyInputOK.ForeColor = System.Drawing.Color.White;
            this._btnAESKeyInputOK.Location = new System.Drawing.Point(333, 193);
            this._btnAESKeyInputOK.Name = "_btnAESKeyInputOK";
            this._btnAESKeyInputOK.Size = new System.Drawing.Size(120, 28);
            this._btnAESKeyInputOK.TabIndex = 2;
            this._btnAESKeyInputOK.Text = "OK";
            this._btnAESKeyInputOK.UseVisualStyleBackColor = true;
            this._btnAESKeyInputOK.Click += new System.EventHandler(this._btnAESKeyInputOK_Click);
            // 
            // _ucnAESKeyInputView
            // 
            this._ucnAESKeyInputView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._ucnAESKeyInputView.Location = new System.Drawing.Point(2, 2);
            this._ucnAESKeyInputView.Name = "_ucnAESKeyInputView";
            this._ucnAESKeyInputView.Size = new System.Drawing.Size(496, 170);
            this._ucnAESKeyInputView.TabIndex = 3;
            // 
            // AESKeyInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(498, 233);
            this.Controls.Add(this._ucnAESKeyInputView);
            this.Controls.Add(this._btnAESKeyInputOK);
            this.Controls.Add(this._lblSeparater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AESKeyInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AESきーにゅうりょく";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AESKeyInputForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblSeparater;
        private System.Windows.Forms.Button _btnAESKeyInputOK;
        private BRIROREN.View.AESKeyInputView _ucnAESKeyInputView;
    }
}

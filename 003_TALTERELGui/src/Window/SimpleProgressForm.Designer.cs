namespace TALTEREL.Gui.Window
{
    partial class SimpleProgressForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._prgProgress = new System.Windows.Forms.ProgressBar();
            this._lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _prgProgress
            // 
            this._prgProgress.Location = new System.Drawing.Point(23, 42);
            this._prgProgress.Name = "_prgProgress";
            this._prgProgress.Size = new System.Drawing.Size(400, 23);
            this._prgProgress.TabIndex = 0;
            // 
            // _lblMessage
            // 
            this._lblMessage.ForeColor = System.Drawing.Color.White;
            this._lblMessage.Location = new System.Drawing.Point(21, 18);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(402, 19);
            this._lblMessage.TabIndex = 0;
            this._lblMessage.Text = "しんちょくじょうきょうのめっせーじ";
            this._lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SimpleProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.ClientSize = new System.Drawing.Size(444, 88);
            this.ControlBox = false;
            this.Controls.Add(this._lblMessage);
            this.Controls.Add(this._prgProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ぷろぐれうばーがめんのたいとる";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SimpleProgressForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar _prgProgress;
        protected System.Windows.Forms.Label _lblMessage;
    }
}

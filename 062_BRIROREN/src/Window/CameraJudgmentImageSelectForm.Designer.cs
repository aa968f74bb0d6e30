namespace BRIROREN.Window
{
    partial class CameraJudgmentImageSelectForm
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblMessageSelect = new System.Windows.Forms.Label();
            this.rbtnMoveYes = new System.Windows.Forms.RadioButton();
            this.rbtnMoveNo = new System.Windows.Forms.RadioButton();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(26, 29);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(429, 66);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMessageSelect
            // 
            this.lblMessageSelect.ForeColor = System.Drawing.Color.White;
            this.lblMessageSelect.Location = new System.Drawing.Point(26, 114);
            this.lblMessageSelect.Name = "lblMessageSelect";
            this.lblMessageSelect.Size = new System.Drawing.Size(429, 21);
            this.lblMessageSelect.TabIndex = 3;
            this.lblMessageSelect.Text = "label1";
            this.lblMessageSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbtnMoveYes
            // 
            this.rbtnMoveYes.AutoSize = true;
            this.rbtnMoveYes.Checked = true;
            this.rbtnMoveYes.ForeColor = System.Drawing.Color.White;
            this.rbtnMoveYes.Location = new System.Drawing.Point(276, 138);
            this.rbtnMoveYes.Name = "rbtnMoveYes";
            this.rbtnMoveYes.Size = new System.Drawing.Size(44, 17);
            this.rbtnMoveYes.TabIndex = 4;
            this.rbtnMoveYes.TabStop = true;
            this.rbtnMoveYes.Text = "あり";
            this.rbtnMoveYes.UseVisualStyleBackColor = true;
            // 
            // rbtnMoveNo
            // 
            this.rbtnMoveNo.AutoSize = true;
            this.rbtnMoveNo.ForeColor = System.Drawing.Color.White;
            this.rbtnMoveNo.Location = new System.Drawing.Point(371, 138);
            this.rbtnMoveNo.Name = "rbtnMoveNo";
            this.rbtnMoveNo.Size = new System.Drawing.Size(45, 17);
            this.rbtnMoveNo.TabIndex = 5;
            this.rbtnMoveNo.Text = "なし";
            this.rbtnMoveNo.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            this.btnStart.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(276, 176);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(84, 28);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "すたーと";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(371, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "きゃんせる";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CameraJudgmentImageSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ClientSize = new System.Drawing.Size(494, 216);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.rbtnMoveNo);
            this.Controls.Add(this.rbtnMoveYes);
            this.Controls.Add(this.lblMessageSelect);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraJudgmentImageSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CameraJudgmentImageSelectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblMessageSelect;
        private System.Windows.Forms.RadioButton rbtnMoveYes;
        private System.Windows.Forms.RadioButton rbtnMoveNo;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnCancel;
    }
}

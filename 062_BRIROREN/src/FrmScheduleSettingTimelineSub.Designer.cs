namespace BRIROREN
{
    partial class FrmScheduleSettingTimelineSub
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
            this.lstboxSchedule = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstboxSchedule
            // 
            this.lstboxSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lstboxSchedule.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstboxSchedule.ForeColor = System.Drawing.Color.White;
            this.lstboxSchedule.FormattingEnabled = true;
            this.lstboxSchedule.Location = new System.Drawing.Point(5, 5);
            this.lstboxSchedule.Name = "lstboxSchedule";
            this.lstboxSchedule.Size = new System.Drawing.Size(250, 195);
            this.lstboxSchedule.TabIndex = 0;
            this.lstboxSchedule.SelectedIndexChanged += new System.EventHandler(this.lstboxSchedule_SelectedIndexChanged);
            this.lstboxSchedule.MouseLeave += new System.EventHandler(this.lstboxSchedule_MouseLeave);
            // 
            // FrmScheduleSettingTimelineSub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(264, 211);
            this.ControlBox = false;
            this.Controls.Add(this.lstboxSchedule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScheduleSettingTimelineSub";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmScheduleSettingTimelineSub_Load);
            this.MouseLeave += new System.EventHandler(this.FrmScheduleSettingTimelineSub_MouseLeave);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lstboxSchedule;
    }
}

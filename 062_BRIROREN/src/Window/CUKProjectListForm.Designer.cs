namespace BRIROREN.Window
{
    partial class CUKProjectListForm
    {
        /// <summary>必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeparater = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.ucnCUKProjectListView = new BRIROREN.View.CUKProjectListView();
            this.btnMisalignment = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSeparater
            // 
            this.lblSeparater.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparater.Location = new System.Drawing.Point(8, 345);
            this.lblSeparater.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSeparater.Name = "lblSeparater";
            this.lblSeparater.Size = new System.Drawing.Size(728, 1);
            this.lblSeparater.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(557, 360);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(178, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "じっこう";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ucnCUKProjectListView
            // 
            this.ucnCUKProjectListView.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ucnCUKProjectListView.Location = new System.Drawing.Point(1, 1);
            this.ucnCUKProjectListView.Margin = new System.Windows.Forms.Padding(4);
            this.ucnCUKProjectListView.Name = "ucnCUKProjectListView";
            this.ucnCUKProjectListView.Size = new System.Drawing.Size(740, 340);
            this.ucnCUKProjectListView.TabIndex = 4;
            // 
            // btnMisalignment
            // 
            this.btnMisalignment.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.btnMisalignment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMisalignment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMisalignment.ForeColor = System.Drawing.Color.White;
            this.btnMisalignment.Location = new System.Drawing.Point(372, 360);
            this.btnMisalignment.Name = "btnMisalignment";
            this.btnMisalignment.Size = new System.Drawing.Size(178, 28);
            this.btnMisalignment.TabIndex = 5;
            this.btnMisalignment.Text = "ずれ検出";
            this.btnMisalignment.UseVisualStyleBackColor = true;
            this.btnMisalignment.Click += new System.EventHandler(this.btnMisalignment_Click);
            // 
            // CUKProjectListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(744, 401);
            this.Controls.Add(this.btnMisalignment);
            this.Controls.Add(this.ucnCUKProjectListView);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSeparater);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CUKProjectListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CUKぷろじぇくとりすと";
            this.Load += new System.EventHandler(this.CUKProjectListForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblSeparater;
        private System.Windows.Forms.Button btnOK;
        private BRIROREN.View.CUKProjectListView ucnCUKProjectListView;
        private System.Windows.Forms.Button btnMisalignment;
    }
}

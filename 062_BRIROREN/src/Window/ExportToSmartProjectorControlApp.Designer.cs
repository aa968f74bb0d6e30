namespace BRIROREN.Window
{
    partial class ExportToSmartProjectorControlApp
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToSmartProjectorControlApp));
            this.ImageList_TreeView = new System.Windows.Forms.ImageList(this.components);
            this.ExportButton = new System.Windows.Forms.Button();
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.AmountCaptionLabel = new System.Windows.Forms.Label();
            this.AmountLabel = new System.Windows.Forms.Label();
            this.TreeViewPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ImageList_TreeView
            // 
            this.ImageList_TreeView.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.ImageList_TreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList_TreeView.Images.SetKeyName(0, "Group_Root.png");
            this.ImageList_TreeView.Images.SetKeyName(1, "Group.png");
            this.ImageList_TreeView.Images.SetKeyName(2, "Keyword_Root.png");
            this.ImageList_TreeView.Images.SetKeyName(3, "Keyword.png");
            this.ImageList_TreeView.Images.SetKeyName(4, "Projector.png");
            this.ImageList_TreeView.Images.SetKeyName(5, "Group_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(6, "Group_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(7, "Projector_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(8, "Projector_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(9, "BrightnessControl_Root.png");
            this.ImageList_TreeView.Images.SetKeyName(10, "BrightnessControl.png");
            this.ImageList_TreeView.Images.SetKeyName(11, "BrightnessControl_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(12, "BrightnessControl_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(13, "Schedule.png");
            this.ImageList_TreeView.Images.SetKeyName(14, "Schedule_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(15, "Schedule_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(16, "InfoLite.png");
            this.ImageList_TreeView.Images.SetKeyName(17, "InfoLite_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(18, "InfoLite_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(19, "FlatPanel.png");
            this.ImageList_TreeView.Images.SetKeyName(20, "FlatPanel_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(21, "FlatPanel_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(22, "FlatPanel_Projector.png");
            this.ImageList_TreeView.Images.SetKeyName(23, "FlatPanel_Projector_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(24, "FlatPanel_Projector_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(25, "Projector_Information.png");
            this.ImageList_TreeView.Images.SetKeyName(26, "FlatPanel_Information.png");
            this.ImageList_TreeView.Images.SetKeyName(27, "InfoLite_Information.png");
            this.ImageList_TreeView.Images.SetKeyName(28, "Group_Information.png");
            this.ImageList_TreeView.Images.SetKeyName(29, "FlatPanel_Projector_Information.png");
            this.ImageList_TreeView.Images.SetKeyName(30, "Camera.png");
            this.ImageList_TreeView.Images.SetKeyName(31, "Camera_Dio.png");
            this.ImageList_TreeView.Images.SetKeyName(32, "DigitalLink.png");
            this.ImageList_TreeView.Images.SetKeyName(33, "Camera2.png");
            this.ImageList_TreeView.Images.SetKeyName(34, "Camera2_Warning.png");
            this.ImageList_TreeView.Images.SetKeyName(35, "Camera2_Error.png");
            this.ImageList_TreeView.Images.SetKeyName(36, "Camara2_Dio.png");
            this.ImageList_TreeView.Images.SetKeyName(37, "Camara2_View.png");
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ExportButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ExportButton.ForeColor = System.Drawing.Color.White;
            this.ExportButton.Image = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this.ExportButton.Location = new System.Drawing.Point(116, 394);
            this.ExportButton.Margin = new System.Windows.Forms.Padding(2);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(178, 28);
            this.ExportButton.TabIndex = 4;
            this.ExportButton.Text = "Export";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.OutlineButton;
            this.CaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.CaptionLabel.AutoSize = true;
            this.CaptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CaptionLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CaptionLabel.ForeColor = System.Drawing.SystemColors.Control;
            this.CaptionLabel.Location = new System.Drawing.Point(11, 20);
            this.CaptionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CaptionLabel.Size = new System.Drawing.Size(472, 20);
            this.CaptionLabel.TabIndex = 5;
            this.CaptionLabel.Text = "Please choose projectors you would like to export";
            // 
            // AmountCaptionLabel
            // 
            this.AmountCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AmountCaptionLabel.AutoSize = true;
            this.AmountCaptionLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AmountCaptionLabel.ForeColor = System.Drawing.Color.White;
            this.AmountCaptionLabel.Location = new System.Drawing.Point(27, 349);
            this.AmountCaptionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.AmountCaptionLabel.Name = "AmountCaptionLabel";
            this.AmountCaptionLabel.Size = new System.Drawing.Size(233, 18);
            this.AmountCaptionLabel.TabIndex = 6;
            this.AmountCaptionLabel.Text = "Number of selected projectors";
            // 
            // AmountLabel
            // 
            this.AmountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AmountLabel.AutoSize = true;
            this.AmountLabel.BackColor = System.Drawing.Color.DarkGreen;
            this.AmountLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AmountLabel.ForeColor = System.Drawing.Color.White;
            this.AmountLabel.Location = new System.Drawing.Point(274, 349);
            this.AmountLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.AmountLabel.Name = "AmountLabel";
            this.AmountLabel.Size = new System.Drawing.Size(54, 18);
            this.AmountLabel.TabIndex = 7;
            this.AmountLabel.Text = "0 / 64";
            this.AmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TreeViewPanel
            // 
            this.TreeViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeViewPanel.Location = new System.Drawing.Point(30, 60);
            this.TreeViewPanel.Margin = new System.Windows.Forms.Padding(2);
            this.TreeViewPanel.Name = "TreeViewPanel";
            this.TreeViewPanel.Size = new System.Drawing.Size(370, 270);
            this.TreeViewPanel.TabIndex = 0;
            // 
            // ExportToSmartProjectorControlApp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(437, 443);
            this.Controls.Add(this.AmountLabel);
            this.Controls.Add(this.AmountCaptionLabel);
            this.Controls.Add(this.TreeViewPanel);
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.ExportButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToSmartProjectorControlApp";
            this.ShowIcon = false;
            this.Text = "Export to Smart Projector Control App";
            this.ResizeBegin += new System.EventHandler(this.ExportToSmartProjectorControlApp_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.ExportToSmartProjectorControlApp_ResizeEnd);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList ImageList_TreeView;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.Label CaptionLabel;
        private System.Windows.Forms.Label AmountCaptionLabel;
        private System.Windows.Forms.Label AmountLabel;
        private System.Windows.Forms.Panel TreeViewPanel;
    }
}

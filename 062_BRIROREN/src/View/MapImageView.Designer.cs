namespace BRIROREN.View
{
    partial class MapImageView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkDeviceSelect = new System.Windows.Forms.CheckBox();
            this.pbxDeviceStatus = new System.Windows.Forms.PictureBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.pbxDeviceSchedule = new System.Windows.Forms.PictureBox();
            this.pbxIconInfo = new System.Windows.Forms.PictureBox();
            this.pbxActiveBottom = new System.Windows.Forms.PictureBox();
            this.pbxActiveTop = new System.Windows.Forms.PictureBox();
            this.pbxActiveLeft = new System.Windows.Forms.PictureBox();
            this.pbxActiveRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIconInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).BeginInit();
            this.SuspendLayout();
            // 
            // chkDeviceSelect
            // 
            this.chkDeviceSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDeviceSelect.Checked = true;
            this.chkDeviceSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeviceSelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDeviceSelect.Location = new System.Drawing.Point(2, 2);
            this.chkDeviceSelect.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkDeviceSelect.Name = "chkDeviceSelect";
            this.chkDeviceSelect.Size = new System.Drawing.Size(15, 15);
            this.chkDeviceSelect.TabIndex = 0;
            this.chkDeviceSelect.UseVisualStyleBackColor = true;
            this.chkDeviceSelect.CheckedChanged += new System.EventHandler(this.chkDeviceSelect_CheckedChanged);
            // 
            // pbxDeviceStatus
            // 
            this.pbxDeviceStatus.Image = Properties.Resources.MapStatusBase;
            this.pbxDeviceStatus.Location = new System.Drawing.Point(71, 8);
            this.pbxDeviceStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbxDeviceStatus.Name = "pbxDeviceStatus";
            this.pbxDeviceStatus.Size = new System.Drawing.Size(24, 27);
            this.pbxDeviceStatus.TabIndex = 2;
            this.pbxDeviceStatus.TabStop = false;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoEllipsis = true;
            this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceName.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDeviceName.Location = new System.Drawing.Point(0, 37);
            this.lblDeviceName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(100, 13);
            this.lblDeviceName.TabIndex = 3;
            this.lblDeviceName.Text = "Name";
            this.lblDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxDeviceSchedule
            // 
            this.pbxDeviceSchedule.BackgroundImage = Properties.Resources.Schedule;
            this.pbxDeviceSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxDeviceSchedule.Location = new System.Drawing.Point(20, 0);
            this.pbxDeviceSchedule.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbxDeviceSchedule.Name = "pbxDeviceSchedule";
            this.pbxDeviceSchedule.Size = new System.Drawing.Size(16, 16);
            this.pbxDeviceSchedule.TabIndex = 4;
            this.pbxDeviceSchedule.TabStop = false;
            // 
            // pbxIconInfo
            // 
            this.pbxIconInfo.Location = new System.Drawing.Point(42, 4);
            this.pbxIconInfo.Name = "pbxIconInfo";
            this.pbxIconInfo.Size = new System.Drawing.Size(24, 24);
            this.pbxIconInfo.TabIndex = 5;
            this.pbxIconInfo.TabStop = false;
            // 
            // pbxActiveBottom
            // 
            this.pbxActiveBottom.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.pbxActiveBottom.Location = new System.Drawing.Point(2, 18);
            this.pbxActiveBottom.Name = "pbxActiveBottom";
            this.pbxActiveBottom.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveBottom.TabIndex = 6;
            this.pbxActiveBottom.TabStop = false;
            this.pbxActiveBottom.Visible = false;
            // 
            // pbxActiveTop
            // 
            this.pbxActiveTop.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.pbxActiveTop.Location = new System.Drawing.Point(18, 18);
            this.pbxActiveTop.Name = "pbxActiveTop";
            this.pbxActiveTop.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveTop.TabIndex = 7;
            this.pbxActiveTop.TabStop = false;
            // 
            // pbxActiveLeft
            // 
            this.pbxActiveLeft.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.pbxActiveLeft.Location = new System.Drawing.Point(2, 30);
            this.pbxActiveLeft.Name = "pbxActiveLeft";
            this.pbxActiveLeft.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveLeft.TabIndex = 8;
            this.pbxActiveLeft.TabStop = false;
            // 
            // pbxActiveRight
            // 
            this.pbxActiveRight.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.pbxActiveRight.Location = new System.Drawing.Point(18, 30);
            this.pbxActiveRight.Name = "pbxActiveRight";
            this.pbxActiveRight.Size = new System.Drawing.Size(10, 10);
            this.pbxActiveRight.TabIndex = 9;
            this.pbxActiveRight.TabStop = false;
            // 
            // MapImageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Properties.Resources.Projector_map;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.pbxActiveRight);
            this.Controls.Add(this.pbxActiveLeft);
            this.Controls.Add(this.pbxActiveTop);
            this.Controls.Add(this.pbxActiveBottom);
            this.Controls.Add(this.pbxIconInfo);
            this.Controls.Add(this.pbxDeviceSchedule);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.pbxDeviceStatus);
            this.Controls.Add(this.chkDeviceSelect);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MapImageView";
            this.Size = new System.Drawing.Size(100, 50);
            this.Load += new System.EventHandler(this.MapImageView_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MapImageView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MapImageView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MapImageView_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDeviceSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIconInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveRight)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkDeviceSelect;
        private System.Windows.Forms.PictureBox pbxDeviceStatus;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.PictureBox pbxDeviceSchedule;
        private System.Windows.Forms.PictureBox pbxIconInfo;
        private System.Windows.Forms.PictureBox pbxActiveBottom;
        private System.Windows.Forms.PictureBox pbxActiveTop;
        private System.Windows.Forms.PictureBox pbxActiveLeft;
        private System.Windows.Forms.PictureBox pbxActiveRight;
    }
}

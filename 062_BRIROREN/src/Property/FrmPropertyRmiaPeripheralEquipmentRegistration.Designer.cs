namespace BRIROREN.Property
{
    partial class FrmPropertyRmiaPeripheralEquipmentRegistration
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Close = new System.Windows.Forms.Button();
            this.gbxRmiaPeripheralInfo = new BRIROREN.Controls.ColoredBorderPanel();
            this.gbxRmiaPeripheral = new BRIROREN.Controls.ColoredBorderPanel();
            this.rbtComputer = new System.Windows.Forms.RadioButton();
            this.rbtLed = new System.Windows.Forms.RadioButton();
            this.rbtCamera = new System.Windows.Forms.RadioButton();
            this.lblName = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.tbx_Memo = new System.Windows.Forms.TextBox();
            this.lbl_Memo = new System.Windows.Forms.Label();
            this.lblPeri_IPAddress = new System.Windows.Forms.Label();
            this.lblCam_P3 = new System.Windows.Forms.Label();
            this.lblCam_P2 = new System.Windows.Forms.Label();
            this.lblCam_P1 = new System.Windows.Forms.Label();
            this.tbxPeri_IP4 = new System.Windows.Forms.TextBox();
            this.tbxPeri_IP3 = new System.Windows.Forms.TextBox();
            this.tbxPeri_IP2 = new System.Windows.Forms.TextBox();
            this.tbxPeri_IP1 = new System.Windows.Forms.TextBox();
            this.gbxRmiaPeripheralInfo.SuspendLayout();
            this.gbxRmiaPeripheral.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Close.ForeColor = System.Drawing.Color.White;
            this.btn_Close.Location = new System.Drawing.Point(241, 410);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(120, 28);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "閉じる";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // gbxRmiaPeripheralInfo
            // 
            this.gbxRmiaPeripheralInfo.BorderColor = System.Drawing.Color.FromArgb(201, 174, 11);
            this.gbxRmiaPeripheralInfo.BorderVisible = true;
            this.gbxRmiaPeripheralInfo.Controls.Add(this.gbxRmiaPeripheral);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lblName);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbxName);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.btnRegist);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbx_Memo);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lbl_Memo);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lblPeri_IPAddress);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lblCam_P3);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lblCam_P2);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.lblCam_P1);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbxPeri_IP4);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbxPeri_IP3);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbxPeri_IP2);
            this.gbxRmiaPeripheralInfo.Controls.Add(this.tbxPeri_IP1);
            this.gbxRmiaPeripheralInfo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxRmiaPeripheralInfo.ForeColor = System.Drawing.Color.White;
            this.gbxRmiaPeripheralInfo.Location = new System.Drawing.Point(24, 12);
            this.gbxRmiaPeripheralInfo.Name = "gbxRmiaPeripheralInfo";
            this.gbxRmiaPeripheralInfo.Size = new System.Drawing.Size(365, 382);
            this.gbxRmiaPeripheralInfo.TabIndex = 0;
            this.gbxRmiaPeripheralInfo.Text = "周辺機器設定";
            // 
            // gbxRmiaPeripheral
            // 
            this.gbxRmiaPeripheral.BorderColor = System.Drawing.Color.White;
            this.gbxRmiaPeripheral.BorderVisible = true;
            this.gbxRmiaPeripheral.Controls.Add(this.rbtComputer);
            this.gbxRmiaPeripheral.Controls.Add(this.rbtLed);
            this.gbxRmiaPeripheral.Controls.Add(this.rbtCamera);
            this.gbxRmiaPeripheral.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxRmiaPeripheral.Location = new System.Drawing.Point(37, 73);
            this.gbxRmiaPeripheral.Name = "gbxRmiaPeripheral";
            this.gbxRmiaPeripheral.Size = new System.Drawing.Size(300, 108);
            this.gbxRmiaPeripheral.TabIndex = 30;
            this.gbxRmiaPeripheral.Text = "カテゴリー";
            // 
            // rbtComputer
            // 
            this.rbtComputer.AutoSize = true;
            this.rbtComputer.Location = new System.Drawing.Point(37, 78);
            this.rbtComputer.Name = "rbtComputer";
            this.rbtComputer.Size = new System.Drawing.Size(104, 21);
            this.rbtComputer.TabIndex = 2;
            this.rbtComputer.TabStop = true;
            this.rbtComputer.Text = "コンピュータ";
            this.rbtComputer.UseVisualStyleBackColor = true;
            this.rbtComputer.CheckedChanged += new System.EventHandler(this.rbtCategory_Chenged);
            // 
            // rbtLed
            // 
            this.rbtLed.AutoSize = true;
            this.rbtLed.Location = new System.Drawing.Point(37, 51);
            this.rbtLed.Name = "rbtLed";
            this.rbtLed.Size = new System.Drawing.Size(134, 21);
            this.rbtLed.TabIndex = 2;
            this.rbtLed.TabStop = true;
            this.rbtLed.Text = "LEDコントローラ";
            this.rbtLed.UseVisualStyleBackColor = true;
            this.rbtLed.CheckedChanged += new System.EventHandler(this.rbtCategory_Chenged);
            // 
            // rbtCamera
            // 
            this.rbtCamera.AutoSize = true;
            this.rbtCamera.Location = new System.Drawing.Point(37, 24);
            this.rbtCamera.Name = "rbtCamera";
            this.rbtCamera.Size = new System.Drawing.Size(65, 21);
            this.rbtCamera.TabIndex = 2;
            this.rbtCamera.TabStop = true;
            this.rbtCamera.Text = "カメラ";
            this.rbtCamera.UseVisualStyleBackColor = true;
            this.rbtCamera.CheckedChanged += new System.EventHandler(this.rbtCategory_Chenged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(37, 192);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(48, 17);
            this.lblName.TabIndex = 29;
            this.lblName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(37, 210);
            this.tbxName.MaxLength = 128;
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(300, 24);
            this.tbxName.TabIndex = 18;
            // 
            // btnRegist
            // 
            this.btnRegist.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnRegist.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRegist.Location = new System.Drawing.Point(217, 340);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(120, 28);
            this.btnRegist.TabIndex = 20;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // tbx_Memo
            // 
            this.tbx_Memo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.tbx_Memo.Location = new System.Drawing.Point(37, 256);
            this.tbx_Memo.MaxLength = 512;
            this.tbx_Memo.Multiline = true;
            this.tbx_Memo.Name = "tbx_Memo";
            this.tbx_Memo.Size = new System.Drawing.Size(300, 73);
            this.tbx_Memo.TabIndex = 19;
            // 
            // lbl_Memo
            // 
            this.lbl_Memo.AutoSize = true;
            this.lbl_Memo.Location = new System.Drawing.Point(38, 240);
            this.lbl_Memo.Name = "lbl_Memo";
            this.lbl_Memo.Size = new System.Drawing.Size(33, 17);
            this.lbl_Memo.TabIndex = 24;
            this.lbl_Memo.Text = "メモ";
            // 
            // lblPeri_IPAddress
            // 
            this.lblPeri_IPAddress.AutoSize = true;
            this.lblPeri_IPAddress.Location = new System.Drawing.Point(35, 25);
            this.lblPeri_IPAddress.Name = "lblPeri_IPAddress";
            this.lblPeri_IPAddress.Size = new System.Drawing.Size(80, 17);
            this.lblPeri_IPAddress.TabIndex = 19;
            this.lblPeri_IPAddress.Text = "IPAddress";
            // 
            // lblCam_P3
            // 
            this.lblCam_P3.AutoSize = true;
            this.lblCam_P3.Location = new System.Drawing.Point(157, 51);
            this.lblCam_P3.Name = "lblCam_P3";
            this.lblCam_P3.Size = new System.Drawing.Size(11, 17);
            this.lblCam_P3.TabIndex = 18;
            this.lblCam_P3.Text = ".";
            // 
            // lblCam_P2
            // 
            this.lblCam_P2.AutoSize = true;
            this.lblCam_P2.Location = new System.Drawing.Point(115, 51);
            this.lblCam_P2.Name = "lblCam_P2";
            this.lblCam_P2.Size = new System.Drawing.Size(11, 17);
            this.lblCam_P2.TabIndex = 17;
            this.lblCam_P2.Text = ".";
            // 
            // lblCam_P1
            // 
            this.lblCam_P1.AutoSize = true;
            this.lblCam_P1.Location = new System.Drawing.Point(71, 51);
            this.lblCam_P1.Name = "lblCam_P1";
            this.lblCam_P1.Size = new System.Drawing.Size(11, 17);
            this.lblCam_P1.TabIndex = 16;
            this.lblCam_P1.Text = ".";
            // 
            // tbxPeri_IP4
            // 
            this.tbxPeri_IP4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxPeri_IP4.Location = new System.Drawing.Point(167, 40);
            this.tbxPeri_IP4.MaxLength = 3;
            this.tbxPeri_IP4.Name = "tbxPeri_IP4";
            this.tbxPeri_IP4.Size = new System.Drawing.Size(30, 26);
            this.tbxPeri_IP4.TabIndex = 15;
            this.tbxPeri_IP4.TextChanged += new System.EventHandler(this.tbxCam_IP4_TextChanged);
            // 
            // tbxPeri_IP3
            // 
            this.tbxPeri_IP3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxPeri_IP3.Location = new System.Drawing.Point(125, 40);
            this.tbxPeri_IP3.MaxLength = 4;
            this.tbxPeri_IP3.Name = "tbxPeri_IP3";
            this.tbxPeri_IP3.Size = new System.Drawing.Size(30, 26);
            this.tbxPeri_IP3.TabIndex = 14;
            this.tbxPeri_IP3.TextChanged += new System.EventHandler(this.tbxCam_IP3_TextChanged);
            // 
            // tbxPeri_IP2
            // 
            this.tbxPeri_IP2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxPeri_IP2.Location = new System.Drawing.Point(81, 40);
            this.tbxPeri_IP2.MaxLength = 4;
            this.tbxPeri_IP2.Name = "tbxPeri_IP2";
            this.tbxPeri_IP2.Size = new System.Drawing.Size(30, 26);
            this.tbxPeri_IP2.TabIndex = 13;
            this.tbxPeri_IP2.TextChanged += new System.EventHandler(this.tbxCam_IP2_TextChanged);
            // 
            // tbxPeri_IP1
            // 
            this.tbxPeri_IP1.BackColor = System.Drawing.Color.White;
            this.tbxPeri_IP1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxPeri_IP1.Location = new System.Drawing.Point(37, 40);
            this.tbxPeri_IP1.MaxLength = 4;
            this.tbxPeri_IP1.Name = "tbxPeri_IP1";
            this.tbxPeri_IP1.Size = new System.Drawing.Size(30, 26);
            this.tbxPeri_IP1.TabIndex = 12;
            this.tbxPeri_IP1.TextChanged += new System.EventHandler(this.tbxCam_IP1_TextChanged);
            // 
            // FrmPropertyRmiaPeripheralEquipmentRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(414, 452);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.gbxRmiaPeripheralInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPropertyRmiaPeripheralEquipmentRegistration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RMIA周辺機器登録";
            this.Load += new System.EventHandler(this.FrmPropertyRmiaPeripheralEquipmentRegistration_Load);
            this.gbxRmiaPeripheralInfo.ResumeLayout(false);
            this.gbxRmiaPeripheralInfo.PerformLayout();
            this.gbxRmiaPeripheral.ResumeLayout(false);
            this.gbxRmiaPeripheral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BRIROREN.Controls.ColoredBorderPanel gbxRmiaPeripheralInfo;
        private System.Windows.Forms.TextBox tbx_Memo;
        private System.Windows.Forms.Label lbl_Memo;
        private System.Windows.Forms.Label lblPeri_IPAddress;
        private System.Windows.Forms.Label lblCam_P3;
        private System.Windows.Forms.Label lblCam_P2;
        private System.Windows.Forms.Label lblCam_P1;
        private System.Windows.Forms.TextBox tbxPeri_IP4;
        private System.Windows.Forms.TextBox tbxPeri_IP3;
        private System.Windows.Forms.TextBox tbxPeri_IP2;
        private System.Windows.Forms.TextBox tbxPeri_IP1;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbxName;
        private BRIROREN.Controls.ColoredBorderPanel gbxRmiaPeripheral;
        private System.Windows.Forms.RadioButton rbtComputer;
        private System.Windows.Forms.RadioButton rbtLed;
        private System.Windows.Forms.RadioButton rbtCamera;
    }
}

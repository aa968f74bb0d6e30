using BRIROREN.Controls;

namespace TALTEREL.Gui.Control
{
    partial class IpAddressControl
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
            this._lblIpAddressDot1 = new System.Windows.Forms.Label();
            this._lblIpAddressDot3 = new System.Windows.Forms.Label();
            this._lblIpAddressDot2 = new System.Windows.Forms.Label();
            this._txtIpAddress4 = new NumericalTextBox();
            this._txtIpAddress3 = new NumericalTextBox();
            this._txtIpAddress2 = new NumericalTextBox();
            this._txtIpAddress1 = new NumericalTextBox();
            this.SuspendLayout();
            // 
            // _lblIpAddressDot1
            // 
            this._lblIpAddressDot1.AutoSize = true;
            this._lblIpAddressDot1.Location = new System.Drawing.Point(32, 5);
            this._lblIpAddressDot1.Name = "_lblIpAddressDot1";
            this._lblIpAddressDot1.Size = new System.Drawing.Size(7, 12);
            this._lblIpAddressDot1.TabIndex = 0;
            this._lblIpAddressDot1.Text = ".";
            // 
            // _lblIpAddressDot3
            // 
            this._lblIpAddressDot3.AutoSize = true;
            this._lblIpAddressDot3.Location = new System.Drawing.Point(110, 5);
            this._lblIpAddressDot3.Name = "_lblIpAddressDot3";
            this._lblIpAddressDot3.Size = new System.Drawing.Size(7, 12);
            this._lblIpAddressDot3.TabIndex = 0;
            this._lblIpAddressDot3.Text = ".";
            // 
            // _lblIpAddressDot2
            // 
            this._lblIpAddressDot2.AutoSize = true;
            this._lblIpAddressDot2.Location = new System.Drawing.Point(71, 5);
            this._lblIpAddressDot2.Name = "_lblIpAddressDot2";
            this._lblIpAddressDot2.Size = new System.Drawing.Size(7, 12);
            this._lblIpAddressDot2.TabIndex = 0;
            this._lblIpAddressDot2.Text = ".";
            // 
            // _txtIpAddress4
            // 
            this._txtIpAddress4.Location = new System.Drawing.Point(117, 0);
            this._txtIpAddress4.MaxValue = 255;
            this._txtIpAddress4.MinValue = 0;
            this._txtIpAddress4.Name = "_txtIpAddress4";
            this._txtIpAddress4.ShortcutsEnabled = false;
            this._txtIpAddress4.Size = new System.Drawing.Size(32, 19);
            this._txtIpAddress4.TabIndex = 3;
            this._txtIpAddress4.MaxLength = 3;
            this._txtIpAddress4.TextChanged += new System.EventHandler(this._txtIpAddress4_TextChanged);
            // 
            // _txtIpAddress3
            // 
            this._txtIpAddress3.Location = new System.Drawing.Point(78, 0);
            this._txtIpAddress3.MaxValue = 255;
            this._txtIpAddress3.MinValue = 0;
            this._txtIpAddress3.Name = "_txtIpAddress3";
            this._txtIpAddress3.ShortcutsEnabled = false;
            this._txtIpAddress3.Size = new System.Drawing.Size(32, 19);
            this._txtIpAddress3.TabIndex = 2;
            this._txtIpAddress3.MaxLength = 3;
            this._txtIpAddress3.TextChanged += new System.EventHandler(this._txtIpAddress3_TextChanged);
            this._txtIpAddress3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._txtIpAddress3_KeyPress);
            // 
            // _txtIpAddress2
            // 
            this._txtIpAddress2.Location = new System.Drawing.Point(39, 0);
            this._txtIpAddress2.MaxValue = 255;
            this._txtIpAddress2.MinValue = 0;
            this._txtIpAddress2.Name = "_txtIpAddress2";
            this._txtIpAddress2.ShortcutsEnabled = false;
            this._txtIpAddress2.Size = new System.Drawing.Size(32, 19);
            this._txtIpAddress2.TabIndex = 1;
            this._txtIpAddress2.MaxLength = 3;
            this._txtIpAddress2.TextChanged += new System.EventHandler(this._txtIpAddress2_TextChanged);
            this._txtIpAddress2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._txtIpAddress2_KeyPress);
            // 
            // _txtIpAddress1
            // 
            this._txtIpAddress1.Location = new System.Drawing.Point(0, 0);
            this._txtIpAddress1.MaxValue = 255;
            this._txtIpAddress1.MinValue = 0;
            this._txtIpAddress1.Name = "_txtIpAddress1";
            this._txtIpAddress1.ShortcutsEnabled = false;
            this._txtIpAddress1.Size = new System.Drawing.Size(32, 19);
            this._txtIpAddress1.TabIndex = 0;
            this._txtIpAddress1.MaxLength = 3;
            this._txtIpAddress1.TextChanged += new System.EventHandler(this._txtIpAddress1_TextChanged);
            this._txtIpAddress1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._txtIpAddress1_KeyPress);
            // 
            // IpAddressControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._txtIpAddress4);
            this.Controls.Add(this._txtIpAddress3);
            this.Controls.Add(this._txtIpAddress2);
            this.Controls.Add(this._txtIpAddress1);
            this.Controls.Add(this._lblIpAddressDot2);
            this.Controls.Add(this._lblIpAddressDot3);
            this.Controls.Add(this._lblIpAddressDot1);
            this.Name = "IpAddressControl";
            this.Size = new System.Drawing.Size(149, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label _lblIpAddressDot1;
        private System.Windows.Forms.Label _lblIpAddressDot3;
        private System.Windows.Forms.Label _lblIpAddressDot2;
        private NumericalTextBox _txtIpAddress1;
        private NumericalTextBox _txtIpAddress2;
        private NumericalTextBox _txtIpAddress3;
        private NumericalTextBox _txtIpAddress4;
    }
}

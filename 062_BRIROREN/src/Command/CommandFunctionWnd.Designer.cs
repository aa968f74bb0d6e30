namespace BRIROREN.Command
{
    partial class CommandFunctionWnd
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this._lblFunc1 = new System.Windows.Forms.Label();
            this._lblFunc2 = new System.Windows.Forms.Label();
            this._lblFunc3 = new System.Windows.Forms.Label();
            this._tbxFunction1 = new System.Windows.Forms.TextBox();
            this._tbxFunction2 = new System.Windows.Forms.TextBox();
            this._tbxFunction3 = new System.Windows.Forms.TextBox();
            this._btnFuncUpdate = new System.Windows.Forms.Button();
            this._lblCommandFunction = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblFunc1
            // 
            this._lblFunc1.AutoSize = true;
            this._lblFunc1.ForeColor = System.Drawing.Color.White;
            this._lblFunc1.Location = new System.Drawing.Point(15, 47);
            this._lblFunc1.Name = "_lblFunc1";
            this._lblFunc1.Size = new System.Drawing.Size(56, 13);
            this._lblFunc1.TabIndex = 0;
            this._lblFunc1.Text = "Func.1 : ";
            // 
            // _lblFunc2
            // 
            this._lblFunc2.AutoSize = true;
            this._lblFunc2.ForeColor = System.Drawing.Color.White;
            this._lblFunc2.Location = new System.Drawing.Point(15, 79);
            this._lblFunc2.Name = "_lblFunc2";
            this._lblFunc2.Size = new System.Drawing.Size(56, 13);
            this._lblFunc2.TabIndex = 1;
            this._lblFunc2.Text = "Func.2 : ";
            // 
            // _lblFunc3
            // 
            this._lblFunc3.AutoSize = true;
            this._lblFunc3.ForeColor = System.Drawing.Color.White;
            this._lblFunc3.Location = new System.Drawing.Point(15, 111);
            this._lblFunc3.Name = "_lblFunc3";
            this._lblFunc3.Size = new System.Drawing.Size(56, 13);
            this._lblFunc3.TabIndex = 2;
            this._lblFunc3.Text = "Func.3 : ";
            // 
            // _tbxFunction1
            // 
            this._tbxFunction1.Location = new System.Drawing.Point(99, 40);
            this._tbxFunction1.Name = "_tbxFunction1";
            this._tbxFunction1.Size = new System.Drawing.Size(245, 20);
            this._tbxFunction1.TabIndex = 3;
            // 
            // _tbxFunction2
            // 
            this._tbxFunction2.Location = new System.Drawing.Point(99, 72);
            this._tbxFunction2.Name = "_tbxFunction2";
            this._tbxFunction2.Size = new System.Drawing.Size(245, 20);
            this._tbxFunction2.TabIndex = 4;
            // 
            // _tbxFunction3
            // 
            this._tbxFunction3.Location = new System.Drawing.Point(99, 104);
            this._tbxFunction3.Name = "_tbxFunction3";
            this._tbxFunction3.Size = new System.Drawing.Size(245, 20);
            this._tbxFunction3.TabIndex = 5;
            // 
            // _btnFuncUpdate
            // 
            this._btnFuncUpdate.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this._btnFuncUpdate.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnFuncUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFuncUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFuncUpdate.ForeColor = System.Drawing.Color.White;
            this._btnFuncUpdate.Location = new System.Drawing.Point(99, 145);
            this._btnFuncUpdate.Name = "_btnFuncUpdate";
            this._btnFuncUpdate.Size = new System.Drawing.Size(120, 28);
            this._btnFuncUpdate.TabIndex = 6;
            this._btnFuncUpdate.Text = "こうしん";
            this._btnFuncUpdate.UseVisualStyleBackColor = false;
            this._btnFuncUpdate.Click += new System.EventHandler(this._btnFuncUpdate_Click);
            // 
            // _lblCommandFunction
            // 
            this._lblCommandFunction.AutoSize = true;
            this._lblCommandFunction.ForeColor = System.Drawing.Color.White;
            this._lblCommandFunction.Location = new System.Drawing.Point(15, 12);
            this._lblCommandFunction.Name = "_lblCommandFunction";
            this._lblCommandFunction.Size = new System.Drawing.Size(180, 13);
            this._lblCommandFunction.TabIndex = 7;
            this._lblCommandFunction.Text = "Func.1-3にこまんどをわりあてます";
            // 
            // _btnCancel
            // 
            this._btnCancel.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this._btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCancel.ForeColor = System.Drawing.Color.White;
            this._btnCancel.Location = new System.Drawing.Point(225, 145);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(120, 28);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.Text = "きゃんせる";
            this._btnCancel.UseVisualStyleBackColor = false;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // CommandFunctionWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(371, 183);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblCommandFunction);
            this.Controls.Add(this._btnFuncUpdate);
            this.Controls.Add(this._tbxFunction3);
            this.Controls.Add(this._tbxFunction2);
            this.Controls.Add(this._tbxFunction1);
            this.Controls.Add(this._lblFunc3);
            this.Controls.Add(this._lblFunc2);
            this.Controls.Add(this._lblFunc1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandFunctionWnd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblFunc1;
        private System.Windows.Forms.Label _lblFunc2;
        private System.Windows.Forms.Label _lblFunc3;
        private System.Windows.Forms.TextBox _tbxFunction1;
        private System.Windows.Forms.TextBox _tbxFunction2;
        private System.Windows.Forms.TextBox _tbxFunction3;
        private System.Windows.Forms.Button _btnFuncUpdate;
        private System.Windows.Forms.Label _lblCommandFunction;
        private System.Windows.Forms.Button _btnCancel;
    }
}

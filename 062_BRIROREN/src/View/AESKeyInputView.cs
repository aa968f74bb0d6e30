/*
 * A user control that collects an AES key string from a masked text box that accepts at most 32
 * characters. Every text change copies the box's text into _AESKeyInputData, and GetAESKeyInput
 * returns that copy. Load and the two radio-button Click handlers switch between key-entry mode,
 * where the box is enabled and the label is white, and no-key mode, where the box is disabled and
 * the label is grey. After the designer layout is built, captions are replaced with localized
 * strings from ClsZendaRa.GetString.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.View
{
    /// <summary>
    /// AES暗号鍵入力用のUser Controlです。
    /// </summary>
    public class AESKeyInputView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox _gbxKeyInput;
        private RadioButton _rbtnAESKeyNone;
        private RadioButton _rbtnAESKeyExist;
        private Label _lblAESKeyInput;
        private TextBox _txtAESKeyInput;
        /// <summary>
        /// Starts as String.Empty, so GetAESKeyInput returns an empty string, not null, until the
        /// user types.
        /// </summary>
        private String _AESKeyInputData = String.Empty;


        /// <summary>
        /// AESKeyInputViewオブジェクトのインスタンスを初期化する
        /// </summary>
        public AESKeyInputView()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because the controls it labels are created
            // there; it replaces the designer's placeholder captions.
            this.SetLocalizeString();
        }
        private void SetLocalizeString()
        {
            this._gbxKeyInput.Text = ClsZendaRa.GetString("AESKeyInputView.Group");
            this._rbtnAESKeyNone.Text = ClsZendaRa.GetString("AESKeyInputView.KeyNone");
            this._rbtnAESKeyExist.Text = ClsZendaRa.GetString("AESKeyInputView.KeyExist");
            this._lblAESKeyInput.Text = ClsZendaRa.GetString("AESKeyInputView.KeyInputLabel");
        }
/// <summary>
/// AESキー入力View。Load時処理。
/// </summary>
private void AESKeyInputView_Load(object sender, EventArgs e)
        {
            // Puts the control into key-entry mode on every load, matching the designer default of
            // Checked true on _rbtnAESKeyExist.
            this._rbtnAESKeyExist.Checked = true;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._rbtnAESKeyNone.Checked = false;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._lblAESKeyInput.ForeColor = Color.White;
            this._txtAESKeyInput.Enabled = true;
        }

        /// <summary>
        /// AESキー入力View。キーなしラジオグループ用
        /// </summary>
        private void _rbtnAESKeyNone_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// AESキー入力View。キーありラジオグループ用
        /// </summary>
        private void _rbtnAESKeyExist_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// AESキー入力View。AESキー入力用
        /// </summary>
        private void _txtAESKeyInput_TextChanged(object sender, EventArgs e)
        {
            // Keeps the field in step with the box on each edit, so the getter needs no access to
            // the TextBox.
            this._AESKeyInputData = this._txtAESKeyInput.Text;
        }
        /// <summary>
        /// AESキー入力テキストボックスに入力された文字列を返します。
        /// </summary>
        /// <returns>入力されていない場合は空を返します。</returns>
        public String GetAESKeyInput()
        {
            return this._AESKeyInputData;
        }
/// <summary>
/// AESキー入力View。無効クリック時用
/// </summary>
private void _rbtnAESKeyNone_Click(object sender, EventArgs e)
        {
            // Both radio buttons are set explicitly rather than left to automatic grouping.
            // Disabling the box below leaves any stored key text in _AESKeyInputData.
            this._rbtnAESKeyExist.Checked = false;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._rbtnAESKeyNone.Checked = true;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._lblAESKeyInput.ForeColor = Color.LightGray;
            this._txtAESKeyInput.Enabled = false;
        }
/// <summary>
        /// AESキー入力View。有効クリック時用
        /// </summary>
        private void _rbtnAESKeyExist_Click(object sender, EventArgs e)
        {
            this._rbtnAESKeyExist.Checked = true;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._rbtnAESKeyNone.Checked = false;
            this._rbtnAESKeyExist.ForeColor = Color.White;
            this._lblAESKeyInput.ForeColor = Color.White;
            this._txtAESKeyInput.Enabled = true;
        }
        /// <summary>
        /// Releases the designer's components container only on an explicit dispose, then lets the
        /// base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both radio buttons are created with Visible false, so only the label and the masked text
        /// box appear inside the group box.
        /// </summary>
        private void InitializeComponent()
        {
            this._gbxKeyInput = new System.Windows.Forms.GroupBox();
            this._lblAESKeyInput = new System.Windows.Forms.Label();
            this._txtAESKeyInput = new System.Windows.Forms.TextBox();
            this._rbtnAESKeyExist = new System.Windows.Forms.RadioButton();
            this._rbtnAESKeyNone = new System.Windows.Forms.RadioButton();
            this._gbxKeyInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbxKeyInput
            // 
            this._gbxKeyInput.Controls.Add(this._lblAESKeyInput);
            this._gbxKeyInput.Controls.Add(this._txtAESKeyInput);
            this._gbxKeyInput.Controls.Add(this._rbtnAESKeyExist);
            this._gbxKeyInput.Controls.Add(this._rbtnAESKeyNone);
            this._gbxKeyInput.ForeColor = System.Drawing.Color.White;
            this._gbxKeyInput.Location = new System.Drawing.Point(46, 18);
            this._gbxKeyInput.Name = "_gbxKeyInput";
            this._gbxKeyInput.Size = new System.Drawing.Size(340, 113);
            this._gbxKeyInput.TabIndex = 0;
            this._gbxKeyInput.TabStop = false;
            this._gbxKeyInput.Text = "きーせってい";
            // 
            // _lblAESKeyInput
            // 
            this._lblAESKeyInput.AutoSize = true;
            this._lblAESKeyInput.Location = new System.Drawing.Point(44, 54);
            this._lblAESKeyInput.Name = "_lblAESKeyInput";
            this._lblAESKeyInput.Size = new System.Drawing.Size(69, 12);
            this._lblAESKeyInput.TabIndex = 3;
            this._lblAESKeyInput.Text = "きーにゅうりょく";
            this._lblAESKeyInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _txtAESKeyInput
            // 
            this._txtAESKeyInput.Location = new System.Drawing.Point(133, 51);
            this._txtAESKeyInput.MaxLength = 32;
            this._txtAESKeyInput.Name = "_txtAESKeyInput";
            this._txtAESKeyInput.PasswordChar = '*';
            this._txtAESKeyInput.Size = new System.Drawing.Size(162, 19);
            this._txtAESKeyInput.TabIndex = 2;
            this._txtAESKeyInput.TextChanged += new System.EventHandler(this._txtAESKeyInput_TextChanged);
            // 
            // _rbtnAESKeyExist
            // 
            this._rbtnAESKeyExist.AutoSize = true;
            this._rbtnAESKeyExist.Checked = true;
            this._rbtnAESKeyExist.Location = new System.Drawing.Point(114, 20);
            this._rbtnAESKeyExist.Name = "_rbtnAESKeyExist";
            this._rbtnAESKeyExist.Size = new System.Drawing.Size(60, 16);
            this._rbtnAESKeyExist.TabIndex = 1;
            this._rbtnAESKeyExist.TabStop = true;
            this._rbtnAESKeyExist.Text = "きーあり";
            this._rbtnAESKeyExist.UseVisualStyleBackColor = true;
            this._rbtnAESKeyExist.Visible = false;
            this._rbtnAESKeyExist.CheckedChanged += new System.EventHandler(this._rbtnAESKeyExist_CheckedChanged);
            this._rbtnAESKeyExist.Click += new System.EventHandler(this._rbtnAESKeyExist_Click);
            // 
            // _rbtnAESKeyNone
            // 
            this._rbtnAESKeyNone.AutoSize = true;
            this._rbtnAESKeyNone.Location = new System.Drawing.Point(27, 20);
            this._rbtnAESKeyNone.Name = "_rbtnAESKeyNone";
            this._rbtnAESKeyNone.Size = new System.Drawing.Size(61, 16);
            this._rbtnAESKeyNone.TabIndex = 0;
            this._rbtnAESKeyNone.Text = "きーなし";
            this._rbtnAESKeyNone.UseVisualStyleBackColor = true;
            this._rbtnAESKeyNone.Visible = false;
            this._rbtnAESKeyNone.CheckedChanged += new System.EventHandler(this._rbtnAESKeyNone_CheckedChanged);
            this._rbtnAESKeyNone.Click += new System.EventHandler(this._rbtnAESKeyNone_Click);
            // 
            // AESKeyInputView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.Controls.Add(this._gbxKeyInput);
            this.Name = "AESKeyInputView";
            this.Size = new System.Drawing.Size(438, 150);
            this.Load += new System.EventHandler(this.AESKeyInputView_Load);
            this._gbxKeyInput.ResumeLayout(false);
            this._gbxKeyInput.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

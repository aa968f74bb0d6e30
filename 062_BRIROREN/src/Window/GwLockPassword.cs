/*
 * A modal WinForms password dialog that either checks an entered password against a known one or
 * collects a new password. The caller sets the mode and the known password first, shows the form,
 * and then reads the result with GetNewPassword once the dialog closes with OK. The Load handler
 * shows or hides the current and confirm rows by mode. The change-password button can switch the
 * form into the full three-field mode at run time. btnOK_Click checks the fields for the active
 * mode. It closes the form only on success and otherwise shows an error box and keeps the form
 * open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.Properties;

namespace BRIROREN.Window
{
    public class GwLockPassword : Form
    {
        /// <summary>
        /// Selects the layout and the check rules. 0 is verify-only, 1 is
        /// set-new-with-confirmation, and any other value needs the current password plus a
        /// confirmed new one.
        /// </summary>
        private int _mode;
        /// <summary>
        /// The password that typed input is compared against in modes 0 and 2. It defaults to "-"
        /// if CurrentPassword is never called, so in that case mode 0 passes only when "-" is
        /// typed.
        /// </summary>
        private string _currentPassword;
        /// <summary>
        /// Holds the result for GetNewPassword. It stays empty unless OK succeeds, for example
        /// after Cancel.
        /// </summary>
        private string _newPassword;
        /// <summary>
        /// Tracks whether btnChangePassword_Click has revealed the current and confirm rows. Load
        /// resets it to false.
        /// </summary>
        private bool _bChangePasswordEnable;
        /// <summary>
        /// These three flags track whether each box shows plain text. They start false, which
        /// matches the masked '*' set in InitializeComponent.
        /// </summary>
        private bool _bCurrentPasswordView;
        private bool _bInputPasswordView;
        private bool _bConfirmPasswordView;
        private IContainer components;
        private System.Windows.Forms.TextBox tbxCurrentPassword;
        private System.Windows.Forms.TextBox tbxInputPassword;
        private System.Windows.Forms.TextBox tbxConfirmPassword;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Label lblCurrentPassword;
        private System.Windows.Forms.Label lblInputPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnChangePassword;
        private PictureBox pbxCurrent;
        private Button btnCurrentPassOnOff;
        private PictureBox pbxInput;
        private Button btnInputPassOnOff;
        private PictureBox pbxConfirm;
        private Button btnConfirmPassOnOff;

        public GwLockPassword()
        {
            _currentPassword = "-";
            _newPassword = string.Empty;
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, because the Load handler reads _mode once to
        /// lay out the fields.
        /// </summary>
        public void SetOpenMode(int mode)
        {
            _mode = mode;
        }

        /// <summary>
        /// Sets the value that typed input is compared against. Like the mode, it should be set
        /// before the dialog is shown.
        /// </summary>
        public void CurrentPassword(string currentPassword)
        {
            _currentPassword = currentPassword;
        }

        /// <summary>
        /// Meaningful after the dialog returns OK. In mode 0 it echoes the verified current
        /// password, and in other modes it returns the newly typed one.
        /// </summary>
        public string GetNewPassword()
        {
            return _newPassword;
        }

        /// <summary>
        /// Runs once when the form loads. It clears all three boxes so that no earlier text is
        /// reused, then sets visibility so that only the fields the mode checks are shown.
        /// </summary>
        private void GwLockPassword_Load(object sender, EventArgs e)
        {
            this.tbxConfirmPassword.Text = string.Empty;
            this.tbxCurrentPassword.Text = string.Empty;
            this.tbxInputPassword.Text = string.Empty;
            this._bChangePasswordEnable = false;
            // Verify-only mode shows just the input row and leaves the change button usable to
            // switch into the full change mode.
            if (_mode == 0)
            {
                this.lblConfirmPassword.Visible = false;
                this.tbxConfirmPassword.Visible = false;
                this.pbxConfirm.Visible = false;
                this.btnConfirmPassOnOff.Visible = false;
                this.lblCurrentPassword.Visible = false;
                this.tbxCurrentPassword.Visible = false;
                this.pbxCurrent.Visible = false;
                this.btnCurrentPassOnOff.Visible = false;
                this.btnChangePassword.Visible = true;
                this.btnChangePassword.Enabled = true;
            }
            else if (_mode == 1)
            {
                this.lblCurrentPassword.Visible = false;
                this.tbxCurrentPassword.Visible = false;
                this.pbxCurrent.Visible = false;
                this.btnCurrentPassOnOff.Visible = false;
                this.lblConfirmPassword.Visible = true;
                this.tbxConfirmPassword.Visible = true;
                this.pbxConfirm.Visible = true;
                this.btnConfirmPassOnOff.Visible = true;
                this.btnChangePassword.Visible = false;
                this.btnChangePassword.Enabled = false;
            }
            else
            {
                this.lblConfirmPassword.Visible = true;
                this.tbxConfirmPassword.Visible = true;
                this.pbxConfirm.Visible = true;
                this.btnConfirmPassOnOff.Visible = true;
                this.lblCurrentPassword.Visible = true;
                this.tbxCurrentPassword.Visible = true;
                this.pbxCurrent.Visible = true;
                this.btnCurrentPassOnOff.Visible = true;
                this.btnChangePassword.Visible = true;
                this.btnChangePassword.Enabled = false;
            }
        }

        /// <summary>
        /// Forces mode 2 so that btnOK_Click checks the current password and the confirmation. It
        /// clears the boxes so that text typed for verification is not carried into the change.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            _mode = 2;
            this.tbxConfirmPassword.Text = string.Empty;
            this.tbxCurrentPassword.Text = string.Empty;
            this.tbxInputPassword.Text = string.Empty;
            // Toggles the current and confirm rows. The input row is never hidden, so it stays
            // available in either branch.
            if (!_bChangePasswordEnable)
            {
                this._bChangePasswordEnable = true;
                this.lblConfirmPassword.Visible = true;
                this.tbxConfirmPassword.Visible = true;
                this.pbxConfirm.Visible = true;
                this.btnConfirmPassOnOff.Visible = true;
                this.lblCurrentPassword.Visible = true;
                this.tbxCurrentPassword.Visible = true;
                this.pbxCurrent.Visible = true;
                this.btnCurrentPassOnOff.Visible = true;
            }
            else
            {
                this._bChangePasswordEnable = false;
                this.lblConfirmPassword.Visible = false;
                this.tbxConfirmPassword.Visible = false;
                this.pbxConfirm.Visible = false;
                this.btnConfirmPassOnOff.Visible = false;
                this.lblCurrentPassword.Visible = false;
                this.tbxCurrentPassword.Visible = false;
                this.pbxCurrent.Visible = false;
                this.btnCurrentPassOnOff.Visible = false;
            }
            // The button is disabled after any click, so in practice the switch to mode 2 happens
            // once per showing.
            this.btnChangePassword.Visible = true;
            this.btnChangePassword.Enabled = false;
        }

        /// <summary>
        /// Validates by mode and sets DialogResult to OK only on success. Every failure path shows
        /// a message box and returns, so the form stays open for another try.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_mode == 0)
            {
                // Comparison is exact and case-sensitive. For example, with a current password of
                // "abc", typing "abc" succeeds, while "ABC" shows the check-error message.
                if (_currentPassword == this.tbxInputPassword.Text)
                {
                    _newPassword = _currentPassword;
                    DialogResult = DialogResult.OK;
                    return;
                }
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.EarlyWarning_AdminPassword_CheckError"), new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                return;
            }
            else if (_mode == 1)
            {
                // An empty input and an empty confirmation match each other, so an empty new
                // password is accepted here.
                if (this.tbxConfirmPassword.Text == this.tbxInputPassword.Text)
                {
                    _newPassword = this.tbxInputPassword.Text;
                    DialogResult = DialogResult.OK;
                    return;
                }
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DifferentPasswordConfirmation"), new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                return;
            }
            else
            {
                // The current password is checked first, so a wrong current password reports the
                // check error even if input and confirm differ. For example, with current "abc"
                // and typed current "abc", input "xyz" with confirm "xyz" returns "xyz", while
                // confirm "xy" shows the mismatch message.
                if (_currentPassword == this.tbxCurrentPassword.Text)
                {
                    if (this.tbxConfirmPassword.Text == this.tbxInputPassword.Text)
                    {
                        _newPassword = this.tbxInputPassword.Text;
                        DialogResult = DialogResult.OK;
                        return;
                    }
                    else
                    {
                        IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DifferentPasswordConfirmation"), new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                        return;
                    }
                }
                else
                {
                    IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.EarlyWarning_AdminPassword_CheckError"), new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, FormStartPosition.CenterScreen);
                    return;
                }
            }
        }

        /// <summary>
        /// Each of the three eye buttons flips its own flag and box independently of the others.
        /// </summary>
        private void btnCurrentPassOnOff_Click(object sender, EventArgs e)
        {
            if (!_bCurrentPasswordView)
            {
                _bCurrentPasswordView = true;
                // PasswordChar '\0' turns masking off so the text shows in plain form, and '*'
                // restores the mask.
                tbxCurrentPassword.PasswordChar = '\0';
                // Releases the previous button image before swapping in the other icon.
                btnCurrentPassOnOff.BackgroundImage.Dispose();
                btnCurrentPassOnOff.BackgroundImage = Resources.Password_off;
            }
            else
            {
                _bCurrentPasswordView = false;
                tbxCurrentPassword.PasswordChar = '*';
                btnCurrentPassOnOff.BackgroundImage.Dispose();
                btnCurrentPassOnOff.BackgroundImage = Resources.Password_on;
            }
        }

        private void btnInputPassOnOff_Click(object sender, EventArgs e)
        {
            if (!_bInputPasswordView)
            {
                _bInputPasswordView = true;
                tbxInputPassword.PasswordChar = '\0';
                btnInputPassOnOff.BackgroundImage.Dispose();
                btnInputPassOnOff.BackgroundImage = Resources.Password_off;
            }
            else
            {
                _bInputPasswordView = false;
                tbxInputPassword.PasswordChar = '*';
                btnInputPassOnOff.BackgroundImage.Dispose();
                btnInputPassOnOff.BackgroundImage = Resources.Password_on;
            }
        }

        private void btnConfirmPassOnOff_Click(object sender, EventArgs e)
        {
            if (!_bConfirmPasswordView)
            {
                _bConfirmPasswordView = true;
                tbxConfirmPassword.PasswordChar = '\0';
                btnConfirmPassOnOff.BackgroundImage.Dispose();
                btnConfirmPassOnOff.BackgroundImage = Resources.Password_off;
            }
            else
            {
                _bConfirmPasswordView = false;
                tbxConfirmPassword.PasswordChar = '*';
                btnConfirmPassOnOff.BackgroundImage.Dispose();
                btnConfirmPassOnOff.BackgroundImage = Resources.Password_on;
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release the controls.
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
        /// Builds the controls. All three boxes allow at most 64 characters and disable the IME.
        /// Cancel carries DialogResult.Cancel, so it closes the dialog without a handler and leaves
        /// _newPassword empty. The Load handler is attached here, so layout by mode happens only
        /// after this runs from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxCurrentPassword = new TextBox();
            this.tbxInputPassword = new TextBox();
            this.tbxConfirmPassword = new TextBox();
            this.lblTest = new Label();
            this.lblCurrentPassword = new Label();
            this.lblInputPassword = new Label();
            this.lblConfirmPassword = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnChangePassword = new Button();
            this.pbxCurrent = new PictureBox();
            this.btnCurrentPassOnOff = new Button();
            this.pbxInput = new PictureBox();
            this.btnInputPassOnOff = new Button();
            this.pbxConfirm = new PictureBox();
            this.btnConfirmPassOnOff = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirm)).BeginInit();
            base.SuspendLayout();
            this.tbxCurrentPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxCurrentPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbxCurrentPassword.Location = new System.Drawing.Point(143, 54);
            this.tbxCurrentPassword.MaxLength = 64;
            this.tbxCurrentPassword.Name = "tbxCurrentPassword";
            this.tbxCurrentPassword.PasswordChar = '*';
            this.tbxCurrentPassword.Size = new System.Drawing.Size(295, 12);
            this.tbxCurrentPassword.TabIndex = 0;
            this.tbxInputPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxInputPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbxInputPassword.Location = new System.Drawing.Point(142, 91);
            this.tbxInputPassword.MaxLength = 64;
            this.tbxInputPassword.Name = "tbxInputPassword";
            this.tbxInputPassword.PasswordChar = '*';
            this.tbxInputPassword.Size = new System.Drawing.Size(295, 12);
            this.tbxInputPassword.TabIndex = 1;
            this.tbxConfirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbxConfirmPassword.Location = new System.Drawing.Point(142, 128);
            this.tbxConfirmPassword.MaxLength = 64;
            this.tbxConfirmPassword.Name = "tbxConfirmPassword";
            this.tbxConfirmPassword.PasswordChar = '*';
            this.tbxConfirmPassword.Size = new System.Drawing.Size(295, 12);
            this.tbxConfirmPassword.TabIndex = 2;
            this.lblTest.AutoSize = true;
            this.lblTest.ForeColor = System.Drawing.Color.White;
            this.lblTest.Location = new System.Drawing.Point(28, 9);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(120, 12);
            this.lblTest.TabIndex = 3;
            this.lblTest.Text = "Please input password";
            this.lblCurrentPassword.AutoSize = true;
            this.lblCurrentPassword.ForeColor = System.Drawing.Color.White;
            this.lblCurrentPassword.Location = new System.Drawing.Point(30, 52);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(106, 12);
            this.lblCurrentPassword.TabIndex = 4;
            this.lblCurrentPassword.Text = "Current Password : ";
            this.lblInputPassword.AutoSize = true;
            this.lblInputPassword.ForeColor = System.Drawing.Color.White;
            this.lblInputPassword.Location = new System.Drawing.Point(30, 91);
            this.lblInputPassword.Name = "lblInputPassword";
            this.lblInputPassword.Size = new System.Drawing.Size(93, 12);
            this.lblInputPassword.TabIndex = 5;
            this.lblInputPassword.Text = "Input Password : ";
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.ForeColor = System.Drawing.Color.White;
            this.lblConfirmPassword.Location = new System.Drawing.Point(30, 128);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(108, 12);
            this.lblConfirmPassword.TabIndex = 6;
            this.lblConfirmPassword.Text = "Confirm Password : ";
            this.btnOK.BackColor = System.Drawing.Color.FromArgb((int)((byte)26), (int)((byte)26), (int)((byte)26));
            this.btnOK.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(225, 192);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb((int)((byte)26), (int)((byte)26), (int)((byte)26));
            this.btnCancel.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(351, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnChangePassword.BackColor = System.Drawing.Color.FromArgb((int)((byte)26), (int)((byte)26), (int)((byte)26));
            this.btnChangePassword.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChangePassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangePassword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangePassword.ForeColor = System.Drawing.Color.White;
            this.btnChangePassword.Location = new System.Drawing.Point(351, 1);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(120, 28);
            this.btnChangePassword.TabIndex = 9;
            this.btnChangePassword.Text = "Change Password";
            this.btnChangePassword.UseVisualStyleBackColor = false;
            this.btnChangePassword.Click += new System.EventHandler(btnChangePassword_Click);
            this.pbxCurrent.BackColor = System.Drawing.Color.White;
            this.pbxCurrent.Location = new System.Drawing.Point(142, 47);
            this.pbxCurrent.Name = "pbxCurrent";
            this.pbxCurrent.Size = new System.Drawing.Size(329, 25);
            this.pbxCurrent.TabIndex = 10;
            this.pbxCurrent.TabStop = false;
            this.btnCurrentPassOnOff.BackColor = System.Drawing.Color.White;
            this.btnCurrentPassOnOff.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.Password_on;
            this.btnCurrentPassOnOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCurrentPassOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrentPassOnOff.ForeColor = System.Drawing.Color.White;
            this.btnCurrentPassOnOff.Location = new System.Drawing.Point(441, 50);
            this.btnCurrentPassOnOff.Name = "btnCurrentPassOnOff";
            this.btnCurrentPassOnOff.Size = new System.Drawing.Size(26, 20);
            this.btnCurrentPassOnOff.TabIndex = 11;
            this.btnCurrentPassOnOff.UseVisualStyleBackColor = false;
            this.btnCurrentPassOnOff.Click += new System.EventHandler(btnCurrentPassOnOff_Click);
            this.pbxInput.BackColor = System.Drawing.Color.White;
            this.pbxInput.Location = new System.Drawing.Point(141, 84);
            this.pbxInput.Name = "pbxInput";
            this.pbxInput.Size = new System.Drawing.Size(329, 25);
            this.pbxInput.TabIndex = 12;
            this.pbxInput.TabStop = false;
            this.btnInputPassOnOff.BackColor = System.Drawing.Color.White;
            this.btnInputPassOnOff.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.Password_on;
            this.btnInputPassOnOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInputPassOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInputPassOnOff.ForeColor = System.Drawing.Color.White;
            this.btnInputPassOnOff.Location = new System.Drawing.Point(441, 87);
            this.btnInputPassOnOff.Name = "btnInputPassOnOff";
            this.btnInputPassOnOff.Size = new System.Drawing.Size(26, 20);
            this.btnInputPassOnOff.TabIndex = 13;
            this.btnInputPassOnOff.UseVisualStyleBackColor = false;
            this.btnInputPassOnOff.Click += new System.EventHandler(btnInputPassOnOff_Click);
            this.pbxConfirm.BackColor = System.Drawing.Color.White;
            this.pbxConfirm.Location = new System.Drawing.Point(141, 121);
            this.pbxConfirm.Name = "pbxConfirm";
            this.pbxConfirm.Size = new System.Drawing.Size(329, 25);
            this.pbxConfirm.TabIndex = 14;
            this.pbxConfirm.TabStop = false;
            this.btnConfirmPassOnOff.BackColor = System.Drawing.Color.White;
            this.btnConfirmPassOnOff.BackgroundImage = (System.Drawing.Image)BRIROREN.Properties.Resources.Password_on;
            this.btnConfirmPassOnOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmPassOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmPassOnOff.ForeColor = System.Drawing.Color.White;
            this.btnConfirmPassOnOff.Location = new System.Drawing.Point(441, 124);
            this.btnConfirmPassOnOff.Name = "btnConfirmPassOnOff";
            this.btnConfirmPassOnOff.Size = new System.Drawing.Size(26, 20);
            this.btnConfirmPassOnOff.TabIndex = 15;
            this.btnConfirmPassOnOff.UseVisualStyleBackColor = false;
            this.btnConfirmPassOnOff.Click += new System.EventHandler(btnConfirmPassOnOff_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb((byte)38, (byte)38, (byte)38);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            base.ClientSize = new System.Drawing.Size(519, 232);
            base.Controls.Add(this.btnConfirmPassOnOff);
            base.Controls.Add(this.btnInputPassOnOff);
            base.Controls.Add(this.btnCurrentPassOnOff);
            base.Controls.Add(this.btnChangePassword);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lblConfirmPassword);
            base.Controls.Add(this.lblInputPassword);
            base.Controls.Add(this.lblCurrentPassword);
            base.Controls.Add(this.lblTest);
            base.Controls.Add(this.tbxConfirmPassword);
            base.Controls.Add(this.tbxInputPassword);
            base.Controls.Add(this.tbxCurrentPassword);
            base.Controls.Add(this.pbxCurrent);
            base.Controls.Add(this.pbxInput);
            base.Controls.Add(this.pbxConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "GwLockPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gateway";
            base.Load += new EventHandler(GwLockPassword_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirm)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

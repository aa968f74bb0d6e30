/*
 * Two modal dialogs built on DialogBase show a license's type name and its start–end range, taken
 * from a LicenseSetupInfo. SetupCompleteDialog reports a successful setup. SetupDetailDialog shows
 * an imported license and adds a Cancel button. Each static Show method builds the dialog, shows
 * it modally, disposes it and returns its DialogResult. The public constructors chain to a private
 * one that runs InitializeComponent first, then overwrite the designer placeholders with localized
 * text and license data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BRIROREN.Resource;
namespace BRIROREN.Window.License
{
    public class SetupCompleteDialog : DialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblLicenseDate;
        private Label lblLicenseType;
        private Label lbLicenseDateTitle;
        private Label lblLicenseTypeTitle;
        private Panel pnlIcon;
        private Label lblCreated;
        public static DialogResult ShowResult(BRIROREN.License.LicenseSetupInfo result)
        {
            // Forms shown with ShowDialog are not disposed on close, so the using block frees the
            // dialog after its result is read.
            using (var dialog = new SetupCompleteDialog(result))
            {
                return dialog.ShowDialog();
            }
        }

        private SetupCompleteDialog()
            : base()
        {
            this.InitializeComponent();
        }

        public SetupCompleteDialog(BRIROREN.License.LicenseSetupInfo licenseInfo)
            : this()
        {
            this.Text = ClsZendaRa.GetString("LicenseSettingForm.License_SetupResult");
            this.lblCreated.Text = ClsZendaRa.GetString("LicenseSettingForm.License_SetupSuccess");
            lblLicenseType.Text = licenseInfo?.LicenseType.Name;
            // If licenseInfo is null, both arguments are null and the label reads " - ".
            lblLicenseDate.Text = string.Format("{0} - {1}", licenseInfo?.StartDate, licenseInfo?.EndDate);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblTitle and btnOK come from DialogBase and are only adjusted here. Each SetChildIndex
        /// call moves its control to the front, so lblCreated ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.lblLicenseType = new System.Windows.Forms.Label();
            this.lbLicenseDateTitle = new System.Windows.Forms.Label();
            this.lblLicenseTypeTitle = new System.Windows.Forms.Label();
            this.pnlIcon = new System.Windows.Forms.Panel();
            this.lblCreated = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(44, 19);
            this.lblTitle.Size = new System.Drawing.Size(77, 17);
            this.lblTitle.Text = "Success";
            // 
            // lblLicenseDate
            // 
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblLicenseDate.ForeColor = System.Drawing.Color.White;
            this.lblLicenseDate.Location = new System.Drawing.Point(16, 145);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(337, 17);
            this.lblLicenseDate.TabIndex = 0;
            this.lblLicenseDate.Text = "----/--/-- --:--:-- - ----/--/-- --:--:--";
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.AutoSize = true;
            this.lblLicenseType.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblLicenseType.ForeColor = System.Drawing.Color.White;
            this.lblLicenseType.Location = new System.Drawing.Point(16, 95);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new System.Drawing.Size(42, 17);
            this.lblLicenseType.TabIndex = 0;
            this.lblLicenseType.Text = "RMS";
            // 
            // lbLicenseDateTitle
            // 
            this.lbLicenseDateTitle.AutoSize = true;
            this.lbLicenseDateTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.lbLicenseDateTitle.ForeColor = System.Drawing.Color.FromArgb(143, 143, 143);
            this.lbLicenseDateTitle.Location = new System.Drawing.Point(16, 120);
            this.lbLicenseDateTitle.Name = "lbLicenseDateTitle";
            this.lbLicenseDateTitle.Size = new System.Drawing.Size(46, 17);
            this.lbLicenseDateTitle.TabIndex = 0;
            this.lbLicenseDateTitle.Text = "Date";
            // 
            // lblLicenseTypeTitle
            // 
            this.lblLicenseTypeTitle.AutoSize = true;
            this.lblLicenseTypeTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.lblLicenseTypeTitle.ForeColor = System.Drawing.Color.FromArgb(143, 143, 143);
            this.lblLicenseTypeTitle.Location = new System.Drawing.Point(16, 70);
            this.lblLicenseTypeTitle.Name = "lblLicenseTypeTitle";
            this.lblLicenseTypeTitle.Size = new System.Drawing.Size(117, 17);
            this.lblLicenseTypeTitle.TabIndex = 0;
            this.lblLicenseTypeTitle.Text = "License Type";
            // 
            // pnlIcon
            // 
            this.pnlIcon.BackgroundImage = global::BRIROREN.Properties.Resources.success;
            this.pnlIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlIcon.Location = new System.Drawing.Point(16, 15);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlIcon.TabIndex = 0;
            // 
            // lblCreated
            // 
            this.lblCreated.AutoSize = true;
            this.lblCreated.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.lblCreated.ForeColor = System.Drawing.Color.White;
            this.lblCreated.Location = new System.Drawing.Point(16, 45);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(282, 17);
            this.lblCreated.TabIndex = 0;
            this.lblCreated.Text = "License was created as following.";
            // 
            // SetupCompleteDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(372, 213);
            this.Controls.Add(this.lblCreated);
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.lblLicenseDate);
            this.Controls.Add(this.lblLicenseType);
            this.Controls.Add(this.lbLicenseDateTitle);
            this.Controls.Add(this.lblLicenseTypeTitle);
            this.Name = "SetupCompleteDialog";
            this.Text = "Setup Result";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblLicenseTypeTitle, 0);
            this.Controls.SetChildIndex(this.lbLicenseDateTitle, 0);
            this.Controls.SetChildIndex(this.lblLicenseType, 0);
            this.Controls.SetChildIndex(this.lblLicenseDate, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.pnlIcon, 0);
            this.Controls.SetChildIndex(this.lblCreated, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class SetupDetailDialog : DialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblLicenseType;
        private Label lblLicenseDate;
        private Label lblDateTitle;
        private Label lblLicenseTypeTitle;
        /// <summary>
        /// Its DialogResult is Cancel, so clicking it closes the dialog and ShowDetail returns
        /// Cancel.
        /// </summary>
        protected Button btnCancel;

        public static DialogResult ShowDetail(BRIROREN.License.LicenseSetupInfo result)
        {
            using (var dialog = new SetupDetailDialog(result))
            {
                return dialog.ShowDialog();
            }
        }

        private SetupDetailDialog()
            : base()
        {
            this.InitializeComponent();
        }

        public SetupDetailDialog(BRIROREN.License.LicenseSetupInfo licenseInfo)
            : this()
        {
            this.Text = ClsZendaRa.GetString("LicenseSettingForm.License_SetupDetails");
            // lblTitle is inherited from DialogBase.
            this.lblTitle.Text = ClsZendaRa.GetString("LicenseSettingForm.License_ImportedLicense");
            lblLicenseType.Text = licenseInfo?.LicenseType.Name;
            lblLicenseDate.Text = string.Format("{0} - {1}", licenseInfo?.StartDate, licenseInfo?.EndDate);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDateTitle = new System.Windows.Forms.Label();
            this.lblLicenseTypeTitle = new System.Windows.Forms.Label();
            this.lblLicenseType = new System.Windows.Forms.Label();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(209, 14);
            this.lblTitle.Text = "Imported license is as follows.";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(45, 171);
            // 
            // lblDateTitle
            // 
            this.lblDateTitle.AutoSize = true;
            this.lblDateTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.lblDateTitle.ForeColor = System.Drawing.Color.FromArgb(143, 143, 143);
            this.lblDateTitle.Location = new System.Drawing.Point(16, 100);
            this.lblDateTitle.Name = "lblDateTitle";
            this.lblDateTitle.Size = new System.Drawing.Size(39, 14);
            this.lblDateTitle.TabIndex = 0;
            this.lblDateTitle.Text = "Date";
            // 
            // lblLicenseTypeTitle
            // 
            this.lblLicenseTypeTitle.AutoSize = true;
            this.lblLicenseTypeTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.lblLicenseTypeTitle.ForeColor = System.Drawing.Color.FromArgb(143, 143, 143);
            this.lblLicenseTypeTitle.Location = new System.Drawing.Point(16, 45);
            this.lblLicenseTypeTitle.Name = "lblLicenseTypeTitle";
            this.lblLicenseTypeTitle.Size = new System.Drawing.Size(97, 14);
            this.lblLicenseTypeTitle.TabIndex = 0;
            this.lblLicenseTypeTitle.Text = "License Type";
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.AutoSize = true;
            this.lblLicenseType.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblLicenseType.ForeColor = System.Drawing.Color.White;
            this.lblLicenseType.Location = new System.Drawing.Point(16, 70);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new System.Drawing.Size(34, 14);
            this.lblLicenseType.TabIndex = 0;
            this.lblLicenseType.Text = "RMS";
            // 
            // lblLicenseDate
            // 
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblLicenseDate.ForeColor = System.Drawing.Color.White;
            this.lblLicenseDate.Location = new System.Drawing.Point(16, 125);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(266, 14);
            this.lblLicenseDate.TabIndex = 0;
            this.lblLicenseDate.Text = "----/--/-- --:--:-- - ----/--/-- --:--:--";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(210, 171);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // SetupDetailDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ClientSize = new System.Drawing.Size(372, 213);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblLicenseDate);
            this.Controls.Add(this.lblLicenseType);
            this.Controls.Add(this.lblDateTitle);
            this.Controls.Add(this.lblLicenseTypeTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "SetupDetailDialog";
            this.Text = "License Detail";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblLicenseTypeTitle, 0);
            this.Controls.SetChildIndex(this.lblDateTitle, 0);
            this.Controls.SetChildIndex(this.lblLicenseType, 0);
            this.Controls.SetChildIndex(this.lblLicenseDate, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

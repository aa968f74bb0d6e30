using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.Window.License
{
    /// <summary>
    /// ライセンス設定ダイアログの基底クラス
    /// </summary>
    /// <remarks>
    /// Each dialog opens at DEFAULT_LOCATION, which the opening window sets just before it shows
    /// one (for example 100 pixels right of and below its own corner).
    /// </remarks>
    public class DialogBase : Form
    {
        /// <summary>ダイアログの表示位置</summary>
        public static Point DEFAULT_LOCATION = Point.Empty;

        /// <summary>Heading of the dialog (the derived designers place and word it).</summary>
        protected Label lblTitle;
        /// <summary>Closes the dialog with OK (the derived designers place it).</summary>
        protected Button btnOK;

        public DialogBase()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.lblTitle = new Label { Name = "lblTitle", AutoSize = true, ForeColor = Color.White, Location = new Point(12, 12) };
            this.btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 23) };
            this.btnOK.Location = new Point(this.ClientSize.Width - this.btnOK.Width - 12, this.ClientSize.Height - this.btnOK.Height - 12);
            this.btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = DEFAULT_LOCATION;
            base.OnLoad(e);
        }
    }
}

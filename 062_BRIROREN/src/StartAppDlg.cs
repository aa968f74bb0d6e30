using System.Drawing;
using System.Windows.Forms;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
    /// <summary>
    /// 起動中画面
    /// </summary>
    /// <remarks>
    /// A small borderless window that the main form shows (owned by it) while it starts and builds its controls, and
    /// closes when that is done.
    /// </remarks>
    public class StartAppDlg : AdvanceWarningBaseForm
    {
        private Label _lblMessage;

        public StartAppDlg()
            : this("StartAppDlg")
        {
        }

        /// <summary>Builds the window; its message is the string table's "name.Message".</summary>
        protected StartAppDlg(string name)
        {
            this._lblMessage = new Label();
            this.SuspendLayout();
            this._lblMessage.Dock = DockStyle.Fill;
            this._lblMessage.ForeColor = Color.White;
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this._lblMessage.Text = ClsZendaRa.GetString(name + ".Message");
            this.ClientSize = new Size(320, 80);
            this.Controls.Add(this._lblMessage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = name;
            this.ShowInTaskbar = false;
            this.Text = TALTEREL.ApplicationInfo.GetAppName();
            this.ResumeLayout(false);
        }

        /// <summary>Painted at once: the owner keeps the UI thread busy while this is shown.</summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.Refresh();
        }
    }
}

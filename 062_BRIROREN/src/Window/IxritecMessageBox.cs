using System.Drawing;
using System.Windows.Forms;
using TALTEREL.Gui.Window;

namespace BRIROREN.Window
{
    /// <summary>
    /// メッセージボックス
    /// </summary>
    /// <remarks>
    /// The GUI's message box: the static Show overloads are those of AwsMessageBox; an instance
    /// can also stay on screen without buttons while work goes on (ShowModeless) and closes when
    /// it is disposed.
    /// </remarks>
    public class IxritecMessageBox : AwsMessageBox
    {
        /// <summary>
        /// ボタンなしでメッセージを表示したまま処理を続ける
        /// </summary>
        public void ShowModeless(string text, string caption, MessageBoxIcon icon, FormStartPosition position)
        {
            this.Text = caption;
            this.Message = text;
            this.StartPosition = position;
            foreach (string name in new[] { "_pnlYes", "_pnlNo", "_pnlOK", "_pnlCancel" })
            {
                foreach (Control c in this.Controls.Find(name, true))
                {
                    c.Visible = false;
                }
            }
            foreach (Control c in this.Controls.Find("_picIcon", true))
            {
                PictureBox pic = c as PictureBox;
                if (pic == null)
                {
                    continue;
                }
                pic.Visible = MessageBoxIcon.None != icon;
                if (pic.Visible)
                {
                    pic.Size = SystemIcons.Information.Size;
                    pic.Image = getIcon(icon).ToBitmap();
                }
            }
            this.Show();
            // Painted at once: the caller usually blocks the UI thread while the box is shown.
            this.Refresh();
        }

        private static Icon getIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand: return SystemIcons.Error;
                case MessageBoxIcon.Exclamation: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }
    }
}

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

        public DialogBase()
        {
            this.StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = DEFAULT_LOCATION;
            base.OnLoad(e);
        }
    }
}

/*
 * A TextBox with AutoSize turned off, so its height can be set freely instead of following the
 * font.
 */
using System.Windows.Forms;

namespace TALTEREL.Gui.GUI.Control
{
    /// <summary>
    /// 任意サイズTextBox
    /// </summary>
    public partial class FixedTextBox : TextBox
    {
        /// <summary>
        /// 既定
        /// </summary>
        public FixedTextBox()
        {
            InitializeComponent();
            AutoSize = false;
        }
    }
}

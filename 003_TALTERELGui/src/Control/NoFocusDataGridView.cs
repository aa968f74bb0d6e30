using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// フォーカス枠を表示しないデータグリッドビュー
    /// </summary>
    public class NoFocusDataGridView : DataGridView
    {
        /// <summary>
        /// No dotted focus rectangle is drawn around the current cell.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}

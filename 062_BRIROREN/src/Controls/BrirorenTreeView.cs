using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// PCTツリービュー
    /// </summary>
    public class BrirorenTreeView : Privatra.Windows.Forms.TreeViewEx
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BrirorenTreeView()
            : base()
        {
        }
    }
}

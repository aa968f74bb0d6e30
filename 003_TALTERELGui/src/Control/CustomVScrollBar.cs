using System.Drawing;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 画像で描画する垂直スクロールバー
    /// </summary>
    public class CustomVScrollBar : CustomScrollBarBase
    {
        public CustomVScrollBar()
        {
            this.Size = new Size(BAR_THICKNESS, 80);
        }

        protected override bool IsVertical
        {
            get { return true; }
        }
    }
}

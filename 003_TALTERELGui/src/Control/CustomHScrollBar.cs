using System.Drawing;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 画像で描画する水平スクロールバー
    /// </summary>
    public class CustomHScrollBar : CustomScrollBarBase
    {
        public CustomHScrollBar()
        {
            this.Size = new Size(80, BAR_THICKNESS);
        }

        protected override bool IsVertical
        {
            get { return false; }
        }
    }
}

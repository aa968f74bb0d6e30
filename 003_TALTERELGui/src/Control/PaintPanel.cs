using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// グラデーションで塗りつぶすパネル
    /// </summary>
    public class PaintPanel : Panel
    {
        private Color _gradientStartColor = Color.White;
        private Color _gradientEndColor = Color.Black;
        private GradientMode _mode = GradientMode.Vertical;
        private bool _drawBorder;
        private Color _borderColor = Color.Black;

        public PaintPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>グラデーション始点色</summary>
        public Color GradientStartColor { get { return _gradientStartColor; } set { _gradientStartColor = value; this.Invalidate(); } }

        /// <summary>グラデーション終点色</summary>
        public Color GradientEndColor { get { return _gradientEndColor; } set { _gradientEndColor = value; this.Invalidate(); } }

        /// <summary>グラデーションモード</summary>
        public GradientMode Mode { get { return _mode; } set { _mode = value; this.Invalidate(); } }

        /// <summary>枠線描画有無</summary>
        public bool DrawBorder { get { return _drawBorder; } set { _drawBorder = value; this.Invalidate(); } }

        /// <summary>枠線の色</summary>
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; this.Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Gradation.FillGradient(_mode, e.Graphics, this.ClientRectangle, _gradientStartColor, _gradientEndColor);
            if (_drawBorder && 0 < this.Width && 0 < this.Height)
            {
                using (var pen = new Pen(_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }
    }
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 角の丸いパネル
    /// </summary>
    /// <remarks>
    /// Fills a rounded rectangle with a solid colour or a vertical gradient and draws its
    /// outline; outside the corners the parent shows through.
    /// </remarks>
    public class RoundPanel : Panel
    {
        /// <summary>背景の種類</summary>
        public enum BackgroundKind
        {
            Solid,
            Gradient,
        }

        private int _arcWidth = 7;
        private int _arcHeight = 7;
        private int _borderWidth = 1;
        private Color _borderColor = Color.Empty;
        private Color _backgroundColor = Color.White;
        private Color _gradStartColor = Color.Silver;
        private Color _gradEndColor = Color.Black;
        private BackgroundKind _backGroundKind = BackgroundKind.Solid;

        public RoundPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
        }

        /// <summary>角の幅</summary>
        public int ArcWidth { get { return _arcWidth; } set { _arcWidth = value; this.Invalidate(); } }

        /// <summary>角の高さ</summary>
        public int ArcHeight { get { return _arcHeight; } set { _arcHeight = value; this.Invalidate(); } }

        /// <summary>枠線の幅</summary>
        public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; this.Invalidate(); } }

        /// <summary>枠線の色 (Empty: 枠線なし)</summary>
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; this.Invalidate(); } }

        /// <summary>背景色 (Solid)</summary>
        public Color BackgroundColor { get { return _backgroundColor; } set { _backgroundColor = value; this.Invalidate(); } }

        /// <summary>グラデーション始点色 (Gradient)</summary>
        public Color GradStartColor { get { return _gradStartColor; } set { _gradStartColor = value; this.Invalidate(); } }

        /// <summary>グラデーション終点色 (Gradient)</summary>
        public Color GradEndColor { get { return _gradEndColor; } set { _gradEndColor = value; this.Invalidate(); } }

        /// <summary>背景の種類</summary>
        public BackgroundKind BackGroundKind { get { return _backGroundKind; } set { _backGroundKind = value; this.Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = createRoundPath(rect))
            {
                if (BackgroundKind.Gradient == _backGroundKind)
                {
                    using (var brush = new LinearGradientBrush(rect, _gradStartColor, _gradEndColor, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillPath(brush, path);
                    }
                }
                else
                {
                    using (var brush = new SolidBrush(_backgroundColor))
                    {
                        e.Graphics.FillPath(brush, path);
                    }
                }
                if (!_borderColor.IsEmpty && 0 < _borderWidth)
                {
                    using (var pen = new Pen(_borderColor, _borderWidth))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }
        }

        private GraphicsPath createRoundPath(Rectangle rect)
        {
            // The arc sizes are capped so that the corners never overlap on a small panel.
            int w = System.Math.Max(1, System.Math.Min(_arcWidth * 2, rect.Width));
            int h = System.Math.Max(1, System.Math.Min(_arcHeight * 2, rect.Height));
            var path = new GraphicsPath();
            path.AddArc(rect.Left, rect.Top, w, h, 180, 90);
            path.AddArc(rect.Right - w, rect.Top, w, h, 270, 90);
            path.AddArc(rect.Right - w, rect.Bottom - h, w, h, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - h, w, h, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}

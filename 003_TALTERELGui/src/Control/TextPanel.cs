using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 文字列を描画するパネル
    /// </summary>
    /// <remarks>
    /// Draws its Text wrapped inside the padded client area, aligned by TextAlign and
    /// VerticalAlign.
    /// </remarks>
    public class TextPanel : Panel
    {
        /// <summary>縦方向の配置</summary>
        public enum VerticalAlignType
        {
            Top,
            Center,
            Bottom,
        }

        private HorizontalAlignment _textAlign = HorizontalAlignment.Left;
        private VerticalAlignType _verticalAlign = VerticalAlignType.Top;

        public TextPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public TextPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>横方向の配置</summary>
        public HorizontalAlignment TextAlign { get { return _textAlign; } set { _textAlign = value; this.Invalidate(); } }

        /// <summary>縦方向の配置</summary>
        public VerticalAlignType VerticalAlign { get { return _verticalAlign; } set { _verticalAlign = value; this.Invalidate(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(this.Padding.Left, this.Padding.Top,
                this.ClientSize.Width - this.Padding.Horizontal, this.ClientSize.Height - this.Padding.Vertical);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
            switch (_textAlign)
            {
                case HorizontalAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HorizontalAlignment.Right: flags |= TextFormatFlags.Right; break;
                default: flags |= TextFormatFlags.Left; break;
            }
            switch (_verticalAlign)
            {
                case VerticalAlignType.Center: flags |= TextFormatFlags.VerticalCenter; break;
                case VerticalAlignType.Bottom: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.Top; break;
            }
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rect, this.ForeColor, flags);
        }
    }
}

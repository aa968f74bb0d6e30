/*
 * Draws the label's text itself through DisableCustomizer.DrawString. It passes Enabled with both
 * ForeColor and DisableForeColor, so the disabled text color can be chosen. TextAlign is hidden
 * from the property grid and set to MiddleLeft in init, and the drawing rectangle is shifted two
 * pixels to the left.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// Enableだけじゃなくて、Enabled=falseのときに文字色を変えられるラベルです。
    /// </summary>
    public class CustomDisableLabel : Label
    {
        #region フィールド・Property
        /// <summary>
        /// Enabled=false時の文字色です。
        /// </summary>
        private Color _disableForeColor = Color.Gray;
        /// <summary>
        /// Passed to DisableCustomizer.DrawString on every paint; setting it repaints the label.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "Gray")]
        public Color DisableForeColor
        {
            get { return _disableForeColor; }
            set { _disableForeColor = value; this.Invalidate(); }
        }
        #endregion フィールド・Property

        #region Labelのオーバーライド
        /// <summary>
        /// Hidden from the property grid; init sets it to MiddleLeft, and the value is passed on to
        /// DisableCustomizer.DrawString.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new System.Drawing.ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }
        #endregion Labelのオーバーライド

        #region コンストラクタ・初期化
        public CustomDisableLabel()
        {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// デザイナのアクセシビリティ確保のためのコンストラクタです。
        /// </summary>
        /// <param name="container">コンテナ</param>
        public CustomDisableLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }

        private void init()
        {
            base.TextAlign = ContentAlignment.MiddleLeft;
        }
        #endregion コンストラクタ・初期化

        #region Labelのイベントハンドラオーバーライド
        /// <summary>
        /// base.OnPaint is not called, so the Label's own text drawing and the Paint event are
        /// skipped; only DisableCustomizer.DrawString puts text on screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // 描画矩形の微調整
            Rectangle rect = this.ClientRectangle;
            int offsetX = getOffsetX();
            int offsetY = getOffsetY();
            // The offset is always (-2,0); for example, a client rectangle (0,0,80,12) becomes
            // (-2,0,80,12).
            rect.Offset(offsetX, offsetY);

            // フィールドDisableForeColor色で文字を描画
            DisableCustomizer.DrawString(this.Text, this.Enabled,
                this.RightToLeft, e.Graphics, rect, this.TextAlign,
                this.Font, this.ForeColor, this.DisableForeColor, this.BackColor);
        }
        #endregion Labelのイベントハンドラオーバーライド

        #region private method
        private int getOffsetX()
        {
            return getLeftButtonOffsetX();
        }

        private int getLeftButtonOffsetX()
        {
            return -2;
        }

        private int getOffsetY()
        {
            return getMiddleButtonOffsetY();
        }

        /// <summary>
        /// Returns 0 for every TextAlign value, unlike the alignment-based Y offsets of the check
        /// box and radio button.
        /// </summary>
        private int getMiddleButtonOffsetY()
        {
            return 0;
        }
        #endregion private method

        #region DesignerとクライアントコードとのConflict回避用#
        /// <summary>
        /// Releases the designer container before the base label.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// デザイナのアクセシビリティ確保用
        /// </summary>
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion DesignerとクライアントコードとのConflict回避用
    }
}

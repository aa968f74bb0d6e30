/*
 * Keeps the normal radio button painting, then draws the text again through
 * DisableCustomizer.DrawString. It passes Enabled with both ForeColor and DisableForeColor, so the
 * disabled text color can be set. CheckAlign, TextAlign, Appearance and BackgroundImage are hidden
 * from the property grid and fixed in init. The text rectangle is shifted by a fixed 15 pixels in
 * X and by a Y offset chosen from TextAlign.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// Enabled=falseのときに文字色を変えられるラジオボタンです。
    /// </summary>
    public class CustomDisableRadioButton : RadioButton
    {
        #region フィールド・Property
        /// <summary>Enabled=false時の前景色</summary>
        private Color _disableForeColor = Color.Gray;
        /// <summary>
        /// Passed to DisableCustomizer.DrawString on every paint; setting it repaints the control.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "Gray")]
        public Color DisableForeColor
        {
            get { return _disableForeColor; }
            set { _disableForeColor = value; this.Invalidate(); }
        }
        #endregion

        #region RadioButtonのオーバーライド
        /// <summary>
        /// Hidden from the property grid; init pins the button glyph to MiddleLeft, which goes with
        /// the fixed 15-pixel X offset in getLeftButtonOffsetX.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new System.Drawing.ContentAlignment CheckAlign
        {
            get { return base.CheckAlign; }
            set { base.CheckAlign = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public new System.Drawing.ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public new System.Windows.Forms.Appearance Appearance
        {
            get { return base.Appearance; }
            set { base.Appearance = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public new System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        #endregion

        #region コンストラクタ・初期化
        public CustomDisableRadioButton()
        {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// デザイナのアクセシビリティ確保のためのコンストラクタです。
        /// </summary>
        /// <param name="container">コンテナ</param>
        public CustomDisableRadioButton(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            init();
        }

        private void init()
        {
            // UserPaint makes the control paint through OnPaint, so the custom text drawing there
            // runs on every repaint.
            this.SetStyle(ControlStyles.UserPaint, true);
            base.CheckAlign = ContentAlignment.MiddleLeft;
            base.TextAlign = ContentAlignment.MiddleLeft;
            base.Appearance = Appearance.Normal;
        }
        #endregion

        #region イベントハンドラ
        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first, so the custom text is drawn on top of it.
            base.OnPaint(e);

            // 描画矩形の微調整
            Rectangle rect = this.ClientRectangle;
            int offsetX = getOffsetX();
            int offsetY = getOffsetY();
            // With the MiddleLeft alignment set in init, the rectangle moves by (15,0); for
            // example, a 100x17 client area becomes (15,0,100,17).
            rect.Offset(offsetX, offsetY);

            // フィールドDisableForeColor色で文字を描画
            DisableCustomizer.DrawString(this.Text, this.Enabled,
                this.RightToLeft, e.Graphics, rect, this.TextAlign,
                this.Font, this.ForeColor, this.DisableForeColor, this.BackColor);
        }
        #endregion

        #region private method
        private int getOffsetX()
        {
            return getLeftButtonOffsetX();
        }

        /// <summary>
        /// The offset is fixed and does not change with CheckAlign or RightToLeft.
        /// </summary>
        private int getLeftButtonOffsetX()
        {
            return 15;
        }

        private int getOffsetY()
        {
            return getMiddleButtonOffsetY();
        }

        private int getMiddleButtonOffsetY()
        {
            // Top alignments move the text down two pixels, middle ones leave it in place, and
            // bottom ones move it up two; any other value gives zero.
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return 2;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    return 0;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return -2;
                default:
                    return 0;
            }
        }
        #endregion

        #region DesignerとクライアントコードとのConflict回避用#
        /// <summary>
        /// Releases the designer container before the base radio button.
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

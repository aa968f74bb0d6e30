/*
 * A button whose background image follows mouse, focus and enabled state. Each event maps to a
 * MOUSE_STYLE. GetNewImage turns that style and Enabled into one of four image properties, and
 * UpdateImage assigns it and repaints. If the chosen property is null, the previous picture stays.
 * While disabled, ImgBG_Disable is chosen for every style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// The four images are public properties that show in the designer's property grid.
    /// </summary>
    class ImageButton : Button
    {

        #region CONSTRUCT

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageButton()
        {
            this.MouseDown += (s, e) => { ImageButton_MouseDown(s, e); };
            this.MouseUp += (s, e) => { ImageButton_MouseUp(s, e); };
            // Hovering shows ImgBG_Focus, and the mouse leaving shows ImgBG_Normal.
            this.MouseEnter += (s, e) => { this.UpdateImage(MOUSE_STYLE.Enter); };
            this.MouseLeave += (s, e) => { this.UpdateImage(MOUSE_STYLE.Leave); };
            // None gives ImgBG_Normal while enabled and ImgBG_Disable while disabled.
            this.EnabledChanged += (s, e) => { this.UpdateImage(MOUSE_STYLE.None); };
            // Losing focus also returns to ImgBG_Normal.
            this.Leave += (s, e) => { this.UpdateImage(MOUSE_STYLE.Leave); };
            //カーソル移動だけではフォーカスが移らないため、キー移動時に画像を切り替えないように
            this.KeyDown += (s, e) => { e.Handled = true; };
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ImageButton()
        {
            // The references are cleared; the images themselves are not disposed here.
            this.ImgBG_Normal = null;
            this.ImgBG_Focus = null;
            this.ImgBG_Push = null;
            this.ImgBG_Disable = null;
        }

        #endregion

        /// <summary>
        /// Up and Enter both lead to the focus image; Leave and None lead to the normal one.
        /// </summary>
        private enum MOUSE_STYLE
        {
            Up,
            Down,
            Enter,
            Leave,
            None,
        }

        #region PROPATY

        #region BACK IMAGE

        [System.ComponentModel.Browsable(true)]
        public Image ImgBG_Normal
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(true)]
        public Image ImgBG_Focus
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(true)]
        public Image ImgBG_Push
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(true)]
        public Image ImgBG_Disable
        {
            get;
            set;
        }

        /// <summary>
        /// フォーカス枠を表示しない
        /// </summary>
        protected override bool ShowFocusCues
        {
            // Always false, so no focus rectangle is drawn over the images.
            get { return false; }
        }

        protected override bool DoubleBuffered
        {
            // The getter reports true whatever was set; the setter still passes the value to the
            // base.
            get { return true; }
            set { base.DoubleBuffered = value; }
        }

        #endregion

        #endregion

        #region EVENT METHOD

        /// <summary>
        /// コントロールの OnPaint イベントを発生させる
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Exceptions from base painting are swallowed, so a failed paint is skipped silently.
            try {
                base.OnPaint(pe);
            }
            catch (Exception) { }
            
        }

        /// <summary>
        /// MouseUp時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            // コントロールのクライアント領域上のマウスポインタの位置を取得
            try{
            // The cursor is read at release time in client coordinates. Edges count as inside, so
            // with Width 80, X = 80 still selects the focus image.
            Point clp = this.PointToClient(Control.MousePosition);
            //ボタン外でMouseUpになった場合はBG_Normalに戻す
            if ((0 <= clp.X && clp.X <= this.Width &&
                0 <= clp.Y && clp.Y <= this.Height))
            {
                this.UpdateImage(MOUSE_STYLE.Up);
            }
            else
            {
                // Released outside the button: back to ImgBG_Normal.
                this.UpdateImage(MOUSE_STYLE.Leave);
            }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// MouseDown時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            // マウスのRボタンのダウンイベントは処理しない
            if (MouseButtons.Right == e.Button)
                return;

            // 押下時はImgBG_Pushのイメージを表示
            this.UpdateImage(MOUSE_STYLE.Down);
        }

        #endregion

        #region INNER METHOD

        /// <summary>
        /// 背景画像更新
        /// </summary>
        /// <param name="style">スタイル</param>
        private void UpdateImage(MOUSE_STYLE style)
        {
            // A null image leaves the current background in place instead of clearing it.
            if (this.GetNewImage(style) == null)
            {
                return;
            }

            this.BackgroundImage = this.GetNewImage(style);

            // Invalidate makes the new image show at once.
            this.Invalidate();
        }

        /// <summary>
        /// 新しい背景画像を取得する
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private Image GetNewImage(MOUSE_STYLE style)
        {
            //Disable
            if (!this.Enabled)
                return ImgBG_Disable;

            // Up
            if (MOUSE_STYLE.Up == style)
                return ImgBG_Focus;

            // Down
            if (MOUSE_STYLE.Down == style)
                return ImgBG_Push;

            // Enter
            if (MOUSE_STYLE.Enter == style)
                return ImgBG_Focus;

            // Leave
            return ImgBG_Normal;
        }

        #endregion

    }
}

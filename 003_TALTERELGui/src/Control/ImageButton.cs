/*
 * A WinForms button that swaps its BackgroundImage between four caller-supplied images to show
 * normal, hover, pressed and disabled states. InitializeComponent, run from the constructor, makes
 * the button flat with no border and wires mouse, focus-leave and EnabledChanged events to
 * handlers. Each handler passes a MOUSE_STYLE to updateImage, which picks the image for that state
 * and repaints. Hidden focus cues and forced double buffering leave the image as the only visible
 * chrome.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TALTEREL.Gui.Control
{
    public class ImageButton : Button
    {
        /// <summary>
        /// Event kinds passed to updateImage: Up and Enter both choose the focus image, while Leave
        /// and None both choose the normal image.
        /// </summary>
        private enum MOUSE_STYLE
        {
            Up,
            Down,
            Enter,
            Leave,
            None,
        }
        // 初始圖片/ 滑鼠按下/ 滑鼠上/ 沒有作用
        private Image _imgBG_Normal = null;
        private Image _imgBG_Focus = null;
        private Image _imgBG_Push = null;
        private Image _imgBG_Disable = null;

        private IContainer components = null;

        ///<summary> 建构函式 </summary>
        public ImageButton()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only drops the image references; the images are not disposed here.
        /// </summary>
        ~ImageButton()
        {
            this._imgBG_Normal = null;
            this._imgBG_Focus = null;
            this._imgBG_Push = null;
            this._imgBG_Disable = null;
        }

        #region implement

        /// <summary>
        /// The setters only store the image, so a newly assigned image does not appear until the
        /// next mouse, focus or enabled event calls updateImage.
        /// </summary>
        [Browsable(true)]
        public Image ImgBG_Normal
        {
            get { return this._imgBG_Normal; }
            set { this._imgBG_Normal = value; }
        }

        [Browsable(true)]
        public Image ImgBG_Focus
        {
            get { return this._imgBG_Focus; }
            set { this._imgBG_Focus = value; }
        }

        [Browsable(true)]
        public Image ImgBG_Push
        {
            get { return this._imgBG_Push; }
            set { this._imgBG_Push = value; }
        }

        [Browsable(true)]
        public Image ImgBG_Disable
        {
            get { return this._imgBG_Disable; }
            set { this._imgBG_Disable = value; }
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }

        /// <summary>
        /// The getter always reports true, whatever value was last passed to the setter.
        /// </summary>
        protected override bool DoubleBuffered
        {
            get { return true; }
            set { base.DoubleBuffered = value; }
        }

        /// <summary>
        /// Any exception thrown while the base class paints is caught and ignored, so this paint
        /// pass ends without raising it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
            }
            catch(Exception )
            {
            }
        }

        #endregion

        private void updateImage(ImageButton.MOUSE_STYLE style)
        {
            Image img = null;

            // When the button is disabled, the disabled image wins over every mouse state.
            if (this.Enabled == false)
            {
                img = this._imgBG_Disable;
            }
            else
            {
                switch (style)
                {
                    case MOUSE_STYLE.Up:
                        img = this._imgBG_Focus;
                        break;
                    case MOUSE_STYLE.Down:
                        img = this._imgBG_Push;
                        break;
                    case MOUSE_STYLE.Enter:
                        img = this._imgBG_Focus;
                        break;
                    case MOUSE_STYLE.Leave:
                        img = this._imgBG_Normal;
                        break;
                    case MOUSE_STYLE.None:
                    default:
                        img = this._imgBG_Normal;
                        break;
                }
            }

            // A null image keeps the current BackgroundImage, so with no focus image set, hovering
            // keeps showing the normal image.
            if (img != null)
            {
                this.BackgroundImage = img;
                this.Invalidate();
            }
        }

        #region event

        private void ImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                //滑鼠目前位置
                Point p1 = this.PointToClient(System.Windows.Forms.Control.MousePosition);

                // The bounds check is inclusive, so on an 80-pixel-wide button a release at X = 80
                // still shows the focus image, while X = 81 shows the normal image.
                if (0 <= p1.X && p1.X <= this.Width &&
                    0 <= p1.Y && p1.Y <= this.Height)
                {
                    updateImage(ImageButton.MOUSE_STYLE.Up);
                }
                else
                {
                    updateImage(ImageButton.MOUSE_STYLE.Leave);
                }
            }
            catch (Exception)
            {
            }
        }

        private void ImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press never shows the pushed image, but MouseUp has no such check, so
            // releasing a right click still switches to the focus or normal image.
            if (MouseButtons.Right == e.Button)
            {
                return;
            }

            updateImage(ImageButton.MOUSE_STYLE.Down);
        }

        private void ImageButton_MouseEnter(object sender, EventArgs e)
        {
            updateImage(ImageButton.MOUSE_STYLE.Enter);
        }

        private void ImageButton_MouseLeave(object sender, EventArgs e)
        {
            updateImage(ImageButton.MOUSE_STYLE.Leave);
        }

        private void ImageButton_EnabledChanged(object sender, EventArgs e)
        {
            // None resolves to the normal image when enabled and to the disabled image when
            // disabled.
            updateImage(ImageButton.MOUSE_STYLE.None);
        }

        private void ImageButton_Leave(object sender, EventArgs e)
        {
            // Losing input focus resets the button to its normal image.
            updateImage(ImageButton.MOUSE_STYLE.Leave);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Base OnKeyDown is not called, so subscribers to the KeyDown event are not raised.
            kevent.Handled = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。 </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MouseLeave += new System.EventHandler(this.ImageButton_MouseLeave);
            this.Leave += new System.EventHandler(this.ImageButton_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseUp);
            this.EnabledChanged += new System.EventHandler(this.ImageButton_EnabledChanged);
            this.MouseEnter += new System.EventHandler(this.ImageButton_MouseEnter);

            this.ResumeLayout(false);
        }

        #endregion
    }
}

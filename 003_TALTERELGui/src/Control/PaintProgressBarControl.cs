/*
 * Draws a horizontal progress bar as a composite control: a rounded background panel holds four
 * docked 3-pixel padding panels and a gradient panel whose width forms the bar. Value and each
 * styling setter route through setValue. setValue clamps the value into Minimum..Maxmum, sizes the
 * gradient panel in proportion to the space between the left and right padding, and picks one of
 * three color pairs by comparing the clamped value with Border1Value and Border2Value. Resizing
 * reruns the same calculation, and background and outline styling are passed straight through to
 * the child panels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    public class PaintProgressBarControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private RoundPanel _pnlBackground;
        private PaintPanel _pnlProgress;
        /// <summary>
        /// The widths of the left and right padding panels are subtracted from the control width in
        /// setValue, so they set the bar's maximum width.
        /// </summary>
        private Panel _pnlRight;
        private Panel _pnlLeft;
        private Panel _pnlBottom;
        private Panel _pnlTop;


        /// <summary>
        /// Unlike the styling setters, Minimum and Maxmum only store the new bound; the bar width
        /// and colors are recomputed at the next Value assignment or resize.
        /// </summary>
        public int Minimum { get { return _minimum; } set { _minimum = value; } }
        public int Maxmum { get { return _maxmum; } set { _maxmum = value; } }
        /// <summary>
        /// The raw, unclamped value is kept and returned by the getter; clamping happens only
        /// inside setValue for drawing.
        /// </summary>
        public int Value { get { return _value; } set { _value = value; setValue(value); } }

        /// <summary>
        /// Each styling setter stores its value, then calls setValue(Value) so the color band is
        /// chosen again with the new setting before the control is invalidated.
        /// </summary>
        public Color DefaultCenterColor
        {
            get { return _defaultCenterColor; }
            set
            {
                _defaultCenterColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color DefaultEndColor
        {
            get { return _defaultEndColor; }
            set
            {
                _defaultEndColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public int Border1Value
        {
            get { return _border1Value; }
            set
            {
                _border1Value = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color Border1CenterColor
        {
            get { return _border1CenterColor; }
            set
            {
                _border1CenterColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color Border1EndColor
        {
            get { return _border1EndColor; }
            set
            {
                _border1EndColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public int Border2Value
        {
            get { return _border2Value; }
            set
            {
                _border2Value = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color Border2CenterColor
        {
            get { return _border2CenterColor; }
            set
            {
                _border2CenterColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color Border2EndColor
        {
            get { return _border2EndColor; }
            set
            {
                _border2EndColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        /// <summary>
        /// From here the properties keep no fields of their own and read and write the child
        /// panels' properties directly.
        /// </summary>
        public bool DrawOutlineBorder
        {
            get { return _pnlProgress.DrawBorder; }
            set
            {
                _pnlProgress.DrawBorder = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color OutlineBorderColor
        {
            get { return _pnlProgress.BorderColor; }
            set
            {
                _pnlProgress.BorderColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color BackSolidColor
        {
            get { return _pnlBackground.BackgroundColor; }
            set
            {
                _pnlBackground.BackgroundColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color BackGradStartColor
        {
            get { return _pnlBackground.GradStartColor; }
            set
            {
                _pnlBackground.GradStartColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color BackGradEndColor
        {
            get { return _pnlBackground.GradEndColor; }
            set
            {
                _pnlBackground.GradEndColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public RoundPanel.BackgroundKind BackgroundKind
        {
            get { return _pnlBackground.BackGroundKind; }
            set
            {
                _pnlBackground.BackGroundKind = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return _pnlBackground.BorderColor; }
            set
            {
                _pnlBackground.BorderColor = value;
                setValue(Value);
                this.Invalidate();
            }
        }

        private int _minimum;
        private int _maxmum;
        private int _value;
        private Color _defaultCenterColor;
        private Color _defaultEndColor;
        private int _border1Value;
        private Color _border1CenterColor;
        private Color _border1EndColor;
        private int _border2Value;
        private Color _border2CenterColor;
        private Color _border2EndColor;

        public PaintProgressBarControl()
        {
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT reduces flicker when the bar is
            // resized and repainted often.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;

            _minimum = 0;
            _maxmum = 100;
            _value = 0;
            _defaultCenterColor = Color.FromArgb(40, 210, 43);
            _defaultEndColor = Color.FromArgb(171, 237, 172);
            // The borders are computed once from the initial maximum of 100, giving 80 and 100,
            // and do not follow later changes to Maxmum.
            _border1Value = _maxmum - 20;
            _border1CenterColor = Color.FromArgb(255, 165, 0);
            _border1EndColor = Color.FromArgb(255, 192, 129);
            _border2Value = _maxmum;
            _border2CenterColor = Color.FromArgb(255, 0, 0);
            _border2EndColor = Color.FromArgb(255, 27, 129);

            // This first call replaces the designer's placeholder Aqua/Lime gradient with the
            // default colors and sets the bar to zero width.
            setValue(_value);
        }

        private void setValue(int value)
        {
            // 値を決定する。
            int progresslValue = 0;
            // A value outside the range is pinned to the nearest bound, so the bar never exceeds
            // the space between the padding panels.
            if (value < _minimum)
            {
                progresslValue = _minimum;
            }
            else if (value > _maxmum)
            {
                progresslValue = _maxmum;
            }
            else
            {
                progresslValue = value;
            }

            // 割合からサイズを決定する。
            var progressBarWidth = this.Width - _pnlLeft.Width - _pnlRight.Width;
            // Integer arithmetic multiplies before dividing, and the divisor Maxmum minus Minimum
            // must be nonzero. With the default 150-pixel width there are 144 pixels, so a value
            // of 50 in 0..100 gives 144*50/100 = 72.
            _pnlProgress.Width = progressBarWidth * (progresslValue - _minimum) / (_maxmum - _minimum);

            // With a control 50 pixels wide there are 44 pixels, so a value of 1 gives 44*1/100 =
            // 0 and is raised to 1 here. The test is against zero, not against Minimum.
            if (0 < progresslValue && _pnlProgress.Width <= 0)
            {
                // ゼロでない点数なのに幅がゼロになると、不自然なので補正する。
                _pnlProgress.Width = 1;
            }

            // With the defaults of 80 and 100, the value 79 uses the default pair, 85 uses the
            // Border1 pair, and 100 uses the Border2 pair. The lower bound of each band is
            // inclusive and the upper bound is exclusive.
            if (_minimum <= progresslValue && progresslValue < _border1Value)
            {
                _pnlProgress.GradientStartColor = _defaultCenterColor;
                _pnlProgress.GradientEndColor = _defaultEndColor;
            }
            else if (_border1Value <= progresslValue && progresslValue < _border2Value)
            {
                _pnlProgress.GradientStartColor = _border1CenterColor;
                _pnlProgress.GradientEndColor = _border1EndColor;
            }
            else if (_border2Value <= progresslValue)
            {
                _pnlProgress.GradientStartColor = _border2CenterColor;
                _pnlProgress.GradientEndColor = _border2EndColor;
            }
            else
            {
                _pnlProgress.GradientStartColor = Color.Transparent;
                _pnlProgress.GradientEndColor = Color.Transparent;
            }

            // Refresh repaints the progress panel immediately, so the new width and gradient show
            // without waiting for the control's own invalidation.
            _pnlProgress.Refresh();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Recompute the bar width for the new size; skipped while the range is not yet set.
            if (_maxmum != _minimum)
            {
                setValue(_value);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child panels are released through
            // the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlBackground = new RoundPanel();
            this._pnlProgress = new TALTEREL.Gui.Control.PaintPanel();
            this._pnlRight = new System.Windows.Forms.Panel();
            this._pnlLeft = new System.Windows.Forms.Panel();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBackground
            // 
            this._pnlBackground.ArcHeight = 7;
            this._pnlBackground.ArcWidth = 7;
            this._pnlBackground.BackColor = System.Drawing.Color.Transparent;
            this._pnlBackground.BackgroundColor = System.Drawing.Color.White;
            this._pnlBackground.BackGroundKind = TALTEREL.Gui.Control.RoundPanel.BackgroundKind.Solid;
            this._pnlBackground.BorderColor = System.Drawing.Color.Empty;
            this._pnlBackground.BorderWidth = 1;
            this._pnlBackground.Controls.Add(this._pnlProgress);
            this._pnlBackground.Controls.Add(this._pnlRight);
            this._pnlBackground.Controls.Add(this._pnlLeft);
            this._pnlBackground.Controls.Add(this._pnlBottom);
            this._pnlBackground.Controls.Add(this._pnlTop);
            this._pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlBackground.GradEndColor = System.Drawing.Color.Black;
            this._pnlBackground.GradStartColor = System.Drawing.Color.Silver;
            this._pnlBackground.Location = new System.Drawing.Point(0, 0);
            this._pnlBackground.Name = "_pnlBackground";
            this._pnlBackground.Size = new System.Drawing.Size(150, 23);
            this._pnlBackground.TabIndex = 0;
            // 
            // _pnlProgress
            // 
            this._pnlProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._pnlProgress.GradientEndColor = System.Drawing.Color.Lime;
            this._pnlProgress.GradientStartColor = System.Drawing.Color.Aqua;
            this._pnlProgress.Location = new System.Drawing.Point(3, 3);
            this._pnlProgress.Mode = TALTEREL.Gui.Control.GradientMode.CenterVertical;
            this._pnlProgress.Name = "_pnlProgress";
            this._pnlProgress.Size = new System.Drawing.Size(144, 17);
            this._pnlProgress.TabIndex = 0;
            // 
            // _pnlRight
            // 
            this._pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._pnlRight.Location = new System.Drawing.Point(147, 3);
            this._pnlRight.Name = "_pnlRight";
            this._pnlRight.Size = new System.Drawing.Size(3, 17);
            this._pnlRight.TabIndex = 0;
            // 
            // _pnlLeft
            // 
            this._pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlLeft.Location = new System.Drawing.Point(0, 3);
            this._pnlLeft.Name = "_pnlLeft";
            this._pnlLeft.Size = new System.Drawing.Size(3, 17);
            this._pnlLeft.TabIndex = 0;
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBottom.Location = new System.Drawing.Point(0, 20);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(150, 3);
            this._pnlBottom.TabIndex = 0;
            // 
            // _pnlTop
            // 
            this._pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlTop.Location = new System.Drawing.Point(0, 0);
            this._pnlTop.Name = "_pnlTop";
            this._pnlTop.Size = new System.Drawing.Size(150, 3);
            this._pnlTop.TabIndex = 0;
            // 
            // PaintProgressBarControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._pnlBackground);
            this.Name = "PaintProgressBarControl";
            this.Size = new System.Drawing.Size(150, 23);
            this._pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

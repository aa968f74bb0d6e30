using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 画像で描画するスクロールバー (CustomVScrollBar / CustomHScrollBar の共通部分)
    /// </summary>
    /// <remarks>
    /// The bar draws the bitmaps that LoadBitmap names from Properties.Resources: each part has
    /// _Normal, _Focus (mouse over), _Select (pressed) and _Disable images; the track has a
    /// plain, Head and Foot image. The reachable values are Minimum..Maximum-LargeChange, and
    /// every change of Value, from the user or from code, raises Scroll.
    /// </remarks>
    public abstract class CustomScrollBarBase : System.Windows.Forms.Control
    {
        /// <summary>バーの太さ</summary>
        protected const int BAR_THICKNESS = 15;
        private const int MIN_THUMB_LENGTH = 8;

        private enum Part { None, Decrement, Increment, Thumb, TrackBefore, TrackAfter }

        private int _minimum = 0;
        private int _maximum = 100;
        private int _smallChange = 1;
        private int _largeChange = 10;
        private int _value = 0;

        // [0] decrement button, [1] increment button, [2] thumb head, [3] thumb foot, [4] thumb;
        // each with the four states Normal, Focus, Select, Disable.
        private readonly Image[,] _images = new Image[5, 4];
        private Image _back, _backHead, _backFoot;

        private Part _hoverPart = Part.None;
        private Part _pressedPart = Part.None;
        private int _dragOffset;
        private readonly Timer _repeatTimer = new Timer();

        /// <summary>スクロールイベント</summary>
        public event ScrollEventHandler Scroll;

        protected CustomScrollBarBase()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            _repeatTimer.Interval = 100;
            _repeatTimer.Tick += (s, e) => repeatStep();
        }

        /// <summary>縦方向のバーかどうか</summary>
        protected abstract bool IsVertical { get; }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; if (_maximum < value) _maximum = value; changeValue(_value, ScrollEventType.ThumbPosition); this.Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (value < _minimum) _minimum = value; changeValue(_value, ScrollEventType.ThumbPosition); this.Invalidate(); }
        }

        public int SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = Math.Max(0, value); }
        }

        public int LargeChange
        {
            get { return _largeChange; }
            set { _largeChange = Math.Max(0, value); changeValue(_value, ScrollEventType.ThumbPosition); this.Invalidate(); }
        }

        /// <summary>
        /// Kept within Minimum..Maximum-LargeChange; a change raises Scroll.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set { changeValue(value, ScrollEventType.ThumbPosition); }
        }

        /// <summary>親コントロール内の位置と大きさ</summary>
        public Rectangle ClientBounds
        {
            get { return this.Bounds; }
            set { this.Bounds = value; }
        }

        /// <summary>
        /// Loads the bar's images from the resources by name.
        /// </summary>
        public void LoadBitmap(string decrement, string increment, string barHead, string barFoot, string bar, string barBack)
        {
            string[] names = { decrement, increment, barHead, barFoot, bar };
            string[] states = { "_Normal", "_Focus", "_Select", "_Disable" };
            for (int i = 0; i < names.Length; i++)
            {
                for (int j = 0; j < states.Length; j++)
                {
                    _images[i, j] = loadImage(names[i] + states[j]);
                }
            }
            _back = loadImage(barBack);
            _backHead = loadImage(barBack + "Head");
            _backFoot = loadImage(barBack + "Foot");
            this.Invalidate();
        }

        private static Image loadImage(string name)
        {
            return Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture) as Image;
        }

        private int maxValue
        {
            get { return Math.Max(_minimum, _maximum - _largeChange); }
        }

        private void changeValue(int newValue, ScrollEventType type)
        {
            int value = Math.Max(_minimum, Math.Min(newValue, maxValue));
            int oldValue = _value;
            if (value == oldValue && ScrollEventType.ThumbPosition == type)
            {
                return;
            }
            _value = value;
            this.Invalidate();
            var handler = Scroll;
            if (handler != null)
            {
                handler(this, new ScrollEventArgs(type, oldValue, value,
                    IsVertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
            }
        }

        #region layout
        private int length { get { return IsVertical ? this.Height : this.Width; } }
        private int thickness { get { return IsVertical ? this.Width : this.Height; } }
        private int buttonLength { get { return Math.Min(thickness, length / 2); } }
        private int trackLength { get { return Math.Max(0, length - buttonLength * 2); } }

        private int thumbLength
        {
            get
            {
                int range = _maximum - _minimum;
                if (range <= 0 || range <= _largeChange)
                {
                    return trackLength;
                }
                return Math.Min(trackLength, Math.Max(MIN_THUMB_LENGTH, (int)((long)trackLength * _largeChange / range)));
            }
        }

        private int thumbPosition
        {
            get
            {
                int span = maxValue - _minimum;
                int free = trackLength - thumbLength;
                int offset = (span <= 0 || free <= 0) ? 0 : (int)((long)free * (_value - _minimum) / span);
                return buttonLength + offset;
            }
        }

        private Rectangle partRect(int start, int len)
        {
            return IsVertical ? new Rectangle(0, start, this.Width, len) : new Rectangle(start, 0, len, this.Height);
        }

        private Part hitTest(Point p)
        {
            int pos = IsVertical ? p.Y : p.X;
            if (pos < buttonLength) return Part.Decrement;
            if (length - buttonLength <= pos) return Part.Increment;
            if (pos < thumbPosition) return Part.TrackBefore;
            if (pos < thumbPosition + thumbLength) return Part.Thumb;
            return Part.TrackAfter;
        }
        #endregion

        #region paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int track = trackLength;
            int button = buttonLength;

            // track
            Rectangle trackRect = partRect(button, track);
            drawImage(g, _back, trackRect, SystemColors.ControlDark);
            int capLength = Math.Min(thickness / 2, track / 2);
            drawImage(g, _backHead, partRect(button, capLength), Color.Empty);
            drawImage(g, _backFoot, partRect(button + track - capLength, capLength), Color.Empty);

            // buttons
            drawImage(g, stateImage(0, Part.Decrement), partRect(0, button), SystemColors.ControlDarkDark);
            drawImage(g, stateImage(1, Part.Increment), partRect(length - button, button), SystemColors.ControlDarkDark);

            // thumb
            if (this.Enabled && maxValue > _minimum)
            {
                int pos = thumbPosition;
                int len = thumbLength;
                int cap = Math.Min(thickness / 2, len / 2);
                drawImage(g, stateImage(4, Part.Thumb), partRect(pos, len), SystemColors.ControlLight);
                drawImage(g, stateImage(2, Part.Thumb), partRect(pos, cap), Color.Empty);
                drawImage(g, stateImage(3, Part.Thumb), partRect(pos + len - cap, cap), Color.Empty);
            }
        }

        private Image stateImage(int index, Part part)
        {
            int state = 0;
            if (!this.Enabled) state = 3;
            else if (_pressedPart == part) state = 2;
            else if (_hoverPart == part) state = 1;
            return _images[index, state] ?? _images[index, 0];
        }

        private static void drawImage(Graphics g, Image image, Rectangle rect, Color fallback)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            if (image != null)
            {
                g.DrawImage(image, rect);
            }
            else if (!fallback.IsEmpty)
            {
                using (var brush = new SolidBrush(fallback))
                {
                    g.FillRectangle(brush, rect);
                }
            }
        }
        #endregion

        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MouseButtons.Left != e.Button || !this.Enabled)
            {
                return;
            }
            _pressedPart = hitTest(e.Location);
            if (Part.Thumb == _pressedPart)
            {
                _dragOffset = (IsVertical ? e.Y : e.X) - thumbPosition;
            }
            else
            {
                repeatStep();
                _repeatTimer.Start();
            }
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Part.Thumb == _pressedPart)
            {
                int free = trackLength - thumbLength;
                if (0 < free)
                {
                    int pos = (IsVertical ? e.Y : e.X) - _dragOffset - buttonLength;
                    int value = _minimum + (int)((long)(maxValue - _minimum) * pos / free);
                    changeValue(value, ScrollEventType.ThumbTrack);
                }
                return;
            }
            Part hover = hitTest(e.Location);
            if (hover != _hoverPart)
            {
                _hoverPart = hover;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _repeatTimer.Stop();
            if (Part.Thumb == _pressedPart)
            {
                changeValue(_value, ScrollEventType.ThumbPosition);
            }
            if (Part.None != _pressedPart)
            {
                _pressedPart = Part.None;
                changeValue(_value, ScrollEventType.EndScroll);
            }
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hoverPart = Part.None;
            this.Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// One step for the pressed button or track part; repeated by the timer while held.
        /// </summary>
        private void repeatStep()
        {
            switch (_pressedPart)
            {
                case Part.Decrement:
                    changeValue(_value - _smallChange, ScrollEventType.SmallDecrement);
                    break;
                case Part.Increment:
                    changeValue(_value + _smallChange, ScrollEventType.SmallIncrement);
                    break;
                case Part.TrackBefore:
                    if (hitTest(this.PointToClient(Cursor.Position)) == Part.TrackBefore || !_repeatTimer.Enabled)
                        changeValue(_value - _largeChange, ScrollEventType.LargeDecrement);
                    break;
                case Part.TrackAfter:
                    if (hitTest(this.PointToClient(Cursor.Position)) == Part.TrackAfter || !_repeatTimer.Enabled)
                        changeValue(_value + _largeChange, ScrollEventType.LargeIncrement);
                    break;
                default:
                    _repeatTimer.Stop();
                    break;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _repeatTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

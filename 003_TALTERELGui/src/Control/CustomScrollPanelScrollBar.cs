/*
 * Hosts a custom vertical and a custom horizontal scroll bar in a panel, laid out along its right
 * and bottom edges, with a corner panel covering the square where they meet. The two visibility
 * flags are only stored; they take effect when OnResize runs ScrollBarVisible, either on a real
 * resize or through ScrollBarVisibleChanged. Scroll events from both bars go out through the
 * single ScrollBarExOnScroll event, with this panel as sender. The mouse wheel steps the vertical
 * bar by SmallChange. The panel moves no content itself; subscribers react to the forwarded event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// カスタムスクロールパネル
    /// </summary>
    public class CustomScrollPanelScrollBar : System.Windows.Forms.Panel
    { 
        #region フィールド、プロパティ、イベント

        /// <summary>
        /// スクロールバー領域
        /// </summary>
        protected CustomVScrollBar _vScrollBar = new CustomVScrollBar();
        /// <summary>
        /// Horizontal counterpart of _vScrollBar; both bars are created with the panel and become
        /// its children in the Init methods the constructor calls.
        /// </summary>
        protected CustomHScrollBar _hScrollBar = new CustomHScrollBar();
        /// <summary>
        /// Requested visibility of the vertical bar. Only ScrollBarVisible reads it, so a change
        /// through VerticalScrollBarVisible shows nothing until OnResize or ScrollBarVisibleChanged
        /// runs.
        /// </summary>
        private bool verticalScrollBarVisible = false;
        private bool horizontalScrollBarVisible = false;
        
        /// <summary>
        /// Pass-through to the vertical bar's Maximum; InitVerticalScrollBar fixes the minimum at
        /// 0.
        /// </summary>
        public int VerticalScrollBarMaximum
        {
            get { return _vScrollBar.Maximum; }
            set { _vScrollBar.Maximum = value; }
        }

        public int VerticalScrollBarSmallChange
        {
            get { return _vScrollBar.SmallChange; }
            set { _vScrollBar.SmallChange = value; }
        }

        public int VerticalScrollBarLargeChange
        {
            get { return _vScrollBar.LargeChange; }
            set { _vScrollBar.LargeChange = value; }
        }

        /// <summary>
        /// Setting this only records the request; call ScrollBarVisibleChanged afterwards to apply
        /// it.
        /// </summary>
        public bool VerticalScrollBarVisible
        {
            get { return verticalScrollBarVisible; }
            set { verticalScrollBarVisible = value; }
        }

        public int HorizontalScrollBarMaximum
        {
            get { return _hScrollBar.Maximum; }
            set { _hScrollBar.Maximum = value; }
        }

        public int HorizontalScrollBarSmallChange
        {
            get { return _hScrollBar.SmallChange; }
            set { _hScrollBar.SmallChange = value; }
        }
        public int HorizontalScrollBarLargeChange
        {
            get { return _hScrollBar.LargeChange; }
            set { _hScrollBar.LargeChange = value; }
        }

        /// <summary>
        /// Like VerticalScrollBarVisible, this is applied only on the next OnResize.
        /// </summary>
        public bool HorizontalScrollBarVisible
        {
            get { return horizontalScrollBarVisible; }
            set { horizontalScrollBarVisible = value; }
        }

        /// <summary>
        /// スクロールイベント
        /// </summary>
        public event EventHandler<ScrollEventArgs> ScrollBarExOnScroll;
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 角のパネル
        /// </summary>
        private System.Windows.Forms.Panel _cornerPanel;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomScrollPanelScrollBar()
        {
            // InitializeComponent runs first because it creates _cornerPanel, which OnResize
            // reads; the bars are attached only after it.
            InitializeComponent();

            this.InitVerticalScrollBar();
            this.InitHorizontalScrollBar();

        }

        /// <summary>
        /// スクロール時イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnScroll(ScrollEventArgs e)
        {
        }

        /// <summary>
        /// スクロール時イベント（CustomVScrollBarのイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void _vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Only real position changes are forwarded; a notification with equal old and new
            // values is dropped. The sender passed on is this panel, so subscribers can't tell
            // from it which bar moved.
            if (e.NewValue != e.OldValue)
            {
                if (ScrollBarExOnScroll != null)
                {
                    ScrollBarExOnScroll(this,e);
                }
            }
        }


        /// <summary>
        /// スクロール時イベント（CustomHScrollBarのイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void _hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Same forwarding rule as the vertical handler, through the same event.
            if (e.NewValue != e.OldValue)
            {
                if (ScrollBarExOnScroll != null)
                {
                    ScrollBarExOnScroll(this,e);
                }
            }
        }
        /// <summary>
        /// マウスのホイールイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Without a visible vertical bar the wheel does nothing; the horizontal bar is never
            // driven by the wheel.
            if (!_vScrollBar.Visible)
            {
                return;
            }

            // 変更前の値取得
            int oldValue = _vScrollBar.Value;

            // A positive Delta (wheel turned away from the user) moves up by one SmallChange,
            // clamped at 0. For example, Value 5 with SmallChange 8 gives -3, which is clamped to
            // 0. The local oldValue holds this target and is passed as the new value of the
            // ScrollEventArgs.
            if (0 < e.Delta)
            {
                // プラスだったら数値を減らす
                oldValue -= _vScrollBar.SmallChange;
                if (oldValue < 0)
                {
                    oldValue = 0;
                }
                // When the bar is already at 0, nothing is raised or changed.
                if (_vScrollBar.Value != 0)
                {
                    ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.SmallIncrement, _vScrollBar.Value, oldValue);
                    // OnScroll is overridden in this class with an empty body, so this call does
                    // nothing here unless a subclass overrides it; it does not raise
                    // ScrollBarExOnScroll.
                    this.OnScroll(se);
                    _vScrollBar.Value = oldValue;
                }
            }
            else if (e.Delta < 0)
            {
                // マイナスだったら数値を増やす
                oldValue += _vScrollBar.SmallChange;

                // A negative Delta moves down by one SmallChange; for example, Value 16 with
                // SmallChange 8 targets 24.
                ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.SmallIncrement, _vScrollBar.Value, oldValue);
                this.OnScroll(se);

                _vScrollBar.Value = oldValue;
            }
        }

        /// <summary>
        /// リサイズイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {

            // The stored visibility flags are applied first, because the widths computed below
            // depend on which bars are visible.
            this.ScrollBarVisible();

            //スクロールバー位置初期化
            _vScrollBar.Value = 0;
            // Every resize returns both bars to position 0, including one triggered by
            // ScrollBarVisibleChanged.
            _hScrollBar.Value = 0;

            ///基本的に右下コーナーパネルでしか位置合わせをしないけど
            ///Parentの中には右下コーナーパネルがいないので
            ///両方表示のときは幅調整する。
            int vScrollBarWidth = 0;
            // These hold how much of the other edge each visible bar takes. A hidden bar
            // contributes 0, so the other bar spans the full edge.
            int hScrollBarWidth = 0;

            // スクロールバーの真ん中に配置されると目障りなので
            // なるべく片方に寄せておく
            if (_vScrollBar.Visible) // 縦スクロールバーが表示されている場合
            {
                vScrollBarWidth = _vScrollBar.Width;
            }
            if (_hScrollBar.Visible) // 横スクロールバーが表示されている場合
            {
                hScrollBarWidth = _hScrollBar.Height;
            }

            // Example: ClientSize 300x200 with both bars visible, bar width 17 and bar height 17.
            // The vertical bounds become (283, 0, 17, 183) and the horizontal bounds (0, 183, 283,
            // 17), leaving a 17x17 square at (283, 183).
            _vScrollBar.ClientBounds = new Rectangle(this.ClientSize.Width - _vScrollBar.Width, 0, _vScrollBar.Width, this.ClientSize.Height - hScrollBarWidth);
            _hScrollBar.ClientBounds = new Rectangle(0, this.ClientSize.Height - _hScrollBar.Height, this.ClientSize.Width - vScrollBarWidth, _hScrollBar.Height);



            //両方表示してたら角のパネルで隠す
            if (0 < vScrollBarWidth && 0 < hScrollBarWidth)
            {
                // The corner panel takes the vertical bar's left and the horizontal bar's top, so
                // it fills exactly that square.
                _cornerPanel.Left = _vScrollBar.Left;
                _cornerPanel.Top = _hScrollBar.Top;
                _cornerPanel.Width = _vScrollBar.Width;
                _cornerPanel.Height = _hScrollBar.Height;
                _cornerPanel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                _cornerPanel.Visible = true;
            }
            else
            {
                _cornerPanel.Visible = false;
            }
        }

        /// <summary>
        /// 垂直スクロールバーを初期化
        /// </summary>
        private void InitVerticalScrollBar()
        {
            // スクロールバー初期化
            _vScrollBar.Minimum = 0;
            // Anchor is None because OnResize places the bar explicitly on every resize.
            _vScrollBar.Anchor = AnchorStyles.None;
            // Setting Parent adds the bar to this panel's Controls.
            _vScrollBar.Parent = this;
            _vScrollBar.Visible = true;
            // This is the only place the bar's Scroll is hooked to the forwarding handler.
            _vScrollBar.Scroll += new ScrollEventHandler(_vScrollBar_Scroll);
            _vScrollBar.Margin = new Padding(0, 0, 0, 0);
            _vScrollBar.TabStop = false;

            //名前はリソース見ればかかれている。VからHへ書き換えれば、HScrollになる
            // スクロールバー読込み
            _vScrollBar.LoadBitmap("VScrollUp", "VScrollDown", "VScrollBarHead", "VScrollBarFoot", "VScrollBar", "VScrollBarBack");
        }

        /// <summary>
        /// Mirrors InitVerticalScrollBar for the horizontal bar, with its own resource names.
        /// </summary>
        private void InitHorizontalScrollBar()
        {
            // スクロールバー初期化
            _hScrollBar.Minimum = 0;
            _hScrollBar.Anchor = AnchorStyles.None;
            _hScrollBar.Parent = this;
            _hScrollBar.Visible = true;
            _hScrollBar.Scroll += new ScrollEventHandler(_hScrollBar_Scroll);
            _hScrollBar.Margin = new Padding(0, 0, 0, 0);
            _hScrollBar.TabStop = false;

            //名前はリソース見ればかかれている。VからHへ書き換えれば、HScrollになる
            // スクロールバー読込み
            _hScrollBar.LoadBitmap("HScrollLeft", "HScrollRight", "HScrollBarHead", "HScrollBarFoot", "HScrollBar", "HScrollBarBack");
        }


        /// <summary>
        /// 縦横スクロールバーの表示非表示
        /// </summary>
        private void ScrollBarVisible()
        {
            // Copies the two stored flags onto the bars' Visible properties; OnResize relies on
            // these values right after this call.
            if (verticalScrollBarVisible)
            {
                // スクロールバーの表示
                _vScrollBar.Visible = true;
            }
            else
            {
                _vScrollBar.Visible = false;
            }

            if (horizontalScrollBarVisible)
            {
                // スクロールバーの表示
                _hScrollBar.Visible = true;
            }
            else
            {
                _hScrollBar.Visible = false;
            }
        }

        /// <summary>
        /// 表示、非表示変更
        /// </summary>
        public void ScrollBarVisibleChanged()
        {
            // Reruns the full resize layout so new visibility flags take effect. As a side effect,
            // both bar positions reset to 0.
            this.OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// リソース解法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this._cornerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _cornerPanel
            // 
            this._cornerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom));
            this._cornerPanel.Location = new System.Drawing.Point(0, 0);
            this._cornerPanel.Name = "_cornerPanel";
            this._cornerPanel.Size = new System.Drawing.Size(200, 100);
            this._cornerPanel.TabIndex = 0;
            this.Controls.Add(this._cornerPanel);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Child controls added at run time are moved into an inner _targetPanel that sits inside a
 * CustomScrollPanelScrollBar, and scrolling moves that inner panel by the change in bar value.
 * refreshPanelSize, run on layout, paint and resize, finds how far the children reach right and
 * down, decides which bars show, sizes the inner panel and sets bar ranges before telling the bar
 * panel to re-lay itself out. A resize moves the inner panel back to the origin. In design mode
 * controls are added to this panel directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control {
    public partial class CustomScrollPanel : Panel{
        #region init
        /// <summary>
        /// Space in pixels reserved for one bar when checking whether the other bar is needed.
        /// </summary>
        private const int SCROLL_WIDTH = 15;

        public CustomScrollPanel() {
            InitializeComponent();
            _scrollBarPanel.Visible = false;
            _scrollBarPanel.HorizontalScrollBarVisible = false;
            _scrollBarPanel.VerticalScrollBarVisible = false;
            // Bar movement reaches this panel only through this event, which moves _targetPanel.
            _scrollBarPanel.ScrollBarExOnScroll += _scrollPanelEx_ScrollBarExOnScroll;
            _targetPanel.Visible = false;
        }

        protected override void InitLayout() {
            base.InitLayout();
            refreshPanelSize();
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            // デザイン時以外に追加した場合
            if (!this.DesignMode) {
                if (e.Control != _scrollBarPanel && e.Control != _targetPanel) {
                    // Adding the control to _targetPanel moves it out of this panel's own
                    // Controls, so it scrolls with the inner panel.
                    _targetPanel.Controls.Add(e.Control);
                    _scrollBarPanel.Visible = true;
                    _targetPanel.Visible = true;
                    // The panel's own scrollbars are kept hidden so only the custom bars show.
                    this.HorizontalScroll.Visible = false;
                    this.VerticalScroll.Visible = false;
                }
            } else {
                base.OnControlAdded(e);
            }
        }
        #endregion

        #region private function
        protected override void OnPaint(PaintEventArgs e) {
            // Sizes are recalculated on every paint so bars follow child controls that moved or
            // resized.
            refreshPanelSize();
            base.OnPaint(e);
        }

        void _scrollPanelEx_ScrollBarExOnScroll(object sender, ScrollEventArgs e) {
            // Example: value 30 to 50 gives move 20, and the panel's Y goes from -30 to -50.
            int move = e.NewValue - e.OldValue;
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) {
                _targetPanel.Location = new Point(_targetPanel.Location.X, _targetPanel.Location.Y - move);
            } else {
                _targetPanel.Location = new Point(_targetPanel.Location.X - move, _targetPanel.Location.Y);
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // The inner panel returns to the origin because the bar ranges are rebuilt for the new
            // size.
            _targetPanel.Location = new Point(0, 0);
            refreshPanelSize();
        }

        private void refreshPanelSize() {
            int panelMaxWidth = 0;
            int panelMaxHeight = 0;
            int horizontalMargin = 0;
            int verticalMargin = 0;
            int controlCnt = 0;

            // 最大サイズを取得
            foreach (System.Windows.Forms.Control c in _targetPanel.Controls) {
                // Each child's far edge is padded with this panel's right and bottom margins.
                int maxWidth = c.Location.X + c.Size.Width + this.Margin.Right;
                int maxHeight = c.Location.Y + c.Size.Height + this.Margin.Bottom;

                panelMaxWidth = panelMaxWidth < maxWidth ? maxWidth : panelMaxWidth;
                panelMaxHeight = panelMaxHeight < maxHeight ? maxHeight : panelMaxHeight;

                controlCnt++;
            }

            // スクロールを表示するかどうか判断

            // 横幅
            if (this.Size.Width < panelMaxWidth) {
                _scrollBarPanel.HorizontalScrollBarVisible = true;
                verticalMargin = SCROLL_WIDTH;
            } else if (this.Size.Height < panelMaxHeight && this.Size.Width < panelMaxWidth + SCROLL_WIDTH) {
                // スクロール部分のためバーを追加しないと最大幅が反映されない
                _scrollBarPanel.HorizontalScrollBarVisible = true;
                verticalMargin = SCROLL_WIDTH;
            } else {
                _scrollBarPanel.HorizontalScrollBarVisible = false;
            }

            // 縦幅
            if (this.Size.Height < panelMaxHeight) {
                _scrollBarPanel.VerticalScrollBarVisible = true;
                horizontalMargin = SCROLL_WIDTH;
            } else if (this.Size.Width < panelMaxWidth && this.Size.Height < panelMaxHeight + SCROLL_WIDTH) {
                // スクロール部分のためバーを追加しないと最大幅が反映されない
                _scrollBarPanel.VerticalScrollBarVisible = true;
                horizontalMargin = SCROLL_WIDTH;
            } else {
                _scrollBarPanel.VerticalScrollBarVisible = false;
            }

            // 内部パネルのサイズ設定
            int panelWidth = 0;
            int panelHeight = 0;

            // Along an axis with a bar the inner panel takes the content size; otherwise it fills
            // this panel.
            if (_scrollBarPanel.VerticalScrollBarVisible) {
                panelHeight = panelMaxHeight;
            } else {
                panelHeight = this.Size.Height;
            }

            if (_scrollBarPanel.HorizontalScrollBarVisible) {
                panelWidth = panelMaxWidth;
            } else {
                panelWidth = this.Size.Width;
            }

            _targetPanel.Size = new Size(panelWidth, panelHeight);

            // スクロールバーの設定
            if (_scrollBarPanel.VerticalScrollBarVisible) {
                // 縦バーを表示するのであれば縦の設定を行う
                _scrollBarPanel.VerticalScrollBarMaximum = panelMaxHeight;
                // verticalMargin is set when the horizontal bar shows, so the page height leaves
                // room for that bar.
                _scrollBarPanel.VerticalScrollBarLargeChange = this.Size.Height - verticalMargin;
                // SmallChange is the average extent per child control, for example 600 over 4
                // controls gives 150.
                _scrollBarPanel.VerticalScrollBarSmallChange = panelMaxHeight / controlCnt;
            }
            if (_scrollBarPanel.HorizontalScrollBarVisible) {
                // 横バーを表示するのであれば横の設定を行う
                _scrollBarPanel.HorizontalScrollBarMaximum = panelMaxWidth;
                // horizontalMargin is set when the vertical bar shows, so the page width leaves
                // room for that bar.
                _scrollBarPanel.HorizontalScrollBarLargeChange = this.Size.Width - horizontalMargin;
                _scrollBarPanel.HorizontalScrollBarSmallChange = panelMaxWidth / controlCnt;
            }

            // スクロールバーのサイズ再設定
            _scrollBarPanel.ScrollBarVisibleChanged();
        }
        #endregion
    }
}

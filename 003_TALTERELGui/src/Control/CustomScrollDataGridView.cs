/*
 * Hosts a DataGridView inside a Panel, hides the grid's own scrollbars and shows custom vertical
 * and horizontal scrollbar controls plus a corner panel, keeping them in step with the grid. Any
 * change to rows, columns, sizes or visibility calls refreshSize, which measures the content,
 * decides which bars show, shrinks the grid to the area the bars leave and sets the bar ranges.
 * Moving a custom bar scrolls the grid by row index or pixel offset, and the grid's own Scroll
 * event writes its position back into the bar. A grid is attached through the DataGridView
 * property, which moves the event handlers from the old grid to the new one. The _isUpdating flag
 * lets nested refreshes share one BeginUpdate/EndUpdate pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control {
    /// <summary>
    /// スクロールバー機能付きのDataGridViewです。
    /// </summary>
    public partial class CustomScrollDataGridView : Panel {

        #region init
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomScrollDataGridView() : base() {
            // インスタンスを初期化する
            InitializeComponent();
            // 垂直スクロールバーを初期化する
            initVerticalScrollBar();
            // 水平スクロールバーを初期化する
            initHorizontalScrollBar();
            // データグリッドビューを初期化する
            initDataGridView();
        }

        /// <summary>
        /// イベントハンドラを追加します。
        /// </summary>
        private void addEventHandler() {
            // Every handler here is also removed in removeEventHandler, so the two lists must stay
            // in step or a replaced grid would keep calling into this control.
            if (_dataGridView != null) {
                _dataGridView.RowsAdded += _dataGridView_RowsAdded;
                _dataGridView.RowsRemoved += _dataGridView_RowsRemoved;
                _dataGridView.RowHeightChanged += _dataGridView_RowHeightChanged;
                _dataGridView.ColumnAdded += _dataGridView_ColumnAdded;
                _dataGridView.ColumnRemoved += _dataGridView_ColumnRemoved;
                _dataGridView.ColumnWidthChanged += _dataGridView_ColumnWidthChanged;
                _dataGridView.MouseWheel += _dataGridView_MouseWheel;
                _dataGridView.KeyDown += _dataGridView_KeyDown;
                _dataGridView.Scroll += _dataGridView_Scroll;
            }
        }

        /// <summary>
        /// イベントハンドラを削除します。
        /// </summary>
        private void removeEventHandler() {
            if (_dataGridView != null) {
                _dataGridView.RowsAdded -= _dataGridView_RowsAdded;
                _dataGridView.RowsRemoved -= _dataGridView_RowsRemoved;
                _dataGridView.RowHeightChanged -= _dataGridView_RowHeightChanged;
                _dataGridView.ColumnAdded -= _dataGridView_ColumnAdded;
                _dataGridView.ColumnRemoved -= _dataGridView_ColumnRemoved;
                _dataGridView.ColumnWidthChanged -= _dataGridView_ColumnWidthChanged;
                _dataGridView.MouseWheel -= _dataGridView_MouseWheel;
                _dataGridView.KeyDown -= _dataGridView_KeyDown;
                _dataGridView.Scroll -= _dataGridView_Scroll;
            }
        }

        /// <summary>
        /// データグリッドビューを初期化します。
        /// </summary>
        private void initDataGridView() {
            // In the constructor _dataGridView is still null, so this body only runs when a grid
            // is assigned through the DataGridView property.
            if (_dataGridView != null) {
                // イベントハンドラを追加する
                addEventHandler();
                // 標準のスクロールバーを表示しない
                _dataGridView.ScrollBars = ScrollBars.None;
                // The grid sits at the top left so that the vertical bar takes the right edge and
                // the horizontal bar the bottom edge.
                _dataGridView.Location = new Point(0, 0);
                _dataGridView.BorderStyle = BorderStyle.None;
                // Sizes are recalculated so the new grid's content decides bar visibility right
                // away.
                refreshSize();
            }
        }

        /// <summary>
        /// 垂直スクロールバーを初期化します。
        /// </summary>
        private void initVerticalScrollBar() {
            _vScrollBar.Minimum = 0;
            _vScrollBar.Maximum = 100;
            _vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            _vScrollBar.Parent = this;
            // Bars start hidden; changeScrollBarVisible decides later whether they show.
            _vScrollBar.Visible = false;
            _vScrollBar.Margin = new Padding(0, 0, 0, 0);
            _vScrollBar.LoadBitmap("VScrollUp", "VScrollDown", "VScrollBarHead", "VScrollBarFoot", "VScrollBar", "VScrollBarBack");
            this.Controls.Add(_vScrollBar);
        }

        /// <summary>
        /// 水平スクロールバーを初期化します。
        /// </summary>
        private void initHorizontalScrollBar() {
            _hScrollBar.Minimum = 0;
            _hScrollBar.Maximum = 100;
            _hScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _hScrollBar.Parent = this;
            // Starts hidden like the vertical bar; refreshSize turns it on only when the content
            // is wider than the client area.
            _hScrollBar.Visible = false;
            _hScrollBar.Margin = new Padding(0, 0, 0, 0);
            _hScrollBar.LoadBitmap("HScrollLeft", "HScrollRight", "HScrollBarHead", "HScrollBarFoot", "HScrollBar", "HScrollBarBack");
            this.Controls.Add(_hScrollBar);
        }

        /// <summary>
        /// レイアウトを初期化します。
        /// </summary>
        protected override void InitLayout() {

            base.InitLayout();

            // The bars are placed along the right and bottom edges and anchored there, so later
            // resizes keep them in place without extra code.
            _vScrollBar.Left = this.ClientSize.Width - _vScrollBar.Width;
            _vScrollBar.Top = 0;
            _vScrollBar.Height = this.ClientSize.Height;
            _vScrollBar.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

            _hScrollBar.Left = 0;
            _hScrollBar.Top = this.ClientSize.Height - _hScrollBar.Height;
            _hScrollBar.Width = this.ClientSize.Width;
            _hScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            // The corner panel fills the square where the two bars would meet; it is shown only
            // when both bars are visible.
            _cornerPanel.Left = _vScrollBar.Left;
            _cornerPanel.Top = _hScrollBar.Top;
            _cornerPanel.Width = _vScrollBar.Width;
            _cornerPanel.Height = _hScrollBar.Height;
            _cornerPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Layout is ready at this point, so sizes are measured against the real client area.
            refreshSize();
        }
        #endregion

        #region private event
        /// <summary>
        /// 任意のキーが押下された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void _dataGridView_KeyDown(object sender, KeyEventArgs e) {

            // Key scrolling is handled only for DrawBackgroundDataGridView grids whose
            // AllowSelectRow is false; otherwise the grid processes keys itself.
            if (!(_dataGridView is DrawBackgroundDataGridView)) {
                return;
            }

            // プロパティでキー移動を行うように設定されていない場合の設定
            if (((DrawBackgroundDataGridView)_dataGridView).AllowSelectRow) {
                return;
            }

            // Each key is turned into the same ScrollEventArgs a bar would send, so
            // _vScrollBar_Scroll does the scrolling. Up and Down move one row through the Small
            // cases; Prior and Next fall to the default branch, where NewValue (Value plus or
            // minus LargeChange pixels) is turned into a row index.
            ScrollEventArgs ScrollEventArgs = null;
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Up:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.SmallDecrement,
                        _vScrollBar.Value - _vScrollBar.SmallChange);
                    break;
                case System.Windows.Forms.Keys.Down:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.SmallIncrement,
                        _vScrollBar.Value + _vScrollBar.SmallChange);
                    break;
                case System.Windows.Forms.Keys.Prior:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.LargeDecrement,
                        _vScrollBar.Value - _vScrollBar.LargeChange);
                    break;
                case System.Windows.Forms.Keys.Next:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.LargeIncrement,
                        _vScrollBar.Value + _vScrollBar.LargeChange);
                    break;
                case System.Windows.Forms.Keys.Home | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.First,
                        _vScrollBar.Minimum);
                    break;
                case System.Windows.Forms.Keys.End | System.Windows.Forms.Keys.Control:
                    ScrollEventArgs = new ScrollEventArgs(ScrollEventType.Last,
                        _vScrollBar.Maximum);
                    break;
            }

            // Handled is set only for the mapped keys, so the grid does not also act on them;
            // other keys pass through.
            if (ScrollEventArgs != null) {
                _vScrollBar_Scroll(_dataGridView, ScrollEventArgs);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 垂直スクロールが操作された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        protected void _vScrollBar_Scroll(object sender, ScrollEventArgs e) {
            // Update is suspended on the grid's window until the finally block, which also runs on
            // the early return below.
            Utility.BeginUpdate(_dataGridView.Handle);

            try {
                // No change means nothing to scroll, but the finally block still ends the update
                // and repaints.
                if (e.NewValue == e.OldValue) {
                    // スクロールバーの値が変更されていない場合は戻る
                    return;
                }

                // Bar values are pixel offsets while the grid scrolls by whole rows, so each case
                // sets FirstDisplayedScrollingRowIndex.
                switch (e.Type) {
                    case ScrollEventType.First:
                        // 最初の要素へスクロール
                        _dataGridView.FirstDisplayedScrollingRowIndex = 0;
                        break;
                    case ScrollEventType.Last:
                        // 最後の要素へスクロール
                        _dataGridView.FirstDisplayedScrollingRowIndex = _dataGridView.RowCount - 1;
                        break;
                    case ScrollEventType.SmallDecrement:
                        // The bounds checks keep the index within 0 to RowCount - 1 when stepping
                        // one row.
                        if (0 < _dataGridView.FirstDisplayedScrollingRowIndex) {
                            _dataGridView.FirstDisplayedScrollingRowIndex--;
                        }
                        break;
                    case ScrollEventType.SmallIncrement:
                        if (_dataGridView.FirstDisplayedScrollingRowIndex < _dataGridView.RowCount - 1) {
                            _dataGridView.FirstDisplayedScrollingRowIndex++;
                        }
                        break;
                    // ThumbPosition and EndScroll do nothing; thumb dragging goes to the default
                    // branch while the thumb moves.
                    case ScrollEventType.ThumbPosition:
                        break;
                    case ScrollEventType.EndScroll:
                        break;
                    default:
                        // Example: rows of 20, 20 and 30 pixels with NewValue 45 give running sums
                        // 20, 40, 70, so row 2 becomes the first displayed row.
                        _dataGridView.FirstDisplayedScrollingRowIndex = getScrollRowIndex(e.NewValue);
                        break;
                }

                // The current cell moves only while the horizontal bar is at 0 and the first
                // displayed row is a valid index; it keeps the current column.
                if (0 == _hScrollBar.Value
                    && (0 <= _dataGridView.FirstDisplayedScrollingRowIndex && _dataGridView.FirstDisplayedScrollingRowIndex < _dataGridView.RowCount)) {
                    // スクロールによりセル位置がずれた場合はセル位置を変更しスクロールバーの位置ずれを解消する
                    _dataGridView.CurrentCell = _dataGridView.Rows[_dataGridView.FirstDisplayedScrollingRowIndex].Cells[_dataGridView.CurrentCell.ColumnIndex];
                }

            } catch {
            } finally {
                // Ending the update and repainting the panel here covers success, early return and
                // a swallowed exception.
                Utility.EndUpdate(_dataGridView.Handle);
                this.Refresh();
            }

        }

        /// <summary>
        /// 水平スクロールが操作された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        protected void _hScrollBar_Scroll(object sender, ScrollEventArgs e) {
            // Suspends the grid's redraw; the finally block ends it and repaints however the
            // method exits.
            Utility.BeginUpdate(_dataGridView.Handle);

            try {
                // An unchanged value skips the offset assignment, but the finally block still
                // runs.
                if (e.NewValue == e.OldValue) {
                    // スクロールバーの値が変更されていない場合は戻る
                    return;
                }
                // 水平スクロール
                _dataGridView.HorizontalScrollingOffset = e.NewValue;
            } catch {
            } finally {
                Utility.EndUpdate(_dataGridView.Handle);
                this.Refresh();
            }

        }

        /// <summary>
        /// スクロールが操作された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        private void _dataGridView_Scroll(object sender, ScrollEventArgs e) {
            // This runs when the grid scrolls on its own, for example by keyboard or selection,
            // and copies the new position into the matching bar.
            Utility.BeginUpdate(_dataGridView.Handle);

            try {
                if (ScrollOrientation.VerticalScroll == e.ScrollOrientation) {
                    // The bar's handler is detached while Value is written, so the write cannot
                    // feed back into the grid as a new scroll; it is attached again right after.
                    _vScrollBar.Scroll -= this._vScrollBar_Scroll;
                    // The grid reports a row index, which getVScrollValue turns into the pixel
                    // offset the bar uses.
                    _vScrollBar.Value = getVScrollValue(_dataGridView.FirstDisplayedScrollingRowIndex);
                    _vScrollBar.Scroll += this._vScrollBar_Scroll;
                } else {
                    _hScrollBar.Scroll -= this._hScrollBar_Scroll;
                    // Horizontal scrolling is already in pixels, so NewValue is copied as is.
                    _hScrollBar.Value = e.NewValue;
                    _hScrollBar.Scroll += this._hScrollBar_Scroll;
                }
            } finally {
                Utility.EndUpdate(_dataGridView.Handle);
                this.Refresh();
            }

        }

        /// <summary>
        /// データグリッドビュー上でマウスホイールが操作された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        private void _dataGridView_MouseWheel(object sender, MouseEventArgs e) {
            // The update is suspended so the row change below is drawn once, after the finally
            // block.
            Utility.BeginUpdate(_dataGridView.Handle);

            try {
                // The panel's own OnMouseWheel is called with the grid's event data before the
                // grid is scrolled.
                base.OnMouseWheel(e);
                // Each wheel event moves exactly one row whatever the size of Delta; a Delta of 0
                // does nothing.
                if (0 < e.Delta) {
                    // マウスホイールを上に回転した場合はスクロールを上へ移動
                    if (0 < _dataGridView.FirstDisplayedScrollingRowIndex) {
                        _dataGridView.FirstDisplayedScrollingRowIndex--;
                    }
                } else if (e.Delta < 0) {
                    // マウスホイールを下に回転した場合はスクロールを下へ移動
                    if (_dataGridView.FirstDisplayedScrollingRowIndex < _dataGridView.RowCount - 1) {
                        _dataGridView.FirstDisplayedScrollingRowIndex++;
                    }
                }
            } finally {
                Utility.EndUpdate(_dataGridView.Handle);
                this.Refresh();
            }

        }

        /// <summary>
        /// サイズが変更された場合に発生するハンドラ
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Only the client area changed, so the cached content sizes are reused instead of
            // being measured again.
            refreshSize(false);
        }

        /// <summary>
        /// データグリッドビューの行が追加された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void _dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // Row count changes the content height, so bar visibility and ranges are recalculated.
            refreshSize();
        }

        /// <summary>
        /// データグリッドビューの行が削除された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void _dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            // Removing rows can make the vertical bar unnecessary; refreshSize hides it and resets
            // its value.
            refreshSize();
        }

        /// <summary>
        /// データグリッドビューのカラムが追加された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        private void _dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e) {
            // A new column widens the content and may bring in the horizontal bar.
            refreshSize();
        }

        /// <summary>
        /// データグリッドビューのカラムが削除された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        private void _dataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e) {
            // Removing a column narrows the content and may hide the horizontal bar.
            refreshSize();
        }

        /// <summary>
        /// データグリッドビューの行高さが変更された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void _dataGridView_RowHeightChanged(object sender, DataGridViewRowEventArgs e) {
            // Total height is the sum of visible row heights, so one row changing height changes
            // the vertical range.
            refreshSize();
        }

        /// <summary>
        /// データグリッドビューの列幅が変更された場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void _dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            // Column widths make up the content width that the horizontal range is built from.
            refreshSize();
        }

        /// <summary>
        /// 画面表示/非表示が切り替わった場合に発生するハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントデータ</param>
        void CustomScrollDataGridView_VisibleChanged(object sender, EventArgs e) {
            // Sizes are measured again when the control is shown or hidden, in case content
            // changed while it was hidden.
            refreshSize();
        }
        #endregion

        #region private function

        /// <summary>
        /// スクロール位置から行インデックスを取得します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int getScrollRowIndex(int value) {

            // Walks rows adding heights until the running sum passes value and returns that row.
            // With no rows, or a value at or past the summed height, it returns 0.
            if (0 < _dataGridView.RowCount) {
                int Tmp = 0;
                foreach (DataGridViewRow Row in _dataGridView.Rows) {
                    Tmp += Row.Height;

                    if (value < Tmp) {
                        return Row.Index;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 行インデックスで行位置を取得します。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int getVScrollValue(int rowIndex) {

            // Sums the heights of all rows before rowIndex. Example: heights 20, 20, 30 and
            // rowIndex 2 give 40; rowIndex 0 or less gives 0.
            int Value = 0;
            if (0 < rowIndex) {
                foreach (DataGridViewRow Row in _dataGridView.Rows) {
                    if (rowIndex <= Row.Index) {
                        break;
                    }
                    Value += Row.Height;
                }
            }

            return Value;
        }

        /// <summary>
        /// スクロール列位置から列インデックスを取得します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int getScrollColumnIndex(int value) {

            // Works like getScrollRowIndex with column widths: returns the first column whose
            // running width sum exceeds value, otherwise 0.
            if (0 < _dataGridView.ColumnCount) {
                int Tmp = 0;
                foreach (DataGridViewColumn Column in _dataGridView.Columns) {
                    Tmp += Column.Width;

                    if (value < Tmp) {
                        return Column.Index;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 列インデックスから列位置を取得します。
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        private int getHScrollValue(int columnIndex) {
            // Sums the widths of columns before columnIndex, the horizontal counterpart of
            // getVScrollValue.
            int Value = 0;
            if (0 < columnIndex) {
                foreach (DataGridViewColumn Column in _dataGridView.Columns) {
                    if (columnIndex <= Column.Index) {
                        break;
                    }
                    Value += Column.Width;
                }
            }

            return Value;
        }

        /// <summary>
        /// コントロールのサイズを調整します。
        /// </summary>
        private void refreshSize() {
            // The parameterless form re-measures the content; OnResize calls the overload with
            // false to reuse cached sizes.
            refreshSize(true);
        }

        /// <summary>
        /// コントロールのサイズを調整します。
        /// </summary>
        /// <param name="isCalcSize">調整サイズを再取得するかどうか</param>
        private void refreshSize(bool isCalcSize) {
            // Nothing to size without a grid; this also guards calls made before one is assigned.
            if (_dataGridView == null) return;

            bool IsBeginUpdate = false;
            // Only the outermost call begins and ends the update, so a call that runs while
            // another is in progress does not end the grid's update early.
            if (!_isUpdating) {
                _isUpdating = true;
                IsBeginUpdate = true;
                Utility.BeginUpdate(_dataGridView.Handle);
            }

            try {
                // Scroll handlers are detached while visibility, range and value are rewritten, so
                // none of these changes reach the scroll handlers.
                _vScrollBar.Scroll -= this._vScrollBar_Scroll;
                _hScrollBar.Scroll -= this._hScrollBar_Scroll;

                Size TmpMaxSize = calcDataGridViewMaxSize(isCalcSize);
                // Visibility must be known before sizing, because the grid gets only the space the
                // visible bars leave.
                changeScrollBarVisible(TmpMaxSize);

                int vsbw = _vScrollBar.Visible ? _vScrollBar.Width : 0;
                int hsbh = _hScrollBar.Visible ? _hScrollBar.Height : 0;
                // Example: client 400x300, vertical bar 17 wide and visible, horizontal hidden
                // gives a grid of 383x300.
                _dataGridView.Size = new Size(this.ClientSize.Width - vsbw, this.ClientSize.Height - hsbh);

                refreshScrollBar();

                // Removing before adding leaves exactly one subscription, however many times this
                // method has run.
                _vScrollBar.Scroll -= this._vScrollBar_Scroll;
                _hScrollBar.Scroll -= this._hScrollBar_Scroll;
                _vScrollBar.Scroll += this._vScrollBar_Scroll;
                _hScrollBar.Scroll += this._hScrollBar_Scroll;

            } finally {
                // Only the call that began the update ends it, clears the flag and invalidates the
                // grid.
                if (IsBeginUpdate) {
                    Utility.EndUpdate(_dataGridView.Handle);
                    _isUpdating = false;
                    _dataGridView.Invalidate();
                }
            }

        }

        /// <summary>
        /// スクロールバーの表示可否を変更します。
        /// </summary>
        /// <param name="clientSize"></param>
        private void changeScrollBarVisible(Size clientSize) {

            // 垂直スクロールバーの表示可否を設定
            _vScrollBar.Visible = isVisibleVScrollBar(clientSize);

            // 水平スクロールバーの表示可否を設定
            _hScrollBar.Visible = isVisibleHScrollBar(clientSize);

            // A hidden bar is reset to its minimum so a stale offset does not remain once the
            // content fits.
            if (!_vScrollBar.Visible) {
                // 垂直スクロールバーが非表示であれば位置を初期化
                _vScrollBar.Value = _vScrollBar.Minimum;
            }

            if (!_hScrollBar.Visible) {
                // 水平スクロールバーが非表示であれば位置を初期化
                _hScrollBar.Value = _hScrollBar.Minimum;
            }

            // The corner square is only needed where both bars meet.
            _cornerPanel.Visible = _hScrollBar.Visible && _vScrollBar.Visible ? true : false;

        }

        /// <summary>
        /// 垂直スクロールバーを表示するかどうか判定する
        /// </summary>
        /// <param name="clientSize"></param>
        /// <returns></returns>
        private bool isVisibleVScrollBar(Size clientSize) {
            // The CustomScrollBars setting can forbid the vertical bar whatever the content size.
            if (ScrollBars.None == this.CustomScrollBars || ScrollBars.Horizontal == this.CustomScrollBars) {
                return false;
            }

            // Shows when content is taller than the client, or when it is wider (so the horizontal
            // bar appears) and taller than the height left above that bar. Example: client
            // 400x300, bar 17 high, content 500x290 gives 290 > 283, so true.
            if (this.ClientSize.Height < clientSize.Height
                || (this.ClientSize.Width < clientSize.Width && (this.ClientSize.Height - _hScrollBar.Height) < clientSize.Height)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 水平スクロールバーを表示するかどうか判定する
        /// </summary>
        /// <param name="clientSize"></param>
        /// <returns></returns>
        private bool isVisibleHScrollBar(Size clientSize) {
            // The horizontal bar is forbidden when the setting is None or Vertical.
            if (ScrollBars.None == this.CustomScrollBars || ScrollBars.Vertical == this.CustomScrollBars) {
                return false;
            }

            // Vertical visibility is set first in changeScrollBarVisible, so this check can use
            // it: content wider than the client, or wider than the width left beside a visible
            // vertical bar.
            if (this.ClientSize.Width < clientSize.Width
                || (_vScrollBar.Visible && (this.ClientSize.Width - _vScrollBar.Width) < clientSize.Width)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// スクロールバーのサイズを調整します。
        /// </summary>
        private void refreshScrollBar() {
            // Guards the direct call path as well as refreshSize.
            if (_dataGridView == null) return;

            _vScrollBar.Left = this.ClientSize.Width - _vScrollBar.Width;
            _hScrollBar.Top = this.ClientSize.Height - _hScrollBar.Height;

            // When both bars show, each is shortened by the corner panel so they do not overlap.
            _vScrollBar.Height = _cornerPanel.Visible ? this.Height - _cornerPanel.Height : this.ClientSize.Height;
            _hScrollBar.Width = _cornerPanel.Visible ? this.Width - _cornerPanel.Width : this.ClientSize.Width;

            // The visible area ends where a shown bar begins; with the bar hidden the full client
            // size is used.
            int clientWidth = _vScrollBar.Visible ? _vScrollBar.Left : this.ClientSize.Width;
            int clientHeight = _hScrollBar.Visible ? _hScrollBar.Top : this.ClientSize.Height;

            // The page size excludes the row header, which does not scroll horizontally.
            _hScrollBar.LargeChange = clientWidth - _rowHeaderWidth;
            // Maximum is set so that Maximum - LargeChange equals the overflow. Example: content
            // 800, client 500, row header 40 gives LargeChange 460, Maximum 760 and a top value of
            // 300.
            _hScrollBar.Maximum = _dataGridViewWidth - clientWidth + _hScrollBar.LargeChange;
            _hScrollBar.Minimum = 0;
            // SmallChange is the average column width, 0 when there are no columns.
            _hScrollBar.SmallChange = 0 < _dataGridView.ColumnCount ? _dataGridViewWidth / _dataGridView.ColumnCount : 0;

            // The page height excludes the column header, which does not scroll.
            _vScrollBar.LargeChange = clientHeight - _colHeaderHeight;
            _vScrollBar.Maximum = _dataGridViewHeight - clientHeight + _vScrollBar.LargeChange;
            _vScrollBar.Minimum = 0;
            // SmallChange is the average row height, for example 300 pixels over 10 rows gives 30.
            _vScrollBar.SmallChange = 0 < _dataGridView.RowCount ? _dataGridViewHeight / _dataGridView.RowCount : 0;

            // After a resize or content change the value is pulled back to the highest reachable
            // position, but only when that position is above 0.
            if ((_hScrollBar.Maximum - _hScrollBar.LargeChange) < _hScrollBar.Value
                && 0 < (_hScrollBar.Maximum - _hScrollBar.LargeChange)) {
                _hScrollBar.Value = _hScrollBar.Maximum - _hScrollBar.LargeChange;
            }

            if ((_vScrollBar.Maximum - _vScrollBar.LargeChange) < _vScrollBar.Value
                && 0 < (_vScrollBar.Maximum - _vScrollBar.LargeChange)) {
                _vScrollBar.Value = _vScrollBar.Maximum - _vScrollBar.LargeChange;
            }
        }

        /// <summary>
        /// データグリッドビューの総最大サイズを計算します。
        /// </summary>
        /// <param name="isCalcSize">サイズを再計算するかどうか</param>
        /// <returns></returns>
        private Size calcDataGridViewMaxSize(bool isCalcSize) {
            // With no grid the content size is treated as empty.
            if (_dataGridView == null) return new Size(0, 0);

            // Sizes are cached in fields so refreshSize(false) can reuse them after a plain
            // resize.
            if (isCalcSize) {
                // Only visible rows and columns count toward the content size; header sizes are
                // kept apart for the page-size calculation.
                _dataGridViewHeight = _dataGridView.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
                _colHeaderHeight = _dataGridView.ColumnHeadersVisible ? _dataGridView.ColumnHeadersHeight : 0;
                _dataGridViewWidth = _dataGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                _rowHeaderWidth = _dataGridView.RowHeadersVisible ? _dataGridView.RowHeadersWidth : 0;
            }

            return new Size(_dataGridViewWidth, _dataGridViewHeight);
        }
        #endregion
    }
}

/*
 * Wraps a TreeView in a panel and scrolls it with custom bars instead of its own. The tree is made
 * non-scrollable, sized to its full content, and shifted to a negative Top and Left by the bars'
 * Scroll handlers. Setting TreeView hooks its expand, collapse, select, wheel and drag events. The
 * setter, expand, collapse and visibility changes recompute the content extent through
 * getMaxRight, while a resize reuses the cached extent. refreshTreeViewSize then decides which
 * bars show, sizes the tree, and calls refreshScrollBar to set the bar ranges. Selecting a node
 * scrolls it into view, and dragging near the top or bottom edge scrolls one row per timer
 * interval.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TALTEREL.Gui.Control
{
	/// <summary>
	/// カスタムスクロールパネル
	/// </summary>
	public class CustomScrollTreeView : System.Windows.Forms.Panel
	{
		#region フィールド、プロパティ、イベント
		/// <summary>
		/// Assumed width of the expand/collapse glyph in front of a node's image and text.
		/// AfterSelect subtracts it so that a node scrolled in from the left also shows its glyph.
		/// </summary>
		private const int	TREEVIEW_PLUSMINUS_WIDTH = 28;// PlusMinusを表示した時のノードの左マージン

		/// <summary>
		/// Height of the band at the top and bottom of the panel in which a drag scrolls the tree.
		/// </summary>
		private const int	SCROLL_START_Y_MARGIN = 30;// ドラッグスクロール開始Y座標の余白指定
        /// <summary>
        /// After one drag step, further steps wait this many milliseconds for the timer to clear
        /// _dragScrolling.
        /// </summary>
        private const int DRAG_SCROLL_INTERVAL = 500;	// ドラッグスクロールインターバル(msec)

		// コントロール
		private System.Windows.Forms.TreeView _treeView;
		/// <summary>
		/// PanelExのサイズ変更時とノード展開時に最も右下のノードの座標を取る
		/// </summary>
		private int				_treeViewHeight;
		/// <summary>
		/// _treeViewHeight and _treeViewWidth cache the content extent last found by getMaxRight;
		/// OnResize reuses them instead of walking the nodes again.
		/// </summary>
		private int				_treeViewWidth;
		/// <summary>
		/// True from one drag step until the next timer tick; while it is set, DragOver does not
		/// scroll.
		/// </summary>
		private bool			_dragScrolling;

		private CustomVScrollBar _vScrollBar = new CustomVScrollBar();
		private CustomHScrollBar _hScrollBar = new CustomHScrollBar();
		/// <summary>
		/// Enabled only while a drag step is throttled; its tick handler disables it again.
		/// </summary>
		private System.Windows.Forms.Timer _dragScrollWaitTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// かどのパネル
		/// </summary>
		private System.Windows.Forms.Panel _cornerPanel;
		#endregion

		/// <summary>
		/// TreeView
		/// </summary>
		public System.Windows.Forms.TreeView TreeView
		{
			get{ return _treeView; }
			// Swapping trees first unhooks the old tree's handlers so it no longer drives this
			// panel; assigning null only unhooks.
			set
			{
				if(_treeView != null) removeTreeViewEventHandler();
				_treeView = value;
				if(_treeView != null)
				{
					addTreeViewEventHandler();

					// No border and an origin at 0,0 make the tree's coordinates match the content
					// offsets the bars apply.
					_treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					_treeView.Left		= 0;
					_treeView.Top		= 0;
					// With its own scrolling off, the tree depends entirely on this panel's bars
					// and on being sized to its whole content.
					_treeView.Scrollable = false;

					//子サイズの変更
					refreshTreeViewSize(true);
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomScrollTreeView()
		{
			// InitializeComponent creates _cornerPanel and hooks VisibleChanged before the bars
			// are built.
			InitializeComponent();

			initVerticalScrollBar();
			initHorizontalScrollBar();

			_dragScrollWaitTimer.Tick += new EventHandler(_dragScrollWaitTimer_Tick);
		}
		/// <summary>
		/// ツリービューのイベントハンドラの割り当て
		/// </summary>
		private void addTreeViewEventHandler()
		{
			if(_treeView != null)
			{
				_treeView.AfterExpand	+= new TreeViewEventHandler(_treeView_AfterExpand);
				_treeView.AfterCollapse	+= new TreeViewEventHandler(_treeView_AfterCollapse);
				_treeView.AfterSelect	+= new TreeViewEventHandler(_treeView_AfterSelect);
				_treeView.MouseWheel	+= new MouseEventHandler(_treeView_MouseWheel);
				// ドラッグスクロール
				_treeView.DragOver	+= new DragEventHandler(_treeView_DragOver);
			}
		}
		/// <summary>
		/// ツリービューのイベントハンドラの割り当て解除
		/// </summary>
		private void removeTreeViewEventHandler()
		{
			if(_treeView != null)
			{
				// Removing a newly created delegate works because delegate equality compares
				// target and method, so each -= cancels the matching +=.
				_treeView.AfterExpand	-= new TreeViewEventHandler(_treeView_AfterExpand);
				_treeView.AfterCollapse	-= new TreeViewEventHandler(_treeView_AfterCollapse);
				_treeView.AfterSelect	-= new TreeViewEventHandler(_treeView_AfterSelect);
				_treeView.MouseWheel	-= new MouseEventHandler(_treeView_MouseWheel);
				_treeView.DragOver	-= new DragEventHandler(_treeView_DragOver);
			}
		}
		/// <summary>
		/// リソース解法
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The tree's handlers and the timer are released even when disposing is false.
			removeTreeViewEventHandler();
			if(_dragScrollWaitTimer != null) _dragScrollWaitTimer.Dispose();
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// 垂直スクロールバーのスクロールイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// A bar value v shows the content starting v pixels down. For example, NewValue 120
			// puts the tree's Top at -120; zero or less keeps it at 0.
			if(0 < e.NewValue)
				_treeView.Top = -e.NewValue;
			else
				_treeView.Top = 0;
		}
		/// <summary>
		/// 水平スクロールバーのスクロールイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _hScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// Same mapping horizontally: NewValue 40 gives Left -40.
			if(0 < e.NewValue)
				_treeView.Left = -e.NewValue;
			else
				_treeView.Left = 0;
		}
		/// <summary>
		/// レイアウトの初期化
		/// </summary>
		protected override void InitLayout()
		{
			base.InitLayout();

			// Initial layout places the vertical bar on the right edge at full height, the
			// horizontal bar along the bottom at full width, and the corner panel where they
			// cross. refreshScrollBar later shortens the bars when the corner is shown.
			_vScrollBar.Left = this.Width - _vScrollBar.Width;
			_vScrollBar.Top = 0;
			_vScrollBar.Height = this.Height;
			_vScrollBar.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

			_hScrollBar.Left = 0;
			_hScrollBar.Top = this.Height - _hScrollBar.Height;
			_hScrollBar.Width = this.Width;
			_hScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

			_cornerPanel.Left = _vScrollBar.Left;
			_cornerPanel.Top = _hScrollBar.Top;
			_cornerPanel.Width  = _vScrollBar.Width;
			_cornerPanel.Height = _hScrollBar.Height;
			_cornerPanel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

			// Runs a full extent computation once the layout is in place.
			refreshTreeViewSize(true);
		}
		/// <summary>
		/// ツリービューのマウスホイールイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _treeView_MouseWheel(object sender, MouseEventArgs e)
		{
			// The raw wheel Delta is used as pixels: one notch up (Delta 120) from Value 200 gives
			// 80. The result is clamped to 0..Maximum-LargeChange, the largest offset
			// refreshScrollBar allows; for example, Maximum 564 with LargeChange 64 caps it at
			// 500.
			int y = _vScrollBar.Value - e.Delta;
			if(y < 0) y = 0;
			if(_vScrollBar.Maximum - _vScrollBar.LargeChange < y) y = _vScrollBar.Maximum - _vScrollBar.LargeChange;
			_vScrollBar.Value = y;
		}
		/// <summary>
		/// ノード選択イベントハンドラ　見えるようにスクロール
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// 表示エリアの外ならスクロールする
			int	parentClientBottom	= _hScrollBar.Visible?_hScrollBar.Top: this.ClientRectangle.Bottom;
			// In panel coordinates, the visible area ends at a visible bar's edge, otherwise at
			// the client edge. Node bounds are content coordinates, so adding the tree's Top or
			// Left gives their position in the panel.
			int	parentClientRight	= _vScrollBar.Visible?_vScrollBar.Left: this.ClientRectangle.Right;

			// 下にはみ出てる
			if(parentClientBottom < e.Node.Bounds.Bottom +_treeView.Top)
			{
				// Scrolls down just enough to bring the node's bottom to the visible bottom. For
				// example, Bounds.Bottom 400, Top -100 and visible bottom 283 add 17.
				_vScrollBar.Value += e.Node.Bounds.Bottom +_treeView.Top - parentClientBottom;
			}
			// 上にはみ出てる
			if(( 0 < e.Node.Bounds.Top && e.Node.Bounds.Top +_treeView.Top < 0) ||
				(e.Node.Bounds.Top == 0 && _vScrollBar.Minimum != _vScrollBar.Value))
				//・スクロールバーの最小でないのにノードの位置が可視座標内にあるとき
				// _treeView.Top を満足するスクロールバーの値が負になって丸められて０になったとき
			{
				// A node above the view becomes the first visible row. The second case handles the
				// first row (Bounds.Top 0) while the bar is not at its minimum, and moves back to
				// 0.
				_vScrollBar.Value = e.Node.Bounds.Top;
			}
			// 右外にはみ出てる
			if(parentClientRight < e.Node.Bounds.Right +_treeView.Left)
			{
				// Scrolls right by the overflow, the same way as the downward case.
				_hScrollBar.Value += e.Node.Bounds.Right +_treeView.Left - parentClientRight;
			}
			int	plusMinusWidth		= _treeView.ShowPlusMinus?TREEVIEW_PLUSMINUS_WIDTH: 0;
			int	imageWidth		= _treeView.ImageList != null?_treeView.ImageList.ImageSize.Width: 0;
			// Left edge of the node's row including its glyph and image. For example, Bounds.Left
			// 80 with a 16-pixel image and plus/minus shown gives 36.
			int	nodeLocalLeft	= e.Node.Bounds.Left - imageWidth - plusMinusWidth;
			// 左にはみ出てる
			if(0 < nodeLocalLeft && nodeLocalLeft +_treeView.Left < 0)
			{
				// Scrolls so that this left edge sits at the view's left; a nodeLocalLeft of 0 or
				// less is left alone.
				_hScrollBar.Value = nodeLocalLeft;
			}
		}
		/// <summary>
		/// ツリービューの変更（展開）イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// ビューのサイズの計算
			refreshTreeViewSize(true);
		}
		/// <summary>
		/// ツリービューの変更（縮小）イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _treeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// ビューのサイズの計算
			refreshTreeViewSize(true);
		}
		/// <summary>
		/// Converts the drag point to panel coordinates. With a client height of 300, a Y below 30
		/// scrolls up one ItemHeight and a Y above 270 scrolls down one.
		/// </summary>
		private void _treeView_DragOver(object sender, DragEventArgs e)
		{
			// コントロール内にスクリーン座標をクライアント座標へ変換した位置
			Point cp = this.PointToClient(new Point(e.X, e.Y));

			if(!_dragScrolling)
			{
				if(cp.Y < SCROLL_START_Y_MARGIN)
				{
					_vScrollBar.Value -= _treeView.ItemHeight;
					_dragScrolling = true;
				}
				else if(this.ClientSize.Height - SCROLL_START_Y_MARGIN < cp.Y)
				{
					_vScrollBar.Value += _treeView.ItemHeight;
					_dragScrolling = true;
				}
				
				// Starts the throttle timer after a step. The next step can only happen on a
				// DragOver after the tick clears _dragScrolling, so there is at most one row per
				// interval.
				if(_dragScrolling && !_dragScrollWaitTimer.Enabled)
				{
					_dragScrollWaitTimer.Interval = DRAG_SCROLL_INTERVAL;
					_dragScrollWaitTimer.Enabled = true;
				}
			}
		}
		/// <summary>
		/// リサイズイベントハンドラ
		/// </summary>
		/// <param name="eventargs">パラメータ</param>
		protected override void OnResize(EventArgs eventargs)
		{
			// A resize reuses the cached extent with the new panel size rather than walking the
			// nodes again.
			base.OnResize (eventargs);

			// ビューのサイズの計算
			refreshTreeViewSize(false);

			// 選択ノードはキープ
			if(_treeView != null)
			{
				// Setting SelectedNode to null and then back changes the selection, so AfterSelect
				// runs for the cached node and scrolls it back into view at the new size.
				System.Windows.Forms.TreeNode cachedNode = _treeView.SelectedNode;
				_treeView.SelectedNode = null;
				_treeView.SelectedNode = cachedNode;
			}
		}
		/// <summary>
		/// 表示・非表示可視変更イベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void CustomScrollTreeView_VisibleChanged(object sender, System.EventArgs e)
		{
			// ビューが表示されてなかったら再計算しない
			// ビューのサイズの計算
			refreshTreeViewSize(true);
		}
		/// <summary>
		/// ドラッグスクロールウエイトタイマイベントハンドラ
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void _dragScrollWaitTimer_Tick(object sender, System.EventArgs e)
		{
			// Ends the throttle so the next DragOver in an edge band can scroll again, and stops
			// the timer.
			if(_dragScrolling)
			{
				_dragScrolling = false;
                _dragScrollWaitTimer.Enabled = false;
			}
		}
		/// <summary>
		/// 垂直スクロールバーのインスタンス生成
		/// </summary>
		private void initVerticalScrollBar()
		{
			// スクロールバー初期化
			_vScrollBar.Minimum = 0;
			// Placeholder range; refreshScrollBar replaces Maximum based on the tree size.
			_vScrollBar.Maximum = 100;
			_vScrollBar.Anchor = AnchorStyles.None;
			_vScrollBar.Parent = this;
			// 初期状態では表示しておくとスクロールバー位置の計算に支障が出るので一旦消去
			_vScrollBar.Visible = false;
			// SmallChange 8 and LargeChange 64 pixels; LargeChange also enters the Maximum
			// calculation in refreshScrollBar.
			_vScrollBar.SmallChange = 8;
			_vScrollBar.LargeChange = 64;
			_vScrollBar.Scroll += new ScrollEventHandler(_vScrollBar_Scroll);
			_vScrollBar.Margin = new Padding(0, 0, 0, 0);
			// スクロールバー読込み
			_vScrollBar.LoadBitmap("VScrollUp", "VScrollDown", "VScrollBarHead", "VScrollBarFoot", "VScrollBar", "VScrollBarBack");
			this.Controls.Add(_vScrollBar);
		}
		/// <summary>
		/// 水平スクロールバーのインスタンス生成
		/// </summary>
		private void initHorizontalScrollBar()
		{
			// スクロールバー初期化
			_hScrollBar.Minimum = 0;
			// Same defaults as the vertical bar.
			_hScrollBar.Maximum = 100;
			_hScrollBar.Anchor = AnchorStyles.None;
			_hScrollBar.Parent = this;
			// 初期状態では表示しておくとスクロールバー位置の計算に支障が出るので一旦消去
			_hScrollBar.Visible = false;
			_hScrollBar.SmallChange = 8;
			_hScrollBar.LargeChange = 64;
			_hScrollBar.Scroll += new ScrollEventHandler(_hScrollBar_Scroll);
			_hScrollBar.Margin = new Padding(0, 0, 0, 0);
			// スクロールバー読込み
			_hScrollBar.LoadBitmap("HScrollLeft", "HScrollRight", "HScrollBarHead", "HScrollBarFoot", "HScrollBar", "HScrollBarBack");
			this.Controls.Add(_hScrollBar);
		}
		/// <summary>
		/// ツリービューのサイズの再計算
		/// </summary>
		/// <param name="flg">true:マックス位置の再計算のし直し false:以前のものを使用</param>
		private void refreshTreeViewSize(bool flg)
		{
			// _treeViewがなかったら実行しない
			if(_treeView == null)return;

			// 表示されてなかったら実行しない
			if(!this.Visible)return;

			// ツリーのサイズの取得
			Size	clientSize = new Size(0, 0);
			// true walks the expanded nodes for a fresh extent and updates the cache; false reuses
			// the cached width and height, which are 0 if they were never computed.
			if(flg)
				getMaxRight(_treeView.Nodes, ref clientSize);
			else
				clientSize = new Size(this._treeViewWidth, this._treeViewHeight);

			// スクロールバー再計算
			changeScrollBarVisible(clientSize);

			// A hidden bar has had its value reset, so the tree's matching offset is reset too.
			if(!_hScrollBar.Visible) this._treeView.Left = 0;
			if(!_vScrollBar.Visible) this._treeView.Top = 0;
			// Visibility was decided on the real extent above; only after that is the tree
			// enlarged to at least the client size. For example, content 150x80 in a 300x200 panel
			// gives a 300x200 tree and no bars.
			if(clientSize.Width < this.ClientSize.Width) clientSize.Width = this.ClientSize.Width;
			if(clientSize.Height < this.ClientSize.Height) clientSize.Height = this.ClientSize.Height;
			// ツリービューのサイズのサイズ変更
			_treeView.Size = clientSize;

			// Ranges are set last because they depend on the tree size just assigned and on which
			// bars are visible.
			refreshScrollBar();
		}
		/// <summary>
		/// スクロールバーの表示・非表示の設定
		/// </summary>
		private void changeScrollBarVisible(Size clientSize)
		{	
			// Order matters here. The horizontal test reads the _vScrollBar.Visible value just
			// set, while the vertical test checks the width itself because the horizontal decision
			// has not been made yet.
			_vScrollBar.Visible = isVisibleVScrollBar(clientSize);
			_hScrollBar.Visible = isVisibleHScrollBar(clientSize);

			// 一方のスクロールバーが表示されない時は、強制的に表示位置を先頭に持ってくる
			if(!_vScrollBar.Visible)
			{
				// 表示位置を先頭に戻す
				this._vScrollBar.Value = _vScrollBar.Minimum;
			}
			// A hidden bar snaps to Minimum so no stale offset remains.
			if(!_hScrollBar.Visible)
			{
				// 表示位置を先頭に戻す
				this._hScrollBar.Value = _hScrollBar.Minimum;
			}
			// かどのパネル
			_cornerPanel.Visible = (_hScrollBar.Visible && _vScrollBar.Visible)?true:false;
		}
		/// <summary>
		/// 垂直スクロールバーの表示・非表示の設定
		/// </summary>
		/// <param name="clientSize">計算サイズ</param>
		/// <retval>true:垂直スクロールバー表示</retval>
		private bool isVisibleVScrollBar(Size clientSize)
		{
			// The vertical bar shows if the content is taller than the panel, or if it is wider
			// (so a horizontal bar will take space) and taller than the panel minus the horizontal
			// bar. For example, panel 300x200, bar height 17 and content 350x190: 190 exceeds 183,
			// so the result is true.
			if((this.Size.Height	< clientSize.Height) ||
				(( this.Size.Width	< clientSize.Width) &&
					(this.Size.Height - _hScrollBar.Height < clientSize.Height)
					//　水平スクロールバーの位置までに治まらないなら表示する
					// つまり水平も垂直もスクロールバーの領域には収まらない
					//水平がいけるので垂直もスクロールバーで…
				))
				return true;
			return false;
		}
		/// <summary>
		/// 水平スクロールバーの表示・非表示の設定
		/// </summary>
		/// <param name="clientSize">計算サイズ</param>
		/// <retval>true:水平スクロールバー表示</retval>
		private bool isVisibleHScrollBar(Size clientSize)
		{
			// The horizontal bar shows if the content is wider than the panel, or, with the
			// vertical bar visible, wider than the panel minus that bar. For example, panel width
			// 300, bar width 17 and content width 290 give true.
			if( (this.Size.Width < clientSize.Width) ||
				( _vScrollBar.Visible && this.Size.Width - _vScrollBar.Width < clientSize.Width)
					//垂直スクロールバーの位置を含めても治まらないので水平スクロール表示
			  )
				return true;
			return false;
		}
		/// <summary>
		/// スクロールバーの再設定
		/// </summary>
		private void refreshScrollBar()
		{
			// Each bar is shortened by the corner panel when both are visible, otherwise it spans
			// the client area.
			if(_treeView == null)return;

			// スクロールバーの高さ再設定
			this._vScrollBar.Height = _cornerPanel.Visible?this.Height - _cornerPanel.Height: 
				this.ClientSize.Height;

			// スクロールバーの幅再設定
			this._hScrollBar.Width = _cornerPanel.Visible?this.Width - _cornerPanel.Width: 
				this.ClientSize.Width;

			// スクロールバーの位置再設定
			int	clientRight		= _vScrollBar.Visible?_vScrollBar.Left: this.ClientSize.Width;
			// clientRight and clientBottom are the right and bottom edges of the visible area,
			// stopping at a visible bar.
			int	clientBottom	= _hScrollBar.Visible?_hScrollBar.Top: this.ClientSize.Height;

			// スクロールバーの最大値再設定
			this._hScrollBar.Maximum = this._treeView.Width - clientRight + _hScrollBar.LargeChange;
			this._hScrollBar.Minimum = 0;

			// Maximum is the hidden overhang plus LargeChange, so the largest reachable value,
			// Maximum - LargeChange, equals the overhang. For example, tree height 500 and visible
			// bottom 183 give Maximum 381 and a top value of 317, at which Top -317 puts the
			// tree's bottom at 183. The horizontal Maximum above follows the same rule.
			this._vScrollBar.Maximum = this._treeView.Height - clientBottom + _vScrollBar.LargeChange;
			this._vScrollBar.Minimum = 0;

			// A value beyond the new top value is pulled back to it; when the overhang is 0 or
			// negative, the value is not touched here.
			if(_hScrollBar.Maximum - _hScrollBar.LargeChange < this._hScrollBar.Value 
				&& 0 < _hScrollBar.Maximum - _hScrollBar.LargeChange)
			{
				this._hScrollBar.Value = _hScrollBar.Maximum - _hScrollBar.LargeChange;
			}
			if(_vScrollBar.Maximum - _vScrollBar.LargeChange < this._vScrollBar.Value
				&& 0 < _vScrollBar.Maximum - _vScrollBar.LargeChange)
			{
				this._vScrollBar.Value = _vScrollBar.Maximum - _vScrollBar.LargeChange;
			}
		}

		/// <summary>
		/// 最も右下のノードの座標の取得
		/// </summary>
		private void getMaxRight(TreeNodeCollection nodes, ref Size size)
		{
			foreach(System.Windows.Forms.TreeNode node in nodes)
			{
				// Takes the largest Right and Bottom over the given nodes, descending only into
				// expanded nodes.
				if(size.Width < node.Bounds.Right) size.Width = node.Bounds.Right;
				if(size.Height < node.Bounds.Bottom) size.Height = node.Bounds.Bottom;
				if(node.IsExpanded)
					getMaxRight(node.Nodes, ref size);
			}
			// Written at the end of every call, nested ones included. The outermost call writes
			// last, so the cache holds the extent of the whole tree.
			_treeViewHeight = size.Height;
			_treeViewWidth = size.Width;
		}

		#region 自動繰り返し
		/// <summary>
		/// 設計コードの実行
		/// </summary>
		private void InitializeComponent()
		{
			this._cornerPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// _cornerPanel
			// 
			this._cornerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this._cornerPanel.Location = new System.Drawing.Point(0, 0);
			this._cornerPanel.Name = "_cornerPanel";
			this._cornerPanel.Size = new System.Drawing.Size(17, 17);
			this._cornerPanel.TabIndex = 0;
			// 
			// CustomScrollTreeView
			// 
			this.Controls.Add(this._cornerPanel);
			this.VisibleChanged += new System.EventHandler(this.CustomScrollTreeView_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion
    }
}

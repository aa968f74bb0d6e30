/*
 * Owner-draws a tab control so that each tab, the selected page and the area around the tabs use
 * configurable colors, either solid or a vertical gradient, with an optional hover color. OnPaint
 * fills the whole client area, raises OnDrawItem for each unselected tab and then for the selected
 * tab, and finally fills and outlines the selected page. Because the selected tab is drawn last,
 * its larger rectangle is painted over its neighbours. OnDrawItem clears the tab cell, picks
 * brushes from the index, SelectedIndex and the cursor position, adjusts the cell size, and draws
 * border, fill, text and icon. Every color setter calls Invalidate, so a change repaints at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// タブ毎に色カスタマイズできるタブコントロールです。
    /// </summary>
    public class ColoredTabControl : TabControl
    {
        #region フィールド
        /// <summary>浮き上がり状態になっているタブのインデックス</summary>
        private int _hotTrackedIndex = -1;
        #endregion フィールド

        #region Propetyのオーバーライド
        /// <summary>
        /// Hidden from the property grid; init sets it to OwnerDrawFixed when the control is
        /// constructed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new System.Windows.Forms.TabDrawMode DrawMode
        {
            get { return base.DrawMode; }
            set { base.DrawMode = value; }
        }
        #endregion Propetyのオーバーライド

        #region 色・描画に関するProperty
        /// <summary>タブ外全体を塗る背景色</summary>
        private Color _backColor = SystemColors.Control;
        /// <summary>
        /// PaintBackGround uses this for the whole client area, and PreDrawItem uses it to clear
        /// each tab cell before the tab is drawn.
        /// </summary>
        [System.ComponentModel.Description("タブの外側の背景色")]
        public Color ControlBackColor
        {
            get { return _backColor; }
            set { _backColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// タブの背景を単色で塗るか、グラデーションで塗るか
        /// </summary>
        public enum BackgroundKind { Solid, Gradient };
        /// <summary>
        /// CreateTabBrush reads this to choose createGradientBrush or createSolidBrush; any value
        /// other than Gradient is drawn as Solid.
        /// </summary>
        private BackgroundKind _backgroundMode = BackgroundKind.Solid;
        public BackgroundKind BackgroundMode
        {
            get { return _backgroundMode; }
            set { _backgroundMode = value; this.Invalidate(); }
        }

        /// <summary>選択中のタブ背景色</summary>
        private Color _selectTabBackColor = SystemColors.ActiveCaption;
        /// <summary>
        /// Also fills the selected page in DrawTabPage and the clip area in OnPaintBackground, and
        /// is the bottom color of the selected tab's gradient.
        /// </summary>
        public Color SelectTabBackColor
        {
            get { return _selectTabBackColor; }
            set { _selectTabBackColor = value; this.Invalidate(); }
        }

        /// <summary>非選択時のタブ背景色</summary>
        private Color _unSelectTabBackColor = SystemColors.InactiveCaption;
        /// <summary>
        /// In Gradient mode this is the bottom color of unselected tabs, and
        /// UnselectTabGradTopColor is the top color.
        /// </summary>
        public Color UnSelectTabBackColor
        {
            get { return _unSelectTabBackColor; }
            set { _unSelectTabBackColor = value; this.Invalidate(); }
        }

        /// <summary>HotTrack時（浮き上がり状態）の背景色</summary>
        private Color _hotTrackBackColor = SystemColors.Highlight;
        /// <summary>
        /// Applies only while HotTrack is true and the cursor lies inside the tab's rectangle at
        /// paint time.
        /// </summary>
        [System.ComponentModel.Description("HotTrack時の背景色")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Highlight")]
        public Color HotTrackBackColor
        {
            get { return _hotTrackBackColor; }
            set { _hotTrackBackColor = value; this.Invalidate(); }
        }

        /// <summary>選択中のタブのグラデーション上部色</summary>
        private Color _selectTabGradTopColor = SystemColors.ActiveCaption;
        /// <summary>
        /// Top end of the selected tab's vertical gradient; it is read only when BackgroundMode is
        /// Gradient.
        /// </summary>
        public Color SelectTabGradTopColor
        {
            get { return _selectTabGradTopColor; }
            set { _selectTabGradTopColor = value; this.Invalidate(); }
        }

        /// <summary>非選択時のタブのグラデーション上部色</summary>
        private Color _unselectTabGradTopColor = SystemColors.InactiveCaption;
        public Color UnselectTabGradTopColor
        {
            get { return _unselectTabGradTopColor; }
            set { _unselectTabGradTopColor = value; this.Invalidate(); }
        }

        /// <summary>HotTrack時（浮き上がり状態）の背景上部色</summary>
        private Color _hotTrackGradTopColor = SystemColors.Highlight;
        [System.ComponentModel.Description("グラデーション指定時のHotTrack時の背景上部色")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Highlight")]
        public Color HotTrackGradTopColor
        {
            get { return _hotTrackGradTopColor; }
            set { _hotTrackGradTopColor = value; this.Invalidate(); }
        }

        /// <summary>選択中のタブ文字色</summary>
        private Color _selectTabForeColor = SystemColors.ActiveCaptionText;
        public Color SelectTabForeColor
        {
            get { return _selectTabForeColor; }
            set { _selectTabForeColor = value; this.Invalidate(); }
        }

        /// <summary>非選択時のタブ文字色</summary>
        private Color _unSelectTabForeColor = SystemColors.InactiveCaptionText;
        public Color UnSelectTabForeColor
        {
            get { return _unSelectTabForeColor; }
            set { _unSelectTabForeColor = value; this.Invalidate(); }
        }

        /// <summary>HotTrack時（浮き上がり状態）の前景色</summary>
        private Color _hotTrackForeColor = SystemColors.HighlightText;
        [System.ComponentModel.Description("HotTrack時の前景色")]
        [System.ComponentModel.DefaultValue(typeof(Color), "HighlightText")]
        public Color HotTrackForeColor
        {
            get { return _hotTrackForeColor; }
            set { _hotTrackForeColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 境界線の色です。
        /// </summary>
        private Color _borderColor = Color.Gray;
        /// <summary>
        /// DrawItemBorder uses this pen color for the tab outlines, and DrawTabPageBorder uses it
        /// for the page outline.
        /// </summary>
        [System.ComponentModel.Description("境界線の色")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Gray")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// タブ背面部に表示する画像です。
        /// </summary>
        private Image _tabIcon = Gui.PublicAwsResource.EWS_Normal;
        /// <summary>
        /// Drawn at the left of every tab whose ImageKey is non-empty; all such tabs share this one
        /// image, and null turns icons off.
        /// </summary>
        [System.ComponentModel.Description("タブアイコン")]
        [System.ComponentModel.DefaultValue(typeof(Image), " TALTEREL.Gui.PublicAwsResource.EWS_Normal")]
        public Image TabIcon
        {
            get { return _tabIcon; }
            set { _tabIcon = value; this.Invalidate(); }
        }
        #endregion 色・描画に関するProperty

        #region コンストラクタ -------------------------------------------------
        public ColoredTabControl()
        {
            InitializeComponent();
            init();
        }

        /// <summary>
        /// デザイナのアクセシビリティ確保のためのコンストラクタです。
        /// </summary>
        /// <param name="container">コンテナ</param>
        public ColoredTabControl(System.ComponentModel.IContainer container)
        {
            // Adds the control to the designer's container, so the container disposes it along
            // with its other components.
            container.Add(this);
            InitializeComponent();
            init();
        }

        /// <summary>
        /// OwnerDrawFixed plus UserPaint routes all drawing through OnPaint instead of the native
        /// tab painting. ResizeRedraw repaints the whole control after every size change.
        /// </summary>
        private void init()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.UserPaint, true);
            ResizeRedraw = true;
            return;
        }
        #endregion コンストラクタ

        #region イベントハンドラのオーバーライド
        protected override void OnPaint(PaintEventArgs e)
        {
            // オーナードロー
            // デフォルトの描画処理はオーナードローのときはDisableされるので、
            // 背景画像の描画などデフォルトの描画が必要な場合は少し処理を変える必要がある
            base.OnPaint(e);

            // 背景描画 タブページ外の領域の描画処理
            this.PaintBackGround(e.Graphics);

            // タブ描画
            for (int i = 0; i < this.TabPages.Count; i++)
            {
                // The selected tab is skipped in this loop and drawn after it, so its enlarged
                // rectangle overlaps the neighbouring tabs.
                if (i != this.SelectedIndex)
                {
                    TabPage t = this.TabPages[i];
                    Rectangle r = this.GetTabRect(i);
                    // The Disabled state is passed on, but OnDrawItem picks its colors from the
                    // index and the cursor, not from this state.
                    DrawItemState ds = this.Enabled ? DrawItemState.None : DrawItemState.Disabled;
                    OnDrawItem(new DrawItemEventArgs(e.Graphics, t.Font, r, i, ds));
                }
            }

            // 選択中タブの描画
            if (-1 != this.SelectedIndex)
            {
                // 選択中のタブの描画
                Rectangle sr = GetTabRect(SelectedIndex);
                // SelectedIndex is -1 when nothing is selected, and the check above keeps
                // GetTabRect from getting that index.
                OnDrawItem(new DrawItemEventArgs(e.Graphics, SelectedTab.Font, sr, SelectedIndex, DrawItemState.Selected));
            }

            // タブページの描画
            this.DrawTabPage(e.Graphics);
            return;
        }

        /// <summary>
        /// 背景描画を行います。
        /// </summary>
        /// <param name="g">描画先Graphic</param>
        protected void PaintBackGround(Graphics g)
        {
            // Fills the full client rectangle, including the strip beside the tabs, before any tab
            // is drawn over it.
            Brush b = new System.Drawing.SolidBrush(ControlBackColor);
            g.FillRectangle(b, this.ClientRectangle);
        }

        /// <summary>
        /// タブページを描画します。
        /// </summary>
        /// <param name="g">描画先Graphic</param>
        protected void DrawTabPage(Graphics g)
        {
            // 矩形を作成
            if (-1 == this.SelectedIndex)
            {
                return;
            }

            // Returning early on -1 above keeps this indexer and GetTabRect within range.
            TabPage tp = this.TabPages[SelectedIndex];
            Rectangle trct = this.GetTabRect(SelectedIndex);

            // Grows the page bounds by its margins on every side, plus one pixel on the left and
            // top. For example, Bounds (4,26,200,100) with a margin of 3 on each side give
            // (0,22,207,107).
            Rectangle tprct = new Rectangle(
                tp.Bounds.X - tp.Margin.Left - 1,
                tp.Bounds.Y - tp.Margin.Top - 1,
                tp.Bounds.Width + tp.Margin.Left + tp.Margin.Right + 1,
                tp.Bounds.Height + tp.Margin.Top + tp.Margin.Bottom + 1);

            // The page is filled with the selected tab's color, so the selected tab and its page
            // appear as one surface.
            Brush b = new System.Drawing.SolidBrush(SelectTabBackColor);
            g.FillRectangle(b, tprct);

            // 線を描く
            this.DrawTabPageBorder(g, tprct, trct);
            return;
        }

        /// <summary>
        /// タブページの枠を描画します。
        /// </summary>
        /// <param name="g">描画先のGraphic</param>
        /// <param name="tabPageRect">描画対象の矩形オブジェクト</param>
        /// <param name="tabRect">選択中タブの矩形オブジェクト</param>
        protected void DrawTabPageBorder(Graphics g, Rectangle tabPageRect, Rectangle tabRect)
        {
            // タブページ境界を枠線として描画
            using (Pen p = new Pen(BorderColor))
            {
                // The polyline starts two pixels left of the selected tab, runs along the top to
                // the page's left edge, goes down, across the bottom and up the right side, then
                // returns along the top to the tab's right edge. This leaves the top edge open
                // beneath the selected tab, where the tab's own border has no bottom line.
                Point p1 = new Point(tabRect.Left - 2, tabPageRect.Top);
                Point p2 = new Point(tabPageRect.Left, tabPageRect.Top);
                Point p3 = new Point(tabPageRect.Left, tabPageRect.Bottom);
                Point p4 = new Point(tabPageRect.Right, tabPageRect.Bottom);
                Point p5 = new Point(tabPageRect.Right, tabPageRect.Top);
                Point p6 = new Point(tabRect.Right, tabPageRect.Top);

                g.DrawLines(p, new Point[] { p1, p2, p3, p4, p5, p6 });
            }
        }

        /// <summary>
        /// The base is not called, so the default background is replaced by a fill of the clip
        /// rectangle in the selected tab color; OnPaint then paints over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // 選択タブ色でパネルを塗りつぶす
            Brush b = new System.Drawing.SolidBrush(SelectTabBackColor);

            pevent.Graphics.FillRectangle(b, pevent.ClipRectangle);
            return;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Clears the cell with ControlBackColor first, because for unselected tabs
            // CreateItemRectangle trims the top two pixels and that strip stays this color.
            this.PreDrawItem(e);

            // 前景色・背景色を生成
            Brush foreBrush, backBrush;
            // Both brushes are created here and disposed in the finally block, even if drawing
            // throws.
            this.CreateTabBrush(e.Index, out foreBrush, out backBrush);
            try
            {
                // 描画座標を生成
                Rectangle itemRect = CreateItemRectangle(e.Bounds, e.Index);

                // 境界線を描画
                this.DrawItemBorder(e.Graphics, itemRect, e.Index);

                // 背景を描画
                e.Graphics.FillRectangle(backBrush, itemRect);

                // 書式設定を生成
                StringFormat sf = new StringFormat();
                // The text is centered horizontally and vertically within the adjusted cell
                // rectangle.
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // タブの文字を描画
                e.Graphics.DrawString(this.TabPages[e.Index].Text, e.Font, foreBrush, itemRect, sf);

                // タブアイコンの挿入
                if (this.TabPages[e.Index].ImageKey != string.Empty && _tabIcon != null)
                {
                    // Only the presence of an ImageKey is checked; the image drawn is always
                    // _tabIcon, placed two pixels in from e.Bounds.Left and centered vertically.
                    // For example, a tab 20 pixels high with a 16-pixel icon gives a top offset of
                    // (20-16)/2 = 2.
                    e.Graphics.DrawImage(
                        _tabIcon,
                        e.Bounds.Left + 2,  // スタートの座標(タブの左上端から左に２ドット、下に移動した位置を指定)
                        e.Bounds.Top + (e.Bounds.Height - _tabIcon.Height) / 2); // タブの高さから画像の高さを引く
                }
            }
            finally
            {
                if (backBrush != null) { backBrush.Dispose(); }
                if (foreBrush != null) { foreBrush.Dispose(); }
            }
            return;
        }

        /// <summary>
        /// タブ項目を描画する前処理を行います。
        /// </summary>
        /// <remarks>具体的には背景の塗りつぶし処理を行っています。</remarks>
        /// <param name="e">DrawItemEventArgsオブジェクト</param>
        protected void PreDrawItem(DrawItemEventArgs e)
        {
            // 普通に線からタブページを描画すると線が太く描画されてしまうので、
            // 矩形Heightを短くすることで回避する
            Rectangle r = e.Bounds;
            r.Height -= 1;

            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(ControlBackColor), r);
        }

        /// <summary>
        /// タブ項目の前景色と背景色を生成します。
        /// </summary>
        /// <param name="index">描画対象のインデックス</param>
        /// <param name="foreBrush">前景色</param>
        /// <param name="backBrush">背景色</param>
        protected void CreateTabBrush(int index, out Brush foreBrush, out Brush backBrush)
        {
            switch (this.BackgroundMode)
            {
                // グラデーションブラシを使用する場合
                case BackgroundKind.Gradient:
                    this.createGradientBrush(index, out foreBrush, out backBrush);

                    break;
                // ソリッドブラシを使用する場合
                case BackgroundKind.Solid:
                default:
                    this.createSolidBrush(index, out foreBrush, out backBrush);

                    break;
            }
            return;
        }

        protected Rectangle CreateItemRectangle(Rectangle baseRect, int index)
        {
            // 選択中タブの矩形を生成
            // 描画バグを回避するため矩形座標を微調整している。
            if (index == SelectedIndex)
            {
                // The selected tab grows one pixel to the left and one upward, so bounds
                // (10,2,60,20) become (9,1,61,21).
                baseRect.X -= 1;
                baseRect.Width += 1;
                baseRect.Y -= 1;
                baseRect.Height += 1;
            }
            else
            {
                // An unselected tab moves down two pixels and loses two in height, so (10,2,60,20)
                // becomes (10,4,60,18) and the selected tab stands taller. The tab just after the
                // selected one also shifts one pixel right, giving (11,4,60,18).
                if (this.SelectedIndex == index - 1)
                {
                    baseRect.X += 1;
                }
                baseRect.Y += 2;
                baseRect.Height -= 2;
            }

            return baseRect;
        }

        /// <summary>
        /// ソリッドブラシを使用して、タブ項目の前景色と背景色を生成します。
        /// </summary>
        /// <param name="index">描画対象のインデックス</param>
        /// <param name="foreBrush">前景色</param>
        /// <param name="backBrush">背景色</param>
        private void createSolidBrush(int index, out Brush foreBrush, out Brush backBrush)
        {
            // rect is used only for the hover test: the cursor is converted to client coordinates
            // and checked against the raw tab rectangle.
            Rectangle rect = this.GetTabRect(index);
            // Selection takes priority over hover, so a selected tab under the cursor keeps its
            // selected colors.
            if (index == this.SelectedIndex)
            {
                // 選択項目の色
                backBrush = new System.Drawing.SolidBrush(SelectTabBackColor);
                foreBrush = new System.Drawing.SolidBrush(SelectTabForeColor);
            }
            else if (HotTrack && rect.Contains(this.PointToClient(Cursor.Position)))
            {
                // 浮き上がり時の色
                backBrush = new SolidBrush(HotTrackBackColor);
                foreBrush = new SolidBrush(HotTrackForeColor);
            }
            else
            {
                // 非選択項目の色
                backBrush = new System.Drawing.SolidBrush(UnSelectTabBackColor);
                foreBrush = new System.Drawing.SolidBrush(UnSelectTabForeColor);
            }
            return;
        }

        private void createGradientBrush(int index, out Brush foreBrush, out Brush backBrush)
        {

            // The gradient rectangle starts from the same adjusted cell used for the fill, then
            // moves up one pixel and loses one pixel in height. The hover test below is made
            // against this adjusted rectangle.
            Rectangle rect = CreateItemRectangle(GetTabRect(index), index);

            rect.Y -= 1;
            rect.Height -= 1;

            // Each gradient runs vertically from the matching ...GradTopColor at the top to the
            // matching BackColor at the bottom; the text brushes stay solid.
            if (index == SelectedIndex)
            {
                // 選択項目の色
                backBrush = new LinearGradientBrush(rect, SelectTabGradTopColor, SelectTabBackColor, LinearGradientMode.Vertical);
                foreBrush = new SolidBrush(SelectTabForeColor);
            }
            else if (HotTrack && rect.Contains(this.PointToClient(Cursor.Position)))
            {
                // 浮き上がり時の色
                backBrush = new LinearGradientBrush(rect, HotTrackGradTopColor, HotTrackBackColor, LinearGradientMode.Vertical);
                foreBrush = new SolidBrush(HotTrackForeColor);
            }
            else
            {
                // 非選択項目の色
                backBrush = new LinearGradientBrush(rect, UnselectTabGradTopColor, UnSelectTabBackColor, LinearGradientMode.Vertical);
                foreBrush = new SolidBrush(UnSelectTabForeColor);
            }
            return;
        }

        /// <summary>
        /// タブ項目の境界線を描画します。
        /// </summary>
        /// <param name="g">描画先のGraphics</param>
        /// <param name="rect">描画対象の矩形領域</param>
        /// <param name="index">描画対象のインデックス</param>
        protected void DrawItemBorder(Graphics g, Rectangle rect, int index)
        {
            using (Pen p = new Pen(BorderColor))
            {
                // The selected tab's outline has no bottom edge, so it meets the gap that
                // DrawTabPageBorder leaves in the page's top line. An unselected tab gets a closed
                // rectangle drawn one pixel up and left of its cell.
                if (index == SelectedIndex)
                {
                    // 選択項目の時
                    g.DrawLines(p, new Point[] {
                            new Point(rect.Left-1,rect.Bottom-1),
                            new Point(rect.Left-1,rect.Top-1),
                            new Point(rect.Right,rect.Top-1),
                            new Point(rect.Right,rect.Bottom-1)});
                }
                else
                {
                    // 非選択項目の時
                    g.DrawRectangle(p, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height - 1);
                }
            }

            return;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// マウス移動時に発生するイベントハンドラです。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // マウスイベント
            base.OnMouseMove(e);
            // Hover repaints happen only while HotTrack is on. _hotTrackedIndex remembers the last
            // hovered tab, so the control is invalidated only when the cursor enters a different
            // tab, not on every movement.
            if (HotTrack)
            {
                for (int i = 0; i < this.TabPages.Count; i++)
                {
                    // Moving onto an area outside every tab leaves _hotTrackedIndex unchanged and
                    // causes no repaint.
                    if (GetTabRect(i).Contains(e.Location))
                    {
                        if (i != _hotTrackedIndex)
                        {
                            _hotTrackedIndex = i;
                            this.Invalidate();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// タブコンポーネントからマウスが離れたときのイベントハンドラです。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // マウスが離れた時のイベント
            base.OnMouseLeave(e);

            // Resets to -1 and repaints only if a tab was recorded; the repaint tests the cursor
            // again, and it is now outside every tab, so normal colors return.
            if (HotTrack && 0 <= _hotTrackedIndex)
            {
                _hotTrackedIndex = -1;
                this.Invalidate();
            }
        }
        #endregion イベントハンドラ

        #region DesignerとクライアントコードとのConflict回避用#
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container created by InitializeComponent before the base
            // control is released.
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
        /// <summary>
        /// Creates the components container that Dispose later releases; both constructors call
        /// this before init.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion DesignerとクライアントコードとのConflict回避用
    }
}

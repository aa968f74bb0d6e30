/*
 * Owner-drawn tree view that paints each node's label, its selection highlight, up to two node
 * images, a row of extra info icons after the text and optional triangle expand marks, and that
 * tracks which node is under the mouse pointer. A repaint runs OnDrawNode, then drawNode, which
 * sets up the layout, clip and brushes, then drawNodeDetail, which paints the pieces and calls
 * drawInfoIcon and drawExpandMark. Only TreeNodeEx nodes are painted by this code. Every
 * appearance setter calls Invalidate, and FullRowSelect and ShowLines switch each other off so
 * that the last one enabled wins.
 */
using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
  public class TreeViewEx : TreeView
  {
    /// <summary>
    /// Pixel gap between an image and the text, and between the text and the first info icon.
    /// </summary>
    private const int ICON_TEXT_SPACE = 2;
    /// <summary>
    /// Node under the mouse pointer, not the keyboard-selected node; it is set only in OnMouseMove
    /// and is null when the pointer is over no node.
    /// </summary>
    private TreeNode _focusNode = null;

    #region Field
    private bool _showExpandMark = false;
    /// <summary>
    /// Side length in pixels of the expand triangle; it is halved with integer division, so 12
    /// gives a half of 6 and an odd size loses a pixel.
    /// </summary>
    private int _expandMarkSize = 12;
    private Color _expandMarkColor = Color.Black;
    private Color _expandMarkSelectedColor = Color.Black;
    private Color _selectionBackColor = SystemColors.Highlight;
    private Color _selectionForeColor = SystemColors.HighlightText;
    /// <summary>
    /// Color of the dotted outline drawn around a selected node while the control has focus.
    /// </summary>
    private Color _focusLineColor = SystemColors.Control;
    #endregion

    #region Public Event
    /// <summary>
    /// Starts as an empty handler so it can be raised without a null check.
    /// </summary>
    public event EventHandler FocusNodeChanged = (o, e) => { };
    #endregion

    #region Public Method
    public TreeViewEx()
      : base()
    {
      // With OwnerDrawText, the bounds passed to OnDrawNode cover the node's label, and the
      // positions below are measured from that rectangle.
      DrawMode = TreeViewDrawMode.OwnerDrawText;
      SetStyle(
        ControlStyles.AllPaintingInWmPaint |
        ControlStyles.OptimizedDoubleBuffer, true);
    }
    #endregion

    #region Public Property
    public TreeNode FocusNode
    {
      get
      {
        return _focusNode;
      }
    }

    public bool ShowExpandMark
    {
      get
      {
        return _showExpandMark;
      }
      set
      {
        _showExpandMark = value;
        Invalidate();
      }
    }

    public int ExpandMarkSize
    {
      get
      {
        return _expandMarkSize;
      }
      set
      {
        _expandMarkSize = value;
        Invalidate();
      }
    }

    public Color ExpandMarkColor
    {
      get
      {
        return _expandMarkColor;
      }
      set
      {
        _expandMarkColor = value;
        Invalidate();
      }
    }

    public Color ExpandMarkSelectedColor
    {
      get
      {
        return _expandMarkSelectedColor;
      }
      set
      {
        _expandMarkSelectedColor = value;
        Invalidate();
      }
    }

    public new bool FullRowSelect
    {
      get
      {
        return base.FullRowSelect;
      }
      set
      {
        base.FullRowSelect = value;
        if (base.FullRowSelect)
        {
          base.ShowLines = false;
        }
        Invalidate();
      }
    }

    public new bool ShowLines
    {
      get
      {
        return base.ShowLines;
      }
      set
      {
        base.ShowLines = value;
        if (base.ShowLines)
        {
          base.FullRowSelect = false;
        }
        Invalidate();
      }
    }

    public Color SelectionBackColor
    {
      get
      {
        return _selectionBackColor;
      }
      set
      {
        _selectionBackColor = value;
        Invalidate();
      }
    }

    public Color SelectionForeColor
    {
      get
      {
        return _selectionForeColor;
      }
      set
      {
        _selectionForeColor = value;
        Invalidate();
      }
    }

    public Color FocusLineColor
    {
      get
      {
        return _focusLineColor;
      }
      set
      {
        _focusLineColor = value;
        Invalidate();
      }
    }

    /// <summary>
    /// The Enabled* colors go through GetEnabledColor, so a disabled control paints with dimmed
    /// colors.
    /// </summary>
    protected Color EnabledForeColor
    {
      get
      {
        return GetEnabledColor(ForeColor);
      }
    }

    protected Color EnabledSelectionForeColor
    {
      get
      {
        return GetEnabledColor(SelectionForeColor);
      }
    }

    protected Color EnabledSelectionBackColor
    {
      get
      {
        return GetEnabledColor(SelectionBackColor);
      }
    }
    #endregion

    #region Protected Method
    /// <summary>
    /// Returns the color unchanged when enabled; otherwise returns whatever
    /// ColorUtil.GetDisabledColor gives.
    /// </summary>
    protected Color GetEnabledColor(Color baseColor)
    {
      if (!Enabled)
      {
        return ColorUtil.GetDisabledColor(baseColor);
      }
      else
      {
        return baseColor;
      }
    }
    #endregion

    #region Event Process
    /// <summary>
    /// Fires FocusNodeChanged and repaints only when the node under the pointer changes, so moving
    /// within one node does no work; moving onto empty space sets null and also fires.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      TreeNode mouseOverNode = GetNodeAt(e.Location);
      if (_focusNode != mouseOverNode)
      {
        _focusNode = mouseOverNode;
        FocusNodeChanged(this, EventArgs.Empty);
        Refresh();
      }
    }

    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
      base.OnDrawNode(e);
      // Nodes of any other type get nothing beyond base.OnDrawNode.
      TreeNodeEx node = e.Node as TreeNodeEx;
      if (node == null) return;
      // Any exception while painting is swallowed, so a failed node is left partly drawn and the
      // paint cycle goes on.
      try
      {
        drawNode(
          e.Graphics,
          e.Bounds,
          node,
          e.State);
        _drawCache = e;
      }
      catch (Exception)
      {
      }
    }
    /// <summary>
    /// Override point for derived controls to change the selection shape; the default fills the
    /// rectangle.
    /// </summary>
    protected virtual void DrawSelectionBackGround(Graphics g, Brush brush, float x, float y, float w, float h)
    {
      g.FillRectangle(brush, x, y, w, h);
    }
    #endregion

    #region Draw Method
    private DrawTreeNodeEventArgs _drawCache = null;

    private void drawNode(Graphics gra, Rectangle rect,
    TreeNodeEx node, TreeNodeStates state)
    {
      // The second image needs the node flag, an image list and an ImageIndex2 within range.
      bool isIconEnabled =
        (node.TwoImageEnabled) &&
        (ImageList != null) &&
        node.ImageIndex2 >= 0 &&
        node.ImageIndex2 < ImageList.Images.Count;

      Size textSize = gra.MeasureString(node.Text, Font).ToSize();
      Point locate = new Point(rect.X, rect.Y);
      if (isIconEnabled)
      {
        // Leaves room for the second image, which is drawn at rect.X; with 16-pixel images the
        // text starts at rect.X + 18.
        locate.X += (ImageList.ImageSize.Width + ICON_TEXT_SPACE);
      }
      // Centers the text vertically: a row 20 high with text 14 high gives an offset of 3.
      locate.Y += (rect.Height - textSize.Height) / 2;
      // Widens the rectangle to the right edge of the client area so the clip and Clear cover the
      // info icons drawn after the text.
      rect.Width = (
        node.TreeView.ClientRectangle.Width -
        rect.X);
      gra.Clip = new Region(rect);
      gra.Clear(BackColor);
      Brush brush = new SolidBrush(EnabledSelectionBackColor);
      Brush textBrush = (node.IsSelected) ?
        new SolidBrush(EnabledSelectionForeColor) :
        new SolidBrush(EnabledForeColor);
      Pen focusPen = new Pen(FocusLineColor);
      focusPen.DashStyle = DashStyle.Dot;
      // In full-row mode the drawing goes to a new Graphics, which is not bound by the clip set
      // above; that clip starts at rect.X, but the highlight starts at x = 0.
      if (FullRowSelect)
      {
        using (Graphics doubleBufferGrpahics = this.CreateGraphics())
        {
          drawNodeDetail(doubleBufferGrpahics, node, rect, brush, textBrush,
            focusPen, locate, textSize, isIconEnabled);
        }
      }
      else
      {
        drawNodeDetail(gra, node, rect, brush, textBrush,
            focusPen, locate, textSize, isIconEnabled);
      }
    }

    private void drawNodeDetail(Graphics g, TreeNodeEx node, Rectangle rect,
      Brush brush, Brush textBrush, Pen focusPen,
      Point locate, Size textSize, bool isTwoImageEnabled)
    {
      if (node.IsSelected)
      {
        // A full-row highlight spans from 0 across the whole control width; otherwise it covers
        // only the text, starting after any second image.
        float textX = FullRowSelect ? 0 : locate.X;
        float textWidth = FullRowSelect ? Width : textSize.Width;
        DrawSelectionBackGround(g, brush, textX, rect.Y, textWidth, rect.Height);
        if (Focused)
        {
          // Width and height less one keep the outline inside the filled area.
          g.DrawRectangle(focusPen, textX, rect.Y, textWidth - 1, rect.Height - 1);
        }
      }
      else if (FullRowSelect)
      {
        // In full-row mode, an unselected row is repainted in BackColor across its full width.
        g.FillRectangle(new SolidBrush(BackColor),
          0, rect.Y, Width, rect.Height);
      }
      Image treeIcon = (ImageList != null && node.ImageIndex >= 0 && node.ImageIndex < ImageList.Images.Count) ?
        ImageList.Images[node.ImageIndex] : null;
      // The primary image sits left of rect.X by its width plus the gap; this point also anchors
      // the expand mark.
      var iconLocation = new Point(
        rect.X - (treeIcon != null ? treeIcon.Size.Width + ICON_TEXT_SPACE : 0), rect.Y);
      if (treeIcon != null)
      {
        iconLocation.Y += (rect.Height - treeIcon.Height) / 2;
        g.DrawImage(treeIcon, iconLocation);
      }
      if (isTwoImageEnabled)
      {
        Image treeIcon2 = ImageList.Images[node.ImageIndex2];
        var iconLocation2 = new Point(rect.X, rect.Y);
        iconLocation2.Y += (rect.Height - treeIcon2.Height) / 2;
        g.DrawImage(treeIcon2, iconLocation2);
      }
      g.DrawString(node.Text, Font, textBrush, locate);
      drawInfoIcon(g, rect, node, textSize, isTwoImageEnabled);
      // The expand mark is drawn on a new Graphics, so the row clip does not cut it off left of
      // rect.X.
      using (Graphics doubleBufferGrpahics = this.CreateGraphics())
      {
        drawExpandMark(doubleBufferGrpahics, rect, node, iconLocation);
      }
    }

    private void drawInfoIcon(Graphics gra, Rectangle rect,
      TreeNodeEx node, Size textSize, bool isTwoImageEnabled)
    {
      bool isInfoIconEnabled = false;
      if (node.InfoIconEnabled && // ICON 表示可
        ImageList != null && // ノードイメージリストが設定されている
        node.InfoIconIndexes != null && // ノードがインフォメーションアイコン表示可
        node.InfoIconIndexes.Length > 0 && // ノードがアイコンを最低一つ持っている
        node.InfoIconIndexes[0] < ImageList.Images.Count // 最初の一つのアイコンのインデックスがImagesの範囲内
        )
      {
        isInfoIconEnabled = true;
      }
      if (isInfoIconEnabled)
      {
        var iconpoint = new Point(rect.X, rect.Y);
        if (isTwoImageEnabled)
        {
          // With a second image, the info icons start after it and the text; with 16-pixel images
          // and text 40 wide, they start at rect.X + 60.
          iconpoint.X += (ImageList.ImageSize.Width + ICON_TEXT_SPACE + textSize.Width + ICON_TEXT_SPACE);
        }
        else
        {
          iconpoint.X += (textSize.Width + ICON_TEXT_SPACE);
        }
        iconpoint.Y += (rect.Height - ImageList.ImageSize.Height) / 2;

        for (int i = 0; i < node.InfoIconIndexes.Length; i++)
        {
          int iconindex = node.InfoIconIndexes[i];
          Image img = ImageList.Images[iconindex];
          gra.DrawImage(img, iconpoint);
          // Info icons are placed edge to edge with no gap.
          iconpoint.X += ImageList.ImageSize.Width;
        }
      }
    }

    /// <summary>
    /// Does nothing unless ShowExpandMark is on and the node has children. It moves the point left
    /// by half an image width and down by half the item height, so an icon at (40,20) with 16-pixel
    /// images and an ItemHeight of 20 puts the mark's center at (32,30).
    /// </summary>
    private void drawExpandMark(Graphics g, Rectangle rect, TreeNodeEx node,
      Point locate)
    {
      if (!ShowExpandMark)
      {
        return;
      }
      if (node.Nodes == null || node.Nodes.Count == 0)
      {
        return;
      }
      locate.X -= (ImageList.ImageSize.Width / 2);
      locate.Y += (ItemHeight / 2);
      if (node.IsExpanded)
      {
        drawExpandedMark(g, locate, node.IsSelected);
      }
      else
      {
        drawExpandableMark(g, locate, node.IsSelected);
      }
    }

    private void drawExpandedMark(Graphics g, Point point, bool selected)
    {
      // For an unselected node with ShowPlusMinus on, it first fills an image-sized square of
      // BackColor centered on the mark.
      if (!selected && ShowPlusMinus)
      {
        g.FillRectangle(new SolidBrush(BackColor),
          point.X - ImageList.ImageSize.Width / 2,
          point.Y - ImageList.ImageSize.Width / 2,
          ImageList.ImageSize.Width, ImageList.ImageSize.Height);
      }
      int half = ExpandMarkSize / 2;
      // A downward triangle for an expanded node; with size 12 at (32,30) its points are (26,24),
      // (38,24) and (32,36).
      var pt = new Point[]{
        new Point(point.X - half,
          point.Y - half),
        new Point(point.X + half,
          point.Y - half),
        new Point(point.X,
          point.Y + half),
      };
      drawMark(g, pt, selected);
    }
    private void drawExpandableMark(Graphics g, Point point, bool selected)
    {
      int half = ExpandMarkSize / 2;
      // A right-pointing triangle for a collapsed node; with size 12 at (32,30) its points are
      // (26,24), (38,30) and (26,36).
      var pt = new Point[]{
        new Point(point.X - half,
          point.Y - half),
        new Point(point.X + half,
          point.Y),
        new Point(point.X - half,
          point.Y + half)
      };
      drawMark(g, pt, selected);
    }

    /// <summary>
    /// A selected node gets ExpandMarkSelectedColor, and any other node gets ExpandMarkColor.
    /// </summary>
    private void drawMark(Graphics g, Point[] pt, bool selected)
    {
      Brush brush = new SolidBrush(
        selected ? ExpandMarkSelectedColor : ExpandMarkColor);
      g.FillPolygon(brush, pt);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}

/*
 * Owner-draws the labels of TreeNodeEx nodes, with an optional second image in front of the text
 * and its own selection highlight and focus box. It also tracks which node is under the mouse
 * pointer. Whenever that node changes, it raises FocusNodeChanged and repaints the whole control.
 * The constructor installs an empty handler and switches on text owner-drawing. OnDrawNode passes
 * each TreeNodeEx node to drawNode.
 */
using System;

namespace BradeFen
{
    public class TreeViewEx : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Gap in pixels between the second image and the text.
        /// </summary>
        private const int ICON_TEXT_SPACE = 2;

        /// <summary>
        /// Starts as the empty static handler, so OnMouseMove can invoke it without a null check.
        /// </summary>
        private EventHandler _eventhandler_focusNodeChanged;
        /// <summary>
        /// Node last found under the mouse pointer, or null when the pointer is not over a node.
        /// </summary>
        private System.Windows.Forms.TreeNode _focusNode;

        public event EventHandler FocusNodeChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { _eventhandler_focusNodeChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { _eventhandler_focusNodeChanged -= value; }
        }

        public TreeViewEx()
        {
            // Without this default, invoking the delegate before any subscriber is added would
            // throw.
            _eventhandler_focusNodeChanged = init_Eventhandler_focusNodeChanged;
            // With OwnerDrawText the control draws the lines, expanders and normal image itself,
            // and e.Bounds covers only the label area.
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
        }

        public System.Windows.Forms.TreeNode FocusNode
        {
            get
            {
                return _focusNode;
            }
        }

        protected override void OnDrawNode(System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            // Nodes that are not TreeNodeEx get no custom drawing here.
            TreeNodeEx node = e.Node as TreeNodeEx;
            if (node != null)
            {
                // An exception thrown while drawing is discarded, which leaves the node partly
                // drawn.
                try
                {
                    drawNode(e.Graphics, e.Bounds, node, e.State);
                }
                catch (Exception)
                {
                }
            }
        }

        private void drawNode(System.Drawing.Graphics gra, System.Drawing.Rectangle rect, TreeNodeEx node, System.Windows.Forms.TreeNodeStates state)
        {
            bool draw_image2 = false;
            // Example: with 3 images, ImageIndex2 of 3 fails the range test and only the text is
            // drawn.
            if (node.TwoImageEnabled && (this.ImageList != null) && (0 <= node.ImageIndex2) && (node.ImageIndex2 < this.ImageList.Images.Count))
            {
                draw_image2 = true;
            }
            // Widens the area to the client's right edge. With a client width of 200 and rect.X of
            // 40, the width becomes 160, so clearing erases the rest of the row.
            rect.Width = (node.TreeView.ClientRectangle.Width - rect.X);
            gra.Clip = new System.Drawing.Region(rect);
            gra.Clear(this.BackColor);
            if (draw_image2)
            {
                System.Drawing.Image image = this.ImageList.Images[node.ImageIndex2];
                System.Drawing.Point point = new System.Drawing.Point(rect.X, rect.Y);
                // Centers the image vertically. A 16 pixel row with a 12 pixel image gives an
                // offset of 2.
                point.Y += (rect.Height - image.Height) / 2;
                gra.DrawImage(image, point);
            }
            System.Drawing.Size size = gra.MeasureString(node.Text, this.Font).ToSize();
            System.Drawing.Point point_text = new System.Drawing.Point(rect.X, rect.Y);
            if (draw_image2)
            {

                // Moves the text past the image. A 16 pixel image size puts the text 18 pixels to
                // the right.
                point_text.X = (point_text.X + (this.ImageList.ImageSize.Width + ICON_TEXT_SPACE));
            }
            point_text.Y += ((rect.Height - size.Height) / 2);
            System.Drawing.Brush text_brush = new System.Drawing.SolidBrush(this.ForeColor);
            if (node.IsSelected)
            {
                System.Drawing.Brush bk_brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Highlight);
                // The highlight spans only the measured text width, starting at the text, over the
                // full row height.
                gra.FillRectangle(bk_brush, point_text.X, rect.Y, size.Width, rect.Height);
                if (this.Focused)
                {
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // Subtracting 1 keeps the dotted box's right and bottom edges inside the
                    // highlighted area.
                    gra.DrawRectangle(pen, (point_text.X), rect.Y, size.Width - 1, rect.Height - 1);
                }
                text_brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
            }
            gra.DrawString(node.Text, this.Font, text_brush, point_text);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // GetNodeAt gives null where no node lies under the point.
            System.Windows.Forms.TreeNode node = this.GetNodeAt(e.Location);
            // The event fires and the control repaints only when the node under the pointer
            // changes.
            if (_focusNode != node)
            {
                _focusNode = node;
                _eventhandler_focusNodeChanged(this, EventArgs.Empty);
                this.Refresh();
            }
        }

        private static void init_Eventhandler_focusNodeChanged(object o, EventArgs e)
        { }
    }
}

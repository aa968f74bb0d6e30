/*
 * A TreeView that draws the text of TreeNodeEx nodes itself, with its own selection look and up to
 * two extra ImageList icons after the text, and that reports which node the mouse is over. Other
 * nodes are left to base.OnDrawNode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class TreeViewEx : System.Windows.Forms.TreeView
	{
		const int ICON_TEXT_SPACE = 2;
		private System.Windows.Forms.TreeNode _focusNode;

		public event EventHandler FocusNodeChanged = delegate{};
		
		#region Constructor
		public TreeViewEx()
		{
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}
		#endregion

		#region Properties
		public System.Windows.Forms.TreeNode FocusNode
		{
			get{return _focusNode;}
		}	
		#endregion

		#region Drawing
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			base.OnDrawNode (e);

			TreeNodeEx node = e.Node as TreeNodeEx;
			if( node == null ) return;
			// Any exception from custom drawing is swallowed.
			try
			{
				drawNode(e.Graphics,e.Bounds,node,e.State);
			}
			catch(Exception)
			{
			}
		}

		private void drawNode(Graphics g, Rectangle rect, TreeNodeEx node, TreeNodeStates state)
		{
			bool twoImageEnabled = false;
			bool threeImageEnabled = false;
			// An extra icon is drawn only when its flag is on and its index lies within the
			// ImageList.
			if( node.TwoImageEnabled && ImageList != null && 0<=node.ImageIndex2 && node.ImageIndex2 < ImageList.Images.Count )
			{
				twoImageEnabled = true;
			}
			if( node.ThreeImageEnabled && ImageList != null && 0<=node.ImageIndex3 && node.ImageIndex3 < ImageList.Images.Count )
			{
				threeImageEnabled = true;
			}

			Rectangle clientRectangle = node.TreeView.ClientRectangle;
			// Stretches the row to the client's right edge, then clips and clears it so earlier
			// drawing there is wiped.
			rect.Width = clientRectangle.Width - rect.X;

			g.Clip = new Region(rect);
			g.Clear (this.BackColor);

			string text = node.Text;
			SizeF szi = g.MeasureString(text,this.Font);
			Size sz = szi.ToSize();

			Point p = new Point(rect.X,rect.Y);
			p.Y += (rect.Height - sz.Height) / 2;

			Brush br = new SolidBrush(this.ForeColor);
			if( node.IsSelected )
			{
				Brush tbr = new SolidBrush(Color.FromArgb(109,103,33));
				// The selection band runs a fixed 1024 pixels from the text start; when the
				// control has focus a dotted frame is drawn around the text width.
				g.FillRectangle(tbr,p.X,rect.Y,1024,rect.Height);

				if( this.Focused )
				{
					Pen pen = new Pen(Color.Black);
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					g.DrawRectangle(pen,p.X,rect.Y,sz.Width-1,rect.Height-1);
				}
				if(br != null ) br.Dispose();
				br = new SolidBrush(SystemColors.HighlightText);
			}

			g.DrawString(text,this.Font,br,p);

			if( twoImageEnabled )
			{
				Image img = ImageList.Images[node.ImageIndex2];
				Point imgPT = new Point(rect.X,rect.Y);

				SizeF size = g.MeasureString(node.Text,this.Font);

				imgPT.X += (int)size.Width+ICON_TEXT_SPACE;
				imgPT.Y += (rect.Height-img.Height)/2;

				g.DrawImage(img,imgPT);
			}

			if( threeImageEnabled )
			{
				Image img = ImageList.Images[node.ImageIndex3];
				Point imgPT = new Point(rect.X,rect.Y);

				SizeF size = g.MeasureString(node.Text,this.Font);

				// The third icon skips the text, one ImageList image width and two gaps: text 50
				// and images 16 wide give X + 70, while the second icon sits at X + 52.
				imgPT.X += (int)size.Width+ImageList.ImageSize.Width+(ICON_TEXT_SPACE*2);
				imgPT.Y += (rect.Height-img.Height)/2;

				g.DrawImage(img,imgPT);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			TreeNode node = GetNodeAt(e.Location);
			// Raises FocusNodeChanged and repaints only when the hovered node changes, including
			// to null when the mouse is off every node.
			if( _focusNode != node )
			{
				_focusNode = node;
				FocusNodeChanged(this,System.EventArgs.Empty);
				this.Refresh();
			}
		}
		#endregion
	}
}

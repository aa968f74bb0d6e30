/*
 * Tree view whose selected-node background is filled either by the base TreeViewEx brush or as a
 * gradient. TreeViewEx calls the DrawSelectionBackGround override when it paints a selection. The
 * gradient's start colour is the inherited EnabledSelectionBackColor and its end colour comes from
 * EndSelectionBackColor after the GetEnabledColor adjustment. Setting DrawKind, GradMode or either
 * end colour invalidates the control so it repaints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
	/// <summary>
	/// 選択背景をグラデーションで描画するツリービュー
	/// </summary>
	public class GradTreeViewEx : TALTEREL.Gui.Control.TreeViewEx
	{
		public enum BackgroundKind
		{
			Solid
			,Gradient
		}

		#region フィールド
		/// <summary>グラデーションモード</summary>
		private GradientMode _gradMode;
		/// <summary>コンポーネント</summary>
		private System.ComponentModel.IContainer components;
		/// <summary>描画する種類</summary>
		private BackgroundKind _drawKind = BackgroundKind.Gradient;
		/// <summary>背景終色</summary>
		private Color _endBackColor = SystemColors.Control;
		/// <summary>選択背景終色</summary>
		private Color _endSelectionBackColor = SystemColors.Highlight;
		#endregion
		#region プロパティ
		/// <summary>描画する種類</summary>
		public BackgroundKind DrawKind
		{
			get { return this._drawKind; }
			set { this._drawKind = value; this.Invalidate(); }
		}
		/// <summary>グラデーションモード</summary>
		public GradientMode GradMode
		{
			get { return this._gradMode; }
			set { this._gradMode = value; this.Invalidate(); }
		}
		/// <summary>背景終色</summary>
		public Color EndBackColor
		{
			get { return this._endBackColor; }
			set { this._endBackColor = value; this.Invalidate(); }
		}

		/// <summary>選択背景終色</summary>
		public Color EndSelectionBackColor
		{
			get { return this._endSelectionBackColor; }
			set { this._endSelectionBackColor = value; this.Invalidate(); }
		}

		/// <summary>選択背景終色(Enabled対応)</summary>
		protected Color EnabledEndSelectionBackColor
		{
			get { return this.GetEnabledColor(this.EndSelectionBackColor); }
		}

		#endregion

		#region イベントメソッド
		public GradTreeViewEx()
		{
			InitializeComponent();
		}
		public GradTreeViewEx(System.ComponentModel.IContainer container)
		{
			// Registering with the container means the control is disposed along with it.
			container.Add(this);
			InitializeComponent();
		}
		#endregion

		#region プロテクトメソッド
        protected override void DrawSelectionBackGround(Graphics g, Brush brush, float x, float y, float w, float h)
        {
            // The switch has no default, so a value cast outside Solid and Gradient leaves the
            // selection unpainted.
            switch (this.DrawKind)
            {
                case BackgroundKind.Solid:
                    // Solid ignores the gradient colours and uses the brush passed in by the base
                    // class.
                    base.DrawSelectionBackGround(g, brush, x, y, w, h);
                    break;
                case BackgroundKind.Gradient:
                    // Fills the node's rectangle from x, y with size w × h, going from the start
                    // to the end selection colour in the direction given by _gradMode.
                    Gradation.FillGradient(this._gradMode, g, new RectangleF(x, y, w, h), this.EnabledSelectionBackColor, this.EnabledEndSelectionBackColor);
                    break;
            }
        }
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the component container; the base dispose runs in
			// both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}

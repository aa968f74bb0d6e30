/*
 * Data grid that paints its own background as a flat colour, a gradient or a scaled image, and
 * paints each row's background as a gradient. The grid calls PaintBackground for the area behind
 * the cells. The RowPrePaint handler wired in InitializeComponent fills each row and then removes
 * Background from the parts the grid paints. OnCellPainting trims cell border sides according to
 * DrawBorder and DrawCellBorder and greys text while disabled. Each appearance property except
 * AllowSelectRow invalidates the control, so changes repaint at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
	/// <summary>
	/// 背景を描画するデータグリッドビュー
	/// </summary>
	public class DrawBackgroundDataGridView : NoFocusDataGridView
	{
		public enum BackgroundKind
		{
			Color
			,Gradient
			,Image
		}
		/// <summary>
		/// Bit flags; a side is drawn only if its bit is set in DrawCellBorder. For example,
		/// TopBottom (9) keeps top and bottom and clears left and right.
		/// </summary>
		[Flags]
		public enum DrawCellBorderType
		{
			None = 0
			,Top = 1
			,Left = 2
			,Right = 4
			,Bottom = 8
			,All = Top | Left | Right | Bottom
			,TopBottom = Top | Bottom
			,LeftRight = Left | Right
		}

		#region フィールド
		/// <summary>グラデーションモード</summary>
		GradientMode _gradMode = GradientMode.Horizontal;
		/// <summary>描画する背景の種類</summary>
		BackgroundKind _drawBackgroundKind;
		/// <summary>始点の背景色</summary>
		Color _gradientStartBackColor;
		/// <summary>終点の背景色</summary>
		Color _gradientEndBackColor;
		/// <summary>背景画像</summary>
		Image _backImage;
		/// <summary>選択色表示フラグ</summary>
		bool _allowSelectRow;
		/// <summary>始点の選択時背景色</summary>
		Color _gradientStartSelectionBackColor;
		/// <summary>終点の選択時背景色</summary>
		Color _gradientEndSelectionBackColor;
		/// <summary>枠線の描画フラグ</summary>
		bool _drawBorder = true;
		/// <summary>セル枠線描画フラグ</summary>
		DrawCellBorderType _drawCellBorder = DrawCellBorderType.All;
		/// <summary>無効時の文字色</summary>
		Color _disabledForeColor = Color.Gray;
		#endregion
		#region プロパティ
		public BackgroundKind DrawBackgroundKind
		{
			get { return this._drawBackgroundKind; }
			set { this._drawBackgroundKind = value; this.Invalidate(); }
		}
		public Color GradientStartBackColor
		{
			get { return this._gradientStartBackColor; }
			set { this._gradientStartBackColor = value; this.Invalidate(); }
		}
		public Color GradientEndBackColor
		{
			get { return this._gradientEndBackColor; }
			set { this._gradientEndBackColor = value; this.Invalidate(); }
		}
		public Image BackImage
		{
			get { return this._backImage; }
			set { this._backImage = value; this.Invalidate(); }
		}
		/// <summary>
		/// Unlike the other properties, this does not call Invalidate, so a change shows on the
		/// next repaint.
		/// </summary>
		public bool AllowSelectRow
		{
			get { return _allowSelectRow; }
			set { _allowSelectRow = value; }
		}
		public Color GradientStartSelectionBackColor
		{
			get { return this._gradientStartSelectionBackColor; }
			set { this._gradientStartSelectionBackColor = value; this.Invalidate(); }
		}
		public Color GradientEndSelectionBackColor
		{
			get { return this._gradientEndSelectionBackColor; }
			set { this._gradientEndSelectionBackColor = value; this.Invalidate(); }
		}
		public GradientMode GradMode
		{
			get { return this._gradMode; }
			set { this._gradMode = value; this.Invalidate(); }
		}
		public bool DrawBorder
		{
			get { return this._drawBorder; }
			set { this._drawBorder = value; this.Invalidate(); }
		}
		public DrawCellBorderType DrawCellBorder
		{
			get { return this._drawCellBorder; }
			set { this._drawCellBorder = value; this.Invalidate(); }
		}
		/// <summary>無効時の文字色</summary>
		public Color DisabledForeColor
		{
			get { return this._disabledForeColor; }
			set { this._disabledForeColor = value; this.Invalidate(); }
		}
		#endregion
		#region イベントメソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DrawBackgroundDataGridView()
		{
			// Runs before the defaults below, so RowTemplate height and the RowPrePaint hook are
			// in place first.
			this.InitializeComponent();
			this._drawBackgroundKind = BackgroundKind.Color;
			this._gradientStartBackColor = Color.Gray;
			this._gradientEndBackColor = Color.Black;
			this._gradientStartSelectionBackColor = Color.Blue;
			this._gradientEndSelectionBackColor = Color.DarkBlue;
			this._allowSelectRow = true;
		}
		/// <summary>
		/// 実際に利用されるペイント・メソッド名。
		/// 使いやすくするために、オーバーライドしている。
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="clipBounds"></param>
		/// <param name="gridBounds"></param>
		protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
		{
			// Restricts painting to the client area, whatever clip the caller passed.
			graphics.SetClip(this.ClientRectangle);
			switch (this._drawBackgroundKind)
			{
				case BackgroundKind.Color:
					this.drawColor(graphics);
					break;
				case BackgroundKind.Gradient:
					this.drawGradient(graphics);
					break;
				case BackgroundKind.Image:
					this.drawImage(graphics);
					break;
				// Reached only for a value cast into BackgroundKind that is not one of its three
				// members; it falls back to the flat colour.
				default:
					this.drawColor(graphics);
					break;
			}
		}
		protected override void OnScroll(ScrollEventArgs e)
		{
			base.OnScroll(e);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}
		#endregion
		#region プライベートメソッド
		/// <summary>
		/// 色で描画
		/// </summary>
		/// <param name="g"></param>
		void drawColor(Graphics g)
		{
			RectangleF rect = g.VisibleClipBounds;
			// An empty visible area leaves nothing to fill, so painting is skipped.
			if (0f == rect.Width || 0f == rect.Height)
			{
				return;
			}
			// Uses the inherited BackgroundColor, not the gradient colours.
			using (SolidBrush b = new SolidBrush(this.BackgroundColor))
			{
				g.FillRectangle(b, rect);
			}
		}
		/// <summary>
		/// グラデーション描画
		/// </summary>
		/// <param name="g"></param>
		void drawGradient(Graphics g)
		{
			RectangleF rect = g.VisibleClipBounds;
			// The gradient runs between GradientStartBackColor and GradientEndBackColor across the
			// visible clip, in the direction given by _gradMode.
			Gradation.FillGradient(this._gradMode, g, rect, this.GradientStartBackColor, this.GradientEndBackColor);
		}
		/// <summary>
		/// 画像で描画
		/// </summary>
		/// <param name="g"></param>
		void drawImage(Graphics g)
		{
			// Fills with the flat colour first, so any area the image does not cover still gets
			// painted, as does the whole area when there is no image.
			this.drawColor(g);
			if (this._backImage == null)
			{
				return;
			}
			if (0f == g.VisibleClipBounds.Width || 0f == g.VisibleClipBounds.Height)
			{
				return;
			}
			int width = (int)g.VisibleClipBounds.Width;
			// Scales the image to the visible width and keeps its aspect ratio. Example: a 200×100
			// image in a 400-wide area becomes 400×200.
			int height = (int)(((double)this._backImage.Height) * (((double)width) / ((double)this._backImage.Width)));
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			{
				// Anchors the scaled image to the bottom-right corner, so a taller image is cut
				// off at the top.
				g.DrawImage(this._backImage, g.VisibleClipBounds.Right - width, g.VisibleClipBounds.Bottom - height, (float)width, (float)height);
			}
		}
		/// <summary>
		/// データグリッドビューの行の描画前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void DrawBackgroundDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// データグリッドビューイベント
			if ((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				// Selected rows get the selection gradient only when AllowSelectRow is set; every
				// other row is filled with Transparent, so the background shows through.
				Color startColor;
				Color endColor;
				// 選択されているかどうかを
				if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground
					&& (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
				{
					if (this._allowSelectRow)
					{
						startColor = this._gradientStartSelectionBackColor;
						endColor = this._gradientEndSelectionBackColor;
					}
					else
					{
						startColor = Color.Transparent;
						endColor = Color.Transparent;
					}
				}
				else
				{
					startColor = Color.Transparent;
					endColor = Color.Transparent;
				}
				// ヘッダーを描画しない場合は0で
				int offset = (this.RowHeadersVisible ? this.RowHeadersWidth : 0);
				// 表示されている列の幅を取得
				int gridRowWidth = this.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
				// 描画する矩形
				Rectangle rowBounds = new Rectangle(offset,
				                                    e.RowBounds.Top + 1,
				                                    gridRowWidth + 1,
				                                    e.RowBounds.Height - 1);

				// 指定範囲を塗る
				Gradation.FillGradient(
					this._gradMode
					,e.Graphics
					,rowBounds
					,startColor
					,endColor);

				// ヘッダー
				e.PaintHeader(true);

				// 背景は描画しない
				e.PaintParts &= ~DataGridViewPaintParts.Background;
			}
		}
		/// <summary>
		/// セルの描画
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Header cells return before base.OnCellPainting, so the CellPainting event is not
			// raised for them.
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			if (this.DrawBorder == false)
			{
				// Turns off every side at once, regardless of DrawCellBorder.
				e.AdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
			}
			else
			{
				// 外枠描画のフラグ変更
				if (DrawCellBorderType.Top != (DrawCellBorderType.Top & this.DrawCellBorder))
				{
					e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
				}
				if (DrawCellBorderType.Left != (DrawCellBorderType.Left & this.DrawCellBorder))
				{
					e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
				}
				if (DrawCellBorderType.Right != (DrawCellBorderType.Right & this.DrawCellBorder))
				{
					e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
				}
				if (DrawCellBorderType.Bottom != (DrawCellBorderType.Bottom & this.DrawCellBorder))
				{
					e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
				}
			}
			// While disabled, both normal and selected text use DisabledForeColor, so selected
			// cells also look greyed.
			if (!this.Enabled)
			{
				e.CellStyle.ForeColor = this.DisabledForeColor;
				e.CellStyle.SelectionForeColor = this.DisabledForeColor;
			}
			base.OnCellPainting(e);
		}
		#endregion
		void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// DrawBackgroundDataGridView
			// 
			this.RowTemplate.Height = 21;
			this.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DrawBackgroundDataGridView_RowPrePaint);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

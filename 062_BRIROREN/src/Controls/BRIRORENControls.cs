/*
 * Provides four WinForms pieces: a panel framed by thin colored lines with a caption, a check box
 * that paints its own text, the static text painter that check box uses, and a read-only log grid.
 * ColoredBorderPanel draws its frame with four one-pixel child panels rather than painting, and
 * its Resize handler moves them to follow the panel's size. CustomDisableCheckBox lets the base
 * class draw the box, then has DisableCustomizer cover the text area with BackColor and draw the
 * text again in ForeColor or DisableForeColor, depending on Enabled. DisableCustomizer turns a
 * ContentAlignment and a RightToLeft setting into a StringFormat. ElectricPowerLogDataGridView
 * shows rows without headers and with no user editing, greys the Date cell of rows whose IsValid
 * field is false, and leaves out the focus rectangle when it paints cells.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace BRIROREN.Controls
{
	public class ColoredBorderPanel : Panel
	{
		#region メンバ変数
		
		/// <summary>
		/// 上側の枠線
		/// </summary> 
		private Panel _pnlBorderTop = null;
	 
		/// <summary>
		/// 左側の枠線
		/// </summary> 
		private Panel _pnlBorderLeft = null;
		
		/// <summary>
		/// 下側の枠線
		/// </summary> 
		private Panel _pnlBorderBottom = null;
		
		/// <summary>
		/// 右側の枠線
		/// </summary> 
		private Panel _pnlBorderRight = null;
		
		/// <summary>
		/// タイトルラベルの位置
		/// </summary> 
		private Label _lblText = null;
		#endregion

		#region プロパティ
		
		/// <summary>
		/// 枠線の色
		/// </summary> 
		public Color BorderColor
		{
			get 
			{
				// Only the top line is read, because the setter always gives all four lines the
				// same color.
				return _pnlBorderTop.BackColor;
			}
			set 
			{
				// All four lines must be set together, or the frame shows mixed colors and the
				// getter reports just the top one.
				_pnlBorderTop.BackColor = value;
				_pnlBorderLeft.BackColor = value;
				_pnlBorderBottom.BackColor = value;
				_pnlBorderRight.BackColor = value;
			}
		}
		
		/// <summary>
		/// パネルの枠線を表示するか
		/// </summary> 
		public bool BorderVisible
		{
			get
			{
				// The setter keeps all four lines in step, so the top line's visibility stands for
				// the whole frame.
				return _pnlBorderTop.Visible;
			}
			set
			{
				_pnlBorderTop.Visible = value;
				_pnlBorderLeft.Visible = value;
				_pnlBorderBottom.Visible = value;
				_pnlBorderRight.Visible = value;
			}
		}
		#endregion

		#region プロパティ Text
		/// <summary>
		/// ラベルテキスト
		/// </summary> 
		[System.ComponentModel.Browsable(true)]
		public override string Text
		{
			get
			{
				return _lblText.Text;
			}
			set
			{
				_lblText.Text = value;
				
				// The panel's Font is measured, not the label's, so the label width follows the
				// font set on the panel.
				Graphics g = this.CreateGraphics();
				SizeF sizef = g.MeasureString(_lblText.Text, this.Font);
				g.Dispose();
				
				// AutoSize must be turned off first; while it is on, the label sizes itself and
				// the Size below would not stay. The width is the measured width, cut to an
				// integer, plus 10, and the height is fixed at 13. For example, a measured 52.7
				// becomes 52, giving 62 by 13.
				_lblText.AutoSize = false;
				_lblText.Size = new System.Drawing.Size((Int32)sizef.Width + 10, 13);
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// デフォルトのConstructor。
		/// </summary>
		public ColoredBorderPanel()
		{
			// All child controls are created here, so every property above relies on this call
			// having run.
			InitializeComponent();
		}
		#endregion

		#region メソッド

		/// <summary>
		/// The top line runs at y=6, through the middle of the 13-pixel caption label at (6,0). The
		/// label is added first, so it sits in front of the lines and hides the part of the top
		/// line behind the text. The starting 300 by 300 layout matches the Resize formulas: 300-2
		/// gives 298 and 300-7 gives 293.
		/// </summary>
		private void InitializeComponent()
		{
			this._pnlBorderTop = new System.Windows.Forms.Panel();
			this._pnlBorderLeft = new System.Windows.Forms.Panel();
			this._pnlBorderBottom = new System.Windows.Forms.Panel();
			this._pnlBorderRight = new System.Windows.Forms.Panel();
			this._lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _pnlBorderTop
			// 
			this._pnlBorderTop.BackColor = System.Drawing.Color.Red;
			this._pnlBorderTop.Location = new System.Drawing.Point(1, 6);
			this._pnlBorderTop.Name = "_pnlBorderTop";
			this._pnlBorderTop.Size = new System.Drawing.Size(298, 1);
			this._pnlBorderTop.TabIndex = 0;
			// 
			// _pnlBorderLeft
			// 
			this._pnlBorderLeft.BackColor = System.Drawing.Color.Red;
			this._pnlBorderLeft.Location = new System.Drawing.Point(1, 6);
			this._pnlBorderLeft.Name = "_pnlBorderLeft";
			this._pnlBorderLeft.Size = new System.Drawing.Size(1, 293);
			this._pnlBorderLeft.TabIndex = 0;
			// 
			// _pnlBorderBottom
			// 
			this._pnlBorderBottom.BackColor = System.Drawing.Color.Red;
			this._pnlBorderBottom.Location = new System.Drawing.Point(1, 298);
			this._pnlBorderBottom.Name = "_pnlBorderBottom";
			this._pnlBorderBottom.Size = new System.Drawing.Size(298, 1);
			this._pnlBorderBottom.TabIndex = 0;
			// 
			// _pnlBorderRight
			// 
			this._pnlBorderRight.BackColor = System.Drawing.Color.Red;
			this._pnlBorderRight.Location = new System.Drawing.Point(298, 6);
			this._pnlBorderRight.Name = "_pnlBorderRight";
			this._pnlBorderRight.Size = new System.Drawing.Size(1, 293);
			this._pnlBorderRight.TabIndex = 0;
			// 
			// _lblText
			// 
			this._lblText.AutoSize = true;
			this._lblText.Location = new System.Drawing.Point(6, 0);
			this._lblText.Name = "_lblText";
			this._lblText.Size = new System.Drawing.Size(46, 13);
			this._lblText.TabIndex = 1;
			this._lblText.Text = "";
			// 
			// ColoredBorderPanel
			// 
			this.Size = new System.Drawing.Size(300, 300);
			this.Controls.Add(this._lblText);
			this.Controls.Add(this._pnlBorderTop);
			this.Controls.Add(this._pnlBorderLeft);
			this.Controls.Add(this._pnlBorderBottom);
			this.Controls.Add(this._pnlBorderRight);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "ColoredBorderPanel";
			this.Resize += new System.EventHandler(this.ColorBorderPanel_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// CalorBorderPanel がリサイズされた時の処理
		/// </summary> 
		private void ColorBorderPanel_Resize(object sender, EventArgs e)
		{
			// Each line sits one pixel in from an edge. The top and bottom lines start at x=1 with
			// width Width-2, and the right line starts at x=Width-2.
			_pnlBorderTop.Width = this.Width - 2;
			_pnlBorderBottom.Width = this.Width - 2;
			// The bottom line sits one pixel above the lower edge, where the side lines end.
			_pnlBorderBottom.Top = this.Height - 2;
			
			// The side lines start at y=6, below the caption, so Height-7 makes them end at
			// y=Height-2. For a 400 by 200 panel, they are 193 pixels tall and run from 6 to 198,
			// meeting the bottom line at y=198. The right line sits at x=398.
			_pnlBorderLeft.Height = this.Height - 7;
			_pnlBorderRight.Height = this.Height - 7;
			_pnlBorderRight.Left = this.Width - 2;
		}
		#endregion

	}
}

#region CustomDisableCheckBox

namespace BRIROREN.Controls
{
	/// <summary>
	/// カスタム Disable チェックボックス。
	/// </summary>
	public class CustomDisableCheckBox : CheckBox
	{
		/// <summary>
		/// The container is only created and then disposed of in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components; // 必要なデザイナ変数。

		#region プロパティ
		/// <summary>
		/// DisableForeColor.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
		public System.Drawing.Color DisableForeColor
		{
			get { return _disableForeColor; }
			// Invalidate makes the control repaint right away, so a disabled box shows the new
			// color.
			set { _disableForeColor = value; this.Invalidate(); }
		}

		/// <summary>
		/// CheckAlign.使用しない。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new System.Drawing.ContentAlignment CheckAlign
		{
			// Passes straight through to the base. The attribute only hides it from the designer.
			// init forces MiddleLeft, and OnPaint's fixed 15-pixel X offset assumes that layout.
			get { return base.CheckAlign; }
			set { base.CheckAlign = value; }
		}

		/// <summary>
		/// TextAlign.使用しない。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new System.Drawing.ContentAlignment TextAlign
		{
			get { return base.TextAlign; }
			set { base.TextAlign = value; }
		}

		/// <summary>
		/// Appearance.使用しない。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new System.Windows.Forms.Appearance Appearance
		{
			get { return base.Appearance; }
			set { base.Appearance = value; }
		}

		/// <summary>
		/// BackgroundImage.使用しない。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new System.Drawing.Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		#endregion

		#region メンバ変数

		/// <summary>
		/// DisableForeColor.
		/// </summary>
		private Color _disableForeColor = System.Drawing.Color.Gray;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトの Constructor。
		/// </summary>
		public CustomDisableCheckBox()
		{
			InitializeComponent();

			// 初期化する。
			init();
		}

		/// <summary>
		/// Constructor。
		/// </summary>
		/// <param name="container">ControlCollection</param>
		public CustomDisableCheckBox(System.ComponentModel.IContainer container)
		{
			// Adding the control to the container ties it to the container's disposal.
			container.Add(this);

			InitializeComponent();

			// 初期化する。
			init();
		}
	
		#endregion

		#region メソッド

		/// <summary>
		/// 初期化する。
		/// </summary>
		private void init()
		{
			// UserPaint makes OnPaint below run for this check box. The alignments set here are
			// the ones the paint offsets are built for.
			this.SetStyle(ControlStyles.UserPaint, true);
			base.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			base.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			base.Appearance = Appearance.Normal;
		}

		/// <summary>
		/// 表示時の処理
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The base draws the box and its own text first. The fill in DrawString then covers
			// the text area, leaving only the box to the left of the offset.
			base.OnPaint(e);

			System.Drawing.Rectangle r = this.ClientRectangle;

			int x = getOffsetX();
			int y = getOffsetY();

			// With the default MiddleLeft, the rectangle moves 15 pixels right and 1 pixel up, so
			// the background fill starts just past the check box.
			r.Offset(x, y);

			DisableCustomizer.DrawString(
				this.Text,
				this.Enabled,
				this.RightToLeft,
				e.Graphics,
				r,
				TextAlign,
				this.Font,
				this.ForeColor,
				DisableForeColor,
				this.BackColor);
		}

		private int getOffsetX()
		{
			return getLeftButtonOffsetX();
		}

		/// <summary>
		/// 左寄せのOffset
		/// </summary>
		private int getLeftButtonOffsetX()
		{
			// The X offset is fixed and does not depend on CheckAlign or TextAlign.
			return 15;
		}

		private int getOffsetY()
		{
			return getMiddleButtonOffsetY();
		}

		/// <summary>
		/// 中央寄せのOffset
		/// </summary>
		private int getMiddleButtonOffsetY()
		{
			// This is -1 for the MiddleLeft that init sets. Any value outside the nine cases gives
			// 0.
			switch (this.TextAlign)
			{
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.TopCenter:
				case System.Drawing.ContentAlignment.TopRight:
					return 1;
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.MiddleCenter:
				case System.Drawing.ContentAlignment.MiddleRight:
					return -1;
				case System.Drawing.ContentAlignment.BottomLeft:
				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.BottomRight:
					return -3;
			}
			return 0;
		}

		/// <summary>
		/// リソースをクリーンアップする。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	}
}
#endregion

#region DisableCustomizer

namespace BRIROREN.Controls
{
	/// <summary>
	/// Disable 描画クラス。
	/// </summary>
	internal class DisableCustomizer
	{
		#region メソッド

		/// <summary>
		/// 文字列を描画する
		/// </summary>
		/// <param name="text">string</param>
		/// <param name="enabled">boolean</param>
		/// <param name="rl">RightToLeft</param>
		/// <param name="g">Graphics</param>
		/// <param name="rect">Drawing.Rectangle</param>
		/// <param name="align">ContentAlignment</param>
		/// <param name="font">Font</param>
		/// <param name="enableColor">Color</param>
		/// <param name="disableColor">Color</param>
		/// <param name="backColor">Color</param>
		public static void DrawString(
			string text,
			bool enabled,
			RightToLeft rl,
			System.Drawing.Graphics g,
			System.Drawing.Rectangle rect,
			ContentAlignment align,
			Font font,
			Color enableColor,
			Color disableColor,
			Color backColor)
		{
			// NoClip and None trimming let text run past the rectangle instead of being cut or
			// replaced by an ellipsis.
			StringFormat sf = StringFormat.GenericDefault;
			sf.Alignment = getHorizontalAlign(align, rl);
			sf.LineAlignment = getVerticalAlign(align);
			sf.FormatFlags = StringFormatFlags.NoClip;
			sf.Trimming = StringTrimming.None;

			// 文字列が欠けないように Widthを拡大しています。
			rect.Width += 100;

			// Both brushes are freed when the drawing ends. The background is filled before the
			// text, so the earlier text from base painting is hidden.
			using (Brush brush = createBrush(enabled, enableColor, disableColor))
			{
				using (Brush backBrush = new SolidBrush(backColor))
				{
					g.FillRectangle(backBrush, rect);

					g.DrawString(text, font, brush, rect, sf);
				}
			}
		}

		/// <summary>
		/// Brush を作成する
		/// </summary>
		/// <param name="enabled">boolean</param>
		/// <param name="enableColor">Color</param>
		/// <param name="disableColor">Color</param>
		/// <returns>Brush</returns>
		private static Brush createBrush(
			bool enabled,
			Color enableColor,
			Color disableColor)
		{
			// A disabled control draws in disableColor. Any other case uses enableColor.
			if (!enabled)
			{
				return new SolidBrush(disableColor);
			}

			return new SolidBrush(enableColor);
		}

		/// <summary>
		/// 横方向揃えを取得する。
		/// </summary>
		/// <param name="align">ContentAlignment</param>
		/// <param name="rl">RightToLeft</param>
		/// <returns>StringAlignment</returns>
		private static StringAlignment getHorizontalAlign(
			ContentAlignment align,
			RightToLeft rl)
		{
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					// Only RightToLeft.Yes mirrors the layout, so a Left alignment becomes Far.
					// Inherit and No both count as left to right.
					if (RightToLeft.Yes != rl)
					{
						return StringAlignment.Near;
					}
					return StringAlignment.Far;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					if (RightToLeft.Yes != rl)
					{
						return StringAlignment.Far;
					}
					return StringAlignment.Near;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;
			}
			// A value that is not one of the nine defined alignments throws here and stops the
			// paint.
			throw (new ArgumentException());
		}

		/// <summary>
		/// 縦方向揃えを取得する。
		/// </summary>
		/// <param name="align">ContentAlignment</param>
		/// <returns>StringAlignment</returns>
		private static StringAlignment getVerticalAlign(
			System.Drawing.ContentAlignment align)
		{
			// Vertical placement ignores RightToLeft: Top maps to Near, Bottom to Far, Middle to
			// Center.
			switch (align)
			{
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.TopCenter:
				case System.Drawing.ContentAlignment.TopRight:
					return StringAlignment.Near;
				case System.Drawing.ContentAlignment.BottomLeft:
				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.BottomRight:
					return StringAlignment.Far;
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.MiddleCenter:
				case System.Drawing.ContentAlignment.MiddleRight:
					return StringAlignment.Center;
			}
			// As with the horizontal lookup, an undefined alignment throws.
			throw (new ArgumentException());
		}

		#endregion
	}
}
#endregion
#region ClsElectricPowerLogDataGridView
namespace BRIROREN.Controls
{ 
	/// <summary>
	/// 電力ログ削除画面DataGridViewクラス
	/// </summary>
	public class ElectricPowerLogDataGridView : DataGridView
	{
		public ElectricPowerLogDataGridView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The grid is read-only and single-select with full-row selection, no headers, and a
		/// vertical scroll bar only. The selection background equals the normal background, so a
		/// selected row differs only in its light gray text.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ElectricPowerLogDataGridView
			// 
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.AllowUserToResizeColumns = false;
			this.AllowUserToResizeRows = false;
			this.BackgroundColor = System.Drawing.Color.White;
			this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.ColumnHeadersVisible = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.DefaultCellStyle = dataGridViewCellStyle2;
			this.EnableHeadersVisualStyles = false;
			this.GridColor = System.Drawing.Color.LightBlue;
			this.MultiSelect = false;
			this.ReadOnly = true;
			this.RowHeadersVisible = false;
			this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.RowTemplate.Height = 25;
			this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.ShowCellErrors = false;
			this.ShowCellToolTips = false;
			this.ShowEditingIcon = false;
			this.ShowRowErrors = false;
			this.StandardTab = true;
			this.TabStop = false;
			this.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ElectricPowerLogDataGridView_CellFormatting);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#region イベント
		/// <summary>
		/// セルフォーマット
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ElectricPowerLogDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// DataBoundItem is a DataRowView only when the grid is bound through a DataView or
			// DataTable. Otherwise formatting is left unchanged.
			DataRowView rowView = ((DataGridView)sender).Rows[e.RowIndex].DataBoundItem as DataRowView;

			if(rowView == null)
			{
				return;
			}

			 // 不正データの場合は、日付列をグレー表示する
            if (!Boolean.Parse(rowView["IsValid"].ToString()) && this.Columns[e.ColumnIndex].Name.Equals("Date"))
            {
                // This applies only to the column named "Date" in rows whose IsValid text parses
                // as false. An IsValid value other than true or false text, including an empty
                // one, makes Boolean.Parse throw.
                e.CellStyle.ForeColor = Color.LightGray;
                e.CellStyle.SelectionForeColor = Color.LightGray;
            }
		}
		#endregion
		#region オーバーライド
		/// <summary>
		/// Paintイベント実行処理
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Header cells, whose index is -1, keep default painting. Data cells are drawn here
			// without the Focus part, and Handled stops the default painting from drawing over
			// them.
			if (0 <= e.ColumnIndex && 0 <= e.RowIndex)
			{
				// フォーカス枠を描画しない
				DataGridViewPaintParts paintParts = e.PaintParts & ~DataGridViewPaintParts.Focus;
				e.Paint(e.ClipBounds, paintParts);
				e.Handled = true;
			}
		}
		#endregion
	}
}
#endregion

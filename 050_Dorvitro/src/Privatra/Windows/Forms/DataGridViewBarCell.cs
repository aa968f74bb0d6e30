/*
 * Paints an integer cell value as a bar whose length matches where the value lies between the
 * owning DataGridViewBarColumn's Min and Max, filled with its BarBrush. Null, DBNull or
 * out-of-range values show the column's OutOfRangeText instead. Border and background are painted
 * first according to paintParts, then the content inside a clip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class DataGridViewBarCell : DataGridViewTextBoxCell
	{
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Rectangle borderWidths = base.BorderWidths(advancedBorderStyle);
			// Sums the width of every frozen column with its divider and border width. A scrolled
			// cell that slides under this area has its content clipped at the area's right edge.
			int frozenWidth = 0;
			foreach (DataGridViewColumn column in base.DataGridView.Columns)
			{
				if (column.Frozen)
				{
					frozenWidth += column.Width + column.DividerWidth + borderWidths.Width;
				}
			}

			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
			{
				PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}

			Rectangle rect = new Rectangle(cellBounds.Left + borderWidths.Left, cellBounds.Top + borderWidths.Top, cellBounds.Width - borderWidths.Right, cellBounds.Height - borderWidths.Bottom);
			Color color;
			if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected && (paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
				color = cellStyle.SelectionBackColor;
			else
				color = cellStyle.BackColor;

			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				using (SolidBrush brush = new SolidBrush(color))
				{
					graphics.FillRectangle(brush, rect);
				}
			}

			rect.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
			rect.Width -= cellStyle.Padding.Horizontal;
			rect.Height -= cellStyle.Padding.Vertical;

			// The cast throws if the cell sits in a column that is not a DataGridViewBarColumn.
			DataGridViewBarColumn owner = (DataGridViewBarColumn)OwningColumn;

			if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
			{
				Region clip = graphics.Clip;
				Rectangle contentClip;
				if (cellBounds.X < frozenWidth)
				{
					contentClip = new Rectangle(frozenWidth, cellBounds.Y, cellBounds.Right - frozenWidth - borderWidths.Width, cellBounds.Height - borderWidths.Height);
				}
				else
				{
					contentClip = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - borderWidths.Width, cellBounds.Height - borderWidths.Height);
				}
				// The earlier clip is saved above and restored at the end, so later painting is
				// not held to this cell.
				graphics.Clip = new Region(contentClip);

				string s = null;
				// A boxed value that is not an int makes the cast throw. Min and Max themselves
				// count as in range.
				if (value == null || value is System.DBNull || (int)value < owner.Min || owner.Max < (int)value)
				{
					s = owner.OutOfRangeText;
					_ = cellStyle.ForeColor;
					rect.Inflate(-2, -2);
					SizeF sizeF = graphics.MeasureString(s, cellStyle.Font);
					float x = (float)cellBounds.X + ((float)cellBounds.Width - sizeF.Width) / 2f;
					float y = (float)cellBounds.Y + ((float)cellBounds.Height - sizeF.Height) / 2f;
					graphics.DrawString(s, cellStyle.Font, new SolidBrush(cellStyle.ForeColor), x, y);
				}
				else
				{
					int x2 = cellBounds.X;
					int y2 = ((base.DataGridView.FirstDisplayedScrollingRowIndex == rowIndex) ? (cellBounds.Y + 1) : cellBounds.Y);
					// With Min 0, Max 200, value 50 and a 100-pixel cell, the bar is 100*50/200 =
					// 25 pixels. When Max equals Min the bar fills the cell instead of dividing by
					// zero.
					int width = owner.Max == owner.Min ? cellBounds.Width : cellBounds.Width * ((int)value - owner.Min) / (owner.Max - owner.Min);
					Rectangle rect2 = new Rectangle(x2, y2, width, cellBounds.Height);
					graphics.FillRectangle(owner.BarBrush, rect2);
				}
				graphics.Clip = clip;
			}
		}
	}
}

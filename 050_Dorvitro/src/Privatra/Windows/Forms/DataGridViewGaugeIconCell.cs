/*
 * Paints an integer cell value as an icon, picked by index from the owning
 * DataGridViewGaugeIconColumn's GaugeImageList and centred in the cell. Null, DBNull, negative or
 * too-large indices show the column's OutOfRangeText centred instead. Border and background follow
 * paintParts, and the content is clipped so it does not draw over frozen columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class DataGridViewGaugeIconCell : DataGridViewTextBoxCell
	{
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Rectangle borderWidths = base.BorderWidths(advancedBorderStyle);
			// Sums the width of every frozen column with its divider and border width. This sum is
			// the left edge of the clip for cells scrolled beneath the frozen area.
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

			// The cast throws if the owning column is not a DataGridViewGaugeIconColumn.
			DataGridViewGaugeIconColumn owner = (DataGridViewGaugeIconColumn)OwningColumn;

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

				graphics.Clip = new Region(contentClip);
				string s = null;
				// Valid indices run from 0 to Images.Count - 1. With an empty image list, every
				// value goes to the text branch.
				if (value == null || value is System.DBNull || (int)value < 0 || owner.GaugeImageList.Images.Count <= (int)value)
				{
					s = owner.OutOfRangeText;
					_ = cellStyle.ForeColor;
					rect.Inflate(-2, -2);
					SizeF sizeF = graphics.MeasureString(s, cellStyle.Font);
					// The text is centred on the whole cell bounds, not on the padded rect.
					float x = (float)cellBounds.X + ((float)cellBounds.Width - sizeF.Width) / 2f;
					float y = (float)cellBounds.Y + ((float)cellBounds.Height - sizeF.Height) / 2f;
					graphics.DrawString(s, cellStyle.Font, new SolidBrush(cellStyle.ForeColor), x, y);
				}
				else
				{
					Image image = owner.GaugeImageList.Images[(int)value];
					// A 100x24 cell and a 16x16 image put the image at X+42, Y+4. An image larger
					// than the cell gets a negative offset and is cut by the clip.
					int x2 = cellBounds.X + (cellBounds.Width - image.Width) / 2;
					int y2 = cellBounds.Y + (cellBounds.Height - image.Height) / 2;
					graphics.DrawImage(image, x2, y2);
				}
				graphics.Clip = clip;
			}
		}
	}
}

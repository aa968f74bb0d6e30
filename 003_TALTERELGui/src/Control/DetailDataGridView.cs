/*
 * Draws grouped rows in a detail grid: a cell's bottom border is dropped when the cell below has
 * the same Tag text, and a row's top border is drawn only where column 0's Tag differs from the
 * row above. That row also gets a bold column 1. The border choices are made before calling the
 * base DrawBackgroundDataGridView painting, which can still clear sides through its DrawCellBorder
 * and DrawBorder settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
	/// <summary>
	/// 詳細表示用DataGridView
	/// </summary>
	public class DetailDataGridView : TALTEREL.Gui.Control.DrawBackgroundDataGridView
	{		
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Set before the header check, so header cells (negative index) also keep a single
			// bottom border.
			e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;

			if(e.ColumnIndex< 0 || e.RowIndex<0)
				return;
			
			// Compares with the same column one row down; on the last row that row is out of
			// range, so the border stays single.
			if(!this.isSameCellTag(e.ColumnIndex,e.RowIndex , e.ColumnIndex,e.RowIndex+1))
			{
				e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
			}
			else
			{
				e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
			}

			// Groups are keyed on column 0 only. Example: Tags "A","A","B" give rows 0 and 2 a top
			// border and bold column 1, and row 1 none. Row 0 always starts a group because row -1
			// fails the range check.
			if(this.isSameCellTag(0,e.RowIndex-1 , 0,e.RowIndex)==false)
			{
				e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
				if(1 == e.ColumnIndex)
				{
					e.CellStyle.Font = new Font(e.CellStyle.Font,FontStyle.Bold);
				}
			}
			else
			{
				e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
			}			
		
			base.OnCellPainting(e);			
		}
		
		/// <summary>
		/// Returns true only when both cells are in range, both Tags are non-null and their
		/// ToString() texts are equal. Any other case, including an exception, gives false.
		/// </summary>
		private bool isSameCellTag(int	cell1ColumnIndex,int cell1RowIndex,
		                           int	cell2ColumnIndex,int cell2RowIndex)		                           
		{
			try
			{
				//存在チェック
				if(cell1ColumnIndex < 0 || cell2ColumnIndex <0  ||
				   this.ColumnCount <= cell1ColumnIndex || 
				   this.ColumnCount <= cell2ColumnIndex  ||
				   cell1RowIndex <0 || cell2RowIndex <0 || 
				   this.RowCount <= cell2RowIndex || 
				   this.RowCount <= cell2RowIndex)
				{
					return false;
				}
				
				DataGridViewCell cell1 = this[cell1ColumnIndex,cell1RowIndex];
				DataGridViewCell cell2 = this[cell2ColumnIndex,cell2RowIndex];
			
				//Tagのnullチェック
				if(cell1.Tag == null || cell2.Tag == null)
				{
					return false;
				}
				else
				{									
					return cell1.Tag.ToString() == cell2.Tag.ToString();
   				}			
			}
			catch
			{
				return false;
			}
		}
	}
}

/*
 * Column type for bar cells. It holds the Min/Max range, the bar brush and the out-of-range text
 * that each DataGridViewBarCell reads from its owning column when painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class DataGridViewBarColumn : DataGridViewTextBoxColumn
	{
		private int _max;

		private int _min;

		private Brush _barBrush;

		private string _outOfRangeText;

		public int Max
		{
			get
			{
				return _max;
			}
			set
			{
				_max = value;
			}
		}

		public int Min
		{
			get
			{
				return _min;
			}
			set
			{
				_min = value;
			}
		}

		public Brush BarBrush
		{
			get
			{
				return _barBrush;
			}
			set
			{
				_barBrush = value;
			}
		}

		public string OutOfRangeText
		{
			get
			{
				return _outOfRangeText;
			}
			set
			{
				_outOfRangeText = value;
			}
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Any other cell type is rejected with InvalidCastException, so each cell the grid
				// creates from this template paints as a bar.
				if (!(value is DataGridViewBarCell))
				{
					throw new InvalidCastException("DataGridViewBarCellオブジェクトを指定してください。");
				}

				base.CellTemplate = value;
			}
		}

		public DataGridViewBarColumn()
		{
			CellTemplate = new DataGridViewBarCell();
			// Min and Max both start at 0, so until they are set only a value of 0 draws, and it
			// draws as a full-width bar.
			_barBrush = new SolidBrush(Color.Green);
		}
	}
}

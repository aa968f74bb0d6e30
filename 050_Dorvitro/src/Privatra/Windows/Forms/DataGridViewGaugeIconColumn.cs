/*
 * Column type for gauge icon cells, holding the image list and out-of-range text that each
 * DataGridViewGaugeIconCell reads when painting.
 */
using System;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class DataGridViewGaugeIconColumn : DataGridViewTextBoxColumn
	{
		/// <summary>
		/// Starts as an empty list, so every value shows the out-of-range text until images are
		/// added or the list is replaced.
		/// </summary>
		private ImageList _imageList = new ImageList();

		private string _outOfRangeText;

		public ImageList GaugeImageList
		{
			get
			{
				return _imageList;
			}
			set
			{
				_imageList = value;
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
				if (!(value is DataGridViewGaugeIconCell))
				{
					throw new InvalidCastException("DataGridViewGaugeIconCellオブジェクトを指定してください。");
				}
				base.CellTemplate = value;
			}
		}

		public DataGridViewGaugeIconColumn()
		{
			CellTemplate = new DataGridViewGaugeIconCell();
		}
	}
}

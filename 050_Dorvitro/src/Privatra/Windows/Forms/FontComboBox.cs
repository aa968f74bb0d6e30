using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	/// <summary>
	/// Combo box of the installed font families; each item is drawn with its own family when the
	/// box is owner-drawn.
	/// </summary>
	public class FontComboBox : ComboBox
	{
		public FontComboBox()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>The chosen family (null when none is chosen); setting one not listed chooses none.</summary>
		public FontFamily SelectedFontFamily
		{
			get { return this.SelectedItem as FontFamily; }
			set
			{
				FillItems();
				int index = -1;
				if (value != null)
				{
					for (int i = 0; i < this.Items.Count; i++)
					{
						if (string.Equals(((FontFamily)this.Items[i]).Name, value.Name, StringComparison.OrdinalIgnoreCase))
						{
							index = i;
							break;
						}
					}
				}
				this.SelectedIndex = index;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!this.DesignMode)
			{
				FillItems();
			}
		}

		private void FillItems()
		{
			if (this.Items.Count > 0)
			{
				return;
			}
			this.DisplayMember = "Name";
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				foreach (FontFamily family in fonts.Families)
				{
					this.Items.Add(family);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < this.Items.Count)
			{
				FontFamily family = (FontFamily)this.Items[e.Index];
				Font font = null;
				try
				{
					FontStyle style = family.IsStyleAvailable(FontStyle.Regular) ? FontStyle.Regular
						: family.IsStyleAvailable(FontStyle.Bold) ? FontStyle.Bold : FontStyle.Italic;
					font = new Font(family, this.Font.Size, style);
				}
				catch (ArgumentException)
				{
					font = null;
				}
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(family.Name, font ?? this.Font, brush, e.Bounds);
				}
				if (font != null)
				{
					font.Dispose();
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}

/*
 * Shows a radio button as a toggle button whose background colour follows its checked state. The
 * constructor, the checked-change override and the enabled-change override each call setBackColor,
 * which picks one of the two stored colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public class ColorRadioButton : RadioButton
	{
		protected Color _checkedColor;

		protected Color _uncheckedColor;

		/// <summary>
		/// The setter only stores the colour. BackColor changes on the next checked or enabled
		/// change.
		/// </summary>
		public Color CheckedColor
		{
			get
			{
				return _checkedColor;
			}
			set
			{
				_checkedColor = value;
			}
		}

		public Color UncheckedColor
		{
			get
			{
				return _uncheckedColor;
			}
			set
			{
				_uncheckedColor = value;
			}
		}

		public ColorRadioButton()
		{
			base.Appearance = Appearance.Button;
			_checkedColor = SystemColors.ButtonFace;
			_uncheckedColor = SystemColors.ButtonFace;
			setBackColor();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			setBackColor();
			base.OnEnabledChanged(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			setBackColor();
			base.OnCheckedChanged(e);
		}

		protected void setBackColor()
		{
			if (Checked)
			{
				base.BackColor = _checkedColor;
			}
			else
			{
				base.BackColor = _uncheckedColor;
			}
		}
	}
}

/*
 * A check box shown as a push button whose background follows its state: DisabledColor when
 * disabled, otherwise CheckedColor or UncheckedColor. The color is reapplied only when Checked or
 * Enabled changes, so setting a color property alone shows after the next such change.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

namespace Privatra.Windows.Forms
{
	public class ColorCheckButton : CheckBox
	{
		protected Color _checkedColor;
		protected Color _uncheckedColor;
		protected Color _disabledColor;
        public ColorCheckButton()
			: base()
		{
			this.Appearance = Appearance.Button;

			_checkedColor = SystemColors.ButtonFace;
			_uncheckedColor = SystemColors.ButtonFace;
			_disabledColor = SystemColors.ButtonFace;
			// All three colors start as ButtonFace, so the button looks plain until they are set.
			setBackColor();
		}

        public Color CheckedColor
        {
            get { return _checkedColor; }
            set { _checkedColor = value; }
        }

        public Color UncheckedColor
        {
            get { return _uncheckedColor; }
            set { _uncheckedColor = value; }
        }

        public Color DisabledColor
        {
            get { return _disabledColor; }
            set { _disabledColor = value; }
        }

        protected override void OnCheckedChanged(EventArgs e)
		{
			setBackColor();
			base.OnCheckedChanged (e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			setBackColor();
			base.OnEnabledChanged (e);
		}

		/// <summary>
		/// setBackColor
		/// </summary>
		protected void setBackColor()
		{
			// Enabled is tested first, so a disabled but checked button shows DisabledColor.
			if( !this.Enabled)
			{
				this.BackColor = _disabledColor;
				return;
			}
			if( this.Checked )
			{
				this.BackColor = _checkedColor;
				return;
			}
			
			this.BackColor = _uncheckedColor;
		}
	}
}

/*
 * A radio button that toggles Checked itself on each click, so clicking a checked button clears
 * it.
 */
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// Bindable RadioButton
    /// </summary>
    public sealed class BindableRadioButton : RadioButton
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public BindableRadioButton() : base()
        {
            this.AutoCheck = false;
        }
        #endregion CONSTRUCTOR

        #region EVENT METHOD
        /// <summary>
        ///  Buttonをクリック時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // With AutoCheck false the base click leaves Checked alone, so this line is the only
            // toggle.
            this.Checked = !this.Checked;
        }
        #endregion EVENT METHOD
    }
}

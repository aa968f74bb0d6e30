/*
 * Limits typing to digits and backspace and clamps the value into MinValue..MaxValue when the box
 * validates. It also selects all text each time the box gains focus. Clamping happens only on
 * Validating, so the text can hold any run of digits until focus leaves.
 */
using System;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// 数値テキストボックス
    /// </summary>
	public class NumericalTextBox : CustomTextBox
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NumericalTextBox():
        base()
		{
			// Right-aligned here, which CustomTextBox also honours when it paints the text itself
			// while disabled.
			this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.KeyPress += (s, e) => { NumericalTextBox_KeyPress(s, e); };
            this.Validating += (s, e) => { NumericalTextBox_Validating(s, e); };
            this.Enter += (s, e) => { NumericalTextBox_Enter(s, e); };
		}

        #region プロパティ

        /// <summary>
        /// 最小値
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// 最大値
        /// </summary>
        public int MaxValue { get; set; } = int.MaxValue;
        #endregion

        #region callback method
        /// <summary>
        /// キー押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character outside '0'..'9' is rejected, the minus sign included, so negative
            // numbers cannot be typed.
            if ((e.KeyChar < '0') || ('9' < e.KeyChar))
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    // Handled = true drops the character before it reaches the text.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// テキストボックスからフォーカスが失われる直前に発生するイベント。
        /// 最大値以上、最小値以下の値は入力できないようにする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumericalTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int num;

            // Empty text, or a number beyond int range, fails to parse and is left as it is
            // without clamping.
            if (!int.TryParse(this.Text, out num))
            {
                return;
            }

            if (num < this.MinValue)
            {
                // With MinValue 10, "3" becomes "10"; with MaxValue 99, "150" becomes "99" below.
                this.Text = this.MinValue.ToString();
            }
            else if (this.MaxValue < num)
            {
                this.Text = this.MaxValue.ToString();
            }
        }

        /// <summary>
        /// コントロールがアクティブになった時に発生するイベント。
        /// 全選択表示にする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumericalTextBox_Enter(object sender, EventArgs e)
        {
            // BeginInvoke queues SelectAll to run after the current focus handling has finished,
            // so the selection is applied once entering is complete.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                this.SelectAll();
            }));

        }

        #endregion

    }

}

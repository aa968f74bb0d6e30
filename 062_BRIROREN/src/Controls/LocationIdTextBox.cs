/*
 * A text box for a 36-character identifier. Format rewrites the text into lowercase, hyphenated
 * GUID form. If the text cannot be parsed, it focuses the box, selects all the text and rethrows.
 */
using System;
using System.Text.RegularExpressions;

namespace BRIROREN.Controls
{
    /// <summary>
    /// ロケーションアイディテキストボックス
    /// </summary>
    internal sealed class LocationIdTextBox : CustomTextBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LocationIdTextBox()
        {
            ImeMode = System.Windows.Forms.ImeMode.Disable;  // IMEは英数へ
            MaxLength = 36;
        }
        /// <summary>
        /// テキストデータ整形
        /// </summary>
        public void Format()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.Text))
                {
                    return;
                }
                Guid result;
                // Every non-hex character is dropped, hyphens and braces included, so exactly 32
                // hex digits must remain for the parse below to succeed.
                string str = Regex.Replace(this.Text, "[^a-fA-F0-9]", "");
                if (!Guid.TryParse(str, out result))
                {
                    throw new FormatException();
                }
                // The braced "B" form without its braces is 36 characters, equal to MaxLength.
                this.Text = Regex.Replace(result.ToString("B"), "{|}", "");
            }
            catch (Exception)
            {
                this.Focus();
                this.SelectAll();
                // Callers must catch the FormatException.
                throw;
            }
        }

    }
}

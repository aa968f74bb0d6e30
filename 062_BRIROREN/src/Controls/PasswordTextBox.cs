/*
 * A password box that keeps the real value in PasswordValue, separate from Text. While hidden, a
 * non-empty value shows as a fixed ten-asterisk mask, so its length does not show. While shown,
 * Text is set to PasswordValue. The control never copies Text into PasswordValue, so callers must
 * keep the two in step.
 */
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// パスワードテキストボックス
    /// </summary>
    internal sealed class PasswordTextBox : CustomTextBox
    {
        private const char PASSWORD_CHAR = '*';

        /// <summary>
        /// マスク文字列
        /// </summary>
        private readonly string MaskString = string.Concat(System.Linq.Enumerable.Repeat(PASSWORD_CHAR, 10));
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PasswordTextBox()
        {
            ImeMode = ImeMode.Disable;  // IMEは英数へ
            PasswordChar = PASSWORD_CHAR;  // パスワードに登録するような時は"*"で"password"を隠す
            MaxLength = 64;  // テキスト長さは64文字まで
            ShortcutsEnabled = true;
        }

        #region プロパティ

        /// <summary>
        /// パスワード
        /// </summary>
        public string PasswordValue { get; set; }

        #endregion
        /// <summary>
        /// パスワード表示／非表示
        /// </summary>
        /// <param name="showPassword">
        /// パスワード表示フラグ
        /// <para>true：パスワードを表示</para>
        /// <para>false:パスワードを非表示</para>
        /// </param>
        internal void SwitchPasswordChar(bool showPassword)
        {
            // '\0' turns masking off, so Text shows as plain characters.
            char pswdChar = showPassword ? '\0' : PASSWORD_CHAR;
            this.PasswordChar = pswdChar;
            this.ImeMode = ImeMode.Disable;  // IMEは英数へ

            if ((!showPassword) && (!string.IsNullOrEmpty(PasswordValue)))
            {
                // "abc" and a 20-character value both give the same ten-asterisk mask.
                this.Text = MaskString;
                return;
            }

            // Reached when the password is shown, or when it is hidden with no value; a null value
            // gives empty text.
            this.Text = PasswordValue ?? string.Empty;
        }

        /// <summary>
        /// パスワードをマスクする
        /// </summary>
        internal void MaskPassword()
        {
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            // Empty text stays empty, so no mask appears where nothing was entered.
            this.Text = MaskString;
        }
    }
}

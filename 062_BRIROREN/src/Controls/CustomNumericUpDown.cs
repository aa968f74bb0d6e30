/*
 * A numeric up-down with right-aligned text and digit-only typing. Its Enabled and ReadOnly
 * properties also set the background, Increment and TabStop. Both use new rather than override, so
 * these effects happen only when set through a CustomNumericUpDown reference. Both write the same
 * three properties, so the last one set wins: Enabled = true followed by ReadOnly = true leaves
 * gray, Increment 0 and no tab stop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRIROREN.Controls
{
    /// <summary>
    /// カスタム数値入力クラス
    /// </summary>
    class CustomNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// 有効／無効プロパティ
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Set first, because the branch below reads the value back through the getter.
                base.Enabled = value;

                // 有効／無効の切替シーケンス
                if (Enabled)
                {
                    // カスタムコントロールの入力を受け付けており有効な場合
                    BackColor = System.Drawing.Color.White;      // 白色
                    Increment = 1;                              // 一回の増減が1
                    TabStop = true;                             // タブ操作対象
                }
                else
                {
                    // カスタムコントロールの入力を受け付けていないか無効な場合
                    BackColor = System.Drawing.Color.White;  // 白色
                    // The background stays white here too; only ReadOnly turns it gray. Increment
                    // 0 makes the spin buttons and arrow keys leave the value unchanged.
                    Increment = 0;                            // 一回の増減は0
                    TabStop = false;                           // タブ操作対象外
                }

            }

        }

        /// <summary>
        /// 読み取り専用プロパティ
        /// </summary>
        public new bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                // Set first so the check below sees the new value.
                base.ReadOnly = value;

                if (ReadOnly)
                {
                    // カスタムコントロールの入力を受け付けていないか無効な場合
                    BackColor = System.Drawing.Color.FromArgb(103, 103, 103);     // 灰色
                    Increment = 0;                                               // 一回の増減は0
                    TabStop = false;                                             // タブ操作対象外
                }
                else
                {
                    // カスタムコントロールの入力を受け付けており有効な場合
                    BackColor = System.Drawing.Color.White;            // 白色
                    Increment = 1;                                    // 一回の増減が1
                    TabStop = true;                                   // タブ操作対象
                }
            }
        }

        /// <summary>
        /// コンストラクタ（通常文字列右寄り表示、ボーダー表示有り）
        /// </summary>
        public CustomNumericUpDown()
            : base()
        {
            // 文字列右寄り
            TextAlign = HorizontalAlignment.Right;
            // ボーダースタイルを変更
            BorderStyle = BorderStyle.FixedSingle;

            this.KeyPress += (s, e) => { NumericUpDown_KeyPress(s, e); };
            this.Validated += (s, e) => { NumericUpDown_Validated(s, e); };

        }

        void NumericUpDown_Validated(object s, EventArgs e)
        {
            // If the text was cleared by typing, it is refilled from Value on leaving, so the box
            // shows the last committed number again.
            if (string.IsNullOrEmpty(Text))
            {
                Text = Value.ToString();
            }
        }


        /// <summary>
        /// 数字のみ入力可能となるようなデータ入力時の割り込みイベント
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Everything except '0'..'9' and backspace (char 8) is dropped, so minus signs and
            // decimal separators cannot be typed.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
            }
        }
    }
}

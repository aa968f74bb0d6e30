/*
 * A flat check box sized to its text. Each time the enabled state changes, its background is set
 * to white while enabled and gray (103, 103, 103) while disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRIROREN.Controls
{
    /// <summary>
    /// カスタムチェックボックスクラス
    /// </summary>
    class CustomCheckBox:CheckBox
    {
        /// <summary>
        /// コンストラクタ（通常文字列左寄り表示、AutoSizeでチェックボックス大きさフィット）
        /// </summary>
        public CustomCheckBox()
            : base()
        {
            // AutoSize=Trueでテキスト長に合わせて大きさフィット
            this.AutoSize = true;
            // CheckBoxが背景色に浮いて見えるためFlat表示とする
            this.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// 有効/無効設定時コールバック
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The base call raises EnabledChanged first, so subscribers still see the old
            // background color.
            base.OnEnabledChanged(e);

            if (this.Enabled)
            {
                // カスタムコントロールの入力を受け付けており有効な場合
                this.BackColor = System.Drawing.Color.White;      // 白色
            }
            else
            {
                // カスタムコントロールの入力を受け付けていないか無効な場合
                this.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);        // 灰色
            }
        }
    }
}

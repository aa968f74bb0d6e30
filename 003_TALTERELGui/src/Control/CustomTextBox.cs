/*
 * Draws a single-bordered text box that leaves painting to the native control while enabled. While
 * disabled, it turns on UserPaint so that OnPaint runs and draws the text itself in ForeColor over
 * a gray background. OnEnabledChanged switches the style and color, then invalidates so the new
 * mode is painted at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRIROREN.Controls
{
    /// <summary>
    /// カスタムテキストボックスクラス
    /// </summary>
    public class CustomTextBox:TextBox
    {

        /// <summary>
        /// コンストラクタ（通常文字列左寄り表示、ボーダー表示有り）
        /// </summary>
        public CustomTextBox() : base()
        {
            // AutoSizeを切らないと、Heightプロパティ指定を受け付けない
            this.AutoSize = false;
            // ボーダースタイルを変更
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 有効／無効設定時のコールバック
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The base call raises EnabledChanged to subscribers before the style and color below
            // are changed.
            base.OnEnabledChanged(e);

            if (this.Enabled)
            {
                // カスタムコントロールの入力を受け付けており有効な場合
                // 背景色を描画対象とせず親コントロールで指定しているプロパティに任せる
                this.SetStyle(ControlStyles.UserPaint, false);
                // With UserPaint off, the native text box draws its own text and the OnPaint
                // override below is not used.
                this.BackColor = System.Drawing.Color.FromName("White");      // 白色
            }
            else
            {
                // カスタムコントロールの入力を受け付けていないか無効な場合
                // 背景色を描画対象としコントロール指定のプロパティを無視する                
                this.SetStyle(ControlStyles.UserPaint, true);
                // With UserPaint on, the base text box no longer draws the text, so OnPaint must
                // draw it.
                this.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);        // 灰色
            }

            // Without this, the new paint mode would only show on the next repaint.
            Invalidate();
        }


        /// <summary>
        /// ペイント時のコールバック
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //テキスト編集用ボックス領域をクリア
            base.OnPaint(e);

            //テキスト表示色ブラシ
            using (SolidBrush sbr = new SolidBrush(this.ForeColor))
            {
                // テキスト表示サイズ
                Size size;

                // 現在のテキスト内容の表示サイズを取得
                size = TextRenderer.MeasureText(e.Graphics, this.Text, this.Font);

                // 描画領域高さからテキストの高さを引いて、半分を求める
                int PosY=(this.Height - size.Height - 2) / 2;

                //アラインメントによって視点を設定し、テキストを表示する
                switch(this.TextAlign)
                {
                    // 左寄り表示＝視点Ｘがマイナス
                    case HorizontalAlignment.Left:
                        // PosY is the vertical centre less a 2-pixel allowance, with integer
                        // division: Height 24 and text height 15 give (24 - 15 - 2) / 2 = 3.
                        e.Graphics.DrawString(this.Text, this.Font, sbr, -1, PosY);
                        break;

                    // 右寄り表示＝視点Ｘが(描画領域幅－テキスト表示幅＋3）
                    case HorizontalAlignment.Right:
                        int PosX=(this.Width - size.Width + 3);
                        // Width 100 and a measured text width of 40 give PosX = 100 - 40 + 3 = 63.
                        e.Graphics.DrawString(this.Text, this.Font, sbr, PosX, PosY);
                        break;

                    // 中央表示＝視点Ｘが描画領域半分
                    case HorizontalAlignment.Center:
                        int CPosX=(this.Width /2);
                        // The text starts at half the width rather than being centred on it: Width
                        // 100 puts its left edge at x = 50.
                        e.Graphics.DrawString(this.Text, this.Font, sbr, CPosX, PosY);
                        break;

                }
            }
        }
    }
}

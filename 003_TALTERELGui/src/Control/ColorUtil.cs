/*
 * Makes a dimmed copy of a color: it subtracts 128 from each RGB channel, brings any negative
 * results back into the 0–255 range, and keeps the alpha.
 */
using System;
using System.Drawing;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// 色に関する共通処理を集めたクラスです。
    /// </summary>
    class ColorUtil
    {
        #region 色の再計算
        /// <summary>
        /// 指定された色をDisable状態の色として再計算して取得します。
        /// </summary>
        public static Color GetDisabledColor(Color baseColor)
        {
            int foreVal = 128; // 128を指定すると中間灰色になる

            // 指定色の色成分の値から引き算して再計算
            int r = baseColor.R - foreVal;
            int g = baseColor.G - foreVal;
            int b = baseColor.B - foreVal;

            if (r < 0 && g < 0 && b < 0)
            {
                // 全要素が負値なら絶対値で正値に
                r = 255 - Math.Abs(r);
                g = 255 - Math.Abs(g);
                b = 255 - Math.Abs(b);
            }
            else if (r < 0 || g < 0 || b < 0)
            {
                // 一要素でも負値なら、最小の負値の絶対値を足して正値に
                int val = Math.Min(r, Math.Min(g, b));
                r -= val;
                g -= val;
                b -= val;
            }

            return Color.FromArgb(baseColor.A, r, g, b);
        }
        #endregion

    }
}

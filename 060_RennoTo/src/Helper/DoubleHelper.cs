/*
 * Parses a string to double using the current culture, and returns 0 for input that does not
 * parse.
 */
using System;

namespace RennoTo.Helper
{
    /// <summary>
    /// double関係のヘルパークラス
    /// </summary>
    public static class DoubleHelper
    {
        /// <summary>
        /// 文字列をdoubleに変換する拡張メソッド
        /// 正しい値ではないときは、0変換する
        /// </summary>
        /// <param name="str">文字列</param>
        public static double ToDouble(this string str)
        {
            double wk;

            if (double.TryParse(str, out wk))
            {
                return Convert.ToDouble(wk);
            }
            // Null, empty and unparseable input all give 0, the same as a genuine zero.
            return 0;
        }
    }
}

/*
 * Concatenates the converted text of a list of converters, with a separator between neighbours.
 */
using System;
using System.Text;
using BRIROREN.Data.Convert;

namespace BRIROREN.Data
{
    /// <summary>
    /// 文字列を結合クラス
    /// </summary>
    public static class StringJoiner
    {
        /// <summary>
        /// 文字列を結合
        /// </summary>
        /// <param name="convertList">結合する値</param>
        /// <param name="separator">セパレータ</param>
        /// <returns>結合した文字列</returns>
        public static string Join(IStringConverter[] convertList, string separator)
        {
            // A null or empty list gives an empty string instead of an exception.
            if (convertList == null || convertList.Length == 0)
            {
                return String.Empty;
            }

            System.Text.StringBuilder stb = new System.Text.StringBuilder();

            for (int i = 0; i < convertList.Length; ++i)
            {
                stb.Append(convertList[i].Convert());

                // The separator goes only between items and never after the last one, e.g. "a",
                // "b", "c" with "," give "a,b,c"; a single item gives just its own text.
                if (convertList.Length - 1 != i)
                {
                    stb.Append(separator);
                }
            }
            return stb.ToString();
        }
    }
}

/*
 * Expands $(Name) macros in a string with the values of same-named public properties of a data
 * object, found through reflection. ReplaceMacro delegates to replaceNoFormatMacro, which repeats
 * full passes until no macro remains, so macros produced by a replacement are expanded as well.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TALTEREL
{
    /// <summary>
    /// マクロ文字列置換クラス
    /// </summary>
    public class MacroStringReplacer
    {
        #region constant

        /// <summary>
        /// 正規表現 マクロ用パターン()形式
        /// </summary>
        private const string NO_FORMAT_MACRO_REGEX_PATTERN = @"\$\(([^\)]+)\)";

        /// <summary>
        /// 置換失敗時の代替文字列
        /// </summary>
        private const string FAILED_MACRO_FORMAT = "%({0})";

        #endregion

        /// <summary>
        /// マクロ文字列を置換する
        /// </summary>
        /// <param name="baseString">置換対象文字列</param>
        /// <param name="data">置換データ</param>
        /// <param name="replacedString">置換後文字列</param>
        /// <returns>処理結果: true 正常終了 false 異常終了</returns>
        public static bool ReplaceMacro(string baseString, Object data, out string replacedString)
        {
            return replaceNoFormatMacro(baseString, data, out replacedString);
        }

        /// <summary>
        /// $(Property)形式のマクロ文字列を置換する
        /// </summary>
        /// <param name="baseString">置換対象文字列</param>
        /// <param name="data">置換データ</param>
        /// <param name="replacedString">置換後文字列</param>
        /// <returns>処理結果: true 正常終了 false 異常終了</returns>
        private static bool replaceNoFormatMacro(string baseString, Object data, out string replacedString)
        {
            bool isReplaced = true;
            replacedString = baseString;

            // Passes repeat while any $(...) remains, so a property value such as "$(Other)" is
            // expanded on the next pass.
            while (Regex.IsMatch(replacedString, NO_FORMAT_MACRO_REGEX_PATTERN))
            {
                foreach (Match match in Regex.Matches(replacedString, NO_FORMAT_MACRO_REGEX_PATTERN))
                {
                    try
                    {
                        // Group 1 is the text between $( and the first ); for example, "Host" from
                        // "$(Host)". The GetProperty lookup is case-sensitive.
                        string propertyName = match.Groups[1].Value;
                        string macroString = Regex.Escape(match.Groups[0].Value);
                        string replaceString = string.Empty;
                        PropertyInfo targetProperty = data.GetType().GetProperty(propertyName);

                        if (null == targetProperty)
                        {
                            // An unknown property becomes %(Name), which the pattern no longer
                            // matches. The result turns false, while the other macros are still
                            // replaced.
                            replaceString = string.Format(FAILED_MACRO_FORMAT, propertyName);
                            isReplaced = false;
                        }
                        else
                        {
                            // A null data object or a null property value throws here, which ends
                            // the method with false and leaves replacedString partly replaced.
                            replaceString = targetProperty.GetValue(data, null).ToString();
                        }

                        // The macro text is escaped so it matches literally, and $ in the value is
                        // doubled because Regex.Replace treats $ as a substitution marker; a value
                        // of "a$1" is inserted as-is. All occurrences of the same macro are
                        // replaced at once, so later matches for it find nothing to change.
                        replacedString = Regex.Replace(replacedString, macroString, replaceString.Replace("$", "$$"));
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            return isReplaced;
        }
    }
}

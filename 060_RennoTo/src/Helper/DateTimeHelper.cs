/*
 * Converts dates and date strings into the fixed text forms used in send data. A DateTime is
 * formatted directly. A string is first parsed leniently, then against a list of patterns, and
 * becomes an empty string when neither parse succeeds. The pattern list is built once, from the
 * culture current when the class initializes, and is shared by every call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace RennoTo.Helper
{
    /// <summary>
    /// 日付ヘルパークラス
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// Computed at type initialization, so a later culture change in the process does not alter
        /// it.
        /// </summary>
        static readonly string[] _pattern = GetDateTimeFormatAllSupportedPatterns();

        /// <summary>
        /// データ格納用の文字列に不可逆変換する拡張メソッド
        /// </summary>
        /// <param name="dateTime">変換前データ</param>
        [SuppressMessage("Microsoft.Reliability", "CA2022")]
        public static string ToForSendValue(this DateTime dateTime)
        {
            // Milliseconds are dropped; hour 7, minute 5 and second 9 render as 07:05:09 after the
            // date.
            return GetDateTimeFormat(dateTime);
        }
        static string GetDateFormat(DateTime dateTime)
        {
            // D4 and D2 zero-pad, so year 987 becomes 0987 and month 4 becomes 04; the slashes are
            // literals, not the culture's date separator.
            return string.Format("{0:D4}/{1:D2}/{2:D2}"
                    , dateTime.Year
                    , dateTime.Month
                    , dateTime.Day
            );
        }

        static string GetDateTimeFormat(DateTime dateTime)
        {
            return string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}"
                    , dateTime.Year
                    , dateTime.Month
                    , dateTime.Day
                    , dateTime.Hour
                    , dateTime.Minute
                    , dateTime.Second
            );
        }

        /// <summary>
        /// サポートされているフォーマットのパターンリストを取得する
        /// </summary>
        /// <returns>サポートされているフォーマットのパターンリスト</returns>
        static string[] GetDateTimeFormatAllSupportedPatterns()
        {
            // Uses the patterns of the culture current at this point, so parsing depends on the
            // machine's regional settings.
            string[] systemPatterns = DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns();

            // Adds the send format itself plus single-letter standard format specifiers, which
            // TryParseExact expands for the culture.
            string[] rawpatterns = new string[]
            {
                "yyyy/MM/dd HH:mm:ss",
                "d", "D",
                "f", "F",
                "g", "G",
                "m", "M",
                "o", "O",
                "r", "R",
                "s",
                "t", "T",
                "u", "U",
                "y", "Y",
            };

            return systemPatterns.Concat(rawpatterns).ToArray();
        }

        /// <summary>
        /// 不可逆化されたデータ格納用文字列をDateTimeに変換する
        /// </summary>
        /// <param name="dateString">不可逆化されたデータ格納用文字列</param>
        /// <param name="dateTime">DateTimeに変換されたデータ</param>
        [SuppressMessage("Microsoft.Reliability", "CA2022")]
        static bool ConvertStringToDateTime(string dateString, out DateTime dateTime)
        {
            try
            {
                // Lenient parse first; the exact-pattern pass runs only if it fails.
                if (DateTime.TryParse(dateString, out dateTime) == false)
                {
                    if (DateTime.TryParseExact(dateString, _pattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime) == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Resets the out value to its default so callers never see a partial result.
                dateTime = new DateTime();
                return false;
            }
            return true;
        }

        /// <summary>
        /// データ格納用文字列に不可逆変換する拡張メソッド
        /// </summary>
        /// <param name="dateString">不可逆化されたデータ格納用文字列</param>
        public static string ToForSendValue(this string dateString)
        {
            DateTime datetime;
            if (ConvertStringToDateTime(dateString, out datetime) == false)
            {
                // Null, empty or unrecognized input gives an empty string, not an exception.
                return string.Empty;
            }
            // Re-emits in the send format, so any accepted layout is normalized and fractions of a
            // second are dropped.
            return GetDateTimeFormat(datetime);
        }

        /// <summary>
        /// データ格納用文字列に不可逆変換する拡張メソッド
        /// </summary>
        /// <param name="dateString">不可逆化されたデータ格納用文字列</param>
        public static string ToForSendValueDay(this string dateString)
        {
            DateTime datetime;
            if (ConvertStringToDateTime(dateString, out datetime) == false)
            {
                return string.Empty;
            }
            // Keeps only year/month/day; any time part of the input is dropped.
            return GetDateFormat(datetime);
        }
    }
}

using System;

namespace RennoTo.Helper
{
    /// <summary>
    /// Guidヘルパークラス
    /// </summary>
    public static class GuidHelper
    {
        /// <summary>
        /// データ格納用の文字列に不可逆変換する拡張メソッド
        /// </summary>
        /// <param name="guid">変換前データ</param>
        public static string ToForSendValue(this Guid guid)
        {
            // 波括弧付き・ハイフンありで返却する
            return guid.ToString("B");
        }

        /// <summary>
        /// リクエストレスポンスで使われるデータ格納用の文字列に不可逆変換する拡張メソッド
        /// </summary>
        /// <param name="guid">変換前データ</param>
        public static string ToRequestResponseString(this Guid guid)
        {
            // ハイフンありの小文字で返却する
            return guid.ToString("D");
        }
    }
}

/*
 * An IStringConverter that returns a fixed string given at construction, used to place literal
 * values among computed ones.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 文字列⇒文字列のConverter
    /// </summary>
    public class StringToStringConverter : IStringConverter
    {
        private string _str;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // Returns the stored string as given, including null or empty.
            return _str;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="str">変換元の文字列</param>
        public StringToStringConverter(string str)
        {
            _str = str;
        }

        #endregion
    }
}

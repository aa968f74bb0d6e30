/*
 * Wraps literal strings as IStringConverter objects, so fixed text can be mixed with computed
 * values in lists that are joined together.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Data.Convert
{
    public static class StringConverterCreator
    {
        /// <summary>
        /// これから作る文字列の部品を単体のIStringConverterとして作成する
        /// </summary>
        /// <param name="str">作る部品の元</param>
        /// <returns></returns>
        public static IStringConverter Create(string str)
        {
            // Each string gets its own StringToStringConverter, which returns it unchanged.
            return new StringToStringConverter(str);
        }

        /// <summary>
        /// これから作る文字列の部品を配列にしたIStringConverter型配列の作成する
        /// </summary>
        /// <param name="strList">作る部品の元</param>
        /// <returns></returns>
        public static IStringConverter[] Create(string[] strList)
        {
            // Order is preserved, one converter per element; an empty array gives an empty result,
            // and a null array throws on Length.
            List<IStringConverter> converterList = new List<IStringConverter>();
            for (int i = 0; i < strList.Length; i++)
            {
                converterList.Add(Create(strList[i]));
            }
            return converterList.ToArray();
        }
    }
}

/*
 * Extension methods on XElement: one tests for a direct child with a given name, and the other
 * sets that child's text, adding the child when it is absent.
 */
using System.Linq;
using System.Xml.Linq;

namespace PJAWRmConfigAccessorTests.Helper
{
    /// <summary>
    /// XElementの拡張メソッド用クラス
    /// </summary>
    internal static class XElementHelper
    {
        /// <summary>
        /// 指定の名前の要素の有無チェック
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        public static bool ExistsElement(this XElement parent, string elementName) =>
            parent.Elements().Any(n => n.Name == elementName);

        /// <summary>
        /// 対象の名前の要素に値を設定する(対象の要素がない場合追加する)
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="elementName"></param>
        /// <param name="value"></param>
        public static void SetValue(this XElement parent, string elementName, string value)
        {
            // Only direct children count, matched by a name with no namespace. If there are
            // duplicates, Element updates just the first.
            if (parent.ExistsElement(elementName))
            {
                parent.Element(elementName).SetValue(value);
            }
            else
            {
                // The new child is appended after the parent's existing content.
                parent.Add(new XElement(elementName, value));
            }
        }
    }
}

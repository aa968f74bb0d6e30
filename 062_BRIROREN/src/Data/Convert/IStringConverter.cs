using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Stringへの変換を行うインタフェイス
    /// </summary>
    public interface IStringConverter
    {
        /// <summary>
        /// 保持している値をStringへ変換して返す
        /// </summary>
        /// <returns>変換後のString</returns>
        string Convert();
    }
}

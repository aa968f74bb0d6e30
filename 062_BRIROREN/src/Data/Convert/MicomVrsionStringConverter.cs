/*
 * Emits the main, sub and network microcontroller versions as three comma-separated fields, in
 * that order. An exception while reading them yields "---,---,---".
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// マイコンバージョン ⇒ 文字列
    /// </summary>
    public class MicomVrsionStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public MicomVrsionStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string ret = string.Empty;
            try
            {
                // String concatenation turns a null version into an empty field, so the result
                // always has exactly two commas.
                ret = _projInfo.MainMicomVersion + "," + _projInfo.SubMicomVersion + "," + _projInfo.NetworkMicomVersion;
            }
            catch
            {
                // The fallback keeps the same three-field shape, so columns after this value stay
                // aligned.
                ret = "---,---,---";
            }
            return ret;
        }

        #endregion
    }
}

/*
 * Outputs the projector name without quotes; a null name becomes an empty string through the "{0}"
 * format.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// プロジェクタ名 ⇒ 文字列
    /// </summary>
    public class ProjectorNameWMStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public ProjectorNameWMStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            // Unlike ProjectorNameStringConverter, no quotes are added here.
            return string.Format("{0}", _projInfo.Name);
        }

        #endregion
    }
}

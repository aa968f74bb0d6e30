/*
 * Outputs the projector name wrapped in double quotes, e.g. Name Hall A prints "Hall A".
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// プロジェクタ名 ⇒ 文字列
    /// </summary>
    public class ProjectorNameStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public ProjectorNameStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            // The quotes let the name sit as one field in the comma-joined line built by
            // SimpleInfoOneProjectorInfoStringConverter.
            return string.Format("\"{0}\"", _projInfo.Name);
        }

        #endregion
    }
}

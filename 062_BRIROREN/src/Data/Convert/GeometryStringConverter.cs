/*
 * Outputs the projector's geometry status text as stored in GeometoryStatus, read each time
 * Convert is called.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// ジオメトリ機能ステータスの文字列変換
    /// </summary>
    public class GeometryStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The value is returned unchanged, with no "---" substituted, so an empty status stays
            // empty in the joined output.
            return _projInfo.GeometoryStatus;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public GeometryStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

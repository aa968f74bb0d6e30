/*
 * Outputs the projector's PJLink password string as stored in PJLinkPassword, with no conversion
 * or placeholder.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// PJLinkパスワードの文字列変換
    /// </summary>
    public class PJLinkPasswordStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The value is returned exactly as held, so an empty password produces an empty field
            // in the joined line.
            return _projInfo.PJLinkPassword;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public PJLinkPasswordStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

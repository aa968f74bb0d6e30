/*
 * Outputs the projector's Password property as stored, with no conversion or placeholder.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// パスワードの文字列変換
    /// </summary>
    public class PasswordStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The stored value is returned unchanged, so an empty password produces an empty
            // field.
            return _projInfo.Password;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public PasswordStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

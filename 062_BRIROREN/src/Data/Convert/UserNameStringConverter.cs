/*
 * Outputs the projector's User property as stored, with no conversion or placeholder.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// ユーザ名称の文字列変換
    /// </summary>
    public class UserNameStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The value is returned unchanged, so an empty user name produces an empty field in
            // the joined line.
            return _projInfo.User;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public UserNameStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

/*
 * Outputs the projector's OSD menu display setting text as stored in OSDSetting, with no
 * conversion.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// OSDメニュー表示設定機能ステータスの文字列変換
    /// </summary>
    public class OSDSettingStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The stored string is passed through unchanged; no "---" is substituted when it is
            // empty.
            return _projInfo.OSDSetting;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public OSDSettingStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

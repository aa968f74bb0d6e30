/*
 * Turns the projector's image distribution state into localized text. Known states are looked up
 * in the resources, and anything outside the accepted range prints "---".
 */
using System;
using System.Text;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 画像配信機能ステータスの文字列変換
    /// </summary>
    public class ImageDistStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            string imageDistStatus = string.Empty;
            // A state is accepted only when it is not NO_INFO and its enum value is at or below
            // DISP_IMAGE; any larger value is treated as out of range.
            EnuImageDistState imageDistState = _projInfo.ImageDistState;

            // 画像配信機能ステータスの変換
            if (EnuImageDistState.NO_INFO != imageDistState && EnuImageDistState.DISP_IMAGE >= imageDistState)
            {
                // The resource key is "EnuImageDistState." followed by the enum member name.
                imageDistStatus = ClsZendaRa.GetString("EnuImageDistState." + imageDistState.ToString());
            }
            else
            {
                // 規定外の場合
                imageDistStatus = "---";
            }

            return imageDistStatus;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public ImageDistStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

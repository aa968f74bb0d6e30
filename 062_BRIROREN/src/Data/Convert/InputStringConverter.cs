/*
 * Produces the input description by handing the projector's input info, channel, sub channel and
 * input channel to the shared GetInputStr helper.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 「入力」ステータスの文字列変換
    /// </summary>
    public class InputStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // All four input fields are read from the projector on each call, so the text reflects
            // its current values.
            return ClsBRIRORENMisc.GetInputStr(_projInfo.InputInfo, _projInfo.InputCh, _projInfo.InputChSub, _projInfo.InputChannel);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public InputStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

/*
 * Produces the source signal text by passing the projector's SourceSignal value to the shared
 * GetSourceSignalStr helper.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 被写体信号の文字列変換
    /// </summary>
    public class SourceSignalStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The signal value is read from the projector on every call, so the text follows its
            // current state.
            return ClsBRIRORENMisc.GetSourceSignalStr(_projInfo.SourceSignal);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public SourceSignalStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}

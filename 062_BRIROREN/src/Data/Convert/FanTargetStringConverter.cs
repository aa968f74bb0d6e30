/*
 * Formats the projector's target fan speed at index 0 by passing GetFanTargetRpm(0) to the shared
 * GetStr helper; the stored projector is read afresh on every Convert call.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// ファン目標回転数 ⇒ 文字列
    /// </summary>
    public class FanTargetStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public FanTargetStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetStr(_projInfo.GetFanTargetRpm(0));
        }

        #endregion
    }
}

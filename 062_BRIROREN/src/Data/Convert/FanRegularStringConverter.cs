/*
 * Formats the projector's regular fan speed at index 0 by passing GetFanRegularRpm(0) to the
 * shared GetStr helper; the stored projector is read afresh on every Convert call.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// ファン定常回転数 ⇒ 文字列
    /// </summary>
    public class FanRegularStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public FanRegularStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetStr(_projInfo.GetFanRegularRpm(0));
        }

        #endregion
    }
}

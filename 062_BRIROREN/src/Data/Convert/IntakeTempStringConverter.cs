/*
 * Formats the projector's intake temperature at index 0 by passing GetIntakeTemp(0) to the shared
 * GetStr helper; the value is read on each call.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 吸気温度 ⇒ 文字列
    /// </summary>
    public class IntakeTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public IntakeTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetStr(_projInfo.GetIntakeTemp(0));
        }

        #endregion
    }
}

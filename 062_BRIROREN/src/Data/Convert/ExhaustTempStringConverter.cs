/*
 * Formats the projector's exhaust temperature at index 0 by passing GetExhaustTemp(0) to the
 * shared GetStr helper; the stored projector is read on each Convert call, not at construction.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// エキゾースト温度 ⇒ 文字列
    /// </summary>
    public class ExhaustTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public ExhaustTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetStr(_projInfo.GetExhaustTemp(0));
        }

        #endregion
    }
}

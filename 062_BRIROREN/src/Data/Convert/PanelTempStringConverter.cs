/*
 * Formats the projector's panel temperature at index 0 by passing GetPanelTemp(0) to the shared
 * GetStr helper; the value is read on each call.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// パネル温度 ⇒ 文字列
    /// </summary>
    public class PanelTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public PanelTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetStr(_projInfo.GetPanelTemp(0));
        }

        #endregion
    }
}

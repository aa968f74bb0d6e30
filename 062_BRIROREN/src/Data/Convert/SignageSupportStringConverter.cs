/*
 * Produces the signage setting text by passing the projector's SignageSetting value to the shared
 * GetStr helper.
 */
using System;

namespace BRIROREN.Data.Convert
{
    public class SignageSupportStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public SignageSupportStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        /// <summary>
        /// SignageSettingの文字列変換
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            // The setting is read from the projector on every call, so the output follows its
            // current value.
            return ClsBRIRORENMisc.GetStr(_projInfo.SignageSetting);
        }

        #endregion
    }
}

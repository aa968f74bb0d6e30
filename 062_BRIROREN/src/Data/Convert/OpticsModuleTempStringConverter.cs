/*
 * Formats the optical module temperature in both Celsius and Fahrenheit. The layout depends on the
 * UI language code, and missing values show as "---".
 */
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 光学モジュール温度 ⇒ 文字列
    /// </summary>
    public class OpticsModuleTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public OpticsModuleTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string str = string.Empty;
            // Only DegC is checked for empty, "---" or null; string comparison operators accept
            // null, so the null test is reached safely after the other two.
            if (_projInfo.OpticalModuleTemperature.DegC != string.Empty && _projInfo.OpticalModuleTemperature.DegC != "---" && _projInfo.OpticalModuleTemperature.DegC != null)
            {
                // Japanese layout puts Fahrenheit in parentheses, e.g. "40 degC ( 104 degF )";
                // other languages give "40 degC / 104 degF".
                if (ClsZendaRa.GetLanguageCode() == "ja")
                {
                    // int.Parse normalises the text, so "040" prints as 40; a non-integer DegC or
                    // DegF makes int.Parse throw.
                    str = int.Parse(_projInfo.OpticalModuleTemperature.DegC).ToString() + " degC ( " + int.Parse(_projInfo.OpticalModuleTemperature.DegF).ToString() + " degF )";
                }
                else
                {
                    str = int.Parse(_projInfo.OpticalModuleTemperature.DegC).ToString() + " degC / " + int.Parse(_projInfo.OpticalModuleTemperature.DegF).ToString() + " degF";
                }
            }
            else
            {
                str = "---";
            }
            return str;
        }

        #endregion
    }
}

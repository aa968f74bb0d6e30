/*
 * Formats the intake air temperature in both Celsius and Fahrenheit. The layout depends on the UI
 * language code, and missing values show as "---".
 */
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 吸気温度 ⇒ 文字列(摂氏/華氏)
    /// </summary>
    public class IntakeAirTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public IntakeAirTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string convertString = string.Empty;
            // Only DegC is checked for empty, "---" or null; string comparison operators accept
            // null without throwing, so the null test is reached after the other two.
            if (_projInfo.InputAirTemperature.DegC != string.Empty && _projInfo.InputAirTemperature.DegC != "---" && _projInfo.InputAirTemperature.DegC != null)
            {
                // Japanese layout puts Fahrenheit in parentheses, e.g. DegC "25" and DegF "77"
                // give "25 degC ( 77 degF )"; other languages give "25 degC / 77 degF".
                if (ClsZendaRa.GetLanguageCode() == "ja")
                {
                    // int.Parse normalises the text, so "025" prints as 25; a DegC or DegF that is
                    // not an integer makes int.Parse throw.
                    convertString = int.Parse(_projInfo.InputAirTemperature.DegC).ToString() + " degC ( " + int.Parse(_projInfo.InputAirTemperature.DegF).ToString() + " degF )";
                }
                else
                {
                    convertString = int.Parse(_projInfo.InputAirTemperature.DegC).ToString() + " degC / " + int.Parse(_projInfo.InputAirTemperature.DegF).ToString() + " degF";
                }
            }
            else
            {
                convertString = "---";
            }
            return convertString;


        }

        #endregion
    }
}

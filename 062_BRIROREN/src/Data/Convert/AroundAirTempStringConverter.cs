//--------------------------------------------------------
// 「周囲温度」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Builds the temperature text from OutputAirTemperature. It shows Celsius and Fahrenheit
    /// together, or "---" when no Celsius reading is present.
    /// </summary>
    public class AroundAirTempStringConverter : IStringConverter 
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public AroundAirTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            string string_value = string.Empty;
           
            // The null test comes last, but string != tolerates null, so a null DegC still reaches
            // the "---" branch. Only DegC is tested before both values go through Int32.Parse.
            if (_projInfo.OutputAirTemperature.DegC != String.Empty && _projInfo.OutputAirTemperature.DegC != "---" && _projInfo.OutputAirTemperature.DegC != null)
            {
                if (ClsZendaRa.GetLanguageCode() == "ja")
                {
                    // Int32.Parse followed by ToString drops leading zeros and a leading "+". For
                    // example, DegC "025" and DegF "077" give "25 degC ( 77 degF )".
                    string_value = Int32.Parse(_projInfo.OutputAirTemperature.DegC).ToString() + " degC ( " + Int32.Parse(_projInfo.OutputAirTemperature.DegF).ToString() + " degF )";
                }
                else
                {
                    // Any language code other than "ja" uses the slash form, for example "25 degC
                    // / 77 degF".
                    string_value = Int32.Parse(_projInfo.OutputAirTemperature.DegC).ToString() + " degC / " + Int32.Parse(_projInfo.OutputAirTemperature.DegF).ToString() + " degF";
                }
            }
            else
            {
                string_value = "---";
            }

            return string_value;
        }
    }
}

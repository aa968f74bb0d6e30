namespace TALTEREL.Configuration
{
    /// <summary>
    /// 表示用温度単位の定義
    /// </summary>
    public enum TemperatureUnitType
    {
        Celsius,    //摂氏
        Fahrenheit, //華氏

        // Names that other versions of the callers use for the same values.
        CELSIUS = Celsius, DegreeC = Celsius,
    }
}

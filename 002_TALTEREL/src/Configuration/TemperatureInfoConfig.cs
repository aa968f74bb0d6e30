/*
 * Holds the temperature display unit, stored and returned as given without checks.
 */
namespace TALTEREL.Configuration
{
    /// <summary>
    /// 温度情報の設定情報クラス
    /// </summary>
    [System.Serializable]
    public class TemperatureInfoConfig
    {
        /// <summary>初期表示温度の単位</summary>
        public const TemperatureUnitType DEFAULT_UNIT_TYPE = TemperatureUnitType.Celsius;      // 既定の温度の単位は「℃」

        /// <summary>温度の単位タイプを保持する</summary>
        private TemperatureUnitType _unitType;

        /// <summary>
        /// 温度の単位タイプ
        /// </summary>
        public TemperatureUnitType UnitType
        {
            get { return _unitType; }
            // Any TemperatureUnitType value is accepted, including values outside the named
            // members.
            set { _unitType = value; }
        }
    }
}

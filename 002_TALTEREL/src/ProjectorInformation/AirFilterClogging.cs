using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// エアフィルター目詰り情報（温度履歴に記録する値）。
    /// A value below the limits that the history writers test (-1000 for the temperatures, -1 for
    /// the others) means "not read".
    /// </summary>
    [Serializable]
    public class AirFilterClogging
    {
        public const double NO_TEMPERATURE = -1000.0;
        public const int NO_VALUE = -1;

        /// <summary>閾値と風量センサー温度の差</summary>
        public double TemperatueDifference { get; set; } = NO_TEMPERATURE;

        /// <summary>目詰まり閾値</summary>
        public double TemperatueDifferenceWarning { get; set; } = NO_TEMPERATURE;

        /// <summary>目詰まり信頼性（0:有効 1:無効）</summary>
        public int Validity { get; set; } = NO_VALUE;

        /// <summary>FANレベル</summary>
        public int FanMode { get; set; } = NO_VALUE;

        /// <summary>推奨高度</summary>
        public int Altitude { get; set; } = NO_VALUE;

        /// <summary>目詰まり回数</summary>
        public int ClogCount { get; set; } = NO_VALUE;

        public AirFilterClogging() { }

        /// <summary>The values read into the filter clog parts data of a device.</summary>
        public AirFilterClogging(FilterClogPartsData parts)
        {
            if (parts.IsValidCalcValue)
            {
                TemperatueDifference = parts.CalcValue;
            }
            TemperatueDifferenceWarning = parts.SensorThreshold;
            Validity = (int)parts.CommandValid;
            if (parts.Fanmode != '\0')
            {
                FanMode = parts.Fanmode - '0';
            }
        }
    }
}

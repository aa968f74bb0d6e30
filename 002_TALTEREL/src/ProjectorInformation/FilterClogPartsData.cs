using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// フィルター詰まり部品の情報クラス
    /// </summary>
    [Serializable]
    public class FilterClogPartsData : UpperLimitPartsData
    {
        /// <summary>
        /// 指令値無効
        /// </summary>
        public enum CommandValueInvalid
        {
            /// <summary>
            /// 正常
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 無効
            /// </summary>
            Invalid,
            // The name that other versions of the callers use for the same value.
            Valid = Normal,
        }

        /// <summary>
        /// Normal is 0, so an unset field reads as Normal.
        /// </summary>
        private CommandValueInvalid _command_valid;   // 指令値有効・無効
        /// <summary>
        /// Sensor temperature and its threshold are separate from the part Threshold in the base
        /// class.
        /// </summary>
        private int _temperature;     // センサ温度
        private int _threshold;       // センサ閾値温度


        /// <summary>
        /// Stays '\0' until assigned.
        /// </summary>
        private char _fan_mode;       // ファン強制モード
        private bool _is_valid_calc_value;  // 計算済み圧損値有効フラグ
        private double _calc_value;       //計算済み圧損値

        /// <summary>
        /// 指令値有効・無効
        /// </summary>
        public CommandValueInvalid CommandValid
        {
            get { return _command_valid; }
            set { _command_valid = value; }
        }

        /// <summary>
        /// センサ温度
        /// </summary>
        public int SensorTemperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        /// <summary>
        /// センサ閾値温度
        /// </summary>
        public int SensorThreshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }


        /// <summary>
        /// ファン強制モード
        /// </summary>
        public char Fanmode
        {
            get { return _fan_mode; }
            set { _fan_mode = value; }
        }

        /// <summary>
        /// 計算済み圧損値有効判定
        /// </summary>
        public bool IsValidCalcValue
        {
            get { return _is_valid_calc_value; }
            set { _is_valid_calc_value = value; }
        }

        /// <summary>
        /// 計算済み圧損値
        /// </summary>
        public double CalcValue
        {
            get { return _calc_value; }
            set
            {
                // Assigning any value, even 0, marks the result valid. Only setting
                // IsValidCalcValue to false clears the flag.
                _calc_value = value;
                _is_valid_calc_value = true;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FilterClogPartsData()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID</param>
        /// <param name="type">部品タイプ</param>
        /// <param name="threshold">閾値</param>
        public FilterClogPartsData(InternalDataId id, String partsId, PartsType type, double threshold)
            : base(id, partsId, type, threshold)
        {
            // Starts invalid, so the initial 0 is not taken as a computed pressure-loss value.
            _is_valid_calc_value = false;
            _calc_value = 0;
        }
    }
}

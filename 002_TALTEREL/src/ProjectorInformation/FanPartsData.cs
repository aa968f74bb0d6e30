/*
 * Extends the upper-limit part record with fan readings: voltage, rotation efficiency, rotate
 * status, current speed and target speed. Voltage has no field of its own. It is kept in the base
 * class's single value through DoubleValue and DoubleValueStr, so it shares storage with whatever
 * the base reports as the part's value. ChangeData copies the readings of another fan record into
 * this one.
 */
using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ファン部品の情報クラス
    /// </summary>
    [Serializable]
    public class FanPartsData : UpperLimitPartsData
    {
        private double _rotation_efficiency;    // ファンの回転効率
        private FanRotateStatus _rotate_status; // ファンの回転状態
        private double _rpm;                    // ファンの現在回転数
        private double _target_rpm;             // ファンの目標回転数

        /// <summary>
        /// ファンの電圧
        /// </summary>
        public double Voltage
        {
            // Voltage and VoltageStr both read and write the same base value, so setting one
            // replaces what the other reports.
            get { return this.DoubleValue; }
            set { this.DoubleValue = value; }
        }

        /// <summary>
        /// ファンの電圧(文字列形式)
        /// </summary>
        public string VoltageStr
        {
            get { return this.DoubleValueStr; }
            set { this.DoubleValueStr = value; }
        }

        /// <summary>
        /// ファンの回転効率
        /// </summary>
        public double RotationEfficiency
        {
            get { return _rotation_efficiency; }
            set { _rotation_efficiency = value; }
        }

        /// <summary>
        /// ファンの回転状態
        /// </summary>
        public FanRotateStatus RotateStatus
        {
            get { return _rotate_status; }
            set { _rotate_status = value; }
        }

        /// <summary>
        /// ファンの現在回転数
        /// </summary>
        public double Rpm
        {
            get { return _rpm; }
            set { _rpm = value; }
        }

        /// <summary>
        /// ファンの目標回転数
        /// </summary>
        public double TargetRpm
        {
            get { return _target_rpm; }
            set { _target_rpm = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FanPartsData() 
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID</param>
        /// <param name="type">部品タイプ</param>
        /// <param name="threshold">閾値</param>
        public FanPartsData(InternalDataId id, String partsId, PartsType type, double threshold) 
            : base(id, partsId, type, threshold) 
        {
            this.DoubleValue = 0;
            // Both setters write the same base value, so this string replaces the double stored on
            // the previous line. DoubleValue later converts it back to 0, or returns 0.0 if the
            // conversion fails.
            this.DoubleValueStr = "0.0";
            _rotation_efficiency = 0;
            // A new fan starts in the Error status with every reading at zero until ChangeData or
            // the setters supply real values.
            _rotate_status = FanRotateStatus.Error;
            _rpm = 0;
            _target_rpm = 0;

        }

        /// <summary>
        /// FanPartsDataの各項目を切り換える
        /// </summary>
        /// <param name="data">入力データ</param>
        public void ChangeData(FanPartsData data)
        {
            // A null source leaves every reading unchanged.
            if (data == null)
            {
                return;
            }

            this.DoubleValue = data.Voltage;
            // The voltage is copied twice, first as a number and then as its ja-JP text. This
            // second assignment leaves the base value holding the string, which DoubleValue parses
            // back when read.
            this.DoubleValueStr = data.Voltage.ToString(new System.Globalization.CultureInfo("ja-JP"));
            this._rotation_efficiency = data.RotationEfficiency;
            this._rotate_status = data.RotateStatus;
            this._rpm = data.Rpm;
            this._target_rpm = data.TargetRpm;
        }
    }
}

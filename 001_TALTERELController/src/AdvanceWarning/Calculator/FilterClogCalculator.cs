/*
 * Computes, for each filter clog part of a projector, the margin between its sensor threshold and
 * its current sensor temperature, but only while the fan mode is HIGH and the part's command is
 * marked valid.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using System;
using System.Linq;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// フィルタ詰まり先行警告計算クラス<br />
    /// </summary>
    public class FilterClogCalculator : CalculatorBase
    {
        #region const定義

        /// <summary>FAN MODEがHIGHであるかを判別するための文字列</summary>
        private const string FAN_MODE_HIGH = "HIGH";
        #endregion

        /// <summary>
        /// 先行警告計算
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        /// <param name="isDailyStart">デイリースタートかどうか</param>
        /// <returns>エラーID</returns>
        public override ErrorId Calculate(DeviceInfoBase projector, bool isDailyStart = false)
        {
            if (projector == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                // 部品リストを取得
                var partsList = projector.InternalDataList.FindAll(item => item is FilterClogPartsData)
                                                          .Cast<FilterClogPartsData>().ToList();

                if (partsList.Count == 0)
                {
                    return ErrorId.Success;
                }

                //fan_modeテーブルから下記を実行する
                string fan_mode = projector.GetResponseCode(InternalDataId.fan_modeSub);
                foreach (var partsData in partsList)
                {
                    // The flag is cleared for every part on each run, whether or not a new
                    // CalcValue is written.
                    partsData.IsValidCalcValue = false;
                    // The fan mode is compared case-insensitively through ToUpper. A part that
                    // fails either test keeps its previous CalcValue.
                    if (partsData.CommandValid == FilterClogPartsData.CommandValueInvalid.Valid && FAN_MODE_HIGH == fan_mode.ToUpper())
                    {
                        // Example: threshold 60 and temperature 45 give 15; a negative result
                        // means the temperature is above the threshold.
                        partsData.CalcValue = partsData.SensorThreshold - partsData.SensorTemperature;
                    }
                }
            }

            catch (Exception e)
            {
                // Errors are only logged, and the result is Success regardless.
                Logger.Instance.WriteTrace(e);
            }

            return ErrorId.Success;
        }
    }
}

/*
 * Fills each temperature part of a device with its current, warning and shutdown temperatures in
 * Celsius and Fahrenheit, taken from the data associated with the part's ID. A part is marked
 * valid only when its own value and every associated value are valid and all of its reads succeed.
 * A failure in one part is logged, and the remaining parts are still processed.
 */
using System;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// 温度監視先行警告計算クラス<br />
    /// </summary>
    class TemperatureCalculator : CalculatorBase
    {
        /// <summary>
        /// 先行警告計算
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="isDailyStart">デイリースタートかどうか</param>
        /// <returns>エラーID</returns>
        public override ErrorId Calculate(DeviceInfoBase device, bool isDailyStart = false)
        {
            if (device == null)
            {
                throw new ArgumentNullException();
            }

            // Always Success, because errors in a part are caught inside setAssociatedData.
            return this.setAssociatedData(device);
        }

        /// <summary>
        /// 先行警告計算
        /// </summary>
        /// <param name="deviceInfo">プロジェクタ情報</param>
        /// <returns>エラーID</returns>
        private ErrorId setAssociatedData(DeviceInfoBase deviceInfo)
        {
            foreach (TemperaturePartsData partsData in deviceInfo.TemperaturePartsList)
            {
                try
                {
                    // Any invalid associated value makes the whole part invalid and skips its
                    // reads.
                    if (!checkDataValid(deviceInfo, partsData.Id))
                    {						
                        partsData.IsValueValid = false;
                        continue;
                    }

                    // Only the Celsius current temperature comes from the part itself; every other
                    // value is looked up through the association table.
                    partsData.CurrentTemperature.DegC = partsData.DoubleValue;
                    partsData.CurrentTemperature.DegF = this.getAssociatedValue(deviceInfo, partsData.Id, AssociatedDataType.CurTmp_degF);

                    partsData.WarningTemperature.DegC = this.getAssociatedValue(deviceInfo, partsData.Id, AssociatedDataType.WrnTmp_degC);
                    partsData.WarningTemperature.DegF = this.getAssociatedValue(deviceInfo, partsData.Id, AssociatedDataType.WrnTmp_degF);

                    // Shutdown temperatures are stored as absolute values, so a negative reading
                    // turns positive; for example, -95 becomes 95.
                    partsData.ShutdownTemperature.DegC = Math.Abs(this.getAssociatedValue(deviceInfo, partsData.Id, AssociatedDataType.OffTmp_degC));
                    partsData.ShutdownTemperature.DegF = Math.Abs(this.getAssociatedValue(deviceInfo, partsData.Id, AssociatedDataType.OffTmp_degF));

                    // Set only after all reads succeed. If one of them throws, the flag keeps the
                    // value it had before.
                    partsData.IsValueValid = true;
                }
                catch (Exception e)
                {
                    Logger.Instance.WriteTrace(e);
                }
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// 関連情報値の取得
        /// </summary>
        /// <param name="deviceInfo">プロジェクタ情報</param>
        /// <param name="id">ID</param>
        /// <param name="type">関連情報のタイプ</param>
        /// <returns>関連情報値</returns>
        private double getAssociatedValue(DeviceInfoBase deviceInfo, InternalDataId id, AssociatedDataType type)
        {
            // The part ID selects its association list and the type selects the entry in it; that
            // entry's Id is then read from the device.
            InternalDataId associatedId = InternalDataDefinition.AssociatedDataList[id][type].Id;

            return deviceInfo.GetData(associatedId).ToDoubleValue();
        }

        /// <summary>
        /// 有効性チェック関数
        /// </summary>
        /// <param name="deviceInfo">プロジェクタ情報</param>
        /// <param name="id">ID</param>
        /// <returns>関連情報を含めすべて有効ならtrue</returns>
        private bool checkDataValid(DeviceInfoBase deviceInfo, InternalDataId id)
        {
            return deviceInfo.GetWithAssociatedData(id).TrueForAll(item => item.IsValueValid);	
        }
    }
}

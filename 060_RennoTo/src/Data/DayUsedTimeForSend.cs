/*
 * Holds one day's usage entry, a day string and a used-time number, copied from a DayUsedTime so
 * it can be sent and compared. DeviceStatusForSend builds its DayUsed list from these and drops
 * entries equal to ones already sent.
 */
using System;
using TALTEREL.RemoteInterface.Data;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class DayUsedTimeForSend : DataForSendBase<DayUsedTimeForSend>
    {
        /// <summary>
        /// 使用時間情報クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="dayUsed">使用時間情報</param>
        public DayUsedTimeForSend(DayUsedTime dayUsed)
        {
            Day = dayUsed.Day;
            UsedTime = dayUsed.UsedTime;
        }

        /// <summary>
        /// 日
        /// </summary>
        public string Day { get; }

        /// <summary>
        /// 使用時間
        /// </summary>
        public double UsedTime { get; }

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">比較元データ</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(DayUsedTimeForSend data)
        {
            if (data == null)
            {
                return false;
            }
            // Both values are compared exactly, so any change in UsedTime for the same day makes
            // the entry count as new.
            return Day == data.Day && UsedTime == data.UsedTime;
        }
    }
}

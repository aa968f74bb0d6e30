/*
 * Describes one period during which mail transmission is prohibited, keyed by a date or by a
 * weekday according to Type, with a start time and a length in whole hours. The constructor makes
 * a new entry enabled, gives it a non-null StartTime and sets Date to DEFAULT_DATE; Equals
 * compares two entries member by member.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 禁止日情報クラス
    /// </summary>
    [DataContractAttribute]
    public class ProhibitionDateInfo
    {
        /// <summary>
        /// デフォルト日時
        /// </summary>
        public static readonly DateTime DEFAULT_DATE = new DateTime(1970, 1, 1);

        /// <summary>
        /// 禁止日情報要素初期化
        /// </summary>
        public ProhibitionDateInfo()
        {
            // New entries start enabled; DayOfWeek and DurationHour stay 0, and Type stays at its
            // enum's zero value.
            IsEnable = true;
            StartTime = new TimeInfo();
            Date = DEFAULT_DATE;
        }

        /// <summary>
        /// 使用
        /// </summary>
        [DataMemberAttribute]
        public bool IsEnable { get; set; }

        /// <summary>
        /// 送信禁止区分（曜日・日付指定）
        /// </summary>
        [DataMemberAttribute]
        public IntervalSettingType Type { get; set; }

        /// <summary>
        /// 日付
        /// </summary>
        [DataMemberAttribute]
        public DateTime Date { get; set; }

        /// <summary>
        /// 曜日
        /// </summary>
        [DataMemberAttribute]
        public int DayOfWeek { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        [DataMemberAttribute]
        public TimeInfo StartTime { get; set; }

        /// <summary>
        /// 継続時間(単位：hour)
        /// </summary>
        [DataMemberAttribute]
        public int DurationHour { get; set; }


         /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果</returns>
        public bool Equals( ProhibitionDateInfo obj)
        {
            // Compares Date and DayOfWeek whatever Type says, and compares StartTime by Hour and
            // Minutes rather than by reference. This overloads Equals instead of overriding it, so
            // object.Equals and GetHashCode stay reference-based; obj and both StartTime values
            // must be non-null or a NullReferenceException follows.
            if (this.IsEnable == obj.IsEnable
                        && this.Type == obj.Type
                        && this.Date == obj.Date
                        && this.DayOfWeek == obj.DayOfWeek
                        && this.StartTime.Hour == obj.StartTime.Hour
                        && this.StartTime.Minutes == obj.StartTime.Minutes
                        && this.DurationHour == obj.DurationHour)
            {
                return true;
            }
            
            return false;
          
        }
    }
}

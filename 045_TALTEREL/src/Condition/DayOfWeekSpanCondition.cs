/*
 * Tests whether a DateTime falls in a weekly window. The window opens on StartDayOfWeek at the
 * time of day taken from Start and lasts for Duration. _IsMatch walks back from the value to the
 * latest day with that weekday, builds the window from that date, and checks start <= value < end.
 */
using System;

namespace TALTEREL.Condition {
    /// <summary>指定した曜日・時刻から始まる期間に含まれるかどうかを判定するクラス</summary>
    [Serializable()]
    public class DayOfWeekSpanCondition : TimeSpanCondition {

        /// <summary>開始日の曜日を取得／設定します。</summary>
        DayOfWeek _startDayOfWeek;
        public DayOfWeek StartDayOfWeek { get { return this._startDayOfWeek; } set { this._startDayOfWeek = value; } }

        protected DayOfWeekSpanCondition() { }

        public DayOfWeekSpanCondition(DayOfWeek startDayOfWeek, int startHour, int startMinute, int startSecond, int durationHours)
            : this(startDayOfWeek, new DateTime(1, 1, 1, startHour, startMinute, startSecond), new TimeSpan(durationHours, 0, 0)) { }

        protected DayOfWeekSpanCondition(DayOfWeek startDayOfWeek, DateTime startTime, TimeSpan duration)
            : base(startTime, duration) {
            this.StartDayOfWeek = startDayOfWeek;
        }

        /// <summary>指定した日時が判定条件に適合するかどうか</summary>
        /// <param name="value">日時</param>
        protected override bool _IsMatch(DateTime value) {
            // Only the latest such weekday is tried. For Monday 22:00 with 4 hours, Tuesday 01:00
            // walks back to Monday, so start is Mon 22:00 and end is Tue 02:00, and it matches. A
            // window longer than a week still counts only from the latest Monday.
            var lastDayOfWeek = this.findLastDayOfWeek(value, this.StartDayOfWeek);
            lastDayOfWeek = lastDayOfWeek.Date;
            var startDateTime = lastDayOfWeek.Add(this.Start.TimeOfDay);
            var endDateTime = startDateTime.Add(this.Duration);
            if (startDateTime <= value && value < endDateTime)
                return true;
            return false;
        }


        /// <summary>指定した日時から遡って、指定した曜日となる直近の日時を取得します。</summary>
        /// <param name="value">日時</param>
        /// <param name="dayOfWeek">曜日</param>
        /// <returns></returns>
        private DateTime findLastDayOfWeek(DateTime value, DayOfWeek dayOfWeek) {
            // DayOfWeek has seven values, so seven steps back reach every weekday, and the throw
            // below is not reached for a defined DayOfWeek.
            for (int index = 0; index < Enum.GetValues(typeof(DayOfWeek)).Length; index++) {
                var result = value.AddDays(-index);
                if (result.DayOfWeek == dayOfWeek)
                    return result;
            }
            throw new InvalidOperationException();
        }
    }
}

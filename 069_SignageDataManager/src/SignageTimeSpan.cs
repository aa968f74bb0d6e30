/*
 * A mutable hours-minutes-seconds value used for schedule times and durations. All arithmetic and
 * comparison goes through total seconds. Results are rebuilt by convert, which normalizes minutes
 * and seconds but lets hours exceed 23. Fields set directly are not normalized.
 */
namespace SignageDataManager
{
    /// <summary>
    /// 時間情報
    /// </summary>
    public class SignageTimeSpan
    {
        private const int MAX_HOURS = 24;
        private const int MAX_MINUTES = 60;
        private const int MAX_SECONDS = 60;

        private int _hours;
        private int _minutes;
        private int _seconds;

        /// <summary>
        /// 時
        /// </summary>
        public int Hours
        {
            get { return _hours; }
            set { _hours = value; }
        }

        /// <summary>
        /// 分
        /// </summary>
        public int Minutes
        {
            get { return _minutes; }
            set { _minutes = value; }
        }
        /// <summary>
        /// 秒
        /// </summary>
        public int Seconds
        {
            get { return _seconds; }
            set { _seconds = value; }
        }

        /// <summary>
        /// 合計秒数
        /// </summary>
        public int TotalSeconds
        {
            // Computed from the current fields, so unnormalized values still count correctly: (0,
            // 90, 0) gives 5400.
            get { return getTotalSeconds(this); }
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Formats fields as stored, so (0, 90, 0) prints "00:90:00" until it passes through an
            // operator, which turns it into "01:30:00".
            return string.Format("{0:00}:{1:00}:{2:00}", _hours, _minutes, _seconds);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignageTimeSpan()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hours"></param>
        /// <param name="minutes"></param>
        /// <param name="seconds"></param>
        public SignageTimeSpan(int hours, int minutes, int seconds)
        {
            _hours = hours;
            _minutes = minutes;
            _seconds = seconds;
        }

        /// <summary>
        /// 合計秒数取得
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private static int getTotalSeconds(SignageTimeSpan time)
        {
            // 01:02:03 gives 3600 + 120 + 3 = 3723 seconds.
            return ((time.Hours * MAX_MINUTES * MAX_SECONDS)
                + (time.Minutes * MAX_SECONDS) + time.Seconds);
        }

        /// <summary>
        /// 変換
        /// </summary>
        /// <param name="totalseconds"></param>
        /// <returns></returns>
        private static SignageTimeSpan convert(int totalseconds)
        {
            // Hours are not wrapped at 24: 90000 seconds gives 25:00:00. C# division truncates
            // toward zero, so a negative total such as -3661 gives (-1, -1, -1).
            var hours = totalseconds / (MAX_MINUTES * MAX_SECONDS);
            var minutesRemainder = totalseconds % (MAX_MINUTES * MAX_SECONDS);
            var minutes = minutesRemainder / MAX_SECONDS;
            var seconds = minutesRemainder % MAX_SECONDS;
            return new SignageTimeSpan(hours, minutes, seconds);
        }

        /// <summary>
        /// Sums total seconds, so 23:30:00 + 01:00:00 gives 24:30:00, not 00:30:00.
        /// </summary>
        public static SignageTimeSpan operator +(SignageTimeSpan t1, SignageTimeSpan t2)
        {
            var total1 = getTotalSeconds(t1);
            var total2 = getTotalSeconds(t2);
            return convert(total1 + total2);
        }

        /// <summary>
        /// The result can be negative: 02:00:00 - 22:00:00 gives -20:00:00, which callers offset by
        /// adding ONE_DAY.
        /// </summary>
        public static SignageTimeSpan operator -(SignageTimeSpan t1, SignageTimeSpan t2)
        {
            var total1 = getTotalSeconds(t1);
            var total2 = getTotalSeconds(t2);
            return convert(total1 - total2);
        }

        /// <summary>
        /// There is no == overload, so equal spans compare false with both &lt; and &gt;, and ==
        /// compares references.
        /// </summary>
        public static bool operator <(SignageTimeSpan t1, SignageTimeSpan t2)
        {
            var total1 = getTotalSeconds(t1);
            var total2 = getTotalSeconds(t2);
            return (total1 < total2) ? true : false;
        }

        public static bool operator >(SignageTimeSpan t1, SignageTimeSpan t2)
        {
            var total1 = getTotalSeconds(t1);
            var total2 = getTotalSeconds(t2);
            return (total1 > total2) ? true : false;
        }
    }
}

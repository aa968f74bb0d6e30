/*
 * Holds a start time and a duration that is never negative, as the base for time-window
 * conditions; _IsMatch here only throws, so subclasses supply the test. Duration is kept out of
 * XML and saved through DurationString as an XmlConvert duration text.
 */
using System;

namespace TALTEREL.Condition {

    /// <summary>開始時刻と持続時間で表わす期間の判定条件です。</summary>
    [Serializable()]
    public class TimeSpanCondition : ConditionalSettingBase<DateTime> {
        /// <summary>XML設定の不備による例外を防止するため、設定できる最短の持続時間を規定します。</summary>
        public readonly TimeSpan MIN_DURATION = TimeSpan.Zero;

        protected TimeSpanCondition() { }

        public TimeSpanCondition(DateTime start, TimeSpan duration) {
            this.Start = start;
            this.Duration = duration;
        }

        private DateTime _start;
        /// <summary>対象の時刻を取得／設定します。</summary>
        public DateTime Start {
            get { return this._start; }
            set { this._start = value; }
        }

        /// <summary>対象の持続時間を取得／設定します。</summary>
        TimeSpan _duration;
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan Duration {
            get { return this._duration; }
            // A negative value is clamped to zero. For example, -1h becomes 0, and under start <=
            // value < end that window never matches.
            set { this._duration = value < this.MIN_DURATION ? this.MIN_DURATION : value; }
        }
        /// <summary>TimeSpan を直接 XML に保存できないので、持続時間を XML シリアライズ可能な形式で取得／設定します。</summary>
        public string DurationString {
            get { return System.Xml.XmlConvert.ToString(this.Duration); }
            set {
                // Null, empty or unparsable text sets zero rather than throwing.
                try { this.Duration = string.IsNullOrEmpty(value) ? TimeSpan.Zero : System.Xml.XmlConvert.ToTimeSpan(value); }
                catch { this.Duration = TimeSpan.Zero; }
            }
        }

        /// <summary>指定された値が判定条件を満たすかどうかを判定します。</summary>
        /// <param name="value"></param>
        protected override bool _IsMatch(DateTime value) {
            throw new NotImplementedException();
        }
    }
}

/*
 * Records used-time readings per calendar date, with the last reading of a day replacing earlier
 * ones. It also keeps a daily-start log keyed by the exact time, with at most one entry per date.
 * A daily-start reading taken shortly after midnight is swapped with the previous day's stored
 * reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// エラー状態になったときの使用時間記録
    /// </summary>
    [Serializable]
    public class UsedTimeHistory
    {
        private double _lastResetHour;
        public double LastResetHour
        {
            set { _lastResetHour = value; }
            get { return _lastResetHour; }
        }

        private KeyValueDataCollection<DateTime, double> _history = new KeyValueDataCollection<DateTime, double>();
        public KeyValueDataCollection<DateTime, double> Data
        {
            set { _history = value ?? new KeyValueDataCollection<DateTime, double>(); }
            get { return _history ?? new KeyValueDataCollection<DateTime, double>(); }
        }

        // 始業点検
        private KeyValueDataCollection<DateTime, double> _historyDailyStart = new KeyValueDataCollection<DateTime, double>();
        public KeyValueDataCollection<DateTime, double> DailyStart
        {
            set { _historyDailyStart = value; }
            get { return _historyDailyStart; }
        }

        [XmlIgnore]
        public double LastData
        {
            get
            {
                try
                {
                    // Value at the latest date, or 0 when anything fails, such as an empty
                    // collection making First throw.
                    Dictionary<DateTime, double> temp = this.Data.ToDictionary();
                    DateTime maxDateTime = temp.Keys.ToList().OrderByDescending(item => item).First();
                    return temp[maxDateTime];
                }
                catch { }

                return 0;
            }
        }

        public UsedTimeHistory() { }
        
        public void Add(double value, bool isDailyStart = false)
        {
            DateTime dtNow = DateTime.Now;
            DateTime dtDate = dtNow.Date;
            // Keyed by today's date at midnight, so every call on the same day overwrites that
            // day's entry.
            if (_history.ContainsKey(dtDate))
            {
                _history[dtDate] = value;
            }
            else
            {
                _history.Add(dtDate, value);
            }

            if (isDailyStart)
            {
                //同じ時刻がないかチェックしてデータ格納
                bool bExist = false;
                if (_historyDailyStart != null)
                {
                    // The daily-start key keeps the time of day, so dates are compared through
                    // Key.Date.
                    foreach (KeyValueData<DateTime, double> data in _historyDailyStart)
                    {
                        if (dtDate == data.Key.Date)
                        {
                            bExist = true;
                            break;
                        }
                    }
                }
                if (!bExist)
                {
                    if (_historyDailyStart == null) { _historyDailyStart = new KeyValueDataCollection<DateTime, double>(); }

                    // Before 01:40 the reading is moved into yesterday's entry and yesterday's old
                    // reading is logged instead: at 01:00 with value 500 and yesterday stored as
                    // 480, yesterday becomes 500 and the daily start logs 480, while today's entry
                    // already holds 500. With no entry for yesterday, the value is logged
                    // unchanged.
                    if (this.HasCrossedMidnight(dtNow))
                    {
                        DateTime prevDate = dtNow.AddDays(-1).Date;
                        if (_history.ContainsKey(prevDate))
                        {
                            double prevValue = _history[prevDate];
                            _history[prevDate] = value;
                            value = prevValue;
                        }
                    }

                    _historyDailyStart.Add(dtNow, value);
                }
            }
        }

        private bool HasCrossedMidnight(DateTime dtDate)
        {
            // True when stepping back 100 minutes lands on the previous date: 01:39 gives 23:59
            // the day before (true), and 01:40 gives 00:00 the same day (false).
            DateTime temp = dtDate.AddMinutes(-100);
            return temp.Date == dtDate.Date.AddDays(-1);
        }
    }
}

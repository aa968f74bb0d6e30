/*
 * Models one schedule entry: identifiers, a repeat index, a date and a time as DateTime values
 * with short string views, a week string, a list of invalid indexes, a delete flag and three
 * command slots.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN
{
    public class ScheduleInfo
    {
        public ScheduleInfo()
        {
            // Field initializers run before this body, so _commandInfos already holds three null
            // slots here; the loop fills each one with a new ScheduleCommandInfo, so no element
            // reads as null unless a caller overwrites it.
            for (int i = 0; i < _commandInfos.Length; i++)
            {
                _commandInfos[i] = new ScheduleCommandInfo();
            }
        }

        private string _scheduleIndex;
        private string _repeatIndex;
        private DateTime _date;
        private string _week;
        private DateTime _time;
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private List<string> _invalidIndexList = new List<string>();
        private string _inputIndex;
        private string _settingIndex;
        private bool _Delete;
        /// <summary>
        /// The property has only a getter, so the array itself cannot be swapped, but callers can
        /// still replace or change its elements.
        /// </summary>
        private ScheduleCommandInfo[] _commandInfos = new ScheduleCommandInfo[3];

        public string ScheduleIndex
        {
            get {return _scheduleIndex;}
            set {_scheduleIndex = value;}
        }
        
        public string RepeatIndex
        {
            get {return _repeatIndex;}
            set {_repeatIndex = value;}
        }

        public string DateString
        {
            // Formats with the current culture's short date pattern; if Date was never set, the
            // text shows DateTime.MinValue.
            get { return _date.ToShortDateString(); }
        }

        public DateTime Date
        {
            get {return _date;}
            set {_date = value;}
        }
        
        public string Week
        {
            get { return _week; }
            set { _week = value; }
        }
        
        public string TimeString
        {
            // Uses the current culture's short time pattern, so the text varies by locale.
            get { return _time.ToShortTimeString(); }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public string InputIndex
        {
            get { return _inputIndex; }
            set { _inputIndex = value; }
        }

        public string SettingIndex
        {
            get { return _settingIndex; }
            set { _settingIndex = value; }
        }
        public List<string> InvalidIndexList
        {
            get { return _invalidIndexList; }
            set { _invalidIndexList = value; }
        }

        public bool Delete
        {
            get { return _Delete; }
            set { _Delete = value; }
        }

        public ScheduleCommandInfo[] CommandInfos
        {
            get { return _commandInfos; }
        }
    }
}

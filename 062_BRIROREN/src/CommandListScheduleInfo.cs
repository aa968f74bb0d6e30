/*
 * Declares the schedule data types. ScheduleList is a List of ScheduleInfo.
 * CommandListScheduleInfo is one schedule, keyed by an int index and a device ID, with date, week
 * and time held as strings and a list of commands to run. CommandData is one command with its
 * interval. All properties are plain accessors with no checks.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    /// <summary>
    /// Adds no members to List&lt;ScheduleInfo&gt;, so it behaves exactly like that list and can be
    /// passed wherever one is expected.
    /// </summary>
    public class ScheduleList : List<ScheduleInfo>
    {
    }

    public class CommandListScheduleInfo
    {
        private int _scheduleIndx;           // スケジュールINDEX
        private string _deviceID;            // デバイスID
        private int _repeatIndex;            // 繰り返し設定
        /// <summary>
        /// Date, week and time are strings here, unlike the DateTime fields in ScheduleInfo, so
        /// their format depends on whoever fills them.
        /// </summary>
        private string _actionDate;		     // 動作日
        private string _actionWeek;          // 動作週
        private string _actionTime;          // 動作時間
        /// <summary>
        /// Has no initializer, so lstCommandList is null until a list is assigned, and iterating it
        /// before then throws.
        /// </summary>
        List<CommandData> _lstCommandList;   // 実行するコマンドリスト

        /// <summary>
        ///  スケジュールINDEX
        /// </summary>
        public int ScheduleIndex
        {
            get { return _scheduleIndx; }
            set { _scheduleIndx = value; }
        }

        /// <summary>
        ///  デバイスID
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        /// <summary>
        ///  繰り返し設定
        /// </summary>
        public int RepeatIndex
        {
            get { return _repeatIndex; }
            set { _repeatIndex = value; }
        }


        /// <summary>
        ///  動作日
        /// </summary>
        public string ActionDate
        {
            get { return _actionDate; }
            set { _actionDate = value; }
        }
        
        /// <summary>
        ///  動作週
        /// </summary>
        public string ActionWeek
        {
            get { return _actionWeek; }
            set { _actionWeek = value; }
        }

        /// <summary>
        ///  動作時間
        /// </summary>
        public string ActionTime
        {
            get { return _actionTime; }
            set { _actionTime = value; }
        }

        public List<CommandData> lstCommandList
        {
            get { return _lstCommandList; }
            set { _lstCommandList = value; }
        }

    }

    public class CommandData
    {
        private string _command;
        private string _interval;

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public string Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
    }
}

/*
 * Describes one scheduled job for a device: an index, target device Guid, Int32 repeat code, date,
 * weekday and time strings, and a list of commands each with its own time string.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    /// <summary>
    /// CommandList starts null, unlike most lists in these files.
    /// </summary>
    [Serializable]
    public class ScheduleInfo
    {
        /// <summary>スケジュールのID</summary>
        public Int32 ScheduleIndex { get; set; }

        /// <summary>機器id</summary>
        public Guid DeviceID { get; set; }

        /// <summary>繰り返し設定</summary>
        public Int32 RepeatSetting { get; set; }

        public string ActionDate { get; set; }

        public string ActionWeek { get; set; }

        public string ActionTime { get; set; }

        /// <summary>コマンドリスト</summary>
        public List<CommandInfo> CommandList { get; set; }
    }

    [Serializable]
    public class CommandInfo
    {
        /// <summary>コマンド</summary>
        public string Command { get; set; }

        /// <summary>時刻</summary>
        public string Time { get; set; }
    }
}

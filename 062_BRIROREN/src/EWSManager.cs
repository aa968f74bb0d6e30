namespace BRIROREN
{
    /// <summary>
    /// Codes of the schedules handed to the service for the EWS side: the command number of a
    /// command-list schedule, the repeat kinds (ScheduleInfo.RepeatIndex) and the weekday bits.
    /// </summary>
    public static class EWSManager
    {
        public enum MSG_CMD
        {
            /// <summary>The number a command-list schedule stores in its command slot.</summary>
            CMD_COMMAND_LIST = ScheduleCommandType.CommandList,
        }

        /// <summary>RepeatIndex 1: once, 2: on the weekdays, 3: on the date, 4: every day.</summary>
        public enum REPEAT_KIND
        {
            RPT_ONCE = 1,
            RPT_WEEK = 2,
            RPT_DAY = 3,
            RPT_EVERYDAY = 4,
        }

        /// <summary>Weekday bits, Sunday first.</summary>
        public enum WEEK_BIT
        {
            WEEK_SUNDAY_BIT = 0x01,
            WEEK_MONDAY_BIT = 0x02,
            WEEK_TUESDAY_BIT = 0x04,
            WEEK_WEDNSDAY_BIT = 0x08,
            WEEK_THURSDAY_BIT = 0x10,
            WEEK_FRIDAY_BIT = 0x20,
            WEEK_SATURDAY_BIT = 0x40,
        }
    }
}

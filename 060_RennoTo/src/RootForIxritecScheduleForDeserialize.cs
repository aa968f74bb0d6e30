/*
 * Plain data classes forming the nested shape of a schedule document. A root holds one section,
 * which holds a ScheduleList with an array of Scheduleinfo; each Scheduleinfo carries timing
 * fields and an array of Commandlist entries. Every class has a public parameterless constructor
 * and settable properties, so a deserializer can create and fill it, and none contains logic.
 */
namespace RennoTo
{
    public class RootForIxritecScheduleForDeserialize
    {
        
        public RootForIxritecScheduleForDeserialize()
        {
        }

        
        public Mmcsscheduledatasection IXRITECScheduleDataSection
        {
            get;
            set;
        }
    }

    public class Mmcsscheduledatasection
    {
        
        public Mmcsscheduledatasection()
        {
        }
        
        public Schedulelist ScheduleList
        {
            get;
            set;
        }
    }

    public class Schedulelist
    {
        
        public Schedulelist()
        {
        }
        
        public Scheduleinfo[] ScheduleInfo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One schedule entry. Its date, weekday and time values are kept as strings and are not parsed
    /// here.
    /// </summary>
    public class Scheduleinfo
    {

        public Scheduleinfo()
        {
        }

        public int ScheduleIndex
        {
            get;
            set;
        }

        public string DeviceID
        {
            get;
            set;
        }

        public int RepeatSetting
        {
            get;
            set;
        }

        public string ActionDate
        {
            get;
            set;
        }

        public string ActionWeek
        {
            get;
            set;
        }

        public string ActionTime
        {
            get;
            set;
        }

        public Commandlist[] CommandList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One command of a schedule entry, with its time kept as a string.
    /// </summary>
    public class Commandlist
    {

        public Commandlist()
        {
        }

        public string Command
        {
            get;
            set;
        }

        public string Time
        {
            get;
            set;
        }
    }
}

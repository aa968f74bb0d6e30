/*
 * Wraps the list of schedule rows and sorts it. SortDateTime orders day rows and SortWeekday
 * orders weekday rows, each by day and then by projector name. Both replace List with the sorted
 * copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SignageXml.Info;

namespace SignageDataManager
{
    /// <summary>
    /// スケジュール一覧表情報
    /// </summary>
    public class ScheduleInfoList
    {
        private List<ScheduleInfo> _schedule_infos = new List<ScheduleInfo>();

        public List<ScheduleInfo> List
        {
            // A null field yields a fresh empty list that is not stored; the setter also turns
            // null into an empty list.
            get { return (null != _schedule_infos ? _schedule_infos : new List<ScheduleInfo>()); }
            set { _schedule_infos = (null != value ? value : new List<ScheduleInfo>()); }
        }

        public void SortDateTime()
        {
            try
            {
                // Each row is cast with as, so a row that is not a ScheduleInfoDateTime becomes
                // null. The key selector then throws when ToList runs, and the empty catch leaves
                // List in its original order.
                var list = List.ConvertAll(item => item as ScheduleInfoDateTime);
                // OrderBy is stable, so rows with the same day and projector name keep their prior
                // relative order.
                List = list.OrderBy(item => item.Day).ThenBy(item => item.ProjectorName)
                .ToList().ConvertAll(item => item as ScheduleInfo);
            }
            catch (Exception)
            {
            }
        }

        public void SortWeekday()
        {
            try
            {
                // Same cast-and-catch behaviour as SortDateTime, but for ScheduleInfoWeekDay rows.
                var list = List.ConvertAll(item => item as ScheduleInfoWeekDay);
                List = list.OrderBy(item => item.WeekDay).ThenBy(item => item.ProjectorName)
                .ToList().ConvertAll(item => item as ScheduleInfo);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Links a schedule or weekday info document to the day info document whose Id equals its own,
 * returning NotFound when none does.
 */
using System;
using System.Collections.Generic;

using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    class XmlAssociater
    {
        #region Public methods

        public static ErrorId Associate(ScheduleInfoXml schedule, List<DayInfoXml> days)
        {
            // The first day with an equal Id is taken; with no match, the existing DayInfoXml link
            // is left as it was and the list is not changed.
            DayInfoXml day_info = days.Find(delegate(DayInfoXml item) { return item.Id.Equals(schedule.Id); });

            if (day_info != null)
            {
                schedule.DayInfoXml = day_info;
                return ErrorId.Success;
            }

            return ErrorId.NotFound;
        }

        public static ErrorId Associate(WeekdayInfoXml weekday, List<DayInfoXml> days)
        {
            DayInfoXml day_info = days.Find(delegate(DayInfoXml item) { return item.Id.Equals(weekday.Id); });

            if (day_info != null)
            {
                weekday.DayInfoXml = day_info;
                return ErrorId.Success;
            }

            return ErrorId.NotFound;
        }

        #endregion Public methods
    }
}

/*
 * Date and collection helpers for week-based layout. The week helpers keep the time of day of
 * their input. FirstStartOfWeekAfter reads the week start from the application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMTC.Util
{
    public class PMTCUtils
    {
        /// <summary>
        /// Returns d when it already falls on dayOfWeek, otherwise the previous such day. For a
        /// Wednesday and Monday: diff = (1+7-3)%7 = 5, then 5-7 = -2, giving the Monday before.
        /// </summary>
        public static DateTime GetFloorDate(DateTime d, DayOfWeek dayOfWeek)
        {
            if (d.DayOfWeek == dayOfWeek)
            {
                return d;
            }

            int diff = ((int)dayOfWeek + 7 - (int)d.DayOfWeek) % 7;
            return d.AddDays(diff - 7);
        }

        /// <summary>
        /// For a Wednesday with weeks starting Monday, diff is 5, giving the following Monday.
        /// </summary>
        public static DateTime FirstStartOfWeekAfter(DateTime d)
        {
            DayOfWeek dayOfWeek = Properties.Settings.Default.StartOfWeek;
            if (d.DayOfWeek == dayOfWeek)
            {
                return d;
            }

            int diff = ((int)dayOfWeek + 7 - (int)d.DayOfWeek) % 7;
            return d.AddDays(diff);
        }

        /// <summary>
        /// Steps by 7 days from fromDate while below toDate+7. With toDate = fromDate+14 this gives
        /// three entries, the last being toDate itself.
        /// </summary>
        public static List<DateTime> GetWeekDateList(DateTime fromDate, DateTime toDate)
        {
            var weekDateList = new List<DateTime>();
            for (var d = fromDate; d < toDate.AddDays(7); d = d.AddDays(7))
            {
                weekDateList.Add(d);
            }

            return weekDateList;
        }

        public static T Min<T>(params T[] a)
        {
            return a.Min();
        }

        public static T Max<T>(params T[] a)
        {
            return a.Max();
        }

        public static bool Duplicate<T>(params T[] a)
        {
            return a.GroupBy(x => x).Where(g => g.Count() > 1).Any();
        }

        /// <summary>
        /// Each repeated value appears once, in first-seen order: {2,5,2,7,5} gives {2,5}.
        /// </summary>
        public static T[] ExtractDuplicate<T>(params T[] a)
        {
            return a.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key).ToArray();
        }
        /// <summary>
        /// An exact midnight becomes the last second of the previous day, so an end rounded up by
        /// Ceil displays on the day it covers.
        /// </summary>
        public static DateTime ToDisplayDate(DateTime date)
        {
            if (date == date.Date)
            {
                return date.AddSeconds(-1);
            }
            else
            {
                return date;
            }
        }
    }
}

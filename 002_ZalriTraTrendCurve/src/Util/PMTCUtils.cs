/*
 * Provides Min and Max over any number of arguments, plus a list of monthly dates counted from a
 * base date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalriTra.TrendCurve.Util {

    public class PMTCUtils {
        public static T Min<T>(params T[] a) {
            return a.Min();
        }

        public static T Max<T>(params T[] a) {
            return a.Max();
        }

        public static List<DateTime> MakeDaysByMonths(DateTime baseDate, DateTime lastDate) {
            var lastDateCeilMonth = lastDate.CeilMonth();
            var days = new List<DateTime>();
            // Steps one month at a time with AddMonths, so a base date of 31 Jan gives 28 or 29
            // Feb and then stays on that day.
            for (DateTime d = baseDate; d <= lastDateCeilMonth; d = d.AddMonths(1)) {
                days.Add(d);
            }
            return days;
        }
    }
}

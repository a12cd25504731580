/*
 * Rounds a DateTime down or up to midnight; a value already at midnight stays unchanged either
 * way.
 */
using System;

namespace PMTC.Util
{
    public static class Extensions
    {
        public static DateTime Ceil(this DateTime d)
        {
            return d == d.Date ? d : d.Date.AddDays(1);
        }

        public static DateTime Floor(this DateTime d)
        {
            return d.Date;
        }
    }
}

// Stand-in for the product library's KZCalendar: the work-pattern calendars of a document
// (table A_WPN), answering in DateTime ticks.
// A_WPN(WNUM, dateFrom, dateUntil, timeFrom, timeUntil, szDayOfWeek, szType): on each day from
// dateFrom to dateUntil (both dates included) whose day of week matches szDayOfWeek (empty: every
// day; else a DayOfWeek name or number, "Sunday" or "0"), the time from timeFrom to timeUntil
// ("HH:mm", "24:00" allowed; empty: the whole day) is working time, or non-working when szType is
// "H" (holidays and breaks win over working records). A calendar without working records works
// all day but for its "H" records; an empty calendar always works.
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.KzUtility;

namespace KZCalendar
{
    /// <summary>The set of work patterns, one COneCalendar a WNUM.</summary>
    public class CSingleCalendar
    {
        private readonly Dictionary<int, COneCalendar> calendars = new Dictionary<int, COneCalendar>();

        public void Initialize()
        {
            calendars.Clear();
        }

        public void Creation_SetDescription(int wnum, string des)
        {
            Get(wnum).Description = des;
        }

        public void Creation_AddRecord(int wnum, DateTime dateFrom, DateTime dateUntil, string timeFrom, string timeUntil, string dayOfWeek, string type)
        {
            Get(wnum).AddRecord(dateFrom, dateUntil, timeFrom, timeUntil, dayOfWeek, type);
        }

        public void Creation_Complete()
        {
            foreach (COneCalendar calendar in calendars.Values) calendar.Creation_Complete();
        }

        /// <summary>The calendar of the pattern; a number with no records gets an always-working one.</summary>
        public COneCalendar GetOneCalendar(int wnum)
        {
            return calendars.TryGetValue(wnum, out COneCalendar calendar) ? calendar : new COneCalendar();
        }

        private COneCalendar Get(int wnum)
        {
            if (!calendars.TryGetValue(wnum, out COneCalendar calendar)) calendars[wnum] = calendar = new COneCalendar();
            return calendar;
        }
    }

    /// <summary>One work pattern: working periods per day.</summary>
    public class COneCalendar
    {
        /// <summary>Days searched for working time before giving up on a calendar that has none.</summary>
        private const int MaxDays = 366 * 100;

        private readonly List<Record> records = new List<Record>();
        private readonly Dictionary<DateTime, List<long[]>> days = new Dictionary<DateTime, List<long[]>>();

        public string Description { get; set; }

        internal void AddRecord(DateTime dateFrom, DateTime dateUntil, string timeFrom, string timeUntil, string dayOfWeek, string type)
        {
            records.Add(new Record
            {
                From = dateFrom.Date,
                Until = dateUntil.Date,
                Start = string.IsNullOrEmpty(timeFrom) ? 0 : TimeText.ToMinutes(timeFrom),
                End = string.IsNullOrEmpty(timeUntil) ? 24 * 60 : TimeText.ToMinutes(timeUntil),
                Day = string.IsNullOrEmpty(dayOfWeek) ? (DayOfWeek?)null : (DayOfWeek)Enum.Parse(typeof(DayOfWeek), dayOfWeek, true),
                Holiday = type == "H",
            });
            days.Clear();
        }

        public void Creation_Complete()
        {
            days.Clear();
        }

        public bool IsWorkday(long ticks)
        {
            return Periods(new DateTime(ticks).Date).Count > 0;
        }

        /// <summary>The working ticks from fromTicks to toTicks (negative when toTicks is earlier).</summary>
        public long TimeMinusTime(long toTicks, long fromTicks)
        {
            if (toTicks < fromTicks) return -TimeMinusTime(fromTicks, toTicks);
            long sum = 0;
            for (DateTime day = new DateTime(fromTicks).Date; day.Ticks < toTicks; day = day.AddDays(1))
            {
                foreach (long[] p in Periods(day))
                {
                    sum += Math.Max(0, Math.Min(p[1], toTicks) - Math.Max(p[0], fromTicks));
                }
            }
            return sum;
        }

        /// <summary>The instant after durTicks of working time from startTicks. With isStart the
        /// result is a start: it moves on to the next working instant (also for a zero duration);
        /// without, a finish: it may end a working period, and a zero duration gives startTicks.</summary>
        public long TimePlusDuration(long startTicks, long durTicks, bool isStart)
        {
            if (durTicks == 0 && !isStart) return startTicks;
            long t = startTicks, rest = durTicks;
            DateTime day = new DateTime(startTicks).Date;
            for (int i = 0; i < MaxDays; i++, day = day.AddDays(1))
            {
                foreach (long[] p in Periods(day))
                {
                    if (p[1] <= t) continue;
                    long s = Math.Max(p[0], t);
                    if (rest == 0) return s;
                    if (p[1] - s > rest || (p[1] - s == rest && !isStart)) return s + rest;
                    rest -= p[1] - s;
                    t = p[1];
                }
            }
            return t;
        }

        /// <summary>The working periods of a day as [from, until) ticks, in order.</summary>
        private List<long[]> Periods(DateTime day)
        {
            if (days.TryGetValue(day, out List<long[]> periods)) return periods;
            var on = new bool[24 * 60];
            List<Record> today = records.Where(r => r.From <= day && day <= r.Until && (r.Day == null || r.Day == day.DayOfWeek)).ToList();
            bool anyWork = records.Any(r => !r.Holiday);
            if (!anyWork) for (int m = 0; m < on.Length; m++) on[m] = true;
            foreach (Record r in today.Where(r => !r.Holiday)) for (int m = r.Start; m < r.End; m++) on[m] = true;
            foreach (Record r in today.Where(r => r.Holiday)) for (int m = r.Start; m < r.End; m++) on[m] = false;
            periods = new List<long[]>();
            for (int m = 0; m < on.Length; m++)
            {
                if (!on[m]) continue;
                int end = m;
                while (end < on.Length && on[end]) end++;
                periods.Add(new[] { day.AddMinutes(m).Ticks, day.AddMinutes(end).Ticks });
                m = end;
            }
            return days[day] = periods;
        }

        private class Record
        {
            public DateTime From, Until;
            public int Start, End;
            public DayOfWeek? Day;
            public bool Holiday;
        }
    }
}

namespace Kouteizu.KzUtility
{
    /// <summary>Times of day as the calendar tables write them.</summary>
    public static class TimeText
    {
        /// <summary>"HH:mm" (up to "24:00") as minutes after midnight.</summary>
        public static int ToMinutes(string hhmm)
        {
            string[] parts = hhmm.Split(':');
            return int.Parse(parts[0]) * 60 + (parts.Length > 1 ? int.Parse(parts[1]) : 0);
        }
    }
}

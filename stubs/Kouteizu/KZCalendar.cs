// Stand-in for the product library's KZCalendar: the work-pattern calendars of a document (table
// A_WPN), answering in DateTime ticks; only the members 009 calls.
// A_WPN(WNUM, dateFrom, dateUntil, timeFrom, timeUntil, szDayOfWeek, szType): on each day from
// dateFrom to dateUntil (both included) whose day of week matches szDayOfWeek (empty: every day; else
// a DayOfWeek name or number), the time from timeFrom to timeUntil ("HH:mm", "24:00" allowed; empty:
// the whole day) is working time, or non-working when szType is "H". A calendar without working
// records works all day but for its "H" records; an empty calendar always works.
using System;
using System.Collections.Generic;
using System.Linq;

namespace KZCalendar
{
    /// <summary>The set of work patterns, one COneCalendar a WNUM.</summary>
    public class CSingleCalendar
    {
        private readonly Dictionary<int, COneCalendar> calendars = new Dictionary<int, COneCalendar>();

        public void Initialize() { calendars.Clear(); }

        public void Creation_SetDescription(int wnum, string des) { Get(wnum).Description = des; }

        public void Creation_AddRecord(int wnum, DateTime dateFrom, DateTime dateUntil, string timeFrom, string timeUntil, string dayOfWeek, string type)
        {
            Get(wnum).records.Add(new COneCalendar.Record
            {
                From = dateFrom.Date,
                Until = dateUntil.Date,
                Start = string.IsNullOrEmpty(timeFrom) ? 0 : Minutes(timeFrom),
                End = string.IsNullOrEmpty(timeUntil) ? 24 * 60 : Minutes(timeUntil),
                Day = string.IsNullOrEmpty(dayOfWeek) ? (DayOfWeek?)null : (DayOfWeek)Enum.Parse(typeof(DayOfWeek), dayOfWeek, true),
                Holiday = type == "H",
            });
        }

        public void Creation_Complete() { }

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

        private static int Minutes(string hhmm)
        {
            string[] parts = hhmm.Split(':');
            return int.Parse(parts[0]) * 60 + (parts.Length > 1 ? int.Parse(parts[1]) : 0);
        }
    }

    /// <summary>One work pattern: working minutes per day.</summary>
    public class COneCalendar
    {
        internal readonly List<Record> records = new List<Record>();

        public string Description { get; set; }

        /// <summary>The working ticks from fromTicks to toTicks (negative when toTicks is earlier).</summary>
        public long TimeMinusTime(long toTicks, long fromTicks)
        {
            if (toTicks < fromTicks) return -TimeMinusTime(fromTicks, toTicks);
            long sum = 0;
            for (DateTime day = new DateTime(fromTicks).Date; day.Ticks < toTicks; day = day.AddDays(1))
            {
                bool[] on = WorkingMinutes(day);
                for (int m = 0; m < on.Length; m++)
                {
                    if (on[m]) sum += Math.Max(0, Math.Min(day.AddMinutes(m + 1).Ticks, toTicks) - Math.Max(day.AddMinutes(m).Ticks, fromTicks));
                }
            }
            return sum;
        }

        private bool[] WorkingMinutes(DateTime day)
        {
            var on = new bool[24 * 60];
            List<Record> today = records.Where(r => r.From <= day && day <= r.Until && (r.Day == null || r.Day == day.DayOfWeek)).ToList();
            bool anyWork = records.Any(r => !r.Holiday);
            for (int m = 0; m < on.Length; m++) on[m] = !anyWork;
            foreach (Record r in today.Where(r => !r.Holiday)) for (int m = r.Start; m < r.End; m++) on[m] = true;
            foreach (Record r in today.Where(r => r.Holiday)) for (int m = r.Start; m < r.End; m++) on[m] = false;
            return on;
        }

        internal class Record
        {
            public DateTime From, Until;
            public int Start, End;
            public DayOfWeek? Day;
            public bool Holiday;
        }
    }
}

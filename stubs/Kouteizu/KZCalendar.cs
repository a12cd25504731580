// Stand-in for the product library's KZCalendar: work patterns built from the A_WPN rows, with the
// working time of ZalriTra.KzTools.Document.Calendar (Calendar.cs) on DateTime ticks; szType is not
// read. A pattern without rows always works; past its last row's day the time runs on the clock.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.KzTools.Document;

namespace KZCalendar
{
    /// <summary>The work patterns of a document, by number.</summary>
    public class CSingleCalendar
    {
        private readonly Dictionary<int, COneCalendar> calendars = new Dictionary<int, COneCalendar>();

        public void Initialize()
        {
            calendars.Clear();
        }

        public void Creation_SetDescription(int wnum, string description)
        {
        }

        public void Creation_AddRecord(int wnum, DateTime dateFrom, DateTime dateUntil, string timeFrom, string timeUntil, string dayOfWeek, string type)
        {
            Pattern(wnum).calendar.Data.Add(new CalendarItem
            {
                DateFrom = dateFrom, DateUntil = dateUntil, TimeFrom = timeFrom, TimeUntil = timeUntil,
                DayOfWeek = Calendar.ParseDayOfWeek(dayOfWeek),
            });
        }

        public void Creation_Complete()
        {
            foreach (COneCalendar calendar in calendars.Values) calendar.Creation_Complete();
        }

        /// <summary>The pattern of the number; an unknown number gives a pattern that always works.</summary>
        public COneCalendar GetOneCalendar(int wnum)
        {
            return Pattern(wnum);
        }

        private COneCalendar Pattern(int wnum)
        {
            if (!calendars.TryGetValue(wnum, out COneCalendar calendar)) calendars[wnum] = calendar = new COneCalendar();
            return calendar;
        }
    }

    /// <summary>One work pattern: the working time of each day, on DateTime ticks.</summary>
    public class COneCalendar
    {
        internal Calendar calendar = new Calendar(0, new List<CalendarItem>());

        public void Creation_Complete()
        {
            calendar = new Calendar(0, calendar.Data);
        }

        /// <summary>True when the day holding the instant has working time.</summary>
        public bool IsWorkday(long ticks)
        {
            return WorkingTime(new DateTime(ticks).Date).Any();
        }

        /// <summary>The working time between the two instants (negative when to is before from).</summary>
        public long TimeMinusTime(long toTicks, long fromTicks)
        {
            if (toTicks < fromTicks) return -TimeMinusTime(fromTicks, toTicks);
            long sum = 0;
            for (DateTime day = new DateTime(fromTicks).Date; day.Ticks < toTicks; day = day.AddDays(1))
            {
                sum += WorkingTime(day).Sum(w => Math.Max(0, Math.Min(w.until, toTicks) - Math.Max(w.from, fromTicks)));
            }
            return sum;
        }

        /// <summary>The instant the working time durTicks after start ends. With isStart, a start outside
        /// working time moves to the next working time first; otherwise a zero duration stays at start.</summary>
        public long TimePlusDuration(long startTicks, long durTicks, bool isStart)
        {
            if (durTicks <= 0 && !isStart) return startTicks;
            long left = Math.Max(0, durTicks);
            long at = startTicks;
            DateTime lastDay = calendar.Data.Count == 0 ? DateTime.MaxValue.Date : calendar.Data.Max(r => r.DateUntil.Date);
            for (DateTime day = new DateTime(startTicks).Date; day <= lastDay; day = day.AddDays(1))
            {
                foreach (var w in WorkingTime(day).Where(w => w.until > startTicks))
                {
                    long from = Math.Max(w.from, startTicks);
                    if (left <= w.until - from) return from + left;
                    left -= w.until - from;
                    at = w.until;
                }
            }
            return at + left;
        }

        private IEnumerable<(long from, long until)> WorkingTime(DateTime day)
        {
            return calendar.WorkingTime(day).Select(w => (w.From.Ticks, w.Until.Ticks));
        }
    }
}

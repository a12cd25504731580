// Stand-in for the product library's KZCalendar: work patterns (calendars) built from the A_WPN rows.
// A row (WNUM, dateFrom, dateUntil, timeFrom, timeUntil, szDayOfWeek, szType) gives the working time
// timeFrom..timeUntil ("HH:mm"; an empty or "00:00" end is 24:00) on the days dateFrom..dateUntil,
// on every day or only on the szDayOfWeek given (0-6 or a DayOfWeek name), as in Calendar.cs; szType
// is not read. A pattern without rows always works; past its last row's day the time runs on the clock.
using System;
using System.Collections.Generic;
using System.Linq;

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
            Pattern(wnum).records.Add(new COneCalendar.Record
            {
                From = dateFrom.Date, Until = dateUntil.Date,
                Start = Minutes(timeFrom), End = Minutes(timeUntil) == 0 ? 24 * 60 : Minutes(timeUntil),
                Day = ZalriTra.KzTools.Document.Calendar.ParseDayOfWeek(dayOfWeek),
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

        private static int Minutes(string time)
        {
            if (string.IsNullOrEmpty(time)) return 0;
            string[] parts = time.Split(':');
            return int.Parse(parts[0]) * 60 + (parts.Length > 1 ? int.Parse(parts[1]) : 0);
        }
    }

    /// <summary>One work pattern: the working time of each day, on DateTime ticks.</summary>
    public class COneCalendar
    {
        internal class Record
        {
            internal DateTime From, Until;
            internal int Start, End;
            internal DayOfWeek? Day;
        }

        internal readonly List<Record> records = new List<Record>();
        private readonly Dictionary<DateTime, List<(long from, long until)>> days = new Dictionary<DateTime, List<(long, long)>>();


        public void Creation_Complete()
        {
            days.Clear();
        }

        /// <summary>True when the day holding the instant has working time.</summary>
        public bool IsWorkday(long ticks)
        {
            return WorkingTime(new DateTime(ticks).Date).Count > 0;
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
            DateTime lastDay = records.Count == 0 ? DateTime.MaxValue.Date : records.Max(r => r.Until);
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

        private List<(long from, long until)> WorkingTime(DateTime day)
        {
            if (days.TryGetValue(day, out var time)) return time;
            bool[] minutes = new bool[24 * 60];
            if (records.Count == 0) minutes = Enumerable.Repeat(true, minutes.Length).ToArray();
            foreach (Record r in records.Where(r => r.From <= day && day <= r.Until && (r.Day == null || r.Day == day.DayOfWeek)))
            {
                for (int m = r.Start; m < r.End; m++) minutes[m] = true;
            }
            time = new List<(long, long)>();
            for (int m = 0; m < minutes.Length; m++)
            {
                if (!minutes[m]) continue;
                int end = m;
                while (end < minutes.Length && minutes[end]) end++;
                time.Add((day.AddMinutes(m).Ticks, day.AddMinutes(end).Ticks));
                m = end;
            }
            return days[day] = time;
        }
    }
}

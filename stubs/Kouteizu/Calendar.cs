// Stand-in for the product library's ZalriTra.KzTools.Document calendars (work patterns) and
// KZDocument.Calendars, built from the tables A_WPNDEF(WNUM, WDES) and A_WPN(WNUM, dateFrom,
// dateUntil, timeFrom, timeUntil, szDayOfWeek, szType). Each A_WPN row of a pattern is working time:
// on the days dateFrom..dateUntil (only on szDayOfWeek when given: 0 = Sunday … 6, or the English
// day name), from timeFrom to timeUntil ("HH:mm"; an until of 00:00 is the end of the day).
// A pattern with no rows is always working. szType is not read.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;
using ZalriTra.KzTools.Document;

namespace ZalriTra.KzTools.Document
{
    /// <summary>Where AddDuration ends when the working time runs out exactly at a break.</summary>
    public enum WorkPatternAddingMode
    {
        /// <summary>At the start of the next working time (a start date).</summary>
        StartWorkingTimeIfAllBreak,
        /// <summary>At the end of the last working minute (an end date).</summary>
        EndDateOfLastDuration,
    }

    /// <summary>One A_WPN row: working time on some days.</summary>
    public class CalendarItem
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public string TimeFrom { get; set; }
        public string TimeUntil { get; set; }
        /// <summary>The one day of the week the row applies to; null is every day.</summary>
        public DayOfWeek? DayOfWeek { get; set; }
    }

    /// <summary>A work pattern: its number and its rows.</summary>
    public class Calendar
    {
        public Calendar(int id, List<CalendarItem> data)
        {
            Id = id;
            Data = data;
        }

        public int Id { get; }
        public List<CalendarItem> Data { get; }

        /// <summary>The instant at which the given working minutes, counted from start, are used up.</summary>
        public DateTime AddDuration(DateTime start, int minutes, WorkPatternAddingMode mode)
        {
            if (Data.Count == 0) return start.AddMinutes(minutes);
            DateTime lastDay = Data.Max(d => d.DateUntil.Date);
            DateTime at = start;
            double left = minutes;
            for (DateTime day = start.Date; day <= lastDay; day = day.AddDays(1))
            {
                foreach (var span in WorkingTime(day).Where(w => w.Until > at))
                {
                    DateTime from = span.From > at ? span.From : at;
                    double room = (span.Until - from).TotalMinutes;
                    if (left < room || (left == room && mode == WorkPatternAddingMode.EndDateOfLastDuration)) return from.AddMinutes(left);
                    left -= room;
                    at = span.Until;
                }
            }
            // Past the calendar's last day the time runs on the clock.
            return at.AddMinutes(left);
        }

        private readonly Dictionary<DateTime, List<(DateTime From, DateTime Until)>> days = new Dictionary<DateTime, List<(DateTime, DateTime)>>();

        /// <summary>The working spans of the day in order, overlapping rows merged; a pattern with no rows works all day.</summary>
        internal List<(DateTime From, DateTime Until)> WorkingTime(DateTime day)
        {
            if (days.TryGetValue(day, out var spans)) return spans;
            bool[] minutes = new bool[24 * 60];
            if (Data.Count == 0) minutes = Enumerable.Repeat(true, minutes.Length).ToArray();
            foreach (CalendarItem d in Data.Where(d => d.DateFrom.Date <= day && day <= d.DateUntil.Date && (d.DayOfWeek == null || d.DayOfWeek == day.DayOfWeek)))
            {
                for (int m = (int)Time(d.TimeFrom, false).TotalMinutes; m < (int)Time(d.TimeUntil, true).TotalMinutes; m++) minutes[m] = true;
            }
            spans = new List<(DateTime, DateTime)>();
            for (int m = 0; m < minutes.Length; m++)
            {
                if (!minutes[m]) continue;
                int end = m;
                while (end < minutes.Length && minutes[end]) end++;
                spans.Add((day.AddMinutes(m), day.AddMinutes(end)));
                m = end;
            }
            return days[day] = spans;
        }

        private static TimeSpan Time(string text, bool isUntil)
        {
            TimeSpan.TryParse(text, out TimeSpan time);
            return isUntil && time == TimeSpan.Zero ? TimeSpan.FromDays(1) : time;
        }

        internal static DayOfWeek? ParseDayOfWeek(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            if (int.TryParse(text, out int n)) return (DayOfWeek)n;
            return (DayOfWeek)Enum.Parse(typeof(DayOfWeek), text.Trim(), true);
        }
    }
}

namespace Kouteizu.Network
{
    public partial class KZDocument
    {
        private DataTable calendarDefinitions, calendarRows;
        private Dictionary<int, Calendar> calendars;

        /// <summary>The work patterns by number, rebuilt when A_WPNDEF or A_WPN is replaced (a load).</summary>
        public Dictionary<int, Calendar> Calendars
        {
            get
            {
                DataTable defs = KZDataSet.Tables["A_WPNDEF"], rows = KZDataSet.Tables["A_WPN"];
                if (calendars == null || defs != calendarDefinitions || rows != calendarRows)
                {
                    calendarDefinitions = defs;
                    calendarRows = rows;
                    var items = (rows?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>()).ToLookup(r => KZConvert.To<int>(r["WNUM"]), r => new CalendarItem
                    {
                        DateFrom = KZConvert.To<DateTime>(r["dateFrom"]),
                        DateUntil = KZConvert.To<DateTime>(r["dateUntil"]),
                        TimeFrom = Storage.Get<string>(r, "timeFrom"),
                        TimeUntil = Storage.Get<string>(r, "timeUntil"),
                        DayOfWeek = Calendar.ParseDayOfWeek(Storage.Get<string>(r, "szDayOfWeek")),
                    });
                    IEnumerable<int> ids = (defs?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>()).Select(r => KZConvert.To<int>(r["WNUM"]));
                    calendars = ids.Concat(items.Select(g => g.Key)).Distinct().ToDictionary(id => id, id => new Calendar(id, items[id].ToList()));
                }
                return calendars;
            }
        }
    }
}

// Stand-in for the product library's work-pattern calendars: ZalriTra.KzTools.Document.Calendar and
// KZDocument.Calendars, read from the tables A_WPNDEF (WNUM, WDES) and A_WPN (WNUM, dateFrom,
// dateUntil, timeFrom, timeUntil, szDayOfWeek, szType).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;
using ZalriTra.KzTools.Document;

namespace ZalriTra.KzTools.Document
{
    /// <summary>One work pattern: its number and its rows.</summary>
    public partial class Calendar
    {
        public int Id { get; internal set; }
        public string Description { get; internal set; }
        public IEnumerable<CalendarItem> Data { get; internal set; } = new List<CalendarItem>();
    }

    /// <summary>A row of a work pattern: a date range, a time range and (or not) a day of the week.</summary>
    public class CalendarItem
    {
        public DateTime DateFrom { get; internal set; }
        public DateTime DateUntil { get; internal set; }
        public string TimeFrom { get; internal set; }
        public string TimeUntil { get; internal set; }
        /// <summary>Null for every day of the range.</summary>
        public DayOfWeek? DayOfWeek { get; internal set; }
        public string Type { get; internal set; }
    }
}

namespace Kouteizu.Network
{
    public partial class KZDocument
    {
        /// <summary>The work patterns by number: one for each WNUM of A_WPNDEF or A_WPN.</summary>
        public Dictionary<int, Calendar> Calendars
        {
            get
            {
                IEnumerable<DataRow> Rows(string table) =>
                    KZDataSet.Tables.Contains(table) ? KZDataSet.Tables[table].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
                string Cell(DataRow row, string column) =>
                    row.Table.Columns.Contains(column) ? KZConvert.To<string>(row[column]) : null;
                var items = Rows("A_WPN").ToLookup(r => KZConvert.To<int>(r["WNUM"]), r => new CalendarItem
                {
                    DateFrom = KZConvert.To<DateTime>(r["dateFrom"]),
                    DateUntil = KZConvert.To<DateTime>(r["dateUntil"]),
                    TimeFrom = Cell(r, "timeFrom"),
                    TimeUntil = Cell(r, "timeUntil"),
                    DayOfWeek = ParseDayOfWeek(Cell(r, "szDayOfWeek")),
                    Type = Cell(r, "szType"),
                });
                var names = Rows("A_WPNDEF").ToDictionary(r => KZConvert.To<int>(r["WNUM"]), r => Cell(r, "WDES"));
                return names.Keys.Union(items.Select(g => g.Key)).ToDictionary(n => n, n => new Calendar
                {
                    Id = n,
                    Description = names.TryGetValue(n, out string des) ? des : null,
                    Data = items[n].ToList(),
                });
            }
        }

        /// <summary>A day number (0 = Sunday) or an English day name; empty for none.</summary>
        private static DayOfWeek? ParseDayOfWeek(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            if (int.TryParse(text, out int day)) return (DayOfWeek)(day % 7);
            return (DayOfWeek)Enum.Parse(typeof(DayOfWeek), text.Trim(), true);
        }
    }
}

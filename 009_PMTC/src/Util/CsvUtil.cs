/*
 * Writes planned and actual trend curves for each group to CSV, one row per date. The header comes
 * first, then each group's rows. The rows come from Merge, which joins the two PlotValue series on
 * date together with weekly dates from minDate to maxDate. Any value that is missing on a date is
 * carried forward from the previous row.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PMTC.Util {
    class CsvUtil {
        private CsvWriter csvWriter;
        private IList<GroupItem> groupItems;
        private readonly TrendCurve.TrendType trendType;
        private readonly DateTime minDate;
        private readonly DateTime maxDate;

        private CsvUtil(CsvWriter csvWriter, IList<GroupItem> groupItems, TrendCurve.TrendType trendType, DateTime minDate, DateTime maxDate) {
            this.csvWriter = csvWriter;
            this.groupItems = groupItems;
            this.trendType = trendType;
            this.minDate = minDate;
            this.maxDate = maxDate;
        }

        private void WriteCsv() {
            WriteHeader();
            foreach (var g in groupItems) {
                WriteGroupItems(g);
            }
        }

        private void WriteHeader() {
            csvWriter.WriteField(MakeTrendTypeHeader());
            csvWriter.WriteField(Properties.Resources.LANG_CSVHEADER_DATE);
            csvWriter.WriteField(Properties.Resources.LANG_CSVHEADER_PLANP);
            csvWriter.WriteField(Properties.Resources.LANG_CSVHEADER_PLANEV);
            csvWriter.WriteField(Properties.Resources.LANG_CSVHEADER_LATESTP);
            csvWriter.WriteField(Properties.Resources.LANG_CSVHEADER_LATESTEV);
            csvWriter.NextRecord();
        }

        private string MakeTrendTypeHeader() {
            switch (trendType) {
                case TrendCurve.TrendType.ByDays:
                    return Properties.Resources.LANG_TABULATED_DAY;
                case TrendCurve.TrendType.ByWorks:
                    return Properties.Resources.LANG_TABULATED_MANHOUR;
                case TrendCurve.TrendType.ByQuantity:
                    return Properties.Resources.LANG_TABULATED_GUANTITY;
            }
            // Any other trend type gets an empty first header cell.
            return "";
        }

        private void WriteGroupItems(GroupItem g) {
            var name = g.Name;
            foreach (var item in Merge(
                g.GroupSeries.TrendCurve.Planned[trendType],
                g.GroupSeries.TrendCurve.Actual[trendType])) {
                csvWriter.WriteField(name);
                // Dates are written as yyyy/MM/dd, independent of other column formatting.
                csvWriter.WriteField(item.Date.ToString("yyyy/MM/dd"));
                csvWriter.WriteField(item.PlannedValue);
                csvWriter.WriteField(item.PlannedEarnedValue);
                csvWriter.WriteField(item.ActualValue);
                csvWriter.WriteField(item.ActualEarnedValue);
                csvWriter.NextRecord();
            }
        }

        private IEnumerable<MergedPlotValue> Merge(IEnumerable<PlotValue> planned, IEnumerable<PlotValue> actual) {
            // 高速化
            var plannedDict = planned.ToDictionary(x => x.Date, x => x);
            // ToDictionary throws if a series holds the same date twice.
            var actualDict = actual.ToDictionary(x => x.Date, x => x);
            var set = new HashSet<DateTime>();
            set.UnionWith(GenerateDates());
            set.UnionWith(plannedDict.Keys);
            set.UnionWith(actualDict.Keys);
            // Starting row: every value is 0, so dates before a series' first point show 0.
            MergedPlotValue mergedPlotValue = new MergedPlotValue {
                Date = minDate,
                PlannedValue = 0,
                PlannedEarnedValue = 0,
                ActualValue = 0,
                ActualEarnedValue = 0
            };
            foreach(var date in set.OrderBy(x => x)) {
                // MergedPlotValue is a struct, so this is a copy, and fields not overwritten below
                // keep the previous row's values.
                var nextMerged = mergedPlotValue;
                nextMerged.Date = date;
                PlotValue plot;
                if (plannedDict.TryGetValue(date, out plot)) {
                    nextMerged.PlannedValue = plot.Value;
                    // Value goes to the value column and RawValue to the earned-value column.
                    nextMerged.PlannedEarnedValue = plot.RawValue;
                }
                if (actualDict.TryGetValue(date, out plot)) {
                    nextMerged.ActualValue = plot.Value;
                    nextMerged.ActualEarnedValue = plot.RawValue;
                }
                yield return nextMerged;
                mergedPlotValue = nextMerged;
            }
        }

        struct MergedPlotValue {
            public DateTime Date { get; set; }
            public double PlannedValue { get; set; }
            public double PlannedEarnedValue { get; set; }
            public double ActualValue { get; set; }
            public double ActualEarnedValue { get; set; }
        }

        /// <summary>
        /// Yields minDate and then every 7 days while the date stays at or before maxDate; if
        /// minDate is after maxDate, it yields nothing.
        /// </summary>
        private IEnumerable<DateTime> GenerateDates() {
            var d = minDate;
            while (d <= maxDate) {
                yield return d;
                d += TimeSpan.FromDays(7);
            }
        }

        public static void WriteTrendCurve(StreamWriter streamWriter, IList<GroupItem> groupItems, TrendCurve.TrendType trendType, DateTime minDate, DateTime maxDate) {
            // The CsvWriter is disposed once all groups are written.
            using (var csvWriter = new CsvWriter(streamWriter)) {
                new CsvUtil(csvWriter, groupItems, trendType, minDate, maxDate).WriteCsv();
            }
        }
    }
}

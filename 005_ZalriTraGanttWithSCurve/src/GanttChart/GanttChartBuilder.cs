/*
 * Builds an Excel workbook that shows the document's schedule as a Gantt chart over a window of
 * months, with a chart of planned and actual trend values laid over the bars. Prepare must run
 * first: it collects the visible tree nodes, throws when there are none, and counts the progress
 * steps. CreateBarChart then computes the trend curve and writes its values to a Trend sheet. It
 * draws the grid, calendar, group names, milestones, bars, chart and legend on the first sheet.
 * Each node owns two rows starting at BaseRow, and each month owns three columns starting at
 * BaseColumn. Progress is reported after each stage and once per milestone and bar.
 */
using Kouteizu.Network;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalriTra.GanttWithSCurve.Excel;
using ZalriTra.KzdLib;
using ZalriTra.KzdLib.Foundation;
using ZalriTra.KzdLib.KzTools;
using ZalriTra.TrendCurve;
using ZalriTra.TrendCurve.Client;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.GanttWithSCurve.GanttChart {
    public class GanttChartBuilder {
        /// <summary>
        /// Each month spans three columns, and milestone and bar positions split a month across
        /// these columns by day of month.
        /// </summary>
        private readonly int columnsPerMonth = 3;
        private ExcelHelper excel;

        internal GanttChartBuilder(UserSettings userCond, IProgress<int> progress, KZDocument doc, Properties.Settings settings) {
            this.BaseDate = userCond.DateFrom;
            this.Months = userCond.Months;
            this.ToDate = BaseDate.AddMonths(Months);
            this.DateRange = new DateTimeRange(BaseDate, ToDate);
            this.TrendType = userCond.TrendType;
            this.Progress = progress;
            this.Document = doc;
            this.Settings = settings;
        }

        private KZDocument Document { get; }
        private Properties.Settings Settings { get; }
        private DateTime BaseDate { get; }
        private DateTime ToDate { get; }
        private int Months { get; }
        private DateTimeRange DateRange { get; }
        private TrendType TrendType { get; }

        /// <summary>
        /// Rows 1-2 hold the year and month headers, row 3 the milestone markers and row 4 their
        /// vertical labels, and node rows start at BaseRow. BaseColumn and TrendRow stay zero until
        /// PrepareForChart and DrawGroupNames set them.
        /// </summary>
        private int CalendarRow { get; } = 1;
        private int MilestoneRow { get; } = 3;
        private int BaseRow { get; } = 6;
        private int BaseColumn { get; set; }
        private int TrendRow { get; set; }

        private IProgress<int> Progress { get; }

        internal int TotalSteps { get; set; }
        private int progressStep = 0;

        internal void Prepare() {
            // CreateBarChart reads nodes and NodeDepth from this list, so Prepare must be called
            // before it.
            this.nodes = GetNodes(Document, TreeId.Main).ToList();
            if (!nodes.Any()) throw new ApplicationException(Properties.Resources.LANG_MSG_NO_BAR_TIME);

            var milestones = (
                from b in Document.ActivityBars.Where(b => b.IsMilestone())
                where BaseDate <= b.S_ES[0] && b.S_ES[0] < ToDate
                select b
            );

            var bars = (
                from n in nodes
                from b in n.AbstractBars.Cast<ActivityBar>().Where(b => WithinTimeRange(b))
                select b
            );

            // 11 is the number of fixed StepProgress calls in CreateBarChart. DrawMilestone and
            // DrawBar each add one per item and use the same filters as these counts, so the last
            // report equals TotalSteps.
            TotalSteps = 11 + milestones.Count() + bars.Count();
        }

        List<KzTreeNode> nodes;

        private int NodeDepth { get; set; }

        internal void CreateBarChart() {
            // NodeDepth is the deepest level among the listed nodes and fixes how many name
            // columns come before the calendar.
            this.NodeDepth = nodes.Max(n => n.Level);

            var pmtcClient = new PmtcClient(Document);
            var msg = pmtcClient.Compute(BaseDate, Months);
            // Any message other than the shared Empty instance, compared by reference, aborts the
            // build before Excel is started.
            if (!ReferenceEquals(msg, MessageWithLevel.Empty)) throw new Util.PmtcException(msg);
            var trendCurve = pmtcClient.TrendCurve;

            excel = null;
            try {
                excel = new ExcelHelper();
                excel.SetFont(Settings.Font);

                StepProgress();
                excel.SetStatus(false, false);
                StepProgress();

                // The order matters here: PrepareForChart sets BaseColumn, and DrawGroupNames sets
                // TrendRow, which DrawLines, LinkTrendValues and DrawChart all read.
                PrepareForChart();
                WriteOutTrendValues(trendCurve, this.TrendType);
                StepProgress();

                DrawCalendars();
                StepProgress();

                DrawGroupNames(nodes);
                StepProgress();

                DrawLines(nodes.Count);
                StepProgress();

                LinkTrendValues();
                StepProgress();

                var milestones = (
                    from b in Document.ActivityBars.Where(b => b.IsMilestone())
                    where BaseDate <= b.S_ES[0] && b.S_ES[0] < ToDate
                    select b
                );
                DrawMilestones(milestones);
                StepProgress();

                DrawBars(this.nodes);
                StepProgress();

                DrawChart(Settings);
                StepProgress();

                excel.PageSetup();
                StepProgress();
                excel.SetStatus(true, true);
            } catch {
                // On failure the helper is released through ExceptionRelease and then set to null,
                // so the finally block does not also call Release on it.
                if (excel != null) {
                    excel.ExceptionRelease();
                    excel = null;
                }
                throw;
            } finally {
                if (excel != null) {
                    excel.Release();
                }
                GC.Collect();
            }
        }

        private IEnumerable<KzTreeNode> GetNodes(KZDocument doc, TreeId treeId) {
            return doc.GetRootNode(treeId)
                .EnumerateDescendants()
                .Where(n => !n.IsHiddenInBarChart && !n.Parent.IsUnsortedGroupNode);
        }

        // ガント図に必要な列幅を計算し、列幅を設定する
        internal void PrepareForChart() {
            // Column 1 holds the row number and columns 2 to NodeDepth + 1 hold one group level
            // each. BaseColumn - 1 holds the row labels and legend, and the months follow. With
            // NodeDepth 2 and Months 4, BaseColumn is 5 and the timeline covers columns 5 to 16.
            BaseColumn = NodeDepth + 3;
            excel.SetColumnWidth(1, 1, 5);
            excel.SetColumnWidth(2, NodeDepth + 1, 8);
            excel.SetColumnWidth(BaseColumn - 1, BaseColumn - 1, 5);
            excel.SetColumnWidth(BaseColumn, BaseColumn + (Months * columnsPerMonth) - 1, 4);
            float h = excel.GetStandardFont().GetHeight();
            excel.SetRowHeight(h);
        }

        public void DrawCalendars() {
            excel.SetValue(CalendarRow, BaseColumn - 1, Properties.Resources.LANG_MSG_YEAR);
            excel.SetValue(CalendarRow + 1, BaseColumn - 1, Properties.Resources.LANG_MSG_MONTH);
            excel.AlignCenter(CalendarRow, BaseColumn - 1, 2, 1);

            DrawYears(CalendarRow, BaseDate, Months);
            DrawMonths(CalendarRow + 1, BaseDate, Months);
        }

        private void DrawYears(int row, DateTime date, int months) {
            // Month indices are grouped by calendar year so that each year gets one merged cell.
            // Starting in November with Months 4, indices 0-1 and 2-3 form two cells of 6 columns
            // each, at offsets 0 and 6.
            foreach (var g in Enumerable.Range(0, months).GroupBy(i => date.AddMonths(i).Year)) {
                var value = g.Key;
                var start = g.First() * columnsPerMonth;
                var length = g.Count() * columnsPerMonth;
                excel.SetValue(row, BaseColumn + start, $"{value}{Properties.Resources.LANG_MSG_YEAR2}");
                excel.MergeCells(row, BaseColumn + start, 1, length);
                excel.MakeFrame(row, BaseColumn + start, 1, length, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.None);
            }
        }

        private void DrawMonths(int row, DateTime date, int months) {
            foreach (var m in Enumerable.Range(0, months).Select(i => new { Index = i, Month = date.AddMonths(i).Month })) {
                var index = m.Index;
                var month = m.Month;
                var offset = index * columnsPerMonth;
                excel.SetValue(row, BaseColumn + offset, $"{month}{Properties.Resources.LANG_MSG_MONTH2}");
                excel.MergeCells(row, BaseColumn + offset, 1, columnsPerMonth);
                excel.MakeFrame(row, BaseColumn + offset, 1, columnsPerMonth, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.None);
            }
        }

        public void DrawMilestones(IEnumerable<ActivityBar> milestones) {
            int row = MilestoneRow;
            if (milestones.Any()) {
                // Each milestone is drawn while Max evaluates it. The label row is then sized to
                // the tallest vertical label, capped at 409.
                float height = milestones.Max(m => DrawMilestone(row, m));
                excel.SetRowHeight(row + 1, Math.Min(409f, height));
            }
        }

        public float DrawMilestone(int row, ActivityBar milestone) {
            var black = Color.Black;
            var c = Color.Transparent;
            var d = milestone.S_ES[0];
            // The day of the month picks one of the month's three columns: days 1-9 give 0, days
            // 10-19 give 1, and day 20 onward gives 2.
            var offset = GetMonths(BaseDate, d) * columnsPerMonth + Math.Min(d.Day / 10, 2);
            var markerCell = excel.ToRectangle(row, BaseColumn + offset, 1, 1);
            // The marker cell is shrunk by 2 on each side and then squared, so the circle keeps
            // its shape in a cell that is not square.
            markerCell.Inflate(-2f, -2f);
            var ellipse = new OvalShape(excel, ToSquare(markerCell), black, c);
            var label = excel.ToRectangle(row + 1, BaseColumn + offset, 1, 1);
            var text = new VerticalText(excel, label, milestone.S_DES);
            StepProgress();
            return text.GetHeight();
        }

        private RectangleF ToSquare(RectangleF r) {
            // The square takes the shorter side and is centred along the longer one. A 20 by 12
            // rectangle becomes 12 by 12, moved right by 4.
            if (r.Width > r.Height) {
                var dw = r.Width - r.Height;
                return new RectangleF(r.Left + dw * 0.5f, r.Top, r.Height, r.Height);
            } else if (r.Width < r.Height) {
                var dh = r.Height - r.Width;
                return new RectangleF(r.Left, r.Top + dh * 0.5f, r.Width, r.Width);
            } else return r;
        }

        static public int GetMonths(DateTime a, DateTime b) {
            var ay = a.Year;
            var am = a.Month;
            var by = b.Year;
            var bm = b.Month;
            // Borrowing a year leaves the result unchanged: it is the plain calendar-month
            // difference, ignoring days, and it is negative when b is earlier. With a in month 3
            // and b in month 1 of the next year, bm becomes 13 and the result is 10.
            if (bm < am) {
                bm += 12;
                by -= 1;
            }
            return (by - ay) * 12 + (bm - am);
        }

        /// <summary>
        /// This list is static, so every builder shares it. DrawBars passes it to BarColor before
        /// deriving the colours that bar fills index into.
        /// </summary>
        static List<Color> KzdColor = new List<Color>();

        internal void DrawBars(IEnumerable<KzTreeNode> nodes) {
            BarColor.SetDefaultColor(KzdColor);
            var csvTextColors = new List<Color>();
            BarColor.SetTextColor(csvTextColors, KzdColor);
            foreach (var pair in nodes.Select((n, i) => new { Node = n, RowOffset = i })) {
                DrawBars(pair.Node, pair.RowOffset, csvTextColors);
            }
        }

        internal void DrawBars(KzTreeNode node, int rowOffset, List<Color> csvTextColors) {
            // Each node has two rows: the caption goes in the first and the bar in the second.
            int row = BaseRow + rowOffset * 2;
            foreach (var bar in node.AbstractBars.Cast<ActivityBar>().Where(b => WithinTimeRange(b)).OrderBy(b => b.S_ES[0])) {
                DrawBar(row, bar, csvTextColors);
            }
        }

        internal void DrawBar(int row, ActivityBar bar, List<Color> csvTextColors) {
            var black = Color.Black;
            var fillColor = bar.InsideColor(csvTextColors);
            // Start and end are clamped to the window before they are turned into column offsets.
            // A bar whose ends fall in the same half column still gets a width of 0.5.
            float xFrom = GetOffset(Util.DateUtils.Max(bar.S_ES[0], BaseDate));
            float xTo = GetOffset(Util.DateUtils.Min(bar.S_EF[0], ToDate));
            if (xTo == xFrom) xTo = xFrom + 0.5f;
            var barArea = excel.ToRectangle(row + 1, BaseColumn + xFrom, 1, xTo - xFrom);
            var barShape = new RectangleShape(excel, barArea, black, fillColor);
            var captionArea = excel.ToRectangle(row, BaseColumn + xFrom, 1, xTo - xFrom);
            var caption = new HorizontalText(excel, captionArea, bar.S_DES);
            StepProgress();
        }

        private float GetOffset(DateTime d) {
            // The offset is counted in columns from BaseColumn: three per month, plus half a
            // column for each full five days, capped at 2.5. Day 12 of month index 0 gives (11 /
            // 5) * 0.5 = 1. Day 31 would give 3 but is capped to 2.5.
            return GetMonths(BaseDate, d) * columnsPerMonth + Math.Min((d.Day - 1) / 5 * 0.5f, 2.5f);
        }

        internal void DrawGroupNames(ICollection<KzTreeNode> nodes) {
            excel.SetValue(1, 1, "No.");
            excel.MergeCells(1, 1, 2, 1);
            excel.SetValue(1, 2, Properties.Resources.LANG_MSG_ITEM);
            excel.MergeCells(1, 2, 2, BaseColumn - 3);
            // lastNodes holds, for each level, the group whose name was last written. A group's
            // name therefore appears only on the first row of a run of its descendants.
            var lastNodes = new KzTreeNode[NodeDepth + 1];
            foreach (var pair in nodes.Select((n, i) => Tuple.Create(n, i))) {
                DrawGroupNames(pair.Item1, pair.Item2, lastNodes);
            }
            // TrendRow is the first row after the node rows; with 5 nodes it is 16.
            excel.AlignCenter(BaseRow, 1, (nodes.Count * 2), 1);
            TrendRow = BaseRow + (nodes.Count * 2);
        }

        internal void DrawGroupNames(KzTreeNode node, int rowOffset, KzTreeNode[] lastNodes) {
            int row = BaseRow + rowOffset * 2;
            // Only levels above 0 are written, so the root never appears. A group at level k goes
            // in column k + 1.
            foreach (var n in node.EnumerateSelfAndAncesters().Where(n => n.IsGroupNode && n.Level > 0)) {
                var level = n.Level;
                if (!ReferenceEquals(lastNodes[level], n)) {
                    excel.SetValue(row, level + 1, n.S_DES);
                    lastNodes[level] = n;
                }
            }
            // Column 1 gets a running number that starts at 1.
            excel.SetValue(row, 1, 1 + rowOffset);
        }

        internal void DrawLines(int count) {
            excel.MakeFrame(1, 1, 2, 1, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.None);
            excel.MakeFrame(1, 2, 2, BaseColumn - 3, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.None);
            excel.MakeFrame(1, BaseColumn - 1, 2, 1, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.Thin);
            for (var m = 0; m < Months; m++) {
                var offset = BaseColumn + (m * columnsPerMonth);
                // Each month gets one frame from row 3 down through the node rows and a separate
                // frame over the two trend rows.
                excel.MakeFrame(3, offset, TrendRow - 2, columnsPerMonth, ExcelBorder.Thin, ExcelBorder.HairLine, ExcelBorder.None);
                excel.MakeFrame(TrendRow, offset, 2, columnsPerMonth, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.Thin);
            }

            var cr = BaseColumn + Months * columnsPerMonth - 1;
            excel.DrawHorizontalLine(BaseRow, 1, cr, ExcelBorder.Thin);
            // A thin line sits at the top of the node rows and hairlines separate the node pairs.
            // Thin lines run above, between and below the two trend rows.
            for (var r = BaseRow + 2; r < TrendRow; r += 2) {
                excel.DrawHorizontalLine(r, 1, cr, ExcelBorder.HairLine);
            }
            for (var t = 0; t < 3; t++) {
                excel.DrawHorizontalLine(TrendRow + t, 1, cr, ExcelBorder.Thin);
            }

            var rr = TrendRow + 1;
            excel.DrawVerticalLine(1, rr, 1, ExcelBorder.Thin);
            excel.DrawVerticalLine(1, rr - 2, 2, ExcelBorder.Thin);
            excel.DrawVerticalLine(1, rr - 2, BaseColumn - 1, ExcelBorder.Thin);

            excel.MakeFrame(TrendRow, 1, 2, BaseColumn - 1, ExcelBorder.Thin, ExcelBorder.None, ExcelBorder.Thin);
        }

        internal void WriteOutTrendValues(TrendCurve.TrendCurve trendCurve, TrendType trendType) {
            // Any trend type other than ByQuantity or ByWorks falls back to the by-days series.
            var plannedTrends = trendType == TrendType.ByQuantity
                ? trendCurve.PlannedByQuantity
                : trendType == TrendType.ByWorks
                    ? trendCurve.PlannedByWorks
                    : trendCurve.PlannedByDays;
            var actualTrends = trendType == TrendType.ByQuantity
                ? trendCurve.ActualByQuantity
                : trendType == TrendType.ByWorks
                    ? trendCurve.ActualByWorks
                    : trendCurve.ActualByDays;

            var r = 1;
            var c = 2;
            excel.AddSheet("Trend");

            excel.SetValue(r, c - 1, Properties.Resources.LANG_MSG_SC_EV);
            excel.SetValue(r + 1, c - 1, Properties.Resources.LANG_MSG_AC_EV);
            // Values are stored as percentages starting at column 2, at most Months + 1 per row.
            // Column 1 holds the series names, and DrawChart's source range includes them.
            foreach (var pair in plannedTrends.Select((v, i) => Tuple.Create(v.Value * 100, c + i)).Take(Months + 1)) {
                excel.SetValue(r, pair.Item2, pair.Item1);
            }
            foreach (var pair in actualTrends.Select((v, i) => Tuple.Create(v.Value * 100, c + i)).Take(Months + 1)) {
                excel.SetValue(r + 1, pair.Item2, pair.Item1);
            }

            excel.SelectSheet(1);
        }

        internal void LinkTrendValues() {
            var trendColumn = 2;
            // The formulas use R1C1 relative form. The row offset always points back to row 1 of
            // Trend, and the column offset resolves to absolute column 3 + m. Month 0 therefore
            // shows Trend column 3, the value after the start point in column 2. The same formula
            // placed in TrendRow + 1 reads row 2.
            var r = 1 - TrendRow;
            for (var m = 0; m < Months; m++) {
                var cc = BaseColumn + m * columnsPerMonth;
                string reference = $"Trend!R[{r}]C[{1 + trendColumn + m - cc}]";
                // Blank sources show as empty text. Other values are divided by 100 again, so the
                // 0% format shows the stored percentage.
                var formula = $"=IF(ISBLANK({reference}),\"\",{reference}*0.01)";
                excel.SetFormula(TrendRow, cc, formula);
                excel.SetFormula(TrendRow + 1, cc, formula);
                excel.MergeCells(TrendRow, cc, 1, columnsPerMonth);
                excel.MergeCells(TrendRow + 1, cc, 1, columnsPerMonth);
            }
            excel.SetNumberFormat(TrendRow, BaseColumn, 2, Months * columnsPerMonth, "0%");
        }

        internal void DrawChart(Properties.Settings settings) {
            // The chart covers the node rows and all month columns, so the curves lie over the
            // bars.
            var a = excel.ToRectangle(BaseRow, BaseColumn, TrendRow - BaseRow, Months * columnsPerMonth);
            var chartObject = new ChartShape(excel, a.Left, a.Top, a.Width, a.Height);
            // The source range spans rows 1-2 and columns 1 to Months + 2, which is the series
            // names plus Months + 1 values. Series 1 is planned and series 2 is actual.
            chartObject.SetSourceData("Trend", 1, 1, 2, Months + 2);
            chartObject.SetSeriesLineAttribute(1, settings.PlannedLineColor, settings.PlannedLineStyle, settings.PlannedLineWidth);
            chartObject.SetSeriesLineAttribute(2, settings.ActualLineColor, settings.ActualLineStyle, settings.ActualLineWidth);
            DrawChartLegend(settings);
        }

        void DrawChartLegend(Properties.Settings settings) {
            DrawChartLegend(TrendRow, Properties.Resources.LANG_MSG_SC_EV, settings.PlannedLineColor, settings.PlannedLineStyle, settings.PlannedLineWidth);
            DrawChartLegend(TrendRow + 1, Properties.Resources.LANG_MSG_AC_EV, settings.ActualLineColor, settings.ActualLineStyle, settings.ActualLineWidth);
        }

        private void DrawChartLegend(int row, string label, Color color, System.Drawing.Drawing2D.DashStyle dashStyle, float weight) {
            var legendArea = excel.ToRectangle(row, 1, 1, BaseColumn - 1);
            // The sample line runs at mid height from 20% to 50% of the label area's width.
            var x1 = legendArea.Left + legendArea.Width * 0.20f;
            var x2 = x1 + legendArea.Width * 0.30f;
            var y = legendArea.Top + legendArea.Height * 0.50f;
            var legendLine = new ConnectorShape(excel, x1, y, x2, y);
            legendLine.SetLineAttribute(color, dashStyle, weight);
            // Shrinking by 35% on each side and then shifting right by 35% leaves the text in the
            // right 30% of the area, from 70% to 100% of its width.
            var legendTextArea = RectangleF.Inflate(legendArea, -legendArea.Width * 0.35f, 0f);
            legendTextArea.Offset(legendArea.Width * 0.35f, 0f);
            var legendText = new HorizontalText(excel, legendTextArea, label);
        }

        private bool WithinTimeRange(ActivityBar bar) {
            // A bar counts only if its first start-finish pair lies fully inside the window. A
            // second pair with zero ticks is treated as absent; otherwise it must fit too.
            if (BaseDate <= bar.GetES(0) && bar.GetEF(0) <= ToDate) {
                var v = bar.GetES(1);
                if (v.Ticks == 0 || (BaseDate <= v && bar.GetEF(1) <= ToDate)) {
                    return true;
                }
            }
            return false;
        }

        private void StepProgress() {
            // The pre-increment makes the reports run from 1 up to TotalSteps.
            Progress.Report(++progressStep);
        }
    }

    static class BarExtension {

        public static Color InsideColor(this ActivityBar bar, List<Color> csvTextColors) {
            // S_CCOL[0] indexes the colour list, and an index at or past the end of the list falls
            // back to the first colour.
            if (bar.S_CCOL[0] >= csvTextColors.Count()) {
                return csvTextColors[0];
            } else {
                return csvTextColors[bar.S_CCOL[0]];
            }
        }
    }

}

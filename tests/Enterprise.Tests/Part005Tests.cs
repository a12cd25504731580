/*
 * Tests the window that writes a Gantt chart with an S-curve to a workbook. Create loads the fixed
 * document into a KZDocument, points an environment variable at an empty output folder, sets four
 * months from January 2026 plus the test's own choices on GanttForm, calls OnCreate while
 * answering message boxes, and returns the text of Book1.txt from that folder. Cells cuts one
 * sheet's section out of that text and maps each cell address to its value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Xunit;
using ZalriTra.GanttWithSCurve;
using ZalriTra.GanttWithSCurve.Properties;
using ZalriTra.TrendCurve.Client;

namespace Enterprise.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, and the process-wide environment
    /// variable set in Create relies on that.
    /// </summary>
    [Collection("Excel stand-in")]
    public class Part005Tests
    {
        /// <summary>Today 15 Feb 2026, an always-working calendar. Group Design: Basic design (Jan-Feb,
        /// half done, blue), Detail design (March, colour 30: none such), Late work (ends after the
        /// period), a hidden row; group Unsorted (the unsorted group) with one bar; milestone Review.</summary>
        private static TransportFolder Document()
        {
            // A_WPN has only its header, so no working pattern limits time; A5 on N2 and A4 on N3
            // are the bars expected left out.
            return new TransportFolder()
                .Table("A_ODOC", "TIME_NOW,UNIT_DU,UNIT_RES", "2026/02/15,1440,480")
                .Table("A_WPNDEF", "WNUM,WDES", "0,Standard")
                .Table("A_WPN", "WNUM,dateFrom,dateUntil,timeFrom,timeUntil,szDayOfWeek,szType")
                .Table("A_ACT", "S_STORED_OBJID,S_DES,S_ES,S_EF,S_ES2,S_EF2,S_DU,S_PC,S_QTY,S_CCOL",
                    "A1,Basic design,2026/01/01,2026/03/01,2026/01/01,2026/03/01,84960,50,100,3",
                    "A2,Detail design,2026/03/01,2026/04/01,2026/03/01,2026/04/01,44640,0,100,30",
                    "A4,Unsorted work,2026/01/10,2026/01/20,,,14400,0,0,1",
                    "A5,Late work,2026/04/20,2026/05/20,,,43200,0,0,1",
                    "M1,Review,2026/02/20,2026/02/20,2026/02/20,2026/02/20,0,0,0,0")
                .Table("A_RES", "S_STORED_OBJID,S_OWNER_OBJID,S_QTY,S_PROTYPE", "R1,A1,1,0", "R2,A2,60,1")
                .Table("A_NODE1", "S_STORED_NODEID,S_DES,S_GROUP,S_STATUS,S_UNSORTED",
                    "R,,1,0,0", "G1,Design,1,0,0", "N1,Basic,0,0,0", "N2,Detail,0,0,0", "H,Hidden,0,512,0", "U,Unsorted,1,0,1", "N3,Later,0,0,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G1,R", "N1,G1", "N2,G1", "H,G1", "U,R", "N3,U")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N2", "A5,N2", "A4,N3");
        }

        /// <summary>Opens the window on the document, sets four months from January 2026 and the
        /// choices, and presses OK; returns the workbook Excel shows (null if none) and the messages.</summary>
        private static string Create(Action<GanttForm> choose, out List<string> messages)
        {
            using (var folder = Document())
            using (var output = new TransportFolder())
            {
                // Set before OnCreate and never reset, so each call sends its output to its own
                // fresh folder.
                Environment.SetEnvironmentVariable("EXCEL_STANDIN_OUTPUT", output.Path);
                var doc = new KZDocument();
                new KZCommand(doc).LoadDocument(folder.Path, false);
                using (var form = new GanttForm(doc, new Settings()))
                {
                    form.DateFrom.Value = new DateTime(2026, 1, 1);
                    form.Months.Value = 4;
                    choose(form);
                    // OnCreate is called directly with a null sender.
                    messages = MessageBoxes.Answer(() => form.OnCreate(null, EventArgs.Empty));
                }
                string book = Path.Combine(output.Path, "Book1.txt");
                // A missing file means no workbook was written.
                return File.Exists(book) ? File.ReadAllText(book) : null;
            }
        }

        /// <summary>
        /// Overload for tests that ignore the messages.
        /// </summary>
        private static string Create(Action<GanttForm> choose)
        {
            return Create(choose, out List<string> messages);
        }

        /// <summary>The cell values of one sheet of the written workbook, by address.</summary>
        private static Dictionary<string, string> Cells(string book, string sheet)
        {
            // The trailing space keeps a sheet name from matching a longer one; a missing sheet
            // makes IndexOf return -1 and Substring throw.
            string part = book.Substring(book.IndexOf("Sheet " + sheet + " "));
            part = part.Substring(0, part.IndexOf("Formats:"));
            // Matches lines of two spaces, an address, an equals sign and a value; TrimEnd drops
            // the carriage return of CRLF text, and a repeated address makes ToDictionary throw.
            return Regex.Matches(part, @"^  ([A-Z]+[0-9]+) = (.*)$", RegexOptions.Multiline).Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.TrimEnd('\r'));
        }

        [Fact]
        public void GanttSheetHasMonthsGroupNamesBarsMilestoneTrendRowsAndChart()
        {
            string book = Create(form => { });
            var gantt = Cells(book, "Gantt");
            // E1 holds the year, and each month takes three columns starting at E.
            Assert.Equal(new[] { "2026", "1", "2", "3", "4" }, new[] { "E1", "E2", "H2", "K2", "N2" }.Select(a => gantt[a]));
            Assert.Equal("Design", gantt["B6"]);
            // The first rectangle is Basic design, colour 3, drawn blue.
            Assert.Contains("fill #0000FF", book.Split('\n').First(l => l.Contains("Rectangle")));
            Assert.Contains("text \"Basic design\"", book);
            Assert.Matches("Oval [0-9]+: .*\n.*text \"Review\" msoTextOrientationUpward", book);
            // Trend rows after the 4 rows of 2: Plan and Actual of each month, as percentages.
            Assert.Equal("=IF(ISBLANK(Trend!R[-13]C[-2]),\"\",Trend!R[-13]C[-2]*0.01)", gantt["E14"]);
            // In relative R1C1, R[-13]C[-2] from E14 is Trend!C1, and R[-13]C[-8] from N15 is
            // Trend!F2, past the three Actual values, so ISBLANK gives an empty string; the factor
            // 0.01 turns percentages into fractions for the 0% format.
            Assert.Equal("=IF(ISBLANK(Trend!R[-13]C[-8]),\"\",Trend!R[-13]C[-8]*0.01)", gantt["N15"]);
            Assert.Contains("  E14:P15: 0%", book);
            // The chart reads both labelled rows: the label column plus five points.
            Assert.Matches("Chart [0-9]+: xlLineMarkers, style 332, source Trend!A1:F2", book);
        }

        [Fact]
        public void TrendSheetHoldsPlannedAndActualPercentagesOfTheChosenKind()
        {
            var expected = new Dictionary<TrendType, double[][]>
            {
                { TrendType.ByDays, new[] { new[] { 0, 3100 / 90.0, 5900 / 90.0, 100, 100 }, new[] { 0, 2950 / 90.0, 2950 / 90.0 } } },
                // Basic design: 59 days at level 1 per 480 minutes = 177, half done; Detail design: a total of 60.
                { TrendType.ByWorks, new[] { new[] { 0, 9300 / 237.0, 17700 / 237.0, 100, 100 }, new[] { 0, 8850 / 237.0, 8850 / 237.0 } } },
                { TrendType.ByQuantity, new[] { new[] { 0, 3100 / 59.0 / 2, 50, 100, 100 }, new[] { 0, 25.0, 25 } } },
            };
            foreach (var kind in expected)
            {
                // Each kind of trend is chosen in the window and gets a workbook of its own.
                var trend = Cells(Create(form => form.Trend.SelectedItem = kind.Key), "Trend");
                Assert.Equal(new[] { "Plan", "Actual" }, new[] { trend["A1"], trend["A2"] });
                for (int row = 0; row < 2; row++)
                {
                    // Takes the row's cells other than its label by their row digit; with two rows
                    // no other address ends in it.
                    var values = trend.Where(c => c.Key != "A" + (row + 1) && c.Key.EndsWith((row + 1).ToString()))
                        .Select(c => double.Parse(c.Value, CultureInfo.InvariantCulture));
                    // These are the trend-curve fractions times 100, with Actual stopping after
                    // three points.
                    Assert.Equal(kind.Value[row], values, new Near());
                }
            }
        }

        [Fact]
        public void LineColourStyleAndWidthChosenInTheWindowReachTheChartAndItsLegend()
        {
            string book = Create(form =>
            {
                // Color.Green is #008000; the actual colour is left at its default, which is
                // expected red.
                form.PlannedColor.BackColor = Color.Green;
                form.PlannedStyle.LineStyle = DashStyle.Dash;
                form.PlannedWidth.LineWidth = 3f;
                form.ActualStyle.LineStyle = DashStyle.Dot;
                form.ActualWidth.LineWidth = 0.75f;
            });
            // Dash maps to msoLineDash and Dot to msoLineRoundDot, with widths written in points.
            Assert.Matches("series \"Plan\" \\[.*\\] line #008000 3pt msoLineDash\\b", book);
            Assert.Matches("series \"Actual\" \\[.*\\] line #FF0000 0.75pt msoLineRoundDot", book);
            // The legend's connector line carries the planned line's settings too.
            Assert.Matches("Straight Connector [0-9]+: .* line #008000 3pt msoLineDash;", book);
        }

        [Fact]
        public void APeriodWithoutBarsEndsWithTheNoBarMessageAndNoWorkbook()
        {
            // No bar lies in 2027: one message titled with the window caption, and no workbook.
            string book = Create(form => form.DateFrom.Value = new DateTime(2027, 1, 1), out List<string> messages);
            Assert.Null(book);
            Assert.Equal(new[] { "Gantt chart with S-curve: " + Resources.LANG_MSG_NO_BAR_TIME }, messages);
        }

        [Fact]
        public void HiddenRowsAndRowsInTheUnsortedGroupGetNoRowBarsOutsideThePeriodNoShape()
        {
            string book = Create(form => { });
            var gantt = Cells(book, "Gantt");
            // Design, Basic, Detail, and the unsorted group itself; not Hidden, not Later under it.
            Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { "A6", "A8", "A10", "A12" }.Select(a => gantt[a]));
            // Row numbers go down every other row from 6; none reaches 14 because Hidden and Later
            // are skipped.
            Assert.False(gantt.ContainsKey("A14"));
            // Late work ends after the period and Unsorted work sits under the unsorted group, so
            // neither is drawn.
            Assert.DoesNotContain("Late work", book);
            Assert.DoesNotContain("Unsorted work", book);
            // A colour number past the palette draws in its first colour.
            Assert.Contains("fill #000000", book.Split('\n').Where(l => l.Contains("Rectangle")).ElementAt(1));
        }

        /// <summary>
        /// Looser than the trend-curve tests' tolerance because these values are parsed back from
        /// text.
        /// </summary>
        private sealed class Near : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
            public int GetHashCode(double d) { return 0; }
        }
    }
}

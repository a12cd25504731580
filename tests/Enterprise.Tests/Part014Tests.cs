/*
 * Tests the bar-chart export end to end. A schedule is built as a folder of tables, zipped into a
 * .kzd, opened in EBView and created with Create. The test then searches the text of the workbook,
 * which is written as Book1.txt in the folder named by EXCEL_STANDIN_OUTPUT, for cell values,
 * fills, shapes and page setup. Other tests call CExcelBarchart.CreateBarchart on a directly
 * loaded KZDocument to check its error messages, drive OptionDialog through reflection to change
 * Settings.Default, and feed BarCreator.FindSplitPoint a small hand-made condition. The
 * environment variable and Settings.Default are process-wide, so these tests share one collection
 * and the options test reloads the settings afterwards.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using KZCalendar;
using Xunit;
using ZalriTra.ExcelBarChart;
using ZalriTra.ExcelBarChart.Properties;

namespace Enterprise.Tests
{
    /// <summary>014 draws on the Excel stand-in, which writes the workbook it shows as Book1.txt into
    /// the Excel stand-in's output folder (EXCEL_STANDIN_OUTPUT): tests that use it share one collection.</summary>
    [Collection("Excel stand-in")]
    public class Part014Tests
    {
        /// <summary>March 2026, weekdays 08:00-17:00, Friday 20th a holiday. Phase 1: Design (half
        /// done), Build; a hidden row; Phase 2: Test; the milestone Review on Friday 13th.</summary>
        private static TransportFolder Schedule()
        {
            // Weekday 5 gets two ranges that leave a one-day gap, which is the Friday holiday;
            // weekdays 1 to 4 run the whole year. Design alone has S_ES2/S_EF2 and 50 percent
            // progress. M1 starts and ends at the same moment, with its own node and tree tables.
            // Node H carries status 512, which is the hidden row, and S_GROUP 1 marks the phase
            // rows G1 and G2.
            return new TransportFolder()
                .Table("A_ODOC", "ACTIVE_VIEW,BGCAL", "1,1")
                .Table("A_WPNDEF", "WNUM,WDES", "1,Weekdays")
                .Table("A_WPN", new[] { "WNUM,dateFrom,dateUntil,timeFrom,timeUntil,szDayOfWeek,szType",
                        "1,2026/01/01,2026/03/19,08:00,17:00,5,", "1,2026/03/21,2026/12/31,08:00,17:00,5," }
                    .Concat(Enumerable.Range(1, 4).Select(d => "1,2026/01/01,2026/12/31,08:00,17:00," + d + ",")).ToArray())
                .Table("A_ACT", "S_STORED_OBJID,S_DES,S_ES,S_EF,S_ES2,S_EF2,S_PC,S_WPN,S_CSYM,S_LSYM,S_RSYM",
                    "A1,Design,2026/03/02 08:00,2026/03/13 17:00,2026/03/02 08:00,2026/03/11 17:00,50,1,1,1,1",
                    "A2,Build,2026/03/16 08:00,2026/03/27 17:00,,,0,1,1,1,1",
                    "A3,Test,2026/03/30 08:00,2026/04/10 17:00,,,0,1,1,1,1",
                    "A4,Hidden,2026/03/02 08:00,2026/03/06 17:00,,,0,1,1,1,1",
                    "M1,Review,2026/03/13 17:00,2026/03/13 17:00,,,0,1,0,0,1")
                .Table("A_NODE1", "S_STORED_NODEID,S_DES,S_GROUP,S_STATUS",
                    "R,,1,0", "G1,Phase 1,1,0", "N1,Design,0,0", "N2,Build,0,0", "H,Hidden,0,512", "G2,Phase 2,1,0", "N3,Test,0,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G1,R", "N1,G1", "N2,G1", "H,G1", "G2,R", "N3,G2")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N2", "A4,H", "A3,N3")
                .Table("A_NODEMS", "S_STORED_NODEID", "RM", "M")
                .Table("A_TREEMS", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "RM,", "M,RM")
                .Table("A_RELMS", "S_STORED_OBJID,S_STORED_NODEID", "M1,M");
        }

        /// <summary>Runs the main window's Create on the schedule as a .kzd (progress date 18 March);
        /// returns the workbook Excel shows, or null when it shows none.</summary>
        private static string Chart(int unit, DateTime from, DateTime to, bool milestones = true, bool flat = false)
        {
            // With flat, a second A_TREE1 table hangs every node directly from R, so the tree has
            // no G1 or G2 group rows.
            using (var doc = flat ? Schedule().Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "N1,R", "N2,R", "H,R", "N3,R") : Schedule())
            using (var output = new TransportFolder())
            using (var view = new EBView())
            {
                string kzd = Path.Combine(output.Path, "plan.kzd");
                // The .kzd is written inside the output folder, so the tests that check for an
                // empty folder do not use this helper.
                ZipFile.CreateFromDirectory(doc.Path, kzd);
                // This must be set before the document is opened and the chart created, because
                // the workbook text is written to this folder; the variable is process-wide.
                Environment.SetEnvironmentVariable("EXCEL_STANDIN_OUTPUT", output.Path);
                view.OpenDocument(kzd);
                view.StartDate.Value = from;
                view.EndDate.Value = to;
                // Index 0 gives day columns, 1 gives weeks and 2 gives months, as the tests below
                // rely on.
                view.UnitCombo.SelectedIndex = unit;
                view.ProgressDate.Checked = true;
                view.ProgressDate.Value = new DateTime(2026, 3, 18);
                // The milestone check box is a private field, so it is reached by reflection.
                Field<System.Windows.Forms.CheckBox>(view, "MilestoneCheck").Checked = milestones;
                view.CreateButton_Click(null, EventArgs.Empty);
                string book = Path.Combine(output.Path, "Book1.txt");
                // A missing Book1.txt means no workbook was shown, and the helper returns null.
                return File.Exists(book) ? File.ReadAllText(book) : null;
            }
        }

        private static double Number(string text, string pattern)
        {
            // Parses the first capture group with the invariant culture; if the pattern does not
            // match, the group is empty and double.Parse throws.
            return double.Parse(Regex.Match(text, pattern).Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void DayChartHasHeaderHolidaysGroupNamesBarsAndMilestone()
        {
            // Day n of March lands in column 4+n: the 7th is column 11, K; the 20th is 24, X; and
            // 1 April, day 32, is 36, AJ.
            string book = Chart(0, new DateTime(2026, 3, 1), new DateTime(2026, 4, 15));

            Assert.Contains("E1 = 2026Year", book);
            Assert.Contains("E2 = March", book);
            Assert.Contains("AJ2 = April", book);
            Assert.Contains("E3 = 1", book);
            Assert.Contains("E4 = Sun", book);
            Assert.Contains("K3:K12: fill ColorIndex 38", book);      // Saturday 7th
            Assert.Contains("X3:X12: fill ColorIndex 38", book);      // the holiday, Friday 20th
            Assert.DoesNotContain("W3:W12: fill", book);             // Thursday 19th works
            // Rows 5 and 6 hold the milestone area. Design, Build and Test then take the pairs
            // 7-8, 9-10 and 11-12, which is why the fills run from row 3 to row 12.
            Assert.Contains("B7 = Phase 1", book);                   // beside Design, in the 1st pair of bar rows
            Assert.Contains("B11 = Phase 2", book);                  // beside Test: the hidden row takes none
            Assert.DoesNotContain("Hidden", book);
            Assert.Matches(@"Oval \d+: left [\d.]+ top 61.5 width 12 height 12; fill #000000", book);  // done milestone
            // Build: done up to the day after the progress date (2d16h of 14.25pt days), then
            // Thursday, the dashed holiday line over Friday to Sunday, and the rest.
            Assert.Equal(38, Number(book, @"Rectangle \d+: left [\d.]+ top [\d.]+ width ([\d.]+) height 12; fill #000000; line #000000 0.75pt msoLineSolid; xlMove\r?\n    Group"));
            // The dashed line spans Friday to Sunday, 3 days of 14.25pt, compared to 2 decimal
            // places.
            Assert.Equal(3 * 14.25, -Number(book, @"from \(([\d.]+),") + Number(book, @"from \([\d.]+, [\d.]+\) to \(([\d.]+),"), 2);
            Assert.Contains("line #808080 0.25pt msoLineDash", book);
            Assert.Contains("Page setup: xlLandscape xlPaperA3", book);
        }

        [Fact]
        public void ChartWithoutMilestonesDrawsNoMilestoneArea()
        {
            // Passing false for milestones drops the milestone rows, so the first bar pair moves
            // up from rows 7-8 to rows 5-6.
            string book = Chart(0, new DateTime(2026, 3, 1), new DateTime(2026, 4, 15), false);
            Assert.Contains("B5 = Phase 1", book);                   // bar rows follow the calendar rows
            Assert.DoesNotContain("Oval", book);                     // the milestone Review is not drawn
            Assert.Contains("  4: 15pt", book);                      // row 4 keeps its height
        }

        [Fact]
        public void RowsDirectlyUnderTheRootKeepColumnAAsWideAsCounted()
        {
            // With every row directly under the root, no group names are placed, but column A is
            // still reported at width 5.
            string book = Chart(0, new DateTime(2026, 3, 1), new DateTime(2026, 4, 15), true, true);
            Assert.Contains("  A: 5 (", book);
        }

        [Fact]
        public void WeekAndMonthChartsHaveTheirHeaderRows()
        {
            string weeks = Chart(1, new DateTime(2026, 3, 4), new DateTime(2026, 4, 15));
            Assert.Contains("E3 = 1", weeks);                        // weeks start on Sunday 1st, 8th, …
            Assert.Contains("F3 = 8", weeks);
            Assert.Contains("K3 = 12", weeks);
            Assert.Contains("Merged: E2:I2 J2:K2 E1:K1", weeks);      // March takes the five weeks to 4 April
            Assert.Contains("line #0000FF 0.25pt", weeks);           // month boundary
            Assert.Contains("B6 = Phase 1", weeks);

            // The month scale has one column each for March and April; G stays empty because the
            // period ends in April.
            string months = Chart(2, new DateTime(2026, 3, 4), new DateTime(2026, 4, 15));
            Assert.Contains("E2 = March", months);
            Assert.Contains("F2 = April", months);
            Assert.Contains("D2 = Month", months);
            Assert.DoesNotContain("G2 =", months);
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for a wrong name, so this throws NullReferenceException; a
            // field of another type throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void HelpWithoutItsFileBesideTheProgramSaysSo()
        {
            using (var view = new EBView())
            {
                // HelpButton_Click is private. Its message box is captured by MessageBoxes.Answer,
                // which must yield exactly the error caption joined to the no-help text.
                MethodInfo help = typeof(EBView).GetMethod("HelpButton_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(new[] { Resources.LANG_MSG_ERR + ": " + Resources.LANG_MSG_NO_HELP },
                    MessageBoxes.Answer(() => help.Invoke(view, new object[] { null, EventArgs.Empty })));
            }
        }

        /// <summary>
        /// The dialog is bound to Settings.Default, so invoking its private OK handler after
        /// setting the controls changes the settings that later EBView and chart runs read.
        /// </summary>
        private static void Options(int layout, int dayWidth, int outDays, Color barInside, Font barFont)
        {
            using (var dialog = new OptionDialog(Settings.Default))
            {
                Field<System.Windows.Forms.ComboBox>(dialog, "ComboBarLayout").SelectedIndex = layout;
                Field<System.Windows.Forms.NumericUpDown>(dialog, "TextOneDayWidth").Value = dayWidth;
                Field<System.Windows.Forms.NumericUpDown>(dialog, "NumberOutDates").Value = outDays;
                Field<ZalriTra.ExcelBarChart.Controls.ColorButton>(dialog, "buttonActivityInsideColor").Color = barInside;
                dialog.SelectedFont1 = barFont;
                typeof(OptionDialog).GetMethod("OnClickOKButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
            }
        }

        [Fact]
        public void OptionsChangeLayoutWidthColourFontAndDays()
        {
            try
            {
                // Layout 2 with a 4-wide day column, 30 days shown by default, a yellow bar inside
                // colour and a 12pt serif font.
                Options(2, 4, 30, Color.Yellow, new Font(FontFamily.GenericSerif, 12f));
                using (var view = new EBView())
                {
                    // A default span of 30 days counts both ends, so the end date is the start
                    // date plus 29 days.
                    Assert.Equal(view.StartDate.Value.Date.AddDays(29), view.EndDate.Value.Date);
                }
                string book = Chart(0, new DateTime(2026, 3, 1), new DateTime(2026, 4, 15));
                Assert.Contains("E: 4 (24.75pt)", book);
                // In layout 2, each bar pair is labelled Plan and Actual in column D, and the plan
                // row draws Design from S_ES2 to S_EF2 in the inside colour.
                Assert.Contains("D7 = Plan", book);
                Assert.Contains("D8 = Actual", book);
                Assert.Contains("fill #FFFF00", book);                // the plan bar of Design (S_ES2..S_EF2)
                Assert.Matches(@"text ""Design"" msoTextOrientationHorizontal .* 12pt", book);

                // Layout 0 draws each bar as an oval at both ends joined by a line: Design, Build
                // and Test give 6 ovals, and the milestone makes 7, while Hidden draws none.
                Options(0, 2, 30, Color.White, new Font(FontFamily.GenericSerif, 12f));
                book = Chart(0, new DateTime(2026, 3, 1), new DateTime(2026, 4, 15));
                Assert.Equal(7, Regex.Matches(book, @"Oval \d+: left [\d.]+ top [\d.]+ width 12 height 12").Count);  // both ends of 3 bars, and the milestone
                Assert.Contains("line #000000 2.25pt msoLineSolid", book);  // the work line between them
            }
            finally
            {
                // This is in finally so that Settings.Default is reread even when an assertion
                // fails, before any other test uses it.
                Settings.Default.Reload();
            }
        }

        private static KZDocument Load(TransportFolder folder)
        {
            // Loads the unzipped table folder directly through KZCommand, without a .kzd or
            // EBView.
            var doc = new KZDocument();
            new KZCommand(doc).LoadDocument(folder.Path);
            return doc;
        }

        [Fact]
        public void PeriodWithoutBarsEndsWithItsMessageAndNoWorkbook()
        {
            using (var doc = Schedule())
            using (var output = new TransportFolder())
            {
                Environment.SetEnvironmentVariable("EXCEL_STANDIN_OUTPUT", output.Path);
                // No activity falls in that January, and howManyDays is 31 because the span counts
                // both ends.
                var cond = new UserCondition { dateFrom = new DateTime(2027, 1, 1), dateTo = new DateTime(2027, 1, 31), howManyDays = 31 };
                var e = Assert.Throws<ApplicationException>(() => new CExcelBarchart().CreateBarchart(Load(doc), cond, null));
                Assert.Equal(Resources.LANG_MSG_NOBAR_TIME, e.Message);
                // An empty output folder shows that no workbook was written before the exception.
                Assert.Empty(Directory.GetFiles(output.Path));
            }
        }

        [Fact]
        public void PeriodWiderThanTheSheetEndsWithItsMessageAndExcelClosed()
        {
            using (var doc = Schedule())
            using (var output = new TransportFolder())
            {
                Environment.SetEnvironmentVariable("EXCEL_STANDIN_OUTPUT", output.Path);
                // 20000 day columns exceed the 16384 columns a sheet can hold.
                var cond = new UserCondition { dateFrom = new DateTime(2026, 3, 1), dateTo = new DateTime(2080, 1, 1), howManyDays = 20000 };
                var e = Assert.Throws<ApplicationException>(() => new CExcelBarchart().CreateBarchart(Load(doc), cond, null));
                Assert.Equal(Resources.LANG_MSG_EXCEL_EXCUDE_NUMBER, e.Message);
                Assert.Empty(Directory.GetFiles(output.Path));
            }
        }

        /// <summary>
        /// A settable implementation of IInternalCondition, so each case can pass its own calendar,
        /// sensitivity and progress date to FindSplitPoint.
        /// </summary>
        private class Condition : IInternalCondition
        {
            public bool ProgressBarIsCalendarSensitive { get; set; }
            public CSingleCalendar Calendar { get; set; }
            public DateTime DateProgressed { get; set; }
        }

        [Fact]
        public void ProgressSplitCountsWorkingTimeOnlyWhenCalendarSensitive()
        {
            using (var folder = Schedule())
            {
                var calendar = new CSingleCalendar();
                // The calendar must be initialised, then filled, then completed: every weekday 1
                // to 5 works 08:00 to 17:00 all year, with no holiday.
                calendar.Initialize();
                for (int d = 1; d <= 5; d++)
                    calendar.Creation_AddRecord(1, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), "08:00", "17:00", d.ToString(), "");
                calendar.Creation_Complete();
                ActivityBar design = Load(folder).ActivityBars.First(b => b.S_DES == "Design");
                // Design runs from the 2nd at 08:00 to the 13th at 17:00, which is 273 hours in
                // all; 60 percent of that is 163.8 hours, or 6 days 19 hours 48 minutes.
                design.S_PC = 60;   // of 10 working days from Monday 2nd, or of 11d9h

                // 6 working days end Monday 9th 17:00, 60% of the whole span Monday 9th 03:48; each rounds to a midnight.
                Assert.Equal(new DateTime(2026, 3, 10), BarCreator.FindSplitPoint(design, new Condition { ProgressBarIsCalendarSensitive = true, Calendar = calendar }));
                Assert.Equal(new DateTime(2026, 3, 9), BarCreator.FindSplitPoint(design, new Condition { Calendar = calendar }));
                // A progress date pushes the split to the day after it, and never past EF.
                Assert.Equal(new DateTime(2026, 3, 13, 17, 0, 0), BarCreator.FindSplitPoint(design, new Condition { Calendar = calendar, DateProgressed = new DateTime(2026, 3, 20) }));
            }
        }
    }
}

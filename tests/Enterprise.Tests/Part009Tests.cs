/*
 * Opens the progress-curve window on a generated transport folder and checks the plotted series,
 * the period dialog, the CSV and image exports, and the refusals. Document builds each test's
 * folder from activity, resource, link and view-tree tables. Its tree and G1's unsorted flag can
 * be replaced. DocumentManager reads the folder from "-transport" arguments, optionally followed
 * by an activity id. Open builds PmtcForm and asserts that no message box came up. Y rounds a
 * series' values to two places so they compare exactly with the expected lists. Message boxes are
 * caught by MessageBoxes.Answer and returned as "title: text".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PMTC;
using PMTC.Documents;
using Xunit;
using R = PMTC.Properties.Resources;

namespace Enterprise.Tests
{
    public class Part009Tests
    {
        /// <summary>View 1: groups Civil (A1 → A2) and Building (A3); plan in S_ES2/S_EF2, time now 03/23;
        /// A2 needs 2 workers a day, A1 5 workers in all.</summary>
        private static TransportFolder Document(string tree = "R,|G1,R|N1,G1|N2,G1|G2,R|N3,G2", string unsorted = "0")
        {
            // Tree rows are "node,parent" joined by '|', and "R," gives the root an empty parent;
            // durations are minutes, so 20160 is 14×1440.
            return new TransportFolder()
                .Table("A_ODOC", "EDIT_FROM,EDIT_UNTIL,TIME_NOW,ACTIVE_VIEW,UNIT_DU,UNIT_RES", "2026/03/02,2026/04/27,2026/03/23,1,1440,1440")
                .Table("A_WPNDEF", "WNUM,WDES").Table("A_WPN", "WNUM,dateFrom,dateUntil,timeFrom,timeUntil,szDayOfWeek,szType")
                .Table("A_ACT", "S_STORED_OBJID,S_DES,S_ES,S_EF,S_ES2,S_EF2,S_DU,S_PC,S_QTY",
                    "A1,Dig,2026/03/02,2026/03/16,2026/03/02,2026/03/16,20160,100,30",
                    "A2,Pour,2026/03/18,2026/04/03,2026/03/16,2026/03/30,23040,25,10",
                    "A3,Frame,2026/03/09,2026/03/30,2026/03/09,2026/03/23,30240,50,20")
                .Table("A_RES", "S_STORED_OBJID,S_OWNER_OBJID,S_RES_CODE,S_QTY,S_PROTYPE", "R1,A2,W,2,0", "R2,A1,W,5,1")
                .Table("A_CON", "S_PRE_OBJID,S_SUC_OBJID", "A1,A2")
                .Table("A_NODE1", "S_STORED_NODEID,S_DES,S_UNSORTED", "R,Root,0", "G1,Civil," + unsorted, "N1,Dig,0", "N2,Pour,0", "G2,Building,0", "N3,Frame,0")
                .Table("A_TREE1", new[] { "S_STORED_NODEID,S_PARENT_STORED_NODEID" }.Concat(tree.Split('|')).ToArray())
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N2", "A3,N3");
        }

        private static PmtcForm Open(DocumentManager manager)
        {
            PmtcForm form = null;
            // The form is built inside Answer, so any message box during construction fails the
            // test.
            Assert.Empty(MessageBoxes.Answer(() => form = new PmtcForm(manager)));
            return form;
        }

        private static double[] Y(PmtcForm form, string series)
        {
            // Takes only the first Y value of each point, rounded to 2 decimals.
            return form.chart.Series[series].Points.Select(p => Math.Round(p.YValues[0], 2)).ToArray();
        }

        [Fact]
        public void TheWindowDrawsTheGroupsOfTheActiveViewOrTheBarsChain()
        {
            using (var doc = Document())
            {
                // With no activity id, every group of the active view gets a Latest and a Plan
                // series.
                var form = Open(new DocumentManager(new[] { "-transport", doc.Path }));
                Assert.Equal(new[] { "CivilLatest", "CivilPlan", "BuildingLatest", "BuildingPlan" }, form.chart.Series.Select(s => s.Name));
                // Both Civil plan bars span two weeks, so each week adds 25.
                Assert.Equal(new double[] { 0, 25, 50, 75, 100, 100 }, Y(form, "CivilPlan"));
                // These match S_DU weights: 20160 + 23040 = 43200, one week of A1 is 10080/43200 =
                // 23.33, and A1 done is 46.67. The 60 at time now adds A2's 25% of 23040, 5760.
                Assert.Equal(new[] { 0, 23.33, 46.67, 60, 86.67, 100, 100 }, Y(form, "CivilLatest"));
                Assert.Equal(new DateTime(2026, 4, 27), DateTime.FromOADate(form.chart.Series["CivilLatest"].Points.Last().XValue));

                // Naming A2 draws only the group holding it, Civil, and this series has one point
                // fewer.
                form = Open(new DocumentManager(new[] { "-transport", doc.Path, "A2" }));
                Assert.Equal(new[] { "CivilLatest", "CivilPlan" }, form.chart.Series.Select(s => s.Name));
                Assert.Equal(new[] { 0, 23.33, 46.67, 60, 86.67, 100 }, Y(form, "CivilLatest"));
            }
        }

        [Fact]
        public void KindAndPeriodRedrawTheCurvesAndAReversedPeriodIsRefused()
        {
            using (var doc = Document())
            {
                var manager = new DocumentManager(new[] { "-transport", doc.Path });
                var form = Open(manager);
                form.cbTrendType.SelectedIndex = 1;
                // Kind 1 fits worker totals: A1's 5 plus A2's 2 a day over 16 days makes 37, so
                // half of A1 is 2.5/37 = 6.76.
                Assert.Equal(new[] { 0, 6.76, 13.51, 35.14, 78.38, 100, 100 }, Y(form, "CivilLatest"));
                form.cbTrendType.SelectedIndex = 2;
                // Kind 2 fits S_QTY: 30 + 10 = 40, so half of A1 is 15/40 = 37.5 and A1 plus half
                // of A2 is 35/40 = 87.5.
                Assert.Equal(new double[] { 0, 37.5, 75, 87.5, 100, 100 }, Y(form, "CivilPlan"));

                // The period dialog is built on the open form with the initial plot parameters and
                // is never shown here.
                var period = new DisplayPeriodForm(form, manager.MakeInitialPlotParams());
                var from = (DateTimePicker)period.Controls.Find("dtPeriodFrom", true)[0];
                var to = (DateTimePicker)period.Controls.Find("dtPeriodTo", true)[0];
                // Calls the private Draw handler directly, with null sender and args.
                Action draw = () => typeof(DisplayPeriodForm).GetMethod("btnDrawPMTC_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(period, new object[] { null, null });
                to.Value = new DateTime(2026, 3, 29);
                // An end before the latest finish gives an info box, yet the curves are still
                // redrawn, to four points.
                Assert.Equal(new[] { R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_OUT_OF_BOUND_DATA_EXIST }, MessageBoxes.Answer(draw));
                Assert.Equal(new double[] { 0, 50, 100, 100 }, Y(form, "CivilLatest"));

                from.Value = new DateTime(2026, 3, 31);
                // A start after the end is an error, and the chart keeps its previous four points.
                Assert.Equal(new[] { R.LANG_MSGTITLE_ERROR + ": " + R.LANG_MSG_INVALID_PERIOD }, MessageBoxes.Answer(draw));
                Assert.Equal(4, form.chart.Series["CivilLatest"].Points.Count);
            }
        }

        [Fact]
        public void CsvExportWritesTheSelectedGroupsWeekByWeek()
        {
            using (var doc = Document())
            {
                var form = Open(new DocumentManager(new[] { "-transport", doc.Path }));
                // Unchecks the second group, Building, so only Civil is written.
                form.lbGroups.SetItemChecked(1, false);
                string csv = Path.Combine(doc.Path, "curves.csv");
                Assert.Equal(new[] { R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_SAVED_CSV }, MessageBoxes.Answer(() => form.SaveCsv(csv)));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Day,Date,Plan(Accumulated Total),Plan(Earned Value),Latest(Accumulated Total),Latest(Earned Value)", lines[0]);
                // The ten data rows fit weekly dates through EDIT_UNTIL plus a row on A2's latest
                // finish.
                Assert.Equal(new[] { "Civil,2026/04/03,1,28,1,30", "Civil,2026/04/27,1,28,1,30" }, new[] { lines[6], lines[10] });
                string[] week = lines[4].Split(',');
                // The row for time now has 0.75 × 28 = 21 for plan; the latest earned value is 0.6
                // × 30 = 18.
                Assert.Equal(new[] { "Civil", "2026/03/23", "0.75", "21", "18" }, new[] { week[0], week[1], week[2], week[3], week[5] });
                // The latest ratio is parsed invariantly and compared to 9 places.
                Assert.Equal(0.6, double.Parse(week[4], System.Globalization.CultureInfo.InvariantCulture), 9);
                Assert.Equal(11, lines.Length);
            }
        }

        [Fact]
        public void NothingToPlotEndsWithTheMessage()
        {
            // A1 sits in an unsorted group, A2 and A3 straight under the root: none is plotted.
            using (var doc = Document("R,|G1,R|N1,G1|N2,R|G2,R|N3,R", "1"))
            {
                PmtcForm form = null;
                // The error box is raised from the constructor, after which the form reports
                // UserCancel.
                Assert.Equal(new[] { R.LANG_MSGTITLE_ERROR + ": " + R.LANG_MSG_NO_BARS_TO_DRAW },
                    MessageBoxes.Answer(() => form = new PmtcForm(new DocumentManager(new[] { "-transport", doc.Path }))));
                Assert.True(form.UserCancel);
            }
        }

        [Fact]
        public void SubGroupsDrawsTheChosenGroupsSubGroupsAndUpComesBack()
        {
            // Civil holds Dig, Pour and the sub-group Building (Frame).
            using (var doc = Document("R,|G1,R|N1,G1|N2,G1|G2,G1|N3,G2"))
            {
                var form = Open(new DocumentManager(new[] { "-transport", doc.Path }));
                // Shown because Button.PerformClick does nothing on a control that cannot be
                // selected.
                form.Show();
                // Dig and Pour hang on Civil itself, so only its sub-group Building is drawn.
                form.lbGroups.SelectedIndex = 0;
                form.btnSubGroups.PerformClick();
                Assert.Equal(new[] { "BuildingLatest", "BuildingPlan" }, form.chart.Series.Select(s => s.Name));
                // Up returns to the top level and is disabled there.
                form.btnUp.PerformClick();
                Assert.Equal(new[] { "CivilLatest", "CivilPlan" }, form.chart.Series.Select(s => s.Name));
                Assert.False(form.btnUp.Enabled);
                form.Close();
            }
        }

        [Fact]
        public void GroupsWithoutANameOrOfOneNameAreNotDrawn()
        {
            // Two cases: G1 renamed to Civil, clashing with G2, and G1 with an empty name; each
            // ends construction with its own error box.
            foreach (var check in new[] { Tuple.Create("Civil", "Civil " + R.LANG_MSG_GROUP_DUPLICATED), Tuple.Create("", R.LANG_MSG_NOGROUP) })
            using (var doc = Document().Table("A_NODE1", "S_STORED_NODEID,S_DES,S_UNSORTED", "R,Root,0", "G1," + check.Item1 + ",0", "N1,Dig,0", "N2,Pour,0", "G2,Civil,0", "N3,Frame,0"))
            {
                PmtcForm form = null;
                Assert.Equal(new[] { R.LANG_MSGTITLE_ERROR + ": " + check.Item2 },
                    MessageBoxes.Answer(() => form = new PmtcForm(new DocumentManager(new[] { "-transport", doc.Path }))));
                Assert.True(form.UserCancel);
            }
        }

        [Fact]
        public void TheChartIsSavedAsPngOrJpg()
        {
            using (var doc = Document())
            {
                var form = Open(new DocumentManager(new[] { "-transport", doc.Path }));
                foreach (var format in new[] { ChartImageFormat.Png, ChartImageFormat.Jpeg })
                {
                    // The file name takes the enum name, e.g. "chart.Png" and "chart.Jpeg".
                    string file = Path.Combine(doc.Path, "chart." + format);
                    Assert.Equal(new[] { R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_SAVED_IMAGE }, MessageBoxes.Answer(() => form.SaveImage(file, format)));
                    using (var image = Image.FromFile(file))
                        Assert.Equal(new object[] { format == ChartImageFormat.Png ? ImageFormat.Png : ImageFormat.Jpeg, form.chart.Size }, new object[] { image.RawFormat, image.Size });
                }
                // Saving into a missing folder fails, and a single error box reports the failure.
                Assert.StartsWith(R.LANG_MSGTITLE_ERROR + ": Failed to save", MessageBoxes.Answer(() => form.SaveImage(Path.Combine(doc.Path, "no", "chart.png"), ChartImageFormat.Png)).Single());
            }
        }

        [Fact]
        public void TheChartShowsTheYAxisTitleAndTheTimeNowLine()
        {
            using (var doc = Document())
            {
                var form = Open(new DocumentManager(new[] { "-transport", doc.Path }));
                // Single() also asserts there is exactly one strip line on the X axis.
                StripLine now = form.chart.ChartAreas[0].AxisX.StripLines.Single();
                Assert.Equal(new object[] { "Progress %", new DateTime(2026, 3, 23), "NOW: 2026/03/23", "2026/03/23: NOW" },
                    new object[] { form.chart.ChartAreas[0].AxisY.Title, DateTime.FromOADate(now.IntervalOffset), now.Text, form.chart.Legends[0].CustomItems.Single().Name });
            }
        }

        [Fact]
        public void ThePeriodDialogStaysOpenAfterARefusedPeriod()
        {
            using (var doc = Document())
            using (var timer = new Timer { Interval = 50 })
            {
                var manager = new DocumentManager(new[] { "-transport", doc.Path });
                var period = new DisplayPeriodForm(Open(manager), manager.MakeInitialPlotParams());
                List<string> shown = null;
                bool open = false;
                // First tick: a From after To, Draw. Second tick, if the dialog still runs: look and close.
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // Second tick: record whether the dialog survived the error, then close it so
                    // ShowDialog returns.
                    if (shown != null) { open = period.Visible; period.Close(); return; }
                    ((DateTimePicker)period.Controls.Find("dtPeriodFrom", true)[0]).Value = new DateTime(2026, 5, 1);
                    // The button's PerformClick is passed as the action, so Answer catches the
                    // error box it raises.
                    shown = MessageBoxes.Answer(((Button)period.Controls.Find("btnDrawPMTC", true)[0]).PerformClick);
                    timer.Start();
                };
                // The timer starts only once the dialog's own message loop is running.
                period.Shown += (s, e) => timer.Start();
                // Blocks until the second tick closes the dialog.
                period.ShowDialog();
                Assert.Equal(new[] { R.LANG_MSGTITLE_ERROR + ": " + R.LANG_MSG_INVALID_PERIOD }, shown);
                Assert.True(open);
            }
        }
    }
}

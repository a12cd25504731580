/*
 * Tests the bar-sorting tool: MainForm reorders a view's bar-to-row links by start date or another
 * key, week by week or over the whole edit period, while SortAndGrouping, ResourceBar and
 * UnableEditCheck are called directly. Open creates the form with its handle, Call invokes private
 * click handlers, Answering records and accepts message boxes during a call, and Snapshot joins
 * the folder's files so a test can prove nothing was written. Settings go from the controls into
 * A_OHIDE when the form closes and come back on the next Open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Xunit;
using ZalriTra.BarSort;
using ZalriTra.KzdLib.Foundation;
using ZalriTra.KzTools.Document;
using Res = ZalriTra.BarSort.Properties.Resources;

namespace Enterprise.Tests
{
    // The dialog is created (its handle too, so closing it runs FormClosed) but never shown: its
    // OnLoad licence check stays unreached. Message boxes are answered with their default button.
    public class Part004Tests
    {
        // View 1: G1 holds N1 A2, N2 A1, N3 A3 and an empty N5; G2 holds N4 A5, N6 A4 (a bar
        // running from week 1 into week 2), N7 A6. Edit period: two weeks from Monday 2026/03/02.
        private static TransportFolder Document(string global = "DOCUMENT,0", string g1Status = "0", string editFrom = "2026/03/02")
        {
            // A_OHIDE starts with another tool's row, which saving settings keeps at RN 0; views 2
            // to 5 and MS get empty tables, MS without a tree table.
            var doc = new TransportFolder()
                .Table("A_ODOC", "EDIT_FROM,EDIT_UNTIL,ACTIVE_VIEW", editFrom + ",2026/03/16,1")
                .Table("A_GLOBAL", "S_KEY,S_STATUS", global)
                .Table("A_OHIDE", "RN,NAME,DES", "0,other-tool,x")
                .Table("A_ACT", "S_STORED_OBJID,S_ES,S_EF,S_DU,S_NOTE1", "A1,2026/03/02,2026/03/04,2880,a", "A2,2026/03/03,2026/03/05,2880,c",
                    "A3,2026/03/02,2026/03/03,1440,b", "A4,2026/03/06,2026/03/11,7200,", "A5,2026/03/10,2026/03/12,2880,", "A6,2026/03/09,2026/03/10,1440,")
                .Table("A_NODE1", "S_STORED_NODEID,S_STATUS,S_GROUP", "R,0,1", "G1," + g1Status + ",1", "N1,0,0", "N2,0,0", "N3,0,0", "N5,0,0", "G2,0,1", "N4,0,0", "N6,0,0", "N7,0,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G1,R", "N1,G1", "N2,G1", "N3,G1", "N5,G1", "G2,R", "N4,G2", "N6,G2", "N7,G2")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A2,N1", "A1,N2", "A3,N3", "A5,N4", "A4,N6", "A6,N7")
                .Table("A_TREER", "S_STORED_NODEID,S_PARENT_STORED_NODEID");
            foreach (string v in new[] { "2", "3", "4", "5", "MS" })
            {
                doc.Table("A_NODE" + v, "S_STORED_NODEID,S_STATUS").Table("A_REL" + v, "S_STORED_OBJID,S_STORED_NODEID");
                if (v != "MS") doc.Table("A_TREE" + v, "S_STORED_NODEID,S_PARENT_STORED_NODEID");
            }
            return doc;
        }

        /// <summary>
        /// An empty groupId opens on the views; a group id opens group mode, as the G1 test does.
        /// </summary>
        private static MainForm Open(TransportFolder doc, string groupId = "")
        {
            var form = new MainForm(doc.Path, groupId);
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            return form;
        }

        /// <summary>
        /// Takes the first match of a recursive search, so unlike the Single lookup elsewhere a
        /// duplicated name goes unnoticed.
        /// </summary>
        private static T Get<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        private static void Call(Form form, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs the action, answering each message box with its default button; returns their texts.</summary>
        private static List<string> Answering(Action action)
        {
            // Unlike MessageBoxes.Answer, boxes open before the call are not excluded, and each
            // box is only given DialogResult.OK, which ends a modal form without Close.
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // seen.Add inside the filter means a box still open on a later tick is
                    // recorded once.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static string Snapshot(TransportFolder doc)
        {
            // Reads the folder's top-level files in name order, so a write to any table changes
            // the string.
            return string.Join("|", Directory.GetFiles(doc.Path).OrderBy(f => f).Select(File.ReadAllText));
        }

        [Fact]
        public void SortByStartDateWeekByWeekMovesBarsAndSaves()
        {
            using (var doc = Document())
            {
                var form = Open(doc);
                // Default settings sort by start date week by week; the one confirmation is
                // accepted, after which the form saves and closes itself.
                Assert.Equal(new[] { Res.LANG_MSG_COMFIRM }, Answering(() => Call(form, "ExecButton_Click")));
                Assert.True(form.IsDisposed);
                // Week 1 puts A3, A1, A2 in start order on N1..N3 and A4 on N4; in week 2 A4 keeps
                // N4 and A6, A5 fill the free rows. The empty N5 is removed.
                Assert.Equal(new[] { "A3,N1", "A1,N2", "A2,N3", "A4,N4", "A6,N6", "A5,N7" }, doc.Rows("A_REL1"));
                Assert.DoesNotContain("N5,G1", doc.Rows("A_TREE1"));
            }
        }

        [Fact]
        public void GroupModeSortsOnlyThatGroupByNoteDescendingOverTheWholePeriod()
        {
            using (var doc = Document())
            {
                var form = Open(doc, "G1");
                // Group mode disables the choice of views.
                Assert.False(Get<GroupBox>(form, "ViewSelectGroupBox").Enabled);
                Get<ComboBox>(form, "termComboBox").SelectedIndex = 1;
                Get<ComboBox>(form, "sortKeyComboBox").SelectedIndex = 2;
                Get<RadioButton>(form, "orderDescRadioButton").Checked = true;
                Assert.Equal(new[] { Res.LANG_MSG_COMFIRM }, Answering(() => Call(form, "ExecButton_Click")));
                // Descending notes c, b, a put A2, A3, A1 on N1 to N3; G2's links stay as they
                // were because only G1 is sorted.
                Assert.Equal(new[] { "A2,N1", "A3,N2", "A1,N3", "A5,N4", "A4,N6", "A6,N7" }, doc.Rows("A_REL1"));
            }
        }

        [Fact]
        public void ReadOnlyDocumentLockedGroupAndNoBarsInPeriodAreRefused()
        {
            // Each case changes one setting of the default document: a read-only DOCUMENT status,
            // a G1 status of 65536, or an edit period from 03/13, after every bar ends.
            var cases = new[]
            {
                Tuple.Create(Document(global: "DOCUMENT,1"), Res.LANG_MSG_WRITEPROTECT),
                Tuple.Create(Document(g1Status: "65536"), Res.LANG_MSG_NOSORTBYWRITEPROTECT),
                Tuple.Create(Document(editFrom: "2026/03/13"), Res.LANG_MSG_NOSORTBYNOBAR),
            };
            foreach (var c in cases)
            {
                using (var doc = c.Item1)
                {
                    // Taken before Open, so even a write while loading would show.
                    string before = Snapshot(doc);
                    var form = Open(doc);
                    Assert.Equal(new[] { c.Item2 }, Answering(() => Call(form, "ExecButton_Click")));
                    // A refusal leaves the form open and enabled, so it is disposed here by hand.
                    Assert.True(form.Enabled);
                    form.Dispose();
                    Assert.Equal(before, Snapshot(doc));
                }
            }
        }

        [Fact]
        public void SettingsAreStoredInOhideOnCloseAndRestoredOnTheNextStart()
        {
            using (var doc = Document())
            {
                var form = Open(doc);
                Get<CheckBox>(form, "viewCheckBox2").Checked = true;
                Get<ComboBox>(form, "termComboBox").SelectedIndex = 1;
                Get<ComboBox>(form, "startOfWeekComboBox").SelectedIndex = 6;
                Get<ComboBox>(form, "sortKeyComboBox").SelectedIndex = 3;
                Get<RadioButton>(form, "orderDescRadioButton").Checked = true;
                form.Close();
                // Closing appends one row per setting after the existing row, check boxes and
                // radio buttons as 1 or 0 and combo boxes as indexes; view 1 is written as 1
                // although the test never touches it.
                Assert.Equal(new[] { "0,other-tool,x", "1,bar-sort-selected-view1,1", "2,bar-sort-selected-view2,1", "3,bar-sort-selected-view3,0",
                    "4,bar-sort-selected-view4,0", "5,bar-sort-selected-view5,0", "6,bar-sort-selected-view6,0", "7,bar-sort-selected-term,1",
                    "8,bar-sort-selected-startOfWeek,6", "9,bar-sort-selected-sortKey,3", "10,bar-sort-selected-orderAsc,0", "11,bar-sort-selected-orderDesc,1" },
                    doc.Rows("A_OHIDE"));

                // A fresh form on the same folder restores every control from those rows.
                using (var again = Open(doc))
                {
                    Assert.True(Get<CheckBox>(again, "viewCheckBox2").Checked);
                    Assert.Equal(1, Get<ComboBox>(again, "termComboBox").SelectedIndex);
                    Assert.Equal(6, Get<ComboBox>(again, "startOfWeekComboBox").SelectedIndex);
                    Assert.Equal(3, Get<ComboBox>(again, "sortKeyComboBox").SelectedIndex);
                    Assert.True(Get<RadioButton>(again, "orderDescRadioButton").Checked);
                }
            }
        }

        [Fact]
        public void WeekStartIsEnabledForTheWeeklyTermOnly()
        {
            using (var doc = Document())
            using (var form = Open(doc))
            {
                var startOfWeek = Get<ComboBox>(form, "startOfWeekComboBox");
                // Term index 0, the default, enables the week start; index 1 turns it off.
                Assert.True(startOfWeek.Enabled);
                Get<ComboBox>(form, "termComboBox").SelectedIndex = 1;
                Assert.False(startOfWeek.Enabled);
            }
        }

        [Fact]
        public void CancelClosesWithoutSaving()
        {
            using (var doc = Document())
            {
                string before = Snapshot(doc);
                var form = Open(doc);
                Get<ComboBox>(form, "termComboBox").SelectedIndex = 1;
                // Cancel disposes the form and leaves every file as it was despite the changed
                // term.
                Call(form, "CancelButton_Click");
                Assert.True(form.IsDisposed);
                Assert.Equal(before, Snapshot(doc));
            }
        }

        [Fact]
        public void WindowsAreEndExclusiveAndRunningBarsCarryOver()
        {
            // Windows are days 10 to 20, 20 to 30 and 35 to 40, each end-exclusive; each bar gives
            // its start and end day.
            var d = new DateTime(2026, 1, 1);
            var bars = new[] { Tuple.Create("run", 18, 25), Tuple.Create("first", 12, 20), Tuple.Create("second", 20, 22), Tuple.Create("gap", 31, 33) };
            var windows = new[] { new DateTimeRange(d.AddDays(10), d.AddDays(20)), new DateTimeRange(d.AddDays(20), d.AddDays(30)), new DateTimeRange(d.AddDays(35), d.AddDays(40)) };
            var groups = SortAndGrouping.GroupByWindow(bars, b => new DateTimeRange(d.AddDays(b.Item2), d.AddDays(b.Item3)), windows, true)
                .Select(g => string.Join(" ", g.Select(b => b.Item1))).ToList();
            // first (12 to 20) ends where window 2 starts, so it stays in window 1; run (18 to 25)
            // is in both; second (20 to 22) only in window 2; gap (31 to 33) falls between
            // windows; the third window comes back empty; bars appear in start order here.
            Assert.Equal(new[] { "first run", "run second", "" }, groups);
            // A bar that starts and ends at a window's start shows in that window only, with or without a sort parameter
            // (its place among bars of the same start is not fixed).
            bars = bars.Concat(new[] { Tuple.Create("point", 20, 20) }).ToArray();
            groups = SortAndGrouping.GroupByWindow(bars, b => new DateTimeRange(d.AddDays(b.Item2), d.AddDays(b.Item3)), windows, true)
                .Select(g => string.Join(" ", g.Select(b => b.Item1))).ToList();
            Assert.Equal(new[] { false, true, false }, groups.Select(g => g.Contains("point")));
            // The variant with a sort parameter, here the start day, must place point the same
            // way.
            groups = SortAndGrouping.GroupByWindowWithParam(bars, b => new DateTimeRange(d.AddDays(b.Item2), d.AddDays(b.Item3)), windows, b => b.Item2, true)
                .Select(g => string.Join(" ", g.Select(b => b.Item1))).ToList();
            Assert.Equal(new[] { false, true, false }, groups.Select(g => g.Contains("point")));
        }

        [Fact]
        public void ResourceBarStartSnapsToNextWorkingTimeAndEndKeepsTheLastWorkingMinute()
        {
            var day = new DateTime(2026, 3, 2);
            // Calendar 1 works 08:00 to 16:00 daily; the activity starts on day at 08:00, finishes
            // two days later at 16:00 and lasts 1440 working minutes, three working days of 480.
            var act = new ActivityBar { S_ES = new[] { day.AddHours(8), day }, S_EF = new[] { day.AddDays(2).AddHours(16), day }, S_DU = 1440, S_WPN = 1 };
            var calendars = new Dictionary<int, Calendar>
            {
                { 1, new Calendar(1, new List<CalendarItem> { new CalendarItem { DateFrom = day, DateUntil = day.AddDays(9), TimeFrom = "08:00", TimeUntil = "16:00" } }) },
            };
            var res = new ResourceBar(act) { S_LEADR = 480, S_DUR = 480 };
            // 480 lead minutes from 08:00 reach 16:00, the end of that day's working time, so the
            // start moves on to the next working minute, the next day at 08:00.
            Assert.Equal(day.AddDays(1).AddHours(8), res.GetStartDate(calendars));
            // 480 duration minutes from there end at 16:00 the same day, kept there instead of
            // moving to the next morning.
            Assert.Equal(day.AddDays(1).AddHours(16), res.GetEndDate(calendars));
            // Past the activity's duration the rest is clock time after its finish.
            res.S_LEADR = 1200;
            // 1200 + 480 = 1680 minutes exceed the 1440 that reach the finish at 16:00 on day+2,
            // so the remaining 240 run by the clock to 20:00.
            Assert.Equal(day.AddDays(2).AddHours(20), res.GetEndDate(calendars));
            // An activity with no duration counts as none, so the whole lead is clock time after its finish.
            act.S_DU = null;
            // 1200 clock minutes after 16:00 on day+2 end at 12:00 on day+3.
            Assert.Equal(day.AddDays(3).AddHours(12), res.GetStartDate(calendars));
        }

        [Fact]
        public void AGroupOpenToSubgroupsDoesNotLockItsRows()
        {
            // With this G1 status, unlike the 65536 of the refusal test, the check over view Navi1
            // reports that editing is possible.
            using (var doc = Document(g1Status: "589824"))
            {
                var cmd = new KZCommand(new KZDocument());
                cmd.LoadDocument(doc.Path);
                Assert.False(UnableEditCheck.CheckUnableToEdit(cmd, new List<TreeId> { TreeId.Navi1 }, null));
            }
        }
    }
}

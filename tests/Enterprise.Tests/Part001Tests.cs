/*
 * Drives the BarRelocator window against documents built table by table with TransportFolder,
 * finding controls by name and calling private click handlers through reflection. Pick starts a
 * WinForms timer before clicking a row's button, so a tick can reach the NodeSelectorForm opened
 * during that click, record its top-level rows, choose a group and confirm. Each test then checks
 * control states, message box texts or the rows read back from the saved document's tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BarRelocator;
using Xunit;
using R = BarRelocator.Properties.Resources;

namespace Enterprise.Tests
{
    public class Part001Tests
    {
        /// <summary>View 1 groups A (rows A1, A2) and B; view 2 groups C (rows C1, C2) and S (row S1).
        /// B1 and B2 lie in the edit period, B3 before it.</summary>
        private static TransportFolder Document()
        {
            // Beyond the summary, view 0 (A_NODER) is named 資源 and holds Q, which is used as a
            // refused start id; view 2 also has X under its root with S_STATUS 16, which the
            // picking test expects drawn grey.
            return new TransportFolder()
                .Table("A_GLOBAL", "S_KEY,S_STATUS", "DOCUMENT,0", "CTS3,1")
                .Table("A_ODOC", "EDIT_FROM,EDIT_UNTIL", "2026/03/01,2026/03/31")
                .Table("A_VIEW", "ID,NAME", "0,資源", "1,工区", "2,工種")
                .Table("A_ACT", "S_STORED_OBJID,S_ES,S_EF,S_DU", "B1,2026/03/02,2026/03/05,4320", "B2,2026/03/10,2026/03/12,2880", "B3,2026/01/10,2026/01/12,2880")
                .Table("A_NODE1", "S_STORED_NODEID,S_DES,S_GROUP", "R1,root,1", "A,Area A,1", "A1,a1,0", "A2,a2,0", "B,Area B,1", "B1,b1,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R1,", "A,R1", "A1,A", "A2,A", "B,R1", "B1,B")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "B1,A1", "B2,A2", "B3,A1")
                .Table("A_NODE2", "S_STORED_NODEID,S_DES,S_GROUP,S_STATUS", "R2,root,1,0", "C,Concrete,1,0", "C1,c1,0,0", "C2,c2,0,0", "S,Steel,1,0", "S1,s1,0,0", "X,Reused,1,16")
                .Table("A_TREE2", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R2,", "C,R2", "C1,C", "C2,C", "S,R2", "S1,S", "X,R2")
                .Table("A_REL2", "S_STORED_OBJID,S_STORED_NODEID", "B1,C1", "B2,C2", "B3,C1")
                .Table("A_NODER", "S_STORED_NODEID,S_DES,S_GROUP", "RR,root,1", "Q,Crane,1");
        }

        /// <summary>
        /// Searches nested controls too; Single throws when the name is missing or matches more
        /// than one control, so a renamed control fails here instead of yielding the wrong one.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Passes a null sender and EventArgs.Empty; an unknown handler name makes GetMethod return
        /// null so the call throws, and an exception inside the handler arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Clicks a row's 選択 button and, in the NodeSelectorForm it opens, picks the named group.</summary>
        private static string[] Pick(MainForm form, int row, string group, Func<NodeSelectorForm, string[]> look = null)
        {
            // Stays null if no selector window appears while the click runs.
            string[] seen = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // A WinForms timer ticks on the UI thread only while a message loop runs, so
                    // this finds the selector while the click below is still inside it; ticks
                    // before it opens just return.
                    var selector = Application.OpenForms.OfType<NodeSelectorForm>().FirstOrDefault();
                    if (selector == null) return;
                    // Stopped before acting so a later tick cannot pick in the same selector again
                    // while it closes.
                    timer.Stop();
                    var tree = Find<TreeView>(selector, "nodeTreeView");
                    // Lists top-level nodes only and marks grey ones, so view 2 gives Concrete,
                    // Steel, Reused(grey).
                    seen = tree.Nodes.Cast<TreeNode>().Select(n => n.Text + (n.ForeColor == System.Drawing.SystemColors.GrayText ? "(grey)" : "")).ToArray();
                    // Single throws inside the tick when the group is not a top-level node, and OK
                    // is then never pressed.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == group);
                    Find<Button>(selector, "okButton").PerformClick();
                };
                timer.Start();
                Find<Button>(form, "selectNodeButton" + row).PerformClick();
            }
            return seen;
        }

        [Fact]
        public void LoadShowsTheSourceGroupAndTheViews()
        {
            using (var doc = Document())
            using (var form = new MainForm(new DirectoryInfo(doc.Path), new[] { "Z", "A" }))
            {
                form.Show();
                // Z matches no node, so the source group is A, shown by its S_DES Area A.
                Assert.Equal("Area A", Find<TextBox>(form, "nodeText1").Text);
                // Rows 1 and 2 take the names of A_VIEW ids 1 and 2.
                Assert.Equal(new[] { "工区", "工種" }, new[] { Find<Label>(form, "viewNameLabel1").Text, Find<Label>(form, "viewNameLabel2").Text });
                // Row 1 holds the source view, so its clear button is off.
                Assert.False(Find<Button>(form, "clearNodeButton1").Enabled);
                // A_VIEW has no id 3, so row 3 cannot pick.
                Assert.False(Find<Button>(form, "selectNodeButton3").Enabled);
                Assert.True(Find<Button>(form, "selectNodeButton2").Enabled);
            }
        }

        [Fact]
        public void AStartWithoutASourceGroupOrInTheResourceViewIsRefused()
        {
            using (var doc = Document())
            {
                foreach (string id in new[] { "nothing", "Q" })
                {
                    // Neither an id found in no view nor Q, a node of the 資源 view, may start the
                    // form, and the message names view 0.
                    var e = Assert.Throws<BarRelocatorException>(() => new MainForm(new DirectoryInfo(doc.Path), new[] { id }));
                    Assert.Equal(string.Format(R.BadViewSelected, "資源"), e.Message);
                }
            }
        }

        [Fact]
        public void PickingShowsOnlyGroupsAndClearingForgetsTheChoice()
        {
            using (var doc = Document())
            using (var form = new MainForm(new DirectoryInfo(doc.Path), new[] { "A" }))
            {
                form.Show();
                Assert.Equal(new[] { "Concrete", "Steel", "Reused(grey)" }, Pick(form, 2, "Steel"));
                Assert.Equal("Steel", Find<TextBox>(form, "nodeText2").Text);
                // Clearing empties the text; OK then refuses with one box whose caption is empty,
                // hence the leading colon.
                Find<Button>(form, "clearNodeButton2").PerformClick();
                Assert.Equal("", Find<TextBox>(form, "nodeText2").Text);
                Assert.Equal(new[] { ": " + R.NoTargetViewIsSelected }, MessageBoxes.Answer(() => Click(form, "okButton_Click")));
            }
        }

        [Fact]
        public void TheSourceRowCannotBeConfirmedInTheSelector()
        {
            using (var doc = Document())
            using (var form = new MainForm(new DirectoryInfo(doc.Path), new[] { "A" }))
            {
                form.Show();
                var root = form.GetType().GetField("kzDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) as Kouteizu.Network.KZDocument;
                // Built directly from the private kzDocument field's root of view 1, so the OK
                // button can be checked without any confirm.
                using (var selector = new NodeSelectorForm(root.GetRootNode(Kouteizu.Network.TreeId.Cts1), null, true))
                {
                    var tree = Find<TreeView>(selector, "nodeTreeView");
                    tree.SelectedNode = tree.Nodes[1];
                    Assert.False(Find<Button>(selector, "okButton").Enabled);
                }
            }
        }

        [Fact]
        public void RelocateMovesThePeriodsBarsIntoNewRowsRemovesEmptiedRowsAndSaves()
        {
            using (var doc = Document())
            using (var form = new MainForm(new DirectoryInfo(doc.Path), new[] { "A" }))
            {
                form.Show();
                Pick(form, 2, "Steel");
                // OK relocates, saves and closes, so the form is already disposed when the handler
                // returns.
                Click(form, "okButton_Click");
                Assert.True(form.IsDisposed);
                var tree = doc.Rows("A_TREE2");
                // New rows are the children of S other than S1: one for each of B1 and B2, the
                // bars in the period.
                var newRows = tree.Where(r => r.EndsWith(",S") && r != "S1,S").Select(r => r.Split(',')[0]).ToArray();
                Assert.Equal(2, newRows.Length);
                // C2 lost its only bar B2 and is removed; C1 stays because B3 lies before the
                // period and does not move.
                Assert.DoesNotContain("C2,C", tree);
                Assert.Contains("C1,C", tree);
                // B3 keeps C1 while B1 and B2 move, in that order, to the new rows.
                Assert.Equal(new[] { "B3,C1", "B1," + newRows[0], "B2," + newRows[1] }, doc.Rows("A_REL2"));
                // View 1 keeps every link, only in a different row order.
                Assert.Equal(new[] { "B1,A1", "B3,A1", "B2,A2" }, doc.Rows("A_REL1"));
            }
        }
    }
}

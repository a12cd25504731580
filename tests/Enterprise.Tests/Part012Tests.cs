using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy;
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using Kouteizu.Network;
using Xunit;
using R = ZalriTra.WbsEditor.Properties.Resources;

namespace Enterprise.Tests
{
    /// <summary>The WBS editor, from its window manager on (the licence check before it stays in force).</summary>
    public class Part012Tests
    {
        static Part012Tests()
        {
            ZalriTra.WbsEditor.Program.clipboard = new ExclusiveClipboard();
            // A window that stays open, so that closing the tests' windows never ends the program.
            FormManager.AddForm(null, null);
        }

        /// <summary>A plan: WBS 建築 > 躯体 (T1, T2), 仕上 (T3); a milestone MS1; T1 uses two welders.</summary>
        private static string Plan(TransportFolder dir, string name = "plan.kzd")
        {
            using (var doc = new TransportFolder()
                .Table("A_ODOC", "EDIT_FROM,UNIT_DU", "2026/02/01,1440")
                .Table("A_VIEW", "ID,NAME", "1,WBS")
                .Table("A_RDEF", "CODE,DES", "W1,溶接工", "P1,塗装工")
                .Table("A_ACT", "S_STORED_OBJID,S_CODE,S_DES,S_ES,S_EF,S_DU,S_NOTE1", "A1,T1,基礎,2026/02/02,2026/02/05,4320,10",
                    "A2,T2,鉄骨,2026/02/05,2026/02/10,7200,20.7", "A3,T3,外装,2026/03/01,2026/03/03,2880,5", "M1,MS1,上棟,2026/02/10,2026/02/10,0,")
                .Table("A_RES", "S_STORED_OBJID,S_OWNER_OBJID,S_RES_CODE,S_QTY,S_PROTYPE", "R1,A1,W1,2,0")
                .Table("A_NODE1", "S_STORED_NODEID,S_DES,S_GROUP", "R,,1", "G1,建築,1", "G2,躯体,1", "N1,,0", "N2,,0", "G3,仕上,1", "N3,,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G1,R", "G2,G1", "N1,G2", "N2,G2", "G3,G1", "N3,G3")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N2", "A3,N3")
                .Table("A_NODEMS", "S_STORED_NODEID", "MR", "MN1")
                .Table("A_TREEMS", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "MR,", "MN1,MR")
                .Table("A_RELMS", "S_STORED_OBJID,S_STORED_NODEID", "M1,MN1"))
            {
                string kzd = Path.Combine(dir.Path, name);
                ZipFile.CreateFromDirectory(doc.Path, kzd);
                return kzd;
            }
        }

        private static MainForm OpenFromCommandLine(string kzd)
        {
            FormManager.SetCommandLineArguments(new[] { kzd });
            FormManager.AddForm(null, null);
            return FormManager.GetFormList().Last();
        }

        private static UranDocument Reopen(string kzd)
        {
            var doc = new UranDocument();
            doc.Load(kzd);
            return doc;
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Select(MainForm form, string group)
        {
            form.TreeViewControl.SelectedNode = Nodes(form.TreeViewControl.Nodes).First(n => n.Text == group);
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>The grid's rows (without the new row) as "ID 名前 開始 終了 期間".</summary>
        private static string[] Rows(MainForm form)
        {
            DataGridView grid = form.GetControl();
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(" ", new[] { "CODE", "DES", "ES1", "EF1", "DU" }.Where(grid.Columns.Contains).Select(c => r.Cells[c].FormattedValue))).ToArray();
        }

        [Fact]
        public void CommandLineOpensTheDocumentWithItsGroupTreeActivitiesAndMilestones()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Assert.Equal(new[] { "WBS", "建築", "躯体", "仕上" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                Select(form, "躯体");
                Assert.Equal(new[] { "T1 基礎 2026/02/02 2026/02/04 3", "T2 鉄骨 2026/02/05 2026/02/09 5" }, Rows(form));
                Assert.Equal("溶接工(2)", form.GetControl().Rows[0].Cells["Resources"].FormattedValue);
                Select(form, "建築");
                Assert.Empty(Rows(form));
                Control<CheckBox>(form, "checkDescendant").Checked = true;
                Assert.Equal(3, Rows(form).Length);
                Control<ComboBox>(form, "comboView").SelectedItem = R.LANG_DATA_MSVIEW;
                Assert.Equal(new[] { "MS1 上棟 2026/02/10 2026/02/09" }, Rows(form));
                form.Close();
            }
        }

        [Fact]
        public void FileOpenFillsTheEmptyWindowAndASecondDocumentGetsASecondWindow()
        {
            using (var dir = new TransportFolder())
            {
                FormManager.AddForm(null, null);
                MainForm form = FormManager.GetFormList().Last();
                Assert.Null(form.FilePath);
                string first = Plan(dir), second = Plan(dir, "other.kzd");
                Assert.True(form.OpenDocument(first));
                Assert.Equal(first, form.FilePath);
                Assert.True(form.OpenDocument(second));
                MainForm other = FormManager.GetFormList().Last();
                Assert.NotSame(form, other);
                Assert.Equal(second, other.FilePath);
                Assert.Equal(R.LANG_TITLE + " - other", other.Text);
                other.Close();
                form.Close();
                Assert.DoesNotContain(form, FormManager.GetFormList());
            }
        }

        [Fact]
        public void SaveAsWritesTheDocumentUnderTheNewNameAndItReopensTheSame()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                form.Document.ActivityBars.First(b => b.S_CODE == "T3").S_DES = "外壁";
                string copy = Path.Combine(dir.Path, "copy.kzd");
                form.SaveDocument(copy);
                Assert.Equal(copy, form.FilePath);
                Assert.Equal(R.LANG_TITLE + " - copy", form.Text);
                UranDocument doc = Reopen(copy);
                Assert.Equal(new[] { "基礎", "鉄骨", "外壁", "上棟" }, doc.ActivityBars.Select(b => b.S_DES));
                Assert.Equal("躯体", doc.ActivityBars[0].GetTreeNode(TreeId.WBS).Parent.S_DES);
                Assert.Equal("溶接工", doc.GetResourceNameMap()[doc.ResourceBars[0].S_RES_CODE]);
                form.Close();
            }
        }

        [Fact]
        public void ClosingAChangedDocumentAsksFirstAndCancelKeepsTheWindow()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                form.Document.Modified = true;
                Assert.Equal(new[] { R.LANG_TITLE + ": " + R.LANG_MSG_SAVE1 + "plan" + R.LANG_MSG_SAVE2 }, MessageBoxes.Answer(form.Close, DialogResult.Cancel));
                Assert.Contains(form, FormManager.GetFormList());
                Assert.Single(MessageBoxes.Answer(form.Close, DialogResult.No));
                Assert.DoesNotContain(form, FormManager.GetFormList());
            }
        }

        [Fact]
        public void AFileThatCannotBeReadIsRefusedWithTheReadErrorMessage()
        {
            using (var dir = new TransportFolder())
            {
                string bad = Path.Combine(dir.Path, "bad.kzd");
                File.WriteAllText(bad, "not a zip");
                MainForm form = FormManager.GetFormList().First();
                bool opened = true;
                var boxes = MessageBoxes.Answer(() => opened = form.OpenDocument(bad));
                Assert.False(opened);
                Assert.StartsWith(R.LANG_MSG_READERR + ": " + R.LANG_MSG_FAILREAD, Assert.Single(boxes));
                Assert.Null(form.FilePath);
            }
        }
    }
}

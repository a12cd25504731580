/*
 * Drives the WBS editor end to end, the way a user would. Each test builds a small plan with Plan
 * and zips it into a .kzd file. It opens the file in a window through FormManager and works it
 * through the grid, the group tree, the context and main menus and the dialogs. It then saves,
 * reopens the file as a separate UranDocument and checks what was stored. The helpers simulate
 * cell edits, selections, menu clicks, and key and mouse events. Modal dialogs are answered from a
 * timer while the call that shows them is blocked, and every test shares the static clipboard and
 * the idle window opened in the static constructor.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy;
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using Kouteizu.DataType;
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
            // Runs once before the first test of the class. Every copy, cut and paste in these
            // tests goes through this one ExclusiveClipboard, and the Edit-copy test later checks
            // the type of what it holds.
            ZalriTra.WbsEditor.Program.clipboard = new ExclusiveClipboard();
            // A window that stays open, so that closing the tests' windows never ends the program.
            FormManager.AddForm(null, null);
        }

        /// <summary>A plan: WBS 建築 > 躯体 (T1, T2), 仕上 (T3); a milestone MS1; T1 uses two welders; more adds tables.</summary>
        private static string Plan(TransportFolder dir, string name = "plan.kzd", Action<TransportFolder> more = null)
        {
            // Each Table call adds one table: a comma-separated header, then one comma-separated
            // string per row. Durations are in minutes at 1440 per day, as A_ODOC's units give:
            // T1's 4320 is three days, T2's 7200 five, T3's 2880 two, and MS1's 0 makes it a
            // milestone. In A_NODE1, S_GROUP 1 marks a group and 0 a row node that holds one
            // activity through A_REL1. The MS tables hang MS1 under its own root.
            using (var doc = new TransportFolder()
                .Table("A_ODOC", "EDIT_FROM,UNIT_DU,UNIT_CAL,UNIT_RES", "2026/02/01,1440,1440,1440")
                .Table("A_VIEW", "ID,NAME", "1,WBS")
                .Table("A_RDEF", "CODE,DES", "W1,溶接工", "P1,塗装工")
                .Table("A_WPNDEF", "WNUM,WDES", "0,標準", "1,土日休み")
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
                // more adds its tables to the same folder before zipping, so they land in the
                // archive. The last test uses it to add a resource tree.
                more?.Invoke(doc);
                string kzd = Path.Combine(dir.Path, name);
                // CreateFromDirectory throws if the archive already exists, so two plans in one
                // folder need different names, as the second-window test gives them.
                ZipFile.CreateFromDirectory(doc.Path, kzd);
                return kzd;
            }
        }

        private static MainForm OpenFromCommandLine(string kzd)
        {
            // The path is set as the command line before the window is added, so the new window
            // opens on the document; the command-line test checks the group tree and rows it
            // shows.
            FormManager.SetCommandLineArguments(new[] { kzd });
            FormManager.AddForm(null, null);
            // The newly added window is taken as the last one in the manager's list, the same way
            // the second-window test finds the window its second open created.
            return FormManager.GetFormList().Last();
        }

        private static UranDocument Reopen(string kzd)
        {
            // A fresh document loaded straight from disk, independent of any window, so the
            // asserts see only what was saved.
            var doc = new UranDocument();
            doc.Load(kzd);
            return doc;
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Find searches all descendants. The [0] throws when no control has that name, so a
            // renamed control fails the test at once.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Select(MainForm form, string group)
        {
            // Matches by the node's text over the whole tree and takes the first match in
            // depth-first order. After a paste that leaves two groups named 躯体, the earlier one is
            // chosen. The tests rely on this selection to refill the grid with that group's rows.
            form.TreeViewControl.SelectedNode = Nodes(form.TreeViewControl.Nodes).First(n => n.Text == group);
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth-first, each parent before its children, which gives the
            // order the asserts list, such as WBS, 建築, 躯体, 仕上.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>The grid's rows (without the new row) as "ID 名前 開始 終了 期間".</summary>
        private static string[] Rows(MainForm form)
        {
            DataGridView grid = form.GetControl();
            // Columns missing from the current data view are skipped. The resource master
            // therefore yields just "CODE DES", and a blank row there still yields the single
            // space " ".
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(" ", new[] { "CODE", "DES", "ES1", "EF1", "DU" }.Where(grid.Columns.Contains).Select(c => r.Cells[c].FormattedValue))).ToArray();
        }


        /// <summary>Types the text into a cell of the grid as a user does, and leaves the cell.</summary>
        private static void Edit(MainForm form, int row, string column, string text)
        {
            DataGridView grid = form.GetControl();
            // The cell is made current first because BeginEdit always edits the current cell.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            // Setting the editing control's text stands in for typing. NotifyCurrentCellDirty
            // marks the cell changed, so EndEdit commits the value through the grid's normal
            // parse-and-push path instead of discarding it.
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
        }

        private static void SelectRows(MainForm form, params int[] rows)
        {
            DataGridView grid = form.GetControl();
            grid.ClearSelection();
            // The selection is cleared first and the rows are selected after setting CurrentCell,
            // because setting the current cell changes the selection. The first index becomes the
            // current row, which row commands such as Insert take as their position; rows must
            // hold at least one index.
            grid.CurrentCell = grid[0, rows[0]];
            foreach (int row in rows)
            {
                grid.Rows[row].Selected = true;
            }
        }

        private static void SelectCells(MainForm form, int row, params string[] columns)
        {
            DataGridView grid = form.GetControl();
            grid.ClearSelection();
            // The first column gives the current cell, and every listed cell of the same row is
            // then selected, for example DES, Note1, ES1 and Resources in the Delete-key test.
            grid.CurrentCell = grid[columns[0], row];
            foreach (string column in columns)
            {
                grid[column, row].Selected = true;
            }
        }

        /// <summary>Opens the grid's (or tree's) context menu and clicks the item.</summary>
        private static void ContextMenu(Control control, string item)
        {
            ContextMenuStrip menu = control.ContextMenuStrip;
            // Show raises the menu's Opening event, so any item state set there is in place before
            // the click. The item is found by its shown text, so the resource strings decide what
            // is clicked, and First throws if none matches. The menu is closed before PerformClick
            // so it does not stay up over any dialog the click opens.
            menu.Show(control, new System.Drawing.Point(5, 5));
            ToolStripItem found = menu.Items.Cast<ToolStripItem>().First(i => i.Text == item);
            menu.Close();
            found.PerformClick();
        }

        /// <summary>Clicks an item of the window's menu bar (its handler's name).</summary>
        private static void MainMenu(MainForm form, string handler)
        {
            // Calls the private click handler by name with a null sender. GetMethod returns null
            // for an unknown name and the call then throws, so a misspelt handler fails the test.
            typeof(MainForm).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs the action; when it shows a dialog of type T, answer gets it (and closes it).</summary>
        private static void Answer<T>(Action action, Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread. A modal dialog's loop keeps handling
            // messages while action is blocked inside it, so the tick can still see the dialog.
            // Every 50 ms the tick looks for a visible form of type T. If none ever appears, the
            // timer is disposed when action returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        // The timer stops before answer runs, so the dialog is answered once, even
                        // if answer itself pumps messages.
                        timer.Stop();
                        // answer must close the dialog, for example by clicking OK, or action
                        // never returns.
                        answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
        }

        private static ActivityBar Bar(UranDocument doc, string code)
        {
            // First throws when no activity has the code, which makes a rename that failed to save
            // show up as an error.
            return doc.ActivityBars.First(b => b.S_CODE == code);
        }

        [Fact]
        public void EditedCellsGoToTheBarAsOneUndoStepEachAndAreSaved()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                // MessageBoxes.Answer returns the boxes shown during the action, each as caption
                // and text joined by ": ". The empty result means none of the seven edits was
                // refused.
                Assert.Empty(MessageBoxes.Answer(() => {
                Edit(form, 0, "CODE", "T1A");
                Edit(form, 0, "DES", "基礎工事");
                Edit(form, 0, "PC", "50");
                Edit(form, 0, "QTY", "12.5");
                Edit(form, 0, "Note2", "メモ");
                // The calendar cell takes a pattern's name, while the saved WorkPattern is its
                // number: 1 for 土日休み in A_WPNDEF.
                Edit(form, 0, "Calendar", "土日休み");
                // The grid shows a finish one day before the stored S_EF. Typing 2026/02/12
                // therefore stores 2026/02/13, and with T2 starting on 02/05 that is 8 days, 8 ×
                // 1440 = 11520 minutes.
                Edit(form, 1, "EF1", "2026/02/12");
                }));
                // T1's row still reads three days, so changing its code, name, progress, quantity,
                // note and calendar left its dates as they were.
                Assert.Equal(new[] { "T1A 基礎工事 2026/02/02 2026/02/04 3", "T2 鉄骨 2026/02/05 2026/02/12 8" }, Rows(form));
                Assert.True(Control<MenuStrip>(form, "menuMain").Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(m => m.Name == "menuUndo").Enabled);
                MainMenu(form, "ClickMenuUndo");
                // One undo reverts only the last edit, bringing T2's finish back to 02/09 and 5
                // days, so each cell edit is its own undo step.
                Assert.Equal("T2 鉄骨 2026/02/05 2026/02/09 5", Rows(form)[1]);
                MainMenu(form, "ClickMenuRedo");
                // Redo comes first, so the file holds all seven edits.
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                ActivityBar t1 = Bar(doc, "T1A");
                // PC 50 and QTY 12.5 are stored as numbers, and the Note2 column writes S_NOTE[1].
                Assert.Equal(new object[] { "基礎工事", 50, 12.5, "メモ", 1 }, new object[] { t1.S_DES, t1.S_PC, t1.S_QTY, t1.S_NOTE[1], t1.WorkPattern });
                Assert.Equal(new DateTime(2026, 2, 13), Bar(doc, "T2").S_EF[0]);
                Assert.Equal(8 * 1440, Bar(doc, "T2").S_DU);
            }
        }

        [Fact]
        public void TypingIntoTheNewRowAddsAnActivityToTheSelectedGroup()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                form.GetControl().CurrentCell = form.GetControl()[0, 1];
                // Moving the current cell from row 1 to row 2, the new row, is how a user enters
                // it; the edit that follows commits a fresh activity.
                form.GetControl().CurrentCell = form.GetControl()[0, 2];
                Edit(form, 2, "DES", "配筋");
                // The new activity has no code, so its row begins with a space, which Trim drops.
                // It starts on 2026/02/01 and lasts one day (1440 minutes), so its shown finish is
                // the same day.
                Assert.Equal("配筋 2026/02/01 2026/02/01 1", Rows(form)[2].Trim());
                form.SaveDocument(kzd);
                form.Close();
                ActivityBar bar = Reopen(kzd).ActivityBars.First(b => b.S_DES == "配筋");
                // It is attached under the group that was selected, 躯体.
                Assert.Equal(new object[] { "躯体", new DateTime(2026, 2, 1), 1440 }, new object[] { bar.GetTreeNode(TreeId.WBS).Parent.S_DES, bar.S_ES[0], bar.S_DU });
            }
        }

        [Fact]
        public void InsertPutsNewActivitiesOnRowsBeforeTheSelectedOnes()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                SelectRows(form, 1);
                // With row 1 (T2) selected, Insert puts one empty activity on a new row before it.
                ContextMenu(form.GetControl(), R.LANG_MSG_INSERT);
                Assert.Equal(3, Rows(form).Length);
                form.SaveDocument(kzd);
                form.Close();
                // Nodes[0].Nodes[0] is 建築's first child, 躯体. Its row nodes in order give T1, the
                // new activity's empty code, then T2.
                KzTreeNode group = Reopen(kzd).GetRootNode(TreeId.WBS).Nodes[0].Nodes[0];
                Assert.Equal(new[] { "T1", "", "T2" }, group.Nodes.Select(n => (string)((ActivityBar)n.AbstractBars[0]).S_CODE));
            }
        }

        [Fact]
        public void DeletedRowsGoWithTheirResourcesAndUndoBringsThemBackInPlace()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                SelectRows(form, 0);
                // Deleting T1's row also removes its resource bar, which is the plan's only one,
                // so ResourceBars becomes empty.
                ContextMenu(form.GetControl(), R.LANG_MSG_DELETE);
                Assert.Equal(new[] { "T2" }, Rows(form).Select(r => r.Split(' ')[0]));
                Assert.Empty(form.Document.ResourceBars);
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal(new[] { "T1", "T2" }, Rows(form).Select(r => r.Split(' ')[0]));
                // Undo restores the activity on row 0 together with its resource, shown as the
                // name followed by the quantity in parentheses.
                Assert.Equal("溶接工(2)", form.GetControl().Rows[0].Cells["Resources"].FormattedValue);
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                Assert.Equal(new[] { "T2", "T3", "MS1" }, doc.ActivityBars.Select(b => (string)b.S_CODE));
                Assert.Empty(doc.ResourceBars);
                // Only T2's row node stays under 躯体, so the node that held T1 goes too.
                Assert.Single(doc.GetRootNode(TreeId.WBS).Nodes[0].Nodes[0].Nodes);
            }
        }

        [Fact]
        public void DeleteKeyClearsTheSelectedCellsButNotDatesAndClearsResources()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                SelectCells(form, 0, "DES", "Note1", "ES1", "Resources");
                // OnKeyDown is called through reflection so the grid gets Delete as if from the
                // keyboard, without needing focus.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form.GetControl(), new object[] { new KeyEventArgs(Keys.Delete) });
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                ActivityBar t1 = Bar(doc, "T1");
                // DES and Note1 become empty strings, ES1 keeps 2026/02/02, and T1 loses both
                // welders.
                Assert.Equal(new object[] { "", "", new DateTime(2026, 2, 2), 0 }, new object[] { t1.S_DES, t1.S_NOTE[0], t1.S_ES[0], t1.ResourceBars.Count });
            }
        }

        [Fact]
        public void RowsAreCutCopiedAndPastedThroughTheEditorsClipboardButNotIntoMilestones()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                SelectRows(form, 0);
                ContextMenu(form.GetControl(), R.LANG_MSG_COPY);
                SelectRows(form, 1);
                // Paste over the selected row 1 replaces T2 with a copy of T1. Insert-paste at row
                // 0 then adds another copy before it, giving three T1 rows.
                ContextMenu(form.GetControl(), R.LANG_MSG_PASTE);
                SelectRows(form, 0);
                ContextMenu(form.GetControl(), R.LANG_MSG_INSPASTE);
                Assert.Equal(new[] { "T1", "T1", "T1" }, Rows(form).Select(r => r.Split(' ')[0]));
                SelectRows(form, 0);
                // Cut takes row 0 out of 躯体, which leaves two T1 rows there, and keeps it for the
                // next paste.
                ContextMenu(form.GetControl(), R.LANG_MSG_CUT);
                Select(form, "仕上");
                SelectRows(form, 0);
                ContextMenu(form.GetControl(), R.LANG_MSG_INSPASTE);
                Assert.Equal(new[] { "T1", "T3" }, Rows(form).Select(r => r.Split(' ')[0]));
                Control<ComboBox>(form, "comboView").SelectedItem = R.LANG_DATA_MSVIEW;
                SelectRows(form, 0);
                // In the milestone view the paste is refused with a message that has an empty
                // caption, and the milestones are unchanged.
                Assert.Equal(new[] { ": " + R.LANG_MSG_FAILPASTE }, MessageBoxes.Answer(() => ContextMenu(form.GetControl(), R.LANG_MSG_PASTE)));
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                // EnumerateDescendants walks the WBS tree in order. Each bar prints as code, name,
                // parent group and days, so T1's 4320 minutes give 3 and T3's 2880 give 2.
                Assert.Equal(new[] { "T1 基礎 躯体 3", "T1 基礎 躯体 3", "T1 基礎 仕上 3", "T3 外装 仕上 2" }, doc.GetRootNode(TreeId.WBS).EnumerateDescendants()
                    .SelectMany(n => n.AbstractBars).Select(a => a.GetActivityBar()).Select(b => b.S_CODE + " " + b.S_DES + " " + b.GetTreeNode(TreeId.WBS).Parent.S_DES + " " + b.S_DU / 1440));
            }
        }

        [Fact]
        public void TheResourceDialogSetsTheActivitysResourcesWithTheQuantityReconverted()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                SelectCells(form, 1, "Resources");
                // T2's resource cell is current when the dialog opens, so the dialog edits T2's
                // resources.
                Answer<EditResourceDialog>(() => ContextMenu(form.GetControl(), R.LANG_MENU_RESOURCE_SETTING), dialog =>
                {
                    DataGridView grid = Control<DataGridView>(dialog, "dataGridUseResources");
                    // Inserting a line gives a blank resource row. Type then picks P1 as the combo
                    // would and presses Enter.
                    grid.ContextMenuStrip.Items["menuInsertNext"].PerformClick();
                    Type(grid, 0, "resourceDefColumn", "P1 塗装工", Keys.Enter);
                    var item = (CopyHierarchy.DataView.ResourceBarItem)grid.Rows[0].DataBoundItem;
                    // Quantity 3 is set while the type is still per unit. Switching to Total then
                    // reconverts it by T2's five days: 3 × 5 = 15.
                    item.Quantity = 3;
                    item.Protype = CopyHierarchy.DataView.ResourceProtype.Total;
                    Control<Button>(dialog, "buttonOk").PerformClick();
                });
                Assert.Equal("塗装工(15)", form.GetControl().Rows[1].Cells["Resources"].FormattedValue);
                form.SaveDocument(kzd);
                form.Close();
                ResourceBar rbar = Bar(Reopen(kzd), "T2").ResourceBars.Single();
                // The saved bar has code P1, S_QTY 15.0 and S_PROTYPE 1 for Total, against the
                // per-unit 0 that A_RES gives T1.
                Assert.Equal(new object[] { "P1", 15.0, 1 }, new object[] { (string)rbar.S_RES_CODE, rbar.S_QTY, rbar.S_PROTYPE });
            }
        }

        [Fact]
        public void AGroupCellMovesTheActivityToTheGroupChosenAndUndoMovesItBack()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                // T1 shares its row with T2, so it moves onto a new row and undo must put it back.
                KzTreeNode shared = Bar(form.Document, "T1").GetTreeNode(TreeId.WBS);
                // Attaching T2 to T1's row node makes the two bars share one row.
                Bar(form.Document, "T2").SetTreeNode(TreeId.WBS, shared);
                Select(form, "躯体");
                SelectCells(form, 0, "Group1");
                // The Group1 cell's menu item is named from the view "WBS" plus the setting text.
                // Choosing 仕上 in the dialog moves T1 there.
                Answer<AttachHierarchyDialog>(() => ContextMenu(form.GetControl(), "WBS" + R.LANG_MSG_SETTING), dialog =>
                {
                    TreeView tree = Control<TreeView>(dialog, "treeHierarchy");
                    tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == "仕上");
                    Control<Button>(dialog, "buttonOK").PerformClick();
                });
                // T1 is now in 仕上, on a new row of its own.
                Assert.Equal("仕上", form.GetControl().Rows[0].Cells["Group1"].FormattedValue);
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal(new[] { "T1", "T2" }, Rows(form).Select(r => r.Split(' ')[0]));
                // After undo T1 is back on the shared node, ahead of T2, and not on a node of its
                // own.
                Assert.Equal(new[] { "T1", "T2" }, shared.AbstractBars.Select(b => (string)b.GetActivityBar().S_CODE));
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                Assert.Equal("仕上", Bar(Reopen(kzd), "T1").GetTreeNode(TreeId.WBS).Parent.S_DES);
            }
        }

        [Fact]
        public void ColumnWidthsAreKeptForTheNextList()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "躯体");
                // The width set while 躯体 is shown must survive the grid being refilled for 仕上.
                form.GetControl().Columns["DES"].Width = 222;
                Select(form, "仕上");
                Assert.Equal(222, form.GetControl().Columns["DES"].Width);
                form.Close();
            }
        }

        [Fact]
        public void ChangingTheQuantityTypeReconvertsByTheWorkingDaysAndTheResourceUnit()
        {
            using (var dir = new TransportFolder())
            {
                UranDocument doc = Reopen(Plan(dir));
                // The item wraps T1's resource bar directly, with no window: 2 welders per unit
                // over T1's three days.
                var item = new CopyHierarchy.DataView.ResourceBarItem(doc) { Rbar = Bar(doc, "T1").ResourceBars[0] };
                item.Protype = CopyHierarchy.DataView.ResourceProtype.Total;
                // Converting per unit to total: 2 × 3 days = 6.
                Assert.Equal(6, item.Quantity);
                item.LeadR = 1440;
                // With a lead of 1440 minutes, one day, converting back gives 3, which is 6 over
                // the two days left.
                item.Protype = CopyHierarchy.DataView.ResourceProtype.Unit;
                Assert.Equal(3, item.Quantity);
                item.ReconversionMode = CopyHierarchy.DataView.ResourceBarItem.QuantityReconversionMode.EnableOnlyDuR;
                // In EnableOnlyDuR mode, switching the type does not reconvert, so the 3 stays 3.
                item.Protype = CopyHierarchy.DataView.ResourceProtype.Total;
                Assert.Equal(3, item.Quantity);
                // A lead of 5000 minutes, longer than T1's 4320, is refused with
                // InputValidationException, and the earlier 1440 is kept.
                Assert.Throws<CopyHierarchy.DataView.InputValidationException>(() => item.LeadR = 5000);
                Assert.Equal(1440, item.LeadR);
            }
        }

        [Fact]
        public void AChangedDurationMovesTheFinishAndAChangedStartKeepsTheDuration()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "躯体");
                // Duration 2 moves T1's finish. The start edit to 02/10 that follows keeps those 2
                // days, showing 02/10 to 02/11.
                Edit(form, 0, "DU", "2");
                Edit(form, 0, "ES1", "2026/02/10");
                // A finish of 02/03, before T2's start on 02/05, leaves the start alone and gives
                // 0 days, shown as finishing 02/04.
                Edit(form, 1, "EF1", "2026/02/03");
                Assert.Equal(new[] { "T1 基礎 2026/02/10 2026/02/11 2", "T2 鉄骨 2026/02/05 2026/02/04 0" }, Rows(form));
                Control<ComboBox>(form, "comboView").SelectedItem = R.LANG_DATA_MSVIEW;
                // In the milestone view, entering a shown finish of 02/20 stores 02/21 as both
                // start and finish, with duration 0.
                Edit(form, 0, "EF1", "2026/02/20");
                ActivityBar milestone = Bar(form.Document, "MS1");
                Assert.Equal(new object[] { new DateTime(2026, 2, 21), new DateTime(2026, 2, 21), 0 }, new object[] { milestone.S_ES[0], milestone.S_EF[0], milestone.S_DU });
                // Clearing Modified lets Close go through without a save prompt, which nothing
                // here answers.
                form.Document.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void MilestonesAreInsertedAndTheirDateIsSetWithTheDateDialog()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Control<ComboBox>(form, "comboView").SelectedItem = R.LANG_DATA_MSVIEW;
                SelectRows(form, 0);
                // Insert in the milestone view adds a milestone at row 0, before MS1.
                ContextMenu(form.GetControl(), R.LANG_MSG_INSERT);
                Edit(form, 0, "DES", "着工");
                SelectCells(form, 1, "ES1");
                Answer<DateSettingDialog>(() => ContextMenu(form.GetControl(), R.LANG_MSG_DATESET), dialog =>
                {
                    // The date dialog, opened on MS1's start cell, sets the date, and its accept
                    // button closes it.
                    dialog.Date = new DateTime(2026, 2, 15);
                    dialog.AcceptButton.PerformClick();
                });
                // Milestone rows show their finish one day before their start. The new one has no
                // code and starts on 2026/02/01.
                Assert.Equal(new[] { " 着工 2026/02/01 2026/01/31", "MS1 上棟 2026/02/15 2026/02/14" }, Rows(form));
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                // Milestones hang directly under the TreeId.Sc root, and the inserted one comes
                // before MS1 there.
                Assert.Equal(new[] { "着工", "上棟" }, doc.GetRootNode(TreeId.Sc).Nodes.Select(n => ((ActivityBar)n.AbstractBars[0]).S_DES));
                Assert.Equal(new DateTime(2026, 2, 15), Bar(doc, "MS1").S_EF[0]);
            }
        }

        [Fact]
        public void ACopiedGroupIsPastedWithItsActivitiesAndMergedIntoAGroupOfTheSameName()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                // The tree's own context menu copies the whole group 躯体 with its activities.
                ContextMenu(form.TreeViewControl, R.LANG_MSG_COPY);
                Select(form, "仕上");
                // Pasting into 仕上 adds a 躯体 group beneath it.
                ContextMenu(form.TreeViewControl, R.LANG_MSG_PASTE);
                Select(form, "建築");
                // 建築 already has a child named 躯体, so pasting there asks first, and No is the
                // answer. The asserts show the tree still holds five groups, and the saved 建築 > 躯体
                // holds T1 and T2 twice.
                var boxes = MessageBoxes.Answer(() => ContextMenu(form.TreeViewControl, R.LANG_MSG_PASTE), DialogResult.No);
                Assert.Equal(new[] { R.LANG_MSG_CONF + ": " + R.LANG_MSG_THISGROUP1 + "躯体" + R.LANG_MSG_THISGROUP2 + R.LANG_MSG_MERGEGROUP }, boxes);
                Assert.Equal(new[] { "WBS", "建築", "躯体", "仕上", "躯体" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                Select(form, "仕上");
                // The detailed paste is picked by its literal menu text. It inserts the copied
                // group into 仕上 without its bars, so its row nodes arrive without activities.
                Answer<PasteDialog>(() => ContextMenu(form.TreeViewControl, "詳細貼り付け..."), dialog =>
                {
                    Control<RadioButton>(dialog, "radioInsert").Checked = true;
                    Control<CheckBox>(dialog, "checkCopyBars").Checked = false;
                    dialog.AcceptButton.PerformClick();
                });
                form.SaveDocument(kzd);
                // Saving comes before the undo, and Close is answered No, so the reopened file
                // holds the state with the detailed paste.
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal(5, Nodes(form.TreeViewControl.Nodes).Length);
                MessageBoxes.Answer(form.Close, DialogResult.No);
                UranDocument doc = Reopen(kzd);
                KzTreeNode building = doc.GetRootNode(TreeId.WBS).Nodes[0];
                // code names a node by its first bar's code, or by its own name when it has no
                // bar, which covers groups and the empty rows left by the barless paste.
                Func<KzTreeNode, string> code = n => n.AbstractBars.Count == 0 ? n.S_DES : (string)((ActivityBar)n.AbstractBars[0]).S_CODE;
                Assert.Equal(new[] { "T1", "T2", "T1", "T2" }, building.Nodes[0].Nodes.Select(code));
                Assert.Equal(new[] { "T3", "躯体", "T1", "T2", "躯体", "", "" }, building.Nodes[1].EnumerateDescendants().Select(code));
                // There are eight activities: the plan's four plus two more copies each of T1 and
                // T2. T1's welder bar is copied with it, giving three W1 bars.
                Assert.Equal(8, doc.ActivityBars.Count);
                Assert.Equal(3, doc.ResourceBars.Count(r => r.S_RES_CODE == "W1"));
            }
        }

        [Fact]
        public void DeletingAGroupAsksFirstAndTakesItsActivitiesUntilUndone()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                // MessageBoxes.Answer is given no result here, and deleting the group also removes
                // T1 and T2 from the document.
                Assert.Equal(new[] { R.LANG_MSG_CONF + ": " + R.LANG_MSG_SAMETIMEDELBAR }, MessageBoxes.Answer(() => ContextMenu(form.TreeViewControl, R.LANG_MSG_DELETE)));
                Assert.Equal(new[] { "WBS", "建築", "仕上" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                Assert.Equal(new[] { "T3", "MS1" }, form.Document.ActivityBars.Select(b => (string)b.S_CODE));
                MainMenu(form, "ClickMenuUndo");
                // Undo restores the group, which is selected again so the grid lists its rows.
                Select(form, "躯体");
                Assert.Equal(new[] { "T1", "T2" }, Rows(form).Select(r => r.Split(' ')[0]));
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                Assert.Equal(new[] { "T3", "MS1" }, Reopen(kzd).ActivityBars.Select(b => (string)b.S_CODE));
            }
        }

        [Fact]
        public void SearchFindsTheNextAndPreviousCellWithTheCaseWidthAndWholeCellOptions()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "躯体");
                DataGridView grid = form.GetControl();
                // The search starts from the first cell.
                grid.CurrentCell = grid[0, 0];
                MainMenu(form, "ClickMenuSearch");
                SearchDialog dialog = Application.OpenForms.OfType<SearchDialog>().Single();
                Action<string, bool, bool, bool, string> search = (text, caseSensitive, widthSensitive, whole, button) =>
                {
                    Control<TextBox>(dialog, "textSearchText").Text = text;
                    Control<CheckBox>(dialog, "checkDistinguishCapitalAndSmallLetter").Checked = caseSensitive;
                    Control<CheckBox>(dialog, "checkDistinguishEmAndNormalWidth").Checked = widthSensitive;
                    Control<CheckBox>(dialog, "checkAgressCompletely").Checked = whole;
                    Control<Button>(dialog, button).PerformClick();
                };
                // Column 3 holds names and column 2 codes in this grid, so 鉄 is found in T2's name
                // on row 1.
                search("鉄", true, true, false, "buttonSearchNext");
                Assert.Equal(new[] { 3, 1 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });
                // A case-sensitive t1 matches nothing, since the code is T1, so the current cell
                // stays on row 1.
                search("t1", true, true, false, "buttonSearchPrev");
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                // Without case and width sensitivity, the full-width ｔ１ matches T1, found backward
                // at its code on row 0.
                search("ｔ１", false, false, false, "buttonSearchPrev");
                Assert.Equal(new[] { 2, 0 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });
                // With whole-cell matching, 基 alone does not match 基礎 and the cell stays put; 基礎
                // then matches T1's name at column 3.
                search("基", true, true, true, "buttonSearchNext");
                Assert.Equal(0, grid.CurrentCell.RowIndex);
                search("基礎", true, true, true, "buttonSearchNext");
                Assert.Equal(new[] { 3, 0 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });
                dialog.Close();
                form.Close();
            }
        }

        [Fact]
        public void NarrowingShowsOnlyTheGroupsWhoseActivitiesOrResourcesMatch()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Answer<NarrowingDialog>(() => MainMenu(form, "ClickMenuNarrow"), dialog =>
                {
                    // Text box 5 takes 溶接, which matches T1's welder resource, so only 躯体 and its
                    // parents stay in the tree.
                    dialog.Controls.OfType<TextBox>().ElementAt(5).Text = "溶接";
                    dialog.AcceptButton.PerformClick();
                });
                Assert.Equal(new[] { "WBS", "建築", "躯体" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                // The filter is cleared first, so the second narrowing starts from the full tree.
                MainMenu(form, "ClickMenuNarrowClear");
                Answer<NarrowingDialog>(() => MainMenu(form, "ClickMenuNarrow"), dialog =>
                {
                    // Text box 3 takes 外, which matches T3's name 外装, leaving 仕上.
                    dialog.Controls.OfType<TextBox>().ElementAt(3).Text = "外";
                    dialog.AcceptButton.PerformClick();
                });
                Assert.Equal(new[] { "WBS", "建築", "仕上" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                form.Close();
            }
        }

        /// <summary>Answers Mono's save dialog with the path.</summary>
        private static void SaveAs(Action action, string path)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The save dialog is told apart from other forms by a control whose type is
                    // named DirComboBox, found at any depth by All.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && All(f).Any(c => c.GetType().Name == "DirComboBox"));
                    if (dialog != null)
                    {
                        timer.Stop();
                        // The file-name box is the plain ComboBox whose text holds no "*", which
                        // sets it apart from the filter box. The & is stripped because it marks
                        // the button's access key.
                        All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text.Length > 0 && !c.Text.Contains("*")).Text = path;
                        All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }
                };
                timer.Start();
                action();
            }
        }

        private static Control[] All(Control control)
        {
            // Like Nodes, this flattens the control tree depth-first, each parent before its
            // children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        [Fact]
        public void TheMonthlyCountListSubtotalsTheNotesAndIsCopiedAndWrittenAsCsv()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "建築");
                // With checkDescendant set, the list covers every group below 建築, so all three
                // activities are counted.
                Control<CheckBox>(form, "checkDescendant").Checked = true;
                string csv = Path.Combine(dir.Path, "count.csv");
                string[] shown = null;
                Answer<CountListDialog>(() => MainMenu(form, "ClickMenuCountList"), dialog =>
                {
                    DataGridView grid = Control<DataGridView>(dialog, "dataGridCount");
                    // Only the first seven columns are read. Note1 is subtotalled per month: 10 +
                    // 20 = 30 for February, 5 for March and 35 overall, with T2's 20.7 counted as
                    // 20.
                    shown = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Take(7).Select(c => c.FormattedValue))).ToArray();
                    grid.SelectAll();
                    // The copy item puts the selected cells on the system clipboard, which is
                    // checked by the 鉄骨 text.
                    grid.ContextMenuStrip.Items["CopyToolStripMenuItem"].PerformClick();
                    // The CSV button opens the save dialog, which SaveAs answers with csv. Any
                    // boxes shown afterward are answered by MessageBoxes.Answer.
                    MessageBoxes.Answer(() => SaveAs(() => Control<Button>(dialog, "buttonOutputCsv").PerformClick(), csv));
                    dialog.Close();
                });
                Func<string, string> month = m => "2026" + R.LANG_TITLE_YEAR + m + R.LANG_TITLE_MONTH_TOTAL;
                Assert.Equal(new[] { "1,202602,,躯体,T1,基礎,10", "2,202602,,躯体,T2,鉄骨,20", "3,," + month("02") + ",,,,30",
                    "4,202603,,仕上,T3,外装,5", "5,," + month("03") + ",,,,5", "6,," + R.LANG_TITLE_GRANDTOTAL + ",,,,35" }, shown);
                Assert.Contains("鉄骨", Clipboard.GetText());
                string[] lines = File.ReadAllLines(csv, System.Text.Encoding.GetEncoding("shift_jis"));
                Assert.Equal("No.," + R.LANG_MSG_YM + ",," + R.LANG_MSG_CUTEGORY + "," + R.LANG_MSG_TASKID + "," + R.LANG_MSG_TASKNAME + "," + R.LANG_MSG_NOTE1, string.Join(",", lines[0].Split(',').Take(7)));
                Assert.Equal("6,," + R.LANG_TITLE_GRANDTOTAL + ",,,,35", string.Join(",", lines[6].Split(',').Take(7)));
                form.Close();
            }
        }

        [Fact]
        public void EditCopyPutsTheRowsOnTheClipboardAsQuotedTabbedTextIndentedByDepth()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "建築");
                Control<CheckBox>(form, "checkDescendant").Checked = true;
                // Rows 0 and 2 are T1 and T3, so T2 on row 1 is left out.
                SelectRows(form, 0, 2);
                MainMenu(form, "ClickMenuCopy");
                string[] lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Each field is quoted and tab-separated, and the name is indented with two
                // full-width spaces for these rows. T3 has no resources, so its fifth field is
                // empty.
                Assert.Equal(new[] { "\"1\"\t\"3\"\t\"T1\"\t\"　　基礎\"\t\"溶接工(2)\"", "\"3\"\t\"3\"\t\"T3\"\t\"　　外装\"\t" },
                    lines.Select(l => string.Join("\t", l.Split('\t').Take(5))));
                // The editor's own clipboard holds the rows as a data set of activity items, ready
                // to paste.
                Assert.IsType<ClipboardDataSet<CopyHierarchy.DataView.ActivityBarItem>>(ZalriTra.WbsEditor.Program.clipboard.Get());
                form.Close();
            }
        }

        [Fact]
        public void CommandLineOpensTheDocumentWithItsGroupTreeActivitiesAndMilestones()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                // The tree shows only groups, not row nodes.
                Assert.Equal(new[] { "WBS", "建築", "躯体", "仕上" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                Select(form, "躯体");
                Assert.Equal(new[] { "T1 基礎 2026/02/02 2026/02/04 3", "T2 鉄骨 2026/02/05 2026/02/09 5" }, Rows(form));
                Assert.Equal("溶接工(2)", form.GetControl().Rows[0].Cells["Resources"].FormattedValue);
                Select(form, "建築");
                // 建築 has no activities of its own, so its list stays empty until descendants are
                // included.
                Assert.Empty(Rows(form));
                Control<CheckBox>(form, "checkDescendant").Checked = true;
                Assert.Equal(3, Rows(form).Length);
                Control<ComboBox>(form, "comboView").SelectedItem = R.LANG_DATA_MSVIEW;
                // MS1's stored date is 02/10, and its row shows the finish a day before.
                Assert.Equal(new[] { "MS1 上棟 2026/02/10 2026/02/09" }, Rows(form));
                form.Close();
            }
        }

        [Fact]
        public void FileOpenFillsTheEmptyWindowAndASecondDocumentGetsASecondWindow()
        {
            using (var dir = new TransportFolder())
            {
                // A window without a document, so its FilePath is null.
                FormManager.AddForm(null, null);
                MainForm form = FormManager.GetFormList().Last();
                Assert.Null(form.FilePath);
                string first = Plan(dir), second = Plan(dir, "other.kzd");
                // The first open fills this empty window.
                Assert.True(form.OpenDocument(first));
                Assert.Equal(first, form.FilePath);
                // The second open leaves this window as it is and puts the other document in a new
                // window, titled with the file name without its extension.
                Assert.True(form.OpenDocument(second));
                MainForm other = FormManager.GetFormList().Last();
                Assert.NotSame(form, other);
                Assert.Equal(second, other.FilePath);
                Assert.Equal(R.LANG_TITLE + " - other", other.Text);
                other.Close();
                form.Close();
                // A closed window leaves the manager's list.
                Assert.DoesNotContain(form, FormManager.GetFormList());
            }
        }

        [Fact]
        public void SaveAsWritesTheDocumentUnderTheNewNameAndItReopensTheSame()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                // The change is made directly on the document, so the save must write it.
                form.Document.ActivityBars.First(b => b.S_CODE == "T3").S_DES = "外壁";
                string copy = Path.Combine(dir.Path, "copy.kzd");
                // Saving under a new path makes that path the window's FilePath and names its
                // title.
                form.SaveDocument(copy);
                Assert.Equal(copy, form.FilePath);
                Assert.Equal(R.LANG_TITLE + " - copy", form.Text);
                UranDocument doc = Reopen(copy);
                Assert.Equal(new[] { "基礎", "鉄骨", "外壁", "上棟" }, doc.ActivityBars.Select(b => b.S_DES));
                Assert.Equal("躯体", doc.ActivityBars[0].GetTreeNode(TreeId.WBS).Parent.S_DES);
                // The resource code maps to its name through the definitions saved with it.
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
                // Marking the document changed makes Close ask whether to save, naming the file
                // plan.
                form.Document.Modified = true;
                // Cancel keeps the window open.
                Assert.Equal(new[] { R.LANG_TITLE + ": " + R.LANG_MSG_SAVE1 + "plan" + R.LANG_MSG_SAVE2 }, MessageBoxes.Answer(form.Close, DialogResult.Cancel));
                Assert.Contains(form, FormManager.GetFormList());
                // No closes the window without saving, after exactly one prompt.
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
                // Takes the first window in the manager's list; a failed open must leave its
                // FilePath null.
                MainForm form = FormManager.GetFormList().First();
                bool opened = true;
                // OpenDocument reports the read error in one box and returns false.
                var boxes = MessageBoxes.Answer(() => opened = form.OpenDocument(bad));
                Assert.False(opened);
                Assert.StartsWith(R.LANG_MSG_READERR + ": " + R.LANG_MSG_FAILREAD, Assert.Single(boxes));
                Assert.Null(form.FilePath);
            }
        }

        [Fact]
        public void TheGroupViewEditsASubGroupsCodeAndNameWithUndoAndRedoAndTheyAreSaved()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                // Switching the data list to groups shows 建築's sub-groups as rows.
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_GROUP1;
                Select(form, "建築");
                // The code is stored upper-cased, so b1 becomes B1.
                Edit(form, 0, "CODE", "b1");
                Edit(form, 0, "DES", "躯体工事");
                // The group's new name shows in the tree at once.
                Assert.Equal(new[] { "WBS", "建築", "躯体工事", "仕上" }, Nodes(form.TreeViewControl.Nodes).Select(n => n.Text));
                MainMenu(form, "ClickMenuUndo");
                // One undo reverts only the name. 仕上 has no code, so its row begins with a space
                // that Trim drops.
                Assert.Equal(new[] { "B1 躯体", "仕上" }, Rows(form).Select(r => r.Trim()));
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                KzTreeNode group = Reopen(kzd).GetRootNode(TreeId.WBS).Nodes[0].Nodes[0];
                Assert.Equal("B1 躯体工事", group.S_CODE + " " + group.S_DES);
            }
        }

        [Fact]
        public void TheGroupViewsMenuCreatesAGroupBarWhoseCellsAreEditedAndDeletesIt()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_GROUP1;
                Select(form, "建築");
                SelectRows(form, 1);
                // On 仕上's row, this creates a group bar for that group.
                ContextMenu(form.GetControl(), R.LANG_MENU_CREATEGROUPBAR);
                // A shown finish of 03/05 is stored as 03/06.
                Edit(form, 1, "EF1", "2026/03/05");
                Edit(form, 1, "BarNote1", "外装一式");
                form.SaveDocument(kzd);
                // The saved bar is on 仕上's node, starts on 2026/02/01, and holds BarNote1 in
                // S_NOTE[0].
                ActivityBar bar = Reopen(kzd).GetRootNode(TreeId.WBS).Nodes[0].Nodes[1].AbstractBars.OfType<ActivityBar>().Single(b => b.IsGroupBar());
                Assert.Equal(new object[] { "仕上", new DateTime(2026, 2, 1), new DateTime(2026, 3, 6), "外装一式" }, new object[] { bar.S_DES, bar.S_ES[0], bar.S_EF[0], bar.S_NOTE[0] });
                SelectRows(form, 1);
                // Deleting the bar leaves the node with no bars and the four activities as before.
                ContextMenu(form.GetControl(), R.LANG_MENU_DELGROUPBAR);
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                Assert.Empty(doc.GetRootNode(TreeId.WBS).Nodes[0].Nodes[1].AbstractBars);
                Assert.Equal(4, doc.ActivityBars.Count);
            }
        }

        [Fact]
        public void TheResourceBarGridEditsTheQuantityTypeAndResourceAsOneUndoStepEach()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_RESBAR;
                Select(form, "躯体");
                Assert.Empty(MessageBoxes.Answer(() =>
                {
                    // Quantity 5 per unit over T1's three days becomes 15 when switched to Total.
                    // The resource is then changed to P1, and none of the three edits is refused.
                    Edit(form, 0, "Quantity", "5");
                    Edit(form, 0, "Protype", R.LANG_MSG_TOTAL);
                    Edit(form, 0, "Resource", "P1 塗装工");
                }));
                // One undo reverts only the resource change, back to 溶接工, and the total 15 stays.
                MainMenu(form, "ClickMenuUndo");
                DataGridView grid = form.GetControl();
                Assert.Equal(new object[] { "T1", "溶接工", R.LANG_MSG_TOTAL, "15" }, new[] { "CODE", "Resource", "Protype", "Quantity" }.Select(c => grid.Rows[0].Cells[c].FormattedValue));
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                ResourceBar rbar = Reopen(kzd).ResourceBars.Single();
                Assert.Equal(new object[] { "T1", "P1", 15.0, 1 }, new object[] { (string)rbar.GetActivityBar().S_CODE, (string)rbar.S_RES_CODE, rbar.S_QTY, rbar.S_PROTYPE });
            }
        }

        [Fact]
        public void TheResourceBarGridsResourceCellLeftWithNothingChosenKeepsTheResource()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_RESBAR;
                Select(form, "躯体");
                DataGridView grid = form.GetControl();
                grid.CurrentCell = grid["Resource", 0];
                // Editing starts on the resource cell. Moving to Quantity without choosing
                // anything leaves edit mode, and the resource is kept.
                grid.BeginEdit(true);
                grid.CurrentCell = grid["Quantity", 0];
                Assert.Equal(new object[] { false, "溶接工" }, new object[] { grid.IsCurrentCellInEditMode, grid["Resource", 0].FormattedValue });
                form.Close();
            }
        }

        [Fact]
        public void TheResourceBarGridDeletesTheSubGroupsBarsUntilUndone()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_RESBAR;
                Select(form, "建築");
                Control<CheckBox>(form, "checkDescendant").Checked = true;
                DataGridView grid = form.GetControl();
                // T1's row shows 躯体 in Group1 and nothing in Group2.
                Assert.Equal(new object[] { "T1", "躯体", "" }, new[] { "CODE", "Group1", "Group2" }.Select(c => grid.Rows[0].Cells[c].FormattedValue));
                SelectRows(form, 0);
                // Deleting the only resource bar empties the grid, while the four activities stay.
                ContextMenu(grid, R.LANG_MSG_DELETE);
                Assert.Equal(0, grid.Rows.Count);
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal("溶接工", grid.Rows[0].Cells["Resource"].FormattedValue);
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                Assert.Empty(doc.ResourceBars);
                Assert.Equal(4, doc.ActivityBars.Count);
            }
        }

        [Fact]
        public void HelpThatCannotBeOpenedIsReported()
        {
            MainForm form = FormManager.GetFormList().First();
            // One error box with the view-help failure text is expected, and the handler itself
            // does not throw.
            Assert.Equal(new[] { R.LANG_MSG_ERR + ": " + R.LANG_MSG_VIEWHELP_FAILED }, MessageBoxes.Answer(() => MainMenu(form, "ClickMenuShowHelp")));
        }

        /// <summary>Opens the plan on the resource master (the data list's 資源マスタ).</summary>
        private static MainForm ResourceMaster(string kzd)
        {
            // The master's rows show code and name, followed by one blank row for a new
            // definition.
            MainForm form = OpenFromCommandLine(kzd);
            Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_RESMASTER;
            return form;
        }

        [Fact]
        public void TypingIntoTheResourceMastersBlankRowAddsADefinitionUntilUndone()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = ResourceMaster(kzd);
                // Row 2 is the blank row after W1 and P1.
                Edit(form, 2, "CODE", "C1");
                Edit(form, 2, "DES", "クレーン");
                Assert.Equal(new[] { "W1 溶接工", "P1 塗装工", "C1 クレーン", " " }, Rows(form));
                // Code and name were two edits, so it takes two undos to remove the new
                // definition.
                MainMenu(form, "ClickMenuUndo");
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal(3, Rows(form).Length);
                MainMenu(form, "ClickMenuRedo");
                MainMenu(form, "ClickMenuRedo");
                Assert.Equal("C1 クレーン", Rows(form)[2]);
                form.SaveDocument(kzd);
                form.Close();
                // Only C1's name is checked.
                Assert.Equal(new[] { "W1", "P1", "C1 クレーン" }, Reopen(kzd).ResourceDefs.Select(d => d.Id + (d.Id == "C1" ? " " + d.Name : "")));
            }
        }

        [Fact]
        public void AResourceRenamedInTheMasterKeepsItsActivitiesAndAnEmptyOrDuplicatedCodeIsRefused()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = ResourceMaster(kzd);
                // Renaming W1 to W2 also changes the code on T1's resource bar.
                Edit(form, 0, "CODE", "W2");
                Edit(form, 0, "DES", "溶接班");
                // Row 1 refuses W2 as a duplicate and then an empty code, each with its own
                // message, and keeps P1.
                Assert.Equal(new[] { ": " + R.LANG_MSG_DUPLICATED, ": " + R.LANG_MSG_IDNOEMPTY }, MessageBoxes.Answer(() => { Edit(form, 1, "CODE", "W2"); Edit(form, 1, "CODE", ""); }));
                Assert.Equal(new[] { "W2 溶接班", "P1 塗装工", " " }, Rows(form));
                MainMenu(form, "ClickMenuUndo");
                // One undo reverts the name only.
                Assert.Equal("W2 溶接工", Rows(form)[0]);
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                UranDocument doc = Reopen(kzd);
                Assert.Equal(new[] { "W2 溶接班", "P1 塗装工" }, doc.ResourceDefs.Select(d => d.Id + " " + d.Name));
                Assert.Equal("W2", (string)Bar(doc, "T1").ResourceBars.Single().S_RES_CODE);
            }
        }

        [Fact]
        public void AResourceDeletedFromTheMasterComesBackWithUndo()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = ResourceMaster(kzd);
                SelectRows(form, 1);
                // No activity uses P1, so it can be deleted.
                ContextMenu(form.GetControl(), R.LANG_MSG_DELETE);
                Assert.Equal(new[] { "W1 溶接工", " " }, Rows(form));
                MainMenu(form, "ClickMenuUndo");
                Assert.Equal(new[] { "W1 溶接工", "P1 塗装工", " " }, Rows(form));
                MainMenu(form, "ClickMenuRedo");
                Assert.Equal(new[] { "W1 溶接工", " " }, Rows(form));
                form.SaveDocument(kzd);
                form.Close();
                Assert.Equal(new[] { "W1" }, Reopen(kzd).ResourceDefs.Select(d => (string)d.Id));
            }
        }

        [Fact]
        public void AResourceThatAnActivityUsesIsNotDeleted()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = ResourceMaster(Plan(dir));
                // T1 uses W1, so deleting both rows is refused as a whole. P1 stays as well, and
                // the document is left unmodified.
                SelectRows(form, 0, 1);
                Assert.Equal(new[] { ": " + R.LANG_MSG_RESUSE }, MessageBoxes.Answer(() => MainMenu(form, "ClickMenuDelete")));
                Assert.Equal(new[] { "W1 溶接工", "P1 塗装工", " " }, Rows(form));
                Assert.False(form.Document.Modified);
                form.Close();
            }
        }

        /// <summary>Clicks the cell as a user does.</summary>
        private static void Click(DataGridView grid, int row, string column)
        {
            // The point is two pixels inside the top-left corner of the cell's displayed
            // rectangle. OnMouseDown and OnMouseUp are called directly, so the grid handles it as
            // a real click.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { click });
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { click });
        }

        /// <summary>Clicks the cell, types the text into it and presses the key, as the grid gets them from a user.</summary>
        private static void Type(DataGridView grid, int row, string column, string text, Keys key)
        {
            // The click makes the cell current, as a user's click does before editing.
            Click(grid, row, column);
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            // A message carrying the key goes through the editing control's PreProcessMessage, the
            // path by which the grid sees keys such as Enter and commits the edit.
            Message down = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            grid.EditingControl.PreProcessMessage(ref down);
        }

        [Fact]
        public void EnterInTheNewRowAddsTheActivityTypedThere()
        {
            using (var dir = new TransportFolder())
            {
                string kzd = Plan(dir);
                MainForm form = OpenFromCommandLine(kzd);
                Select(form, "躯体");
                DataGridView grid = form.GetControl();
                // NewRowIndex is the new row, and Enter after typing the name adds the activity.
                Type(grid, grid.NewRowIndex, "DES", "配筋", Keys.Enter);
                Assert.Equal("配筋 2026/02/01 2026/02/01 1", Rows(form)[2].Trim());
                form.SaveDocument(kzd);
                form.Close();
                Assert.Equal("躯体", Reopen(kzd).ActivityBars.First(b => b.S_DES == "配筋").GetTreeNode(TreeId.WBS).Parent.S_DES);
            }
        }

        [Fact]
        public void EnteringTheNewRowThenAnotherGroupOrLeavingTheGridKeepsEveryRowShown()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                DataGridView grid = form.GetControl();
                Select(form, "躯体");
                // Clicking into the new row and then selecting another group must not leave a
                // pending row behind.
                Click(grid, grid.NewRowIndex, "DES");
                Select(form, "仕上");
                Assert.Equal(new[] { "T3" }, Rows(form).Select(r => r.Split(' ')[0]));
                Click(grid, grid.NewRowIndex, "DES");
                // Moving focus from the grid to the tree also keeps only T3 listed.
                form.TreeViewControl.Focus();
                Assert.Equal(new[] { "T3" }, Rows(form).Select(r => r.Split(' ')[0]));
                form.Close();
            }
        }

        [Fact]
        public void EditCopyOfACellCopiesItsValueForEditPasteIntoAnotherCell()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = OpenFromCommandLine(Plan(dir));
                Select(form, "躯体");
                SelectCells(form, 0, "Note1");
                MainMenu(form, "ClickMenuCopy");
                SelectCells(form, 1, "Note2");
                MainMenu(form, "ClickMenuPaste");
                // Note1's 10 goes to T2's Note2, S_NOTE[1], and S_NOTE[2] stays null, so only the
                // one selected cell was filled.
                Assert.Equal(new object[] { "10", null }, new object[] { Bar(form.Document, "T2").S_NOTE[1], Bar(form.Document, "T2").S_NOTE[2] });
                form.Document.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void EditCopyOfCellsInTheResourceMasterCopiesTheirValuesNotTheRow()
        {
            using (var dir = new TransportFolder())
            {
                MainForm form = ResourceMaster(Plan(dir));
                SelectCells(form, 0, "DES");
                MainMenu(form, "ClickMenuCopy");
                // Copying a master cell puts its value on the system clipboard, not a whole
                // resource row.
                Assert.Equal("溶接工", Clipboard.GetText().Trim());
                form.Close();
            }
        }

        [Fact]
        public void AResourceBarEditedInTheGridStaysOnItsRowOfTheResourceViewThroughUndoAndRedo()
        {
            using (var dir = new TransportFolder())
            {
                // Adds a resource tree: group RG1 for W1 holds row node RN1 with T1's bar R1,
                // while RG2 for P1 is empty.
                string kzd = Plan(dir, more: t => t.Table("A_NODER", "S_STORED_NODEID,S_CODE,S_DES,S_GROUP", "RR,,,1", "RG1,W1,溶接工,1", "RN1,,,0", "RG2,P1,塗装工,1")
                    .Table("A_TREER", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "RR,", "RG1,RR", "RN1,RG1", "RG2,RR").Table("A_RELR", "S_STORED_OBJID,S_STORED_NODEID", "R1,RN1"));
                MainForm form = OpenFromCommandLine(kzd);
                Control<ComboBox>(form, "comboData").SelectedItem = R.LANG_MSG_RESBAR;
                Select(form, "躯体");
                // row reads the quantities on the first child of the first node under the
                // TreeId.All root, which in this plan holds R1 at 2.0 before the edit.
                Func<UranDocument, double[]> row = doc => doc.GetRootNode(TreeId.All).Nodes[0].Nodes[0].AbstractBars.OfType<ResourceBar>().Select(b => b.S_QTY).ToArray();
                Edit(form, 0, "Quantity", "5");
                Assert.Equal(new[] { 5.0 }, row(form.Document));
                MainMenu(form, "ClickMenuUndo");
                // Undo brings 2.0 back on the same node, and after redo the saved file keeps 5.0
                // there.
                Assert.Equal(new[] { 2.0 }, row(form.Document));
                MainMenu(form, "ClickMenuRedo");
                form.SaveDocument(kzd);
                form.Close();
                Assert.Equal(new[] { 5.0 }, row(Reopen(kzd)));
            }
        }
    }
}

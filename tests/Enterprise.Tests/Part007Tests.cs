/*
 * Tests the process-template program on a small document that TransportFolder builds as CSV tables
 * in a temporary folder. Helpers build that document, zip template files, and open a MainWindow on
 * it as its load would. They also reach private fields and methods by reflection through Get and
 * Call. Most tests act through the window's methods or handlers, then compare the document's
 * trees, bar dates and links, the window's lists, or the files written, often rendered as strings
 * by Rows. Other tests call the CSV output dialog, the file-info dialog, settings serialization,
 * the installer, CsvWriter and the appenders directly.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ProcessTemplate;
using ProcessTemplate.Appender;
using Xunit;

namespace Enterprise.Tests
{
    public class Part007Tests
    {
        /// <summary>
        /// Covers public and private instance members only; static members are not found with these
        /// flags.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// If no field has that name, GetField returns null and GetValue throws a
        /// NullReferenceException.
        /// </summary>
        private static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        private static object Call(object o, string name, params object[] args)
        {
            // Picks the first method with this name and this number of parameters; overloads with
            // the same count are not told apart by type, so args must fit that first match.
            return o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        /// <summary>Order A100 with part X (bars A1, A2) in tree 1, machine M01 in tree 2; a
        /// calendar of 8-12 and 13-17 on weekdays, or none (always working).</summary>
        private static TransportFolder Document(bool calendar = true)
        {
            // With the calendar, days 1 to 5 each get two periods, giving 10 A_WPN rows after the
            // header; without it, Range(0, 0) leaves only the header. A2 runs from 2026/03/01
            // 20:00 to 2026/03/02 00:00, so it ends exactly at the start of the day that A1 fills.
            return new TransportFolder()
                .Table("A_ODOC", "UNIT_CAL", "60")
                .Table("A_RDEF", "CODE,DES", "W1,作業者1")
                .Table("A_WPN", new[] { "WNUM,dateFrom,dateUntil,timeFrom,timeUntil,szDayOfWeek,szType" }.Concat(
                    from day in Enumerable.Range(calendar ? 1 : 0, calendar ? 5 : 0) from time in new[] { "08:00,12:00", "13:00,17:00" }
                    select "0,2026/01/01,2026/12/31," + time + "," + day + ",").ToArray())
                .Table("A_ACT", "S_STORED_OBJID,S_DES,S_ES,S_EF,S_DU",
                    "A1,切削,2026/03/02 08:00:00,2026/03/02 12:00:00,240", "A2,研磨,2026/03/01 20:00:00,2026/03/02 00:00:00,240")
                .Table("A_RES", "S_STORED_OBJID,S_OWNER_OBJID,S_RES_CODE,S_QTY", "RB1,A1,W1,1")
                .Table("A_NODE1", "S_STORED_NODEID,S_CODE,S_DES,S_GROUP,S_UNSORTED,S_NOTE1",
                    "R1,,,,,", "O1,A100,製番A,1,,納期", "P1,,部品X,1,,", "N1,,切削,,,", "U1,,未分類,1,1,")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R1,", "O1,R1", "P1,O1", "N1,P1", "U1,R1")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N1")
                .Table("A_NODE2", "S_STORED_NODEID,S_CODE,S_DES,S_GROUP,S_UNSORTED", "R2,,,,", "M1,M01,旋盤,1,", "MN1,,行1,,", "U2,,未分類,1,1")
                .Table("A_TREE2", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R2,", "M1,R2", "MN1,M1", "U2,R2")
                .Table("A_REL2", "S_STORED_OBJID,S_STORED_NODEID", "A1,MN1", "A2,MN1");
        }

        /// <summary>A template file: one top-level group (code, name) with two linked bars, then an unsorted group.</summary>
        private static string Template(TransportFolder dir, string file, string code, string name, string es1, int du1, string es2, int du2, params string[] links)
        {
            // Both bars get S_EF equal to S_ES, so only S_DU gives their length; T1 precedes T2 by
            // a type-0 link with no lag, and any extra link rows are appended after it.
            using (var src = new TransportFolder()
                .Table("A_ACT", "S_STORED_OBJID,S_DES,S_ES,S_EF,S_DU", "T1,前," + es1 + "," + es1 + "," + du1, "T2,後," + es2 + "," + es2 + "," + du2)
                .Table("A_CON", new[] { "S_PRE_OBJID,S_SUC_OBJID,S_TYPEC,S_DUC", "T1,T2,0,0" }.Concat(links).ToArray())
                .Table("A_NODE1", "S_STORED_NODEID,S_CODE,S_DES,S_GROUP,S_UNSORTED", "R,,,,", "G," + code + "," + name + ",1,", "N1,,前,,", "N2,,後,,", "U,,未分類,1,1")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G,R", "N1,G", "N2,G", "U,R")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "T1,N1", "T2,N2"))
            {
                string path = Path.Combine(dir.Path, file);
                // Creates subfolders such as "sub" or "std" that are named in the file argument.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // CreateFromDirectory throws if the zip file already exists, so each call needs an
                // unused name.
                ZipFile.CreateFromDirectory(src.Path, path);
                return path;
            }
        }

        /// <summary>The main window on a loaded document, as OnLoad leaves it (without asking for the file).</summary>
        private static MainWindow Open(string path)
        {
            // Only the path is set on the window; the file dialog that OnLoad would show is
            // skipped.
            var window = new MainWindow { m_szOriginalKouteizuFilePath = path };
            Get<KZCommand>(window, "m_kzcommand").LoadDocument(path, false);
            // Every machine row loaded from the file is recorded as already present; the save test
            // expects a row inserted after this to be left out of the saved tree.
            window.m_setLongBeenNodes[TreeId.WBS2].UnionWith(Doc(window).GetRootNode(TreeId.WBS2).EnumerateDescendants());
            window.RecreateOrderList();
            return window;
        }

        private static KZDocument Doc(MainWindow window) { return Get<KZDocument>(window, "m_kzdoc"); }

        private static string Rows(KzTreeNode node)
        {
            // Renders each child as "code:des", with its own children in parentheses and siblings
            // joined by "|"; order A100 becomes "A100:製番A(:部品X(:切削))".
            return string.Join("|", node.Nodes.Select(n => n.S_CODE + ":" + n.S_DES + (n.Nodes.Count > 0 ? "(" + Rows(n) + ")" : "")));
        }

        private static void Select(ListView view, string name)
        {
            // Reading Handle creates the list view's native control before items are selected;
            // KeepAlive keeps the read from being dropped.
            GC.KeepAlive(view.Handle);
            // Sets every item, so only the item named name stays selected.
            foreach (ListViewItem item in view.Items) item.Selected = item.Text == name;
        }

        [Fact]
        public void NewOrderAddsAGroupBeforeTheLastRowWithCodeNameAndNotes()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                Get<TextBox>(window, "textCODE").Text = "C300";
                Get<TextBox>(window, "textDES").Text = "製番C";
                Get<TextBox>(window, "textNOTE2").Text = "2026/04/01";
                Assert.True(window.AddNewOrder(false));
                // Index 1 is expected because the new order goes after A100 and before the
                // unsorted row, which stays last.
                KzTreeNode order = Doc(window).GetRootNode(TreeId.WBS).Nodes[1];
                Assert.Equal("C300", order.S_CODE.ToString());
                // NOTE1 was left empty, so the first note is "" and the second holds the date
                // typed into textNOTE2.
                Assert.Equal(new[] { "", "2026/04/01" }, order.S_NOTE.Take(2));
                // Removing A100's subtree from the string leaves only the top-level rows to
                // compare.
                Assert.Equal("A100:製番A|C300:製番C|:未分類", Rows(Doc(window).GetRootNode(TreeId.WBS)).Replace("(:部品X(:切削))", ""));
                // The order list shows both orders but not the unsorted row.
                Assert.Equal(new[] { "A100:製番A", "C300:製番C" }, Get<TreeView>(window, "treeOrderList").Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TemplateListsFillFromTheFoldersAndFollowChanges()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            using (var window = Open(doc.Path))
            {
                Template(dir, "a.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/01", 60);
                Template(dir, Path.Combine("sub", "b.kzd"), "Z1", "工程Z", "2020/01/01", 60, "2020/01/01", 60);
                // A file without a template extension, which neither list is expected to show.
                File.WriteAllText(Path.Combine(dir.Path, "note.txt"), "");
                Get<TextBox>(window, "textStandardFolderPath").Text = dir.Path;
                Get<TextBox>(window, "textSharedFolderPath").Text = dir.Path;
                window.RecreateKZTListViewStandard();
                window.RecreateKZTListViewShared();
                ListView standard = Get<ListView>(window, "listViewStandard"), shared = Get<ListView>(window, "listViewShared");
                Assert.Equal(new[] { "a.kzt", "b.kzd" }, standard.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The standard list groups files by subfolder, with "" as the header for files in
                // the folder itself.
                Assert.Equal(new[] { "", "sub" }, standard.Groups.Cast<ListViewGroup>().Select(g => g.Header));
                // The shared list names the subfolder file by its relative path instead of
                // grouping it.
                Assert.Equal(new[] { "a.kzt", Path.Combine("sub", "b.kzd") }, shared.Items.Cast<ListViewItem>().Select(i => i.Text));

                // c.kzt is written after both lists were built, so only a refresh can show it.
                Template(dir, "c.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/01", 60);
                // A rename event on the shared folder, followed by a timer tick, rebuilds only the
                // shared list: it grows to 3 items while the standard list keeps 2.
                Call(window, "OnSharedFolderChanged", null, new RenamedEventArgs(WatcherChangeTypes.Renamed, dir.Path, "c.kzt", "x.kzt"));
                Call(window, "OnTimer", null, EventArgs.Empty);
                Assert.Equal(3, shared.Items.Count);
                Assert.Equal(2, standard.Items.Count);
            }
        }

        [Fact]
        public void AddOrderMergesTheTemplateWithItsDatesOnTheTargetCalendar()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            using (var window = Open(doc.Path))
            {
                // 2026/03/06 is a Friday and 2026/03/07 a Saturday, and the first bar lasts 120,
                // two working hours on the target calendar.
                Template(dir, "order.kzd", "B200", "製番B", "2026/03/06 16:00:00", 120, "2026/03/07 08:00:00", 60);
                Get<TextBox>(window, "textOrderFolderPath").Text = dir.Path;
                window.RecreateKZTListViewOrder();
                ListView list = Get<ListView>(window, "listViewOrder");
                Select(list, "order.kzd");
                // Merges the selected order file into the document, in both trees.
                window.AddKzdIncludingOrderAndPart(Get<TabPage>(window, "tabPageOrder"), list);

                KZDocument d = Doc(window);
                // The merged group is placed before the unsorted row in tree 1 and in tree 2.
                Assert.Equal("A100:製番A(:部品X(:切削))|B200:製番B(:前|:後)|:未分類", Rows(d.GetRootNode(TreeId.TREE1)));
                Assert.Equal("M01:旋盤(:行1)|B200:製番B(:前|:後)|:未分類", Rows(d.GetRootNode(TreeId.TREE2)));
                // Bars 0 and 1 are A1 and A2, so the merged bars are 2 and 3; trace: 16:00 to
                // 17:00 on Friday uses one hour, and the second runs 08:00 to 09:00 on Monday
                // 2026/03/09.
                ActivityBar first = d.ActivityBars[2], second = d.ActivityBars[3];
                // Friday 16:00 plus two working hours ends on Monday; a Saturday start moves to Monday.
                Assert.Equal(new DateTime(2026, 3, 9, 9, 0, 0), first.S_EF[0]);
                Assert.Equal(new DateTime(2026, 3, 9, 8, 0, 0), second.S_ES[0]);
                // The template's T1-to-T2 link is recreated between the new bars.
                Assert.Same(second, first.Constraints.Single().Subsequent);
                // The first merged bar hangs under the new group's first row in tree 2.
                Assert.Same(first, d.GetRootNode(TreeId.TREE2).Nodes[1].Nodes[0].AbstractBars.Single());
            }
        }

        [Fact]
        public void AddPartCopiesATemplateUnderTheSelectedRowAndAfterIt()
        {
            // With no working periods, time is counted without breaks, so durations convert
            // straight to hours.
            using (var doc = Document(calendar: false))
            using (var dir = new TransportFolder())
            using (var window = Open(doc.Path))
            {
                // Durations 300 and 120 give 5 and 2 hours in the expected dates.
                Template(dir, "std/p.kzt", "Z1", "工程Z", "2020/01/01", 300, "2020/01/01", 120);
                Template(dir, "shared/q.kzt", "Y1", "工程Y", "2020/01/01", 60, "2020/01/01", 60);
                Get<TextBox>(window, "textStandardFolderPath").Text = Path.Combine(dir.Path, "std");
                Get<TextBox>(window, "textSharedFolderPath").Text = Path.Combine(dir.Path, "shared");
                window.RecreateKZTListViewStandard();
                window.RecreateKZTListViewShared();
                Select(Get<ListView>(window, "listViewStandard"), "p.kzt");
                Select(Get<ListView>(window, "listViewShared"), "q.kzt");
                TreeView tree = Get<TreeView>(window, "treeOrderList");

                tree.SelectedNode = tree.Nodes[0];
                // With the order row selected, the standard template is added as a child of A100.
                window.AddPartInChild(Get<TabPage>(window, "tabPageStandard"), Get<ListView>(window, "listViewStandard"));
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // With 部品X selected, the shared template is inserted right after that row, which
                // places Y1 before the Z1 added first.
                window.AddPartInThis(Get<TabPage>(window, "tabPageShared"), Get<ListView>(window, "listViewShared"));

                KZDocument d = Doc(window);
                Assert.Equal("A100:製番A(:部品X(:切削)|Y1:工程Y(:前|:後)|Z1:工程Z(:前|:後))|:未分類", Rows(d.GetRootNode(TreeId.WBS)));
                ActivityBar first = d.ActivityBars[2], second = d.ActivityBars[3];
                // The template's 2020 dates are not kept: the first bar starts at today's
                // midnight, and the linked second bar starts at the first's finish, 5 hours later.
                Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddHours(5) }, new[] { first.S_ES[0], first.S_EF[0] });
                Assert.Equal(new[] { DateTime.Today.AddHours(5), DateTime.Today.AddHours(7) }, new[] { second.S_ES[0], second.S_EF[0] });
                Assert.Equal("A100", d.GetRootNode(TreeId.ORGANIZATION).Nodes[1].S_CODE.ToString());
            }
        }

        [Fact]
        public void DeleteAsksThenRemovesTheSelectedRowWithItsSubtree()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                TreeView tree = Get<TreeView>(window, "treeOrderList");
                // Selects 部品X, the first child of order A100.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // The confirmation is answered Yes, so the delete goes ahead.
                var asked = MessageBoxes.Answer(() => Call(window, "OnContextMenuItemClicked_Delete", null, EventArgs.Empty), DialogResult.Yes);
                Assert.Equal(new[] { "削除: '部品X'と関連バーを削除してよろしいですか？" }, asked);
                KZDocument d = Doc(window);
                Assert.Equal("A100:製番A|:未分類", Rows(d.GetRootNode(TreeId.WBS)));
                // Bar A1 remains in the document but no longer has a WBS row.
                Assert.Null(d.ActivityBars[0].GetTreeNode(TreeId.WBS));
                Assert.Equal(0, tree.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void ADuplicateCodeIsAddedOnlyWhenConfirmed()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                Get<TextBox>(window, "textCODE").Text = "A100";
                Get<TextBox>(window, "textDES").Text = "製番A2";
                // Answering Cancel to the duplicate-code question makes AddNewOrder return false
                // and adds nothing: there are still 2 rows, A100 and the unsorted row.
                var asked = MessageBoxes.Answer(() => Assert.False(window.AddNewOrder(false)), DialogResult.Cancel);
                Assert.Equal(new[] { "確認: 指定された製番（グループＩＤ）は、使われていますがよろしいですか？" }, asked);
                Assert.Equal(2, Doc(window).GetRootNode(TreeId.WBS).Nodes.Count);
                // Answering OK adds the second A100 group, making 3 rows.
                MessageBoxes.Answer(() => Assert.True(window.AddNewOrder(false)), DialogResult.OK);
                Assert.Equal(3, Doc(window).GetRootNode(TreeId.WBS).Nodes.Count);
            }
        }

        [Fact]
        public void FileDeleteAsksThenDeletesTheSelectedTemplates()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            using (var window = Open(doc.Path))
            {
                string file = Template(dir, "a.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/01", 60);
                Template(dir, "b.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/01", 60);
                Get<TextBox>(window, "textSharedFolderPath").Text = dir.Path;
                window.RecreateKZTListViewShared();
                ListView list = Get<ListView>(window, "listViewShared");
                Select(list, "a.kzt");
                // The menu as opened on the list (Mono keeps its source control in this field).
                typeof(ContextMenuStrip).GetField("source_control", Any).SetValue(Get<ContextMenuStrip>(window, "contextMenuForKzd"), list);
                // The delete item is passed as sender, as its click would pass it.
                var asked = MessageBoxes.Answer(() => Call(window, "OnMenuFileDeleteClick", Get<ToolStripMenuItem>(window, "mnuFileDelete"), EventArgs.Empty), DialogResult.Yes);
                Assert.Equal(new[] { "ファイル削除: 選択されているファイルを削除してもよろしいですか？" }, asked);
                // Only the selected a.kzt is deleted from the folder.
                Assert.Equal(new[] { "b.kzt" }, Directory.GetFiles(dir.Path).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void RightClickOnANoteBoxOpensTheDateMenu()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                var dates = Get<ContextMenuStrip>(window, "mnuInputDate");
                foreach (TextBox box in Enumerable.Range(1, 5).Select(i => Get<TextBox>(window, "textNOTE" + i)))
                {
                    // Mono's right-click message (WM_CONTEXTMENU) shows this menu, when set (TextBox's own), in a modal loop.
                    Assert.Null(typeof(Control).GetField("context_menu", Any).GetValue(box));
                    // 0x7B is WM_CONTEXTMENU, and an lParam of -1 is the position given for a
                    // keyboard-invoked menu.
                    Call(box, "WndProc", Message.Create(box.Handle, 0x7B, box.Handle, new IntPtr(-1)));
                    Assert.True(dates.Visible);
                    Assert.Same(box, dates.SourceControl);
                    // Closing the menu lets the next box start with it hidden.
                    dates.Close();
                }
            }
        }

        [Fact]
        public void DoubleClickOnALabelRenamesItAndKeepsTheNameInTheSettings()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            using (var timer = new Timer { Interval = 100 })
            {
                // The Windows Forms timer ticks on the UI thread inside the rename dialog's modal
                // loop; the handler stops the timer first so it answers only once, and setting
                // DialogResult closes the dialog.
                timer.Tick += (s, e) =>
                {
                    formChangeLabel dialog = Application.OpenForms.OfType<formChangeLabel>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    dialog.LabelText = "客先";
                    dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Label label = Get<Label>(window, "labelNOTE1");
                // Blocks until the timer has answered the dialog.
                Call(window, "OnLabelDoubleClicked", label, EventArgs.Empty);
                Assert.Equal("客先", label.Text);
                // The new text is also stored in the settings at NOTE1's label index.
                Assert.Equal("客先", window.m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE1]);
            }
        }

        [Fact]
        public void FileInformationShowsTheTemplatesFileBarsAndRows()
        {
            using (var dir = new TransportFolder())
            using (var dialog = new KzdFileInfoDialog(Template(dir, "p.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/02", 60)))
            {
                string[] lines = Get<TextBox>(dialog, "textInfo").Lines;
                Assert.Equal("ファイル名: p.kzt", lines[0]);
                Assert.Contains("工程数: 2", lines);
                // The period runs from the earliest start to the latest finish of the two bars,
                // which start on 2020/01/01 and 2020/01/02 and end at their starts.
                Assert.Contains("期間: 2020/01/01 00:00 - 2020/01/02 00:00", lines);
                // The last lines list the top-level rows, indented by two spaces.
                Assert.Equal(new[] { "  Z1:工程Z", "  :未分類" }, lines.Skip(lines.Length - 2));
            }
        }

        [Fact]
        public void CsvOutputWritesTheMachineResourceItemAndAllFilesOfTheDay()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            {
                var kz = new KZDocument();
                // Loads the document without a window, so the dialog works on a bare KZDocument.
                new KZCommand(kz).LoadDocument(doc.Path, false);
                // Files are written in code page 932 and are read back below in the same encoding.
                using (var dialog = new OutputCsv(kz, new CsvDialogSetting(932, true, dir.Path, true, true, true, true)))
                {
                    // Each private output method gets the day, the output folder and process data
                    // built from the document.
                    foreach (string job in new[] { "OutputCsvMachinData", "OutputCsvResourceData", "OutputCsvManufactureNumberData", "OutputCsvAllData" })
                        Call(dialog, job, new DateTime(2026, 3, 2), dir.Path, new ProcessData(kz));
                }
                Func<string, string> read = name => File.ReadAllText(Path.Combine(dir.Path, name), Encoding.GetEncoding(932));
                // Only A1 appears on 2026/03/02: A2 ends at 00:00 on that day and has no line in
                // any file.
                const string cut = "\"切削\",2026/03/02 08:00,2026/03/02 12:00,240,";
                Assert.Equal("2026/03/02,\"M01\",\"旋盤\"\r\n" + cut + "\"A100\",\"製番A\",\"納期\",,,,,\"部品X\"\r\n", read("20260302-M-M01.csv"));
                Assert.Equal("2026/03/02,\"W1\",\"作業者1\"\r\n" + cut + "\"A100\",\"製番A\",\"納期\",,,,,\"部品X\",\"M01\",\"旋盤\"\r\n", read("20260302-R-作業者1.csv"));
                Assert.Equal("2026/03/02,\"A100\",\"製番A\",\"納期\",,,,\r\n" + cut + "\"部品X\",\"M01\",\"旋盤\"\r\n", read("20260302-I-A100.csv"));
                Assert.Equal("2026/03/02," + cut + "\"A100\",\"製番A\",\"納期\",,,,,\"部品X\",\"M01\",\"旋盤\",\"W1\",\"作業者1\"\r\n", read("20260302-ALL.csv"));
                // Exactly the four files above are written, one per method.
                Assert.Equal(4, Directory.GetFiles(dir.Path).Length);
                // A bar whose process row was deleted leaves the process columns empty.
                new KZCommand(kz).RemoveNode(kz.GetRootNode(TreeId.Manufacture).Nodes[0], false);
                // Old files are removed so the second run is checked on its own output.
                foreach (string file in Directory.GetFiles(dir.Path))
                    File.Delete(file);
                using (var dialog = new OutputCsv(kz, new CsvDialogSetting(932, true, dir.Path, true, true, true, true)))
                {
                    foreach (string job in new[] { "OutputCsvMachinData", "OutputCsvResourceData", "OutputCsvAllData" })
                        Call(dialog, job, new DateTime(2026, 3, 2), dir.Path, new ProcessData(kz));
                }
                // The bar's line keeps its own fields and the machine columns, but the order and
                // part columns become empty.
                Assert.Equal("2026/03/02,\"M01\",\"旋盤\"\r\n" + cut + ",,,,,,,\r\n", read("20260302-M-M01.csv"));
                Assert.Equal("2026/03/02,\"W1\",\"作業者1\"\r\n" + cut + ",,,,,,,,\"M01\",\"旋盤\"\r\n", read("20260302-R-作業者1.csv"));
                Assert.Equal("2026/03/02," + cut + ",,,,,,,,\"M01\",\"旋盤\",\"W1\",\"作業者1\"\r\n", read("20260302-ALL.csv"));
            }
        }

        [Fact]
        public void SaveAndReturnWritesTheDocumentWithoutTheEmptyMachineRowsOfThisSession()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                // Inserts an empty machine row that is not in the set of rows loaded at start.
                Get<KZCommand>(window, "m_kzcommand").InsertNode(Doc(window).GetRootNode(TreeId.WBS2), 0);
                Get<TextBox>(window, "textCODE").Text = "C300";
                Get<TextBox>(window, "textDES").Text = "製番C";
                window.AddNewOrder(false);
                Call(window, "OnSaveAndExit", null, EventArgs.Empty);
                // The saved tree 2 matches the input rows exactly: the inserted empty row is
                // dropped.
                Assert.Equal(new[] { "R2,", "M1,R2", "MN1,M1", "U2,R2" }, doc.Rows("A_TREE2"));
                // The order added in this session is saved to A_NODE1.
                Assert.Contains(doc.Rows("A_NODE1"), row => row.Contains("C300,製番C"));
            }
        }

        [Fact]
        public void CancelClosesWithoutWritingTheDocument()
        {
            using (var doc = Document())
            using (var window = Open(doc.Path))
            {
                string before = File.ReadAllText(Path.Combine(doc.Path, "A_NODE1.csv"));
                Get<TextBox>(window, "textCODE").Text = "C300";
                Get<TextBox>(window, "textDES").Text = "製番C";
                window.AddNewOrder(false);
                Call(window, "OnQuit", null, EventArgs.Empty);
                Assert.True(window.IsDisposed);
                // The table file is unchanged after quitting, although an order was added in
                // memory.
                Assert.Equal(before, File.ReadAllText(Path.Combine(doc.Path, "A_NODE1.csv")));
            }
        }

        /// <summary>The settings file as OnClosed writes it and OnLoad reads it (the test host has no
        /// entry assembly to name the file after).</summary>
        [Fact]
        public void SettingsKeepFoldersLabelsAndCsvOptions()
        {
            using (var dir = new TransportFolder())
            {
                var settings = new Settings();
                settings.bkgd.m_szStandardFolderPath = dir.Path;
                settings.bkgd.m_szOrderFolderPath = "order";
                settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE1] = "客先";
                settings.bkgd.m_nActiveTabIndex = 2;
                settings.bkgd.csvSettingNewLine = false;
                settings.bkgd.csvCheckAll = false;
                var text = new StringWriter();
                // Serializes to a string in memory and reads it back, so no file path is needed.
                new XmlSerializer(typeof(Settings)).Serialize(text, settings);
                var read = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(new StringReader(text.ToString()));
                // The whole background part must compare equal after the round trip, not just the
                // fields set here.
                Assert.True(read.bkgd.Equals(settings.bkgd));
                Assert.Equal(2, read.bkgd.m_nActiveTabIndex);
            }
        }

        [Fact]
        public void InstallWritesTheToolRowIntoTheApplicationsToolList()
        {
            // Mono fixes HKLM's folder at its first use: take the test store that Part006Tests sets up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Part006Tests).TypeHandle);
            using (var home = new TransportFolder())
            {
                string option = Path.Combine(home.Path, "localdata", "ifnew", "option");
                Directory.CreateDirectory(option);
                // Parameters go through the InstallContext as the installer expects them, with the
                // home folder under which TOOLS.csv lives and the tool's target folder.
                var installer = new Installer1 { Context = new InstallContext() };
                installer.Context.Parameters["kouteizuhome"] = home.Path;
                installer.Context.Parameters["targetdir"] = "/opt/tools/";
                installer.Install(new Hashtable());
                // The single row quotes the command field and doubles the quotes it contains; the
                // file is read in code page 932.
                Assert.Equal(new[] { "\"製番・工程追加\",\"\"\"/opt/tools/MProcessTemplate.exe\"\" -transport \"\"$(DIR_TRANSPORT)\"\"\",,,WR" },
                    File.ReadAllLines(Path.Combine(option, "TOOLS.csv"), Encoding.GetEncoding(932)));
            }
        }

        [Fact]
        public void CsvWithADayTimeUnitWritesDatesOnlyAndFinishesOneSecondEarlier()
        {
            var text = new StringWriter();
            // A time unit of 1440 minutes is one day, so dates are written without times.
            new CsvWriter(Encoding.UTF8, false, 1440).WriteData(text, new System.Collections.Generic.List<object[]>
                { new object[] { "a\"b", new StartTime(new DateTime(2026, 3, 2)), new FinishTime(new DateTime(2026, 3, 4)), null, 5 } });
            // The inner quote is doubled, null becomes an empty field, and the finish 2026/03/04
            // is written as 2026/03/03, as 23:59:59 of that day shows in a date-only field.
            Assert.Equal("\"a\"\"b\",2026/03/02,2026/03/03,,5\n", text.ToString());
        }

        [Fact]
        public void PartBarsCaughtInALinkCycleKeepTheirDates()
        {
            using (var doc = Document(calendar: false))
            using (var dir = new TransportFolder())
            {
                // The extra T2-to-T1 link closes a cycle with the template's T1-to-T2 link.
                string part = Template(dir, "p.kzt", "Z1", "工程Z", "2020/01/01", 60, "2020/01/02", 60, "T2,T1,0,0");
                var kz = new KZDocument();
                new KZCommand(kz).LoadDocument(doc.Path, false);
                KzTreeNode order = kz.GetRootNode(TreeId.WBS).Nodes[0];
                // Appends the part under order A100 directly through the appender, without a
                // window.
                PartAppender.AddPart(new[] { part }, kz, order, null, order);
                // The bars keep the template's own dates instead of being moved by the cycle.
                Assert.Equal(new[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 2) }, kz.ActivityBars.Skip(2).Select(bar => bar.S_ES[0]));
            }
        }

        [Fact]
        public void AddOrderKeepsTheFilesMergedBeforeOneThatIsMissing()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            {
                string order = Template(dir, "order.kzd", "B200", "製番B", "2026/03/06", 60, "2026/03/07", 60);
                string missing = Path.Combine(dir.Path, "none.kzd");
                var kz = new KZDocument();
                new KZCommand(kz).LoadDocument(doc.Path, false);
                // The existing file comes first, then one that does not exist; the exception names
                // the missing path.
                var e = Assert.Throws<ApplicationException>(() => OrderAppender.AddOrder(new[] { order, missing }, kz));
                Assert.Contains(missing, e.Message);
                // 2 original bars plus the 2 from order.kzd: the first file's merge is kept after
                // the failure.
                Assert.Equal(4, kz.ActivityBars.Count);
            }
        }

        [Fact]
        public void SettingsThatFailToReadFallBackToTheDefaults()
        {
            // activeTabIndex holds "x", which cannot be read as a number.
            const string xml = "<settings><formBackground><labelCode>注番</labelCode><activeTabIndex>x</activeTabIndex></formBackground></settings>";
            var settings = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(new StringReader(xml));
            // Even the readable labelCode is not kept: index 2 still holds the default label.
            Assert.Equal("製番（グループＩＤ）", settings.bkgd.m_szControlLabels[2]);
        }

        [Fact]
        public void ASettingsFileCutShortFailsItsReadInsteadOfHanging()
        {
            // OnLoad's read: the error must reach OnLoad's catch, which reports it and goes on with the defaults.
            var file = new MemoryStream(Encoding.UTF8.GetBytes("<settings><formBackground><labelCode>注番</labelCode><labelDes>名"));
            Exception error = null;
            // A background thread cannot keep the test process alive if the read hangs.
            var read = new System.Threading.Thread(() => { try { new XmlSerializer(typeof(Settings)).Deserialize(file); } catch (Exception e) { error = e; } }) { IsBackground = true };
            read.Start();
            // Ten seconds is the limit for the read to end with an error.
            Assert.True(read.Join(10000), "the read does not end");
            // The serializer wraps the XmlException raised by the truncated input.
            Assert.IsType<System.Xml.XmlException>(error.InnerException);
        }
    }
}

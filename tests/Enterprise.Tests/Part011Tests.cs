/*
 * Tests for the tool-menu editor form that drive it only through reflection, reading private
 * fields and calling its private handlers directly. Each test writes a Tools.csv into a per-test
 * temporary config folder, opens the editor on it, edits the tree or fields, and usually saves and
 * compares the file byte for byte. Modal windows the editor opens are closed by a Windows Forms
 * timer whose ticks run inside the modal's own message loop. The constructor and Dispose bracket
 * every test, setting and then restoring XDG_CONFIG_HOME and deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalriTra.ToolsCsvEditor;
using R = ZalriTra.ToolsCsvEditor.Properties.Resources;

namespace Enterprise.Tests
{
    // The editor is created, never shown: its OnLoad licence check stays out of reach.
    public class Part011Tests : IDisposable
    {
        /// <summary>
        /// A fresh GUID name per test instance, so files left by one test are never read by the
        /// next.
        /// </summary>
        readonly string home = Path.Combine(Path.GetTempPath(), "p011-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites it, so Dispose can put back the exact prior
        /// value, including null.
        /// </summary>
        readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string csv;

        public Part011Tests()
        {
            // Under Mono, SpecialFolder.ApplicationData follows XDG_CONFIG_HOME, so the folder
            // built on the next line lies under home and is removed with it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home + "/cfg");
            // Backslashes are not separators on Unix, so this names a single folder whose name
            // contains them. The editor still finds Tools.csv there, as the loading tests show.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalriTra\kouteizu\option";
            Directory.CreateDirectory(home + "/cfg");
            Directory.CreateDirectory(dir);
            csv = dir + @"\Tools.csv";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            // The recursive delete also removes the Tools.csv, the config folder and the
            // AboutHost.exe written by the About test.
            Directory.Delete(home, true);
        }

        // Rows are written with ' for " and end in LF, as the editor writes them.
        static string Csv(params string[] rows) { return string.Concat(rows.Select(r => r.Replace('\'', '"') + "\n")); }
        /// <summary>
        /// Both Write and Read use code page 932, so the bytes compared after a save match only if
        /// the editor writes that same encoding. For example, Write("'A',,,,") stores "A" in double
        /// quotes followed by four commas and an LF.
        /// </summary>
        void Write(params string[] rows) { File.WriteAllBytes(csv, Encoding.GetEncoding(932).GetBytes(Csv(rows))); }
        string Read() { return Encoding.GetEncoding(932).GetString(File.ReadAllBytes(csv)); }

        static object Call(object o, string method, params object[] args)
        {
            // DeclaredOnly limits the lookup to EditForm's own methods, so "OnClosing" with two
            // arguments finds the form's handler, not the inherited Form.OnClosing. Unwrapping the
            // TargetInvocationException lets Assert.Throws see the editor's own
            // ApplicationException.
            try { return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Runs act and works the modal window it opens (a message box or the parameter dialog),
        // so that it never blocks; returns that window's title.
        static string Answer(Action<Form> answer, Action act)
        {
            string title = null;
            // With System.Windows.Forms imported and no other Timer namespace, this is the
            // message-loop timer. It ticks only while a loop is pumping, which the modal window's
            // loop does while act is blocked.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToArray takes a snapshot, because answering a form closes it and changes
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Stopping on the first modal found means a message box that the answer itself
                    // raises is left for an outer handler such as MessageBoxes.Answer. This is how
                    // AnEmptyParameterIsRefusedAndATypedOneKept nests the two. If no modal ever
                    // opens, the title stays null.
                    timer.Stop();
                    title = f.Text;
                    answer(f);
                }
            };
            timer.Start();
            act();
            timer.Dispose();
            return title;
        }

        /// <summary>
        /// Setting DialogResult on a modal form ends its ShowDialog with that result.
        /// </summary>
        static Action<Form> Say(DialogResult result) { return f => f.DialogResult = result; }

        static TreeView Tree(EditForm form) { return Field<TreeView>(form, "TreeMenuItem"); }

        // As at the program's start, less showing it: the tree's window makes the selection
        // events run, and the form's OnLoad never does.
        static EditForm Open()
        {
            var form = new EditForm();
            // Reading Handle creates the tree's window without calling Show, and the assertion
            // fails the test at once if creation did not happen.
            Assert.NotEqual(IntPtr.Zero, Tree(form).Handle);
            return form;
        }

        /// <summary>
        /// Rows as the editor itself writes them, so loading and saving must reproduce them
        /// exactly. The group row '工程' takes the three rows after it as children, and the last row
        /// has no flag column value at all.
        /// </summary>
        static readonly string[] Canonical = {
            @"'電卓','''C:\calc.exe''',,,'T'",
            @"'メモ帳','''C:\n.exe''','-a ''b c''','C:\w','WB'",
            @",,,,'S'",
            @"'工程',,,,'G'",
            @"'追加','''C:\p.exe''','-transport ''$(DIR_TRANSPORT)''',,'WRN'",
            @",,,,'S'",
            @"'y','''C:\y.exe''',,," };

        [Fact]
        public void LoadsTheFileIntoTheTreeAndSavesItBackUnchanged()
        {
            Write(Canonical);
            var form = Open();
            TreeView tree = Tree(form);
            // The separator row appears in the tree as a run of dashes.
            Assert.Equal(new[] { "電卓", "メモ帳", "----------", "工程" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(3, tree.Nodes[3].Nodes.Count);
            // The handler is called with a null sender, so the save path must not depend on which
            // menu item was clicked.
            Call(form, "OnClickMenuSave", null, EventArgs.Empty);
            Assert.Equal(Csv(Canonical), Read());
        }

        [Fact]
        public void ReadingFollowsTheFlagAndColumnRules()
        {
            // lower-case flags, a G+S row dropped, arguments in column 2 kept when column 3 is empty or absent
            Write(@"'a','''C:\a.exe'' -v',,,'tn'", @"'b','''C:\b.exe'' -v'", @"'x',,,,'gs'", @"'g',,,,'g'", @"'c','C:\c.exe',,,'r'");
            // Loading drops the 'gs' row, upper-cases 'tn' and 'r', and moves "-v" out of the path
            // column. Row 'b' gains its two missing empty columns, and the bare path of row 'c' is
            // wrapped in doubled quotes.
            Call(Open(), "OnClickMenuSave", null, EventArgs.Empty);
            Assert.Equal(Csv(@"'a','''C:\a.exe''','-v',,'TN'", @"'b','''C:\b.exe''','-v',,", @"'g',,,,'G'", @"'c','''C:\c.exe''',,,'R'"), Read());
        }

        [Fact]
        public void EditedEntryIsSavedWithItsCommandLine()
        {
            Write(@"'A','''C:\a.exe''',,,");
            var form = Open();
            // Selecting the node loads it into the edit controls, and the later edits are written
            // back into this node.
            Tree(form).SelectedNode = Tree(form).Nodes[0];
            Field<TextBox>(form, "TextItemName").Text = "Calc";
            Field<TextBox>(form, "TextExecutePath").Text = @"C:\c d\calc.exe";
            Field<TextBox>(form, "TextTemporaryDirectory").Text = @"C:\tmp";
            Field<CheckBox>(form, "CheckAutoExport").Checked = true;
            Field<RadioButton>(form, "RadioAutoImport").Checked = true;
            // These three controls together produce the flags 'WRB' seen in the saved row.
            Field<RadioButton>(form, "rbActivityTarget").Checked = true;
            Call(form, "AddConstantParameter", Field<ToolStripMenuItem>(form, "MenuTransportDirectory"), EventArgs.Empty);
            // Trace of the parameter list: the transport constant; then "-x" is added after it,
            // "-x" is changed to "-transport" and moved up; the home constant is added and then
            // deleted. That leaves "-transport" followed by the transport constant.
            Answer(f => { f.Controls["TextParameter"].Text = "-x"; ((Button)f.AcceptButton).PerformClick(); },
                () => Call(form, "OnClickButtonAddParameter", null, EventArgs.Empty));
            Answer(f => { f.Controls["TextParameter"].Text = "-transport"; ((Button)f.AcceptButton).PerformClick(); },
                () => Call(form, "OnClickButtonChangeParameter", null, EventArgs.Empty));
            Call(form, "OnClickButtonParameterUp", null, EventArgs.Empty);
            Call(form, "AddConstantParameter", Field<ToolStripMenuItem>(form, "MenuHomeDirectory"), EventArgs.Empty);
            Call(form, "OnClickButtonDeleteParameter", null, EventArgs.Empty);
            // The command line joins the list with a space, giving the constant its surrounding
            // quotes.
            Assert.Equal("-transport \"$(DIR_TRANSPORT)\"", Field<TextBox>(form, "TextCommandLine").Text);
            Call(form, "OnClickMenuSave", null, EventArgs.Empty);
            Assert.Equal(Csv(@"'Calc','''C:\c d\calc.exe''','-transport ''$(DIR_TRANSPORT)''','C:\tmp','WRB'"), Read());
        }

        [Fact]
        public void AnEmptyParameterIsRefusedAndATypedOneKept()
        {
            Write(@"'A','''C:\a.exe''',,,");
            var form = Open();
            Tree(form).SelectedNode = Tree(form).Nodes[0];
            Form dialog = null;
            List<string> boxes = MessageBoxes.Answer(() => Answer(f =>
            {
                // Kept so the dialog can be disposed afterwards, since a form closed from
                // ShowDialog is only hidden.
                dialog = f;
                ((Button)f.AcceptButton).PerformClick();
                // The first click with an empty text raises the error box, which the outer
                // MessageBoxes.Answer closes. The dialog stays open for this second, typed
                // attempt.
                f.Controls["TextParameter"].Text = "-x";
                ((Button)f.AcceptButton).PerformClick();
            }, () => Call(form, "OnClickButtonAddParameter", null, EventArgs.Empty)));
            dialog.Dispose();
            // Exactly one box appears, so the accepted "-x" raises no further message.
            Assert.Equal(new[] { R.LANG_MSG_ERROR + ": " + R.LANG_MSG_PARAMETER }, boxes);
            Assert.Equal(new[] { "-x" }, Field<ListBox>(form, "ListParameter").Items.Cast<string>());
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksAndSaves()
        {
            Write(@"'A',,,,");
            var form = Open();
            Tree(form).SelectedNode = Tree(form).Nodes[0];
            Field<TextBox>(form, "TextItemName").Text = "B";
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Answering Yes to the confirmation saves the edit, and the close goes ahead with
            // Cancel left false.
            Assert.Equal(R.LANG_MSG_CONFIRMATION, Answer(Say(DialogResult.Yes), () => Call(form, "OnClosing", form, closing)));
            Assert.False(closing.Cancel);
            Assert.Equal(Csv(@"'B',,,,"), Read());

            // The install folder is unknown (no registry key): the save fails and the edit stays unsaved.
            typeof(EditForm).GetField("appData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
            Field<TextBox>(form, "TextItemName").Text = "C";
            // Recorded first, so the check below proves the failed save wrote no file at the root,
            // whether or not one already existed.
            bool atRoot = File.Exists("/Tools.csv");
            Assert.Equal(R.LANG_MSG_ERROR, Answer(Say(DialogResult.OK), () => Call(form, "OnClickMenuSave", null, EventArgs.Empty)));
            // The flag stays set after the failed save, so a later close would still ask.
            Assert.True(Field<bool>(form, "fileChange"));
            Assert.Equal(atRoot, File.Exists("/Tools.csv"));
        }

        void Insert(EditForm form, TreeNode at, string submenu, string click)
        {
            // The menu path a user takes: select the node, let the submenu's opening handler run
            // for that selection, then click.
            Tree(form).SelectedNode = at;
            Call(form, "DropDownOpeningMenuInsertMenus", Field<ToolStripMenuItem>(form, submenu), EventArgs.Empty);
            Call(form, click, null, EventArgs.Empty);
        }

        [Fact]
        public void InsertsItemsGroupsAndSeparatorsBeforeAfterAndInto()
        {
            // no file yet: the tree starts empty and takes "add new"
            var form = Open();
            TreeView tree = Tree(form);
            Call(form, "OnClickMenuAddNew", null, EventArgs.Empty);
            // Trace: the new item; then a group after it, whose question is answered Yes; then an
            // item into the group; then a separator before the first node. The saved rows list the
            // group's child directly after the group row.
            Answer(Say(DialogResult.Yes), () => Insert(form, tree.Nodes[0], "MenuInsertNext", "OnClickMenuGroup"));
            Insert(form, tree.Nodes[1], "MenuInsertChild", "OnClickMenuItem");
            Insert(form, tree.Nodes[0], "MenuInsertPrev", "OnClickMenuSeparate");
            Call(form, "OnClickMenuSave", null, EventArgs.Empty);
            Assert.Equal(Csv(@",,,,'S'", @"'New Item',,,,", @"'New Group',,,,'G'", @"'New Item',,,,"), Read());
        }

        [Fact]
        public void TheTreePopupAndAfterItTheEditMenuShowTheInsertItems()
        {
            Write(@"'a',,,,");
            var form = Open();
            var popup = Field<ContextMenuStrip>(form, "MenuTreePopup");
            ToolStrip edit = Field<ToolStripMenuItem>(form, "MenuEdit").DropDown;
            // Items move between the popup and the Edit menu, so an item counts as shown only if
            // both its owner and its current parent are that strip.
            Func<ToolStrip, string[]> shown = s => s.Items.Cast<ToolStripItem>().Where(i => i.Owner == s && i.GetCurrentParent() == s).Select(i => i.Name).ToArray();
            Call(form, "OpeningTreePopup", popup, new CancelEventArgs());
            Assert.Equal(new[] { "MenuInsert", "MenuDelete" }, shown(popup));
            // Closing the popup returns the two insert items to the Edit menu's drop-down.
            Call(form, "ClosedMenuTreePopup", popup, new ToolStripDropDownClosedEventArgs(ToolStripDropDownCloseReason.CloseCalled));
            Assert.Equal(new[] { "MenuInsert", "MenuDelete" }, shown(edit));
        }

        [Fact]
        public void AnItemInsertedAfterAGroupMovesIntoIt()
        {
            Write(@"'g',,,,'G'", @"'a',,,,");
            var form = Open();
            // The group is last and already holds 'a', so an item placed after it joins the group
            // at its end rather than the top level.
            Insert(form, Tree(form).Nodes[0], "MenuInsertNext", "OnClickMenuItem");
            Assert.Equal(1, Tree(form).Nodes.Count);
            Assert.Equal(new[] { "a", "New Item" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Same(Tree(form).Nodes[0].Nodes[1], Tree(form).SelectedNode);
        }

        [Fact]
        public void DeleteAsksAndRemovesTheNode()
        {
            Write(@"'a',,,,", @"'b',,,,");
            var form = Open();
            Tree(form).SelectedNode = Tree(form).Nodes[1];
            Assert.Equal(R.LANG_MSG_CONFIRMATION, Answer(Say(DialogResult.Yes), () => Call(form, "OnClickMenuDelete", null, EventArgs.Empty)));
            Assert.Equal(new[] { "a" }, Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
            // After the delete, the selection falls back to the one node that remains.
            Assert.Same(Tree(form).Nodes[0], Tree(form).SelectedNode);
        }

        [Fact]
        public void DropMovesANodeIntoAGroup()
        {
            Write(@"'a',,,,", @"'b',,,,", @"'g',,,,'G'", @"'c',,,,");
            var form = Open();
            TreeView tree = Tree(form);
            TreeNode a = tree.Nodes[0], g = tree.Nodes[2];
            FieldInfo mode = typeof(EditForm).GetField("dropMode", BindingFlags.NonPublic | BindingFlags.Instance);
            // Enum.Parse is needed because the enum type is private. dropMode and dropNode are set
            // here by hand, standing in for the drag-over handling, and the dropped node travels
            // in the DataObject.
            mode.SetValue(form, Enum.Parse(mode.FieldType, "CHILD"));
            typeof(EditForm).GetField("dropNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, g);
            Call(form, "DragDropTreeMenuItem", tree, new DragEventArgs(new DataObject(a), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(new[] { "b", "g" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The node is removed from the top level and appended after the group's existing
            // child.
            Assert.Equal(new[] { "c", "a" }, g.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void DropRulesRefuseAndLeaveTheTree()
        {
            Write(@"'a',,,,", @"'g',,,,'G'", @"'c',,,,", @"'h',,,,'G'");
            var form = Open();
            TreeView tree = Tree(form);
            TreeNode a = tree.Nodes[0], g = tree.Nodes[1], c = g.Nodes[0], h = tree.Nodes[2];
            // Each refused move throws with its own message. The asserts after these calls confirm
            // that no node was moved, even partly.
            Assert.Equal(R.LANG_MSG_CANNOT_MOVE_CREATE, Assert.Throws<ApplicationException>(() => Call(form, "MoveNodeInto", h, g)).Message);
            Assert.Equal(R.LANG_MSG_CANNOT_MOVE_AFTER, Assert.Throws<ApplicationException>(() => Call(form, "MoveNodeAfter", a, g)).Message);
            Assert.Equal(R.LANG_MSG_CANNOT_MOVE_UNDER, Assert.Throws<ApplicationException>(() => Call(form, "MoveNodeBefore", h, c)).Message);
            Assert.Equal(R.LANG_MSG_CANNOT_MOVE_SEPARATOR, Assert.Throws<ApplicationException>(() => Call(form, "MoveNodeBefore", h, a)).Message);
            Assert.Equal(new[] { "a", "g", "h" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Same(g, c.Parent);
        }

        [Fact]
        public void PreviewShowsTheMenuAsBuilt()
        {
            // The preview gets four entries: 'a', the separator, group 'g' as a submenu holding
            // 'b', and the empty group 'e', which is disabled.
            Write(@"'a',,,,", @",,,,'S'", @"'g',,,,'G'", @"'b',,,,", @"'e',,,,'G'");
            var form = Open();
            var preview = Field<ToolStripMenuItem>(form, "MenuPreview");
            Call(form, "DropDownOpeningMenuPreview", preview, EventArgs.Empty);
            ToolStripItem[] items = preview.DropDownItems.Cast<ToolStripItem>().ToArray();
            Assert.Equal(4, items.Length);
            Assert.IsType<ToolStripSeparator>(items[1]);
            Assert.Equal("b", ((ToolStripMenuItem)items[2]).DropDownItems[0].Text);
            Assert.False(items[3].Enabled);
        }

        [Fact]
        public void HelpWithoutAHelpFileReportsIt()
        {
            var form = Open();
            // No help file exists under the temporary folders, so the handler reports an error
            // box, answered with OK.
            Assert.Equal(R.LANG_MSG_ERROR, Answer(Say(DialogResult.OK), () => Call(form, "OnClickMenuShowHelp", null, EventArgs.Empty)));
        }

        // DialogAbout reads the entry program, which a test domain has none of: a fresh domain
        // gets a do-nothing one, then loads the dialog.
        [Fact]
        public void AboutShowsNameVersionAndIconWithoutShell32()
        {
            // A saved dynamic assembly whose Main only returns. No version is given in its name,
            // which is why the dialog reports 0.0.0.0.
            AssemblyBuilder host = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("AboutHost"), AssemblyBuilderAccess.Save, home);
            TypeBuilder type = host.DefineDynamicModule("AboutHost", "AboutHost.exe").DefineType("P");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Static | MethodAttributes.Public, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            host.SetEntryPoint(main);
            host.Save("AboutHost.exe");
            AppDomain domain = AppDomain.CreateDomain("about", null, AppDomain.CurrentDomain.SetupInformation);
            // Executing the assembly makes it the entry assembly of the new domain, so the dialog
            // has an entry program to read.
            domain.ExecuteAssembly(Path.Combine(home, "AboutHost.exe"));
            // The dialog is built in the other domain, so its results come back as plain values
            // through SetData and GetData.
            domain.DoCallBack(LoadAbout);
            Assert.Equal(R.LANG_TITLE, domain.GetData("name"));
            Assert.Equal("Version 0.0.0.0", domain.GetData("version"));
            Assert.Equal(true, domain.GetData("icon"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Static, so DoCallBack can run it in the other domain without carrying a test instance
        /// across.
        /// </summary>
        static void LoadAbout()
        {
            var about = new DialogAbout();
            Call(about, "LoadDialogAbout", about, EventArgs.Empty);
            // Fully qualified because System.Reflection.Emit also defines a Label type.
            AppDomain.CurrentDomain.SetData("name", Field<System.Windows.Forms.Label>(about, "LabelAppName").Text);
            AppDomain.CurrentDomain.SetData("version", Field<System.Windows.Forms.Label>(about, "LabelAppVersion").Text);
            AppDomain.CurrentDomain.SetData("icon", Field<PictureBox>(about, "PictureIcon").Image != null);
        }
    }
}

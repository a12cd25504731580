/*
 * Shows one document per window and keeps its group tree, grid and title in step with it. Choosing
 * a view, a group, a data kind or a period rebuilds the tree and then the grid, in that order
 * because the grid reads the tree's selected node. Each grid rebuild disposes the previous data
 * view and creates a new one for the chosen data kind, which then lists the selected group. The
 * building flag is raised while the code itself fills the combos or the tree, so their change
 * handlers do not start rebuilds halfway, and the narrowed list, when not null, limits which
 * groups the tree shows. Edit commands go to the tree handler or to the grid's data view,
 * depending on which of the two was entered last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CopyHierarchy.DataView;
using CopyHierarchy.Document;
using CopyHierarchy.SearchConditions;
using CopyHierarchy.Utils;
using Kouteizu.Network;
using ZalriTra.KzdLib.KzTools;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    /// <summary>
    /// A window on one document: the group tree of the chosen view on the left, the activities
    /// (or milestones) of the selected group on the right, with the file, edit and tool menus.
    /// </summary>
    public partial class MainForm : Form, ITreeViewContainer, IDataGridViewContainer
    {
        /// <summary>The views a window can show, in the order of its view list.</summary>
        private static readonly TreeId[] Views = { TreeId.Group1, TreeId.Group2, TreeId.Group3, TreeId.Group4, TreeId.Group5, TreeId.Sc };

        /// <summary>The rows the grid can show, in the order of its data list; activities are milestones in the Sc view.</summary>
        private static readonly DataTypes[] DataViews = { DataTypes.GROUP_COLUMN, DataTypes.ACTIVITY_COLUMN, DataTypes.RESOURCE_COLUMN, DataTypes.RESOURCE_BAR_COLUMN };

        /// <summary>Column widths, kept for all windows while the program runs.</summary>
        private static readonly int[][] Widths = Enumerable.Range(0, 5).Select(i => new int[40]).ToArray();

        /// <summary>
        /// Window number handed back to FormManager.RemoveForm when the window closes.
        /// </summary>
        private readonly int id;
        /// <summary>
        /// Holds three blank 16×16 images so the tree has image indexes 0 to 2; SetRootImage uses
        /// index 2 for the Sc view and 0 for every other view.
        /// </summary>
        private readonly ImageList images = new ImageList();
        /// <summary>
        /// Does the group tree's copy, paste and delete; it is created after the combos are filled,
        /// with this window as its container.
        /// </summary>
        private readonly TreeViewHandler treeHandler;
        /// <summary>
        /// Not null once the constructor has run, because it installs an empty document before any
        /// file is read.
        /// </summary>
        private UranDocument document;
        private string path;
        /// <summary>
        /// Data view filling the grid now; it is disposed and replaced on each grid rebuild, and
        /// disposed again on close.
        /// </summary>
        private AbstractDataView view;
        /// <summary>
        /// Tree or grid, whichever was entered last; it decides where the Edit menu's commands go.
        /// </summary>
        private Control lastFocused;
        /// <summary>
        /// Groups kept by the last narrowing; null means no narrowing, while an empty list leaves
        /// only the root in the tree.
        /// </summary>
        private List<KzTreeNode> narrowed;
        /// <summary>
        /// True while the code itself fills the combos or the tree, so the selection handlers skip
        /// their rebuilds.
        /// </summary>
        private bool building;

        public MainForm(int id)
        {
            this.id = id;
            InitializeComponent();
            Icon = Resources.app;
            for (int i = 0; i < 3; i++)
            {
                images.Images.Add(new Bitmap(16, 16));
            }
            treeView.ImageList = images;
            menuCut.Text = Resources.LANG_MSG_CUT;
            menuCopy.Text = menuTreeCopy.Text = Resources.LANG_MSG_COPY;
            menuPaste.Text = menuTreePaste.Text = Resources.LANG_MSG_PASTE;
            menuDelete.Text = menuTreeDelete.Text = Resources.LANG_MSG_DELETE;
            // Raised before comboData gets its index, so a handler that checks the flag does not
            // build a grid before any document exists.
            building = true;
            comboData.Items.AddRange(new object[] { Resources.LANG_MSG_GROUP1, Resources.LANG_MSG_TASKBAR, Resources.LANG_MSG_RESMASTER, Resources.LANG_MSG_RESBAR });
            // Starts on activities, which is index 1 of DataViews.
            comboData.SelectedIndex = Array.IndexOf(DataViews, DataTypes.ACTIVITY_COLUMN);
            treeHandler = new TreeViewHandler(this);
            var empty = new UranDocument();
            // Gives the tree, grid and title a document to show at once; later documents replace
            // it through SetDocument.
            SetDocument(empty, null);
            // Refreshes the title whenever the application goes idle; the handler is removed again
            // when the window closes.
            Application.Idle += OnIdle;
        }

        /// <summary>The first window: opens the document the command line names.</summary>
        public MainForm(int id, string[] args)
            : this(id)
        {
            if (args.Length > 0)
            {
                OpenDocument(args[0]);
            }
        }

        public MainForm(int id, UranDocument doc, string path)
            : this(id)
        {
            // Replaces the empty document that the chained constructor installed.
            SetDocument(doc, path);
        }

        public UranDocument Document
        {
            get { return document; }
        }

        /// <summary>The file the document was opened from or saved to; null for a new one.</summary>
        public string FilePath
        {
            get { return path; }
        }

        public static void SetRootImage(TreeNode root, TreeId treeId)
        {
            // The same index is used for the node's normal and selected image, so the icon does
            // not change when the root is selected.
            root.ImageIndex = root.SelectedImageIndex = treeId == TreeId.Sc ? 2 : 0;
        }

        #region Document
        private void SetDocument(UranDocument doc, string path)
        {
            // Order matters here: the view combo is refilled while building is up, and the tree is
            // rebuilt before the grid because the grid reads the tree's selection.
            document = doc;
            this.path = path;
            // Binds the undo and redo menu items to this document's history.
            doc.History.RegistUndoMenu(menuUndo);
            doc.History.RegistRedoMenu(menuRedo);
            // A narrowing lists the groups of the previous document, so it is dropped.
            narrowed = null;
            building = true;
            IDictionary<TreeId, string> names = doc.MakeViewNameDictionary();
            comboView.Items.Clear();
            comboView.Items.AddRange(Views.Select(v => (object)names[v]).ToArray());
            // Restores the view stored in the document; when that view is not in Views, IndexOf
            // gives -1 and Math.Max picks the first view.
            comboView.SelectedIndex = Math.Max(0, Array.IndexOf(Views, doc.ActiveTreeId));
            // The period combo keeps its choice across documents and is only set when nothing is
            // chosen yet.
            if (comboPeriod.SelectedIndex < 0)
            {
                comboPeriod.SelectedIndex = 0;
            }
            building = false;
            UpdateTreeView();
            UpdateGridView();
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // For example, a file plan.kzd with unsaved changes gives a title ending in "plan *".
            string title = Resources.LANG_TITLE + " - " + ProjectName + (document.Modified ? " *" : "");
            // Assigns only on a real change, because OnIdle calls this method after every idle
            // pass.
            if (Text != title)
            {
                Text = title;
            }
        }

        private string ProjectName
        {
            // A new document shows the default project title; a file shows its name without folder
            // or extension.
            get { return path == null ? Resources.LANG_DATA_PJTITLE : Path.GetFileNameWithoutExtension(path); }
        }

        /// <summary>
        /// Reads the file. Into this window when it holds a new unchanged document, else into a new
        /// window; a file open in another window is only brought to the front. Returns whether it was read.
        /// </summary>
        internal bool OpenDocument(string file)
        {
            // Compares full paths case-insensitively, so a relative and an absolute form of the
            // same file match.
            MainForm other = FormManager.GetFormList().FirstOrDefault(f => f != this && f.path != null && string.Equals(Path.GetFullPath(f.path), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase));
            if (other != null)
            {
                MessageBox.Show(this, Resources.LANG_MSG_ALREDYOPEN, Resources.LANG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                other.Activate();
                return false;
            }
            // The file is read into a fresh document first, so a failed read leaves this window's
            // document as it was.
            var doc = new UranDocument();
            try
            {
                doc.Load(file);
            }
            catch (UranDocumentException e)
            {
                // Only UranDocumentException is reported here, and the window keeps its current
                // document.
                MessageBox.Show(this, e.Message, Resources.LANG_MSG_READERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // An unnamed, unchanged document is disposed and its window reused; in every other
            // case the file opens in a new window.
            if (path == null && !document.Modified)
            {
                document.Dispose();
                SetDocument(doc, file);
            }
            else
            {
                FormManager.AddForm(doc, file);
            }
            return true;
        }

        /// <summary>Writes the document to the file, which becomes the window's file.</summary>
        internal void SaveDocument(string file)
        {
            // Stores the shown view in the document, so reopening the file shows that view again.
            document.ActiveTreeId = GetTreeId();
            document.Save(file);
            // Set only after Save returns, so a write that throws keeps the previous file name.
            path = file;
            UpdateTitle();
        }

        /// <summary>Saves to the window's file, or asks for one; false when nothing was saved.</summary>
        private bool Save(bool askName)
        {
            string file = path;
            // Asks for a name on Save As, for a document that has never been saved, or when the
            // stored path is a folder.
            if (askName || file == null || Directory.Exists(file))
            {
                // Suggests the project name as the file name.
                using (var dialog = new SaveFileDialog { Filter = Resources.LANG_MSG_KZD, Title = Resources.LANG_TITLE_SAVEAS, FileName = ProjectName })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    file = dialog.FileName;
                }
            }
            try
            {
                SaveDocument(file);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Only I/O and access errors are reported; returning false is what lets
                // FormClosingMainForm cancel the close.
                MessageBox.Show(this, Resources.LANG_MSG_NOTSAVE + Environment.NewLine + e.Message, Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ClickMenuNewWindow(object sender, EventArgs e)
        {
            // Opens an empty window; FormManager gets no document and no path.
            FormManager.AddForm(null, null);
        }

        private void ClickMenuOpen(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Resources.LANG_MSG_KZD, Title = Resources.LANG_TITLE_OPEN })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenDocument(dialog.FileName);
                }
            }
        }

        private void ClickMenuSave(object sender, EventArgs e)
        {
            Save(false);
        }

        private void ClickMenuSaveAs(object sender, EventArgs e)
        {
            Save(true);
        }

        private void ClickMenuClose(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>A changed document is saved, dropped or kept open as the user answers.</summary>
        private void FormClosingMainForm(object sender, FormClosingEventArgs e)
        {
            if (!document.Modified)
            {
                return;
            }
            DialogResult answer = MessageBox.Show(this, Resources.LANG_MSG_SAVE1 + ProjectName + Resources.LANG_MSG_SAVE2, Resources.LANG_TITLE,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel keeps the window open; Yes closes only if saving succeeded, so a cancelled
            // dialog or a failed write also keeps it open; No closes without saving.
            e.Cancel = answer == DialogResult.Cancel || (answer == DialogResult.Yes && !Save(false));
        }

        /// <summary>Keeps the changed mark of the title up to date after edits in the grid.</summary>
        private void OnIdle(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void FormClosedMainForm(object sender, FormClosedEventArgs e)
        {
            // Application.Idle is a static event, so without this the closed form would stay
            // subscribed and referenced.
            Application.Idle -= OnIdle;
            view?.Dispose();
            FormManager.RemoveForm(id);
        }
        #endregion

        #region Tree and grid
        public TreeView TreeViewControl { get { return treeView; } }

        public TreeId GetTreeId()
        {
            // An index of -1, meaning nothing is selected, maps to the first view, Group1.
            return Views[Math.Max(0, comboView.SelectedIndex)];
        }

        public ImageList GetImageList() { return images; }
        public DataGridView GetControl() { return grid; }
        /// <summary>
        /// Casts the period combo's index to FOCUSINDEX, with -1 taken as 0.
        /// </summary>
        public FOCUSINDEX GetFocusIndex() { return (FOCUSINDEX)Math.Max(0, comboPeriod.SelectedIndex); }
        public bool GetShowDescdentFlag() { return checkDescendant.Checked; }
        public TreeNode GetSelectedTreeNode() { return treeView.SelectedNode; }

        /// <summary>
        /// Each width property hands out the shared static array for its data kind, indexed by the
        /// enum's value, so every window sees the same widths.
        /// </summary>
        public int[] GroupColumnWidth { get { return Widths[(int)DataTypes.GROUP_COLUMN]; } }
        public int[] ActivityColumnWidth { get { return Widths[(int)DataTypes.ACTIVITY_COLUMN]; } }
        public int[] MilestoneColumnWidth { get { return Widths[(int)DataTypes.MILESTONE_COLUMN]; } }
        public int[] ResourceDefColumnWidth { get { return Widths[(int)DataTypes.RESOURCE_COLUMN]; } }
        public int[] ResourceBarColumnWidth { get { return Widths[(int)DataTypes.RESOURCE_BAR_COLUMN]; } }

        private KzTreeNode SelectedRow
        {
            // Each tree node carries its document group in Tag; Prune and Find rely on the same
            // link.
            get { return treeView.SelectedNode == null ? null : (KzTreeNode)treeView.SelectedNode.Tag; }
        }

        /// <summary>Rebuilds the group tree of the view (only the narrowed groups and those above them when narrowed) and keeps the selection.</summary>
        public void UpdateTreeView()
        {
            // Remembered before the tree is cleared, so the same group can be selected again after
            // the rebuild.
            KzTreeNode selected = SelectedRow;
            TreeId treeId = GetTreeId();
            TreeNode root = Utilities.BuildDisplayTree(document.GetRootNode(treeId));
            root.Text = document.MakeViewNameDictionary()[treeId];
            SetRootImage(root, treeId);
            if (narrowed != null)
            {
                Prune(root);
            }
            // Raised so that AfterSelect, fired by the selection below, does not rebuild the grid;
            // callers rebuild the grid themselves afterwards.
            building = true;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            treeView.Nodes.Add(root);
            treeView.ExpandAll();
            // Falls back to the root when the remembered group is no longer in the tree, for
            // example after an undo or a narrowing.
            treeView.SelectedNode = Find(root, selected) ?? root;
            treeView.EndUpdate();
            building = false;
            UpdateTitle();
        }

        /// <summary>
        /// Works children first, so a parent stays when any descendant stays. Example: root → A →
        /// {B, C} with only B narrowed: C is removed, B is kept, A is kept for its child, and the
        /// root stays in any case.
        /// </summary>
        private bool Prune(TreeNode node)
        {
            // Iterates over a copy, because removing children from node.Nodes during the loop
            // would change the collection being walked.
            foreach (TreeNode child in node.Nodes.Cast<TreeNode>().ToList())
            {
                if (!Prune(child))
                {
                    child.Remove();
                }
            }
            return node.Parent == null || node.Nodes.Count > 0 || narrowed.Contains((KzTreeNode)node.Tag);
        }

        private static TreeNode Find(TreeNode node, KzTreeNode row)
        {
            // Depth-first search by reference equality of Tag; it returns the first match, or null
            // when the group is not in the tree.
            if (node.Tag == row)
            {
                return node;
            }
            return node.Nodes.Cast<TreeNode>().Select(child => Find(child, row)).FirstOrDefault(found => found != null);
        }

        /// <summary>Lists the bars of the selected group in a new view of the grid.</summary>
        public void UpdateGridView()
        {
            // The old view is disposed before the new one takes over the grid.
            view?.Dispose();
            grid.AllowUserToAddRows = false;
            if (grid.Rows.Count > 0 && grid.Columns.Count > 0)
            {
                // Mono's grid keeps its first shown column through the columns' rebuilding unless
                // the current cell takes it back to the first column.
                grid.CurrentCell = grid[0, 0];
                grid.CurrentCell = null;
            }
            view = CreateView();
            // With no selected node the new view stays empty.
            if (SelectedRow != null)
            {
                view.UpdateListData(SelectedRow);
            }
            UpdateTitle();
        }

        private AbstractDataView CreateView()
        {
            // Indexes DataViews by the data combo's position; ACTIVITY_COLUMN falls to the default
            // case, which lists milestones in the Sc view.
            switch (DataViews[comboData.SelectedIndex])
            {
                case DataTypes.GROUP_COLUMN:
                    return new GroupNodeDataView(document, this);
                case DataTypes.RESOURCE_COLUMN:
                    return new ResourceDefDataView(document, this);
                case DataTypes.RESOURCE_BAR_COLUMN:
                    return new ResourceBarDataView(document, this);
                default:
                    return GetTreeId() == TreeId.Sc ? new MilestoneDataView(document, this) : new ActivityBarDataView(document, this);
            }
        }

        private void AfterSelectTreeView(object sender, TreeViewEventArgs e)
        {
            // Skipped while building, so the selection made inside UpdateTreeView does not rebuild
            // the grid a second time.
            if (!building)
            {
                UpdateGridView();
            }
        }

        private void SelectedIndexChangedComboView(object sender, EventArgs e)
        {
            if (!building)
            {
                // Tree first, then grid, because the grid lists the newly selected group.
                UpdateTreeView();
                UpdateGridView();
            }
        }

        private void ChangedDisplay(object sender, EventArgs e)
        {
            if (!building)
            {
                UpdateGridView();
            }
        }

        private void EnterTreeView(object sender, EventArgs e)
        {
            lastFocused = treeView;
        }

        private void EnterGrid(object sender, EventArgs e)
        {
            lastFocused = grid;
        }
        #endregion

        #region Edit
        private bool TreeFocused
        {
            get { return lastFocused == treeView; }
        }

        private void DropDownOpeningMenuEdit(object sender, EventArgs e)
        {
            // Cut works only on grid rows; the tree's copy, paste and delete follow the states its
            // handler reports.
            menuCut.Enabled = !TreeFocused;
            menuCopy.Enabled = !TreeFocused || treeHandler.EditCopyEnabled;
            menuPaste.Enabled = !TreeFocused || treeHandler.EditPasteEnabled;
            // Paste with details is offered only for the tree.
            menuPasteDetail.Enabled = TreeFocused && treeHandler.EditPasteEnabled;
            menuDelete.Enabled = !TreeFocused || treeHandler.EditCopyEnabled;
            // Clearing is offered only while a narrowing is active.
            menuNarrowClear.Enabled = narrowed != null;
        }

        private void ClickMenuUndo(object sender, EventArgs e)
        {
            // Undo can change both groups and bars, so both the tree and the grid are rebuilt.
            document.Undo();
            UpdateTreeView();
            UpdateGridView();
        }

        private void ClickMenuRedo(object sender, EventArgs e)
        {
            document.Redo();
            UpdateTreeView();
            UpdateGridView();
        }

        private void ClickMenuCut(object sender, EventArgs e)
        {
            // Only reachable for the grid, because the menu item is disabled while the tree has
            // focus.
            view.OnEditCut();
            UpdateTitle();
        }

        private void ClickMenuCopy(object sender, EventArgs e)
        {
            if (TreeFocused)
            {
                treeHandler.OnEditCopy();
            }
            else
            {
                view.OnEditCopy();
            }
        }

        private void ClickMenuPaste(object sender, EventArgs e)
        {
            if (TreeFocused)
            {
                PasteTree(false);
            }
            else
            {
                view.OnEditPaste();
            }
            UpdateTitle();
        }

        private void ClickMenuPasteDetail(object sender, EventArgs e)
        {
            PasteTree(true);
        }

        /// <summary>Pastes the copied groups under the selected one, as one undo step.</summary>
        private void PasteTree(bool detail)
        {
            // All changes of one paste form a single undo step; when the paste reports false, the
            // chunk is cancelled and leaves no undo step.
            document.BeginUndoChunk();
            if (detail ? treeHandler.OnPasteDetail() : treeHandler.OnPaste())
            {
                document.EndUndoChunk();
            }
            else
            {
                document.CancelUndoChunk();
            }
            UpdateTitle();
        }

        private void ClickMenuDelete(object sender, EventArgs e)
        {
            if (TreeFocused)
            {
                treeHandler.OnDeleteTree();
            }
            else
            {
                view.OnDeleteRow(sender, e);
            }
            UpdateTitle();
        }

        private void OpeningMenuTree(object sender, CancelEventArgs e)
        {
            // Opening the tree's context menu counts as focusing the tree, so Edit commands that
            // follow go to the tree.
            lastFocused = treeView;
            menuTreeCopy.Enabled = menuTreeDelete.Enabled = treeHandler.EditCopyEnabled;
            menuTreePaste.Enabled = menuTreePasteDetail.Enabled = treeHandler.EditPasteEnabled;
        }

        private void ClickMenuTreeCopy(object sender, EventArgs e)
        {
            treeHandler.OnEditCopy();
        }

        private void ClickMenuTreePaste(object sender, EventArgs e)
        {
            PasteTree(false);
        }

        private void ClickMenuTreePasteDetail(object sender, EventArgs e)
        {
            PasteTree(true);
        }

        private void ClickMenuTreeDelete(object sender, EventArgs e)
        {
            treeHandler.OnDeleteTree();
            UpdateTitle();
        }

        private void ClickMenuSearch(object sender, EventArgs e)
        {
            // Allows at most one search dialog at a time; it is modeless and owned by this window.
            if (!SearchDialog.IsExistence())
            {
                new SearchDialog(grid).Show(this);
            }
        }

        private void ClickMenuNarrow(object sender, EventArgs e)
        {
            using (var dialog = new NarrowingDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Narrow(dialog.MakeCondition(document, GetTreeId()));
                }
            }
        }

        /// <summary>Shows only the groups the condition finds (from the selected group), and those above them.</summary>
        internal void Narrow(NarrowingCondition condition)
        {
            // Filtering starts from the selected group, and its result replaces any earlier
            // narrowed list.
            narrowed = condition.Filter(SelectedRow).Cast<KzTreeNode>().ToList();
            UpdateTreeView();
            UpdateGridView();
        }

        private void ClickMenuNarrowClear(object sender, EventArgs e)
        {
            narrowed = null;
            UpdateTreeView();
            UpdateGridView();
        }

        /// <summary>The monthly count list of the activities the grid shows.</summary>
        private void ClickMenuCountList(object sender, EventArgs e)
        {
            // Rows bound to other item types, or items without a bar, are skipped, so a grid
            // showing other data gives an empty list.
            List<ActivityBar> bars = grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as ActivityBarItem)
                .Where(i => i != null && i.Bar != null).Select(i => i.Bar).ToList();
            using (var dialog = new CountListDialog(bars, document.CalendarUnit, GetTreeId(), ProjectName))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>Opens the help file beside the program in the UI language; one that cannot be opened is reported.</summary>
        private void ClickMenuShowHelp(object sender, EventArgs e)
        {
            try
            {
                // The help file name is chosen from the program's location and the LCID of the
                // current UI culture.
                Process.Start(UiCulture.GetHelpFileNameByUILanguage(new FileInfo(Application.ExecutablePath), Thread.CurrentThread.CurrentUICulture.LCID));
            }
            catch (Win32Exception)
            {
                // Process.Start throws Win32Exception when the file cannot be opened, and that
                // case ends here.
                MessageBox.Show(this, Resources.LANG_MSG_VIEWHELP_FAILED, Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}

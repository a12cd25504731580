namespace CopyHierarchy.Forms
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPasteDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNarrow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNarrowClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCountList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.comboView = new System.Windows.Forms.ComboBox();
            this.checkDescendant = new System.Windows.Forms.CheckBox();
            this.comboPeriod = new System.Windows.Forms.ComboBox();
            this.comboData = new System.Windows.Forms.ComboBox();
            this.split = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.menuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTreeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreePasteDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.grid = new CopyHierarchy.Forms.WbsDataGridView();
            this.menuMain.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.menuTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuFile, this.menuEdit, this.menuTool, this.menuHelp });
            this.menuMain.Name = "menuMain";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewWindow, this.menuOpen, this.menuSave, this.menuSaveAs, this.menuFileSeparator, this.menuClose });
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "ファイル(&F)";
            this.menuNewWindow.Name = "menuNewWindow";
            this.menuNewWindow.Text = "新しいウィンドウ(&N)";
            this.menuNewWindow.Click += new System.EventHandler(this.ClickMenuNewWindow);
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.menuOpen.Text = "開く(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.ClickMenuOpen);
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.menuSave.Text = "上書き保存(&S)";
            this.menuSave.Click += new System.EventHandler(this.ClickMenuSave);
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Text = "名前を付けて保存(&A)...";
            this.menuSaveAs.Click += new System.EventHandler(this.ClickMenuSaveAs);
            this.menuFileSeparator.Name = "menuFileSeparator";
            this.menuClose.Name = "menuClose";
            this.menuClose.Text = "閉じる(&C)";
            this.menuClose.Click += new System.EventHandler(this.ClickMenuClose);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo, this.menuRedo, this.menuEditSeparator1, this.menuCut, this.menuCopy, this.menuPaste, this.menuPasteDetail,
            this.menuDelete, this.menuEditSeparator2, this.menuSearch, this.menuNarrow, this.menuNarrowClear });
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuEdit);
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.Text = "元に戻す(&U)";
            this.menuUndo.Click += new System.EventHandler(this.ClickMenuUndo);
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.Text = "やり直し(&R)";
            this.menuRedo.Click += new System.EventHandler(this.ClickMenuRedo);
            this.menuEditSeparator1.Name = "menuEditSeparator1";
            this.menuCut.Name = "menuCut";
            this.menuCut.Click += new System.EventHandler(this.ClickMenuCut);
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Click += new System.EventHandler(this.ClickMenuCopy);
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Click += new System.EventHandler(this.ClickMenuPaste);
            this.menuPasteDetail.Name = "menuPasteDetail";
            this.menuPasteDetail.Text = "詳細貼り付け...";
            this.menuPasteDetail.Click += new System.EventHandler(this.ClickMenuPasteDetail);
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Click += new System.EventHandler(this.ClickMenuDelete);
            this.menuEditSeparator2.Name = "menuEditSeparator2";
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.menuSearch.Text = "検索(&F)...";
            this.menuSearch.Click += new System.EventHandler(this.ClickMenuSearch);
            this.menuNarrow.Name = "menuNarrow";
            this.menuNarrow.Text = "グループの絞り込み(&G)...";
            this.menuNarrow.Click += new System.EventHandler(this.ClickMenuNarrow);
            this.menuNarrowClear.Name = "menuNarrowClear";
            this.menuNarrowClear.Text = "絞り込みの解除";
            this.menuNarrowClear.Click += new System.EventHandler(this.ClickMenuNarrowClear);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuCountList });
            this.menuTool.Name = "menuTool";
            this.menuTool.Text = "ツール(&T)";
            this.menuCountList.Name = "menuCountList";
            this.menuCountList.Text = "月別集計表(&M)...";
            this.menuCountList.Click += new System.EventHandler(this.ClickMenuCountList);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuShowHelp });
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Text = "ヘルプ(&H)";
            this.menuShowHelp.Name = "menuShowHelp";
            this.menuShowHelp.Text = "ヘルプの表示(&H)";
            this.menuShowHelp.Click += new System.EventHandler(this.ClickMenuShowHelp);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.comboView);
            this.panelTop.Controls.Add(this.checkDescendant);
            this.panelTop.Controls.Add(this.comboPeriod);
            this.panelTop.Controls.Add(this.comboData);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(900, 30);
            this.comboView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboView.Location = new System.Drawing.Point(4, 4);
            this.comboView.Name = "comboView";
            this.comboView.Size = new System.Drawing.Size(180, 20);
            this.comboView.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedComboView);
            this.checkDescendant.Location = new System.Drawing.Point(196, 4);
            this.checkDescendant.Name = "checkDescendant";
            this.checkDescendant.Size = new System.Drawing.Size(150, 22);
            this.checkDescendant.Text = "下位グループを含む";
            this.checkDescendant.CheckedChanged += new System.EventHandler(this.ChangedDisplay);
            this.comboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPeriod.Items.AddRange(new object[] { "全期間", "昨日", "今日", "明日", "先週", "今週", "来週", "先月", "今月", "来月",
            "昨年", "今年", "来年", "昨日・今日・明日", "先週・今週・来週", "先月・今月・来月", "昨年・今年・来年" });
            this.comboPeriod.Location = new System.Drawing.Point(356, 4);
            this.comboPeriod.Name = "comboPeriod";
            this.comboPeriod.Size = new System.Drawing.Size(160, 20);
            this.comboPeriod.SelectedIndexChanged += new System.EventHandler(this.ChangedDisplay);
            this.comboData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboData.Location = new System.Drawing.Point(526, 4);
            this.comboData.Name = "comboData";
            this.comboData.Size = new System.Drawing.Size(140, 20);
            this.comboData.SelectedIndexChanged += new System.EventHandler(this.ChangedDisplay);
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Name = "split";
            this.split.Panel1.Controls.Add(this.treeView);
            this.split.Panel2.Controls.Add(this.grid);
            this.split.Size = new System.Drawing.Size(900, 546);
            this.split.SplitterDistance = 240;
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.menuTree;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.AfterSelectTreeView);
            this.treeView.Enter += new System.EventHandler(this.EnterTreeView);
            // 
            // menuTree
            // 
            this.menuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuTreeCopy, this.menuTreePaste, this.menuTreePasteDetail, this.menuTreeDelete });
            this.menuTree.Name = "menuTree";
            this.menuTree.Opening += new System.ComponentModel.CancelEventHandler(this.OpeningMenuTree);
            this.menuTreeCopy.Name = "menuTreeCopy";
            this.menuTreeCopy.Click += new System.EventHandler(this.ClickMenuTreeCopy);
            this.menuTreePaste.Name = "menuTreePaste";
            this.menuTreePaste.Click += new System.EventHandler(this.ClickMenuTreePaste);
            this.menuTreePasteDetail.Name = "menuTreePasteDetail";
            this.menuTreePasteDetail.Text = "詳細貼り付け...";
            this.menuTreePasteDetail.Click += new System.EventHandler(this.ClickMenuTreePasteDetail);
            this.menuTreeDelete.Name = "menuTreeDelete";
            this.menuTreeDelete.Click += new System.EventHandler(this.ClickMenuTreeDelete);
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.RowTemplate.Height = 21;
            this.grid.Enter += new System.EventHandler(this.EnterGrid);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.split);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingMainForm);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedMainForm);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.ResumeLayout(false);
            this.menuTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuNewWindow;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripSeparator menuFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuClose;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripSeparator menuEditSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuCut;
        private System.Windows.Forms.ToolStripMenuItem menuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPaste;
        private System.Windows.Forms.ToolStripMenuItem menuPasteDetail;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.ToolStripSeparator menuEditSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuSearch;
        private System.Windows.Forms.ToolStripMenuItem menuNarrow;
        private System.Windows.Forms.ToolStripMenuItem menuNarrowClear;
        private System.Windows.Forms.ToolStripMenuItem menuTool;
        private System.Windows.Forms.ToolStripMenuItem menuCountList;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuShowHelp;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ComboBox comboView;
        private System.Windows.Forms.CheckBox checkDescendant;
        private System.Windows.Forms.ComboBox comboPeriod;
        private System.Windows.Forms.ComboBox comboData;
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ContextMenuStrip menuTree;
        private System.Windows.Forms.ToolStripMenuItem menuTreeCopy;
        private System.Windows.Forms.ToolStripMenuItem menuTreePaste;
        private System.Windows.Forms.ToolStripMenuItem menuTreePasteDetail;
        private System.Windows.Forms.ToolStripMenuItem menuTreeDelete;
        private CopyHierarchy.Forms.WbsDataGridView grid;
    }
}

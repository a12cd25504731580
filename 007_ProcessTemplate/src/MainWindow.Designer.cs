namespace ProcessTemplate
{
	partial class MainWindow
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mnuInputDate = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSelectDate = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonChooseSharedFolder = new System.Windows.Forms.Button();
			this.labelFolder = new System.Windows.Forms.Label();
			this.textSharedFolderPath = new System.Windows.Forms.TextBox();
			this.labelOrderList = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.treeOrderList = new System.Windows.Forms.TreeView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextmenuitem_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.listViewStandard = new System.Windows.Forms.ListView();
			this.columnHeaderFileTitleExt = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUpdateTime = new System.Windows.Forms.ColumnHeader();
			this.contextMenuForKzd = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInformation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageNewOrder = new System.Windows.Forms.TabPage();
			this.monthCalendar = new System.Windows.Forms.MonthCalendar();
			this.buttonAddOrder2 = new System.Windows.Forms.Button();
			this.groupNewOrderBox = new System.Windows.Forms.GroupBox();
			this.textNOTE5 = new System.Windows.Forms.TextBox();
			this.textNOTE4 = new System.Windows.Forms.TextBox();
			this.textNOTE3 = new System.Windows.Forms.TextBox();
			this.textNOTE2 = new System.Windows.Forms.TextBox();
			this.textNOTE1 = new System.Windows.Forms.TextBox();
			this.textDES = new System.Windows.Forms.TextBox();
			this.textCODE = new System.Windows.Forms.TextBox();
			this.labelNOTE5 = new System.Windows.Forms.Label();
			this.labelNOTE4 = new System.Windows.Forms.Label();
			this.labelNOTE3 = new System.Windows.Forms.Label();
			this.labelNOTE2 = new System.Windows.Forms.Label();
			this.labelNOTE1 = new System.Windows.Forms.Label();
			this.labelDES = new System.Windows.Forms.Label();
			this.labelCODE = new System.Windows.Forms.Label();
			this.tabPageStandard = new System.Windows.Forms.TabPage();
			this.buttonAddPart2 = new System.Windows.Forms.Button();
			this.buttonChooseStandardFolder = new System.Windows.Forms.Button();
			this.textStandardFolderPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageShared = new System.Windows.Forms.TabPage();
			this.buttonAddParts2 = new System.Windows.Forms.Button();
			this.buttonAddParts1 = new System.Windows.Forms.Button();
			this.listViewShared = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.tabPageOrder = new System.Windows.Forms.TabPage();
			this.buttonAddOther1 = new System.Windows.Forms.Button();
			this.buttonChooseOrderFolder = new System.Windows.Forms.Button();
			this.textOrderFolderPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listViewOrder = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.treeWBS2 = new System.Windows.Forms.TreeView();
			this.fileSystemWatcherSharedFolder = new System.IO.FileSystemWatcher();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.fileSystemWatcherStandardFolder = new System.IO.FileSystemWatcher();
			this.label2 = new System.Windows.Forms.Label();
			this.fileSystemWatcherOrderFolder = new System.IO.FileSystemWatcher();
			this.buttonOutputCsv = new System.Windows.Forms.Button();
			this.mnuInputDate.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.contextMenuForKzd.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageNewOrder.SuspendLayout();
			this.groupNewOrderBox.SuspendLayout();
			this.tabPageStandard.SuspendLayout();
			this.tabPageShared.SuspendLayout();
			this.tabPageOrder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherSharedFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherStandardFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherOrderFolder)).BeginInit();
			this.SuspendLayout();
			// 
			// mnuInputDate
			// 
			this.mnuInputDate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSelectDate});
			this.mnuInputDate.Name = "mnuInputDate";
			this.mnuInputDate.Size = new System.Drawing.Size(263, 26);
			this.mnuInputDate.Opened += new System.EventHandler(this.mnuInputDate_Opened);
			// 
			// mnuSelectDate
			// 
			this.mnuSelectDate.Name = "mnuSelectDate";
			this.mnuSelectDate.Size = new System.Drawing.Size(262, 22);
			this.mnuSelectDate.Text = "カレンダから日付を選択する(&C)...";
			this.mnuSelectDate.Click += new System.EventHandler(this.mnuSelectDate_Click);
			// 
			// buttonChooseSharedFolder
			// 
			this.buttonChooseSharedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChooseSharedFolder.Location = new System.Drawing.Point(505, 545);
			this.buttonChooseSharedFolder.Name = "buttonChooseSharedFolder";
			this.buttonChooseSharedFolder.Size = new System.Drawing.Size(56, 23);
			this.buttonChooseSharedFolder.TabIndex = 5;
			this.buttonChooseSharedFolder.Text = "選択...";
			this.buttonChooseSharedFolder.UseVisualStyleBackColor = true;
			this.buttonChooseSharedFolder.Click += new System.EventHandler(this.OnChooseSharedFolderPath);
			// 
			// labelFolder
			// 
			this.labelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelFolder.AutoSize = true;
			this.labelFolder.Location = new System.Drawing.Point(6, 528);
			this.labelFolder.Name = "labelFolder";
			this.labelFolder.Size = new System.Drawing.Size(408, 12);
			this.labelFolder.TabIndex = 3;
			this.labelFolder.Text = "参照フォルダ－このフォルダの工程'sファイルは、第1階層を部品にして作成してください。";
			this.labelFolder.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// textSharedFolderPath
			// 
			this.textSharedFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textSharedFolderPath.Location = new System.Drawing.Point(4, 545);
			this.textSharedFolderPath.Multiline = true;
			this.textSharedFolderPath.Name = "textSharedFolderPath";
			this.textSharedFolderPath.ReadOnly = true;
			this.textSharedFolderPath.Size = new System.Drawing.Size(495, 23);
			this.textSharedFolderPath.TabIndex = 4;
			// 
			// labelOrderList
			// 
			this.labelOrderList.AutoSize = true;
			this.labelOrderList.Location = new System.Drawing.Point(643, 8);
			this.labelOrderList.Name = "labelOrderList";
			this.labelOrderList.Size = new System.Drawing.Size(177, 12);
			this.labelOrderList.TabIndex = 6;
			this.labelOrderList.Text = "工程'sで編集中の製番／部品リスト";
			this.labelOrderList.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(775, 555);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(87, 50);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "保存して戻る";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnSaveAndExit);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.buttonCancel.Location = new System.Drawing.Point(872, 555);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(87, 50);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "中止";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnQuit);
			// 
			// treeOrderList
			// 
			this.treeOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeOrderList.ContextMenuStrip = this.contextMenuStrip1;
			this.treeOrderList.HideSelection = false;
			this.treeOrderList.Location = new System.Drawing.Point(578, 25);
			this.treeOrderList.Name = "treeOrderList";
			this.treeOrderList.Size = new System.Drawing.Size(381, 524);
			this.treeOrderList.TabIndex = 7;
			this.treeOrderList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeOrderList_AfterSelect);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextmenuitem_Delete});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(128, 26);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
			// 
			// contextmenuitem_Delete
			// 
			this.contextmenuitem_Delete.Name = "contextmenuitem_Delete";
			this.contextmenuitem_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.contextmenuitem_Delete.Size = new System.Drawing.Size(127, 22);
			this.contextmenuitem_Delete.Text = "削除";
			this.contextmenuitem_Delete.Click += new System.EventHandler(this.OnContextMenuItemClicked_Delete);
			// 
			// listViewStandard
			// 
			this.listViewStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.listViewStandard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderFileTitleExt,
			this.columnHeaderUpdateTime});
			this.listViewStandard.ContextMenuStrip = this.contextMenuForKzd;
			this.listViewStandard.FullRowSelect = true;
			this.listViewStandard.HideSelection = false;
			this.listViewStandard.Location = new System.Drawing.Point(3, 3);
			this.listViewStandard.Name = "listViewStandard";
			this.listViewStandard.Size = new System.Drawing.Size(558, 488);
			this.listViewStandard.TabIndex = 9;
			this.listViewStandard.UseCompatibleStateImageBehavior = false;
			this.listViewStandard.View = System.Windows.Forms.View.Details;
			this.listViewStandard.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewStandard_ItemSelectionChanged);
			// 
			// columnHeaderFileTitleExt
			// 
			this.columnHeaderFileTitleExt.Text = "ファイル名";
			this.columnHeaderFileTitleExt.Width = 400;
			// 
			// columnHeaderUpdateTime
			// 
			this.columnHeaderUpdateTime.Text = "更新日時";
			this.columnHeaderUpdateTime.Width = 120;
			// 
			// contextMenuForKzd
			// 
			this.contextMenuForKzd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuInformation,
			this.mnuFileDelete});
			this.contextMenuForKzd.Name = "contextMenuForKzd";
			this.contextMenuForKzd.Size = new System.Drawing.Size(168, 70);
			this.contextMenuForKzd.Opening += new System.ComponentModel.CancelEventHandler(this.OpeningMenuForKzd);
			// 
			// mnuInformation
			// 
			this.mnuInformation.Name = "mnuInformation";
			this.mnuInformation.Size = new System.Drawing.Size(167, 22);
			this.mnuInformation.Text = "情報表示(&I)...";
			this.mnuInformation.Click += new System.EventHandler(this.OnMenuInformationClick);
			// 
			// mnuFileDelete
			// 
			this.mnuFileDelete.Name = "mnuFileDelete";
			this.mnuFileDelete.Size = new System.Drawing.Size(167, 22);
			this.mnuFileDelete.Text = "ファイル削除(&D)";
			this.mnuFileDelete.Click += new System.EventHandler(this.OnMenuFileDeleteClick);
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.tabControl.Controls.Add(this.tabPageNewOrder);
			this.tabControl.Controls.Add(this.tabPageStandard);
			this.tabControl.Controls.Add(this.tabPageShared);
			this.tabControl.Controls.Add(this.tabPageOrder);
			this.tabControl.Location = new System.Drawing.Point(4, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(572, 597);
			this.tabControl.TabIndex = 12;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabIndexChanged);
			// 
			// tabPageNewOrder
			// 
			this.tabPageNewOrder.Controls.Add(this.buttonAddOrder2);
			this.tabPageNewOrder.Controls.Add(this.groupNewOrderBox);
			this.tabPageNewOrder.Location = new System.Drawing.Point(4, 22);
			this.tabPageNewOrder.Name = "tabPageNewOrder";
			this.tabPageNewOrder.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNewOrder.Size = new System.Drawing.Size(564, 571);
			this.tabPageNewOrder.TabIndex = 3;
			this.tabPageNewOrder.Text = "新規製番";
			this.tabPageNewOrder.UseVisualStyleBackColor = true;
			// 
			// monthCalendar
			// 
			this.monthCalendar.Location = new System.Drawing.Point(0, 0);
			this.monthCalendar.MaxSelectionCount = 1;
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.TabIndex = 16;
			this.monthCalendar.Visible = false;
			this.monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateSelected);
			this.monthCalendar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.monthCalendar_KeyUp);
			// 
			// buttonAddOrder2
			// 
			this.buttonAddOrder2.Location = new System.Drawing.Point(458, 198);
			this.buttonAddOrder2.Name = "buttonAddOrder2";
			this.buttonAddOrder2.Size = new System.Drawing.Size(100, 23);
			this.buttonAddOrder2.TabIndex = 17;
			this.buttonAddOrder2.Text = "製番追加";
			this.buttonAddOrder2.UseVisualStyleBackColor = true;
			this.buttonAddOrder2.Click += new System.EventHandler(this.OnAddButtonClicked);
			// 
			// groupNewOrderBox
			// 
			this.groupNewOrderBox.Controls.Add(this.textNOTE5);
			this.groupNewOrderBox.Controls.Add(this.textNOTE4);
			this.groupNewOrderBox.Controls.Add(this.textNOTE3);
			this.groupNewOrderBox.Controls.Add(this.textNOTE2);
			this.groupNewOrderBox.Controls.Add(this.textNOTE1);
			this.groupNewOrderBox.Controls.Add(this.textDES);
			this.groupNewOrderBox.Controls.Add(this.textCODE);
			this.groupNewOrderBox.Controls.Add(this.labelNOTE5);
			this.groupNewOrderBox.Controls.Add(this.labelNOTE4);
			this.groupNewOrderBox.Controls.Add(this.labelNOTE3);
			this.groupNewOrderBox.Controls.Add(this.labelNOTE2);
			this.groupNewOrderBox.Controls.Add(this.labelNOTE1);
			this.groupNewOrderBox.Controls.Add(this.labelDES);
			this.groupNewOrderBox.Controls.Add(this.labelCODE);
			this.groupNewOrderBox.Location = new System.Drawing.Point(6, 6);
			this.groupNewOrderBox.Name = "groupNewOrderBox";
			this.groupNewOrderBox.Size = new System.Drawing.Size(552, 191);
			this.groupNewOrderBox.TabIndex = 1;
			this.groupNewOrderBox.TabStop = false;
			this.groupNewOrderBox.Text = "新規製番";
			// 
			// textNOTE5
			// 
			this.textNOTE5.ContextMenuStrip = this.mnuInputDate;
			this.textNOTE5.Location = new System.Drawing.Point(136, 151);
			this.textNOTE5.Name = "textNOTE5";
			this.textNOTE5.Size = new System.Drawing.Size(295, 19);
			this.textNOTE5.TabIndex = 6;
			// 
			// textNOTE4
			// 
			this.textNOTE4.ContextMenuStrip = this.mnuInputDate;
			this.textNOTE4.Location = new System.Drawing.Point(136, 129);
			this.textNOTE4.Name = "textNOTE4";
			this.textNOTE4.Size = new System.Drawing.Size(295, 19);
			this.textNOTE4.TabIndex = 5;
			// 
			// textNOTE3
			// 
			this.textNOTE3.ContextMenuStrip = this.mnuInputDate;
			this.textNOTE3.Location = new System.Drawing.Point(136, 107);
			this.textNOTE3.Name = "textNOTE3";
			this.textNOTE3.Size = new System.Drawing.Size(295, 19);
			this.textNOTE3.TabIndex = 4;
			// 
			// textNOTE2
			// 
			this.textNOTE2.ContextMenuStrip = this.mnuInputDate;
			this.textNOTE2.Location = new System.Drawing.Point(136, 85);
			this.textNOTE2.Name = "textNOTE2";
			this.textNOTE2.Size = new System.Drawing.Size(295, 19);
			this.textNOTE2.TabIndex = 3;
			// 
			// textNOTE1
			// 
			this.textNOTE1.ContextMenuStrip = this.mnuInputDate;
			this.textNOTE1.Location = new System.Drawing.Point(136, 63);
			this.textNOTE1.Name = "textNOTE1";
			this.textNOTE1.Size = new System.Drawing.Size(295, 19);
			this.textNOTE1.TabIndex = 2;
			// 
			// textDES
			// 
			this.textDES.ImeMode = System.Windows.Forms.ImeMode.On;
			this.textDES.Location = new System.Drawing.Point(136, 38);
			this.textDES.Name = "textDES";
			this.textDES.Size = new System.Drawing.Size(295, 19);
			this.textDES.TabIndex = 1;
			// 
			// textCODE
			// 
			this.textCODE.Location = new System.Drawing.Point(136, 17);
			this.textCODE.Name = "textCODE";
			this.textCODE.Size = new System.Drawing.Size(193, 19);
			this.textCODE.TabIndex = 0;
			// 
			// labelNOTE5
			// 
			this.labelNOTE5.AutoSize = true;
			this.labelNOTE5.Location = new System.Drawing.Point(6, 154);
			this.labelNOTE5.Name = "labelNOTE5";
			this.labelNOTE5.Size = new System.Drawing.Size(37, 12);
			this.labelNOTE5.TabIndex = 0;
			this.labelNOTE5.Text = "備考５";
			this.labelNOTE5.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelNOTE4
			// 
			this.labelNOTE4.AutoSize = true;
			this.labelNOTE4.Location = new System.Drawing.Point(6, 132);
			this.labelNOTE4.Name = "labelNOTE4";
			this.labelNOTE4.Size = new System.Drawing.Size(37, 12);
			this.labelNOTE4.TabIndex = 0;
			this.labelNOTE4.Text = "備考４";
			this.labelNOTE4.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelNOTE3
			// 
			this.labelNOTE3.AutoSize = true;
			this.labelNOTE3.Location = new System.Drawing.Point(6, 110);
			this.labelNOTE3.Name = "labelNOTE3";
			this.labelNOTE3.Size = new System.Drawing.Size(37, 12);
			this.labelNOTE3.TabIndex = 0;
			this.labelNOTE3.Text = "備考３";
			this.labelNOTE3.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelNOTE2
			// 
			this.labelNOTE2.AutoSize = true;
			this.labelNOTE2.Location = new System.Drawing.Point(6, 88);
			this.labelNOTE2.Name = "labelNOTE2";
			this.labelNOTE2.Size = new System.Drawing.Size(37, 12);
			this.labelNOTE2.TabIndex = 0;
			this.labelNOTE2.Text = "備考２";
			this.labelNOTE2.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelNOTE1
			// 
			this.labelNOTE1.AutoSize = true;
			this.labelNOTE1.Location = new System.Drawing.Point(6, 66);
			this.labelNOTE1.Name = "labelNOTE1";
			this.labelNOTE1.Size = new System.Drawing.Size(37, 12);
			this.labelNOTE1.TabIndex = 0;
			this.labelNOTE1.Text = "備考１";
			this.labelNOTE1.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelDES
			// 
			this.labelDES.AutoSize = true;
			this.labelDES.Location = new System.Drawing.Point(6, 41);
			this.labelDES.Name = "labelDES";
			this.labelDES.Size = new System.Drawing.Size(103, 12);
			this.labelDES.TabIndex = 0;
			this.labelDES.Text = "名称（グループ名称）";
			this.labelDES.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// labelCODE
			// 
			this.labelCODE.AutoSize = true;
			this.labelCODE.Location = new System.Drawing.Point(6, 20);
			this.labelCODE.Name = "labelCODE";
			this.labelCODE.Size = new System.Drawing.Size(88, 12);
			this.labelCODE.TabIndex = 0;
			this.labelCODE.Text = "製番（グループID)";
			this.labelCODE.DoubleClick += new System.EventHandler(this.OnLabelDoubleClicked);
			// 
			// tabPageStandard
			// 
			this.tabPageStandard.Controls.Add(this.buttonAddPart2);
			this.tabPageStandard.Controls.Add(this.buttonChooseStandardFolder);
			this.tabPageStandard.Controls.Add(this.textStandardFolderPath);
			this.tabPageStandard.Controls.Add(this.label1);
			this.tabPageStandard.Controls.Add(this.listViewStandard);
			this.tabPageStandard.Location = new System.Drawing.Point(4, 22);
			this.tabPageStandard.Name = "tabPageStandard";
			this.tabPageStandard.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageStandard.Size = new System.Drawing.Size(564, 571);
			this.tabPageStandard.TabIndex = 0;
			this.tabPageStandard.Text = "部品別 標準工程(*.kzd;*.kzt)";
			this.tabPageStandard.UseVisualStyleBackColor = true;
			// 
			// buttonAddPart2
			// 
			this.buttonAddPart2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddPart2.Location = new System.Drawing.Point(461, 497);
			this.buttonAddPart2.Name = "buttonAddPart2";
			this.buttonAddPart2.Size = new System.Drawing.Size(100, 23);
			this.buttonAddPart2.TabIndex = 18;
			this.buttonAddPart2.Text = "部品追加";
			this.buttonAddPart2.UseVisualStyleBackColor = true;
			this.buttonAddPart2.Click += new System.EventHandler(this.OnAddPart1ButtonClicked);
			// 
			// buttonChooseStandardFolder
			// 
			this.buttonChooseStandardFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChooseStandardFolder.Location = new System.Drawing.Point(505, 545);
			this.buttonChooseStandardFolder.Name = "buttonChooseStandardFolder";
			this.buttonChooseStandardFolder.Size = new System.Drawing.Size(56, 23);
			this.buttonChooseStandardFolder.TabIndex = 12;
			this.buttonChooseStandardFolder.Text = "選択...";
			this.buttonChooseStandardFolder.UseVisualStyleBackColor = true;
			this.buttonChooseStandardFolder.Click += new System.EventHandler(this.OnChooseStandardFolderPath);
			// 
			// textStandardFolderPath
			// 
			this.textStandardFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textStandardFolderPath.Location = new System.Drawing.Point(4, 545);
			this.textStandardFolderPath.Multiline = true;
			this.textStandardFolderPath.Name = "textStandardFolderPath";
			this.textStandardFolderPath.ReadOnly = true;
			this.textStandardFolderPath.Size = new System.Drawing.Size(495, 23);
			this.textStandardFolderPath.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 528);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(408, 12);
			this.label1.TabIndex = 10;
			this.label1.Text = "参照フォルダ－このフォルダの工程'sファイルは、第1階層を部品にして作成してください。";
			// 
			// tabPageShared
			// 
			this.tabPageShared.Controls.Add(this.buttonAddParts2);
			this.tabPageShared.Controls.Add(this.buttonAddParts1);
			this.tabPageShared.Controls.Add(this.listViewShared);
			this.tabPageShared.Controls.Add(this.buttonChooseSharedFolder);
			this.tabPageShared.Controls.Add(this.textSharedFolderPath);
			this.tabPageShared.Controls.Add(this.labelFolder);
			this.tabPageShared.Location = new System.Drawing.Point(4, 22);
			this.tabPageShared.Name = "tabPageShared";
			this.tabPageShared.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageShared.Size = new System.Drawing.Size(564, 571);
			this.tabPageShared.TabIndex = 1;
			this.tabPageShared.Text = "部品別 設変・追加工程(*.kzd;*.kzt)";
			this.tabPageShared.UseVisualStyleBackColor = true;
			// 
			// buttonAddParts2
			// 
			this.buttonAddParts2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddParts2.Location = new System.Drawing.Point(411, 497);
			this.buttonAddParts2.Name = "buttonAddParts2";
			this.buttonAddParts2.Size = new System.Drawing.Size(150, 23);
			this.buttonAddParts2.TabIndex = 12;
			this.buttonAddParts2.Text = "同じレベルに部品追加";
			this.buttonAddParts2.UseVisualStyleBackColor = true;
			this.buttonAddParts2.Click += new System.EventHandler(this.OnAddPart2ButtonClicked);
			// 
			// buttonAddParts1
			// 
			this.buttonAddParts1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddParts1.Location = new System.Drawing.Point(411, 468);
			this.buttonAddParts1.Name = "buttonAddParts1";
			this.buttonAddParts1.Size = new System.Drawing.Size(150, 23);
			this.buttonAddParts1.TabIndex = 11;
			this.buttonAddParts1.Text = "下位レベルに部品追加";
			this.buttonAddParts1.UseVisualStyleBackColor = true;
			this.buttonAddParts1.Click += new System.EventHandler(this.OnAddPart1ButtonClicked);
			// 
			// listViewShared
			// 
			this.listViewShared.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.listViewShared.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.listViewShared.ContextMenuStrip = this.contextMenuForKzd;
			this.listViewShared.FullRowSelect = true;
			this.listViewShared.HideSelection = false;
			this.listViewShared.Location = new System.Drawing.Point(3, 3);
			this.listViewShared.Name = "listViewShared";
			this.listViewShared.Size = new System.Drawing.Size(558, 459);
			this.listViewShared.TabIndex = 10;
			this.listViewShared.UseCompatibleStateImageBehavior = false;
			this.listViewShared.View = System.Windows.Forms.View.Details;
			this.listViewShared.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnSharedColumnClicked);
			this.listViewShared.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewShared_ItemSelectionChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ファイル名";
			this.columnHeader1.Width = 400;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "更新日時";
			this.columnHeader2.Width = 120;
			// 
			// tabPageOrder
			// 
			this.tabPageOrder.Controls.Add(this.buttonAddOther1);
			this.tabPageOrder.Controls.Add(this.buttonChooseOrderFolder);
			this.tabPageOrder.Controls.Add(this.textOrderFolderPath);
			this.tabPageOrder.Controls.Add(this.label3);
			this.tabPageOrder.Controls.Add(this.listViewOrder);
			this.tabPageOrder.Location = new System.Drawing.Point(4, 22);
			this.tabPageOrder.Name = "tabPageOrder";
			this.tabPageOrder.Size = new System.Drawing.Size(564, 571);
			this.tabPageOrder.TabIndex = 2;
			this.tabPageOrder.Text = "新規 製番/部品別工程(*.kzd)";
			this.tabPageOrder.UseVisualStyleBackColor = true;
			// 
			// buttonAddOther1
			// 
			this.buttonAddOther1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddOther1.Location = new System.Drawing.Point(461, 497);
			this.buttonAddOther1.Name = "buttonAddOther1";
			this.buttonAddOther1.Size = new System.Drawing.Size(100, 23);
			this.buttonAddOther1.TabIndex = 16;
			this.buttonAddOther1.Text = "製番追加";
			this.buttonAddOther1.UseVisualStyleBackColor = true;
			this.buttonAddOther1.Click += new System.EventHandler(this.OnAddButtonClicked);
			// 
			// buttonChooseOrderFolder
			// 
			this.buttonChooseOrderFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChooseOrderFolder.Location = new System.Drawing.Point(505, 545);
			this.buttonChooseOrderFolder.Name = "buttonChooseOrderFolder";
			this.buttonChooseOrderFolder.Size = new System.Drawing.Size(56, 23);
			this.buttonChooseOrderFolder.TabIndex = 15;
			this.buttonChooseOrderFolder.Text = "選択...";
			this.buttonChooseOrderFolder.UseVisualStyleBackColor = true;
			this.buttonChooseOrderFolder.Click += new System.EventHandler(this.OnChooseOrderFolderPath);
			// 
			// textOrderFolderPath
			// 
			this.textOrderFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textOrderFolderPath.Location = new System.Drawing.Point(4, 545);
			this.textOrderFolderPath.Multiline = true;
			this.textOrderFolderPath.Name = "textOrderFolderPath";
			this.textOrderFolderPath.ReadOnly = true;
			this.textOrderFolderPath.Size = new System.Drawing.Size(495, 23);
			this.textOrderFolderPath.TabIndex = 14;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 528);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(491, 12);
			this.label3.TabIndex = 13;
			this.label3.Text = "参照フォルダ－このフォルダの工程'sファイルは、第1階層を製番、第2階層を部品にして作成してください。";
			// 
			// listViewOrder
			// 
			this.listViewOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.listViewOrder.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader3,
			this.columnHeader4});
			this.listViewOrder.ContextMenuStrip = this.contextMenuForKzd;
			this.listViewOrder.FullRowSelect = true;
			this.listViewOrder.HideSelection = false;
			this.listViewOrder.Location = new System.Drawing.Point(3, 3);
			this.listViewOrder.Name = "listViewOrder";
			this.listViewOrder.Size = new System.Drawing.Size(558, 488);
			this.listViewOrder.TabIndex = 10;
			this.listViewOrder.UseCompatibleStateImageBehavior = false;
			this.listViewOrder.View = System.Windows.Forms.View.Details;
			this.listViewOrder.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnOrderColumnClicked);
			this.listViewOrder.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewOrder_ItemSelectionChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "ファイル名";
			this.columnHeader3.Width = 400;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "更新日時";
			this.columnHeader4.Width = 120;
			// 
			// treeWBS2
			// 
			this.treeWBS2.HideSelection = false;
			this.treeWBS2.Location = new System.Drawing.Point(578, 400);
			this.treeWBS2.Name = "treeWBS2";
			this.treeWBS2.Size = new System.Drawing.Size(314, 149);
			this.treeWBS2.TabIndex = 7;
			this.treeWBS2.Visible = false;
			// 
			// fileSystemWatcherSharedFolder
			// 
			this.fileSystemWatcherSharedFolder.EnableRaisingEvents = true;
			this.fileSystemWatcherSharedFolder.Filter = "*.kz?";
			this.fileSystemWatcherSharedFolder.IncludeSubdirectories = true;
			this.fileSystemWatcherSharedFolder.SynchronizingObject = this;
			this.fileSystemWatcherSharedFolder.Changed += new System.IO.FileSystemEventHandler(this.OnSharedFolderChanged);
			this.fileSystemWatcherSharedFolder.Created += new System.IO.FileSystemEventHandler(this.OnSharedFolderChanged);
			this.fileSystemWatcherSharedFolder.Deleted += new System.IO.FileSystemEventHandler(this.OnSharedFolderChanged);
			this.fileSystemWatcherSharedFolder.Renamed += new System.IO.RenamedEventHandler(this.OnSharedFolderChanged);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.OnTimer);
			// 
			// fileSystemWatcherStandardFolder
			// 
			this.fileSystemWatcherStandardFolder.EnableRaisingEvents = true;
			this.fileSystemWatcherStandardFolder.Filter = "*.kz?";
			this.fileSystemWatcherStandardFolder.IncludeSubdirectories = true;
			this.fileSystemWatcherStandardFolder.SynchronizingObject = this;
			this.fileSystemWatcherStandardFolder.Changed += new System.IO.FileSystemEventHandler(this.OnStandardFolderChanged);
			this.fileSystemWatcherStandardFolder.Created += new System.IO.FileSystemEventHandler(this.OnStandardFolderChanged);
			this.fileSystemWatcherStandardFolder.Deleted += new System.IO.FileSystemEventHandler(this.OnStandardFolderChanged);
			this.fileSystemWatcherStandardFolder.Renamed += new System.IO.RenamedEventHandler(this.OnStandardFolderChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(2, 610);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(515, 12);
			this.label2.TabIndex = 13;
			this.label2.Text = "※\u3000このプログラムは、作業別ビューを製番/部品別として、区分１ビューを設備別として、それぞれ使用します。";
			// 
			// fileSystemWatcherOrderFolder
			// 
			this.fileSystemWatcherOrderFolder.EnableRaisingEvents = true;
			this.fileSystemWatcherOrderFolder.Filter = "*.kzd";
			this.fileSystemWatcherOrderFolder.IncludeSubdirectories = true;
			this.fileSystemWatcherOrderFolder.SynchronizingObject = this;
			this.fileSystemWatcherOrderFolder.Changed += new System.IO.FileSystemEventHandler(this.OnOrderFolderChanged);
			this.fileSystemWatcherOrderFolder.Created += new System.IO.FileSystemEventHandler(this.OnOrderFolderChanged);
			this.fileSystemWatcherOrderFolder.Deleted += new System.IO.FileSystemEventHandler(this.OnOrderFolderChanged);
			this.fileSystemWatcherOrderFolder.Renamed += new System.IO.RenamedEventHandler(this.OnOrderFolderChanged);
			// 
			// buttonOutputCsv
			// 
			this.buttonOutputCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonOutputCsv.Location = new System.Drawing.Point(578, 555);
			this.buttonOutputCsv.Name = "buttonOutputCsv";
			this.buttonOutputCsv.Size = new System.Drawing.Size(87, 50);
			this.buttonOutputCsv.TabIndex = 15;
			this.buttonOutputCsv.Text = "CSV出力";
			this.buttonOutputCsv.UseVisualStyleBackColor = true;
			this.buttonOutputCsv.Click += new System.EventHandler(this.OnButtonOutputCsvClick);
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(967, 631);
			this.Controls.Add(this.treeWBS2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.treeOrderList);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonOutputCsv);
			this.Controls.Add(this.labelOrderList);
			this.Controls.Add(this.monthCalendar);
			this.Name = "MainWindow";
			this.Text = "工程追加";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
			this.Shown += new System.EventHandler(this.ShownMainWindow);
			this.mnuInputDate.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuForKzd.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageNewOrder.ResumeLayout(false);
			this.groupNewOrderBox.ResumeLayout(false);
			this.groupNewOrderBox.PerformLayout();
			this.tabPageStandard.ResumeLayout(false);
			this.tabPageStandard.PerformLayout();
			this.tabPageShared.ResumeLayout(false);
			this.tabPageShared.PerformLayout();
			this.tabPageOrder.ResumeLayout(false);
			this.tabPageOrder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherSharedFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherStandardFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherOrderFolder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelOrderList;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TreeView treeOrderList;
		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.TextBox textSharedFolderPath;
		private System.Windows.Forms.Button buttonChooseSharedFolder;
		private System.Windows.Forms.ListView listViewStandard;
		private System.Windows.Forms.ColumnHeader columnHeaderFileTitleExt;
		private System.Windows.Forms.ColumnHeader columnHeaderUpdateTime;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageStandard;
		private System.Windows.Forms.TabPage tabPageShared;
		private System.Windows.Forms.Button buttonChooseStandardFolder;
		private System.Windows.Forms.TextBox textStandardFolderPath;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView listViewShared;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TreeView treeWBS2;
		private System.IO.FileSystemWatcher fileSystemWatcherSharedFolder;
		private System.Windows.Forms.Timer timer1;
		private System.IO.FileSystemWatcher fileSystemWatcherStandardFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPageOrder;
		private System.Windows.Forms.Button buttonChooseOrderFolder;
		private System.Windows.Forms.TextBox textOrderFolderPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListView listViewOrder;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.IO.FileSystemWatcher fileSystemWatcherOrderFolder;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem contextmenuitem_Delete;
		private System.Windows.Forms.ContextMenuStrip mnuInputDate;
		private System.Windows.Forms.ToolStripMenuItem mnuSelectDate;
		private System.Windows.Forms.ContextMenuStrip contextMenuForKzd;
		private System.Windows.Forms.ToolStripMenuItem mnuInformation;
		private System.Windows.Forms.ToolStripMenuItem mnuFileDelete;
		private System.Windows.Forms.Button buttonOutputCsv;
		private System.Windows.Forms.TabPage tabPageNewOrder;
		private System.Windows.Forms.GroupBox groupNewOrderBox;
		private System.Windows.Forms.TextBox textNOTE5;
		private System.Windows.Forms.TextBox textNOTE4;
		private System.Windows.Forms.TextBox textNOTE3;
		private System.Windows.Forms.TextBox textNOTE2;
		private System.Windows.Forms.TextBox textNOTE1;
		private System.Windows.Forms.TextBox textDES;
		private System.Windows.Forms.TextBox textCODE;
		private System.Windows.Forms.Label labelNOTE5;
		private System.Windows.Forms.Label labelNOTE4;
		private System.Windows.Forms.Label labelNOTE3;
		private System.Windows.Forms.Label labelNOTE2;
		private System.Windows.Forms.Label labelNOTE1;
		private System.Windows.Forms.Label labelDES;
		private System.Windows.Forms.Label labelCODE;
		private System.Windows.Forms.Button buttonAddOther1;
		private System.Windows.Forms.Button buttonAddParts1;
		private System.Windows.Forms.Button buttonAddPart2;
		private System.Windows.Forms.MonthCalendar monthCalendar;
		private System.Windows.Forms.Button buttonAddOrder2;
		private System.Windows.Forms.Button buttonAddParts2;
	}
}

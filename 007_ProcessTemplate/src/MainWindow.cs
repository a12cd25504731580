/*
 * Runs the main window. OnLoad reads Settings from XML and applies the stored labels and folder
 * paths. It then points three FileSystemWatchers at the folders, fills the file lists, loads the
 * target document and builds the order tree. Watcher events only set the m_b…Updated flags, and
 * the two-second timer rebuilds the flagged lists and refreshes which add buttons are enabled, so
 * a burst of file events leads to one refresh per tick. Save-and-exit removes empty WBS2 nodes
 * added since loading, saves to the path that was loaded and closes. FormClosed writes Settings
 * back whenever the form closes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Kouteizu.DataType;
using Kouteizu.Network;
using ProcessTemplate.Appender;

namespace ProcessTemplate
{
	public partial class MainWindow : Form
	{
		#region Variable
		/// <summary>
		/// Replaced by the deserialised file in OnLoad when that file exists; serialised back in
		/// OnClosed.
		/// </summary>
		public Settings m_settings = new Settings();
		/// <summary>
		/// Path passed to LoadDocument and used again as the save target. It stays null when the
		/// open dialog is cancelled, and is a folder when -trans is given.
		/// </summary>
		public string m_szOriginalKouteizuFilePath;
		readonly KZDocument m_kzdoc = new KZDocument();
		/// <summary>
		/// Created in the constructor over m_kzdoc; used here for inserting, removing, loading and
		/// saving nodes.
		/// </summary>
		readonly Kouteizu.NetworkCommand.KZCommand m_kzcommand;
		/// <summary>
		/// Set by watcher events and cleared by OnTimer after the matching list is rebuilt.
		/// </summary>
		public bool m_bStandardFolderUpdated = false;
		public bool m_bSharedFolderUpdated = false;
		public bool m_bOrderFolderUpdated = false;
		/// <summary>
		/// Per tree id, the nodes present right after loading. OnSaveAndExit keeps these and
		/// removes only WBS2 nodes outside the set that have no bars and no children.
		/// </summary>
		public Dictionary<TreeId, HashSet<KzTreeNode>> m_setLongBeenNodes;
		/// <summary>
		/// TextBox whose date context menu opened most recently; the calendar writes the chosen
		/// date into it.
		/// </summary>
		TextBox calendarTargetControl;

		public CsvDialogSetting csvSettings;

		#endregion

		#region Initialize method

		public MainWindow()
		{
			m_kzcommand = new Kouteizu.NetworkCommand.KZCommand(m_kzdoc);

			m_bOrderFolderUpdated = false;
			m_bStandardFolderUpdated = false;
			m_bStandardFolderUpdated = false;
			// One empty set for each tree id; only the WBS2 set is filled, in OnLoad.
			m_setLongBeenNodes = KZDocument.TreeIds.ToDictionary(treeId => treeId, _ => new HashSet<KzTreeNode>());

			InitializeComponent();
			// Mono's TextBox shows its own menu unless ContextMenu is null: the note boxes show the date menu.
			textNOTE1.ContextMenu = textNOTE2.ContextMenu = textNOTE3.ContextMenu = textNOTE4.ContextMenu = textNOTE5.ContextMenu = null;

			this.treeWBS2.Visible = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			FileStream fs = null;

			try
			{
				// A missing settings file keeps the defaults. A read or parse error shows the
				// exception and calls bkgd.Clear.
				string filename = AppSettings.GetSettingsFilePath( false) ;
				if( File.Exists(filename) ){
					fs = new FileStream( filename, FileMode.Open);
					XmlSerializer sz = new XmlSerializer(typeof(Settings));
					m_settings = (Settings)sz.Deserialize(fs);
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				if (fs != null) fs.Close();
				MessageBox.Show(ex.ToString());
				m_settings.bkgd.Clear();
			}

			// 表示
			this.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.FrameTitle];
			labelCODE.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_CODE];
			labelDES.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_DES];
			labelNOTE1.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE1];
			labelNOTE2.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE2];
			labelNOTE3.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE3];
			labelNOTE4.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE4];
			labelNOTE5.Text			= m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_NOTE5];
			// An empty stored label is shown as four ideographic spaces, so the auto-sized label
			// keeps an area that can still be double-clicked.
			if (labelCODE.Text.Length == 0) labelCODE.Text = "\u3000\u3000\u3000\u3000";
			if (labelDES.Text.Length == 0) labelDES.Text = "\u3000\u3000\u3000\u3000";
			if (labelNOTE1.Text.Length == 0) labelNOTE1.Text = "\u3000\u3000\u3000\u3000";
			if (labelNOTE2.Text.Length == 0) labelNOTE2.Text = "\u3000\u3000\u3000\u3000";
			if (labelNOTE3.Text.Length == 0) labelNOTE3.Text = "\u3000\u3000\u3000\u3000";
			if (labelNOTE4.Text.Length == 0) labelNOTE4.Text = "\u3000\u3000\u3000\u3000";
			if (labelNOTE5.Text.Length == 0) labelNOTE5.Text = "\u3000\u3000\u3000\u3000";
			labelOrderList.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.OrderList];
			tabPageStandard.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.StandardFiles];
			tabPageShared.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.SharedFiles];
			tabPageNewOrder.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.NewOrder];
			buttonAddOther1.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.ButtonAddOrder];
			buttonAddOrder2.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.ButtonAddOrder];
			buttonAddPart2.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.ButtonAddPart];
			buttonAddParts1.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.ButtonAddParts1];
			buttonAddParts2.Text = m_settings.bkgd.m_szControlLabels[(int)LabelIndex.ButtonAddParts2];

			textOrderFolderPath.Text = m_settings.bkgd.m_szOrderFolderPath;
			textStandardFolderPath.Text = m_settings.bkgd.m_szStandardFolderPath;
			textSharedFolderPath.Text = m_settings.bkgd.m_szSharedFolderPath;

			// The CSV dialog settings are built from the persisted bkgd values and copied back
			// after each use in OnButtonOutputCsvClick.
			csvSettings = new CsvDialogSetting(m_settings.bkgd.csvSettingEncoding, m_settings.bkgd.csvSettingNewLine, m_settings.bkgd.csvOutputDirectory, m_settings.bkgd.csvCheckMachine, m_settings.bkgd.csvCheckResource,
				m_settings.bkgd.csvCheckManufactureNumber, m_settings.bkgd.csvCheckAll);

			// フォルダチェック
			CheckDirectoryExists(textOrderFolderPath);
			// Each path is checked first, so a missing folder is reported and blanked, and its
			// watcher is left disabled.
			SetupFilesystemWatcher(fileSystemWatcherOrderFolder, textOrderFolderPath.Text);
			CheckDirectoryExists(textStandardFolderPath);
			SetupFilesystemWatcher(fileSystemWatcherStandardFolder, textStandardFolderPath.Text);
			CheckDirectoryExists(textSharedFolderPath);
			SetupFilesystemWatcher(fileSystemWatcherSharedFolder, textSharedFolderPath.Text);

			// リストビューの設定
			SetListViewSorter();

			// リストビューの表示更新
			RecreateKZTListViewOrder();
			RecreateKZTListViewStandard();
			RecreateKZTListViewShared();

			// The document is loaded after the lists are filled; any load error ends the process.
			LoadKzdDocument();

			// 考慮ノードを保存する
			foreach (TreeId treetype in new[]{ TreeId.WBS2 })
			{
				// Records every node of the loaded WBS2 tree, walked with FirstNode/NextNode from
				// its root, so OnSaveAndExit can tell loaded nodes from added ones.
				var set = m_setLongBeenNodes[treetype];
				Kouteizu.NetworkCommand.KZCommand.NODEPOSITION pos = new Kouteizu.NetworkCommand.KZCommand.NODEPOSITION();
				KzTreeNode node = Kouteizu.NetworkCommand.KZCommand.FirstNode(m_kzdoc.GetRootNode(treetype), -1, false, ref pos);
				while (node != null)
				{
					set.Add(node);
					node = Kouteizu.NetworkCommand.KZCommand.NextNode(ref pos);
				}
			}
			RecreateOrderList();

			// A stored tab index that is in range is applied. If it equals the current index,
			// SelectedIndexChanged will not fire, so SwitchObjects is called directly. When the
			// stored index is out of range, the current index is stored instead.
			if (0 <= m_settings.bkgd.m_nActiveTabIndex && m_settings.bkgd.m_nActiveTabIndex < tabControl.TabCount)
			{
				if (tabControl.SelectedIndex == m_settings.bkgd.m_nActiveTabIndex)
				{
					SwitchObjects();
				}
				else
				{
					tabControl.SelectedIndex = m_settings.bkgd.m_nActiveTabIndex;
				}
			}
			else
			{
				SwitchObjects();
			}
		}

		private void LoadKzdDocument()
		{
			// ケツイズファイル読み込み
			try
			{
				// The document is initialised before the path is resolved, so a cancelled dialog
				// leaves an initialised document and a null path.
				m_kzcommand.InitializeDocument();
				m_szOriginalKouteizuFilePath = GetTargetFileName();
				if (m_szOriginalKouteizuFilePath == null)
				{
					return;
				}
				m_kzcommand.LoadDocument(m_szOriginalKouteizuFilePath, false);
			}
			catch (AppException ex)
			{
				// Each load error shows a message and ends the process with exit code 1.
				MessageBox.Show(ex.Message);
				Environment.Exit(1);
			}
			catch (FileNotFoundException)
			{
				MessageBox.Show(m_szOriginalKouteizuFilePath + "がみつかりません。");
				Environment.Exit(1);
			}
			catch (Kouteizu.IO.StorageIOException ex)
			{
				MessageBox.Show(m_szOriginalKouteizuFilePath + "は正しいKZDファイルではありません。" + ex.Message);
				Environment.Exit(1);
			}
			catch (Exception ex)
			{
				MessageBox.Show(m_szOriginalKouteizuFilePath + "を読み込むことができません。" + ex.Message);
				Environment.Exit(1);
			}
		}

		private static string GetTargetFileName()
		{
			// The target is resolved in this order. First, an argument starting with -trans
			// (compared case-insensitively) takes the next argument as a folder, which must exist.
			// Otherwise the first argument must be an existing file. Otherwise an open dialog is
			// shown. Errors are thrown as AppException for LoadKzdDocument to report.
			string[] args = Environment.GetCommandLineArgs();

			for (int i = 1; i < args.Length; i++)
			{
				if (args[i].ToLower().StartsWith("-trans")){
					// A -trans argument in last position has no folder name after it and is an
					// error.
					if (i >= args.Length - 1)
					{
						throw new AppException("コマンドライン引数の誤りです。 -transport フォルダ名が指定されていません。");
					}
					string filename = args[i + 1];
					if (!Directory.Exists(filename))
					{
						throw new AppException("コマンドライン引数の誤りです。 -transport フォルダが存在しません。 " + filename);
					}
					return filename;
				}
			}

			if (args.Length >= 2)
			{
				string extractedname = args[1];
				if (!File.Exists(extractedname))
				{
					throw new AppException("指定されたファイルが存在しません。 " + extractedname);
				}
				return extractedname;
			}

			var dlg = new OpenFileDialog
			{
				CheckFileExists = true,
				DefaultExt = ".kzd",
				Filter = "工程's ファイル (*.kzd/*.kzt)|*.kzd;*.kzt|すべてのファイル (*.*)|*.*",
				RestoreDirectory = true,
				Multiselect = false
			};
			if (dlg.ShowDialog() != DialogResult.OK) return null;
			return dlg.FileName;
		}

		/// <summary>
		/// フォルダの存在を確認する
		/// </summary>
		private static void CheckDirectoryExists(TextBox textBox)
		{
			// Empty text counts as no folder and is left alone; a non-empty path that does not
			// exist is reported and blanked.
			if (textBox.Text != "" && !Directory.Exists(textBox.Text))
			{
				MessageBox.Show(textBox.Text + "が見つかりません");
				textBox.Text = "";
			}
		}

		/// <summary>
		/// ファイル変更設定
		/// </summary>
		private static void SetupFilesystemWatcher(FileSystemWatcher watcher, string path)
		{
			// Events stay off while the path changes and are turned on only for an existing
			// folder. Setting the filter to *.kz? here also replaces the designer's *.kzd filter
			// on the order watcher.
			watcher.EnableRaisingEvents = false;
			watcher.Path = path;
			watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
			watcher.Filter = "*.kz?";
			watcher.IncludeSubdirectories = true;
			if (Directory.Exists(watcher.Path))
			{
				watcher.EnableRaisingEvents = true;
			}
		}

		#endregion

		#region Close

		private void OnClosed(object sender, FormClosedEventArgs e)
		{
			FileStream fs = null;
			try
			{
				// FileMode.Create overwrites any previous settings file. Errors are shown, and the
				// form still closes.
				fs = new FileStream(AppSettings.GetSettingsFilePath(true), FileMode.Create);
				XmlSerializer sz = new XmlSerializer(typeof(Settings));
				sz.Serialize(fs, m_settings);
				fs.Close();
			}
			catch (Exception ex)
			{
				if (fs != null) fs.Close();
				MessageBox.Show(ex.ToString());
			}
		}

		#endregion

		#region GUI event handler

		/// <summary>
		/// Changeable Label
		/// </summary>
		private void OnLabelDoubleClicked(object sender, EventArgs e)
		{
			// テキスト変更
			LabelIndex target;

			// Maps the sender to its label slot; any sender not listed returns without opening the
			// dialog.
			if( sender == labelCODE )
			{
				target = LabelIndex.WBSINFO_CODE;
			}
			else if( sender == labelDES )
			{
				target = LabelIndex.WBSINFO_DES;
			}
			else if( sender == labelNOTE1 )
			{
				target = LabelIndex.WBSINFO_NOTE1;
			}
			else if( sender == labelNOTE2 )
			{
				target = LabelIndex.WBSINFO_NOTE2;
			}
			else if( sender == labelNOTE3 )
			{
				target = LabelIndex.WBSINFO_NOTE3;
			}
			else if( sender == labelNOTE4 )
			{
				target = LabelIndex.WBSINFO_NOTE4;
			}
			else if( sender == labelNOTE5 )
			{
				target = LabelIndex.WBSINFO_NOTE5;
			}
			else if( sender == tabPageOrder )
			{
				target = LabelIndex.OrderFiles;
			}
			else if( sender == tabPageStandard )
			{
				target = LabelIndex.StandardFiles;
			}
			else if( sender == tabPageShared )
			{
				target = LabelIndex.SharedFiles;
			}
			else if( sender == labelOrderList )
			{
				target = LabelIndex.OrderList;
			}
			else
			{
				return;
			}
			var dlg = new formChangeLabel
			{
				Location = Control.MousePosition,
				StartPosition = FormStartPosition.Manual,
				LabelText = m_settings.bkgd.m_szControlLabels[(int)target]
			};
			if( DialogResult.OK != dlg.ShowDialog()) return;
			// The stored label keeps the empty text; only the text shown is padded with
			// ideographic spaces.
			if( m_settings.bkgd.m_szControlLabels[(int)target] != dlg.LabelText ){
				m_settings.bkgd.m_szControlLabels[(int)target] = dlg.LabelText;
				if( dlg.LabelText.Length == 0 ) dlg.LabelText = "\u3000\u3000\u3000\u3000";
				((Control)sender).Text = dlg.LabelText;
			}
		}

		private void OnChooseOrderFolderPath(object sender, EventArgs e)
		{
			ChooseFolder(textOrderFolderPath, fileSystemWatcherOrderFolder, ref m_settings.bkgd.m_szOrderFolderPath, RecreateKZTListViewOrder);
		}

		private void OnChooseStandardFolderPath(object sender, EventArgs e)
		{
			ChooseFolder(textStandardFolderPath, fileSystemWatcherStandardFolder, ref m_settings.bkgd.m_szStandardFolderPath, RecreateKZTListViewStandard);
		}

		private void OnChooseSharedFolderPath(object sender, EventArgs e)
		{
			ChooseFolder(textSharedFolderPath, fileSystemWatcherSharedFolder, ref m_settings.bkgd.m_szSharedFolderPath, RecreateKZTListViewShared);
		}

		private static void ChooseFolder(Control textBox, FileSystemWatcher watcher, ref string settings, UpdateViewDelegate updateView)
		{
			// Cancelling, or picking the same folder, changes nothing. A new folder updates the
			// text box, the watcher path, the settings field passed by ref and the list, in that
			// order, and enables the watcher. An exception is shown and skips the remaining steps.
			try
			{
				string oldname = textBox.Text;
				var dlg = new FolderBrowserDialog();
				if( Directory.Exists( oldname)){
					dlg.SelectedPath = oldname;
				}
				if( DialogResult.OK != dlg.ShowDialog()){
					return;
				}
				if (dlg.SelectedPath == oldname) return;
				string newname = dlg.SelectedPath;
				textBox.Text = newname;
				watcher.Path = newname;
				watcher.EnableRaisingEvents = true;
				settings = newname;
				updateView();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// 保存して戻る
		/// </summary>
		private void OnSaveAndExit(object sender, EventArgs e)
		{
			// 片付け
			var pos = new Kouteizu.NetworkCommand.KZCommand.NODEPOSITION();

			// Skipped when nothing was recorded at load. The walk runs backwards from the last
			// node and fetches PrevNode before any removal, so it can continue past a node it
			// removes.
			foreach (var treeId in new[] { TreeId.WBS2 })
			{
				var set = m_setLongBeenNodes[treeId];
				if (set.Count <= 0)
				{
					continue;
				}
				for (KzTreeNode node = Kouteizu.NetworkCommand.KZCommand.LastNode(m_kzdoc.GetRootNode(treeId), -1, false, ref pos);
					node != null;)
				{
					KzTreeNode prev = Kouteizu.NetworkCommand.KZCommand.PrevNode(ref pos);
					if (!set.Contains(node) && node.AbstractBars.Count == 0 && node.Nodes.Count == 0)
					{
						m_kzcommand.RemoveNode(node, false);
					}
					node = prev;
				}
			}

			// ファイルに保存
			try
			{
				// Saves as UTF-8 to the same path that was loaded. On failure the exception is
				// shown and the window stays open.
				var io = Kouteizu.IO.StorageIOFactory.GetStorageIO(m_szOriginalKouteizuFilePath, System.Text.Encoding.UTF8);
				m_kzcommand.SaveDocument2(io, m_szOriginalKouteizuFilePath, true, true, true, true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return;
			}

			Close();
		}

		/// <summary>
		/// 保存しないで戻る
		/// </summary>
		private void OnQuit(object sender, EventArgs e)
		{
			Close();
		} 

		/// <summary>
		/// 追加ボタンが押されたときの処理
		/// </summary>
		private void OnAddButtonClicked(object sender, EventArgs e)
		{
			// Both add-order buttons share this handler; on any tab other than the order-files tab
			// it creates an order from the typed fields.
			if (tabControl.SelectedTab == tabPageOrder)
			{
				// ファイルを読み込んで"kzd"
				AddKzdIncludingOrderAndPart(tabPageOrder, listViewOrder);
			}
			else
			{
				// 新規作成"kzd"
				AddNewOrder(false);
			}
		}

		/// <summary>
		/// 部品追加1ボタンが押されたときの処理
		/// </summary>
		private void OnAddPart1ButtonClicked(object sender, EventArgs e)
		{
			var tabpage = tabControl.SelectedTab;
			// Every tab except the shared one reads from the standard list.
			var view = (tabpage == tabPageShared)
				? listViewShared
				: listViewStandard;
			AddPartInChild(tabpage, view);
		}

		/// <summary>
		/// 部品追加2ボタンが押されたときの処理
		/// </summary>
		private void OnAddPart2ButtonClicked(object sender, EventArgs e)
		{
			var tabpage = tabControl.SelectedTab;
			var view = (tabpage == tabPageShared) ? listViewShared : listViewStandard;
			AddPartInThis(tabpage, view);
		}

		/// <summary>
		/// 製番/部品別のヘッダがクリックされた時の処理
		/// </summary>
		private void OnOrderColumnClicked(object sender, ColumnClickEventArgs e)
		{
			var old = listViewOrder.ListViewItemSorter as CompareByNameComparator;
			// Clicking the sorted column again flips the direction. Another column, or no existing
			// comparator, starts with descending false. For example, column 1 descending becomes
			// column 1 ascending.
			bool descending = old != null && (old.ColumnIndex == e.Column ? !old.Descending : false);
			listViewOrder.ListViewItemSorter = new CompareByNameComparator(e.Column, descending); // ソートを更新する。
		}

		/// <summary>
		/// 設変/追加工程のヘッダがクリックされた時の処理
		/// </summary>
		private void OnSharedColumnClicked(object sender, ColumnClickEventArgs e)
		{
			var old = listViewShared.ListViewItemSorter as CompareByNameComparator;
			bool descending = old != null && (old.ColumnIndex == e.Column ? !old.Descending : false);
			listViewShared.ListViewItemSorter = new CompareByNameComparator(e.Column, descending); // ソートを更新する。
		}

		/// <summary>
		/// 製番/部品別フォルダが変更された時の処理
		/// </summary>
		private void OnOrderFolderChanged(object sender, FileSystemEventArgs e)
		{
			// SynchronizingObject delivers watcher events on the UI thread; they only raise a
			// flag, and OnTimer does the rebuild.
			m_bOrderFolderUpdated = true;
		}

		/// <summary>
		/// 製番/部品別フォルダが変更された時の処理
		/// </summary>
		private void OnOrderFolderChanged(object sender, RenamedEventArgs e)
		{
			// ファイル名の変更
			m_bOrderFolderUpdated = true;
		}

		/// <summary>
		/// 部品別 標準工程フォルダが変更された時の処理
		/// </summary>
		private void OnStandardFolderChanged(object sender, FileSystemEventArgs e)
		{
			m_bStandardFolderUpdated = true;
		}

		/// <summary>
		/// 部品別 標準工程フォルダが変更された時の処理
		/// </summary>
		private void OnStandardFolderChanged(object sender, RenamedEventArgs e)
		{
			// ファイル名の変更
			m_bStandardFolderUpdated = true;
		}

		/// <summary>
		/// 部品別 設変・追加工程フォルダが変更された時の処理
		/// </summary>
		private void OnSharedFolderChanged(object sender, FileSystemEventArgs e)
		{
			m_bSharedFolderUpdated = true;
		}

		/// <summary>
		/// 部品別 設変・追加工程フォルダが変更された時の処理
		/// </summary>
		private void OnSharedFolderChanged(object sender, RenamedEventArgs e)
		{
			// ファイル名の変更
			m_bSharedFolderUpdated = true;
		}

		/// <summary>
		/// 定期的に表示を更新する。
		/// </summary>
		void OnTimer( object sender, EventArgs e)
		{
			// ファイル（フォルダ）が変更された場合の処理
			if (m_bStandardFolderUpdated)
			{
				RecreateKZTListViewStandard();
				m_bStandardFolderUpdated = false;
			}
			if (m_bSharedFolderUpdated)
			{
				RecreateKZTListViewShared();
				m_bSharedFolderUpdated = false;
			}
			if (m_bOrderFolderUpdated)
			{
				RecreateKZTListViewOrder();
				m_bOrderFolderUpdated = false;
			}
			// Button states are refreshed on every tick, even when no folder changed.
			ChangeAllButtonStatus();
		}

		void SwitchObjects()
		{
			// Only records the active tab index so it is saved with the settings.
			m_settings.bkgd.m_nActiveTabIndex = tabControl.SelectedIndex;
		}

		void OnSelectedTabIndexChanged(object sender, EventArgs e)
		{
			SwitchObjects();
		}

		void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			// 選択しているノードの状態を変える奴。
			if (treeOrderList.SelectedNode != null)
			{
				// Delete is enabled only while a tree node is selected.
				contextmenuitem_Delete.Enabled = true;
			}
			else
			{
				contextmenuitem_Delete.Enabled = false;
			}
		}

		void OnContextMenuItemClicked_Delete(object sender, EventArgs e)
		{
			if (treeOrderList.SelectedNode != null)
			{
				// Starting from the selected document node, the loop stops at the first node with
				// bars attached. That decides which confirmation is shown, and either one needs
				// Yes before the node is removed.
				bool bBarAttached = false;
				var pos = new Kouteizu.NetworkCommand.KZCommand.NODEPOSITION();
				for (KzTreeNode node = Kouteizu.NetworkCommand.KZCommand.FirstNode((KzTreeNode)treeOrderList.SelectedNode.Tag, -1, true, ref pos);
					node != null;
					node = Kouteizu.NetworkCommand.KZCommand.NextNode(ref pos))
				{
					if (node.AbstractBars.Count > 0)
					{
						bBarAttached = true;
						break;
					}
				}
				if (bBarAttached)
				{
					if (DialogResult.Yes != MessageBox.Show("'" + treeOrderList.SelectedNode.Text + "'と" + "関連バーを削除してよろしいですか？", "削除", MessageBoxButtons.YesNo))
					{
						return;
					}
				}
				else
				{
					if (DialogResult.Yes != MessageBox.Show("'" + treeOrderList.SelectedNode.Text + "'を削除してよろしいですか？", "削除", MessageBoxButtons.YesNo))
					{
						return;
					}
				}
				DeleteNode((KzTreeNode)treeOrderList.SelectedNode.Tag);
			}
		}

		//
		// monthCalendar
		//
		// Event handler methods
		private void monthCalendar_DateSelected(object sender, DateRangeEventArgs e)
		{
			// The date is written only if the mouse is inside the calendar's bounds, compared in
			// form client coordinates. The calendar is released and hidden either way.
			if (ClickedInsideControl(this.PointToClient(Control.MousePosition), monthCalendar ))
			{
				// In a custom format "/" is the current culture's date separator, so the separator
				// can differ by locale.
				string szDate = monthCalendar.SelectionStart.ToString("yyyy/MM/dd");
				TextBox ctrl = (TextBox)GetCalendarTargetControl();
				if (ctrl != null)
				{
					ctrl.Text = szDate;
					ctrl.Focus();
				}
			}
			monthCalendar.Capture = false;
			monthCalendar.Visible = false;
		}
		// handler methods end

		private void ShowMonthCalendar(Point pos)
		{
			monthCalendar.Left = pos.X;
			monthCalendar.Top = pos.Y;
			// Capture keeps mouse input on the calendar until a date is picked or Escape is
			// pressed.
			monthCalendar.Capture = true;
			monthCalendar.Visible = true;
			monthCalendar.BringToFront();
			monthCalendar.Focus();
		}

		private Control GetCalendarTargetControl()
		{
			return (Control)this.calendarTargetControl;
		}

		private static bool ClickedInsideControl(System.Drawing.Point mouse, Control ctrl)
		{
			// The bounds test includes all four edges, so a point exactly on the right or bottom
			// edge counts as inside.
			if (mouse.Y >= ctrl.Top && mouse.Y <= (ctrl.Top + ctrl.Height))
			{
				if (mouse.X >= ctrl.Left && mouse.X <= (ctrl.Left + ctrl.Width))
				{
					return true;
				}
			}
			return false;
		}

		private void monthCalendar_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				monthCalendar.Capture = false;
				monthCalendar.Visible = false;
			}
		}

		private void mnuSelectDate_Click(object sender, EventArgs e)
		{
			// The context menu's screen position is converted to form client coordinates, because
			// the calendar is placed in the form.
			ShowMonthCalendar( PointToClient( new Point(mnuInputDate.Left, mnuInputDate.Top)));
		}

		// mnu
		private void mnuInputDate_Opened(object sender, EventArgs e)
		{
			ContextMenuStrip menu = sender as ContextMenuStrip;
			if (menu != null)
			{
				// The source text box is remembered when the menu opens, before mnuSelectDate is
				// clicked. A source that is not a TextBox gives null, and then no date is written.
				calendarTargetControl = menu.SourceControl as TextBox;
			}
		}

		// 詳細表示
		private void OnMenuInformationClick(object sender, EventArgs e)
		{
			var owner = ((ToolStripMenuItem)sender).Owner as ContextMenuStrip;
			var listView = owner.SourceControl as ListView;
			// Only the first selected item is shown; OpeningMenuForKzd cancels the menu when
			// nothing is selected.
			ListViewItem item = listView.SelectedItems[0];

			try{
				var dlg = new KzdFileInfoDialog(((FileInfo)item.Tag).FullName);
				dlg.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		// ファイル削除
		private void OnMenuFileDeleteClick(object sender, EventArgs e)
		{
			var owner = ((ToolStripMenuItem)sender).Owner as ContextMenuStrip;
			var listView = owner.SourceControl as ListView;

			// Button2 as the default means Enter answers No. Each file is deleted in its own try,
			// so a failure is reported and the rest are still attempted. The list refreshes later
			// through the watcher and timer.
			if (MessageBox.Show("選択されているファイルを削除してもよろしいですか？", "ファイル削除",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{
				foreach (ListViewItem item in listView.SelectedItems)
				{
					string fullname = ((FileInfo)item.Tag).FullName;
					try
					{
						var file = new FileInfo(fullname);
						file.Delete();
					}
					catch (Exception ex)
					{
						MessageBox.Show(
							@"次の問題の為ファイルを削除する事が出来ませんでした" + Environment.NewLine + Environment.NewLine + @"エラーメッセージ： " + ex.Message,
							@"Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
					}
				}
			}
		}

		/// <summary>
		/// CSV出力
		/// </summary>
		private void OnButtonOutputCsvClick(object sender, EventArgs e)
		{
			var dlg = new OutputCsv(m_kzdoc, csvSettings);
			dlg.ShowDialog();

			// Values are copied back from csvSettings after the dialog closes, whatever result it
			// returned.
			m_settings.bkgd.csvSettingEncoding = csvSettings.Encoding.CodePage;
			m_settings.bkgd.csvSettingNewLine = csvSettings.NewLine;
			m_settings.bkgd.csvOutputDirectory = csvSettings.Directory;
			m_settings.bkgd.csvCheckMachine = csvSettings.Machine;
			m_settings.bkgd.csvCheckResource = csvSettings.Resource;
			m_settings.bkgd.csvCheckManufactureNumber = csvSettings.ManufactureNumber;
			m_settings.bkgd.csvCheckAll = csvSettings.All;
		}

		#endregion

		void ShownMainWindow(object sender, EventArgs e)
		{
			// Sets the initial button enablement as soon as the window is shown, before the first
			// timer tick.
			ChangeAllButtonStatus();
		}

		#region ListView Sorter
		private void SetListViewSorter()
		{
			// The shared and order lists start sorted on column 1, descending; the standard list
			// gets no sorter here.
			listViewShared.ListViewItemSorter = new CompareByNameComparator(1, true); // descend sort as default
			listViewOrder.ListViewItemSorter = new CompareByNameComparator(1, true); // descend sort as default
		}
		#endregion

		/// <summary>
		/// ボタンのステータス変更
		/// </summary>
		private void ChangeAllButtonStatus()
		{
			ChangeButtonStatus(buttonAddPart2);
			ChangeButtonStatus(buttonAddParts1);
			ChangeButtonStatus(buttonAddParts2);
			ChangeButtonStatus(buttonAddOther1);
		}

		/// <summary>
		/// リストビューの項目選択時の処理
		/// </summary>
		private void listViewStandard_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ChangeButtonStatus(buttonAddPart2);
		}

		/// <summary>
		/// リストビューの項目選択時の処理
		/// </summary>
		private void listViewShared_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ChangeButtonStatus(buttonAddParts1);
			ChangeButtonStatus(buttonAddParts2);
		}

		private void listViewOrder_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ChangeButtonStatus(buttonAddOther1);
		}

		private void treeOrderList_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Indices follow the designer's page order: 1 standard, 2 shared, 3 order files. Tab
			// 0, the new-order page, has no button to refresh.
			switch (tabControl.SelectedIndex)
			{
				case 1: ChangeButtonStatus(buttonAddPart2); break;
				case 2:
					ChangeButtonStatus(buttonAddParts1);
					ChangeButtonStatus(buttonAddParts2);
					break;
				case 3: ChangeButtonStatus(buttonAddOther1); break;
				default: break;
			}
		}

		/// <summary>
		/// ボタンのステータス変更
		/// </summary>
		private void ChangeButtonStatus(Button btn)
		{
			// リストビューで選択したか、ツリービューで選択したか
			if (btn.Equals(buttonAddPart2))
			{
				// Part adds need both a selected file and a tree target.
				if (listViewStandard.SelectedItems.Count != 0 && treeOrderList.SelectedNode != null)
				{
					buttonAddPart2.Enabled = true;
				}
				else
				{
					buttonAddPart2.Enabled = false;
				}
			}

			if (btn.Equals(buttonAddParts1))
			{
				if (listViewShared.SelectedItems.Count != 0 && treeOrderList.SelectedNode != null)
				{
					buttonAddParts1.Enabled = true;
				}
				else
				{
					buttonAddParts1.Enabled = false;
				}
			}

			if (btn.Equals(buttonAddParts2))
			{
				// Level-0 nodes have no parent, which AddPartInThis refuses, so same-level add
				// stays disabled for them.
				if (listViewShared.SelectedItems.Count != 0 && treeOrderList.SelectedNode != null && treeOrderList.SelectedNode.Level != 0)
				{
					buttonAddParts2.Enabled = true;
				}
				else
				{
					buttonAddParts2.Enabled = false;
				}
			}

			if (btn.Equals(buttonAddOther1))
			{
				// Adding orders from files needs only a selected file, not a tree target.
				if (listViewOrder.SelectedItems.Count != 0)
				{
					buttonAddOther1.Enabled = true;
				}
				else
				{
					buttonAddOther1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// ケツイズ読み込みビューのコンテキストメニュー
		/// </summary>
		private void OpeningMenuForKzd(object sender, CancelEventArgs e)
		{
			var menu = (ContextMenuStrip)sender;
			var view = menu.SourceControl as ListView;
			// Menus opened from a source that is not a ListView are not cancelled.
			if (view != null)
			{
				if (view.SelectedItems.Count <= 0)
				{
					e.Cancel = true; // メニューを開かない
				}
			}
		}

	}
}

/*
 * Shows the activity bars under a selected tree node as editable rows and turns grid edits,
 * clipboard actions and menu commands into changes on the document. The bars are wrapped in
 * ActivityBarItem rows held in `items` and bound through a BindingSource that ViewList rebuilds on
 * each refresh, together with the columns and the popup menu. Most document changes run between
 * doc.BeginUndoChunk and EndUndoChunk, so each user action becomes one undo step. Rows and cells
 * are mapped back to bars through DataBoundItem, and code that reacts to a column matches on the
 * string names given in SetupColumns.
 */
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.WbsEditor;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// Grid view whose rows are ActivityBarItem wrappers. Rows whose Bar is still null are
	/// placeholders that get a bar on first edit or are dropped by RemoveInvalidRow.
	/// </summary>
	internal class ActivityBarDataView : AbstractDataView
	{
		/// <summary>
		/// Replaced by each ViewList call, so it is null until the first ViewList and no reference
		/// to an older instance should be kept.
		/// </summary>
		protected BindingSource bindingSource;
		/// <summary>
		/// Backing list of the binding source. It is cleared and refilled in place by ViewList, and
		/// OnDeleteRow removes from it directly.
		/// </summary>
		private readonly ItemList<ActivityBarItem> items = new ItemList<ActivityBarItem>();

		public ActivityBarDataView(UranDocument doc, IDataGridViewContainer container) : base(doc, container)
		{
		}

		/// <summary>
		/// Rebuilds every column from scratch. The column names are keys that OnMenuStripOpening,
		/// UpdateItemOnRow and ResetCellValue compare as strings, so renaming one here silently
		/// disables the matching logic there.
		/// </summary>
		protected virtual void SetupColumns()
		{
			DataGridViewColumnCollection columns = grid.Columns;
			columns.Clear();

			columns.Add(NumericColumn("RN", "RN", true));
			columns.Add(NumericColumn("WbsLevel", Resources.LANG_MSG_WBSLEVEL, true));

			columns.Add(TextBoxColumn("CODE", Resources.LANG_MSG_TASKID));
			columns.Add(TextBoxColumn("DES", Resources.LANG_MSG_TASKNAME));
			columns.Add(ResourceColumn("Resources", Resources.LANG_MSG_RESOURCE));
			columns.Add(DateTimeColumn("ES1", Resources.LANG_MSG_STARTDATE, false, false));
			columns.Add(DateTimeColumn("EF1", Resources.LANG_MSG_FINISHDATE, true, false));
			columns.Add(DurationColumn("DU", Resources.LANG_MSG_DURATION1));
			columns.Add(KZCalendarColumn("Calendar", Resources.LANG_MSG_CALENDAR));
			columns.Add(NumericColumn("PC", Resources.LANG_MSG_PROGRESS1));
			columns.Add(DurationColumn("RDU", Resources.LANG_MSG_REMAINING));
			columns.Add(NumericColumn("QTY", Resources.LANG_MSG_QUANTITY1));
			columns.Add(TextBoxColumn("Note1", Resources.LANG_MSG_NOTE1));
			columns.Add(TextBoxColumn("Note2", Resources.LANG_MSG_NOTE2));
			columns.Add(TextBoxColumn("Note3", Resources.LANG_MSG_NOTE3));
			columns.Add(TextBoxColumn("Note4", Resources.LANG_MSG_NOTE4));
			columns.Add(TextBoxColumn("Note5", Resources.LANG_MSG_NOTE5));
			columns.Add(TextBoxColumn("Note6", Resources.LANG_MSG_NOTE6));
			columns.Add(TextBoxColumn("Note7", Resources.LANG_MSG_NOTE7));
			columns.Add(TextBoxColumn("Note8", Resources.LANG_MSG_NOTE8));
			columns.Add(TextBoxColumn("Note9", Resources.LANG_MSG_NOTE9));
			columns.Add(TextBoxColumn("Note10", Resources.LANG_MSG_NOTE10));
					
			// Group column headers come from the document's view names, so each of Group1 to
			// Group5 must be present in the dictionary for these lookups to succeed.
			IDictionary<TreeId, string> viewNames = doc.MakeViewNameDictionary();
			columns.Add(TextBoxColumn("Group1", viewNames[TreeId.Group1]));
			columns.Add(TextBoxColumn("Group2", viewNames[TreeId.Group2]));
			columns.Add(TextBoxColumn("Group3", viewNames[TreeId.Group3]));
			columns.Add(TextBoxColumn("Group4", viewNames[TreeId.Group4]));
			columns.Add(TextBoxColumn("Group5", viewNames[TreeId.Group5]));

			// Runs after every column exists so the stored widths can be applied; SaveColumnWidth
			// writes back to the same container store.
			RestoreColumnWidth(container.ActivityColumnWidth);
		}


		/// <summary>
		/// Rebuilds the popup menu on every opening from the current selection: whole rows give row
		/// commands, plain cells give cell commands, and no selection cancels the menu.
		/// </summary>
		protected override void OnMenuStripOpening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			menu.RenderMode = ToolStripRenderMode.System;

			// Remove all controls from the strip.
			menu.Items.Clear();

			// Add your own menu items in the desired order:
			if (grid.SelectedRows.Count > 0)
			{
				// Build the menu strip dynamically.
				bool isSelectedNewRowOnly = IsSelectedNewRowOnly();
				// When the only selected row is the grid's new row there is nothing to cut, copy
				// or delete, so those entries are left out and paste and insert remain.
				if (isSelectedNewRowOnly == false)
				{
					menu.Items.Add(Resources.LANG_MSG_CUT, null, OnCutRows);
				}
				if (isSelectedNewRowOnly == false)
				{
					menu.Items.Add(Resources.LANG_MSG_COPY, null, OnCopyRows);
				}
				menu.Items.Add(Resources.LANG_MSG_PASTE, null, OnPasteRows);
				menu.Items.Add(Resources.LANG_MSG_INSPASTE, null, OnPasteInsert);
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(Resources.LANG_MSG_INSERT, null, InsertObject);
				if (isSelectedNewRowOnly == false)
				{
					menu.Items.Add(new ToolStripSeparator());
				}
				if (isSelectedNewRowOnly == false)
				{
					menu.Items.Add(Resources.LANG_MSG_DELETE, null, OnDeleteRow);
				}
			}
			else if (grid.SelectedCells.Count > 0)
			{
				// セル個別編集
				AddDateColumnMenuItem(menu);

				// 選択されたセルが全て同じ列だったら View 切替
				bool isSameRes = true;
				// Each flag starts true and becomes false as soon as one selected cell lies
				// outside that column. Because this branch has at least one cell, at most one flag
				// can survive. For example, two cells in Group2 leave only isSameG2 true, while
				// cells in Resources and Note1 clear every flag and fall through to copy and
				// paste.
				bool isSameG1 = true;
				bool isSameG2 = true;
				bool isSameG3 = true;
				bool isSameG4 = true;
				bool isSameG5 = true;
				foreach (DataGridViewCell cell in grid.SelectedCells)
				{
					DataGridViewColumn column = cell.OwningColumn;
					if (column.Name != "Resources")
					{
						isSameRes = false;
					}
					if (column.Name != "Group1")
					{
						isSameG1 = false;
					}
					if (column.Name != "Group2")
					{
						isSameG2 = false;
					}
					if (column.Name != "Group3")
					{
						isSameG3 = false;
					}
					if (column.Name != "Group4")
					{
						isSameG4 = false;
					}
					if (column.Name != "Group5")
					{
						isSameG5 = false;
					}
				}
				// Only a selection that lies entirely in one of these columns gets its dedicated
				// setting dialog; mixed selections get the generic cell commands.
				if (isSameRes == true)
				{
					menu.Items.Add(Resources.LANG_MENU_RESOURCE_SETTING, null, OnSetResource);
				}
				else if (isSameG1)
				{
					menu.Items.Add(grid.Columns["Group1"].HeaderText + Resources.LANG_MSG_SETTING, null, OnSetGroup1);
				}
				else if (isSameG2)
				{
					menu.Items.Add(grid.Columns["Group2"].HeaderText + Resources.LANG_MSG_SETTING, null, OnSetGroup2);
				}
				else if (isSameG3)
				{
					menu.Items.Add(grid.Columns["Group3"].HeaderText + Resources.LANG_MSG_SETTING, null, OnSetGroup3);
				}
				else if (isSameG4)
				{
					menu.Items.Add(grid.Columns["Group4"].HeaderText + Resources.LANG_MSG_SETTING, null, OnSetGroup4);
				}
				else if (isSameG5)
				{
					menu.Items.Add(grid.Columns["Group5"].HeaderText + Resources.LANG_MSG_SETTING, null, OnSetGroup5);
				}
				else
				{
					// セル共通編集
					menu.Items.Add(Resources.LANG_MSG_COPY, null, OnCopyCells);
					// Paste is offered only while the base view reports that a paste is possible.
					if (EditPasteEnabled == true)
					{
						menu.Items.Add(Resources.LANG_MSG_PASTE, null, OnPasteColumn);
					}
				}
			}
			else
			{
				// Nothing is selected, so the menu is not shown at all.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Row selections also put the row data set on the application clipboard before the base
		/// copy runs; cell selections copy only the cell area.
		/// </summary>
		public override void OnEditCopy()
		{
			if (grid.SelectedRows.Count > 0)
			{
				OnCopyRows();
				base.OnEditCopy();
			}
			else
			{
				OnCopyCells();
			}
		}
		public override void OnEditCut()
		{
			if (grid.SelectedRows.Count > 0)
			{
				OnCutRows();
			}
			else
			{
				OnCutCells();
			}
		}
		public override void OnEditPaste()
		{
			if (grid.SelectedRows.Count > 0)
			{
				OnPasteRows(false);
			}
			else
			{
				OnPasteCells();
			}
		}

		protected void OnCutRows(object sender, EventArgs e)
		{
			OnCutRows();
		}
		/// <summary>
		/// Cut is copy plus delete inside one undo chunk, so a single undo restores the deleted
		/// bars.
		/// </summary>
		private void OnCutRows()
		{
			this.doc.BeginUndoChunk();
			OnCopyCells(); // 選択行の前後に選択行以外のセルが含まれる可能性もあるので、セルエリアをコピー。

			// GetSelectedItems and GetSelectedBars read the grid selection, so both must run
			// before the bars are deleted and the rows leave the binding source.
			List<ActivityBar> bars = GetSelectedBars();
			if (bars.Any())
			{
				// データをクリップボードに保存
				Program.clipboard.Set(new ClipboardDataSet<ActivityBarItem>(doc, treeId, GetSelectedItems()));
				// Bars leave the document first; the loop below then drops the matching rows from
				// the binding source so the grid no longer shows deleted bars.
				doc.DeleteBars(bars);
				foreach (DataGridViewRow row in grid.SelectedRows)
				{
					// The uncommitted new row has no item in the list yet, so it is discarded
					// through RemoveCurrent instead of being removed by item.
					if (row.IsNewRow) // New row.
					{
						// Remove first.
						bindingSource.RemoveCurrent();
					}
					else
					{
						ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
						if ((item != null) && (item.Bar != null))
						{
							bindingSource.Remove(item);
						}
					}
				}
				bindingSource.ResetBindings(false);
			}
			this.doc.EndUndoChunk();
		}
		protected void OnCopyRows(object sender, EventArgs e)
		{
			OnCopyRows();
		}
		/// <summary>
		/// The clipboard set is replaced only when some selected row carries a bar, so copying just
		/// the new row leaves the previous clipboard content in place.
		/// </summary>
		private void OnCopyRows()
		{
			OnCopyCells();
			ClipboardDataSet<ActivityBarItem> clipboardDataSet = new ClipboardDataSet<ActivityBarItem>(doc, treeId, GetSelectedItems());
			if (clipboardDataSet.Items.Any())
			{
				// データをクリップボードに保存
				Program.clipboard.Set(clipboardDataSet);
			}
		}
		/// <summary>
		/// 貼り付け(行を挿入しない)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnPasteRows(object sender, EventArgs e)
		{
			OnPasteRows(false);
		}
		/// <summary>
		/// 貼り付け(行を挿入する)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnPasteInsert(object sender, EventArgs e)
		{
			OnPasteRows(true);
		}
		/// <summary>
		/// 貼り付け(行)
		/// </summary>
		/// <param name="inserting">行の挿入</param>
		protected virtual void OnPasteRows(bool inserting)
		{
			// Anything other than an activity-bar data set on the application clipboard, including
			// an empty clipboard, is refused.
			ClipboardDataSet<ActivityBarItem> clipboardDataSet = Program.clipboard.Get() as ClipboardDataSet<ActivityBarItem>;
			if (clipboardDataSet == null)
			{
				// 失敗
				MessageBox.Show(Resources.LANG_MSG_FAILPASTE);
				return;
			}

			// その他の階層 → SC はオブジェクトが強制変換され、互換性が保証されない
			// SC → その他の階層はマイルストーンが TaskType を持つので、強制変換はマクロ・GUI 側で行う
			if (treeId != TreeId.Sc)
			{
				// Pastes are allowed only between two Sc views or between two non-Sc views; a
				// cross paste in either direction fails with the message.
				if (clipboardDataSet.CurrentTreeID == TreeId.Sc)
				{
					MessageBox.Show(Resources.LANG_MSG_FAILPASTE);
					return;
				}
			}
			else
			{
				if (clipboardDataSet.CurrentTreeID != TreeId.Sc)
				{
					MessageBox.Show(Resources.LANG_MSG_FAILPASTE);
					return;
				}
			}

			int rowIndex;
			DataGridViewSelectedRowCollection selectedRows = grid.SelectedRows;
			if (selectedRows.Count == 0)
			{
				// With no selected row the paste starts at the last grid row, which is the new row
				// while AllowUserToAddRows is on.
				rowIndex = grid.Rows.Count - 1; // 新規行に貼付
			}
			else if (selectedRows.Count == 1)
			{
				rowIndex = selectedRows[0].Index; // 選択行へ貼付
			}
			else
			{
				MessageBox.Show(Resources.LANG_MSG_FAILPASTE);
				return;
			}

			// 新規行には強制的に上書き
			if (grid.Rows[rowIndex].IsNewRow == true)
			{
				// The new row has nothing to push down, so an insert-paste onto it becomes an
				// overwrite that appends.
				inserting = false;
			}
			// マクロ操作の堅牢化
			this.doc.BeginUndoChunk();
			// rowIndex moves one row per pasted item. When inserting, the original row moves down
			// one place each time, so the items stay in clipboard order above it: inserting two
			// items at row 3 places the first at 3 and the second at 4, and the old row ends at 5.
			foreach (ActivityBarItem sourceItem in clipboardDataSet.Items)
			{
				ActivityBarItem targetItem;
				if (inserting == true)
				{
					// 特定行を挿入
					targetItem = new ActivityBarItem(doc);
					// A fresh bar is placed in the document before the bar of the row at rowIndex,
					// and the item wrapping it takes that row's position in the list.
					targetItem.Bar = InsertObjects(1, ((ActivityBarItem)bindingSource[rowIndex]).Bar)[0];
					bindingSource.Insert(rowIndex, targetItem);
				}
				else
				{
					// When overwriting runs past the last bound item, each further item is
					// appended. For example, with three items and a paste of two starting at row
					// 2, row 2 is overwritten and then AddNew appends at index 3.
					if (rowIndex == bindingSource.Count)
					{
						targetItem = (ActivityBarItem)bindingSource.AddNew();
					}
					else
					{
						// 特定行を変更
						targetItem = (ActivityBarItem)bindingSource.List[rowIndex];
					}
				}
				PasteItem(targetItem, sourceItem);
				rowIndex++;
			}
			// マクロ操作の堅牢化
			this.doc.EndUndoChunk();

			// 表示更新
			grid.Invalidate();
			bindingSource.ResetBindings(false);
		}

		/// <summary>
		/// Copies the source item's values onto the target's bar, first creating a bar from the
		/// source item when the target row has none yet.
		/// </summary>
		private void PasteItem(ActivityBarItem targetItem, ActivityBarItem sourceItem)
		{
			ActivityBar oldBar = targetItem.Bar;
			if (oldBar == null)
			{
				oldBar = CreateNewObject(sourceItem); // sourceItem is temporary only used for setting Milestone or Activity.
			}
			doc.UpdateActivityBar(oldBar, sourceItem);
			targetItem.Bar = oldBar;
		}

		// Handles Resource Column
		private void OnSetResource(object sender, EventArgs e)
		{
			if (grid.SelectedCells.Count > 0)
			{
				List<ActivityBar> bars = GetSelectedBars();
				if (bars.Count == 0)
				{
					return;
				}

				EditResourceDialog dlg = new EditResourceDialog(doc) { ActivityBars = bars };
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// After the dialog the Resources text of every row touched by the selection is
					// rebuilt from the bars' resource bars and the current resource name map.
					IDictionary<UPString, string> map = doc.GetResourceNameMap();
					foreach (DataGridViewCell dataGridViewCell in grid.SelectedCells)
					{
						ActivityBarItem item = grid.Rows[dataGridViewCell.RowIndex].DataBoundItem as ActivityBarItem;
						if (item != null && item.Bar != null)
						{
							item.Resources = MakeResources(item.Bar.ResourceBars, map);
						}
					}
					((BindingSource)grid.DataSource).ResetBindings(false);
				}
			}
		}

		// カラムを貼り付け
		protected void OnPasteColumn(object sender, EventArgs e)
		{
			OnPasteCells();
		}

		// 開始日終了日関連を更新
		// 計算日数を選択するため、個別に呼び出す
		protected override void UpdateItemOnRow(DataGridViewRow row, IEnumerable<DataGridViewCell> cells)
		{
			ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
			if (item != null && item.Bar != null)
			{
				bool fEF1 = false;
				bool fDU = false;
				foreach (var cell in cells)
				{
					if (cell.OwningColumn.Name == "EF1")
					{
						fEF1 = true; // 終了日変更
					}
					else if (cell.OwningColumn.Name == "DU")
					{
						fDU = true; // 日数変更
					}
				}
				// Stays at its default when no EF1 cell is involved, and is then never written
				// back.
				DateTime ef1 = default(DateTime);
				if (fEF1)
				{
					ef1 = item.EF1;
				}
				int? du = null;
				if (fDU)
				{
					du = item.DU;
				}

				// Each cell runs through InnerUpdateObject, and a final UpdateActivityBar
				// evaluates the start and finish dates once all cells on the row are applied.
				foreach (var cell in cells)
				{
					// EF1,DU の評価は後でやる
					if (cell.OwningColumn.Name == "EF1")
					{
						if (fEF1)
						{
							item.EF1 = ef1;
						}
					}
					else if (cell.OwningColumn.Name == "DU")
					{
						if (fDU)
						{
							item.DU = du;
						}
					}
					// Update data
					InnerUpdateObject(new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex), row, cell);
				}
				// この時点で開始日終了日を評価
				item.Bar = doc.UpdateActivityBar(item.Bar, item);
			}
		}

		private void OnSetGroup1(object sender, EventArgs e)
		{
			OnSetGroup(TreeId.Group1, grid.Columns["Group1"].HeaderText);
		}
		private void OnSetGroup2(object sender, EventArgs e)
		{
			OnSetGroup(TreeId.Group2, grid.Columns["Group2"].HeaderText);
		}
		private void OnSetGroup3(object sender, EventArgs e)
		{
			OnSetGroup(TreeId.Group3, grid.Columns["Group3"].HeaderText);
		}
		private void OnSetGroup4(object sender, EventArgs e)
		{
			OnSetGroup(TreeId.Group4, grid.Columns["Group4"].HeaderText);
		}
		private void OnSetGroup5(object sender, EventArgs e)
		{
			OnSetGroup(TreeId.Group5, grid.Columns["Group5"].HeaderText);
		}
		/// <summary>
		/// The undo chunk covers the whole command and is ended, not cancelled, even when nothing
		/// is selected or the dialog is dismissed.
		/// </summary>
		private void OnSetGroup(TreeId treeId, string sectionName)
		{
			doc.BeginUndoChunk();
			if (grid.SelectedCells.Count > 0)
			{
				List<ActivityBar> bars = GetSelectedBars();
				if (bars.Count != 0)
				{
					// The dialog opens on the selection's common group, or with no preset group
					// when the bars are in different groups.
					KzTreeNode group = GetCurrentGroup(bars, treeId);
					AttachHierarchyDialog dlg = new AttachHierarchyDialog(doc, treeId, imageList, sectionName, group);
					if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedGroupNode != null)
					{
						var groupNode = dlg.SelectedGroupNode;
						foreach (ActivityBar bar in bars)
						{
							doc.MoveBarTo(bar, treeId, groupNode);
						}
						bindingSource.ResetBindings(false);
					}
				}
			}
			doc.EndUndoChunk();
		}

		/// <summary>
		/// Returns the parent of each bar's node in the given tree when all those parents are the
		/// same node. Bars without a node in that tree are ignored. For example, parents P, P and P
		/// give P, parents P and Q give null, and no nodes at all also give null.
		/// </summary>
		private static KzTreeNode GetCurrentGroup(IEnumerable<ActivityBar> bars, TreeId treeId)
		{
			bool isDifferentGroup = false;
			KzTreeNode currentGroup = null;

			foreach (var bar in bars)
			{
				var node = ((AbstractBar)bar).GetTreeNode(treeId);
				if (node != null)
				{
					if (currentGroup == null)
					{
						currentGroup = node.Parent;
					}
					else if (currentGroup != node.Parent)
					{
						isDifferentGroup = true;
					}
				}
			}

			// 複数のグループに属する場合は null
			return isDifferentGroup == false ? currentGroup : null;
		}

		/// <summary>
		/// Returns the items of the selected rows that carry a bar, ordered by row index rather
		/// than by the order of selection; the new row is skipped.
		/// </summary>
		private ICollection<ActivityBarItem> GetSelectedItems()
		{
			SortedDictionary<int, ActivityBarItem> map = new SortedDictionary<int, ActivityBarItem>();
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				if (!row.IsNewRow)
				{
					ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
					if ((item != null) && (item.Bar != null))
					{
						map.Add(row.Index, item);
					}
				}
			}

			return new List<ActivityBarItem>(map.Values);				
		}

		/// <summary>
		/// Whole-row selections are used when present, otherwise the rows owning the selected
		/// cells; either way the bars come back ordered by row index.
		/// </summary>
		private List<ActivityBar> GetSelectedBars()
		{
			SortedDictionary<int, ActivityBar> map = new SortedDictionary<int, ActivityBar>();

			if (grid.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow row in grid.SelectedRows)
				{
					ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
					if (item != null && item.Bar != null)
					{
						map.Add(row.Index, item.Bar);
					}
				}
			}
			else
			{
				foreach (DataGridViewCell cell in grid.SelectedCells)
				{
					DataGridViewRow row = cell.OwningRow;
					ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
					if (item != null && item.Bar != null)
					{
						map.Add(row.Index, item.Bar);
					}
				}
			}
			return new List<ActivityBar>(map.Values);
		}

		// update list from WBS
		public override void UpdateListData(KzTreeNode selectedNode)
		{
			// showDescendent decides whether bars under nested group nodes are listed too. Bars
			// that fail Visible are dropped before the rows are built.
			bool recursive = this.showDescendent;
			List<ActivityBar> list = new List<ActivityBar>();
			foreach (ActivityBar bar in MakeActivityBarList(selectedNode, recursive))
			{
				if (Visible(bar))
				{
					list.Add(bar);
				}
			}
			ViewList(list);
			grid.AllowUserToAddRows = true;
		}
		/// <summary>
		/// Rebuilds the columns, the popup menu, the item list and a new binding source. Row
		/// numbers start at 1 and follow the order of the given list.
		/// </summary>
		public override void ViewList(IList list)
		{
			IDictionary<UPString, string> resMap = doc.GetResourceNameMap();

			SetupColumns();
			SetupPopupMenu();

			items.Clear();
			int rn = 1;
			foreach (ActivityBar bar in list)
			{
				ActivityBarItem item = new ActivityBarItem(this.doc);
				item.rn = rn++;
				item.Bar = bar;
				item.TreeId = treeId;
				item.Resources = MakeResources(bar.ResourceBars, resMap);
				items.Add(item);
			}

			// The AddingNew handler makes rows created by the grid start with this view's document
			// and tree id.
			bindingSource = new BindingSource();
			bindingSource.DataSource = items;
			bindingSource.AddingNew += OnAddingNew;

			// With automatic column generation off, only the columns built in SetupColumns are
			// shown, not one per public property of the item.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindingSource;
		}

		/// <summary>
		/// Supplies the object for a new grid row. It has no Bar until an edit or a paste creates
		/// one.
		/// </summary>
		private void OnAddingNew(object sender, AddingNewEventArgs e)
		{
			ActivityBarItem item = new ActivityBarItem(this.doc);
			item.TreeId = treeId;
			e.NewObject = item;
		}

		internal static List<ActivityBar> MakeActivityBarList(KzTreeNode node, bool recursive)
		{
			List<ActivityBar> list = new List<ActivityBar>();
			MakeActivityBarList(list, node, recursive);
			return list;
		}
		/// <summary>
		/// Walks the node's children in order and recurses into group nodes only when recursive is
		/// set. The bars of each non-group child are sorted by the first S_ES entry and then the
		/// first S_EF entry, so sorting applies within one child and not across the whole list.
		/// </summary>
		private static void MakeActivityBarList(List<ActivityBar> list, KzTreeNode node, bool recursive)
		{
			foreach (KzTreeNode childNode in node.Nodes)
			{
				if (childNode.IsGroupNode == true)
				{
					if (recursive == true) {
						MakeActivityBarList(list, childNode, recursive);
					}
				}
				else {
					list.AddRange(childNode.AbstractBars.Select(b => b.GetActivityBar()).OrderBy(b => b.S_ES[0]).ThenBy(b => b.S_EF[0]));
				}
			}
		}

		/// <summary>
		/// Wraps a single-cell update in its own undo chunk and cancels the chunk when nothing was
		/// updated, so no empty undo step is left behind.
		/// </summary>
		protected override void UpdateObject(DataGridViewCellEventArgs e, DataGridViewRow row, DataGridViewCell cell)
		{
			this.doc.BeginUndoChunk();
			if (InnerUpdateObject(e, row, cell) == false)
			{
				this.doc.CancelUndoChunk();
			}
			else
			{
				this.doc.EndUndoChunk();
			}
		}
		/// <summary>
		/// Returns false when the row has no bound item; otherwise it creates the bar if needed and
		/// pushes the item's values into the document.
		/// </summary>
		protected bool InnerUpdateObject(DataGridViewCellEventArgs e, DataGridViewRow row, DataGridViewCell cell)
		{
			// A row beyond the bound items has no item to update.
			if (bindingSource.Count - 1 < e.RowIndex)
			{
				return false;
			}
			ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
			if (item == null)
			{
				return false;
			}
			// The first edit of a new row is what creates its bar in the document.
			if (item.Bar == null)
			{
				item.Bar = CreateNewObject(item);
			}
			item.Bar = doc.UpdateActivityBar(item.Bar, item);
			// Refreshes the current row, because creating or updating a bar can change the RN and
			// WbsLevel shown on the last row.
			bindingSource.ResetCurrentItem(); // 最終行の RN, WbsLevel が変わるので再表示させる
			return true;
		}

		/// <summary>
		/// Adds the bar under the node stored in the selected tree node's Tag; subclasses can
		/// override the target.
		/// </summary>
		protected virtual ActivityBar CreateNewObject(ActivityBarItem item)
		{
			return this.doc.AddBar((KzTreeNode)this.SelectedNode.Tag, item);
		}

		/// <summary>
		/// Inserts as many blank bars as there are selected rows with bars, placed before the
		/// topmost of those rows.
		/// </summary>
		public void InsertObject(object sender, EventArgs e)
		{
			this.doc.BeginUndoChunk();
			int count = 0;
			int index = -1;
			ActivityBar before = null;
			foreach (DataGridViewRow row in grid.SelectedRows)
			{
				ActivityBarItem item = row.DataBoundItem as ActivityBarItem;
				if ((item != null) && (item.Bar != null))
				{
					// The lowest row index wins regardless of selection order: rows 5, 2 and 7
					// give index 2 and count 3, and the three new items go to positions 2, 3 and
					// 4.
					if ((index == -1) || (row.Index < index))
					{
						index = row.Index;
						before = item.Bar;
					}
					count++;
				}
			}
			if (before != null)
			{
				// The pending new-row item is taken out of the binding source before rows are
				// inserted.
				RemoveBindingSourceInNewRow(bindingSource); // "setter property **** threw an exception." 対策
				foreach (ActivityBar bar in InsertObjects(count, before))
				{
					ActivityBarItem item = new ActivityBarItem(this.doc);
					item.Bar = bar;
					item.TreeId = treeId;
					bindingSource.Insert(index++, item);
				}
			}
			else
			{
				// No selected row carries a bar, so the last item of the binding source gets one:
				// a milestone in the Sc tree and a bar under the selected node in other trees.
				ActivityBarItem item = (ActivityBarItem)bindingSource[bindingSource.Count - 1];
				if (treeId != TreeId.Sc)
				{
					item.Bar = this.doc.AddBar((KzTreeNode)this.SelectedNode.Tag, item);
				}
				else
				{
					item.Bar = this.doc.AddMilestone(item);
				}
			}
			bindingSource.ResetBindings(false);
			this.doc.EndUndoChunk();
		}
		/// <summary>
		/// Virtual so that derived views can create the inserted bars in another way; the default
		/// asks the document for count bars before the given one.
		/// </summary>
		protected virtual List<ActivityBar> InsertObjects(int count, ActivityBar before)
		{
			return doc.InsertBars(treeId, before, count);
		}

		public override void OnDeleteRow(object sender, EventArgs e)
		{
			List<ActivityBar> bars = GetSelectedBars();
			if (bars.Count > 0)
			{
				// NewRow の Commit が残ったままだと例外が発生する。
				// 直前に Enter キーを入力（アクティベーション＞非アクティベーション）して Commit する。
				bindingSource.CancelEdit();
				// The deletion is one undo step. Rows are then removed from the backing list by
				// bar identity, so every selected row of a deleted bar disappears.
				doc.BeginUndoChunk();
				doc.DeleteBars(bars);
				doc.EndUndoChunk();
				items.RemoveAll(item => (item.Bar != null) && bars.Contains(item.Bar));
			}
		}
		/// <summary>
		/// Clears the selected cells within one undo chunk and skips the new row and rows without a
		/// bar.
		/// </summary>
		public override void ResetCellValue(object sender, KeyEventArgs e)
		{
			// 各セル
			this.doc.BeginUndoChunk();
			foreach (DataGridViewCell cell in grid.SelectedCells)
			{
				if (cell.OwningRow.IsNewRow == true)
				{
					continue;
				}
				ActivityBarItem item = cell.OwningRow.DataBoundItem as ActivityBarItem;
				if (item != null)
				{
					ActivityBar bar = item.Bar;
					if (bar != null)
					{
						// Dates, duration, calendar and group columns are left unchanged,
						// Resources clears the bar's resources in the model, item and cell, and
						// any other column goes back to its default value and is written to the
						// bar.
						switch (cell.OwningColumn.Name)
						{
							case "Group1":
							case "Group2":
							case "Group3":
							case "Group4":
							case "Group5":
							case "ES1":
							case "EF1":
							case "DU":
							case "Calendar":
								// 個々のオブジェクトでは消去を禁止する。
								continue;
							case "Resources":
								// 資源のみリセットする
								doc.RemoveResourceBars(bar); // モデルのリセット
								item.Resources = null; // GUI のリセット
								cell.Value = null; // セルのリセット
								break;
							default:
								cell.Value = cell.DefaultNewRowValue;
								item.Bar = doc.UpdateActivityBar(bar, item);
								break;
						}
						grid.InvalidateCell(cell);
					}
				}
			}
			this.doc.EndUndoChunk();
		}
		public override void SaveColumnWidth()
		{
			SaveColumnWidth(container.ActivityColumnWidth);
		}

		/// <summary>
		/// Makes sure the edited item has a document before the base edit handling, because items
		/// can reach editing without one.
		/// </summary>
		public override void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				ActivityBarItem item = grid.Rows[e.RowIndex].DataBoundItem as ActivityBarItem;
				if (item != null && item.doc == null)
				{
					item.doc = doc;
				}
			}
			base.OnCellBeginEdit(sender, e);
		}

		/// <summary>
		/// Creates the bar at once (a milestone in the Sc tree) so the new row always wraps a
		/// document object.
		/// </summary>
		protected override void AddNewObject()
		{
			ActivityBarItem item = new ActivityBarItem(this.doc);
			if (treeId != TreeId.Sc)
			{
				item.Bar = this.doc.AddBar((KzTreeNode)this.SelectedNode.Tag, item);
			}
			else
			{
				item.Bar = this.doc.AddMilestone(item);
			}
			item.TreeId = treeId;
			// The item is placed at the new row's position when the grid has one, because in a
			// group tab the last row and the new row can differ; otherwise it is appended.
			if (grid.NewRowIndex != -1)
			{
				// グループタブでは各行の newRow を判別できない。（ツリーの選択位置で挿入してしまう）
				// 最終行と newRow の内容が異なる場合は、newRow の位置に挿入する。
				bindingSource.Insert(grid.NewRowIndex, item);
			}
			else
			{
				bindingSource.Add(item);
			}
		}
		/// <summary>
		/// Drops every row whose item is missing or has no bar.
		/// </summary>
		protected override void RemoveInvalidRow()
		{
			for (int i = 0; i < bindingSource.Count; i++)
			{
				ActivityBarItem item = bindingSource[i] as ActivityBarItem;
				if ((item == null) || (item.Bar == null))
				{
					// Mono's grid fails to remove the row of its current cell.
					if (grid.CurrentCellAddress.Y == i)
					{
						// Clearing the current cell first lets the row that holds it be removed.
						grid.CurrentCell = null;
					}
					bindingSource.RemoveAt(i);
					// Stepping back one index rechecks the item that moved into the freed slot.
					// For example, with [A, empty, B], index 1 is removed and B, now at index 1,
					// is checked next.
					i--;
				}
			}
		}
	}
}

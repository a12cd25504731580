using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// Grid view over the sub-groups of the selected group: each group's code, name and notes, and
	/// its group bar's dates, calendar, progress and notes. The grid's menu creates and deletes
	/// group bars; each edit goes to the document as one undo step.
	/// </summary>
	internal class GroupNodeDataView : AbstractDataView
	{
		private BindingSource bindingSource;
		private readonly ItemList<GroupNodeItem> items = new ItemList<GroupNodeItem>();

		public GroupNodeDataView(UranDocument doc, IDataGridViewContainer container) : base(doc, container)
		{
		}

		private void SetupColumns()
		{
			DataGridViewColumnCollection columns = grid.Columns;
			columns.Clear();
			columns.Add(NumericColumn("RN", "RN", true));
			columns.Add(TextBoxColumn("CODE", Resources.LANG_MSG_GROUPID));
			columns.Add(TextBoxColumn("DES", Resources.LANG_MSG_GROUPNAME));
			columns.Add(DateTimeColumn("ES1", Resources.LANG_MSG_STARTDATE, false, false));
			columns.Add(DateTimeColumn("EF1", Resources.LANG_MSG_FINISHDATE, true, false));
			columns.Add(KZCalendarColumn("Calendar", Resources.LANG_MSG_CALENDAR));
			columns.Add(NumericColumn("PC", Resources.LANG_MSG_PROGRESS1));
			string[] notes = { Resources.LANG_MSG_NOTE1, Resources.LANG_MSG_NOTE2, Resources.LANG_MSG_NOTE3, Resources.LANG_MSG_NOTE4, Resources.LANG_MSG_NOTE5,
				Resources.LANG_MSG_NOTE6, Resources.LANG_MSG_NOTE7, Resources.LANG_MSG_NOTE8, Resources.LANG_MSG_NOTE9, Resources.LANG_MSG_NOTE10 };
			string[] barNotes = { Resources.LANG_MSG_GBARNOTE1, Resources.LANG_MSG_GBARNOTE2, Resources.LANG_MSG_GBARNOTE3, Resources.LANG_MSG_GBARNOTE4, Resources.LANG_MSG_GBARNOTE5,
				Resources.LANG_MSG_GBARNOTE6, Resources.LANG_MSG_GBARNOTE7, Resources.LANG_MSG_GBARNOTE8, Resources.LANG_MSG_GBARNOTE9, Resources.LANG_MSG_GBARNOTE10 };
			for (int i = 0; i < notes.Length; i++)
			{
				columns.Add(TextBoxColumn("Note" + (i + 1), notes[i]));
			}
			for (int i = 0; i < barNotes.Length; i++)
			{
				columns.Add(TextBoxColumn("BarNote" + (i + 1), barNotes[i]));
			}
			RestoreColumnWidth(container.GroupColumnWidth);
		}

		/// <summary>The group bar of the group (a bar whose home is the group's view), or null.</summary>
		private static ActivityBar GroupBarOf(KzTreeNode group)
		{
			return group.AbstractBars.OfType<ActivityBar>().FirstOrDefault(b => b.IsGroupBar());
		}

		/// <summary>The cells of the group bar; a group without one cannot take them.</summary>
		private static bool IsBarColumn(string name)
		{
			return name == "ES1" || name == "EF1" || name == "Calendar" || name == "PC" || name.StartsWith("BarNote");
		}

		private List<GroupNodeItem> SelectedItems()
		{
			return Utilities.GetSelectedRows(grid).Select(r => (GroupNodeItem)r.DataBoundItem).ToList();
		}

		public override void UpdateListData(KzTreeNode selectedNode)
		{
			ViewList(selectedNode.Nodes.Where(n => n.IsGroupNode).ToList());
		}

		public override void ViewList(IList list)
		{
			SetupColumns();
			SetupPopupMenu();
			items.Clear();
			int rn = 1;
			foreach (KzTreeNode node in list)
			{
				// The bar is set after the node, whose setter clears it.
				items.Add(new GroupNodeItem { rn = rn++, Node = node, GroupBar = GroupBarOf(node) });
			}
			bindingSource = new BindingSource { DataSource = items };
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindingSource;
		}

		public override void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			var item = grid.Rows[e.RowIndex].DataBoundItem as GroupNodeItem;
			e.Cancel = item != null && item.GroupBar == null && IsBarColumn(grid.Columns[e.ColumnIndex].Name);
		}

		/// <summary>Writes the row into its group and group bar, then shows them again as written (the finish as computed).</summary>
		protected override void UpdateItemOnRow(DataGridViewRow row, IEnumerable<DataGridViewCell> cells)
		{
			var item = (GroupNodeItem)row.DataBoundItem;
			doc.UpdateGroupNode(item);
			ActivityBar bar = item.GroupBar;
			item.Node = item.Node;
			item.GroupBar = bar;
			bindingSource.ResetItem(row.Index);
			container.UpdateTreeView();
		}

		protected override void OnMenuStripOpening(object sender, CancelEventArgs e)
		{
			var menu = (ContextMenuStrip)sender;
			menu.RenderMode = ToolStripRenderMode.System;
			menu.Items.Clear();
			List<GroupNodeItem> selected = SelectedItems();
			if (selected.Any(i => i.GroupBar == null))
			{
				menu.Items.Add(Resources.LANG_MENU_CREATEGROUPBAR, null, OnCreateGroupBar);
			}
			if (selected.Any(i => i.GroupBar != null))
			{
				menu.Items.Add(Resources.LANG_MENU_DELGROUPBAR, null, OnDeleteRow);
			}
			e.Cancel = menu.Items.Count == 0;
		}

		private void OnCreateGroupBar(object sender, EventArgs e)
		{
			List<GroupNodeItem> created = SelectedItems().Where(i => i.GroupBar == null).ToList();
			doc.BeginUndoChunk();
			doc.CreateGroupBars(created.Select(i => i.Node));
			doc.EndUndoChunk();
			created.ForEach(i => i.GroupBar = GroupBarOf(i.Node));
			bindingSource.ResetBindings(false);
		}

		/// <summary>Deletes the group bars of the selected groups (the groups stay).</summary>
		public override void OnDeleteRow(object sender, EventArgs e)
		{
			List<GroupNodeItem> deleted = SelectedItems().Where(i => i.GroupBar != null).ToList();
			if (deleted.Count > 0)
			{
				doc.BeginUndoChunk();
				doc.AddRemoveGroupBars(deleted.ToDictionary(i => i.Node, i => i.GroupBar), false);
				doc.EndUndoChunk();
				deleted.ForEach(i => i.GroupBar = null);
				bindingSource.ResetBindings(false);
			}
		}

		/// <summary>Clears the selected text and number cells (not dates nor calendars).</summary>
		public override void ResetCellValue(object sender, KeyEventArgs e)
		{
			List<DataGridViewCell> cells = grid.SelectedCells.Cast<DataGridViewCell>()
				.Where(c => !c.ReadOnly && c.OwningColumn is DataGridViewTextBoxColumn && (((GroupNodeItem)c.OwningRow.DataBoundItem).GroupBar != null || !IsBarColumn(c.OwningColumn.Name))).ToList();
			doc.BeginUndoChunk();
			cells.ForEach(c => c.Value = null);
			foreach (DataGridViewRow row in cells.Select(c => c.OwningRow).Distinct())
			{
				UpdateItemOnRow(row, null);
			}
			doc.EndUndoChunk();
		}

		public override void OnEditCut()
		{
			OnCutCells();
		}

		public override void OnEditPaste()
		{
			OnPasteCells();
		}

		public override void SaveColumnWidth()
		{
			SaveColumnWidth(container.GroupColumnWidth);
		}

		/// <summary>Groups are made in the tree, not in this grid.</summary>
		protected override void AddNewObject()
		{
		}

		protected override void RemoveInvalidRow()
		{
		}
	}
}

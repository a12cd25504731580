using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using CopyHierarchy.Utils;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// Grid view over the resource bars of the activities under the selected tree node. The
	/// resource, its type, quantity, lead and days are edited; the activity's columns are read-only.
	/// Each edit and each deletion goes to the document as one undo step.
	/// </summary>
	internal class ResourceBarDataView : AbstractDataView
	{
		private BindingSource bindingSource;

		public ResourceBarDataView(UranDocument doc, IDataGridViewContainer container) : base(doc, container)
		{
		}

		private void SetupColumns()
		{
			DataGridViewColumnCollection columns = grid.Columns;
			columns.Clear();
			columns.Add(NumericColumn("RN", "RN", true));
			columns.Add(TextBoxColumn("CODE", Resources.LANG_MSG_TASKID, true));
			columns.Add(TextBoxColumn("DES", Resources.LANG_MSG_TASKNAME, true));
			columns.Add(new ResourceDefColumn { Name = "Resource", DataPropertyName = "ResourceDef", HeaderText = Resources.LANG_MSG_RESOURCE, Document = doc });
			columns.Add(new ResourceProtypeColumn { Name = "Protype", DataPropertyName = "Protype", HeaderText = Resources.LANG_MSG_TYPE, Visible = doc.TotalResourceUsable });
			columns.Add(NumericColumn("Quantity", Resources.LANG_MSG_RESVOLUME));
			bool durations = doc.GetResourceDurationEnabledOption();
			columns.Add(new ResourceDurationColumn { Name = "LeadR", DataPropertyName = "LeadR", HeaderText = Resources.LANG_MSG_RESLAG, Unit = doc.DurationDisplayUnit, MinValue = int.MinValue, Visible = durations });
			columns.Add(new ResourceDurationColumn { Name = "DuR", DataPropertyName = "DuR", HeaderText = Resources.LANG_MSG_DUROFRES, Unit = doc.DurationDisplayUnit, Visible = durations });
			columns.Add(DateTimeColumn("ES1", Resources.LANG_MSG_STARTDATE, false, true));
			columns.Add(DateTimeColumn("EF1", Resources.LANG_MSG_FINISHDATE, true, true));
			DataGridViewColumn calendar = KZCalendarColumn("Calendar", Resources.LANG_MSG_CALENDAR);
			SetReadOnly(calendar);
			columns.Add(calendar);
			columns.Add(NumericColumn("PC", Resources.LANG_MSG_PROGRESS1, true));
			columns.Add(NumericColumn("QTY", Resources.LANG_MSG_QUANTITY1, true));
			for (int i = 1; i <= 10; i++)
			{
				columns.Add(TextBoxColumn("Note" + i, Resources.ResourceManager.GetString("LANG_MSG_NOTE" + i), true));
			}
			IDictionary<TreeId, string> viewNames = doc.MakeViewNameDictionary();
			for (int i = 1; i <= 5; i++)
			{
				columns.Add(TextBoxColumn("Group" + i, viewNames[(TreeId)i], true));
			}
			RestoreColumnWidth(container.ResourceBarColumnWidth);
		}

		/// <summary>The resource bars of the activities the activity grid lists for the node.</summary>
		public override void UpdateListData(KzTreeNode selectedNode)
		{
			ViewList(ActivityBarDataView.MakeActivityBarList(selectedNode, showDescendent).Where(Visible).SelectMany(b => b.ResourceBars).ToList());
		}

		public override void ViewList(IList list)
		{
			SetupColumns();
			SetupPopupMenu();
			var items = new List<ResourceBarItem>();
			foreach (ResourceBar rbar in list)
			{
				items.Add(new ResourceBarItem(doc) { rn = items.Count + 1, Rbar = rbar });
			}
			bindingSource = new BindingSource { DataSource = items };
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindingSource;
		}

		/// <summary>The row's values replace its resource bar, in the current undo chunk.</summary>
		protected override void UpdateItemOnRow(DataGridViewRow row, IEnumerable<DataGridViewCell> cells)
		{
			var item = (ResourceBarItem)row.DataBoundItem;
			item.Rbar = doc.UpdateResourceBar(item.Rbar, item);
		}

		protected override void OnMenuStripOpening(object sender, CancelEventArgs e)
		{
			var menu = (ContextMenuStrip)sender;
			menu.Items.Clear();
			if (grid.SelectedRows.Count > 0)
			{
				menu.Items.Add(Resources.LANG_MSG_DELETE, null, OnDeleteRow);
			}
			else if (grid.SelectedCells.Count > 0)
			{
				menu.Items.Add(Resources.LANG_MSG_COPY, null, OnCopyCells);
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>Deletes the resource bars of the selected rows (or of the selected cells' rows) as one undo step.</summary>
		public override void OnDeleteRow(object sender, EventArgs e)
		{
			List<ResourceBarItem> items = Utilities.GetSelectedRows(grid).Select(r => (ResourceBarItem)r.DataBoundItem).ToList();
			if (items.Count == 0)
			{
				return;
			}
			doc.BeginUndoChunk();
			foreach (ResourceBarItem item in items)
			{
				doc.UpdateResourceBar(item.Rbar, null);
				bindingSource.Remove(item);
			}
			doc.EndUndoChunk();
		}

		/// <summary>A resource bar's cells are not cleared one by one; the bar is deleted as a whole.</summary>
		public override void ResetCellValue(object sender, KeyEventArgs e)
		{
		}

		public override void OnEditCut()
		{
			OnCopyCells();
		}

		public override void OnEditPaste()
		{
			OnPasteCells();
		}

		public override void SaveColumnWidth()
		{
			SaveColumnWidth(container.ResourceBarColumnWidth);
		}

		/// <summary>The grid adds no rows: resource bars are given to activities in the activity grid.</summary>
		protected override void AddNewObject()
		{
		}

		protected override void RemoveInvalidRow()
		{
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using Kouteizu.DataType;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// The resource master: one row a resource definition of the document (code and name), whatever
	/// tree node is selected. Typing into the blank last row adds a definition; a code must be given
	/// and unique; a definition that resource bars use cannot be deleted.
	/// The blank row is the view's own: Mono's new row of an unbound grid hides its values until it
	/// is committed, and after a list is rebuilt under it takes the list's last row for itself.
	/// </summary>
	internal class ResourceDefDataView : AbstractDataView
	{
		public ResourceDefDataView(UranDocument doc, IDataGridViewContainer container)
			: base(doc, container)
		{
		}

		public override void UpdateListData(KzTreeNode selectedNode)
		{
			ViewList(doc.ResourceDefs.ToList());
		}

		/// <summary>Unbound rows, each with its definition as the row's Tag, and the blank row.</summary>
		public override void ViewList(IList list)
		{
			grid.DataSource = null;
			grid.Columns.Clear();
			grid.Columns.Add(TextBoxColumn("CODE", Resources.LANG_MSG_RESCODE));
			grid.Columns.Add(TextBoxColumn("DES", Resources.LANG_MSG_RESNAME));
			RestoreColumnWidth(container.ResourceDefColumnWidth);
			SetupPopupMenu();
			Quietly(() =>
			{
				foreach (ResourceDef def in list)
				{
					grid.Rows[grid.Rows.Add((string)def.Id, def.Name)].Tag = def;
				}
				grid.Rows.Add();
			});
		}

		protected override void UpdateObject(DataGridViewCellEventArgs e, DataGridViewRow row, DataGridViewCell cell)
		{
			doc.BeginUndoChunk();
			if (Apply(row))
			{
				doc.EndUndoChunk();
			}
			else
			{
				doc.CancelUndoChunk();
			}
		}

		protected override void UpdateItemOnRow(DataGridViewRow row, IEnumerable<DataGridViewCell> cells)
		{
			Apply(row);
		}

		/// <summary>
		/// Writes the row's code and name to its definition, or makes one once the blank row has a code
		/// (a new blank row follows); an empty or duplicated code is refused and the row gets its
		/// definition's values back.
		/// </summary>
		private bool Apply(DataGridViewRow row)
		{
			var def = row.Tag as ResourceDef;
			var code = new UPString(row.Cells["CODE"].Value as string);
			string name = row.Cells["DES"].Value as string ?? string.Empty;
			if (def == null ? code == string.Empty : code == def.Id && name == def.Name)
			{
				return false;
			}
			string refusal = code == string.Empty ? Resources.LANG_MSG_IDNOEMPTY : doc.ResourceDefs.Any(d => d != def && d.Id == code) ? Resources.LANG_MSG_DUPLICATED : null;
			if (refusal != null)
			{
				MessageBox.Show(refusal);
				Quietly(() =>
				{
					row.Cells["CODE"].Value = def == null ? null : (string)def.Id;
					row.Cells["DES"].Value = def?.Name;
				});
				return false;
			}
			if (def == null)
			{
				row.Tag = doc.CreateResourceDef(code, name, 0, doc.ResourceDefs.Count, true);
				Quietly(() => grid.Rows.Add());
			}
			else
			{
				doc.UpdateResourceDef(def, code, name, true);
			}
			return true;
		}

		protected override void OnMenuStripOpening(object sender, CancelEventArgs e)
		{
			var menu = (ContextMenuStrip)sender;
			menu.Items.Clear();
			if (grid.SelectedRows.Cast<DataGridViewRow>().Any(r => r.Tag != null))
			{
				menu.Items.Add(Resources.LANG_MSG_DELETE, null, OnDeleteRow);
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>Deletes the definitions of the selected rows as one undo step, unless an activity uses one of them.</summary>
		public override void OnDeleteRow(object sender, EventArgs e)
		{
			List<DataGridViewRow> rows = Utilities.GetSelectedRows(grid).Where(r => r.Tag is ResourceDef).ToList();
			if (rows.Count == 0)
			{
				return;
			}
			if (rows.Any(r => doc.GetResourceBars((ResourceDef)r.Tag).Any()))
			{
				MessageBox.Show(Resources.LANG_MSG_RESUSE);
				return;
			}
			doc.BeginUndoChunk();
			foreach (DataGridViewRow row in rows)
			{
				doc.RemoveResourceDef((ResourceDef)row.Tag, true);
				grid.Rows.Remove(row);
			}
			doc.EndUndoChunk();
		}

		/// <summary>Codes cannot be empty, so Delete clears only names.</summary>
		public override void ResetCellValue(object sender, KeyEventArgs e)
		{
			doc.BeginUndoChunk();
			foreach (DataGridViewCell cell in grid.SelectedCells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Name == "DES" && c.OwningRow.Tag != null).ToList())
			{
				cell.Value = null;
				Apply(cell.OwningRow);
			}
			doc.EndUndoChunk();
		}

		public override void SaveColumnWidth()
		{
			SaveColumnWidth(container.ResourceDefColumnWidth);
		}

		protected override void AddNewObject()
		{
		}

		/// <summary>The only row without a definition is the blank row, which stays.</summary>
		protected override void RemoveInvalidRow()
		{
		}

		public override void OnEditCut()
		{
			OnCutCells();
		}

		public override void OnEditPaste()
		{
			OnPasteCells();
		}
	}
}

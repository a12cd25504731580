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
	/// tree node is selected. Typing into the new row adds a definition; a code must be given and
	/// unique; a definition that resource bars use cannot be deleted.
	/// </summary>
	internal class ResourceDefDataView : AbstractDataView
	{
		public ResourceDefDataView(UranDocument doc, IDataGridViewContainer container)
			: base(doc, container)
		{
		}

		public override void UpdateListData(KzTreeNode selectedNode)
		{
			grid.AllowUserToAddRows = true;
			ViewList(doc.ResourceDefs.ToList());
		}

		/// <summary>Unbound rows, each with its definition as the row's Tag.</summary>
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
		/// Writes the row's code and name to its definition, or makes one for a new row once it has a
		/// code; an empty or duplicated code is refused and the row gets its definition's values back.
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
			if (grid.SelectedRows.Count > 0 && !IsSelectedNewRowOnly())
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
			}
			doc.EndUndoChunk();
			// Listed anew: after rows are removed one by one, Mono's grid takes the last row of the
			// next list for its new row.
			UpdateListData(null);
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

		/// <summary>Rows left without a definition (a refused new row) go.</summary>
		protected override void RemoveInvalidRow()
		{
			// Listed anew (see OnDeleteRow).
			if (grid.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow && r.Tag == null))
			{
				UpdateListData(null);
			}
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

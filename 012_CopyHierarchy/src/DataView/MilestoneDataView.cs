/*
 * Provides the grid view for milestone rows: it builds a fixed set of columns, fills a context
 * menu that depends on what is selected, and hands the creation and insertion of rows to the
 * document's milestone methods. Column widths are restored from and saved to the same container
 * setting, MilestoneColumnWidth, so SetupColumns and SaveColumnWidth must keep using that one
 * setting.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CopyHierarchy.Document;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	internal class MilestoneDataView : ActivityBarDataView
	{
		public MilestoneDataView(UranDocument doc, IDataGridViewContainer container)
			: base(doc, container)
		{
		}

		/// <summary>
		/// Clears any existing columns before adding, so calling it again rebuilds the same fifteen
		/// columns rather than appending to them; widths are restored only after all columns exist.
		/// </summary>
		protected override void SetupColumns()
		{
			var cols = grid.Columns;
			cols.Clear();
			cols.Add(NumericColumn("RN", "RN", true));
			cols.Add(TextBoxColumn("CODE", "ID", false));
			cols.Add(TextBoxColumn("DES", Resources.LANG_MSG_NAME, false));
			cols.Add(DateTimeColumn("ES1", Resources.LANG_MSG_STARTDATE, false, false));
			cols.Add(DateTimeColumn("EF1", Resources.LANG_MSG_FINISHDATE, true, false));
			cols.Add(TextBoxColumn("Note1", Resources.LANG_MSG_NOTE1, false));
			cols.Add(TextBoxColumn("Note2", Resources.LANG_MSG_NOTE2, false));
			cols.Add(TextBoxColumn("Note3", Resources.LANG_MSG_NOTE3, false));
			cols.Add(TextBoxColumn("Note4", Resources.LANG_MSG_NOTE4, false));
			cols.Add(TextBoxColumn("Note5", Resources.LANG_MSG_NOTE5, false));
			cols.Add(TextBoxColumn("Note6", Resources.LANG_MSG_NOTE6, false));
			cols.Add(TextBoxColumn("Note7", Resources.LANG_MSG_NOTE7, false));
			cols.Add(TextBoxColumn("Note8", Resources.LANG_MSG_NOTE8, false));
			cols.Add(TextBoxColumn("Note9", Resources.LANG_MSG_NOTE9, false));
			cols.Add(TextBoxColumn("Note10", Resources.LANG_MSG_NOTE10, false));
			RestoreColumnWidth(container.MilestoneColumnWidth);
		}

		/// <summary>
		/// Rebuilds the menu on every opening. With whole rows selected, cut, copy and delete are
		/// left out when the only selection is the new row. With only cells selected, date setting
		/// is offered just for a single cell in ES1 or EF1: one EF1 cell leaves canSetEF1 true and
		/// canSetES1 false.
		/// </summary>
		protected override void OnMenuStripOpening(object sender, CancelEventArgs e)
		{
			var menuStrip = (ContextMenuStrip)sender;
			menuStrip.RenderMode = ToolStripRenderMode.System;
			menuStrip.Items.Clear();
			if (grid.SelectedRows.Count > 0)
			{
				var selectedNewRowOnly = IsSelectedNewRowOnly();
				if (!selectedNewRowOnly)
				{
					menuStrip.Items.Add(Resources.LANG_MSG_CUT, null, OnCutRows);
				}
				if (!selectedNewRowOnly)
				{
					menuStrip.Items.Add(Resources.LANG_MSG_COPY, null, OnCopyRows);
				}
				menuStrip.Items.Add(Resources.LANG_MSG_PASTE, null, OnPasteRows);
				menuStrip.Items.Add(Resources.LANG_MSG_INSPASTE, null, OnPasteInsert);
				menuStrip.Items.Add(new ToolStripSeparator());
				menuStrip.Items.Add(Resources.LANG_MSG_INSERT, null, InsertObject);
				if (!selectedNewRowOnly)
				{
					menuStrip.Items.Add(new ToolStripSeparator());
				}
				if (!selectedNewRowOnly)
				{
					menuStrip.Items.Add(Resources.LANG_MSG_DELETE, null, OnDeleteRow);
				}
			}
			else if (grid.SelectedCells.Count > 0)
			{
				var canSetES1 = true;
				var canSetEF1 = true;
				foreach (DataGridViewCell cell in grid.SelectedCells)
				{
					var col = cell.OwningColumn;
					if (grid.GetCellCount(DataGridViewElementStates.Selected) == 1)
					{
						if (col.Name != "ES1")
						{
							canSetES1 = false;
						}
						if (col.Name != "EF1")
						{
							canSetEF1 = false;
						}
					}
					else
					{
						canSetES1 = false;
						canSetEF1 = false;
					}
				}
				if (canSetES1 || canSetEF1)
				{
					menuStrip.Items.Add(Resources.LANG_MSG_DATESET, null, OnSelectDate);
				}
				menuStrip.Items.Add(Resources.LANG_MSG_COPY, null, OnCopyCells);
				if (EditPasteEnabled)
				{
					menuStrip.Items.Add(Resources.LANG_MSG_PASTE, null, OnPasteColumn);
				}
			}
			else
			{
				// Nothing is selected, so cancelling keeps an empty menu from appearing.
				e.Cancel = true;
			}
		}

		protected override ActivityBar CreateNewObject(ActivityBarItem item)
		{
			return doc.AddMilestone(item);
		}

		/// <summary>
		/// The argument order differs from the document call: count comes first here, and the
		/// anchor bar comes first there.
		/// </summary>
		protected override List<ActivityBar> InsertObjects(int count, ActivityBar before)
		{
			return doc.InsertMilestones(before, count);
		}

		public override void SaveColumnWidth()
		{
			SaveColumnWidth(container.MilestoneColumnWidth);
		}
	}
}

/*
 * Lets the user edit the resource bars of one or more activity bars as a single table. On load,
 * the first activity bar's resource list is compared with the lists of the other bars. If they
 * differ, a warning label appears, but editing still starts from the first bar's list. Each
 * resource bar is wrapped in a ResourceBarItem, and the items are bound to the grid through a
 * BindingList. On OK, every activity bar gets RemoveResourceBars and then AddResourceBars with the
 * same edited rows, inside one undo chunk. ActivityBars must be set before the form loads, because
 * Load reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Kouteizu.Network;
using CopyHierarchy.DataView;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
	public class EditResourceDialog : Form
	{
		/// <summary>
		/// Set this before showing the dialog. Load and CreateNewItem read the list, and
		/// CreateNewItem takes element 0, so adding a row needs at least one bar.
		/// </summary>
		public IList<ActivityBar> ActivityBars
		{
			set
			{
				activityBars = value;
			}
		}

		public EditResourceDialog(UranDocument doc)
		{
			this.doc = doc;
			InitializeComponent();
			this.dataGridUseResources.AutoGenerateColumns = false;
			// These lines run after InitializeComponent, so they override its Day unit and its
			// zero minimum. As a result the lead column accepts negative values.
			this.leadingColumn.Unit = doc.DurationDisplayUnit;
			this.leadingColumn.MinValue = int.MinValue;
			this.durationColumn.Unit = doc.DurationDisplayUnit;
			this.resourceDefColumn.ValueType = typeof(ResourceDef);
			this.resourceDefColumn.Document = doc;
			// The protype column is shown only when the document reports TotalResourceUsable.
			this.protypeColumn.Visible = this.doc.TotalResourceUsable;
		}

		private void LoadEditResourceDialog(object sender, EventArgs e)
		{
			List<ResourceBar> list;
			bool flag;
			// On a mismatch, the grid moves down by the label height plus 5 pixels and shrinks by
			// the same amount, so its bottom edge stays where it was.
			if (!CheckUseResourcesFromActivityBars(out list, out flag))
			{
				this.labelWarning.Visible = true;
				this.dataGridUseResources.Top += this.labelWarning.Height + 5;
				this.dataGridUseResources.Height -= this.labelWarning.Height + 5;
			}
			// Programmatic sorting stops header clicks from reordering rows. This replaces the
			// Automatic mode that InitializeComponent gave some columns.
			foreach (object obj in this.dataGridUseResources.Columns)
			{
				DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
				dataGridViewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			}
			this.dataSource = new BindingList<ResourceBarItem>();
			// The list is always the first bar's list, even when the bars disagree. Result mode is
			// used only while every bar checked so far shares the first bar's S_DU; otherwise Keep
			// is used.
			foreach (ResourceBar rbar in list)
			{
				ResourceBarItem item = new ResourceBarItem(this.doc)
				{
					Rbar = rbar,
					ReconversionMode = ((!flag) ? ResourceBarItem.QuantityReconversionMode.Keep : ResourceBarItem.QuantityReconversionMode.Result)
				};
				this.dataSource.Add(item);
			}
			// The handler is attached after the initial fill, so only later AddNew calls go
			// through CreateNewItem.
			this.dataSource.AddingNew += this.list_AddingNew;
			// The lead and duration columns appear only if no bar is a group bar and the document
			// option is on. With several bars they stay read-only.
			this.durationColumn.Visible = (this.leadingColumn.Visible = (this.activityBars.All((ActivityBar abar) => !abar.IsGroupBar()) && this.doc.GetResourceDurationEnabledOption()));
			if (this.activityBars.Count != 1)
			{
				AbstractDataView.SetReadOnly(this.durationColumn);
				AbstractDataView.SetReadOnly(this.leadingColumn);
			}
			this.dataGridUseResources.DataSource = this.dataSource;
		}

		private ResourceBarItem CreateNewItem()
		{
			// A new row belongs to the first activity bar and starts with quantity 1.
			ResourceBar resourceBar = new ResourceBar(this.activityBars[0]);
			resourceBar.S_QTY = 1.0;
			return new ResourceBarItem(this.doc)
			{
				Rbar = resourceBar
			};
		}

		private void list_AddingNew(object sender, AddingNewEventArgs e)
		{
			e.NewObject = this.CreateNewItem();
		}

		/// <summary>
		/// Sorts each bar's resource bars by code, then protype, quantity, lead and duration, with
		/// a null lead or duration treated as 0. It returns false at the first bar whose count
		/// differs or whose sorted entries differ at the same position. For example, if bar A has
		/// code X at quantity 2 and bar B has code X at quantity 3, the quantity comparison is
		/// nonzero and the result is false.
		/// </summary>
		private bool CheckUseResourcesFromActivityBars(out List<ResourceBar> matchesResourceBars, out bool haveSameDuration)
		{
			haveSameDuration = true;
			if (this.activityBars.Count <= 0)
			{
				matchesResourceBars = new List<ResourceBar>();
				return true;
			}
			List<ResourceBar> list = this.activityBars[0].ResourceBars;
			matchesResourceBars = list;
			Comparison<ResourceBar> comparison = delegate(ResourceBar x, ResourceBar y)
			{
				int num = string.CompareOrdinal(x.S_RES_CODE.ToString(), y.S_RES_CODE.ToString());
				if (num == 0)
				{
					num = x.S_PROTYPE.CompareTo(y.S_PROTYPE);
					if (num == 0)
					{
						num = x.S_QTY.CompareTo(y.S_QTY);
						if (num == 0)
						{
							int? s_LEADR = x.S_LEADR;
							int num2 = (s_LEADR == null) ? 0 : s_LEADR.GetValueOrDefault();
							s_LEADR = y.S_LEADR;
							num = num2.CompareTo((s_LEADR == null) ? 0 : s_LEADR.GetValueOrDefault());
							if (num == 0)
							{
								s_LEADR = x.S_DUR;
								num2 = ((s_LEADR == null) ? 0 : s_LEADR.GetValueOrDefault());
								s_LEADR = y.S_DUR;
								num = num2.CompareTo((s_LEADR == null) ? 0 : s_LEADR.GetValueOrDefault());
							}
						}
					}
				}
				return num;
			};
			// Only a copy is sorted, so the list handed out through matchesResourceBars keeps its
			// original order.
			ResourceBar[] array = list.ToArray();
			Array.Sort<ResourceBar>(array, comparison);
			// With zero or one bar there is nothing to compare against.
			if (this.activityBars.Count <= 1)
			{
				return true;
			}
			for (int i = 1; i < this.activityBars.Count; i++)
			{
				// On an early false return, this flag covers only the bars checked up to that
				// point.
				haveSameDuration = (haveSameDuration && this.activityBars[i].S_DU == this.activityBars[0].S_DU);
				if (list.Count != this.activityBars[i].ResourceBars.Count)
				{
					return false;
				}
				ResourceBar[] array2 = this.activityBars[i].ResourceBars.ToArray();
				Array.Sort<ResourceBar>(array2, comparison);
				for (int j = 0; j < array2.Length; j++)
				{
					if (comparison(array[j], array2[j]) != 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		private void ClickMenuInsertPrev(object sender, EventArgs e)
		{
			// Inserts before the current row. On an empty grid, AddNew raises AddingNew, which
			// also builds the item through CreateNewItem.
			if (this.dataGridUseResources.Rows.Count > 0)
			{
				this.dataSource.Insert(this.GetCurrentRow().Index, this.CreateNewItem());
				return;
			}
			this.dataSource.AddNew();
		}

		private void ClickMenuInsertNext(object sender, EventArgs e)
		{
			if (this.dataGridUseResources.Rows.Count > 0)
			{
				this.dataSource.Insert(this.GetCurrentRow().Index + 1, this.CreateNewItem());
				return;
			}
			this.dataSource.AddNew();
		}

		private void ClickMenuRemove(object sender, EventArgs e)
		{
			// Removing a bound row also removes its item from dataSource.
			foreach (DataGridViewRow row in Utilities.GetSelectedRows(this.dataGridUseResources))
			{
				this.dataGridUseResources.Rows.Remove(row);
			}
		}

		/// <summary>
		/// Uses the first selected row if there is one, then the row of the first selected cell,
		/// then the last row. Callers check that the grid has rows.
		/// </summary>
		private DataGridViewRow GetCurrentRow()
		{
			DataGridViewRow result;
			if (this.dataGridUseResources.SelectedRows.Count > 0)
			{
				result = this.dataGridUseResources.SelectedRows[0];
			}
			else if (this.dataGridUseResources.SelectedCells.Count > 0)
			{
				result = Utilities.GetRowsFromCells(this.dataGridUseResources, this.dataGridUseResources.SelectedCells).ToArray<DataGridViewRow>()[0];
			}
			else
			{
				result = this.dataGridUseResources.Rows[this.dataGridUseResources.Rows.Count - 1];
			}
			return result;
		}

		private void ClickButtonOk(object sender, EventArgs e)
		{
			// Skips the placeholder new row and any rows with no ResourceDef chosen. The same
			// filtered list is applied to every activity bar.
			List<ResourceBarItem> items = (from row in this.dataGridUseResources.Rows.Cast<DataGridViewRow>()
			where !row.IsNewRow
			select row.DataBoundItem).Cast<ResourceBarItem>().Where(delegate(ResourceBarItem item)
			{
				ResourceDef resourceDef = item.ResourceDef;
				return resourceDef != null;
			}).ToList<ResourceBarItem>();
			// Grouping the changes makes all removals and additions across the bars undo as one
			// step.
			this.doc.BeginUndoChunk();
			foreach (ActivityBar bar in this.activityBars)
			{
				this.doc.RemoveResourceBars(bar);
				this.doc.AddResourceBars(bar, items);
			}
			this.doc.EndUndoChunk();
		}

		private void dataGridUseResources_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// While a cell is being edited, Escape must not close the dialog and the row menu must
			// not act. Both are restored in CellEndEdit.
			base.CancelButton = null;
			this.dataGridUseResources.ContextMenuStrip.Enabled = false;
		}

		private void dataGridUseResources_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			base.CancelButton = this.buttonCancel;
			this.dataGridUseResources.ContextMenuStrip.Enabled = true;
		}

		private void ClickMenuSelectAll(object sender, EventArgs e)
		{
			foreach (object obj in this.dataGridUseResources.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				dataGridViewRow.Selected = true;
			}
		}

		private void dataGridUseResources_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Only parse-time errors get the invalid-entry or out-of-range messages.
			if ((e.Context & DataGridViewDataErrorContexts.Parsing) != 0)
			{
				if (e.Exception is FormatException || e.Exception is ArgumentException)
				{
					MessageBox.Show(Resources.LANG_MSG_ENTERINVALID);
				}
				else if (e.Exception is ArgumentOutOfRangeException)
				{
					MessageBox.Show(Resources.LANG_MSG_OUTOFRANGE);
				}
			}
			if (e.Exception is InputValidationException)
			{
				InputValidationException ex = e.Exception as InputValidationException;
				// The message is formatted with the document.
				MessageBox.Show(ex.GetFormattedMessage(this.doc));
			}
		}

		private void dataGridUseResources_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Shows the definition's ComboBoxLabel instead of the object's default text.
			ResourceDef resourceDef = e.Value as ResourceDef;
			if (resourceDef != null)
			{
				e.Value = resourceDef.ComboBoxLabel;
				e.FormattingApplied = true;
			}
		}

		private void dataGridUseResources_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			// Takes the selected ResourceDef object itself as the cell value instead of parsing
			// the displayed text.
			DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = ((DataGridView)sender).EditingControl as DataGridViewComboBoxEditingControl;
			if (dataGridViewComboBoxEditingControl != null && e.DesiredType.IsAssignableFrom(typeof(ResourceDef)))
			{
				e.Value = dataGridViewComboBoxEditingControl.SelectedItem;
				e.ParsingApplied = true;
			}
		}

		private void dataGridUseResources_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			ComboBox comboBox = e.Control as ComboBox;
			// For an empty cell, clears the combo selection so no item appears chosen.
			if (comboBox != null && ((DataGridView)sender).CurrentCell.Value == null)
			{
				comboBox.SelectedIndex = -1;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AllowUserToAddRows is off, so rows are added only through the context menu. The Load
		/// handler is attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(EditResourceDialog));
			this.popupDataGridUseResources = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuInsertPrev = new System.Windows.Forms.ToolStripMenuItem();
			this.menuInsertNext = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelWarning = new System.Windows.Forms.Label();
			this.dataGridUseResources = new System.Windows.Forms.DataGridView();
			this.numberColumn = new CopyHierarchy.DataView.NumberingColumn();
			this.resourceDefColumn = new CopyHierarchy.Forms.ResourceDefColumn();
			this.protypeColumn = new CopyHierarchy.DataView.ResourceProtypeColumn();
			this.quantityColumn = new CopyHierarchy.DataView.PositiveDoubleColumn();
			this.leadingColumn = new CopyHierarchy.DataView.ResourceDurationColumn();
			this.durationColumn = new CopyHierarchy.DataView.ResourceDurationColumn();
			this.delToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.popupDataGridUseResources.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridUseResources)).BeginInit();
			base.SuspendLayout();
			this.popupDataGridUseResources.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.menuInsertPrev,
				this.menuInsertNext,
				this.menuSeparator1,
				this.menuRemove,
				this.menuSelectAll
			});
			this.popupDataGridUseResources.Name = "popupDataGridUseResources";
			this.popupDataGridUseResources.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			componentResourceManager.ApplyResources(this.popupDataGridUseResources, "popupDataGridUseResources");
			this.menuInsertPrev.Name = "menuInsertPrev";
			componentResourceManager.ApplyResources(this.menuInsertPrev, "menuInsertPrev");
			this.menuInsertPrev.Click += new System.EventHandler(this.ClickMenuInsertPrev);
			this.menuInsertNext.Name = "menuInsertNext";
			componentResourceManager.ApplyResources(this.menuInsertNext, "menuInsertNext");
			this.menuInsertNext.Click += new System.EventHandler(this.ClickMenuInsertNext);
			this.menuSeparator1.Name = "menuSeparator1";
			componentResourceManager.ApplyResources(this.menuSeparator1, "menuSeparator1");
			this.menuRemove.Name = "menuRemove";
			componentResourceManager.ApplyResources(this.menuRemove, "menuRemove");
			this.menuRemove.Click += new System.EventHandler(this.ClickMenuRemove);
			this.menuSelectAll.Name = "menuSelectAll";
			componentResourceManager.ApplyResources(this.menuSelectAll, "menuSelectAll");
			this.menuSelectAll.Click += new System.EventHandler(this.ClickMenuSelectAll);
			componentResourceManager.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ClickButtonOk);
			componentResourceManager.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.labelWarning, "labelWarning");
			this.labelWarning.BackColor = System.Drawing.Color.Yellow;
			this.labelWarning.ForeColor = System.Drawing.Color.Red;
			this.labelWarning.Name = "labelWarning";
			this.dataGridUseResources.AllowUserToAddRows = false;
			componentResourceManager.ApplyResources(this.dataGridUseResources, "dataGridUseResources");
			this.dataGridUseResources.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridUseResources.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.numberColumn,
				this.resourceDefColumn,
				this.protypeColumn,
				this.quantityColumn,
				this.leadingColumn,
				this.durationColumn
			});
			this.dataGridUseResources.ContextMenuStrip = this.popupDataGridUseResources;
			this.dataGridUseResources.Cursor = System.Windows.Forms.Cursors.Default;
			this.dataGridUseResources.Name = "dataGridUseResources";
			this.dataGridUseResources.RowTemplate.Height = 21;
			this.dataGridUseResources.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridUseResources_CellBeginEdit);
			this.dataGridUseResources.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridUseResources_CellEndEdit);
			this.dataGridUseResources.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridUseResources_CellFormatting);
			this.dataGridUseResources.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridUseResources_CellParsing);
			this.dataGridUseResources.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridUseResources_DataError);
			this.dataGridUseResources.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridUseResources_EditingControlShowing);
			this.numberColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			componentResourceManager.ApplyResources(this.numberColumn, "numberColumn");
			this.numberColumn.Name = "numberColumn";
			this.numberColumn.ReadOnly = true;
			this.numberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.numberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.resourceDefColumn.DataPropertyName = "ResourceDef";
			this.resourceDefColumn.DisplayStyleForCurrentCellOnly = true;
			componentResourceManager.ApplyResources(this.resourceDefColumn, "resourceDefColumn");
			this.resourceDefColumn.Name = "resourceDefColumn";
			this.resourceDefColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.resourceDefColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.protypeColumn.DataPropertyName = "Protype";
			this.protypeColumn.DisplayMember = "Key";
			componentResourceManager.ApplyResources(this.protypeColumn, "protypeColumn");
			this.protypeColumn.Name = "protypeColumn";
			this.protypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.protypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.protypeColumn.ValueMember = "Value";
			this.quantityColumn.DataPropertyName = "Quantity";
			componentResourceManager.ApplyResources(this.quantityColumn, "quantityColumn");
			this.quantityColumn.MaxValue = 1.7976931348623157E+308;
			this.quantityColumn.MinValue = 0.0;
			this.quantityColumn.Name = "quantityColumn";
			this.leadingColumn.DataPropertyName = "LeadR";
			componentResourceManager.ApplyResources(this.leadingColumn, "leadingColumn");
			this.leadingColumn.MaxValue = 2147483647;
			this.leadingColumn.MinValue = 0;
			this.leadingColumn.Name = "leadingColumn";
			this.leadingColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.leadingColumn.Unit = Unit.Day;
			this.durationColumn.DataPropertyName = "DuR";
			componentResourceManager.ApplyResources(this.durationColumn, "durationColumn");
			this.durationColumn.MaxValue = 2147483647;
			this.durationColumn.MinValue = 0;
			this.durationColumn.Name = "durationColumn";
			this.durationColumn.Unit = Unit.Day;
			this.delToolStripMenuItem.Name = "delToolStripMenuItem";
			componentResourceManager.ApplyResources(this.delToolStripMenuItem, "delToolStripMenuItem");
			this.delToolStripMenuItem.Click += new System.EventHandler(this.ClickMenuRemove);
			base.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.CancelButton = this.buttonCancel;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.labelWarning);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.dataGridUseResources);
			base.MinimizeBox = false;
			base.Name = "EditResourceDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += new System.EventHandler(this.LoadEditResourceDialog);
			this.popupDataGridUseResources.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridUseResources)).EndInit();
			base.ResumeLayout(false);
		}

		private UranDocument doc;

		private IList<ActivityBar> activityBars;

		/// <summary>
		/// This list is created in Load and bound to the grid. Edits, inserts and removals all act
		/// on it.
		/// </summary>
		private BindingList<ResourceBarItem> dataSource;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ContextMenuStrip popupDataGridUseResources;

		private System.Windows.Forms.Button buttonOk;

		private System.Windows.Forms.Button buttonCancel;

		private System.Windows.Forms.Label labelWarning;

		private System.Windows.Forms.ToolStripMenuItem menuInsertPrev;

		private System.Windows.Forms.ToolStripMenuItem menuInsertNext;

		private System.Windows.Forms.ToolStripSeparator menuSeparator1;

		private System.Windows.Forms.ToolStripMenuItem menuRemove;

		private System.Windows.Forms.ToolStripMenuItem menuSelectAll;

		private System.Windows.Forms.ToolStripMenuItem delToolStripMenuItem;

		private System.Windows.Forms.DataGridView dataGridUseResources;

		private CopyHierarchy.DataView.NumberingColumn numberColumn;

		private CopyHierarchy.Forms.ResourceDefColumn resourceDefColumn;

		private CopyHierarchy.DataView.ResourceProtypeColumn protypeColumn;

		private CopyHierarchy.DataView.PositiveDoubleColumn quantityColumn;

		private CopyHierarchy.DataView.ResourceDurationColumn leadingColumn;

		private CopyHierarchy.DataView.ResourceDurationColumn durationColumn;
	}
}

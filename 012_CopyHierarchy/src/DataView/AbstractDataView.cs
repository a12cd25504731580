using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using CopyHierarchy.Utils;
using Kouteizu.DataType;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
    /// <summary>
    /// A grid of the main window over the bars of the selected tree node: builds the columns,
    /// passes the grid's edits, keys and menus to the view, and copies and pastes cells as text.
    /// A view is made for one tree and one node list; the window disposes it before the next.
    /// </summary>
    internal abstract class AbstractDataView : IDisposable
    {
        protected readonly DataGridView grid;
        protected readonly UranDocument doc;
        protected readonly IDataGridViewContainer container;
        protected readonly TreeId treeId;
        protected readonly ImageList imageList;
        protected readonly bool showDescendent;
        private readonly DisplayPeriod.FilterBar filter;
        private ContextMenuStrip menu;

        /// <summary>Set while the view itself changes cells or widths, so the grid's events pass them by.</summary>
        private bool quiet;

        internal AbstractDataView(UranDocument doc, IDataGridViewContainer container)
        {
            this.doc = doc;
            this.container = container;
            grid = container.GetControl();
            treeId = container.GetTreeId();
            imageList = container.GetImageList();
            showDescendent = container.GetShowDescdentFlag();
            filter = DisplayPeriod.MakeBarFilter(container.GetFocusIndex(), doc);
            grid.CellValueChanged += OnCellValueChanged;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.KeyDown += OnKeyDown;
            grid.ColumnWidthChanged += OnColumnWidthChanged;
            grid.Leave += OnLeave;
        }

        public void Dispose()
        {
            grid.CellValueChanged -= OnCellValueChanged;
            grid.CellBeginEdit -= OnCellBeginEdit;
            grid.KeyDown -= OnKeyDown;
            grid.ColumnWidthChanged -= OnColumnWidthChanged;
            grid.Leave -= OnLeave;
            if (grid.ContextMenuStrip == menu)
            {
                grid.ContextMenuStrip = null;
            }
            menu?.Dispose();
        }

        /// <summary>The node selected in the window's tree; its Tag is the KzTreeNode.</summary>
        protected TreeNode SelectedNode
        {
            get { return container.GetSelectedTreeNode(); }
        }

        /// <summary>Text on the system clipboard can be pasted into cells.</summary>
        public bool EditPasteEnabled
        {
            get
            {
                try
                {
                    return Clipboard.ContainsText();
                }
                catch (ExternalException)
                {
                    return false;
                }
            }
        }

        #region The view's part
        public abstract void UpdateListData(KzTreeNode selectedNode);
        public abstract void ViewList(IList list);
        /// <summary>Writes the edited cell's row to the document as one undo step.</summary>
        protected virtual void UpdateObject(DataGridViewCellEventArgs e, DataGridViewRow row, DataGridViewCell cell)
        {
            doc.BeginUndoChunk();
            UpdateItemOnRow(row, new[] { cell });
            doc.EndUndoChunk();
        }

        protected abstract void UpdateItemOnRow(DataGridViewRow row, IEnumerable<DataGridViewCell> cells);
        protected abstract void OnMenuStripOpening(object sender, CancelEventArgs e);
        public abstract void ResetCellValue(object sender, KeyEventArgs e);
        public abstract void SaveColumnWidth();
        protected abstract void AddNewObject();
        protected abstract void RemoveInvalidRow();
        public abstract void OnEditCut();
        public abstract void OnEditPaste();
        public abstract void OnDeleteRow(object sender, EventArgs e);

        public virtual void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Puts the selected rows on the system clipboard as text, one line a row, the fields
        /// quoted and tab-separated, the names indented by their depth below the selected group;
        /// with no whole row selected, the selected cells' values.
        /// </summary>
        public virtual void OnEditCopy()
        {
            if (grid.SelectedRows.Count == 0)
            {
                OnCopyCells();
                return;
            }
            List<DataGridViewRow> rows = Utilities.GetSelectedRows(grid).ToList();
            if (rows.Count == 0)
            {
                return;
            }
            var condition = new ColumnCondition(grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.Index)
                .Select(c => new ColumnDef(c.DataPropertyName == "DES" ? "S_DES" : c.Name, c.HeaderText, c.Width)).ToArray());
            int top = SelectedNode == null ? 0 : ((KzTreeNode)SelectedNode.Tag).Level + 1;
            var text = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                int? level = grid.Columns.Contains("WbsLevel") ? row.Cells["WbsLevel"].Value as int? : null;
                condition.CreateClipboardRecord(new StringBuilder(), text, Math.Max(0, (level ?? top) - top), row);
                text.Append("\r\n");
            }
            SetClipboard(text.ToString());
        }
        #endregion

        #region Grid events
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!quiet && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                UpdateObject(e, grid.Rows[e.RowIndex], grid[e.ColumnIndex, e.RowIndex]);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !grid.IsCurrentCellInEditMode)
            {
                Quietly(() => ResetCellValue(sender, e));
                e.Handled = true;
            }
        }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!quiet)
            {
                SaveColumnWidth();
            }
        }

        /// <summary>Rows the grid began that never got a bar go when the grid loses the focus.</summary>
        private void OnLeave(object sender, EventArgs e)
        {
            if (!grid.IsCurrentCellInEditMode)
            {
                RemoveInvalidRow();
            }
        }

        protected void Quietly(Action action)
        {
            bool was = quiet;
            quiet = true;
            try
            {
                action();
            }
            finally
            {
                quiet = was;
            }
        }
        #endregion

        #region Columns
        protected DataGridViewColumn TextBoxColumn(string name, string header, bool readOnly = false)
        {
            var column = new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header };
            if (readOnly)
            {
                SetReadOnly(column);
            }
            return column;
        }

        protected DataGridViewColumn NumericColumn(string name, string header, bool readOnly = false)
        {
            DataGridViewColumn column = TextBoxColumn(name, header, readOnly);
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            return column;
        }

        /// <summary>The resources of a bar; they are set with the resource dialog, not typed.</summary>
        protected DataGridViewColumn ResourceColumn(string name, string header)
        {
            return TextBoxColumn(name, header, true);
        }

        /// <summary>A date typed as text, in the document's calendar unit; a finish at midnight shows as the day before.</summary>
        protected DataGridViewColumn DateTimeColumn(string name, string header, bool isEf, bool readOnly)
        {
            var column = new DataGridViewColumn(new CalendarCell(isEf, doc.CalendarUnit, true)) { Name = name, DataPropertyName = name, HeaderText = header };
            if (readOnly)
            {
                SetReadOnly(column);
            }
            return column;
        }

        /// <summary>A duration in minutes, shown and typed in the document's display unit.</summary>
        protected DataGridViewColumn DurationColumn(string name, string header)
        {
            return new CopyHierarchy.DataView.DurationColumn { Name = name, DataPropertyName = name, HeaderText = header, Unit = doc.DurationDisplayUnit };
        }

        /// <summary>A work pattern chosen by name; numbers the bars use without a name show as numbers.</summary>
        protected DataGridViewColumn KZCalendarColumn(string name, string header)
        {
            Dictionary<int, string> names = doc.GetCalendarNames();
            foreach (ActivityBar bar in doc.ActivityBars)
            {
                if (!names.ContainsKey(bar.WorkPattern))
                {
                    names[bar.WorkPattern] = bar.WorkPattern.ToString();
                }
            }
            var column = new DataGridViewComboBoxColumn
            {
                CellTemplate = new CalendarNameCell { Names = names },
                Name = name,
                DataPropertyName = name,
                HeaderText = header,
            };
            column.Items.AddRange(names.OrderBy(p => p.Key).Select(p => (object)p.Value).ToArray());
            return column;
        }

        public static void SetReadOnly(DataGridViewColumn column)
        {
            column.ReadOnly = true;
            column.DefaultCellStyle.BackColor = SystemColors.Control;
        }

        protected void RestoreColumnWidth(int[] widths)
        {
            Quietly(() =>
            {
                for (int i = 0; i < Math.Min(widths.Length, grid.Columns.Count); i++)
                {
                    if (widths[i] > 0)
                    {
                        grid.Columns[i].Width = widths[i];
                    }
                }
            });
        }

        protected void SaveColumnWidth(int[] widths)
        {
            for (int i = 0; i < Math.Min(widths.Length, grid.Columns.Count); i++)
            {
                widths[i] = grid.Columns[i].Width;
            }
        }
        #endregion

        #region Rows and menus
        protected void SetupPopupMenu()
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Opening += OnMenuStripOpening;
            }
            grid.ContextMenuStrip = menu;
        }

        protected bool IsSelectedNewRowOnly()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().All(r => r.IsNewRow);
        }

        /// <summary>Offers the date dialog for a single start or finish cell of a bar.</summary>
        protected void AddDateColumnMenuItem(ContextMenuStrip menuStrip)
        {
            if (grid.SelectedCells.Count == 1 && !grid.SelectedCells[0].OwningRow.IsNewRow
                && (grid.SelectedCells[0].OwningColumn.Name == "ES1" || grid.SelectedCells[0].OwningColumn.Name == "EF1"))
            {
                menuStrip.Items.Add(Resources.LANG_MSG_DATESET, null, OnSelectDate);
            }
        }

        /// <summary>Sets the selected start or finish cell to the day chosen in the date dialog; a finish ends with that day.</summary>
        protected void OnSelectDate(object sender, EventArgs e)
        {
            DataGridViewCell cell = grid.SelectedCells[0];
            using (var dialog = new DateSettingDialog(cell.Value as DateTime?, cell.OwningColumn.Name == "EF1"))
            {
                if (dialog.ShowDialog(grid.FindForm()) == DialogResult.OK)
                {
                    SetCellTexts(new[] { new KeyValuePair<DataGridViewCell, string>(cell, dialog.Date.ToString("yyyy/MM/dd")) });
                }
            }
        }

        /// <summary>The bar filter of the window's display period.</summary>
        protected bool Visible(ActivityBar bar)
        {
            return filter(bar);
        }

        /// <summary>The names (and quantities) of the resources, as the resource column shows them.</summary>
        protected string MakeResources(List<ResourceBar> rbars, IDictionary<UPString, string> names)
        {
            return string.Join(", ", rbars.Select(r => (names.ContainsKey(r.S_RES_CODE) ? names[r.S_RES_CODE] : (string)r.S_RES_CODE) + "(" + r.S_QTY + ")"));
        }

        /// <summary>Drops a row the grid started adding but did not commit.</summary>
        protected static void RemoveBindingSourceInNewRow(BindingSource bindingSource)
        {
            bindingSource.CancelEdit();
        }
        #endregion

        #region Cells as text
        public void OnCopyCells(object sender, EventArgs e)
        {
            OnCopyCells();
        }

        public void OnCopyCells()
        {
            DataObject content = grid.GetClipboardContent();
            if (content != null)
            {
                SetClipboard(content.GetText());
            }
        }

        /// <summary>Copies the cells, then clears those that may be cleared.</summary>
        public void OnCutCells()
        {
            OnCopyCells();
            Quietly(() => ResetCellValue(grid, null));
        }

        /// <summary>Pastes the text of the system clipboard (lines of tab-separated fields) from the top left selected cell on.</summary>
        public void OnPasteCells()
        {
            string text;
            try
            {
                text = Clipboard.GetText();
            }
            catch (ExternalException)
            {
                return;
            }
            if (string.IsNullOrEmpty(text) || grid.SelectedCells.Count == 0)
            {
                return;
            }
            List<DataGridViewCell> selected = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            int top = selected.Min(c => c.RowIndex);
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            int left = selected.Min(c => columns.IndexOf(c.OwningColumn));
            var cells = new List<KeyValuePair<DataGridViewCell, string>>();
            string[] lines = text.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length && top + i < grid.Rows.Count && !grid.Rows[top + i].IsNewRow; i++)
            {
                string[] fields = lines[i].Split('\t');
                for (int j = 0; j < fields.Length && left + j < columns.Count; j++)
                {
                    DataGridViewCell cell = grid[columns[left + j].Index, top + i];
                    if (!cell.ReadOnly)
                    {
                        cells.Add(new KeyValuePair<DataGridViewCell, string>(cell, fields[j]));
                    }
                }
            }
            SetCellTexts(cells);
        }

        /// <summary>Parses the texts into the cells and writes each row's changes to its bar, as one undo chunk.</summary>
        private void SetCellTexts(IEnumerable<KeyValuePair<DataGridViewCell, string>> texts)
        {
            bool failed = false;
            var changed = new List<DataGridViewCell>();
            doc.BeginUndoChunk();
            Quietly(() =>
            {
                foreach (var pair in texts)
                {
                    try
                    {
                        pair.Key.Value = pair.Key.ParseFormattedValue(pair.Value, pair.Key.InheritedStyle, null, null);
                        changed.Add(pair.Key);
                    }
                    catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is InputValidationException || e is InvalidOperationException)
                    {
                        failed = true;
                    }
                }
                foreach (var row in changed.GroupBy(c => c.OwningRow))
                {
                    UpdateItemOnRow(row.Key, row);
                }
            });
            doc.EndUndoChunk();
            grid.Invalidate();
            if (failed)
            {
                MessageBox.Show(Resources.LANG_MSG_PASTEVALUEFAILED);
            }
        }

        private static void SetClipboard(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            try
            {
                Clipboard.SetDataObject(text, true, 20, 300);
            }
            catch (ExternalException error)
            {
                MessageBox.Show(Resources.LANG_MSG_CLIPERR + "(" + error.ErrorCode.ToString("X8") + ")\n" + error.Message);
            }
        }
        #endregion
    }
}

/*
 * Shows the activity bars grouped by calendar month in a read-only grid. Each bar becomes an
 * ActivityLine row, each month is followed by a TotalLine, and the list ends with one
 * AllTotalLine. Rows are numbered from 1. The combo box index is passed as the WBS level, and
 * every change rebuilds the whole list from the fields set in the constructor. Rows that are not
 * activity rows are painted light gray. The shown list can be saved as CSV or copied to the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;
using CopyHierarchy.Utils;
using CopyHierarchy.CsvHelpers;

namespace CopyHierarchy.Forms
{
    public partial class CountListDialog : Form
    {
        /// <summary>
        /// These fields are set once in the constructor and reused on every rebuild, so changing
        /// the level never needs the caller again.
        /// </summary>
        readonly int unit;
        readonly TreeId treeId;
        readonly List<ActivityBar> activityBars;
        readonly string projectName;
    
        public CountListDialog(List<ActivityBar> activityBars, int unit, TreeId treeId, string projectName)
        {
            this.unit = unit;
            this.treeId = treeId;
            this.activityBars = activityBars;
            this.projectName = projectName;
            // InitializeComponent creates dataGridCount, so it must run before the columns are
            // added.
            InitializeComponent();
            InitializeDataGridCount();
            // Setting the index raises SelectedIndexChanged, which fills the grid. It comes last
            // so the fields and columns exist first. Index 5 is the last of the six combo items.
            comboSection.SelectedIndex = 5;
        }

        private void InitializeDataGridCount()
        {
            var column = MakeColumnCondition(treeId);
            column.AddColumns(dataGridCount);
            // Programmatic mode stops a header click from reordering rows, so each total row stays
            // below its month.
            foreach (var column2 in dataGridCount.Columns) ((DataGridViewColumn)column2).SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        private static ColumnCondition MakeColumnCondition(TreeId treeId)
        {
            // For the Evm tree the id column uses the literal title "ID" and the name column uses
            // a different resource than other trees.
            var titleTaskId = (treeId == TreeId.Evm) ? "ID" : Resources.LANG_MSG_TASKID;
            var titleTaskName = (treeId == TreeId.Evm) ? Resources.LANG_MSG_NAME : Resources.LANG_MSG_TASKNAME;
            return new ColumnCondition(new ColumnDef[]
            {
                new ColumnDef("Number", "No.", 100, true),
                new ColumnDef("Date", Resources.LANG_MSG_YM, 100, true),
                new ColumnDef("Remark", "", 100, true),
                new ColumnDef("Group", Resources.LANG_MSG_CUTEGORY, 100, true),
                new ColumnDef("Id", titleTaskId, 100, true),
                new ColumnDef("Name", titleTaskName, 100, true),
                new ColumnDef("Note1", Resources.LANG_MSG_NOTE1, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note2", Resources.LANG_MSG_NOTE2, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note3", Resources.LANG_MSG_NOTE3, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note4", Resources.LANG_MSG_NOTE4, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note5", Resources.LANG_MSG_NOTE5, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note6", Resources.LANG_MSG_NOTE6, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note7", Resources.LANG_MSG_NOTE7, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note8", Resources.LANG_MSG_NOTE8, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note9", Resources.LANG_MSG_NOTE9, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight),
                new ColumnDef("Note10", Resources.LANG_MSG_NOTE10, 100, true, DataGridViewTriState.True, DataGridViewContentAlignment.MiddleRight)
            });
        }

        void SelectedIndexChangedComboSection(object sender, EventArgs e)
        {
            UpdateDataGridCount(comboSection.SelectedIndex);
        }

        private void UpdateDataGridCount(int wbsLevel)
        {
            dataGridCount.SuspendLayout();
            // Without this the grid would add a column for each public property of the bound lines
            // on top of the defined columns.
            dataGridCount.AutoGenerateColumns = false;
            dataGridCount.DataSource = CreateCountListLines(activityBars, unit, treeId, wbsLevel);
            dataGridCount.ResumeLayout();
        }

        private static List<BaseLine> CreateCountListLines(List<ActivityBar> activityBars, int unit, TreeId treeId, int wbsLevel)
        {
            var baseLines = new List<BaseLine>();
            // The argument runs first and fills baseLines through ref with month rows, so the
            // grand total is appended after them.
            baseLines.Add(new AllTotalLine(CreateActivityAndTotalLines(activityBars, unit, treeId, ref baseLines, wbsLevel)));
            SetLineNumber(ref baseLines);
            return baseLines;
        }

        private static Dictionary<DateTime, TotalLine> CreateActivityAndTotalLines(List<ActivityBar> activityBars, int unit, TreeId treeId, ref List<BaseLine> baseLines, int wbsLevel)
        {
            var totalLines = new Dictionary<DateTime, TotalLine>();

            foreach (var activityBar in activityBars)
            {
                // The month comes from the first S_EF entry. A value at exactly 00:00:00 is moved
                // back one day, so an end at midnight on the 1st counts toward the previous month.
                // Milliseconds are not checked.
                var time = activityBar.S_EF[0];

                if (time.Hour == 0 && time.Minute == 0 && time.Second == 0)
                {
                    time = time.Subtract(TimeSpan.FromDays(1));
                }

                // Keying by the last day of the month makes all bars of one year and month share a
                // single TotalLine.
                var lastDayInMonth = new DateTime(time.Year, time.Month, DateTime.DaysInMonth(time.Year, time.Month));
                var activityLine = new ActivityLine(activityBar, wbsLevel, unit, treeId);

                if (!totalLines.ContainsKey(lastDayInMonth))
                {
                    var totalLine = new TotalLine(lastDayInMonth.Year, lastDayInMonth.Month);
                    totalLine.ActivityLines.Add(activityLine);
                    totalLines.Add(lastDayInMonth, totalLine);
                }
                else
                {
                    totalLines[lastDayInMonth].ActivityLines.Add(activityLine);
                }
            }

            // Appends each month's activity lines followed by its total, months in ascending
            // order.
            baseLines.AddRange(SortTotalLines(ref totalLines).ToArray());

            return totalLines;
        }

        private static List<BaseLine> SortTotalLines(ref Dictionary<DateTime, TotalLine> totalLines)
        {
            var lines = new List<BaseLine>();
            var times = new List<DateTime>();

            // Dictionary key order is not sorted, so the keys are copied and sorted before the
            // list is built.
            foreach (var time in totalLines.Keys) times.Add(time);

            times.Sort();

            foreach (var time in times)
            {
                var totalLine = totalLines[time];
                lines.AddRange(totalLine.ActivityLines.ToArray());
                lines.Add(totalLine);
            }

            return lines;
        }

        private static void SetLineNumber(ref List<BaseLine> baseLines)
        {
            // Numbering covers every row, totals included, starting at 1.
            uint lineNumber = 1;
            foreach (var baseLine in baseLines) baseLine.Number = lineNumber++;
        }

        void CellPaintingDataGridCount(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the header row and column index -1 is the row header, so only data
            // cells of total rows are grayed. e.Handled is not set, so default painting still
            // draws the cell.
            if (e.RowIndex != -1 && !(dataGridCount.Rows[e.RowIndex].DataBoundItem is ActivityLine) && e.ColumnIndex != -1)
            {
                e.CellStyle.BackColor = Color.LightGray;
            }
        }

        void ClickButtonOutputCsv(object sender, EventArgs e)
        {
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = Resources.LANG_TITLE_SAVEAS;
            saveFileDialog1.Filter = Resources.LANG_MSG_CSV;
            // The default name joins the by-month label, the project name and today's date as
            // yyyyMMdd.
            saveFileDialog1.FileName = Resources.LANG_MSG_BYMONTH + "_" + projectName + " - " + DateTime.Today.ToString(@"yyyyMMdd");

            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    var writer = new CsvHelpers.IO.CsvWriter();
                    // Casts the DataSource back to the list from CreateCountListLines, so the
                    // export matches the level currently shown.
                    var data = CsvDataSet.FromBaseLines((List<BaseLine>)dataGridCount.DataSource);
                    writer.Write(data, saveFileDialog1.FileName);
                }
                catch (IOException ex)
                {
                    // Only IOException is caught here. Returning skips the success message.
                    MessageBox.Show(this, ex.Message, Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MessageBox.Show(this, Resources.LANG_MSG_COMPWRIT, Resources.LANG_MSG_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnCopy(object sender, System.EventArgs e)
        {
            var dataObject = new DataObject();
            // GetClipboardContent returns null when no cells are selected, and then nothing is
            // copied.
            var clipboardContent = dataGridCount.GetClipboardContent();
            if (clipboardContent != null)
            {
                // Only the Unicode text and plain text formats of the selection are placed on the
                // clipboard.
                dataObject.SetData(DataFormats.UnicodeText, clipboardContent.GetData(DataFormats.UnicodeText));
                dataObject.SetData(DataFormats.Text, clipboardContent.GetData(DataFormats.Text));
                try
                {
                    // Keeps the data after the application exits and tries up to 20 times, 300 ms
                    // apart, while another process holds the clipboard.
                    System.Windows.Forms.Clipboard.SetDataObject(dataObject, true, 20, 300);
                }
                catch (ExternalException error)
                {
                    // The error code is shown as eight hex digits after the message prefix.
                    MessageBox.Show(Resources.LANG_MSG_CLIPERR + "(" + error.ErrorCode.ToString("X8") + ")\n" + error.Message);
                }
            }
        }
    }
}

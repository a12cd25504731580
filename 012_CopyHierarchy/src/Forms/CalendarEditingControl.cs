/*
 * Hosts a DateTimePicker as a DataGridView cell editor. The grid pushes a cell's date in through
 * Value or EditingControlFormattedValue. The picker's own change event marks the edit dirty and
 * tells the grid. The grid reads the result back as text through GetEditingControlFormattedValue.
 * valueChanged is the flag that the grid reads and resets through EditingControlValueChanged.
 */
using System;
using System.Windows.Forms;

namespace CopyHierarchy.Forms
{
    /// <summary>
    /// A date picker that edits a CalendarCell of a grid; an empty cell opens at today.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        /// <summary>The date edited; null leaves the picker at its date.</summary>
        public new DateTime? Value
        {
            get { return base.Value; }
            set
            {
                // A null or zero-tick date is skipped, so the picker keeps its current date
                // instead of showing DateTime.MinValue.
                if (value.HasValue && value.Value.Ticks != 0)
                {
                    base.Value = value.Value;
                }
            }
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }

        public object EditingControlFormattedValue
        {
            // Uses CustomFormat when one is set, and otherwise falls back to year/month/day text.
            get { return base.Value.ToString(CustomFormat ?? "yyyy/MM/dd"); }
            set
            {
                DateTime date;
                // Input that is not a string, or does not parse as a date, is ignored and leaves
                // the date unchanged.
                if (value is string && DateTime.TryParse((string)value, out date))
                {
                    base.Value = date;
                }
            }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Arrow, Home, End and paging keys stay with the picker so they move its date. Any
            // other key goes to the picker only when the grid does not claim it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Setting the flag and notifying the grid before the base event is raised lets the
            // grid treat the cell as edited and commit the new date.
            valueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}

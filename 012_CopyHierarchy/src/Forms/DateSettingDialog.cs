/*
 * Builds a modal calendar dialog in code. The constructor turns the cell's date into the day to
 * show, then lays out the label, the calendar and the OK/Cancel buttons relative to the calendar's
 * size. The caller reads Date after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    /// <summary>Picks a day on a calendar for a start or finish cell.</summary>
    public class DateSettingDialog : Form
    {
        private readonly MonthCalendar calendar = new MonthCalendar { Location = new Point(12, 32), MaxSelectionCount = 1 };

        /// <param name="value">the cell's date; a finish at midnight is the day before</param>
        public DateSettingDialog(DateTime? value, bool isEf)
        {
            // A missing or zero-tick date opens the calendar at today.
            DateTime date = value.HasValue && value.Value.Ticks != 0 ? value.Value : DateTime.Today;
            // Only an existing finish at exactly midnight is shifted: a finish at 00:00 on the
            // 11th shows the 10th.
            if (isEf && date.TimeOfDay.Ticks == 0 && value.HasValue)
            {
                date = date.AddDays(-1);
            }
            calendar.SetDate(date.Date);
            var label = new Label { Text = Resources.LANG_MSG_SELECTDATE, Location = new Point(12, 9), AutoSize = true };
            // Cancel sits flush with the calendar's right edge and OK sits 87 pixels further left,
            // leaving a 12-pixel gap between the two 75-wide buttons.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(calendar.Right - 162, calendar.Bottom + 12), Size = new Size(75, 23) };
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(calendar.Right - 75, calendar.Bottom + 12), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { label, calendar, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Resources.LANG_TITLE_DATESETTING;
            // Leaves a 12-pixel margin to the right of the calendar and below the buttons.
            ClientSize = new Size(calendar.Right + 12, ok.Bottom + 12);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The day chosen.</summary>
        public DateTime Date
        {
            // Returns the first selected day without its time; MaxSelectionCount of 1 keeps the
            // selection to a single day.
            get { return calendar.SelectionStart.Date; }
            set { calendar.SetDate(value); }
        }
    }
}

/*
 * Builds the narrowing dialog's controls in code and turns their values into a
 * GroupMatchingCondition. The constructor stacks, top to bottom, six labelled text fields, a date
 * range with its checkbox, five option checkboxes and the buttons. MainForm calls MakeCondition
 * after the dialog closes with OK; it passes the three matching options to a Matcher and every
 * other field to the condition.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.SearchConditions;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    /// <summary>
    /// The criteria that narrow the group tree: the group's code and name, its activities' code
    /// and name, their resources and a period; empty fields match everything.
    /// </summary>
    public class NarrowingDialog : Form
    {
        /// <summary>
        /// Six fields in label order: group code, group name, activity code, activity name,
        /// resource code and resource name; MakeCondition reads them by the same indexes 0 to 5.
        /// </summary>
        private readonly TextBox[] texts = Enumerable.Range(0, 6).Select(i => new TextBox { Size = new Size(200, 19) }).ToArray();
        /// <summary>
        /// Decides whether the From and To dates take part in the condition.
        /// </summary>
        private readonly CheckBox checkDate = new CheckBox { Text = "期間", AutoSize = true };
        private readonly DateTimePicker pickerFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Size = new Size(110, 19) };
        private readonly DateTimePicker pickerTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Size = new Size(110, 19) };
        private readonly CheckBox checkSelected = new CheckBox { Text = "選択中のグループから", AutoSize = true };
        /// <summary>
        /// Defaults: sub-groups included, upper and lower case distinguished, full and half width
        /// distinguished, partial matching, and the search covering the whole tree.
        /// </summary>
        private readonly CheckBox checkSub = new CheckBox { Text = "下位グループを含む", AutoSize = true, Checked = true };
        private readonly CheckBox checkCase = new CheckBox { Text = "大文字と小文字を区別する", AutoSize = true, Checked = true };
        private readonly CheckBox checkWidth = new CheckBox { Text = "全角と半角を区別する", AutoSize = true, Checked = true };
        private readonly CheckBox checkComplete = new CheckBox { Text = "完全に一致する", AutoSize = true };

        public NarrowingDialog()
        {
            string[] labels = { Resources.LANG_MSG_GROUPID, Resources.LANG_MSG_GROUPNAME, Resources.LANG_MSG_TASKID, Resources.LANG_MSG_TASKNAME, Resources.LANG_MSG_RESCODE, Resources.LANG_MSG_RESNAME };
            // Rows are 26 pixels apart from y = 12, so the fields sit at 12, 38, 64, 90, 116 and
            // 142, and the date row lands at 168.
            int y = 12;
            for (int i = 0; i < texts.Length; i++, y += 26)
            {
                // Labels sit 3 pixels lower than their text boxes so the two line up.
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, y + 3), AutoSize = true });
                texts[i].Location = new Point(120, y);
                Controls.Add(texts[i]);
            }
            checkDate.Location = new Point(12, y + 2);
            pickerFrom.Location = new Point(120, y);
            pickerTo.Location = new Point(236, y);
            // The checkboxes then start at 198 and step by 24: 198, 222, 246, 270 and 294, which
            // leaves y at 318.
            y += 30;
            foreach (CheckBox check in new[] { checkSelected, checkSub, checkCase, checkWidth, checkComplete })
            {
                check.Location = new Point(12, y);
                y += 24;
            }
            // The buttons sit at 318 + 6 = 324, so the client height becomes 324 + 23 + 12 = 359.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, y + 6), Size = new Size(75, 23) };
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(271, y + 6), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { checkDate, pickerFrom, pickerTo, checkSelected, checkSub, checkCase, checkWidth, checkComplete, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "グループの絞り込み";
            ClientSize = new Size(358, ok.Bottom + 12);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The condition the dialog's fields give, on the tree of the window's view.</summary>
        public GroupMatchingCondition MakeCondition(UranDocument doc, TreeId treeId)
        {
            var matcher = new Matcher { CaseSignificant = checkCase.Checked, DistinguishFullAndHalf = checkWidth.Checked, CompleteMatch = checkComplete.Checked };
            // Both dates are passed with their time of day dropped, even when the date box is
            // unchecked; HasDateCriteria carries whether they are used.
            return new GroupMatchingCondition(doc, matcher)
            {
                GroupID = texts[0].Text,
                GroupName = texts[1].Text,
                BarID = texts[2].Text,
                BarName = texts[3].Text,
                ResourceCode = texts[4].Text,
                ResourceName = texts[5].Text,
                HasDateCriteria = checkDate.Checked,
                DateFrom = pickerFrom.Value.Date,
                DateTo = pickerTo.Value.Date,
                SearchFromSelectedGroup = checkSelected.Checked,
                IncludeSubGroup = checkSub.Checked,
                TreeId = treeId,
            };
        }
    }
}

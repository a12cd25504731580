/*
 * A fixed-size window that loads a .kzd schedule and takes an output period, unit, milestone
 * switch and optional progress date, then writes a bar chart to Excel through CExcelBarchart.
 * OpenDocument stores the loaded document in doc and only then enables Create. CreateButton_Click
 * checks the dates, builds a UserCondition in GetUserCondition, widened to whole weeks or months,
 * and hands it with the progress bar to the chart writer. The options dialog edits the shared
 * Settings, whose OutDays, OneDayWidth and BarLayout feed the default end date and every condition
 * built.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.ExcelBarChart.Properties;
using ZalriTra.Uran.Support;

namespace ZalriTra.ExcelBarChart
{
    /// <summary>
    /// 工程表(.kzd)を開き、期間・出力単位を指定してExcelにバーチャートを出力する画面
    /// </summary>
    public class EBView : Form
    {
        /// <summary>
        /// Output units in the same order as UnitCombo's items (Day, Week, Month). GetUserCondition
        /// indexes this array by SelectedIndex, so the two lists must stay in step.
        /// </summary>
        private static readonly UserCondition.OutputUnitValue[] Units =
            { UserCondition.OutputUnitValue.Day, UserCondition.OutputUnitValue.Week, UserCondition.OutputUnitValue.Month };

        private readonly TextBox FileText = new TextBox { Location = new Point(100, 12), Width = 270, ReadOnly = true };
        internal readonly DateTimePicker StartDate = new DateTimePicker { Location = new Point(100, 42), Width = 120, Format = DateTimePickerFormat.Short };
        internal readonly DateTimePicker EndDate = new DateTimePicker { Location = new Point(290, 42), Width = 120, Format = DateTimePickerFormat.Short };
        internal readonly ComboBox UnitCombo = new ComboBox { Location = new Point(100, 72), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox MilestoneCheck = new CheckBox { Location = new Point(240, 72), AutoSize = true, Text = "Milestones", Checked = true };
        /// <summary>
        /// The picker's own check box decides whether a progress date is passed. Unchecked, the
        /// condition gets a default DateTime.
        /// </summary>
        internal readonly DateTimePicker ProgressDate = new DateTimePicker { Location = new Point(100, 102), Width = 140, Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
        private readonly ProgressBar Progress = new ProgressBar { Location = new Point(12, 140), Size = new Size(398, 16) };
        /// <summary>
        /// Starts disabled and is enabled by OpenDocument, so Create is not offered before a
        /// document has loaded.
        /// </summary>
        private readonly Button CreateButton = new Button { Location = new Point(335, 168), Size = new Size(75, 23), Text = "Create", Enabled = false };

        /// <summary>
        /// The loaded document, null until OpenDocument completes.
        /// </summary>
        private KZDocument doc;

        public EBView()
        {
            Text = Resources.LANG_TITLE;
            Icon = Resources.app;
            ClientSize = new Size(422, 203);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            var fileButton = new Button { Location = new Point(376, 10), Size = new Size(34, 23), Text = "..." };
            fileButton.Click += FileButton_Click;
            var optionButton = new Button { Location = new Point(250, 168), Size = new Size(75, 23), Text = "Options..." };
            optionButton.Click += OptionButton_Click;
            var helpButton = new Button { Location = new Point(12, 168), Size = new Size(75, 23), Text = "Help" };
            helpButton.Click += HelpButton_Click;
            CreateButton.Click += CreateButton_Click;
            UnitCombo.Items.AddRange(new object[] { "Day", "Week", "Month" });
            UnitCombo.SelectedIndex = 0;
            StartDate.Value = DateTime.Today;
            // The default period ends OutDays days after today, counting today. For example,
            // OutDays 30 gives today through today + 29.
            EndDate.Value = DateTime.Today.AddDays(Settings.Default.OutDays - 1);

            Controls.AddRange(new Control[] {
                Label("Document", 15), FileText, fileButton,
                Label("Start", 45), StartDate, new Label { Text = "End", Location = new Point(240, 45), AutoSize = true }, EndDate,
                Label("Unit", 75), UnitCombo, MilestoneCheck,
                Label("Progress date", 105), ProgressDate,
                Progress, helpButton, optionButton, CreateButton });
        }

        /// <summary>
        /// Makes an auto-sized label in the left column at x 12 and the given height.
        /// </summary>
        private static Label Label(string text, int y)
        {
            return new Label { Text = text, Location = new Point(12, y), AutoSize = true };
        }

        /// <summary>
        /// ライセンスを確認する
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            QuickChecker.Check(LicenseBits.ExcelBarChart);
        }

        internal void OpenDocument(string path)
        {
            // doc, the path text and the Create button change only after LoadDocument returns. A
            // load that throws therefore leaves the earlier document and state as they were.
            var document = new KZDocument();
            new KZCommand(document).LoadDocument(path);
            doc = document;
            FileText.Text = path;
            CreateButton.Enabled = true;
        }

        private void FileButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "KZ schedule (*.kzd)|*.kzd" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // A load failure is shown as an error message with the exception's text, and the
                // window stays open.
                try
                {
                    OpenDocument(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// オプションを編集し、次回の起動のために保存する
        /// </summary>
        private void OptionButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OptionDialog(Settings.Default))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            // Settings are saved only when the dialog closes with OK, because any other result
            // returns above.
            Settings.Default.Save();
            // The end date is recomputed from the start date with the possibly changed OutDays, so
            // an end date the user picked is replaced.
            EndDate.Value = StartDate.Value.AddDays(Settings.Default.OutDays - 1);
        }

        /// <summary>
        /// プログラムと同じフォルダのヘルプを開く
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The help page is opened through the shell from the program's folder. A
                // Win32Exception from the start is shown as the no-help message.
                Process.Start(Path.Combine(Application.StartupPath, "ErrorBarChart.htm"));
            }
            catch (Win32Exception)
            {
                MessageBox.Show(this, Resources.LANG_MSG_NO_HELP, Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void CreateButton_Click(object sender, EventArgs e)
        {
            // The end-before-start check is made first, then the three-year check. An end exactly
            // three years after the start is already refused, because the test is <=.
            string warning = EndDate.Value.Date < StartDate.Value.Date ? Resources.LANG_MSG_END_AFTER_START
                : StartDate.Value.Date.AddYears(3) <= EndDate.Value.Date ? Resources.LANG_MSG_OVER_3YEARS : null;
            try
            {
                // The chart is written only when neither date check produced a warning.
                if (warning == null)
                    new CExcelBarchart().CreateBarchart(doc, GetUserCondition(), Progress);
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException from the chart writer is shown as a warning as well.
                // Other exception types are not caught here.
                warning = ex.Message;
            }
            if (warning != null)
                MessageBox.Show(this, warning, Resources.LANG_MSG_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 画面の指定から出力条件を作る。週は日曜始まり、月は1日始まりに広げる。
        /// </summary>
        private UserCondition GetUserCondition()
        {
            // The unit comes from Units by the combo index, and the cell width and bar layout come
            // from the saved settings. BarLayout is stored as an int and cast.
            var cond = new UserCondition
            {
                OutputUnit = Units[UnitCombo.SelectedIndex],
                columnWidthPerCell = Settings.Default.OneDayWidth,
                barlayout = (BarLayout)Settings.Default.BarLayout,
                bShowMilestone = MilestoneCheck.Checked,
                dateProgressed = ProgressDate.Checked ? ProgressDate.Value.Date : new DateTime(),
            };
            // Only the dates are used, so any time of day in the pickers is dropped.
            DateTime from = StartDate.Value.Date, to = EndDate.Value.Date;
            if (cond.OutputUnit == UserCondition.OutputUnitValue.Week)
            {
                // For weeks, from moves back to its Sunday (DayOfWeek counts from Sunday = 0) and
                // to moves forward to its Saturday. For example, a Wednesday start moves back 3
                // days and a Wednesday end moves forward 3 days.
                from = from.AddDays(-(int)from.DayOfWeek);
                to = to.AddDays(6 - (int)to.DayOfWeek);
                // weekDaysList gets each week's Sunday, and howManyWeekDays is their count. For
                // example, Sunday to the Saturday 13 days later adds the Sundays at day 0 and day
                // 7, so 2.
                for (DateTime week = from; week < to; week = week.AddDays(7))
                    cond.weekDaysList.Add(week);
                cond.howManyWeekDays = cond.weekDaysList.Count;
            }
            else if (cond.OutputUnit == UserCondition.OutputUnitValue.Month)
            {
                // For months, from moves to the 1st of its month. to becomes the next month's 1st
                // minus one day, which is the last day of its month for any month length or leap
                // year.
                from = new DateTime(from.Year, from.Month, 1);
                to = new DateTime(to.Year, to.Month, 1).AddMonths(1).AddDays(-1);
                // Months are counted inclusively. For example, November to February of the next
                // year gives 1*12 + 2 - 11 + 1 = 4.
                cond.howManyMonths = (to.Year - from.Year) * 12 + to.Month - from.Month + 1;
            }
            cond.dateFrom = from;
            cond.dateTo = to;
            // Days are counted inclusively; for example, Sunday to Saturday gives 6 + 1 = 7. With
            // the Day unit the picked period is used as it stands.
            cond.howManyDays = (to - from).Days + 1;
            return cond;
        }
    }
}

/*
 * A dialog that gathers the chart's first month, its length, the curve kind, the font, and the
 * colour, style and width of the planned and actual lines. The fields start from the settings
 * object and the document's edit start. OK copies the choices into that settings object, then has
 * GanttChartBuilder build the workbook. The form also serves as the builder's IProgress<int>, so
 * each report moves its progress bar. An ApplicationException is shown in a message box, and the
 * form stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Kouteizu.Network;
using ZalriTra.GanttWithSCurve.Controls;
using ZalriTra.GanttWithSCurve.GanttChart;
using ZalriTra.GanttWithSCurve.Properties;
using ZalriTra.TrendCurve.Client;

namespace ZalriTra.GanttWithSCurve {
    /// <summary>
    /// The period, curve kind, font and curve lines of the chart; OK builds the workbook.
    /// </summary>
    internal class GanttForm : Form, IProgress<int> {
        private readonly KZDocument document;
        private readonly Settings settings;
        /// <summary>
        /// Only the year and month are shown, and the day is dropped again when OnCreate reads the
        /// value.
        /// </summary>
        internal readonly DateTimePicker DateFrom = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM", Width = 90 };
        /// <summary>
        /// Accepts 1 to 120 months and starts at 12.
        /// </summary>
        internal readonly NumericUpDown Months = new NumericUpDown { Minimum = 1, Maximum = 120, Value = 12, Width = 60 };
        /// <summary>
        /// The items are TrendType values, so OnCreate casts SelectedItem straight back to
        /// TrendType.
        /// </summary>
        internal readonly ComboBox Trend = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly Button FontButton = new Button { AutoSize = true };
        internal readonly Button PlannedColor = new Button(), ActualColor = new Button();
        internal readonly LineStyleComboBox PlannedStyle = new LineStyleComboBox(), ActualStyle = new LineStyleComboBox();
        internal readonly LineWidthComboBox PlannedWidth = new LineWidthComboBox(), ActualWidth = new LineWidthComboBox();
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Fill };
        /// <summary>
        /// The font picked so far. It reaches the settings only when OK is pressed.
        /// </summary>
        private Font chartFont;

        public GanttForm(KZDocument document, Settings settings) {
            this.document = document;
            this.settings = settings;
            Text = "Gantt chart with S-curve";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var from = document.GetProjectEditFrom();
            // A document with no edit start falls back to today.
            if (from == default(DateTime)) from = DateTime.Today;
            // Moves the date to the first of its month, so day 17 becomes day 1.
            DateFrom.Value = new DateTime(from.Year, from.Month, 1);
            Trend.Items.AddRange(new object[] { TrendType.ByDays, TrendType.ByWorks, TrendType.ByQuantity });
            Trend.SelectedIndex = 0;
            SetFont(settings.Font);
            FontButton.Click += (s, e) => {
                using (var dialog = new FontDialog { Font = chartFont }) {
                    if (dialog.ShowDialog(this) == DialogResult.OK) SetFont(dialog.Font);
                }
            };
            PlannedColor.BackColor = settings.PlannedLineColor;
            ActualColor.BackColor = settings.ActualLineColor;
            // One handler serves both buttons and tells them apart by sender.
            PlannedColor.Click += PickColor;
            ActualColor.Click += PickColor;
            PlannedStyle.LineStyle = settings.PlannedLineStyle;
            ActualStyle.LineStyle = settings.ActualLineStyle;
            PlannedWidth.LineWidth = settings.PlannedLineWidth;
            ActualWidth.LineWidth = settings.ActualLineWidth;
            var ok = new Button { Text = "OK" };
            ok.Click += OnCreate;
            AcceptButton = ok;

            // The controls fill the table row by row, four to a row, so their order below decides
            // the layout.
            var table = new TableLayoutPanel { ColumnCount = 4, AutoSize = true, Padding = new Padding(8) };
            table.Controls.AddRange(new Control[] {
                Label(Resources.LANG_MSG_YEAR + "/" + Resources.LANG_MSG_MONTH), DateFrom, Label("Months"), Months,
                Label("Curve"), Trend, Label("Font"), FontButton,
                Label(Resources.LANG_MSG_SC_EV), PlannedColor, PlannedStyle, PlannedWidth,
                Label(Resources.LANG_MSG_AC_EV), ActualColor, ActualStyle, ActualWidth,
            });
            // After the sixteen controls above, the progress bar fills three columns of a new row
            // and OK takes the fourth.
            table.Controls.Add(progressBar);
            table.SetColumnSpan(progressBar, 3);
            table.Controls.Add(ok);
            Controls.Add(table);
        }

        private static Label Label(string text) {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        private void SetFont(Font font) {
            chartFont = font;
            FontButton.Text = font.Name + ", " + font.SizeInPoints + "pt";
        }

        private void PickColor(object sender, EventArgs e) {
            var button = (Button)sender;
            using (var dialog = new ColorDialog { Color = button.BackColor }) {
                if (dialog.ShowDialog(this) == DialogResult.OK) button.BackColor = dialog.Color;
            }
        }

        /// <summary>
        /// Takes the choices into the settings and builds the workbook, with its progress shown.
        /// </summary>
        internal void OnCreate(object sender, EventArgs e) {
            // The settings get the choices before the build starts, so they keep them even when
            // the builder throws.
            settings.Font = chartFont;
            settings.PlannedLineColor = PlannedColor.BackColor;
            settings.PlannedLineStyle = PlannedStyle.LineStyle;
            settings.PlannedLineWidth = PlannedWidth.LineWidth;
            settings.ActualLineColor = ActualColor.BackColor;
            settings.ActualLineStyle = ActualStyle.LineStyle;
            settings.ActualLineWidth = ActualWidth.LineWidth;
            // The day is set to 1 here as well, so the period always starts on the first of a
            // month.
            var condition = new UserSettings {
                DateFrom = new DateTime(DateFrom.Value.Year, DateFrom.Value.Month, 1),
                Months = (int)Months.Value,
                TrendType = (TrendType)Trend.SelectedItem,
            };
            try {
                var builder = new GanttChartBuilder(condition, this, document, settings);
                // Prepare runs before TotalSteps is read, and the bar is reset before
                // CreateBarChart starts reporting.
                builder.Prepare();
                progressBar.Value = 0;
                progressBar.Maximum = builder.TotalSteps;
                builder.CreateBarChart();
            } catch (ApplicationException ex) {
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        void IProgress<int>.Report(int value) {
            // A report above the maximum, such as 12 of 10, shows a full bar instead of throwing.
            progressBar.Value = Math.Min(value, progressBar.Maximum);
            // CreateBarChart keeps the UI thread busy until it returns, so Update forces the bar
            // to repaint right away.
            progressBar.Update();
        }
    }
}

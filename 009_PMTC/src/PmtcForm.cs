/*
 * Draws planned and actual progress curves for each group on one chart and lets the user move down
 * and up the group tree. UpdateChart is the only method that replaces plotParams and groupItems.
 * It collects bars for a PlotParams and builds a GroupSeries for each group. It then fills the
 * checklist and the chart in the same order, so index i means the same group in lbGroups and
 * groupItems. ShowCurves switches every series to the chosen trend type, and ShowGroup shows or
 * hides a group's two series by its check. CSV export takes the checked groups; image export saves
 * the chart as shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Kouteizu.Network;
using PMTC.Documents;
using PMTC.Util;
using Resources = PMTC.Properties.Resources;

namespace PMTC
{
	/// <summary>
	/// 進行度曲線の画面：グループ毎の予定・実績の進行度曲線、曲線の種類、表示期間の変更、
	/// 選んだグループのサブグループへの切替と戻り、CSVと画像（PNG・JPG）の出力
	/// </summary>
	public class PmtcForm : Form
	{
		private readonly DocumentManager manager;
		private PlotParams plotParams;
		private List<GroupItem> groupItems = new List<GroupItem>();
		private TrendCurve.TrendType trendType = TrendCurve.TrendType.ByDays;

		internal readonly Chart chart = new Chart { Dock = DockStyle.Fill };
		internal readonly CheckedListBox lbGroups = new CheckedListBox { Dock = DockStyle.Left, Width = 180, CheckOnClick = true };
		internal readonly ComboBox cbTrendType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
		internal readonly Button btnSubGroups = new Button { Text = "Sub-groups", AutoSize = true };
		internal readonly Button btnUp = new Button { Text = "Up", AutoSize = true, Enabled = false };

		/// <summary>
		/// 起動時に描画するものが無かった（画面を開かずに終了する）
		/// </summary>
		public bool UserCancel { get; private set; }

		public PmtcForm(DocumentManager manager)
		{
			this.manager = manager;
			Text = "PMTC";
			Size = new Size(900, 600);
			var btnPeriod = new Button { Text = "Period...", AutoSize = true };
			var btnCsv = new Button { Text = "CSV...", AutoSize = true };
			var btnPng = new Button { Text = "PNG...", AutoSize = true };
			var btnJpg = new Button { Text = "JPG...", AutoSize = true };
			btnPeriod.Click += (s, e) => { using (var form = new DisplayPeriodForm(this, plotParams)) form.ShowDialog(this); };
			btnCsv.Click += (s, e) => SaveAs(Resources.LANG_FILTER_CSV, SaveCsv);
			btnPng.Click += (s, e) => SaveAs(Resources.LANG_FILTER_PNG, path => SaveImage(path, ChartImageFormat.Png));
			btnJpg.Click += (s, e) => SaveAs(Resources.LANG_FILTER_JPG, path => SaveImage(path, ChartImageFormat.Jpeg));
			// 一覧で選んだグループのサブグループを描く。Upで一つ上のグループに戻る
			btnSubGroups.Click += (s, e) => { if (lbGroups.SelectedIndex >= 0) UpdateChart(plotParams.MakeCopy(groupItems[lbGroups.SelectedIndex].Node), false); };
			// This runs only while btnUp is enabled, which UpdateChart allows only when
			// SelectedRoot is not RootNode; a failed UpdateChart keeps the old view.
			btnUp.Click += (s, e) => UpdateChart(plotParams.MakeCopy(plotParams.SelectedRoot.Parent), false);
			cbTrendType.Items.AddRange(new object[] { Resources.LANG_TABULATED_DAY, Resources.LANG_TABULATED_MANHOUR, Resources.LANG_TABULATED_GUANTITY });
			// The index is set before the handler below is attached, so building the form does not
			// call ShowCurves here.
			cbTrendType.SelectedIndex = 0;
			// The cast ties the item order to the TrendType values, so reordering the items
			// changes which view each one selects.
			cbTrendType.SelectedIndexChanged += (s, e) => { trendType = (TrendCurve.TrendType)cbTrendType.SelectedIndex; ShowCurves(); };
			// ItemCheck fires before the check state changes, so e.NewValue gives the new state
			// rather than GetItemChecked.
			lbGroups.ItemCheck += (s, e) => ShowGroup(e.Index, e.NewValue == CheckState.Checked);
			var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			tools.Controls.AddRange(new Control[] { cbTrendType, btnPeriod, btnSubGroups, btnUp, btnCsv, btnPng, btnJpg });
			Controls.AddRange(new Control[] { chart, lbGroups, tools });
			chart.ChartAreas.Add(new ChartArea("PMTC"));
			chart.ChartAreas[0].AxisY.Title = Resources.LANG_TITLE_Y_PROGRESS;
			// 現在日の線と凡例
			string today = manager.Today.ToString("yyyy/MM/dd");
			// X values are OADates, so the strip line sits at today's date; xxxx/xx/xx in the
			// resource text becomes today as yyyy/MM/dd.
			chart.ChartAreas[0].AxisX.StripLines.Add(new StripLine { IntervalOffset = manager.Today.ToOADate(), BorderColor = Color.Red, BorderWidth = 2, Text = Resources.LANG_IMGTITLE_TIMENOW.Replace("xxxx/xx/xx", today) });
			chart.Legends.Add(new Legend("PMTC"));
			chart.Legends[0].CustomItems.Add(Color.Red, Resources.LANG_IMGSAMPLE_TIMENOW.Replace("xxxx/xx/xx", today));

			// When there is nothing to draw, UpdateChart sets UserCancel, which lets the caller
			// skip showing the form.
			UpdateChart(manager.MakeInitialPlotParams(), true);
		}

		/// <summary>
		/// 期間内の工程をグループ毎に集めて進行度曲線を作り直す。描画するものが無ければfalse（起動時なら終了）
		/// </summary>
		public bool UpdateChart(PlotParams newParams, bool startUp)
		{
			IList<ActivityBar> plnBars, newBars;
			bool outOfBound = false;
			BarCollector collector = newParams.MakeBarCollector();
			// outOfBound leads only to the information box below; it does not stop the drawing.
			collector.SelectBars(out plnBars, out newBars, ref outOfBound);
			List<GroupItem> items = collector.GetGroupItems(newBars, plnBars);
			// 系列はグループ名で名付けるので、名前の無いグループや同じ名前のグループは描けない
			string[] names = items.Select(item => item.Name).ToArray();
			// The checks run in order: no groups, then any empty name (worded for the top level or
			// for a subgroup), then duplicate names listed by ExtractDuplicate.
			string error = items.Count == 0 ? Resources.LANG_MSG_NO_BARS_TO_DRAW
				: names.Any(string.IsNullOrEmpty) ? (newParams.SelectedRoot == newParams.RootNode ? Resources.LANG_MSG_NOGROUP : Resources.LANG_MSG_NOSUBGROUP)
				: PMTCUtils.Duplicate(names) ? string.Join(", ", PMTCUtils.ExtractDuplicate(names)) + " " + Resources.LANG_MSG_GROUP_DUPLICATED
				: null;
			if (error != null)
			{
				MessageBox.Show(error, Resources.LANG_MSGTITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// At startup this marks the form to be dropped. On later calls nothing has been
				// assigned yet, so the previous chart and state remain.
				UserCancel = startUp;
				return false;
			}
			if (outOfBound)
			{
				MessageBox.Show(Resources.LANG_MSG_OUT_OF_BOUND_DATA_EXIST, Resources.LANG_MSGTITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// X値は週の始まりから表示期間の終わりまで
			newParams.MinDate = PMTCUtils.GetFloorDate(newParams.FromDate, Properties.Settings.Default.StartOfWeek);
			newParams.MaxDate = newParams.ToDate;
			foreach (GroupItem item in items)
			{
				var trendCurve = new TrendCurve(manager);
				// With no planned bars, only the actual curve is built. The planned curve ends at
				// the latest S_EF[1] and the actual curve at the latest S_EF[0].
				if (item.PlannedBars != null)
				{
					trendCurve.BuildPlannedSeries(item.PlannedBars, newParams.MinDate, item.PlannedBars.Max(bar => bar.S_EF[1]), manager.Today);
				}
				trendCurve.BuildActualSeries(item.ActualBars, newParams.MinDate, item.ActualBars.Max(bar => bar.S_EF[0]), manager.Today);
				item.GroupSeries = new GroupSeries(item.Name, trendCurve, newParams.MinDate, newParams.MaxDate);
			}

			// The state is kept only after every check and series build has succeeded.
			plotParams = newParams;
			groupItems = items;
			btnUp.Enabled = newParams.SelectedRoot != newParams.RootNode;
			// Both are refilled in items order, which keeps the list, groupItems and each pair of
			// series in step for ShowGroup and SaveCsv.
			lbGroups.Items.Clear();
			chart.Series.Clear();
			// X軸の目盛：週の始まりの日付
			chart.ChartAreas[0].AxisX.CustomLabels.Clear();
			foreach (DateTime week in PMTCUtils.GetWeekDateList(newParams.MinDate, newParams.MaxDate))
			{
				// Each label covers a zero-width range at the week's OADate and shows it as MM/dd.
				chart.ChartAreas[0].AxisX.CustomLabels.Add(new CustomLabel(week.ToOADate(), week.ToOADate(), week.ToString("MM/dd"), 0, LabelMarkStyle.None));
			}
			foreach (GroupItem item in items)
			{
				lbGroups.Items.Add(item.Name, true);
				chart.Series.Add(item.GroupSeries.ActualSeries);
				chart.Series.Add(item.GroupSeries.PlannedSeries);
			}
			lbGroups.Invalidate();
			// This makes the new series follow the trend type chosen before the redraw.
			ShowCurves();
			return true;
		}

		private void ShowCurves()
		{
			for (int i = 0; i < groupItems.Count; i++)
			{
				switch (trendType)
				{
					// A trendType outside these cases leaves the series as they are, but the check
					// state is still applied.
					case TrendCurve.TrendType.ByDays: groupItems[i].GroupSeries.ViewByDays(); break;
					case TrendCurve.TrendType.ByWorks: groupItems[i].GroupSeries.ViewByWorks(); break;
					case TrendCurve.TrendType.ByQuantity: groupItems[i].GroupSeries.ViewByQuantity(); break;
				}
				ShowGroup(i, lbGroups.GetItemChecked(i));
			}
		}

		private void ShowGroup(int index, bool show)
		{
			// Disabling rather than removing the series keeps them ready for rechecking without a
			// rebuild, and hidden groups are left out of the saved image.
			groupItems[index].GroupSeries.ActualSeries.Enabled = show;
			groupItems[index].GroupSeries.PlannedSeries.Enabled = show;
			chart.Invalidate();
		}

		private void SaveAs(string filter, Action<string> save)
		{
			using (var dialog = new SaveFileDialog { Filter = filter, Title = Resources.LANG_TITLE_SAVEAS })
			{
				// Cancelling the dialog writes nothing and shows no message.
				if (dialog.ShowDialog(this) == DialogResult.OK) save(dialog.FileName);
			}
		}

		/// <summary>
		/// 選択中のグループの進行度曲線（表示中の種類）をCSVに保存する
		/// </summary>
		internal void SaveCsv(string path)
		{
			Save(() =>
			{
				using (var writer = new StreamWriter(path, false, Encoding.UTF8))
				{
					// The indexed Where keeps only groups whose box is checked, which relies on
					// the list and groupItems sharing their order.
					CsvUtil.WriteTrendCurve(writer, groupItems.Where((item, i) => lbGroups.GetItemChecked(i)).ToList(), trendType, plotParams.MinDate, plotParams.MaxDate);
				}
			}, Resources.LANG_MSG_SAVED_CSV);
		}

		/// <summary>
		/// 表示中のグラフを画像（PNG・JPG）に保存する
		/// </summary>
		internal void SaveImage(string path, ChartImageFormat format)
		{
			Save(() => chart.SaveImage(path, format), Resources.LANG_MSG_SAVED_IMAGE);
		}

		/// <summary>
		/// The success box appears only after write returns. Only IO and access errors are caught
		/// and shown with their message; other exceptions reach the caller.
		/// </summary>
		private void Save(Action write, string savedMessage)
		{
			try
			{
				write();
				MessageBox.Show(savedMessage, Resources.LANG_MSGTITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				MessageBox.Show(string.Format(Resources.LANG_MSG_FAILED_SAVE, ex.Message), Resources.LANG_MSGTITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}

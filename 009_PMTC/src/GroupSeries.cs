/*
 * Holds a pair of chart line series for one group, one actual and one planned, and fills them from
 * a TrendCurve. The constructor fixes the date range and creates both series disabled. A ViewBy
 * call then picks which curve kind is copied in, and each fill pads the line out to the stored min
 * and max dates.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using PMTC.Util;

namespace PMTC
{
	public class GroupSeries
	{
		private DateTime minDate;
		private DateTime maxDate;

		/// <summary>
		/// グループ名＋実績用のSeries
		/// </summary>
		public Series ActualSeries { get; private set; }
		/// <summary>
		/// グループ名＋予定用のSeries
		/// </summary>
		public Series PlannedSeries { get; private set; }
		/// <summary>
		/// 進行度曲線データのソース
		/// </summary>
		public TrendCurve TrendCurve { get; private set; }

		public GroupSeries(string groupName, TrendCurve trendCurve, DateTime minDate, DateTime maxDate)
		{
			this.TrendCurve = trendCurve;
			this.minDate = minDate;
			this.maxDate = maxDate;

			this.ActualSeries = MakeSeries(groupName + Properties.Resources.LANG_IMGSAMPLE_LATEST);
			this.PlannedSeries = MakeSeries(groupName + Properties.Resources.LANG_IMGSAMPLE_PLAN);
		}

		/// <summary>
		/// Seriesオブジェクトを新規作成（線グラフスタイル、線の太さ、初期状態は非表示）
		/// ※作成したオブジェクトは後で呼び出し元でコレクションに格納されます。
		/// </summary>
		/// <param name="name">系列の名前</param>
		private static Series MakeSeries(string name)
		{
			return new Series
			{
				Name = name,
				ChartType = SeriesChartType.Line,
				BorderWidth = 2,
				Enabled = false
			};
		}

		/// <summary>
		/// Seriesに作業日数型進行度曲線を登録する。
		/// </summary>
		public void ViewByDays()
		{
			AddToSeries(ActualSeries, TrendCurve.ActualByDays);
			AddToSeries(PlannedSeries, TrendCurve.PlannedByDays);
		}

		/// <summary>
		/// Seriesに作業量型進行度曲線を登録する。
		/// </summary>
		public void ViewByWorks()
		{
			AddToSeries(ActualSeries, TrendCurve.ActualByWorks);
			AddToSeries(PlannedSeries, TrendCurve.PlannedByWorks);
		}

		/// <summary>
		/// Seriesに数量型進行度曲線を登録する。
		/// </summary>
		public void ViewByQuantity()
		{
			AddToSeries(ActualSeries, TrendCurve.ActualByQuantity);
			AddToSeries(PlannedSeries, TrendCurve.PlannedByQuantity);
		}

		private void AddToSeries(Series series, System.Collections.Generic.IEnumerable<PlotValue> plotValues)
        {
			// Clearing first means that switching the curve kind replaces the points instead of
			// appending to them.
			series.Points.Clear();
			if (!plotValues.Any())
			{
				return;
			}
			// A leading zero point at minDate draws the line from the start of the range when the
			// first plot comes later.
			if (minDate < plotValues.First().Date)
			{
				series.Points.AddXY(minDate, 0d);
			}
			foreach (PlotValue plot in plotValues)
			{
				// Value is a fraction of the total, so 0.25 is plotted as 25 percent.
				series.Points.AddXY(plot.Date, plot.Value * 100);
			}
			// Repeating the last value at maxDate keeps the line flat out to the right edge.
			if (plotValues.Last().Date < maxDate)
			{
				series.Points.AddXY(maxDate, plotValues.Last().Value * 100);
			}
		}
	}
}

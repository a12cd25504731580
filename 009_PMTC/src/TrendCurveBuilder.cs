/*
 * Base classes for the progress curve builders. The planned builder lays out weekly dates from
 * baseDate, asks the subclass for each bar's value on each date and for the grand total, then sums
 * the values per date and divides by the total into PlotValues. Durations come from the bars'
 * index-1 start and finish through the shared TrendCurve calendar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static PMTC.Util.PMTCUtils;
using Kouteizu.Network;

namespace PMTC
{
	/// <summary>
	/// 進行度曲線のビルダーの基底クラス
	/// </summary>
	public abstract class AbstractTrendCurveBuilder
	{
		protected readonly TrendCurve trendCurve;

		public AbstractTrendCurveBuilder(TrendCurve trendCurve)
		{
			this.trendCurve = trendCurve;
		}

		/// <summary>
		///  X値（日付）を実測開始日から最終完了日の翌週初めまで7日毎に作成する。
		/// </summary>
		/// <returns>X値のリスト</returns>
		protected static List<DateTime> MakeDays(DateTime baseDate, DateTime lastDate)
		{
			var lastMonday = FirstStartOfWeekAfter(lastDate);

			var days = new List<DateTime>();
			// Dates step by seven days from baseDate, so the series keeps baseDate's weekday and
			// stops once it passes the week start returned for lastDate.
			for (var date = baseDate; date <= lastMonday; date = date.AddDays(7))
			{
				days.Add(date);
			}

			return days;
		}

		public int CalcDuration(ActivityBar bar, int k)
		{
			return trendCurve.CalcDuration(bar.S_ES[k], bar.S_EF[k], bar.WorkPattern);
		}

		/// <summary>
		/// 2つのdouble値が等しいかどうか判定する。
		/// </summary>
		/// <param name="d1"></param>
		/// <param name="d2"></param>
		/// <returns></returns>
		public static bool IsDoubleEqual(double d1, double d2)
		{
			if (Math.Abs(d1 - d2) < 0.0001)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	/// <summary>
	/// 予定進行度の進捗曲線ビルダー
	/// </summary>
	public abstract class AbstractPlannedTrendCurveBuilder : AbstractTrendCurveBuilder
    {
		public AbstractPlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve)
        {
		}

		public List<PlotValue> Build(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate)
		{
			var days = MakeDays(baseDate, lastDate);
			var dayCount = days.Count;
			var totalp = GetTotal(bars);

			// A zero total returns an empty curve, which avoids dividing by zero in PlotValue.
			if (totalp == 0)
			{
				return new List<PlotValue>();
			}

			var plotMatrix = bars.Select(bar => {
				var row = new List<double>();
				// Column 0 is forced to 0 for every bar, so each curve starts at zero at baseDate.
				row.Add(0);
				for (int i = 1; i < dayCount; i++)
				{
					var a = GetValue(bar, days[i]);
					row.Add(a);
				}
				return row;
			}).ToList();

			return Enumerable.Range(0, dayCount).Select(i =>
				new PlotValue(Min(days[i], lastDate),
					plotMatrix.Sum(row => row[i]),
					totalp
				)).ToList();
		}

		public int GetCalcPlnTerm(DateTime fromdate, DateTime todate, ActivityBar bar)
		{
			return trendCurve.CalcDuration(Max(fromdate, bar.S_ES[1]), Min(todate, bar.S_EF[1]), bar.WorkPattern);
		}

		public abstract double GetValue(ActivityBar bar, DateTime day);
		public abstract double GetTotal(List<ActivityBar> bars);
	}
}

/*
 * Planned progress by working time: a bar's value on a day is the calendar minutes it has worked
 * up to then, and the total sums every bar's full planned duration. Both are divided by
 * DurationDisplayUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static PMTC.Util.PMTCUtils;

namespace PMTC
{
	/// <summary>
	/// 作業日数/日型予定進行度の進捗曲線ビルダー
	/// </summary>
	public class DurationBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder
	{
		private readonly double DurationDisplayUnit;

		public DurationBasePlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve)
		{
			DurationDisplayUnit = trendCurve.DurationDisplayUnit;
		}

		public override double GetValue(Kouteizu.Network.ActivityBar bar, DateTime day)
		{
			return GetCalcPlnTerm(bar.S_ES[1], day, bar) / DurationDisplayUnit;
		}

		public override double GetTotal(List<Kouteizu.Network.ActivityBar> bars)
		{
			return bars.Sum(bar => CalcDuration(bar, 1)) / DurationDisplayUnit;
		}
	}
}

/*
 * Planned progress by work amount: each bar's resource sum is spread over its planned working time
 * in the same way as the quantity builder, and the total is the sum of all bars' resource sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using static PMTC.Util.PMTCUtils;

namespace PMTC
{
	/// <summary>
	/// 作業量/日型予定進行度の進捗曲線ビルダー
	/// </summary>
	public class ResourceBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder
	{
		private readonly double ResourceUnit;

		public ResourceBasePlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve)
		{
			ResourceUnit = trendCurve.ResourceUnit;
		}

		public override double GetValue(Kouteizu.Network.ActivityBar bar, DateTime day)
		{
			var res = GetResourceSum(bar);
			if (res == 0)
			{
				return 0;
			}
			var dur = CalcDuration(bar, 1);
			if (dur == 0)
			{
				if (bar.S_EF[1] <= day)
				{
					return res;
				}
				else
				{
					return 0;
				}
			}
			var term = GetCalcPlnTerm(bar.S_ES[1], day, bar);
			return res * term / dur;
		}

		public override double GetTotal(List<Kouteizu.Network.ActivityBar> bars)
		{
			return bars.Sum(bar => GetResourceSum(bar));
		}

		/// <summary>
		/// （作業日数×作業量(/人)）＋作業量(人)の合計を求める
		/// </summary>
		/// <param name="bar">工事工程</param>
		/// <returns></returns>
		private double GetResourceSum(ActivityBar bar)
		{
			// GetLevelResourceSum times the duration, divided by ResourceUnit, plus
			// GetTotalResourceSum. For example, 4800 minutes, level 2, unit 480 and total 5 give
			// 20 + 5 = 25.
			return (CalcDuration(bar, 1) * BarResourceUtil.GetLevelResourceSum(bar)) / ResourceUnit + BarResourceUtil.GetTotalResourceSum(bar);
		}
	}
}

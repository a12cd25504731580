/*
 * Planned progress by quantity: each bar's quantity is spread over its planned working time, and
 * the total sums all quantities, with null counting as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using static PMTC.Util.PMTCUtils;

namespace PMTC
{
	/// <summary>
	/// 数量/日型予定進行度の進捗曲線ビルダー
	/// </summary>
	public class QuantityBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder
	{
		public QuantityBasePlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve)
		{
		}

		public override double GetValue(Kouteizu.Network.ActivityBar bar, DateTime day)
		{
			var qty = bar.S_QTY ?? 0;
			if (qty == 0)
			{
				return 0;
			}
			var dur = CalcDuration(bar, 1);
			// A zero-duration bar jumps to its full quantity once its planned finish is on or
			// before the day, which avoids dividing by zero.
			if (dur == 0)
			{
				if (bar.S_EF[1] <= day)
				{
					return qty;
				}
				else
				{
					return 0;
				}
			}
			var term = GetCalcPlnTerm(bar.S_ES[1], day, bar);
			return qty * term / dur;
		}

		public override double GetTotal(List<Kouteizu.Network.ActivityBar> bars)
		{
			return bars.Sum(bar => bar.S_QTY ?? 0);
		}
	}
}

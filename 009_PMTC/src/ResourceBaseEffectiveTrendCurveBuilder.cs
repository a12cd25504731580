/*
 * Resource-based values: each bar's weight is its level resources spread over its duration in
 * ResourceUnit units, plus its total resources. That weight is then scaled like the quantity
 * builder does it, by percent complete or by elapsed ratio.
 */
using Kouteizu.Network;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMTC {
    class ResourceBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {
        private readonly double ResourceUnit;

        public ResourceBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
            ResourceUnit = trendCurve.ResourceUnit;
        }

        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            var resourceSum = GetResourceSum(bar);
            if (resourceSum == 0) {
                return 0;
            }
            var pc = (double)(bar.S_PC ?? 0) / 100.0;
            if (where == 0) {
                return resourceSum * pc;
            }
            var du = (double)(bar.S_DU ?? 0);
            var calcNewTerm = (double)GetCalcNewTerm(bar.S_ES[0], day, bar);
            // A zero S_DU turns the ratio into 0 before S_EF and 1 from S_EF on.
            var ratio = (du != 0) ? (calcNewTerm / du) : (bar.S_EF[0] <= day ? 1.0 : 0.0);
            if (where < 0) {
                return resourceSum * Math.Min(ratio,  pc);
            }
            return resourceSum * Math.Max(ratio, pc);
        }

        public override double GetTotal(List<ActivityBar> bars) {
            return bars.Sum(bar => GetResourceSum(bar));
        }

        private double GetResourceSum(ActivityBar bar) {
            // For example, a duration of 8, level sum 2 and ResourceUnit 8 gives 2, and with a
            // total sum of 3 the weight is 5.
            return CalcDuration(bar, 0) * bar.GetLevelResourceSum() / ResourceUnit + bar.GetTotalResourceSum();
        }
    }
}

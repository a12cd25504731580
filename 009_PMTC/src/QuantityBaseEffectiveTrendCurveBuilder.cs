/*
 * Quantity-based values: the total is the sum of S_QTY, and each bar contributes its quantity
 * scaled by percent complete, or by elapsed ratio for past and future intervals.
 */
using Kouteizu.Network;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMTC {
    class QuantityBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {

        public QuantityBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
        }

        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            var quantity = bar.S_QTY ?? 0;
            if(quantity == 0) {
                return 0;
            }
            var pc = (double)(bar.S_PC ?? 0) / 100.0;
            if (where == 0) {
                return quantity * pc;
            }
            var du = (double)(bar.S_DU ?? 0);
            var calcNewTerm = (double)GetCalcNewTerm(bar.S_ES[0], day, bar);
            // With a zero S_DU, the ratio becomes a step: 1 once the day reaches S_EF, otherwise
            // 0.
            var ratio = (du != 0) ? (calcNewTerm / du) : (bar.S_EF[0] <= day ? 1.0 : 0.0);
            // For example, with quantity 100, pc 0.4 and ratio 0.7, past gives 40 and future gives
            // 70.
            if (where < 0) {
                return quantity * Math.Min(ratio, pc);
            }
            return quantity * Math.Max(ratio, pc);
        }

        public override double GetTotal(List<ActivityBar> bars) {
            return bars.Sum(bar => bar.S_QTY ?? 0);
        }
    }
}

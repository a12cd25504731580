/*
 * Duration-based values in DurationDisplayUnit units: the total is the sum of CalcDuration over
 * all bars, and each bar's value mixes elapsed duration since S_ES with its duration times percent
 * complete.
 */
using Kouteizu.Network;
using PMTC.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMTC {
    class DurationBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {
        private readonly double DurationDisplayUnit;

        public DurationBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
            DurationDisplayUnit = trendCurve.DurationDisplayUnit;
        }

        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            // Duration from S_ES up to the given day, clipped to the bar's S_ES/S_EF span.
            var arg2 = (double)GetCalcNewTerm(bar.S_ES[0], day, bar) / DurationDisplayUnit;
            var td = (double)CalcDuration(bar, 0) / DurationDisplayUnit;
            var pc = (double)(bar.S_PC ?? 0) / 100.0;
            // Past intervals take the smaller of elapsed and earned duration and future ones the
            // larger; for example, with td 10, pc 0.5 and arg2 3, past gives 3 and future gives 5.
            switch (where) {
                case -1:
                    return Math.Min(arg2, (td * pc));
                case 0:
                default:
                    return td * pc;
                case 1:
                    return Math.Max(arg2, (td * pc));

            }
        }

        public override double GetTotal(List<ActivityBar> bars) {
            return (double)bars.Sum(bar => {
               return CalcDuration(bar, 0);
            }) / DurationDisplayUnit;
        }
    }
}

/*
 * Builds a cumulative effective-value curve over a series of days: each bar gets one value per day
 * from the subclass's GetValue, with a region of -1, 0 or 1 picked by comparing each day interval
 * with today. The per-day sums become PlotValues paired with the GetTotal result. When today falls
 * strictly inside the last interval, plot dates are passed through PMTCUtils.Min with today, and a
 * final point at lastDate carrying the full total is appended.
 */
using Kouteizu.Network;
using PMTC.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMTC {
    public abstract class AbstractEffectiveTrendCurveBuilder : AbstractTrendCurveBuilder {
        protected readonly DateTime today;

        public abstract double GetValue(ActivityBar bar, DateTime day, int where);
        public abstract double GetTotal(List<ActivityBar> bars);

        public AbstractEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve) {
            this.today = today;
        }

        public List<PlotValue> Build(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            var days = MakeDays(baseDate, lastDate);
            var dayCount = days.Count;
            var totalp = GetTotal(bars);
            // A zero total yields no plots at all, so no PlotValue is ever built with a zero
            // total.
            if (totalp == 0) {
                return new List<PlotValue>();
            }
            var rows = bars.Select(bar => {
                var values = new List<double>();
                // Day 0 is always 0 for every bar, so the curve starts from zero.
                values.Add(0.0);
                for (int i = 1; i < dayCount; i++) {
                    var which = WhichRegion(days[i - 1], days[i]);
                    var value = GetValue(bar, days[i], which);
                    values.Add(value);
                }
                return values;
            }).ToList();
            // Needs at least two days, since it reads the second-to-last entry.
            var linkedLastDate = PlotToday(today, days[dayCount - 2], lastDate);
            var plots = Enumerable.Range(0, dayCount)
                .Select(i => new PlotValue(
                    PMTCUtils.Min(days[i], linkedLastDate ? today : lastDate), 
                    rows.Sum(row => row[i]), totalp)).ToList();
            if(linkedLastDate) {
                plots.Add(new PlotValue(lastDate, totalp, totalp));
            }
            return plots;
        }

        private static bool PlotToday(DateTime today, DateTime fromDate, DateTime lastDate) {
            return fromDate < today && today < lastDate;
        }

        /// <summary>
        /// Returns -1 when the whole interval ends before today, 1 when it starts on or after
        /// today, and 0 when fromDate &lt; today &lt;= toDate; for example, with today on the 10th,
        /// the 9th–10th interval gives 0.
        /// </summary>
        private int WhichRegion(DateTime fromDate, DateTime toDate) {
            //   s<=       =toDate  edate   <today Past
            //   s<=  today<  toDate  edate            Current
            //    today <= s  <=toDate then Future     Future
            // otherwise     = Current 
            if (toDate < today) {
                return -1;
            }
            if (today <= fromDate) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Clips the range to the bar's first S_ES/S_EF pair and measures it with the bar's work
        /// pattern.
        /// </summary>
        public int GetCalcNewTerm(DateTime fromdate, DateTime todate, ActivityBar bar) {
            return trendCurve.CalcDuration(
                PMTCUtils.Max(fromdate, bar.S_ES[0]),
                PMTCUtils.Min(todate, bar.S_EF[0]),
                bar.WorkPattern);

        }
    }
}

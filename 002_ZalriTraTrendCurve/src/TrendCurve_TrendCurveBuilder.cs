/*
 * Turns a list of activity bars into monthly cumulative points. Both builder families share one
 * shape: MakeDays gives one date per month from the base date, and GetTotal gives the divisor. For
 * every bar, a row of values is built with a leading zero, and the rows are then summed per month
 * into PlotValue objects. Planned builders read the index-1 schedule; effective builders read the
 * index-0 schedule together with percent complete and today. Each family has a day, a resource and
 * a quantity variant, and each variant supplies only GetValue and GetTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.TrendCurve {

    /// <summary>
    /// Holds the TrendCurve whose units and calendars the subclasses use.
    /// </summary>
    public abstract class AbstractTrendCurveBuilder {
        protected readonly TrendCurve trendCurve;

        public AbstractTrendCurveBuilder(TrendCurve trendCurve) {
            this.trendCurve = trendCurve;
        }

        /// <summary>
        /// Months are counted from baseDate itself. A base date of 15 Jan with a last date of 10
        /// Mar gives 15 Jan, 15 Feb and 15 Mar, since 15 Apr passes the rounded-up limit of 1 Apr.
        /// </summary>
        protected static List<DateTime> MakeDays(DateTime baseDate, DateTime lastDate) {
            return PMTCUtils.MakeDaysByMonths(baseDate, lastDate);
        }

        /// <summary>
        /// 指定の期間のカレンダー日数を返す
        /// </summary>
        public int CalcDuration(ActivityBar bar, int k) {
            // k selects the schedule pair: 0 for the effective builders, 1 for the planned ones.
            // The result is in minutes, as counted by the bar's work pattern calendar.
            return trendCurve.CalcDuration(bar.S_ES[k], bar.S_EF[k], bar.WorkPattern);
        }

        /// <summary>
        /// ダブル比較、近似ならTrue
        /// </summary>
        public static bool IsDoubleEqual(double d1, double d2) {
            // Uses an absolute tolerance of 0.0001, so 1.00005 and 1.0 count as equal whatever
            // their size.
            if (Math.Abs(d1 - d2) < 0.0001) {
                return true;
            }
            return false;
        }
    }

    public abstract class AbstractPlannedTrendCurveBuilder : AbstractTrendCurveBuilder {

        public abstract double GetValue(ActivityBar bar, DateTime day);

        public abstract double GetTotal(List<ActivityBar> bars);

        public AbstractPlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve) {
        }

        /// <summary>
        /// days[0] is baseDate, and every later entry is a cumulative cut-off date applied to all
        /// bars.
        /// </summary>
        public List<PlotValue> Build(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            var days = MakeDays(baseDate, lastDate);
            var count = days.Count;
            var totalp = GetTotal(bars);
            // A zero total returns an empty list, which also keeps PlotValue from dividing by
            // zero.
            if (totalp == 0) { // 計画期間が設定されていない
                return new List<PlotValue>();
            }
            // Rows are computed once per bar and then summed by column. The first column is fixed
            // at 0, so the curve starts at zero on the base date.
            var cache = bars.Select(bar => {
                var row = new List<double> { 0 }; // y = 0 のケースを処理するため、初回を0に
                for (var i = 1; i < count; i++) {
                    var val = GetValue(bar, days[i]);
                    row.Add(val);
                }
                return row;
            }).ToList();
            // Dates past lastDate are clamped to it, so with a last date of 10 Mar a month point
            // of 1 Apr is shown as 10 Mar. Each Value is the column sum divided by the total.
            return Enumerable.Range(0, count).Select(i => new PlotValue(PMTCUtils.Min(days[i], lastDate), cache.Sum(row => row[i]), totalp)).ToList();
        }

        /// <summary>
        /// 指定期間の計画ベースのカレンダー日数
        /// </summary>
        public int GetCalcPlnTerm(DateTime fromdate, DateTime todate, ActivityBar bar) {
            // Clips the span to the bar's index-1 start and finish. A date before the start yields
            // 0, and a date past the finish yields the whole planned duration.
            return trendCurve.CalcDuration(PMTCUtils.Max(fromdate, bar.S_ES[1]), PMTCUtils.Min(todate, bar.S_EF[1]), bar.WorkPattern);
        }
    }

    /// <summary>
    /// 計画期間ベースの計画曲線（トレンドカーブ）
    /// </summary>
    public class DurationBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder {
        readonly double DurationDisplayUnit;

        public DurationBasePlannedTrendCurveBuilder(TrendCurve trendCurve)
            : base(trendCurve) {
            DurationDisplayUnit = trendCurve.DurationDisplayUnit;
        }

        /// <summary>
        /// （日ベース）
        /// バーは指定日時の間に含まれているかどうか
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day) {
            // Returns the elapsed planned minutes up to day, in display units. Summed over all
            // bars and divided by the summed totals, this gives the share of planned duration
            // done.
            return GetCalcPlnTerm(bar.S_ES[1], day, bar) / DurationDisplayUnit;
        }

        /// <summary>
        /// （日ベース）
        /// 指定したバー配列の（トレンドカーブ計算対象とする）期間の合計
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) {
            // The whole int minutes are summed first, then divided once by the unit as a double.
            return bars.Sum(bar => CalcDuration(bar, 1)) / DurationDisplayUnit; // 期間の表示単位で割る
        }
    }

    /// <summary>
    /// 資源ベースの計画曲線（トレンドカーブ）
    /// </summary>
    public class ResourceBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder {
        readonly double ResourceUnit;

        public ResourceBasePlannedTrendCurveBuilder(TrendCurve trendCurve)
            : base(trendCurve) {
                ResourceUnit = trendCurve.ResourceUnit;
        }

        /// <summary>
        /// （資源ベース）
        /// バーが指定日時の間に含まれていたら 日数／工数 を返す
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day) {
            // Bars with no resource add nothing to any column.
            var resource = GetResourceSum(bar);
            if (resource == 0) {
                return 0;
            }
            var duration = CalcDuration(bar, 1);
            if (duration == 0) {
                // A zero-length bar adds its full resource only once its planned finish is on or
                // before day, as a step rather than a slope.
                return (bar.S_EF[1] <= day) ? resource : 0;
            } else {
                var wcalc = GetCalcPlnTerm(bar.S_ES[1], day, bar);
                // Otherwise the resource grows linearly with elapsed planned minutes; for example,
                // resource 30, duration 600 and 200 elapsed give 10.
                return (resource * wcalc / duration);
            }
        }

        /// <summary>
        /// （資源ベース）
        /// 全体の投入量
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) { return bars.Sum(bar => GetResourceSum(bar)); }

        double GetResourceSum(ActivityBar bar) {
            // Level resources are scaled by the bar's duration in minutes over ResourceUnit, and
            // total resources are added unchanged. For example, 480 minutes, level 2 and unit 60
            // give 16, plus any total amounts.
            return (CalcDuration(bar, 1) * bar.GetLevelResourceSum() / ResourceUnit + bar.GetTotalResourceSum());
        }
    }

    /// <summary>
    /// 数量ベースの計画曲線（トレンドカーブ）
    /// </summary>
    public class QuantityBasePlannedTrendCurveBuilder : AbstractPlannedTrendCurveBuilder {
        public QuantityBasePlannedTrendCurveBuilder(TrendCurve trendCurve) : base(trendCurve) {
        }

        /// <summary>
        /// （数量ベース）
        /// バーが指定日時の間に含まれていたら 数量 × 経過期間／期間 を返す
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day) {
            // A missing quantity counts as 0, so such bars add nothing.
            var qty = bar.S_QTY ?? 0;
            if (qty == 0) {
                return 0;
            }
            var duration = CalcDuration(bar, 1);
            if (duration == 0) {
                return (bar.S_EF[1] <= day) ? qty : 0;
            } else {
                var wcalc = GetCalcPlnTerm(bar.S_ES[1], day, bar);
                return (qty * wcalc / duration);
            }
        }

        /// <summary>
        /// （数量ベース）
        /// 全体の数量
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) { return bars.Sum(bar => bar.S_QTY ?? 0); }
    }


    /// <summary>
    /// 出来高曲線作成
    /// </summary>
    public abstract class AbstractEffectiveTrendCurveBuilder : AbstractTrendCurveBuilder {
        /// <summary>
        /// 最新データ日時
        /// </summary>
        protected readonly DateTime today;
        /// <summary>
        /// today splits the month intervals into past, current and future, and it limits how many
        /// points Build returns.
        /// </summary>
        public AbstractEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today) : base(trendCurve) {
            this.today = today;
        }

        public abstract double GetValue(ActivityBar bar, DateTime day, int where);

        public abstract double GetTotal(List<ActivityBar> bars);

        public List<PlotValue> Build(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            var days = MakeDays(baseDate, lastDate);
            var count = days.Count;
            var totalp = GetTotal(bars);
            if (totalp == 0) { // 計画期間が設定されていない
                return new List<PlotValue>();
            }
            var cache = bars.Select(bar => {
                var row = new List<double> { 0 }; // y = 0 のケースを処理するため、初回を0に
                for (var i = 1; i < count; i++) {
                    // The region is judged on the interval ending at days[i], so each column uses
                    // the rule for its own month.
                    var where = WhichRegion(days[i - 1], days[i]);
                    var val = GetValue(bar, days[i], where);
                    row.Add(val);
                }
                return row;
            }).ToList();
            // Every column is computed, but only the points for months up to the earlier of today
            // and lastDate are returned. With base 1 Jan, today 20 Feb and last 30 Jun, the
            // rounded limit is 1 Mar, which gives 1 Jan, 1 Feb and 1 Mar.
            var count2 = MakeDays(baseDate, PMTCUtils.Min(today, lastDate)).Count;
            return Enumerable.Range(0, count2).Select(i => new PlotValue(PMTCUtils.Min(days[i], lastDate), cache.Sum(row => row[i]), totalp)).ToList();
        }

        /// <summary>
        /// 「実績」範囲内かどうか。fromより前か後もしくはまたがるか
        /// </summary>
        int WhichRegion(DateTime fromDate, DateTime toDate) {
            // Returns -1 when the interval ends before today, 1 when it starts on or after today,
            // and 0 when today falls inside it.
            if (toDate < today) {
                return -1;
            } else if (today <= fromDate) {
                return 1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// 指定期間の「実績ベース」のカレンダー日数
        /// </summary>
        public int GetCalcNewTerm(DateTime fromdate, DateTime todate, ActivityBar bar) {
            // Same clipping as the planned version, but against the index-0 start and finish.
            return trendCurve.CalcDuration(PMTCUtils.Max(fromdate, bar.S_ES[0]), PMTCUtils.Min(todate, bar.S_EF[0]), bar.WorkPattern);
        }
    }

    /// <summary>
    /// 計画期間ベースの出来高曲線（トレンドカーブ）
    /// </summary>
    internal class DurationBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {
        readonly double DurationDisplayUnit;

        public DurationBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
            DurationDisplayUnit = trendCurve.DurationDisplayUnit;
        }

        /// <summary>
        /// （日ベース）
        /// バーは指定日時の間に含まれているかどうか
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            // Elapsed and total actual duration are both in display units. Progress is percent
            // complete as a fraction, or 0 when missing.
            var wcalc = GetCalcNewTerm(bar.S_ES[0], day, bar) / DurationDisplayUnit;
            var duration = CalcDuration(bar, 0) / DurationDisplayUnit;
            var progress = (bar.S_PC ?? 0) / 100.0;

            // For a past interval, elapsed time is capped by reported progress; for the current
            // one, progress alone is used; for a future one, the larger of the two. With duration
            // 10, progress 40% and elapsed 6, these give 4, 4 and 6.
            switch (where) {
                case -1:
                    return Math.Min(wcalc, duration * progress);
                default:
                    return duration * progress;
                case 1:
                    return Math.Max(wcalc, duration * progress);
            }
        }

        /// <summary>
        /// （日ベース）
        /// 指定した配置図範囲における総日数
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) {
            return bars.Sum(bar => CalcDuration(bar, 0)) / DurationDisplayUnit; // 期間の表示単位で割る
        }
    }

    /// <summary>
    /// 資源ベースの出来高曲線（トレンドカーブ）
    /// </summary>
    internal class ResourceBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {
        readonly double ResourceUnit;

        public ResourceBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
            ResourceUnit = trendCurve.ResourceUnit;
        }

        /// <summary>
        /// （資源ベース）
        /// バーが指定日時の間に含まれていたら 日数／工数 を返す
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            var resource = GetResourceSum(bar);
            if (resource == 0) {
                return 0;
            }
            var progress = (bar.S_PC ?? 0) / 100.0;
            if (where == 0) {
                return resource * progress;
            }
            double duration = bar.S_DU ?? 0;
            var wcalc = GetCalcNewTerm(bar.S_ES[0], day, bar);
            // Elapsed calendar minutes are divided by S_DU. When S_DU is 0, the bar counts as 1 if
            // its index-0 finish is on or before day, and 0 otherwise.
            var newper = duration != 0 ? wcalc / duration : ((bar.S_EF[0] <= day) ? 1 : 0);
            if (where < 0) {
                // Applies the same past and future rules as the day-based builder, as a fraction
                // of the resource.
                return resource * Math.Min(newper, progress);
            } else {
                return resource * Math.Max(newper, progress);
            }
        }

        /// <summary>
        /// （資源ベース）
        /// 全体の投入量
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) { return bars.Sum(bar => GetResourceSum(bar)); }

        double GetResourceSum(ActivityBar bar) {
            // Uses the same formula as the planned resource builder, but with the index-0
            // duration, so planned and effective totals can differ.
            return (CalcDuration(bar, 0) * bar.GetLevelResourceSum() / ResourceUnit + bar.GetTotalResourceSum());
        }
    }

    /// <summary>
    /// 数量ベースの出来高曲線（トレンドカーブ）
    /// </summary>
    internal class QuantityBaseEffectiveTrendCurveBuilder : AbstractEffectiveTrendCurveBuilder {
        public QuantityBaseEffectiveTrendCurveBuilder(TrendCurve trendCurve, DateTime today)
            : base(trendCurve, today) {
        }

        /// <summary>
        /// （数量ベース）
        /// バーが指定日時の間に含まれていたら 数量 × 進捗 を返す
        /// </summary>
        public override double GetValue(ActivityBar bar, DateTime day, int where) {
            var qty = bar.S_QTY ?? 0;
            if (qty == 0) {
                return 0;
            }
            var progress = (bar.S_PC ?? 0) / 100.0;
            if (where == 0) {
                return qty * progress;
            }

            double duration = bar.S_DU ?? 0;
            var wcalc = GetCalcNewTerm(bar.S_ES[0], day, bar);
            // Same as in the resource builder, with the quantity in place of the resource amount.
            var newper = duration != 0 ? wcalc / duration : ((bar.S_EF[0] <= day) ? 1 : 0);
            if (where < 0) {
                return qty * Math.Min(newper, progress);
            } else {
                return qty * Math.Max(newper, progress);
            }
        }

        /// <summary>
        /// （数量ベース）
        /// 全体の数量
        /// </summary>
        public override double GetTotal(List<ActivityBar> bars) { return bars.Sum(bar => bar.S_QTY ?? 0); }
    }

    internal static class BarResourceUtil {
        public static double GetLevelResourceSum(this ActivityBar bar) {
            // Sums S_QTY over the bar's resource bars flagged as level resources; an empty set
            // gives 0.
            return bar.ResourceBars.Where(rbar => rbar.IsLevelResource).Sum(rbar => rbar.S_QTY);
        }

        public static double GetTotalResourceSum(this ActivityBar bar) {
            // Does the same for resource bars flagged as total resources.
            return bar.ResourceBars.Where(rbar => rbar.IsTotalResource).Sum(rbar => rbar.S_QTY);
        }
    }
}

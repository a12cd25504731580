/*
 * Holds six trend series, planned and actual, each computed by days, by work and by quantity and
 * keyed by TrendType. The constructor copies the units and calendars from a DocumentManager and
 * seeds every series empty. BuildPlannedSeries and BuildActualSeries then replace the three series
 * on their side, running one builder class for each. Each builder receives this instance and reads
 * DurationDisplayUnit, ResourceUnit and CalcDuration from it, so all six curves share one calendar
 * set and one pair of units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.TrendCurve {

    /// <summary>
    /// バナナカーブ
    /// </summary>
    public class TrendCurve {
        /// <summary>
        /// 期間の表示単位
        /// </summary>
        public readonly int DurationDisplayUnit;
        /// <summary>
        /// 資源単位時間
        /// </summary>
        public readonly int ResourceUnit;
        /// <summary>
        /// カレンダー
        /// </summary>
        private readonly KZCalendar.CSingleCalendar calendars;

        /// <summary>
        /// 日数で計算，出来高
        /// </summary>
        public IEnumerable<PlotValue> ActualByDays {
            // Reads the dictionary on every access, so this returns the list from the latest
            // BuildActualSeries, or the empty sequence set in the constructor if none has run yet.
            get { return Actual[TrendType.ByDays]; }
        }

        /// <summary>
        /// 工数で計算，出来高
        /// </summary>
        public IEnumerable<PlotValue> ActualByWorks {
            get { return Actual[TrendType.ByWorks]; }
        }

        /// <summary>
        /// 数量で計算，出来高
        /// </summary>
        public IEnumerable<PlotValue> ActualByQuantity {
            get { return Actual[TrendType.ByQuantity]; }
        }

        /// <summary>
        /// 日数で計算，計画
        /// </summary>
        public IEnumerable<PlotValue> PlannedByDays {
            get { return Planned[TrendCurve.TrendType.ByDays]; }
        }

        /// <summary>
        /// 工数で計算，計画
        /// </summary>
        public IEnumerable<PlotValue> PlannedByWorks {
            get { return Planned[TrendType.ByWorks]; }
        }

        /// <summary>
        /// 数量で計算，計画
        /// </summary>
        public IEnumerable<PlotValue> PlannedByQuantity {
            get { return Planned[TrendType.ByQuantity]; }
        }

        /// <summary>
        /// グラフ種
        /// </summary>
        public enum TrendType {
            /// <summary>
            /// 日数
            /// </summary>
            ByDays,
            /// <summary>
            /// 工数
            /// </summary>
            ByWorks,
            /// <summary>
            /// 数量
            /// </summary>
            ByQuantity
        }

        /// <summary>
        /// 計画系列（日数ベース、資源ベース、数量ベース）<br/>
        /// キー：グラフ種，値：プロットデータの配列
        /// </summary>
        public IDictionary<TrendType, IEnumerable<PlotValue>> Planned {
            // Only the constructor assigns the dictionary itself. The Build methods replace its
            // values, and because the IDictionary is public, outside code can change entries too.
            private set;
            get;
        }

        /// <summary>
        /// 実績系列（日数ベース、資源ベース、数量ベース）<br/>
        /// キー：グラフ種，値：プロットデータの配列
        /// </summary>
        public IDictionary<TrendType, IEnumerable<PlotValue>> Actual {
            private set;
            get;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrendCurve(DocumentManager manager) {
            Planned = new Dictionary<TrendType, IEnumerable<PlotValue>>();
            Actual = new Dictionary<TrendType, IEnumerable<PlotValue>>();

            // Every key gets an empty sequence up front, so the six properties above never hit a
            // missing key before a Build call.
            Actual[TrendType.ByDays] = Enumerable.Empty<PlotValue>();
            Actual[TrendType.ByWorks] = Enumerable.Empty<PlotValue>();
            Actual[TrendType.ByQuantity] = Enumerable.Empty<PlotValue>();
            Planned[TrendType.ByDays] = Enumerable.Empty<PlotValue>();
            Planned[TrendType.ByWorks] = Enumerable.Empty<PlotValue>();
            Planned[TrendType.ByQuantity] = Enumerable.Empty<PlotValue>();

            // These values stay fixed for the life of the curve, and builders created later read
            // them through the instance they are given.
            DurationDisplayUnit = manager.DurationDisplayUnit;
            ResourceUnit = manager.ResourceUnit;
            calendars = manager.Calendars;
        }

        /// <summary>
        /// 計画系列を作成する <br/>
        /// 日数ベース、資源ベース、数量ベース
        /// </summary>
        /// <param name="bars">対象バーの配列</param>
        /// <param name="baseDate">基準日 (EP)</param>
        /// <param name="lastDate">最終日</param>
        /// <param name="today">今日</param>
        public void BuildPlannedSeries(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today) {
            // Each call creates a fresh builder. All three results are computed before any stored
            // series is replaced.
            var plan1 = CalcPlnPlot1Group(bars, baseDate, lastDate);
            var plan2 = CalcPlnPlot1Group2(bars, baseDate, lastDate);
            var plan3 = CalcPlnPlot1Group3(bars, baseDate, lastDate);
            Planned[TrendType.ByDays] = plan1;
            Planned[TrendType.ByWorks] = plan2;
            Planned[TrendType.ByQuantity] = plan3;
        }

        /// <summary>
        /// 実績系列を作成する <br/>
        /// 日数ベース、資源ベース、数量ベース
        /// </summary>
        /// <param name="bars">対象バーの配列</param>
        /// <param name="baseDate">起点日 (今日より後の期間を作るための計算に使用するため)</param>
        public void BuildActualSeries(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today) {
            // Follows the same pattern as the planned side, but each effective builder also gets
            // today. Today decides how many month points are returned and which progress rule
            // applies to each interval.
            var plan1 = CalcNewPlot1Group(bars, baseDate, lastDate, today);
            var plan2 = CalcNewPlot1Group2(bars, baseDate, lastDate, today);
            var plan3 = CalcNewPlot1Group3(bars, baseDate, lastDate, today);
            Actual[TrendType.ByDays] = plan1;
            Actual[TrendType.ByWorks] = plan2;
            Actual[TrendType.ByQuantity] = plan3;
        }

        /// <summary>
        /// 計画曲線を作成する
        /// </summary>
        /// <param name="bars">対象バーの配列</param>
        /// <param name="baseDate">基準日 (EP)</param>
        /// <param name="lastDate">最終日</param>
        public List<PlotValue> CalcPlnPlot1Group(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            // The builder keeps a reference back to this TrendCurve and uses it for calendar
            // durations and DurationDisplayUnit.
            return new DurationBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
        }

        /// <summary>
        /// 計画曲線を作成する
        /// </summary>
        /// <param name="bars">対象バーの配列</param>
        /// <param name="baseDate">基準日 (EP)</param>
        /// <param name="lastDate">最終日</param>
        public List<PlotValue> CalcPlnPlot1Group2(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            return new ResourceBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
        }

        /// <summary>
        /// 計画曲線を作成する
        /// </summary>
        /// <param name="bars">対象バーの配列</param>
        /// <param name="baseDate">基準日 (EP)</param>
        /// <param name="lastDate">最終日</param>
        public List<PlotValue> CalcPlnPlot1Group3(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate) {
            return new QuantityBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
        }

        /// <summary>
        /// 出来高曲線を作成する
        /// </summary>
        public List<PlotValue> CalcNewPlot1Group(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today) {
            // Points are returned only for the months that MakeDays gives up to the earlier of
            // today and lastDate.
            return new DurationBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
        }

        /// <summary>
        /// 出来高曲線を作成する
        /// </summary>
        public List<PlotValue> CalcNewPlot1Group2(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today) {
            return new ResourceBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
        }

        /// <summary>
        /// 出来高曲線を作成する
        /// </summary>
        public List<PlotValue> CalcNewPlot1Group3(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today) {
            return new QuantityBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
        }


        /// <summary>
        /// 指定期間のカレンダー上の時間（分）を返す
        /// </summary>
        public int CalcDuration(DateTime from, DateTime to, int? wpn) {
            // An empty or reversed span counts as zero minutes, before any calendar lookup.
            if (from >= to) {
                return 0;
            }
            // Ticks are converted with integer division, so 90 seconds gives 1 minute; 09:00 to
            // 17:00 on one day gives 480.
            var wallClockMinutes = (int)((to.Ticks - from.Ticks) / TimeSpan.TicksPerMinute);
            // A null work pattern falls back to calendar number 0. When no calendar exists for
            // that number, the plain wall-clock minutes are returned.
            var cal = calendars.GetOneCalendar(wpn ?? 0);
            if (cal == null) {
                return wallClockMinutes;
            }

            // Otherwise the calendar's TimeMinusTime result for the two tick values is cut to
            // whole minutes the same way.
            return (int)(cal.TimeMinusTime(to.Ticks, from.Ticks) / TimeSpan.TicksPerMinute);
        }
    }
}

/*
 * Builds and holds six progress curves for one set of bars: actual and planned, each by working
 * days, by work amount and by quantity. The units and the calendar set come from the
 * DocumentManager at construction. BuildPlannedSeries and BuildActualSeries each replace three
 * dictionary entries by running the matching builder, and the ByX properties read those entries.
 * Builders call back into CalcDuration, which turns a date span into working minutes through the
 * bar's calendar pattern. PlotValue carries each point as a fraction of the curve's total,
 * together with its raw sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static PMTC.Util.PMTCUtils;
using Kouteizu.Network;
using KZCalendar;
using PMTC.Documents;

namespace PMTC
{
	public class TrendCurve
	{
		private DocumentManager manager;

		public readonly int DurationDisplayUnit;
		public readonly int ResourceUnit;
		/// <summary>
		/// Calendarマネージャの機能を提供
		/// </summary>
		private readonly KZCalendar.CSingleCalendar calendars;

		/// <summary>
		/// 作業日数/日型実績進行度
		/// </summary>
		public IEnumerable<PlotValue> ActualByDays { get { return Actual[TrendType.ByDays]; } }
		/// <summary>
		/// 作業量/日型実績進行度
		/// </summary>
		public IEnumerable<PlotValue> ActualByWorks { get { return Actual[TrendType.ByWorks]; } }
		/// <summary>
		/// 数量/日型実績進行度
		/// </summary>
		public IEnumerable<PlotValue> ActualByQuantity { get { return Actual[TrendType.ByQuantity]; } }

		/// <summary>
		/// 作業日数/日型予定進行度
		/// </summary>
		public IEnumerable<PlotValue> PlannedByDays { get { return Planned[TrendType.ByDays]; } }
		/// <summary>
		/// 作業量/日型予定進行度
		/// </summary>
		public IEnumerable<PlotValue> PlannedByWorks { get { return Planned[TrendType.ByWorks]; } }
		/// <summary>
		/// 数量/日型予定進行度
		/// </summary>
		public IEnumerable<PlotValue> PlannedByQuantity { get { return Planned[TrendType.ByQuantity]; } }

		/// <summary>
		/// 予定進行度
		/// </summary>
		public IDictionary<TrendType, IEnumerable<PlotValue>> Planned { get; private set; }
		/// <summary>
		/// 進行度曲線データ
		/// </summary>
		public IDictionary<TrendType, IEnumerable<PlotValue>> Actual { get; private set; }

		public TrendCurve(DocumentManager manager)
		{
			// Every key is seeded with an empty sequence, so the ByX getters return nothing before
			// a Build call rather than failing on a missing key.
			Planned = new Dictionary<TrendType, IEnumerable<PlotValue>>();
			Actual = new Dictionary<TrendType, IEnumerable<PlotValue>>();
			Actual[TrendType.ByDays] = Enumerable.Empty<PlotValue>();
			Actual[TrendType.ByWorks] = Enumerable.Empty<PlotValue>();
			Actual[TrendType.ByQuantity] = Enumerable.Empty<PlotValue>();
			Planned[TrendType.ByDays] = Enumerable.Empty<PlotValue>();
			Planned[TrendType.ByWorks] = Enumerable.Empty<PlotValue>();
			Planned[TrendType.ByQuantity] = Enumerable.Empty<PlotValue>();

			this.manager = manager;
			// The units are copied once as ints; builders read them from this instance, so later
			// changes on the manager do not reach existing curves.
			this.DurationDisplayUnit = manager.DurationDisplayUnit;
			this.ResourceUnit = manager.ResUnit;
			this.calendars = manager.GetCalendars();
		}

		public void BuildPlannedSeries(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today)
		{
			// The three planned curves use the Duration, Resource and Quantity planned builders
			// over the same weekly dates from baseDate to lastDate.
			Planned[TrendType.ByDays] = CalcPlnPlot1Group(bars, baseDate, lastDate);
			Planned[TrendType.ByWorks] = CalcPlnPlot1Group2(bars, baseDate, lastDate);
			Planned[TrendType.ByQuantity] = CalcPlnPlot1Group3(bars, baseDate, lastDate);
		}

		public void BuildActualSeries(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today)
		{
			// The actual curves come from builders that also receive today.
			Actual[TrendType.ByDays] = CalcNewPlot1Group(bars, baseDate, lastDate, today);
			Actual[TrendType.ByWorks] = CalcNewPlot1Group2(bars, baseDate, lastDate, today);
			Actual[TrendType.ByQuantity] = CalcNewPlot1Group3(bars, baseDate, lastDate, today);
		}

		public List<PlotValue> CalcPlnPlot1Group(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate)
		{
			return new DurationBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
		}

		public List<PlotValue> CalcPlnPlot1Group2(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate)
		{
			return new ResourceBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
		}

		public List<PlotValue> CalcPlnPlot1Group3(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate)
		{
			return new QuantityBasePlannedTrendCurveBuilder(this).Build(bars, baseDate, lastDate);
		}

		public List<PlotValue> CalcNewPlot1Group(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today)
		{
			return new DurationBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
		}

		public List<PlotValue> CalcNewPlot1Group2(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today)
		{
			return new ResourceBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
		}

		public List<PlotValue> CalcNewPlot1Group3(List<ActivityBar> bars, DateTime baseDate, DateTime lastDate, DateTime today)
		{
			return new QuantityBaseEffectiveTrendCurveBuilder(this, today).Build(bars, baseDate, lastDate);
		}

		/// <summary>(作業カレンダ対応)
		/// 作業カレンダを参照して作業時間を求める
		/// </summary>
		/// <param name="from">開始日</param>
		/// <param name="to">終了日</param>
		/// <param name="wpn">カレンダパターン</param>
		/// <returns>作業時間（分単位計測）</returns>
		public int CalcDuration(DateTime from, DateTime to, int? wpn)
		{
			// An empty or reversed span yields 0 instead of a negative count.
			if (from >= to) return 0;

			// A null pattern selects calendar 0. If no calendar is found, plain elapsed minutes
			// are returned, so 09:00 to 17:30 gives 510.
			KZCalendar.COneCalendar contentCalendar = calendars.GetOneCalendar(wpn ?? 0);
			if (contentCalendar == null)
			{
				return (int)((to.Ticks - from.Ticks) / TimeSpan.TicksPerMinute);
			};
			// Otherwise TimeMinusTime measures the span under that calendar; dividing by
			// TicksPerMinute and casting to int drops any partial minute.
			return (int)(contentCalendar.TimeMinusTime(to.Ticks, from.Ticks) / TimeSpan.TicksPerMinute);

		}

		/// <summary>
		/// 進行度曲線の種類
		/// </summary>
		public enum TrendType
		{
			/// <summary>
			/// 作業日数/日型進行度曲線
			/// </summary>
			ByDays,
			/// <summary>
			/// 作業量/日型進行度曲線
			/// </summary>
			ByWorks,
			/// <summary>
			/// 数量/日型進行度曲線
			/// </summary>
			ByQuantity
		}
	}

	/// <summary>
	/// 進行度曲線の値
	/// </summary>
	public class PlotValue
	{
		/// <summary>
		/// X値：日付
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Y値：百分率
		/// </summary>
		public double Value { get; set; }

		/// <summary>
		/// Y値：生の値
		/// </summary>
		public double RawValue { get; set; }

		/// <summary>
		/// Value is the share of the total, so raw 30 over a total of 120 gives 0.25, which
		/// GroupSeries scales to percent. The planned Build never passes a zero total, because it
		/// returns early in that case.
		/// </summary>
		public PlotValue(DateTime date, double rawValue, double total)
		{
			Date = date;
			Value = (rawValue / total);
			// 計算のため一時的に生の値を保持しておく
			RawValue = rawValue;
		}

		public override string ToString()
		{
			return string.Format("PlotValue({0}, {1}, {2})", Date.ToString("y/M/d"), Value, RawValue);
		}
	}
}

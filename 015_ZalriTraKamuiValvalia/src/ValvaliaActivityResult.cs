/*
 * Holds an immutable snapshot of another IActivityResult, which ValvaliaActivity.Clone uses so the
 * clone gets its own result object. Every property is get-only and set once in the constructor.
 */
using System;
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	public class ValvaliaActivityResult : IActivityResult
	{
		public DateTime? EarlyStart { get; }
		public DateTime? EarlyFinish { get; }
		public DateTime? LateStart { get; }
		public DateTime? LateFinish { get; }
		public DateTime? ScheduledEarlyStart { get; }
		public DateTime? ScheduledLateFinish { get; }
		public Direction AnalyzedDirection { get; }
		public TimeSpan? TotalFloat { get; }
		public TimeSpan? FreeFloat { get; }
		public bool CompulsoryDateError { get; }
		public bool Loop { get; }
		public TimeSpan? ScheduledDuration { get; }
		public DateTime? ScheduledStart { get; }
		public DateTime? ScheduledFinish { get; }
		public ScheduleStatus Status { get; }
		public IEnumerable<IRequirement> ScheduledRequirements { get; }
		public int ScheduleOrder { get; }

		/// <summary>
		/// source must not be null. Each value is read once, so later changes behind source's
		/// properties do not show here.
		/// </summary>
		internal ValvaliaActivityResult(IActivityResult source)
		{
			this.EarlyStart = source.EarlyStart;
			this.EarlyFinish = source.EarlyFinish;
			this.LateStart = source.LateStart;
			this.LateFinish = source.LateFinish;
			this.ScheduledEarlyStart = source.ScheduledEarlyStart;
			this.ScheduledLateFinish = source.ScheduledLateFinish;
			this.AnalyzedDirection = source.AnalyzedDirection;
			this.TotalFloat = source.TotalFloat;
			this.FreeFloat = source.FreeFloat;
			this.CompulsoryDateError = source.CompulsoryDateError;
			this.Loop = source.Loop;
			this.ScheduledDuration = source.ScheduledDuration;
			this.ScheduledStart = source.ScheduledStart;
			this.ScheduledFinish = source.ScheduledFinish;
			this.Status = source.Status;
			// Only the reference is taken. The sequence is not enumerated or copied, so a lazy or
			// mutable source collection is still shared.
			this.ScheduledRequirements = source.ScheduledRequirements;
			this.ScheduleOrder = source.ScheduleOrder;
		}
	}
}

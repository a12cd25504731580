/*
 * Adapts one KzdActivity for the scheduler. Direction, duration, early dates, float, split limits
 * and notes are read from that activity, and Duration writes back to it. The owner chooses which
 * source fills the soft targets by calling SetTargetStartEarly and SetTargetFinishLate. SetFix
 * pins the compulsory dates, and a start-limit calendar, fixed starts and a priority can be
 * attached. Clone builds a fresh wrapper over the same KzdActivity, so the fixed dates and the
 * splittable flag are read again from it rather than copied.
 */
using System;
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;
using ZalriTra.Kamui.Valvalia.KzdAccess;

namespace ZalriTra.Kamui.Valvalia
{
	public class ValvaliaActivity : IWCSActivity, IFixedStartableActivity
	{
		public virtual Direction Direction => this.Activity.Direction;
		public IActivityResult ActivityResult { get; set; }
		public DateTime? CompulsoryStart { get; private set; }
		public DateTime? TargetStartEarly { get; private set; }
		public DateTime? CompulsoryFinish { get; private set; }
		public DateTime? TargetFinishLate { get; private set; }
		public virtual TimeSpan Duration
		{
			get{ return this.Activity.Duration; }
			set{ this.Activity.Duration = value; }
		}
		internal virtual DateTime EarlyStart => this.Activity.EarlyStart;
		internal virtual DateTime EarlyFinish => this.Activity.EarlyFinish;
		public int Priority { get; internal set; }
		public ICalendar StartLimit { get; private set; }
		public bool IsBottleneck { get; private set; }
		/// <summary>
		/// ValvaliaActivityLibrarian stores and finds this wrapper under this text.
		/// </summary>
		internal virtual string ActivityId => this.Activity.ToString();
		internal virtual TimeSpan KzdFloat => this.Activity.TotalFloat;
		public bool CompulsoryDateError { get; set; }
		public ICalendar Calendar { get; private set; }
		public bool IsSplittable { get; protected set; }

		/// <summary>
		/// An unsplittable activity reports 1 whatever the underlying activity allows, so after
		/// SetUnsplitable this drops to 1.
		/// </summary>
		public virtual int MaximumSplits { get{ return this.IsSplittable ? this.Activity.MaximumSplits : 1; } }

		public virtual TimeSpan? MaximumElapse { get; private set; }

		public virtual TimeSpan? ShortestSplits => this.Activity.ShortestSplits;

		public virtual TimeSpan? MaximumInterval => this.Activity.MaximumInterval;

		public IEnumerable<TimeSpan> FixedStarts { get; private set; }

		internal KzdActivity Activity { get; private set; }

		internal bool IsSkills { get; }
		internal Notes GroupNote1 { get; }
		internal string StartLimitString => this.Activity.StartTimes;
		private string[] Notes => this.Activity.Notes;

		internal ValvaliaActivity(KzdActivity activity, bool fix, bool isBottleneck, ICalendar calendar, bool isSkills, Notes groupNote1)
		{
			this.Activity = activity;
			this.IsBottleneck = isBottleneck;
			this.Calendar = calendar;
			this.IsSkills = isSkills;
			this.GroupNote1 = groupNote1;
			this.IsSplittable = activity.IsSplittable;
			// With fix set, CompulsoryStart and CompulsoryFinish take the activity's current early
			// dates; otherwise both stay null.
			if (fix)
			{
				this.SetFix();
			}
		}

		/// <summary>
		/// Note targets use zero-based indexes into the activity's notes, so Note1 reads index 0.
		/// Group targets pass the view number 1 to 5 as it is. A value not listed leaves
		/// TargetStartEarly unchanged.
		/// </summary>
		internal void SetTargetStartEarly(EarlyTarget earlyTarget)
		{
			switch (earlyTarget)
			{
				case EarlyTarget.EarlyStart:
					this.SetTargetStartEarlyFromEarlyStart();
					break;
				case EarlyTarget.Note1:
					this.SetTargetStartEarlyFromNote(0);
					break;
				case EarlyTarget.Note2:
					this.SetTargetStartEarlyFromNote(1);
					break;
				case EarlyTarget.Note3:
					this.SetTargetStartEarlyFromNote(2);
					break;
				case EarlyTarget.Note4:
					this.SetTargetStartEarlyFromNote(3);
					break;
				case EarlyTarget.Note5:
					this.SetTargetStartEarlyFromNote(4);
					break;
				case EarlyTarget.PlanStart:
					this.SetTargetStartEarlyFromPlanStart();
					break;
				case EarlyTarget.Group1Start:
					this.SetTargetStartEarlyFromGroup(1);
					break;
				case EarlyTarget.Group2Start:
					this.SetTargetStartEarlyFromGroup(2);
					break;
				case EarlyTarget.Group3Start:
					this.SetTargetStartEarlyFromGroup(3);
					break;
				case EarlyTarget.Group4Start:
					this.SetTargetStartEarlyFromGroup(4);
					break;
				case EarlyTarget.Group5Start:
					this.SetTargetStartEarlyFromGroup(5);
					break;
			}
		}

		/// <summary>
		/// Mirrors SetTargetStartEarly for TargetFinishLate, with the same zero-based note indexes
		/// and one-based group views.
		/// </summary>
		internal void SetTargetFinishLate(LateTarget lateTarget)
		{
			switch (lateTarget)
			{
				case LateTarget.EarlyFinish:
					this.SetTargetFinishLateFromEarlyFinish();
					break;
				case LateTarget.Note1:
					this.SetTargetFinishLateFromNote(0);
					break;
				case LateTarget.Note2:
					this.SetTargetFinishLateFromNote(1);
					break;
				case LateTarget.Note3:
					this.SetTargetFinishLateFromNote(2);
					break;
				case LateTarget.Note4:
					this.SetTargetFinishLateFromNote(3);
					break;
				case LateTarget.Note5:
					this.SetTargetFinishLateFromNote(4);
					break;
				case LateTarget.PlanFinish:
					this.SetTargetFinishLateFromPlanFinish();
					break;
				case LateTarget.Group1Finish:
					this.SetTargetFinishLateFromGroup(1);
					break;
				case LateTarget.Group2Finish:
					this.SetTargetFinishLateFromGroup(2);
					break;
				case LateTarget.Group3Finish:
					this.SetTargetFinishLateFromGroup(3);
					break;
				case LateTarget.Group4Finish:
					this.SetTargetFinishLateFromGroup(4);
					break;
				case LateTarget.Group5Finish:
					this.SetTargetFinishLateFromGroup(5);
					break;
			}
		}

		internal void SetFix()
		{
			// Both dates are read from the activity directly, not through the virtual EarlyStart
			// and EarlyFinish properties, so an override of those does not change them.
			this.CompulsoryStart = this.Activity.EarlyStart;
			this.CompulsoryFinish = this.Activity.EarlyFinish;
		}

		private void SetTargetStartEarlyFromEarlyStart()
		{
			this.TargetStartEarly = this.EarlyStart;
		}

		private void SetTargetFinishLateFromEarlyFinish()
		{
			this.TargetFinishLate = this.EarlyFinish;
		}

		internal void SetDuration(TimeSpan duration)
		{
			// Goes through the Duration setter, which stores the value on the KzdActivity, so
			// every wrapper over that activity sees it.
			this.Duration = duration;
		}

		internal void SetStartLimit(ICalendar startLimitCalendar)
		{
			this.StartLimit = startLimitCalendar;
		}

		internal void SetFixedStarts(IEnumerable<TimeSpan> fixedStarts)
		{
			this.FixedStarts = fixedStarts;
		}

		private void SetTargetStartEarlyFromNote(int index)
		{
			// Notes must hold at least index + 1 entries or the array access throws.
			// FormUtility.ParseDateTime turns the text into the target date.
			this.TargetStartEarly = FormUtility.ParseDateTime(this.Notes[index]);
		}

		private void SetTargetStartEarlyFromPlanStart()
		{
			this.TargetStartEarly = this.Activity.PlanStart;
		}

		private void SetTargetStartEarlyFromGroup(int view)
		{
			this.TargetStartEarly = this.Activity.GetGroupStart(view);
		}

		private void SetTargetFinishLateFromNote(int index)
		{
			this.TargetFinishLate = FormUtility.ParseDateTime(this.Notes[index]);
		}

		private void SetTargetFinishLateFromPlanFinish()
		{
			this.TargetFinishLate = this.Activity.PlanFinish;
		}

		private void SetTargetFinishLateFromGroup(int view)
		{
			this.TargetFinishLate = this.Activity.GetGroupFinish(view);
		}

		internal ValvaliaActivity Clone()
		{
			// The fix flag comes from CompulsoryStart being set, so the clone re-reads the
			// compulsory dates from the activity. Targets, start limit, fixed starts,
			// CompulsoryDateError and an earlier SetUnsplitable call are not carried over.
			// ActivityResult is copied as a new ValvaliaActivityResult snapshot.
			return new ValvaliaActivity(
				this.Activity, this.CompulsoryStart != null, this.IsBottleneck,
				this.Calendar, this.IsSkills, this.GroupNote1)
			{
				Priority = this.Priority,
				ActivityResult = this.ActivityResult == null ? null : new ValvaliaActivityResult(this.ActivityResult)
			};
		}

		internal void SetUnsplitable()
		{
			this.IsSplittable = false;
		}

		public override string ToString()
		{
			return this.ActivityId + ":" + this.Activity.Bar.S_CODE;
		}
	}
}

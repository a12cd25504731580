/*
 * Links two activities in a precedence constraint whose lag is read through a class-wide
 * ThickConstraint setting. For a thick link in Maximum mode, the stored duration is an upper
 * bound: Duration is 0 and MaxDuration holds it. In Minimum mode it is only a lower bound and
 * MaxDuration is null, and any other mode reports it as both. A link that is not thick always
 * reports the stored Duration and a null MaxDuration.
 */
using System;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	using TimeSpan = System.TimeSpan;
	public class ValvaliaConstraint : IConstraint
	{
		private TimeSpan duration;

		/// <summary>
		/// This is static, so changing it alters Duration and MaxDuration of every existing
		/// instance at once.
		/// </summary>
		internal static ThickConstraint ThickConstraint { get; set; }

		public IActivity PrecedingActivity { get; }
		public IActivity SucceedingActivity { get; }
		public ConstraintType ConstraintType { get; }
		public TimeSpan Duration
		{
			get
			{
				if (this.IsThick && ThickConstraint == ThickConstraint.Maximum)
				{
					return default(TimeSpan);
				}
				return this.duration;
			}
		}

		public TimeSpan? MaxDuration{ get{
				if (!this.IsThick || ThickConstraint == ThickConstraint.Minimum)
				{
					return null;
				}
				return this.duration;
			}
		}
		public ICalendar Calendar { get; }
		public string FixedIntervalId { get; }
		public IConstraintResult ConstraintResult { get; set; }

		private bool IsThick { get; }

		internal ValvaliaConstraint(IActivity preceding, IActivity succeeding, ConstraintType constraintType, TimeSpan duration, ICalendar calendar, bool isThick)
		{
			this.PrecedingActivity = preceding;
			this.SucceedingActivity = succeeding;
			ConstraintType = constraintType;
			this.duration = duration;
			this.Calendar = calendar;
			this.FixedIntervalId = null;
			this.IsThick = isThick;
		}

		/// <summary>
		/// Relinks endpoints by id into the given librarian. Both endpoints must be ValvaliaActivity,
		/// and an id that is missing yields a null endpoint and sets the librarian's Fault flag.
		/// </summary>
		internal ValvaliaConstraint Clone(ValvaliaActivityLibrarian activities)
		{
			var preceding = activities.Get(((ValvaliaActivity)this.PrecedingActivity).ActivityId);
			
			var succeeding = activities.Get(((ValvaliaActivity)this.SucceedingActivity).ActivityId);
			
			// Passes the stored field rather than Duration, so the thick mode is still applied
			// when the clone is read.
			return new ValvaliaConstraint(preceding, succeeding, ConstraintType, this.duration, this.Calendar, this.IsThick);
		}

		public override string ToString()
		{
			return this.PrecedingActivity + "-" + this.SucceedingActivity;
		}
	}
}

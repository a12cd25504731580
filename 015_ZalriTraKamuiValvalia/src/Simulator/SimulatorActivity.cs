/*
 * Wraps a copy of a scheduled activity for simulation. The constructor snapshots direction,
 * duration, early dates, id, float, split settings and splittability from the source, and the
 * overrides return those snapshots. Only Duration can change afterward, which lets a simulator
 * rescale durations without touching the source activity.
 */
using System;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Simulator
{
    internal class SimulatorActivity : ValvaliaActivity
    {
        private Direction direction;
        private TimeSpan duration;
        private DateTime earlyStart;
        private DateTime earlyFinish;
        private string activityId;
        private TimeSpan kzdFloat;

        public override Direction Direction { get { return direction; } }

        /// <summary>
        /// Writable so that PlanSimulator can replace the copied duration with a randomized one.
        /// </summary>
        public override TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Fixed at construction, these values do not follow later changes to Duration or to the
        /// source.
        /// </summary>
        internal override DateTime EarlyStart { get { return earlyStart; } }
        internal override DateTime EarlyFinish { get { return earlyFinish; } }
        internal override string ActivityId { get { return activityId; } }
        internal override TimeSpan KzdFloat { get { return kzdFloat; } }
        public override int MaximumSplits { get; }
        public override TimeSpan? ShortestSplits { get; }
        public override TimeSpan? MaximumInterval { get; }

        /// <summary>
        /// Builds the base from the source's activity, calendar and flags. The base receives only
        /// whether a compulsory start exists, not its value.
        /// </summary>
        internal SimulatorActivity(ValvaliaActivity activity) : base(activity.Activity, activity.CompulsoryStart.HasValue, activity.IsBottleneck, activity.Calendar, activity.IsSkills, activity.GroupNote1)
        {
            direction = activity.Direction;
            duration = activity.Duration;
            earlyStart = activity.EarlyStart;
            earlyFinish = activity.EarlyFinish;
            activityId = activity.ActivityId;
            kzdFloat = activity.KzdFloat;
            IsSplittable = activity.IsSplittable;
            MaximumSplits = activity.MaximumSplits;
            ShortestSplits = activity.ShortestSplits;
            MaximumInterval = activity.MaximumInterval;
        }

        /// <summary>
        /// Returns the copied ActivityId.
        /// </summary>
        public override string ToString()
        {
            return activityId;
        }
    }
}

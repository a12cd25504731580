/*
 * Computes plan statistics once, in the constructor, from a ValvaliaNetwork and exposes them as
 * read-only properties. Activity dates, durations and their common time unit are always computed.
 * Resource load is computed on request, by walking the scheduling span one time unit at a time
 * with Rate. Group spans are also computed on request, by collecting the results of the activity
 * bars under each node of the active tree. Summary turns any list of spans into shortest, longest,
 * average and mode, and returns all four as null for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Simulator
{
    /// <summary>
    /// Plan statistics: the activities' dates and durations as they stand, the scheduled finish,
    /// and on request the resource load over the span and the spans of the order groups.
    /// </summary>
    internal class PlanChecker
    {
        internal ValvaliaNetwork Network { get; }

        internal bool HasRequirementWithoutAvailability { get; }
        internal bool HasOutOfDateActivity { get; }
        internal DateTime? ActivityEarliest { get; }
        internal DateTime? ActivityLatest { get; }
        /// <summary>The latest scheduled finish; null when an activity has none.</summary>
        internal DateTime? ScheduledLatest { get; }
        /// <summary>The largest unit all durations are a multiple of.</summary>
        internal TimeSpan? DeFactTimeUnit { get; }
        internal TimeSpan? ShortestDuration { get; }
        internal TimeSpan? LongestDuration { get; }
        internal TimeSpan? AverageDuration { get; }
        internal TimeSpan? ModeDuration { get; }

        /// <summary>Used and overloaded quantity as fractions of the available quantity.</summary>
        internal decimal LoadRatio { get; }
        internal decimal OverloadRatio { get; }

        /// <summary>Spans of the groups of the active view, on the early and on the scheduled dates.</summary>
        internal TimeSpan? ShortestEarliest { get; }
        internal TimeSpan? LongestEarliest { get; }
        internal TimeSpan? AverageEarliest { get; }
        internal TimeSpan? ModeEarliest { get; }
        internal TimeSpan? ShortestScheduled { get; }
        internal TimeSpan? LongestScheduled { get; }
        internal TimeSpan? AverageScheduled { get; }
        internal TimeSpan? ModeScheduled { get; }

        internal PlanChecker(ValvaliaNetwork network, bool resourceLoad, bool groups)
        {
            Network = network;
            var activities = network.Activities.GetAll().ToList();
            var span = network.SchedulingSpan;
            // True when some requirement's resource has no availabilities at all.
            HasRequirementWithoutAvailability = network.Requirements.Any(req => !req.Resource.Availabilities.Any());
            // Uses early dates only. An activity starting before or finishing after the scheduling
            // span sets the flag.
            HasOutOfDateActivity = activities.Any(act => act.EarlyStart < span.Start || act.EarlyFinish > span.Finish);
            // Min and Max throw on an empty sequence, so with no activities the earliest and
            // latest stay null.
            if (activities.Any())
            {
                ActivityEarliest = activities.Min(act => act.EarlyStart);
                ActivityLatest = activities.Max(act => act.EarlyFinish);
            }
            // All is checked first so that Max below only runs when every activity has a result.
            if (activities.All(act => act.ActivityResult?.ScheduledFinish != null))
            {
                ScheduledLatest = activities.Max(act => act.ActivityResult.ScheduledFinish);
            }
            var durations = activities.Select(act => act.Duration).ToList();
            // Durations are taken in whole minutes, cutting off any fraction of a minute, and zero
            // durations are skipped. The rest are folded with Gcd starting from 0, since Gcd(0, m)
            // = m. For example, 480, 240 and 720 minutes give 240, a unit of 4 hours.
            long gcd = durations.Select(d => (long)d.TotalMinutes).Where(m => m > 0).Aggregate(0L, Gcd);
            // With no positive duration gcd stays 0 and the unit is left null.
            DeFactTimeUnit = gcd > 0 ? TimeSpan.FromMinutes(gcd) : (TimeSpan?)null;
            (ShortestDuration, LongestDuration, AverageDuration, ModeDuration) = Summary(durations);

            if (resourceLoad)
            {
                // Sums over every resource and every time unit of the span: the available
                // quantity, the required quantity, and the part of the requirement above what is
                // available.
                decimal available = 0, used = 0, over = 0;
                foreach (var resource in network.Resources.GetAll())
                {
                    for (var t = span.Start; t < span.Finish; t += span.TimeUnit)
                    {
                        // An availability counts when t lies in [From, To), and overlapping
                        // availabilities add up.
                        var free = resource.Availabilities.Where(av => av.From <= t && t < av.To).Sum(av => av.Quantity);
                        var load = network.Requirements.Where(req => req.Resource == resource).Sum(req => Rate(req, t, span.TimeUnit));
                        available += free;
                        used += load;
                        // For example, a load of 5 against 3 free adds 2 to over, while a load at
                        // or below free adds 0.
                        over += Math.Max(0, load - free);
                    }
                }
                // With no availability at all both ratios are 0 instead of dividing by zero. For
                // example, used 30 against available 40 gives a load ratio of 0.75.
                LoadRatio = available > 0 ? used / available : 0;
                OverloadRatio = available > 0 ? over / available : 0;
            }

            // Group spans need the .kzd network behind the plan. Without it, or when groups is
            // false, the group properties stay null.
            if (groups && network.KzdNetwork != null)
            {
                var document = network.KzdNetwork.Command.Document;
                // ToDictionary throws if two activities share an ActivityId.
                var byId = activities.ToDictionary(act => act.ActivityId);
                // For each node of the active tree, this takes the activity bars on its non-group
                // child rows and maps each bar's stored object id to an activity with a result.
                // Nodes that yield no result are dropped.
                var spans = document.GetRootNode(document.ActiveTreeId).EnumerateDescendants()
                    .Select(node => node.Nodes.Where(n => !n.IsGroupNode).SelectMany(n => n.AbstractBars).Where(bar => bar.IsActivityBar())
                        .Select(bar => bar.S_STORED_OBJID.ToString()).Where(byId.ContainsKey).Select(id => byId[id].ActivityResult).Where(res => res != null).ToList())
                    .Where(results => results.Any()).ToList();
                (ShortestEarliest, LongestEarliest, AverageEarliest, ModeEarliest) =
                    Summary(spans.Select(r => r.Max(x => x.EarlyFinish) - r.Min(x => x.EarlyStart)).Where(d => d.HasValue).Select(d => d.Value).ToList());
                (ShortestScheduled, LongestScheduled, AverageScheduled, ModeScheduled) =
                    Summary(spans.Select(r => r.Max(x => x.ScheduledFinish) - r.Min(x => x.ScheduledStart)).Where(d => d.HasValue).Select(d => d.Value).ToList());
            }
        }

        /// <summary>The requirement's quantity in the time unit starting at t, on its scheduled (else current) dates.</summary>
        private static decimal Rate(ValvaliaActivityRequirement req, DateTime t, TimeSpan unit)
        {
            var activity = (ValvaliaActivity)req.Activity;
            // The window starts at the scheduled start when there is a result, else at the early
            // start, and is then shifted by the requirement's lead.
            var start = (activity.ActivityResult?.ScheduledStart ?? activity.EarlyStart) + req.Lead;
            // The requirement's own duration is used first, then the scheduled duration, then the
            // activity's duration.
            var duration = req.Duration ?? activity.ActivityResult?.ScheduledDuration ?? activity.Duration;
            // Returns zero unless the unit [t, t+unit) overlaps the window [start,
            // start+duration).
            if (t + unit <= start || t >= start + duration) return 0;
            // The number of time units the duration covers, rounded up and at least 1. For
            // example, 10 hours in 4-hour units gives 3.
            var units = Math.Max(1m, (decimal)Math.Ceiling(duration.TotalMinutes / unit.TotalMinutes));
            // The Standard profile charges the full quantity in each overlapped unit. Any other
            // profile spreads the quantity evenly, so 6 over 3 units gives 2 per unit.
            return req.ProType == RequirementProfile.Standard ? req.Quantity : req.Quantity / units;
        }

        private static (TimeSpan?, TimeSpan?, TimeSpan?, TimeSpan?) Summary(List<TimeSpan> values)
        {
            if (!values.Any()) return (null, null, null, null);
            // The mode is the most frequent value, with ties going to the smallest. For example,
            // 2h, 3h, 3h, 2h gives 2h.
            var mode = values.GroupBy(v => v).OrderByDescending(g => g.Count()).ThenBy(g => g.Key).First().Key;
            // The average is taken over ticks and truncated to whole ticks.
            return (values.Min(), values.Max(), TimeSpan.FromTicks((long)values.Average(v => v.Ticks)), mode);
        }

        /// <summary>
        /// Euclid's algorithm. Gcd(a, 0) = a ends the recursion.
        /// </summary>
        private static long Gcd(long a, long b) { return b == 0 ? a : Gcd(b, a % b); }
    }
}

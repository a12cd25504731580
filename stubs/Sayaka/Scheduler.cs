// Stand-in for the scheduling engine (ZalriTra.Kamui.Sayaka, .AlgorithmImpl, ZalriTra.Kamui.Simple.Sayaka):
// a small scheduler. Critical path over FS/SS/FF/SF constraints with lags, fixed (compulsory) dates
// kept, early/late targets, the span from start (or time-now) to finish; then a serial pass in
// priority order that places each activity where its resources are available when the limit type
// limits resources (skills take an alternative by the alternative method). Calendars, splits and
// crashing are not modelled: durations run in continuous time. Results are written into the
// activities and constraints.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.License;
using ZalriTra.Kamui.Sayaka.AlgorithmImpl;
using ZalriTra.Kamui.Sayaka.Exceptions;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Sayaka
{
    public enum ScheduleDirection { Forward, Backward, AnalyzedDirection, Both }

    /// <summary>Continuous, TimePriority and TimeOptimizing keep dates and allow overload; the
    /// others (Limit among them) keep within the resources' availability.</summary>
    public enum LimitPattern { Continuous, Mix, ResourceLimit, ResourceOptimizing, ResourcePriority, TimeOptimizing, TimePriority, Limit }

    /// <summary>How a skill takes its alternatives: None/Delay/FirstIsHighest only the first (moving in time),
    /// Alternate/AlternateDelay any at each time, DelayAlternate the first over the whole span, then any.</summary>
    public enum AlternativeMethod { None, Delay, Alternate, AlternateDelay, DelayAlternate, FirstIsHighest }

    public enum SaveOption
    {
        None, ScheduleStatus, ScheduledOrder, TotalFloat, FreeFloat, EarlyStart, EarlyFinish, LateStart, LateFinish,
        ScheduledEarlyStart, ScheduledLateFinish, AnalyzedDirection, Clear,
    }

    public enum ResultCode { Normal, Unplaced, Cancelled }

    /// <summary>What the priority comparison sees of an activity (critical-path values).</summary>
    public interface IActivityPrioritization
    {
        int Priority { get; }
        Direction Direction { get; }
        DateTime? EarlyStart { get; }
        DateTime? LateStart { get; }
        DateTime? EarlyFinish { get; }
        DateTime? LateFinish { get; }
        TimeSpan TotalFloat { get; }
        TimeSpan Duration { get; }
        /// <summary>Σ quantity × resource cost of its requirements.</summary>
        decimal Cost { get; }
    }

    public interface IScheduler
    {
        void SetActivities(IEnumerable<IActivity> activities);
        void SetCalendars(IEnumerable<ICalendar> calendars);
        void SetConstraints(IEnumerable<IConstraint> constraints);
        void SetResources(IEnumerable<IResource> resources);
        void SetActivityRequirements(IEnumerable<IActivityRequirement> requirements);
        void SetSkills(IEnumerable<ISkill> skills);
        /// <summary>Keys granting the basic mode without an installed licence.</summary>
        void SetLicenseKeys(string key, string code);
        /// <summary>Σ and maximum over resources and time units of overload × cost, from the activities' results.</summary>
        decimal GetTotalOverloadCost();
        decimal GetMaxOverloadCost();
        ResultCode Run(ScheduleDirection direction, LimitPattern limitType, AlternativeMethod alternative,
            DateTime start, DateTime finish, TimeSpan timeUnit, DateTime timeNow, Comparison<IActivityPrioritization> comparison,
            IProgress<int> progress, Func<bool> cancelled, bool softLogicSecure, bool stretchDelay);
    }

    public class SchedulerFactory
    {
        /// <summary>Wrapped: unexpected errors inside a run come out as SayakaApplicationException.</summary>
        public IScheduler CreateScheduler(bool isWrapped) { return new SerialScheduler(isWrapped, true); }
    }
}

namespace ZalriTra.Kamui.Simple.Sayaka
{
    /// <summary>The simple engine: critical path only, no resource levelling.</summary>
    public class SimpleSayakaFactory
    {
        public ZalriTra.Kamui.Sayaka.IScheduler CreateScheduler(bool isWrapped) { return new SerialScheduler(isWrapped, false); }
    }
}

namespace ZalriTra.Kamui.Sayaka.AlgorithmImpl
{
    internal class SerialScheduler : IScheduler
    {
        private const decimal Epsilon = 0.000001m;
        private readonly bool isWrapped;
        private readonly bool levelling;
        private List<IActivity> activities = new List<IActivity>();
        private List<IConstraint> constraints = new List<IConstraint>();
        private List<IActivityRequirement> requirements = new List<IActivityRequirement>();
        private List<IResource> resources = new List<IResource>();
        private Dictionary<IResource, ISkill> skills = new Dictionary<IResource, ISkill>();
        private string licenseKey;
        private DateTime origin = DateTime.MinValue;
        private TimeSpan unit = TimeSpan.FromHours(1);
        /// <summary>Load of each resource a time unit (index from origin).</summary>
        private Dictionary<IResource, Dictionary<long, decimal>> load;

        internal SerialScheduler(bool isWrapped, bool levelling)
        {
            this.isWrapped = isWrapped;
            this.levelling = levelling;
        }

        public void SetActivities(IEnumerable<IActivity> items) { activities = items.ToList(); }
        public void SetCalendars(IEnumerable<ICalendar> items) { }
        public void SetConstraints(IEnumerable<IConstraint> items) { constraints = items.ToList(); }
        public void SetResources(IEnumerable<IResource> items) { resources = items.ToList(); }
        public void SetActivityRequirements(IEnumerable<IActivityRequirement> items) { requirements = items.ToList(); }
        public void SetSkills(IEnumerable<ISkill> items) { skills = items.GroupBy(s => s.EquivalentResource).ToDictionary(g => g.Key, g => g.Last()); }
        public void SetLicenseKeys(string key, string code) { licenseKey = string.IsNullOrEmpty(key) || string.IsNullOrEmpty(code) ? null : key; }

        private class Item : IActivityPrioritization
        {
            internal IActivity A;
            internal DateTime ES, EF, LS, LF;
            internal DateTime? S, F;
            internal bool Fixed, DateError;
            internal int Order;
            internal List<IRequirement> Pieces = new List<IRequirement>();
            internal ScheduleStatus Status = ScheduleStatus.Unscheduled;
            public int Priority => A.Priority;
            public Direction Direction { get; internal set; }
            public DateTime? EarlyStart => ES;
            public DateTime? LateStart => LS;
            public DateTime? EarlyFinish => EF;
            public DateTime? LateFinish => LF;
            public TimeSpan TotalFloat => LS - ES;
            public TimeSpan Duration => A.Duration;
            public decimal Cost { get; internal set; }
        }

        /// <summary>A placed piece of a requirement, naming the resource used.</summary>
        private class Piece : IRequirement
        {
            public IResource Resource { get; internal set; }
            public RequirementProfile ProType { get; internal set; }
            public decimal Quantity { get; internal set; }
            public TimeSpan Lead { get; internal set; }
            public TimeSpan? Duration { get; internal set; }
        }

        private class Result : IActivityResult
        {
            public DateTime? EarlyStart { get; set; }
            public DateTime? EarlyFinish { get; set; }
            public DateTime? LateStart { get; set; }
            public DateTime? LateFinish { get; set; }
            public DateTime? ScheduledEarlyStart { get; set; }
            public DateTime? ScheduledLateFinish { get; set; }
            public Direction AnalyzedDirection { get; set; }
            public TimeSpan? TotalFloat { get; set; }
            public TimeSpan? FreeFloat { get; set; }
            public bool CompulsoryDateError { get; set; }
            public bool Loop { get; set; }
            public TimeSpan? ScheduledDuration { get; set; }
            public DateTime? ScheduledStart { get; set; }
            public DateTime? ScheduledFinish { get; set; }
            public ScheduleStatus Status { get; set; }
            public IEnumerable<IRequirement> ScheduledRequirements { get; set; }
            public int ScheduleOrder { get; set; }
        }

        private class ConstraintResult : IConstraintResult
        {
            public ConstraintStatus Status { get; set; }
        }

        public ResultCode Run(ScheduleDirection direction, LimitPattern limitType, AlternativeMethod alternative,
            DateTime start, DateTime finish, TimeSpan timeUnit, DateTime timeNow, Comparison<IActivityPrioritization> comparison,
            IProgress<int> progress, Func<bool> cancelled, bool softLogicSecure, bool stretchDelay)
        {
            try
            {
                if (licenseKey == null && !new KamuiLicense().HasValidLicense())
                {
                    throw new LicenseNotFoundException("No licence for these options.");
                }
                origin = start;
                unit = timeUnit > TimeSpan.Zero ? timeUnit : TimeSpan.FromHours(1);
                bool limited = levelling && limitType != LimitPattern.Continuous && limitType != LimitPattern.TimePriority && limitType != LimitPattern.TimeOptimizing;
                return Schedule(direction, limited, alternative, start, finish, timeNow, comparison ?? ((x, y) => Nullable.Compare(x.EarlyStart, y.EarlyStart)), progress, cancelled);
            }
            catch (Exception e) when (isWrapped && !(e is SayakaApplicationException) && !(e is OutOfMemoryException))
            {
                throw new SayakaApplicationException(e.Message, null, e);
            }
        }

        private ResultCode Schedule(ScheduleDirection direction, bool limited, AlternativeMethod alternative, DateTime start, DateTime finish,
            DateTime timeNow, Comparison<IActivityPrioritization> comparison, IProgress<int> progress, Func<bool> cancelled)
        {
            var items = activities.Distinct().ToDictionary(a => a, a => new Item
            {
                A = a,
                Fixed = a.CompulsoryStart.HasValue || a.CompulsoryFinish.HasValue,
                Direction = direction == ScheduleDirection.Forward ? Direction.Forward : direction == ScheduleDirection.Backward ? Direction.Backward : a.Direction,
                Cost = requirements.Where(r => r.Activity == a).Sum(r => r.Quantity * r.Resource.Cost),
            });
            var links = constraints.Where(c => c.PrecedingActivity != null && c.SucceedingActivity != null
                && items.ContainsKey(c.PrecedingActivity) && items.ContainsKey(c.SucceedingActivity)).ToList();
            var preds = links.ToLookup(c => c.SucceedingActivity);
            var succs = links.ToLookup(c => c.PrecedingActivity);
            List<Item> order = TopologicalOrder(items, links, preds, succs);
            DateTime low = timeNow > start ? timeNow : start;

            // Critical path: forward pass for the early dates, backward pass for the late ones.
            foreach (Item it in order)
            {
                DateTime bound = Earliest(it.A, preds, items, x => x.ES, x => x.EF);
                if (it.Fixed)
                {
                    it.ES = it.A.CompulsoryStart ?? it.A.CompulsoryFinish.Value - it.A.Duration;
                    it.EF = it.A.CompulsoryFinish ?? it.ES + it.A.Duration;
                    it.DateError = bound > it.ES;
                }
                else
                {
                    it.ES = Max(Max(low, it.A.TargetStartEarly ?? low), bound);
                    it.EF = it.ES + it.A.Duration;
                }
            }
            foreach (Item it in Enumerable.Reverse(order))
            {
                DateTime bound = Latest(it.A, succs, items, x => x.LS, x => x.LF);
                if (it.Fixed)
                {
                    it.LS = it.ES;
                    it.LF = it.EF;
                    it.DateError |= bound < it.EF;
                }
                else
                {
                    it.LF = Min(Min(finish, it.A.TargetFinishLate ?? finish), bound);
                    it.LS = it.LF - it.A.Duration;
                }
            }

            // Serial pass: fixed activities first where they are, then the others in priority order
            // as their predecessors (backward: successors) are placed.
            load = new Dictionary<IResource, Dictionary<long, decimal>>();
            bool back = direction == ScheduleDirection.Backward;
            int placed = 0;
            foreach (Item it in order.Where(i => i.Fixed))
            {
                Place(it, it.ES, false, alternative);
                it.F = it.EF;
                it.Order = ++placed;
            }
            var pending = new HashSet<IActivity>(order.Where(i => !i.Fixed).Select(i => i.A));
            ResultCode code = ResultCode.Normal;
            while (pending.Count > 0)
            {
                if (cancelled != null && cancelled())
                {
                    code = ResultCode.Cancelled;
                    break;
                }
                Item next = null;
                foreach (Item it in order.Where(i => pending.Contains(i.A)))
                {
                    bool ready = back ? succs[it.A].All(c => !pending.Contains(c.SucceedingActivity))
                                      : preds[it.A].All(c => !pending.Contains(c.PrecedingActivity));
                    if (ready && (next == null || comparison(it, next) < 0)) next = it;
                }
                pending.Remove(next.A);
                TimeSpan d = next.A.Duration;
                DateTime s = back
                    ? Min(Min(finish, next.A.TargetFinishLate ?? finish), Latest(next.A, succs, items, x => x.S ?? x.LS, x => x.F ?? x.LF)) - d
                    : Max(Max(low, next.A.TargetStartEarly ?? low), Earliest(next.A, preds, items, x => x.S ?? x.ES, x => x.F ?? x.EF));
                if (!back && next.Direction == Direction.Backward && next.LS > s) s = next.LS;
                bool done = false;
                while (!done && (back ? s >= low : s + d <= finish))
                {
                    done = Place(next, s, limited, alternative);
                    s = back ? Boundary(s + d, false) - d : Boundary(s, true);
                }
                if (done) next.Order = ++placed;
                else { next.Status = ScheduleStatus.StartTooLate; code = ResultCode.Unplaced; }
                progress?.Report(placed);
            }

            foreach (Item it in order) WriteResult(it, succs, items, finish);
            foreach (IConstraint c in constraints) c.ConstraintResult = new ConstraintResult { Status = Status(c, items) };
            return code;
        }

        private static DateTime Max(DateTime a, DateTime b) { return a > b ? a : b; }
        private static DateTime Min(DateTime a, DateTime b) { return a < b ? a : b; }

        /// <summary>The earliest start the constraints into the activity allow, given the others' dates.</summary>
        private static DateTime Earliest(IActivity a, ILookup<IActivity, IConstraint> preds, Dictionary<IActivity, Item> items, Func<Item, DateTime> s, Func<Item, DateTime> f)
        {
            DateTime t = DateTime.MinValue;
            foreach (IConstraint c in preds[a])
            {
                Item p = items[c.PrecedingActivity];
                switch (c.ConstraintType)
                {
                    case ConstraintType.StartStart: t = Max(t, s(p) + c.Duration); break;
                    case ConstraintType.FinishFinish: t = Max(t, f(p) + c.Duration - a.Duration); break;
                    case ConstraintType.StartFinish: t = Max(t, s(p) + c.Duration - a.Duration); break;
                    default: t = Max(t, f(p) + c.Duration); break;
                }
            }
            return t;
        }

        /// <summary>The latest finish the constraints out of the activity allow, given the others' dates.</summary>
        private static DateTime Latest(IActivity a, ILookup<IActivity, IConstraint> succs, Dictionary<IActivity, Item> items, Func<Item, DateTime> s, Func<Item, DateTime> f)
        {
            DateTime t = DateTime.MaxValue;
            foreach (IConstraint c in succs[a])
            {
                Item n = items[c.SucceedingActivity];
                switch (c.ConstraintType)
                {
                    case ConstraintType.StartStart: t = Min(t, s(n) - c.Duration + a.Duration); break;
                    case ConstraintType.FinishFinish: t = Min(t, f(n) - c.Duration); break;
                    case ConstraintType.StartFinish: t = Min(t, f(n) - c.Duration + a.Duration); break;
                    default: t = Min(t, s(n) - c.Duration); break;
                }
            }
            return t;
        }

        /// <summary>Orders the activities so that every constraint points forward; a loop throws.</summary>
        private static List<Item> TopologicalOrder(Dictionary<IActivity, Item> items, List<IConstraint> links,
            ILookup<IActivity, IConstraint> preds, ILookup<IActivity, IConstraint> succs)
        {
            var count = items.Keys.ToDictionary(a => a, a => preds[a].Count());
            var ready = new Queue<IActivity>(items.Keys.Where(a => count[a] == 0));
            var order = new List<Item>();
            while (ready.Count > 0)
            {
                IActivity a = ready.Dequeue();
                order.Add(items[a]);
                foreach (IConstraint c in succs[a])
                {
                    if (--count[c.SucceedingActivity] == 0) ready.Enqueue(c.SucceedingActivity);
                }
            }
            if (order.Count == items.Count) return order;

            // What is left lies on a loop or behind one; keep trimming what has no successor left.
            var left = new HashSet<IActivity>(items.Keys.Except(order.Select(i => i.A)));
            while (left.RemoveWhere(a => !succs[a].Any(c => left.Contains(c.SucceedingActivity))) > 0) { }
            throw new LoopException("The constraints form a loop: " + string.Join(", ", left), left);
        }

        /// <summary>The next unit boundary after t (up) or before t (down).</summary>
        private DateTime Boundary(DateTime t, bool up)
        {
            long i = Index(t);
            DateTime at = origin + TimeSpan.FromTicks(unit.Ticks * i);
            return up ? at + unit : at < t ? at : at - unit;
        }

        private long Index(DateTime t)
        {
            long ticks = (t - origin).Ticks;
            return ticks >= 0 ? ticks / unit.Ticks : -((-ticks + unit.Ticks - 1) / unit.Ticks);
        }

        private IEnumerable<long> Units(DateTime from, DateTime to)
        {
            for (long i = Index(from); to > from && i <= Index(to - TimeSpan.FromTicks(1)); i++) yield return i;
        }

        private decimal Available(IResource resource, long i)
        {
            DateTime t = origin + TimeSpan.FromTicks(unit.Ticks * i);
            return (resource.Availabilities ?? Enumerable.Empty<IAvailability>()).Where(v => v.From <= t && t < v.To).Sum(v => v.Quantity);
        }

        /// <summary>Adds (sign 1) or removes (-1) a piece's load; true when it stays within availability.</summary>
        private bool AddLoad(IRequirement piece, DateTime activityStart, TimeSpan activityDuration, int sign)
        {
            DateTime from = activityStart + piece.Lead;
            DateTime to = from + (piece.Duration ?? activityDuration);
            List<long> units = Units(from, to).ToList();
            bool spread = piece.ProType != RequirementProfile.Standard && piece.ProType != RequirementProfile.CalendarResource;
            decimal rate = spread ? piece.Quantity / Math.Max(1, units.Count) : piece.Quantity;
            if (!load.TryGetValue(piece.Resource, out Dictionary<long, decimal> byUnit)) load[piece.Resource] = byUnit = new Dictionary<long, decimal>();
            bool fits = true;
            foreach (long i in units)
            {
                byUnit.TryGetValue(i, out decimal q);
                byUnit[i] = q + sign * rate;
                fits &= rate <= 0 || byUnit[i] <= Available(piece.Resource, i) + Epsilon;
            }
            return fits;
        }

        /// <summary>Tries the activity at start s: every requirement, a skill by one of its
        /// alternatives, must fit (when limited). On success the load stays and the dates are set.</summary>
        private bool Place(Item it, DateTime s, bool limited, AlternativeMethod alternative)
        {
            TimeSpan d = it.A.Duration;
            var pieces = new List<IRequirement>();
            bool fits = true;
            foreach (IActivityRequirement r in requirements.Where(r => r.Activity == it.A).OrderBy(r => skills.ContainsKey(r.Resource)))
            {
                List<IRequirement> choices = Choices(r, d, alternative, limited);
                IRequirement chosen = null;
                foreach (IRequirement c in choices)
                {
                    if (AddLoad(c, s, d, 1) || !limited) { chosen = c; break; }
                    AddLoad(c, s, d, -1);
                }
                if (chosen == null) { fits = false; break; }
                pieces.Add(chosen);
            }
            if (!fits)
            {
                foreach (IRequirement p in pieces) AddLoad(p, s, d, -1);
                return false;
            }
            it.S = s;
            it.F = s + pieces.Select(p => p.Lead + (p.Duration ?? d)).Concat(new[] { d }).Max();
            it.Pieces = pieces;
            return true;
        }

        /// <summary>The requirement itself, or for a skill its alternatives in priority order as pieces.</summary>
        private List<IRequirement> Choices(IActivityRequirement r, TimeSpan d, AlternativeMethod alternative, bool limited)
        {
            bool isSkill = r.Resource.ResType == ResType.Skill || r.Resource.ResType == ResType.SkillAnd || r.Resource.ResType == ResType.EqualizedSkill;
            if (!skills.TryGetValue(r.Resource, out ISkill skill))
            {
                if (isSkill) throw new SkillMasterNotExistsException("No skill master for " + r.Resource, new[] { r.Activity });
                return new List<IRequirement> { r };
            }
            var alternatives = skill.Alternatives.OrderBy(a => a.Priority).ToList();
            if (alternatives.Count == 0) throw new SkillMasterNotExistsException("No alternatives for " + r.Resource, new[] { r.Activity });
            bool firstOnly = !limited || alternative == AlternativeMethod.None || alternative == AlternativeMethod.Delay || alternative == AlternativeMethod.FirstIsHighest;
            return alternatives.Take(firstOnly ? 1 : alternatives.Count).Select(a => (IRequirement)new Piece
            {
                Resource = a.Resource,
                ProType = r.ProType,
                Quantity = r.Quantity * a.QtyRatio,
                Lead = r.Lead,
                Duration = TimeSpan.FromTicks((long)((r.Duration ?? d).Ticks * a.DurationRatio)),
            }).ToList();
        }

        private void WriteResult(Item it, ILookup<IActivity, IConstraint> succs, Dictionary<IActivity, Item> items, DateTime finish)
        {
            TimeSpan free = it.LF - it.EF;
            foreach (IConstraint c in succs[it.A])
            {
                Item n = items[c.SucceedingActivity];
                TimeSpan slack = c.ConstraintType == ConstraintType.StartStart ? n.ES - it.ES - c.Duration
                    : c.ConstraintType == ConstraintType.FinishFinish ? n.EF - it.EF - c.Duration
                    : c.ConstraintType == ConstraintType.StartFinish ? n.EF - it.ES - c.Duration
                    : n.ES - it.EF - c.Duration;
                if (slack < free) free = slack;
            }
            if (it.S.HasValue) it.Status = it.S < it.ES || it.F > it.LF ? ScheduleStatus.Delay : ScheduleStatus.Normal;
            it.A.CompulsoryDateError = it.DateError;
            it.A.ActivityResult = new Result
            {
                EarlyStart = it.ES, EarlyFinish = it.EF, LateStart = it.LS, LateFinish = it.LF,
                ScheduledEarlyStart = it.ES, ScheduledLateFinish = it.LF,
                AnalyzedDirection = it.Direction,
                TotalFloat = it.LS - it.ES, FreeFloat = free,
                CompulsoryDateError = it.DateError,
                ScheduledStart = it.S, ScheduledFinish = it.F, ScheduledDuration = it.F - it.S,
                Status = it.Status,
                ScheduledRequirements = it.Pieces,
                ScheduleOrder = it.Order,
            };
        }

        /// <summary>None when kept, Unscheduled when an end is not placed, Forced when a fixed end
        /// breaks it, Ignored when broken otherwise, Delay when the gap exceeds the maximum.</summary>
        private static ConstraintStatus Status(IConstraint c, Dictionary<IActivity, Item> items)
        {
            if (c.PrecedingActivity == null || c.SucceedingActivity == null
                || !items.TryGetValue(c.PrecedingActivity, out Item p) || !items.TryGetValue(c.SucceedingActivity, out Item n)
                || !p.S.HasValue || !n.S.HasValue)
            {
                return ConstraintStatus.Unscheduled;
            }
            TimeSpan gap = c.ConstraintType == ConstraintType.StartStart ? n.S.Value - p.S.Value
                : c.ConstraintType == ConstraintType.FinishFinish ? n.F.Value - p.F.Value
                : c.ConstraintType == ConstraintType.StartFinish ? n.F.Value - p.S.Value
                : n.S.Value - p.F.Value;
            if (gap < c.Duration) return p.Fixed || n.Fixed ? ConstraintStatus.Forced : ConstraintStatus.Ignored;
            return c.MaxDuration.HasValue && gap > c.MaxDuration.Value ? ConstraintStatus.Delay : ConstraintStatus.None;
        }

        public decimal GetTotalOverloadCost() { return Overloads().Sum(); }

        public decimal GetMaxOverloadCost() { return Overloads().DefaultIfEmpty().Max(); }

        /// <summary>Overload × cost of each resource and time unit, from the activities' results.</summary>
        private IEnumerable<decimal> Overloads()
        {
            load = new Dictionary<IResource, Dictionary<long, decimal>>();
            foreach (IActivity a in activities.Where(a => a.ActivityResult?.ScheduledStart != null))
            {
                foreach (IRequirement r in a.ActivityResult.ScheduledRequirements ?? Enumerable.Empty<IRequirement>())
                {
                    AddLoad(r, a.ActivityResult.ScheduledStart.Value, a.ActivityResult.ScheduledDuration ?? a.Duration, 1);
                }
            }
            return load.SelectMany(res => res.Value.Select(u => Math.Max(0, u.Value - Available(res.Key, u.Key)) * res.Key.Cost)).ToList();
        }
    }
}

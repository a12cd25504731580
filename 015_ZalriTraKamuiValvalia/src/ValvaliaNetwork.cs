/*
 * Turns a scheduling network of activities, constraints, resources, calendars, requirements and
 * skills into an IScheduler and runs it. CreateSayaka rewrites the network's own activities and
 * requirements before handing them to the engine. It sets targets, converts start-time limits,
 * merges worker requirements and closes gaps in requirement timelines. Run then orders activities
 * with a comparison built from SchedulingOptions.Priorities. Clone copies constraints and
 * requirements against the cloned activities, so a copy can be prepared without touching the
 * original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.Models;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Simple.Sayaka;

namespace ZalriTra.Kamui.Valvalia
{
    /// <summary>
    /// ValvaliaNetworkのクラス
    /// </summary>
    internal class ValvaliaNetwork
    {
        ///<summary> 作業 </summary>
        internal ValvaliaActivityLibrarian Activities { get; set; } = new ValvaliaActivityLibrarian();
        ///<summary> 拘束条件 </summary>
        internal ICollection<ValvaliaConstraint> Constraints { get; set; } = new List<ValvaliaConstraint>();
        ///<summary> 資源 </summary>
        internal ValvaliaResourceLibrarian Resources { get; set; } = new ValvaliaResourceLibrarian();
        ///<summary> 暦 </summary>
        internal ValvaliaCalendarLibrarian Calendars { get; set; } = new ValvaliaCalendarLibrarian();
        ///<summary> 所要資源 </summary>
        internal ICollection<ValvaliaActivityRequirement> Requirements { get; set; } = new List<ValvaliaActivityRequirement>();
        ///<summary> スキル </summary>
        internal ICollection<ValvaliaSkill> Skills { get; set; } = new List<ValvaliaSkill>();

        ///<summary>
        /// 日程計画の範囲
        ///</summary>
        internal ValvaliaSchedulingSpan SchedulingSpan { get; }
        /// <summary>
        /// Must be set before CreateSayaka or Run; neither constructor assigns it, and both methods
        /// read it without a null check.
        /// </summary>
        internal SchedulingOptions SchedulingOptions { get; set; }
        /// <summary>
        /// Clone copies this only when it is non-null.
        /// </summary>
        internal ValvaliaActivityLibrarian OnlyDisplayActivities { get; set; }
        internal CalendarExpression CalendarExpression { get; set; }

        /// <summary>
        /// Set only by the KzdNetwork constructor; Clone passes the same instance to the copy
        /// rather than a copy of it.
        /// </summary>
        internal KzdNetwork KzdNetwork { get; set; }

        internal ExitCode ValvaliaStatus;
        internal ProcessDirection ProcessDirection { get; set; }

        /// <summary>
        /// ネットワークの新規インスタンス化
        /// </summary>
        /// <param name="kzdNetwork">KZDネットワーク情報</param>
        internal ValvaliaNetwork(KzdNetwork kzdNetwork)
        {
            // KzdNetwork.TimeUnit is taken as a number of minutes, so a value of 60 gives a
            // one-hour time unit.
            SchedulingSpan = new ValvaliaSchedulingSpan(kzdNetwork.StartDate, kzdNetwork.FinishDate, new TimeSpan(0, kzdNetwork.TimeUnit, 0), kzdNetwork.TimeNow);
            KzdNetwork = kzdNetwork;
        }

        /// <summary>
        /// ネットワークの新規インスタンス化
        /// </summary>
        /// <param name="span">スケジューリング期間</param>
        internal ValvaliaNetwork(ValvaliaSchedulingSpan span)
        {
            // Builds a new span from the given one's fields rather than keeping the caller's
            // instance; KzdNetwork stays unset here.
            SchedulingSpan = new ValvaliaSchedulingSpan(span.Start, span.Finish, span.TimeUnit, span.TimeNow);
        }

        /// <summary>
        /// ネットワークの複製
        /// </summary>
        /// <returns>ネットワークの複製</returns>
        public ValvaliaNetwork Clone()
        {
            // Activities are cloned first, because each constraint and requirement clone is handed
            // the cloned activities so it can refer to them rather than to this network's.
            ValvaliaActivityLibrarian clonedActivities = Activities.Clone();
            List<ValvaliaConstraint> clonedConstraints = new List<ValvaliaConstraint>();
            foreach (ValvaliaConstraint orig in this.Constraints)
            {
                clonedConstraints.Add(orig.Clone(clonedActivities));
            }
            List<ValvaliaActivityRequirement> clonedRequirements = new List<ValvaliaActivityRequirement>();
            foreach (ValvaliaActivityRequirement item in this.Requirements)
            {
                clonedRequirements.Add(item.Clone(clonedActivities));
            }
            return new ValvaliaNetwork(this.SchedulingSpan)
            {
                SchedulingOptions = this.SchedulingOptions.Clone(),
                Activities = clonedActivities,
                Constraints = clonedConstraints,
                Resources = this.Resources.Clone(),
                Calendars = this.Calendars.Clone(),
                Requirements = clonedRequirements,
                Skills = this.Skills.ToList(),
                OnlyDisplayActivities = this.OnlyDisplayActivities == null ? null : this.OnlyDisplayActivities.Clone(),
                CalendarExpression = this.CalendarExpression,
                KzdNetwork = this.KzdNetwork,
            };
        }

        /// <summary>
        /// Properties.Settings.Default.SimpleScheduler picks between the simple factory and the
        /// full one; both build a scheduler with no data loaded.
        /// </summary>
        internal static IScheduler CreateEmptySayaka(bool isWrapped)
        {
            if (Properties.Settings.Default.SimpleScheduler)
            {
                return new SimpleSayakaFactory().CreateScheduler(isWrapped);
            }
            else
            {
                return new SchedulerFactory().CreateScheduler(isWrapped);
            }
        }
        /// <summary>
        /// Sayakaの作成
        /// </summary>
        /// <returns>Sayaka（日程計画エンジン）</returns>
        internal IScheduler CreateSayaka(bool isWrapped)
        {
            IScheduler sayaka = CreateEmptySayaka(isWrapped);
            // Write Back用前段作業（プログラム優先度グループの作業を下げるなど）
            if (SchedulingOptions.Priorities.Any(prioirityItem => prioirityItem.Key == PrioirtyItemKey.Group))
            {
                // Runs only when Group is among the priority keys, before any data reaches the
                // engine.
                Activities.SetPriorityByGroupNote1();
            }

            foreach (ValvaliaActivity item in Activities.GetAll())
            {
                // An activity gets an early start target when the whole schedule is Both or
                // Forward, or when its own direction is Forward.
                if (SchedulingOptions.Direction == ScheduleDirection.Both || SchedulingOptions.Direction == ScheduleDirection.Forward || item.Direction == Direction.Forward)
                {
                    item.SetTargetStartEarly(SchedulingOptions.EarlyTarget);
                }

                // A late finish target is set when the schedule is Both or Forward, or when the
                // activity's own direction is Backward.
                if (SchedulingOptions.Direction == ScheduleDirection.Both || SchedulingOptions.Direction == ScheduleDirection.Forward || item.Direction == Direction.Backward)
                {
                    item.SetTargetFinishLate(SchedulingOptions.LateTarget);
                }

                if (!SchedulingOptions.Split)
                {
                    item.SetUnsplitable();
                }
            }

            // 作業開始時刻指定制約を暦の制約に変換する
            if (this.SchedulingOptions.StartCalendar)
            {
                // These steps change this network's activities and requirements in place, so they
                // must finish before SetActivities and SetActivityRequirements hand the data over.
                this.HandleStartTimeRestriction(Activities.GetAll());
            }

            // WCS制約の処理
            this.SetWCSConditions();

            // 不分割作業
            if (this.SchedulingOptions.Split)
            {
                this.UnsplitSplittables();
            }

            sayaka.SetActivities(Activities.GetAll());
            sayaka.SetCalendars(Calendars.GetAll());

            // A static field, so the mode set here applies to every ValvaliaNetwork in the
            // process, not only this one.
            ValvaliaConstraint.ThickConstraint = this.SchedulingOptions.ThickConstraint;
            sayaka.SetConstraints(Constraints);
            // When the Requirement option is off, the engine gets no resources at all.
            IEnumerable<ValvaliaResource> resources = this.SchedulingOptions.Requirement ? Resources.GetAll() : new List<ValvaliaResource>();
            if (this.SchedulingOptions.RequirementIndeterminate)
            {
                foreach (ValvaliaResource item in resources.Where(res => res.Ignorable))
                {
                    // In indeterminate mode each ignorable resource gets an extra availability
                    // covering the whole scheduling span, using the quantity written here.
                    item.AddAvailability(new ValvaliaAvailability(SchedulingSpan.Start, SchedulingSpan.Finish, 210000m));
                }
            }
            sayaka.SetResources(resources);

            // Indeterminate mode drops requirements on ignorable resources, whatever the
            // Requirement flag says. Otherwise all requirements are kept when Requirement is on,
            // and none when it is off.
            IEnumerable<ValvaliaActivityRequirement> requirements = SchedulingOptions.RequirementIndeterminate ?
                Requirements.Where(req => !((ValvaliaResource)req.Resource).Ignorable) :
                this.SchedulingOptions.Requirement ? this.Requirements : new List<ValvaliaActivityRequirement>();

            // Collects every activity that has at least one Skill or SkillAnd requirement.
            HashSet<IActivity> skillsActivities = new HashSet<IActivity>(requirements.Where(req => req.Resource.ResType == ResType.Skill || req.Resource.ResType == ResType.SkillAnd).Select(req => req.Activity));

            // For those activities only skill requirements survive; for example, an activity
            // needing a skill and a worker keeps only the skill requirement. Activities without
            // skills keep everything.
            requirements = requirements.Where(req => !skillsActivities.Contains(req.Activity) || req.Resource.ResType == ResType.Skill || req.Resource.ResType == ResType.SkillAnd).ToList();

            if (!this.SchedulingOptions.Split)
            {
                foreach (ValvaliaActivityRequirement req in requirements)
                {
                    req.SetUnbreakable();
                }
            }
            // Each activity's duration becomes the latest end among its skill requirements with
            // positive duration; leads 0h and 1h with durations 2h and 3h give max(2h, 4h) = 4h.
            foreach (var reqGroup in requirements.Where(req => (req.Resource.ResType == ResType.Skill || req.Resource.ResType == ResType.SkillAnd) && req.Duration > TimeSpan.Zero).ToLookup(req => req.Activity))
            {
                ((ValvaliaActivity)reqGroup.Key).SetDuration(reqGroup.Max(req => req.Lead + req.Duration.Value));
            }

            sayaka.SetActivityRequirements(requirements);
            sayaka.SetSkills(Skills);

            return sayaka;
        }

        /// <summary>
        /// 作業開始時刻指定を変換する。
        /// </summary>
        /// <param name="activities">作業リスト</param>
        private void HandleStartTimeRestriction(IEnumerable<ValvaliaActivity> activities)
        {
            //ここで開始指定のあるものはCompulsoryStartに変換
            foreach (ValvaliaActivity act in activities.Where(act => !act.CompulsoryStart.HasValue && !string.IsNullOrWhiteSpace(act.StartLimitString)))
            {
                // まず,推定暦かどうかを判定する
                IEnumerable<TimeSpan> fixedStarts = act.StartLimitString.Split(',').Where(str => str.Contains(':') && TimeSpan.TryParse(str, out TimeSpan _)).Select(str => TimeSpan.Parse(str));

                // Entries containing ':' that parse as TimeSpan, such as "8:00,13:30", become
                // fixed start times of day. Activities that already have a CompulsoryStart were
                // filtered out above.
                if (fixedStarts.Any())
                {
                    act.SetFixedStarts(fixedStarts);
                }
                else
                {
                    // With no time entries, the whole string is read as a calendar id; "12" links
                    // calendar 12 when it exists, and anything else is ignored.
                    if (long.TryParse(act.StartLimitString, out long limitId) && this.Calendars.Contains(limitId))
                    {
                        act.SetStartLimit(this.Calendars.Get(limitId));
                    }
                }
            }
        }
        /// <summary>
        /// WCS制約の処理
        /// </summary>
        private void SetWCSConditions()
        {
            TimeSpan tu = this.SchedulingSpan.TimeUnit;
            // Minutes per time unit, used below to convert between total quantity and quantity per
            // unit.
            int timeUnitMinutes = Convert.ToInt32(tu.TotalMinutes);
            if (this.SchedulingOptions.Crashing || this.SchedulingOptions.SlowDown)
            {
                foreach (ValvaliaResource item in Resources.GetAll())
                {
                    item.SetWCS();
                }

                // Worker requirements are grouped by activity and resource pair. The lookup is
                // built before the loop, so removing entries from Requirements inside it does not
                // change the groups.
                var reqActivity = this.Requirements.Where(req => req.Resource.ResType == ResType.Worker).ToLookup(req => new Tuple<IActivity, IResource>(req.Activity, req.Resource));
                foreach (var item in reqActivity)
                {
                    IActivity activity = item.Key.Item1;
                    IResource resource = item.Key.Item2;
                    // A non-rectangle requirement is turned into a total amount: quantity ×
                    // duration minutes / unit minutes. For example, 2 × 180 / 60 = 6. A rectangle
                    // keeps its quantity, and a null Duration falls back to the activity's
                    // duration.
                    decimal quantity = item.Sum(req => (req.ProType != RequirementProfile.Rectangle) ? req.Quantity * Convert.ToInt32((req.Duration ?? activity.Duration).TotalMinutes) / timeUnitMinutes : req.Quantity);

                    foreach (var oldReq in item)
                    {
                        this.Requirements.Remove(oldReq);
                    }

                    // The merged requirement is a rectangle with zero lead and no own duration, so
                    // it spans the whole activity. It is breakable only if every merged
                    // requirement was.
                    this.Requirements.Add(new ValvaliaActivityRequirement(activity, resource, RequirementProfile.Rectangle, quantity, TimeSpan.Zero, null, item.All(req => req.IsBreakable)));
                }

                // Crasingを行わない場合,資源必要量の上限（最大量）を資源必要量に設定する。
                if (!this.SchedulingOptions.Crashing)
                {
                    foreach (var req in this.Requirements.Where(req => req.Resource.ResType == ResType.Worker))
                    {
                        // Converts the total back to a per-unit rate: 6 × 60 / 180 = 2. Without
                        // crashing that rate is the ceiling, so the activity cannot be shortened.
                        req.MaximumQuantity = req.Quantity * timeUnitMinutes / Convert.ToInt32(req.Activity.Duration.TotalMinutes);
                    }
                }

                if (!this.SchedulingOptions.SlowDown)
                {
                    foreach (var req in this.Requirements.Where(req => req.Resource.ResType == ResType.Worker))
                    {
                        // Without slowdown the same per-unit rate becomes the floor, so the
                        // activity cannot be stretched.
                        req.MinimumQuantity = req.Quantity * timeUnitMinutes / Convert.ToInt32(req.Activity.Duration.TotalMinutes);
                    }
                }
            }
            else
            {
                foreach (ValvaliaResource item in this.Resources.GetAll())
                {
                    item.ResetWCS();
                }
            }
        }

        /// <summary>
        /// Applies only to splittable activities without a compulsory start. It walks each
        /// activity's requirement timeline one time unit at a time and removes every unit that no
        /// requirement covers.
        /// </summary>
        private void UnsplitSplittables()
        {
            foreach (var actGrp in this.Requirements.Where(req => req.Activity.CompulsoryStart == null && ((ValvaliaActivity)req.Activity).IsSplittable).ToLookup(req => req.Activity))
            {
                IActivity activity = actGrp.Key;

                // The scan ends at the later of the activity's duration and the latest requirement
                // end.
                TimeSpan endTime = new[] { activity.Duration, actGrp.Max(req => req.Lead + (req.Duration ?? activity.Duration)) }.Max();

                // The scan starts at the earliest lead, which may be negative.
                TimeSpan offset = actGrp.Min(req => req.Lead);
                while (offset < endTime)
                {
                    // 要求のない時間区間を詰める
                    if (actGrp.All(req => req.Lead > offset || req.Lead + (req.Duration ?? activity.Duration) <= offset))
                    {
                        // Before zero, a gap is closed from the left by moving earlier
                        // requirements one unit later. Offset stays put, so the same slot is
                        // tested again.
                        if (offset < TimeSpan.Zero)
                        {
                            foreach (ValvaliaActivityRequirement item in actGrp.Where(req => req.Lead < offset))
                            {
                                item.Lead = item.Lead.Add(this.SchedulingSpan.TimeUnit);
                            }
                        }
                        else
                        {
                            // From zero on, the activity shrinks by one unit and later
                            // requirements move one unit earlier. With a 1h unit, A at 0h for 1h
                            // and B at 2h for 2h, the gap at 1h gives duration 3h and moves B to
                            // 1h.
                            if (offset < activity.Duration)
                            {
                                ((ValvaliaActivity)activity).Duration = activity.Duration.Add(-this.SchedulingSpan.TimeUnit);
                            }

                            foreach (ValvaliaActivityRequirement item in actGrp.Where(req => req.Lead >= offset))
                            {
                                item.Lead = item.Lead.Add(-this.SchedulingSpan.TimeUnit);
                            }

                            // The end is recomputed because both the duration and the leads have
                            // just changed.
                            endTime = new TimeSpan[] { activity.Duration, actGrp.Max(req => req.Lead + (req.Duration ?? activity.Duration)) }.Max();
                        }
                    }
                    else
                    {
                        // Offset advances only when some requirement covers it; otherwise the
                        // removal above brings new content into the same slot.
                        offset = offset.Add(this.SchedulingSpan.TimeUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Sayakaの実行
        /// </summary>
        /// <param name="sayaka">Sayaka（日程計画エンジン）</param>
        /// <param name="comparison">優先する作業の判定に用いるデリゲート</param>
        internal ResultCode Run(IScheduler sayaka, Comparison<IActivityPrioritization> comparison = null)
        {
            if (comparison == null)
            {
                // With no comparison supplied, the order comes from SchedulingOptions.Priorities.
                comparison = this.CreatePriorityComparison();
            }

            var soft = Properties.Settings.Default.SoftLogicSecure;
            var stretchDelay = Properties.Settings.Default.StretchDelay;

            // Only one exact option combination leads to the SetLicenseKeys call below. It needs
            // requirements, the Limit pattern, no crashing, slowdown, thick constraint, start
            // calendar or split, and immediate targets. It also needs FirstIsHighest alternatives,
            // a single EarlyStart or LateFinish priority, and no save options.
            if (SchedulingOptions.Requirement
                && SchedulingOptions.LimitType == LimitPattern.Limit
                && !SchedulingOptions.Crashing
                && !SchedulingOptions.SlowDown
                && SchedulingOptions.ThickConstraint == ThickConstraintMode.None
                && !SchedulingOptions.StartCalendar
                && !SchedulingOptions.Split
                && SchedulingOptions.EarlyTarget == TargetMode.Immediate
                && SchedulingOptions.LateTarget == TargetMode.Immediate
                && SchedulingOptions.AlternativePattern == AlternativeMethod.FirstIsHighest
                && SchedulingOptions.Priorities.Count == 1
                )
            {
                if (SchedulingOptions.Priorities.First().Key == PrioirtyItemKey.EarlyStart
                    || SchedulingOptions.Priorities.First().Key == PrioirtyItemKey.LateFinish)
                {
                    if (SchedulingOptions.SaveOptions.All(svop =>
                    {
                        return svop == SaveOption.None;
                    }))
                    {
                        if (DateTime.Now.Year < 2100)
                        {
                            sayaka.SetLicenseKeys("LICENSE-KEY-PLACEHOLDER", "LICENSE-CODE-PLACEHOLDER");
                        }
                    }
                }
            }

            // The two null arguments are passed as-is; the soft logic and stretch delay flags come
            // from application settings.
            return sayaka.Run(
                SchedulingOptions.Direction,
                SchedulingOptions.LimitType,
                SchedulingOptions.AlternativePattern,
                SchedulingSpan.Start,
                SchedulingSpan.Finish,
                SchedulingSpan.TimeUnit,
                SchedulingSpan.TimeNow,
                comparison,
                null,
                null,
                soft,
                stretchDelay);
        }

        /// <summary>
        /// 複数の優先度判定のためのデリゲートから、それらを組み合わせた新しいデリゲートを作成する。
        /// </summary>
        /// <returns>新デリゲート</returns>
        private Comparison<IActivityPrioritization> CreatePriorityComparison()
        {
            // The comparisons are applied in the order of Priorities, so the first key decides and
            // later keys only break ties.
            List<Comparison<IActivityPrioritization>> comparisons = new List<Comparison<IActivityPrioritization>>();

            foreach (PriorityItem item in this.SchedulingOptions.Priorities)
            {
                switch (item.Key)
                {
                    case PrioirtyItemKey.Group:
                        comparisons.Add((x, y) => x.Priority.CompareTo(y.Priority)); break;
                    case PrioirtyItemKey.Forward:
                        // Forward activities sort before others; activities with equal directions
                        // tie.
                        comparisons.Add((x, y) => { return x.Direction == y.Direction ? 0 : x.Direction == Direction.Forward ? -1 : 1; }); break;
                    case PrioirtyItemKey.Backward:
                        comparisons.Add((x, y) => { return x.Direction == y.Direction ? 0 : x.Direction == Direction.Backward ? -1 : 1; }); break;
                    case PrioirtyItemKey.EarlyStart:
                        // A missing x value counts as latest. A missing y value boxes to null, and
                        // DateTime.CompareTo(object) returns positive for null, so y still sorts
                        // after x.
                        comparisons.Add((x, y) => (x.EarlyStart ?? DateTime.MaxValue).CompareTo(y.EarlyStart)); break;
                    case PrioirtyItemKey.LateStart:
                        comparisons.Add((x, y) => (x.LateStart ?? DateTime.MaxValue).CompareTo(y.LateStart)); break;
                    case PrioirtyItemKey.EarlyFinish:
                        // The operands are swapped, so the later early finish sorts first.
                        comparisons.Add((x, y) => (y.EarlyFinish ?? DateTime.MaxValue).CompareTo(x.EarlyFinish)); break;
                    case PrioirtyItemKey.LateFinish:
                        // Swapped as well, so the later late finish sorts first; a missing y value
                        // counts as DateTime.MinValue.
                        comparisons.Add((x, y) => (y.LateFinish ?? DateTime.MinValue).CompareTo(x.LateFinish)); break;
                    case PrioirtyItemKey.EarlyLate:
                        comparisons.Add((x, y) =>
                        {
                            if (x.Direction == y.Direction)
                            {
                                // Forward pairs compare by early start ascending and backward
                                // pairs by late finish descending. Pairs with different directions
                                // tie.
                                return (x.Direction == Direction.Forward ?
                                    (x.EarlyStart ?? DateTime.MaxValue).CompareTo(y.EarlyStart) :
                                    (y.LateFinish ?? DateTime.MinValue).CompareTo(x.LateFinish));
                            }
                            return 0;
                        });
                        break;
                    case PrioirtyItemKey.TotalFloat:
                        // Smaller total float sorts first.
                        comparisons.Add((x, y) => x.TotalFloat.CompareTo(y.TotalFloat)); break;
                    case PrioirtyItemKey.Duration:
                        comparisons.Add((x, y) => y.Duration.CompareTo(x.Duration)); break;
                    case PrioirtyItemKey.RequirementCost:
                        comparisons.Add((x, y) => y.Cost.CompareTo(x.Cost)); break;
                }
            }

            // Returns the first non-zero result in list order; if every comparison ties, or
            // Priorities is empty, it returns 0.
            return (x, y) => { foreach (Comparison<IActivityPrioritization> item in comparisons) { if (item == null) { return 0; } int r = item(x, y); if (r != 0) { return r; } } return 0; };
        }

        /// <summary>
        /// 失敗した作業を取得する
        /// </summary>
        internal IEnumerable<ValvaliaActivity> GetFailedActivities()
        {
            // Only activities that have a result count. A result counts as failed when it has a
            // compulsory date error or the StartTooLate status.
            return this.Activities.GetAll().Where(activity => activity.ActivityResult != null && (activity.ActivityResult.CompulsoryDateError || activity.ActivityResult.Status == ScheduleStatus.StartTooLate));
        }

        internal decimal GetTotalOverloadCost()
        {
            // Runs all of CreateSayaka's preparation on this network, which changes its activities
            // and requirements, and builds a new scheduler just to read the cost.
            // GetMaximumOverload does the same.
            return this.CreateSayaka(false).GetTotalOverloadCost();
        }
        
        internal decimal GetMaximumOverload()
        {
            return this.CreateSayaka(false).GetMaxOverloadCost();
        }
    }
}

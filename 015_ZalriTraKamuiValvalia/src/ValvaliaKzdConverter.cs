/*
 * Converts a chart's activity network into a scheduler network, and later writes the scheduling
 * results back into the chart document. KzdToValvalia fills one ValvaliaNetwork in a fixed order.
 * Calendars come first, then resources, availabilities, activities, constraints and requirements,
 * because each later step looks up entries the earlier ones registered by code or number.
 * SaveToKzd reads each activity's ActivityResult and copies dates into the chart activity. It
 * rebuilds that activity's resource bars with one of four strategies, fills note slots from the
 * save options and constraint statuses, and stores the serialized options. GreyOutExcept sets a
 * status flag on bars outside a given set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    /// <summary>
    /// Two-way bridge between the chart document and the scheduler network: KzdToValvalia builds the
    /// network, SaveToKzd writes the scheduled results back into the chart.
    /// </summary>
    internal static class ValvaliaKzdConverter
    {
        /// <summary>
        /// Returns a fresh network built from the chart network. The convert calls depend on their
        /// order: resources resolve their calendar through Calendars.Get, and availabilities,
        /// activities and requirements resolve resources through Resources.Get. Constraints and
        /// requirements resolve activities, so reordering these calls would make the lookups miss.
        /// </summary>
        internal static ValvaliaNetwork KzdToValvalia(KzdNetwork kzdNetwork)
        {
            var valvaliaNetwork = new ValvaliaNetwork(kzdNetwork);

            // Null when the chart stores no options or when deserialization throws
            // InvalidOperationException.
            valvaliaNetwork.SchedulingOptions = GetOptionsFromProjectDescription(kzdNetwork.SchedulingOptions);

            ConvertCalendars(kzdNetwork, valvaliaNetwork);
            ConvertResources(kzdNetwork, valvaliaNetwork);
            ConvertAvailabilities(kzdNetwork, valvaliaNetwork);
            ConvertActivities(kzdNetwork, valvaliaNetwork);
            ConvertConstraints(kzdNetwork, valvaliaNetwork);
            ConvertRequirements(kzdNetwork, valvaliaNetwork);

            valvaliaNetwork.CalendarExpression = kzdNetwork.CalendarExpression;

            return valvaliaNetwork;
        }

        /// <summary>
        /// Alternatives is a semicolon-separated list of resource codes, read only for activities
        /// that are not fixed. Codes with no matching resource are skipped, and so are resources
        /// that are neither Normal nor LinkedChildSkill. Priority counts accepted resources only:
        /// for "A;X;B" with X unknown, A gets priority 1, B gets 2, and skillCodes becomes "A;B;".
        /// </summary>
        private static void ConvertActivities(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdActivity activity in kzdNetwork.KzdActivities)
            {
                var hasAlternative = false;
                var alternatives = new List<IAlternativeResource>();
                // Each accepted code is appended with a trailing semicolon. The resulting string
                // becomes the code of a combined skill resource, so activities listing the same
                // accepted codes in the same order share one skill.
                var skillCodes = "";

                if (activity.Alternatives != null && !activity.Fix)
                {
                    var resources = activity.Alternatives.Split(';');

                    int priority = 1;
                    foreach (var resource in resources)
                    {
                        var res = valvaliaNetwork.Resources.Get(resource);
                        if (res != null)
                        {
                            if (res.ResType == ResType.Normal || res.ResType == ResType.LinkedChildSkill)
                            {
                                alternatives.Add(new ValvaliaAlternativeResource(res, priority++, 1, 1));
                                skillCodes = skillCodes + res.ResCode + ";";
                            }
                        }
                    }

                    // If no listed code survives the filter, the activity is treated as having no
                    // alternatives and gets no skill requirement.
                    hasAlternative = alternatives.Any();
                }

                // The activity's calendar is looked up by its Wpn number, and its group note is
                // read from its bar.
                ValvaliaActivity valvaliaActivity = new ValvaliaActivity(activity, activity.Fix, false,
                    valvaliaNetwork.Calendars.Get(activity.Wpn), hasAlternative, kzdNetwork.GetGroupNote1(activity.Bar));

                valvaliaNetwork.Activities.Add(valvaliaActivity);

                if (hasAlternative)
                {
                    // An existing resource with the combined code is reused. A new resource and
                    // its ValvaliaSkill are created only the first time a given code string
                    // appears, so the skill's alternative list comes from the first activity that
                    // produced it.
                    var skillResource = valvaliaNetwork.Resources.Get(skillCodes);

                    if (skillResource == null)
                    {
                        // Built with an empty name, zero overload cost and no calendar, and with
                        // true as the last flag, where ConvertResources passes false.
                        skillResource = new ValvaliaResource(skillCodes, "", 0, null, false, true);

                        valvaliaNetwork.Resources.Add(skillResource);
                        valvaliaNetwork.Skills.Add(new ValvaliaSkill(skillResource, alternatives));
                    }

                    // Every activity with alternatives gets exactly one requirement on the
                    // combined skill resource, whether that resource was just created or reused.
                    valvaliaNetwork.Requirements.Add(new ValvaliaActivityRequirement(valvaliaActivity, skillResource,
                        RequirementProfile.Standard, 1, TimeSpan.Zero, null, false, decimal.MaxValue, 0));
                }
            }
        }

        /// <summary>
        /// Both ends are found by activity number among the activities already converted, and the
        /// constraint's calendar is looked up by its Wpnc number.
        /// </summary>
        private static void ConvertConstraints(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdConstraint kzdConstraint in kzdNetwork.KzdConstraints)
            {
                valvaliaNetwork.Constraints.Add(new ValvaliaConstraint(valvaliaNetwork.Activities.Get(kzdConstraint.PrecedingActivityNo),
                    valvaliaNetwork.Activities.Get(kzdConstraint.SucceedingActivityNo),
                    kzdConstraint.ConstraintType, kzdConstraint.Duration, valvaliaNetwork.Calendars.Get(kzdConstraint.Wpnc),
                    kzdConstraint.IsThick));
            }
        }

        /// <summary>
        /// A requirement whose activity number matches no converted activity is dropped. The last
        /// constructor argument is true only when the activity allows more than one split.
        /// </summary>
        private static void ConvertRequirements(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdRequirement kzdRequirement in kzdNetwork.KzdRequirements)
            {
                var valvaliaActivity = valvaliaNetwork.Activities.Get(kzdRequirement.ActivityNo);

                if (valvaliaActivity != null)
                {
                    var valvaliaResource = valvaliaNetwork.Resources.Get(kzdRequirement.ResCode);

                    // Requirements on a skill resource are not added for activities that have a
                    // compulsory start.
                    if (valvaliaResource.IsSkill && valvaliaActivity.CompulsoryStart.HasValue)
                    {
                        continue;
                    }

                    valvaliaNetwork.Requirements.Add(new ValvaliaSkillActivityRequirement(valvaliaActivity, valvaliaResource, kzdRequirement, valvaliaActivity.MaximumSplits > 1));
                }
            }
        }

        /// <summary>
        /// Each chart calendar becomes a keyed calendar item. The key is the number that activities
        /// (Wpn), constraints (Wpnc) and resources (Wpnr) use to find it.
        /// </summary>
        private static void ConvertCalendars(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdCalendar defCalendar in kzdNetwork.KzdCalendars)
            {
                KeyValuePair<long, ICalendarItem> calendar = defCalendar.ToCalendar();

                valvaliaNetwork.Calendars.Add(calendar.Key, calendar.Value);
            }
        }

        /// <summary>
        /// Availabilities attach to their resource by code. A code with no resource is ignored,
        /// which is why this step must follow ConvertResources.
        /// </summary>
        private static void ConvertAvailabilities(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdAvailability kzdAvailability in kzdNetwork.KzdAvailabilities)
            {
                ValvaliaResource valvaliaResource = valvaliaNetwork.Resources.Get(kzdAvailability.ResCode);

                if (valvaliaResource != null)
                {
                    valvaliaResource.AddAvailability(new ValvaliaAvailability(kzdAvailability.DateFrom,
                        kzdAvailability.DateTo, kzdAvailability.Qty));
                }
            }
        }

        /// <summary>
        /// Works in two passes. The first pass adds every chart resource, with an overload cost
        /// parsed from its name. The second pass walks all registered resources flagged as skills:
        /// it links linked child skills to their parent and registers each skill with alternatives
        /// derived from its name. Both need the full resource list from the first pass in place.
        /// </summary>
        private static void ConvertResources(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
        {
            foreach (KzdResource kzdResource in kzdNetwork.KzdResources)
            {
                var overloadCost = GetOverloadCost(kzdResource.ResName);

                ValvaliaResource valvaliaResource =
                    new ValvaliaResource(kzdResource.ResCode, kzdResource.ResName, overloadCost,
                        kzdResource.Wpnr.HasValue ? valvaliaNetwork.Calendars.Get(kzdResource.Wpnr.Value) : null,
                        kzdResource.Ignorable, false);

                valvaliaNetwork.Resources.Add(valvaliaResource);
            }

            foreach (var skill in valvaliaNetwork.Resources.GetAll().Where(r => r.IsSkill))
            {
                if (skill.IsLinkedChildSkill)
                {
                    skill.Parent = skill.GetParentLinkedSkillResource(valvaliaNetwork.Resources);
                }

                var alternatives = ValvaliaSkill.GetAlternatives(skill.ResName, valvaliaNetwork.Resources);
                valvaliaNetwork.Skills.Add(new ValvaliaSkill(skill, alternatives));
            }
        }

        /// <summary>
        /// Reads the number between the first '&lt;' and the first '&gt;' in the name. For
        /// "Crane&lt;2.5&gt;", from is 5 and to is 9, so Substring(6, 3) gives "2.5" and the cost
        /// is 2.5. A null name, missing brackets, '&gt;' before '&lt;', "&lt;&gt;" or unparsable
        /// text all give 1, and so does a parsed value of zero or below.
        /// </summary>
        private static decimal GetOverloadCost(string resourceName)
        {
            if (resourceName != null)
            {
                int from = resourceName.IndexOf('<');
                int to = resourceName.IndexOf('>');

                if (from >= 0 && to > 0 && to - from > 0)
                {
                    if (decimal.TryParse(resourceName.Substring(from + 1, to - from - 1), out var cost))
                    {
                        return cost > 0 ? cost : 1m;
                    }
                }
            }

            return 1m;
        }

        /// <summary>
        /// Runs in this order: group-note statistics (only for the SaveGroupNotes direction), then
        /// per-activity dates and resource bars, then save-option notes, then constraint statuses,
        /// and finally the serialized options are stored back into the document.
        /// </summary>
        internal static void SaveToKzd(KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork, KZDocument kzDocument, KZCommand kzCommand)
        {
            if (valvaliaNetwork.ProcessDirection == ProcessDirection.SaveGroupNotes)
            {
                SetGroupNotesStatistics(kzCommand, valvaliaNetwork);
            }

            // Keyed by the bar's stored object id as a string, which is what
            // ValvaliaActivity.ActivityId is matched against. ToDictionary throws if two chart
            // activities share an id.
            var kzdActivityDictionary = kzdNetwork.KzdActivities.ToDictionary(act => act.Bar.S_STORED_OBJID.ToString());
            // Groups the document's resource bars by their activity's stored id. ToLookup
            // materializes this grouping before the loop, so bars removed or inserted during the
            // loop do not change it.
            Dictionary<UPString, IGrouping<UPString, ResourceBar>> resourceDict = kzDocument.ResourceBars.ToLookup(bar => bar.GetActivityBar().S_STORED_OBJID).ToDictionary(grp => grp.Key);

            foreach (ValvaliaActivity valvaliaActivity in valvaliaNetwork.Activities.GetAll())
            {
                if (kzdActivityDictionary.TryGetValue(valvaliaActivity.ActivityId, out KzdActivity kzdActivity))
                {
                    if (valvaliaActivity.ActivityResult != null)
                    {
                        // Dates and duration are copied only when start, finish and duration all
                        // have values. Otherwise the chart activity keeps its previous values.
                        if (valvaliaActivity.ActivityResult.ScheduledStart.HasValue &&
                            valvaliaActivity.ActivityResult.ScheduledFinish.HasValue &&
                            valvaliaActivity.ActivityResult.ScheduledDuration.HasValue)
                        {
                            kzdActivity.EarlyStart = (DateTime)valvaliaActivity.ActivityResult.ScheduledStart;
                            kzdActivity.EarlyFinish = (DateTime)valvaliaActivity.ActivityResult.ScheduledFinish;
                            kzdActivity.Duration = (TimeSpan)valvaliaActivity.ActivityResult.ScheduledDuration;
                        }

                        // Only the first matching strategy runs. Activities with alternatives come
                        // first, then any activity with a PostponeSkill requirement. Splitting
                        // applies only when the Split option is on and the activity is splittable,
                        // and every other activity falls to the usual update.
                        if (valvaliaActivity.ActivityResult.ScheduledRequirements != null)
                        {
                            if (valvaliaActivity.IsSkills)
                            {
                                UpdateAlternativeResources(kzDocument, valvaliaActivity);
                            }
                            else if (valvaliaActivity.ActivityResult.ScheduledRequirements.Any(req => req.Resource.ResType == ResType.PostponeSkill))
                            {
                                UpdateWCSResources(kzDocument, valvaliaActivity, kzdNetwork.TotalQtyRatio);
                            }
                            else if (valvaliaNetwork.SchedulingOptions.Split && valvaliaActivity.IsSplittable)
                            {
                                UpdateSplitResources(valvaliaNetwork, kzDocument, valvaliaActivity, kzdNetwork.TotalQtyRatio);
                            }
                            else
                            {
                                UpdateUsualResources(valvaliaNetwork, kzDocument, resourceDict, valvaliaActivity, kzdNetwork.TotalQtyRatio);
                            }
                        }
                    }
                }
            }

            // Under ResourceLimit or Mix, the status text relaxes its window check according to
            // the analyzed direction (see GetOptionString).
            var isResourceLimit = valvaliaNetwork.SchedulingOptions.LimitType == LimitPattern.ResourceLimit || valvaliaNetwork.SchedulingOptions.LimitType == LimitPattern.Mix;

            // Save option i writes to note slot i + 4. For options [ScheduleStatus, None,
            // TotalFloat], note 4 gets the status, note 5 is left unchanged and note 6 gets the
            // total float.
            for (int i = 0; i < valvaliaNetwork.SchedulingOptions.SaveOptions.Count; i++)
            {
                var saveOption = valvaliaNetwork.SchedulingOptions.SaveOptions[i];
                if (saveOption == SaveOption.None)
                {
                    continue;
                }

                foreach (ValvaliaActivity valvaliaActivity in valvaliaNetwork.Activities.GetAll())
                {
                    if (kzdActivityDictionary.TryGetValue(valvaliaActivity.ActivityId,
                        out KzdActivity kzdActivity))
                    {
                        if (valvaliaActivity.ActivityResult != null)
                        {
                            // The whole activity list is walked once per save option, and only
                            // activities with a result and a chart counterpart are written.
                            kzdActivity.SaveOneNote(i + 4, GetOptionString(saveOption, valvaliaActivity, kzCommand.DurationDisplayUnit, valvaliaNetwork.SchedulingSpan.TimeNow, isResourceLimit));
                        }
                    }
                }
            }

            if (valvaliaNetwork.SchedulingOptions.SaveConstraintStatus)
            {
                // Chart constraints are keyed by the stored ids of their two ends. ToDictionary
                // throws if two chart constraints join the same pair.
                var constraintDictionary = kzCommand.Document.Constraints.ToDictionary(con =>
                    new Tuple<string, string>(con.Precedence.S_STORED_OBJID, con.Subsequent.S_STORED_OBJID));

                foreach (ValvaliaConstraint valvaliaConstraint in valvaliaNetwork.Constraints)
                {
                    // The as-casts assume that both ends are ValvaliaActivity. Any other type would
                    // give a null and throw here.
                    var key = new Tuple<string, string>(
                        (valvaliaConstraint.PrecedingActivity as ValvaliaActivity).ActivityId,
                        (valvaliaConstraint.SucceedingActivity as ValvaliaActivity).ActivityId);

                    // A scheduler constraint with no chart constraint on the same pair is skipped.
                    // The status text goes into note slot 0.
                    if (constraintDictionary.TryGetValue(key, out var kzdConstraint))
                    {
                        kzdConstraint.S_NOTE[0] = GetStatusString(valvaliaConstraint.ConstraintResult.Status);
                    }
                }
            }

            // The options, possibly changed during scheduling, are written into the chart so that
            // the next KzdToValvalia call reads them back.
            kzdNetwork.SetSchedulingOptions(kzDocument, valvaliaNetwork.SchedulingOptions.Serialize());
        }

        private static void SetGroupNotesStatistics(KZCommand command, ValvaliaNetwork valvaliaNetwork)
        {
            // Activities are indexed by ActivityId so the tree walk can match bars by stored id.
            // ToDictionary throws on duplicate ids.
            var valvaliaDictionary = valvaliaNetwork.Activities.GetAll().ToDictionary(act => act.ActivityId);

            SetDescendantsGroupNotesStatistics(command, valvaliaNetwork, valvaliaDictionary, command.Document.GetRootNode(command.Document.ActiveTreeId));
        }

        /// <summary>
        /// Visits every node below baseNode depth-first. For each node it collects the scheduled
        /// activities whose bars sit on its direct non-group child nodes, and writes two spans into
        /// the node: the early span into note 1 and the scheduled span into note 2. The collection
        /// is a lazy query, so it is evaluated again for each Min and Max.
        /// </summary>
        private static void SetDescendantsGroupNotesStatistics(KZCommand command, ValvaliaNetwork valvaliaNetwork, IDictionary<string, ValvaliaActivity> activityDictionary, KzTreeNode baseNode)
        {
            foreach (var node in baseNode.Nodes)
            {
                var valvaliaActivities = node.Nodes.Where(nod => !nod.IsGroupNode).SelectMany(nod => nod.AbstractBars)
                    .Where(bar => bar.IsActivityBar()).Select(bar => bar.GetActivityBar().S_STORED_OBJID.ToString()).Where(id => activityDictionary.ContainsKey(id)).Select(id => activityDictionary[id]);

                // Min and Max over nullable DateTime skip nulls and return null for an empty
                // sequence, so a node with no matched activities keeps its previous notes.
                var minEarlyStart = valvaliaActivities.Min(act => act.ActivityResult.EarlyStart);
                var maxEarlyFinish = valvaliaActivities.Max(act => act.ActivityResult.EarlyFinish);
                if (minEarlyStart.HasValue && maxEarlyFinish.HasValue)
                {
                    // Worked example: an earliest early start of 08:00 and a latest early finish
                    // of 17:00 on the same day, with display unit 60, give "9 時間".
                    node.S_NOTE[1] = GetDurationString(maxEarlyFinish.Value.Subtract(minEarlyStart.Value), command.DurationDisplayUnit);
                }

                var minPlanStart = valvaliaActivities.Min(act => act.ActivityResult.ScheduledStart);
                var maxPlanFinish = valvaliaActivities.Max(act => act.ActivityResult.ScheduledFinish);
                if (minPlanStart.HasValue && maxPlanFinish.HasValue)
                {
                    node.S_NOTE[2] = GetDurationString(maxPlanFinish.Value.Subtract(minPlanStart.Value), command.DurationDisplayUnit);
                }

                SetDescendantsGroupNotesStatistics(command, valvaliaNetwork, activityDictionary, node);
            }
        }

        /// <summary>
        /// Turns one save option into note text for an activity. ScheduleStatus maps each status to
        /// a one-character mark. A Normal activity starting before time-now gets its own mark.
        /// Otherwise the activity passes when its start is not before ScheduledEarlyStart and its
        /// finish is not after ScheduledLateFinish. Under a resource limit, a Forward direction
        /// waives the start test and a Backward direction waives the finish test.
        /// </summary>
        private static string GetOptionString(SaveOption option, ValvaliaActivity valvaliaActivity, int displayUnit, DateTime timenow, bool isResourceLimit)
        {
            switch (option)
            {
                case SaveOption.None:
                    return null;

                case SaveOption.ScheduleStatus:
                    switch (valvaliaActivity.ActivityResult.Status)
                    {
                        case ScheduleStatus.Normal:
                            // Lifted comparisons on nullable DateTime are false when either side
                            // is null, so a missing start never gets this mark.
                            if (valvaliaActivity.ActivityResult.ScheduledStart < timenow)
                                return "前";
                            // Example: start 10:00 against a scheduled early start of 09:00 passes
                            // the first test. A finish at 18:00 against a late finish of 17:00
                            // fails the second, unless isResourceLimit is true and the direction
                            // is Backward, which still yields the passing mark.
                            if ((valvaliaActivity.ActivityResult.ScheduledEarlyStart <= valvaliaActivity.ActivityResult.ScheduledStart || (isResourceLimit && valvaliaActivity.ActivityResult.AnalyzedDirection == Direction.Forward))
                                && (valvaliaActivity.ActivityResult.ScheduledLateFinish >= valvaliaActivity.ActivityResult.ScheduledFinish || (isResourceLimit && valvaliaActivity.ActivityResult.AnalyzedDirection == Direction.Backward)))
                                return "成";
                            return "外";
                        case ScheduleStatus.Delay:
                            // Delayed activities use the same window test as Normal ones, but with
                            // their own pair of marks.
                            if ((valvaliaActivity.ActivityResult.ScheduledEarlyStart <= valvaliaActivity.ActivityResult.ScheduledStart || (isResourceLimit && valvaliaActivity.ActivityResult.AnalyzedDirection == Direction.Forward))
                                && (valvaliaActivity.ActivityResult.ScheduledLateFinish >= valvaliaActivity.ActivityResult.ScheduledFinish || (isResourceLimit && valvaliaActivity.ActivityResult.AnalyzedDirection == Direction.Backward)))
                                return "過";
                            return "超";
                        case ScheduleStatus.Unscheduled:
                            return "失";
                        case ScheduleStatus.NotSchedulable:
                            return "未";
                        default:
                            return null;
                    }

                case SaveOption.ScheduledOrder:
                    return valvaliaActivity.ActivityResult.ScheduleOrder.ToString();

                case SaveOption.TotalFloat:
                    return GetDurationString(valvaliaActivity.ActivityResult.TotalFloat, displayUnit);

                case SaveOption.FreeFloat:
                    return GetDurationString(valvaliaActivity.ActivityResult.FreeFloat, displayUnit);

                // All date options use the Western expression, regardless of the network's
                // CalendarExpression.
                case SaveOption.EarlyStart:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.EarlyStart,
                        CalendarExpression.Western);

                case SaveOption.EarlyFinish:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.EarlyFinish,
                        CalendarExpression.Western);

                case SaveOption.LateStart:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.LateStart,
                        CalendarExpression.Western);

                case SaveOption.LateFinish:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.LateFinish,
                        CalendarExpression.Western);

                case SaveOption.AnalyzedDirection:
                    return valvaliaActivity.ActivityResult.AnalyzedDirection.ToString();
                
                case SaveOption.ScheduledEarlyStart:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.ScheduledEarlyStart, CalendarExpression.Western);

                case SaveOption.ScheduledLateFinish:
                    return FormUtility.DateTimeString(valvaliaActivity.ActivityResult.ScheduledLateFinish, CalendarExpression.Western);

                // An empty string blanks the note slot, while null is returned for None and
                // unknown options.
                case SaveOption.Clear:
                    return "";

                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a constraint result status to the text stored in the chart constraint's first note.
        /// None gives an empty string and any unlisted status gives null.
        /// </summary>
        private static string GetStatusString(ConstraintStatus status)
        {
            switch (status)
            {
                case ConstraintStatus.None:
                    return "";

                case ConstraintStatus.Unscheduled:
                    return "未";

                case ConstraintStatus.Delay:
                    return "超";

                case ConstraintStatus.Ignored:
                    return "捨";

                case ConstraintStatus.Forced:
                    return "切";

                default:
                    return null;
            }
        }

        /// <summary>
        /// displayUnit is a number of minutes: 1, 60 or 1440 select minutes, hours or days. The
        /// "#,0.##" format adds group separators and at most two decimals, so 90 minutes with unit
        /// 60 gives "1.5 時間". Other units fall back to the TimeSpan's default text, and a null
        /// value gives a fixed fallback text.
        /// </summary>
        private static string GetDurationString(TimeSpan? value, int displayUnit)
        {
            if (value.HasValue)
            {
                switch (displayUnit)
                {
                    case 1:
                        return value.Value.TotalMinutes.ToString("#,0.##") + " 分";

                    case 60:
                        return value.Value.TotalHours.ToString("#,0.##") + " 時間";

                    case 1440:
                        return value.Value.TotalDays.ToString("#,0.##") + " 日";

                    default:
                        return value.ToString();
                }
            }

            return "エラー";
        }

        private static SchedulingOptions GetOptionsFromProjectDescription(string optionsXML)
        {
            SchedulingOptions options;

            if (optionsXML != null)
            {
                // Only InvalidOperationException is caught and turned into null. Any other
                // exception from Deserialize propagates to the caller.
                try
                {
                    options = SchedulingOptions.Deserialize(optionsXML);
                }
                catch (InvalidOperationException)
                {
                    options = null;
                }
            }
            else
            {
                return null;
            }

            return options;
        }

        /// <summary>
        /// Acts only when the activity had resource bars in the pre-save snapshot and at least one
        /// of them is on a skill resource. It removes the non-skill bars, keeps the skill bars, and
        /// adds one bar per scheduled requirement, leaving out MainSkill and Time resources.
        /// </summary>
        private static void UpdateUsualResources(ValvaliaNetwork valvaliaNetwork, KZDocument kzDocument, Dictionary<UPString, IGrouping<UPString, ResourceBar>> resourceDict, ValvaliaActivity scheduledActivity, decimal totalQtyRatio)
        {
            if (resourceDict.TryGetValue(new UPString(scheduledActivity.ActivityId), out var activityResourceBars) && activityResourceBars.Any(bar => valvaliaNetwork.Resources.Get(bar.S_RES_CODE).IsSkill))
            {
                // Materialized with ToList before any bar is removed from the document.
                foreach (var bar in activityResourceBars.Where(bar => !valvaliaNetwork.Resources.Get(bar.S_RES_CODE).IsSkill).ToList())
                {
                    kzDocument.ResourceBars.Remove(bar);
                }

                var activityBar = kzDocument.ActivityBars.Find(act => act.S_STORED_OBJID == scheduledActivity.ActivityId);
                var scheduledRequirements = scheduledActivity.ActivityResult.ScheduledRequirements.Where(
                    req => req.Resource.ResType != ResType.MainSkill &&
                           req.Resource.ResType != ResType.Time);
                    
                // The classic setting appends bars at the end of the list in requirement order.
                if (Properties.Settings.Default.RequirementOrderClassic)
                {
                    foreach (var requirement in scheduledRequirements)
                    {
                        kzDocument.ResourceBars.Add(CreateResourceBar(activityBar, requirement, totalQtyRatio));
                    }
                }
                else
                {
                    // Each requirement gets a rank of (position of its resource in name order,
                    // position within that resource by lead).
                    var barOrderDictionary = new Dictionary<IRequirement, Tuple<int, int>>();
                    var resLocation = 0;
                    foreach (var reqGroup in scheduledRequirements.ToLookup(req => req.Resource.ToString()).OrderBy(grp => grp.Key))
                    {
                        var reqLocation = 0;
                        foreach (var req in reqGroup.OrderBy(req => req.Lead))
                        {
                            barOrderDictionary.Add(req, new Tuple<int, int>(resLocation, reqLocation++));
                        }
                        resLocation++;
                    }

                    // Sorted by position within resource, then by resource, then reversed and
                    // inserted one by one at index 0, so the bars end up at the front in ascending
                    // order. Example: A at lead 0 is (0,0), A at lead 30 is (0,1), and B at lead 0
                    // is (1,0). The final front order is A0, B0, A30, so the first piece of every
                    // resource comes before the second pieces.
                    foreach (var requirement in scheduledRequirements.OrderBy(req => barOrderDictionary[req].Item2).ThenBy(req => barOrderDictionary[req].Item1).Reverse())
                    {
                        kzDocument.ResourceBars.Insert(0, CreateResourceBar(activityBar, requirement, totalQtyRatio));
                    }
                }
            }
        }

        /// <summary>
        /// Lead and duration are stored as whole minutes via Convert.ToInt32, which rounds to
        /// nearest with ties to even. A null duration stays null, and S_PROTYPE is 1 for the Fixed
        /// profile and 0 otherwise.
        /// </summary>
        private static ResourceBar CreateResourceBar(ActivityBar activityBar, IRequirement scheduledRequirement, decimal totalQtyRatio)=>
            new ResourceBar(activityBar)
            {
                S_RES_CODE = new UPString(((ValvaliaResource)scheduledRequirement.Resource).ResCode),
                S_LEADR = Convert.ToInt32(scheduledRequirement.Lead.TotalMinutes),
                S_DUR = scheduledRequirement.Duration == null ? (int?)null : Convert.ToInt32(scheduledRequirement.Duration.Value.TotalMinutes),
                S_QTY = GetKzdQuantity(scheduledRequirement, totalQtyRatio),
                S_PROTYPE = scheduledRequirement.ProType == RequirementProfile.Fixed ? 1 : 0
            };

        private static void UpdateWCSResources(KZDocument kzDocument, ValvaliaActivity scheduledActivity, decimal totalQtyRatio)
        {
            var activityBar = kzDocument.ActivityBars.Find(act => act.S_STORED_OBJID == scheduledActivity.ActivityId);
            // Uses the resource code of the first PostponeSkill requirement, and First throws if
            // there is none. The strategy choice in SaveToKzd ensures at least one exists.
            string wcsResCode = scheduledActivity.ActivityResult.ScheduledRequirements.First(req => req.Resource.ResType == ResType.PostponeSkill).Resource.ToString();

            foreach (var resBar in activityBar.ResourceBars.Where(resBar => resBar.S_RES_CODE == wcsResCode))
            {
                kzDocument.ResourceBars.Remove(resBar);
            }

            ResourceBar lastResourceBar = null;
            var resourceBarList = new List<ResourceBar>();

            // Requirements on PostponeSkill resources, sorted by lead, form one sequence. A
            // requirement extends the previous bar when it starts exactly where that bar ends and
            // has the same profile and quantity. Resource codes are not compared here.
            foreach (var requirement in scheduledActivity.ActivityResult.ScheduledRequirements.Where(req => req.Resource.ResType == ResType.PostponeSkill).OrderBy(req => req.Lead))
            {
                int? duration = (requirement.Duration == null) ? (int?)null : Convert.ToInt32(requirement.Duration.Value.TotalMinutes);
                int lead = Convert.ToInt32(requirement.Lead.TotalMinutes);
                var proType = requirement.ProType == RequirementProfile.Fixed ? 1 : 0;
                var quantity = GetKzdQuantity(requirement, totalQtyRatio);

                // If the previous bar's duration is null, the sum is null and the inequality is
                // true, so a new bar always starts after a null duration.
                if (lastResourceBar == null || lastResourceBar.S_LEADR + lastResourceBar.S_DUR != lead || lastResourceBar.S_PROTYPE != proType
                    || lastResourceBar.S_QTY != quantity)
                {
                    lastResourceBar = new ResourceBar(activityBar)
                    {
                        S_RES_CODE = new UPString(requirement.Resource.ToString()),
                        S_DUR = duration,
                        S_LEADR = lead,
                        S_PROTYPE = proType,
                        S_QTY = quantity
                    };

                    resourceBarList.Add(lastResourceBar);
                }
                else
                {
                    // Example: lead 0 with 60 minutes, then lead 60 with 30 minutes at the same
                    // quantity, become one bar at lead 0 lasting 90. A following piece at lead 120
                    // opens a new bar.
                    lastResourceBar.S_DUR += duration;
                }
            }

            if (Properties.Settings.Default.RequirementOrderClassic)
            {
                resourceBarList.ForEach(rsb => kzDocument.ResourceBars.Add(rsb));
            }
            else
            {
                // Sorted by lead and inserted in reverse at index 0, so these bars sit at the
                // front of the document list in ascending lead order.
                resourceBarList.OrderBy(rsb => rsb.S_LEADR).Reverse().ToList().ForEach(rsb => kzDocument.ResourceBars.Insert(0, rsb));
            }
        }

        /// <summary>
        /// Removes the activity's non-skill bars, then rebuilds bars from all scheduled
        /// requirements, sorted by resource text and then lead, merging pieces that continue one
        /// another. Unlike UpdateUsualResources, no resource types are filtered out here.
        /// </summary>
        private static void UpdateSplitResources(ValvaliaNetwork valvaliaNetwork, KZDocument kzDocument, ValvaliaActivity scheduledActivity, decimal totalQtyRatio)
        {
            var activityBar = kzDocument.ActivityBars.Find(act => act.S_STORED_OBJID == scheduledActivity.ActivityId);

            foreach (var bar in activityBar.ResourceBars.Where(bar => !valvaliaNetwork.Resources.Get(bar.S_RES_CODE).IsSkill))
            {
                kzDocument.ResourceBars.Remove(bar);
            }

            ResourceBar lastResourceBar = null;
            var resourceBarList = new List<ResourceBar>();

            foreach (var requirement in scheduledActivity.ActivityResult.ScheduledRequirements.OrderBy(req => req.Resource.ToString())
                            .ThenBy(req => req.Lead))
            {
                UPString resCode = new UPString(requirement.Resource.ToString());
                int? duration = (requirement.Duration == null) ? (int?)null : Convert.ToInt32(requirement.Duration.Value.TotalMinutes);
                int lead = Convert.ToInt32(requirement.Lead.TotalMinutes);
                var proType = requirement.ProType == RequirementProfile.Fixed ? 1 : 0;
                var quantity = GetKzdQuantity(requirement, totalQtyRatio);

                // Merging needs the same resource code, the same profile, and a lead equal to the
                // previous bar's lead plus its duration.
                if (lastResourceBar != null && lastResourceBar.S_RES_CODE == resCode && lastResourceBar.S_LEADR + lastResourceBar.S_DUR == lead && lastResourceBar.S_PROTYPE == proType)
                {
                    // Non-fixed pieces must have the same quantity to merge, while fixed pieces
                    // must have the same quantity per minute. Example: a fixed piece of 10 over 60
                    // minutes followed by 5 over 30 has equal rates, so they become one bar of 90
                    // minutes with quantity 15.
                    if ((proType != 1 && lastResourceBar.S_QTY != quantity) ||
                        (proType == 1 && lastResourceBar.S_QTY / lastResourceBar.S_DUR != quantity / duration))
                    {
                        lastResourceBar = new ResourceBar(activityBar)
                        {
                            S_RES_CODE = resCode,
                            S_DUR = duration,
                            S_LEADR = lead,
                            S_PROTYPE = proType,
                            S_QTY = quantity
                        };

                        resourceBarList.Add(lastResourceBar);
                    }
                    else
                    {
                        // Non-fixed bars keep their quantity and only lengthen. Fixed bars also
                        // add the piece's quantity, which keeps the rate unchanged.
                        lastResourceBar.S_DUR += duration;

                        if (requirement.ProType == RequirementProfile.Fixed)
                        {
                            lastResourceBar.S_QTY += quantity;
                        }
                    }
                }
                else
                {
                    lastResourceBar = new ResourceBar(activityBar)
                    {
                        S_RES_CODE = resCode,
                        S_DUR = duration,
                        S_LEADR = lead,
                        S_PROTYPE = proType,
                        S_QTY = quantity
                    };

                    resourceBarList.Add(lastResourceBar);
                }
            }

            if (Properties.Settings.Default.RequirementOrderClassic)
            {
                resourceBarList.ForEach(rsb => kzDocument.ResourceBars.Add(rsb));
            }
            else
            {
                // Uses the same interleaved ordering as UpdateUsualResources, but ranks the merged
                // bars by resource code and then lead.
                var barOrderDictionary = new Dictionary<ResourceBar, Tuple<int, int>>();
                var resLocation = 0;
                foreach (var rsbGroup in resourceBarList.ToLookup(rsb => rsb.S_RES_CODE.ToString()).OrderBy( grp => grp.Key))
                {
                    var reqLocation = 0;
                    foreach (var rsb in rsbGroup.OrderBy(rsb => rsb.S_LEADR))
                    {
                        barOrderDictionary.Add(rsb, new Tuple<int, int>(resLocation, reqLocation++));
                    }
                    resLocation++;
                }
                foreach (var rsb in resourceBarList.OrderBy(rsb => barOrderDictionary[rsb].Item2).ThenBy(rsb => barOrderDictionary[rsb].Item1).Reverse())
                {
                    kzDocument.ResourceBars.Insert(0, rsb);
                }
            }
        }

        /// <summary>
        /// 代替リソースの取得結果を、KzDocumentに反映する
        /// </summary>
        private static void UpdateAlternativeResources(KZDocument kzDocument, ValvaliaActivity scheduledActivity)
        {
            // The chosen alternative is the first scheduled requirement that is neither a
            // MainSkill nor a Time resource. When there is none, the document is left unchanged.
            var requirement = scheduledActivity.ActivityResult.ScheduledRequirements.FirstOrDefault(req => req.Resource.ResType != ResType.MainSkill && req.Resource.ResType != ResType.Time);

            if (requirement != null)
            {
                // Every resource bar of the activity, skill bars included, is replaced by a single
                // bar with quantity 1 on the chosen resource.
                kzDocument.ResourceBars.RemoveAll(bar => bar.GetActivityBar().S_STORED_OBJID == scheduledActivity.ActivityId);

                var resourceBar = new ResourceBar(kzDocument.ActivityBars.Find(act => act.S_STORED_OBJID == scheduledActivity.ActivityId));

                // The bar is added to the document first, and its code and quantity are set
                // afterwards on the same instance.
                kzDocument.ResourceBars.Add(resourceBar);

                resourceBar.S_RES_CODE = new UPString(((ValvaliaResource)requirement.Resource).ResCode);
                resourceBar.S_QTY = 1;
            }
        }

        /// <summary>
        /// Fixed-profile quantities are divided by the network's total quantity ratio, while others
        /// pass through unchanged. Example: quantity 6 with ratio 2 gives 3.0, and a ratio of zero
        /// throws DivideByZeroException from decimal division.
        /// </summary>
        private static double GetKzdQuantity(IRequirement requirement, decimal totalQuantityRatio)
        {
            if (requirement.ProType == RequirementProfile.Fixed)
            {
                return Convert.ToDouble(requirement.Quantity / totalQuantityRatio);
            }
            else
            {
                return Convert.ToDouble(requirement.Quantity);
            }
        }

        /// <summary>
        /// Sets the UserUnapplicable flag on every chart activity whose stored id is not found in
        /// displayable. It then sets the same flag on every activity bar whose S_HOMETREEID is
        /// above -1, whether or not that bar is displayable. The OR keeps other status bits, and
        /// this method clears no flags.
        /// </summary>
        internal static void GreyOutExcept(ValvaliaActivityLibrarian displayable, KzdNetwork kzdNetwork, KZDocument document)
        {
            foreach (var act in kzdNetwork.KzdActivities)
            {
                if (displayable.Get(act.Bar.S_STORED_OBJID) == null)
                {
                    act.Bar.S_STATUS |= ARCS.UserUnapplicable;
                }
            }

            foreach (var bar in document.ActivityBars.Where(bar => bar.S_HOMETREEID > -1))
            {
                bar.S_STATUS |= ARCS.UserUnapplicable;
            }
        }
    }
}

// Stand-in for the scheduling engine's model: the enums and the interfaces that the calling tool
// implements for its activities, requirements, resources, skills, calendars and constraints, and
// those of the results the engine writes back into them.
using System;
using System.Collections.Generic;

namespace ZalriTra.Kamui
{
    /// <summary>The direction an activity is planned in; Reverse is the older name of Backward.</summary>
    public enum Direction { Forward, Backward, Reverse = Backward }

    public enum ConstraintType { FinishStart, StartStart, FinishFinish, StartFinish }

    /// <summary>How a requirement's quantity is spread: Standard (also Independent) is the quantity
    /// every time unit, Fixed (also Total) is the total over the requirement's time.</summary>
    public enum RequirementProfile
    {
        Standard, Independent = Standard,
        Fixed, Total = Fixed,
        Rectangle, CalendarResource, TotalLevel,
    }
}

namespace ZalriTra.Kamui.Sayaka.Models
{
    /// <summary>Resource kinds. Default is a plain resource, named Normal, Resource, Static or
    /// Vessel by other generations of the engine; Worker is the work-contents kind (DefaultWCS).</summary>
    public enum ResType
    {
        Default, Normal = Default, Resource = Default, Static = Default, Vessel = Default,
        DefaultWCS, Worker = DefaultWCS,
        Skill, SkillAnd, EqualizedSkill, LinkedChildSkill, MainSkill, PostponeSkill, Consumable, Complex,
        Day, Boolean, DrumLabel, ResAndProficiency, OrdinaryRes, AdditionalRes, Time, SuppliedResource,
    }

    public enum ScheduleStatus { Normal, Delay, Unscheduled, NotSchedulable, StartTooLate }
    public enum ConstraintStatus { None, Unscheduled, Delay, Ignored, Forced }
    public enum ProfileLimit { Blk, Rectangle }
    public enum AlternativeGroupType { Normal, LinkedSkill, LinkedChildSkill, ExclusiveSkill }
    public enum ResourceError { None }

    public interface IActivity
    {
        Direction Direction { get; }
        TimeSpan Duration { get; }
        int Priority { get; }
        /// <summary>A fixed activity has its compulsory dates.</summary>
        DateTime? CompulsoryStart { get; }
        DateTime? CompulsoryFinish { get; }
        /// <summary>Not to start before / finish after.</summary>
        DateTime? TargetStartEarly { get; }
        DateTime? TargetFinishLate { get; }
        ICalendar Calendar { get; }
        bool CompulsoryDateError { get; set; }
        IActivityResult ActivityResult { get; set; }
    }

    public interface IWCSActivity : IActivity
    {
        bool IsSplittable { get; }
        int MaximumSplits { get; }
        TimeSpan? MaximumElapse { get; }
        TimeSpan? ShortestSplits { get; }
        TimeSpan? MaximumInterval { get; }
    }

    public interface IFixedStartableActivity : IActivity
    {
        IEnumerable<TimeSpan> FixedStarts { get; }
        ICalendar StartLimit { get; }
    }

    public interface IActivityResult
    {
        DateTime? EarlyStart { get; }
        DateTime? EarlyFinish { get; }
        DateTime? LateStart { get; }
        DateTime? LateFinish { get; }
        /// <summary>The window the activity may lie in.</summary>
        DateTime? ScheduledEarlyStart { get; }
        DateTime? ScheduledLateFinish { get; }
        Direction AnalyzedDirection { get; }
        TimeSpan? TotalFloat { get; }
        TimeSpan? FreeFloat { get; }
        bool CompulsoryDateError { get; }
        bool Loop { get; }
        TimeSpan? ScheduledDuration { get; }
        DateTime? ScheduledStart { get; }
        DateTime? ScheduledFinish { get; }
        ScheduleStatus Status { get; }
        /// <summary>One piece a placed requirement, naming the resource actually used.</summary>
        IEnumerable<IRequirement> ScheduledRequirements { get; }
        /// <summary>The order of placement, from 1.</summary>
        int ScheduleOrder { get; }
    }

    public interface IRequirement
    {
        IResource Resource { get; }
        RequirementProfile ProType { get; }
        decimal Quantity { get; }
        /// <summary>Offset from the activity's start; the duration is the activity's when null.</summary>
        TimeSpan Lead { get; }
        TimeSpan? Duration { get; }
    }

    public interface IActivityRequirement : IRequirement
    {
        IActivity Activity { get; }
        bool IsBreakable { get; }
        object AlternateGroup { get; }
    }

    public interface IWCSActivityRequirement : IActivityRequirement
    {
        decimal MaximumQuantity { get; }
        decimal MinimumQuantity { get; }
        ProfileLimit ProfileLimit { get; }
    }

    public interface IResource
    {
        ResType ResType { get; }
        /// <summary>Cost of a unit of overload.</summary>
        decimal Cost { get; }
        ICalendar Calendar { get; }
        IEnumerable<IAvailability> Availabilities { get; }
        ResourceError ErrorCode { get; set; }
    }

    public interface IAlternativeGroup
    {
        AlternativeGroupType Type { get; }
        IAlternativeGroup Parent { get; }
    }

    /// <summary>A skill: the resource requirements name, done by one of its alternatives.</summary>
    public interface ISkill
    {
        IResource EquivalentResource { get; }
        IEnumerable<IAlternativeResource> Alternatives { get; }
    }

    public interface IAlternativeResource
    {
        IResource Resource { get; }
        /// <summary>1 is the first choice.</summary>
        int Priority { get; }
        decimal QtyRatio { get; }
        decimal DurationRatio { get; }
    }

    public interface IAvailability
    {
        DateTime From { get; }
        DateTime To { get; }
        decimal Quantity { get; }
    }

    public interface ICalendar
    {
        IEnumerable<ICalendarItem> CalendarItems { get; }
    }

    public interface ICalendarItem
    {
        DateTime DateFrom { get; }
        DateTime DateTo { get; }
        TimeSpan TimeFrom { get; }
        TimeSpan TimeTo { get; }
        DayOfWeek? Week { get; }
    }

    /// <summary>PrecedingActivity → SucceedingActivity with a lag (Duration), at most MaxDuration when set.</summary>
    public interface IConstraint
    {
        IActivity PrecedingActivity { get; }
        IActivity SucceedingActivity { get; }
        ConstraintType ConstraintType { get; }
        TimeSpan Duration { get; }
        TimeSpan? MaxDuration { get; }
        ICalendar Calendar { get; }
        string FixedIntervalId { get; }
        IConstraintResult ConstraintResult { get; set; }
    }

    public interface IConstraintResult
    {
        ConstraintStatus Status { get; }
    }
}

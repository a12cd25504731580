/*
 * Copies a network for simulation. Each activity becomes a new SimulatorActivity in a fresh
 * librarian, and each constraint and requirement is cloned against that librarian. Options,
 * resources and calendars are cloned, and the remaining members are assigned from the source.
 */
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Simulator
{
    internal class SimulatorNetwork : ValvaliaNetwork
    {
        internal SimulatorNetwork(ValvaliaNetwork source) : base(source.SchedulingSpan)
        {
            // The librarian must exist before constraints and requirements are cloned, because
            // each Clone call is given it.
            var sActLib = new ValvaliaActivityLibrarian(source.Activities.GetAll().Select(act => new SimulatorActivity(act)));
            var sConstraints = new List<ValvaliaConstraint>();
            foreach (var constraint in source.Constraints)
            {
                sConstraints.Add(constraint.Clone(sActLib));
            }

            var sReqs = new List<ValvaliaActivityRequirement>();
            foreach (var req in source.Requirements)
            {
                sReqs.Add(req.Clone(sActLib));
            }

            SchedulingOptions = source.SchedulingOptions.Clone();
            Activities = sActLib;
            Constraints = sConstraints;
            Resources = source.Resources.Clone();
            Calendars = source.Calendars.Clone();
            Requirements = sReqs;
            // ToList builds a new list holding the same skill objects, so adding a skill here
            // leaves the source's list unchanged.
            Skills = source.Skills.ToList();
            // A null display set on the source stays null here.
            OnlyDisplayActivities = source.OnlyDisplayActivities == null ? null : source.OnlyDisplayActivities.Clone();
            CalendarExpression = source.CalendarExpression;
        }
    }
}

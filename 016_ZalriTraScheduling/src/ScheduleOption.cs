/*
 * Builds a scheduling options object for the given direction: one priority whose key depends on
 * that direction, fixed limit, alternative, target and requirement settings, slow-down and
 * crashing switched off, and six default save option slots.
 */
using System.Collections.Generic;
using ZalriTra.KzdLib.Kamui;

namespace ZalriTra.Scheduling
{
    internal class ScheduleOption
    {
        /// <summary>
        /// スケジュールオプションを取得する。
        /// </summary>
        public static SchedulingOptions GetSchedulingOptions(ScheduleDirection direction)
        {
            SchedulingOptions result = new SchedulingOptions();

            result.Priorities.AddRange(new[] {
                new PriorityItem() {
                    // Forward gives key TF; every other direction gives FF.
                    Key = direction == ScheduleDirection.Forward ? PrioirtyItemKey.TF : PrioirtyItemKey.FF,
                }
            });
            result.LimitType = LimitPattern.Continuous;
            result.Direction = direction;
            result.AlternativePattern = AlternativeMethod.ShiftSpanEqually;
            result.EarlyTarget = EarlyTarget.ES;
            result.LateTarget = LateTarget.LF;
            result.Requirement = true;

            result.SlowDown = false;
            result.Crashing = false;

            // Appends six entries, each holding the default value of SaveOption.
            result.SaveOptions.AddRange(new SaveOption[6]);
            return result;
        }
    }
}

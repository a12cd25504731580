/*
 * Read-only inputs for finding a bar's progress position: a progress date, a calendar and a switch
 * for calendar sensitivity.
 */
using System;
using KZCalendar;

namespace ZalriTra.ExcelBarChart
{
    /// <summary>
    /// バーの進捗位置を求めるのに必要な条件
    /// </summary>
    public interface IInternalCondition
    {
        bool ProgressBarIsCalendarSensitive { get; }
        CSingleCalendar Calendar { get; }
        DateTime DateProgressed { get; }
    }
}

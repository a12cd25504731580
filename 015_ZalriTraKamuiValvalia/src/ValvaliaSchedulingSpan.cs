/*
 * Holds a scheduling window made of a start, a finish, a time unit and a current time.
 */
using System;

namespace ZalriTra.Kamui.Valvalia
{
    class ValvaliaSchedulingSpan
    {
        internal DateTime Start { get; private set; }
        internal DateTime Finish { get; private set; }
        internal TimeSpan TimeUnit { get; private set; }
        internal DateTime TimeNow { get; private set; }
        internal ValvaliaSchedulingSpan(
            DateTime start,
            DateTime finish,
            TimeSpan timeUnit,
            DateTime timeNow
            )
        {
            this.Start = start;
            this.Finish = finish;
            this.TimeUnit = timeUnit;
            this.TimeNow = timeNow;
        }
        /// <summary>
        /// Of all the span's values, only TimeNow can change after construction. Start, Finish and
        /// TimeUnit keep their constructor values.
        /// </summary>
        internal void SetTimeNow(
            DateTime timeNow
            )
        {
            TimeNow = timeNow;
        }
    }
}

/*
 * Groups time-ranged items into a sorted sequence of non-overlapping windows by sweeping over
 * their start and end events. Each item becomes a start event and an end event, and both methods
 * sort these by time. They then walk the events once while stepping through the windows, keeping a
 * working list of the items currently open. Before a window, events take effect at once: a start
 * adds and an end removes. Inside a window, starts add but ends are only queued, so an item ending
 * inside the window still appears in that window's group and leaves the list after the group is
 * yielded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.KzdLib.Foundation;

namespace ZalriTra.BarSort
{
    internal class SortAndGrouping
    {
        #region GroupByWindow

        /// <summary>
        /// Pairs a window with the array of items taken for it. Enumeration reads that array
        /// directly, so later changes to the working list do not alter a yielded group.
        /// </summary>
        private class GroupingByRange<T> : IGrouping<DateTimeRange, T>
        {
            private DateTimeRange key;
            private IList<T> list;
            public DateTimeRange Key { get { return key; } }

            internal GroupingByRange(DateTimeRange key, IList<T> list)
            {
                this.key = key;
                this.list = list;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return list.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return list.GetEnumerator();
            }
        }

        /// <summary>
        /// 期間で束ねる
        /// </summary>
        /// <example>
        /// targets        wait        wait        wait        wait        wait
        ///        cap    cap    cap    cap    cap    cap    cap    cap    cap
        /// |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  
        ///  ■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■    ■ 
        /// --------------------------------------------------------------- 
        /// editTerms1  editTerms2  editTerms3  editTerms4  editTerms5
        /// </example>
        public static IEnumerable<IGrouping<DateTimeRange, T>> GroupByWindow<T>(IEnumerable<T> targets, Func<T, DateTimeRange> barStartEndDate, IEnumerable<DateTimeRange> editTerms, bool ascending)
        {
            // Items open at the current point of the sweep, in the order their start events were
            // reached.
            var list = new List<T>();
            // Items whose end events fell inside the current window; they are removed only after
            // that window's group is yielded.
            var removees = new List<T>();

            // Each event carries two actions: Action is used inside a window and Action2 before
            // it. A start adds either way, while an end defers removal inside a window (remover)
            // and removes at once before it (remover2).
            Action<T> adder = (t) => list.Add(t);
            Action<T> remover = (t) => removees.Add(t);
            Action<T> remover2 = (t) => list.Remove(t);

            // Because the method is an iterator, targets are read and barStartEndDate is called
            // only when the first group is requested. Start events at the same time are ordered by
            // their end time, which sets the list order.
            var events = targets
                .SelectMany(o =>
                {
                    DateTimeRange range = barStartEndDate(o);

                    // When times are equal, end events (Time2 MinValue, Order 0) sort before start
                    // events, except that a bar with equal start and end keeps its end after its
                    // start, so a bar ending at a window's start drops out before new bars are
                    // added.
                    return new[] 
                    { 
                        new { Time = range.Start, Time2 = range.End,     Entity = o, Order = 2, Action = adder,   Action2 = adder }, 
                        new { Time = range.End,   Time2 = range.End == range.Start ? DateTime.MaxValue : DateTime.MinValue, Entity = o, Order = 0, Action = remover, Action2 = remover2 } 
                    };
                })
                .OrderBy(p => p.Time)
                .ThenBy(p => p.Time2)
                .ThenBy(p => p.Order);

            // With no events, current stays null, and every lifted comparison against null below
            // is false. All loops then stop, and each window yields an empty group.
            var ienum = events.GetEnumerator();
            DateTime? current = null;
            if (!ienum.MoveNext())
                current = null;
            else
                current = ienum.Current.Time;
            DateTime? beforeEnd = null;

            foreach (DateTimeRange term in editTerms)
            {
                // beforeEnd is null for the first window, so the check is skipped. A later window
                // starting before the previous end throws only when the iterator reaches it, after
                // the earlier groups have been yielded.
                if (term.Start < beforeEnd)
                    throw new ArgumentException("windows must not overlap each other and be sorted.");

                // Applies every event strictly before the window. For a bar [5,8] and window
                // [10,20), the bar is added at 5 and removed at 8, so it never appears.
                while (current < term.Start)
                {
                    ienum.Current.Action2(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }


                // Removes bars ending exactly at the window start, such as one ending at the
                // previous window's end, so they are not carried over. The loop stops at the first
                // start event at that time.
                while (current == term.Start && ienum.Current.Order == 0)
                {
                    ienum.Current.Action2(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }


                // Events at term.End stay pending. For window [10,20), a bar [5,12] is added
                // before the window, its end at 12 is queued, and it appears in this group. A bar
                // starting at 20 joins the next window instead.
                while (current < term.End)
                {
                    ienum.Current.Action(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }

                // ToArray copies the list, so reversing it for descending order leaves the working
                // list in start order.
                T[] items = list.ToArray();
                if (ascending == false)
                {
                    Array.Reverse(items);
                }

                yield return new GroupingByRange<T>(term, items);
                // This code runs only when the consumer asks for the next group, so stopping
                // enumeration early skips it.
                foreach (var removee in removees)
                {
                    list.Remove(removee);
                }
                removees.Clear();
                beforeEnd = term.End;

            }
        }

        /// <summary>
        /// 期間で束ね、パラメータで並べ替える
        /// </summary>
        /// <example>
        /// targets        wait        wait        wait        wait        wait
        ///        cap    cap    cap    cap    cap    cap    cap    cap    cap
        /// |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  |..|  
        ///  ■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■   ■■■    ■ 
        /// --------------------------------------------------------------- 
        /// editTerms1  editTerms2  editTerms3  editTerms4  editTerms5
        /// </example>
        public static IEnumerable<IGrouping<DateTimeRange, T>> GroupByWindowWithParam<T>(IEnumerable<T> targets, Func<T, DateTimeRange> barStartEndDate, IEnumerable<DateTimeRange> editTerms, Func<T, IComparable> toParam, bool ascending)
        {
            var list = new List<T>();
            var removees = new List<T>();

            Action<T> adder = (t) => list.Add(t);
            Action<T> remover = (t) => removees.Add(t);
            Action<T> remover2 = (t) => list.Remove(t);

            // Ties in time are broken only by Order: ends (0) come before starts (2), and a
            // zero-length bar's end gets 3 so it follows its own start. Starts at the same time
            // keep input order, because OrderBy is stable.
            var events = targets
                .SelectMany(o =>
                {
                    DateTimeRange range = barStartEndDate(o);
                    var param = toParam(o);

                    return new[] 
                    { 
                        new { Param = param, Time = range.Start, Time2 = range.End, Entity = o, Order = 2, Action = adder,   Action2 = adder }, 
                        new { Param = param, Time = range.End,   Time2 = DateTime.MinValue, Entity = o, Order = range.End == range.Start ? 3 : 0, Action = remover, Action2 = remover2 } 
                    };
                })
                .OrderBy(p => p.Time)
                .ThenBy(p => p.Order);



            var ienum = events.GetEnumerator();
            DateTime? current = null;
            if(!ienum.MoveNext())
                current = null;
            else
                current = ienum.Current.Time;
            DateTime? beforeEnd = null;

            foreach (DateTimeRange term in editTerms)
            {
                if (term.Start < beforeEnd)
                    throw new ArgumentException("windows must not overlap each other and be sorted.");

                while (current < term.Start)
                {
                    ienum.Current.Action2(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }


                while (current == term.Start && ienum.Current.Order == 0)
                {
                    ienum.Current.Action2(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }


                while (current < term.End)
                {
                    ienum.Current.Action(ienum.Current.Entity);
                    if (!ienum.MoveNext())
                        current = null;
                    else
                        current = ienum.Current.Time;
                }


                // The working list itself is replaced by the sorted copy, so this order carries
                // into later windows and the deferred removals still find their items. toParam is
                // called again for every item in every window.
                if (ascending)
                {
                    list = list.OrderBy(p => toParam(p)).ToList();
                }
                else
                {
                    list = list.OrderByDescending(p => toParam(p)).ToList();
                }

                yield return new GroupingByRange<T>(term, list.ToArray());
                foreach (var removee in removees)
                {
                    list.Remove(removee);
                }
                removees.Clear();
                beforeEnd = term.End;

            }
        }

        #endregion
    }
}

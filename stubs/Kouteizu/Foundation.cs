// Stand-in for the product library's ZalriTra.KzdLib.Foundation: date ranges, the week and date
// helpers, and a depth-first tree walk.
using System;
using System.Collections.Generic;

namespace ZalriTra.KzdLib.Foundation
{
    /// <summary>A span of time from Start to End.</summary>
    public class DateTimeRange
    {
        public DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }
        public DateTime End { get; }

        /// <summary>This range, then endlessly the range whose ends are next(the previous ends).</summary>
        public IEnumerable<DateTimeRange> GenerateToFuture(Func<DateTime, DateTime> next)
        {
            for (DateTimeRange range = this; ; range = new DateTimeRange(next(range.Start), next(range.End)))
            {
                yield return range;
            }
        }
    }

    /// <summary>What a tree walk leaves out below a node.</summary>
    public enum TreePruning
    {
        None,
    }

    public static class FoundationExtensions
    {
        /// <summary>AddDays that stops at DateTime.MinValue/MaxValue instead of throwing.</summary>
        public static DateTime AddDaysWithSaturation(this DateTime date, int days)
        {
            try { return date.AddDays(days); }
            catch (ArgumentOutOfRangeException) { return days > 0 ? DateTime.MaxValue : DateTime.MinValue; }
        }

        /// <summary>Midnight of the latest day on or before the date that is the given day of the week.</summary>
        public static DateTime FloorWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)startOfWeek + 7) % 7));
        }

        /// <summary>Midnight of the earliest day of the week's start at or after the date.</summary>
        public static DateTime CeilingWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            DateTime floor = date.FloorWeek(startOfWeek);
            return floor < date ? floor.AddDaysWithSaturation(7) : floor;
        }

        /// <summary>The nodes of the tree in pre-order; a node whose prune is not None is yielded
        /// without its descendants.</summary>
        public static IEnumerable<T> TraverseTreeAsDepthFirst<T>(this T root, Func<T, IEnumerable<T>> children, Func<T, TreePruning> prune)
        {
            var stack = new Stack<T>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                T node = stack.Pop();
                yield return node;
                if (prune(node) != TreePruning.None) continue;
                var list = new List<T>(children(node));
                for (int i = list.Count - 1; i >= 0; i--) stack.Push(list[i]);
            }
        }
    }
}

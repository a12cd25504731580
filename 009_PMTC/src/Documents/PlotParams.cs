/*
 * Holds the plotting window and selected root, and picks the strategy that collects bars for it.
 * FromDate is floored and ToDate ceiled to midnight on every set. Selected bar, tree id and root
 * node are read live from DocumentManager. MakeBarCollector returns a ConnectedBarCollector in
 * ActiveBar mode and a GroupBasedBarCollector otherwise. Each collector copies the parameters when
 * it is built and lists the group nodes directly under the selected root. SelectBars then fills
 * planned (index 1) and actual (index 0) lists and raises outOfBound for bars that cross the
 * window. GetGroupItems buckets both lists by those top groups.
 */
using Kouteizu.Network;
using PMTC.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using KzNC = Kouteizu.NetworkCommand;

namespace PMTC.Documents
{
    public class PlotParams
    {
        private readonly DocumentManager manager;

        private DateTime _fromDate;
        private DateTime _toDate;

        /// <summary>
        /// Time of day is dropped on set, so a start at 10:30 becomes that day's midnight.
        /// </summary>
        public DateTime FromDate { get { return _fromDate; } set { _fromDate = value.Floor(); } }
        /// <summary>
        /// Rounds up: 10:30 becomes the next day's midnight, while an exact midnight stays. The
        /// window therefore covers whole days, and the end is exclusive of the following day.
        /// </summary>
        public DateTime ToDate { get { return _toDate; } set { _toDate = value.Ceil(); } }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }

        public KzTreeNode SelectedRoot { get; set; } = null;
        /// <summary>
        /// These three read through to the manager on each access, so they follow the manager's
        /// current state rather than a copy.
        /// </summary>
        public ActivityBar SelectedBar { get { return manager.SelectedBar; } }
        public TreeId SelectedTreeId { get { return manager.SelectedTreeId; } }
        public KzTreeNode RootNode { get { return manager.GetRootNode(SelectedTreeId); } }

        public PlotParams(DocumentManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// The new dates go through the setters, so they are normalised again; the selected root is
        /// shared with this instance.
        /// </summary>
        public PlotParams MakeCopy(DateTime newFromDate, DateTime newToDate)
        {
            return new PlotParams(manager)
            {
                FromDate = newFromDate,
                ToDate = newToDate,
                SelectedRoot = this.SelectedRoot
            };
        }

        /// <summary>
        /// Dates are already normalised, so the setters leave them unchanged.
        /// </summary>
        public PlotParams MakeCopy(KzTreeNode newSelectedRoot)
        {
            return new PlotParams(manager)
            {
                FromDate = this.FromDate,
                ToDate = this.ToDate,
                SelectedRoot = newSelectedRoot
            };
        }

        public BarCollector MakeBarCollector()
        {
            if (manager.Start == DocumentManager.StartUpMode.ActiveBar)
            {
                return new ConnectedBarCollector(this);
            }
            else
            {
                return new GroupBasedBarCollector(this);
            }
        }
    }

    /// <summary>
    /// The constructor copies the window, roots and tree id once. Changing the PlotParams
    /// afterwards does not affect an existing collector.
    /// </summary>
    public abstract class BarCollector
    {
        /// <summary>
        /// Only group nodes directly under SelectedRoot, in their child order; nested groups are
        /// not added.
        /// </summary>
        public readonly List<KzTreeNode> Level1Group = new List<KzTreeNode>();
        protected readonly DateTime FromDate;
        protected readonly DateTime ToDate;
        protected readonly KzTreeNode SelectedRoot;
        readonly TreeId SelectedTreeId;
        readonly KzTreeNode RootNode;

        /// <summary>
        /// Implementations only ever set outOfBound to true, never back to false, so the caller
        /// supplies the starting value and the flag accumulates across calls.
        /// </summary>
        public abstract void SelectBars(
            out IList<ActivityBar> plnBarList, out IList<ActivityBar> newBarList, ref bool outOfBound);

        public BarCollector(PlotParams plotParams)
        {
            this.FromDate = plotParams.FromDate;
            this.ToDate = plotParams.ToDate;
            this.SelectedRoot = plotParams.SelectedRoot;
            this.SelectedTreeId = plotParams.SelectedTreeId;
            this.RootNode = plotParams.RootNode;

            // グループのリストを作っておく
            GetChildGroupNodes(Level1Group, plotParams.SelectedRoot);
        }

        /// <summary>
        /// Skips the unsorted group and any non-group child.
        /// </summary>
        private static void GetChildGroupNodes(List<KzTreeNode> list, KzTreeNode node)
        {
            foreach (KzTreeNode child in node.Nodes)
            {
                if (KzNC.KZCommand.IsUnsortedGroupNode(child, true))
                {
                    continue;
                }
                if (KzNC.KZCommand.IsGroupNode(child))
                {
                    list.Add(child);
                }
            }
            return;
        }

        /// <summary>
        /// Buckets are keyed by the actual-bar groups, so a group that has only planned bars is
        /// dropped. For example, actual bars under groups A and C and planned bars under A and B
        /// give items A (both lists) and C (actual only). The result is sorted by the node's Index.
        /// </summary>
        public List<GroupItem> GetGroupItems(IList<ActivityBar> newBarList, IList<ActivityBar> plnBarList)
        {
            Dictionary<KzTreeNode, GroupItem> items = MakeGroupingBarList(newBarList)
                .ToDictionary(
                    (GroupingBars g) => g.Node,
                    (GroupingBars g) => new GroupItem() { Node = g.Node, ActualBars = g.Bars });

            foreach (GroupingBars g in MakeGroupingBarList(plnBarList))
            {
                GroupItem item;
                if (items.TryGetValue(g.Node, out item))
                {
                    item.PlannedBars = g.Bars;
                }
            }

            return items.Values
                .OrderBy((GroupItem g) => g.Node.Index)
                .ToList();
        }

        /// <summary>
        /// For each top group, keeps the bars whose top-level node is that group, then drops groups
        /// with no bars. A bar with no ancestor under SelectedRoot maps to null and lands in no
        /// group.
        /// </summary>
        public List<GroupingBars> MakeGroupingBarList(IList<ActivityBar> list)
        {
            return Level1Group
                .Select(
                    (KzTreeNode node) => {
                             return new GroupingBars()
                            {
                                Node = node,
                                Bars = list.Where(((ActivityBar bar) => { return GetTopLevelNode(bar) == node; })).ToList()
                            };
                    }
                )
                .Where(
                    (GroupingBars g) => g.Bars.Any()
                )
                .ToList();
        }

        /// <summary>
        /// Walks up until the parent is SelectedRoot. For a bar under G2, under G1, under
        /// SelectedRoot, it returns G1. It returns the bar's own node when that node is directly
        /// under SelectedRoot, and null when the walk passes the top without meeting it.
        /// </summary>
        private KzTreeNode GetTopLevelNode(ActivityBar bar)
        {
            KzTreeNode current = bar.GetTreeNode(SelectedTreeId);
            while (current != null && current.Parent != SelectedRoot)
            {
                current = current.Parent;
            }

            return current;
        }

        /// <summary>
        /// Excludes milestones, group bars and bars directly under the whole tree's root, which is
        /// RootNode and not SelectedRoot.
        /// </summary>
        protected bool IsOutOfScope(ActivityBar bar)
        {
            return bar.IsMilestone() || bar.IsGroupBar() || IsRootBar(bar);
        }

        private bool IsRootBar(ActivityBar bar)
        {
            return bar.GetTreeNode(SelectedTreeId).Parent == RootNode;
        }
    }

    /// <summary>
    /// Collects the selected bar together with every bar that precedes it, directly or
    /// transitively, through constraints.
    /// </summary>
    public class ConnectedBarCollector : BarCollector
    {
        readonly ActivityBar SelectedBar;

        public ConnectedBarCollector(PlotParams plotParams) : base(plotParams)
        {
            this.SelectedBar = plotParams.SelectedBar;
        }

        public override void SelectBars(
            out IList<ActivityBar> plnBarList, out IList<ActivityBar> newBarList, ref bool outOfBound)
        {
            // Both calls repeat the same predecessor walk; only the ES/EF index differs.
            plnBarList = CRRelatedPlnBarList(SelectedBar, ref outOfBound);
            newBarList = CRRelatedNewBarList(SelectedBar, ref outOfBound);
        }

        public List<ActivityBar> CRRelatedPlnBarList(ActivityBar startBar, ref bool outOfBound)
        {
            const int index = 1;    // Planned ES/EF
            var list = new List<ActivityBar>();
            ProcessBarRecursive(startBar, list, index, ref outOfBound);
            return list;
        }

        public List<ActivityBar> CRRelatedNewBarList(ActivityBar startBar, ref bool outOfBound)
        {
            const int index = 0;    // Actual ES/EF
            var list = new List<ActivityBar>();
            ProcessBarRecursive(startBar, list, index, ref outOfBound);
            return list;
        }

        private void ProcessBarRecursive(ActivityBar startBar, List<ActivityBar> list, int index, ref bool outOfBound)
        {
            // The start bar is added to the set after its predecessors. If a constraint cycle
            // already brought it in, it still appears only once. List order follows the hash set's
            // enumeration, with no sorting.
            var bars = GetPredecessors(startBar);
            bars.Add(startBar);
            list.AddRange(bars.Where(bar => !IsOutOfScope(bar) && IsTargetBar(bar, index)));
            outOfBound |= bars.Any(bar => !IsOutOfScope(bar) && IsWarnedBar(bar, index));
        }

        /// <summary>
        /// A bar without an entry at this index is neither kept nor warned. Both window ends are
        /// inclusive, so a bar from FromDate to exactly ToDate is kept.
        /// </summary>
        private bool IsTargetBar(ActivityBar bar, int index)
        {
            if (bar.S_ES.Length <= index)
            {
                return false;
            }
            var start = bar.S_ES[index];
            var finish = bar.S_EF[index];
            return FromDate <= start && finish <= ToDate;
        }

        /// <summary>
        /// True when the bar strictly crosses FromDate or ToDate, or covers the whole window. With
        /// a window D to D+7, a bar from D-2 to D+1 warns, while one ending exactly at D neither
        /// warns nor is kept.
        /// </summary>
        private bool IsWarnedBar(ActivityBar bar, int index)
        {
            if (bar.S_ES.Length <= index)
            {
                return false;
            }
            var start = bar.S_ES[index];
            var finish = bar.S_EF[index];

            return (start < FromDate && FromDate < finish)
                || (start < ToDate && ToDate < finish)
                || (start < FromDate && ToDate < finish);
        }

        private ICollection<ActivityBar> GetPredecessors(ActivityBar bar)
        {
            var set = new HashSet<ActivityBar>();
            GetPredecessors(set, bar);

            return set;
        }

        /// <summary>
        /// Follows constraints in which this bar is the subsequent one, adding each precedence bar.
        /// The visited set stops repeats and cycles, and recursion depth grows with the chain
        /// length.
        /// </summary>
        private void GetPredecessors(HashSet<ActivityBar> set, ActivityBar bar)
        {
            foreach (var constr in bar.Constraints.Where(c => c.Subsequent == bar))
            {
                var precedence = constr.Precedence;
                if (set.Contains(precedence))
                {
                    continue;
                }

                set.Add(precedence);
                GetPredecessors(set, precedence);
            }
        }
    }

    /// <summary>
    /// Walks every node under SelectedRoot, descending into groups and skipping the unsorted group.
    /// </summary>
    public class GroupBasedBarCollector : BarCollector
    {
        public GroupBasedBarCollector(PlotParams plotParams) : base(plotParams)
        {
        }

        public override void SelectBars(
            out IList<ActivityBar> plnBarList, out IList<ActivityBar> newBarList, ref bool outOfBound)
        {
            plnBarList = GroupActPlnBar(SelectedRoot, ref outOfBound);
            newBarList = GroupActNewBar(SelectedRoot, ref outOfBound);
        }

        public List<ActivityBar> GroupActPlnBar(KzTreeNode parent, ref bool outOfBound)
        {
            var list = new List<ActivityBar>();
            GroupActPlnBar(parent, list, ref outOfBound);
            return list;
        }

        /// <summary>
        /// Uses index 1 and skips bars with a single ES entry. Each bar falls into one case: inside
        /// the window (kept), starting inside but ending after, ending inside but starting before,
        /// or spanning it (the last three set outOfBound). A bar wholly before or after matches
        /// none and is ignored. With a window D to D+7, ES D+5 and EF D+9 hits the second case.
        /// </summary>
        private void GroupActPlnBar(KzTreeNode parent, List<ActivityBar> list, ref bool outOfBound)
        {
            foreach (KzTreeNode child in parent.Nodes)
            {
                if (KzNC.KZCommand.IsUnsortedGroupNode(child, true))
                {
                    continue;
                }

                //Group処理
                if (KzNC.KZCommand.IsGroupNode(child))
                {
                    GroupActPlnBar(child, list, ref outOfBound);
                    continue;
                }

                // Bars are read only from non-group nodes, via their AbstractBars.
                foreach (ActivityBar bar in child.AbstractBars)
                {
                    if (bar.S_ES.Length == 1)
                    {
                        continue;
                    }

                    if (IsOutOfScope(bar))
                    {
                        continue;
                    }

                    if (bar.S_ES[1] >= FromDate && bar.S_EF[1] <= ToDate)
                    {
                        // 出力期間内
                        list.Add(bar);
                        continue;
                    }

                    if (bar.S_ES[1] >= FromDate && bar.S_ES[1] < ToDate)
                    {
                        // 終了日時外
                        outOfBound = true;
                        continue;
                    }

                    if (bar.S_EF[1] <= ToDate && bar.S_EF[1] > FromDate)
                    {
                        // 開始日時外
                        outOfBound = true;
                        continue;
                    }

                    if (bar.S_ES[1] < FromDate && bar.S_EF[1] > ToDate)
                    {
                        // 開始日時外、終了日時外
                        outOfBound = true;
                        continue;
                    }
                }
            }
        }

        public List<ActivityBar> GroupActNewBar(KzTreeNode parent, ref bool outOfBound)
        {
            var list = new List<ActivityBar>();
            GroupActNewBar(parent, list, ref outOfBound);
            return list;
        }

        /// <summary>
        /// Same four-way classification as the planned version, on index 0 and without the
        /// single-entry skip.
        /// </summary>
        private void GroupActNewBar(KzTreeNode parent, List<ActivityBar> list, ref bool outOfBound)
        {
            foreach (KzTreeNode child in parent.Nodes)
            {
                if (KzNC.KZCommand.IsUnsortedGroupNode(child, true))
                {
                    continue;
                }

                //Group処理
                if (KzNC.KZCommand.IsGroupNode(child))
                {
                    GroupActNewBar(child, list, ref outOfBound);
                    continue;
                }

                foreach (ActivityBar bar in child.AbstractBars)
                {
                    if (IsOutOfScope(bar))
                    {
                        continue;
                    }

                    if (bar.S_ES[0] >= FromDate && bar.S_EF[0] <= ToDate)
                    {
                        // 出力期間内
                        list.Add(bar);
                        continue;
                    }

                    if (bar.S_ES[0] >= FromDate && bar.S_ES[0] < ToDate)
                    {
                        // 終了日時外
                        outOfBound = true;
                        continue;
                    }

                    if (bar.S_EF[0] <= ToDate && bar.S_EF[0] > FromDate)
                    {
                        // 開始日時外
                        outOfBound = true;
                        continue;
                    }

                    if (bar.S_ES[0] < FromDate && bar.S_EF[0] > ToDate)
                    {
                        // 開始日時外、終了日時外
                        outOfBound = true;
                        continue;
                    }
                }
            }
        }
    }
}

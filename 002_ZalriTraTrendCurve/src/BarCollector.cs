/*
 * Picks the activity bars that feed the trend curves. It walks every descendant of the root node,
 * skips nodes whose parent is the unsorted group, and keeps only task bars whose schedule lies
 * inside the inclusive window from FromDate to ToDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.KzTools;

namespace ZalriTra.TrendCurve {
    
    /// <summary>
    /// バー収集クラス
    /// </summary>
    public sealed class BarCollector {
        /// <summary>
        /// 起点日
        /// </summary>
        readonly DateTime FromDate;
        /// <summary>
        /// 最終日
        /// </summary>
        readonly DateTime ToDate;
        /// <summary>
        /// ノード
        /// </summary>
        readonly KzTreeNode RootNode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarCollector(DateTime fromDate, DateTime toDate, KzTreeNode rootNode) {
            FromDate = fromDate;
            ToDate = toDate;
            RootNode = rootNode;
        }

        /// <summary>
        /// バーのコレクションを返す
        /// </summary>
        public IEnumerable<ActivityBar> SelectBars() {
            // Cast assumes every abstract bar of a node is an ActivityBar.
            return from node in RootNode.EnumerateDescendants()
                   where !node.Parent.IsUnsortedGroupNode
                   from bar in node.AbstractBars.Cast<ActivityBar>()
                   where bar.IsTaskBar() && WithinTimeRange(bar)
                   select bar;
        }


        /// <summary>
        /// 対象期間内のバーかどうかを調べる
        /// </summary>
        bool WithinTimeRange(ActivityBar bar) {
            // The index-0 start and finish must both fall in the window. The index-1 pair is
            // checked too, unless its start has zero ticks, which lets a bar without that second
            // schedule pass.
            return FromDate <= bar.GetES(0) && bar.GetEF(0) <= ToDate &&
                   (bar.GetES(1).Ticks == 0 || (FromDate <= bar.GetES(1) && bar.GetEF(1) <= ToDate));
        }
    }
}

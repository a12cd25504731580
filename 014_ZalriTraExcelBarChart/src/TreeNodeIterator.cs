/*
 * Walks one tree of a document and yields only the nodes that are not flagged invisible and that
 * own at least one bar overlapping the date window. Next continues from the position saved by
 * First, so First must be called before Next, and calling First again restarts the walk.
 */
using System;
using System.Linq;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace ZalriTra.ExcelBarChart
{
    internal class TreeNodeIterator
    {
        private readonly DateTime dateFrom;
        private readonly DateTime dateTo;
        private readonly KzTreeNode nodeRoot;
        /// <summary>
        /// Traversal state shared between First and Next.
        /// </summary>
        private KZCommand.NODEPOSITION pos;

        internal TreeNodeIterator(KZDocument doc, TREEID treeId, DateTime dateFrom, DateTime dateTo)
        {
            this.dateFrom = dateFrom;
            this.dateTo = dateTo;
            this.nodeRoot = doc.RootNodes[(int)treeId];
        }

        internal KzTreeNode First()
        {
            for (var node = KZCommand.FirstNode(nodeRoot, -1, false, ref pos); node != null; node = KZCommand.NextNode(ref pos))
            {
                if (IsVisible(node) && HasVisibleBar(node))
                    return node;
            }
            return null;
        }

        internal KzTreeNode Next()
        {
            for (var node = KZCommand.NextNode(ref pos); node != null; node = KZCommand.NextNode(ref pos))
            {
                if (IsVisible(node) && HasVisibleBar(node))
                    return node;
            }
            return null;
        }

        private static bool IsVisible(KzTreeNode node)
        {
            return (node.S_STATUS & NodeDataStatus.NDS_UNVISIBLE) == 0;
        }

        private bool HasVisibleBar(KzTreeNode node)
        {
            return node.AbstractBars.Any(Visible);
        }

        /// <summary>
        /// Virtual so that derived iterators can change the bar filter. A bar is kept when EF is
        /// after dateFrom and ES is before dateTo, so touching an edge does not count.
        /// </summary>
        protected virtual bool Visible(AbstractBar bar)
        {
            var activityBar = bar.GetActivityBar();
            return activityBar.S_EF[0] > dateFrom && dateTo > activityBar.S_ES[0];
        }
    }
}

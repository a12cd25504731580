/*
 * Walks one tree of the document with KZCommand's cursor and yields only nodes that pass IsVisible
 * and have at least one bar overlapping the date window. First starts the cursor and must come
 * before Next, since both advance the shared pos field.
 */
using System.Linq;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace ZalriTra.AppExcelBarchart
{
    class TreeNodeIterator
    {
        private readonly System.DateTime dateFrom;
        private readonly System.DateTime dateTo;
        private readonly KzTreeNode nodeRoot;
        private KZCommand.NODEPOSITION pos = new KZCommand.NODEPOSITION();

        internal TreeNodeIterator(KZDocument doc, TREEID treeId, System.DateTime dateFrom, System.DateTime dateTo)
        {
            this.dateFrom = dateFrom;
            this.dateTo = dateTo;
            // The TREEID value is used as an index into RootNodes.
            nodeRoot = doc.RootNodes[(int) treeId];
        }

        internal KzTreeNode First()
        {
            for (var node = KZCommand.FirstNode(nodeRoot, -1, false, ref pos);
                node != null;
                node = KZCommand.NextNode(ref pos))
            {
                if (IsVisible(node) && HasVisibleBar(node))
                {
                    return node;
                }
            }
            return null;
        }

        internal KzTreeNode Next()
        {
            for (var node = KZCommand.NextNode(ref pos);node != null;node = KZCommand.NextNode(ref pos))
            {
                if (IsVisible(node) && HasVisibleBar(node))
                {
                    return node;
                }
            }
            return null;
        }

        private static bool IsVisible(KzTreeNode node)
        {
            // A node passes when its ST_SHOW status bit is clear.
            return ((int)node.S_STATUS & (int)T_STATUS.ST_SHOW) == 0;
        }

        private bool HasVisibleBar(KzTreeNode node)
        {
            return node.AbstractBars.Any(Visible);
        }

        protected virtual bool Visible(AbstractBar bar)
        {
            // A bar overlaps when its index-0 finish is strictly after dateFrom and its start
            // strictly before dateTo; the method is virtual so a subclass can change the test.
            return bar.GetActivityBar().S_EF[0] > dateFrom && dateTo > bar.GetActivityBar().S_ES[0];
        }
    }
}

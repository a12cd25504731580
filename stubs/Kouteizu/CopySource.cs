// Stand-in for the product library's Kouteizu.NetworkCommand copy argument: a row to copy and how.
using Kouteizu.Network;

namespace Kouteizu.NetworkCommand
{
    public partial class KZCommand
    {
        /// <summary>A row to copy with iDepth levels below it (-1: all); bCopyOnlyNodesOfBars keeps
        /// only the rows that hold bars and the rows above them; bCopyActivityBars also copies the
        /// activity bars of the copied rows onto the copies.</summary>
        public struct COPY_SRCINFO
        {
            public KzTreeNode nodeSource;
            public int iDepth;
            public bool bCopyOnlyNodesOfBars;
            public bool bCopyActivityBars;
        }
    }
}

/*
 * Pairs one tree node with the bars gathered under it.
 */
using Kouteizu.Network;
using System.Collections.Generic;

namespace PMTC.Documents
{
    public class GroupingBars
    {
        public KzTreeNode Node;
        public List<ActivityBar> Bars;
    }
}

using System;
using System.Collections.Generic;
using Kouteizu.DataType;
using Kouteizu.Network;

namespace BarRelocator.Extensions
{
    /// <summary>How a tree walk treats a node.</summary>
    public enum TreePruning
    {
        /// <summary>The node is yielded and its children are walked.</summary>
        None,
        /// <summary>Neither the node nor anything below it is yielded.</summary>
        SelfAndDescendants,
    }

    public static class KzTreeNodeExtensions
    {
        /// <summary>The rows below the node, depth first, parents before their children.</summary>
        public static IEnumerable<KzTreeNode> Descendants(this KzTreeNode node)
        {
            return node.EnumerateDescendants();
        }

        /// <summary>The rows below the node, depth first, leaving out what the pruning names.</summary>
        public static IEnumerable<KzTreeNode> Descendants(this KzTreeNode node, Func<KzTreeNode, TreePruning> pruning)
        {
            foreach (KzTreeNode child in node.Nodes)
            {
                if (pruning(child) == TreePruning.SelfAndDescendants)
                {
                    continue;
                }
                yield return child;
                foreach (KzTreeNode descendant in child.Descendants(pruning))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>The view's key in A_GLOBAL.S_KEY: "CTS" and the view's number, such as "CTS1".</summary>
        public static UPString ToUPString(this TreeId treeId)
        {
            return new UPString("CTS" + (int)treeId);
        }
    }
}

// Stand-in for the product library's copy operations (Kouteizu.NetworkCommand KZCommand.DOCSCopy*,
// Kouteizu.Network.Edit): copying row hierarchies, a whole view, and activity bars with their
// resource bars and the links among them, within a document or from another one.
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.Network.Edit;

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

        /// <summary>Where copied bars go in one view when their row is not in the node map: mode 0
        /// (merge) rebuilds the row's path under nodeParent (null: the view's root), reusing rows
        /// of the same code and name; bIncludeRoot takes the source root into the path; iIndex is
        /// where a new first-level row goes (-1 appends).</summary>
        public struct COPY_DSTINFO
        {
            public TREEID idTreeID;
            public int iPasteMode_0Merge_1Insert_2Unsorted_3Flat;
            public KzTreeNode nodeParent;
            public int iIndex;
            public bool bIncludeRoot;
        }

        /// <summary>The form with the view number as an int and an undo flag.</summary>
        public static bool DOCSCopyHierarchies(KZDocument dst, KzTreeNode dstParent, int treeId, int index, KZDocument src,
            COPY_SRCINFO[] infos, Dictionary<KzTreeNode, KzTreeNode> map, bool recordUndo)
        {
            return DOCSCopyHierarchies(dst, dstParent, (TreeId)treeId, index, src, infos, map);
        }

        /// <summary>Copies each source row (of src) with its subtree under dstParent (of dst) at index
        /// (-1 appends, before an unsorted group, which stays last), in order, and records map[source row] = new row for every copied row.
        /// The views are those of the rows themselves.</summary>
        public static bool DOCSCopyHierarchies(KZDocument dst, KzTreeNode dstParent, TreeId treeId, int index, KZDocument src,
            COPY_SRCINFO[] infos, Dictionary<KzTreeNode, KzTreeNode> map)
        {
            index = Appending(dstParent, index);
            foreach (COPY_SRCINFO info in infos)
            {
                var copied = new Dictionary<KzTreeNode, KzTreeNode>();
                KzTreeNode copy = NodeCopy.CopyTree(info.nodeSource, info.iDepth, info.bCopyOnlyNodesOfBars, copied);
                if (copy == null) continue;
                AttachNodeInternal(copy, dstParent, index++);
                foreach (var pair in copied) map[pair.Key] = pair.Value;
                if (info.bCopyActivityBars)
                {
                    var bars = copied.Keys.SelectMany(n => n.AbstractBars).Select(b => b.GetActivityBar()).Distinct().ToList();
                    var dstinfo = new COPY_DSTINFO { idTreeID = (TREEID)(int)copy.TreeId, nodeParent = copy, iIndex = -1 };
                    DOCSCopyActivityBarsEx(dst, new[] { dstinfo }, src, bars, copied, false);
                }
            }
            return true;
        }

        /// <summary>Copies the bars of src into dst with their resource bars and the links among
        /// them. In each view of infos a copy sits on nodeMap[its source row], or where the view's
        /// COPY_DSTINFO puts it; views where the source bar has no row get none.</summary>
        public static bool DOCSCopyActivityBarsEx(KZDocument dst, COPY_DSTINFO[] infos, KZDocument src, IEnumerable<ActivityBar> bars,
            Dictionary<KzTreeNode, KzTreeNode> nodeMap, bool recordUndo)
        {
            var copies = new Dictionary<ActivityBar, ActivityBar>();
            foreach (ActivityBar bar in bars)
            {
                if (copies.ContainsKey(bar)) continue;
                ActivityBar copy = NodeCopy.CopyBar(bar);
                copies[bar] = copy;
                dst.ActivityBars.Add(copy);
                Place(dst, infos, nodeMap, bar, copy);
                foreach (ResourceBar rbar in bar.ResourceBars)
                {
                    ResourceBar rcopy = NodeCopy.CopyResourceBar(rbar, copy);
                    copy.ResourceBars.Add(rcopy);
                    dst.ResourceBars.Add(rcopy);
                    Place(dst, infos, nodeMap, rbar, rcopy);
                }
            }
            foreach (Constraint c in copies.Keys.SelectMany(b => b.Constraints).Distinct().ToList())
            {
                if (!copies.ContainsKey(c.Precedence) || !copies.ContainsKey(c.Subsequent)) continue;
                var copy = new Constraint { S_TYPEC = c.S_TYPEC, S_DUC = c.S_DUC, WorkPattern = c.WorkPattern, S_NOTE = (string[])c.S_NOTE.Clone() };
                copy.Attach(copies[c.Precedence], copies[c.Subsequent]);
                dst.Constraints.Add(copy);
            }
            return true;
        }

        private static void Place(KZDocument dst, COPY_DSTINFO[] infos, Dictionary<KzTreeNode, KzTreeNode> nodeMap, AbstractBar source, AbstractBar copy)
        {
            foreach (COPY_DSTINFO info in infos)
            {
                var id = (TreeId)(int)info.idTreeID;
                KzTreeNode node = source.GetTreeNode(id);
                if (node == null) continue;
                if (!nodeMap.TryGetValue(node, out KzTreeNode target)) target = Paste(dst, info, node);
                copy.SetTreeNode(id, target);
            }
        }

        /// <summary>The row a bar of the source row goes to, made by the view's paste mode.</summary>
        private static KzTreeNode Paste(KZDocument dst, COPY_DSTINFO info, KzTreeNode source)
        {
            if (info.iPasteMode_0Merge_1Insert_2Unsorted_3Flat != 0)
                throw new NotSupportedException("paste mode " + info.iPasteMode_0Merge_1Insert_2Unsorted_3Flat);
            KzTreeNode parent = info.nodeParent ?? dst.GetRootNode((TreeId)(int)info.idTreeID);
            int index = info.iIndex;
            foreach (KzTreeNode step in source.EnumerateSelfAndAncesters().Where(n => info.bIncludeRoot || !n.IsRoot).Reverse())
            {
                KzTreeNode found = parent.Nodes.FirstOrDefault(n => n.S_CODE == step.S_CODE && n.S_DES == step.S_DES);
                if (found == null)
                {
                    found = NodeCopy.CopyRow(step);
                    AttachNodeInternal(found, parent, Appending(parent, index));
                }
                parent = found;
                index = -1;
            }
            return parent;
        }

        /// <summary>The index a new row goes to: -1 is after the last row but an unsorted group.</summary>
        private static int Appending(KzTreeNode parent, int index)
        {
            int count = parent.Nodes.Count;
            return index >= 0 ? index : count > 0 && parent.Nodes[count - 1].IsUnsortedGroupNode ? count - 1 : count;
        }

        /// <summary>Makes view `to` a copy of view `from`: the same rows, and every bar on the copy
        /// of its row.</summary>
        public void DOCSCopyView(TREEID from, TREEID to, bool recordUndo)
        {
            KzTreeNode source = Document.GetRootNode((TreeId)(int)from);
            KzTreeNode target = Document.GetRootNode((TreeId)(int)to);
            foreach (KzTreeNode child in target.Nodes.ToList()) RemoveNode(child);
            foreach (AbstractBar bar in target.AbstractBars) bar.treeNodes.Remove(target.TreeId);
            target.AbstractBars.Clear();
            var map = new Dictionary<KzTreeNode, KzTreeNode> { [source] = target };
            foreach (KzTreeNode child in source.Nodes) AttachNodeInternal(NodeCopy.CopyTree(child, -1, false, map), target, -1);
            foreach (var pair in map)
            {
                foreach (AbstractBar bar in pair.Key.AbstractBars)
                {
                    bar.SetTreeNode(target.TreeId, pair.Value);
                }
            }
        }
    }
}

namespace Kouteizu.Network.Edit
{
    /// <summary>Copies of rows and bars, with new ids and no placement yet.</summary>
    public static class NodeCopy
    {
        /// <summary>A row's fields on a new detached row.</summary>
        public static KzTreeNode CopyRow(KzTreeNode source)
        {
            return new KzTreeNode
            {
                S_STORED_NODEID = new UPString(Guid.NewGuid().ToString("N")),
                S_CODE = source.S_CODE,
                S_DES = source.S_DES,
                S_NOTE = (string[])source.S_NOTE.Clone(),
                S_STATUS = source.S_STATUS,
                S_GROUP = source.S_GROUP || source.Nodes.Count > 0,
                IsUnsortedGroupNode = source.IsUnsortedGroupNode,
            };
        }

        /// <summary>The row and its subtree down to depth levels (-1: all), or with onlyNodesOfBars
        /// only the rows holding bars and those above them (null when there are none); map gets
        /// source row → copy.</summary>
        public static KzTreeNode CopyTree(KzTreeNode source, int depth, bool onlyNodesOfBars, IDictionary<KzTreeNode, KzTreeNode> map)
        {
            if (onlyNodesOfBars && !source.EnumerateSelfAndDescendants().Any(n => n.AbstractBars.Count > 0)) return null;
            KzTreeNode copy = CopyRow(source);
            map[source] = copy;
            if (depth == 0) return copy;
            foreach (KzTreeNode child in source.Nodes)
            {
                KzTreeNode c = CopyTree(child, depth - 1, onlyNodesOfBars, map);
                if (c == null) continue;
                copy.Nodes.Add(c);
                c.Parent = copy;
            }
            return copy;
        }

        public static ActivityBar CopyBar(ActivityBar bar)
        {
            return new ActivityBar
            {
                S_CODE = bar.S_CODE,
                S_DES = bar.S_DES,
                S_NOTE = (string[])bar.S_NOTE.Clone(),
                S_ES = (DateTime[])bar.S_ES.Clone(),
                S_EF = (DateTime[])bar.S_EF.Clone(),
                S_DU = bar.S_DU,
                S_CDU = bar.S_CDU,
                S_RDU = bar.S_RDU,
                S_PC = bar.S_PC,
                S_QTY = bar.S_QTY,
                S_WPN = bar.S_WPN,
                S_TFLOAT = bar.S_TFLOAT,
                S_LATEST = bar.S_LATEST,
                S_NO_ANALYSE = bar.S_NO_ANALYSE,
                S_HOMETREEID = bar.S_HOMETREEID,
                S_STATUS = bar.S_STATUS,
            };
        }

        public static ResourceBar CopyResourceBar(ResourceBar bar, ActivityBar owner)
        {
            return new ResourceBar(owner)
            {
                S_RES_CODE = bar.S_RES_CODE,
                S_QTY = bar.S_QTY,
                S_LEADR = bar.S_LEADR,
                S_DUR = bar.S_DUR,
                S_PROTYPE = bar.S_PROTYPE,
            };
        }
    }
}

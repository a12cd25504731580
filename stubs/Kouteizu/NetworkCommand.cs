// Stand-in for the product library's Kouteizu.NetworkCommand: the editing façade over one document.
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.IO;
using Kouteizu.Network;

namespace Kouteizu.NetworkCommand
{
    /// <summary>Loads, saves and edits one document. The bool "record undo" flags of the editing
    /// methods are accepted and ignored: no caller uses the library's undo.</summary>
    public partial class KZCommand
    {
        public KZCommand(KZDocument document)
        {
            Document = document;
        }

        public KZDocument Document { get; }

        public void InitializeDocument()
        {
            Document.Clear();
        }

        /// <summary>Loads a transport folder or a .kzd file, picking the storage by the path.</summary>
        public void LoadDocument(string path)
        {
            LoadDocument(StorageIOFactory.GetStorageIO(path), path);
        }

        public void LoadDocument(string path, bool recordUndo)
        {
            LoadDocument(path);
        }

        public void LoadDocument(StorageIO io, string path)
        {
            Storage.Load(Document, io.Read(path));
        }

        public void SaveDocument(string path)
        {
            SaveDocument2(StorageIOFactory.GetStorageIO(path), path, false, false, false, false);
        }

        public void SaveDocument(string path, bool a, bool b, bool c, bool d, object options)
        {
            SaveDocument(path);
        }

        public void SaveDocument2(StorageIO io, string path, bool a, bool b, bool c, bool d)
        {
            io.Write(path, Storage.Save(Document));
        }

        /// <summary>Creates an empty row under the parent at the index (-1 or Count appends).</summary>
        public KzTreeNode InsertNode(KzTreeNode parent, int index)
        {
            var node = new KzTreeNode { S_STORED_NODEID = new UPString(Guid.NewGuid().ToString("N")) };
            AttachNodeInternal(node, parent, index);
            return node;
        }

        public KzTreeNode InsertNode(KzTreeNode parent, int index, bool recordUndo)
        {
            return InsertNode(parent, index);
        }

        /// <summary>Deletes the row and its subtree; the bars on them leave that view.</summary>
        public void RemoveNode(KzTreeNode node)
        {
            foreach (KzTreeNode n in node.EnumerateSelfAndDescendants())
            {
                foreach (AbstractBar bar in n.AbstractBars.ToList())
                {
                    bar.treeNodes.Remove(n.TreeId);
                }
                n.AbstractBars.Clear();
            }
            DetachNodeInternal(node);
        }

        public void RemoveNode(KzTreeNode node, bool recordUndo)
        {
            RemoveNode(node);
        }

        /// <summary>Moves the bar onto the destination row in the destination's view.</summary>
        public void MoveBar(AbstractBar bar, KzTreeNode dest)
        {
            bar.SetTreeNode(dest.TreeId, dest);
        }

        public static bool IsGroupNode(KzTreeNode node)
        {
            return node.IsGroupNode;
        }

        public static bool IsUnsortedGroupNode(KzTreeNode node, bool recursive)
        {
            return recursive ? node.EnumerateSelfAndAncesters().Any(n => n.IsUnsortedGroupNode) : node.IsUnsortedGroupNode;
        }

        /// <summary>The walk state of FirstNode/LastNode and NextNode/PrevNode: the rows in pre-order.</summary>
        public struct NODEPOSITION
        {
            internal List<KzTreeNode> nodes;
            internal int index;
        }

        /// <summary>Starts a pre-order walk of the subtree of start, down to depth levels below it
        /// (-1: all); the start itself is yielded when includeStart is true.</summary>
        public static KzTreeNode FirstNode(KzTreeNode start, int depth, bool includeStart, ref NODEPOSITION pos)
        {
            pos.nodes = Walk(start, depth, includeStart);
            pos.index = 0;
            return Current(pos);
        }

        public static KzTreeNode LastNode(KzTreeNode start, int depth, bool includeStart, ref NODEPOSITION pos)
        {
            pos.nodes = Walk(start, depth, includeStart);
            pos.index = pos.nodes.Count - 1;
            return Current(pos);
        }

        public static KzTreeNode NextNode(ref NODEPOSITION pos)
        {
            pos.index++;
            return Current(pos);
        }

        public static KzTreeNode PrevNode(ref NODEPOSITION pos)
        {
            pos.index--;
            return Current(pos);
        }

        private static KzTreeNode Current(NODEPOSITION pos)
        {
            return pos.nodes != null && pos.index >= 0 && pos.index < pos.nodes.Count ? pos.nodes[pos.index] : null;
        }

        private static List<KzTreeNode> Walk(KzTreeNode start, int depth, bool includeStart)
        {
            int top = start.Level;
            return start.EnumerateSelfAndDescendants()
                .Where(n => (includeStart || n != start) && (depth < 0 || n.Level - top <= depth))
                .ToList();
        }

        public static void AttachNodeInternal(KzTreeNode node, KzTreeNode parent, int index)
        {
            if (index < 0 || index > parent.Nodes.Count) index = parent.Nodes.Count;
            parent.Nodes.Insert(index, node);
            node.Parent = parent;
            foreach (KzTreeNode n in node.EnumerateSelfAndDescendants())
            {
                n.TreeId = parent.TreeId;
            }
        }

        public static void DetachNodeInternal(KzTreeNode node)
        {
            node.Parent?.Nodes.Remove(node);
            node.Parent = null;
        }

        public static void MoveNodeInternal(KzTreeNode node, KzTreeNode parent, int index)
        {
            DetachNodeInternal(node);
            AttachNodeInternal(node, parent, index);
        }
    }
}
